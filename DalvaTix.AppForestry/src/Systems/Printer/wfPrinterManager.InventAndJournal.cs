/*
 * Lays out two printed forms on the shared PrinterCe canvas: a timber inventory specification and
 * a daily journal of timber accepted from harvesting. Both methods follow the same order: StartDoc
 * once, then StartPage, drawing and EndPage for each requested copy, then EndDoc and UnInit.
 * Inside a page, a local y acts as the vertical cursor and grows by the height each drawing call
 * returns, so blocks stack top to bottom. Font size and bold are shared PrinterCe state, set
 * before each block and reset after it. Row tables come from the class's other Draw* helpers,
 * which also advance y by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintCENet;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;


namespace DalvaTix.AppForestry.Systems.Printer
{
    abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Друк документу-накладної "Специфікація при інвентаризації"
        /// </summary>
        /// <param name="doc"></param>
        internal static void PrintInvent(wfInvent doc)
        {
            //Инициализация
            StartDoc();
            // Each iteration prints one full copy. If print_count is 0, no page is drawn, but
            // StartDoc, EndDoc and UnInit still run.
            for (int j = 0; j < doc.print_count; j++)
            {
                StartPage(j);           // Инициализация страницы для печати
                // DrawTest is drawn only on pages of documents whose closed flag is false.
                if(!doc.closed) DrawTest();
                var y = 0.0;
                var X = 0.0;

                DrawDocumentTitle(4, doc, ref y);
                PrinterCe.FontSize = 7;
                // Шапка
                y += DrawTextFlow(y, TextHorAlign.Left, PW * 0.8, LG, 0);

                y += PrinterCe.DrawHorAlignedText("Ідентифікаційний код за ЄДРПОУ " + LG_code, 0, y, TextHorAlign.Left);

                // full_name is used only when it is non-null and not just whitespace; otherwise
                // the short name is printed.
                y += PrinterCe.DrawHorAlignedText((doc.subdivision.full_name != null &&
                                doc.subdivision.full_name.Trim() != "") 
                                ? doc.subdivision.full_name : doc.subdivision.name, 0, y, TextHorAlign.Left);

                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                var h = 0.0;
                string txt;
                // Sets the title for each document type and picks an optional subtitle. Only
                // BalanceInvent gets a non-empty subtitle, and its title is left-aligned at x 0.
                // The other two types get a two-line title centred on PW / 2. Any other type gets
                // no title.
                switch (doc.type)
                {
                    case wfTypeInvent.BalanceInvent:
                        y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ ІНВЕНТАРІЗАЦІЇ ЛІСОПРОДУКЦІЇ", 0, y, TextHorAlign.Left);
                        txt = "звірка залишків";
                        break;
                    case wfTypeInvent.LabelExchange:
                        y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ-НАКЛАДНА ПРИЙМАННЯ", PW / 2, y, TextHorAlign.Center);
                        y += PrinterCe.DrawHorAlignedText("ДЕРЕВИНИ ПІСЛЯ ЗМІНИ ЯКОСТІ", PW / 2, y, TextHorAlign.Center);
                        txt = "";
                        break;
                    case wfTypeInvent.QualityChange:
                        y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ-НАКЛАДНА ПРИЙМАННЯ", PW / 2, y, TextHorAlign.Center);
                        y += PrinterCe.DrawHorAlignedText("ДЕРЕВИНИ ПІСЛЯ ЗМІНИ ЯКОСТІ", PW / 2, y, TextHorAlign.Center);
                        txt = "";
                        break;
                    default:
                        txt = "";
                        break;
                }
                PrinterCe.FontSize = 9;
                if (!string.IsNullOrEmpty(txt))
                {
                    y += PrinterCe.DrawHorAlignedText(string.Format("({0})", txt), PW / 2, y, TextHorAlign.Center);
                }
                y += PrinterCe.DrawHorAlignedText(string.Format("№{0} від {1:dd.MM.yyyy}р.", doc.docnum, doc.docdate), PW / 2, y, TextHorAlign.Center);

                // X is the label width plus a 2-unit gap, so the value that follows starts just
                // right of the label. The label itself does not move y, so the value shares its
                // line.
                X = PrinterCe.GetTextWidth("Місце заготівлі (зберігання)") + 2;
                PrinterCe.DrawText("Місце заготівлі (зберігання)", 0, y);
                PrinterCe.FontBold = false;
                if (doc.store != null) y += PrinterCe.DrawHorAlignedText(doc.store.name, X, y, TextHorAlign.Left);
                else
                {
                    // With no store, the word is printed and y moves down. X then moves past that
                    // word, and the line drawn from there to PW at the new y underlines the blank
                    // space.
                    y += PrinterCe.DrawHorAlignedText("Склад", X, y, TextHorAlign.Left);
                    X += PrinterCe.GetTextWidth("Склад") + 2;
                    PrinterCe.DrawLine(X, y, PW, y);
                }

                // Ділянка
                var labels = doc.nomenclature.Select(x => x.label_registry).Where(x => x != null).ToArray();
                // Distinct fields come only from label registries that are not null and have a
                // field. For example, two registries on the same field give one line, and two
                // different fields give two lines.
                var ticketfields = labels.Select(x => x.field).Where(x => x != null).Distinct().ToArray();
                var tickets = labels.Select(x => x.wood_ticket).Where(x => x != null).Distinct().ToArray();
                // Aggregate starts at y and adds each drawn line's height, so the cursor ends
                // below the last field line. With no fields, a blank template line is printed
                // instead.
                if (ticketfields.Length > 0) y = ticketfields.Aggregate(y, (cur, ticket) => cur + PrinterCe.DrawHorAlignedText("Квартал:" + ticket.quarter_number + " , Виділ: " + ticket.stand, 0, cur, TextHorAlign.Left));
                else y += PrinterCe.DrawHorAlignedText("Квартал:___, Виділ:___, Ділянка: ___, Площа: __,__ га.", 0, y, TextHorAlign.Left);
                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                PrinterCe.FontBold = true;
                // The word is plural for BalanceInvent and singular for every other type, matching
                // the branch below.
                y += PrinterCe.DrawHorAlignedText("Деревина була прийнята за " + (
                        doc.type == wfTypeInvent.BalanceInvent ? "специфікаціями" : "специфікацією")
                        + ":", PW / 2, y, TextHorAlign.Center);

                PrinterCe.FontBold = false;
                // BalanceInvent lists the source documents through DrawHistory. Other types print
                // the base document number, or a blank template if there is none, and then the
                // label range.
                if (doc.type == wfTypeInvent.BalanceInvent) DrawHistory(doc.nomenclature, PW / 2, TextHorAlign.Center, ref y);
                else
                {
                    string str;
                    if (doc.base_doc != null) str = string.Format("№{0} від {1:dd.MM.yyyy}р.", doc.base_doc_num, doc.base_doc.docdate);
                    else str = "№ __________ від ___.___.______ р.";
                    y += PrinterCe.DrawHorAlignedText(str, PW / 2, y, TextHorAlign.Center);
                    var h1 = y;
                    // LabelExchange documents take the range from label_before; every other type
                    // uses label. Both ends use the same field so the range stays consistent.
                    y = h1 + PrinterCe.DrawHorAlignedText(string.Format("№ Бирок з {0} по {1}", doc.type != wfTypeInvent.LabelExchange ? doc.nomenclature.Min(x => x.label) : doc.nomenclature.Min(x => x.label_before),
                                                                                                            doc.type != wfTypeInvent.LabelExchange ? doc.nomenclature.Max(x => x.label) : doc.nomenclature.Max(x => x.label_before)), PW / 2, y, TextHorAlign.Center);
                }

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);
                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                switch (doc.type)
                {
                    case wfTypeInvent.BalanceInvent:
                        y += PrinterCe.DrawHorAlignedText("НАЯВНІСТЬ ВСТАНОВЛЕНА при ІНВЕНТАРІЗАЦІЇ:", PW / 2, y, TextHorAlign.Center);
                        break;
                    case wfTypeInvent.LabelExchange:
                        y += PrinterCe.DrawHorAlignedText("ВСТАНОВЛЕНА НУМЕРАЦІЯ БИРОК", PW / 2, y, TextHorAlign.Center);
                        break;
                    case wfTypeInvent.QualityChange:
                        y += PrinterCe.DrawHorAlignedText("ВСТАНОВЛЕНА ЯКІСТЬ ДЕРЕВИНИ", PW / 2, y, TextHorAlign.Center);
                        break;
                    default:
                        break;
                }

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                // BalanceInvent tables use the *2 drawers, and the other types use the *Invent
                // drawers. Each one appends below the previous one through ref y.
                if (doc.type == wfTypeInvent.BalanceInvent)
                {
                    DrawAssortment2(doc.nomenclature, false, ref y);
                    DrawStack2(doc.nomenclature, ref y);
                    DrawWhip2(doc.nomenclature, ref y);
                }
                else
                {
                    DrawAssortmentInvent(doc.nomenclature, ref y);
                    DrawStackInvent(doc.nomenclature, ref y);
                    DrawWhipInvent(doc.nomenclature, ref y);
                }

                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 10;
                PrinterCe.DrawText("Загальний об'єм:", 0, y);
                PrinterCe.FontSize = 7;
                // X is the width of a small "3", and the total is right-aligned at PW - X. This
                // leaves room for the "3" drawn at the right edge, so it reads as the cubic-metre
                // superscript after "м".
                X = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText("3", PW, y, TextHorAlign.Right);
                PrinterCe.FontSize = 10;
                // The count includes every nomenclature row, and the volume is their sum to four
                // decimals.
                y = y + PrinterCe.DrawHorAlignedText(string.Format("{0} шт., V: {1:0.0000}м",
                                            doc.nomenclature.Count(), doc.nomenclature.Sum(x => x.volume)), PW - X, y, TextHorAlign.Right);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                //Лицо, отвественное за хранение
                var person = doc.person;
                // When the document has no person, the current user's name and position are
                // printed instead.
                DrawPerson("Відповідальний за зберігання:", person != null ? person.name : userName, person != null ? person.position : userPosition, ref y);

                y += PrinterCe.DrawHorAlignedText("Голова комісії", 0, y, TextHorAlign.Left);
                // An empty label is used because the heading was already printed on its own line
                // above.
                DrawPerson(String.Empty, doc.commission_head, ref y);

                y += 2;
                //Лицо, отвественное за прием
                person = doc.subdivision_chief;
                y += PrinterCe.DrawHorAlignedText("Прийняв", 0, y, TextHorAlign.Left);
                // If the subdivision chief is null, an empty name is passed, so the line still
                // prints with a blank name.
                DrawPerson(String.Empty, person != null ? person.name : "", ref y);

                EndPage(PW, y);         // проинициализировать прием страницы для печати, y - нижняя граница документа
            }
            // EndDoc runs once, after all copies are laid out, and UnInit follows it.
            EndDoc();                   // вывод документа на печать                            
            UnInit();
        }

        internal static void Print_Journal_Accept_CuttingArea(wfJournal_Accept_CuttingArea journal)
        {
            // work_contract and partner are read before StartDoc, so a missing value stops the
            // method before any document is started.
            var work_contract = journal.work_contract;
            var partner = work_contract.partner;
            // Null certificates are dropped, and stores are de-duplicated. Nomenclature rows from
            // every certificate are concatenated without de-duplication, so all the table totals
            // below cover the whole journal.
            var accepts = journal.content.Select(x => x.wood_acceptance_certificate).Where(x => x != null).ToArray();
            var stores = accepts.Select(x => x.store).Where(x => x != null).Distinct().ToArray();
            List<wfNomenclature> nomenclature = new List<wfNomenclature>();
            foreach (var a in accepts)
                nomenclature.AddRange(a.nomenclature);

            StartDoc();
            // Same per-copy loop as the inventory form: one page per print_count.
            for (int i = 0; i < journal.print_count; i++)
            {
                StartPage(i);
                double y = 0,
                        X = 0, h = 0; string txt = "";

                DrawDocumentTitle_110("Форма ЕО-2", journal, ref y);

                PrinterCe.FontBold = true;
                PrinterCe.FontSize = 11;

                y += PrinterCe.DrawHorAlignedText("ЩОДЕННИК ПРИЙМАННЯ ДЕРЕВИНИ", PW / 2, y, TextHorAlign.Center);
                y += PrinterCe.DrawHorAlignedText("ВІД ЗАГОТІВЛІ", PW / 2, y, TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                y += PrinterCe.DrawHorAlignedText(string.Format("№ {0} вiд {1:dd.MM.yyyy} р.", 
                        journal.docnum, journal.docdate), PW / 2, y, TextHorAlign.Center);
                PrinterCe.FontBold = false;
                // The wording switches on partner type: IndependentContractor gets the contract
                // wording, and any other type gets the work-order-act wording.
                y += PrinterCe.DrawHorAlignedText("Від заготівлі по " + (partner.type == wfTypePartner.IndependentContractor ? "договору" : "наряд - акту"), 0, y, TextHorAlign.Left);
                y += PrinterCe.DrawHorAlignedText(string.Format("№ {0} вiд {1:dd.MM.yyyy} р.", 
                        work_contract.docnum, work_contract.docdate), 0, y, TextHorAlign.Left);

                X = PrinterCe.GetTextWidth("Склад:") + 2;
                PrinterCe.DrawText("Склад:", 0, y);
                // The "Склад:" label does not advance y, so the first store name sits beside it
                // and later ones stack below, aligned at X.
                foreach (var store in stores)
                    y += PrinterCe.DrawHorAlignedText(store.name, X, y, TextHorAlign.Left);

                y += PrinterCe.DrawHorAlignedText("Повний перелік колод наведено в", 0, y, TextHorAlign.Left);
                
                // Lists the document number of each journal entry, including entries whose
                // certificate was dropped above.
                foreach (var m in journal.content)
                    y += PrinterCe.DrawHorAlignedText("СПД № " + m.docnum, 0, y, TextHorAlign.Left);

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                PrinterCe.FontBold = true;

                

                // The field is matched by its id, not by reference. If no match is
                // found, an exception is thrown before anything else is drawn on this page, after
                // StartPage has already been called.
                var ticketfield = journal.wood_ticket.woodticket_fields.FirstOrDefault(x => x.field_id == journal.field_id);
                if (ticketfield == null)
                    throw new Exception(string.Format("В ЛК {0} відсутня ділянка {1}", 
                            journal.wood_ticket.ToString(), journal.field.ToString()));
                else
                {
                    // The area is formatted with two decimals, so an area of 1.5 prints as "1.50
                    // га."
                    txt = string.Format("{0}, пл: {1:0.00} га. Вид рубки - {2}, {3}", 
                            journal.field, ticketfield.area, journal.wood_ticket.cut_type, journal.wood_ticket.ToString());
                    // The height is measured at the full page width before drawing, so the box
                    // fits the wrapped text and the cursor moves past it.
                    h = PrinterCe.GetTextFlowHeight(txt, PW);
                    PrinterCe.DrawTextFlow(txt, 0, y, PW, h);
                    y += h;
                }

                PrinterCe.DrawLine(0, y, PW, y);
                y += 3;

                // Each table helper gets its own array copy of the combined rows. All of them
                // advance the same cursor.
                DrawAssortment(nomenclature.ToArray(), true, false, ref y);
                DrawStack(nomenclature.ToArray(), false, ref y);
                DrawWhip(nomenclature.ToArray(), false, ref y);
                DrawBatch(nomenclature.ToArray(), false, ref y);

                PrinterCe.FontBold = true;
                PrinterCe.DrawText("Всього по документу: ", 0, y);
                
                txt = string.Format("{0} шт., V: {1:0.0000} м",
                            nomenclature.Count, nomenclature.Sum(x => x.volume));
                PrinterCe.FontSize = 7;
                // The small "3" starts at PW - 1, raised by 1 unit. The total is right-aligned so
                // that it ends at the same x, which puts the superscript right after "м".
                PrinterCe.DrawText("3", PW - 1, y - 1);
                PrinterCe.FontSize = 9;
                y = y + PrinterCe.DrawHorAlignedText(txt, PW - 1, y, TextHorAlign.Right);
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                y += 3;
                y += PrinterCe.DrawHorAlignedText("Зазначену деревину марковану бирками", 0, y, TextHorAlign.Left);
                // The partner signs as the one handing over the timber, and the current user signs
                // as the one receiving it.
                DrawPerson("Здав", partner.name, ref y);
                y += 2;
                DrawPerson("Прийняв", userName, ref y);
                y += 10;
                PrinterCe.DrawLine(0, y, PW, y);
                y += 10;

                // The line-height factor is set to 1 before the page is closed.
                PrinterCe.FontLineHeightKoef = 1;

                // y - нижняя граница документа
                EndPage(PW, y);
            }
            EndDoc();
            
            UnInit();
        }
    }
}
