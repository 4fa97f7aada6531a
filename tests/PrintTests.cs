// Print jobs: posted documents built as the data layer builds them, printed as the program prints
// them, through the printer stand-in (a PNG per page, with the page's strings in a .txt beside it).
using System;
using System.IO;
using System.Linq;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using Xunit;

namespace AppForestry.Tests
{
    /// <summary>
    /// Builds posted documents in code, prints them through the program's own print paths and reads
    /// back the page text. Each fact starts on a freshly seeded store with a new sign-in.
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// Taken from PRINT_OUT_DIR, or a folder under /tmp by default. The empty-sale test also
        /// reads it to check that nothing was printed.
        /// </summary>
        internal static readonly string OutDir = Environment.GetEnvironmentVariable("PRINT_OUT_DIR") ?? "/tmp/appforestry-print";

        public PrintTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>The text of the pages printed while act ran.</summary>
        private static string[] _pages;

        /// <summary>
        /// Snapshots the .txt files before act runs, so only pages written by act are read. Those
        /// pages are sorted by file name and joined with newlines, and at least one must exist;
        /// seconds is passed on to Ui.Run.
        /// </summary>
        private static string Printout(Action act, int seconds = 60)
        {
            Directory.CreateDirectory(OutDir);
            var before = Directory.GetFiles(OutDir, "*.txt");
            Ui.Run(act, seconds);
            var pages = _pages = Directory.GetFiles(OutDir, "*.txt").Except(before).OrderBy(f => f).ToArray();
            Assert.NotEmpty(pages);
            return string.Join("\n", pages.Select(File.ReadAllText));
        }

        /// <summary>Prints a posted document as the register does: copies asked, then doc.Print().</summary>
        private static string Print(wfOperation doc)
        {
            return Printout(() =>
            {
                // The copy count answer is set up before AskPrintCount, which asks for it.
                Steps.Copies(1);
                wfPrinterManager.AskPrintCount(doc);
                doc.Print();
            });
        }

        private static T Line<T>(int parent, long number, int production, int breed, int sort, decimal length, decimal diameter, decimal volume) where T : wfNomenclature, new()
        {
            var n = new T { parent_id = parent, number = number, production_id = production, breed_id = breed, sort_id = sort, length = length, diameter = diameter, volume = volume };
            // SetSort and SetDiameterGroup run after every field is set, so they work from the
            // final length, diameter and sort.
            n.SetSort();
            n.SetDiameterGroup();
            return n;
        }

