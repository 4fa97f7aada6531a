// The exchange jobs against the stand-in exchange server: its data, the first load, the exchange,
// labels on demand, the Inspector's check, the database upload and the background uploader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Inspector;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using Xunit;

namespace AppForestry.Tests
{
    /// <summary>
    /// The class has no constructor, so each fact calls TestEnv.FreshStore itself; all facts talk
    /// to the same exchange server, whose state lives under ServerState.
    /// </summary>
    public class ExchangeTests
    {
        /// <summary>
        /// The xsi namespace, used to read the xsi:type attribute that names each object's class in
        /// the exchange XML.
        /// </summary>
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private static string DataFile { get { return Path.Combine(TestEnv.Repo, "stubs/ExchangeServer/data.xml"); } }
        /// <summary>
        /// The server keeps its files in a temporary folder named by its port; the upload, queue
        /// and log checks read from there.
        /// </summary>
        private static string ServerState { get { return Path.Combine(Path.GetTempPath(), "appforestry-ws-" + Server.Port); } }

        /// <summary>A posted "other receipts" acceptance of one log, as the acceptance wizard and its posting leave it.</summary>
        private static wfAccept PostAcceptance(long label)
        {
            TestEnv.SignIn(1, 101);
            // Steps.OtherReceipt runs the acceptance wizard for the one label; Save(true) then
            // posts it so it is queued for upload.
            wfAccept doc = Steps.OtherReceipt(label);
            doc.Save(true);
            return doc;
        }

        /// <summary>Answers the next message box only when it says this.</summary>
        private static void Expect(string text)
        {
            // The match is on exact label text, so a box with any other wording is left for
            // another handler.
            Ui.When(f => f.Controls.OfType<System.Windows.Forms.Label>().Any(l => l.Text == text), f => Ui.Buttons(f).First().PerformClick());
        }

        /// <summary>The exchange form's button, its report and the way back once the exchange has ended.</summary>
        internal static void Exchange()
        {
            // The handlers are registered in the order the forms should appear: start the
            // exchange, accept the success box, then leave the form.
            Ui.When<ExchangeData>(f => Ui.Click(f, "uiDoExchange"));
            Expect("Операцію обміну виконано успішно.");
            Ui.When<ExchangeData>(f =>
            {
                // Waits up to 30 s for the exchange to finish before pressing back, so the form is
                // not left while work is still running.
                Wait(() => !ExchangeData.IsProcessing, 30);
                Ui.Click(f, "uiBack");
            });
        }

        /// <summary>Lets the UI run until done holds, for at most the given seconds.</summary>
        private static void Wait(Func<bool> done, int seconds)
        {
            // Pumps the message loop every 50 ms so other handlers and timers can run; it returns
            // when done holds or time runs out and never fails by itself, leaving that to the
            // caller's asserts.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(50))
                System.Windows.Forms.Application.DoEvents();
        }

        private static XElement[] Uploaded()
        {
            // Gathers the object elements of every uploaded XML file in the device's uploads
            // folder; Directory.GetFiles throws if nothing was ever uploaded and the folder is
            // missing.
            return Directory.GetFiles(Path.Combine(ServerState, "PM6-12345_6789", "uploads"), "*.xml").SelectMany(f => XElement.Load(f).Elements()).ToArray();
        }

