/*
 * Signs a staff member into a company's local SQL Server CE database and then hands control to the
 * menu form. The click handler checks the three fields and stores the company, user and password
 * in the static DataAccessLayer.Diger and Personel holders. It replaces any open connection with
 * one to a file named after the company code, then finds active staff rows and compares salted
 * password hashes. On success it copies the staff row, the chosen till, the permission code and
 * three registry flags into those same statics, which frmMenu reads after this form hides itself.
 */
namespace ZaldeVel
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// First form: company code, user and password. Giriş opens the company database (building it on
    /// the first run), checks the password against tbpersonel, loads the staff member and opens the menu.
    /// </summary>
    public class frmLogin : Form
    {
        private IContainer components = null;
        private Label lblSirket;
        private TextBox txtSirket;
        private Label lblKullaniciAdi;
        private TextBox txtKullaniciAdi;
        private Label lblSifre;
        private TextBox txtSifre;
        private Button btnGiris;
        private MainMenu mainMenu1;
        private MenuItem mniAyarlar;
        private MenuItem mniCikis;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            // After the database is deleted a new login opens; the menu of the old one goes.
            foreach (Form _form in new System.Collections.ArrayList(Application.OpenForms))
            {
                // The loop runs over a copy in an ArrayList because Close removes the form from
                // OpenForms, and changing the live collection would break its enumerator.
                if (_form is frmMenu) _form.Close();
            }
        }

        private void btnGiris_Click(object sender, EventArgs e)
        {
            // Only empty strings are rejected, so text made of spaces passes this check and goes
            // on to the lookup.
            if (txtSirket.Text == "" || txtKullaniciAdi.Text == "" || txtSifre.Text == "")
            {
                MessageBox.Show("Şirket kodu, kullanıcı adı ve şifre boş bırakılamaz.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // CreateSubKey opens the key, or creates it when it is absent, so on a fresh device
            // the GetValue calls further down return their defaults.
            RegistryKey _mobRegKey = Registry.CurrentUser.CreateSubKey("Mobile " + DataAccessLayer.Diger.Provider);
            DataAccessLayer.Diger.Sirket = txtSirket.Text;
            DataAccessLayer.Personel.KullaniciAdi = txtKullaniciAdi.Text;
            DataAccessLayer.Personel.Sifre = txtSifre.Text;
            // The old connection is closed before its reference is replaced, so signing in again
            // under another company code does not leave the previous file open.
            if (DataAccessLayer.Diger.SQLCeConnection != null)
            {
                DataAccessLayer.Diger.SQLCeConnection.Close();
            }
            // The company code becomes the file name: for example, the code ABC opens ABC.sdf.
            DataAccessLayer.Diger.SQLCeConnection = new SqlCeConnection("Data Source=" + DataAccessLayer.Diger.Sirket + ".sdf");
            // A null result from Connection ends the login here, and this method shows no message
            // for it.
            if (DataAccessLayer.Connection() == null)
            {
                return;
            }

            SqlCeCommand _cmd = new SqlCeCommand("SELECT ps_no, ps_adi, ps_sifre, ps_salt, ps_sube, ps_depo FROM tbpersonel WHERE ps_kulladi=@ps_kulladi AND ps_durum='A'");
            _cmd.Parameters.AddWithValue("@ps_kulladi", DataAccessLayer.Personel.KullaniciAdi);
            DataRow _personel = null;
            // The stored hash of each active row with this user name is compared with
            // EncodePassword of the typed password followed by that row's salt. If several rows
            // match, the last one wins.
            foreach (DataRow _row in tools.ExecuteCE(_cmd))
            {
                if (_row["ps_sifre"].ToString() == tools.EncodePassword(DataAccessLayer.Personel.Sifre + _row["ps_salt"]))
                {
                    _personel = _row;
                }
            }
            if (_personel == null)
            {
                MessageBox.Show("Kullanıcı adı veya şifre hatalı.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Convert.ToInt32 throws on a DBNull value, so a matched row needs ps_no, ps_sube and
            // ps_depo filled.
            DataAccessLayer.Personel.No = Convert.ToInt32(_personel["ps_no"]);
            DataAccessLayer.Personel.Adi = _personel["ps_adi"].ToString();
            DataAccessLayer.Personel.Sube = Convert.ToInt32(_personel["ps_sube"]);
            DataAccessLayer.Personel.Depo = Convert.ToInt32(_personel["ps_depo"]);

            // The staff member's own till, else the default one.
            _cmd = new SqlCeCommand("SELECT kai_no FROM tbkasaisim WHERE kai_personel=@ps_no OR kai_varsay='E' ORDER BY CASE WHEN kai_personel=@ps_no THEN 0 ELSE 1 END");
            _cmd.Parameters.AddWithValue("@ps_no", DataAccessLayer.Personel.No);
            DataRowCollection _kasalar = tools.ExecuteCE(_cmd);
            // KasaNo stays 0 when there is neither an own till nor a default one. The ORDER BY
            // puts the staff member's own till first, so the loop keeps only the first row.
            DataAccessLayer.Personel.KasaNo = 0;
            foreach (DataRow _row in _kasalar)
            {
                DataAccessLayer.Personel.KasaNo = Convert.ToInt32(_row["kai_no"]);
                break;
            }
            // Yetkiler gets the yt_kod of the group that the staff member's ps_grup points to.
            DataAccessLayer.Diger.Yetkiler = tools.ExecuteScalarCE("SELECT yt_kod FROM tbyetki, tbpersonel WHERE yt_no=ps_grup AND ps_no='" + DataAccessLayer.Personel.No + "'");

            // Defaults used when a value is missing: the CE view is off, the keyboard opens
            // automatically, and online working is off.
            DataAccessLayer.Diger.UsingCE = Convert.ToBoolean(_mobRegKey.GetValue("CEGorunumu", false));
            DataAccessLayer.Diger.KlavyeOtomatikAcilsin = Convert.ToBoolean(_mobRegKey.GetValue("KlavyeOtomatikCalissin", true));
            DataAccessLayer.Diger.IsWorkingOnLine = Convert.ToBoolean(_mobRegKey.GetValue("OnLineCalisiliyor", false));

            // The login form is hidden, not closed, so it stays alive behind the menu. A login
            // opened later closes the stale menus in its Load handler.
            this.Hide();
            new frmMenu().Show();
        }

        private void mniAyarlar_Click(object sender, EventArgs e)
        {
            new frmAyarlar().Show();
        }

        private void mniCikis_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSirket = new Label();
            this.txtSirket = new TextBox();
            this.lblKullaniciAdi = new Label();
            this.txtKullaniciAdi = new TextBox();
            this.lblSifre = new Label();
            this.txtSifre = new TextBox();
            this.btnGiris = new Button();
            this.mainMenu1 = new MainMenu();
            this.mniAyarlar = new MenuItem();
            this.mniCikis = new MenuItem();
            base.SuspendLayout();
            this.lblSirket.Location = new Point(10, 20);
            this.lblSirket.Name = "lblSirket";
            this.lblSirket.Size = new Size(90, 20);
            this.lblSirket.Text = "Şirket Kodu";
            this.txtSirket.Location = new Point(105, 18);
            this.txtSirket.Name = "txtSirket";
            this.txtSirket.Size = new Size(125, 23);
            this.txtSirket.TabIndex = 0;
            this.lblKullaniciAdi.Location = new Point(10, 50);
            this.lblKullaniciAdi.Name = "lblKullaniciAdi";
            this.lblKullaniciAdi.Size = new Size(90, 20);
            this.lblKullaniciAdi.Text = "Kullanıcı Adı";
            this.txtKullaniciAdi.Location = new Point(105, 48);
            this.txtKullaniciAdi.Name = "txtKullaniciAdi";
            this.txtKullaniciAdi.Size = new Size(125, 23);
            this.txtKullaniciAdi.TabIndex = 1;
            this.lblSifre.Location = new Point(10, 80);
            this.lblSifre.Name = "lblSifre";
            this.lblSifre.Size = new Size(90, 20);
            this.lblSifre.Text = "Şifre";
            this.txtSifre.Location = new Point(105, 78);
            this.txtSifre.Name = "txtSifre";
            this.txtSifre.PasswordChar = '*';
            this.txtSifre.Size = new Size(125, 23);
            this.txtSifre.TabIndex = 2;
            this.btnGiris.Location = new Point(105, 112);
            this.btnGiris.Name = "btnGiris";
            this.btnGiris.Size = new Size(125, 28);
            this.btnGiris.TabIndex = 3;
            this.btnGiris.Text = "Giriş";
            this.btnGiris.Click += new EventHandler(this.btnGiris_Click);
            this.mainMenu1.MenuItems.Add(this.mniAyarlar);
            this.mainMenu1.MenuItems.Add(this.mniCikis);
            this.mniAyarlar.Text = "Ayarlar";
            this.mniAyarlar.Click += new EventHandler(this.mniAyarlar_Click);
            this.mniCikis.Text = "Çıkış";
            this.mniCikis.Click += new EventHandler(this.mniCikis_Click);
            base.AcceptButton = this.btnGiris;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 294);
            base.Controls.Add(this.btnGiris);
            base.Controls.Add(this.txtSifre);
            base.Controls.Add(this.lblSifre);
            base.Controls.Add(this.txtKullaniciAdi);
            base.Controls.Add(this.lblKullaniciAdi);
            base.Controls.Add(this.txtSirket);
            base.Controls.Add(this.lblSirket);
            base.Menu = this.mainMenu1;
            base.MinimizeBox = false;
            base.Name = "frmLogin";
            this.Text = "Giriş";
            base.Load += new EventHandler(this.frmLogin_Load);
            base.ResumeLayout(false);
        }
    }
}
