/*
 * Downloads the server's data into the device's local database, and also its settings when the
 * _isGetSettings field is set. VeriAl runs a chain of checks before any download starts: token,
 * server year against device year, user confirmation, server reachability, version, a second token
 * and the company's active state. A final check compares the staff member's route with the
 * server's copy. Only when every check passes does it call the tools.wsDown* methods in a fixed
 * order. It moves a progress bar and records completion flags in the registry. The password panel
 * handlers rerun the download with a newly typed password, and Favorites fills nine shortcut slots
 * from a registry list.
 */
using System;
using System.Drawing;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Microsoft.WindowsCE.Forms;
namespace ZaldeVel
{
	public partial class frmMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every failed check leaves the method quietly or with a message; only the innermost
		/// branch downloads data. Callers set _isGetSettings to choose whether the setting tables
		/// are fetched as well, and btnOnay_Click clears it afterwards.
		/// </summary>
		private void VeriAl()
        {
            tools.SetWSURL();
            // If this first token request fails, the method does nothing at all: no message, no
            // cursor change and no flag change.
            if (!tools.GetToken())
            {
            }
            else
            {
                // The server sends its current year wrapped in XML.
                string result = tools._ws.exportDataXML(tools.Token, "SELECT YEAR(CURDATE())");
                // The two Replace calls strip exactly this opening and closing wrapper and leave
                // only the digits. A reply in any other shape keeps its tags, fails the comparison
                // below and shows the wrong-year warning.
                result = result.Replace("<table><rows><row><YEAR(CURDATE())>", "");
                result = result.Replace("</YEAR(CURDATE())></row></rows></table>", "");
                // The server's year is compared with the device clock, so a device set to the
                // wrong year cannot start a download.
                if (result != DateTime.Now.Year.ToString())
                    MessageBox.Show("Çalışma yılınız hatalı. Lütfen elterminali tarihini düzeltiniz.", "Uyarı",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (
                    MessageBox.Show("Veri alma işlemi başlatılsın mı?", "Onay", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // When the user declines, the cursor is reset and the sending flag is cleared
                    // before the notice appears.
                    Cursor.Current = Cursors.Default;
                    DataAccessLayer.Diger.IsDataSendingCurrently = false;
                    MessageBox.Show(
                        "\"Veri Al\" işlemi iptal edildi. Daha önce veri almadıysanız cihazınızı kullanamayacaksınız.\n\nLütfen sahaya çıkmadan önce verileri aldığınızdan emin olun.",
                        "İptal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    progressBar1.Value = 0;
                    progressBar1.BringToFront();
                    progressBar1.Visible = true;

                    lblDurum.Text = "";
                    // The status label is placed directly under the progress bar.
                    lblDurum.Top = progressBar1.Top + progressBar1.Height;
                    lblDurum.BringToFront();
                    lblDurum.Visible = true;

                    Cursor.Current = Cursors.WaitCursor;

                    lblDurum.Text = "Sunucu bağlantısı kontrol ediliyor.";

                    // DoEvents lets the label repaint before the blocking server check. The whole
                    // download runs on the UI thread, which is why DoEvents follows every status
                    // change below.
                    Application.DoEvents();

                    if (!DataAccessLayer.SunucuBaglantisiVarMi())
                    {
                        DataAccessLayer.Diger.IsDataSendingCurrently = false;
                        MessageBox.Show("Lütfen cihazınızı sunucuya bağlayın.", "Hata!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else
                    {
                        try
                        {
                            // The period comes from the local settings table. If the read throws,
                            // the device clock's year is used instead.
                            tools._donem = tools.ExecuteScalarCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='donem'");
                        }
                        catch
                        {
                            tools._donem = DateTime.Now.Year.ToString();
                        }

                        lblDurum.Text = "Versiyon kontrolü yapılıyor.";
                        Application.DoEvents();
                        tools.VersionControl();

                        lblDurum.Text = "Yetki kontrolü yapılıyor.";
                        Application.DoEvents();

                        // A second token request follows the version check. A Token of "-1" opens
                        // the password panel; the new password comes back in through
                        // txtPassword_KeyPress or btnOnay_Click, which start the download again.
                        if (!tools.GetToken())
                        {
                            if (tools.Token == "-1")
                            {
                                Cursor.Current = Cursors.Default;
                                pnlGuncelSifre.Show();
                                pnlGuncelSifre.BringToFront();
                                txtPassword.Focus();
                                txtPassword.Text = "";
                            }
                            else
                            {
                                Cursor.Current = Cursors.Default;
                                // Any other token failure only hides the progress controls and
                                // shows no message.
                                progressBar1.Visible = false;
                                lblDurum.Visible = false;
                            }
                        }
                        else if (
                            Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                .GetValue("Sunucu Tipi", (object) "Internet").ToString() != "Lokal" &&
                            Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                .GetValue("ServerID", (object) "0").ToString() == "0" &&
                            !DataAccessLayer.sirketAktif())
                        {
                            // Reached only when the server type is not "Lokal", ServerID still
                            // holds its default "0" and sirketAktif returns false. Because of
                            // short-circuit evaluation, sirketAktif is called only when the first
                            // two conditions hold.
                            Cursor.Current = Cursors.Default;
                            DataAccessLayer.Diger.IsDataSendingCurrently = false;
                            MessageBox.Show("Şirketiniz pasif görünüyor. Lütfen Servis->Ayarlar->Veri Tabanı ayarlarından sunucu ayarlarınızı kontrol edin. Ayrıntılı bilgi için lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle görüşün." + "\n\nLütfen sahaya çıkmadan önce verileri aldığınızdan emin olun.", "İptal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // The cutoff is the end of the day before the last recorded download:
                            // a stored time on any day D gives D−1 in yyyy-MM-dd form followed by
                            // 23:59:59. Convert.ToDateTime reads the stored value with the current
                            // culture. When nothing is stored, the default string in the call is
                            // used.
                            tools._sonVeriAlmaZamani =
                                Convert.ToDateTime(Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                                          .GetValue("SonVeriAlmaZamani", "01-01-2000 00:00:00")).
                                    AddDays(-1).ToString("yyyy-MM-dd") + " 23:59:59";

                            // The flag is raised before the route check; the finally block of the
                            // download clears it.
                            DataAccessLayer.Diger.IsDataSendingCurrently = true;

                            // Navigate stores the result of modulYetki for the fixed module code
                            // on every run, including runs that stop at the route check.
                            Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                .SetValue("Navigate",
                                          DataAccessLayer.modulYetki("765"));

                            // When settings are not being fetched, ps_rut from the server (first
                            // cell of the first row that Execute returns) is compared as text with
                            // the local copy. A difference stops the download and offers to send
                            // data first.
                            if (!_isGetSettings &&
                                tools.Execute("SELECT ps_rut FROM tbpersonel WHERE ps_no='" + ("" + DataAccessLayer.Personel.No).Replace("'", "''") + "'")[0][0].ToString() != tools.ExecuteScalarCE("SELECT ps_rut FROM tbpersonel WHERE ps_no='" + ("" + DataAccessLayer.Personel.No).Replace("'", "''") + "'"))
                            {
                                progressBar1.Value = 0;
                                progressBar1.Visible = false;

                                lblDurum.Text = "";
                                lblDurum.Visible = false;

                                Cursor.Current = Cursors.Default;

                                Application.DoEvents();
                                if (
                                    MessageBox.Show(
                                        "'" + DataAccessLayer.Personel.KullaniciAdi +
                                        "' personelinin rutu değiştirilmiş. Lütfen öncelikle VERİ GÖNDER yapın ve daha sonra AYARLARI AL butonunu tıklatın." + "\n\nŞimdi veri göndermek istiyor musunuz?",
                                        "Dikkat!",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.Yes)
                                {
                                    // The send handler is called with null arguments, so it must
                                    // not rely on sender or e.
                                    pcbVeriGonder_Click(null, null);
                                }
                            }
                            else
                            {
                                lblDurum.Text = "Veri alma işlemi başlatılıyor.";
                                Application.DoEvents();

                                try
                                {
                                    // VeriAlYapildi is set to false before the first table is
                                    // fetched. A download that stops partway therefore leaves it
                                    // false; it becomes true only after the last step.
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("VeriAlYapildi",
                                                  false);

                                    #region Ayarları Al

                                    // 1 adım

                                    progressBar1.Value = 1;
                                    // The bar is set to 1, 5 and 10, then moved by fixed amounts
                                    // up to 95 by the end. The amounts are added whether or not a
                                    // settings step runs, so both kinds of run move the bar the
                                    // same way.
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Genel Ayarlar Alınıyor.";
                                        Application.DoEvents();
                                        // General settings come first, then the staff information,
                                        // and then the cari data is reset.
                                        tools.wsDownAyarlarGenel();
                                        tools.PersonelBilgileriniAl(true);
                                        tools.CariBilgileriSifirla();
                                    }

                                    // 5 adım
                                    progressBar1.Value = 5;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Şube Ayarları Alınıyor.";
                                        Application.DoEvents();
                                        tools.wsDownAyarlarSube();
                                        // Stores a string of zeros whose length is the decimal
                                        // count in the settings, so fiyat_ondalik = 2 gives "00".
                                        // A negative count makes Append throw, and the general
                                        // catch reports it.
                                        Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue(
                                            "OndalikSifirlari",
                                            new StringBuilder().Append('0',
                                                                       Convert.ToInt16(tools.ExecuteScalarCE("SELECT ay_degerint FROM tbayarlar WHERE ay_alan='fiyat_ondalik'"))).
                                                ToString());

                                        // Unit decimals are stored the same way:
                                        // stok_birim_ondalik = 3 gives "000".
                                        Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue(
                                            "OndalikSifirlariBirim",
                                            new StringBuilder().Append('0',
                                                                       Convert.ToInt16(tools.ExecuteScalarCE("SELECT ay_degerint FROM tbayarlar WHERE ay_alan='stok_birim_ondalik'"))).
                                                ToString());
                                    }

                                    // 10 adim
                                    progressBar1.Value = 10;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Gramaj Kodları Alınıyor.";
                                        Application.DoEvents();
                                        // A failure to get the gramaj codes only shows a warning,
                                        // and the download goes on.
                                        if (!DataAccessLayer.wsGramajKodlariniAl())
                                        {
                                            MessageBox.Show(
                                                "Gramaj kodları veritabanından alınamadı. Gramaj kodları çalışmayacaktır. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle irtibata geçin.", "Hata!",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }

                                    // Cari adım: Tüm Cari bilgilerini çekiyor.
                                    lblDurum.Text = "Cariler Alınıyor.";
                                    Application.DoEvents();
                                    // Cari, product, price, rate, bank and staff tables are
                                    // fetched on every run. The steps inside _isGetSettings blocks
                                    // are fetched only when settings are requested.
                                    tools.wsDownCariler();

                                    // Cari Bakiye Adım: Tüm Cari Bakiyelerini çekiyor.
                                    progressBar1.Value += 1;
                                    lblDurum.Text = "Cari Bakiyeleri Alınıyor.";
                                    Application.DoEvents();
                                    // The cari balances, branches, details and special codes
                                    // follow, one after another.
                                    tools.wsDownCariBakiye();

                                    // Cari Şubeler Adım: Tüm Cari Şubelerini çekiyor.
                                    progressBar1.Value += 2;
                                    lblDurum.Text = "Cari Şubeleri Alınıyor.";
                                    Application.DoEvents();
                                    tools.wsDownCariSube();

                                    // Cari Detay Bilgileri Adım: Tüm Cari Detaylarını çekiyor.
                                    progressBar1.Value += 1;
                                    lblDurum.Text = "Cari Detayları Alınıyor.";
                                    Application.DoEvents();
                                    tools.wsDownCariDetay();

                                    // Cari Özel Kodları Adım: Tüm Cari Özel Kodlarını çekiyor.
                                    lblDurum.Text = "Cari Özel Kodları Alınıyor.";
                                    Application.DoEvents();
                                    tools.wsDownCariOzelKod();

                                    // Ürün Bilgileri Adım: Tüm Ürün Bilgilerini çekiyor.
                                    lblDurum.Text = "Ürünler Alınıyor.";
                                    Application.DoEvents();
                                    // Products come before their units and inventories.
                                    tools.wsDownUrunler();

                                    // Urun Birim  Bilgileri Adım: Tüm Urun Birim  Bilgilerini çekiyor.
                                    progressBar1.Value += 3;
                                    lblDurum.Text = "Ürün Birimleri Alınıyor.";
                                    Application.DoEvents();
                                    tools.wsDownUrunBirim();

                                    // Urun Envanter  Bilgileri Adım: Tüm Urun Envanter  Bilgilerini çekiyor.
                                    progressBar1.Value += 3;
                                    lblDurum.Text = "Ürün Envanterleri Alınıyor.";
                                    Application.DoEvents();
                                    tools.wsDownUrunEnvanter();

                                    // Depo
                                    progressBar1.Value += 10;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Depo Alınıyor.";
                                        Application.DoEvents();
                                        // Warehouses, VAT rates, tills, payment types and
                                        // conditions are setting tables, so each is fetched only
                                        // when _isGetSettings is set.
                                        tools.wsDownDepo();
                                    }

                                    // KDV
                                    progressBar1.Value += 5;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "KDV'ler Alınıyor.";
                                        Application.DoEvents();
                                        tools.wsDownKdv();
                                    }

                                    // Kur

                                    // Kur çekiliyor.
                                    progressBar1.Value += 5;
                                    lblDurum.Text = "Kurlar Alınıyor.";
                                    Application.DoEvents();
                                    // Rates are fetched on every run.
                                    tools.wsDownKur();

                                    // Kasa

                                    // Kasa Bilgileri çekiliyor.
                                    progressBar1.Value += 5;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Kasa Verileri Alınıyor.";
                                        Application.DoEvents();
                                        tools.wsDownKasa();
                                    }

                                    // Banka ve Kredi Kartı

                                    // Banka ve Kredi Kartı Bilgileri çekiliyor.
                                    progressBar1.Value += 5;
                                    lblDurum.Text = "Banka ve Kredi Kartı Değerleri Alınıyor.";
                                    Application.DoEvents();
                                    // Bank and credit card values are fetched on every run.
                                    tools.wsDownBankaKrediKarti();

                                    // Urun Gruplarının alınması
                                    progressBar1.Value += 5;
                                    lblDurum.Text = "Ürün Grupları Alınıyor.";
                                    Application.DoEvents();
                                    // Product groups are fetched through wsDownStok on every run.
                                    tools.wsDownStok();

                                    // Ödeme şekillerinin alınması
                                    progressBar1.Value += 5;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Ödeme Şekilleri Alınıyor.";
                                        Application.DoEvents();
                                        tools.wsDownOdemeSekli();
                                    }

                                    // Koşulların alınması
                                    progressBar1.Value += 5;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Koşullar Alınıyor.";
                                        Application.DoEvents();

                                        tools.wsDownKosul();
                                    }

                                    // Fiyatların alınması
                                    progressBar1.Value += 5;
                                    lblDurum.Text = "Fiyatlar Alınıyor.";
                                    Application.DoEvents();
                                    // The last prices are fetched on every run.
                                    tools.wsDownSonFiyat();

                                    // KDVDepartman

                                    progressBar1.Value += 10;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "KDV Departmanları Alınıyor.";
                                        Application.DoEvents();
                                        tools.wsDownKdvDepartman();
                                    }

                                    // Döviz Kurları

                                    progressBar1.Value += 2;
                                    lblDurum.Text = "Döviz Kurları Alınıyor.";
                                    Application.DoEvents();
                                    // Foreign exchange rates are fetched on every run.
                                    tools.wsDownDoviz();

                                    // Tüm Cari İşlemlerinin silinmesi
                                    progressBar1.Value += 5;
                                    lblDurum.Text = "Cari Bilgileri Ayarlanıyor.";
                                    Application.DoEvents();
                                    // After the cari tables are downloaded, every local cari
                                    // transaction row is deleted unconditionally.
                                    tools.ExecuteNonQueryCE("DELETE FROM tbcariislem");


                                    #endregion

                                    #region Diğer Tablolar
                                    progressBar1.Value += 2;

                                    // Tasarımların alınması
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Tasarımlar Alınıyor.";
                                        Application.DoEvents();

                                        // Designs, like the company details below, are fetched
                                        // only when settings are requested.
                                        tools.wsDownTasarimlar();
                                    }

                                    // Şirket Bilgileri Aktarılıyor.
                                    progressBar1.Value += 5;
                                    if (_isGetSettings)
                                    {
                                        lblDurum.Text = "Şirket Bilgileri Alınıyor.";
                                        Application.DoEvents();
                                        tools.wsDownSirket();
                                    }

                                    // Personel Bilgileri Aktarılıyor.
                                    progressBar1.Value += 3;
                                    lblDurum.Text = "Personel Bilgileri Alınıyor.";
                                    Application.DoEvents();

                                    // Staff records and permissions are fetched on every run.
                                    tools.wsDownPersonel();

                                    // Personel Yetkileri Aktarılıyor.
                                    progressBar1.Value += 2;
                                    lblDurum.Text = "Personel Yetkileri Alınıyor.";
                                    Application.DoEvents();

                                    tools.wsDownYetkiler();

                                    // This final increment brings the bar to 95.
                                    progressBar1.Value += 1;
                                    Application.DoEvents();

                                    #endregion

                                    #region Veri alma işlemi tamamlandığında
                                    lblDurum.Text = "";
                                    progressBar1.Visible = false;

                                    // These three flags are written only after every step has
                                    // succeeded.
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("VeriAlYapildi",
                                                  true);
                                    // SonVeriAlmaZamani stores the current time, and the next run
                                    // reads it back to compute its cutoff.
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("SonVeriAlmaZamani", DateTime.Now);

                                    // IlkVeriAlYapildi is only ever set to true here, never back
                                    // to false.
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("IlkVeriAlYapildi",
                                                  true);

                                    // DataAccessLayer.Beep(5) signals that the download has
                                    // finished.
                                    DataAccessLayer.Beep(5);

                                    bool kmKontrol = false;
                                    try
                                    {
                                        // The km check runs only when pda_kmkontrol equals "e",
                                        // ignoring case. A read that throws counts as off.
                                        kmKontrol = tools.ExecuteScalarCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='pda_kmkontrol'").ToLower() == "e";
                                    }
                                    catch
                                    {
                                        kmKontrol = false;
                                    }
                                    if (kmKontrol)
                                    {
                                        // Counts today's opening-km records for this staff member
                                        // between the day's first and last second. A count of "0"
                                        // means no opening km has been entered yet, and
                                        // _KMGiris(true) is then called.
                                        bool IsKMGiris = tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkilometre WHERE km_durum='Araç Açılış KM' AND km_islemtarihi>='" + DateTime.Now.ToString("dd.MM.yyyy") + " 00:00:00' AND km_islemtarihi<='" + DateTime.Now.ToString("dd.MM.yyyy") + " 23:59:59' AND km_perno=" + DataAccessLayer.Personel.No) == "0";
                                        if (IsKMGiris)
                                        {
                                            _KMGiris(true);
                                        }

                                    }
                                    #endregion

                                    Cursor.Current = Cursors.Default;
                                }
                                catch (OutOfMemoryException)
                                {
                                    // When memory runs out, the user is offered a restart, with No
                                    // as the default button. On Yes, devicePower(1) is called, the
                                    // global atom named after the provider is deleted and the
                                    // application exits. VeriAlYapildi keeps the false value set
                                    // before the first step.
                                    if (MessageBox.Show("Cihazınızın hafızası doldu. Veri alabilmek için lütfen cihazınızı yeniden başlatın. Sorun hallolmuyorsa " + DataAccessLayer.Diger.Provider +
                                                        " yetkilileriyle iletişim kurun.\n\nCihaz şimdi yeniden başlatılsın mı?", "ONAY",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    {
                                        tools.devicePower(1);
                                        string AtomName = DataAccessLayer.Diger.Provider;
                                        ushort Atom = GlobalFindAtom(AtomName);
                                        GlobalDeleteAtom(Atom);

                                        Application.Exit();
                                    }
                                }
                                catch (SqlCeException ex)
                                {
                                    // Database errors set the flag to false again and show the SQL
                                    // CE message.
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("VeriAlYapildi",
                                                  false);
                                    Cursor.Current = Cursors.Default;
                                    MessageBox.Show("Veri alma işlemi tamamlanamadı.\n\nSQLCE Hata Mesajı: " + ex.Message,
                                                    "Hata Kodu: 293", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                catch (NotSupportedException ex)
                                {
                                    // NotSupportedException and all other exceptions get the same
                                    // handling with a generic message.
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("VeriAlYapildi",
                                                  false);

                                    Cursor.Current = Cursors.Default;
                                    MessageBox.Show("Hata Mesajı: " + ex.Message, "Hata Kodu: 292");
                                }
                                catch (Exception ex)
                                {
                                    Registry.CurrentUser.CreateSubKey("Mobile Beldelix")
                                        .SetValue("VeriAlYapildi",
                                                  false);
                                    Cursor.Current = Cursors.Default;
                                    MessageBox.Show("Hata Mesajı: " + ex.Message, "Hata Kodu: 292");
                                }
                                finally
                                {
                                    // This block runs after success and after every caught error.
                                    // It clears the sending flag, hides the status controls and
                                    // forces a garbage collection to free the memory used by the
                                    // downloaded tables.
                                    DataAccessLayer.Diger.IsDataSendingCurrently = false;

                                    lblDurum.Visible = false;
                                    txtProcesses.Visible = false;
                                    progressBar1.Visible = false;

                                    GC.Collect();
                                }
                            }
                        }
                    }
                }
            }
        }

		private void addToListBox(string _toBeAdded)
		{
			// Each new entry goes to the top, stamped with the short time, so the newest line is
			// always first.
			txtProcesses.Text = DateTime.Now.ToShortTimeString() + " " + _toBeAdded + "\r\n" + txtProcesses.Text;
		}

		private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the password box hides the panel, stores the new password and restarts
			// through the settings handler, passing pcbAyarlariAl as sender.
			if (e.KeyChar == '\r')
			{
				pnlGuncelSifre.Hide();
				DataAccessLayer.Personel.Sifre = txtPassword.Text;
				pcbAyarlariAl_Click(pcbAyarlariAl, null);
			}
		}

		private void txtPassword_GotFocus(object sender, System.EventArgs e)
		{
            // Focusing the box shows the input panel, switches it to the numeric keyboard and
            // selects the existing text, so typing replaces it.
            InputPanel1.Enabled = true;
            DataAccessLayer.SetKeyboardToNumeric();
            ((TextBox)sender).SelectAll();
		}

		private void txtPassword_LostFocus(object sender, System.EventArgs e)
		{
            // Leaving the box hides the input panel again.
            InputPanel1.Enabled = false;
		}

        private void btnOnay_Click(object sender, EventArgs e)
        {
            pnlGuncelSifre.Hide();

            // The password typed here replaces the one held in Personel.Sifre before the download
            // runs again.
            DataAccessLayer.Personel.Sifre = txtPassword.Text;

            VeriAl();
            // These are reset after the download, so the next run fetches data only and does not
            // truncate tables.
            _isGetSettings = false;
            tools._isTruncateTable = false;
        }

        private void pcbAyarlar_Click(object sender, EventArgs e)
        {
            // The Tag of the clicked picture box is stored as the operation chosen in the main
            // menu; Convert.ToInt16 throws on a Tag that is not a number.
            DataAccessLayer.Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);

            try
            {
                // The shared frmAyarlar.frmAyarlr form is reused. If showing it throws, for
                // instance because the field is null or the form was disposed, a new form is
                // created; any error from that is ignored.
                frmAyarlar.frmAyarlr.Show();
            }
            catch
            {
                try
                {
                    var frmAyarlar = new frmAyarlar();

                    Cursor.Current = Cursors.Default;

                    frmAyarlar.Show();
                }
                catch
                {
                }
            }
        }

        private void Favorites()
		{
			// Favoriler holds 1-based menu numbers separated by commas, with _defaults used when
			// the value is absent. Each number n picks image n−1 and title n−1.
			string[] favoriteMenuNos = Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("Favoriler",_defaults).ToString().Split(',');
			
			try
			{
				// Favorileri resetlemek için

				pcbFavori1.Image = null;
				// All nine slots are cleared and hidden first, so a shorter list cannot leave
				// earlier favorites on screen.
				lblFavori1.Text = "";
				pcbFavori1.Visible = false;

				pcbFavori2.Image = null;
				lblFavori2.Text = "";
				pcbFavori2.Visible = false;

				pcbFavori3.Image = null;
				lblFavori3.Text = "";
				pcbFavori3.Visible = false;

				pcbFavori4.Image = null;
				lblFavori4.Text = "";
				pcbFavori4.Visible = false;

				pcbFavori5.Image = null;
				lblFavori5.Text = "";
				pcbFavori5.Visible = false;

				pcbFavori6.Image = null;
				lblFavori6.Text = "";
				pcbFavori6.Visible = false;

				pcbFavori7.Image = null;
				lblFavori7.Text = "";
				pcbFavori7.Visible = false;

				pcbFavori8.Image = null;
				lblFavori8.Text = "";
				pcbFavori8.Visible = false;

				pcbFavori9.Image = null;
				lblFavori9.Text = "";
				pcbFavori9.Visible = false;
				
				
				// 1st row
				pcbFavori1.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[0]) - 1];
				// The slots fill in order, and the first missing or non-numeric entry throws into
				// the empty catch. For example, "3,7" shows images 2 and 6 in slots 1 and 2 and
				// leaves slots 3 to 9 hidden.
				pcbDelete1.Tag = Convert.ToInt16(favoriteMenuNos[0]);
				// The delete button and the favorite picture share the same menu number as their
				// Tag.
				pcbFavori1.Tag = pcbDelete1.Tag;
				pcbFavori1.Visible = true;
				lblFavori1.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[0]) - 1];
                
				pcbFavori2.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[1]) - 1];
                pcbDelete2.Tag = Convert.ToInt16(favoriteMenuNos[1]);
				pcbFavori2.Tag = pcbDelete2.Tag;
				pcbFavori2.Visible = true;
				lblFavori2.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[1]) - 1];

				pcbFavori3.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[2]) - 1];
                pcbDelete3.Tag = Convert.ToInt16(favoriteMenuNos[2]);
				pcbFavori3.Tag = pcbDelete3.Tag;
				pcbFavori3.Visible = true;
				lblFavori3.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[2]) - 1];

				// 2nd row
				pcbFavori4.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[3]) - 1];
                pcbDelete4.Tag = Convert.ToInt16(favoriteMenuNos[3]);
				pcbFavori4.Tag = pcbDelete4.Tag;
				pcbFavori4.Visible = true;
				lblFavori4.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[3]) - 1];

				pcbFavori5.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[4]) - 1];
                pcbDelete5.Tag = Convert.ToInt16(favoriteMenuNos[4]);
				pcbFavori5.Tag = pcbDelete5.Tag;
				pcbFavori5.Visible = true;
				lblFavori5.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[4]) - 1];

				pcbFavori6.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[5]) - 1];
                pcbDelete6.Tag = Convert.ToInt16(favoriteMenuNos[5]);
				pcbFavori6.Tag = pcbDelete6.Tag;
				pcbFavori6.Visible = true;
				lblFavori6.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[5]) - 1];

				// 3rd row
				pcbFavori7.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[6]) - 1];
                pcbDelete7.Tag = Convert.ToInt16(favoriteMenuNos[6]);
				pcbFavori7.Tag = pcbDelete7.Tag;
				pcbFavori7.Visible = true;
				lblFavori7.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[6]) - 1];

				pcbFavori8.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[7]) - 1];
                pcbDelete8.Tag = Convert.ToInt16(favoriteMenuNos[7]);
				pcbFavori8.Tag = pcbDelete8.Tag;
				pcbFavori8.Visible = true;
				lblFavori8.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[7]) - 1];

				pcbFavori9.Image = imlMenuResimleri.Images[Convert.ToInt16(favoriteMenuNos[8]) - 1];
                pcbDelete9.Tag = Convert.ToInt16(favoriteMenuNos[8]);
				pcbFavori9.Tag = pcbDelete9.Tag;
				pcbFavori9.Visible = true;
				// The ninth slot is filled only when all nine entries are valid.
				lblFavori9.Text = _favoriBasliklar[Convert.ToInt16(favoriteMenuNos[8]) - 1];
					
			}
			catch{}
			
		}
	}
}
