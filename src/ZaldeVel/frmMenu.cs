/*
 * Runs the main menu form of a handheld app. Each picture-box click stores the box's Tag as the
 * chosen operation in Belge.AnaMenudeSecilmisOlanIslem, then opens a customer list or a document
 * or depot-move form, or starts a data exchange. Load assigns the menu images, may force an
 * opening-mileage entry, sets the online indicator and reads the mileage setting. Several actions
 * read the "VeriAlYapildi" flag under the "Mobile Beldelix" key of the current user's registry and
 * warn when it is not set. The send handler uploads each data category through tools in a fixed
 * order, logs every step into txtProcesses and writes that log to a file. The settings and receive
 * handlers both set _isGetSettings around their VeriAl call.
 */
namespace ZaldeVel
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using Bluebird.Printer;
    using static ZaldeVel.DataAccessLayer;
    using Microsoft.Win32;
    using Microsoft.WindowsCE.Forms;


    #endregion


    #region Form definition : frmMenu

    public partial class frmMenu : Form
    {
        #region members
        private IContainer components = null;
        /// <summary>
        /// pcbAyarlariAl_Click sets this true and pcbVeriAl_Click sets it false before each one
        /// calls VeriAl. Afterwards the settings handler sets it false and the receive handler sets
        /// it true.
        /// </summary>
        private bool _isGetSettings = false;
        /// <summary>
        /// Nineteen titles whose positions match the image indices 0–18 assigned in frmMenu_Load.
        /// For example, index 5 "DEPO TRANSFERİ" goes with pcbDepoHareketi, which gets Images[5].
        /// </summary>
        private string[] _favoriBasliklar = new string[] { "SATIŞ FATURASI", "SATIŞ SİPARİŞİ", "SATIŞTAN İADE", "ALIŞ FATURASI", "TAHSİLAT", "DEPO TRANSFERİ", "ARAÇ YÜKLEME", "ARAÇ BOŞALTMA", "BELGELER", "VERİ AL", "VERİ GÖNDER", "AYARLARI AL", "AYARLAR", "KONTROLSÜZ SAYIM", "KONTROLLÜ SAYIM", "ONLINE SAYIM", "ETİKET", "ARAÇ STOK", "ZİYARET" };    
        private int lastTabPageIndex = 0;
        private string _defaults = "1,2,3,5,9,10,11,7,8";
        #endregion
        private bool _KMSecili = false;
        private string _girisCikis = "";

        #region Methods
        public frmMenu()
        {
            // Builds the designer controls; every handler below depends on them existing.
            InitializeComponent();
        }
        /// <summary>
        /// The clicked box's Tag carries the operation number, and Convert.ToInt16 throws if the
        /// Tag is not numeric. The number is stored before the customer list opens, so the choice
        /// is already in place when the list appears.
        /// </summary>
        private void pcbFaturalar_Click(object sender, EventArgs e)
        {
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);      
            tools.CariListeyiAc();
        }

        /// <summary>
        /// Same two steps as pcbFaturalar_Click; only the Tag of the clicked box differs.
        /// </summary>
        private void pcbTahsilat_Click(object sender, EventArgs e)
        {
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            tools.CariListeyiAc();
        }
        /// <summary>
        /// Stores the operation number, then requires permission index 20 and the receive flag
        /// before it brings up the depot-move form.
        /// </summary>
        private void pcbDepoHareketi_Click(object sender, EventArgs e)
        {
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            // Any value other than "1" at index 20 blocks the action with an error message naming
            // Diger.Provider. The Tag has already been stored by then.
            if (Diger.Yetkiler[20].ToString() != "1")
            {
                MessageBox.Show("Yeni bir araç yükleme hareketi oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri " + Diger.Provider + " Programı'ndan açın.", "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                    // CreateSubKey opens the key, or creates it if it is absent, and a missing
                    // value reads as false. Answering No ends the handler; Yes goes on without the
                    // flag.
                    if (!Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false)))
                        {
                            if (MessageBox.Show("Veri Al işlemi yapmadığınızdan dolayı bu işlemi gerçekleştiremezsiniz. Devam etmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No) return;                         
                        }
                try
                {
                    // Reuses the form held in frmDepoHareket.frmDH and keeps it above the menu
                    // with TopMost. If showing it throws for any reason, the catch below builds a
                    // new instance.
                    frmDepoHareket.frmDH.TopMost = true;
                    frmDepoHareket.frmDH.Show();
                }
                catch
                {
                    try
                    {
                        // Fallback instance. Errors from this second attempt are swallowed, so the
                        // click then shows nothing.
                        frmDepoHareket frmDH = new frmDepoHareket();
                        Cursor.Current = Cursors.Default;
                        frmDH.TopMost = true;
                        frmDH.Show();
                    }
                    catch
                    { }
                }
                // Lets pending window messages run so the opened form paints before the handler
                // returns.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Load order: optional opening-mileage check, menu images, layout of the progress area,
        /// staff data, online state, the mileage setting, gramaj codes, then Favorites.
        /// </summary>
        private void frmMenu_Load(object sender, EventArgs e)
        {
            
            try
            {  //kilometre kontrolü yapılacaksa;
                // When pda_kmkontrol reads "E" (compared after ToUpper, so "e" also matches), the
                // query counts this rep's "Araç Açılış KM" rows for today. A result of "0" opens
                // the opening-mileage entry through _KMGiris(true). Any exception in this block is
                // swallowed and loading continues.
                if (tools.ExecuteScalarCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='pda_kmkontrol'").ToUpper() == "E")
                {
                    // Status and day bounds go in as parameters, while Personel.No is joined into
                    // the SQL text. The bounds run from 00:00:00 to 23:59:59 of today's date in
                    // dd.MM.yyyy form.
                    System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) FROM tbkilometre WHERE km_durum=@km_durum AND km_islemtarihi>=@km_islemtarihi1 AND km_islemtarihi<=@km_islemtarihi2 AND km_perno=" + DataAccessLayer.Personel.No, Diger.SQLCeConnection);
                    cmd.Parameters.Add("@km_durum", SqlDbType.NVarChar).Value = "Araç Açılış KM";
                    cmd.Parameters.Add("@km_islemtarihi1", SqlDbType.DateTime).Value = DateTime.Now.ToString("dd.MM.yyyy") + " 00:00:00";
                    cmd.Parameters.Add("@km_islemtarihi2", SqlDbType.DateTime).Value = DateTime.Now.ToString("dd.MM.yyyy") + " 23:59:59";
                    // The scalar comes back as text, so the test is against the string "0".
                    if (tools.ExecuteScalarCE(cmd) == "0")
                    {
                    _KMGiris(true);                 
                    Application.DoEvents();
                    }
                }
            }
            catch
            {
            }
            // Image indices 0–18 follow the order of _favoriBasliklar. The image list must hold at
            // least 19 images, or the indexer throws and Load stops here.
            pcbSatisFaturasi.Image = imlMenuResimleri.Images[0];
            pcbSatisSiparisi.Image = imlMenuResimleri.Images[1];
            pcbIadeFaturasi.Image = imlMenuResimleri.Images[2];
            pcbAlisFaturasi.Image = imlMenuResimleri.Images[3];
            pcbTahsilat.Image = imlMenuResimleri.Images[4];
            pcbDepoHareketi.Image = imlMenuResimleri.Images[5];
            pcbAracYukleme.Image = imlMenuResimleri.Images[6];
            pcbAracBosaltma.Image = imlMenuResimleri.Images[7];
            pcbBelgeler.Image = imlMenuResimleri.Images[8];
            pcbVeriAl.Image = imlMenuResimleri.Images[9];
            pcbVeriGonder.Image = imlMenuResimleri.Images[10];
            pcbAyarlariAl.Image = imlMenuResimleri.Images[11];
            pcbAyarlar.Image = imlMenuResimleri.Images[12];
            pcbSayimKontrolsuz.Image = imlMenuResimleri.Images[13];
            pcbSayimKontrollu.Image = imlMenuResimleri.Images[14];
            pcbSayimOnline.Image = imlMenuResimleri.Images[15];
            pcbEtiket.Image = imlMenuResimleri.Images[16];
            pcbAracStok.Image = imlMenuResimleri.Images[17];
            pcbZiyaret.Image = imlMenuResimleri.Images[18];
            // The progress bar and status label stay hidden until a transfer runs. The log box is
            // placed directly under the bar, and the label shares the log box's top.
            progressBar1.Visible = false;
            lblDurum.Visible = false;
            txtProcesses.Top = progressBar1.Top + progressBar1.Height;
            lblDurum.Top = txtProcesses.Top;
            tools.PersonelBilgileriniAl(false);
            // In online mode the indicator is shown and timer1 runs; offline, both are off.
            if (DataAccessLayer.Diger.IsWorkingOnLine)
            {
                lblOnlineCalisiliyor.Visible = true;
                timer1.Enabled = true;
            }
            else
            {
                lblOnlineCalisiliyor.Visible = false;
                timer1.Enabled = false;
            }
            this.Text = Diger.Provider;        
            // Disabling the input panel keeps the soft keyboard hidden when the menu opens.
            InputPanel1.Enabled = false;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                // Reads pda_kmkontrol again into kmayar, this time through
                // DataAccessLayer.Connection(). Any failure, including a null scalar whose
                // ToString throws, leaves kmayar as "H".
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='pda_kmkontrol'", DataAccessLayer.Connection());
                kmayar = cmd.ExecuteScalar().ToString();
            }
            catch
            {
                kmayar = "H";
            }
            // A false result only shows a warning; loading continues and Favorites still runs.
            if (!DataAccessLayer.wsGramajKodlariniAl())
            { MessageBox.Show("Gramaj kodları veritabanından alınamadı. Gramaj kodları çalışmayacaktır. Lütfen programı satın aldığınız firmayla irtibata geçin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); }

            Favorites();

        }
        /// <summary>
        /// Same gate as the depot handler: the Tag is stored and the receive flag is checked, but
        /// this form is shown without TopMost.
        /// </summary>
        private void pcbBelgeler_Click(object sender, EventArgs e)
        {
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            if (!Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false)))
            {
                if (MessageBox.Show("Veri Al işlemi yapmadığınızdan dolayı bu işlemi gerçekleştiremezsiniz. Devam etmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            }
            try
            {
                // Shows the form held in frmBelgeler.frmBelgler. If that throws, a new instance is
                // tried, and a second failure is swallowed.
                frmBelgeler.frmBelgler.Show();
            }
            catch
            {
                try
                {
                    frmBelgeler frmBlg = new frmBelgeler();
                    Cursor.Current = Cursors.Default;
                    frmBlg.Show();
                }
                catch
                { }
            }
            Application.DoEvents();
        }
        private void pcbVeriAl_Click(object sender, EventArgs e)
        {
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            // Moves the progress bar to top 50, the same spot the send and settings handlers use.
            progressBar1.Top = 50;
        
            // Compares the flag's text to "true" ignoring case, where the other handlers use
            // Convert.ToBoolean. A missing value gives "False", and the receive does not start.
            if (Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false).ToString().ToLower() != "true")
            {
                MessageBox.Show("Ayarları almadan veri alma işlemini başlatamazsınız. Lütfen Ayarları Al işlemini başlatın.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Focus moves to the log box and then the status label, and pending messages are
            // processed before the long VeriAl call blocks the UI.
            txtProcesses.Focus();
            lblDurum.Focus();
            System.Windows.Forms.Application.DoEvents();

            // VeriAl runs with _isGetSettings false; the flag is set true only after it returns.
            _isGetSettings = false;
            VeriAl();
            _isGetSettings = true;
           
        }
        /// <summary>
        /// Sends all local data. It first passes a series of guards: token, server-year check,
        /// confirmation, a second token, the receive flag, connectivity, company status and the
        /// closing-mileage gate. It then runs fourteen upload steps and writes a report file.
        /// </summary>
        private void pcbVeriGonder_Click(object sender, EventArgs e)
        {
            tools.SetWSURL();
            // Without a token the handler returns before anything is shown or sent.
            if (!tools.GetToken()) { return; }
            // Asks the server for its current year and strips the fixed XML wrapper to leave the
            // bare year. If the wrapper differs, the full XML is left in s and the comparison
            // fails. Any mismatch with the device year prompts the user, and only Yes continues.
            string s = tools._ws.exportDataXML(tools.Token, "SELECT YEAR(CURDATE())");
            s = s.Replace("<table><rows><row><YEAR(CURDATE())>", "");
            s = s.Replace("</YEAR(CURDATE())></row></rows></table>", "");
            if (s != DateTime.Now.Year.ToString())
            {
                if (MessageBox.Show("Elterminali tarihiniz hatalı, yinede devam etmek istiyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) { } else { return; }
            }
            // If the sender is not a PictureBox, the cast throws and pcbVeriGonder's own Tag is
            // used instead.
            try
            {
                Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            }
            catch
            {
                Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(pcbVeriGonder.Tag);
            }

            // Declining restores the cursor and lowers IsDataSendingCurrently before returning.
            if (MessageBox.Show("Tüm veriler gönderilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                MessageBox.Show("\"Veri Gönder\" işlemi iptal edildi.", "İptal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Cursor.Current = Cursors.Default;
                Diger.IsDataSendingCurrently = false;
                return;
            }
            addToListBox("Yetki kontrolü yapılıyor."); 
            // The token is fetched again right before sending, after the user may have waited at
            // the prompts.
            if (!tools.GetToken())
            {Cursor.Current = Cursors.Default; return; }
            // Resets the bar to 0, places the cleared log under it and brings both to the front so
            // progress is visible.
            progressBar1.Value = 0;
            progressBar1.Top = 50;
            progressBar1.BringToFront();
            progressBar1.Visible = true;
            txtProcesses.Text = "";
            txtProcesses.Top = progressBar1.Top + progressBar1.Height;
            txtProcesses.BringToFront();
            txtProcesses.Visible = true;
            // The start line carries today's date with the month name formatted by the current
            // culture.
            addToListBox("VERİ GÖNDERME BAŞLATILDI (" + DateTime.Now.ToString("dd MMMM yyyy") + ")");            
            Application.DoEvents();
            // Answering No here returns before the sending flag is raised.
            if (!Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false)))
            {
                if (MessageBox.Show("\"Veri Al\" işlemi yapmadığınızdan dolayı bu işlemi gerçekleştiremezsiniz. Yine de veri göndermeye devam etmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            }
            // From here on, every early return lowers IsDataSendingCurrently and restores the
            // default cursor.
            Cursor.Current = Cursors.WaitCursor; Diger.IsDataSendingCurrently = true;
            if (!DataAccessLayer.SunucuBaglantisiVarMi())
            { MessageBox.Show("Sunucuyla bağlantı kurulamıyor. Lütfen bağlantınızı kontrol edin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); Diger.IsDataSendingCurrently = false; Cursor.Current = Cursors.Default; return; }

            // Company status is checked only when "Sunucu Tipi" is not "Lokal" and ServerID is
            // "0"; missing values default to "Internet" and "0". Because && short-circuits,
            // sirketAktif runs only when both conditions hold.
            if (Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("Sunucu Tipi", "Internet").ToString() != "Lokal" && Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("ServerID", "0").ToString() == "0" && !DataAccessLayer.sirketAktif())
            { Cursor.Current = Cursors.Default; Diger.IsDataSendingCurrently = false; MessageBox.Show("Şirketiniz pasif görünüyor. Lütfen Servis->Ayarlar->Veri Tabanı ayarlarından sunucu ayarlarınızı kontrol edin. Ayrıntılı bilgi için lütfen " + Diger.Provider + " yetkilileriyle görüşün.\n\nLütfen sahaya çıkmadan önce verileri aldığınızdan emin olun.", "İptal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1); return; }
            // Parses the stored last receive time, or a fixed default when it is missing, and
            // keeps its string form in tools._sonVeriAlmaZamani.
            tools._sonVeriAlmaZamani = Convert.ToDateTime(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SonVeriAlmaZamani", "01-01-2000 00:00:00")).ToString();
            try
            {
                // End-of-day mileage gate. When mileage control is "e" and this rep has no "Araç
                // Kapanış KM" row dated today, the closing-km entry opens and the send stops
                // before anything is uploaded, lowering the sending flag again; saving the reading
                // starts the send anew. Any exception here is swallowed, so the send then goes
                // ahead without the check.
                if (tools.ExecuteScalarCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='pda_kmkontrol'").ToLower() == "e" && tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkilometre WHERE km_durum='Araç Kapanış KM' AND km_islemtarihi>='" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND km_islemtarihi<'" + System.DateTime.Now.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + "' AND km_perno=" + Personel.No) == "0")
                {
                    Diger.IsDataSendingCurrently = false; Cursor.Current = Cursors.Default;
                    _KMGiris(false);
                    return;
                }
            }
            catch { }
            
            try
            {
                // The period comes from the donem setting; on any failure it falls back to the
                // current year as text.
                tools._donem = tools.ExecuteScalarCE("SELECT ay_degerstr FROM tbayarlar WHERE ay_alan='donem'");
            }
            catch
            {
                tools._donem = System.DateTime.Now.Year.ToString();
            }
           
           
            try
            {
                // Each upload step runs in its own try: set and log the label, repaint, call one
                // tools upload, set a fixed progress value, then log and clear
                // tools.webServiceResult. An exception logs "HATA:" with its message and the next
                // step still runs. In that case the bar keeps its last value and the failing step
                // does not clear webServiceResult.
                lblDurum.Text = "Yeni Açılmış Olan Cariler Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpCariler();
                progressBar1.Value = 10; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Siparişler Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpSiparis();
                progressBar1.Value = 20; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Satışlar Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                // One call serves both directions: true is passed for the step labelled as sales,
                // false for the purchases step below.
                tools.wsUpAlisSatis(true);
                progressBar1.Value = 40; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Alışlar Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpAlisSatis(false);
                progressBar1.Value = 60; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Nakit Tahsilatlar Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpNakit();
                progressBar1.Value = 65; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Kredi Kartlı Tahsilatlar Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpKrediKarti();
                progressBar1.Value = 70; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Çek Tahsilatları Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpCek();
                progressBar1.Value = 75; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Senet Tahsilatları Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpSenet();
                progressBar1.Value = 80; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Stok Sayım Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpStokSayim();
                progressBar1.Value = 85; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
           
            try
            {
                lblDurum.Text = "Depo Hareketleri Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpDepoHareketleri();
                progressBar1.Value = 88; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Etiket Listesi Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpEtiketListesi();
                progressBar1.Value = 90; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Cari Açıklama Verileri Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpCariAciklama();
                // tbcariislem is emptied only when wsUpCariAciklama returns without throwing; a
                // failure leaves its rows for the next send.
                tools.ExecuteNonQueryCE("DELETE FROM tbcariislem");
                progressBar1.Value = 93; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "Kilometre Verileri Aktarılıyor";
                addToListBox(lblDurum.Text); Application.DoEvents();
                tools.wsUpKilometre();
                progressBar1.Value = 96; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            try
            {
                lblDurum.Text = "GPS Verileri Aktarılıyor";
                addToListBox(lblDurum.Text);
                Application.DoEvents();
                tools.wsUpGPS();
                // The GPS step is the last one and brings the bar to 100; the earlier fixed values
                // climb 10, 20, 40, 60 and so on.
                progressBar1.Value = 100; addToListBox(tools.webServiceResult); tools.webServiceResult = "";
            }
            catch (Exception ex)
            { addToListBox(System.Environment.NewLine + "HATA:" + ex.Message); }
            addToListBox("VERİ GÖNDERME İŞLEMİ TAMAMLANDI.");
            Application.DoEvents();
            // The StreamWriter(path) constructor overwrites any earlier report, so the file holds
            // only the log of this run.
            StreamWriter writer = new StreamWriter("\\VeriGonderRaporu.txt");
            writer.Write(txtProcesses.Text);
            writer.Close();
            // Clears and hides the progress area so the menu returns to its loaded layout.
            lblDurum.Text = ""; progressBar1.Value = 0; txtProcesses.Text = ""; lblDurum.Visible = false; progressBar1.Visible = false; txtProcesses.Visible = false;
            // Stores the result of modulYetki("765") as the "Navigate" registry value after each
            // completed send.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Navigate", DataAccessLayer.modulYetki("765"));            
            System.GC.Collect();
            // The sending flag is lowered only after the report is written and the UI is reset.
            Diger.IsDataSendingCurrently = false;
            Cursor.Current = Cursors.Default;
            DataAccessLayer.Beep(5);

        }
        /// <summary>
        /// Resets SonVeriAlmaZamani to its fixed default, then runs VeriAl with _isGetSettings and
        /// tools._isTruncateTable both true, and clears both after VeriAl returns.
        /// </summary>
        private void pcbAyarlariAl_Click(object sender, EventArgs e)
        {
            tools.SetWSURL();
            Belge.AnaMenudeSecilmisOlanIslem = Convert.ToInt16(((PictureBox)sender).Tag);
            progressBar1.Top = 50;
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SonVeriAlmaZamani", "01-01-2000 00:00:00");
            _isGetSettings = true;
            tools._isTruncateTable = true;
            // On token failure, the password panel opens with an empty, focused password box and
            // the handler returns. The reset receive time and both flags set above are left as
            // they are.
            if (!tools.GetToken())
            {
                pnlGuncelSifre.BringToFront();
                pnlGuncelSifre.Show();
                txtPassword.Focus();
                txtPassword.Text = "";
                return;
            }
            
            VeriAl();
            _isGetSettings = false;
            tools._isTruncateTable = false;
        }
        #endregion

    }
    #endregion

}
