/*
 * Prints the assortment and batch sections of a document's nomenclature onto the PrinterCe page.
 * Each of the two static methods draws top to bottom and advances the shared Y cursor by every
 * height a drawing call returns. DrawAssortment groups non-batch assortment items into rows under
 * one heading per product, species and length, while DrawBatch gives each batch item its own block
 * with one row per batch line. Both methods start with a caption only for move, move-out and sale
 * arrays, switch the line-height factor to 0.8 and restore it to 1 at the end, and close with a
 * totals line and a double rule.
 */
using System;
using System.Data;
using System.Linq;

using PrintCENet;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;


namespace DalvaTix.AppForestry.Systems.Printer
{
    internal abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Y is passed by ref so the caller keeps drawing below this section. On return, Y sits
        /// just under the closing double rule, or is unchanged when no item qualifies.
        /// </summary>
        static void DrawAssortment(wfNomenclature[] nomenclature, bool useDiameterGroups, bool outputTags, ref double Y)
        {
            // Only consistent assortment items that are no batch are printed. Items sharing product, species, length, quality
            // class and diameter label collapse into one row, so count is a number of items and
            // volume is their sum. A null sort or article is keyed as an empty string, so such
            // items group together and print a blank cell.
            var vn = nomenclature.Where(nom => nom.isConsistent() && nom.production.type == Objects.Enumerations.wfTypeProduction.Assortment && !nom.IsBatch).GroupBy(nom => new { nom.production, nom.breed, nom.length, name = nom.sort == null ? "" : nom.sort.name, article = nom.article == null ? "" : nom.article.name }).Select(grp => new
            {
                production = grp.Key.production,
                breed = grp.Key.breed,
                length = grp.Key.length,
                sort_name = grp.Key.name,
                d_name = grp.Key.article == null ? String.Empty : grp.Key.article,
                count = grp.Count(),
                volume = grp.Sum(nom => nom.volume),
                tags = grp.Select(v => v.str_number).ToArray()
            }).ToArray();

            if (vn.Length == 0)
                return;

            // The is checks test the runtime type of the array itself. The caption appears when a
            // typed move, move-out or sale array is passed in as wfNomenclature[], but not when a
            // plain wfNomenclature[] holds such items.
            if (nomenclature is wfMoveNomenclature[] || nomenclature is wfMoveOutNomenclature[] || nomenclature is wfSaleNomenclature[])
            {
                PrinterCe.FontSize = 7;
                PrinterCe.FontBold = false;
                Y += PrinterCe.DrawHorAlignedText("при відпуску сортиментів:", 0, Y, TextHorAlign.Text_Left);
            }

            // Regrouping the rows without sort and article gives one heading block per product,
            // species and length. glist carries each block's summed count and volume, which feed
            // the final totals.
            var vn_grp = vn.GroupBy(n => new { n.breed, n.production, n.length });

            var glist = vn_grp.Select(x => new
            {
                breed = x.Key.breed,
                production = x.Key.production,
                length = x.Key.length,
                count = x.Sum(v => v.count),
                volume = x.Sum(v => v.volume)
            }).ToArray();

            // Tightens line spacing for the table. The early return above happens before this
            // change, so an empty section leaves the factor untouched.
            PrinterCe.FontLineHeightKoef = 0.8;
            // Column anchors sit at quarters of the printable width; with PW of 80 they fall at
            // 20, 40, 60 and 80.
            double H, x1 = PW / 4;
            double x2 = PW / 2;
            double x3 = 3 * PW / 4;
            double x5 = PW;

            foreach (var grp in glist)
            {
                PrinterCe.FontSize = 9; PrinterCe.FontBold = true;

                // Two lines half a unit apart form the double rule that opens each block.
                Y = Y + 1;
                PrinterCe.DrawLine(0, Y, PW, Y);
                Y = Y + 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontBold = true;
                // The three header pieces get widths of 0.5, 0.3 and 0.2 of PW and may wrap. Y
                // then advances by the tallest of the three heights, so the captions below clear
                // all of them.
                H = DrawTextFlow(Y, TextHorAlign.Text_Center, PW * 0.5, grp.production.NamePrint + ",", PW * 0.25);
                double H2 = DrawTextFlow(Y, TextHorAlign.Text_Center, PW * 0.3, grp.breed.ToString() + ",", PW * 0.65);
                double H3 = DrawTextFlow(Y, TextHorAlign.Text_Center, PW * 0.2, String.Format("L: {0} м.", grp.length), PW * 0.9);
                H = Math.Max(H, H2);
                H = Math.Max(H, H3);
                Y = Y + H;
                PrinterCe.FontBold = false; PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(сортимент)", PW / 4, Y, TextHorAlign.Text_Center);
                PrinterCe.DrawHorAlignedText("(порода)", PW * 0.65, Y, TextHorAlign.Text_Center);
                Y = Y + PrinterCe.DrawHorAlignedText("(довжина, L)", PW, Y, TextHorAlign.Text_Right);

                PrinterCe.FontBold = true; PrinterCe.FontSize = 9;
                PrinterCe.DrawHorAlignedText(useDiameterGroups ? "Група" : "Діаметр,", x1, Y, TextHorAlign.Text_Right);
                PrinterCe.DrawHorAlignedText("Кл.Як.", x2, Y, TextHorAlign.Text_Center);
                PrinterCe.DrawHorAlignedText("К-сть,", x3, Y, TextHorAlign.Text_Right);
                // W is the width of a "3" in the 9-point header font. "V, м" ends W short of the
                // right edge, and a 7-point "3" is drawn in that gap to form the cubic-metre unit.
                // H keeps the 9-point header height, which is what Y advances by.
                double W = PrinterCe.GetTextWidth("3");
                H = PrinterCe.DrawHorAlignedText("V, м", x5 - W, Y, TextHorAlign.Text_Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", x5 - W, Y);
                PrinterCe.FontSize = 9;

                Y = Y + H; PrinterCe.DrawHorAlignedText(useDiameterGroups ? "діаметрів" : "см", x1, Y, TextHorAlign.Text_Right);
                Y = Y + PrinterCe.DrawHorAlignedText("шт.", x3, Y, TextHorAlign.Text_Right);

                PrinterCe.FontBold = false; PrinterCe.FontSize = 9;

                // Rows for this block are picked back out of vn and ordered as strings, first by
                // diameter label and then by sort name, so "10" sorts before "8".
                var src = vn.Where(v => v.breed == grp.breed && v.production == grp.production && v.length == grp.length)
                    .OrderBy(v => v.d_name).ThenBy(v => v.sort_name).ToArray();

                foreach (var v in src)
                {
                    PrinterCe.DrawHorAlignedText(v.d_name, x1, Y, TextHorAlign.Text_Right);
                    PrinterCe.DrawHorAlignedText(v.sort_name, x2, Y, TextHorAlign.Text_Center);
                    PrinterCe.DrawHorAlignedText(v.count.ToString(System.Globalization.CultureInfo.InvariantCulture), x3, Y, TextHorAlign.Text_Right);
                    Y = Y + PrinterCe.DrawHorAlignedText(v.volume.ToString("0.0000"), x5, Y, TextHorAlign.Text_Right);

                    if (outputTags)
                    {
                        // With tags on, the numbers of every item merged into the row are listed
                        // under it, wrapping across the full width.
                        Y = Y + DrawTextFlow(Y, TextHorAlign.Text_Left, PW, "Бирки: " + String.Join(", ", v.tags.ToArray()), 0);
                    }
                }
            }

            PrinterCe.FontSize = 9; PrinterCe.FontBold = true;
            PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Text_Left);
            // The totals sum glist, which covers every row in vn, so they equal the count and
            // volume of all printed items across blocks; for example, blocks of 3 and 5 items give
            // "8 шт.".
            String allS = String.Format("{0} шт., V: {1:0.0000}м³", glist.Sum(n => n.count),
                glist.Sum(n => n.volume));
            Y = Y + PrinterCe.DrawHorAlignedText(allS, PW, Y, TextHorAlign.Text_Right);
            PrinterCe.FontSize = 9; PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1;
            // Closes the section with the same double rule that opens each block.
            Y = Y + 1; PrinterCe.DrawLine(0, Y, PW, Y);
            Y = Y + 0.5; PrinterCe.DrawLine(0, Y, PW, Y);
        }

