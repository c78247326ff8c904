// Stand-in for Microsoft.WindowsCE.Forms, the Windows CE host's form extras. This machine has no
// soft input panel and no CE message windows: the panel only keeps its Enabled flag and a message
// sent to a window goes nowhere.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }

    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return new Message { HWnd = hWnd, Msg = msg, WParam = wParam, LParam = lParam };
        }
    }

    public class MessageWindow
    {
        public IntPtr Hwnd { get { return IntPtr.Zero; } }

        protected virtual void WndProc(ref Message m) { }

        public static void SendMessage(ref Message m) { }
    }
}
