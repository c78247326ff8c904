namespace ZaldeVel
{
    /// <summary>
    /// Uncontrolled (blind) count: the online count screen as it is. Scans are taken without the
    /// stock check of the controlled count; the product number the upload needs still comes from
    /// the loaded products.
    /// </summary>
    public class frmSayimKontrolsuz : frmSayimOnline
    {
        public static frmSayimKontrolsuz frmKntszSym;

        public frmSayimKontrolsuz()
        {
            frmKntszSym = this;
            // A closed form is not shown again: the next caller makes a new one.
            this.Disposed += delegate { frmKntszSym = null; };
            this.Text = "Kontrolsüz Sayım";
        }
    }
}
