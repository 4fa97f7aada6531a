/*
 * A running program as the single-instance guard of wfProgram sees it. Under Mono every managed
 * program runs as "mono", so a process is named after the .exe on its command line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DalvaTix.AppForestry.Systems
{
    public class wfProcess
    {
        private readonly Process _process;

        private wfProcess(Process process)
        {
            _process = process;
        }

        public string Name
        {
            get
            {
                try
                {
                    string exe = File.ReadAllText("/proc/" + _process.Id + "/cmdline").Split('\0').FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                    if (exe != null) return Path.GetFileNameWithoutExtension(exe);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
                try { return _process.ProcessName; }
                catch (InvalidOperationException) { return ""; } // it has exited meanwhile
            }
        }

        public static wfProcess CurrentProcess
        {
            get { return new wfProcess(Process.GetCurrentProcess()); }
        }

        public static IEnumerable<wfProcess> GetProcesses(bool excludeCurrent)
        {
            int current = Process.GetCurrentProcess().Id;
            return Process.GetProcesses().Where(p => !excludeCurrent || p.Id != current).Select(p => new wfProcess(p));
        }

        /// <summary>
        /// X11 gives one program no call to raise another program's window, so the running copy
        /// stays where it is and this launch only exits.
        /// </summary>
        public void SetForegroundMainWindow()
        {
        }
    }
}