        [Fact]
        public void ExchangeFromTheMenuUploadsAPostedAcceptanceAndImportsWhatTheServerQueued()
        {
            TestEnv.FreshStore();
            wfAccept doc = PostAcceptance(1100002);
            // The background uploader keeps out of this exchange, as after a failed link.
            wfExchangeService.GetInstance().LastBadConnection = DateTime.Now;
            // The company queues a label registry for this device that it does not hold yet.
            wfSqlManager.DataStore.Select<wfLabelRegistry>(1500002L).Delete();
            // Signs in to the server directly with the device serial to get a session, then has
            // the server queue label 1500002 for this device; the test requires result code "0"
            // before it goes on.
            string sid = wfExchange.ws_app.auth(wfDeviceManager.GetSerial(), "1", "admin", "").session_id;
            Assert.Equal("0", wfExchange.ws_app.request_label_data(sid, 1500002, 102, 1).Result_Code);
            Ui.Run(() =>
            {
                Ui.When<wfMainMenu>(m => Ui.Click(m, "uiExchange"));
                Exchange();
                Ui.When<wfMainMenu>(m => m.Close());
                // The main menu's dialog drives the flow: the handlers above open the exchange,
                // run it and close the menu, and ShowDialog returns at that point.
                using (var menu = new wfMainMenu()) menu.ShowDialog();
            }, 150);
            // After the exchange the posted acceptance is on the server, the device's update log
            // is empty, the queued label has been imported and the server's queue for the device
            // is empty.
            Assert.Contains(Uploaded(), e => (string)e.Attribute(Xsi + "type") == "wfAccept" && (string)e.Element("docnum") == doc.docnum);
            Assert.Empty(wfSqlManager.DataStore.Select<wfUpdateLog>());
            Assert.Equal(1, wfSqlManager.DataStore.Select<wfLabelRegistry>(1500002L).labels.Length);
            Assert.Empty(XElement.Load(Path.Combine(ServerState, "PM6-12345_6789", "queue.xml")).Elements());
            // A secure address is kept as it is set.
            typeof(wfExchange).GetField("_url", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, "https://127.0.0.1/ws/app.ws");
            wfExchange.Init();
            Assert.StartsWith("https:", wfExchange.ws_app.Url);
        }

        [Fact]
        public void FirstLoadFillsAnEmptyStoreAndRestoresTheCardBackup()
        {
            TestEnv.FreshStore();
            wfAccept doc = PostAcceptance(1100001);
            Directory.CreateDirectory(wfBackupManager.SDPath);
            var before = Directory.GetFiles(wfBackupManager.SDPath, "Backup*.xml");
            // Writes the posted acceptance to the backup folder before the database is dropped, so
            // the first load can bring it back.
            wfBackupManager.WriteXML(doc);
            wfSqlManager.DataStore.Dispose();
            wfSqlManager.DataStore = null;
            // With the store disposed, cleared and its file deleted, InitDataStore finds no
            // database and starts the first load.
            File.Delete(TestEnv.DbFile);
            try
            {
                Ui.Run(() =>
                {
                    // A database copy on the card (another run's) is not restored into the new store.
                    Ui.When(f => f is InitDataForm || Ui.Buttons(f).Any(b => b.Text == "Нi"), f =>
                    {
                        if (!(f is InitDataForm)) Ui.Buttons(f).First(b => b.Text == "Нi").PerformClick();
                    });
                    Ui.When<InitDataForm>(f => Ui.Click(f, "bt_InitData"));
                    Expect("Завантаження виконано ...");
                    wfSqlManager.InitDataStore();
                }, 120);
            }
            finally
            {
                // Deletes only the backup files this test created, found by comparing with the
                // list taken before.
                foreach (string f in Directory.GetFiles(wfBackupManager.SDPath, "Backup*.xml").Except(before)) File.Delete(f);
            }
            Assert.Equal("PM6-12345 6789", wfSystem.myPDA.serial);
            var types = typeof(wfPDA).Assembly.GetTypes();
            // Groups the server file by xsi:type and compares each type's count with the rows
            // stored for the class of that name; label registries are left out because they are
            // filtered by forestry.
            foreach (var g in XElement.Load(DataFile).Elements().GroupBy(e => ((string)e.Attribute(Xsi + "type"))).Where(g => g.Key != "wfLabelRegistry"))
                Assert.Equal(g.Key + " " + g.Count(), g.Key + " " + wfSqlManager.DataStore.Count(types.First(t => t.Name == g.Key)));
            // Label registries come only for the plots of the device's own forestries.
            Assert.NotNull(wfSqlManager.DataStore.Select<wfLabelRegistry>(1000006L));
            Assert.Null(wfSqlManager.DataStore.Select<wfLabelRegistry>(1500001L));
            // The card's backup brought back the posted acceptance and its label, queued for the next exchange.
            Assert.True(wfSqlManager.DataStore.Select<wfAccept>(doc.id).closed);
            Assert.NotNull(wfSqlManager.DataStore.Select<wfLabelRegistry>(1100001L));
            Assert.Contains(wfSqlManager.DataStore.Select<wfUpdateLog>(), u => u.class_name == "wfAccept" && u.int_id == doc.id);
        }

