/*
 * Prints one-page information appendices for transport waybills and marks waybill copies. Each
 * print method opens a page with StartPage, moves a vertical cursor Y down by the height each draw
 * call returns, and passes the final Y to EndPage. Sale nomenclature lines are resolved through
 * the label registry to wood tickets, assortments, productions and breeds in the data store, then
 * grouped and printed with volume subtotals. Font size, bold and line width are shared PrinterCe
 * state, so each block sets the styles it needs before drawing.
 */
namespace DalvaTix.AppForestry.Systems.Printer {
    using System;
    using System.Linq;
    using System.Windows;
    
    using Helpers;
    using Objects.Enumerations;
    using DataObjects.Documents;
    using PrintCENet;
    using DataObjects;
    using DataObjects.Catalogs;

    abstract partial class wfPrinterManager {
        internal static partial class TTNPrint {
            /// <summary>
            /// Both branches need the TtnAutoDlc option to be on. Forestry waybills get the product
            /// appendix and RailWay waybills get the wood-ticket list. Any other type prints
            /// nothing.
            /// </summary>
            internal static void PrintTtnDlc(wfSale doc, wfTTN ttn) {
                if (ttn.type == wfTTNType.Forestry && wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.TtnAutoDlc))
                    PrintTtnAutoDlc(doc, ttn);
                if (ttn.type == wfTTNType.RailWay && wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.TtnAutoDlc))
                    PrintTtnRailDlc(doc, ttn);
                
            }

            /// <summary>
            /// Only ttn.paper_docnum and ttn.docdate feed the header. All other content comes from
            /// the sale's nomenclature.
            /// </summary>
            static void PrintTtnRailDlc(wfSale doc, wfTTN ttn) {
                double Y;
                string textFlow;
                StartPage();
                Y = 5;
                
                PrinterCe.FontSize = 11;
                textFlow = string.Format("Інформаційний додаток до специфікації - накладної на деревину, відпущену ЗД накладною № {0} від {1:dd.MM.yyyy} р.",
                    ttn.paper_docnum, ttn.docdate);
                Y += DrawTextFlow(Y, TextHorAlign.Centered, PW, textFlow, PW / 2);
                // The second line, 0.5 below the first, draws a double rule under the header. The
                // same pair marks the end of each section below.
                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                textFlow = "ПЕРЕЛІК ЛІСОРУБОЧНИХ КВИТКІВ";
                Y += DrawTextFlow(Y, TextHorAlign.Centered, PW, textFlow, PW / 2);
                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                var docNoms = doc.nomenclature;
                // Each nomenclature line is looked up by number in the label registry, then its
                // wood ticket (first match by docnum) and field are fetched. Lines are grouped by
                // the ticket and field pair and their sizes summed, so lines of 1.2 and 0.8 with
                // the same pair print as one row of 2.0000. The query is deferred, so it runs
                // again, with fresh store lookups, each time pl is enumerated.
                var pl = docNoms.Select(n => new {
                    Label = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number),
                    Size = n.size
                })
                .Select(l => new {
                    WoodTicket = wfSqlManager.DataStore.Select<wfWoodTicket>("docnum", l.Label.wood_ticket_docnum).FirstOrDefault(),
                    Assortment = wfSqlManager.DataStore.Select<wfField>(l.Label.field_id),
                    Size = l.Size
                }).GroupBy(t => new { t.WoodTicket, t.Assortment })
                .Select(g => new {
                    WoodTicket = g.Key.WoodTicket,
                    Assortment = g.Key.Assortment,
                    Size = g.Sum(t => t.Size)
                }).OrderBy(d => d.WoodTicket.docnum);

