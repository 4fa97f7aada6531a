/*
 * Lays out a forestry goods-transport waybill (ТТН-ліс) for a move, move-out or sale document,
 * drawing each copy top to bottom on one shared printer surface. `Print` first gathers the
 * nomenclature rows and currency name from the concrete document type. It then draws
 * `doc.print_count` pages between `StartDoc` and `EndDoc`/`UnInit`. Each page has the sender and
 * carrier headers, vehicle and trailer data, loading and unloading points, the cargo tables with
 * totals, the signatures and an appendix list of the wood. A running offset `dy` carries the
 * vertical position through every section. Font size and boldness persist on `PrinterCe` between
 * calls, so each block sets them again before drawing. Closed sales also get `DrawTTNCopy` on
 * every page and a `PrintTtnDlc` call after the last page.
 */
using System;
using System.Collections.Generic;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;
using System.Linq;
using PrintCENet;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.Systems.Printer
{
    internal abstract partial class wfPrinterManager
    {
        #region wfPrinter dlc_ttn

        internal static partial class TTNPrint
        {
            /// <summary>
            /// Draws every copy of the waybill for `doc`, taking carrier, vehicle, recipient and
            /// proxy data from `ttn`. It also writes looked-up display names back onto `ttn`. The
            /// `docnum` must be at least three characters long, since its number part is always
            /// taken from index 3 on. For a 9-character value such as "ABC123456", the series is
            /// "ABC" and the number is "123456"; other lengths take a 2-character series.
            /// </summary>
            internal static void Print(wfOperation doc, wfTTN ttn)
            {
                // Only `wfMove`, `wfMoveOut` and `wfSale` supply rows; any other document type
                // prints with an empty array, so the tables and totals show zero pieces and
                // volume.
                wfNomenclature[] noms;
                // The currency label defaults to "грн" and is replaced only when the document is a
                // sale with a currency set; the label is used in every money line below.
                string curName = "грн";
                if (doc is wfMove) noms = ((wfMove)doc).nomenclature;
                else if (doc is wfMoveOut) noms = ((wfMoveOut)doc).nomenclature;
                else if (doc is wfSale)
                {
                    noms= ((wfSale)doc).nomenclature;
                    if (((wfSale)doc).currency != null) curName = ((wfSale)doc).currency.name;
                }
                else noms = new wfNomenclature[0];

                // `dy` is the vertical offset on the current page; nearly every draw call returns
                // the height it used, which is added so the next block starts below it.
                double dy;
                // A copy count of zero skips the loop but still opens and closes the document and
                // calls `UnInit`.
                wfPrinterManager.StartDoc();
                for (int i = 0; i < doc.print_count; i++)
                {
                    // The copy index is passed to `StartPage`, and `dy` is reset so each copy is
                    // laid out from the top.
                    wfPrinterManager.StartPage(i);
                    dy = 0;
                    // Documents that are not yet closed get the `DrawTest` mark on every page.
                    if (!doc.closed) wfPrinterManager.DrawTest();
                    // The FSC block is drawn only for sale, move and move-out documents, using the
                    // division's certificate and licence values; the height it returns is added to
                    // `dy`.
                    if (wfPrinterManager.DrawFSC) // FSC
                        if (doc is wfSale || doc is wfMove || doc is wfMoveOut)
                        {
                            wfPrinterManager.PrinterCe.FontSize = 6;
                            dy += wfPrinterManager.DrawFscText(30, dy, doc.division.FscCert,
                            doc.division.FscLic);
                        }
                    // The PEFC block is not limited by document type. When the FSC flag is also
                    // on, `dy` is moved back 5 first, so the two blocks sit closer together.
                    if (wfPrinterManager.DrawPEFC) // PEFC
                    {
                        // This shift also happens when the FSC flag is on but the document type
                        // skipped the FSC block. Starting from 0, `dy` then becomes -5 before the
                        // PEFC block.
                        if (wfPrinterManager.DrawFSC) dy -= 5;
                        wfPrinterManager.PrinterCe.FontSize = 6;
                        // The PEFC helper's return value replaces `dy` instead of being added to
                        // it, unlike the FSC helper above.
                        dy = wfPrinterManager.DrawPefcText(30, dy, doc.division.PefcCert,
                        doc.division.PefcLic);
                    }
                    // `CheckState` is called on the printer object right after the first font
                    // change of the page, before any header text is drawn.
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.CheckState();
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Форма ЕО-6", wfPrinterManager.PW, dy,
                    TextHorAlign.Right);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;

                    // Отправитель
                    if (doc is wfSale && (doc as wfSale).closed && !wfPrinterManager.DrawFSC) dy += 10;
                    // The line above adds 10 of space for closed sales when no FSC block was drawn
                    // above the sender.
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Вантажовідправник:", 0, dy,
                    TextHorAlign.Left);
                    dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                    wfPrinterManager.LG, 0);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(повне найменування/ПІБ)",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    // The division address is drawn only when present. Carriage returns are
                    // removed and line feeds turned into spaces, so a multi-line address flows as
                    // a single wrapped paragraph.
                    if (!string.IsNullOrEmpty(wfSystem.myPDA.division.address))
                        dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                        wfSystem.myPDA.division.address.Replace("\r", "").Replace('\n', ' '), 0);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Код за ЄДРПОУ/РНОКПП/паспорт " +
                    wfPrinterManager.LG_code, 0, dy, TextHorAlign.Left);
                    // With a place of issue on `ttn`, the label and the value go on two lines;
                    // otherwise a single label line with a blank rule is printed for handwriting.
                    if (!string.IsNullOrEmpty(ttn.coord))
                    {
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Місце складання:", 0, dy,
                            TextHorAlign.Left);
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(ttn.coord, 0, dy,
                            TextHorAlign.Left);
                    }
                    else
                    {
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Місце складання:_________________", 0, dy, TextHorAlign.Left);
                    }
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    // ТТН
                    wfPrinterManager.PrinterCe.FontSize = 11;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("ТОВАРНО-ТРАНСПОРТНА НАКЛАДНА (ЛІС)",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    // The series and number are split from `docnum` as in the method comment, and
                    // the date comes from the document, not from `ttn`.
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(string.Format(
                        "серія {0} № {1} від {2:dd.MM.yyyy} року", ttn.docnum.Length == 9 ? ttn.docnum.Substring(0, 3) : ttn.docnum.Substring(0, 2), ttn.docnum.Substring(3),
                    doc.docdate),
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    // An empty carrier goes through `DrawNullableText`; a filled one is flowed
                    // with `DrawTextFlow`, so a long carrier name can wrap.
                    if (string.IsNullOrEmpty(ttn.carrier)) dy += wfPrinterManager.DrawNullableText(
                       "Автомобільний перевізник:", ttn.carrier, 0, dy, wfPrinterManager.PW);
                    else dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left,
                    wfPrinterManager.PW, "Автомобільний перевізник:" + ttn.carrier, 0);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(повне найменування/ПІБ)",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    dy += wfPrinterManager.DrawNullableText("Код за ЄДРПОУ/РНОКПП/паспорт ",
                    ttn.carrier_okpo, 0, dy, wfPrinterManager.PW);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Водій: " + ttn.driver, 0, dy,
                    TextHorAlign.Left);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(ПІБ)", wfPrinterManager.PW / 2,
                    dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Номер посвідчення водія " +
                    ttn.driver_license, 0, dy, TextHorAlign.Left);
                    
                    // Missing display names for the vehicle and trailer are resolved from the data
                    // store and cached on `ttn`. Later copies skip the queries because the fields
                    // are no longer empty. Any exception abandons the remaining lookups silently,
                    // leaving those fields empty in the printout.
                    try
                    {
                        if (string.IsNullOrEmpty(ttn.car_model_display))
                        {
                            // Only rows not flagged `marked` are read, then matched by id in
                            // memory; no match leaves the display name empty.
                            var cm = wfSqlManager.DataStore.Select<wfCarModel>("marked", false).Where(p => p.id == ttn.car_model).FirstOrDefault();
                            if (cm != null) ttn.car_model_display = cm.display_name;
                        }

                        if (string.IsNullOrEmpty(ttn.car_type_display))
                        {
                            var ct = wfSqlManager.DataStore.Select<wfCarModel>("marked", false).Where(p => p.id == ttn.car_type).FirstOrDefault();
                            if (ct != null) ttn.car_type_display = ct.display_name;
                        }

                        if (string.IsNullOrEmpty(ttn.trailer_brand_display))
                        {
                            // The trailer brand query filters on both `c_type` and `marked` before
                            // matching `trailer_brand_id`.
                            var cb = wfSqlManager.DataStore.Select<wfCarBrand>(new FilterCondition[] {
                                new FilterCondition("c_type", "2"),
                                new FilterCondition("marked", false)
                            }).Where(p => p.id == ttn.trailer_brand_id).FirstOrDefault();
                            if (cb != null) ttn.trailer_brand_display = cb.display_name;
                        }

                        if (string.IsNullOrEmpty(ttn.trailer_model_display))
                        {
                            var cm = wfSqlManager.DataStore.Select<wfCarModel>("marked", false).Where(p => p.id == ttn.trailer_model).FirstOrDefault();
                            if (cm != null) ttn.trailer_model_display = cm.display_name;
                        }

                        if (string.IsNullOrEmpty(ttn.trailer_type_display))
                        {
                            // The trailer type text comes from the enum's `Description()`
                            // extension instead of a data store query.
                            ttn.trailer_type_display = ((wfTrailerType)ttn.trailer_type).Description();
                        }
                    }
                    catch { }

                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Транспортний засіб ", 0,
                    dy, TextHorAlign.Left);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Марка: " + ttn.car_brandnew, 0,
                    dy, TextHorAlign.Left);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Модель: " + ttn.car_model_display, 0,
                    dy, TextHorAlign.Left);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Тип: " + ttn.car_type_display,
                    0, dy, TextHorAlign.Left);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Реєстраційний номер автомобіля: " +
                    ttn.car_number, 0, dy, TextHorAlign.Left);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                    "Параметри транспортного засобу:", 0, dy, TextHorAlign.Left);
                    // The six vehicle measurements are turned into text first: indices 0–2 are
                    // length, width and height, and 3–5 are the total weight, the weight with
                    // cargo and the gross weight.
                    string[] dims = new string[] {
ttn.car_length.ToString(),
ttn.car_width.ToString(),
ttn.car_height.ToString(),
ttn.car_weight.ToString(),
ttn.car_weight_cargo.ToString(),
ttn.car_weight_brutto.ToString()};
                    // Any measurement whose text is empty is printed as "_", so the sentence keeps
                    // its shape.
                    for (int j = 0; j < dims.Length; j++)
                    {
                        if (string.IsNullOrEmpty(dims[j])) dims[j] = "_";
                    }
                    // Dimensions and weights are flowed as two separate paragraphs, so each can
                    // wrap on a narrow page.
                    string dimsText = string.Format("довжина {0} м, ширина {1} м, висота {2} м", dims[0],
                    dims[1], dims[2]);
                    dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW, dimsText, 0);
                    dimsText = string.Format(
                    "Загальна вага транспортного засобу {0} т, у тому числі з вантажем {1} т., маса брутто {2} т.",
                    dims[3], dims[4], dims[5]);
                    dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW, dimsText, 0);
                    // The whole trailer block, including its own six measurements, is printed only
                    // when a trailer number is set. Trailer brand, model and type alone never
                    // produce output.
                    if (!string.IsNullOrEmpty(ttn.trailer_number))
                    {
                        dy += 2;
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                        "Реєстраційний номер", 0, dy, TextHorAlign.Left);
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                        "причепа/напівпричепа: " + ttn.trailer_number, 0,
                        dy, TextHorAlign.Left);
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                            "Марка: " + ttn.trailer_brand_display, 0,
                            dy, TextHorAlign.Left);
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                            "Модель: " + ttn.trailer_model_display, 0,
                            dy, TextHorAlign.Left);
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                            "Тип: " + ttn.trailer_type_display,
                            0, dy, TextHorAlign.Left);
                        dims = new string[] {
                            ttn.trailer__length.ToString(),
                            ttn.trailer__width.ToString(),
                            ttn.trailer__height.ToString(),
                            ttn.trailer__weight.ToString(),
                            ttn.trailer__weight_cargo.ToString(),
                            ttn.trailer__weight_brutto.ToString()};
                        for (int j = 0; j < dims.Length; j++)
                        {
                            if (string.IsNullOrEmpty(dims[j])) dims[j] = "_";
                        }
                        dimsText = string.Format("довжина {0} м, ширина {1} м, висота {2} м", dims[0],
                            dims[1], dims[2]);
                        dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW, dimsText, 0);
                        dimsText = string.Format(
                            "Загальна вага причепа/напівпричепа {0} т, у тому числі з вантажем {1} т., маса брутто {2} т.",
                            dims[3], dims[4], dims[5]);
                        dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW, dimsText, 0);
                    }
                    
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Пункт завантаження:", 0, dy,
                    TextHorAlign.Left);
                    // The loading point comes from the document's subdivision and is reused
                    // unchanged in the appendix section further down.
                    string loadingPoint = doc.subdivision.full_name;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(loadingPoint, wfPrinterManager.PW / 2, dy,
                    TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                    "(назва структурного підрозділу)", wfPrinterManager.PW / 2, dy,
                    TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;

                    //Пункт завантаження
                    wfLabelRegistry[] labels = noms.Select(n => n.wf_labelregistry
                    ).Where(n => n != null && (n.quarter != null || n.compartment != null || n.subcompartment != null)).ToArray();
                    // Quarter and compartment lines exist only for `Wood` and `Trill` stores. For
                    // other store types `fields` stays empty, and both this section and the
                    // appendix print no forest location line.
                    wfField[] fields = new wfField[0];
                    wfTypeStore storeType = doc.store.type;
                    if (storeType == wfTypeStore.Wood || storeType == wfTypeStore.Trill)
                    {
                        // The labels are grouped by distinct quarter; for each one, the distinct
                        // compartments and subcompartments are comma-joined. For example, labels
                        // (12, 3, 1), (12, 5, 1) and (7, 2, 4) give "Квартал №12 виділ №3,5
                        // ділянка №1" and "Квартал №7 виділ №2 ділянка №4". Labels with a null
                        // quarter are dropped after grouping.
                        fields =
                        labels
                        .Select(l => l.quarter)
                        .Distinct()
                        .Select(
                        q => new wfField()
                        {
                            quarter_name = q,
                            section_name =
                            string.Join(",",
                            labels
                            .Where(l => l.quarter == q)
                            .Select(l => l.compartment)
                            .Distinct().ToArray()),
                            field_name =
                            string.Join(",",
                            labels
                            .Where(l => l.quarter == q)
                            .Select(l => l.subcompartment)
                            .Distinct()
                            .ToArray())
                        })
                        .Where(l => l.quarter_name != null)
                        .ToArray();
                        // `Aggregate` seeds with the current `dy` and adds the height of each
                        // drawn line. If no location is known, one blank template line is printed
                        // instead.
                        if (fields.Length > 0)
                            dy = fields.Aggregate(dy, (p, f) => p + wfPrinterManager.PrinterCe.DrawHorAlignedText(string.Format("Квартал №{0} виділ №{1} ділянка №{2}", f.quarter_name, f.section_name, f.field_name), 0, p, TextHorAlign.Left));
                        else dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Квартал №___ виділ №___ ділянка №___", 0, dy, TextHorAlign.Left);
                    }

                    // The unloading fallback depends on the type. For a move, the destination
                    // store name is used, or the source store name when the destination is the
                    // service store. For a move-out, the receiving subdivision's full name is
                    // used. Any other type leaves it empty.
                    string store = "";
                    if (doc as wfMove != null)
                    {
                        wfMove mdoc = (wfMove)doc;
                        store = mdoc.destination_store == wfStore.ServiceStore ? mdoc.store.name : mdoc.destination_store.name;
                    }
                    else if (doc as wfMoveOut != null) store = ((wfMoveOut)doc).subdiv_to.full_name;

                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    // Cut types are collected from the distinct, non-null wood tickets of the
                    // labelled rows. Duplicates and nulls are then removed, so each cut type
                    // appears once.
                    wfCutType[] cutTypes =
                    labels
                    .Select(l => l.wood_ticket)
                    .Where(t => t != null)
                    .Distinct()
                    .Select(t => t.cut_type)
                    .Distinct()
                    .Where(c => c != null)
                    .ToArray();

                    // The ticket list is built the same way as above; only tickets whose `closed`
                    // flag is false contribute numbers to the ticket line.
                    List<wfWoodTicket> tickets = labels.Select(l => l.wood_ticket).Where(t => t != null).Distinct().ToList();
                    // Every cut type name is followed by ", ", and the last two characters are cut
                    // off when drawing. With no cut types this removes ": " and prints just "Вид
                    // рубки".
                    var cutTypeList = cutTypes.Aggregate("Вид рубки: ", (a, c) => a + c.name + ", ");
                    string[] docNums = tickets.Where(l=>l.closed==false).Select(t => t.docnum).ToArray();
                    
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                    "Лісорубний квиток №: " + string.Join(",", docNums), 0,
                    dy, TextHorAlign.Left);
                    dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW, cutTypeList.Substring(0, cutTypeList.Length - 2), 0);
                    wfPrinterManager.PrinterCe.FontBold = true;
                    // Пункт разгрузки
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Пункт розвантаження:", 0, dy,
                    TextHorAlign.Left);
                    // An explicit destination station on `ttn` takes priority over the
                    // store-derived unloading point.
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                        string.IsNullOrEmpty(ttn.destination_station) ? store : ttn.destination_station,
                       wfPrinterManager.PW / 2, dy,
                    TextHorAlign.Center);
                    // Грузополучатель
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Вантажоодержувач:", 0,
                    dy, TextHorAlign.Left);
                    // With no recipient, a blank line is drawn right after the label text at the
                    // current `dy` without advancing it, so the caption below lands under that
                    // line.
                    if (!string.IsNullOrEmpty(ttn.cargo_recipient)) dy += wfPrinterManager.DrawTextFlow(dy,
                    TextHorAlign.Center, wfPrinterManager.PW, ttn.cargo_recipient, wfPrinterManager.PW / 2);
                    else
                        wfPrinterManager.PrinterCe.DrawLine(
                        wfPrinterManager.PrinterCe.GetTextWidth("Вантажоодержувач:") + 2, dy,
                        wfPrinterManager.PW, dy);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(повне найменування/ПІБ)",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontBold = true;
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                    "Код за ЄДРПОУ/РНОКПП/паспорт:" +
                    ttn.cargo_recipient_okpo, 0, dy, TextHorAlign.Left);
                    string lineText;
                    string conditions;
                    // The store type of the source store picks the shipping-conditions word.
                    // `Trill` and `Wood` share the same word, and unlisted types print the label
                    // with nothing after it.
                    switch (storeType)
                    {
                        case wfTypeStore.Trill:
                        case wfTypeStore.Wood:
                            conditions = "верхній";
                            break;
                        case wfTypeStore.Medium:
                            conditions = "проміжний";
                            break;
                        case wfTypeStore.Low:
                            conditions = "нижній";
                            break;
                        case wfTypeStore.Factory:
                            conditions = "виробництво";
                            break;
                        default:
                            conditions = "";
                            break;
                    }
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Умови відвантаження: " + conditions,
                    0, dy, TextHorAlign.Left);
                    dy += 2;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    // Продукция
                    wfPrinterManager.PrinterCe.FontSize = 11;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("ВІДОМОСТІ ПРО ВАНТАЖ",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    // `netSum` is accumulated by reference through the sale table helpers and
                    // feeds the VAT lines below. `DrawWhip` takes no sum, so whip rows add nothing
                    // to it.
                    decimal netSum = 0;
                    // The cargo section draws assortment, stack and batch tables before whips. The
                    // appendix below uses a different order: assortment, batch, stack, whip.
                    wfPrinterManager.DrawAssortmentSale(noms, curName, true, ref dy, ref netSum);
                    wfPrinterManager.DrawStackSale(noms, curName, ref dy, ref netSum);
                    wfPrinterManager.DrawBatchSale(noms, curName, true, ref dy, ref netSum);
                    wfPrinterManager.DrawWhip(noms, false, ref dy);
                    wfPrinterManager.PrinterCe.FontSize = 11;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    // The total count is the number of rows, and the volume is the sum of
                    // `factvolumem` with four decimals.
                    lineText = string.Format("Всього відпущено: {0} шт., V: {1:0.0000} м", noms.Length,
                    noms.Sum(n => n.factvolumem));
                    // The width of the bold line is measured first. A small "3" is then drawn
                    // right after it at the same `dy` to form the cubic-metre superscript; only
                    // the main line's height advances `dy`.
                    double superscriptX = wfPrinterManager.PrinterCe.GetTextWidth(lineText);
                    double lineHeight = wfPrinterManager.PrinterCe.DrawHorAlignedText(lineText, 0, dy, TextHorAlign.Left);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.DrawText("3", superscriptX, dy);
                    dy += lineHeight;
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    if (doc as wfSale != null)
                    {
                        // The VAT percentage on the sale is turned into a fraction: `pdv` 20 gives
                        // 0.20. A net sum of 1000.00 then yields VAT 200.00 and a total of
                        // 1200.00.
                        decimal vatRate = doc is wfSale ? (decimal)((wfSale)doc).pdv / 100 : 0;
                        // Only the VAT amount is rounded to two decimals before the total is
                        // formed. Line items are not rounded again here.
                        decimal vatAmount = wfMath.Round(netSum * vatRate, 2);
                        decimal totalWithVat = netSum + vatAmount;
                        dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                        string.Format("на суму: {0:0.00} {3} (без пдв), ПДВ {1:0.00} {3}, разом {2:0.00} {3}",
                        netSum, vatAmount, totalWithVat, curName), 0);
                        // The total in words uses dollar forms for currency id 2, euro for 3,
                        // ruble for 4, and hryvnia forms for any other id.
                        switch (((wfSale)doc).currency_id)
                        {
                            case 2:
                                lineText = Extension.CurPhrase(totalWithVat, "долар", "долари", "доларів", "цент", "цента",
                                "центів", true);
                                break;
                            case 3:
                                lineText = Extension.CurPhrase(totalWithVat, "євро", "євро", "євро", "цент", "цента",
                                "центів", true);
                                break;
                            case 4:
                                lineText = Extension.CurPhrase(totalWithVat, "рубль", "рубля", "рублів", "копейка", "копейки",
                                "копеек", true);
                                break;
                            default:
                                lineText = Extension.CurPhrase(totalWithVat, "гривня", "гривні", "гривень", "копійка",
                                "копійки", "копійок", false);
                                break;
                        }
                        // The " з ПДВ" suffix is left off only for export contracts. A sale with
                        // no contract gets the suffix.
                        if (((wfSale)doc).contract == null || !(((wfSale)doc).contract.type == wfTypeContract.ExportContract)) lineText += " з ПДВ";
                        // This line prints the amount-in-words paragraph, with the VAT suffix
                        // applied just above.
                        dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                        lineText, 0);
                        wfPrinterManager.PrinterCe.FontSize = 7;
                        wfPrinterManager.PrinterCe.FontBold = false;
                        dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(сума словами)",
                        wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    }
                    else dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                        string.Format("на суму: ______.___{0}, ПДВ ____.___{0}, разом ______.___{0}",
                        curName), 0);

                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    // The releaser falls back to the logged-in user's name and position when the
                    // document has no person.
                    wfPerson releasedBy = doc.person;
                    wfPrinterManager.DrawPersonNew("Деревину відпустив",
                    releasedBy != null ? releasedBy.name : wfPrinterManager.userName,
                    releasedBy != null ? releasedBy.position : wfPrinterManager.userPosition, ref dy);
                    dy += 2;
                    // The carrier acceptor defaults to the driver's name, and the position to
                    // "Водій", when `ttn` leaves them empty.
                    wfPrinterManager.DrawPersonNew("Прийняв до перевезення",
                    string.IsNullOrEmpty(ttn.accepter) ? ttn.driver : ttn.accepter,
                    string.IsNullOrEmpty(ttn.accepter_pos) ? "Водій" : ttn.accepter_pos, ref dy);

                    // Получил
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Деревину одержав:", 0, dy,
                    TextHorAlign.Left);
                    wfPrinterManager.PrinterCe.FontBold = false;
                    // A proxy date in year 2000 or earlier, including an unset default date,
                    // prints as a blank template. A proxy number that is null, empty or whitespace
                    // prints as underscores.
                    lineText = string.Format("за дорученням від {0} року № {1}", ttn.proxy_docdate.Year > 2000 ? ttn.proxy_docdate.ToString("dd.MM.yyyy") : "___.___.20___", string.IsNullOrEmpty(ttn.proxy_docnum) || ttn.proxy_docnum.Trim() == string.Empty ? "_________" : ttn.proxy_docnum);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(lineText, 0, dy, TextHorAlign.Left);
                    dy += 10;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += 10;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    // The name caption is drawn without advancing `dy`, so it shares a row with
                    // the signature caption at 0.88 of the width.
                    wfPrinterManager.PrinterCe.DrawHorAlignedText("(ПІБ)", wfPrinterManager.PW * 0.3,
                    dy, TextHorAlign.Center);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(підпис)", wfPrinterManager.PW * 0.88,
                    dy, TextHorAlign.Center);
                    dy += 5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);

                    // Акт
                    dy += 5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += 20;
                    wfPrinterManager.PrinterCe.FontSize = 11;
                    // The appendix starts after a double rule and 20 of space, and repeats the
                    // series, number and date split used in the header.
                    dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                    string.Format("Додаток до ТТН-ліс: серія {0} № {1} від {2:dd.MM.yyyy} року", ttn.docnum.Length == 9 ? ttn.docnum.Substring(0, 3) : ttn.docnum.Substring(0, 2), ttn.docnum.Substring(3),
                    doc.docdate), 0);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Пункт завантаження:", 0, dy,
                    TextHorAlign.Left);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(loadingPoint, wfPrinterManager.PW / 2, dy,
                    TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                    "(назва структурного підрозділу)", wfPrinterManager.PW / 2, dy,
                    TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    // Unlike the cargo section, the appendix prints no blank template line when no
                    // quarter is known.
                    if (storeType == wfTypeStore.Wood || storeType == wfTypeStore.Trill)
                        if (fields.Length > 0)
                            dy = fields.Aggregate(dy, (p, f) => p + wfPrinterManager.PrinterCe.DrawHorAlignedText(string.Format("Квартал №{0} виділ №{1} ділянка №{2}", f.quarter_name, f.section_name, f.field_name), 0, p, TextHorAlign.Left));
                    wfPrinterManager.PrinterCe.FontBold = true;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Вантажоодержувач:", 0, dy,
                    TextHorAlign.Left);
                    if (!string.IsNullOrEmpty(ttn.cargo_recipient)) dy += wfPrinterManager.DrawTextFlow(dy,
                    TextHorAlign.Center, wfPrinterManager.PW, ttn.cargo_recipient, wfPrinterManager.PW / 2);
                    else
                        wfPrinterManager.PrinterCe.DrawLine(
                        wfPrinterManager.PrinterCe.GetTextWidth("Вантажоодержувач:") + 2, dy,
                        wfPrinterManager.PW, dy);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("(найменування (П.І.Б))",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = true;
                    // The cut type line is rebuilt the same way as `cutTypeList`, with the same
                    // two-character trim.
                    lineText = cutTypes.Aggregate("Вид рубки: ", (a, c) => a + c.name + ", ");
                    dy += wfPrinterManager.DrawTextFlow(dy, TextHorAlign.Left, wfPrinterManager.PW,
                    lineText.Substring(0, lineText.Length - 2), 0);
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("Умови відвантаження: " + conditions, 0, dy,
                        TextHorAlign.Left);
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    // Продукция
                    wfPrinterManager.PrinterCe.FontSize = 11;
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText("ПЕРЕЛІК ДЕРЕВИНИ",
                    wfPrinterManager.PW / 2, dy, TextHorAlign.Center);
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    // These detail helpers take no running sum; the appendix lists the wood
                    // without prices.
                    wfPrinterManager.DrawAssortment(noms, false, true, ref dy);
                    wfPrinterManager.DrawBatch(noms, true, ref dy);
                    wfPrinterManager.DrawStack(noms, true, ref dy);
                    wfPrinterManager.DrawWhip(noms, true, ref dy);
                    wfPrinterManager.PrinterCe.FontBold = true;
                    lineText = string.Format("Всього по документу: {0} шт., V: {1:0.0000} м",
                    noms.Length, noms.Sum(n => n.factvolumem));
                    superscriptX = wfPrinterManager.PrinterCe.GetTextWidth(lineText);
                    lineHeight = wfPrinterManager.PrinterCe.DrawHorAlignedText(lineText, 0, dy, TextHorAlign.Left);
                    wfPrinterManager.PrinterCe.FontSize = 7;
                    wfPrinterManager.PrinterCe.DrawText("3", superscriptX, dy);
                    dy += lineHeight;
                    wfPrinterManager.PrinterCe.FontBold = false;
                    wfPrinterManager.PrinterCe.FontSize = 9;
                    // The tag count is simply the number of nomenclature rows printed.
                    dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(string.Format(
                    "Використано бирок для маркування {0} шт.", noms.Length), 0, dy,
                    TextHorAlign.Left);
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);
                    dy += .5;
                    wfPrinterManager.PrinterCe.DrawLine(0, dy, wfPrinterManager.PW, dy);

                    #region Номер договору
                    // Contract number and signing date are added only for sales whose contract has
                    // a non-empty name. Any exception here is swallowed, so the barcode and page
                    // end still follow.
                    try
                    {

                        if (doc as wfSale != null)
                        {
                            var sale = ((wfSale)doc);
                            var contract = sale.contract;
                            if (contract != null && !string.IsNullOrEmpty(contract.name))
                            {
                                dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                                string.Format("Номер договору: {0}", contract.name),
                                0, dy, TextHorAlign.Left);
                                dy += wfPrinterManager.PrinterCe.DrawHorAlignedText(
                                string.Format("Дата укладання договору: {0:dd.MM.yyyy}", contract.date_sign),
                                0, dy, TextHorAlign.Left);
                            } 
                            
                        }
                    }
                    catch 
                    {
                    }
                    #endregion

                    #region Печать баркода
                    // The barcode goes last on the page, and `dy` is passed by reference so the
                    // page end includes its height.
                    wfPrinterManager.DrawBarcode(doc, ref dy);
                    #endregion

                    // Печать копии ТТН
                    wfSale sales = (doc as wfSale);
                    // For closed sales, `DrawTTNCopy` runs on every copy before the page is ended.
                    if (sales != null && sales.closed) DrawTTNCopy(ttn);

                    wfPrinterManager.EndPage(wfPrinterManager.PW, dy);

                    // `PrintTtnDlc` runs once, after the last copy's page has been ended but
                    // before `EndDoc` and `UnInit`.
                    if (sales != null && sales.closed && i == (doc.print_count - 1))
                        PrintTtnDlc(sales, ttn);
                }
                // The document is closed and the printer uninitialised after all copies, even when
                // the copy count was zero.
                wfPrinterManager.EndDoc();
                wfPrinterManager.UnInit();
            }
        }

        #endregion wfPrinter dlc_ttn

    }
}
