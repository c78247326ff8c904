// Stand-ins for the two thermal printer SDKs (Bluebird/Pidion and M3). There is no printer here:
// what a job prints is appended to one output file, named by the environment variable
// ZALDEVEL_PRINTER, or printer.txt in the working folder.
using System;
using System.IO;
using System.Text;

namespace Bluebird.Printer
{
    public class Printer
    {
        public void Open(int port) { }

        public bool PrintText(string text, int font)
        {
            M3PosDllNet.PrinterOutput.Write(text);
            return true;
        }

        public int WaitUntilPrintEnd() { return 0; }

        public void Close() { }
    }
}

namespace M3PosDllNet
{
    public static class PrinterOutput
    {
        public static void Write(string text)
        {
            File.AppendAllText(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER") ?? "printer.txt", text, Encoding.UTF8);
        }
    }

    public class M3PosPrinterNet
    {
        private readonly StringBuilder spool = new StringBuilder();

        public bool Init(IntPtr hRecvWnd, string port, uint baud) { return true; }

        public bool IsReady() { return true; }

        public int Get_POSStatus_Printer() { return 0; }

        public void Add_Command(byte[] command, int length) { }

        public void Save_Spool(string text, int font, bool bold) { spool.Append(text); }

        public void Print_Spool(bool cut)
        {
            PrinterOutput.Write(spool.ToString());
            spool.Length = 0;
        }

        public void Deinit() { }
    }

    public class M3PosMsrNet
    {
        public void Close_Msr() { }
    }
}
