// The service screen (СЕРВІС) and the administration screen: settings kept across a restart of the
// option store, the DB check, the SQL console, the card backup, the error log and the power-off.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using DalvaTix.AppForestry;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using Resco.UIElements;
using Xunit;

namespace AppForestry.Tests
{
    public class ServiceTests
    {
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
                Ui.When<wfService>(s => { Ui.Click(s, button); s.Close(); });
                Ui.When<T>(act);
                using (var s = new wfService()) s.ShowDialog();
            });
        }

        /// <summary>Taps an option row of a list of options as a finger does.</summary>
        private static void Tap(object form, string view, string item)
        {
            var v = Ui.Field<UIOptionView>(form, view);
            var opt = Ui.Field<OptionLabel>(form, item);
            var rows = (IEnumerable)typeof(UIOptionView).GetField("_rows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(v);
            var r = rows.Cast<object>().Select(o => (System.Collections.Generic.KeyValuePair<object, Rectangle>)o).First(kv => kv.Key == opt).Value;
            typeof(UIElement).GetMethod("ClickAt", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, new object[] { new Point(r.X + r.Width / 2, r.Y + r.Height / 2) });
        }

        /// <summary>Ends the option store as the program's exit does and opens it again from its files.</summary>
        private static void RestartOptionStore()
        {
            Type kh = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
            const BindingFlags st = BindingFlags.Static | BindingFlags.NonPublic;
            lock (kh)
            {
                var dirs = (Hashtable)kh.GetField("dir_to_handler", st).GetValue(null);
                foreach (object h in dirs.Values) kh.GetMethod("Flush", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(h, null);
                dirs.Clear();
                ((Hashtable)kh.GetField("key_to_handler", st).GetValue(null)).Clear();
            }
        }

        private static void Forget(string section, params string[] keys)
        {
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
                    Tap(f, "uiOptionView", "optionGps");
                    Tap(f, "uiOptionView", "optionBrightnessMax");
                    Ui.Click(f, "btnExit");
                });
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
                Assert.Equal(11, Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BrightNess", 0));
                wfDeviceManager.RestoreBrightness();
            }
            finally { Forget("SavePower", "GPS"); }
        }
    }
}
