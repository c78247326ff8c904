namespace ZaldeVel
{
    using System.Data;
    using System.Windows.Forms;

    public class frmHareketBaslangic : Form
    {
        public static frmHareketBaslangic frmHarektBaslangic;
        public static DataTable sepet = new DataTable();
        public static DataTable SepetYaz = new DataTable();
        public ListBox listBox1 = new ListBox();
    }
}
