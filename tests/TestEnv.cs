// Test helper: the program's environment behind the licence check, as wfProgram.Main sets it up,
// on a store seeded from the exchange server stand-in's data through the program's own import.
using System;
using System.IO;
using System.Linq;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Service;
using DalvaTix.AppForestry.Systems;

namespace AppForestry.Tests
{
    public static class TestEnv
    {
        public static readonly string Repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "..", "..", ".."));
        private static string _template;

        public static string DbFile { get { return wfSqlManager.dbFileName.Replace('\\', '/'); } }

        /// <summary>A store holding the server's first-load data, fresh for each test.</summary>
        public static void FreshStore()
        {
            StopUploader();
            if (wfSqlManager.DataStore != null) { wfSqlManager.DataStore.Dispose(); wfSqlManager.DataStore = null; }
            if (_template == null)
            {
                wfSystem.WriteOption<string>("app.ws", "url", "http://127.0.0.1:" + Server.Port + "/ws/app.ws");
                wfSystem.Init();
                if (File.Exists(DbFile)) File.Delete(DbFile);
                Ui.Run(() =>
                {
                    wfSystem.StartSplash = new DalvaTix.AppForestry.StartSplash();
                    // As in Main, the licence check reads the device's serial first, on the UI thread, so the
                    // scanner it creates delivers its decodes there.
                    wfSystem.LicenseCheck();
                    // A store without a device offers the SD card's backup first, when there is one.
                    Ui.When(f => f is InitDataForm || Ui.Buttons(f).Any(b => b.Text == "Нi"), f =>
                    {
                        if (f is InitDataForm) { f.Close(); return; }
                        Ui.When<InitDataForm>(i => i.Close());
                        Ui.Buttons(f).First(b => b.Text == "Нi").PerformClick();
                    });
                    wfSqlManager.InitDataStore();
                });
                object[] data;
                using (var s = File.OpenRead(Path.Combine(Repo, "stubs/ExchangeServer/data.xml")))
                    data = (object[])wfExchange.xmlSerializerImport.Deserialize(s);
                foreach (wfDataObject o in data.OfType<wfDataObject>()) o.Add();
                wfSqlManager.DataStore.Dispose();
                wfSqlManager.DataStore = null;
                _template = DbFile + ".seed";
                File.Copy(DbFile, _template, true);
            }
            File.Copy(_template, DbFile, true);
            wfSqlManager.InitDataStore();
            // As after a successful exchange: the main menu does not remind of one.
            ExchangeManager.GetInstance().UpdateData();
        }

        /// <summary>
        /// The background uploader a main menu started keeps reading the store on its timer; it is
        /// stopped while the store is replaced, as a new start of the program would have it.
        /// </summary>
        internal static void StopUploader()
        {
            var svc = wfExchangeService.GetInstance();
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var timer = (System.Threading.Timer)typeof(wfExchangeService).GetField("checkTimer", flags).GetValue(svc);
            if (timer != null) timer.Dispose();
            typeof(wfExchangeService).GetField("checkTimer", flags).SetValue(svc, null);
            typeof(wfExchangeService).GetField("isInitialized", flags).SetValue(svc, false);
            while (svc.IsProcessing) System.Threading.Thread.Sleep(100);
        }

        /// <summary>Signs in as the sign-in form leaves the session: user, forestry, mode.</summary>
        public static void SignIn(int userId, int subdivisionId, wfApplicationType mode = wfApplicationType.VallevelPro)
        {
            wfSystem.myUser = wfSqlManager.DataStore.Select<wfUser>(userId);
            wfSystem.mySubDivision = wfSqlManager.DataStore.Select<wfSubDivision>(subdivisionId);
            wfSystem.appType = mode;
        }
    }
}
