/*
 * Prints two kinds of acceptance document for a wfAccept on the shared PrinterCe device: a log of
 * timber received from sawing long logs, and a specification for other acceptances. Each method
 * opens one print job and lays out a whole page doc.print_count times. Each page starts at y = 0,
 * and y grows by the height that each draw call returns, so every block lands below the one before
 * it. Font size and bold are shared printer state, so each block sets them before it draws. The
 * Draw*2 table helpers take y by reference. EndDoc and UnInit run once, after the loop.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using PrintCENet;
using OpenNETCF.ORM;

using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Systems.Printer
{
    /// <summary>
    /// Менеджер управляє друком на новий сучасний принтер
    /// </summary>
    internal abstract partial class wfPrinterManager
    {
        /// <summary>
        /// Друк розкряжування
        /// </summary>
        /// <param name="doc"></param>
        internal static void PrintAccept_Saw(wfAccept doc)
        {

            // The job is opened once, so all copies end up in one document.
            StartDoc();

            // One page per copy; a print_count of zero or less skips the loop and produces a
            // document with no pages.
            for (int r = 0; r < doc.print_count; r++)
            {

                StartPage(r);

                #region ПОВТОР ПЕЧАТИ
                // DrawTest runs on every copy of a document that is not yet closed, before any
                // content is drawn.
                if (!doc.closed) DrawTest();
                #endregion

                // y is the vertical cursor, reset for each copy so every page is laid out from the
                // top.
                double y = 0;

                DrawDocumentTitle(3, doc, ref y);

                #region ЛЕСОПОЛЬЗОВАТЕЛЬ

                PrinterCe.FontSize = 7;

                // LG is wrapped to 80% of the page width, and the returned height moves y past all
                // wrapped lines.
                y += DrawTextFlow(y, TextHorAlign.Left, PW * 0.8, LG, 0);
                y += PrinterCe.DrawHorAlignedText("Ідентифікаційний код за ЄДРПОУ " + LG_code, 0, y, TextHorAlign.Left);

                y += PrinterCe.DrawHorAlignedText("Місце розкряжування " + doc.subdivision, 0, y, TextHorAlign.Left);

                #endregion

                #region ЗАГОЛОВОК ДОКУМЕНТА

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                y += PrinterCe.DrawHorAlignedText("ЩОДЕННИК ПРИЙМАННЯ ДЕРЕВИНИ ", PW / 2, y, TextHorAlign.Center);
                y += PrinterCe.DrawHorAlignedText("ВІД РОЗКРЯЖУВАННЯ", PW / 2, y, TextHorAlign.Center);
                y += PrinterCe.DrawHorAlignedText("ДОВГОМІРНИХ ЛІСОМАТЕРІАЛІВ", PW / 2, y, TextHorAlign.Center);

                PrinterCe.FontSize = 9;
                y += PrinterCe.DrawHorAlignedText(string.Format("№ {0} від {1:dd.MM.yyyy}р.", doc.docnum, doc.docdate), PW / 2, y, TextHorAlign.Center);

                #endregion

                #region ПОСОТАВЩИК

                // The label is drawn in bold without moving y. The partner name goes on the same
                // line when label width plus name width is less than PW; otherwise it starts on
                // the next line. Example: label 30 and name 50 with PW 72 gives 80, which is not
                // below 72, so the name drops below the label.
                double w, h;
                string s = "Розкряжування здійснено: ";
                PrinterCe.DrawText(s, 0, y);
                h = PrinterCe.GetTextHeight(s);
                w = PrinterCe.GetTextWidth(s);

                // The label width w is measured while bold is on; the name is measured and drawn
                // in regular weight.
                PrinterCe.FontBold = false;
                if (w + PrinterCe.GetTextWidth(doc.partner.name) < PW)
                {
                    PrinterCe.DrawText(doc.partner.name, w, y);
                    y += h;
                }
                else
                {
                    y += h;
                    y += PrinterCe.DrawHorAlignedText(doc.partner.name, 0, y, TextHorAlign.Left);
                }

                wfWorkContract wc = doc.work_contract;
                // An OwnTeam partner is cited as working by a work-order act; any other partner
                // type is cited as working under a contract.
                y += PrinterCe.DrawHorAlignedText(string.Format("за {0} № {1} від {2:dd.MM.yyyy}р.", wc.partner.type == wfTypePartner.OwnTeam ? "наряд-актом" : "договором", wc.docnum, wc.docdate), 0, y, TextHorAlign.Left);

                wfField fld = doc.field;
                string coord = doc.coord;

                // The store name is printed only when the field and its owner are set; otherwise a
                // blank line is left to fill in by hand.
                if (fld != null && fld.owner != null)
                    y += PrinterCe.DrawHorAlignedText("Склад: " + doc.store.name, 0, y, TextHorAlign.Left);
                else
                {
                    y += PrinterCe.DrawHorAlignedText("Склад: _____________", 0, y, TextHorAlign.Left);
                }

                #endregion

                #region НАПРАВЛЕНО НА РОЗКРЯЖУВАННЯ

                // Two rules 0.5 apart form a thick separator, and y ends 0.5 below where it
                // started.
                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                y += PrinterCe.DrawHorAlignedText("НАПРАВЛЕНО НА РОЗКРЯЖУВАННЯ", PW / 2, y, TextHorAlign.Center);
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                wfNomenclature[] ns = doc.nomenclature.Where(x => x.status == wfProductionStatus.Saw ).Cast<wfNomenclature>().ToArray();
                DrawAssortment2(ns, false, ref y);
                DrawStack2(ns, ref y);
                DrawWhip2(ns, ref y);

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                // The label height h is the line height. The volume is right-aligned at PW - w,
                // which leaves a slot for a small "3" drawn at the right edge to make cubic
                // metres. Both parts share one line, so y grows by h only once.
                h = PrinterCe.DrawHorAlignedText("Загальний об'єм :", 0, y, TextHorAlign.Left);
                w = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText(string.Format("V: {0:0.0000}м", ns.Sum(x =>x.volume)), PW - w, y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW -w, y);
                y += h;

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);
                #endregion

                #region ОДЕРЖАНО ПОСЛЕ РАСКРОЯ
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                y += PrinterCe.DrawHorAlignedText("ОДЕРЖАНО ПІСЛЯ РОЗКРЯЖУВАННЯ", PW / 2, y, TextHorAlign.Center);

                // These are the products that came out of sawing, printed with the same table
                // helpers as the input logs.
                wfAcceptNomenclature[] noms = doc.nomenclature.Where(x => x.status != wfProductionStatus.Saw ).ToArray();
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;
                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                DrawAssortment2(noms, false, ref y);
                // The output section has assortment and stack tables only, with no whip table.
                DrawStack2(noms,ref y);

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                h = PrinterCe.DrawHorAlignedText("Загальний об'єм :", 0, y, TextHorAlign.Left);
                w = PrinterCe.GetTextWidth("3");
                PrinterCe.DrawHorAlignedText(string.Format("V: {0:0.0000}м", noms.Sum(x => x.volume)), PW - w, y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - w, y);
                y += h;

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                #endregion
                
                #region ПОДПИСИ
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                y += PrinterCe.DrawHorAlignedText("Одержану після розкряжування деревину,", 0, y, TextHorAlign.Left);
                y += PrinterCe.DrawHorAlignedText("марковану бирками", 0, y, TextHorAlign.Left);

                // The sawing partner signs as the one handing the timber over.
                DrawPerson("Здав", doc.partner.name, ref y);

                y += 2;  //дорисовываем строчку - для того чтобы разлиновка была сплошной

                wfPerson person = doc.person;
                // The receiver is the document's person when one is set; otherwise userName is
                // used.
                DrawPerson("Прийняв", person != null ? person.name : userName, ref y);
                
                #endregion

                // The final y, the height of the content, is passed to EndPage along with PW.
                EndPage(PW, y);

            }
                    
            // These run after every copy is laid out.
            EndDoc();
            UnInit();
        }

        /// <summary>
        /// Друк інших прийманнь
        /// </summary>
        /// <param name="doc"></param>
        internal static void PrintAccept_Other(wfAccept doc)
        {

            StartDoc();

            for (int r = 0; r < doc.print_count; r++)
            {

                StartPage(r);

                #region ПОВТОР ПЕЧАТИ
                // Each copy of a document that is not yet closed gets DrawTest drawn on it before
                // the content.
                if (!doc.closed) DrawTest();
                #endregion

                double y = 0;

                // This title call takes no y, so the lines that follow still start from y = 0.
                DrawDocumentTitle_110();

                #region ЛЕСОПОЛЬЗОВАТЕЛЬ

                PrinterCe.FontSize = 7;
                
                // The current date at printing time is printed here, not the document date.
                y += PrinterCe.DrawHorAlignedText(string.Format("{0:dd.MM.yy}", DateTime.Now), 0, y, TextHorAlign.Left);
                // LG wraps to half the page width in this layout.
                y += DrawTextFlow(y, TextHorAlign.Left, PW / 2, LG, 0);
                y += PrinterCe.DrawHorAlignedText("код ЄДРПОУ " + LG_code, 0, y, TextHorAlign.Left);

                // full_name is used when it is non-null and not blank after trimming; otherwise
                // the short name is used. Example: a full_name of "  " trims to "", so name is
                // printed.
                y += PrinterCe.DrawHorAlignedText(doc.subdivision.full_name != null && doc.subdivision.full_name.Trim() != "" ? doc.subdivision.full_name : doc.subdivision.name, 0, y, TextHorAlign.Left);

                #endregion

                #region ЗАГОЛОВОК ДОКУМЕНТА

                PrinterCe.FontBold = true;

                PrinterCe.FontSize = 10;
                y += PrinterCe.DrawHorAlignedText("СПЕЦИФІКАЦІЯ ПРИЙМАННЯ ЛІСОПРОДУКЦІЇ", PW / 2, y, TextHorAlign.Center);
                y += PrinterCe.DrawHorAlignedText("№ " + doc.docnum, PW / 2, y, TextHorAlign.Center);

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;

                // Only the Violator and Other types get a subtitle; any other type prints none and
                // y does not move.
                switch (doc.type)
                {
                    case wfTypeAccept.Violator:
                        y += PrinterCe.DrawHorAlignedText("від порушників", PW / 2, y, TextHorAlign.Center);
                        break;
                    case wfTypeAccept.Other:
                        y += PrinterCe.DrawHorAlignedText("інші приймання", PW / 2, y, TextHorAlign.Center);
                        break;
                }
                PrinterCe.FontBold = false;

                y += PrinterCe.DrawHorAlignedText("Склад: " + doc.store.name, 0, y, TextHorAlign.Left);

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                #endregion
                
                #region ПЕРЕЛИК КОЛОД И НОМЕРА БИРОК
                
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                y += PrinterCe.DrawHorAlignedText("ПЕРЕЛІК КОЛОД ТА НОМЕРИ БИРОК:", PW / 2, y, TextHorAlign.Center);

                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = false;

                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);

                // Every nomenclature item is listed with no status filter, and batches get a
                // fourth table here.
                DrawAssortment2(doc.nomenclature, false, ref y);
                DrawStack2(doc.nomenclature, ref y);
                DrawWhip2(doc.nomenclature, ref y);
                DrawBatch2(doc.nomenclature, ref y);

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                double w,h;
                h = PrinterCe.DrawHorAlignedText("Всього:", 0,y, TextHorAlign.Left);
                w = PrinterCe.GetTextWidth(("3"));
                // The total volume covers every item in the document, and the small "3" is drawn
                // in its own slot as in the sawing log.
                PrinterCe.DrawHorAlignedText(string.Format("V: {0:0.0000}м", doc.nomenclature.Sum(x => x.volume)), PW - w, y, TextHorAlign.Right);
                PrinterCe.FontSize = 7;
                PrinterCe.DrawText("3", PW - w, y);
                y += h;

                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 9;

                // Italic is switched off so that later text does not inherit it.
                PrinterCe.FontItalic = false;
                PrinterCe.FontSize = 9;
                PrinterCe.DrawLine(0, y, PW, y);
                y += 0.5;
                PrinterCe.DrawLine(0, y, PW, y);
                #endregion


                #region ПОДПИСИ
                PrinterCe.FontSize = 9;
                PrinterCe.FontBold = true;
                y += PrinterCe.DrawHorAlignedText("Зазначену деревину марковану бирками", PW / 2, y, TextHorAlign.Center);

                // The name of the person handing over is left blank, to be written in by hand.
                DrawPerson("Здав", "", ref y);

                wfPerson person = doc.person;
                // The receiver falls back to userName when the document has no person.
                DrawPerson("Прийняв", person != null ? person.name : userName, ref y);
                

                #endregion

                EndPage(PW, y);

            }

            // The job closes once, after all copies.
            EndDoc(); 
            UnInit();

        }

    }
}
