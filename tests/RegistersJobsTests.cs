// The inventories, the daily journal and the registers, driven from the
// timber main menu on the seeded store with scanned labels.
using System;
using System.Linq;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using Resco.Controls.SmartGrid;
using Xunit;
using static AppForestry.Tests.Steps;

namespace AppForestry.Tests
{
    public class RegistersJobsTests : IDisposable
    {
        /// <summary>
        /// Backdated by one second so that anything stamped in the very instant the test began
        /// still falls after this mark when Dispose hands it to CleanSdCard.
        /// </summary>
        private readonly DateTime _start = DateTime.Now.AddSeconds(-1);

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts on a freshly seeded
        /// store with user 1 signed in on 101. The tests below rely on that seed, for example store
        /// 2, label 1000001 and the catalog people picked by name.
        /// </summary>
        public RegistersJobsTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>
        /// xUnit disposes every test instance after its test, even a failing one, so the card is
        /// cleaned after each test using the mark taken in _start.
        /// </summary>
        public void Dispose()
        {
            CleanSdCard(_start);
        }

        /// <summary>
        /// Both taps are queued through Ui.When. The caller must queue the register's later screens
        /// after this call and run the whole chain inside Menu.
        /// </summary>
        private static void Registers(string button)
        {
            Ui.When<wfMainMenu>(m => Ui.Click(m, "uiJournal"));
            Ui.When<wfJournalMenu>(f => Ui.Click(f, button));
        }

