/*
 * Lays out parts of a printed document through the shared PrinterCe object, whose font size,
 * weight, italics and line-height factor are global state that each routine sets before drawing.
 * Every drawing routine takes the vertical position Y by reference and advances it by the heights
 * returned from the text calls, so sections print one after another down the page. The stack and
 * whip sections filter the nomenclature rows and group them. For each group they print a bold
 * header, column captions, then each row followed by its labels, and they close with a totals line
 * and a double rule. The signature routines draw captions, names or blank rules with small italic
 * hints beneath, and another routine cuts a byte array into numbered PDF417 barcode images.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using Neodynamic.CF.Barcode2D;
using PrintCENet;

namespace DalvaTix.AppForestry.Systems.Printer
{
    abstract partial class wfPrinterManager
    {
        #region Вывод нескольких секций документа

        /// <summary>
        /// Prints one table per (product, species, quality class) group of stack rows: header,
        /// captions, then a line per row followed by its labels. A single totals line covers all
        /// groups, and Y ends below two closing rules.
        /// </summary>
        private static void DrawStack2(DataObjects.Documents.wfNomenclature[] nomenclature, ref double Y)
        {

            // Only stack rows with product, species and quality class all set are printed; the
            // rest are left to other sections. An empty selection prints nothing, not even the
            // closing lines.
            var who = nomenclature.Where(c => c.production != null && c.production.type == Objects.Enumerations.wfTypeProduction.Stack && c.breed != null && c.sort != null).ToArray();
            if (who.Length == 0) return;

            // Anonymous-type keys compare their members with Equals, so rows fall into one group
            // when all three fields match; each group's volumes are summed into volum, e.g. rows
            // of 1.2 and 0.8 give 2.0.
            var groupsStacked = who.GroupBy(x => new { x.production, x.breed, x.sort }).Select(grp => new
            {
                production = grp.Key.production,
                breed = grp.Key.breed,
                sort = grp.Key.sort,
                volum = grp.Sum(c => c.volume)
            }).ToArray();

            // The 0.8 line-height factor tightens the section; it is set back to 1.0 at the end.
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;

            foreach (var grp in groupsStacked)
            {
                PrinterCe.FontBold = true;

                #region группы печать

                // DrawTextFlow returns the height it used, so a title that wraps moves Y down by
                // several lines.
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, $"{grp.production} {grp.breed} в штабелі");
                var str = $"Клас якості : {grp.sort}";
                Y += PrinterCe.DrawHorAlignedText(str, 0, Y, TextHorAlign.Left);
                #endregion

                #region вывод макета
                // Captions sit at fifths of the printable width PW; with PW of 48 they are centred
                // at 9.6, 19.2, 28.8 and 38.4. Only the first call's height advances Y, since all
                // captions share one row.
                var lineH = PrinterCe.DrawHorAlignedText("H: (м);", 0.2 * PW, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("L: (м);", 0.4 * PW, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("W: (м);", 0.6 * PW, Y, TextHorAlign.Center);
                PrinterCe.DrawHorAlignedText("Коеф.", 0.8 * PW, Y, TextHorAlign.Center);

                // The cubic-metre mark is built from two draws: the width of "3" is measured at 9
                // point, the volume caption is placed that far left of PW, and a 7-point "3" is
                // then drawn at that same x so it reads as a smaller exponent.
                var sh = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - sh, Y, TextHorAlign.Center);

                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - sh, Y);
                Y += lineH;
                #endregion

                // Rows print in regular weight; bold is used only for the group header and
                // captions.
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                // Rows for the current group are picked again by comparing the three key fields
                // with ==, keeping their order from the input array.
                var selGrp = who.Where(n => n.production == grp.production && n.breed == grp.breed && n.sort == grp.sort)
                    .ToArray();
                foreach (var n in selGrp)
                {
                    // Values get fixed decimals under their captions: two for sizes, three for the
                    // coefficient, four for volume; the volume call at PW is the one whose height
                    // moves Y.
                    PrinterCe.DrawHorAlignedText(n.height.ToString("0.00"), 0.2 * PW, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(n.length.ToString("0.00"), 0.4 * PW, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(n.width.ToString("0.00"), 0.6 * PW, Y, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText(n.koef.ToString("0.000"), 0.8 * PW, Y, TextHorAlign.Center);
                    Y += PrinterCe.DrawHorAlignedText(n.volume.ToString("0.0000"), PW, Y, TextHorAlign.Center);

                    #region Печать наклеек


                    // DrawUsedLabels takes an array and Y by reference, so each row's labels print
                    // straight beneath it and push the next row down.
                    var lb = new[] { n };
                    DrawUsedLabels(ref Y, lb);

                    #endregion
                }
            }
            PrinterCe.FontBold = true;
            #region итоговая строка
            var pad = PrinterCe.DrawHorAlignedText("Разом:", 0, Y, TextHorAlign.Left);
            // The count is centred at three quarters of PW and covers all filtered rows across
            // every group.
            PrinterCe.DrawHorAlignedText(who.Count() + "шт.", 3 * PW / 4, Y, TextHorAlign.Center);

            const string v = "V: {0:0.0000}м";
            // Summing group volumes equals summing every row; groups of 2.0 and 1.5 print "V:
            // 3.5000м" followed by the small 3.
            var str2 = string.Format(v, groupsStacked.Sum(c => c.volum));
            var shTotal = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(str2, PW - shTotal, Y, TextHorAlign.Center);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - shTotal, Y);
            // Y advances by the height of the Разом caption only, since the count and volume share
            // its row.
            Y += pad;

            #endregion
            // Font state returns to 9 point, regular, line height 1.0, so whatever prints next
            // starts from these settings.
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1.0;
            // A one-unit gap, then two full-width rules half a unit apart close the section.
            Y += 1;

            // по два внатяг
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        /// <summary>
        /// Prints whip rows grouped by product and species only, with length, diameter, height
        /// class and volume columns and labels after each row. A totals line gives count and volume
        /// together.
        /// </summary>
        private static void DrawWhip2(DataObjects.Documents.wfNomenclature[] nomenclature, ref double Y)
        {
            // Whips need product and species and a positive volume; quality class is not required
            // here.
            DataObjects.Documents.wfNomenclature[] whip = nomenclature.Where(c => c.production != null && c.production.type == Objects.Enumerations.wfTypeProduction.Whip && c.breed != null && c.volume > 0).ToArray();
            if (whip.Length == 0) return;

            var groupWhip = whip.GroupBy(x => new { x.production, x.breed }).Select(grp => new
            {
                production = grp.Key.production,
                breed = grp.Key.breed,
                volum = grp.Sum(c => c.volume)
            }).ToArray();

            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 0.8;
            // Pad is the x of the totals caption, kept at the left margin.
            const double Pad = 0;

            foreach (var grp in groupWhip)
            {
                PrinterCe.FontBold = true;

                #region группы печать

                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} {1}", grp.production, grp.breed));
                var lineH = PrinterCe.DrawHorAlignedText("L : (м);", PW / 4, Y, TextHorAlign.Center);
                // The diameter caption is built right to left from PW/2: " : (cм);" is centred
                // there, sw steps left by its width to place a 7-point "1,3" half a line lower,
                // then steps left again to place "D". With PW 48 and widths 10 and 4, the pieces
                // sit at 24, 14 and 10.
                var sw = PW / 2;
                PrinterCe.DrawHorAlignedText(" : (cм);", sw, Y, TextHorAlign.Center);
                sw -= PrinterCe.GetTextWidth(" : (cм);");
                PrinterCe.FontSize = 7;
                PrinterCe.DrawHorAlignedText("1,3", sw, Y + lineH / 2, TextHorAlign.Center);
                sw -= PrinterCe.GetTextWidth("1,3");
                PrinterCe.FontSize = 9;
                PrinterCe.DrawHorAlignedText("D", sw, Y, TextHorAlign.Center);
                // The grade caption is right-aligned to 5/8 of PW, the same anchor used for each
                // row's height class name.
                PrinterCe.DrawHorAlignedText("Розряд;", 5 * PW / 8, Y, TextHorAlign.Right);
                var widVol = PrinterCe.GetTextWidth("3");//Ouch! симаол куба в другом шрифте!
                PrinterCe.DrawHorAlignedText("Об’єм, м", PW - widVol, Y, TextHorAlign.Center);
                PrinterCe.FontSize = 7; //чтоб печатался только куб!
                PrinterCe.DrawText("3", PW - widVol, Y);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                #endregion

                #region вывод макета                
                // Y advances once for the caption row, by the height of the first caption drawn at
                // 9 point.
                Y += lineH;

                #endregion

                var selGrp = whip.Where(n => n.production == grp.production && n.breed == grp.breed).ToArray();
                foreach (var n in selGrp)
                {
                    PrinterCe.DrawHorAlignedText(n.length.ToString("0.00"), PW / 4, Y, TextHorAlign.Center);
                    // Diameter uses default formatting, unlike the fixed-decimal length and
                    // volume.
                    PrinterCe.DrawHorAlignedText(n.diameter.ToString(), PW / 2, Y, TextHorAlign.Center);
                    var clas = n.height_class;
                    // Rows without a height class leave that column blank.
                    if (clas != null) PrinterCe.DrawHorAlignedText(clas.name, 5 * PW / 8, Y, TextHorAlign.Right);
                    Y += PrinterCe.DrawHorAlignedText(n.volume.ToString("0.0000"), PW, Y, TextHorAlign.Center);

                    #region Печать наклеек


                    var lb = new[] { n };
                    DrawUsedLabels(ref Y, lb);
                    #endregion
                }
            }
            PrinterCe.FontBold = true;
            #region итоговая строка
            var pad = PrinterCe.DrawHorAlignedText("Разом:", Pad, Y, TextHorAlign.Left);
            // The totals are taken from the filtered logs: the count is every printed row, and the
            // volume is reached through the group sums.
            var d = whip.Length;
            var v = groupWhip.Sum(c => c.volum);
            // Count and volume share one string; 3 rows totalling 4.25 print "3 шт., V: 4.2500 м"
            // with the small 3 drawn after it.
            var s = string.Format("{0} шт., V: {1:0.0000} м", d, v);
            var sh = PrinterCe.GetTextWidth("3");
            PrinterCe.DrawHorAlignedText(s, PW - sh, Y, TextHorAlign.Center);
            PrinterCe.FontSize = 7;
            PrinterCe.DrawText("3", PW - sh, Y);
            Y += pad;

            #endregion
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1.0;
            Y += 1;

            // по два внатяг
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        #endregion


        #region Вывод подписей


        // по просьбам трудящихся: split с новой строчки
        private static void DrawPersonNew(string caption, string name, string position, ref double Y)
        {
            // Prints a signature block: bold caption, then the position or a blank rule, then the
            // name or a blank rule, with a signature rule filling the rest of the name's row.
            // Italic 7-point hints sit under each field.
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            PrinterCe.FontLineHeightKoef = 0.8;

            double pad;
            //заголовок
            var titleHeight = PrinterCe.DrawHorAlignedText(caption, 0, Y, TextHorAlign.Left);
            // pad is where text after the caption starts; if the caption plus 2 units is wider
            // than 70% of PW (over 33.6 with PW 48), the position moves down a line and starts at
            // the left margin.
            pad = PrinterCe.GetTextWidth(caption) + 2;
            PrinterCe.FontBold = false;
            if (pad > PW * 0.7)
            {
                pad = 0;
                Y += titleHeight; //перенесл на след. строчку
            }
            // With no position, a blank rule runs from pad to PW on the next line, and its hint is
            // right-aligned at 0.88 of PW.
            if (string.IsNullOrEmpty(position))
            {
                Y += titleHeight;
                PrinterCe.DrawLine(pad, Y, PW, Y);
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                Y += PrinterCe.DrawHorAlignedText("(посада)", 0.88 * PW, Y, TextHorAlign.Right);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
            }
            else
            {
                // A given position prints at pad, and its hint is right-aligned to the middle of
                // the position text.
                Y += PrinterCe.DrawHorAlignedText(position, pad, Y, TextHorAlign.Left);
                var positionw = PrinterCe.GetTextWidth(position);
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                Y += PrinterCe.DrawHorAlignedText("(посада)", pad + positionw / 2, Y, TextHorAlign.Right);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
            }

            // With no name, a rule covers the left 60% of PW minus 2, and the signature rule
            // starts 2 units past 60%; with PW 48 that is 0 to 26.8, then 30.8 onward.
            if (string.IsNullOrEmpty(name))
            {
                Y += titleHeight;
                PrinterCe.DrawLine(0, Y, 0.6 * PW - 2, Y);
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                PrinterCe.DrawHorAlignedText("(ПІБ)", 0.3 * PW, Y, TextHorAlign.Right);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
                pad = 0.6 * PW + 2;
            }
            else
            {
                // A given name pushes the signature rule to just past its width; the name hint is
                // drawn without moving Y, so it shares a row with the signature hint.
                Y += PrinterCe.DrawHorAlignedText(name, 0, Y, TextHorAlign.Left);
                pad = PrinterCe.GetTextWidth(name) + 2;
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                PrinterCe.DrawHorAlignedText("(ПІБ)", (pad) / 2, Y, TextHorAlign.Right);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
            }
            PrinterCe.DrawLine(pad, Y, PW, Y);
            PrinterCe.FontSize = 7;
            PrinterCe.FontItalic = true;
            // The signature hint is right-aligned at the midpoint between pad and PW; with pad
            // 30.8 and PW 48 that is 39.4.
            Y += PrinterCe.DrawHorAlignedText("(підпис)", pad + (PW - pad) / 2, Y, TextHorAlign.Right);
            PrinterCe.FontItalic = false;
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 1.0;
        }

        private static void DrawPerson(string caption, string name, string position, ref double Y)
        {
            // Same layout as DrawPersonNew, but the caption counts as too wide above half of PW,
            // the blank-position hint sits at the middle of its rule, and a given position or name
            // gets no hint.
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            PrinterCe.FontLineHeightKoef = 0.8;

            double pad;
            //заголовок
            var titleH = PrinterCe.DrawHorAlignedText(caption, 0, Y, TextHorAlign.Left);
            pad = PrinterCe.GetTextWidth(caption) + 2;
            PrinterCe.FontBold = false;
            if (pad > PW / 2)
            {
                pad = 0;
                Y += titleH; //перенесл на след. строчку
            }
            if (string.IsNullOrEmpty(position))
            {
                Y += titleH;
                PrinterCe.DrawLine(pad, Y, PW, Y);
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                Y += PrinterCe.DrawHorAlignedText("(посада)", pad + (PW - pad) / 2, Y, TextHorAlign.Right);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
            }
            else Y += PrinterCe.DrawHorAlignedText(position, pad, Y, TextHorAlign.Left);

            if (string.IsNullOrEmpty(name))
            {
                Y += titleH;
                PrinterCe.DrawLine(0, Y, 0.6 * PW - 2, Y);
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                PrinterCe.DrawHorAlignedText("(ініціали та прізвище)", 0.3 * PW, Y, TextHorAlign.Right);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
                pad = 0.6 * PW + 2;
            }
            else
            {
                Y += PrinterCe.DrawHorAlignedText(name, 0, Y, TextHorAlign.Left);
                pad = PrinterCe.GetTextWidth(name) + 2;
            }

            PrinterCe.DrawLine(pad, Y, PW, Y);
            PrinterCe.FontSize = 7;
            PrinterCe.FontItalic = true;
            Y += PrinterCe.DrawHorAlignedText("(підпис)", pad + (PW - pad) / 2, Y, TextHorAlign.Right);
            PrinterCe.FontItalic = false;
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 1.0;
        }

        private static void DrawPerson(string caption, string name, ref double Y)
        {
            // Prints the caption and name, or the caption and a blank rule when the name is empty,
            // in the left three quarters. A signature rule between two slashes fills the last
            // quarter, with a hint row below.
            double pad = 0;
            double h = 0;
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 0.8;
            double lineH = 0;
            if (string.IsNullOrEmpty(name))
            {
                h = PrinterCe.DrawHorAlignedText(caption, 0, Y, TextHorAlign.Left);
                if (!string.IsNullOrEmpty(caption))
                {
                    pad = PrinterCe.GetTextWidth(caption) + 2;
                }

                // Y moves down to draw the blank rule under the caption and moves back, so the
                // shared code below adds h once.
                Y += h;
                PrinterCe.DrawLine(pad, Y, PW * 0.75 - 1, Y);
                Y -= h;
                pad += PW * 0.5;
                lineH = h;
            }
            else
            {
                // The caption is prepended so both flow together within 0.75 of PW; lineH is
                // subtracted from the new Y below to place the slashes on the row just drawn.
                if (!string.IsNullOrEmpty(caption)) name = caption + " " + name;
                h = DrawTextFlow(Y, TextHorAlign.Left, PW * 0.75, name, pad);
                pad += PrinterCe.GetTextWidth(name) + 1;
                lineH = PrinterCe.GetTextHeight(name);
            }

            Y += h;
            // Slashes at 0.75 of PW and at PW frame the signature rule, which starts one unit
            // inside the left slash and stops two units before PW.
            PrinterCe.DrawHorAlignedText("/", PW * 0.75, Y - lineH, TextHorAlign.Left);
            PrinterCe.DrawHorAlignedText("/", PW, Y - lineH, TextHorAlign.Center);
            PrinterCe.DrawLine(PW * 0.75 + 1, Y, PW - 2, Y);

            PrinterCe.FontSize = 7;
            PrinterCe.FontItalic = true;
            // The name hint is drawn without advancing Y; only the signature hint's height moves
            // Y.
            PrinterCe.DrawHorAlignedText("(Прізвище, власне ім'я по батькові (за наявності)", 0, Y, TextHorAlign.Left);
            Y += PrinterCe.DrawHorAlignedText("(підпис)", 0.88 * PW, Y, TextHorAlign.Right);
            PrinterCe.FontItalic = false;
            PrinterCe.FontSize = 9;
            PrinterCe.FontLineHeightKoef = 1.0;
        }

        /// <summary>
        /// Cuts the bytes into 512-byte packets and renders each as a PDF417 image, returning one
        /// image per packet in order.
        /// </summary>
        private static Image[] GetBarcodeImagesPD417(Byte[] bytes)
        {
            int totalQrCodes = 0;
            int i = 0;

            //Create the barcode component
            var b = new Barcode2D
            {
                Symbology = Symbology2D.PDF417,
                Pdf417CompactionType = Pdf417CompactionType.Byte,
                Pdf417ErrorCorrectionLevel = Pdf417ErrorCorrection.Level1,
                Pdf417Columns = 9,
                Pdf417Truncated = true
            };

            var listPackets = new List<byte[]>();

            // p steps by 512, so 1100 bytes give packets of 512, 512 and 76; an empty array yields
            // no packets and an empty image array.
            for (int p = 0; p < bytes.Count(); p += 512)
            {
                listPackets.Add(bytes.Skip(p).Take(512).ToArray());
                totalQrCodes += 1;
            }

            var listRetImages = new List<Image>();
            for (i = 0; totalQrCodes > i; i++)
            {
                // Each symbol text is "A", the zero-based index and the packet count as two digits
                // each, then the packet in Base64; the first of three starts "A0003". From 100 on,
                // those numbers take three digits. The one Barcode2D is reused, with Code replaced
                // before each image.
                b.Code = string.Format("A{0:00}{1:00}{2}", i, totalQrCodes, Convert.ToBase64String(listPackets[i], 0, listPackets[i].Length));
                listRetImages.Add(b.GetBarcodeImage());
            }
            return listRetImages.ToArray();
        }

        /// <summary>
        /// отказ от ответственности на ТСД
        /// </summary>
        private static void DrawDisclaimer(DataObjects.Documents.wfOperation doc, ref double Y)
        {
            // Prints the disclaimer from wfSystem.myPDA, or an empty string when it is null, in
            // 7-point type wrapped by DrawTextFlow within PW minus 1. Y advances by the height
            // used.
            PrinterCe.FontSize = 7;
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 0.8;

            var text = (wfSystem.myPDA.disclaimer ?? "");
            Y += DrawTextFlow(Y, TextHorAlign.Left, PW - 1,
                    text, 1);
        }

        #endregion
    }
}
