/*
 * Settings screen that loads the program's options from a per-user registry key into checkboxes,
 * combos and text boxes when the form loads, and writes them back when the save menu item is
 * clicked. Load fills the controls in a fixed order. Setting a checkbox fires its change handler,
 * so several controls are coupled (product name versus code, price versus the VAT-included price,
 * hidden groups versus stock), and later assignments can override earlier ones. Saving also sets
 * the web service URL and a few static flags on Diger, so the running program sees the new values
 * at once. Other buttons test the serial ports and the server link, start a program update, and
 * retire the local database file.
 */
namespace ZaldeVel
{
    using Bluebird.Printer;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using Diger = ZaldeVel.DataAccessLayer.Diger;

    /// <summary>
    /// Keeps no settings of its own between openings: every value lives in the registry key, and
    /// the controls are only a view that frmAyarlar_Load fills and mniKaydet_Click reads back.
    /// </summary>
    public class frmAyarlar : Form
    {
        private CheckBox cbStok;
        private CheckBox chkBirim2;
        private CheckBox chkCEGorunumu;
        private CheckBox chkFiyat2;
        private CheckBox chkGruplariGizle;
        private CheckBox chkIlgiliFiyat1;
        private CheckBox chkIskonto12;
        private CheckBox chkIskonto22;
        private CheckBox chkIskonto32;
        private CheckBox chkIskonto42;
        private CheckBox chkKaydettiktenSonraTahsilat;
        private CheckBox chkKDV2;
        private CheckBox chkKDVDahilFiyat1;
        private CheckBox chkKDVDFiyat2;
        private CheckBox chkKDVDTutar2;
        private CheckBox chkKlavyeOtomatikCalissin;
        private CheckBox chkMiktar2;
        private CheckBox chkOnlineKoordinat;
        private CheckBox chkOnLineCalis;
        private CheckBox chkOtomatikBelgeNo;
        private CheckBox chkRutGunundekileriGoster;
        private CheckBox chkStokMiktari1;
        private CheckBox chkTermal;
        private CheckBox chkTutar2;
        private CheckBox chkUrunAdi1;
        private CheckBox chkUrunAdi2;
        private CheckBox chkUrunKodu1;
        private CheckBox chkUrunKodu2;
        private CheckBox ckKaydet;
        private CheckBox ckKeypad;
        /// <summary>
        /// Its text, not its index, is saved as BaudRate. btnTestPort_Click reads that saved value,
        /// so a rate changed here only affects a port test after saving.
        /// </summary>
        private ComboBox cmbBaudRate;
        /// <summary>
        /// The four port combos list COM1 to COM12, so a saved index from 0 to 11 maps to those
        /// names in that order.
        /// </summary>
        private ComboBox cmbPortFatura;
        private ComboBox cmbPortFis;
        private ComboBox cmbPortGPS;
        private ComboBox cmbPortMakbuz;
        /// <summary>
        /// Filled in Load: index 0 is Diger.Provider and index 1 is the second entry, matching the
        /// two URL cases in mniKaydet_Click.
        /// </summary>
        private ComboBox cmbServer;
        /// <summary>
        /// Shown only while chkTermal is checked; its selected index is saved as TermalCihaz.
        /// </summary>
        private ComboBox cmbTermalCihaz;
        private IContainer components = null;
        public static frmAyarlar frmAyarlr;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        /// <summary>
        /// Enabled only while chkOnLineCalis is checked; it starts at 5 both in the designer and as
        /// the Load default.
        /// </summary>
        private NumericUpDown nudGPSVerisiGondermeAraligi;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel pnlSepet;
        private Panel pnlUrunSec;
        /// <summary>
        /// rbInternet and rbLocal sit in the same panel, so checking one clears the other; both
        /// call rbInternet_CheckedChanged.
        /// </summary>
        private RadioButton rbInternet;
        private RadioButton rbLocal;
        private TabControl tabControl;
        private TabPage tabOpsiyonel;
        private TabPage tabYazici;
        private TabPage tabAlanlar;
        private TabPage tabBaglanti;
        private TextBox txtip;
        private Button btnConTest;
        private Button btnTestFaturaYazicisi;
        private Button btnTestFisYazicisi;
        private Button btnTestMakbuzYazicisi;
        private Button btnTestGPSPortu;
        private Button btnProgramiGuncelle;
        private Button btnTestServer;
        private Button btnVeriTabaniniSil;
        /// <summary>
        /// Saved as UzakSunucuAdresi only in Internet mode; when that value is missing, Load keeps
        /// the designer text.
        /// </summary>
        private TextBox txtRemoteWsURL;

