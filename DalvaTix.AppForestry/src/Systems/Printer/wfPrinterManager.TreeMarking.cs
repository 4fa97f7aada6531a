/*
 * Prints a tree-marking statement on the shared PrinterCe device, one full page per requested
 * copy, and sets up the copy count and 2D-code choice before printing. TreeMarkingPrint moves a
 * vertical cursor down the page through a header, a table grouped by breed, totals, signature
 * lines and a note. It reads static state shared with the rest of the class: page width PW, the LG
 * and LG_code texts, and the fallback userName and userPosition. AskPrintCount writes print_count,
 * which sets how many times the page loop runs, and the static answerPrint2Dcode flag.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using PrintCENet;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.DataObjects.Documents;
using System.Linq;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using System.Globalization;
using System.Drawing.Imaging;
using DalvaTix.AppForestry.Objects.Enumerations;
using Neodynamic.CF.Barcode2D;

namespace DalvaTix.AppForestry.Systems.Printer
{
    abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Печатает ведомость переписи. (ориг. форма согласно приказу от 4 февраля 2013р. №22.)
        /// </summary>
        /// <param name="doc"></param>
        internal static void TreeMarkingPrint(aprTreeMarking doc)
        {
            // The document is opened once for all copies and closed with EndDoc and UnInit after
            // the loop; each copy is one page bracketed by StartPage and EndPage.
            StartDoc();
            // With a print_count of zero or less no page is drawn, but the document is still
            // opened and closed.
            for (int p = 0; p < doc.print_count; p++)
            {
                StartPage(p);
                if (!doc.closed) DrawTest();
                // currentheight is the vertical cursor; each DrawHorAlignedText returns the height
                // it used, and adding it moves the cursor to the next row.
                double currentheight = 0;
                PrinterCe.FontSize = 7;
                currentheight += PrinterCe.DrawHorAlignedText("Код галузевого реєстру", PW / 4, currentheight, TextHorAlign.Center);
                // The printer state is checked only after the first draw call; if it throws,
                // EndDoc and UnInit are not reached.
                if (PrinterCe.State != 2) throw new Exception("Принтер не працює або недосяжний, або невiрно вказано його адресу");
                PrinterCe.BarcodeHeight = 6;
                PrinterCe.BarcodeScale = 0.8;
                // Barcode digits are "1" plus the document number with dashes removed and its
                // first two characters dropped, e.g. "01-2345678901" becomes "012345678901", then
                // "2345678901", then "12345678901". Substring throws if fewer than two characters
                // remain.
                PrinterCe.DrawEAN13("1" + doc.docnum.Replace("-", "").Substring(2), "", 6, currentheight, false, 0);
                // The cursor is reset so the approval block in the right column, centred at 3PW/4,
                // starts at the top beside the barcode column at PW/4.
                currentheight = 0;
                PrinterCe.FontSize = 8;
                currentheight += PrinterCe.DrawHorAlignedText("Затверджена  наказом", 3 * PW / 4, currentheight, TextHorAlign.Center);
                currentheight += PrinterCe.DrawHorAlignedText("Держлісагентства України", 3 * PW / 4, currentheight, TextHorAlign.Center);
                currentheight += PrinterCe.DrawHorAlignedText("від 04.02.2013р. № 22", 3 * PW / 4, currentheight, TextHorAlign.Center);

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                // DrawTextFlow wraps the LG text within 80% of the page width and returns the
                // height it used.
                currentheight += DrawTextFlow(currentheight, TextHorAlign.Left, PW * 0.8, LG, 0);
                PrinterCe.FontBold = false;
                currentheight += PrinterCe.DrawHorAlignedText("Ідентифікаційний код за ЄДРПОУ " + LG_code, 0, currentheight, TextHorAlign.Left);
                PrinterCe.FontBold = true;
                currentheight += PrinterCe.DrawHorAlignedText(doc.subdivision.full_name, 0, currentheight, TextHorAlign.Left);
                PrinterCe.FontSize = 11;
                currentheight += PrinterCe.DrawHorAlignedText("ВIДОМIСТЬ № " + doc.docnum, PW / 2, currentheight, TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                currentheight += PrinterCe.DrawHorAlignedText("дерев, з яких за попереднiм натурним оглядом", PW / 2, currentheight, TextHorAlign.Center);
                currentheight += PrinterCe.DrawHorAlignedText("може бути отримана фансировина", PW / 2, currentheight, TextHorAlign.Center);

                currentheight += PrinterCe.DrawHorAlignedText(string.Format("Дата вiдведення {0} р.", doc.appraising_year), 0, currentheight, TextHorAlign.Left);
                wfField fiel = doc.field;
                // DrawText does not move the cursor, so this cell shares a row with the next call
                // at PW/2, which does advance it; the same pairing repeats on the next two lines.
                PrinterCe.DrawText("Номер кварталу " + fiel.quarter_name, 0, currentheight);
                currentheight += PrinterCe.DrawHorAlignedText("Номер видiлу " + fiel.section_name, PW / 2, currentheight, TextHorAlign.Left);
                PrinterCe.DrawText("Номер дiлянки " + fiel.field_name, 0, currentheight);
                currentheight += PrinterCe.DrawHorAlignedText(string.Format("Лiсосiка на {0} рiк", doc.year_of_use), PW / 2, currentheight, TextHorAlign.Left);
                currentheight += PrinterCe.DrawHorAlignedText(string.Format("Загальна площа видiлу {0} га", fiel.total_area), 0, currentheight, TextHorAlign.Left);
                currentheight += PrinterCe.DrawHorAlignedText(string.Format("Експлуатацiйна площа дiлянки {0} га", fiel.used_area), 0, currentheight, TextHorAlign.Left);
                // Two rules 0.5 apart form a double line; the same pattern frames the table title
                // below.
                PrinterCe.DrawLine(0, currentheight, PW, currentheight);
                currentheight += 0.5;
                PrinterCe.DrawLine(0, currentheight, PW, currentheight);
                PrinterCe.FontSize = 11;
                currentheight += PrinterCe.DrawHorAlignedText("ВIДОМОСТI ПРО ВIДВЕДЕНI ДЕРЕВА", PW / 2, currentheight, TextHorAlign.Center);
                PrinterCe.DrawLine(0, currentheight, PW, currentheight);
                currentheight += 0.5;
                PrinterCe.DrawLine(0, currentheight, PW, currentheight);
                // Row height is tightened for the table and set back to 1 after it.
                PrinterCe.FontLineHeightKoef = 0.8;

                // Labels are grouped per breed through Distinct and, below, Equals, so grouping
                // follows wfBreed's own equality.
                wfBreed[] breeds = doc.labels.Select(li => li.breed).Distinct().ToArray();
                foreach (wfBreed breed in breeds)
                {
                    PrinterCe.FontBold = false;
                    PrinterCe.FontSize = 11;
                    currentheight += PrinterCe.DrawHorAlignedText(breed.name, 0, currentheight, TextHorAlign.Left);
                    PrinterCe.FontSize = 9;
                    PrinterCe.FontBold = true;
                    // Column headers sit at the centres of four equal columns (PW/8, 3PW/8, 5PW/8,
                    // 7PW/8); only the last call in each row advances the cursor.
                    PrinterCe.DrawHorAlignedText("Ступiнь", PW / 8, currentheight, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText("Якiсть", 3 * PW / 8, currentheight, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText("Розряд", 5 * PW / 8, currentheight, TextHorAlign.Center);
                    currentheight += PrinterCe.DrawHorAlignedText("№ бирки", 7 * PW / 8, currentheight, TextHorAlign.Center);
                    PrinterCe.DrawHorAlignedText("товщини", PW / 8, currentheight, TextHorAlign.Center);
                    currentheight += PrinterCe.DrawHorAlignedText("висот", 5 * PW / 8, currentheight, TextHorAlign.Center);
                    PrinterCe.FontBold = false;
                    var labels = doc.labels.Where(r => r.breed.Equals(breed)).ToArray();
                    foreach (aprTreeMarkingTable label in labels)
                    {
                        // Invariant culture keeps the decimal separator fixed whatever the device
                        // culture.
                        PrinterCe.DrawHorAlignedText(label.diameter.ToString(CultureInfo.InvariantCulture), PW / 8, currentheight, TextHorAlign.Center);
                        PrinterCe.DrawHorAlignedText(label.quality_name, 3 * PW / 8, currentheight, TextHorAlign.Center);
                        PrinterCe.DrawHorAlignedText(label.height_class.name, 5 * PW / 8, currentheight, TextHorAlign.Center);
                        // The label id is zero-padded to nine digits, e.g. 12345 prints as
                        // "000012345".
                        currentheight += PrinterCe.DrawHorAlignedText((label.label_id).ToString("D9"), 7 * PW / 8, currentheight, TextHorAlign.Center);
                    }
                    PrinterCe.FontBold = false;
                    PrinterCe.FontSize = 11;
                    currentheight += PrinterCe.DrawHorAlignedText(string.Format("Всього по породi: {0} шт.", labels.Length), 0, currentheight, TextHorAlign.Left);
                    // Extra 2-unit gap before the rule that closes each breed section.
                    currentheight += 2;
                    PrinterCe.DrawLine(0, currentheight, PW, currentheight);
                }
                currentheight += 0.5;
                PrinterCe.DrawLine(0, currentheight, PW, currentheight);
                PrinterCe.FontLineHeightKoef = 1;
                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 11;
                // The grand total counts all labels of the document, not the per-breed sums.
                currentheight += PrinterCe.DrawHorAlignedText(string.Format("УСЬОГО {0} шт.", doc.labels.Length), 0, currentheight, TextHorAlign.Left);
                PrinterCe.FontSize = 10;
                currentheight += PrinterCe.DrawHorAlignedText("ПЕРЕЛIК ВИКОНАЛИ:", 0, currentheight, TextHorAlign.Left);
                PrinterCe.FontSize = 9;
                DrawPerson("Керiвник пiдроздiлу з вiдведення i таксацiї лiсосiк", "", "", ref currentheight);
                // When no person is attached, the current user's name and position are printed
                // instead.
                DrawPerson("Спецiалiсти: ", doc.person != null ? doc.person.name : userName, doc.person != null ? doc.person.position : userPosition, ref currentheight);
                currentheight += 5;
                // Each signature row is two lines split at mid-page with a 2-unit gap on each
                // side.
                PrinterCe.DrawLine(0, currentheight, (PW) / 2 - 2, currentheight);
                PrinterCe.DrawLine((PW) / 2 + 2, currentheight, PW, currentheight);
                currentheight += 5;
                PrinterCe.DrawLine(0, currentheight, (PW) / 2 - 2, currentheight);
                PrinterCe.DrawLine((PW) / 2 + 2, currentheight, PW, currentheight);
                PrinterCe.FontBold = true;
                // Current culture gives the month as a localized name.
                currentheight += PrinterCe.DrawHorAlignedText(String.Format(CultureInfo.CurrentCulture, "Дата проведення перелiку {0:dd MMMM yyyy} р.", doc.docdate), 0, currentheight, TextHorAlign.Left);
                PrinterCe.FontSize = 8;
                PrinterCe.DrawText("Примітка: ", 0, currentheight);
                // Width is measured while the font is still bold, so the note lines that follow
                // start just after the bold label.
                var x = PrinterCe.GetTextWidth("Примітка: ");
                PrinterCe.FontBold = false;
                currentheight += PrinterCe.DrawHorAlignedText("Цей документ підготовлено та передано до", x, currentheight, TextHorAlign.Left);
                currentheight += PrinterCe.DrawHorAlignedText("облікової системи в електронному форматі.", x, currentheight, TextHorAlign.Left);
                currentheight += PrinterCe.DrawHorAlignedText("Завіряється  підписами. Печатки не потребує.", x, currentheight, TextHorAlign.Left);
                currentheight += 5;
                PrinterCe.DrawLine(0, currentheight, PW, currentheight);




                // EndPage receives the final cursor, so the page length follows the content.
                EndPage(PW, currentheight);
            }
            EndDoc();
            UnInit();
        }

        internal static void AskPrintCount(wfOperation doc)
        {
            // The prompt offers 1 as the default copy count.
            string s = InputBoxEx.Show(MessageBoxIcon.Question, "Скiльки копiй друкувати ?", "1");
            try
            {
                doc.print_count = int.Parse(s);
            }
            catch
            {
                // Anything int.Parse rejects, including a cancelled prompt, gives 0 copies, so the
                // print loop draws no pages.
                doc.print_count = 0;
            }

            // GetType must equal one of these types exactly; subclasses do not match.
            Type[] typ = new[] { typeof(wfMove), typeof(wfMoveOut), typeof(wfSale), typeof(wfTTN) };
            if (print2Dcode && typ.Contains(doc.GetType()))
            {
                // When askPrint2Dcode is off the code is printed without asking; otherwise the
                // user's choice decides it. For other document types, or with print2Dcode off, the
                // flag is cleared.
                answerPrint2Dcode = !askPrint2Dcode || MessageBoxEx.ShowYesCancel("Друкувати 2D код ?", new[] { "Так", "Ні" });
            }
            else answerPrint2Dcode = false;
        }
    }
}
