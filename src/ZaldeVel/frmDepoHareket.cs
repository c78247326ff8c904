/*
 * Reuses the basket screen for depot movements: two depot pickers take the customer label's place,
 * Devam becomes a save that runs on this form, and a print item is added. Each time the form loads
 * or is activated, the mode chosen in the main menu sets the title and locks the vehicle side.
 * Saving writes one header row, then for every basket line a basket row, an out and an in stock
 * row, and an update of the vehicle's own stock count. The form stays open after saving so the
 * last document can be printed, and the server upload waits until the form closes.
 */
namespace ZaldeVel
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;

    /// <summary>
    /// Depot movements on the document basket: 6 depot transfer between two chosen depots, 7 vehicle
    /// loading from a chosen depot into the vehicle (Personel.Depo), 8 vehicle unloading the other
    /// way (Belge.AnaMenudeSecilmisOlanIslem). Prices come from the column the depo_hareket_fiyat
    /// setting names; Kaydet writes tbdepohareket, tbdeposepet, the stock rows and the vehicle stock.
    /// </summary>
    public class frmDepoHareket : frmHareketBaslangic
    {
        /// <summary>
        /// Latest instance; the Disposed handler below clears it.
        /// </summary>
        public static frmDepoHareket frmDH;
        private ComboBox cmbCikisDepo;
        private ComboBox cmbGirisDepo;
        /// <summary>
        /// Number of the last saved movement, read back after the header insert; it stays empty
        /// until the first save, and Yazdır prints it.
        /// </summary>
        private string _dhNo = "";
        /// <summary>
        /// Set by any save made while online; once true it stays true until the form closes, where
        /// it triggers a single upload.
        /// </summary>
        private bool _gonderilecek;

        public frmDepoHareket()
        {
            frmDH = this;
            // A closed form is not shown again: the next caller makes a new one.
            this.Disposed += delegate { frmDH = null; };
            // Clearing the edit flag stops the base Load from copying frmBelgeler.dtSipSat into
            // the basket, so a depot movement always starts from an empty basket.
            DataAccessLayer.Belge.Guncelle = false;
            tools.CariBilgileriSifirla();
            // The basket is static and shared with the other document screens, so lines left from
            // an earlier document are dropped here.
            sepet.Clear();
            this.cmbCikisDepo = new ComboBox();
            this.cmbGirisDepo = new ComboBox();
            this.cmbCikisDepo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCikisDepo.Location = new System.Drawing.Point(2, 0);
            this.cmbCikisDepo.Name = "cmbCikisDepo";
            this.cmbCikisDepo.Size = new System.Drawing.Size(116, 22);
            this.cmbGirisDepo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGirisDepo.Location = new System.Drawing.Point(122, 0);
            this.cmbGirisDepo.Name = "cmbGirisDepo";
            this.cmbGirisDepo.Size = new System.Drawing.Size(116, 22);
            // The depot pickers sit at the top where the customer label was, because a depot
            // movement has no customer.
            this.Controls["lblCari"].Visible = false;
            this.Controls.Add(this.cmbCikisDepo);
            this.Controls.Add(this.cmbGirisDepo);
            // Item 0 is the base form's Devam item; its handler still calls the overridden Devam,
            // which saves here, hence the new caption.
            this.Menu.MenuItems[0].Text = "Kaydet";
            MenuItem _mniYazdir = new MenuItem();
            _mniYazdir.Text = "Yazdır";
            _mniYazdir.Click += new EventHandler(this.mniYazdir_Click);
            // Inserted at index 1 so the menu reads Kaydet, Yazdır, then the base Satır Sil and
            // Geri items.
            this.Menu.MenuItems.Add(1, _mniYazdir);
            // Load covers the first showing and Activated every return to the form, so a mode
            // change made in the main menu is picked up.
            this.Load += new EventHandler(this.frmDepoHareket_Activated);
            this.Activated += new EventHandler(this.frmDepoHareket_Activated);
            this.Closed += new EventHandler(this.frmDepoHareket_Closed);
        }

        /// <summary>The mode is read each time the form comes up; the vehicle side is fixed for loading and unloading.</summary>
        private void frmDepoHareket_Activated(object sender, EventArgs e)
        {
            // The pickers are bound only once, so the user's depot choices survive later
            // activations.
            if (cmbCikisDepo.DataSource == null)
            {
                cmbCikisDepo.DataSource = tools.ExecuteTableCE("SELECT dp_no, dp_adi FROM tbdepo ORDER BY dp_no");
                cmbCikisDepo.DisplayMember = "dp_adi";
                cmbCikisDepo.ValueMember = "dp_no";
                cmbGirisDepo.DataSource = tools.ExecuteTableCE("SELECT dp_no, dp_adi FROM tbdepo ORDER BY dp_no");
                cmbGirisDepo.DisplayMember = "dp_adi";
                cmbGirisDepo.ValueMember = "dp_no";
            }
            int _islem = DataAccessLayer.Belge.AnaMenudeSecilmisOlanIslem;
            this.Text = _islem == 7 ? "ARAÇ YÜKLEME" : _islem == 8 ? "ARAÇ BOŞALTMA" : "DEPO TRANSFERİ";
            // Loading (7) fixes the destination to the vehicle and unloading (8) fixes the source;
            // a transfer (6 or any other value) leaves both free. Example: in mode 8 the vehicle
            // depot is the out side and only the in picker can be changed.
            cmbGirisDepo.Enabled = _islem != 7;
            cmbCikisDepo.Enabled = _islem != 8;
            if (_islem == 7) cmbGirisDepo.SelectedValue = DataAccessLayer.Personel.Depo;
            if (_islem == 8) cmbCikisDepo.SelectedValue = DataAccessLayer.Personel.Depo;
        }

        protected override bool Alis
        {
            // Always false, so prices and VAT are taken as for a sale whatever BelgeTipNo holds.
            get { return false; }
        }

        protected override string FiyatKolonu(DataRow _urun)
        {
            // The first depo_hareket_fiyat setting whose value starts with bi_ names the price
            // column; with none, the base rule picks the column from bi_kullfiyat.
            foreach (DataRow _ayar in tools.ExecuteCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='depo_hareket_fiyat'"))
            {
                if (_ayar["ay_degerstr"].ToString().StartsWith("bi_")) return _ayar["ay_degerstr"].ToString();
            }
            return base.FiyatKolonu(_urun);
        }

        protected override void Devam()
        {
            object _cikis = cmbCikisDepo.SelectedValue, _giris = cmbGirisDepo.SelectedValue;
            // The values are compared as text; with nothing selected in either picker both become
            // empty strings, and the message also shows.
            if (Convert.ToString(_cikis) == Convert.ToString(_giris))
            {
                MessageBox.Show("Çıkış ve giriş deposu aynı olamaz.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // The header and every stock row share this one timestamp.
            string _tarih = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            decimal _tutar = 0;
            foreach (DataRow _satir in sepet.Rows)
            {
                // The header total is quantity times unit price with no discount; e.g. 3 × 4.50
                // plus 2 × 10 gives 33.50.
                _tutar += Convert.ToDecimal(_satir["UrunMiktari"]) * Convert.ToDecimal(_satir["BirimFiyati"]);
            }
            SqlCeCommand _cmd = new SqlCeCommand("INSERT INTO tbdepohareket (dh_tarih, dh_girisdepo, dh_belgeno, dh_cikisdepo, dh_personel, dh_belgeturu, dh_aciklama, dh_kur, dh_tutar, dh_stokhareket, dh_personelkull, dh_durum, dh_sube) VALUES (@tarih, @giris, '', @cikis, @personel, @belgeturu, '', 1, @tutar, 'E', @personel, 'A', @sube)");
            _cmd.Parameters.AddWithValue("@tarih", _tarih);
            _cmd.Parameters.AddWithValue("@giris", _giris);
            _cmd.Parameters.AddWithValue("@cikis", _cikis);
            _cmd.Parameters.AddWithValue("@personel", DataAccessLayer.Personel.No);
            // The stored document type is the form title set by the activation handler, so it
            // follows the mode.
            _cmd.Parameters.AddWithValue("@belgeturu", this.Text);
            _cmd.Parameters.AddWithValue("@tutar", _tutar);
            _cmd.Parameters.AddWithValue("@sube", DataAccessLayer.Personel.Sube);
            tools.ExecuteNonQueryCE(_cmd);
            // The number of the header just inserted is taken as the largest dh_no; the basket and
            // stock rows below are tied to it.
            _dhNo = tools.ExecuteScalarCE("SELECT MAX(dh_no) FROM tbdepohareket");

            foreach (DataRow _satir in sepet.Rows)
            {
                decimal _adet = Convert.ToDecimal(_satir["UrunMiktari"]);
                _cmd = new SqlCeCommand("INSERT INTO tbdeposepet (so_hareketno, so_adet, so_birim, so_fiyatsatis, so_kdv, so_urno, so_urkod, so_uradi, so_depo, so_urunsira) VALUES (@no, @adet, @birim, @fiyat, @kdv, @urno, @urkod, @uradi, @depo, @sira)");
                _cmd.Parameters.AddWithValue("@no", _dhNo);
                _cmd.Parameters.AddWithValue("@adet", _adet);
                _cmd.Parameters.AddWithValue("@birim", _satir["UrunBirim"]);
                _cmd.Parameters.AddWithValue("@fiyat", Convert.ToDecimal(_satir["BirimFiyati"]));
                _cmd.Parameters.AddWithValue("@kdv", _satir["UrunKdv"]);
                _cmd.Parameters.AddWithValue("@urno", _satir["UrunNo"]);
                _cmd.Parameters.AddWithValue("@urkod", _satir["UrunKodu"]);
                _cmd.Parameters.AddWithValue("@uradi", _satir["UrunAdi"]);
                // Basket rows are recorded under the destination depot.
                _cmd.Parameters.AddWithValue("@depo", _giris);
                _cmd.Parameters.AddWithValue("@sira", _satir["UrunSira"]);
                tools.ExecuteNonQueryCE(_cmd);
                // Out of one depot, into the other; only the vehicle's own stock is kept on the device.
                foreach (object[] _hareket in new object[][] { new object[] { _cikis, "C", -_adet }, new object[] { _giris, "G", _adet } })
                {
                    _cmd = new SqlCeCommand("INSERT INTO tbstok2008 (so_islemno, so_islemyeri, so_islem, so_adet, so_fiyatsatis, so_islemtarihi, so_urno, so_depo, so_izahat, so_sube) VALUES (@no, 'DEPO', @islem, @adet, @fiyat, @tarih, @urno, @depo, 'Depo Hareket Fişi', @sube)");
                    _cmd.Parameters.AddWithValue("@no", _dhNo);
                    _cmd.Parameters.AddWithValue("@islem", _hareket[1]);
                    // The quantity is stored as a positive number in both rows, and so_islem
                    // carries the direction, C for out and G for in. The signed value in the third
                    // slot is used only for the vehicle stock below.
                    _cmd.Parameters.AddWithValue("@adet", _adet);
                    _cmd.Parameters.AddWithValue("@fiyat", Convert.ToDecimal(_satir["BirimFiyati"]));
                    _cmd.Parameters.AddWithValue("@tarih", _tarih);
                    _cmd.Parameters.AddWithValue("@urno", _satir["UrunNo"]);
                    _cmd.Parameters.AddWithValue("@depo", _hareket[0]);
                    _cmd.Parameters.AddWithValue("@sube", DataAccessLayer.Personel.Sube);
                    tools.ExecuteNonQueryCE(_cmd);
                    // Only the depot equal to Personel.Depo, the vehicle, keeps a running count on
                    // the device; the other side is skipped.
                    if (Convert.ToInt32(_hareket[0]) != DataAccessLayer.Personel.Depo) continue;
                    // A product with no count row gets a new row holding the signed amount;
                    // otherwise the amount is added. Example: loading 3 units adds 3 to the
                    // vehicle, and unloading 5 units of a product with no row inserts -5.
                    _cmd = new SqlCeCommand(tools.ExecuteScalarCE(new SqlCeCommand("SELECT COUNT(*) FROM tbstokmiktar WHERE stok_urunno=" + _satir["UrunNo"])) == "0"
                        ? "INSERT INTO tbstokmiktar (stok_urunno, stok_miktar) VALUES (@urno, @adet)"
                        : "UPDATE tbstokmiktar SET stok_miktar=stok_miktar + @adet WHERE stok_urunno=@urno");
                    _cmd.Parameters.AddWithValue("@adet", (decimal)_hareket[2]);
                    _cmd.Parameters.AddWithValue("@urno", _satir["UrunNo"]);
                    tools.ExecuteNonQueryCE(_cmd);
                }
            }
            // Working online, the movements go to the server when this form closes, so that they can still be printed.
            _gonderilecek |= DataAccessLayer.Diger.IsWorkingOnLine;
            // Emptying the basket after saving makes the base empty-basket check refuse a second
            // save of the same lines.
            sepet.Clear();
            SepetiYaz();
            MessageBox.Show("Depo hareketi kaydedildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void mniYazdir_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the most recently saved movement; before any save _dhNo is still empty.
                tools._depoHareketYazdir(_dhNo, "3", "Depo Hareket Fişi", tools._donem);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fiş yazdırılamadı.\n\n" + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void frmDepoHareket_Closed(object sender, EventArgs e)
        {
            // If nothing was saved while online, there is nothing to send.
            if (!_gonderilecek) return;
            try
            {
                tools.onLineUpload(4);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Belge sunucuya gönderilirken bir hata meydan geldi." + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