        [Fact]
        public void ServerDataDeserialisesWithNoObjectOrFieldLost()
        {
            TestEnv.FreshStore();
            string file = DataFile;
            var lost = new List<string>();
            // Each unknown element is recorded as "Type.Element", so the final assert names what
            // the serializer dropped.
            XmlElementEventHandler onElement = (s, e) => lost.Add(e.ObjectBeingDeserialized.GetType().Name + "." + e.Element.Name);
            // Mono reports the xsi:type it has just used as unknown too.
            XmlAttributeEventHandler onAttribute = (s, e) => { if (e.Attr.NamespaceURI != "http://www.w3.org/2001/XMLSchema-instance") lost.Add(e.ObjectBeingDeserialized.GetType().Name + "@" + e.Attr.Name); };
            wfExchange.xmlSerializerImport.UnknownElement += onElement;
            wfExchange.xmlSerializerImport.UnknownAttribute += onAttribute;
            object[] data;
            try
            {
                using (var s = File.OpenRead(file))
                    data = (object[])wfExchange.xmlSerializerImport.Deserialize(s);
            }
            finally
            {
                // The import serializer is a shared static, so the handlers are removed in finally
                // even when deserialising throws.
                wfExchange.xmlSerializerImport.UnknownElement -= onElement;
                wfExchange.xmlSerializerImport.UnknownAttribute -= onAttribute;
            }
            // Every value of the file comes back when the objects are written out again.
            var sw = new StringWriter();
            // Round trip: the objects are written back with the same serializer and compared with
            // the source file.
            wfExchange.xmlSerializerImport.Serialize(sw, data);
            var orig = XElement.Load(file).Elements().ToArray();
            var back = XElement.Parse(sw.ToString()).Elements().ToArray();
            // The index pairing below needs both sides to hold the same number of objects in the
            // same order.
            Assert.Equal(orig.Length, back.Length);
            for (int i = 0; i < orig.Length; i++)
                lost.AddRange(Leaves(orig[i]).Except(Leaves(back[i])).Select(l => i + ":" + l));
            Assert.Empty(lost);
            // Every top-level element of the file became an object deriving from wfDataObject.
            Assert.Equal(orig.Length, data.OfType<wfDataObject>().Count());
        }

        [Fact]
        public void UnknownLabelIsFetchedOnDemand()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
            // As after the first load: the other forestry's labels are not on the device.
            wfSqlManager.DataStore.Select<wfLabelRegistry>(1500001L).Delete();
            wfLabelRegistry label = null;
            bool asked = false;
            Ui.Run(() =>
            {
                // Ui.Answer is set up before the exchange and the lookup run; asked then comes
                // back true and the label carries the server's ticket and document number.
                Ui.Answer("Так");
                Exchange();
                label = wfLabelRegistry.FindLabel(1500001, out asked);
            }, 150);
            Assert.True(asked);
            Assert.Equal("ЛК-2", label.wood_ticket_docnum);
            Assert.Equal("ЖТ-010К01-00002", label.labels.Single().docnum);
        }

        [Fact]
        public void InspectorCheckReturnsTheServersDataForScannedLabels()
        {
            TestEnv.FreshStore();
            // Signs in as user 3 in Inspector mode, so chkMainMenu is the menu that gets shown.
            TestEnv.SignIn(3, 101, wfApplicationType.Inspector);
            string[] origin = null;
            Ui.Run(() =>
            {
                Ui.When<chkMainMenu>(m => Ui.Click(m, "uiOperations"));
                Ui.When<chkScanerForm>(f =>
                {
                    // One scanned label is known to the server and one is not; the wait up to 5 s
                    // for a total of 2 makes sure both are read before OK.
                    Scan.Send("1000004");
                    Scan.Send("1999999");
                    Wait(() => Ui.Field<Resco.UIElements.UILabel>(f, "l_Total").Text == "2", 5);
                    Ui.Click(f, "btnOK");
                });
                // The known tag is asked about with its origin; the unknown one has failed already, so OK closes the check.
                Ui.When<chkTableForm>(f => Steps.TapFirstRow(f, "smartGrid1"));
                Ui.When<chkLineForm>(f =>
                {
                    // Reads the four origin labels of the first row's line form before answering
                    // yes.
                    origin = new[] { "uiLabel0", "uiLabel1", "uiLabel2", "uiLabel3" }.Select(l => Ui.Field<Resco.UIElements.UILabel>(f, l).Text).ToArray();
                    Ui.Click(f, "btnYes");
                });
                Ui.When<chkTableForm>(f => Ui.Click(f, "btnOK"));
                Ui.When<chkMainMenu>(m => m.Close());
                using (var menu = new chkMainMenu()) menu.ShowDialog();
            });
            Assert.Equal(new[] { "ДП «Коростенське ЛГ»", "Ушомирське лісництво", "кв.12 вид.5", "Франко-ліс, кв.12" }, origin);
            // A single check result is stored, closed, with lines in scan order; the known label
            // is matched with the server's species and volume, the unknown one is marked No.
            chkResults check = wfSqlManager.DataStore.Select<chkResults>().Single();
            Assert.True(check.closed);
            chkResultsTable[] lines = check.labels.OrderBy(l => l.line_no).ToArray();
            Assert.Equal(new[] { 1000004, 1999999 }, lines.Select(l => l.label_id));
            Assert.Equal("Дуб звичайний", lines[0].breed_name);
            Assert.Equal(0.338m, lines[0].volume);
            Assert.Equal(new[] { chkStatus.Yes, chkStatus.No }, lines.Select(l => l.success).ToArray());
        }

