/*
 * Keeps an append-only text log, errlog.txt, in the executing assembly's directory. Static Write
 * appends one pipe-separated line per message with a new GUID, a timestamp, the flattened text and
 * the battery percentage. Constructing an instance reads the file back into messages for export,
 * and Clear deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using DalvaTix.AppForestry.DataObjects;

namespace DalvaTix.AppForestry.Systems
{
    [Exchange(Export = true, Import = false)]
    public class wfErrLog
    {
        public wfLogMessage[] messages = new wfLogMessage[] { };

        private static readonly string FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "errlog.txt");

        /// <summary>
        /// With no file, messages stays an empty array.
        /// </summary>
        public wfErrLog()
        {
            if (!File.Exists(FileName)) return;
            var f = new StreamReader(File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.Read));
            List<wfLogMessage> txt = new List<wfLogMessage>();
            while (!f.EndOfStream)
            {
                var rd = f.ReadLine().Split(new char[] { '|' });
                // Lines with fewer than three fields are skipped; a line from Write(ex, c) splits
                // into id, date, "c message" and "stack;N", so stack_trace carries the battery
                // suffix.
                if (rd.Length > 2)
                    txt.Add(new wfLogMessage() { id = rd[0].Trim(), date = rd[1].Trim(), message = rd[2].Trim(), stack_trace = rd.Length > 3 ? rd[3].Trim() : "" });
            }
            f.Close();
            messages = txt.ToArray();
        }

        public static void Write(string msg)
        {
            // Any failure while writing is swallowed, so logging never throws to the caller.
            try
            {
                using (var f = new StreamWriter(FileName, true))
                {
                    var date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Line breaks are removed so each entry stays on one line, which the reader
                    // relies on.
                    var m = String.Format("{0}|{1}|{2};{3}", Guid.NewGuid().ToString(), date, msg.Replace("\r", "").Replace("\n", " "),wfDeviceManager.BatteryLifePercent);
                    f.WriteLine(m);
                }
            }
            catch
            { }
        }

        public static void Write(Exception ex, string comment)
        {
            // The " | " separator puts the innermost exception's stack trace into a fourth field.
            Write(comment + " " + ex.GetBaseException().Message + " | " + ex.GetBaseException().StackTrace);
        }

        public static void Clear()
        {
            if (File.Exists(FileName))
                File.Delete(FileName);
        }
    }
}
