// Test helper: "scans" a label through the device stand-in's loopback source, as a trigger pull does.
using System;
using System.Net.Sockets;
using System.Text;

namespace AppForestry.Tests
{
    public static class Scan
    {
        public static void Send(string text)
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("PM_SCAN_PORT") ?? "7777");
            using (var c = new TcpClient("127.0.0.1", port))
            {
                byte[] line = Encoding.UTF8.GetBytes(text + "\n");
                c.GetStream().Write(line, 0, line.Length);
            }
        }
    }
}
