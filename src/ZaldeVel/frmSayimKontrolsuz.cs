namespace ZaldeVel
{
    using System.Windows.Forms;

    public class frmSayimKontrolsuz : Form
    {
        public static frmSayimKontrolsuz frmKntszSym;
    }
}
