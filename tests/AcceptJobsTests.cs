// Timber acceptance from the timber menu (an unknown tag's data from a scanned 2D code too), the
// Appraiser's tree marking, the Planting accounting and the tag stock view, driven through the
// program's forms on seeded data with scanned labels.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvaTix.AppForestry;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.Planting;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using Resco.UIElements;
using Xunit;

namespace AppForestry.Tests
{
    public class AcceptJobsTests : IDisposable
    {
        /// <summary>
        /// Set one second before the test starts. Dispose hands it to Steps.CleanSdCard, and the
        /// batch test keeps only printout files whose write time is at or after it. The one-second
        /// margin lets a file stamped within that same second still count as new.
        /// </summary>
        private readonly DateTime _start = DateTime.Now.AddSeconds(-1);

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts on a fresh store signed
        /// in as (1, 101). Tests that need another user or application call TestEnv.SignIn again at
        /// their start.
        /// </summary>
        public AcceptJobsTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>
        /// xUnit calls this after each test, so files written during the test are cleared even when
        /// an assertion failed.
        /// </summary>
        public void Dispose()
        {
            Steps.CleanSdCard(_start);
        }

        /// <summary>Taps row <paramref name="index"/> of a list element as a finger does.</summary>
        internal static void TapRow(object form, string list, int index)
        {
            // The list element is found by field name on the form, so renaming that field on a
            // form breaks the taps that use it.
            var lv = Ui.Field<UIListView>(form, list);
            // Lists may be filled in the background and are laid out when painted.
            var tops = typeof(UIListView).GetField("_tops", BindingFlags.Instance | BindingFlags.NonPublic);
            // Reads the private _tops array by reflection and pumps messages until it has more
            // than index + 1 entries or ten seconds pass; for index 0 it waits for at least two
            // entries. A timeout does not throw: the row rectangle is still asked for and tapped.
            for (DateTime end = DateTime.Now.AddSeconds(10); ((int[])tops.GetValue(lv)).Length <= index + 1 && DateTime.Now < end; )
                Application.DoEvents();
            // RowRect gives the row's rectangle and ClickAt is sent its centre; a row at (0, 40)
            // sized 240 x 20 is tapped at (120, 50).
            var r = (Rectangle)typeof(UIListView).GetMethod("RowRect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lv, new object[] { index });
            typeof(UIListView).GetMethod("ClickAt", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lv, new object[] { new Point(r.X + r.Width / 2, r.Y + r.Height / 2) });
        }

        /// <summary>Taps the one row whose text is <paramref name="text"/>, as a user tells rows apart.</summary>
        internal static void TapRow(object form, string list, string text)
        {
            var lv = Ui.Field<UIListView>(form, list);
            // Waits up to ten seconds for a data source; if none comes, the cast below fails on
            // null.
            for (DateTime end = DateTime.Now.AddSeconds(10); lv.DataSource == null && DateTime.Now < end; )
                Application.DoEvents();
            var items = ((System.Collections.IEnumerable)lv.DataSource).Cast<object>().ToList();
            // A row matches when its ToString equals the text, or, for wfCatalog items, when its
            // name does, so catalog rows can be picked by the name a user sees.
            Predicate<object> match = o => o.ToString() == text || o is wfCatalog && ((wfCatalog)o).name == text;
            int i = items.FindIndex(match);
            // No match, or more than one, throws with every row's text listed. A duplicated name
            // then fails the test instead of tapping whichever row comes first.
            if (i < 0 || items.FindLastIndex(match) != i) throw new ArgumentException(text + " is not once among " + string.Join(", ", items));
            // The tap uses the row's position in the data source.
            TapRow(form, list, i);
        }

        /// <summary>Scans a label and waits until the form in front has taken it.</summary>
        internal static void ScanInto(string label, Func<bool> taken)
        {
            // One ten-second deadline covers both sending and waiting. A SocketException means
            // nothing is listening yet: messages are pumped and the send is retried until the
            // deadline, and after that the exception is rethrown. Waiting for taken() does not
            // throw on timeout, so a label that was never taken only shows up in later checks.
            DateTime end = DateTime.Now.AddSeconds(10);
            // The scanner starts listening when the first scanning form is activated.
            for (bool sent = false; !sent; )
                try { Scan.Send(label); sent = true; }
                catch (System.Net.Sockets.SocketException) { if (DateTime.Now > end) throw; Application.DoEvents(); }
            while (!taken() && DateTime.Now < end) Application.DoEvents();
        }

        private static void Open(Form menu)
        {
            // The menu is shown modally and disposed when it closes; the answers queued before
            // this call drive every form opened from it.
            using (menu) menu.ShowDialog();
        }

        /// <summary>
        /// Queues the line form's answers for one assortment log: the tag is scanned, breed,
        /// production and sort picked, length and diameter typed, the line saved and the form left.
        /// </summary>
        private static void Log(string label, string breed, string production, int sortIndex, string length, string diameter)
        {
            // The breed and production clicks open choosers, which the handlers queued below
            // answer in that order. The breed takes two of them: the breed chooser, then a catalog
            // chooser for the species.
            Ui.When<wfAcceptLineForm>(f =>
            {
                var scan = Ui.Field<UITextBox>(f, "tb_Scan");
                ScanInto(label, () => scan.Text == label);
                Ui.Click(f, "tb_Breed");
                Ui.Click(f, "tb_Production");
                var panel = Ui.Field<wfAssortmentPanel>(f, "assortmentPanel");
                // The sort click and its wfSort_Choice handler are skipped together when sortIndex
                // is negative (the violator case passes -1), so the queued answers stay paired
                // with the clicks.
                if (sortIndex >= 0) Ui.Click(panel, "tb_Sort");
                Ui.Field<UITextBox>(panel, "tb_Length").Text = length;
                Ui.Field<UITextBox>(panel, "tb_Diameter").Text = diameter;
                Ui.Click(f, "btnSave");
                Ui.Click(f, "btnOK");
            });
            // The breed argument is "group/species". For "Береза/БП (BTPN)", Береза is tapped in
            // the breed chooser and БП (BTPN) in the following catalog chooser.
            Ui.When<wfBreed_Choice>(b => TapRow(b, "uiListView", breed.Split('/')[0]));
            Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", breed.Split('/')[1]));
            Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", production));
            if (sortIndex >= 0) Ui.When<wfSort_Choice>(c => TapRow(c, "uiLeftList", sortIndex));
        }

        /// <summary>
        /// Queues the batch forms' answers for a tagged oak batch: tag scanned, the batch production,
        /// breed and the second quality class of that sort list picked, length typed, then one
        /// count per diameter given.
        /// </summary>
        private static void Batch(string label, string length, string sortList, params string[] diameters)
        {
            // The production, breed and sort clicks are answered by the handlers queued below, in
            // that same order. Production and breed are fixed to the oak batch values; only the
            // sort list varies.
            Ui.When<wfAcceptBatchForm>(f =>
            {
                var tag = Ui.Field<UITextBox>(f, "tb_WoodLabel");
                ScanInto(label, () => tag.Text == label);
                Ui.Click(f, "tb_Production");
                Ui.Click(f, "tb_Breed");
                Ui.Click(f, "tb_Sort");
                Ui.Field<UITextBox>(f, "tb_Length").Text = length;
                Ui.Click(f, "btnForward");
            });
            Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "Круглі лісоматеріали (партія)"));
            Ui.When<wfBreed_Choice>(b => TapRow(b, "uiListView", "Дуб"));
            Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "Дуб звичайний"));
            // sortList names the left or right list of wfSort_Choice, and row 1 is always tapped.
            // The cutting-area test's uiLeftList yields sort C and the other-receipts test's
            // uiRightList yields D, as their assertions check.
            Ui.When<wfSort_Choice>(c => TapRow(c, sortList, 1));
            Ui.When<wfAcceptBatchLineForm>(f =>
            {
                // With no line yet, the minus takes nothing away.
                Ui.Click(f, "btnRemoveLine");
                // Each diameter string adds one piece. "16", "16", "20" gives two pieces of 16 and
                // one of 20, the { 2, 1 } that the batch test asserts.
                foreach (var d in diameters)
                {
                    Ui.Field<UITextBox>(f, "tb_CurrentDiameter").Text = d;
                    Ui.Click(f, "btnAdd");
                }
                Ui.Click(f, "btnForward");
            });
        }

        /// <summary>Queues the timber menu's way into an acceptance of that kind.</summary>
        private static void Accept(string kind)
        {
            // The kind is a button name on wfTypeAccept_Choice; this file passes btnCuttingArea,
            // btnStockRoom, btnSaw, btnViolator and btnOther.
            Ui.When<wfMainMenu>(m => { Ui.Click(m, "uiOperations"); m.Close(); });
            Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnAccept"));
            Ui.When<wfTypeAccept_Choice>(f => Ui.Click(f, kind));
        }

        /// <summary>... at the cutting area: франко-ЛIС store, felling ticket, brigade, per log or batch.</summary>
        private static void CuttingArea(string general)
        {
            // Rows 0 are taken for both the felling ticket and the work contract. The tests' ЛК-1
            // assertions depend on the first ticket row being that one. The general argument is
            // btnUsual or btnBatch.
            Accept("btnCuttingArea");
            Ui.When<wfAcceptStore_Choice>(f => Ui.Click(f, "btnWood"));
            Ui.When<wfWoodTicket_Choice>(f => TapRow(f, "uiListView1", 0));
            Ui.When<wfWorkContract_Choice>(f => TapRow(f, "uiListView1", 0));
            Ui.When<wfGeneralTypeAccept_Choice>(f => Ui.Click(f, general));
        }

        /// <summary>The document form's OK, the final step's posting, no printout.</summary>
        private static void Post<TForm>() where TForm : Form
        {
            // Steps.Post is called with no argument here, while the batch test passes 1.
            Ui.When<TForm>(f => Ui.Click(f, "btnOK"));
            Steps.Post();
        }

        [Fact]
        public void AcceptAtTheCuttingAreaPerLog()
        {
            // Handlers are queued first; the Open at the end shows the menu that the queued
            // answers then walk through.
            Ui.Run(() =>
            {
                CuttingArea("btnUsual");
                // The assortment choice is made before the line form, which Log then fills.
                Ui.When<wfProductionTypeChoice>(f => Ui.Click(f, "btnAssortment"));
                // An EN product's volume is the EN formula's (the other tests take the table's).
                Log("1100001", "Береза/БП (BTPN)", "Пиловник EN", 0, "4", "26");
                Post<wfAcceptForm>();
                Open(new wfMainMenu());
            });
            // Single also asserts that exactly one acceptance document was written.
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed);
            var line = doc.nomenclature.Single();
            Assert.Equal(1100001, line.number);
            Assert.Equal(0.212m, line.volume);
            var reg = wfSqlManager.DataStore.Select<wfLabelRegistry>(1100001L);
            Assert.Equal("ЛК-1", reg.wood_ticket_docnum);
            // Breed 9 is the id the store holds for Береза / БП (BTPN).
            Assert.Equal(9, reg.labels.Single().breed_id);
            Assert.Equal(doc.docnum, reg.history.Single().docnum);
            // The cutting-area journal row carries the document's journal number as its docnum.
            Assert.Equal(doc.journal_num, wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>().Single().docnum);
        }
    

        [Fact]
        public void AcceptABatchAtTheCuttingArea()
        {
            Ui.Run(() =>
            {
                CuttingArea("btnBatch");
                Batch("1100002", "4", "uiLeftList", "16", "16", "20");
                // This test uses the OK plus Steps.Post(1) path instead of Post<wfAcceptForm>().
                Ui.When<wfAcceptForm>(f => Ui.Click(f, "btnOK"));
                Steps.Post(1);
                Open(new wfMainMenu());
            });
            // The printed batch's total counts its pieces.
            var pages = Directory.GetFiles(PrintTests.OutDir, "*.txt").Where(p => File.GetLastWriteTime(p) >= _start);
            // Three diameters were entered, so the total reads three pieces; all new pages are
            // joined, so the page it lands on does not matter.
            Assert.Contains("3шт.", string.Join("\n", pages.Select(File.ReadAllText)));
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed && doc.IsBatchAccept);
            var line = doc.nomenclature.Single();
            Assert.Equal(1100002, line.number);
            Assert.Equal("C", line.sort.name);
            Assert.Equal(0.286m, line.volume);
            // Ordered by diameter: 16 has 2 pieces and 20 has 1.
            Assert.Equal(new[] { 2, 1 }, line.batch.OrderBy(b => b.Diameter).Select(b => b.Quantity));
            Assert.NotNull(wfSqlManager.DataStore.Select<wfLabelRegistry>(1100002L));
        }
    

        /// <summary>... at the lower store: франко-НИЖНIЙ, its first store, then the checking form.</summary>
        private static void LowerStore(Action<wfStockRoomAcceptForm> act)
        {
            // The stock-room way picks btnLow and the first store row, then runs act on
            // wfStockRoomAcceptForm.
            Accept("btnStockRoom");
            Ui.When<wfAcceptStoreForm2>(f => Ui.Click(f, "btnLow"));
            Ui.When<wfStoreChoice>(f => TapRow(f, "uiListView", 0));
            Ui.When(act);
        }

        [Fact]
        public void AcceptAtTheLowerStoreByOneTagOfTheIncomingSpecification()
        {
            Ui.Run(() =>
            {
                LowerStore(f =>
                {
                    var scan = Ui.Field<UITextBox>(f, "tb_Scan");
                    // Tag 1000015 belongs to an incoming specification in the store, so scanning
                    // it fills the document.
                    ScanInto("1000015", () => scan.Text == "1000015");
                    // A second tag of the filled document selects its row, which is flagged.
                    ScanInto("1000016", () => scan.Text == "1000016");
                    // The violation flag goes to the row selected by the last scan, 1000016.
                    Ui.Click(f, "btnViolation");
                    Ui.Click(f, "btnOK");
                });
                Steps.Post();
                Open(new wfMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed);
            Assert.Equal(7, doc.store_id);
            Assert.Equal(new long[] { 1000015, 1000016 }, doc.nomenclature.Select(n => n.number).OrderBy(n => n));
            var violated = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000016L);
            // The newest registry child, by reg_datetime, must carry the Violation status.
            Assert.Equal(wfProductionStatus.Violation, violated.labels.OrderByDescending(c => c.reg_datetime).First().status);
            var h = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000015L).labelhistory;
            // doctype, store and docnum are compared as one array, so a failure shows all three.
            Assert.Equal(new object[] { "wfAccept", 7, doc.docnum }, new object[] { h.doctype, h.store_id, h.docnum });
        }
    

        /// <summary>
        /// The one-piece 2D code of a document another device printed: a specification for the store
        /// and the tag's registry row, packed as wfExchange packs data.
        /// </summary>
        private static string Packet(long label, int store)
        {
            // One fixed time is used for both the registry child and the specification line, so
            // their reg_datetime values are equal.
            var time = new DateTime(2024, 2, 6, 10, 0, 0);
            // The volume 0.203 is what the accepted line is then asserted to have, so that line's
            // volume comes from this packet.
            var child = new wfLabelRegistryChild { parent_id = label, reg_datetime = time, breed_id = 2, production_id = 1, sort_id = 2, length = 4, diameter = 24, volume = 0.203m, status = wfProductionStatus.Standart };
            var data = new wfDataObject[]
            {
                new wfLabelRegistry { id = label, name = label.ToString("D9"), wood_ticket_docnum = "ЛК-1", field_id = 1, labels = new[] { child } },
                new wfSpecification { docnum = "СП-12", docdate = time, closed = true, store_id = store, specification_labels = new[] { new wfSpecificationLabel { line_no = 1, label_id = label, reg_datetime = time } } }
            };
            // The scanned text is a fixed prefix followed by the Base64 of the bytes
            // wfExchange.CompressData makes. The label's name is nine digits with leading zeros:
            // 1100008 becomes "001100008".
            return "PDF417:A0001" + Convert.ToBase64String(wfExchange.CompressData(data));
        }

        /// <summary>Answers the message box that says exactly this.</summary>
        private static void Says(string text)
        {
            // Any form with a Label of exactly this text is matched, and the first button
            // Ui.Buttons gives is clicked.
            Ui.When(f => f.Controls.OfType<Label>().Any(l => l.Text == text), f => Ui.Buttons(f).First().PerformClick());
        }

        [Fact]
        public void AnUnknownTagIsFilledFromATwoDimensionalCodeChosenInTheTransferChooser()
        {
            // Signs in again as (1, 103) over the constructor's sign-in.
            TestEnv.SignIn(1, 103);
            Ui.Run(() =>
            {
                LowerStore(f =>
                {
                    // Waits for the document to gain a line, not for the scan box text.
                    ScanInto("1100008", () => Ui.Field<wfAccept>(f, "theDoc").nomenclature.Length > 0);
                    Ui.Click(f, "btnOK");
                });
                // The codes are scanned while the stock-room form's own scan is still being handled.
                Says("ДОВIДКА");
                Ui.When<wfDataTransferMode_Choice>(c => Ui.Click(c, "btn2D"));
                // The first ScanData form gets a malformed code, answered by the wrong-code
                // message. The second one gets the packet, so each queued scan is paired with the
                // message that follows it.
                Ui.When<ScanData>(d => Scan.Send("PDF417:XYZ"));
                Says("Відcкановано невірний ШК !!!");
                // The packet names store 4, the store_id the document is asserted to have.
                Ui.When<ScanData>(d => Scan.Send(Packet(1100008, 4)));
                Says("Всі ШК відскановано !!!");
                Steps.Post();
                Open(new wfMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed);
            Assert.Equal(4, doc.store_id);
            Assert.Equal(new object[] { 1100008L, 0.203m }, new object[] { doc.nomenclature.Single().number, doc.nomenclature.Single().volume });
            Assert.Equal(doc.docnum, wfSqlManager.DataStore.Select<wfLabelRegistry>(1100008L).labelhistory.docnum);
        }
    

        [Fact]
        public void AcceptAfterCrossCuttingNoMoreThanTheSawnVolume()
        {
            Ui.Run(() =>
            {
                Accept("btnSaw");
                // The store is chosen by name, which must appear exactly once in the list.
                Ui.When<wfStoreChoice>(f => TapRow(f, "uiListView", "Проміжний склад Ушомир"));
                Ui.When<wfSawAcceptForm>(f =>
                {
                    var scan = Ui.Field<UITextBox>(f, "tb_Scan");
                    // Tag 1000010 is the source log; after posting, its newest status is asserted
                    // to be Saw.
                    ScanInto("1000010", () => scan.Text == "1000010");
                    Ui.Click(f, "btnOK");
                });
                Ui.When<wfTypePartner_Choice>(f => Ui.Click(f, "btnOwnTeam"));
                Ui.When<wfWorkContract_Choice>(f => TapRow(f, "uiListView1", 0));
                // Back from the production type returns to the work contract, as a cross-cutting
                // acceptance has no batch or per-log choice.
                Ui.When<wfProductionTypeChoice>(f => Ui.Click(f, "btnBack"));
                Ui.When<wfWorkContract_Choice>(f => TapRow(f, "uiListView1", 0));
                Ui.When<wfProductionTypeChoice>(f => Ui.Click(f, "btnAssortment"));
                Log("1100003", "Сосна/Сосна звичайна", "Пиловник", 0, "6", "28");
                // 0.414 out of the 0.304 sawn is refused; the log is deleted and a shorter one taken.
                // A second Delete finds no row selected and does nothing.
                Ui.When<wfAcceptForm>(f =>
                {
                    Ui.Click(f, "btnOK");
                    // Row 0 is made active so that the first Delete removes the refused log.
                    Ui.Field<Resco.Controls.SmartGrid.SmartGrid>(f, "smartGrid1").ActiveRowIndex = 0;
                    Ui.Click(f, "btnDel");
                    Ui.Click(f, "btnDel");
                    // Add leads back to the production type chooser answered below.
                    Ui.Click(f, "btnAdd");
                    Ui.Click(f, "btnOK");
                });
                // Dismisses the message shown after the OK.
                Ui.Answer("OK");
                Ui.When<wfProductionTypeChoice>(f => Ui.Click(f, "btnAssortment"));
                Log("1100004", "Сосна/Сосна звичайна", "Пиловник", 0, "4", "24");
                Steps.Post();
                Open(new wfMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed);
            // Only Standart lines are summed. The 4 m, 24 cm log gives 0.203, the same volume the
            // packet above gives for that length and diameter.
            Assert.Equal(0.203m, doc.nomenclature.Where(n => n.status == wfProductionStatus.Standart).Sum(n => n.volume));
            // The deleted log leaves no registry row for its tag.
            Assert.Null(wfSqlManager.DataStore.Select<wfLabelRegistry>(1100003L));
            var sawn = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000010L);
            Assert.Equal(wfProductionStatus.Saw, sawn.labels.OrderByDescending(c => c.reg_datetime).First().status);
            // The new tag's registry row carries ticket ЛК-1, though this flow chose no felling
            // ticket.
            Assert.Equal("ЛК-1", wfSqlManager.DataStore.Select<wfLabelRegistry>(1100004L).wood_ticket_docnum);
        }
    

        /// <summary>... from violators: reception point, production type, one log.</summary>
        private static void Violator(string label)
        {
            Accept("btnViolator");
            Ui.When<wfStoreChoice>(f => TapRow(f, "uiListView", "Проміжний склад Ушомир"));
            Ui.When<wfProductionTypeChoice>(f => Ui.Click(f, "btnAssortment"));
            // sortIndex -1 skips the sort step, so the line is saved without choosing a sort.
            Log(label, "Дуб/Дуб звичайний", "Балансова деревина", -1, "4", "20");
        }

        [Fact]
        public void AcceptFromViolators()
        {
            Ui.Run(() =>
            {
                Violator("1100005");
                Post<wfAcceptForm>();
                Open(new wfMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed);
            Assert.Equal(wfTypeAccept.Violator, doc.type);
            var h = wfSqlManager.DataStore.Select<wfLabelRegistry>(1100005L).labelhistory;
            // Store 3 is the one chosen by name, Проміжний склад Ушомир, as in the other-receipts
            // test.
            Assert.Equal(new object[] { 3, doc.docnum }, new object[] { h.store_id, h.docnum });
            // A violator acceptance writes no cutting-area journal row.
            Assert.Empty(wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>());
        }

        [Fact]
        public void AcceptOtherReceiptsAsABatch()
        {
            Ui.Run(() =>
            {
                Accept("btnOther");
                Ui.When<wfStoreChoice>(f => TapRow(f, "uiListView", "Проміжний склад Ушомир"));
                Ui.When<wfGeneralTypeAccept_Choice>(f => Ui.Click(f, "btnBatch"));
                Batch("1100006", "2", "uiRightList", "20");
                Post<wfAcceptForm>();
                Open(new wfMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            Assert.True(doc.closed);
            Assert.Equal(wfTypeAccept.Other, doc.type);
            Assert.Equal("D", doc.nomenclature.Single().sort.name);
            Assert.Equal(3, wfSqlManager.DataStore.Select<wfLabelRegistry>(1100006L).labelhistory.store_id);
        }

        [Fact]
        public void PostingATagRegisteredMeanwhileIsRefusedAndTheDocumentStaysOpen()
        {
            Ui.Run(() =>
            {
                Violator("1100007");
                // The registry row is inserted while the form is open, so the tag is free when
                // scanned but taken by the time the document is posted.
                Ui.When<wfAcceptForm>(f =>
                {
                    // Another document takes the tag before this one is posted.
                    wfSqlManager.DataStore.Insert(new wfLabelRegistry { id = 1100007 });
                    Ui.Click(f, "btnOK");
                });
                // Post, then OK on the message, then Back leaves the final form without posting.
                Ui.When<wfDocumentFinalForm>(f => Ui.Click(f, "btnPost"));
                Ui.Answer("OK");
                Ui.When<wfDocumentFinalForm>(f => Ui.Click(f, "btnBack"));
                Open(new wfMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<wfAccept>().Single();
            // The refused document is kept but not closed.
            Assert.False(doc.closed);
            // No history row is written for the tag.
            Assert.Empty(wfSqlManager.DataStore.Select<wfLabelHistory>("parent_id", 1100007L));
        }
    

        [Fact]
        public void AppraiserMarksTreesAndPostsThemToTheTreeTagRegistry()
        {
            // The Appraiser application type makes aprMainMenu the menu that is driven.
            TestEnv.SignIn(2, 102, wfApplicationType.Appraiser);
            Ui.Run(() =>
            {
                Ui.When<aprMainMenu>(m => { Ui.Click(m, "uiOperations"); m.Close(); });
                Ui.When<aprTMHeadForm>(f =>
                {
                    Ui.Field<UITextBox>(f, "tb_year1").Text = "2024";
                    Ui.Field<UITextBox>(f, "tb_year2").Text = "2025";
                    // The four clicks are answered in order by the four catalog choosers queued
                    // below: cut type, quarter 7, section 3 and the first field row. The asserted
                    // field_id of 2 is that first row's id.
                    Ui.Click(f, "tb_CutType");
                    Ui.Click(f, "tb_Quarter");
                    Ui.Click(f, "tb_Section");
                    Ui.Click(f, "tb_Field");
                    Ui.Click(f, "btnOK");
                });
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "Суцільна рубка"));
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "7"));
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "3"));
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", 0));
                Ui.When<aprTMLineForm>(f =>
                {
                    var tag = Ui.Field<UITextBox>(f, "tb_number");
                    ScanInto("2000001", () => tag.Text == "2000001");
                    // The breed, height class and quality clicks are answered below: breed Сосна,
                    // then species СЗ (PNSY), then height class, then quality button 1.
                    Ui.Click(f, "tb_breed");
                    Ui.Field<UITextBox>(f, "tb_diameter").Text = "32";
                    Ui.Click(f, "tb_height_class");
                    Ui.Click(f, "tb_quality");
                    Ui.Click(f, "btnSave");
                    Ui.Click(f, "btnOK");
                });
                Ui.When<wfBreed_Choice>(b => TapRow(b, "uiListView", "Сосна"));
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "СЗ (PNSY)"));
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "II розряд висот"));
                Ui.When<aprQualityChoice>(q => Ui.Click(q, "btn1"));
                Ui.When<aprTMTableForm>(f => Ui.Click(f, "btnOK"));
                Steps.Post();
                Open(new aprMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<aprTreeMarking>().Single();
            Assert.True(doc.closed);
            Assert.Equal(2, doc.field_id);
            var reg = wfSqlManager.DataStore.Select<aprLabelRegistry>(2000001);
            // Breed 6, diameter 32 and height class 2 are the stored ids for the choices above.
            Assert.Equal(new object[] { 6, 32m, 2 }, new object[] { reg.breed_id, reg.diameter, reg.height_class_id });
        }
    

        [Fact]
        public void PlantingAccountingIsPostedFromThePlantingMenu()
        {
            TestEnv.SignIn(1, 101, wfApplicationType.Planting);
            // The subdivision is set directly to row 201 before any form opens.
            wfSystem.mySubDivision = wfSqlManager.DataStore.Select<pmSubdivision>(201);
            Ui.Run(() =>
            {
                Ui.When<pmMainMenu>(m => { Ui.Click(m, "uiOperations"); m.Close(); });
                Ui.When<pmOperationMenu>(f => Ui.Click(f, "btnAccounting"));
                Ui.When<pmHeadForm>(f =>
                {
                    // The quarter typed here is the 3 asserted on the document.
                    Ui.Field<UITextBox>(f, "tb_Quarter").Text = "3";
                    Ui.Field<UITextBox>(f, "tb_Field").Text = "2";
                    Ui.Click(f, "btnOK");
                });
                Ui.When<pmLineForm>(f =>
                {
                    var tag = Ui.Field<UITextBox>(f, "tb_Label");
                    ScanInto("3000001", () => tag.Text == "3000001");
                    Ui.Click(f, "tb_Breed");
                    Ui.Field<UITextBox>(f, "tb_Height").Text = "25";
                    Ui.Field<UITextBox>(f, "tb_Age").Text = "2";
                    Ui.Click(f, "btnSave");
                    Ui.Click(f, "btnOK");
                });
                Ui.When<wfCatalogChoice>(c => TapRow(c, "uiListView", "Сосна звичайна"));
                Ui.When<pmTableForm>(f => Ui.Click(f, "btnOK"));
                Open(new pmMainMenu());
            });
            var doc = wfSqlManager.DataStore.Select<pmTreeMarking>().Single();
            Assert.True(doc.closed);
            Assert.Equal(3, doc.quarter);
            var line = doc.nomenclature.Single();
            Assert.Equal(new object[] { 3000001, 1 }, new object[] { line.label_id, line.breed_id });
        }
    

        [Fact]
        public void TagStockListsTheDevicesRangesAndFindsAUsedTag()
        {
            // Registering 1100002 beforehand makes that tag show as used in the stock view.
            wfSqlManager.DataStore.Insert(new wfLabelRegistry { id = 1100002 });
            System.Data.DataView page = null;
            int row = -1;
            Ui.Run(() =>
            {
                Ui.When<wfMainMenu>(m => { Ui.Click(m, "uiJournal"); m.Close(); });
                Ui.When<wfJournalMenu>(j => { Ui.Click(j, "btnLabel"); j.Close(); });
                Ui.When<wfLabelAssignmentForm>(f =>
                {
                    // The search handler is private, so it is invoked by reflection with a null
                    // sender and an Enter key.
                    Ui.Click(f, "btnDown");
                    Ui.Field<UITextBox>(f, "tbSearch").Text = "1100002";
                    typeof(wfLabelAssignmentForm).GetMethod("tbSearch_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, new KeyEventArgs(Keys.Enter) });
                    var grid = Ui.Field<Resco.Controls.SmartGrid.SmartGrid>(f, "smartGrid1");
                    // page and row are captured inside the handler and checked after Ui.Run
                    // returns.
                    page = (System.Data.DataView)grid.DataSource;
                    row = grid.ActiveRowIndex;
                    f.Close();
                });
                Open(new wfMainMenu());
            });
            // One page holds 100 rows. The search lands on row 1, which is 1100002, just after
            // 1100001, which has an empty status.
            Assert.Equal(100, page.Count);
            Assert.Equal(1, row);
            Assert.Equal(new object[] { 1100001L, "" }, new[] { page[0]["number"], page[0]["status"] });
            Assert.Equal(new object[] { 1100002L, "використана" }, new[] { page[1]["number"], page[1]["status"] });
        }
    }
}
