namespace ZaldeVel
{
    using System.Windows.Forms;

    public class frmDepoHareket : Form
    {
        public static frmDepoHareket frmDH;
    }
}