        /// <summary>A new inventory of that kind at the store of log 1000001, the label scanned into it as its one line, then the action on its list.</summary>
        private static void ScanIntoInventory(string kind, string label, Action<Form> then)
        {
            // The steps are queued in the order the screens appear: the inventory kind, then store
            // 2, then the scan once the empty inventory form is up, then the answer to the dialog
            // the scan raises.
            Operation("btnInvent");
            Ui.When<wfTypeInvent_Chioce>(f => Ui.Click(f, kind));
            Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 2));
            Ui.When<wfInventForm>(f => Scan.Send(label));
            Ui.Answer("Додати ОДНУ бирку");
            // Waits for an inventory form whose document already holds exactly one line, that is,
            // after the single-tag answer has added the label. Acting on the form's first
            // appearance would find an empty list.
            Ui.When(f => f is wfInventForm && Ui.Field<wfInvent>(f, "_theDoc").nomenclature.Length == 1, then);
        }

        private static void OpenTheScannedLog(string kind)
        {
            // The first grid row is the only line, log 1000001, so tapping it opens the label form
            // of the chosen inventory kind.
            ScanIntoInventory(kind, "1000001", f => TapFirstRow(f, "smartGrid"));
        }

        [Fact]
        public void TheBalanceCheckIsRefusedAndCreatesNothing()
        {
            Menu(() =>
            {
                Operation("btnInvent");
                Ui.When<wfTypeInvent_Chioce>(f => Ui.Click(f, "btnBalanceInvent"));
                // The balance inventory is refused with a message. Acknowledging it returns to the
                // operation choice, which is cancelled, so the flow leaves without saving any
                // document, as the assertion below checks.
                Ui.Answer("OK");
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnCancel"));
            });
            Assert.Empty(wfSqlManager.DataStore.Select<wfInvent>());
        }

        [Fact]
        public void ChangeTheQualityOfAScannedLog()
        {
            Menu(() =>
            {
                OpenTheScannedLog("btnQualityChange");
                // The diameter is set on the line object itself rather than typed, then confirmed.
                // The document and the registry are both expected to carry 36 after posting.
                Ui.When<wfInventLabelForm>(f => { Ui.Field<wfNomenclature>(f, "_docLine").diameter = 36; Ui.Click(f, "btnOK"); });
                Ui.When<wfInventForm>(f => Ui.Click(f, "btnOK"));
                // Each of the two taps opens a catalog choice, answered in the same order by the
                // next two queued picks. The first fills person_id and the second fills chief_id,
                // asserted below as 1 and 4.
                Ui.When<wfInventPeopleForm>(f => { Ui.Click(f, "uiTextBox1"); Ui.Click(f, "uiTextBox3"); Ui.Click(f, "btnOK"); });
                Ui.When<wfCatalogChoice>(c => AcceptJobsTests.TapRow(c, "uiListView", "Петренко Іван Іванович"));
                Ui.When<wfCatalogChoice>(c => AcceptJobsTests.TapRow(c, "uiListView", "Бондаренко Микола Степанович"));
                Post();
            });
            wfInvent doc = wfSqlManager.DataStore.Select<wfInvent>().Single();
            Assert.True(doc.closed);
            Assert.Equal(new[] { 1, 4 }, new[] { doc.person_id, doc.chief_id });
            Assert.Equal(wfTypeInvent.QualityChange, doc.type);
            var line = doc.nomenclature.Single();
            Assert.True(line.changed);
            Assert.Equal(36, line.diameter);
            // The label's registry entries are ordered by reg_datetime, newest first. The newest
            // entry must hold 36, which shows that posting writes a fresh registry entry with the
            // changed diameter.
            var last = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000001L).labels.OrderByDescending(l => l.reg_datetime).First();
            Assert.Equal(36, last.diameter);
        }

        [Fact]
        public void ReplaceTheTagOfAScannedLog()
        {
            Menu(() =>
            {
                OpenTheScannedLog("btnLabelExchange");
                // The new tag's scan reaches the tag form alone: the list under it asks nothing.
                Ui.When<wfInventLabelForm>(f =>
                {
                    var scan = Ui.Field<Resco.UIElements.UITextBox>(f, "tb_Scan");
                    // ScanInto sends the new number and waits until the tag form's own scan box
                    // shows it. Only then is OK tapped, so the line is confirmed with the new tag
                    // and not the old one.
                    AcceptJobsTests.ScanInto("1100050", () => scan.Text == "1100050");
                    Ui.Click(f, "btnOK");
                });
                Ui.When<wfInventForm>(f => Ui.Click(f, "btnOK"));
                // The label exchange posts without picking any people, so the people form is
                // confirmed as it stands.
                Ui.When<wfInventPeopleForm>(f => Ui.Click(f, "btnOK"));
                Post();
                // A scan into the next document reaches its form alone, not the posted one's closed form.
                ScanIntoInventory("btnQualityChange", "1000002", f => Ui.Click(f, "btnCancel"));
            });
            // The type filter keeps the check on the exchange document, whatever the second,
            // cancelled inventory leaves in the store.
            wfInvent doc = wfSqlManager.DataStore.Select<wfInvent>().Single(d => d.type == wfTypeInvent.LabelExchange);
            Assert.True(doc.closed);
            // Each line is projected to the pair {number, old_label}. Single demands exactly one
            // line, here {1100050, 1000001}: the new tag replaces the number and the old one is
            // kept beside it.
            Assert.Equal(new[] { 1100050L, 1000001L }, doc.nomenclature.Select(n => new[] { n.number, n.old_label }).Single());
            var old = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000001L).labels.OrderByDescending(l => l.reg_datetime).First();
            Assert.Equal(wfProductionStatus.NumberChange, old.status);
            // The new label's registry entry points back to the old label through parent_id, while
            // the old label's newest entry is marked NumberChange.
            Assert.Equal(1000001L, wfSqlManager.DataStore.Select<wfLabelRegistry>(1100050L).parent_id);
        }

        [Fact]
        public void PostTheDailyJournalOfTheCuttingArea()
        {
            // A cutting-area acceptance of label 1100001, saved with true, supplies the single
            // certificate that the journal is expected to gather.
            DataTests.NewCuttingArea(1100001).Save(true);
            Menu(() =>
            {
                Registers("btnJournal");
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnAccept"));
                Ui.When<wfTypeAccept_Choice>(f => Ui.Click(f, "btnCuttingArea"));
                // The predicate accepts any row, so the first journal in the list is selected and
                // its print button tapped.
                Ui.When<wfListJournal>(f => Row(f, j => true, "btnPrint", "smartGrid1"));
                // The copies prompt is answered with zero copies. The journal is still expected to
                // end up closed, as asserted below.
                Copies(0);
                Ui.When<wfListJournal>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfJournalMenu>(f => Ui.Click(f, "btnCancel"));
            });
            var journal = wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>().Single();
            Assert.True(journal.closed);
            // Journal, content, certificate and line are each required to be single, so exactly
            // one certificate with exactly one line, 1100001, must have been gathered.
            Assert.Equal(1100001, journal.content.Single().wood_acceptance_certificate.nomenclature.Single().number);
        }

        [Fact]
        public void TheWaybillRegisterPrintsAPostedWaybillAndShowsTheMoveItWasIssuedFor()
        {
            wfMove move = PrintTests.Move();
            string outDir = PrintTests.OutDir;
            System.IO.Directory.CreateDirectory(outDir);
            // The existing text files are noted first so that the Except below reads only the
            // printouts this test adds.
            var before = System.IO.Directory.GetFiles(outDir, "*.txt");
            string shown = null;
            Menu(() =>
            {
                Registers("btnTTN");
                // Rows are matched by waybill number, because the register may list other waybills
                // as well.
                Ui.When<wfDocList>(f => Row(f, d => d is wfTTN && ((wfTTN)d).docnum == move.ttn.docnum, "btnPrint", "smartGrid1"));
                Copies(1);
                Ui.When<wfDocList>(f => Row(f, d => d is wfTTN && ((wfTTN)d).docnum == move.ttn.docnum, "btnShow", "smartGrid1"));
                // The count label of the move's content is captured and expected to read "3", then
                // the form is closed so the queued register steps can go on.
                Ui.When<wfShowNomenclature>(f => { shown = Ui.Field<Resco.UIElements.UILabel>(f, "l_Count").Text; f.Close(); });
                Ui.When<wfDocList>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfJournalMenu>(f => Ui.Click(f, "btnCancel"));
            });
            Assert.Equal("3", shown);
            string text = string.Join("\n", System.IO.Directory.GetFiles(outDir, "*.txt").Except(before).Select(System.IO.File.ReadAllText));
            Assert.Contains("ТОВАРНО-ТРАНСПОРТНА НАКЛАДНА (ЛІС)", text);
            // Only the document number from its fourth character onward is looked for in the
            // printed text.
            Assert.Contains(move.ttn.docnum.Substring(3), text);
        }

        [Fact]
        public void TheAppraisersRegisterShowsAPostedTreeMarkingReadOnly()
        {
            var doc = PrintTests.TreeMarking();
            // Both values start opposite to what is expected, so a queued step that never runs
            // makes the assertions fail.
            int rows = -1;
            bool editable = true;
            Ui.Run(() =>
            {
                Ui.When<DalvaTix.AppForestry.Appraiser.aprMainMenu>(m => Ui.Click(m, "uiJournal"));
                // The register choice is answered by its caption, which leads to the list where
                // the tree marking is found by id and shown.
                Ui.Answer("СПЕЦИФІКАЦЇЇ");
                Ui.When<wfDocList>(f => Row(f, d => ((wfOperation)d).id == doc.id, "btnShow", "smartGrid1"));
                Ui.When<DalvaTix.AppForestry.Appraiser.aprTMTableForm>(f =>
                {
                    var grid = Ui.Field<SmartGrid>(f, "smartGrid1");
                    // The grid interleaves header rows with data rows, so only non-header rows are
                    // counted. The tree marking is expected to show two.
                    rows = Enumerable.Range(0, grid.Rows.Count).Count(i => !grid.Rows[i].IsHeader);
                    editable = Ui.Field<DalvaTix.AppForestry.wfResco.wfUIButton>(f, "btnAdd").Enabled;
                    f.Close();
                });
                Ui.When<wfDocList>(f => Ui.Click(f, "btnCancel"));
                Ui.When<DalvaTix.AppForestry.Appraiser.aprMainMenu>(m => m.Close());
                // The queued steps above run only once this dialog's loop starts. Closing the menu
                // from the last queued step ends ShowDialog and with it Ui.Run.
                using (var menu = new DalvaTix.AppForestry.Appraiser.aprMainMenu()) menu.ShowDialog();
            });
            Assert.Equal(2, rows);
            Assert.False(editable);
        }

        [Fact]
        public void TheDocumentRegisterFindsTheDocumentsOfADateTypedOnTheKeypad()
        {
            wfAccept today = DataTests.NewCuttingArea(1100001);
            today.Save(true);
            wfAccept yesterday = DataTests.NewCuttingArea(1100002);
            yesterday.Save(true);
            // The date is moved after the first save, so the second save changes only docdate.
            // This leaves two saved documents, one dated today and one dated yesterday.
            yesterday.docdate = DateTime.Today.AddDays(-1);
            yesterday.Save();
            object[] found = null;
            Menu(() =>
            {
                Registers("btnDoc");
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnAccept"));
                Ui.When<wfTypeAccept_Choice>(f => Ui.Click(f, "btnCuttingArea"));
                Ui.When<wfWoodTicket_Choice2>(f => { Pick(f, "uiListView1", t => ((wfWoodTicketField)t).field_id == 1); Ui.Click(f, "btnNext"); });
                Ui.When<wfDocList>(f =>
                {
                    var host = Ui.Field<Control>(f, "uiElementPanelControl2");
                    // The search box gets the panel's focus first, because the key events below
                    // are delivered to the focused element.
                    Call(host, "SetFocusedElement", Ui.Field<Resco.UIElements.UITextBox>(f, "tbSearch"));
                    // The invariant culture with a fixed dd.MM.yyyy pattern gives only digits and
                    // dots, which the key mapping below can handle.
                    foreach (char c in DateTime.Today.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture))
                    {
                        // Each character gets a KeyDown and then a KeyPress, as a keypad produces
                        // them. Because Keys.D0 to D9 are consecutive, '7' maps to Keys.D0 + 7 =
                        // Keys.D7, and a dot maps to OemPeriod.
                        Call(host, "OnKeyDown", new KeyEventArgs(c == '.' ? Keys.OemPeriod : Keys.D0 + (c - '0')));
                        Call(host, "OnKeyPress", new KeyPressEventArgs(c));
                    }
                    Call(host, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    // After Enter the grid's data source holds the filtered documents. It is
                    // copied to an array before the list is cancelled, so only today's document
                    // should be found.
                    found = ((System.Collections.IEnumerable)Ui.Field<SmartGrid>(f, "smartGrid1").DataSource).Cast<object>().ToArray();
                    Ui.Click(f, "btnCancel");
                });
                Ui.When<wfWoodTicket_Choice2>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfJournalMenu>(f => Ui.Click(f, "btnCancel"));
            });
            Assert.Equal(today.id, ((wfOperation)found.Single()).id);
        }

        [Fact]
        public void DeleteAnUnpostedDocumentAndResendAPostedOne()
        {
            wfAccept open = DataTests.NewCuttingArea(1100001);
            wfAccept posted = DataTests.NewCuttingArea(1100002);
            posted.Save(true);
            // The update log is emptied after the saves, so the two entries asserted at the end
            // can only come from the resend done from the context menu.
            wfSqlManager.DataStore.Delete(typeof(wfUpdateLog));
            object[] listed = null;
            Menu(() =>
            {
                Registers("btnDoc");
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnNonClosed"));
                // In the list of unclosed documents, the tap on btnPrint for the open document
                // leads to the confirmation answered next. After it the document is expected to be
                // gone from the store.
                Ui.When<wfDocList>(f => Row(f, d => ((wfOperation)d).id == open.id, "btnPrint", "smartGrid1"));
                Ui.Answer("Так");
                // Enter in the empty search box lists every document again, the deleted one no more.
                Ui.When<wfDocList>(f =>
                {
                    var host = Ui.Field<Control>(f, "uiElementPanelControl2");
                    Call(host, "SetFocusedElement", Ui.Field<Resco.UIElements.UITextBox>(f, "tbSearch"));
                    // Enter in the empty search box relists the documents, and the copy taken next
                    // must no longer hold the deleted one.
                    Call(host, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    listed = ((System.Collections.IEnumerable)Ui.Field<SmartGrid>(f, "smartGrid1").DataSource).Cast<object>().ToArray();
                    Ui.Click(f, "btnCancel");
                });
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnAccept"));
                Ui.When<wfTypeAccept_Choice>(f => Ui.Click(f, "btnCuttingArea"));
                Ui.When<wfWoodTicket_Choice2>(f => { Pick(f, "uiListView1", t => ((wfWoodTicketField)t).field_id == 1); Ui.Click(f, "btnNext"); });
                Ui.When<wfDocList>(f =>
                {
                    // With no button named, Row only selects the posted document's row, so the
                    // context menu below acts on that row.
                    Row(f, d => ((wfOperation)d).id == posted.id, null, "smartGrid1");
                    var menu = Ui.Field<ContextMenu>(f, "contextMenu1");
                    // The popup event is raised directly, as an actual opening of the menu would
                    // raise it, before the send item is found by its caption and clicked.
                    Call(menu, "OnPopup", EventArgs.Empty);
                    menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Вiдправити в 1С").PerformClick();
                    Ui.Click(f, "btnCancel");
                });
                Ui.When<wfWoodTicket_Choice2>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfOperation_Choice>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfJournalMenu>(f => Ui.Click(f, "btnCancel"));
            });
            Assert.Null(wfSqlManager.DataStore.Select<wfAccept>(open.id));
            Assert.DoesNotContain(listed, d => ((wfOperation)d).id == open.id);
            var queue = wfSqlManager.DataStore.Select<wfUpdateLog>();
            Assert.Contains(queue, u => u.class_name == "wfAccept" && u.int_id == posted.id);
            // The resend queues the label's registry entry, keyed by label number 1100002,
            // together with the document itself.
            Assert.Contains(queue, u => u.class_name == "wfLabelRegistry" && u.int_id == 1100002);
        }
    }
}
