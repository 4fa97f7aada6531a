/*
 * Prints a stack's assortment section and batch section on a PrinterCe page, each followed by the
 * label numbers used. Every method advances the shared vertical cursor Y by reference, so the
 * caller decides where a section starts and reads where it ended. DrawAssortment2 groups loose
 * items and DrawBatch2 walks batch rows, and both call DrawUsedLabels after each row or item. Both
 * set PrinterCe font size, weight and line-height factor as they go, and they restore 9 pt,
 * regular and factor 1 before returning when something is printed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OpenNETCF.ORM;
using PrintCENet;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.Systems.Printer
{
    abstract partial class wfPrinterManager
    {
        #region МЕТОДЫ

        #region ПЕЧАТЬ ШТАБЕЛЕЙ

        /// <summary>
        /// Prints the stack grouped into one block per product, species and length, with one row
        /// per diameter (or diameter group) and quality class, then a grand total and a double
        /// rule. Custom items, batches and other production types are left out; if none remain, nothing
        /// is printed and Y is unchanged.
        /// </summary>
        private static void DrawAssortment2(wfNomenclature[] nomenclature, bool useDiameterGroups, ref double Y)
        {
            IEnumerable<wfNomenclature> setsToUse = from nom in nomenclature where !nom.is_custom && nom.production.type == Objects.Enumerations.wfTypeProduction.Assortment && !nom.IsBatch select nom;
            // The anonymous key compares its members with Equals, so rows merge only when product,
            // species, length, diameter text (group name or diameter name) and quality name all
            // match; each row sums quantity and fm_volume.
            var groupped = setsToUse.GroupBy(nom => new { nom.production, nom.breed, nom.length, d_name = useDiameterGroups ? nom.dim_name : nom.d_name, sort_name = nom.sort.name }).Select(g => new { production = g.Key.production, breed = g.Key.breed, length = g.Key.length, d_name = g.Key.d_name, sort_name = g.Key.sort_name, count = g.Sum(i => i.quantity), volume = g.Sum(i => i.fm_volume) }).ToArray();

            if (groupped.Length == 0)
                return;
            // Collapses the rows to one header per product, species and length; its count and
            // volume totals feed the grand total.
            var sort_dimentions = groupped.GroupBy(gr => new { gr.production, gr.breed, gr.length }).Select(g => new { production = g.Key.production, breed = g.Key.breed, length = g.Key.length, count = g.Sum(i => i.count), volume = g.Sum(i => i.volume) }).ToArray();

            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;
            foreach (var grp in sort_dimentions)
            {
                PrinterCe.FontBold = true;
                Y += DrawTextFlow(Y, TextHorAlign.LeftCharBound, PW, String.Format("{0}, {1}, L: {2} м.", grp.production.NamePrint, grp.breed, grp.length));
                // The height returned by the first header cell advances Y once for the whole
                // header row, since all cells share the same Y.
                double rowHeight = PrinterCe.DrawHorAlignedText(useDiameterGroups ? "Група D" : "Діаметр", PW / 4, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("Кл.Як.", PW * 3 / 8, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("К-сть, шт.", PW * 3 / 4, Y, TextHorAlign.Center);
                // The volume header is drawn shifted left by the width of "3", measured at 9 pt,
                // so that a 7 pt "3" can follow it and read as m³.
                double tH3Width = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - tH3Width, Y, TextHorAlign.Center);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - tH3Width, Y);
                Y += rowHeight;
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                // Ordering is by the text of the diameter and quality names, so it is string
                // order.
                var results = from gr in groupped where gr.production == grp.production && gr.breed == grp.breed && gr.length == grp.length orderby gr.d_name, gr.sort_name select gr;

                foreach (var r in results.ToArray())
                {
                    PrinterCe.DrawHorAlignedText(r.d_name, PW / 4, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(r.sort_name, PW * 3 / 8, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(r.count.ToString(), PW * 3 / 4, Y, TextHorAlign.Center);
                    // Only the last cell's height advances Y, which keeps the four cells of a row
                    // on one line.
                    Y += PrinterCe.DrawHorAlignedText(r.volume.ToString("0.0000"), PW, Y, TextHorAlign.Center);
                    // Re-filters the source items with the same key as the grouping to recover the
                    // items behind this row, so their label numbers print under it; setsToUse is a
                    // deferred query and is re-evaluated here.
                    wfNomenclature[] labs = (from usedLabels in setsToUse where usedLabels.production == grp.production && usedLabels.breed == grp.breed && usedLabels.length == grp.length && (useDiameterGroups ? usedLabels.dim_name : usedLabels.d_name) == r.d_name && usedLabels.sort.name == r.sort_name select usedLabels).ToArray();
                    DrawUsedLabels(ref Y, labs);
                }
            }

            //Общий итог по штабелю
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            // The grand-total row reuses the per-header sums rather than the individual rows.
            double rowHeight2 = PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.LeftCharBound);
            PrinterCe.DrawHorAlignedText((from q in sort_dimentions select q.count).Sum().ToString() + "шт.", PW * 3 / 4, Y, TextHorAlign.Center);
            string t3 = string.Format("V: {0:0.0000}м", (from s in sort_dimentions select s.volume).Sum());
            var tH3Width2 = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(t3, PW - tH3Width2, Y, TextHorAlign.Center);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - tH3Width2, Y);
            Y += rowHeight2;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            // Resets the line-height factor to 1 before the double rule and before the caller
            // continues.
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }


        /// <summary>
        /// Prints one block per non-custom batch item listing its batch rows, then a total and a double
        /// rule.
        /// </summary>
        private static void DrawBatch2(wfNomenclature[] nomenclature, ref double Y)
        {
            wfNomenclature[] batches = nomenclature.Where(i => !i.is_custom && i.IsBatch).ToArray();

            if (batches.Length == 0)
                return;
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;
            foreach (wfNomenclature nom in batches)
            {
                PrinterCe.FontBold = true;
                // Unlike the assortment section, each batch item gets its own header even when
                // product, species and length repeat.
                Y += DrawTextFlow(Y, TextHorAlign.LeftCharBound, PW, String.Format("{0}, {1}, L: {2} м.", nom.production.NamePrint, nom.breed, nom.length));
                double rowHeight = PrinterCe.DrawHorAlignedText("Діаметр", PW / 4, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("Кл.Як.", PW * 3 / 8, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("К-сть, шт.", PW * 3 / 4, Y, TextHorAlign.Center);
                double tH3Width = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - tH3Width, Y, TextHorAlign.Center);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - tH3Width, Y);
                Y += rowHeight;
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                foreach (batchItem bI in nom.batch)
                {
                    // A missing quality class prints as "-".
                    var sName = nom.sort != null ? nom.sort.name : "-";
                    // Diameters are rounded to whole numbers and right-aligned here, while the
                    // assortment section centres its diameter text.
                    PrinterCe.DrawHorAlignedText(bI.Diameter.ToString("0"), PW / 4, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(sName, PW * 3 / 8, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(bI.Quantity.ToString(), PW * 3 / 4, Y, TextHorAlign.Center);
                    Y += PrinterCe.DrawHorAlignedText(bI.TotalVolume.ToString("0.0000"), PW, Y, TextHorAlign.Center);
                }
                // Lists only this item's own label after its batch rows.
                DrawUsedLabels(ref Y, new[] { nom });
            }

            //Общий итог по штабелю
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            double rowHeight2 = PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.LeftCharBound);
            // The total count sums the batch quantities, matching the rows, and the volume is
            // the items' own volume, not the sum of batch TotalVolume.
            PrinterCe.DrawHorAlignedText(batches.Sum(i => i.quantity).ToString() + "шт.", PW * 3 / 4, Y, TextHorAlign.Center);
            var t3 = String.Format("V: {0:0.0000}м", batches.Sum(i => i.volume));
            var tH3Width2 = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(t3, PW - tH3Width2, Y, TextHorAlign.Center);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - tH3Width2, Y);
            Y += rowHeight2;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        /// <summary>
        /// Prints "Бирки №: " followed by comma-separated label numbers, wrapping after a fixed
        /// count, and leaves Y below the last printed line.
        /// </summary>
        private static void DrawUsedLabels(ref double Y, wfNomenclature[] labs)
        {
            // Labels are sorted by number, while the printed text is str_number.
            labs = labs.OrderBy(i => i.number).ToArray();

            // Starting at 1 counts the prefix as a slot, so the first line holds the prefix and
            // three labels; after a wrap the counter restarts at 0 and later lines hold four
            // labels. For example, seven labels give the prefix and three, then four on a second
            // line.
            var rowsLab = 1;
            double rowLabHeight = 0;
            double curLabX = 0;
            const string labsText = "Бирки №: ";
            rowLabHeight = PrinterCe.DrawHorAlignedText(labsText, curLabX, Y, TextHorAlign.LeftCharBound);
            curLabX += PrinterCe.GetTextWidth(labsText);
            foreach (var la in labs)
            {
                string labName = la.str_number;
                // The comma is left off only for a label whose text equals that of the last label.
                if (labs.Last().str_number != labName)
                {
                    labName += ", ";
                }
                rowLabHeight = PrinterCe.DrawHorAlignedText(labName, curLabX, Y, TextHorAlign.LeftCharBound);
                curLabX += PrinterCe.GetTextWidth(labName);
                rowsLab++;
                // On a wrap, Y advances by the line just drawn and the height is cleared, so the
                // final step adds nothing if the last label filled a line exactly.
                if (rowsLab == 4)
                {
                    rowsLab = 0;
                    Y += rowLabHeight;
                    curLabX = 0;
                    rowLabHeight = 0;
                }
            }
            // Advances past a partly filled last line. With no labels this is the height of the
            // prefix line.
            Y += rowLabHeight;
        }
        #endregion


        #endregion
    }
}