        /// <summary>
        /// Only builds the controls; the values come from the registry in frmAyarlar_Load, which
        /// runs when the form is first shown.
        /// </summary>
        public frmAyarlar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reports whether tools.WebServiceConnectionTest succeeds. The cursor is reset before each
        /// message box so the wait cursor does not stay up while the box is open.
        /// btnTestServer_Click calls this with null arguments, which works because neither argument
        /// is read.
        /// </summary>
        private void btnConTest_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (tools.WebServiceConnectionTest())
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Sunucu bağlantısı sağlandı.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Sunucuya bağlanılamadı. Lütfen ağ bağlantılarınızı kontrol edin.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shared Click handler for the four port Test buttons. The sender's Name picks which combo
        /// supplies the port name, and the port opens at 8 data bits, no parity and one stop bit,
        /// with 500 ms read and write timeouts. The baud rate comes from the saved BaudRate
        /// registry value (default 9600), not from cmbBaudRate.
        /// </summary>
        private void btnTestPort_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            SerialPort port = new SerialPort();
            port.BaudRate = Convert.ToInt32(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("BaudRate", "9600"));
            port.Parity = Parity.None;
            port.DataBits = 8;
            port.StopBits = StopBits.One;
            port.ReadTimeout = 500;
            port.WriteTimeout = 500;
            // The case labels must match the button Name values set in InitializeComponent; a Name
            // with no matching case leaves PortName at the SerialPort default.
            switch (((Button)sender).Name)
            {
                case "btnTestFaturaYazicisi":
                    port.PortName = this.cmbPortFatura.Text;
                    break;

                case "btnTestFisYazicisi":
                    port.PortName = this.cmbPortFis.Text;
                    break;

                case "btnTestMakbuzYazicisi":
                    port.PortName = this.cmbPortMakbuz.Text;
                    break;

                case "btnTestGPSPortu":
                    port.PortName = this.cmbPortGPS.Text;
                    break;
            }
            // Success means the port opened and a greeting line was written within the write
            // timeout. Any exception, such as a missing or busy port, is shown with its message.
            try
            {
                port.Open();
                port.WriteLine("Mobile " + Diger.Provider + " dünyasına hoşgeldiniz.");
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Port bağlantısı kuruldu.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (Exception exception)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Port bağlantısı kurulamadı.\n\n" + exception.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Close is tried whether or not Open succeeded, and any error from it is ignored
                // so it cannot replace the message already shown.
                try
                {
                    port.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes every control value to the registry key, updates the live web service URL and the
        /// Diger flags, then closes the form. Booleans and the decimal interval go through SetValue
        /// as their string form (for example "True"), which Convert.ToBoolean and Convert.ToDecimal
        /// in Load parse back.
        /// </summary>
        private void mniKaydet_Click(object sender, EventArgs e)
        {
            // Showing prices in the product picker needs a confirmation. Answering No returns
            // before any value is written, so nothing is saved.
            if (this.chkIlgiliFiyat1.Checked && (MessageBox.Show("\"Alanlar\" tabındaki, \"Ürün Seçerken->Fiyat\"ın gösterilmesi durumunda, cihazınız performanslı değilse programın işleyişi yavaşlayabilir. Devam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No))
            {
                return;
            }
            if (this.rbInternet.Checked)
            {
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Sunucu Tipi", "Internet");
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("UzakSunucuAdresi", this.txtRemoteWsURL.Text);
                // Index 0 or 1 selects one of two fixed service URLs. Any other index, such as -1
                // with nothing selected, leaves tools._ws.Url as it was.
                switch (this.cmbServer.SelectedIndex)
                {
                    case 0:
                        tools._ws.Url = "http://service.vendor.example/server/importservice/rpc/service.php?wsdl";
                        break;

                    case 1:
                        tools._ws.Url = "http://www.software-vendor.example/webservis/server/importservice/rpc/service.php?wsdl";
                        break;
                }
            }
            else
            {
                // The local URL is built from the IP text. If setting Url throws, the method
                // returns before the server type or any other value is saved.
                try
                {
                    tools._ws.Url = "http://" + this.txtip.Text + "/webservis/server/importservice/rpc/service.php?wsdl";
                }
                catch
                {
                    MessageBox.Show("Lütfen geçerli bir IP girin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Sunucu Tipi", "Lokal");
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("IP", this.txtip.Text);
            }
            // OnLineCalisiliyor is written and then read back, so Diger.IsWorkingOnLine follows
            // the stored value rather than the checkbox itself.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("OnLineCalisiliyor", this.chkOnLineCalis.Checked);
            Diger.IsWorkingOnLine = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OnLineCalisiliyor", false));
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("OtomatikBelgeNo", this.chkOtomatikBelgeNo.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("KaydettiktenSonraTahsilat", this.chkKaydettiktenSonraTahsilat.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("KlavyeOtomatikCalissin", this.chkKlavyeOtomatikCalissin.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Keypad", this.ckKeypad.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("RutGunundekileriGoster", this.chkRutGunundekileriGoster.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Stok", this.cbStok.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("GrupGizle", this.chkGruplariGizle.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Kaydet", this.ckKaydet.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("Termal", this.chkTermal.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("CEGorunumu", this.chkCEGorunumu.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("OnlineKoordinat", this.chkOnlineKoordinat.Checked);
            // Stored as the string form of the decimal, for example "5", which Load turns back
            // into a number with Convert.ToDecimal.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("GPSVerisiGondermeAraligi", this.nudGPSVerisiGondermeAraligi.Value);
            // Combo indexes are stored as integers, except ServerID, which is written as a string;
            // Load converts either form with Convert.ToInt16.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("TermalCihaz", this.cmbTermalCihaz.SelectedIndex);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("ServerID", this.cmbServer.SelectedIndex.ToString());
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("BaudRate", this.cmbBaudRate.Text);
            // Each port is stored twice: the index, which Load uses to reselect the combo, and the
            // port name text, such as COM3 for index 2.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("GPSPort", this.cmbPortGPS.SelectedIndex);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("COM Makbuz Port", this.cmbPortMakbuz.SelectedIndex);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("COMMax", this.cmbPortMakbuz.Text);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("COM Fiş Port", this.cmbPortFis.SelectedIndex);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("COMFis", this.cmbPortFis.Text);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("COM Fatura Port", this.cmbPortFatura.SelectedIndex);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("COMFat", this.cmbPortFatura.Text);
            // Keys prefixed US- come from the pnlUrunSec checkboxes, and keys prefixed SE- come
            // from the pnlSepet checkboxes.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("US-UrunAdi", this.chkUrunAdi1.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("US-IlgiliFiyat", this.chkIlgiliFiyat1.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("US-StokMiktari", this.chkStokMiktari1.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("US-UrunKodu", this.chkUrunKodu1.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("US-KDVDahilFiyat", this.chkKDVDahilFiyat1.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-UrunAdi", this.chkUrunAdi2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Miktar", this.chkMiktar2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Birim", this.chkBirim2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Iskonto1", this.chkIskonto12.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Iskonto2", this.chkIskonto22.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Iskonto3", this.chkIskonto32.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Iskonto4", this.chkIskonto42.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-UrunKodu", this.chkUrunKodu2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-KDV", this.chkKDV2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Fiyat", this.chkFiyat2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-Tutar", this.chkTutar2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-KDVDFiyat", this.chkKDVDFiyat2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SE-KDVDTutar", this.chkKDVDTutar2.Checked);
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").Close();
            // These static flags are set here so the running program uses the new CE view, online
            // mode and keyboard settings without a restart.
            Diger.UsingCE = this.chkCEGorunumu.Checked;
            Diger.IsWorkingOnLine = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OnLineCalisiliyor", false));
            Diger.KlavyeOtomatikAcilsin = this.chkKlavyeOtomatikCalissin.Checked;
            MessageBox.Show("Ayarlar kaydedildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            base.Close();
        }

        /// <summary>
        /// Fills every control from the registry, with a default for each missing value. Assigning
        /// Checked or SelectedIndex here fires the change handlers wired in InitializeComponent, so
        /// the order of these lines decides the final state of coupled controls.
        /// </summary>
        private void frmAyarlar_Load(object sender, EventArgs e)
        {
            RegistryKey key;
            try
            {
                // The update button needs a logged-in company; btnProgramiGuncelle_Click repeats
                // the same check.
                this.btnProgramiGuncelle.Enabled = ((Diger.Sirket != null) && (Diger.Sirket.Length != 0));
                // The items must be added before SelectedIndex is set, or any stored index would
                // be out of range.
                this.cmbServer.Items.Add(Diger.Provider);
                this.cmbServer.Items.Add("BeldeLix Yazılım");
                // CreateSubKey creates the key on first run, which lets the later OpenSubKey calls
                // return a key rather than null. A stored ServerID outside 0..1 throws and sends
                // control to the catch below.
                this.cmbServer.SelectedIndex = Convert.ToInt16(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("ServerID", "0"));
                this.chkOtomatikBelgeNo.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OtomatikBelgeNo", false));
                this.chkKaydettiktenSonraTahsilat.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("KaydettiktenSonraTahsilat", true));
                this.chkKlavyeOtomatikCalissin.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("KlavyeOtomatikCalissin", true));
                this.nudGPSVerisiGondermeAraligi.Value = Convert.ToDecimal(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("GPSVerisiGondermeAraligi", "5"));
                this.chkRutGunundekileriGoster.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("RutGunundekileriGoster", false));
                this.chkOnLineCalis.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OnLineCalisiliyor", false));
                // Set directly because when the stored value equals the designer default
                // (unchecked), no CheckStateChanged event fires to update the interval box.
                this.nudGPSVerisiGondermeAraligi.Enabled = this.chkOnLineCalis.Checked;
                // When true, the handler forces cbStok checked and disabled; the Stok value read
                // further down is still applied afterwards.
                this.chkGruplariGizle.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("GrupGizle", false));
                this.chkCEGorunumu.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("CEGorunumu", false));
                this.chkOnlineKoordinat.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OnlineKoordinat", false));
                this.chkUrunAdi1.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-UrunAdi", true));
                // The designer starts this box checked, so a stored or default false fires its
                // handler, which unchecks and disables chkKDVDahilFiyat1. The US-KDVDahilFiyat
                // read that follows then sets that box's checked state.
                this.chkIlgiliFiyat1.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-IlgiliFiyat", false));
                this.chkStokMiktari1.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-StokMiktari", true));
                this.chkUrunKodu1.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-UrunKodu", false));
                this.chkKDVDahilFiyat1.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-KDVDahilFiyat", false));
                // chkUrunAdi2 and chkUrunKodu2 are coupled by their handlers, and the SE-UrunKodu
                // read comes later. For example, with both stored as false, unchecking name first
                // sets code to true, and then reading code as false sets name back to true,
                // leaving name checked and code unchecked.
                this.chkUrunAdi2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-UrunAdi", true));
                this.chkMiktar2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Miktar", true));
                this.chkBirim2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Birim", true));
                this.chkIskonto12.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Iskonto1", true));
                this.chkIskonto22.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Iskonto2", true));
                this.chkIskonto32.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Iskonto3", false));
                this.chkIskonto42.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Iskonto4", false));
                this.chkUrunKodu2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-UrunKodu", true));
                this.chkKDV2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-KDV", true));
                this.chkFiyat2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Fiyat", true));
                this.chkTutar2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-Tutar", true));
                this.chkKDVDFiyat2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-KDVDFiyat", false));
                this.chkKDVDTutar2.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("SE-KDVDTutar", false));
                this.chkTermal.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("Termal", false));
                // Only rbLocal is set. When the stored type is anything other than Lokal,
                // rbInternet keeps its designer checked state.
                this.rbLocal.Checked = Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Sunucu Tipi", "Internet").ToString() == "Lokal";
                this.txtip.Text = Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("IP", "127.0.0.1").ToString();
                // The current text is the default, so a missing value leaves the designer URL in
                // place.
                this.txtRemoteWsURL.Text = Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("UzakSunucuAdresi", this.txtRemoteWsURL.Text).ToString();
                // A stored index above 11 is out of range for the COM1 to COM12 list and throws
                // into the catch.
                this.cmbPortMakbuz.SelectedIndex = Convert.ToInt16(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COM Makbuz Port", 0));
                this.cmbPortFatura.SelectedIndex = Convert.ToInt16(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COM Fatura Port", 0));
                this.cmbPortFis.SelectedIndex = Convert.ToInt16(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COM Fiş Port", 0));
                this.ckKeypad.Checked = Convert.ToBoolean(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Keypad", true));
                this.ckKaydet.Checked = Convert.ToBoolean(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Kaydet", false));
                this.cbStok.Checked = Convert.ToBoolean(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Stok", false));
                this.chkOtomatikBelgeNo.Checked = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OtomatikBelgeNo", false));
                this.cmbPortGPS.SelectedIndex = Convert.ToInt16(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("GPSPort", "0"));
                this.cmbBaudRate.Text = Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("BaudRate", "9600").ToString();
                // Set directly for the same reason as the interval box: an unchanged Checked value
                // raises no event.
                this.cmbTermalCihaz.Visible = this.chkTermal.Checked;
                this.cmbTermalCihaz.SelectedIndex = Convert.ToInt16(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("TermalCihaz", "0"));
                // Called directly because rbInternet is already checked from the designer. Reading
                // Internet raises no CheckedChanged, so the enabled states would otherwise stay
                // unset.
                this.rbInternet_CheckedChanged(sender, e);
                Registry.CurrentUser.CreateSubKey("Mobile Beldelix").Close();
                // In CE view the tab control moves 30 pixels down.
                if (Diger.UsingCE)
                {
                    this.tabControl.Top += 30;
                }
            }
            catch
            {
                // Any failure while reading or applying a value, such as a ServerID of "5" with
                // only two servers, deletes every value in the key and exits, so the next run
                // starts from the defaults. If clearing fails, only the exception message is
                // shown.
                try
                {
                    key = Registry.CurrentUser.OpenSubKey("Mobile Beldelix", true);
                    foreach (string usr_val in key.GetValueNames())
                    {
                        key.DeleteValue(usr_val);
                    }
                    MessageBox.Show("Ayarlar alınırken bir hata ile karşılaşıldı, Lütfen programa tekrar giriş yapıp ayarlalarınızı yeniden oluşturunuz.");
                    Application.Exit();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// Enables the IP box, its label and btnConTest only in local mode, and the server combo,
        /// btnTestServer and label7 only in Internet mode. Both radio buttons call it, and Load
        /// calls it once directly.
        /// </summary>
        private void rbInternet_CheckedChanged(object sender, EventArgs e)
        {
            this.txtip.Enabled = !this.rbInternet.Checked;
            this.btnConTest.Enabled = !this.rbInternet.Checked;
            this.label2.Enabled = !this.rbInternet.Checked;
            this.btnTestServer.Enabled = this.rbInternet.Checked;
            this.cmbServer.Enabled = this.rbInternet.Checked;
            this.label7.Enabled = this.rbInternet.Checked;
        }

        /// <summary>
        /// Checks for a login, then checks that a public web host answers on port 80, then asks for
        /// confirmation with No as the default. On Yes it opens the download address through the
        /// shell and exits the program.
        /// </summary>
        private void btnProgramiGuncelle_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if ((Diger.Sirket == null) || (Diger.Sirket.Length == 0))
            {
                MessageBox.Show("Öncelikle giriş yapmalısınız.", "Giriş Yapın!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Cursor.Current = Cursors.Default;
            }
            else
            {
                try
                {
                    // The connection is only opened and closed as an internet check; any failure
                    // shows a message and returns.
                    TcpClient client = new TcpClient("www.google.com", 80);
                    client.Close();
                }
                catch
                {
                    MessageBox.Show("Lütfen internet bağlantınızı kontrol edin.", "Güncelleme Yapılamıyor!");
                    this.btnProgramiGuncelle.Enabled = true;
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (MessageBox.Show("Versiyon güncellemesi yaptıktan sonra el terminalinizdeki veri tabanını silmek zorunda kalabilirsiniz. Programı güncellemeye başlamadan önce \"Veri Gönder\" yaptığınızdan emin olun." + "\n\n" + "Güncellemeye devam etmek istiyor musunuz?", "ÖNEMLİ UYARI!", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    MessageBox.Show("Güncelleme iptal edildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    this.btnProgramiGuncelle.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // The package name is built from Diger.Provider.
                    string path = "https://www.vendor.example/downloads/pda/" + Diger.Provider + "PDA.CAB";
                    if (Diger.UsingCE)
                    {
                        path = "https://www.vendor.example/downloads/pda/" + Diger.Provider + "PDA.CAB";
                    }
                    Process.Start(path, "");
                    Cursor.Current = Cursors.Default;
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Keeps the two basket checkboxes opposite after a click. Checking name unchecks code, and
        /// code's handler then sets name to true, which is no change, so the chain stops.
        /// </summary>
        private void chkUrunAdi2_CheckStateChanged(object sender, EventArgs e)
        {
            this.chkUrunKodu2.Checked = !this.chkUrunAdi2.Checked;
        }

        private void chkUrunKodu2_CheckStateChanged(object sender, EventArgs e)
        {
            this.chkUrunAdi2.Checked = !this.chkUrunKodu2.Checked;
        }

        /// <summary>
        /// chkUrunAdi1 is disabled in the designer and never enabled in this form, so only code
        /// assignments such as the one in Load trigger this handler.
        /// </summary>
        private void chkUrunAdi1_CheckStateChanged(object sender, EventArgs e)
        {
            this.chkUrunKodu1.Checked = !this.chkUrunAdi1.Checked;
        }

        /// <summary>
        /// Closes without writing anything, so the registry keeps its previous values.
        /// </summary>
        private void mniIptal_Click(object sender, EventArgs e)
        {
            base.Close();
            GC.Collect();
        }

        /// <summary>
        /// chkKDVDahilFiyat1 is usable only while price is shown. Unchecking price also unchecks
        /// and disables it, and checking price checks and enables it.
        /// </summary>
        private void chkIlgiliFiyat1_CheckStateChanged(object sender, EventArgs e)
        {
            this.chkKDVDahilFiyat1.Checked = this.chkIlgiliFiyat1.Checked;
            this.chkKDVDahilFiyat1.Enabled = this.chkIlgiliFiyat1.Checked;
        }

        /// <summary>
        /// Hiding groups forces cbStok on and locks it; unchecking unlocks cbStok but also clears
        /// it.
        /// </summary>
        private void chkGruplariGizle_CheckStateChanged(object sender, EventArgs e)
        {
            this.cbStok.Checked = this.chkGruplariGizle.Checked;
            this.cbStok.Enabled = !this.chkGruplariGizle.Checked;
        }

        /// <summary>
        /// Runs the same test as btnConTest_Click.
        /// </summary>
        private void btnTestServer_Click(object sender, EventArgs e)
        {
            this.btnConTest_Click(null, null);
        }

        /// <summary>
        /// The send interval only applies to online mode, so it is enabled together with that
        /// checkbox.
        /// </summary>
        private void chkOnLineCalis_CheckStateChanged(object sender, EventArgs e)
        {
            this.nudGPSVerisiGondermeAraligi.Enabled = this.chkOnLineCalis.Checked;
        }

        /// <summary>
        /// After two confirmations with No as the default, closes both database connections,
        /// ignoring errors so that an already closed one does not stop the process. It then renames
        /// Diger.Sirket + ".sdf" to ".old" rather than deleting it, so exactly one previous copy is
        /// kept. The older backup is deleted first because File.Move fails when the target exists.
        /// On success it opens the login form, then closes and disposes this form.
        /// </summary>
        private void btnVeriTabaniniSil_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Veri tabanını silmeniz durumunda cihazınızda hiç veri kalmayacak. Yine de veri tabanını silmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (MessageBox.Show("Veri tabanını silme işlemi geri alınamayabilir ve eski verilerinize ulaşamayabilirsiniz. Yine de veri tabanını silmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    try
                    {
                        DataAccessLayer.Connection().Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        Diger.SQLCeConnection.Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (System.IO.File.Exists(Diger.Sirket + ".old"))
                        {
                            System.IO.File.Delete(Diger.Sirket + ".old");
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show("Veri tabanı siliniyorken aşağıdaki hatayla karşılaşıldı:\n\n" + exception.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    try
                    {
                        System.IO.File.Move(Diger.Sirket + ".sdf", Diger.Sirket + ".old");
                    }
                    catch (Exception exception2)
                    {
                        MessageBox.Show("Veri tabanı silinirken aşağıdaki hatayla karşılaşıldı:\n\n" + exception2.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    MessageBox.Show("Veri tabanı silme işlemi tamamlandı.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    new frmLogin().Show();
                    base.Close();
                    this.Dispose();
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Shows the device combo only while thermal printing is checked.
        /// </summary>
        private void chkTermal_CheckStateChanged(object sender, EventArgs e)
        {
            this.cmbTermalCihaz.Visible = this.chkTermal.Checked;
        }

        /// <summary>
        /// Releases the designer components container, if any, then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tabs and their controls. Each change handler is attached after the
        /// designer sets that control's initial Checked value, so those defaults raise no events.
        /// The four port Test buttons share btnTestPort_Click, and both radio buttons share
        /// rbInternet_CheckedChanged. The form is borderless and maximized, with a menu holding
        /// save and cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.tabControl = new TabControl();
            this.tabOpsiyonel = new TabPage();
            this.panel1 = new Panel();
            this.cmbTermalCihaz = new ComboBox();
            this.btnProgramiGuncelle = new Button();
            this.chkOtomatikBelgeNo = new CheckBox();
            this.chkKaydettiktenSonraTahsilat = new CheckBox();
            this.chkKlavyeOtomatikCalissin = new CheckBox();
            this.chkRutGunundekileriGoster = new CheckBox();
            this.chkOnLineCalis = new CheckBox();
            this.chkGruplariGizle = new CheckBox();
            this.chkOnlineKoordinat = new CheckBox();
            this.chkTermal = new CheckBox();
            this.ckKeypad = new CheckBox();
            this.cbStok = new CheckBox();
            this.ckKaydet = new CheckBox();
            this.chkCEGorunumu = new CheckBox();
            this.label9 = new Label();
            this.tabAlanlar = new TabPage();
            this.pnlSepet = new Panel();
            this.chkKDVDTutar2 = new CheckBox();
            this.chkKDVDFiyat2 = new CheckBox();
            this.chkTutar2 = new CheckBox();
            this.chkFiyat2 = new CheckBox();
            this.chkKDV2 = new CheckBox();
            this.chkUrunKodu2 = new CheckBox();
            this.chkIskonto42 = new CheckBox();
            this.chkIskonto32 = new CheckBox();
            this.chkIskonto22 = new CheckBox();
            this.chkIskonto12 = new CheckBox();
            this.chkBirim2 = new CheckBox();
            this.chkMiktar2 = new CheckBox();
            this.chkUrunAdi2 = new CheckBox();
            this.label8 = new Label();
            this.pnlUrunSec = new Panel();
            this.chkKDVDahilFiyat1 = new CheckBox();
            this.chkStokMiktari1 = new CheckBox();
            this.chkIlgiliFiyat1 = new CheckBox();
            this.chkUrunKodu1 = new CheckBox();
            this.chkUrunAdi1 = new CheckBox();
            this.label3 = new Label();
            this.tabYazici = new TabPage();
            this.panel2 = new Panel();
            this.nudGPSVerisiGondermeAraligi = new NumericUpDown();
            this.label15 = new Label();
            this.label14 = new Label();
            this.cmbBaudRate = new ComboBox();
            this.label12 = new Label();
            this.btnTestGPSPortu = new Button();
            this.cmbPortGPS = new ComboBox();
            this.label11 = new Label();
            this.cmbPortFatura = new ComboBox();
            this.btnTestMakbuzYazicisi = new Button();
            this.cmbPortMakbuz = new ComboBox();
            this.label6 = new Label();
            this.label1 = new Label();
            this.btnTestFaturaYazicisi = new Button();
            this.label10 = new Label();
            this.btnTestFisYazicisi = new Button();
            this.cmbPortFis = new ComboBox();
            this.label5 = new Label();
            this.tabBaglanti = new TabPage();
            this.panel3 = new Panel();
            this.btnVeriTabaniniSil = new Button();
            this.cmbServer = new ComboBox();
            this.btnTestServer = new Button();
            this.label7 = new Label();
            this.label4 = new Label();
            this.label13 = new Label();
            this.rbInternet = new RadioButton();
            this.rbLocal = new RadioButton();
            this.btnConTest = new Button();
            this.txtip = new TextBox();
            this.label2 = new Label();
            this.txtRemoteWsURL = new TextBox();
            this.tabControl.SuspendLayout();
            this.tabOpsiyonel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabAlanlar.SuspendLayout();
            this.pnlSepet.SuspendLayout();
            this.pnlUrunSec.SuspendLayout();
            this.tabYazici.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabBaglanti.SuspendLayout();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.menuItem1.Text = "Kaydet";
            this.menuItem1.Click += new EventHandler(this.mniKaydet_Click);
            this.menuItem2.Text = "İptal";
            this.menuItem2.Click += new EventHandler(this.mniIptal_Click);
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabOpsiyonel);
            this.tabControl.Controls.Add(this.tabAlanlar);
            this.tabControl.Controls.Add(this.tabYazici);
            this.tabControl.Controls.Add(this.tabBaglanti);
            this.tabControl.Dock = DockStyle.None;
            this.tabControl.Location = new Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(615, 432);
            this.tabControl.TabIndex = 0;
            this.tabOpsiyonel.AutoScroll = true;
            this.tabOpsiyonel.BackColor = Color.White;
            this.tabOpsiyonel.Controls.Add(this.panel1);
            this.tabOpsiyonel.Location = new Point(0, 0);
            this.tabOpsiyonel.Name = "tabOpsiyonel";
            this.tabOpsiyonel.Size = new Size(615, 409);
            this.tabOpsiyonel.Text = "Opsiyonel";
            this.panel1.BackColor = Color.DeepSkyBlue;
            this.panel1.Controls.Add(this.cmbTermalCihaz);
            this.panel1.Controls.Add(this.btnProgramiGuncelle);
            this.panel1.Controls.Add(this.chkOtomatikBelgeNo);
            this.panel1.Controls.Add(this.chkKaydettiktenSonraTahsilat);
            this.panel1.Controls.Add(this.chkKlavyeOtomatikCalissin);
            this.panel1.Controls.Add(this.chkRutGunundekileriGoster);
            this.panel1.Controls.Add(this.chkOnLineCalis);
            this.panel1.Controls.Add(this.chkGruplariGizle);
            this.panel1.Controls.Add(this.chkOnlineKoordinat);
            this.panel1.Controls.Add(this.chkTermal);
            this.panel1.Controls.Add(this.ckKeypad);
            this.panel1.Controls.Add(this.cbStok);
            this.panel1.Controls.Add(this.ckKaydet);
            this.panel1.Controls.Add(this.chkCEGorunumu);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(204, 239);
            this.cmbTermalCihaz.Items.Add("Pidion");
            this.cmbTermalCihaz.Items.Add("M3");
            this.cmbTermalCihaz.Location = new Point(135, 102);
            this.cmbTermalCihaz.Name = "cmbTermalCihaz";
            this.cmbTermalCihaz.Size = new Size(65, 22);
            this.cmbTermalCihaz.TabIndex = 29;
            this.btnProgramiGuncelle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.btnProgramiGuncelle.Location = new Point(136, 213);
            this.btnProgramiGuncelle.Name = "btnProgramiGuncelle";
            this.btnProgramiGuncelle.Size = new Size(65, 23);
            this.btnProgramiGuncelle.TabIndex = 21;
            this.btnProgramiGuncelle.Text = "Güncelle";
            this.btnProgramiGuncelle.Click += new EventHandler(this.btnProgramiGuncelle_Click);
            this.chkOtomatikBelgeNo.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkOtomatikBelgeNo.Location = new Point(7, 211);
            this.chkOtomatikBelgeNo.Name = "chkOtomatikBelgeNo";
            this.chkOtomatikBelgeNo.Size = new Size(122, 15);
            this.chkOtomatikBelgeNo.TabIndex = 27;
            this.chkOtomatikBelgeNo.Text = "Otomatik Belge No";
            this.chkKaydettiktenSonraTahsilat.Checked = true;
            this.chkKaydettiktenSonraTahsilat.CheckState = CheckState.Checked;
            this.chkKaydettiktenSonraTahsilat.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkKaydettiktenSonraTahsilat.Location = new Point(7, 193);
            this.chkKaydettiktenSonraTahsilat.Name = "chkKaydettiktenSonraTahsilat";
            this.chkKaydettiktenSonraTahsilat.Size = new Size(153, 15);
            this.chkKaydettiktenSonraTahsilat.TabIndex = 25;
            this.chkKaydettiktenSonraTahsilat.Text = "Kaydettikten Sonra Menü";
            this.chkKlavyeOtomatikCalissin.Checked = true;
            this.chkKlavyeOtomatikCalissin.CheckState = CheckState.Checked;
            this.chkKlavyeOtomatikCalissin.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkKlavyeOtomatikCalissin.Location = new Point(7, 175);
            this.chkKlavyeOtomatikCalissin.Name = "chkKlavyeOtomatikCalissin";
            this.chkKlavyeOtomatikCalissin.Size = new Size(149, 15);
            this.chkKlavyeOtomatikCalissin.TabIndex = 23;
            this.chkKlavyeOtomatikCalissin.Text = "Klavye Otomatik Çalışsın";
            this.chkRutGunundekileriGoster.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkRutGunundekileriGoster.Location = new Point(7, 157);
            this.chkRutGunundekileriGoster.Name = "chkRutGunundekileriGoster";
            this.chkRutGunundekileriGoster.Size = new Size(153, 15);
            this.chkRutGunundekileriGoster.TabIndex = 20;
            this.chkRutGunundekileriGoster.Text = "Rut Günündekileri Göster";
            this.chkOnLineCalis.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkOnLineCalis.Location = new Point(7, 140);
            this.chkOnLineCalis.Name = "chkOnLineCalis";
            this.chkOnLineCalis.Size = new Size(91, 15);
            this.chkOnLineCalis.TabIndex = 18;
            this.chkOnLineCalis.Text = "OnLine Çalış";
            this.chkOnLineCalis.CheckStateChanged += new EventHandler(this.chkOnLineCalis_CheckStateChanged);
            this.chkGruplariGizle.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkGruplariGizle.Location = new Point(7, 55);
            this.chkGruplariGizle.Name = "chkGruplariGizle";
            this.chkGruplariGizle.Size = new Size(173, 15);
            this.chkGruplariGizle.TabIndex = 16;
            this.chkGruplariGizle.Text = "Stoğu Olmayan Grupları Gizle";
            this.chkGruplariGizle.CheckStateChanged += new EventHandler(this.chkGruplariGizle_CheckStateChanged);
            this.chkOnlineKoordinat.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkOnlineKoordinat.Location = new Point(7, 123);
            this.chkOnlineKoordinat.Name = "chkOnlineKoordinat";
            this.chkOnlineKoordinat.Size = new Size(154, 15);
            this.chkOnlineKoordinat.TabIndex = 14;
            this.chkOnlineKoordinat.Text = "Koordinatları Online Bildir";
            this.chkTermal.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkTermal.Location = new Point(7, 106);
            this.chkTermal.Name = "chkTermal";
            this.chkTermal.Size = new Size(128, 15);
            this.chkTermal.TabIndex = 12;
            this.chkTermal.Text = "Termal Yazıcı Kullan";
            this.chkTermal.CheckStateChanged += new EventHandler(this.chkTermal_CheckStateChanged);
            this.ckKeypad.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.ckKeypad.Location = new Point(7, 19);
            this.ckKeypad.Name = "ckKeypad";
            this.ckKeypad.Size = new Size(100, 17);
            this.ckKeypad.TabIndex = 7;
            this.ckKeypad.Text = "Keypad Kullan";
            this.cbStok.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cbStok.Location = new Point(7, 38);
            this.cbStok.Name = "cbStok";
            this.cbStok.Size = new Size(173, 15);
            this.cbStok.TabIndex = 9;
            this.cbStok.Text = "Stoğu Olmayan Ürünleri Gizle";
            this.ckKaydet.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.ckKaydet.Location = new Point(7, 72);
            this.ckKaydet.Name = "ckKaydet";
            this.ckKaydet.Size = new Size(179, 15);
            this.ckKaydet.TabIndex = 8;
            this.ckKaydet.Text = "Sayımda Her Okumada Kaydet";
            this.chkCEGorunumu.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkCEGorunumu.Location = new Point(7, 89);
            this.chkCEGorunumu.Name = "chkCEGorunumu";
            this.chkCEGorunumu.Size = new Size(131, 15);
            this.chkCEGorunumu.TabIndex = 10;
            this.chkCEGorunumu.Text = "CE Görünümü Kullan";
            this.label9.BackColor = Color.Maroon;
            this.label9.Dock = DockStyle.Top;
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(204, 16);
            this.label9.Text = "Opsiyonel Ayarlar";
            this.tabAlanlar.Controls.Add(this.pnlSepet);
            this.tabAlanlar.Controls.Add(this.pnlUrunSec);
            this.tabAlanlar.Location = new Point(0, 0);
            this.tabAlanlar.Name = "tabAlanlar";
            this.tabAlanlar.Size = new Size(607, 406);
            this.tabAlanlar.Text = "Alanlar";
            this.pnlSepet.BackColor = Color.DeepSkyBlue;
            this.pnlSepet.Controls.Add(this.chkKDVDTutar2);
            this.pnlSepet.Controls.Add(this.chkKDVDFiyat2);
            this.pnlSepet.Controls.Add(this.chkTutar2);
            this.pnlSepet.Controls.Add(this.chkFiyat2);
            this.pnlSepet.Controls.Add(this.chkKDV2);
            this.pnlSepet.Controls.Add(this.chkUrunKodu2);
            this.pnlSepet.Controls.Add(this.chkIskonto42);
            this.pnlSepet.Controls.Add(this.chkIskonto32);
            this.pnlSepet.Controls.Add(this.chkIskonto22);
            this.pnlSepet.Controls.Add(this.chkIskonto12);
            this.pnlSepet.Controls.Add(this.chkBirim2);
            this.pnlSepet.Controls.Add(this.chkMiktar2);
            this.pnlSepet.Controls.Add(this.chkUrunAdi2);
            this.pnlSepet.Controls.Add(this.label8);
            this.pnlSepet.Location = new Point(6, 79);
            this.pnlSepet.Name = "pnlSepet";
            this.pnlSepet.Size = new Size(204, 139);
            this.chkKDVDTutar2.Location = new Point(97, 103);
            this.chkKDVDTutar2.Name = "chkKDVDTutar2";
            this.chkKDVDTutar2.Size = new Size(100, 15);
            this.chkKDVDTutar2.TabIndex = 16;
            this.chkKDVDTutar2.Text = "KDV D. Tutar";
            this.chkKDVDFiyat2.Location = new Point(97, 86);
            this.chkKDVDFiyat2.Name = "chkKDVDFiyat2";
            this.chkKDVDFiyat2.Size = new Size(96, 15);
            this.chkKDVDFiyat2.TabIndex = 15;
            this.chkKDVDFiyat2.Text = "KDV D. Fiyat";
            this.chkTutar2.Checked = true;
            this.chkTutar2.CheckState = CheckState.Checked;
            this.chkTutar2.Location = new Point(97, 69);
            this.chkTutar2.Name = "chkTutar2";
            this.chkTutar2.Size = new Size(57, 15);
            this.chkTutar2.TabIndex = 14;
            this.chkTutar2.Text = "Tutar";
            this.chkFiyat2.Checked = true;
            this.chkFiyat2.CheckState = CheckState.Checked;
            this.chkFiyat2.Location = new Point(97, 52);
            this.chkFiyat2.Name = "chkFiyat2";
            this.chkFiyat2.Size = new Size(54, 15);
            this.chkFiyat2.TabIndex = 13;
            this.chkFiyat2.Text = "Fiyat";
            this.chkKDV2.Checked = true;
            this.chkKDV2.CheckState = CheckState.Checked;
            this.chkKDV2.Location = new Point(97, 35);
            this.chkKDV2.Name = "chkKDV2";
            this.chkKDV2.Size = new Size(51, 15);
            this.chkKDV2.TabIndex = 12;
            this.chkKDV2.Text = "KDV";
            this.chkUrunKodu2.Checked = true;
            this.chkUrunKodu2.CheckState = CheckState.Checked;
            this.chkUrunKodu2.Location = new Point(97, 18);
            this.chkUrunKodu2.Name = "chkUrunKodu2";
            this.chkUrunKodu2.Size = new Size(85, 15);
            this.chkUrunKodu2.TabIndex = 5;
            this.chkUrunKodu2.Text = "Ürün Kodu";
            this.chkUrunKodu2.CheckStateChanged += new EventHandler(this.chkUrunKodu2_CheckStateChanged);
            this.chkIskonto42.Checked = true;
            this.chkIskonto42.CheckState = CheckState.Checked;
            this.chkIskonto42.Location = new Point(3, 120);
            this.chkIskonto42.Name = "chkIskonto42";
            this.chkIskonto42.Size = new Size(79, 15);
            this.chkIskonto42.TabIndex = 11;
            this.chkIskonto42.Text = "İskonto 4";
            this.chkIskonto32.Checked = true;
            this.chkIskonto32.CheckState = CheckState.Checked;
            this.chkIskonto32.Location = new Point(3, 103);
            this.chkIskonto32.Name = "chkIskonto32";
            this.chkIskonto32.Size = new Size(79, 15);
            this.chkIskonto32.TabIndex = 10;
            this.chkIskonto32.Text = "İskonto 3";
            this.chkIskonto22.Checked = true;
            this.chkIskonto22.CheckState = CheckState.Checked;
            this.chkIskonto22.Location = new Point(3, 86);
            this.chkIskonto22.Name = "chkIskonto22";
            this.chkIskonto22.Size = new Size(79, 15);
            this.chkIskonto22.TabIndex = 9;
            this.chkIskonto22.Text = "İskonto 2";
            this.chkIskonto12.Checked = true;
            this.chkIskonto12.CheckState = CheckState.Checked;
            this.chkIskonto12.Location = new Point(3, 69);
            this.chkIskonto12.Name = "chkIskonto12";
            this.chkIskonto12.Size = new Size(79, 15);
            this.chkIskonto12.TabIndex = 8;
            this.chkIskonto12.Text = "İskonto 1";
            this.chkBirim2.Checked = true;
            this.chkBirim2.CheckState = CheckState.Checked;
            this.chkBirim2.Location = new Point(3, 52);
            this.chkBirim2.Name = "chkBirim2";
            this.chkBirim2.Size = new Size(55, 15);
            this.chkBirim2.TabIndex = 7;
            this.chkBirim2.Text = "Birim";
            this.chkMiktar2.Checked = true;
            this.chkMiktar2.CheckState = CheckState.Checked;
            this.chkMiktar2.Location = new Point(3, 35);
            this.chkMiktar2.Name = "chkMiktar2";
            this.chkMiktar2.Size = new Size(61, 15);
            this.chkMiktar2.TabIndex = 6;
            this.chkMiktar2.Text = "Miktar";
            this.chkUrunAdi2.Checked = true;
            this.chkUrunAdi2.CheckState = CheckState.Checked;
            this.chkUrunAdi2.Location = new Point(3, 18);
            this.chkUrunAdi2.Name = "chkUrunAdi2";
            this.chkUrunAdi2.Size = new Size(75, 15);
            this.chkUrunAdi2.TabIndex = 4;
            this.chkUrunAdi2.Text = "Ürün Adı";
            this.chkUrunAdi2.CheckStateChanged += new EventHandler(this.chkUrunAdi2_CheckStateChanged);
            this.label8.BackColor = Color.Maroon;
            this.label8.Dock = DockStyle.Top;
            this.label8.ForeColor = Color.White;
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(204, 16);
            this.label8.Text = "Sepet Ekranında";
            this.pnlUrunSec.BackColor = Color.DeepSkyBlue;
            this.pnlUrunSec.Controls.Add(this.chkKDVDahilFiyat1);
            this.pnlUrunSec.Controls.Add(this.chkStokMiktari1);
            this.pnlUrunSec.Controls.Add(this.chkIlgiliFiyat1);
            this.pnlUrunSec.Controls.Add(this.chkUrunKodu1);
            this.pnlUrunSec.Controls.Add(this.chkUrunAdi1);
            this.pnlUrunSec.Controls.Add(this.label3);
            this.pnlUrunSec.Location = new Point(6, 5);
            this.pnlUrunSec.Name = "pnlUrunSec";
            this.pnlUrunSec.Size = new Size(204, 71);
            this.chkKDVDahilFiyat1.Location = new Point(97, 35);
            this.chkKDVDahilFiyat1.Name = "chkKDVDahilFiyat1";
            this.chkKDVDahilFiyat1.Size = new Size(96, 15);
            this.chkKDVDahilFiyat1.TabIndex = 6;
            this.chkKDVDahilFiyat1.Text = "KDV D. Fiyat";
            this.chkStokMiktari1.Checked = true;
            this.chkStokMiktari1.CheckState = CheckState.Checked;
            this.chkStokMiktari1.Location = new Point(3, 52);
            this.chkStokMiktari1.Name = "chkStokMiktari1";
            this.chkStokMiktari1.Size = new Size(92, 15);
            this.chkStokMiktari1.TabIndex = 4;
            this.chkStokMiktari1.Text = "Stok Miktarı";
            this.chkIlgiliFiyat1.Checked = true;
            this.chkIlgiliFiyat1.CheckState = CheckState.Checked;
            this.chkIlgiliFiyat1.Location = new Point(3, 35);
            this.chkIlgiliFiyat1.Name = "chkIlgiliFiyat1";
            this.chkIlgiliFiyat1.Size = new Size(54, 15);
            this.chkIlgiliFiyat1.TabIndex = 5;
            this.chkIlgiliFiyat1.Text = "Fiyat";
            this.chkIlgiliFiyat1.CheckStateChanged += new EventHandler(this.chkIlgiliFiyat1_CheckStateChanged);
            this.chkUrunKodu1.Location = new Point(97, 18);
            this.chkUrunKodu1.Name = "chkUrunKodu1";
            this.chkUrunKodu1.Size = new Size(85, 15);
            this.chkUrunKodu1.TabIndex = 3;
            this.chkUrunKodu1.Text = "Ürün Kodu";
            this.chkUrunAdi1.Checked = true;
            this.chkUrunAdi1.CheckState = CheckState.Checked;
            this.chkUrunAdi1.Enabled = false;
            this.chkUrunAdi1.Location = new Point(3, 18);
            this.chkUrunAdi1.Name = "chkUrunAdi1";
            this.chkUrunAdi1.Size = new Size(75, 15);
            this.chkUrunAdi1.TabIndex = 2;
            this.chkUrunAdi1.Text = "Ürün Adı";
            this.chkUrunAdi1.CheckStateChanged += new EventHandler(this.chkUrunAdi1_CheckStateChanged);
            this.label3.BackColor = Color.Maroon;
            this.label3.Dock = DockStyle.Top;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(204, 16);
            this.label3.Text = "Ürün Seçerken";
            this.tabYazici.AutoScroll = true;
            this.tabYazici.BackColor = Color.White;
            this.tabYazici.Controls.Add(this.panel2);
            this.tabYazici.Location = new Point(0, 0);
            this.tabYazici.Name = "tabYazici";
            this.tabYazici.Size = new Size(615, 409);
            this.tabYazici.Text = "Bağlantılar";
            this.panel2.BackColor = Color.DeepSkyBlue;
            this.panel2.Controls.Add(this.nudGPSVerisiGondermeAraligi);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.cmbBaudRate);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.btnTestGPSPortu);
            this.panel2.Controls.Add(this.cmbPortGPS);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.cmbPortFatura);
            this.panel2.Controls.Add(this.btnTestMakbuzYazicisi);
            this.panel2.Controls.Add(this.cmbPortMakbuz);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnTestFaturaYazicisi);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.btnTestFisYazicisi);
            this.panel2.Controls.Add(this.cmbPortFis);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Location = new Point(9, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(199, 190);
            this.nudGPSVerisiGondermeAraligi.Location = new Point(8, 146);
            this.nudGPSVerisiGondermeAraligi.Name = "nudGPSVerisiGondermeAraligi";
            this.nudGPSVerisiGondermeAraligi.Size = new Size(49, 22);
            this.nudGPSVerisiGondermeAraligi.TabIndex = 48;
            this.nudGPSVerisiGondermeAraligi.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.label15.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label15.Location = new Point(59, 151);
            this.label15.Name = "label15";
            this.label15.Size = new Size(138, 16);
            this.label15.Text = "dakikada bir veri gönder";
            this.label14.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.label14.Location = new Point(163, 127);
            this.label14.Name = "label14";
            this.label14.Size = new Size(35, 16);
            this.label14.Text = "Mbps";
            this.cmbBaudRate.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cmbBaudRate.Items.Add("300");
            this.cmbBaudRate.Items.Add("600");
            this.cmbBaudRate.Items.Add("1200");
            this.cmbBaudRate.Items.Add("2400");
            this.cmbBaudRate.Items.Add("4800");
            this.cmbBaudRate.Items.Add("9600");
            this.cmbBaudRate.Items.Add("19200");
            this.cmbBaudRate.Items.Add("38400");
            this.cmbBaudRate.Items.Add("57600");
            this.cmbBaudRate.Location = new Point(87, 124);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new Size(74, 20);
            this.cmbBaudRate.TabIndex = 36;
            this.label12.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label12.Location = new Point(0, 127);
            this.label12.Name = "label12";
            this.label12.Size = new Size(85, 16);
            this.label12.Text = "Port İletişim Hızı";
            this.label12.TextAlign = ContentAlignment.TopRight;
            this.btnTestGPSPortu.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnTestGPSPortu.Location = new Point(163, 98);
            this.btnTestGPSPortu.Name = "btnTestGPSPortu";
            this.btnTestGPSPortu.Size = new Size(32, 20);
            this.btnTestGPSPortu.TabIndex = 29;
            this.btnTestGPSPortu.Tag = "";
            this.btnTestGPSPortu.Text = "Test";
            this.btnTestGPSPortu.Click += new EventHandler(this.btnTestPort_Click);
            this.cmbPortGPS.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cmbPortGPS.Items.Add("COM1");
            this.cmbPortGPS.Items.Add("COM2");
            this.cmbPortGPS.Items.Add("COM3");
            this.cmbPortGPS.Items.Add("COM4");
            this.cmbPortGPS.Items.Add("COM5");
            this.cmbPortGPS.Items.Add("COM6");
            this.cmbPortGPS.Items.Add("COM7");
            this.cmbPortGPS.Items.Add("COM8");
            this.cmbPortGPS.Items.Add("COM9");
            this.cmbPortGPS.Items.Add("COM10");
            this.cmbPortGPS.Items.Add("COM11");
            this.cmbPortGPS.Items.Add("COM12");
            this.cmbPortGPS.Location = new Point(87, 98);
            this.cmbPortGPS.Name = "cmbPortGPS";
            this.cmbPortGPS.Size = new Size(74, 20);
            this.cmbPortGPS.TabIndex = 28;
            this.label11.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label11.Location = new Point(32, 101);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 16);
            this.label11.Text = "GPS Portu";
            this.label11.TextAlign = ContentAlignment.TopRight;
            this.cmbPortFatura.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cmbPortFatura.Items.Add("COM1");
            this.cmbPortFatura.Items.Add("COM2");
            this.cmbPortFatura.Items.Add("COM3");
            this.cmbPortFatura.Items.Add("COM4");
            this.cmbPortFatura.Items.Add("COM5");
            this.cmbPortFatura.Items.Add("COM6");
            this.cmbPortFatura.Items.Add("COM7");
            this.cmbPortFatura.Items.Add("COM8");
            this.cmbPortFatura.Items.Add("COM9");
            this.cmbPortFatura.Items.Add("COM10");
            this.cmbPortFatura.Items.Add("COM11");
            this.cmbPortFatura.Items.Add("COM12");
            this.cmbPortFatura.Location = new Point(87, 20);
            this.cmbPortFatura.Name = "cmbPortFatura";
            this.cmbPortFatura.Size = new Size(74, 20);
            this.cmbPortFatura.TabIndex = 16;
            this.btnTestMakbuzYazicisi.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnTestMakbuzYazicisi.Location = new Point(163, 72);
            this.btnTestMakbuzYazicisi.Name = "btnTestMakbuzYazicisi";
            this.btnTestMakbuzYazicisi.Size = new Size(32, 20);
            this.btnTestMakbuzYazicisi.TabIndex = 22;
            this.btnTestMakbuzYazicisi.Tag = "";
            this.btnTestMakbuzYazicisi.Text = "Test";
            this.btnTestMakbuzYazicisi.Click += new EventHandler(this.btnTestPort_Click);
            this.cmbPortMakbuz.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cmbPortMakbuz.Items.Add("COM1");
            this.cmbPortMakbuz.Items.Add("COM2");
            this.cmbPortMakbuz.Items.Add("COM3");
            this.cmbPortMakbuz.Items.Add("COM4");
            this.cmbPortMakbuz.Items.Add("COM5");
            this.cmbPortMakbuz.Items.Add("COM6");
            this.cmbPortMakbuz.Items.Add("COM7");
            this.cmbPortMakbuz.Items.Add("COM8");
            this.cmbPortMakbuz.Items.Add("COM9");
            this.cmbPortMakbuz.Items.Add("COM10");
            this.cmbPortMakbuz.Items.Add("COM11");
            this.cmbPortMakbuz.Items.Add("COM12");
            this.cmbPortMakbuz.Location = new Point(87, 72);
            this.cmbPortMakbuz.Name = "cmbPortMakbuz";
            this.cmbPortMakbuz.Size = new Size(74, 20);
            this.cmbPortMakbuz.TabIndex = 21;
            this.label6.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label6.Location = new Point(10, 23);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 16);
            this.label6.Text = "Fatura Yazıcısı";
            this.label6.TextAlign = ContentAlignment.TopRight;
            this.label1.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label1.Location = new Point(10, 75);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 16);
            this.label1.Text = "Makbuz Yazıcısı";
            this.label1.TextAlign = ContentAlignment.TopRight;
            this.btnTestFaturaYazicisi.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnTestFaturaYazicisi.Location = new Point(163, 20);
            this.btnTestFaturaYazicisi.Name = "btnTestFaturaYazicisi";
            this.btnTestFaturaYazicisi.Size = new Size(32, 20);
            this.btnTestFaturaYazicisi.TabIndex = 18;
            this.btnTestFaturaYazicisi.Tag = "";
            this.btnTestFaturaYazicisi.Text = "Test";
            this.btnTestFaturaYazicisi.Click += new EventHandler(this.btnTestPort_Click);
            this.label10.BackColor = Color.Maroon;
            this.label10.Dock = DockStyle.Top;
            this.label10.ForeColor = Color.White;
            this.label10.Location = new Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(199, 16);
            this.label10.Text = "Port Ayarları";
            this.btnTestFisYazicisi.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnTestFisYazicisi.Location = new Point(163, 46);
            this.btnTestFisYazicisi.Name = "btnTestFisYazicisi";
            this.btnTestFisYazicisi.Size = new Size(32, 20);
            this.btnTestFisYazicisi.TabIndex = 18;
            this.btnTestFisYazicisi.Tag = "";
            this.btnTestFisYazicisi.Text = "Test";
            this.btnTestFisYazicisi.Click += new EventHandler(this.btnTestPort_Click);
            this.cmbPortFis.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cmbPortFis.Items.Add("COM1");
            this.cmbPortFis.Items.Add("COM2");
            this.cmbPortFis.Items.Add("COM3");
            this.cmbPortFis.Items.Add("COM4");
            this.cmbPortFis.Items.Add("COM5");
            this.cmbPortFis.Items.Add("COM6");
            this.cmbPortFis.Items.Add("COM7");
            this.cmbPortFis.Items.Add("COM8");
            this.cmbPortFis.Items.Add("COM9");
            this.cmbPortFis.Items.Add("COM10");
            this.cmbPortFis.Items.Add("COM11");
            this.cmbPortFis.Items.Add("COM12");
            this.cmbPortFis.Location = new Point(87, 46);
            this.cmbPortFis.Name = "cmbPortFis";
            this.cmbPortFis.Size = new Size(74, 20);
            this.cmbPortFis.TabIndex = 17;
            this.label5.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label5.Location = new Point(24, 49);
            this.label5.Name = "label5";
            this.label5.Size = new Size(61, 16);
            this.label5.Text = "Fiş Yazıcısı";
            this.label5.TextAlign = ContentAlignment.TopRight;
            this.tabBaglanti.BackColor = Color.White;
            this.tabBaglanti.Controls.Add(this.panel3);
            this.tabBaglanti.Location = new Point(0, 0);
            this.tabBaglanti.Name = "tabBaglanti";
            this.tabBaglanti.Size = new Size(615, 409);
            this.tabBaglanti.Text = "Veritabanı";
            this.panel3.BackColor = Color.DeepSkyBlue;
            this.panel3.Controls.Add(this.txtRemoteWsURL);
            this.panel3.Controls.Add(this.btnVeriTabaniniSil);
            this.panel3.Controls.Add(this.cmbServer);
            this.panel3.Controls.Add(this.btnTestServer);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.rbInternet);
            this.panel3.Controls.Add(this.rbLocal);
            this.panel3.Controls.Add(this.btnConTest);
            this.panel3.Controls.Add(this.txtip);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new Point(6, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(204, 213);
            this.btnVeriTabaniniSil.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnVeriTabaniniSil.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnVeriTabaniniSil.Location = new Point(58, 137);
            this.btnVeriTabaniniSil.Name = "btnVeriTabaniniSil";
            this.btnVeriTabaniniSil.Size = new Size(101, 31);
            this.btnVeriTabaniniSil.TabIndex = 33;
            this.btnVeriTabaniniSil.Text = "Veri Tabanını Sil";
            this.btnVeriTabaniniSil.Click += new EventHandler(this.btnVeriTabaniniSil_Click);
            this.cmbServer.Location = new Point(57, 188);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new Size(91, 22);
            this.cmbServer.TabIndex = 28;
            this.cmbServer.Visible = false;
            this.btnTestServer.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnTestServer.Location = new Point(152, 188);
            this.btnTestServer.Name = "btnTestServer";
            this.btnTestServer.Size = new Size(49, 22);
            this.btnTestServer.TabIndex = 26;
            this.btnTestServer.Text = "Test";
            this.btnTestServer.Visible = false;
            this.btnTestServer.Click += new EventHandler(this.btnTestServer_Click);
            this.label7.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label7.Location = new Point(4, 190);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 15);
            this.label7.Text = "Sunucu";
            this.label7.TextAlign = ContentAlignment.TopRight;
            this.label4.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label4.Location = new Point(3, 28);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 15);
            this.label4.Text = "Veritabanı";
            this.label4.TextAlign = ContentAlignment.TopRight;
            this.label13.BackColor = Color.Maroon;
            this.label13.Dock = DockStyle.Top;
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(0, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(204, 16);
            this.label13.Text = "Veritabanı Ayarları";
            this.rbInternet.Checked = true;
            this.rbInternet.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.rbInternet.Location = new Point(114, 27);
            this.rbInternet.Name = "rbInternet";
            this.rbInternet.Size = new Size(61, 16);
            this.rbInternet.TabIndex = 17;
            this.rbInternet.Text = "İnternet";
            this.rbInternet.CheckedChanged += new EventHandler(this.rbInternet_CheckedChanged);
            this.rbLocal.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.rbLocal.Location = new Point(62, 27);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new Size(46, 16);
            this.rbLocal.TabIndex = 16;
            this.rbLocal.TabStop = false;
            this.rbLocal.Text = "Local";
            this.rbLocal.CheckedChanged += new EventHandler(this.rbInternet_CheckedChanged);
            this.btnConTest.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnConTest.Location = new Point(152, 49);
            this.btnConTest.Name = "btnConTest";
            this.btnConTest.Size = new Size(49, 19);
            this.btnConTest.TabIndex = 22;
            this.btnConTest.Text = "Test";
            this.btnConTest.Click += new EventHandler(this.btnConTest_Click);
            this.txtip.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.txtip.Location = new Point(57, 49);
            this.txtip.Name = "txtip";
            this.txtip.Size = new Size(91, 19);
            this.txtip.TabIndex = 21;
            this.label2.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.label2.Location = new Point(3, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 15);
            this.label2.Text = "Sunucu IP";
            this.label2.TextAlign = ContentAlignment.TopRight;
            this.txtRemoteWsURL.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.txtRemoteWsURL.Location = new Point(58, 189);
            this.txtRemoteWsURL.Name = "txtRemoteWsURL";
            this.txtRemoteWsURL.Size = new Size(91, 19);
            this.txtRemoteWsURL.TabIndex = 38;
            this.txtRemoteWsURL.Text = "http://remote.example";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(117, 192, 225);
            base.ClientSize = new Size(638, 455);
            base.Controls.Add(this.tabControl);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Location = new Point(0, 0);
            base.Menu = this.mainMenu1;
            base.MinimizeBox = false;
            base.Name = "frmAyarlar";
            this.Text = "Ayarlar";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.frmAyarlar_Load);
            this.tabControl.ResumeLayout(false);
            this.tabOpsiyonel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabAlanlar.ResumeLayout(false);
            this.pnlSepet.ResumeLayout(false);
            this.pnlUrunSec.ResumeLayout(false);
            this.tabYazici.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabBaglanti.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
