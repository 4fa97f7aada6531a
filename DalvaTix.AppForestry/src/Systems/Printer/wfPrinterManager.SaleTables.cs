/*
 * Draws the assortment and batch sections of a sale printout onto PrinterCe, each as a caption,
 * one or more blocks with a two-row column header and data rows, then a total line and a closing
 * double rule. Both methods take the vertical position Y and a money total by ref. They move Y
 * down by each drawn height and add every printed line amount to the total, so a caller can run
 * them one after the other and get one grand total. Column positions come from the widths of the
 * header labels in 9 pt bold. Both leave the line-height factor at 1 and bold off.
 */
namespace DalvaTix.AppForestry.Systems.Printer
{
    using DataObjects.Catalogs;
    using DataObjects.Documents;
    using PrintCENet;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal abstract partial class wfPrinterManager
    {
        #region Nomenclature printing

        /// <summary>
        /// Prints the qualifying rows in blocks per product, species and length, with one printed
        /// row per class and diameter name inside a block. Y ends below the closing rule. If no row
        /// qualifies, nothing is drawn and neither Y nor sum changes.
        /// </summary>
        private static void DrawAssortmentSale(IEnumerable<wfNomenclature> nomenclature,
            string currencyName, bool useDiameterGroups, ref double Y, ref decimal sum)
        {
            // Only assortment rows that are no batch are grouped, by product, species, length, class
            // and diameter name, so identical lines add up to one printed row. Rows without an
            // assortment are left to DrawBatchSale.
            var nomenclArray = (from nm in nomenclature where nm.assortment != null && nm.assortment.type == Objects.Enumerations.wfTypeProduction.Assortment group nm by new {nm.production, nm.breed, nm.length, nm.sort_name, nm.d_name}
                into g
                select new
                {
                    production = g.Key.production, breed = g.Key.breed, length = g.Key.length,
                    sort_name = g.Key.sort_name, d_name = g.Key.d_name,
                    count = g.Sum(nm => nm.quantity),
                    volume = g.Sum(nm => nm.VolumeTotal),
                    price = g.Sum(nm => nm.VolumeTotal) == 0
                        ? g.Sum(x => x is wfSaleNomenclature ? ((wfSaleNomenclature)x).price : 0)
                        : g.Sum(sm => sm.VolumeTotal * (sm is wfSaleNomenclature ? ((wfSaleNomenclature)sm).price : 0)) / g.Sum(sm => sm.VolumeTotal)
                }).ToArray();

            // With no assortment rows the whole section, caption included, is skipped.
            if (nomenclArray.Length == 0) return;
            PrinterCe.FontSize = 7;
            PrinterCe.FontBold = false;
            Y += PrinterCe.DrawHorAlignedText("при відпуску сортиментів:", 0, Y, TextHorAlign.Left);

            // Each distinct product, species and length makes one block with its own header.
            // Blocks appear in the order those keys first occur in nomenclArray.
            var stackGroupsArray = nomenclArray.GroupBy(gr => new
            {
                production = gr.production,
                breed = gr.breed,
                length = gr.length
            }).Select(gr => gr.Key).ToArray();

            // A factor of 0.8 tightens the lines of the table. It is set back to 1 at the end, so
            // later drawing uses normal spacing.
            PrinterCe.FontLineHeightKoef = 0.8;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            const int leftOffset = 1;
            // The widths are measured after the font is set to 9 pt bold, because GetTextWidth
            // uses the current font, and the headers are drawn in that font. Example: with PW = 60
            // and colCount = 30, colVol = 30 + 10 - 2 = 38 and colPrice = 38 + 10 + 2 = 50. The
            // sum is right-aligned at PW.
            var colKlas = 17 + PrinterCe.GetTextWidth("Кл.Як.") / 2;
            var colCount = 18 + PrinterCe.GetTextWidth("Кл.Як.") + PrinterCe.GetTextWidth("К-сть,");
            var colVol = colCount + (PW - colCount) / 3 - 2;
            var colPrice = colVol + (PW - colCount) / 3 + 2;
            foreach (var stackGroup in stackGroupsArray)
            {
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                Y += 1;
                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                PrinterCe.FontBold = true;
                // The three header texts are flowed into 50%, 30% and 20% of the width, centred at
                // 25%, 65% and 90% of PW. Y moves by the tallest of the three, so wrapped text
                // never runs into the captions below.
                var YM = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.5, stackGroup.production.NamePrint + ",", PW * .25);
                var YD = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.3, stackGroup.breed + ",", PW * .65);
                var YL = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.2, string.Format("L: {0} м.", stackGroup.length), PW * 0.9);
                YM = Math.Max(YM, YD);
                YM = Math.Max(YM, YL);
                Y += YM;
                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(сортимент)", PW / 4, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("(порода)", PW * 0.65, Y, TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("(довжина, L)", PW, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                PrinterCe.DrawHorAlignedText(useDiameterGroups ? "Група" : "Діаметр", 16, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Кл.Як.", colKlas, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("К-сть,", colCount+leftOffset, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("V, м", colVol, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Ціна за м", colPrice, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                // A small "3" is placed left-aligned where the right-aligned "V, м" and "Ціна за
                // м" end, so each header reads as cubic metres.
                PrinterCe.DrawHorAlignedText("3", colVol, Y, TextHorAlign.Left);
                PrinterCe.DrawHorAlignedText("3", colPrice, Y, TextHorAlign.Left); PrinterCe.FontSize = 9;
                Y += PrinterCe.DrawHorAlignedText("Сума,", PW, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                PrinterCe.DrawHorAlignedText(useDiameterGroups ? "діаметрів" : "см", 16, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("шт.", colCount + leftOffset, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(без ПДВ)", colPrice, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                Y += PrinterCe.DrawHorAlignedText(currencyName, PW, Y, TextHorAlign.Right);
                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 8;
                // Only this block's rows are printed, sorted by class and then by diameter name.
                var nmEnd = from nm in nomenclArray where nm.production == stackGroup.production && nm.breed == stackGroup.breed && nm.length == stackGroup.length orderby nm.sort_name, nm.d_name select nm;
                foreach (var nm in nmEnd)
                {
                    PrinterCe.DrawHorAlignedText(nm.d_name, 16, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(nm.sort_name, colKlas, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(nm.count.ToString(System.Globalization.CultureInfo.InvariantCulture), colCount, Y, TextHorAlign.Right);
                    // Every cell in the row uses the same font, so the height of the volume cell
                    // is used to move Y for the whole row.
                    var height = PrinterCe.DrawHorAlignedText(nm.volume.ToString("0.0000"), colVol + leftOffset, Y, TextHorAlign.Right);
                    // Price and amount are printed only when the argument's runtime type is
                    // wfSaleNomenclature[]. Any other sequence prints only count and volume and
                    // leaves sum unchanged.
                    if (nomenclature is wfSaleNomenclature[])
                    {
                        PrinterCe.DrawHorAlignedText(nm.price.ToString("0.00"), colPrice, Y, TextHorAlign.Right);
                        // The amount is rounded before it is added, so sum matches the printed
                        // values. For example, 1.2345 m³ at 175 gives 216.0375, which is printed
                        // and added as 216.04.
                        var volumeAndPrice = wfMath.Round(nm.volume * nm.price, 2);
                        sum += volumeAndPrice;
                        PrinterCe.DrawHorAlignedText(volumeAndPrice.ToString("0.00"), PW, Y, TextHorAlign.Right);
                    }
                    Y += height;
                }
            }
            PrinterCe.FontBold = true;
            PrinterCe.FontSize = 9;
            PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Left);
            // The totals cover every block of the section and come from the grouped counts and
            // volumes.
            Y += PrinterCe.DrawHorAlignedText(string.Format("{0} шт., V: {1:0.0000}м³", nomenclArray.Sum(x => x.count), nomenclArray.Sum(x => x.volume)), PW, Y, TextHorAlign.Right);
            PrinterCe.FontBold = false;
            // This restores the line-height factor changed for the table, so later drawing uses
            // normal spacing.
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        /// <summary>
        /// Prints the rows that have no assortment. Each row gets its own block, and its batch
        /// entries are listed underneath. Y and sum change in the same way as in
        /// DrawAssortmentSale, and an empty selection draws nothing.
        /// </summary>
        private static void DrawBatchSale(IEnumerable<wfNomenclature> nomenclature,
            string currencyName, bool useDiameterGroups, ref double Y, ref decimal sum)
        {
            // These rows are not grouped. Two rows with the same product, species and length still
            // get separate blocks.
            var nomenclArray = nomenclature.Where(nm => nm.assortment == null).ToArray();
            if (nomenclArray.Length == 0) return;
            PrinterCe.FontSize = 7;
            PrinterCe.FontBold = false;
            Y += PrinterCe.DrawHorAlignedText("при відпуску партій:", 0, Y, TextHorAlign.Left);
            PrinterCe.FontLineHeightKoef = 0.8;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            const int leftOffset = 1;
            var colKlas = 17 + PrinterCe.GetTextWidth("Кл.Як.") / 2;
            // The column layout matches DrawAssortmentSale, so both sections line up on the page.
            var colCount = 18 + PrinterCe.GetTextWidth("Кл.Як.") + PrinterCe.GetTextWidth("К-сть,");
            var colVol = colCount + (PW - colCount) / 3 - 2;
            var colPrice = colVol + (PW - colCount) / 3 + 2;
            foreach (var nm in nomenclArray)
            {
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                Y += 1;
                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                PrinterCe.FontBold = true;
                var YM = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.5, nm.production.NamePrint + ",", PW * .25);
                var YD = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.3, nm.breed + ",", PW * .65);
                var YL = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.2, string.Format("L: {0} м.", nm.length), PW * 0.9);
                YM = Math.Max(YM, YD);
                YM = Math.Max(YM, YL);
                Y += YM;
                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(партія)", PW / 4, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("(порода)", PW * 0.65, Y, TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("(довжина, L)", PW, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                PrinterCe.DrawHorAlignedText(useDiameterGroups ? "Група" : "Діаметр", 16, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Кл.Як.", colKlas, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("К-сть,", colCount + leftOffset, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("V, м", colVol, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Ціна за м", colPrice, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("3", colVol, Y, TextHorAlign.Left);
                PrinterCe.DrawHorAlignedText("3", colPrice, Y, TextHorAlign.Left);
                PrinterCe.FontSize = 9;
                Y += PrinterCe.DrawHorAlignedText("Сума,", PW, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                PrinterCe.DrawHorAlignedText(useDiameterGroups ? "діаметрів" : "см", 16, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("шт.", colCount + leftOffset, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(без ПДВ)", colPrice, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                Y += PrinterCe.DrawHorAlignedText(currencyName, PW, Y, TextHorAlign.Right);
                PrinterCe.FontBold = false;
                var batch = nm.batch;
                PrinterCe.FontSize = 8;
                foreach (var batchRow in batch)
                {
                    // With diameter groups on, the group name is printed with "більше" shortened
                    // to ">". A batch row without a group falls back to its numeric diameter,
                    // formatted in the invariant culture.
                    var gName = (useDiameterGroups && batchRow.diameter_group != null) ? batchRow.diameter_group.name.Replace("більше", ">") : batchRow.Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // The class comes from the parent row, so every batch line in a block shows
                    // the same class, or "-" when none is set.
                    var sortName = nm.sort != null ? nm.sort.name : "-";
                    PrinterCe.DrawHorAlignedText(gName, 16, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(sortName, colKlas, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(batchRow.Quantity.ToString(System.Globalization.CultureInfo.InvariantCulture), colCount, Y, TextHorAlign.Right);
                    var height = PrinterCe.DrawHorAlignedText(batchRow.TotalVolume.ToString("0.0000"), colVol + leftOffset, Y, TextHorAlign.Right);
                    // The same array-type check as in the assortment section decides whether
                    // prices and amounts are printed and added to sum.
                    if (nomenclature is wfSaleNomenclature[])
                    {
                        PrinterCe.DrawHorAlignedText(batchRow.Price.ToString("0.00"), colPrice, Y, TextHorAlign.Right);
                        // The amount is the batch row's total volume times its own price, rounded
                        // before it is added.
                        var volumeAndPrice = wfMath.Round(batchRow.TotalVolume * batchRow.Price, 2);
                        sum += volumeAndPrice;
                        PrinterCe.DrawHorAlignedText(volumeAndPrice.ToString("0.00"), PW, Y, TextHorAlign.Right);
                    }
                    Y += height;
                }
                // Bold stays on after the last block. The totals line is drawn after the loop
                // without setting bold again, so it prints bold.
                PrinterCe.FontBold = true;
            }
            PrinterCe.FontSize = 9;
            PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Left);
            // Here the count sums the batch row quantities, matching the rows. The volume comes
            // from VolumeBalanceAll, not from the printed row volumes, so it may differ from the
            // column sum.
            Y += PrinterCe.DrawHorAlignedText(string.Format("{0} шт., V: {1:0.0000}м³", nomenclArray.Sum(n => n.batch.Sum(b => b.Quantity)), nomenclArray.Sum(n => n.VolumeBalanceAll)), PW, Y, TextHorAlign.Right);
            PrinterCe.FontBold = false;
            // As in the assortment section, the line-height factor goes back to 1 and bold is
            // already off before the closing rule.
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        #endregion
    }
}
