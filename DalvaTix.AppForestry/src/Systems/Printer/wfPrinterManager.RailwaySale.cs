/*
 * Prints a railway shipment specification-waybill for a timber sale, one page per copy in
 * print_count. PrintRailwaySale draws each page from top to bottom: certificate header, sender and
 * waybill details, a cargo table built by DrawAssortmentSale, DrawStackSale and DrawBatchSale,
 * grand totals, a list by tag numbers, signatures and contract details. The table printers share
 * the page position Y and a running money total through ref parameters, so each one continues
 * below the previous one. Font size, boldness and line-height factor are shared PrinterCe state,
 * so every block sets them before drawing. After the last copy of a closed sale a separate TTN
 * print is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintCENet;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.Systems.Printer {
    internal abstract partial class wfPrinterManager {

        #region Documents
        /// <summary>
        /// Draw Sale
        /// </summary>
        /// <param name="nomenclature"></param>
        /// <param name="currencyName"></param>
        /// <param name="sum"></param>
        private static void DrawStackSale(IEnumerable<wfNomenclature> nomenclature, string currencyName, ref double Y, ref decimal sum)
        {
            // Only stack items are printed here; anything else is
            // left to the assortment and batch tables. With no stacks the whole section, including
            // its header and closing double rule, is skipped.
            var stackArray = nomenclature.Where(p => p.production.type == wfTypeProduction.Stack).ToArray();
            if (stackArray.Length == 0) return;

            // Font settings persist on PrinterCe between calls, so this method sets them itself
            // instead of relying on whatever the previous table left behind.
            PrinterCe.FontSize = 7;
            PrinterCe.FontBold = false;
            Y += PrinterCe.DrawHorAlignedText("при відпуску штабелів:", 0, Y);

            // Each group becomes one header block (assortment name, breed, quality class) followed
            // by its own rows.
            var arrayStackGroup = stackArray.GroupBy(p => new { p.production, p.breed, p.sort }).ToArray();


            // Rows are drawn with 0.8 line height to fit more on the page. The factor is shared
            // state and is reset to 1 after the totals line.
            PrinterCe.FontLineHeightKoef = 0.8;
            // Column positions are right edges, each measured at 7pt from the lower caption word
            // plus a 1-unit gap. For example, if "висота" is 10 wide and "довжина" is 12, the H
            // column ends at 10 and the L column at 23. The volume column is sized from a sample
            // "00,0000".
            var hWidth = PrinterCe.GetTextWidth("висота");
            var lWidth = hWidth + 1 + PrinterCe.GetTextWidth("довжина");
            var wWidth = lWidth + 1 + PrinterCe.GetTextWidth("ширина");
            var kWidth = wWidth + 1 + PrinterCe.GetTextWidth("переводу");
            var vWidth = kWidth + 1 + PrinterCe.GetTextWidth("00,0000");
            PrinterCe.FontSize = 9;
            PrinterCe.FontBold = true;
            // The price column is measured at 9pt bold because its caption is drawn bold. Unlike
            // the other columns it has no extra gap.
            var priceWidth = vWidth + PrinterCe.GetTextWidth("Ціна за м3");
            foreach (var stackGroup in arrayStackGroup) {

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                // Both names wrap within half the page width, centred at a quarter and three
                // quarters of PW. Y advances by the taller of the two wrapped heights so neither
                // overlaps the captions below.
                var h1 = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.5, stackGroup.Key.production.NamePrint + ",", PW * 0.25);
                var h2 = DrawTextFlow(Y, TextHorAlign.Center, PW * 0.5, stackGroup.Key.breed.ToString(), PW * 0.75);
                h1 = Math.Max(h1, h2);
                Y += h1;

                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 7;
                // This caption does not advance Y, so it shares a line with the breed caption
                // drawn next.
                PrinterCe.DrawHorAlignedText("(сортимент)", PW * 0.25, Y, TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("(порода)", PW * 0.75, Y, TextHorAlign.Center);

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                string s = string.Format("Клас якості : {0}", stackGroup.Key.sort);
                Y += PrinterCe.DrawHorAlignedText(s, 0, Y);
                // The bold captions are all right-aligned to their column edges on the same row.
                // Only the "Сума," call advances Y.
                PrinterCe.DrawHorAlignedText("H, м", hWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("L, м", lWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("W, м", wWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Коеф.", kWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("V, м", vWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("Ціна за м", priceWidth, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                // A 7pt "3" is drawn at the column edge, right after the right-aligned "м", so it
                // reads as the cubic-metre exponent.
                PrinterCe.DrawHorAlignedText("3", vWidth, Y);
                PrinterCe.DrawHorAlignedText("3", priceWidth, Y);
                
                PrinterCe.FontSize = 9;
                Y += PrinterCe.DrawHorAlignedText("Сума,", PW, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.FontBold = false;
                // The second caption row uses the same right edges. The currency name under
                // "Сума," closes the header.
                PrinterCe.DrawHorAlignedText("висота", hWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("довжина", lWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("ширина", wWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("переводу", kWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("об'єм", vWidth, Y, TextHorAlign.Right);
                PrinterCe.DrawHorAlignedText("(без ПДВ)", priceWidth, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                Y += PrinterCe.DrawHorAlignedText(currencyName, PW, Y, TextHorAlign.Right);
                PrinterCe.FontBold = false;


                // The group's rows are re-selected by comparing the three key fields with ==.
                var array = stackArray.Where(p => p.production == stackGroup.Key.production && p.breed == stackGroup.Key.breed && p.sort == stackGroup.Key.sort).ToArray();

                PrinterCe.FontSize = 8;
                foreach (var item in array) {
                    PrinterCe.DrawHorAlignedText(item.height.ToString("0.00"), hWidth, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(item.length.ToString("0.00"), lWidth, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(item.width.ToString("0.00"), wWidth, Y, TextHorAlign.Right);
                    PrinterCe.DrawHorAlignedText(item.koef.ToString("0.000"), kWidth, Y, TextHorAlign.Right);
                    // The volume cell sits 1 unit to the right of the caption edge. Its returned
                    // height is used as the row height.
                    h1 = PrinterCe.DrawHorAlignedText(item.volume.ToString("0.0000"), vWidth + 1, Y, TextHorAlign.Right);
                    // Price and amount are printed only for sale items; other items show just
                    // their dimensions. The amount is volume times price rounded to 2 places, e.g.
                    // 1.2345 × 800.00 = 987.60. Because each row is rounded before it is added,
                    // sum equals the total of the printed amounts.
                    if (item is wfSaleNomenclature) {
                        PrinterCe.DrawHorAlignedText((item as wfSaleNomenclature).price.ToString("0.00"), priceWidth, Y, TextHorAlign.Right);
                        var s2 = wfMath.Round((item as wfSaleNomenclature).volume * (item as wfSaleNomenclature).price, 2);
                        sum += s2;
                        PrinterCe.DrawHorAlignedText(s2.ToString("0.00"), PW, Y, TextHorAlign.Right);
                    }
                    Y += h1;
                }
            }
            PrinterCe.FontBold = true;
            PrinterCe.FontSize = 9;
            PrinterCe.DrawHorAlignedText("Разом:", 0, Y);
            // The count and volume cover every stack item across all groups, not just the last
            // group.
            Y += PrinterCe.DrawHorAlignedText(String.Format("{0} шт., V: {1:0.0000}м", stackArray.Length, stackArray.Sum(p => p.volume)), PW, Y, TextHorAlign.Right);
            PrinterCe.FontBold = false;
            PrinterCe.FontLineHeightKoef = 1;

            // A double rule 0.5 apart closes the stack section.
            Y += 1;
            PrinterCe.DrawLine(0, Y, PW, Y);
            Y += 0.5;
            PrinterCe.DrawLine(0, Y, PW, Y);
        }

        /// <summary>
        /// Друк на залізничний транспорт
        /// </summary>
        internal static void PrintRailwaySale(wfSale doc) {
            // The document is opened once; each loop pass draws one copy as its own page. If
            // print_count is zero, no page is drawn, but the document is still ended.
            StartDoc();

            for (int i = 0; i < doc.print_count; i++) {
                StartPage(i);

                #region Проверка на тестовую печать
                // An unclosed sale is marked as a test print on every copy.
                if (!doc.closed) DrawTest();
                #endregion

                // Y restarts at the top for each copy, so every page is laid out identically.
                double Y = 0;
                double h;
				
				bool isExportContract = doc.contract != null && doc.contract.type == wfTypeContract.ExportContract;

                #region Верхний регион. Сертификаты.
                if (DrawFSC)
                {
                    PrinterCe.FontSize = 6;
                    // The FSC block adds its returned height to Y.
                    Y += DrawFscText(30, Y, doc.division.FscCert, doc.division.FscLic);
                }
                if (DrawPEFC) {
                    if (DrawFSC) {
                        // When both certificate blocks are printed, the PEFC block is pulled up by
                        // 5 units.
                        Y -= 5;
                    }

                    PrinterCe.FontSize = 6;
                    // DrawPefcText's result is assigned rather than added, so it is used as the
                    // new Y position itself.
                    Y = DrawPefcText(30, Y, doc.division.PefcCert, doc.division.PefcLic);
                }
                #endregion

                #region Верхняя часть
                PrinterCe.FontSize = 7;
                PrinterCe.FontLineHeightKoef = 0.8;
                Y += PrinterCe.DrawHorAlignedText(" Форма ЕО-5", PW, Y, TextHorAlign.Right);
                PrinterCe.FontLineHeightKoef = 1;
                #endregion

                PrinterCe.CheckState();

                #region Реквизиты отправителя
                PrinterCe.FontSize = 7;

                #region 1. Грузоотправитель:
                Y += PrinterCe.DrawHorAlignedText("Вантажовідправник:", 0, Y);
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, LG, 0);
                Y += PrinterCe.DrawHorAlignedText("Ідентифікаційний код за ЄДРПОУ " + LG_code, 0, Y);

                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                Y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ-НАКЛАДНА", PW / 2, Y, TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("НА ВІДПРАВЛЕННЯ ДЕРЕВИНИ", PW / 2, Y, TextHorAlign.Center);
                Y += PrinterCe.DrawHorAlignedText("ЗАЛІЗНИЧНИМ ТРАНСПОРТОМ", PW / 2, Y, TextHorAlign.Center);
                // The title number uses ttn_doc_num with the document date.
                string s1 = @"№ {0} від {1:dd.MM.yyyy} р.";
                s1 = String.Format(s1, doc.ttn_doc_num, doc.docdate);
                Y += PrinterCe.DrawHorAlignedText(s1, PW / 2, Y, TextHorAlign.Center);

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                Y += PrinterCe.DrawHorAlignedText("До залізничної накладної", 0, Y);
                // The paper waybill number is used only when it is longer than one character.
                // Otherwise a blank to be filled in by hand is printed. Both forms use the
                // document date.
                if (doc.ttn.paper_docnum != null && doc.ttn.paper_docnum.Length > 1) s1 = String.Format("№ {0} від {1:dd.MM.yyyy}р.", doc.ttn.paper_docnum, doc.docdate);
                else s1 = String.Format("№ ___ - _____________ від {0:dd.MM.yyyy}р.", doc.docdate);
                Y += PrinterCe.DrawHorAlignedText(s1, 0, Y);
                PrinterCe.FontBold = true;

                #region Станция отправления, номер вагона, станция назначения
                // An empty or whitespace value prints only the label, then a rule from 2 units
                // past the label to the right edge at the advanced Y, under the label row. The
                // wagon number uses DrawTextFlow so a long value can wrap.
                if (doc.ttn.depart_station != null && doc.ttn.depart_station.Trim() != "") Y += PrinterCe.DrawHorAlignedText("Ст. відправлення: " + doc.ttn.depart_station, 0, Y);
                else { Y += PrinterCe.DrawHorAlignedText("Ст. відправлення:", 0, Y); PrinterCe.DrawLine(PrinterCe.GetTextWidth("Ст. відправлення:") + 2, Y, PW, Y); }
                if (doc.ttn.wagon_num != null && doc.ttn.wagon_num.Trim() != "") Y += DrawTextFlow(Y, TextHorAlign.Left, PW, "Вагон № " + doc.ttn.wagon_num, 0);
                else { Y += PrinterCe.DrawHorAlignedText("Вагон №", 0, Y); PrinterCe.DrawLine(PrinterCe.GetTextWidth("Вагон №") + 2, Y, PW, Y); }
                if (doc.ttn.destination_station != null && doc.ttn.destination_station.Trim() != "") Y += PrinterCe.DrawHorAlignedText("Ст. призначення: " + doc.ttn.destination_station, 0, Y);
                else { Y += PrinterCe.DrawHorAlignedText("Ст. призначення:", 0, Y); PrinterCe.DrawLine(PrinterCe.GetTextWidth("Ст. призначення:") + 2, Y, PW, Y); }
                #endregion

                #region Грузополучатель
                Y += PrinterCe.DrawHorAlignedText("Вантажоодержувач:", 0, Y);
                // The recipient is wrapped and centred on the page. When it is empty, only a rule
                // is drawn and Y is not advanced.
                if (!string.IsNullOrEmpty(doc.ttn.cargo_recipient)) Y += DrawTextFlow(Y, TextHorAlign.Center, PW, doc.ttn.cargo_recipient, PW / 2);
                else PrinterCe.DrawLine(PrinterCe.GetTextWidth("Вантажоодержувач:") + 2, Y, PW, Y);
                #endregion
                #endregion
                #endregion

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                #region Основная часть. Файлы и информация о них
                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 11;
                Y += PrinterCe.DrawHorAlignedText("ВІДОМОСТI ПРО ВАНТАЖ", PW / 2, Y, TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                // The currency name defaults to empty, so table headers still print when no
                // currency is set.
                var currencyName = string.Empty;
                if (doc != null && doc.currency != null) { currencyName = doc.currency.name; }

                // sum and Y are passed by ref through the three table printers in the order
                // assortment, stack, batch. Each table starts where the previous one ended and
                // adds its amounts to sum.
                decimal sum = 0;
                #region Лесоматериалы. Таблицы
                DrawAssortmentSale(doc.nomenclature, currencyName, true, ref Y, ref sum);
                #endregion
                #region Стопа. Таблицы
                DrawStackSale(doc.nomenclature, currencyName, ref Y, ref sum);
                #endregion
                #region Пакеты. Таблицы
                DrawBatchSale(doc.nomenclature, currencyName, true, ref Y, ref sum);
                #endregion

                #region Итого
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                // h keeps the height of this 10pt bold line. It is reused below as the spacing
                // before the signatures and before the closing rules.
                h = PrinterCe.DrawHorAlignedText("Всього відпущено:", 0, Y);

                // d is the width of a 10pt "3". The total text ends at PW - d, leaving room for
                // the 7pt exponent drawn there. The count and volume cover all nomenclature, not
                // only the tabled kinds.
                var d = PrinterCe.GetTextWidth("3");
                s1 = String.Format("{0} шт. Об'єм (V): {1:0.0000}м", doc.nomenclature.Length, doc.nomenclature.Sum(p => p.volume));
                PrinterCe.DrawHorAlignedText(s1, PW - d, Y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - d, Y);
                Y += h;
                #endregion

                PrinterCe.DrawLine(0, Y, PW, Y);
                // The two rules here are 5 units apart, wider than the 0.5 double rules elsewhere.
                Y += 5;
                PrinterCe.DrawLine(0, Y, PW, Y);
                #endregion

                #region Перечень леса по номер биркам

                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                Y += PrinterCe.DrawHorAlignedText("ПЕРЕЛІК ДЕРЕВИНИ ЗА НОМЕРАМИ БИРОК", PW / 2, Y, TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                #region Лесоматериалы
                // This second listing repeats the goods by tag number without prices. It uses the
                // same Y sequence as the tables above.
                DrawAssortment2(doc.nomenclature, false, ref Y);
                #endregion
                #region Стопа
                DrawStack2(doc.nomenclature, ref Y);
                #endregion
                #region Пакеты
                DrawBatch2(doc.nomenclature, ref Y);
                #endregion

                Y += h;
                // marking_man signs as the one who handed over the cargo and railway_chief as the
                // one who accepted it, 2 units apart.
                DrawPerson("Здав", doc.ttn.marking_man, ref Y);
                Y += 2;
                DrawPerson("Прийняв", doc.ttn.railway_chief, ref Y);
                #endregion

                Y += h;
                PrinterCe.DrawLine(0, Y, PW, Y);
                Y += 5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                wfContract contract;
                if (doc != null) {
                    // Any exception while reading the contract is swallowed and the block is
                    // skipped. The block is printed only when the contract has a non-empty name.
                    try {
                        contract = doc.contract;
                        if ((contract != null) && (!String.IsNullOrEmpty(contract.name))) {
                            Y += 2;
                            Y += PrinterCe.DrawHorAlignedText(String.Format("Номер договору: {0}", contract.name), 0, Y);
                            Y += PrinterCe.DrawHorAlignedText(String.Format("Дата укладання договору: {0:dd.MM.yyyy}", contract.date_sign), 0, Y);
                            Y += 2;
                        }
                    }
                    catch
                    {}
                }
                
                PrinterCe.DrawLine(0, Y, PW, Y);

                EndPage(PW, Y);

                var sale = doc;
                // The TTN print runs only for a closed sale and only after the last copy, before
                // the document is ended.
                if (sale != null && sale.closed && i == doc.print_count - 1) TTNPrint.PrintTtnDlc(sale, doc.ttn);
            }

            EndDoc();
            // UnInit runs after EndDoc, once all copies have been drawn.
            UnInit();
        }
        #endregion
    }
}
