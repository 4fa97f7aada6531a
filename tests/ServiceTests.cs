// The service screen (СЕРВІС) and the administration screen: settings kept across a restart of the
// option store, the DB check, the SQL console, the card backup, the error log and the power-off.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Service;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using Resco.UIElements;
using Xunit;

namespace AppForestry.Tests
{
    /// <summary>
    /// Every test starts on a freshly seeded store with user 1 signed in on 101. The administration
    /// tests sign in again as user -1.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// A test creates this card folder if it is missing and deletes it at the end only if it
        /// created it and the folder is left empty.
        /// </summary>
        private const string Card = "/Storage Card";

        public ServiceTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>Opens the service screen, taps the button and hands the screen it opens to the action.</summary>
        private static void Service<T>(string button, Action<T> act) where T : Form
        {
            Ui.Run(() =>
            {
                // The service screen taps the button and closes itself. The screen that the button
                // opens is handled by the next queued step, and ShowDialog starts the loop that
                // runs them all.
                Ui.When<wfService>(s => { Ui.Click(s, button); s.Close(); });
                Ui.When<T>(act);
                using (var s = new wfService()) s.ShowDialog();
            });
        }

        /// <summary>Taps the element at the point as a finger does.</summary>
        private static void Tap(UIElement el, Point p)
        {
            // ClickAt is non-public, so it is invoked by reflection with the tap point as its one
            // argument.
            typeof(UIElement).GetMethod("ClickAt", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(el, new object[] { p });
        }

        private static void Tap(object form, string box)
        {
            // Point.Empty taps the element at its origin, which is enough for text boxes and check
            // boxes.
            Tap(Ui.Field<UIElement>(form, box), Point.Empty);
        }

        /// <summary>Taps an option row of a list of options.</summary>
        private static void Tap(object form, string view, string item)
        {
            var v = Ui.Field<UIOptionView>(form, view);
            var opt = Ui.Field<OptionLabel>(form, item);
            // The view's private _rows pairs each option with its rectangle. The option's row is
            // tapped at its centre; for example, a row at (0, 40) that is 200 wide and 30 high is
            // tapped at (100, 55).
            var rows = (IEnumerable)typeof(UIOptionView).GetField("_rows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(v);
            var r = rows.Cast<System.Collections.Generic.KeyValuePair<object, Rectangle>>().First(kv => kv.Key == opt).Value;
            Tap(v, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        }

        private static string[] History()
        {
            // Each history entry is joined into one space-separated string and the strings are
            // sorted. This lets two readings be compared with Equal whatever order the store
            // returns them in.
            return wfSqlManager.DataStore.Select<wfLabelHistory>().Select(h => string.Join(" ", h.doctype, h.docnum, h.parent_id, h.store_id, h.status)).OrderBy(h => h).ToArray();
        }

        /// <summary>Ends the option store as the program's exit does and opens it again from its files.</summary>
        private static void RestartOptionStore()
        {
            // The registry's KeyHandler type is internal, so its static tables are reached by
            // reflection.
            Type kh = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
            const BindingFlags st = BindingFlags.Static | BindingFlags.NonPublic;
            lock (kh)
            {
                var dirs = (Hashtable)kh.GetField("dir_to_handler", st).GetValue(null);
                // Every cached handler is flushed so its values are written to the files. Both
                // tables are then emptied, so the next key opened reads those files again instead
                // of the cached handlers.
                foreach (object h in dirs.Values) kh.GetMethod("Flush", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(h, null);
                dirs.Clear();
                ((Hashtable)kh.GetField("key_to_handler", st).GetValue(null)).Clear();
            }
        }

        /// <summary>Leaves the options at their defaults for the tests that follow.</summary>
        private static void Forget(string section, params string[] keys)
        {
            // A missing section is skipped, and DeleteValue with false does not throw for a
            // missing value, so Forget can run whatever the test left behind.
            using (var k = Registry.CurrentUser.OpenSubKey(@"Software\DalvaTix\AppForestry\" + section, true))
                if (k != null) foreach (var key in keys) k.DeleteValue(key, false);
        }

        [Fact]
        public void PowerOptionsAreKeptAndTheBrightnessIsHonoured()
        {
            wfApplicationParameter.SetValue(wfApplicationParameter.AddtionalOptionsEnum.AddtionalOptions, true);
            try
            {
                Service<wfPowerOptions>("btnPower", f =>
                {
                    // Both taps flip their options. After the restart the GPS box reads unchecked
                    // while the stored SavePower GPS option reads true, and the maximum brightness
                    // box reads checked.
                    Tap(f, "uiOptionView", "optionGps");
                    Tap(f, "uiOptionView", "optionBrightnessMax");
                    Ui.Click(f, "btnExit");
                });
                // Both the option store and the data store are reopened from their files, so the
                // values read next come from disk, not from memory.
                RestartOptionStore();
                wfSqlManager.InitDataStore();
                bool gps = true, max = false;
                Service<wfPowerOptions>("btnPower", f =>
                {
                    gps = Ui.Field<OptionCheckBox>(f, "optionGps").Checked;
                    max = Ui.Field<OptionCheckBox>(f, "optionBrightnessMax").Checked;
                    f.Close();
                });
                Assert.False(gps);
                Assert.True(max);
                Assert.True(wfSystem.ReadOption<bool>("SavePower", "GPS", false));
                wfDeviceManager.SetMaxBrightness();
                // Setting maximum brightness writes 11 to the backlight value in the registry.
                // RestoreBrightness then puts it back for the tests that follow.
                Assert.Equal(11, Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BrightNess", 0));
                wfDeviceManager.RestoreBrightness();
            }
            finally { Forget("SavePower", "GPS"); }
        }
        [Fact]
        public void KeyboardTypeIsKeptAndItsLibraryCopiedBesideTheProgram()
        {
            string dll = Path.Combine(wfSystem.LocalPath, "Resco.KeyboardPro.Native.dll");
            try
            {
                Service<wfKeyboardOptions>("uiKeyboard", f => { Tap(f, "uiOptionView", "optionPocketPC"); Ui.Click(f, "btnExit"); });
                RestartOptionStore();
                bool pocket = false, ce = true;
                Service<wfKeyboardOptions>("uiKeyboard", f =>
                {
                    pocket = Ui.Field<OptionRadioBox>(f, "optionPocketPC").Checked;
                    ce = Ui.Field<OptionRadioBox>(f, "optionWindowsCE").Checked;
                    f.Close();
                });
                Assert.True(pocket);
                Assert.False(ce);
                // The error log is cleared first so the emptiness check below sees only messages
                // written by Init.
                wfErrLog.Clear();
                // Init is expected to copy the keyboard library beside the program for the Pocket
                // PC type kept above, without writing any error.
                wfKeyboardOptions.Init();
                Assert.True(File.Exists(dll));
                Assert.Empty(new wfErrLog().messages);
            }
            finally
            {
                Forget("Keyboard", "Type");
                File.Delete(dll);
                File.Delete(dll + ".del");
            }
        }

        /// <summary>Waits, answering the screen, until the condition holds.</summary>
        private static bool WaitFor(Func<bool> condition)
        {
            // Pumps messages until the condition holds or ten seconds pass, then checks once more,
            // so a condition met at the last moment still counts.
            for (DateTime end = DateTime.Now.AddSeconds(10); !condition() && DateTime.Now < end; ) Application.DoEvents();
            return condition();
        }

        /// <summary>Types the keys one by one on the form in front, as its keyboard does.</summary>
        private static void Type(Form form, string keys)
        {
            // SendKeys goes to the active window, so typing waits until the form is in front. The
            // 300 ms pause between keys is filled with message pumping, so each key is handled
            // before the next is sent.
            Assert.True(WaitFor(() => Ui.Active(form)));
            foreach (char c in keys)
            {
                SendKeys.SendWait(c.ToString());
                DateTime next = DateTime.Now.AddMilliseconds(300);
                WaitFor(() => DateTime.Now > next);
            }
        }

        [Fact]
        public void TheDailyCodeTypedOnTheServiceScreenShowsTheAdditionalOptionsThatKeepTheirSwitches()
        {
            bool afterWrongDigit = true, shown = false, hidden = false;
            Ui.Run(() =>
            {
                Ui.When<wfService>(s =>
                {
                    string code = Ui.Field<string>(s, "_secretCode");
                    var button = Ui.Field<UIElement>(s, "uiAdditionalOptions");
                    // The code is typed with a wrong digit inserted after its first two
                    // characters: the third character plus one, with 9 wrapping to 0, followed by
                    // the rest from the third character on. For a code "1234" that gives "12" +
                    // "4" + "34" = "12434", after which the button must still be hidden.
                    Type(s, code.Substring(0, 2) + (code[2] == '9' ? '0' : (char)(code[2] + 1)) + code.Substring(2));
                    afterWrongDigit = button.Visible;
                    Type(s, code);
                    // The exact code shows the options button, and typing it a second time hides
                    // it again. Both are waited for, because the screen may take a moment to
                    // react.
                    shown = WaitFor(() => button.Visible);
                    Ui.Click(s, "uiAdditionalOptions");
                    Type(s, code);
                    hidden = WaitFor(() => !button.Visible);
                    s.Close();
                });
                Ui.When<AddtionalOptionsForm>(f =>
                {
                    // Only these two options are tapped. After the data store is reopened they
                    // read true, while the flag for the options screen itself and TtnAutoDlc read
                    // false.
                    Tap(f, "uiOptionView", "optionTtnRailDlc");
                    Tap(f, "uiOptionView", "optionInventChangeProduction");
                    Ui.Click(f, "btnExit");
                });
                using (var s = new wfService()) s.ShowDialog();
            });
            Assert.False(afterWrongDigit);
            Assert.True(shown);
            Assert.True(hidden);
            wfSqlManager.InitDataStore();
            Assert.False(wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.AddtionalOptions));
            Assert.False(wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.TtnAutoDlc));
            Assert.True(wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.TtnRailDlc));
            Assert.True(wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.InventChangeProduction));
        }

        [Fact]
        public void PrinterSettingsScannedAndChosenAreKeptAndTheTestPagePrints()
        {
            string outDir = PrintTests.OutDir;
            var before = Directory.Exists(outDir) ? Directory.GetFiles(outDir, "*.png") : new string[0];
            // The current printer address is kept so the finally block can restore it, since the
            // scan below overwrites it.
            byte[] address = wfPrinterManager.GetPrinterAddress();
            try
            {
                Service<wfPrinterOptions>("uiPrinter", f =>
                {
                    var tb = Ui.Field<UITextBox>(f, "e_PrinterAddress");
                    Scan.Send("00:12:F3:0A:BC:44");
                    // The scan arrives asynchronously, so messages are pumped for up to ten
                    // seconds until the address box shows the scanned value.
                    for (DateTime end = DateTime.Now.AddSeconds(10); tb.Text != "00:12:F3:0A:BC:44" && DateTime.Now < end; ) Application.DoEvents();
                    Ui.Field<UIComboBox>(f, "uiDriverList").SelectedIndex = 1;
                    Tap(f, "cbDrawFSC");
                    Tap(f, "cbPrint2Dcode");
                    // The ask option shows once 2D printing is on.
                    Assert.True(Ui.Field<UICheckBox>(f, "cbAskPrint2Dcode").Visible);
                    Tap(f, "cbAskPrint2Dcode");
                    // The test page is expected to add a new image to the print output folder,
                    // checked against the files noted before the test.
                    Ui.Click(f, "btTestPrinter");
                    Ui.Click(f, "uiBack");
                });
                RestartOptionStore();
                string shown = null;
                int model = -1;
                bool[] boxes = null;
                Service<wfPrinterOptions>("uiPrinter", f =>
                {
                    shown = Ui.Field<UITextBox>(f, "e_PrinterAddress").Text;
                    model = Ui.Field<UIComboBox>(f, "uiDriverList").SelectedIndex;
                    boxes = new[] { "cbDrawFSC", "cbDrawPEFC", "cbPrint2Dcode", "cbAskPrint2Dcode" }.Select(n => Ui.Field<UICheckBox>(f, n).Checked).ToArray();
                    Ui.Click(f, "uiBack");
                });
                Assert.Equal("00:12:F3:0A:BC:44", shown);
                Assert.Equal(1, model);
                // The boxes are read in the order FSC, PEFC, 2D code, ask. FSC was tapped and
                // reads off, PEFC was left untouched and reads on, and both 2D options were tapped
                // and read on.
                Assert.Equal(new[] { false, true, true, true }, boxes);
                Assert.NotEmpty(Directory.GetFiles(outDir, "*.png").Except(before));
            }
            finally
            {
                Forget("wfPrinterManager", "printerModel", "print2Dcode", "askPrint2Dcode", "DrawFSC", "DrawPEFC");
                wfPrinterManager.SetPrinterAddress(address);
            }
        }
        [Fact]
        public void CheckDbRebuildsTheDeletedLabelHistoryFromPostedDocuments()
        {
            // The receipt is saved inside Ui.Run, so any dialog shown while it is saved gets the
            // message loop it needs.
            Ui.Run(() => Steps.OtherReceipt(1100401).Save(true));
            var posted = History();
            // The label is padded with spaces so it matches a whole field of the joined history
            // string, not part of a longer number.
            Assert.Contains(posted, h => h.StartsWith("wfAccept") && h.Contains(" 1100401 "));
            wfSqlManager.DataStore.Delete<wfLabelHistory>();
            Ui.Run(() =>
            {
                Ui.When<wfService>(s => { Ui.Click(s, "uiCheckDB"); s.Close(); });
                using (var s = new wfService()) s.ShowDialog();
            });
            // After every history entry is deleted, the DB check must rebuild the same sorted set
            // that the save produced.
            Assert.Equal(posted, History());
        }

        [Fact]
        public void AdminCancelsPendingSendingAndTheErrorLogStartsAnew()
        {
            // Sign-in as user -1 leads to the administration screen, and the receipt saved
            // afterwards leaves entries in the update log to be cleared.
            TestEnv.SignIn(-1, 101);
            Ui.Run(() => Steps.OtherReceipt(1100402).Save(true));
            Assert.NotEmpty(wfSqlManager.DataStore.Select<wfUpdateLog>());
            wfErrLog.Write("before");
            bool card = Directory.Exists(Card);
            Directory.CreateDirectory(Card);
            string xml = Path.Combine(Card, "Backup19990101-000000.xml");
            // An empty backup file on the card is expected to be removed by the same clearing
            // action, as asserted below.
            File.WriteAllText(xml, "");
            try
            {
                Service<wfAdminForm>("btnAdmin", f => { Ui.Click(f, "btnClearUpdateLog"); Ui.Click(f, "btnClose"); });
                Assert.Empty(wfSqlManager.DataStore.Select<wfUpdateLog>());
                Assert.False(File.Exists(xml));
                var log = File.ReadAllLines(Path.Combine(wfSystem.LocalPath, "errlog.txt"));
                // The log must hold exactly one line, so the earlier "before" line is gone. That
                // line's third '|' field, up to its first ';', must be the cancellation message.
                Assert.Equal("Отмена регистрации изменений", log.Single().Split('|')[2].Split(';')[0]);
            }
            finally
            {
                File.Delete(xml);
                if (!card && !Directory.EnumerateFileSystemEntries(Card).Any()) Directory.Delete(Card);
            }
        }

        [Fact]
        public void AdminSqlConsoleRunsTheStatementAsGiven()
        {
            TestEnv.SignIn(-1, 101);
            string result = null;
            Service<wfAdminForm>("btnAdmin", f =>
            {
                // The console form's step is queued before btnSQL is clicked, so it is waiting
                // when the click opens the console. The statement runs as typed, and the result
                // label must read OK.
                Ui.When<wfSqlForm>(q =>
                {
                    Ui.Field<UITextBox>(q, "tbCommand").Text = "UPDATE wf_Store SET name = 'Склад 3' WHERE id = 3";
                    Ui.Click(q, "btnRun");
                    result = Ui.Field<UILabel>(q, "l_Result").Text;
                    Ui.Click(q, "btnClose");
                });
                Ui.Click(f, "btnSQL");
                Ui.Click(f, "btnClose");
            });
            Assert.Equal("OK", result);
            Assert.Equal("Склад 3", wfSqlManager.DataStore.Select<wfStore>(3).name);
        }

        [Fact]
        public void AdminDeletesTheDatabaseFileAndTheProgramEnds()
        {
            Ui.Run(() =>
            {
                SignInToService();
                Ui.When<wfService>(s => Ui.Click(s, "btnAdmin"));
                // Both answers are queued before the click, for the confirmation and for the
                // notice that follows the deletion.
                Ui.When<wfAdminForm>(f => { Ui.Answer("Так"); Ui.Answer("OK"); Ui.Click(f, "btnDropDatabase"); });
                // The program's main loop, as wfProgram.Main runs it: the exit from the dialogs above it ends it.
                Application.Run(new LoginForm());
            });
            // The loop ended when the program exited, and the database file must be gone.
            Assert.False(File.Exists(TestEnv.DbFile));
        }

        [Fact]
        public void AnExpiredSessionEndsTheProgramFromAnOpenForm()
        {
            Ui.Run(() =>
            {
                SignInToService();
                // A device that slept for an hour: the session's timer last ran that long ago.
                Ui.When<wfService>(s => typeof(SessionManager).GetField("Pings", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(SessionManager.GetInstance(), new Queue<DateTime>(Enumerable.Repeat(DateTime.Now.AddHours(-1), 10))));
                Application.Run(new LoginForm());
            });
            // So the program's end asks nothing of powering off.
            Assert.True(SessionManager.GetInstance().IsExitFromSession());
        }

        /// <summary>Queues the service user's sign-in on the login form and the service screen from the main menu.</summary>
        private static void SignInToService()
        {
            Ui.When<LoginForm>(f =>
            {
                // The user is set through the box's DataContext rather than typed, with the
                // service user -1 from the store.
                Ui.Field<UITextBox>(f, "e_User").DataContext = wfSqlManager.DataStore.Select<wfUser>(-1);
                Ui.Field<UITextBox>(f, "e_password").Text = "1";
                Ui.Click(f, "uiButton_Login");
            });
            Ui.When<wfMainMenu>(m => Ui.Click(m, "uiService"));
        }

        [Fact]
        public void PostingBacksUpToTheCardAndANewStoreIsRestoredFromIt()
        {
            bool card = Directory.Exists(Card);
            Directory.CreateDirectory(Card);
            var before = Directory.GetFiles(Card);
            string[] made = new string[0];
            try
            {
                var doc = Steps.OtherReceipt(1100403);
                Ui.Run(() =>
                {
                    // The final form posts the document, and the prompt that follows is answered
                    // Cancel.
                    Ui.When<wfDocumentFinalForm>(f => Ui.Click(f, "btnPost"));
                    Ui.Answer("Cancel");
                    using (var f = new wfDocumentFinalForm(doc)) f.ShowDialog();
                });
                made = Directory.GetFiles(Card).Except(before).ToArray();
                // Posting must add exactly one database copy and one XML file to the card. The
                // extensions are sorted so the check does not depend on listing order.
                Assert.Equal(new[] { ".sdf", ".xml" }, made.Select(Path.GetExtension).OrderBy(e => e));
                // The store is disposed and unset before the database file is deleted.
                // InitDataStore then finds no database, and the yes answer makes it restore from
                // the card.
                wfSqlManager.DataStore.Dispose();
                wfSqlManager.DataStore = null;
                File.Delete(TestEnv.DbFile);
                Ui.Run(() =>
                {
                    Ui.Answer("Так");
                    wfSqlManager.InitDataStore();
                });
                Assert.NotNull(wfSystem.myPDA);
                // The restored store must know the device and hold the receipt as closed.
                Assert.True(wfSqlManager.DataStore.Select<wfAccept>(doc.id).closed);
            }
            finally
            {
                foreach (var f in made) File.Delete(f);
                if (!card && !Directory.EnumerateFileSystemEntries(Card).Any()) Directory.Delete(Card);
            }
        }

        [Fact]
        public void ExitAsksToPowerOffAndTheDeviceRecordsIt()
        {
            string log = Path.GetTempFileName();
            // The standard error descriptor, 2, is duplicated to keep a copy, and the temporary
            // file is opened to receive it.
            int saved = dup(2), fd = open(log, 1, 0);
            try
            {
                // Descriptor 2 now writes into the temporary file, so the device layer's report of
                // the power-off call lands there. The finally block points descriptor 2 back at
                // the saved copy and closes both extra descriptors.
                dup2(fd, 2);
                Ui.Run(() =>
                {
                    Ui.Answer("Yes");
                    // AskPowerOff is private and static, so it is found by name and invoked. The
                    // queued Yes answers its question.
                    typeof(wfSystem).Assembly.GetType("DalvaTix.AppForestry.wfProgram").GetMethod("AskPowerOff", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                });
            }
            finally
            {
                dup2(saved, 2);
                close(fd);
                close(saved);
            }
            Assert.Contains("SetSystemPowerState(null, 0x20000, 0x1000) recorded, not executed", File.ReadAllText(log));
            File.Delete(log);
        }

        /// <summary>
        /// These are the C library's descriptor calls, imported so the test can redirect the
        /// process's standard error.
        /// </summary>
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int open(string path, int flags, int mode);
        [DllImport("libc")] private static extern int close(int fd);
    }
}
