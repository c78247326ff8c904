namespace ZaldeVel
{
    public partial class frmTahsilat
    {
        private void InitializeComponent()
        {
        }
    }
}