                PrinterCe.FontSize = 9;
                pl.ForEach(d => {
                    // Columns are placed at percentages of the page width PW: ticket number at 0%,
                    // assortment name from 10%, and volume right-aligned at 65%.
                    Y += PrinterCe.DrawHorAlignedText(d.WoodTicket.docnum, PW / 100 * 0, Y, TextHorAlign.Left);
                    textFlow = d.Assortment.name;
                    Y += PrinterCe.DrawText(textFlow, PW / 100 * 10, Y, PW/ 100 * 40 , PW);
                    // The volume is drawn 4 units above the cursor so it shares a row with the
                    // name just drawn. The explicit 4 that follows then spaces the rows.
                    Y += PrinterCe.DrawHorAlignedText(string.Format("{0:0.0000} m3", d.Size), PW / 100 * 65, Y - 4, TextHorAlign.Right);
                    Y += 4;
                });
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                // Summing pl enumerates the grouped query a second time.
                textFlow = string.Format("V: {0:0.0000} m3", pl.Sum(d => d.Size));
                Y += DrawTextFlow(Y, TextHorAlign.Right, PW, textFlow, PW);

                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                EndPage(PW, Y);

            }

            /// <summary>
            /// The Forestry appendix has two sections, stacks (IsBut) and assortments (IsBulk).
            /// Each section ends with its own volume, and a grand total over the whole sale closes
            /// the page.
            /// </summary>
            static void PrintTtnAutoDlc(wfSale doc, wfTTN ttn) {
                double Y;
                string textFlow;
                StartPage();
                Y = 5;
                
                PrinterCe.FontSize = 11;
                PrinterCe.FontBold = false;

                // With a nine-character docnum such as ABC123456, the series is ABC and the number
                // 123456. Otherwise the series is the first two characters. The number always
                // starts at the fourth character. The date is the sale's docdate.
                textFlow = string.Format("Інформаційний додаток до ТТН-ліс: серія {0} № {1} від {2:dd.MM.yyyy} року", 
                    ttn.docnum.Length == 9 ? ttn.docnum.Substring(0, 3) : ttn.docnum.Substring(0, 2),
                    ttn.docnum.Substring(3), doc.docdate);
                Y += DrawTextFlow(Y, TextHorAlign.Centered, PW, textFlow, PW / 2);
                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontBold = true;
                textFlow = "ПЕРЕЛІК ПРОДУКЦІЇ ЗА №ЛК";
                Y += DrawTextFlow(Y, TextHorAlign.Centered, PW, textFlow, PW / 2);
                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontBold = false;

                PrinterCe.FontSize = 9;

                textFlow = "при відпуску штабелів :";
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, textFlow, 0);

                // Each stack line brings its production, breed, wood ticket, quality code from
                // form_number_price, amount, length and size. The lines are grouped by the
                // production and breed pair.
                var docNoms = doc.nomenclature.Where(n => n.IsBut)
                    .Select(n => {
                        var label = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
                        return new {
                            Production = wfSqlManager.DataStore.Select<wfProduction>(label.production_id),
                            Breed = wfSqlManager.DataStore.Select<wfBreed>(label.breed_id),
                            Number = n.number,
                            WoodTicket = wfSqlManager.DataStore.Select<wfWoodTicket>("docnum", label.wood_ticket_docnum).FirstOrDefault(),
                            Quality = n.form_number_price.Value,
                            Amount = n.amount,
                            Length = n.length,
                            Size = n.size
                        };
                    }).GroupBy(g => new { g.Production, g.Breed });

                // Output is nested as production code and breed, then ticket docnum, then pack
                // number, then one entry per quality. For example, three lines of one quality with
                // lengths 4, 5 and 6 and sizes 0.1 each print as that quality with 3х5.0=0.3000
                // m3.
                docNoms.ForEach(l => {
                    Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} - {1};", l.Key.Production.code, l.Key.Breed.type__obn), 0);
                    var tickets = l.GroupBy(d => d.WoodTicket);
                    foreach (var t in tickets) {
                        Y += DrawTextFlow(Y, TextHorAlign.Left, PW, t.Key.docnum, 0);
                        var packs = t.GroupBy(d => d.Number);
                        foreach (var p in packs) {
                            Y += DrawTextFlow(Y, TextHorAlign.Left, PW, p.Key.ToString(), 0);
                            var conds = p.GroupBy(d => d.Quality);
                            foreach (var c in conds) {
                                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} {1}х{2:0.0}={3:0.0000} m3;", (wfQualityCondition)c.Key, 
                                    c.Count(), c.Average(d => d.Length), c.Sum(d => d.Size)), 0);
                            }
                        }
                    }
                });
                                
                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;
                
                // The subtotal re-enumerates docNoms, which repeats every data-store lookup of the
                // stack query.
                textFlow = string.Format("V: {0} m3", docNoms.Sum(l => l.Sum(d => d.Size)).ToString("0.0000"));

                Y += DrawTextFlow(Y, TextHorAlign.Right, PW, textFlow, PW);

                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                PrinterCe.FontBold = false;
                PrinterCe.FontSize = 9;

                textFlow = "при відпуску сортиментів :";
                Y += DrawTextFlow(Y, TextHorAlign.Left, PW, textFlow, 0);

                // This mirrors the stack query for IsBulk lines but leaves out length. Assortments
                // are reported by piece count, not pack.
                var bulkNoms = doc.nomenclature.Where(n => n.IsBulk)
                    .Select(n => {
                        var label = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
                        return new {
                            Production = wfSqlManager.DataStore.Select<wfProduction>(label.production_id),
                            Breed = wfSqlManager.DataStore.Select<wfBreed>(label.breed_id),
                            Number = n.number,
                            WoodTicket = wfSqlManager.DataStore.Select<wfWoodTicket>("docnum", label.wood_ticket_docnum).FirstOrDefault(),
                            Quality = n.form_number_price.Value,
                            Amount = n.amount,
                            Size = n.size
                        };
                    }).GroupBy(g => new { g.Production, g.Breed });

                bulkNoms.ForEach(l => {
                    Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} - {1};", l.Key.Production.code, l.Key.Breed.type__obn), 0);
                    var tickets = l.GroupBy(d => d.WoodTicket);
                    foreach (var t in tickets) {
                        Y += DrawTextFlow(Y, TextHorAlign.Left, PW, t.Key.docnum, 0);
                        var conds = t.GroupBy(d => d.Quality);
                        foreach (var c in conds) {
                            // Pieces are the summed amount, not the line count. Amounts 10 and 5
                            // with sizes 0.5 and 0.25 print as 15шт=0.7500 m3.
                            Y += DrawTextFlow(Y, TextHorAlign.Left, PW, string.Format("{0} {1}шт={2:0.0000} m3;", (wfQualityCondition)c.Key,
                                c.Sum(d => d.Amount), c.Sum(d => d.Size)), 0);
                        }
                    }
                });

                PrinterCe.FontSize = 10;
                PrinterCe.FontBold = true;

                textFlow = string.Format("V: {0} m3", bulkNoms.Sum(l => l.Sum(d => d.Size)).ToString("0.0000"));

                Y += DrawTextFlow(Y, TextHorAlign.Right, PW, textFlow, PW);

                PrinterCe.DrawLine(0, Y, PW, Y); Y += 0.5;
                PrinterCe.DrawLine(0, Y, PW, Y);

                // The grand total sums every nomenclature line whether or not it is flagged IsBut
                // or IsBulk. It can therefore differ from the sum of the two section totals.
                textFlow = string.Format("V: {0} m3", doc.nomenclature.Sum(x => x.size).ToString("0.0000"));
                Y += DrawTextFlow(Y, TextHorAlign.Right, PW, textFlow, PW);

                EndPage(PW, Y);
            }



            /// <summary>
            /// Draws the copy marker at the top of the page, with a vertical offset of zero.
            /// </summary>
            static void DrawTTNCopy(wfTTN ttn) {
                DrawTTNCopy(ttn, 0);
            }

            /// <summary>
            /// Line width, bold and font size are saved first and restored at the end, so the
            /// caller's styles survive the marker. The label sits at x 14 and y+5, the midpoint of
            /// the rectangle's coordinates. Copy numbers up to 4 print as ЕКЗ. n, for example ЕКЗ.
            /// 3, and any higher number prints КОПІЯ.
            /// </summary>
            static void DrawTTNCopy(wfTTN ttn, double y) {
                var lw = PrinterCe.LineWidth;
                var bold = PrinterCe.FontBold;
                var fs = PrinterCe.FontSize;

                PrinterCe.LineWidth = 1;
                PrinterCe.FontBold = true;
                PrinterCe.DrawRect(2, y + 0, 26, y + 10);
                PrinterCe.FontSize = 22;
                var copyNum = ttn.GetCopyNumber();
                string copy = copyNum <= 4 ? string.Format("ЕКЗ. {0}", copyNum) : "КОПІЯ";
                PrinterCe.DrawAlignedText(copy, 14, y + 5, TextHorAlign.Centered, TextVertAlign.Middle);

                PrinterCe.LineWidth = lw;
                PrinterCe.FontBold = bold;
                PrinterCe.FontSize = fs;
               
            }

        }

    }

}
