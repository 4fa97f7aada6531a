/*
 * Draws the stack and whip sections of a printed document through PrinterCe; each method keeps
 * only records of one production type and returns with nothing drawn when none match. Both advance
 * the caller's Y cursor by the heights the drawing calls return, so sections are chained by
 * passing the same Y by reference. They change PrinterCe's font size, boldness and line-height
 * factor as they go, and a full run ends at size 9, not bold, factor 1. Stacks group by
 * production, breed and sort, then by dimensions; whips group by production and breed with one row
 * per record.
 */
using System;
using System.Linq;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;


namespace DalvaTix.AppForestry.Systems.Printer
{
    using PrintCENet;

    internal abstract partial class wfPrinterManager
    {        

        #region Private procedures
       

        private static void DrawStack(wfNomenclature[] nomenclature, bool outputTags, ref double Y)
        {            
            // Records with a null production are skipped, so they never reach the grouping or the
            // totals.
            var Nomenclature = nomenclature.Where(n => n.production != null && n.production.type == Objects.Enumerations.wfTypeProduction.Stack).ToArray();
            if (Nomenclature.Length == 0) return;

            // The test is on the runtime array type, so a derived-type array passed as
            // wfNomenclature[] still matches. Sale arrays get this heading here but not in
            // DrawWhip.
            if (nomenclature is wfMoveNomenclature[] ||
                nomenclature is wfMoveOutNomenclature[] ||
                nomenclature is wfSaleNomenclature[])
            {
                PrinterCe.FontSize = 7;
                PrinterCe.FontBold = false;
                Y += PrinterCe.DrawHorAlignedText("при відпуску штабелів:", 0, Y, TextHorAlign.ptaLeft);
            }

            // One block per distinct production, breed and sort, with count and volume summed,
            // e.g. records with counts 3 and 5 in one block give count 8.
            var groupped = 
                Nomenclature.
                GroupBy(n => new { n.production, n.breed, n.sort }).
                Select(gg => new
                {
                    production = gg.Key.production,
                    breed = gg.Key.breed,
                    sort = gg.Key.sort,
                    count = gg.Sum(n => n.count),
                    volume = gg.Sum(n => n.volume)
                }).
                ToArray();
            
            // The reduced line-height factor holds for the whole section and is set back to 1
            // before the closing lines.
            PrinterCe.FontLineHeightKoef = 0.8;

            double w1_3, IndRightBottom;
            // Column x positions are fixed fractions of PW and each column's texts are centered on
            // them.
            double wH = 0.12 * PW;
            double wL = 0.30 * PW;
            double wW = 0.47 * PW;
            double wK = 0.65 * PW;
            double wCount = 0.80 * PW;
            double wV = 1 * PW;

            string text;
            
            foreach (var g in groupped)
            {
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;


                // Production name and breed share one row; Y advances by the taller of the two
                // returned heights so wrapped text in either column isn't overwritten.
                IndRightBottom = DrawTextFlow(Y, TextHorAlign.ptaRight, PW * 0.5, g.production.NamePrint + ",", PW * 0.25);
                double indWidth = DrawTextFlow(Y, TextHorAlign.ptaRight, PW * 0.50, g.breed.ToString(), PW * 0.75);
                IndRightBottom = Math.Max(IndRightBottom, indWidth);
                Y += IndRightBottom;


                //... выводим текст продукции
                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("(сортимент)", 0.25 * PW, Y, TextHorAlign.ptaRight);
                // Both captions sit on one row, so only the second call's height moves Y.
                Y += PrinterCe.DrawHorAlignedText("(порода)", 0.75 * PW, Y, TextHorAlign.ptaRight);                                                 

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;

                text = string.Format("Клас якості : {0}", g.sort);
                Y += PrinterCe.DrawHorAlignedText(text, 0, Y, TextHorAlign.ptaLeft);

                //... выводим текст с наименованием параметров
                PrinterCe.DrawHorAlignedText("H, м", wH, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("L, м", wL, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("W, м", wW, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("Коеф.", wK, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("К-сть,", wCount, Y, TextHorAlign.ptaCenter);
                // Width of a 9-point bold "3", measured before the font shrinks; the V label is
                // shifted left by it and the small "3" drawn at that x serves as the unit's
                // exponent.
                w1_3 = PrinterCe.GetTextWidth("3");
                IndRightBottom = PrinterCe.DrawHorAlignedText("V, м", wV - w1_3, Y, TextHorAlign.ptaCenter);

                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", wV - w1_3, Y);
                // Y advances by the 9-point V label's height, not the 7-point digit.
                Y += IndRightBottom;

                PrinterCe.FontSize = 7;
                PrinterCe.FontBold = false;

                //... выводим нижний текст с наименованием параметров
                PrinterCe.DrawHorAlignedText("висота", wH, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("довжина", wL, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("ширина", wW, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("переводу", wK, Y, TextHorAlign.ptaCenter);
                PrinterCe.DrawHorAlignedText("шт.", wCount, Y, TextHorAlign.ptaCenter);
                Y += PrinterCe.DrawHorAlignedText("об'єм", wV, Y, TextHorAlign.ptaCenter);

                PrinterCe.FontSize = 9;

                // Inside a block, records with equal height, length, width and exchange
                // coefficient merge into one row summing count and volume and collecting their
                // codes.
                var detail =
                            Nomenclature.Where(n => n.production == g.production && n.breed == g.breed && n.sort == g.sort).ToArray().
                            GroupBy(n => new { n.height, n.length, n.width, n.diameter_exchange }).
                            Select(gg => new
                                {
                                    height = gg.Key.height,
                                    length = gg.Key.length,
                                    width = gg.Key.width,
                                    koef = gg.Key.diameter_exchange,
                                    count = gg.Sum(n => n.count),
                                    volume = gg.Sum(n => n.volume),
                                    tags = gg.Select(n => n.code)
                                }).ToArray();

                foreach (var d in detail)
                {                    
                    // Sizes print with two decimals, the coefficient with three and volume with
                    // four.
                    PrinterCe.DrawHorAlignedText(d.height.ToString("0.00"), wH, Y, TextHorAlign.ptaCenter);
                    PrinterCe.DrawHorAlignedText(d.length.ToString("0.00"), wL, Y, TextHorAlign.ptaCenter);
                    PrinterCe.DrawHorAlignedText(d.width.ToString("0.00"), wW, Y, TextHorAlign.ptaCenter);
                    PrinterCe.DrawHorAlignedText(d.koef.ToString("0.000"), wK, Y, TextHorAlign.ptaCenter);
                    PrinterCe.DrawHorAlignedText(d.count.ToString(), wCount, Y, TextHorAlign.ptaCenter);
                    Y += PrinterCe.DrawHorAlignedText(d.volume.ToString("0.0000"), wV, Y, TextHorAlign.ptaCenter);

                    // With tags on, each dimension row gets its own line of codes, flowed across
                    // the full width.
                    if(outputTags)
                    {
                        Y += DrawTextFlow(Y, TextHorAlign.ptaLeft, PW, "Бирки: " + String.Join(", ", d.tags.ToArray()));
                    }
                }
            }
                


            //====== выводим итог МП & V
            PrinterCe.FontBold = true;
            PrinterCe.FontSize = 9;
            PrinterCe.DrawHorAlignedText("Разом:", 0.0, Y, TextHorAlign.ptaLeft);

            // The piece figure is the summed piece count over all blocks. The volume is the sum over all
            // blocks, which equals the sum over those records.
            text = string.Format("{0} шт., V: {1:0.0000}м³", groupped.Sum(_ => _.count), groupped.Sum(_ => _.volume));
            // The total line is centered on PW, the same x used for the volume column.
            Y += PrinterCe.DrawHorAlignedText(text, PW, Y, TextHorAlign.ptaCenter);

            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;

            //.. рисуем линию
            PrinterCe.FontLineHeightKoef = 1;
            // A 1.0 gap, then two rules 0.5 apart; Y is left on the second rule, so the next
            // section starts there.
            Y += 1.0;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        private static void DrawWhip(wfNomenclature[] nomenclature, bool outputTags, ref double Y)
        {
            var Nomenclature = nomenclature.Where(n => n.production != null && n.production.type == Objects.Enumerations.wfTypeProduction.Whip).ToArray();
            if (Nomenclature.Length == 0) return;

            // Only move and move-out arrays get this heading; sale arrays do not.
            if (nomenclature is wfMoveNomenclature[] ||
                nomenclature is wfMoveOutNomenclature[])
            {
                PrinterCe.FontSize = 7;
                PrinterCe.FontBold = false;
                Y += PrinterCe.DrawHorAlignedText("при відпуску хлистів:", 0, Y, TextHorAlign.ptaLeft);
            }

            // Whips are grouped without sort, and only volume is summed per group.
            var groupped =
                Nomenclature.
                GroupBy(n => new { n.production, n.breed }).
                Select(gg => new
                {
                    production = gg.Key.production,
                    breed = gg.Key.breed,
                    volume = gg.Sum(n => n.volume)
                })
                .ToArray();

            // The rank column starts at the left edge.
            int wRang = 0;
            
            var wD = PW * 0.25;
            var wL = PW * 0.50;
            var wV = PW * 0.75;
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;
            // Nothing in the loop changes the font, so every heading, caption and row of this
            // section prints 9-point bold.
            PrinterCe.FontBold = true;

            double h;
            string text;
            foreach (var g in groupped)
            {
                text = string.Format("{0}, {1}", g.production.NamePrint, g.breed);
                h = PrinterCe.DrawHorAlignedText(text, 0, Y, TextHorAlign.ptaLeft);


                
                Y += h;                
                PrinterCe.DrawHorAlignedText("Розряд", 0 + wRang, Y, TextHorAlign.ptaLeft);
                PrinterCe.DrawHorAlignedText("D, см", wD, Y, TextHorAlign.ptaRight);
                PrinterCe.DrawHorAlignedText("L, м", wL, Y, TextHorAlign.ptaRight);
                Y += PrinterCe.DrawHorAlignedText("V, м³", wV, Y, TextHorAlign.ptaRight);

                // No regrouping here: every matching record prints as its own row.
                var detail =
                            Nomenclature.Where(n => n.production == g.production && n.breed == g.breed).ToArray();

                foreach (var d in detail)
                {
                    // Without a height class the rank cell stays empty, but the row still prints
                    // diameter, length and volume.
                    if(d.height_class != null)
                    PrinterCe.DrawHorAlignedText(d.height_class.name, 0 + wRang, Y, TextHorAlign.ptaLeft);
                    // Diameter uses default formatting, unlike the fixed decimals of length and
                    // volume.
                    PrinterCe.DrawHorAlignedText(d.diameter.ToString(), wD, Y, TextHorAlign.ptaRight);
                    PrinterCe.DrawHorAlignedText(d.length.ToString("0.00"), wL, Y, TextHorAlign.ptaRight);
                    Y += PrinterCe.DrawHorAlignedText(d.volume.ToString("0.0000"), wV, Y, TextHorAlign.ptaRight);
                }

                // Tags print once per group, after all its rows, unlike stacks where each row has
                // its own.
                if (outputTags)
                {
                    Y += DrawTextFlow(Y, TextHorAlign.ptaLeft, PW, "Бирки: " + String.Join(", ", detail.Select(nm => nm.code).ToArray()));
                }
            }



            //====== выводим итог кол. & V
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            PrinterCe.DrawHorAlignedText("Разом:", 0.0, Y, TextHorAlign.ptaLeft);

            // The piece figure is the number of whip records, not a sum of a count field, e.g.
            // three records print "3 шт."; the volume equals the sum over all records.
            text = string.Format("{0} шт., V: {1:0.0000}м³", Nomenclature.Length, groupped.Sum(_ => _.volume));
            Y += PrinterCe.DrawHorAlignedText(text, PW, Y, TextHorAlign.ptaCenter);

            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;

            //.. рисуем линию
            PrinterCe.FontLineHeightKoef = 1;
            // Same closing as stacks: gap, two rules, Y left on the second rule.
            Y += 1.0;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }
        
        #endregion
    }
}
