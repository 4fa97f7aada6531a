/*
 * Lays out timber acceptance documents on the shared printer object `PrinterCe`, page by page,
 * using a running vertical position `Y` that is passed by `ref` and grows by the height of each
 * thing drawn. `PrintAccept` picks a layout by document type. Each layout calls `StartDoc`, then
 * `StartPage`/`EndPage` once per printed copy, then `EndDoc` and `UnInit`. Font size, bold, italic
 * and line-height factor live on `PrinterCe` and carry over between calls, so each block sets them
 * before it draws. Shared helpers draw the barcode block, tag-number captions and label history
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DalvaTix.AppForestry.Systems.Printer
{
    /// <summary>
    /// Печать документов
    /// </summary>
    abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Draws the disclaimer and, when `answerPrint2Dcode` is set, a heading and rule. PDF417
        /// images are added below them only for closed documents. A rule with 10 units of space on
        /// each side always closes the block.
        /// </summary>
        static void DrawBarcode(DalvaTix.AppForestry.DataObjects.Documents.wfOperation doc, ref double Y)
        {

            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            // The reduced line height applies to the disclaimer and the barcode heading, and is
            // set back to 1 at the end of the method.
            PrinterCe.FontLineHeightKoef = 0.8;

            DrawDisclaimer(doc, ref Y);

            if (answerPrint2Dcode)
            {
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                Y += PrinterCe.DrawHorAlignedText("Двовимірний штрих-код документа:", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                Y += 5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                if (doc.closed)
                {
                    System.Drawing.Image[] images = GetBarcodeImagesPD417(doc.GetBarcodeData());
                    foreach (Image img in images)
                    {
                        Y += 10;

                        // `div` is the page width divided by the image width in millimetres, so
                        // the image is stretched to full page width; for example, `PW` 72 and an
                        // image 36 mm wide give `div` 2.
                        double div = PW / PrinterCe.ConvertValue(img.Width, PrintCENet.MeasureUnit.Pixel, PrintCENet.MeasureUnit.Millimeter);
                        using (var bmp = new System.Drawing.Bitmap(img))
                            PrinterCe.DrawBitmap(bmp, 0, Y, PW, 0, true);
                        // The pixel height is scaled by the same `div` before conversion, so `Y`
                        // moves by the drawn height with the aspect ratio kept; a 36 mm wide image
                        // 10 mm high with `div` 2 advances `Y` by 20.
                        Y += PrinterCe.ConvertValue(img.Height * div, PrintCENet.MeasureUnit.Pixel, PrintCENet.MeasureUnit.Millimeter);
                        // Each returned image is disposed here once drawn; the `Bitmap` copy is
                        // disposed by the `using` above.
                        img.Dispose();
                    }
                }
            }

            Y += 10;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 10;

            PrinterCe.FontLineHeightKoef = 1;
        }

        /// <summary>
        /// Builds a caption that names at most three tag numbers: the first, the middle and the
        /// last entry. With 5 entries, indices 0, 2 and 4 are shown; with 4 entries, indices 0, 2
        /// and 3. An empty array gives the caption with no numbers.
        /// </summary>
        static string GetControlNumbers(DataObjects.Documents.wfNomenclature[] nomenclature)
        {
            switch (nomenclature.Length)
            {
                case 0: return "Контрольні бирки";
                case 1: return "Контрольні бирки " + nomenclature[0].str_number;
                case 2: return string.Format("Контрольні бирки {0}, {1}",
                   nomenclature[0].str_number,
                   nomenclature[1].str_number
                   );
                default: return string.Format("Контрольні бирки {0}, {1}, {2}",
                   nomenclature[0].str_number,
                   nomenclature[nomenclature.Length / 2].str_number,
                   nomenclature[nomenclature.Length - 1].str_number
                   );
            }
        }
        /// <summary>
        /// Prints one dated row for each distinct label history event, at horizontal position `x`
        /// with the given alignment. The `Init` events are excluded.
        /// </summary>
        static void DrawHistory(IEnumerable<DataObjects.Documents.wfNomenclature> nomenclature, double x, PrintCENet.TextHorAlign align, ref double Y)
        {

            // Only registry entries that have both a nomenclature and a history record contribute,
            // and history records of type `Init` are dropped.
            var labels = nomenclature.Select(c => c.wf_labelregistry).Where(c => c.nomenclature != null && c.labelhistory != null)
                .Select(c => c.labelhistory)
                .Where(c => c.historytype != DataObjects.Catalogs.wfLabelHistory.TypeOperation.Init)
                .ToArray();

            // `Distinct` on the anonymous type compares by both the image type and the change
            // date, so many labels changed the same way on the same date collapse to one row.
            var labelsDistinct = labels.Select(c => new { type = DataObjects.Catalogs.wfLabelHistory.TypeImg(c.historytype), c.changedate })
                .Distinct()
                .ToArray();

            // `Aggregate` threads the vertical position through each row, and its result becomes
            // the new `Y`.
            Y = labelsDistinct.Aggregate(Y, (y, c) =>
            {
                // The printer line thickness is converted from points to millimetres, so the two
                // rules are spaced by one thickness, and a further 0.5 is added before the date
                // text.
                var linesize = PrinterCe.ConvertValue(PrinterCe.LineSize, PrintCENet.MeasureUnit.Point, PrintCENet.MeasureUnit.Millimeter);
                PrinterCe.DrawLine(x, y + linesize, PW, y + linesize);
                y += linesize + 0.5;
                PrinterCe.DrawLine(x, y, PW, y);
                return y + PrinterCe.DrawHorAlignedText(wfUtils.ToString(c.changedate, "d.MM.yyyy"), x, y, align);
            });
            // With no history rows, one blank text line is still added so the block keeps a
            // height.
            if (!labelsDistinct.Any()) Y += PrinterCe.DrawHorAlignedText("\n", x, Y, align);
        }
        /// <summary>
        /// The `Violator` and `Other` types share one layout. A type not listed here prints
        /// nothing.
        /// </summary>
        internal static void PrintAccept(DataObjects.Documents.wfAccept doc)
        {
            switch (doc.type)
            {
                case Objects.Enumerations.wfTypeAccept.CuttingArea: PrintAccept_CuttingArea(doc); break;
                case Objects.Enumerations.wfTypeAccept.StockRoom: PrintAccept_StockRoom(doc); break;
                case Objects.Enumerations.wfTypeAccept.Saw: PrintAccept_Saw(doc); break;
                case Objects.Enumerations.wfTypeAccept.Violator:
                case Objects.Enumerations.wfTypeAccept.Other: PrintAccept_Other(doc); break;
            }
        }
        /// <summary>
        /// Prints the cutting-area acceptance specification `doc.print_count` times, one page per
        /// copy. With a count of zero, no pages are produced between `StartDoc` and `EndDoc`.
        /// </summary>
        internal static void PrintAccept_CuttingArea(DataObjects.Documents.wfAccept doc)
        {
            StartDoc();

            for (int i = 0; i < doc.print_count; i++)
            {
                StartPage(i);
                // Pages of a document that is not yet closed get `DrawTest` drawn on them before
                // any content.
                if (!doc.closed) DrawTest();

                // `Y` starts at 0 on every copy, so each page is laid out from the top.
                double Y = 0;
                DrawDocumentTitle_110("Форма ЕО-1", doc, ref Y);
                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                Y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ ПРИЙМАННЯ ДЕРЕВИНИ", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("ВІД ЗАГОТІВЛІ", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 9;
                Y += PrinterCe.DrawHorAlignedText(string.Format("№ {0} від {1:dd.MM.yyyy}р.", doc.docnum, doc.docdate), 0, Y, PrintCENet.TextHorAlign.Left);
                Y += PrinterCe.DrawHorAlignedText("До щоденника приймання деревини від заготівлі", 0, Y, PrintCENet.TextHorAlign.Left);
                Y += PrinterCe.DrawHorAlignedText(string.Format("№ {0} від {1:dd.MM.yyyy}р.", doc.journal_num, doc.docdate), 0, Y, PrintCENet.TextHorAlign.Left);
                var wood_ticket = doc.wood_ticket;
                if (wood_ticket != null)
                {
                    Y += PrinterCe.DrawHorAlignedText(string.Format("ЛК №{0}. Вид рубки:{1}.", wood_ticket.ticket_num, wood_ticket.cut_type), 0, Y, PrintCENet.TextHorAlign.Left);
                    var field = doc.field;
                    // The cutting area is printed only when the document's field appears among the
                    // ticket's fields with parent type `DOC`; otherwise the area line is skipped.
                    var wood_ticket_field = wood_ticket.woodticket_fields.Where(c => c.field == field && c.parenttype == Objects.Enumerations.ParentType.DOC).FirstOrDefault();
                    if (field != null && wood_ticket_field != null)
                    {
                        string text = string.Format("{0}, Площа:{1:0.00} га.", field.name, wood_ticket_field.area);
                        // The field name can wrap, so the height is measured at full page width
                        // first and then used both to draw the text and to advance `Y`.
                        double textHeight = PrinterCe.GetTextFlowHeight(text, PW);
                        PrinterCe.DrawTextFlow(text, 0, Y, PW, textHeight);
                        Y += textHeight;
                    }
                }
                Y += PrinterCe.DrawHorAlignedText("Склад: " + doc.store, 0, Y, PrintCENet.TextHorAlign.Left);

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                Y += PrinterCe.DrawHorAlignedText("ВІДОМОСТІ ПРО ПРИЙНЯТУ ДЕРЕВИНУ:", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                // The four table sections are drawn in this order, each continuing from the `Y`
                // left by the one before.
                DrawAssortment2(doc.nomenclature, false, ref Y);
                DrawStack2(doc.nomenclature, ref Y);
                DrawWhip2(doc.nomenclature, ref Y);
                DrawBatch2(doc.nomenclature, ref Y);

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                // `checkHeight` is the height of one bold 10-point line; it is reused below as the
                // gap before the closing rule.
                double checkHeight = PrinterCe.DrawHorAlignedText("Всього по документу :", 0, Y, PrintCENet.TextHorAlign.Left);
                // The width of a "3" reserves room at the right edge. The total is right-aligned
                // to end there, and a 7-point "3" is drawn in the gap as the cubic exponent after
                // "м".
                double checkHeightKv = PrinterCe.GetTextWidth("3");
                // The piece count is the number of nomenclature entries, and the volume is their
                // summed `volume` shown to four decimals, for example "12 шт., V:3.4500м".
                var str = string.Format("{0} шт., V:{1:0.0000}м", doc.nomenclature.Length, doc.nomenclature.Sum(c => c.volume));
                PrinterCe.DrawHorAlignedText(str, PW - checkHeightKv, Y, PrintCENet.TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - checkHeightKv, Y);
                Y += checkHeight;

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                Y += PrinterCe.DrawHorAlignedText("Зазначену деревину, марковану бирками", 5, Y, PrintCENet.TextHorAlign.Left);
                DrawPerson("Здав", doc.partner.name, ref Y);
                Y += 2;
                var person = doc.person;
                // When the document has no person, the current `userName` is printed as the
                // receiver.
                DrawPerson("Прийняв", person != null ? person.name : userName, ref Y);
                Y += checkHeight;

                PrinterCe.DrawLine(0, Y, PW, Y);

                EndPage(PW, Y);
            }
            // After all copies are drawn, the document is ended and the printer state released.
            EndDoc();
            UnInit();
        }

        /// <summary>
        /// Prints the warehouse acceptance specification once per `print_count` copy. It uses a
        /// header with the organisation details, waybill data and work sites taken from the items'
        /// labels.
        /// </summary>
        internal static void PrintAccept_StockRoom(DataObjects.Documents.wfAccept doc)
        {
            StartDoc();

            for (int i = 0; i < doc.print_count; i++)
            {
                StartPage(i);
                if (!doc.closed) DrawTest();

                double Y = 0;
                DrawDocumentTitle_110();

                PrinterCe.FontSize = 7;
                // This is the date the page is printed (`DateTime.Now`), not the document date.
                Y += PrinterCe.DrawHorAlignedText(string.Format("{0:dd.MM.yy}", DateTime.Now), 0, Y, PrintCENet.TextHorAlign.Left);
                // The `LG` text flows within half the page width and may span several lines.
                Y += DrawTextFlow(Y, PrintCENet.TextHorAlign.Left, PW / 2, LG, 0);
                Y += PrinterCe.DrawHorAlignedText("код ЄДРПОУ " + LG_code, 0, Y, PrintCENet.TextHorAlign.Left);
                var subdivision = doc.subdivision;
                // The full subdivision name is used unless it is null or blank, in which case the
                // short name is printed.
                Y += PrinterCe.DrawHorAlignedText(subdivision.full_name != null && subdivision.full_name.Trim() != "" ? subdivision.full_name : subdivision.name, 0, Y, PrintCENet.TextHorAlign.Left);
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                Y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ ПРИЙМАННЯ ЛІСОПРОДУКЦІЇ", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("№ " + doc.docnum, PW / 2, Y, PrintCENet.TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                // The movement word is "вивезення" only when the base document is a `wfMoveOut`; a
                // move or a missing base document gives "переміщення".
                var movement = doc.base_doc != null && doc.base_doc is DataObjects.Documents.wfMoveOut ? "вивезення" : "переміщення";
                Y += PrinterCe.DrawHorAlignedText(string.Format("Дата приймання {0:dd.MM.yyyy}р. від " + movement, doc.docdate), 0, Y, PrintCENet.TextHorAlign.Left);
                PrinterCe.FontBold = false;
                // The waybill is taken from a base document of type `wfMove` or `wfMoveOut`; for
                // any other or missing base, `ttn` stays null and the blank template line is
                // printed.
                DataObjects.Documents.wfTTN ttn = null;
                if (doc.base_doc != null)
                {
                    if (doc.base_doc is DataObjects.Documents.wfMove) ttn = (doc.base_doc as DataObjects.Documents.wfMove).ttn;
                    if (doc.base_doc is DataObjects.Documents.wfMoveOut) ttn = (doc.base_doc as DataObjects.Documents.wfMoveOut).ttn;
                }
                // The first three characters of the waybill number are printed as the series and
                // the rest as the number. A number shorter than three characters is printed whole
                // as the series.
                if (ttn != null && ttn.docnum != null && ttn.docnum != "")
                    Y += PrinterCe.DrawHorAlignedText(string.Format("по ТТН ліс серія {0} № {1} від {2:dd.MM.yyyy} р.", ttn.docnum.Substring(0, Math.Min(3, ttn.docnum.Length)), ttn.docnum.Substring(Math.Min(3, ttn.docnum.Length)), doc.base_doc.docdate), 0, Y, PrintCENet.TextHorAlign.Left);
                else
                    Y += PrinterCe.DrawHorAlignedText("по ТТН ліс серія ____ № ____ від ___. ___.____ р.", 0, Y, PrintCENet.TextHorAlign.Left);

                // The bold caption is drawn without advancing `Y`, and its width becomes the
                // indent for the wood ticket lines on the same row.
                double checkWidth;
                PrinterCe.FontBold = true;
                PrinterCe.DrawText("Вид та місце робіт: ", 0, Y);
                checkWidth = PrinterCe.GetTextWidth("Вид та місце робіт: ");
                PrinterCe.FontBold = false;

                // Only items whose label registry entry has a field are used to list wood tickets
                // and fields.
                var labels = doc.nomenclature.Select(c => c.wf_labelregistry)
                    .Where(c => c.field != null).ToArray();
                var wood_tickets = labels.Select(c => c.wood_ticket).Where(c => c != null).Distinct().ToArray();
                if (wood_tickets.Length > 0)
                {
                    foreach (var wt in wood_tickets)
                    {
                        Y += PrinterCe.DrawHorAlignedText(String.Format("ЛК № {0} Вид рубки: {1}", wt.ticket_num, wt.cut_type), checkWidth, Y, PrintCENet.TextHorAlign.Left);
                        // The fields listed under a ticket are the distinct non-null fields of the
                        // labels that point to that ticket.
                        var fields = labels.Where(c => c.wood_ticket == wt).Select(c => c.field).Where(c => c != null).Distinct().ToArray();
                        if (fields.Length > 0)
                        {
                            foreach (var f in fields)
                            {
                                var wood_ticket_field = wt.woodticket_fields.Where(c => c.field == f && c.parenttype == Objects.Enumerations.ParentType.DOC).FirstOrDefault();
                                // The area comes from the ticket's field entry with parent type
                                // `DOC`; without one, a blank "__,__" placeholder is printed for
                                // filling in by hand.
                                Y += PrinterCe.DrawHorAlignedText(String.Format("{0} Площа: {1} га.", f, wood_ticket_field != null ? wood_ticket_field.area.ToString("0.00") : "__,__"), 0, Y, PrintCENet.TextHorAlign.Left);
                            }
                        }
                        else
                        {
                            // A ticket with no known fields still gets a blank site line to fill
                            // in by hand.
                            Y += PrinterCe.DrawHorAlignedText("Квартал:___, Виділ:___, Ділянка: ___,  Площа: __,__ га.", 0, Y, PrintCENet.TextHorAlign.Left);
                        }
                    }
                }
                else
                {
                    // With no wood tickets found, blank ticket and site lines are printed instead.
                    Y += PrinterCe.DrawHorAlignedText("ЛК №_________ Вид рубки:____", checkWidth, Y, PrintCENet.TextHorAlign.Left);
                    Y += PrinterCe.DrawHorAlignedText("Квартал:___, Виділ:___, Ділянка: ___,  Площа: __,__ га.", 0, Y, PrintCENet.TextHorAlign.Left);
                }
                PrinterCe.FontBold = true;
                Y += PrinterCe.DrawHorAlignedText("Склад приймання: " + doc.store.name, 0, Y, PrintCENet.TextHorAlign.Left);
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                Y += PrinterCe.DrawHorAlignedText("ВІДОМОСТІ ПРО ПРИЙНЯТУ ЛІСОПРОДУКЦІЮ", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                DrawAssortment2(doc.nomenclature, false, ref Y);
                DrawStack2(doc.nomenclature, ref Y);
                DrawWhip2(doc.nomenclature, ref Y);
                DrawBatch2(doc.nomenclature, ref Y);

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                // Unlike the cutting-area form, only the summed volume is printed, with the same
                // superscript "3" placement, and no piece count.
                double checkHeight = PrinterCe.DrawHorAlignedText("Загальний об'єм :", 0, Y, PrintCENet.TextHorAlign.Left);
                double checkHeightKv = PrinterCe.GetTextWidth("3");
                var str = string.Format("V: {0:0.0000}м", doc.nomenclature.Sum(c => c.volume));
                PrinterCe.DrawHorAlignedText(str, PW - checkHeightKv, Y, PrintCENet.TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - checkHeightKv, Y);
                Y += checkHeight;
                PrinterCe.FontBold = false;

                PrinterCe.FontSize = 9;
                // An empty text line leaves space above a rule captioned "(прописом)", so the
                // total can be written out in words by hand.
                Y += PrinterCe.DrawHorAlignedText("\n", 0, Y, PrintCENet.TextHorAlign.Left);
                PrinterCe.DrawLine(0, Y, PW, Y);
                PrinterCe.FontSize = 7;
                PrinterCe.FontItalic = true;
                Y += PrinterCe.DrawHorAlignedText("(прописом)", PW / 2, Y, PrintCENet.TextHorAlign.Center);
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                Y += PrinterCe.DrawHorAlignedText("Зазначену деревину марковану бирками", 0, Y, PrintCENet.TextHorAlign.Left);
                // The handing-over name and position are left blank for a handwritten entry.
                DrawPerson("здав ", "", "", ref Y);
                var person = doc.person;
                // When the document has no person, the current user's name and position are
                // printed instead.
                DrawPerson("прийняв ", person != null ? person.name : userName, person != null ? person.position : userPosition, ref Y);

                EndPage(PW, Y);
            }
            EndDoc();
            UnInit();
        }
    }
}
