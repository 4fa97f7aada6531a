// Stand-in for Microsoft.WindowsCE.Forms (MessageWindow, Message) of the .NET Compact Framework:
// messages posted to Hwnd through libcoredll are delivered to WndProc on the creating thread.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd { get; set; }
        public int Msg { get; set; }
        public IntPtr WParam { get; set; }
        public IntPtr LParam { get; set; }
        public IntPtr Result { get; set; }

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            return new Message { HWnd = hWnd, Msg = msg, WParam = wparam, LParam = lparam };
        }
    }

    public class MessageWindow : IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam, lParam;
            public uint time;
            public int x, y;
        }

        [DllImport("coredll.dll")]
        private static extern IntPtr CreateMessageWindow();

        [DllImport("coredll.dll")]
        private static extern bool DestroyWindow(IntPtr hWnd);

        [DllImport("coredll.dll")]
        private static extern bool PeekMessageW(out MSG msg, IntPtr hWnd, uint min, uint max, uint remove);

        private System.Windows.Forms.Timer _pump;

        public IntPtr Hwnd { get; private set; }

        public MessageWindow()
        {
            Hwnd = CreateMessageWindow();
            _pump = NewPump();
        }

        // The timer ticks on the creating thread's message loop, as a CE window's messages do.
        private System.Windows.Forms.Timer NewPump()
        {
            var pump = new System.Windows.Forms.Timer { Interval = 50 };
            pump.Tick += (s, e) => DispatchPosted();
            pump.Start();
            return pump;
        }

        private void DispatchPosted()
        {
            MSG msg;
            while (Hwnd != IntPtr.Zero && PeekMessageW(out msg, Hwnd, 0, 0, 1))
            {
                Message m = Message.Create(msg.hwnd, (int)msg.message, msg.wParam, msg.lParam);
                // Mono ticks no timer again while its Tick runs, but the modal loops a WndProc opens
                // still dispatch the window's messages on CE: a fresh timer pumps until it returns.
                var outer = _pump;
                _pump = NewPump();
                try { WndProc(ref m); }
                finally { _pump.Dispose(); _pump = outer; }
            }
        }

        protected virtual void WndProc(ref Message m)
        {
        }

        public void Dispose()
        {
            _pump.Dispose();
            if (Hwnd != IntPtr.Zero)
                DestroyWindow(Hwnd);
            Hwnd = IntPtr.Zero;
        }
    }
}