        [Fact]
        public void DatabaseUploadReachesTheServer()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
            // A session in which no exchange has run yet.
            wfExchange.LogOperation = null;
            Ui.Run(() =>
            {
                Ui.When<wfDataLog>(f => Ui.Click(f, "uiDoExchange"));
                Expect("Операцію виконано.");
                Ui.When<wfDataLog>(f => f.Close());
                using (var f = new wfDataLog()) f.ShowDialog();
            }, 90);
            // Exactly one archive ending in "-10.zip" must be in the device's log folder on the
            // server.
            string upload = Directory.GetFiles(Path.Combine(ServerState, "PM6-12345_6789", "log"), "*-10.zip").Single();
            var zip = new Resco.IO.Zip.ZipArchive(new MemoryStream(File.ReadAllBytes(upload)));
            // Finds the users file inside the archive and opens it with the archive's password; it
            // must hold four user elements.
            string users = zip.GetFiles("", "*.xml").Single(n => n.EndsWith("wfUser0.xml"));
            using (var s = zip.OpenFile(users, Resco.IO.Zip.ZipFileMode.Read, "123"))
                Assert.Equal(4, XElement.Load(s).Elements().Count());
        }

        [Fact]
        public void MainMenuStartsTheBackgroundUploaderThatSendsAPostedAcceptance()
        {
            TestEnv.FreshStore();
            wfAccept doc = PostAcceptance(1100003);
            var service = wfExchangeService.GetInstance();
            // MinValue records no failed link, so the uploader may start at once when the main
            // menu opens.
            service.LastBadConnection = DateTime.MinValue;
            try
            {
                Ui.Run(() =>
                {
                    Ui.When<wfMainMenu>(m =>
                    {
                        // The menu stays open until the uploader is idle and the update log is
                        // empty, for at most 60 s.
                        Wait(() => !service.IsProcessing && wfSqlManager.DataStore.Select<wfUpdateLog>().Length == 0, 60);
                        m.Close();
                    });
                    using (var menu = new wfMainMenu()) menu.ShowDialog();
                }, 90);
            }
            finally
            {
                // The uploader stays quiet for the rest of the run.
                service.LastBadConnection = DateTime.Now;
            }
            Assert.Empty(wfSqlManager.DataStore.Select<wfUpdateLog>());
            Assert.Contains(Uploaded(), e => (string)e.Attribute(Xsi + "type") == "wfAccept" && (string)e.Element("docnum") == doc.docnum);
        }

        /// <summary>
        /// Lists each non-empty leaf below e as a slash-joined path of local names from e plus its
        /// value; for e = &lt;a&gt;&lt;b&gt;&lt;c&gt;5&lt;/c&gt;&lt;/b&gt;&lt;/a&gt; this gives
        /// "b/c=5"; attributes and empty leaves are not compared.
        /// </summary>
        private static IEnumerable<string> Leaves(XElement e)
        {
            return e.Descendants().Where(d => !d.HasElements && d.Value != "")
                .Select(d => string.Join("/", d.AncestorsAndSelf().TakeWhile(a => a != e).Reverse().Select(a => a.Name.LocalName)) + "=" + d.Value);
        }
    }
}
