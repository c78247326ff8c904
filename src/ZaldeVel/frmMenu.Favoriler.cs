/*
 * Handles frmMenu's favorites, the opening of several menu forms, and the KM entry panel.
 * Favorites are stored as a comma-separated list of menu tag numbers in the current user's "Mobile
 * Beldelix" registry key. The add and delete handlers edit that list and call Favorites() to
 * redraw, and favorite clicks are routed by tag to the main menu handlers. The form-opening
 * handlers check permission and VeriAlYapildi flags, store the tag in
 * Belge.AnaMenudeSecilmisOlanIslem, then show the form's static instance or create a new one.
 * _KMGiris opens the KM panel and clears today's matching row; the keypad fills the box chosen by
 * _KMSecili, and btnEkle_Click validates and inserts the reading.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using static ZaldeVel.DataAccessLayer;
using Microsoft.Win32;

namespace ZaldeVel
{
    public partial class frmMenu : Form
    {
        #region FAVORİ

        /// <summary>
        /// Adds the clicked menu's tag to the favorites list. ShowHideIcons runs first, and since
        /// the add icons are visible whenever one can be clicked, this hides them again. Tags are
        /// 1-based, because _favoriBasliklar is read at tag minus one.
        /// </summary>
        private void pcbAdd1_Click(object sender, EventArgs e)
        {
            ShowHideIcons();

            string _gelen = ((PictureBox)sender).Tag.ToString();
            // CreateSubKey opens the key, creating it if it is absent. _defaults is used while the
            // value does not exist yet.
            string _veri = Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("Favoriler", _defaults).ToString();

            string[] _parcaladik = _veri.Split(',');
            
            // More than eight parts means nine favorites are already stored, which is the limit.
            // An empty stored value splits into one empty part, so it counts as one.
            if (_parcaladik.Length > 8)
            {
                MessageBox.Show("Favorilere en fazla 9 ekleme yapabilirsiniz.", "Dikkat!",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // This is an exact string comparison, so tag "5" matches only a stored "5".
            for (int i = 0; i < _parcaladik.Length; i++)
            {
                if (_gelen == _parcaladik[i])
                {
                    MessageBox.Show("'" + _favoriBasliklar[Convert.ToInt16(_gelen) - 1] + "' favorilerde bulunmaktadır.", "Bilgi",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
            }

            // Appends the tag, collapses the doubled comma and trims both ends. For example, "1,5"
            // with tag 7 gives "1,5,7,,", then "1,5,7," and finally "1,5,7". An empty list with
            // tag 7 gives ",7," and then "7".
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Favoriler", (_veri + "," + _gelen + ",").Replace(",,", ",").TrimStart(',').TrimEnd(','));

            MessageBox.Show("'" + _favoriBasliklar[Convert.ToInt16(_gelen) - 1] + "' favorilere eklendi.", "Bilgi",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Favorites() redraws the favorite slots from the updated value.
            Favorites();
        }

        /// <summary>
        /// Removes the clicked favorite after a Yes/No confirmation. Answering No leaves the
        /// registry untouched, although the delete icons have already been toggled off.
        /// </summary>
        private void pcbDelete1_Click(object sender, EventArgs e)
        {
            ShowHideIcons();

            Int32 _gelen = Convert.ToInt32(((PictureBox)sender).Tag);

            if (MessageBox.Show("'" + _favoriBasliklar[_gelen - 1] + "' menüsünü favorilerden kaldırmak istediğinizden emin misiniz?", "Onay",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            String _veri = Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("Favoriler", _defaults).ToString();

            string[] _parcaladik = _veri.Split(',');

            string _yeni = "";

            // Rebuilds the list, keeping every part that differs from the tag, so repeated copies
            // of the tag are all dropped. For example, "2,7,9" with tag 7 gives "2,9," and, after
            // the trim, "2,9".
            for (int i = 0; i < _parcaladik.Length; i++)
            {
                if (_gelen.ToString() != _parcaladik[i])
                {
                    _yeni += _parcaladik[i] + ",";
                }
            }

            // If the tag was the only entry, an empty string is stored.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Favoriler", _yeni.TrimEnd(','));

            Favorites();
        }

        /// <summary>
        /// Routes a favorite slot's click to the main menu handler for its tag, passing the same
        /// sender so that the handler receives this control. A tag with no case does nothing.
        /// </summary>
        private void pcbFavori1_Click(object sender, EventArgs e)
        {
            switch (((PictureBox)sender).Tag.ToString())
            {
                #region FaturaSTOK
                // Tags 1 to 4 and tag 19 all share pcbFaturalar_Click; only the tag carried by
                // sender differs between them.
                case "1":
                case "2":
                case "3":
                case "4":
                    pcbFaturalar_Click(sender, e);
                    break;
                #endregion

                #region Tahsilat
                case "5":
                    pcbTahsilat_Click(sender, e);
                    break;
                #endregion

                #region Depo Hareketi
                case "6":
                case "7":
                case "8":
                    pcbDepoHareketi_Click(sender, e);
                    break;
                #endregion

                #region Belgeler
                case "9":
                    pcbBelgeler_Click(sender, e);
                    break;
                #endregion

                #region Veri Al
                case "10":
                    pcbVeriAl_Click(sender, e);
                    break;
                #endregion

                #region Veri Gönder
                case "11":
                    pcbVeriGonder_Click(sender, e);
                    break;
                #endregion

                #region Ayarları Al
                case "12":
                    pcbAyarlariAl_Click(sender, e);
                    break;
                #endregion

                #region Ayarlar
                case "13":
                    pcbAyarlar_Click(sender, e);
                    break;
                #endregion

                #region Sayım
                case "14":
                    pcbSayimKontrolsuz_Click(sender, e);
                    break;
                case "15":
                    pcbSayimKontrollu_Click(sender, e);
                    break;

                case "16":
                    pcbSayimOnline_Click(sender, e);
                    break;

                #endregion

                #region Etiket
                case "17":
                    pcbEtiket_Click(sender, e);
                    break;
                #endregion

                #region Araç Stok
                case "18":
                    pcbAracStok_Click(sender, e);
                    break;
                #endregion
                
                #region Sipariş
                case "19":
                    pcbFaturalar_Click(sender, e);
                    break;
                #endregion
            }
        }
        #endregion

        #region ANA MENU EVENTS

        /// <summary>
        /// Opens the controlled count form. Permission flag 23 in Diger.Yetkiler must be "1";
        /// otherwise only a message is shown.
        /// </summary>
        private void pcbSayimKontrollu_Click(object sender, EventArgs e)
        {
            frmSayimKontrollu _frmKontrollu;

            if (Diger.Yetkiler[23].ToString() != "1")
            {
                MessageBox.Show("Yeni bir sayım oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri " + Diger.Provider + " Programı'ndan açın.", "Dikkat",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // If the VeriAlYapildi flag is missing or false, the user is asked whether to
                // continue, with No as the default button.
                if (!Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false)))
                {
                    if (MessageBox.Show("Veri Al işlemi yapmadığınızdan dolayı bu işlemi gerçekleştiremezsiniz. Devam etmek istiyor musunuz?", "Dikkat!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                // The clicked control's tag is stored as the selected operation before the form
                // opens.
                Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
                try
                {
                    // Reuses the static instance. If accessing it throws, for example because it
                    // is null or disposed, the catch creates a new form. Failures there are
                    // swallowed, so the user sees nothing.
                    frmSayimKontrollu.frmSayim.TopMost = true;
                    frmSayimKontrollu.frmSayim.Show();
                }
                catch
                {
                    try
                    {
                        _frmKontrollu = new frmSayimKontrollu();
                        Cursor.Current = Cursors.Default;
                        _frmKontrollu.Show();
                    }
                    catch
                    {
                    }
                }
                // Runs after every path through the else branch, including a failed open.
                GC.Collect();
            }
        }

        /// <summary>
        /// Follows the same flow as pcbSayimKontrollu_Click, but without the VeriAlYapildi check.
        /// </summary>
        private void pcbSayimKontrolsuz_Click(object sender, EventArgs e)
        {
            frmSayimKontrolsuz _frmKontrolsuz;

            if (Diger.Yetkiler[23].ToString() != "1")
            {
                MessageBox.Show("Yeni bir sayım oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri " + Diger.Provider + " Programı'ndan açın.", "Dikkat",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
                try
                {
                    frmSayimKontrolsuz.frmKntszSym.TopMost = true;
                    frmSayimKontrolsuz.frmKntszSym.Show();
                }
                catch
                {
                    try
                    {
                        _frmKontrolsuz = new frmSayimKontrolsuz();
                        Cursor.Current = Cursors.Default;
                        _frmKontrolsuz.Show();
                    }
                    catch
                    {
                    }
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Follows the same flow as pcbSayimKontrolsuz_Click, for frmSayimOnline.
        /// </summary>
        private void pcbSayimOnline_Click(object sender, EventArgs e)
        {
            frmSayimOnline _frmSayimOnline;

            if (Diger.Yetkiler[23].ToString() != "1")
            {
                MessageBox.Show("Yeni bir sayım oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri " + Diger.Provider + " Programı'ndan açın.", "Dikkat",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
                try
                {
                    frmSayimOnline.frmSayimOnlin.TopMost = true;
                    frmSayimOnline.frmSayimOnlin.Show();
                }
                catch
                {
                    try
                    {
                        _frmSayimOnline = new frmSayimOnline();
                        Cursor.Current = Cursors.Default;
                        _frmSayimOnline.Show();
                    }
                    catch
                    {
                    }
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Opens frmEtiket. It has the VeriAlYapildi check but no permission check.
        /// </summary>
        private void pcbEtiket_Click(object sender, EventArgs e)
        {
            if (!Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false)))
            {
                if (MessageBox.Show("Veri Al işlemi yapmadığınızdan dolayı bu işlemi gerçekleştiremezsiniz. Devam etmek istiyor musunuz?", "Dikkat!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }

            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            try
            {
                frmEtiket.frmEtikt.TopMost = true;
                frmEtiket.frmEtikt.Show();
            }
            catch
            {
                try
                {
                    frmEtiket _frmEtiket = new frmEtiket();
                    Cursor.Current = Cursors.Default;
                    _frmEtiket.Show();
                }
                catch
                {
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Opens frmAracStok with neither the permission check nor the VeriAlYapildi check.
        /// </summary>
        private void pcbAracStok_Click(object sender, EventArgs e)
        {
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            try
            {
                frmAracStok.frmAracStk.TopMost = true;
                frmAracStok.frmAracStk.Show();
            }
            catch
            {
                try
                {
                    frmAracStok _frmAracStk = new frmAracStok();
                    Cursor.Current = Cursors.Default;
                    _frmAracStk.Show();
                }
                catch
                {
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Tabs 0 and 1 are pages. Tab 2 asks to exit and tab 3 toggles the edit icons, and both
        /// set the selection back to lastTabPageIndex. Tab 3's caption follows the page currently
        /// shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    tabControl1.TabPages[3].Text = "Kaldır";
                    break;
                case 1:
                    tabControl1.TabPages[3].Text = "Ekle";
                    break;
                case 2:
                    if (MessageBox.Show("Programdan çıkmak istediğinizden emin misiniz?", "Çıkış",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Deletes the global atom found under Diger.Provider before exiting.
                        UInt16 atomProvider = GlobalFindAtom(Diger.Provider);
                        GlobalDeleteAtom(atomProvider);
                        Application.Exit();
                    }
                    else
                    {
                        // Answering No returns to the page that was shown before.
                        tabControl1.SelectedIndex = lastTabPageIndex;
                    }
                    break;
                case 3:
                    // Toggles the icons of the page in lastTabPageIndex, which still holds the
                    // page the user came from.
                    ShowHideIcons();
                    tabControl1.SelectedIndex = lastTabPageIndex;
                    break;
            }
            // After tabs 2 and 3 the selection has already been set back, so this keeps
            // lastTabPageIndex on a page index.
            lastTabPageIndex = tabControl1.SelectedIndex;
        }
        #endregion

        /// <summary>
        /// Toggles the add icons (page 1) or the delete icons (page 0) for the page in
        /// lastTabPageIndex. Any other value does nothing.
        /// </summary>
        private void ShowHideIcons()
        {
            // The visibility of the first icon decides the new state for the whole group, so all
            // the icons flip together.
            bool _durum = !pcbAdd1.Visible;
            switch (lastTabPageIndex)
            {
                case 1:
                    pcbAdd1.Visible =
                    pcbAdd2.Visible =
                    pcbAdd3.Visible =
                    pcbAdd4.Visible =
                    pcbAdd5.Visible =
                    pcbAdd6.Visible =
                    pcbAdd7.Visible =
                    pcbAdd8.Visible =
                    pcbAdd9.Visible =
                    pcbAdd10.Visible =
                    pcbAdd11.Visible =
                    pcbAdd12.Visible =
                    pcbAdd13.Visible =
                    pcbAdd14.Visible =
                    pcbAdd15.Visible =
                    pcbAdd16.Visible =
                    pcbAdd17.Visible =
                    pcbAdd18.Visible =
                    pcbAdd19.Visible = _durum;
                    break;
                case 0:
                    // The delete icons follow pcbDelete1. Only slots that have an image are
                    // changed, so an empty slot's delete icon keeps whatever state it had.
                    _durum = !pcbDelete1.Visible;
                    if (pcbFavori1.Image != null) pcbDelete1.Visible = _durum;
                    if (pcbFavori2.Image != null) pcbDelete2.Visible = _durum;
                    if (pcbFavori3.Image != null) pcbDelete3.Visible = _durum;
                    if (pcbFavori4.Image != null) pcbDelete4.Visible = _durum;
                    if (pcbFavori5.Image != null) pcbDelete5.Visible = _durum;
                    if (pcbFavori6.Image != null) pcbDelete6.Visible = _durum;
                    if (pcbFavori7.Image != null) pcbDelete7.Visible = _durum;
                    if (pcbFavori8.Image != null) pcbDelete8.Visible = _durum;
                    if (pcbFavori9.Image != null) pcbDelete9.Visible = _durum;
                    break;
            }
        }
        
        /// <summary>
        /// Opens the KM panel for an opening (true) or closing (false) entry, but only when setting
        /// pda_kmkontrol is "E", compared case-insensitively.
        /// </summary>
        private void _KMGiris(bool _girisOrCikis)
        {
            if (tools.ExecuteScalarCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='pda_kmkontrol'").ToUpper() != "E") return;
            
            pnlKM.Visible = true;
            pnlKM.Enabled = true;
            pnlKM.BringToFront();
            if (_girisOrCikis) // geliyorsa araç açılış
            {
                // _girisCikis builds the km_durum label here and in btnEkle_Click, so the delete
                // below and the later insert use the same text.
                _girisCikis = "Açılış";
            }
            else // siteye gidiyorsa Araç Kapanış
            {
                _girisCikis = "Kapanış";
            }
            Cursor.Current = Cursors.WaitCursor;
            // DoEvents lets the wait cursor and the panel paint before the database work starts.
            Application.DoEvents();
            try
            {
                SqlCeCommand _Command = new SqlCeCommand("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='pda_kmkontrol'", DataAccessLayer.Connection());
                if (_Command.ExecuteScalar().ToString().ToUpper() == "E")
                {
                    // Deletes this person's row with the same label from today, so saving again
                    // replaces it instead of adding a second row.
                    _Command.CommandText = "DELETE FROM tbkilometre WHERE km_durum=@km_durum AND km_islemtarihi>=@km_islemtarihi1 AND km_islemtarihi<=@km_islemtarihi2 AND km_perno=@km_perno";
                    _Command.Parameters.Add("@km_durum", SqlDbType.NVarChar).Value = "Araç " + _girisCikis + " KM";
                    // The day bounds are sent as dates, whatever the device's date order.
                    _Command.Parameters.Add("@km_islemtarihi1", SqlDbType.DateTime).Value = DateTime.Today;
                    // 86399 seconds past midnight is 23:59:59, so the range covers the whole of
                    // today.
                    _Command.Parameters.Add("@km_islemtarihi2", SqlDbType.DateTime).Value = DateTime.Today.AddSeconds(86399);
                    _Command.Parameters.Add(new SqlCeParameter("@km_perno", Personel.No));
                    _Command.ExecuteNonQuery();

                    pnlKM.Enabled = true;
                    pnlKM.Visible = true;
                    pnlKM.BringToFront();
                }
            }
            catch
            {
                // Any failure in the query or the delete ends up here.
                MessageBox.Show("Lütfen Veri Al işlemi yapın.", "Uyarı!", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Makes the online label blink by flipping its Enabled state on each tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                lblOnlineCalisiliyor.Enabled = !lblOnlineCalisiliyor.Enabled;
                Application.DoEvents();
            }
            catch { }
        }

        /// <summary>
        /// A shared keypad key: appends the button's caption to the KM box or txtIrsaliyeNo,
        /// whichever one _KMSecili points at.
        /// </summary>
        private void btn1_Click(object sender, EventArgs e)
        {
            if (_KMSecili) // KM textbox u ise
            {
                txtKM.Text += ((Button)sender).Text;
            }
            else
            {
                txtIrsaliyeNo.Text += ((Button)sender).Text;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (_KMSecili) // KM textbox u ise
            {
                // This guard keeps Substring from receiving a negative length when the box is
                // empty.
                if (txtKM.Text.Length > 0)
                {
                    txtKM.Text = txtKM.Text.Substring(0, txtKM.Text.Length - 1);
                }
            }
            else
            {
                if (txtIrsaliyeNo.Text.Length > 0)
                {
                    txtIrsaliyeNo.Text = txtIrsaliyeNo.Text.Substring(0, txtIrsaliyeNo.Text.Length - 1);
                }
            }
        }

        private void btnX_Click(object sender, EventArgs e)
        {
            pnlKeypad.Visible = false;
            pnlKeypad.Enabled = false;
            Application.DoEvents();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks the KM box whichever field the keypad is currently editing.
            if (txtKM.Text.Length == 0)
            {
                MessageBox.Show("Kilometre girmediniz.", "Hata!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            pnlKeypad.Visible = false;
            pnlKeypad.Enabled = false;
            Application.DoEvents();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            if (_KMSecili) // KM textbox u ise
            {
                txtKM.Text = "";
            }
            else
            {
                txtIrsaliyeNo.Text = "";
            }
        }

        private void txtKM_GotFocus(object sender, EventArgs e)
        {
            _KMSecili = true; // KM textbox u secili
            pnlKeypad.Visible = true;
            pnlKeypad.Enabled = true;
            pnlKeypad.BringToFront();
            Application.DoEvents();
        }

        /// <summary>
        /// Unlike txtKM_GotFocus, this does not bring the keypad to the front.
        /// </summary>
        private void txtIrsaliyeNo_GotFocus(object sender, EventArgs e)
        {
            _KMSecili = false; // KM textbox u secili degil; irsaliyeNo
            pnlKeypad.Visible = true;
            pnlKeypad.Enabled = true;
        }

        /// <summary>
        /// Saves a KM reading. The reading must parse as a decimal and must not be below the stored
        /// closing reading. The txtIrsaliyeNo values then go to the registry and a row is inserted
        /// into tbkilometre.
        /// </summary>
        private void btnEkle_Click(object sender, EventArgs e)
        {
            pnlKeypad.Visible = false; // keypad kapaliyor

            try
            {
                decimal _km = Convert.ToDecimal(txtKM.Text);
                // The lower-bound check applies to both opening and closing entries.
                if (tools.ExecuteScalarCE("SELECT COUNT(km_deger) FROM tbkilometre WHERE km_durum='Araç Kapanış KM'") != "0")
                {
                    // Prefixing "0" turns an empty result into "0" and leaves a number's value
                    // unchanged, so "1500" becomes "01500". With 1500 stored, an entry of 1490 is
                    // rejected.
                    if (_km <
                        Convert.ToDecimal("0" + tools.ExecuteScalarCE("SELECT km_deger FROM tbkilometre WHERE km_durum='Araç Kapanış KM'")) )
                    {
                        MessageBox.Show("Açılış kilometresi önceki kapanış kilometresinden daha düşük olamaz.", "Giriş Hatası",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                } // son kapanıs km check
            }
            catch
            {
                // Both a non-numeric entry and a failed query end up here.
                MessageBox.Show("Lütfen geçerli bir kilometre verisi girin.", "Giriş Hatası",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Cursor.Current = Cursors.WaitCursor; // Cursor Wait Cursor yapılıyor

            // An empty txtIrsaliyeNo clears both stored values, so a date is not kept without a
            // number.
            if (txtIrsaliyeNo.Text.Length == 0)
            {
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("IrsaliyeTarihi", "");
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("IrsaliyeNo", "");
            }
            else
            {
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("IrsaliyeTarihi", dtpIrsaliyeTarihi.Text);
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("IrsaliyeNo", txtIrsaliyeNo.Text);
            }

            // Every value is sent as text, and the timestamp uses a fixed year-month-day layout.
            // The delete in _KMGiris compares km_islemtarihi against DateTime parameters.
            string _islemTarihi = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // This label matches the one the _KMGiris delete uses and, for a closing entry, the
            // one the lower-bound query reads.
            string _durum = "Araç " + _girisCikis + " KM";
            string _deger = txtKM.Text.ToString();
            
            SqlCeCommand _commandInsert = new SqlCeCommand();

            _commandInsert = new SqlCeCommand("INSERT INTO tbkilometre(km_perno,km_deger,km_islemtarihi,km_durum,km_aciklama) VALUES (@km_perno,@km_deger,@km_islemtarihi,@km_durum,@km_aciklama)", DataAccessLayer.Connection());
            _commandInsert.Parameters.Add("@km_perno", SqlDbType.NVarChar).Value = Convert.ToString(Personel.No);
            _commandInsert.Parameters.Add("@km_deger", SqlDbType.NVarChar).Value = _deger.ToString();
            _commandInsert.Parameters.Add("@km_islemtarihi", SqlDbType.NVarChar).Value = _islemTarihi.ToString();
            _commandInsert.Parameters.Add("@km_durum", SqlDbType.NVarChar).Value = _durum.ToString();
            _commandInsert.Parameters.Add("@km_aciklama", SqlDbType.NVarChar).Value = txtBoxAciklama.Text.ToString();

            _commandInsert.ExecuteNonQuery();

            // The local insert has already run, so an upload error leaves the row saved and is
            // only reported.
            if (Diger.IsWorkingOnLine)
            {
                try
                {
                    tools.onLineUpload(5);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Belge sunucuya gönderilirken bir hata meydan geldi." + ex.Message, "Hata!",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Resets the panel and progress controls whether or not an upload ran.
            pnlKM.Visible = false; // KM paneli kapatılıyor
            txtProcesses.Visible = false;
            txtProcesses.Text = "";
            progressBar1.Visible = false;
            progressBar1.Value = 0;
            Cursor.Current = Cursors.Default;
            Application.DoEvents();

            // A closing entry goes straight on to sending data. pcbVeriGonder is passed as sender
            // so that handler receives its own control rather than btnEkle.
            if (_girisCikis == "Kapanış")
            {
                pcbVeriGonder_Click(pcbVeriGonder, e);
            }
        }

        /// <summary>
        /// Each time the form is activated, the OnLineCalisiliyor registry flag turns the timer and
        /// the blinking label on or off.
        /// </summary>
        private void frmMenu_Activated(object sender, EventArgs e)
        {
            timer1.Enabled =  Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OnLineCalisiliyor", false));
            lblOnlineCalisiliyor.Visible = timer1.Enabled;
        }
    }     
}
