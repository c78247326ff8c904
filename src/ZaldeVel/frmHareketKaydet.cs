namespace ZaldeVel
{
    using System.Windows.Forms;

    public class frmHareketKaydet : Form
    {
        public static frmHareketKaydet frmSiparisKaydt;
    }
}
