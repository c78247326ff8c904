namespace ZaldeVel
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;

    /// <summary>
    /// Controlled count: the online count screen, whose saved lines are also checked against the
    /// local stock: each line gets the quantity on hand from tbstokmiktar and the unit price from the
    /// tburunbirim column that the stok_sayim_fiyat setting names.
    /// </summary>
    public class frmSayimKontrollu : frmSayimOnline
    {
        public static frmSayimKontrollu frmSayim;

        public frmSayimKontrollu()
        {
            frmSayim = this;
            // A closed form is not shown again: the next caller makes a new one.
            this.Disposed += delegate { frmSayim = null; };
            this.Text = "Kontrollü Sayım";
            foreach (MenuItem _menu in this.Menu.MenuItems[0].MenuItems)
            {
                if (_menu.Text == "Kaydet") _menu.Click += new EventHandler(this.StokKontrolu);
            }
        }

        private void StokKontrolu(object sender, EventArgs e)
        {
            string _sayimNo = tools.ExecuteScalarCE("SELECT COALESCE(MAX(stsy_no),0) FROM tbstoksayim");
            string _fiyat = "bi_alisfiyat";
            foreach (DataRow _ayar in tools.ExecuteCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='stok_sayim_fiyat'"))
            {
                if (_ayar["ay_degerstr"].ToString().StartsWith("bi_")) _fiyat = _ayar["ay_degerstr"].ToString();
            }
            foreach (DataRow _satir in tools.ExecuteCE("SELECT sysp_no, sysp_urno, sysp_birim FROM tbstoksayimsp WHERE sysp_stoksayimno=" + _sayimNo))
            {
                SqlCeCommand _cmd = new SqlCeCommand("SELECT COALESCE(SUM(stok_miktar),0) FROM tbstokmiktar WHERE stok_urunno=@urno");
                _cmd.Parameters.AddWithValue("@urno", _satir["sysp_urno"]);
                decimal _mevcut = Convert.ToDecimal(tools.ExecuteScalarCE(_cmd));
                _cmd = new SqlCeCommand("SELECT " + _fiyat + " FROM tburunbirim WHERE bi_urno=@urno AND bi_birim=@birim");
                _cmd.Parameters.AddWithValue("@urno", _satir["sysp_urno"]);
                _cmd.Parameters.AddWithValue("@birim", _satir["sysp_birim"]);
                DataRowCollection _fiyatlar = tools.ExecuteCE(_cmd);
                _cmd = new SqlCeCommand("UPDATE tbstoksayimsp SET sysp_mevmiktar=@mevcut, sysp_urfiyat=@fiyat WHERE sysp_no=@no");
                _cmd.Parameters.AddWithValue("@mevcut", _mevcut);
                _cmd.Parameters.AddWithValue("@fiyat", _fiyatlar.Count > 0 ? Convert.ToDecimal(_fiyatlar[0][0]) : 0);
                _cmd.Parameters.AddWithValue("@no", _satir["sysp_no"]);
                tools.ExecuteNonQueryCE(_cmd);
            }
        }
    }
}
