namespace ZaldeVel
{
    using System.Windows.Forms;

    public class frmSayimKontrollu : Form
    {
        public static frmSayimKontrollu frmSayim;
    }
}
