// Test helper: the exchange server stand-in, started once for the test run on a free loopback port.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AppForestry.Tests
{
    public static class Server
    {
        private static Process _process;
        private static int _port;

        public static int Port
        {
            get
            {
                if (_process == null)
                {
                    var l = new TcpListener(IPAddress.Loopback, 0);
                    l.Start();
                    _port = ((IPEndPoint)l.LocalEndpoint).Port;
                    l.Stop();
                    var psi = new ProcessStartInfo("mono", "ExchangeServer.exe " + _port)
                    {
                        WorkingDirectory = Path.Combine(TestEnv.Repo, "stubs/ExchangeServer/bin/Release"),
                        UseShellExecute = false,
                        RedirectStandardOutput = true
                    };
                    psi.EnvironmentVariables["APP_WS_STATE"] = Path.Combine(Path.GetTempPath(), "appforestry-ws-" + _port);
                    _process = Process.Start(psi);
                    _process.OutputDataReceived += (s, e) => { };
                    _process.BeginOutputReadLine();
                    // The background uploader is stopped first: a server gone in the middle of its
                    // upload makes it show a message box on its pool thread, and Mono then never exits.
                    EventHandler stop = (s, e) => { TestEnv.StopUploader(); try { _process.Kill(); } catch { } };
                    AppDomain.CurrentDomain.ProcessExit += stop;
                    AppDomain.CurrentDomain.DomainUnload += stop;
                    for (int i = 0; i < 100; i++)
                    {
                        try { using (new TcpClient("127.0.0.1", _port)) break; }
                        catch (SocketException) { Thread.Sleep(100); }
                    }
                }
                return _port;
            }
        }
    }
}
