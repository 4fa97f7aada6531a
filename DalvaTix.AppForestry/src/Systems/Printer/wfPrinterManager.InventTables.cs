/*
 * Prints three kinds of inventory sections (assortment, stacks and whips) through the shared
 * PrinterCe drawer. Each method takes the item array and a running vertical position Y by ref, and
 * pushes Y down as it draws. It first drops items with no sort or with sort code "22", and returns
 * with nothing drawn if none remain. It then groups the rest and, per group, prints a bold
 * heading, a column header and one row per item. It ends with a bold total row and a double rule,
 * and resets the shared font state to size 9, not bold, with line height factor 1.
 */
using System;
using System.Linq;
using Resco.SmartGrid;
using System.Windows.Forms;
using Rebex.Net;
using Rebex.Security.Certificates;
using PrintCENet;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.Systems.Printer
{
    /// <summary>
    /// Менеджер печати
    /// </summary>
    abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Groups the kept items by breed, production and length. The rows of each group are
        /// printed in ascending index order.
        /// </summary>
        private static void DrawAssortmentInvent(wfNomenclature[] nomenclature, ref double Y)
        {
            wfNomenclature[] data = nomenclature.Where(n => n.sort != null && n.sort.code != "22").ToArray();
            if (data.Length == 0) return;
            // This query is deferred, so the grouping over data runs again for the ToArray loop
            // and for each Sum in the total row. For example, three items with the same breed,
            // production and length and volumes 0.1, 0.2 and 0.3 give one group with count 3 and
            // volume 0.6.
            var prods = from wfNomenclature nom in data
                        group nom by new { nom.breed, nom.production, nom.length } into grp
                        select new
                        {
                            grp.Key.breed,
                            grp.Key.production,
                            grp.Key.length,
                            count = grp.Count(),
                            volume = grp.Sum(nom => nom.volume)
                        };
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;
            double lineY;
            double w;
            foreach (var grp in prods.ToArray())
            {
                PrinterCe.FontBold = true;
                // DrawTextFlow returns the height it used, so Y moves below the possibly wrapped
                // heading before the column header is drawn.
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0}, {1}, L: {2} м.", grp.production, grp.breed, grp.length));
                // Only the first header cell's returned height is kept. The other header cells
                // share the same Y, so the row advances once, by lineY.
                lineY = PrinterCe.DrawHorAlignedText("№ Бирки", PW / 8, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("D, см", PW / 2, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Кл.Як.", 5 * PW / 8, Y, TextHorAlign.Center);
                // The width of "3" is measured at size 9, before the font shrinks. The volume
                // label is right-aligned to end that far before PW, and a size 7 "3" is then drawn
                // at PW - w to show the unit as m³.
                w = PrinterCe.GetTextWidth("3");

                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - w, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - w, Y);
                Y += lineY;
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                // Rows are picked again from data by the group's key, so every kept item appears
                // under exactly one heading.
                foreach (wfNomenclature nom in data.Where(n => n.breed == grp.breed && n.production == grp.production && n.length == grp.length).OrderBy(n => n.index))
                {
                    PrinterCe.DrawHorAlignedText(nom.str_number, PW / 8, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(nom.diameter.ToString(), PW / 2, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(
                        nom.sort != null ?
                            nom.sort.name
                            :
                            "-",
                        5 * PW / 8, Y, TextHorAlign.Center);
                    // The volume cell is the last one in the row, and its returned height alone
                    // moves Y to the next row.
                    Y += PrinterCe.DrawHorAlignedText(nom.volume.ToString("0.0000"), PW, Y, TextHorAlign.Right);
                }
            }
            PrinterCe.FontBold = true;
            lineY = PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Left);
            // The sum of the group counts equals the number of kept items.
            PrinterCe.DrawHorAlignedText(prods.Sum(grp => grp.count) + "шт.", 3 * PW / 4, Y, TextHorAlign.Right);
            string Vst = string.Format("V: {0:0.0000}м", prods.Sum(grp => grp.volume));
            w = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(Vst, PW - w, Y, TextHorAlign.Right);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - w, Y);
            Y += lineY;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }
        /// <summary>
        /// Groups the kept items by production, breed and sort, using the default equality of the
        /// sort value. Each group's rows come in the order of data.
        /// </summary>
        private static void DrawStackInvent(wfNomenclature[] nomenclature, ref double Y)
        {
            wfNomenclature[] data = nomenclature.Where(n => n.sort != null && n.sort.code != "22").ToArray();
            if (data.Length == 0) return;
            var stacks = from wfNomenclature nom in data
                         group nom by new
                         {
                             nom.production,
                             nom.breed,
                             nom.sort
                         } into grp
                         select new
                         {
                             grp.Key.production,
                             grp.Key.breed,
                             grp.Key.sort,
                             volume = grp.Sum(nom => nom.volume)
                         };
            PrinterCe.FontSize = 9;
            // A factor of 0.8 tightens the rows of this section. It is set back to 1 only at the
            // end of the method.
            PrinterCe.FontLineHeightKoef = 0.8;
            double h;
            double w;
            foreach (var grp in stacks.ToArray())
            {
                PrinterCe.FontBold = true;
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} {1} в штабелі", grp.production, grp.breed));
                // The sort is written through its string formatting, not through its name field.
                string sortv = String.Format("Клас якості : {0}", grp.sort);
                Y += PrinterCe.DrawHorAlignedText(sortv, 0, Y, TextHorAlign.Left);
                // h keeps the header row height, so Y advances once for the whole header row.
                h = PrinterCe.DrawHorAlignedText("№ Бирки", 0, Y, TextHorAlign.Left);
                PrinterCe.DrawHorAlignedText("H:(м)", PW / 3, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("L:(м)", PW / 2, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("W:(м)", 2 * PW / 3, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Коеф.", 5 * PW / 6 - 2, Y, TextHorAlign.Right);
                w = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - w, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - w, Y);
                Y += h;
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                foreach (wfNomenclature nom in data.Where(n => n.production == grp.production && n.breed == grp.breed && (n.sort == grp.sort || n.sort == null)).ToArray())
                {
                    PrinterCe.DrawHorAlignedText(nom.str_number, 0, Y, TextHorAlign.Left);
                    PrinterCe.DrawHorAlignedText(nom.height.ToString("0.00"), PW / 3, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(nom.length.ToString("0.00"), PW / 2, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(nom.width.ToString("0.00"), 2 * PW / 3, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(nom.koef.ToString("0.000"), 5 * PW / 6 - 3, Y, TextHorAlign.Right);
                    // Height, length and width use two decimals, the factor three and the volume
                    // four, matching the header columns.
                    Y += PrinterCe.DrawHorAlignedText(nom.volume.ToString("0.0000"), PW, Y, TextHorAlign.Right);
                }
            }
            PrinterCe.FontBold = true;
            h = PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Left);
            // The count covers all kept items. The volume is the sum of the per-group volumes, so
            // it equals the total volume of data.
            string Vst = string.Format("{0} шт., V: {1:0.0000}м", data.Count(), stacks.Sum(s => s.volume));
            w = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(Vst, PW - w, Y, TextHorAlign.Right);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - w, Y);
            Y += h;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }
        /// <summary>
        /// Groups the kept items by breed and production only, and lists each item's length,
        /// diameter, height class and volume.
        /// </summary>
        private static void DrawWhipInvent(wfNomenclature[] nomenclature, ref double Y)
        {
            wfNomenclature[] data = nomenclature.Where(n => n.sort != null && n.sort.code != "22").ToArray();
            if (data.Length == 0) return;
            var prods = from wfNomenclature nom in data
                        group nom by new { nom.breed, nom.production } into grp
                        select new
                        {
                            grp.Key.breed,
                            grp.Key.production,
                            count = grp.Count(),
                            volume = grp.Sum(nom => nom.volume)
                        };
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;
            double diLine;
            double w;
            foreach (var grp in prods.ToArray())
            {
                PrinterCe.FontBold = true;
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} {1}", grp.production, grp.breed));
                // diLine is the header row height. It also sets how far the small "1,3" is dropped
                // below the line.
                diLine = PrinterCe.DrawHorAlignedText("№ Бирки", 0.1 * PW, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("L:(м)", 0.4 * PW, Y, TextHorAlign.Right);
                // The diameter header is built right to left from x. ":(cм)" ends at 0.6·PW, the
                // small "1,3" ends where that text starts, and "D" ends where "1,3" starts. For
                // example, with widths 10 and 4, "D" ends at 0.6·PW - 14.
                double x = 0.6 * PW;
                PrinterCe.DrawHorAlignedText(":(cм)",x, Y, TextHorAlign.Right);
                x -= PrinterCe.GetTextWidth(":(cм)");
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("1,3", x, Y + diLine / 2, TextHorAlign.Right);
                // This width is measured while the font is at size 7, so it matches the smaller
                // "1,3" that was actually drawn.
                x -= PrinterCe.GetTextWidth("1,3");
                PrinterCe.FontSize = 9;
                PrinterCe.DrawHorAlignedText("D", x, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Розряд", 0.7 * PW, Y, TextHorAlign.Center);
                w = PrinterCe.GetTextWidth("3");

                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - w, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - w, Y);
                // Size and boldness are reset before Y moves, so the item rows below are drawn in
                // regular size 9.
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                Y += diLine;
                foreach (wfNomenclature nom in data.Where(n => n.breed == grp.breed && n.production == grp.production).ToArray())
                {
                    PrinterCe.DrawHorAlignedText(nom.str_number, 0.1 * PW, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(nom.length.ToString("0.00"), 0.4 * PW, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(nom.diameter.ToString(), 0.6 * PW, Y, TextHorAlign.Right);
                    // The height class may be missing. In that case the rank cell is left blank,
                    // and the row still advances by the volume cell's height.
                    wfHeightClass hc = nom.height_class;
                    if (hc != null)
                        PrinterCe.DrawHorAlignedText(hc.name, 0.7 * PW, Y, TextHorAlign.Center);
                    Y += PrinterCe.DrawHorAlignedText(nom.volume.ToString("0.0000"), PW, Y, TextHorAlign.Right);
                }
            }
            PrinterCe.FontBold = true;
            diLine = PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Left);
            // The volume total runs the same filter again on the full array, so it equals the
            // summed volume of data.
            string Vst = string.Format("{0} шт., V: {1:0.0000} м", data.Count(), nomenclature.Where(nom => nom.sort != null && nom.sort.code != "22").Sum(nom => nom.volume));
            w = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(Vst, PW - w, Y, TextHorAlign.Right);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - w, Y);
            Y += diLine;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1;
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }
    }
}