        /// <summary>
        /// Prints one block per consistent batch item, listing each of its batch lines by diameter.
        /// </summary>
        static void DrawBatch(wfNomenclature[] nomenclature, bool outputTags, ref double Y)
        {
            // Batch items are not merged, and unlike the assortment filter the product type is not
            // checked, so each consistent batch item gets its own block.
            var src = nomenclature.Where(nom => nom.isConsistent() && nom.IsBatch).ToArray();

            if (src.Length == 0)
                return;

            if (nomenclature is wfMoveNomenclature[] || nomenclature is wfMoveOutNomenclature[] || nomenclature is wfSaleNomenclature[])
            {
                PrinterCe.FontSize = 7;
                PrinterCe.FontBold = false;
                Y += PrinterCe.DrawHorAlignedText("при відпуску партій:", 0, Y, TextHorAlign.Text_Left);
            }

            PrinterCe.FontLineHeightKoef = 0.8;
            double x1 = PW / 4;
            double x2 = PW / 2;
            double x3 = 3 * PW / 4;
            double x5 = PW;

            foreach (var v in src)
            {
                double H;
                PrinterCe.FontSize = 9; PrinterCe.FontBold = true;

                Y = Y + 1;
                PrinterCe.DrawLine(0, Y, PW, Y);
                Y = Y + 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontBold = true;
                H = DrawTextFlow(Y, TextHorAlign.Text_Center, PW * 0.5, v.production.NamePrint + ",", PW * 0.25);
                double H2 = DrawTextFlow(Y, TextHorAlign.Text_Center, PW * 0.3, v.breed.ToString() + ",", PW * 0.65);
                double H3 = DrawTextFlow(Y, TextHorAlign.Text_Center, PW * 0.2, String.Format("L: {0} м.", v.length), PW * 0.9);
                H = Math.Max(H, H2);
                H = Math.Max(H, H3);
                Y = Y + H;
                PrinterCe.FontBold = false; PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(партія)", PW / 4, Y, TextHorAlign.Text_Center);
                PrinterCe.DrawHorAlignedText("(порода)", PW * 0.65, Y, TextHorAlign.Text_Center);
                Y = Y + PrinterCe.DrawHorAlignedText("(довжина, L)", PW, Y, TextHorAlign.Text_Right);

                PrinterCe.FontBold = true; PrinterCe.FontSize = 9;
                // Unlike DrawAssortment, the diameter header is centred on x1 and never switches
                // to diameter groups.
                PrinterCe.DrawHorAlignedText("Діаметр", x1, Y, TextHorAlign.Text_Center);
                PrinterCe.DrawHorAlignedText("Кл.Як.", x2, Y, TextHorAlign.Text_Center);
                PrinterCe.DrawHorAlignedText("К-сть,", x3, Y, TextHorAlign.Text_Right);
                double W = PrinterCe.GetTextWidth("3");
                H = PrinterCe.DrawHorAlignedText("V, м", x5 - W, Y, TextHorAlign.Text_Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", x5 - W, Y);
                PrinterCe.FontSize = 9;

                Y = Y + H; PrinterCe.DrawHorAlignedText("см", x1, Y, TextHorAlign.Text_Center);
                Y = Y + PrinterCe.DrawHorAlignedText("шт.", x3, Y, TextHorAlign.Text_Right);

                PrinterCe.FontBold = false; PrinterCe.FontSize = 9;

                // Prints one row per batch line. The quality class is the item's own sort on every
                // row, shown as "-" when missing rather than left blank as in DrawAssortment.
                foreach (var b in v.batch)
                {
                    String sort = v.sort != null ? v.sort.name : "-";
                    // Diameter is rounded to a whole number, so 24.6 prints as 25.
                    PrinterCe.DrawHorAlignedText(b.Diameter.ToString("0"), x1, Y, TextHorAlign.Text_Center);
                    PrinterCe.DrawHorAlignedText(sort, x2, Y, TextHorAlign.Text_Center);
                    PrinterCe.DrawHorAlignedText(b.Quantity.ToString(), x3, Y, TextHorAlign.Text_Right);
                    Y = Y + PrinterCe.DrawHorAlignedText(b.TotalVolume.ToString("0.0000"), x5, Y, TextHorAlign.Text_Right);
                }

                if (outputTags)
                {
                    // The item's single tag number is printed once, after all of its batch lines
                    // rather than under each row.
                    Y = Y + DrawTextFlow(Y, TextHorAlign.Text_Left, PW, "Бирки: " + v.str_number, 0);
                }
            }

            PrinterCe.FontSize = 9; PrinterCe.FontBold = true;
            PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Text_Left);
            // The total sums every b.Quantity, matching the pieces column. For example, two items
            // holding 4 and 6 pieces print "10 шт.". The volume is each item's volume, not the sum
            // of the printed TotalVolume values.
            String allS = String.Format("{0} шт., V: {1:0.0000}м³", src.Sum(n => n.quantity), src.Sum(n => n.volume));
            Y = Y + PrinterCe.DrawHorAlignedText(allS, PW, Y, TextHorAlign.Text_Right);
            PrinterCe.FontSize = 9; PrinterCe.FontBold = false;
            // Restores the default line-height factor before the closing rule, so whatever is
            // drawn next uses normal spacing.
            PrinterCe.FontLineHeightKoef = 1;
            Y = Y + 1; PrinterCe.DrawLine(0, Y, PW, Y);
            Y = Y + 0.5; PrinterCe.DrawLine(0, Y, PW, Y);
        }
    }
}
