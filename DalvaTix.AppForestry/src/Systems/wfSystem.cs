/*
 * The program's session state (device, user, forestry, mode), its option store, licence check and
 * the small helpers the rest of the program shares. Options live in the registry under
 * HKCU\Software\DalvaTix\AppForestry\<section>; values other than the plain ones are kept
 * encrypted with Crypto.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Win32;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu;

namespace DalvaTix.AppForestry.Systems
{
    /// <summary>
    /// All members are static, so the device, user, subdivision and mode set here are shared by the
    /// whole program for the session.
    /// </summary>
    public static class wfSystem
    {
        /// <summary>
        /// Every option section is a subkey under this path in the current user's hive.
        /// </summary>
        private const string RegistryRoot = @"Software\DalvaTix\AppForestry";

        /// <summary>
        /// Filled by wfSqlManager.InitDataStore from the store, and null until then or when the
        /// store has no device record.
        /// </summary>
        public static wfPDA myPDA { get; set; }
        public static wfUser myUser { get; set; }
        public static wfCatalog mySubDivision { get; set; }
        /// <summary>
        /// The mode number is part of both the licence subject and the server licence request, so
        /// changing it makes a stored licence fail the check.
        /// </summary>
        public static wfApplicationType appType { get; set; } = wfApplicationType.VallevelPro;
        public static StartSplash StartSplash { get; set; }
        public static bool AskPowerOff { get; set; } = true;

        public static Assembly ExecutingAssembly { get { return typeof(wfSystem).Assembly; } }
        public static Version Version { get { return ExecutingAssembly.GetName().Version; } }
        public static Version ProdVersion { get { return Version; } }
        /// <summary>
        /// The Data folder and the store file are built under this directory.
        /// </summary>
        public static string LocalPath { get { return Path.GetDirectoryName(ExecutingAssembly.Location); } }

        /// <summary>
        /// VAT of 20% applies to sales dated from this day on.
        /// </summary>
        public static DateTime startPDV { get { return new DateTime(2011, 1, 1); } }

        /// <summary>
        /// UTC time the last session ended; a clock now earlier than that means the clock is wrong.
        /// </summary>
        public static DateTime DataBaseTime
        {
            // Stored as encrypted ticks. With nothing stored the value is zero ticks, the earliest
            // DateTime, so TimeSyncRequired stays false on a new device.
            get { return new DateTime(ReadOption<long>("wfSystem", "DataBaseTime", 0L), DateTimeKind.Utc); }
            // Only the ticks are kept, so the Kind of the assigned value is lost and the getter
            // reads it back as UTC.
            set { WriteOption<long>("wfSystem", "DataBaseTime", value.Ticks); }
        }

        /// <summary>
        /// For example, if the last session ended at 12:00 UTC and the clock now reads 11:00 UTC,
        /// this is true.
        /// </summary>
        public static bool TimeSyncRequired { get { return DateTime.UtcNow < DataBaseTime; } }

        /// <summary>
        /// Returns false instead of throwing. A failure in any step is logged and skips the steps
        /// after it.
        /// </summary>
        public static bool Init()
        {
            try
            {
                // CreateDirectory has no effect when the folder already exists, so every start can
                // run it.
                Directory.CreateDirectory(LocalPath + @"\Data");
                // A device set up for the first time takes the exchange server's address from the
                // program's settings file.
                if (ReadOption<string>("app.ws", "url", "") == "")
                    WriteOption<string>("app.ws", "url", ConfigurationManager.AppSettings["app.ws/url"] ?? "");
                // Runs after the address is seeded above, so the address is in place on a first
                // start.
                wfExchange.Init();
                wfKeyboardOptions.Init();
                return true;
            }
            catch (Exception exc)
            {
                wfErrLog.Write(exc, "wfSystem.Init");
                return false;
            }
        }

        /// <summary>
        /// Passes only with the licence the server issued for this device's serial and mode.
        /// </summary>
        public static bool LicenseCheck()
        {
            // A missing key gives the empty default. An undecryptable registry value also comes
            // back empty through ReadOption's catch, so both cases fail here.
            string licence = ReadOption<string>("License", "Key", "");
            if (licence == "") return false;
            try
            {
                // ReadOption has already removed the registry encryption. DecryptIt removes a
                // second layer, and the result must equal the MD5 hex of serial and mode.
                return Crypto.DecryptIt(licence) == LicenceSubject();
            }
            catch
            {
                return false;
            }
        }

        public static bool GetLicenseFromServer()
        {
            try
            {
                // The registration number comes from the License section and is sent as empty when
                // none is stored.
                var r = wfExchange.ws_app.get_license(ReadOption<string>("License", "RegNumber", ""), wfDeviceManager.GetSerial(), (int)appType);
                // Only result code "0" counts. A null reply or any other code leaves the stored
                // key as it was.
                if (r == null || r.Result_Code != "0") return false;
                // WriteOption encrypts the server text once more, which is why LicenseCheck
                // decrypts twice.
                WriteOption<string>("License", "Key", r.Result_Text);
                return true;
            }
            catch (Exception exc)
            {
                wfErrLog.Write(exc, "GetLicenseFromServer");
                return false;
            }
        }

        private static string LicenceSubject()
        {
            // For example, serial ABC with mode number 3 hashes the text "ABC|3" into 32 lowercase
            // hex characters.
            return GetMd5Hash(wfDeviceManager.GetSerial() + "|" + (int)appType);
        }

        private static RegistryKey OpenSection(string section, bool write)
        {
            // An empty section name addresses the root key itself.
            string path = section == "" ? RegistryRoot : RegistryRoot + "\\" + section;
            // Reading never creates keys and returns null when the path is absent. Writing creates
            // every missing level of the path.
            return write ? Registry.CurrentUser.CreateSubKey(path) : Registry.CurrentUser.OpenSubKey(path);
        }

        /// <summary>
        /// As in the device's registry, a key is found whatever the case of its letters.
        /// </summary>
        private static string ValueName(RegistryKey k, string key)
        {
            // When no value matches, the key is used as given. A new value is therefore created
            // with the caller's spelling, and an existing one keeps its stored spelling.
            return k.GetValueNames().FirstOrDefault(n => string.Equals(n, key, StringComparison.OrdinalIgnoreCase)) ?? key;
        }

        public static string ReadPlainOption(string section, string key, string defaultValue)
        {
            using (RegistryKey k = OpenSection(section, false))
            {
                // A missing section or value gives the default. Any stored value type is returned
                // through ToString.
                object v = k == null ? null : k.GetValue(ValueName(k, key));
                return v == null ? defaultValue : v.ToString();
            }
        }

        public static void WritePlainOption(string section, string key, string value)
        {
            // A null value is written as an empty string.
            using (RegistryKey k = OpenSection(section, true))
                k.SetValue(ValueName(k, key), value ?? "");
        }

        public static T ReadOption<T>(string section, string key, T defaultValue)
        {
            // The raw string is read with a null default so that absence can be told apart from a
            // stored empty value.
            string v = ReadPlainOption(section, key, null);
            if (v == null) return defaultValue;
            try
            {
                // Conversion uses the invariant culture, as WriteOption does, so 1.5 round-trips
                // whatever the device's decimal separator.
                return (T)Convert.ChangeType(Crypto.DecryptIt(v), typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                // A value that fails to decrypt or convert is treated like a missing one.
                return defaultValue;
            }
        }

        public static string ReadOption(string section, string key, string defaultValue)
        {
            return ReadOption<string>(section, key, defaultValue);
        }

        public static void WriteOption<T>(string section, string key, T value)
        {
            // Every typed value is stored as encrypted invariant text. A null value becomes an
            // empty string before encryption.
            WritePlainOption(section, key, Crypto.EncryptIt(Convert.ToString(value, CultureInfo.InvariantCulture)));
        }

        public static void WriteOption(string section, string key, string value)
        {
            WriteOption<string>(section, key, value);
        }

        public static string GetMd5Hash(string input)
        {
            // A null input hashes as the empty string.
            byte[] data = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
            StringBuilder sb = new StringBuilder();
            // Each byte becomes two lowercase hex digits, so the 16 hash bytes give 32 characters.
            foreach (byte b in data) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public static string Serialize<T>(T obj)
        {
            using (StringWriter sw = new StringWriter())
            {
                // The serializer is built for the static type T, not the runtime type of obj.
                new XmlSerializer(typeof(T)).Serialize(sw, obj);
                return sw.ToString();
            }
        }

        public static T Deserialize<T>(this string xml)
        {
            using (StringReader sr = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
        }

        public static void Write(this Exception ex, string comment)
        {
            wfErrLog.Write(ex, comment);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            /// <summary>
            /// Field order must follow the Win32 SYSTEMTIME layout, because the struct is passed by
            /// reference to native code.
            /// </summary>
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("coredll.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        public static void SetSysTime(DateTime time)
        {
            SYSTEMTIME st = new SYSTEMTIME
            {
                wYear = (ushort)time.Year, wMonth = (ushort)time.Month, wDayOfWeek = (ushort)time.DayOfWeek, wDay = (ushort)time.Day,
                wHour = (ushort)time.Hour, wMinute = (ushort)time.Minute, wSecond = (ushort)time.Second, wMilliseconds = (ushort)time.Millisecond
            };
            // SetLocalTime treats the fields as local time, so the value passed in is expected in
            // local, not UTC, terms.
            SetLocalTime(ref st);
        }

        public static void LaunchApp(string exe, string args, bool wait)
        {
            var p = System.Diagnostics.Process.Start(exe, args);
            // With wait set, the calling thread blocks until the launched program exits.
            if (wait) p.WaitForExit();
        }

        public static string ToRomanStr(int number)
        {
            // Numbers outside 1 to 3999 cannot be written with these symbols and throw.
            if (number < 1 || number > 3999) throw new ArgumentOutOfRangeException("number");
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            StringBuilder sb = new StringBuilder();
            // Largest value first, each one is subtracted as often as it fits. For example, 1994
            // gives M (994 left), CM (94 left), XC (4 left), IV, which makes MCMXCIV.
            for (int i = 0; i < values.Length; i++)
                for (; number >= values[i]; number -= values[i]) sb.Append(numerals[i]);
            return sb.ToString();
        }

        public static void NotImplementedException()
        {
            // Always throws NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
