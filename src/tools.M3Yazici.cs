using Microsoft.WindowsCE.Forms;

public partial class tools
{
    /// <summary>
    /// Hidden message-only window that forwards printer notifications to the main form; the form
    /// must outlive it, since every printer message is passed straight to the form.
    /// </summary>
    public class MsgWindow : MessageWindow
    {
        /// <summary>
        /// Must match the message number the printer sender posts; any other value means
        /// notifications fall to the default case and are ignored.
        /// </summary>
        private const int WM_PRINTER = 1114;

        private tools.Form_Main msgform;
        public MsgWindow(tools.Form_Main msgform)
        {
            this.msgform = msgform;
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_PRINTER:
                    // The casts truncate WParam and LParam to 32 bits before the form sees them.
                    msgform.OnPrinterMessage((int)msg.WParam, (int)msg.LParam);
                    break;
                default:
                    break;
            }

            // Call the base down the chain after processing
            base.WndProc(ref msg);
        }
    }

    public partial class Form_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Values are bit flags and may be OR-ed together, for example SND_ASYNC | SND_FILENAME
        /// gives 0x00020001.
        /// </summary>
        public enum SND
        {
            // play synchronously (default)
            SND_SYNC = 0x0000,
            // play asynchronously
            SND_ASYNC = 0x0001,
            // silence (!default) if sound not found
            SND_NODEFAULT = 0x0002,
            // pszSound points to a memory file
            SND_MEMORY = 0x0004,
            // loop the sound until next sndPlaySound
            SND_LOOP = 0x0008,
            // don't stop any currently playing sound
            SND_NOSTOP = 0x0010,
            // don't wait if the driver is busy
            SND_NOWAIT = 0x00002000,
            // name is a registry alias
            SND_ALIAS = 0x00010000,
            // alias is a predefined id
            SND_ALIAS_ID = 0x00110000,
            // name is file name
            SND_FILENAME = 0x00020000,
            // name is resource name or atom
            SND_RESOURCE = 0x00040004,
            // purge non-static events for task
            SND_PURGE = 0x0040,
            // look for application specific association
            SND_APPLICATION = 0x0080,
        }
    }
}
