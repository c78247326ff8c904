namespace ZaldeVel
{
    using System.Windows.Forms;

    public class frmLogin : Form
    {
    }
}