        /// <summary>
        /// A posted cutting-area acceptance at store 2 of three lines, 0.2 + 0.25 + 0.09 = 0.54 m³
        /// in all, which the printed total and the daily journal must show.
        /// </summary>
        private static wfAccept CuttingAreaAccept()
        {
            var doc = new wfAccept
            {
                nomenclature = new wfAcceptNomenclature[0],
                docdate = DateTime.Now,
                pda_id = wfSystem.myPDA.id,
                subdivision_id = 101,
                person_id = -1,
                store_id = 2,
                type = wfTypeAccept.CuttingArea,
                create_date = DateTime.Now,
                create_version = wfSystem.Version.ToString(),
                id = wfSystem.myPDA.getNextDocNum(typeof(wfAccept))
            };
            // The number is generated after id is set in the initializer, and the header is saved
            // before the lines so they can point at doc.id.
            doc.GenerateDocnum();
            doc.wood_ticket_docnum = "ЛК-1";
            doc.field_id = 1;
            doc.work_contract_docnum = "ДП-1";
            doc.partner_id = 2;
            doc.Save();
            var lines = new[]
            {
                Line<wfAcceptNomenclature>(doc.id, 1100001, 1, 2, 2, 4, 24, 0.2M),
                Line<wfAcceptNomenclature>(doc.id, 1100002, 1, 2, 2, 4, 28, 0.25M),
                Line<wfAcceptNomenclature>(doc.id, 1100003, 2, 5, 3, 4, 16, 0.09M),
            };
            // Lines get line numbers 1 to 3 and are saved one by one; Save(true) then posts the
            // document with them.
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i].line_no = i + 1;
                lines[i].Save();
            }
            doc.nomenclature = lines;
            doc.Save(true);
            return doc;
        }

        /// <summary>
        /// Adds the newest label entry of each label number, by reg_datetime, as a document row.
        /// Each label must be in the registry, or First throws.
        /// </summary>
        private static void AddRows(wfOperation doc, params long[] labels)
        {
            foreach (long l in labels)
                doc.AddNewRow(wfSqlManager.DataStore.Select<wfLabelRegistry>(l).labels.OrderByDescending(c => c.reg_datetime).First());
        }

        /// <summary>
        /// Fixed carrier, car, trailer and driver data, so every road waybill printed here has
        /// those fields filled.
        /// </summary>
        private static void FillTTN(wfTTN ttn)
        {
            ttn.carrier = "ФОП Мельник В.В.";
            ttn.carrier_okpo = "2345678901";
            ttn.car_brand = "МАЗ";
            ttn.car_number = "АМ1234ВК";
            ttn.trailer_number = "АМ5678ХХ";
            ttn.driver = "Мельник В.В.";
            ttn.driver_license = "ВХА123456";
        }

        /// <summary>
        /// A posted move of labels 1000001, 1000002 and 1000006 from store 2 to store 3. Their
        /// volumes, 0.29, 0.233 and 4.5, sum to the 5.023 the printout must show.
        /// </summary>
        internal static wfMove Move()
        {
            var doc = new wfMove
            {
                nomenclature = new wfMoveNomenclature[0], docdate = DateTime.Now, subdivision_id = 101, store_id = 2,
                destination_store_id = 3, person_id = -1, additional_doc_date = new DateTime(1900, 1, 1), pda_id = wfSystem.myPDA.id,
                ttn_doc_num = "", create_date = DateTime.Now, create_version = wfSystem.Version.ToString(),
                id = wfSystem.myPDA.getNextDocNum(typeof(wfMove))
            };
            doc.GenerateDocnum();
            doc.Save();
            AddRows(doc, 1000001, 1000002, 1000006);
            FillTTN(doc.ttn);
            doc.Save(true);
            return doc;
        }

        /// <summary>
        /// A posted sale at store 3 under contract 1 of the same three labels. Lines are priced
        /// 2400 for production 1 and 900 otherwise, with each total_cost set to price × volume.
        /// </summary>
        private static wfSale Sale()
        {
            var doc = new wfSale
            {
                docdate = DateTime.Now, nomenclature = new wfSaleNomenclature[0], person_id = -1, partner_id = 1, contract_id = 1,
                subdivision_id = 101, store_id = 3, pda_id = wfSystem.myPDA.id, currency_id = 1, additional_doc_date = new DateTime(1900, 1, 1),
                ttn_doc_num = "", create_date = DateTime.Now, create_version = wfSystem.Version.ToString(),
                id = wfSystem.myPDA.getNextDocNum(typeof(wfSale))
            };
            doc.GenerateDocnum();
            doc.Save();
            AddRows(doc, 1000001, 1000002, 1000006);
            foreach (wfSaleNomenclature n in doc.nomenclature)
            {
                n.price = n.production_id == 1 ? 2400 : 900;
                n.total_cost = n.price * n.volume;
                n.Save();
            }
            FillTTN(doc.ttn);
            doc.Save(true);
            return doc;
        }

        /// <summary>
        /// Prints the acceptance's specification: title, docnum, first and last label and the
        /// lines' total, then prints again with a whip line added.
        /// </summary>
        [Fact]
        public void AcceptanceSpecification()
        {
            wfAccept doc = CuttingAreaAccept();
            Assert.True(doc.closed);
            string text = Print(doc);
            Assert.Contains("СПЕЦИФІКАЦІЯ ПРИЙМАННЯ ДЕРЕВИНИ", text);
            Assert.Contains(doc.docnum, text);
            Assert.Contains("001100001", text);
            Assert.Contains("001100003", text);
            // The three lines' total: 3 pieces and 0.54 m³, written with four decimals.
            Assert.Contains(string.Format("3 шт., V:{0:0.0000}м", 0.54M), text);
            // The whips' total counts and sums the whips printed above it.
            var whip = Line<wfAcceptNomenclature>(doc.id, 1100004, 4, 2, 2, 12, 30, 0.7M);
            whip.line_no = 4;
            whip.Save();
            // The whip is saved and appended in memory only; the document is not posted again
            // before the second print.
            doc.nomenclature = doc.nomenclature.Concat(new[] { whip }).ToArray();
            Assert.Contains(string.Format("1 шт., V: {0:0.0000} м", 0.7M), Print(doc));
        }

        [Fact]
        public void MoveSpecificationAndRoadTTN()
        {
            wfMove doc = Move();
            Assert.True(doc.closed);
            string text = Print(doc);
            Assert.Contains("ТОВАРНО-ТРАНСПОРТНА НАКЛАДНА (ЛІС)", text);
            // Only the waybill number past its first three characters has to appear here, while
            // the railway print must hold the full docnum.
            Assert.Contains(doc.ttn.docnum.Substring(3), text);
            Assert.Contains("001000001", text);
            Assert.Contains("001000006", text);
            Assert.Contains(string.Format("{0:0.0000}", 0.29M + 0.233M + 4.5M), text);
        }

        [Fact]
        public void ShipOutSpecificationAndRoadTTN()
        {
            var doc = new wfMoveOut
            {
                nomenclature = new wfMoveOutNomenclature[0], docdate = DateTime.Now, pda_id = wfSystem.myPDA.id, person_id = -1,
                subdivision_id = 101, store_id = 3, subdiv_to_id = 103, additional_doc_date = new DateTime(1900, 1, 1),
                ttn_doc_num = "", create_date = DateTime.Now, create_version = wfSystem.Version.ToString()
            };
            // id is set before GenerateDocnum, as in the other builders, and the destination is
            // given as the store 4 object itself.
            doc.id = wfSystem.myPDA.getNextDocNum(typeof(wfMoveOut));
            doc.GenerateDocnum();
            doc.destination = wfSqlManager.DataStore.Select<wfStore>(4);
            doc.Save();
            AddRows(doc, 1000003, 1000004);
            FillTTN(doc.ttn);
            doc.Save(true);
            Assert.True(doc.closed);
            string text = Print(doc);
            Assert.Contains("ТОВАРНО-ТРАНСПОРТНА НАКЛАДНА (ЛІС)", text);
            Assert.Contains(doc.ttn.docnum.Substring(3), text);
            Assert.Contains("001000003", text);
            Assert.Contains("001000004", text);
            // Labels 1000003 and 1000004: 0.141 + 0.338 = 0.479.
            Assert.Contains(string.Format("{0:0.0000}", 0.141M + 0.338M), text);
        }

        [Fact]
        public void SaleRoadTTNWithCopyNumbers()
        {
            wfSale doc = Sale();
            Assert.True(doc.closed);
            string text = Printout(() =>
            {
                // The OK answer and the btnTTN choice are set up before the prints. The document
                // is printed twice, so the pages carry copy numbers 1 and 2 and the waybill's
                // print count is 2.
                Ui.Answer("OK");
                wfPrinterManager.AskPrintCount(doc);
                Ui.When<wfSalePrint_Choice>(f => Ui.Click(f, "btnTTN"));
                doc.Print();
                doc.Print();
            });
            Assert.Contains("ТОВАРНО-ТРАНСПОРТНА НАКЛАДНА (ЛІС)", text);
            Assert.Contains(doc.ttn.docnum.Substring(3), text);
            Assert.Contains("001000001", text);
            Assert.Contains("001000006", text);
            // 1000001 and 1000002 are production 1 and 1000006 is not: 0.29 × 2400 + 0.233 × 2400
            // + 4.5 × 900 = 696 + 559.2 + 4050 = 5305.2.
            Assert.Contains(string.Format("{0:0.00}", 0.29M * 2400 + 0.233M * 2400 + 4.5M * 900), text);
            Assert.Contains("ЕКЗ. 1", text);
            Assert.Contains("ЕКЗ. 2", text);
            Assert.Equal(2, wfSqlManager.DataStore.Select<wfCountPrint>(doc.ttn.id).countt);
        }

        [Fact]
        public void RailwaySale()
        {
            wfSale doc = Sale();
            doc.ttn.wagon_num = "12345678";
            doc.ttn.paper_docnum = "87654321";
            doc.ttn.depart_station = "Коростень";
            doc.ttn.destination_station = "Київ";
            // The railway fields are written to the waybill row with Update after the sale was
            // posted.
            wfSqlManager.DataStore.Update(doc.ttn);
            string text = Printout(() =>
            {
                Ui.Answer("OK");
                wfPrinterManager.AskPrintCount(doc);
                Ui.When<wfSalePrint_Choice>(f => Ui.Click(f, "btnRailway"));
                doc.Print();
            });
            Assert.Contains("ЗАЛІЗНИЧНИМ ТРАНСПОРТОМ", text);
            // Unlike the road waybill, the railway print is checked for the full waybill docnum.
            Assert.Contains(doc.ttn.docnum, text);
            Assert.Contains("12345678", text);
            Assert.Contains("001000002", text);
            Assert.Contains(string.Format("{0:0.0000}", 0.29M + 0.233M + 4.5M), text);
        }

        [Fact]
        public void Inventory()
        {
            // A balance inventory at store 2 of labels 1000001, 1000004 and 1000006, whose volumes
            // 0.29 + 0.338 + 4.5 = 5.128 the print must total.
            var doc = new wfInvent
            {
                docdate = DateTime.Now, nomenclature = new wfInventNomenclature[0], pda_id = wfSystem.myPDA.id, person_id = -1,
                subdivision_id = 101, store_id = 2, chief_id = -1, type = wfTypeInvent.BalanceInvent,
                create_date = DateTime.Now, create_version = wfSystem.Version.ToString(),
                id = wfSystem.myPDA.getNextDocNum(typeof(wfInvent))
            };
            doc.GenerateDocnum();
            doc.Save();
            AddRows(doc, 1000001, 1000004, 1000006);
            doc.Save(true);
            Assert.True(doc.closed);
            string text = Print(doc);
            Assert.Contains(doc.docnum, text);
            Assert.Contains("001000004", text);
            Assert.Contains("001000006", text);
            Assert.Contains(string.Format("{0:0.0000}", 0.29M + 0.338M + 4.5M), text);
        }

        [Fact]
        public void CuttingAreaDailyJournal()
        {
            wfAccept doc = CuttingAreaAccept();
            // The acceptance's journal is read through doc.journal, cast to the cutting-area type
            // and posted before printing. It must name the acceptance and its 0.54 m³.
            var journal = (wfJournal_Accept_CuttingArea)doc.journal;
            journal.Save(true);
            string text = Print(journal);
            Assert.Contains(journal.docnum, text);
            Assert.Contains(doc.docnum, text);
            Assert.Contains(string.Format("{0:0.0000}", 0.54M), text);
        }

        /// <summary>A posted tree marking of two trees by the appraiser, who is signed in.</summary>
        internal static aprTreeMarking TreeMarking()
        {
            // Signs in again with 2, 102 and the appraiser type, replacing the constructor's
            // sign-in. This comes first because person_id is read from the signed-in user.
            TestEnv.SignIn(2, 102, wfApplicationType.Appraiser);
            var doc = new aprTreeMarking
            {
                appraising_year = DateTime.Today.Year, create_date = DateTime.Now, create_version = wfSystem.Version.ToString(),
                cut_type_id = 1, docdate = DateTime.Now, field_id = 2, labels = new aprTreeMarkingTable[0],
                person_id = wfSystem.myUser.person_id, pda_id = wfSystem.myPDA.id, subdivision_id = 102, year_of_use = DateTime.Today.Year,
                id = wfSystem.myPDA.getNextDocNum(typeof(aprTreeMarking))
            };
            doc.GenerateDocnum();
            doc.Save();
            // Label ids 2000001 and 2000002 print zero-padded to nine digits, as 002000001, like
            // the log labels.
            doc.labels = new[]
            {
                new aprTreeMarkingTable { parent_id = doc.id, line_no = 1, label_id = 2000001, breed_id = 2, diameter = 32, height_class_id = 1, quality = aprQuality.Business },
                new aprTreeMarkingTable { parent_id = doc.id, line_no = 2, label_id = 2000002, breed_id = 4, diameter = 40, height_class_id = 2, quality = aprQuality.FireWood },
            };
            foreach (var l in doc.labels) l.Save();
            doc.Save(true);
            return doc;
        }

        [Fact]
        public void TreeMarkingStatement()
        {
            aprTreeMarking doc = TreeMarking();
            Assert.True(doc.closed);
            string text = Print(doc);
            Assert.Contains(doc.docnum, text);
            Assert.Contains("002000001", text);
            Assert.Contains("002000002", text);
        }

        [Fact]
        public void DocumentPdf417WhenAsked()
        {
            // Both are static printer settings: the 2D code is printed, and the user is asked
            // first, which the Так answer accepts.
            wfPrinterManager.print2Dcode = true;
            wfPrinterManager.askPrint2Dcode = true;
            wfMove doc = Move();
            string text = Printout(() =>
            {
                Ui.Answer("OK");
                Ui.Answer("Так");
                wfPrinterManager.AskPrintCount(doc);
                doc.Print();
            });
            // Reset before the asserts, so a failing assert does not leave later prints with the
            // 2D code.
            wfPrinterManager.print2Dcode = false;
            Assert.Contains("Двовимірний штрих-код документа:", text);
            Assert.Contains("001000001", text);
        }

        [Fact]
        public void TestPageAndDriverFromServer()
        {
            string text = Printout(() =>
            {
                Ui.When<wfPrinterOptions>(f =>
                {
                    // The address is typed first, and the three answers are queued for the prompts
                    // that follow. Then the driver at index 4 is selected and the test page
                    // printed before leaving with uiBack.
                    Ui.Field<Resco.UIElements.UITextBox>(f, "e_PrinterAddress").Text = "00:11:22:33:44:55";
                    Ui.Answer("OK");
                    Ui.Answer("Так");
                    Ui.Answer("OK");
                    Ui.Field<Resco.UIElements.UIComboBox>(f, "uiDriverList").SelectedIndex = 4;
                    Ui.Click(f, "btTestPrinter");
                    Ui.Click(f, "uiBack");
                });
                // The options form runs as a dialog, and the handler above acts on it while it is
                // shown.
                new wfPrinterOptions().ShowDialog();
            });
            Assert.Contains("Тестовий друк !!!", text);
            // The test page names the chosen model and the typed address.
            Assert.Contains(wfPrinterManager.GetPrinterModels()[4] + " 00:11:22:33:44:55", text);
            // The page is as wide as the driver's 48 mm paper at 203 dpi.
            using (var png = System.Drawing.Image.FromFile(Path.ChangeExtension(_pages.Last(), ".png")))
                Assert.Equal(383, png.Width);
            // The driver setting is stored as an option keyed by model and printer address, and
            // must carry a 48 mm paper width.
            Assert.Contains("<PaperWidth>48</PaperWidth>", wfSystem.ReadOption<string>("wfPrinterManager\\" + wfPrinterManager.GetPrinterModels()[4], "00:11:22:33:44:55", ""));
        }
    }
}
