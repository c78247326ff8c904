/*
 * Lists customer accounts from the local SQL Server CE database in a DataGrid and records the
 * chosen row in DataAccessLayer.Cari.GerekliBilgiler, which the document, collection and visit
 * actions read afterwards. Three methods fill the grid, each honouring the route-day filter in
 * _rutGunundekileriGoster: CariListe on every activation (first 20 rows, or the remembered code
 * prefix), CariListe2 for the letter-range buttons, and btnAra_Click for a name or code prefix
 * search. Clicking a name cell looks the customer up again by name and branch. Three hidden panels
 * overlay the grid for customer details, new-customer entry and a visit note, and the menu
 * captions change with them. mniDevam dispatches to the action chosen earlier through
 * DataAccessLayer.Belge.AnaMenudeSecilmisOlanIslem.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Xml.XPath;
using System.IO;
using Microsoft.Win32;

namespace ZaldeVel
{
	/// <summary>
	/// Summary description for frmCariListesi.
	/// </summary>
	public class frmCariListesi : System.Windows.Forms.Form
	{
		public static frmCariListesi frmCariListsi;

		/// <summary>
		/// Caption for mniRut while the route filter is off. Load, mniRut_Click and both places in
		/// CariListe that clear the filter set this text.
		/// </summary>
		private string _rutGunundekiler = "Rut Günü İçindekiler";
		/// <summary>
		/// Caption for mniRut while the route filter is on, so the item always offers the opposite
		/// mode.
		/// </summary>
		private string _tumCariler = "Rut Günü Dışındakiler";		
		/// <summary>
		/// Read once for each form instance from the current user's registry key; CreateSubKey
		/// opens the key or creates it, and a missing value yields false. mniRut_Click toggles the
		/// field and CariListe may clear it, but this form never writes it back, so a new instance
		/// starts again from the registry value.
		/// </summary>
		private bool _rutGunundekileriGoster = Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("RutGunundekileriGoster", false));
		/// <summary>
		/// Re-entrancy guard for mniDevam_Click. It stays true while the chosen action runs, so a
		/// second tap during that time returns at once.
		/// </summary>
		private bool _isContinueClicked = false;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mniIslemler;
		private System.Windows.Forms.TextBox txtAra;
		private System.Windows.Forms.Button btnAra;
		private System.Windows.Forms.Button btnabc;
		private System.Windows.Forms.Button btndef;
		private System.Windows.Forms.Button btnghi;
		private System.Windows.Forms.Button btnjkl;
		private System.Windows.Forms.Button btnmno;
		private System.Windows.Forms.Button btnprs;
		private System.Windows.Forms.Button btntu;
		private System.Windows.Forms.Button btnvyz;
		private System.Windows.Forms.MenuItem mniCariBilgi;
		private System.Windows.Forms.ContextMenu SagtikMenu;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem mniGeri;
		private System.Windows.Forms.DataGrid dataCari;
		private Microsoft.WindowsCE.Forms.InputPanel inpInputPanel;
		private System.Windows.Forms.MenuItem mniHaritadaGoster;
		private System.Windows.Forms.MenuItem mniYeniMusteri;
		private System.Windows.Forms.Panel pnlYeniCari;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnYeniCariKaydet;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtVNo;
		private System.Windows.Forms.TextBox txtVDairesi;
		private System.Windows.Forms.TextBox txtIl;
		private System.Windows.Forms.TextBox txtIlce;
		private System.Windows.Forms.TextBox txtAdresi;
		private System.Windows.Forms.TextBox txtCariAdi;
		private System.Windows.Forms.TextBox txtCariKodu;
		private System.Windows.Forms.Button btnIptal;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mniRut;
		private System.Windows.Forms.MenuItem mniDevam;
		private System.Windows.Forms.Panel pnlZiyaret;
		private System.Windows.Forms.Button btnZiyaretKaydet;
		private System.Windows.Forms.TextBox txtAciklama;
		private System.Windows.Forms.ComboBox cmbDurum;
		private System.Windows.Forms.Label lblCariAdi;
		private System.Windows.Forms.Label lblDurum;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlCariBilgi;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label lblCari;
		private System.Windows.Forms.TextBox txtAdres;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblrisklimiti;
		private System.Windows.Forms.Label lblTel;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblgrup;
		private System.Windows.Forms.Label lblopsiyon;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblozelkod3;
		private System.Windows.Forms.Label lblil;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblozelkod2;
		private System.Windows.Forms.Label lblvergidairesi;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lblozelkod;
		private System.Windows.Forms.Label lblcep;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.MenuItem mniSatisFaturasi;
		private System.Windows.Forms.MenuItem mniSatisSiparisi;
		private System.Windows.Forms.MenuItem mniSatistanIade;
		private System.Windows.Forms.MenuItem mniAlisFaturasi;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mniTahsilat;
		private System.Windows.Forms.Label label20;
		/// <summary>
		/// Holds the rows currently bound to dataCari. Each list method replaces it with a new
		/// table before filling it.
		/// </summary>
		private DataTable tblCariListe;
		private System.Windows.Forms.Label lblvergino;
		/// <summary>
		/// Used only by dataCari_Click to carry the optional branch condition. CariListe declares a
		/// local with the same name, which hides this field.
		/// </summary>
		private string sqlclause;


		public frmCariListesi()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The grid's context menu items reuse the main menu's handlers, and every
		/// text box in pnlYeniCari shares the txtCariKodu focus handlers. All three overlay panels
		/// start hidden and are later shown with BringToFront over the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mniIslemler = new System.Windows.Forms.MenuItem();
			this.mniSatisFaturasi = new System.Windows.Forms.MenuItem();
			this.mniSatisSiparisi = new System.Windows.Forms.MenuItem();
			this.mniSatistanIade = new System.Windows.Forms.MenuItem();
			this.mniAlisFaturasi = new System.Windows.Forms.MenuItem();
			this.mniTahsilat = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mniCariBilgi = new System.Windows.Forms.MenuItem();
			this.mniHaritadaGoster = new System.Windows.Forms.MenuItem();
			this.mniYeniMusteri = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mniRut = new System.Windows.Forms.MenuItem();
			this.mniGeri = new System.Windows.Forms.MenuItem();
			this.mniDevam = new System.Windows.Forms.MenuItem();
			this.dataCari = new System.Windows.Forms.DataGrid();
			this.SagtikMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.txtAra = new System.Windows.Forms.TextBox();
			this.btnAra = new System.Windows.Forms.Button();
			this.btnabc = new System.Windows.Forms.Button();
			this.btndef = new System.Windows.Forms.Button();
			this.btnghi = new System.Windows.Forms.Button();
			this.btnjkl = new System.Windows.Forms.Button();
			this.btnmno = new System.Windows.Forms.Button();
			this.btnprs = new System.Windows.Forms.Button();
			this.btntu = new System.Windows.Forms.Button();
			this.btnvyz = new System.Windows.Forms.Button();
			this.inpInputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.pnlYeniCari = new System.Windows.Forms.Panel();
			this.btnIptal = new System.Windows.Forms.Button();
			this.txtVNo = new System.Windows.Forms.TextBox();
			this.txtVDairesi = new System.Windows.Forms.TextBox();
			this.txtIl = new System.Windows.Forms.TextBox();
			this.txtIlce = new System.Windows.Forms.TextBox();
			this.txtAdresi = new System.Windows.Forms.TextBox();
			this.txtCariAdi = new System.Windows.Forms.TextBox();
			this.txtCariKodu = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnYeniCariKaydet = new System.Windows.Forms.Button();
			this.pnlZiyaret = new System.Windows.Forms.Panel();
			this.btnZiyaretKaydet = new System.Windows.Forms.Button();
			this.txtAciklama = new System.Windows.Forms.TextBox();
			this.cmbDurum = new System.Windows.Forms.ComboBox();
			this.lblCariAdi = new System.Windows.Forms.Label();
			this.lblDurum = new System.Windows.Forms.Label();
			this.pnlCariBilgi = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.lblCari = new System.Windows.Forms.Label();
			this.txtAdres = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.lblrisklimiti = new System.Windows.Forms.Label();
			this.lblTel = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblgrup = new System.Windows.Forms.Label();
			this.lblopsiyon = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblozelkod3 = new System.Windows.Forms.Label();
			this.lblil = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblozelkod2 = new System.Windows.Forms.Label();
			this.lblvergidairesi = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblozelkod = new System.Windows.Forms.Label();
			this.lblcep = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.lblvergino = new System.Windows.Forms.Label();
			this.pnlYeniCari.SuspendLayout();
			this.pnlZiyaret.SuspendLayout();
			this.pnlCariBilgi.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mniIslemler);
			this.mainMenu1.MenuItems.Add(this.mniDevam);
			// 
			// mniIslemler
			// 
			this.mniIslemler.MenuItems.Add(this.mniSatisFaturasi);
			this.mniIslemler.MenuItems.Add(this.mniSatisSiparisi);
			this.mniIslemler.MenuItems.Add(this.mniSatistanIade);
			this.mniIslemler.MenuItems.Add(this.mniAlisFaturasi);
			this.mniIslemler.MenuItems.Add(this.mniTahsilat);
			this.mniIslemler.MenuItems.Add(this.menuItem1);
			this.mniIslemler.MenuItems.Add(this.mniCariBilgi);
			this.mniIslemler.MenuItems.Add(this.mniHaritadaGoster);
			this.mniIslemler.MenuItems.Add(this.mniYeniMusteri);
			this.mniIslemler.MenuItems.Add(this.menuItem8);
			this.mniIslemler.MenuItems.Add(this.mniRut);
			this.mniIslemler.MenuItems.Add(this.mniGeri);
			this.mniIslemler.Text = "İşlemler";
			// 
			// mniSatisFaturasi
			// 
			this.mniSatisFaturasi.Text = "Satış Faturası";
			this.mniSatisFaturasi.Click += new System.EventHandler(this.mniSatisFaturasi_Click);
			// 
			// mniSatisSiparisi
			// 
			this.mniSatisSiparisi.Text = "Satış Siparişi";
			this.mniSatisSiparisi.Click += new System.EventHandler(this.mniSatisSiparisi_Click);
			// 
			// mniSatistanIade
			// 
			this.mniSatistanIade.Text = "Satıştan İade";
			this.mniSatistanIade.Click += new System.EventHandler(this.mniSatistanIade_Click);
			// 
			// mniAlisFaturasi
			// 
			this.mniAlisFaturasi.Text = "Alış Faturası";
			this.mniAlisFaturasi.Click += new System.EventHandler(this.mniAlisFaturasi_Click);
			// 
			// mniTahsilat
			// 
			this.mniTahsilat.Text = "Tahsilat";
			this.mniTahsilat.Click += new System.EventHandler(this.mniTahsilat_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// mniCariBilgi
			// 
			this.mniCariBilgi.Text = "Cari Bilgi";
			this.mniCariBilgi.Click += new System.EventHandler(this.mniCariBilgi_Click);
			// 
			// mniHaritadaGoster
			// 
			this.mniHaritadaGoster.Text = "Haritada Göster";
			this.mniHaritadaGoster.Click += new System.EventHandler(this.mniHaritadaGoster_Click);
			// 
			// mniYeniMusteri
			// 
			this.mniYeniMusteri.Text = "Yeni Müşteri";
			this.mniYeniMusteri.Click += new System.EventHandler(this.mniYeniMusteri_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "-";
			// 
			// mniRut
			// 
			this.mniRut.Text = "";
			this.mniRut.Click += new System.EventHandler(this.mniRut_Click);
			// 
			// mniGeri
			// 
			this.mniGeri.Text = "Geri";
			this.mniGeri.Click += new System.EventHandler(this.mniGeri_Click);
			// 
			// mniDevam
			// 
			this.mniDevam.Text = "Devam";
			this.mniDevam.Click += new System.EventHandler(this.mniDevam_Click);
			// 
			// dataCari
			// 
			this.dataCari.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.dataCari.ContextMenu = this.SagtikMenu;
			this.dataCari.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.dataCari.Location = new System.Drawing.Point(3, 46);
			this.dataCari.Name = "dataCari";
			this.dataCari.RowHeadersVisible = false;
			this.dataCari.SelectionBackColor = System.Drawing.Color.Red;
			this.dataCari.Size = new System.Drawing.Size(233, 220);
			this.dataCari.TabIndex = 0;
			this.dataCari.DoubleClick += new System.EventHandler(this.dataCari_DoubleClick);
			this.dataCari.Click += new System.EventHandler(this.dataCari_Click);
			// 
			// SagtikMenu
			// 
			this.SagtikMenu.MenuItems.Add(this.menuItem18);
			this.SagtikMenu.MenuItems.Add(this.menuItem19);
			this.SagtikMenu.MenuItems.Add(this.menuItem20);
			this.SagtikMenu.MenuItems.Add(this.menuItem21);
			this.SagtikMenu.MenuItems.Add(this.menuItem22);
			this.SagtikMenu.MenuItems.Add(this.menuItem23);
			this.SagtikMenu.MenuItems.Add(this.menuItem24);
			// 
			// menuItem18
			// 
			this.menuItem18.Text = "Alış Faturası";
			this.menuItem18.Click += new System.EventHandler(this.mniAlisFaturasi_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Text = "Satıştan İade";
			this.menuItem19.Click += new System.EventHandler(this.mniSatistanIade_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Text = "Fatura";
			this.menuItem20.Click += new System.EventHandler(this.mniSatisFaturasi_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Text = "Sipariş";
			this.menuItem21.Click += new System.EventHandler(this.mniSatisSiparisi_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Text = "Tahsilat";
			this.menuItem22.Click += new System.EventHandler(this.mniTahsilat_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Text = "Cari Bilgi";
			this.menuItem23.Click += new System.EventHandler(this.mniCariBilgi_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Text = "Ziyaret";
			this.menuItem24.Click += new System.EventHandler(this.mniZiyaret_Click);
			// 
			// txtAra
			// 
			this.txtAra.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.txtAra.Location = new System.Drawing.Point(3, 4);
			this.txtAra.Name = "txtAra";
			this.txtAra.Size = new System.Drawing.Size(199, 21);
			this.txtAra.TabIndex = 1;
			this.txtAra.GotFocus += new System.EventHandler(this.txtAra_GotFocus);
			this.txtAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAra_KeyPress);
			this.txtAra.LostFocus += new System.EventHandler(this.txtAra_LostFocus);
			// 
			// btnAra
			// 
			this.btnAra.Location = new System.Drawing.Point(205, 4);
			this.btnAra.Name = "btnAra";
			this.btnAra.Size = new System.Drawing.Size(31, 21);
			this.btnAra.TabIndex = 2;
			this.btnAra.Text = "Ara";
			this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
			// 
			// btnabc
			// 
			this.btnabc.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnabc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnabc.Location = new System.Drawing.Point(3, 27);
			this.btnabc.Name = "btnabc";
			this.btnabc.Size = new System.Drawing.Size(37, 18);
			this.btnabc.TabIndex = 3;
			this.btnabc.Text = "abcç";
			this.btnabc.Click += new System.EventHandler(this.btnabc_Click);
			// 
			// btndef
			// 
			this.btndef.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btndef.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btndef.Location = new System.Drawing.Point(36, 27);
			this.btndef.Name = "btndef";
			this.btndef.Size = new System.Drawing.Size(27, 18);
			this.btndef.TabIndex = 4;
			this.btndef.Text = "def";
			this.btndef.Click += new System.EventHandler(this.btndef_Click);
			// 
			// btnghi
			// 
			this.btnghi.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnghi.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnghi.Location = new System.Drawing.Point(60, 27);
			this.btnghi.Name = "btnghi";
			this.btnghi.Size = new System.Drawing.Size(31, 18);
			this.btnghi.TabIndex = 5;
			this.btnghi.Text = "ghıi";
			this.btnghi.Click += new System.EventHandler(this.btnghi_Click);
			// 
			// btnjkl
			// 
			this.btnjkl.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnjkl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnjkl.Location = new System.Drawing.Point(90, 27);
			this.btnjkl.Name = "btnjkl";
			this.btnjkl.Size = new System.Drawing.Size(27, 18);
			this.btnjkl.TabIndex = 6;
			this.btnjkl.Text = "jkl";
			this.btnjkl.Click += new System.EventHandler(this.btnjkl_Click);
			// 
			// btnmno
			// 
			this.btnmno.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnmno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnmno.Location = new System.Drawing.Point(114, 27);
			this.btnmno.Name = "btnmno";
			this.btnmno.Size = new System.Drawing.Size(42, 18);
			this.btnmno.TabIndex = 7;
			this.btnmno.Text = "mnoö";
			this.btnmno.Click += new System.EventHandler(this.btnmno_Click);
			// 
			// btnprs
			// 
			this.btnprs.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnprs.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnprs.Location = new System.Drawing.Point(155, 27);
			this.btnprs.Name = "btnprs";
			this.btnprs.Size = new System.Drawing.Size(31, 18);
			this.btnprs.TabIndex = 8;
			this.btnprs.Text = "prsş";
			this.btnprs.Click += new System.EventHandler(this.btnprs_Click);
			// 
			// btntu
			// 
			this.btntu.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btntu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btntu.Location = new System.Drawing.Point(185, 27);
			this.btntu.Name = "btntu";
			this.btntu.Size = new System.Drawing.Size(27, 18);
			this.btntu.TabIndex = 9;
			this.btntu.Text = "tuü";
			this.btntu.Click += new System.EventHandler(this.btntu_Click);
			// 
			// btnvyz
			// 
			this.btnvyz.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnvyz.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnvyz.Location = new System.Drawing.Point(211, 27);
			this.btnvyz.Name = "btnvyz";
			this.btnvyz.Size = new System.Drawing.Size(25, 18);
			this.btnvyz.TabIndex = 10;
			this.btnvyz.Text = "vyz";
			this.btnvyz.Click += new System.EventHandler(this.btnvyz_Click);
			// 
			// pnlYeniCari
			// 
			this.pnlYeniCari.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlYeniCari.BackColor = System.Drawing.Color.SkyBlue;
			this.pnlYeniCari.Controls.Add(this.btnIptal);
			this.pnlYeniCari.Controls.Add(this.txtVNo);
			this.pnlYeniCari.Controls.Add(this.txtVDairesi);
			this.pnlYeniCari.Controls.Add(this.txtIl);
			this.pnlYeniCari.Controls.Add(this.txtIlce);
			this.pnlYeniCari.Controls.Add(this.txtAdresi);
			this.pnlYeniCari.Controls.Add(this.txtCariAdi);
			this.pnlYeniCari.Controls.Add(this.txtCariKodu);
			this.pnlYeniCari.Controls.Add(this.label7);
			this.pnlYeniCari.Controls.Add(this.label6);
			this.pnlYeniCari.Controls.Add(this.label5);
			this.pnlYeniCari.Controls.Add(this.label4);
			this.pnlYeniCari.Controls.Add(this.label3);
			this.pnlYeniCari.Controls.Add(this.label2);
			this.pnlYeniCari.Controls.Add(this.label1);
			this.pnlYeniCari.Controls.Add(this.btnYeniCariKaydet);
			this.pnlYeniCari.Location = new System.Drawing.Point(14, 15);
			this.pnlYeniCari.Name = "pnlYeniCari";
			this.pnlYeniCari.Size = new System.Drawing.Size(613, 451);
			this.pnlYeniCari.Visible = false;
			// 
			// btnIptal
			// 
			this.btnIptal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnIptal.Location = new System.Drawing.Point(407, 419);
			this.btnIptal.Name = "btnIptal";
			this.btnIptal.Size = new System.Drawing.Size(57, 27);
			this.btnIptal.TabIndex = 15;
			this.btnIptal.Text = "İptal";
			this.btnIptal.Click += new System.EventHandler(this.btnYeniCariIptal_Click);
			// 
			// txtVNo
			// 
			this.txtVNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtVNo.Location = new System.Drawing.Point(71, 184);
			this.txtVNo.Name = "txtVNo";
			this.txtVNo.Size = new System.Drawing.Size(504, 21);
			this.txtVNo.TabIndex = 7;
			this.txtVNo.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtVNo.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// txtVDairesi
			// 
			this.txtVDairesi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtVDairesi.Location = new System.Drawing.Point(71, 162);
			this.txtVDairesi.Name = "txtVDairesi";
			this.txtVDairesi.Size = new System.Drawing.Size(504, 21);
			this.txtVDairesi.TabIndex = 6;
			this.txtVDairesi.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtVDairesi.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// txtIl
			// 
			this.txtIl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtIl.Location = new System.Drawing.Point(71, 134);
			this.txtIl.Name = "txtIl";
			this.txtIl.Size = new System.Drawing.Size(504, 21);
			this.txtIl.TabIndex = 5;
			this.txtIl.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtIl.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// txtIlce
			// 
			this.txtIlce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtIlce.Location = new System.Drawing.Point(71, 113);
			this.txtIlce.Name = "txtIlce";
			this.txtIlce.Size = new System.Drawing.Size(504, 21);
			this.txtIlce.TabIndex = 4;
			this.txtIlce.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtIlce.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// txtAdresi
			// 
			this.txtAdresi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtAdresi.Location = new System.Drawing.Point(71, 68);
			this.txtAdresi.Multiline = true;
			this.txtAdresi.Name = "txtAdresi";
			this.txtAdresi.Size = new System.Drawing.Size(535, 45);
			this.txtAdresi.TabIndex = 3;
			this.txtAdresi.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtAdresi.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// txtCariAdi
			// 
			this.txtCariAdi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCariAdi.Location = new System.Drawing.Point(71, 47);
			this.txtCariAdi.Name = "txtCariAdi";
			this.txtCariAdi.Size = new System.Drawing.Size(535, 21);
			this.txtCariAdi.TabIndex = 2;
			this.txtCariAdi.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtCariAdi.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// txtCariKodu
			// 
			this.txtCariKodu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCariKodu.Location = new System.Drawing.Point(71, 26);
			this.txtCariKodu.Name = "txtCariKodu";
			this.txtCariKodu.Size = new System.Drawing.Size(504, 21);
			this.txtCariKodu.TabIndex = 1;
			this.txtCariKodu.GotFocus += new System.EventHandler(this.txtCariKodu_GotFocus);
			this.txtCariKodu.LostFocus += new System.EventHandler(this.txtCariKodu_LostFocus);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Yellow;
			this.label7.Location = new System.Drawing.Point(4, 136);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(20, 20);
			this.label7.Text = "İl:";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Yellow;
			this.label6.Location = new System.Drawing.Point(4, 115);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(33, 20);
			this.label6.Text = "İlçe:";
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Yellow;
			this.label5.Location = new System.Drawing.Point(4, 186);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 20);
			this.label5.Text = "Vergi No:";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Yellow;
			this.label4.Location = new System.Drawing.Point(4, 164);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 20);
			this.label4.Text = "V. Dairesi:";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Yellow;
			this.label3.Location = new System.Drawing.Point(4, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 20);
			this.label3.Text = "Adresi:";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Yellow;
			this.label2.Location = new System.Drawing.Point(4, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 20);
			this.label2.Text = "Cari Adı:";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Yellow;
			this.label1.Location = new System.Drawing.Point(4, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 20);
			this.label1.Text = "Cari Kodu:";
			// 
			// btnYeniCariKaydet
			// 
			this.btnYeniCariKaydet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnYeniCariKaydet.Location = new System.Drawing.Point(549, 419);
			this.btnYeniCariKaydet.Name = "btnYeniCariKaydet";
			this.btnYeniCariKaydet.Size = new System.Drawing.Size(57, 27);
			this.btnYeniCariKaydet.TabIndex = 8;
			this.btnYeniCariKaydet.Text = "Kaydet";
			this.btnYeniCariKaydet.Click += new System.EventHandler(this.btnYeniCariKaydet_Click);
			// 
			// pnlZiyaret
			// 
			this.pnlZiyaret.Controls.Add(this.btnZiyaretKaydet);
			this.pnlZiyaret.Controls.Add(this.txtAciklama);
			this.pnlZiyaret.Controls.Add(this.cmbDurum);
			this.pnlZiyaret.Controls.Add(this.lblCariAdi);
			this.pnlZiyaret.Controls.Add(this.lblDurum);
			this.pnlZiyaret.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlZiyaret.Location = new System.Drawing.Point(0, 0);
			this.pnlZiyaret.Name = "pnlZiyaret";
			this.pnlZiyaret.Size = new System.Drawing.Size(640, 480);
			this.pnlZiyaret.Visible = false;
			// 
			// btnZiyaretKaydet
			// 
			this.btnZiyaretKaydet.Location = new System.Drawing.Point(155, 245);
			this.btnZiyaretKaydet.Name = "btnZiyaretKaydet";
			this.btnZiyaretKaydet.Size = new System.Drawing.Size(60, 31);
			this.btnZiyaretKaydet.TabIndex = 14;
			this.btnZiyaretKaydet.Text = "Kaydet";
			this.btnZiyaretKaydet.Click += new System.EventHandler(this.btnZiyaretKaydet_Click);
			// 
			// txtAciklama
			// 
			this.txtAciklama.Location = new System.Drawing.Point(6, 64);
			this.txtAciklama.MaxLength = 250;
			this.txtAciklama.Multiline = true;
			this.txtAciklama.Name = "txtAciklama";
			this.txtAciklama.Size = new System.Drawing.Size(209, 175);
			this.txtAciklama.TabIndex = 11;
			// 
			// cmbDurum
			// 
			this.cmbDurum.Items.Add("Yerinde Yok");
			this.cmbDurum.Items.Add("Müsait Değil");
			this.cmbDurum.Items.Add("Ödeme Problemi");
			this.cmbDurum.Items.Add("İhtiyaç Yok");
			this.cmbDurum.Items.Add("Kapalı");
			this.cmbDurum.Location = new System.Drawing.Point(54, 38);
			this.cmbDurum.Name = "cmbDurum";
			this.cmbDurum.Size = new System.Drawing.Size(161, 22);
			this.cmbDurum.TabIndex = 10;
			// 
			// lblCariAdi
			// 
			this.lblCariAdi.Location = new System.Drawing.Point(6, 16);
			this.lblCariAdi.Name = "lblCariAdi";
			this.lblCariAdi.Size = new System.Drawing.Size(209, 20);
			// 
			// lblDurum
			// 
			this.lblDurum.Location = new System.Drawing.Point(6, 41);
			this.lblDurum.Name = "lblDurum";
			this.lblDurum.Size = new System.Drawing.Size(56, 20);
			this.lblDurum.Text = "Durum";
			// 
			// pnlCariBilgi
			// 
			this.pnlCariBilgi.Controls.Add(this.label8);
			this.pnlCariBilgi.Controls.Add(this.label19);
			this.pnlCariBilgi.Controls.Add(this.lblCari);
			this.pnlCariBilgi.Controls.Add(this.txtAdres);
			this.pnlCariBilgi.Controls.Add(this.label9);
			this.pnlCariBilgi.Controls.Add(this.lblrisklimiti);
			this.pnlCariBilgi.Controls.Add(this.lblTel);
			this.pnlCariBilgi.Controls.Add(this.label18);
			this.pnlCariBilgi.Controls.Add(this.label10);
			this.pnlCariBilgi.Controls.Add(this.lblgrup);
			this.pnlCariBilgi.Controls.Add(this.lblopsiyon);
			this.pnlCariBilgi.Controls.Add(this.label16);
			this.pnlCariBilgi.Controls.Add(this.label11);
			this.pnlCariBilgi.Controls.Add(this.lblozelkod3);
			this.pnlCariBilgi.Controls.Add(this.lblil);
			this.pnlCariBilgi.Controls.Add(this.label14);
			this.pnlCariBilgi.Controls.Add(this.label12);
			this.pnlCariBilgi.Controls.Add(this.lblozelkod2);
			this.pnlCariBilgi.Controls.Add(this.lblvergidairesi);
			this.pnlCariBilgi.Controls.Add(this.label13);
			this.pnlCariBilgi.Controls.Add(this.label15);
			this.pnlCariBilgi.Controls.Add(this.lblozelkod);
			this.pnlCariBilgi.Controls.Add(this.lblcep);
			this.pnlCariBilgi.Controls.Add(this.label17);
			this.pnlCariBilgi.Controls.Add(this.label20);
			this.pnlCariBilgi.Controls.Add(this.lblvergino);
			this.pnlCariBilgi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCariBilgi.Location = new System.Drawing.Point(0, 0);
			this.pnlCariBilgi.Name = "pnlCariBilgi";
			this.pnlCariBilgi.Size = new System.Drawing.Size(640, 480);
			this.pnlCariBilgi.Visible = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label8.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(3, 3);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(62, 16);
			this.label8.Text = "CARİ ADI";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label19.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label19.Location = new System.Drawing.Point(3, 183);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(62, 16);
			this.label19.Text = "OPSİYON";
			// 
			// lblCari
			// 
			this.lblCari.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblCari.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblCari.Location = new System.Drawing.Point(68, 3);
			this.lblCari.Name = "lblCari";
			this.lblCari.Size = new System.Drawing.Size(164, 16);
			// 
			// txtAdres
			// 
			this.txtAdres.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.txtAdres.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.txtAdres.Location = new System.Drawing.Point(68, 201);
			this.txtAdres.Multiline = true;
			this.txtAdres.Name = "txtAdres";
			this.txtAdres.ReadOnly = true;
			this.txtAdres.Size = new System.Drawing.Size(164, 46);
			this.txtAdres.TabIndex = 36;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label9.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(3, 21);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(62, 16);
			this.label9.Text = "TEL";
			// 
			// lblrisklimiti
			// 
			this.lblrisklimiti.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblrisklimiti.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblrisklimiti.Location = new System.Drawing.Point(68, 165);
			this.lblrisklimiti.Name = "lblrisklimiti";
			this.lblrisklimiti.Size = new System.Drawing.Size(164, 16);
			// 
			// lblTel
			// 
			this.lblTel.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblTel.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblTel.Location = new System.Drawing.Point(68, 21);
			this.lblTel.Name = "lblTel";
			this.lblTel.Size = new System.Drawing.Size(164, 16);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label18.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label18.Location = new System.Drawing.Point(3, 165);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(62, 16);
			this.label18.Text = "RİSK LİM.";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label10.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(3, 201);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(62, 16);
			this.label10.Text = "ADRES";
			// 
			// lblgrup
			// 
			this.lblgrup.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblgrup.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblgrup.Location = new System.Drawing.Point(68, 147);
			this.lblgrup.Name = "lblgrup";
			this.lblgrup.Size = new System.Drawing.Size(164, 16);
			// 
			// lblopsiyon
			// 
			this.lblopsiyon.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblopsiyon.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblopsiyon.Location = new System.Drawing.Point(68, 183);
			this.lblopsiyon.Name = "lblopsiyon";
			this.lblopsiyon.Size = new System.Drawing.Size(164, 16);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label16.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label16.Location = new System.Drawing.Point(3, 147);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(62, 16);
			this.label16.Text = "GRUP";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label11.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label11.Location = new System.Drawing.Point(3, 249);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(62, 16);
			this.label11.Text = "İL / İLÇE";
			// 
			// lblozelkod3
			// 
			this.lblozelkod3.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblozelkod3.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblozelkod3.Location = new System.Drawing.Point(68, 129);
			this.lblozelkod3.Name = "lblozelkod3";
			this.lblozelkod3.Size = new System.Drawing.Size(164, 16);
			// 
			// lblil
			// 
			this.lblil.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblil.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblil.Location = new System.Drawing.Point(68, 249);
			this.lblil.Name = "lblil";
			this.lblil.Size = new System.Drawing.Size(164, 16);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label14.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label14.Location = new System.Drawing.Point(3, 129);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(62, 16);
			this.label14.Text = "ÖZ.KOD 3";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label12.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(3, 57);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(62, 16);
			this.label12.Text = "VERGİ D.";
			// 
			// lblozelkod2
			// 
			this.lblozelkod2.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblozelkod2.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblozelkod2.Location = new System.Drawing.Point(68, 111);
			this.lblozelkod2.Name = "lblozelkod2";
			this.lblozelkod2.Size = new System.Drawing.Size(164, 16);
			// 
			// lblvergidairesi
			// 
			this.lblvergidairesi.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblvergidairesi.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblvergidairesi.Location = new System.Drawing.Point(68, 57);
			this.lblvergidairesi.Name = "lblvergidairesi";
			this.lblvergidairesi.Size = new System.Drawing.Size(164, 16);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label13.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label13.Location = new System.Drawing.Point(3, 111);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(62, 16);
			this.label13.Text = "ÖZ.KOD 2";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label15.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label15.Location = new System.Drawing.Point(3, 39);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(62, 16);
			this.label15.Text = "CEP";
			// 
			// lblozelkod
			// 
			this.lblozelkod.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblozelkod.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblozelkod.Location = new System.Drawing.Point(68, 93);
			this.lblozelkod.Name = "lblozelkod";
			this.lblozelkod.Size = new System.Drawing.Size(164, 16);
			// 
			// lblcep
			// 
			this.lblcep.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblcep.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblcep.Location = new System.Drawing.Point(68, 39);
			this.lblcep.Name = "lblcep";
			this.lblcep.Size = new System.Drawing.Size(164, 16);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label17.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label17.Location = new System.Drawing.Point(3, 93);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(62, 16);
			this.label17.Text = "ÖZ.KOD 1";
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
			this.label20.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.label20.Location = new System.Drawing.Point(3, 75);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(62, 16);
			this.label20.Text = "V.N / T.C";
			// 
			// lblvergino
			// 
			this.lblvergino.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
			this.lblvergino.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
			this.lblvergino.Location = new System.Drawing.Point(68, 75);
			this.lblvergino.Name = "lblvergino";
			this.lblvergino.Size = new System.Drawing.Size(164, 16);
			// 
			// frmCariListesi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(117, 192, 225);
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.btnvyz);
			this.Controls.Add(this.btntu);
			this.Controls.Add(this.btnprs);
			this.Controls.Add(this.btnmno);
			this.Controls.Add(this.btnjkl);
			this.Controls.Add(this.btnghi);
			this.Controls.Add(this.btndef);
			this.Controls.Add(this.btnabc);
			this.Controls.Add(this.btnAra);
			this.Controls.Add(this.txtAra);
			this.Controls.Add(this.dataCari);
			this.Controls.Add(this.pnlYeniCari);
			this.Controls.Add(this.pnlZiyaret);
			this.Controls.Add(this.pnlCariBilgi);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "frmCariListesi";
			this.Text = "Cari Listesi";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmCariListesi_Load);
			this.Activated += new System.EventHandler(this.frmCariListesi_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCariListesi_Closing);
			this.pnlYeniCari.ResumeLayout(false);
			this.pnlZiyaret.ResumeLayout(false);
			this.pnlCariBilgi.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets up the screen before the first Activated event, which is where the list is actually
		/// loaded.
		/// </summary>
		private void frmCariListesi_Load(object sender, System.EventArgs e)
		{            
			// The caption describes the mode a tap would switch to, so when the filter is on the
			// item offers the other list.
			if (_rutGunundekileriGoster == true)
            {
				mniRut.Text=_tumCariler;
			}
			else
			{
				mniRut.Text=_rutGunundekiler;
			}

            // Resets the selection before the first CariListe call runs from Activated, so that
            // call starts from the reset state and not from a customer chosen in an earlier
            // instance.
            tools.CariBilgileriSifirla();

			if (DataAccessLayer.Diger.UsingCE==true)
			{
				// On the device every control moves down 25 pixels, including the grid and the
				// hidden panels, and the grid height below is computed from the moved top.
				foreach (Control c in Controls)
				{
					c.Top += 25;
				}
			}

			// The grid fills the rest of the working area with a 5 pixel margin. For example, a
			// working height of 268 and a grid top of 71 (46 + 25) give 268 - 71 - 5 = 192.
			dataCari.Height=Screen.PrimaryScreen.WorkingArea.Height-dataCari.Top -5;
			if (DataAccessLayer.Diger.UsingCE==false) dataCari.Height-=20;//Desktop programında çalışırken CE'te oluşan -20 lik değerini bu satıyıla sıfırladık.
		}

		/// <summary>
		/// Rebuilds the main list. It is called on every Activated, after a new customer is saved,
		/// after mniRut toggles the filter, and after a search finds nothing. When there are rows,
		/// it stores the row under the grid's current cell as the selected customer.
		/// </summary>
		public void CariListe()
		{
			tblCariListe=new DataTable();
			string sqlclause="";

            // The indexer below needs a non-null row, so the selection is reset first when none
            // exists yet.
            if (DataAccessLayer.Cari.GerekliBilgiler == null) tools.CariBilgileriSifirla();

            // With no selected name, the first 20 customers by name are listed. Otherwise every
            // customer whose code starts with the stored cr_kod is listed, so returning to the
            // form shows the previously chosen customer again.
            if (DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString().Length == 0)
            {
                string rutgunu = "";
                // DayOfWeek runs from Sunday = 0 to Saturday = 6, so the token is 1 to 7; on a
                // Wednesday it is 4, giving LIKE '%4%'. A cr_rutgunu value such as "14" therefore
                // matches both Sunday and Wednesday.
                if (_rutGunundekileriGoster)
                    rutgunu = "WHERE cr_rutgunu LIKE '%" + ((int)DateTime.Now.DayOfWeek + 1).ToString() + "%'";            

                // cr_koordinat is '*' when a longitude is stored. cari_adi appends the branch in
                // brackets, and COALESCE falls back to the bare name when cs_sube is NULL. The
                // balance is shown unsigned, with the sign moved to bk_bakiyeBA: -150 becomes 150
                // with 'B', while 0 or 150 gives 'A'. The INNER JOIN leaves out customers without
                // a tbbakiye row, and the LEFT JOINs can return one row for each branch.
                sqlclause = @"SELECT TOP(20) (CASE WHEN cr_koordinatboylam='' THEN ' ' ELSE '*' END) AS cr_koordinat, 
					                COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi, 
                                    cr_kod, 
                                    (CASE WHEN bk_bakiye<0 THEN -bk_bakiye ELSE bk_bakiye END) AS bk_bakiye, 
                                    (CASE WHEN bk_bakiye<0 THEN 'B' ELSE 'A' END) AS bk_bakiyeBA, 
                                    cr_no, 
                                    cr_iskonto, 
                                    cr_doviz, 
                                    cr_risklimiti, 
                                    cr_opsiyon,
                                    ci_islem, 
                                    COALESCE(cs_id,0) as carisube_id, 
                                    cs_sube 
                            FROM tbcari 
                                INNER JOIN tbbakiye ON (cr_no=bk_carino)
					            LEFT JOIN tbcariislem ON (cr_no=ci_crno)
					            LEFT JOIN tbcarisube ON (cr_no=cs_crno) " + rutgunu + 
                            @" ORDER BY cr_adi";
            }
            else
            {
                // Prefix match on the stored code. Single quotes are doubled, so a code containing
                // an apostrophe still forms a valid literal.
                sqlclause = @"SELECT (CASE WHEN cr_koordinatboylam='' THEN ' ' ELSE '*' END) AS cr_koordinat, 
                          COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi, 
                          cr_kod, 
                          (CASE WHEN bk_bakiye<0 THEN -bk_bakiye ELSE bk_bakiye END) AS bk_bakiye, 
                          (CASE WHEN bk_bakiye<0 THEN 'B' ELSE 'A' END) AS bk_bakiyeBA, 
                          cr_no, 
                          cr_iskonto, 
                          cr_doviz, 
                          cr_risklimiti, 
                          cr_opsiyon, 
                          ci_islem,
                          COALESCE(cs_id,0) as carisube_id, 
                          cs_sube 
                    FROM tbcari 
                        INNER JOIN tbbakiye ON (cr_no=bk_carino)
					    LEFT JOIN tbcarisube ON (cr_no=cs_crno)
					    LEFT JOIN tbcariislem ON (cr_no=ci_crno)
				    WHERE (cr_kod LIKE '" + DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString().Replace("'", "''") + @"%') " + 
                    "ORDER BY cr_adi";
            }

			SqlCeDataAdapter da;
			try
			{
				// The connection comes from DataAccessLayer and is not closed here. The form's
				// Closing handler closes it.
				da=new SqlCeDataAdapter(sqlclause,DataAccessLayer.Connection());
				da.Fill(tblCariListe);
			}
			catch(SqlCeException exsqlce)
			{
				// Any SqlCeException here is reported as a missing cr_rutgunu column, because that
				// column is the usual cause when the route filter is on. The method returns with
				// tblCariListe empty and leaves the grid bound to its previous data. The filter is
				// switched off, as when it finds nothing, so the next Activated lists all customers
				// instead of failing and showing the message again.
				MessageBox.Show("Ayarlardan \"Rut Günündekileri Göster\" seçeneği işaretli fakat veri tabanınızda cr_rutgunu alanı bulunamadı. Lütfen programdan çıkarak cihazınızdaki veri tabanını silin ve programı tekrar çalıştırın.\n\nVERİTABANINI SİLMEDEN ÖNCE LÜTFEN \"VERİ GÖNDER\" YAPIN.\n\n" + exsqlce.Message,"Dikkat!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				_rutGunundekileriGoster=false;
				mniRut.Text=_rutGunundekiler;
                return;
			}

					
			// With the filter on and no rows for today, the user is told once and the filter is
			// switched off. The grid keeps its previous binding, and the next CariListe call lists
			// customers without the route condition.
			if (_rutGunundekileriGoster == true && tblCariListe.Rows.Count==0)
			{
				MessageBox.Show("Ayarlardan \"Rut Günündekileri Göster\" seçeneği işaretli ve rutu bugüne ait olan herhangi bir cari bulunamadı.","Bilgi",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				_rutGunundekileriGoster=false;
				mniRut.Text=_rutGunundekiler;
			}
			else
			{
				// Column widths scale with the screen width. On a 240 pixel wide working area:
				// name 120, D 14, balance 40, B 14, currency 17. The limit column gets no width
				// here, and the code column is fixed at 55.
				DataGridTableStyle dts = new DataGridTableStyle();
				DataGridTextBoxColumn TextCol = new DataGridTextBoxColumn();
				DataGridCustomColumns.DataGridCustomTextBoxColumn BakiyeCol;
				DataGridTextBoxColumn BACol = new DataGridTextBoxColumn();
				DataGridCustomColumns.DataGridCustomTextBoxColumn LimitCol;
				/***/
				TextCol = new DataGridTextBoxColumn();
				TextCol.MappingName = tblCariListe.Columns["cari_adi"].ColumnName;
				TextCol.HeaderText = "Cari Adı";
				TextCol.Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
				dts.GridColumnStyles.Add(TextCol);
				/***/
				DataGridTextBoxColumn TextCol21;
				TextCol21 = new DataGridTextBoxColumn();
				TextCol21.MappingName = tblCariListe.Columns["ci_islem"].ColumnName;
				TextCol21.HeaderText = "D";
				TextCol21.Width = Screen.PrimaryScreen.WorkingArea.Width / 17;
				// Customers without a tbcariislem row have NULL in ci_islem. This makes the cell
				// blank instead of showing the grid's null text.
				TextCol21.NullText = " ";
				dts.GridColumnStyles.Add(TextCol21);
				/***/
				BakiyeCol = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
				BakiyeCol.Owner = dataCari;
				BakiyeCol.MappingName = tblCariListe.Columns["bk_bakiye"].ColumnName;
				BakiyeCol.HeaderText = "Bakiye";
				// N2 gives two decimals with group separators from the current culture. For
				// example, 1234.5 displays as 1,234.50 in an en-US culture.
				BakiyeCol.Format = "N2";
				BakiyeCol.Width = Screen.PrimaryScreen.WorkingArea.Width / 6;
				BakiyeCol.ReadOnly = true;
                BakiyeCol.Alignment = HorizontalAlignment.Right;
				dts.GridColumnStyles.Add(BakiyeCol);
				/***/
				BACol = new DataGridTextBoxColumn();
				BACol.MappingName = tblCariListe.Columns["bk_bakiyeBA"].ColumnName;
				BACol.HeaderText = "B";
				BACol.Width = Screen.PrimaryScreen.WorkingArea.Width / 17;
				dts.GridColumnStyles.Add(BACol);
				/***/
				DataGridTextBoxColumn DovizCol = new DataGridTextBoxColumn();
				DovizCol.MappingName = tblCariListe.Columns["cr_doviz"].ColumnName;
				DovizCol.HeaderText = "Dv";
				DovizCol.Width = Screen.PrimaryScreen.WorkingArea.Width / 14;
				dts.GridColumnStyles.Add(DovizCol);
                /***/
                LimitCol = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                LimitCol.Owner = dataCari;
                LimitCol.MappingName = tblCariListe.Columns["cr_risklimiti"].ColumnName;
                LimitCol.HeaderText = "Limit";
                LimitCol.ReadOnly = true;
                LimitCol.Alignment = HorizontalAlignment.Right;
                dts.GridColumnStyles.Add(LimitCol);
				/***/
                DataGridTextBoxColumn CariKoordinatCol2;
                CariKoordinatCol2 = new DataGridTextBoxColumn();
                CariKoordinatCol2.MappingName = tblCariListe.Columns["cr_kod"].ColumnName;
                CariKoordinatCol2.HeaderText = "Cari Kod";
                CariKoordinatCol2.Width = 55;
                dts.GridColumnStyles.Add(CariKoordinatCol2);
				/****/
				dataCari.TableStyles.Clear();
				dataCari.TableStyles.Add(dts);
				dataCari.DataSource = tblCariListe;

				// After rebinding, the current cell's row becomes the selection, so a later action
				// without a tap still has a customer. This path does not write cr_sube, unlike
				// CariListe2 and the search.
				if (tblCariListe.Rows.Count!=0)
				{
					DataGridCell Cell;
					Cell = dataCari.CurrentCell;

					// The stored name is cari_adi, so it carries the " [branch]" suffix when the
					// row has a branch.
					DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = tblCariListe.Rows[Cell.RowNumber]["cari_adi"];
					DataAccessLayer.Cari.GerekliBilgiler["cr_kod"] = tblCariListe.Rows[Cell.RowNumber]["cr_kod"];
					DataAccessLayer.Cari.GerekliBilgiler["cr_no"] = tblCariListe.Rows[Cell.RowNumber]["cr_no"];
					DataAccessLayer.Cari.GerekliBilgiler["cr_iskonto"] = tblCariListe.Rows[Cell.RowNumber]["cr_iskonto"];
					DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] = tblCariListe.Rows[Cell.RowNumber]["cr_doviz"];					
					DataAccessLayer.Cari.GerekliBilgiler["cr_risklimiti"] = tblCariListe.Rows[Cell.RowNumber]["cr_risklimiti"];					
					DataAccessLayer.Cari.GerekliBilgiler["cr_opsiyon"] = tblCariListe.Rows[Cell.RowNumber]["cr_opsiyon"];					
				}
				// Returns focus to the search box, which also raises the soft keyboard when that
				// setting is on.
				txtAra.Focus();
			}
		}

		/// <summary>
		/// Lists customers for one letter-range button. LikeClause is a ready SQL condition on
		/// cr_adi supplied by the button handlers, and the route condition is appended to it with
		/// AND.
		/// </summary>
		private void CariListe2(string LikeClause)
		{
			// Cleared first, so that when nothing is found the selection reads as empty and the
			// actions that check cr_adi ask the user to choose a customer.
			DataAccessLayer.Cari.GerekliBilgiler["cr_adi"]="";
			
			tblCariListe=new DataTable();
            string sqlclause = "";

            string RutLikeClause = "";
            // Built with a leading AND because it follows the bracketed LikeClause, unlike
            // CariListe, where it is the whole WHERE.
            if (_rutGunundekileriGoster)
                RutLikeClause = " AND cr_rutgunu LIKE '%" + ((int)DateTime.Now.DayOfWeek + 1).ToString() + "%'";

            // Same columns as CariListe except cr_koordinat, with no TOP limit, so a range returns
            // all of its customers.
            sqlclause = @"SELECT COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi, 
                                    cr_kod, 
                                    (CASE WHEN bk_bakiye<0 THEN -bk_bakiye ELSE bk_bakiye END) AS bk_bakiye, 
                                    (CASE WHEN bk_bakiye<0 THEN 'B' ELSE 'A' END) AS bk_bakiyeBA, 
                                    cr_no, 
                                    cr_iskonto, 
                                    cr_doviz, 
                                    cr_risklimiti, 
                                    cr_opsiyon,
                                    ci_islem, 
                                    COALESCE(cs_id,0) as carisube_id, 
                                    cs_sube 
                            FROM tbcari 
                                INNER JOIN tbbakiye ON (cr_no=bk_carino)
					            LEFT JOIN tbcarisube ON (cr_no=cs_crno) 
					            LEFT JOIN tbcariislem ON (cr_no=ci_crno) 
					        WHERE (" + LikeClause + ") " + RutLikeClause + " ORDER BY cr_adi";

            SqlCeDataAdapter da;
            try
            {
                // The first attempt includes the route-day filter. If it fails, the catch below
                // repeats the same query without that filter and runs it through
                // tools.ExecuteTableCE. On a database without cr_rutgunu, the letter buttons still
                // list every customer instead of failing.
                da = new SqlCeDataAdapter(sqlclause, DataAccessLayer.Connection());
                da.Fill(tblCariListe);
            }
            catch
            {
                sqlclause = "SELECT COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi, cr_kod, (CASE WHEN bk_bakiye<0 THEN -bk_bakiye ELSE bk_bakiye END) AS bk_bakiye, (CASE WHEN bk_bakiye<0 THEN 'B' ELSE 'A' END) AS bk_bakiyeBA, cr_no, cr_iskonto, cr_doviz, cr_risklimiti, cr_opsiyon, ci_islem, COALESCE(cs_id,0) as carisube_id, cs_sube FROM tbcari INNER JOIN tbbakiye ON (cr_no=bk_carino) LEFT JOIN tbcarisube ON (cr_no=cs_crno) LEFT JOIN tbcariislem ON (cr_no=ci_crno) WHERE (" + LikeClause + ") ORDER BY cr_adi";
                tblCariListe=tools.ExecuteTableCE(sqlclause);
            }

            if (tblCariListe.Rows.Count > 0)
            {
                // Fixed pixel widths here, unlike the screen-relative widths in CariListe. The
                // code column sits third and the limit column is editable.
                DataGridTableStyle dts = new DataGridTableStyle();
                DataGridTextBoxColumn TextCol = new DataGridTextBoxColumn();
                DataGridTextBoxColumn TextCol21 = new DataGridTextBoxColumn();
                DataGridTextBoxColumn CariKoordinatCol2 = new DataGridTextBoxColumn();
                DataGridCustomColumns.DataGridCustomTextBoxColumn BakiyeCol;
                DataGridTextBoxColumn DovizCol = new DataGridTextBoxColumn();
                DataGridCustomColumns.DataGridCustomTextBoxColumn LimitCol;
                /***/
                TextCol = new DataGridTextBoxColumn();
                TextCol.MappingName = tblCariListe.Columns["cari_adi"].ColumnName;
                TextCol.HeaderText = "Cari Adı";
                TextCol.Width = 115;
                dts.GridColumnStyles.Add(TextCol);
                /***/
                TextCol21 = new DataGridTextBoxColumn();
                TextCol21.MappingName = tblCariListe.Columns["ci_islem"].ColumnName;
                TextCol21.HeaderText = "D";
                TextCol21.Width = 14;
                TextCol21.NullText = " ";
                dts.GridColumnStyles.Add(TextCol21);
                /***/
                CariKoordinatCol2 = new DataGridTextBoxColumn();
                CariKoordinatCol2.MappingName = tblCariListe.Columns["cr_kod"].ColumnName;
                CariKoordinatCol2.HeaderText = "Cari Kod";
                CariKoordinatCol2.Width = 55;
                dts.GridColumnStyles.Add(CariKoordinatCol2);
                /***/
                BakiyeCol = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                BakiyeCol.Owner = dataCari;
                BakiyeCol.MappingName = tblCariListe.Columns["bk_bakiye"].ColumnName;
                BakiyeCol.HeaderText = "Bakiye";
                BakiyeCol.Format = "N2";
                BakiyeCol.Width = 60;
                BakiyeCol.Alignment = HorizontalAlignment.Right;
                dts.GridColumnStyles.Add(BakiyeCol);
                /***/
                DovizCol = new DataGridTextBoxColumn();
                DovizCol.MappingName = tblCariListe.Columns["cr_doviz"].ColumnName;
                DovizCol.HeaderText = "Döviz";
                DovizCol.Width = 30;
                dts.GridColumnStyles.Add(DovizCol);


                /***/
                LimitCol = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                LimitCol.Owner = dataCari;
                LimitCol.MappingName = tblCariListe.Columns["cr_risklimiti"].ColumnName;
                LimitCol.HeaderText = "Limit";
                LimitCol.Width = 60;
                LimitCol.Alignment = HorizontalAlignment.Right;
                dts.GridColumnStyles.Add(LimitCol);
                /****/
                dataCari.TableStyles.Clear();
                dataCari.TableStyles.Add(dts);


                dataCari.DataSource = tblCariListe;
                DataGridCell Cell;
                Cell = dataCari.CurrentCell;
                // Column 0 is cari_adi under this style, so the current cell's value is the
                // display name with its branch suffix.
                string cr_adi=(string)dataCari[Cell.RowNumber, Cell.ColumnNumber];
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = cr_adi;
                DataAccessLayer.Cari.GerekliBilgiler["cr_kod"] = tblCariListe.Rows[Cell.RowNumber]["cr_kod"];
                DataAccessLayer.Cari.GerekliBilgiler["cr_no"] = tblCariListe.Rows[Cell.RowNumber]["cr_no"];
                DataAccessLayer.Cari.GerekliBilgiler["cr_iskonto"] = tblCariListe.Rows[Cell.RowNumber]["cr_iskonto"];
                DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] = tblCariListe.Rows[Cell.RowNumber]["cr_doviz"];
                DataAccessLayer.Cari.GerekliBilgiler["cr_risklimiti"] = tblCariListe.Rows[Cell.RowNumber]["cr_risklimiti"];
                DataAccessLayer.Cari.GerekliBilgiler["cr_opsiyon"] = tblCariListe.Rows[Cell.RowNumber]["cr_opsiyon"];
                // carisube_id is cs_id, or 0 when the customer has no branch row. Document forms
                // read the branch from this key.
                DataAccessLayer.Cari.GerekliBilgiler["cr_sube"] = tblCariListe.Rows[Cell.RowNumber]["carisube_id"];
            }
            else//Eğer Cari Bulunamadıysa
            {
                // Binding the empty table clears the grid. The selection stays empty from the
                // reset above.
                dataCari.DataSource = tblCariListe;
            }

            tblCariListe.Dispose();

		}

		/// <summary>
		/// Searches by name or code prefix from txtAra. Enter in the box also runs this handler.
		/// </summary>
		private void btnAra_Click(object sender, System.EventArgs e)
		{
			if (txtAra.Text.Length==0)
			{
				MessageBox.Show("Arama alanını boş bırakmamalısınız.","Dikkat!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
			// Cleared first so that CariListe, when called below after an empty result, takes its
			// first-20 branch instead of the remembered code.
			DataAccessLayer.Cari.GerekliBilgiler["cr_adi"]="";

            Cursor.Current = Cursors.WaitCursor;
			tblCariListe=new DataTable();
			string rutgunu="";
			if(_rutGunundekileriGoster == true)
                rutgunu = "AND cr_rutgunu LIKE '%" + ((int)DateTime.Now.DayOfWeek + 1).ToString() + "%'";

			string sqlclause;

			// The name is matched upper-cased and the code as typed. New customers are saved
			// upper-cased, so typing "ab" finds names starting with "AB" and codes starting with
			// "ab".
			sqlclause = @"SELECT COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi, 
                                 cr_kod, 
                                 (CASE WHEN bk_bakiye<0 THEN -bk_bakiye ELSE bk_bakiye END) AS bk_bakiye, 
                                 (CASE WHEN bk_bakiye<0 THEN 'B' ELSE 'A' END) AS bk_bakiyeBA, 
                                 cr_no, 
                                 cr_iskonto, 
                                 cr_doviz, 
                                 cr_risklimiti, 
                                 cr_opsiyon,
                                 ci_islem, 
                                 COALESCE(cs_id,0) as carisube_id, 
                                 cs_sube 
                            FROM tbcari 
                                INNER JOIN tbbakiye ON (cr_no=bk_carino)
					            LEFT JOIN tbcariislem ON (cr_no=ci_crno) 
					            LEFT JOIN tbcarisube ON (cr_no=cs_crno) 
                            WHERE (cr_adi LIKE '" + txtAra.Text.ToUpper().Replace("'", "''") + "%' OR cr_kod LIKE '" + txtAra.Text.Replace("'", "''") + "%') " + rutgunu + 
                        " ORDER BY cr_adi";

			SqlCeDataAdapter da;
			da=new SqlCeDataAdapter(sqlclause,DataAccessLayer.Connection());
			da.Fill(tblCariListe);
			// The search grid has no limit column. Its code column is 60 wide, against 55 in the
			// other lists.
			DataGridTableStyle dts = new DataGridTableStyle();
			DataGridTextBoxColumn TextCol = new DataGridTextBoxColumn();
			DataGridTextBoxColumn TextCol21;
			DataGridTextBoxColumn CariKoordinatCol2;
            DataGridCustomColumns.DataGridCustomTextBoxColumn BakiyeCol;
            DataGridTextBoxColumn DovizCol;
			/***/
			TextCol = new DataGridTextBoxColumn();
			TextCol.MappingName = tblCariListe.Columns["cari_adi"].ColumnName;
			TextCol.HeaderText = "Cari Adı";
			TextCol.Width = 115;
			dts.GridColumnStyles.Add(TextCol);
			/***/
			TextCol21 = new DataGridTextBoxColumn();
			TextCol21.MappingName = tblCariListe.Columns["ci_islem"].ColumnName;
			TextCol21.HeaderText = "D";
			TextCol21.Width = 14;
			TextCol21.NullText = " ";
			dts.GridColumnStyles.Add(TextCol21);
			/***/
			CariKoordinatCol2 = new DataGridTextBoxColumn();
			CariKoordinatCol2.MappingName = tblCariListe.Columns["cr_kod"].ColumnName;
			CariKoordinatCol2.HeaderText = "Cari Kod";
			CariKoordinatCol2.Width = 60;
			dts.GridColumnStyles.Add(CariKoordinatCol2);
			/***/
			BakiyeCol = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
			BakiyeCol.Owner = dataCari;
			BakiyeCol.MappingName = tblCariListe.Columns["bk_bakiye"].ColumnName;
			BakiyeCol.HeaderText = "Bakiye";
			BakiyeCol.Format = "N2";
			BakiyeCol.Width = 60;
            BakiyeCol.Alignment = HorizontalAlignment.Right;
            BakiyeCol.ReadOnly = true;
			dts.GridColumnStyles.Add(BakiyeCol);
			/***/
			DovizCol = new DataGridTextBoxColumn();
			DovizCol.MappingName = tblCariListe.Columns["cr_doviz"].ColumnName;
			DovizCol.HeaderText = "Döviz";
			DovizCol.Width = 30;
			dts.GridColumnStyles.Add(DovizCol);
			/****/
			dataCari.TableStyles.Clear();
			dataCari.TableStyles.Add(dts);
			dataCari.DataSource = tblCariListe;
			
			// On no match the message is shown, the search box is emptied and CariListe reloads
			// the default list. The empty table bound above is replaced there.
			if (tblCariListe.Rows.Count==0)
			{
				MessageBox.Show("Kriterlere uygun kayıt bulunamadi");
				CariListe();
				txtAra.Text="";
				Cursor.Current=Cursors.Default;
				da.Dispose();
			}
			else
			{
				DataGridCell Cell;
				Cell = dataCari.CurrentCell;
				// Read through the grid from column 0 (cari_adi), so the name includes any branch
				// suffix.
				string cr_adi = dataCari[Cell.RowNumber, Cell.ColumnNumber].ToString();
				DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = cr_adi;
				DataAccessLayer.Cari.GerekliBilgiler["cr_kod"] = tblCariListe.Rows[Cell.RowNumber]["cr_kod"];
				DataAccessLayer.Cari.GerekliBilgiler["cr_no"] = tblCariListe.Rows[Cell.RowNumber]["cr_no"];
				DataAccessLayer.Cari.GerekliBilgiler["cr_iskonto"] = tblCariListe.Rows[Cell.RowNumber]["cr_iskonto"];
				DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] = tblCariListe.Rows[Cell.RowNumber]["cr_doviz"];
				DataAccessLayer.Cari.GerekliBilgiler["cr_risklimiti"] = tblCariListe.Rows[Cell.RowNumber]["cr_risklimiti"];
				DataAccessLayer.Cari.GerekliBilgiler["cr_opsiyon"] = tblCariListe.Rows[Cell.RowNumber]["cr_opsiyon"];
				// Stored as a string here, while CariListe2 stores the raw value.
				DataAccessLayer.Cari.GerekliBilgiler["cr_sube"] = tblCariListe.Rows[Cell.RowNumber]["carisube_id"].ToString();
				txtAra.Text="";

				Cursor.Current=Cursors.Default;
				da.Dispose();
			}
		}

		/// <summary>
		/// Tapping a cell in the name column makes that row the selection by querying the database
		/// again. Taps in other columns change nothing.
		/// </summary>
		private void dataCari_Click(object sender, System.EventArgs e)
		{
			int paranindex=-1;
			string cr_sube="";
			// Reset on each tap so a branch condition from an earlier tap does not carry over to a
			// customer without a branch.
			sqlclause="";
			DataGridCell Cell;
			Cell = dataCari.CurrentCell;
			if (Cell.ColumnNumber==0)
			{
				string aktifhucre=dataCari[Cell.RowNumber, Cell.ColumnNumber].ToString();
				paranindex=aktifhucre.IndexOf('[');
				
				if (paranindex==-1)
				{
				    // Without a bracket the whole cell text is used as the name and no branch
				    // condition is added.
				    paranindex=aktifhucre.Length;
				}
				else
				{
					// The branch is the text between '[' and the final character. For "AB [X1]",
					// '[' is at 3, the branch is Substring(4, 7 - 3 - 2 = 2) = "X1", and the name
					// part below is Substring(0, 3) = "AB ", including the space before the
					// bracket.
					cr_sube=aktifhucre.Substring(paranindex+1, (aktifhucre.Length-paranindex-2));
					sqlclause="AND cs_sube='" + cr_sube.Replace("'", "''") + "'";
				}
					
				// Replaces the whole selection row with the first result. Here cr_sube is the
				// tbcari column and the branch id comes as carisube_id, while the list methods put
				// carisube_id under cr_sube.
				DataAccessLayer.Cari.GerekliBilgiler = tools.ExecuteCE("SELECT cr_adi, cr_kod, cr_no, cr_iskonto, cr_doviz, cr_sube, cr_risklimiti, cr_opsiyon, COALESCE(cs_id, 0) as carisube_id FROM tbcari LEFT JOIN tbcarisube ON (cr_no=cs_crno) WHERE cr_adi='" + aktifhucre.Substring(0,paranindex).Replace("'", "''") + "' " + sqlclause + " ORDER BY cr_adi")[0];
			}
		}

		/// <summary>
		/// Permission slot 51 must hold "1". NewDocument gets 2 here and the other document
		/// handlers pass 1, 3 and 4. This form closes only when it returns true.
		/// </summary>
		private void mniSatisSiparisi_Click(object sender, System.EventArgs e)
		{
			if (DataAccessLayer.Diger.Yetkiler[51].ToString()!="1")
			{
				MessageBox.Show("Yeni bir sipariş oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri "+DataAccessLayer.Diger.Provider+" Programı'ndan açın.","Dikkat",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
            if (tools.NewDocument(2))
                this.Close();
		}

		/// <summary>
		/// Needs a selected customer. It shows the shared collection form if one exists, creates a
		/// new one otherwise, and then closes this form.
		/// </summary>
		private void mniTahsilat_Click(object sender, System.EventArgs e)
		{
			if(DataAccessLayer.Cari.GerekliBilgiler == null || DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString()=="")
			{
				Cursor.Current=Cursors.Default;
				MessageBox.Show("Lütfen bir cari seçin.","Dikkat!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}

			// The wait cursor is set and the message queue is pumped so the cursor appears before
			// the other form loads.
			Cursor.Current=Cursors.WaitCursor;
			Application.DoEvents();
			try
			{
				// Reuses the static instance. If using it throws, for example because it is
				// missing or already disposed, the catch creates a fresh form.
				frmTahsilat.frmTah.Show();
				frmTahsilat.frmTah.TopMost=true;
			}
			catch
			{
				try
				{
					frmTahsilat frmTah=new frmTahsilat();
					Cursor.Current=Cursors.Default;
                    frmTah.TopMost = true ;
					frmTah.Show();
				}
				catch
				{
				}
			}
			Application.DoEvents();
			// This form closes whether or not the collection form could be shown, because the
			// inner catch ignores failures.
			this.Close();
			GC.Collect();
		}

		/// <summary>
		/// Closes the shared DataAccessLayer connection when this form closes, and only if it is
		/// still open.
		/// </summary>
		private void frmCariListesi_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (DataAccessLayer.Connection().State == ConnectionState.Open) DataAccessLayer.Connection().Close();
			GC.Collect();
		}

		/// <summary>
		/// Permission slot 29 must hold "1". NewDocument gets 3 here, although mniDevam reaches
		/// this handler for menu choice 4.
		/// </summary>
		private void mniAlisFaturasi_Click(object sender, System.EventArgs e)
		{
			if (DataAccessLayer.Diger.Yetkiler[29].ToString()!="1")
			{
				MessageBox.Show("Yeni bir alış faturası oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri "+DataAccessLayer.Diger.Provider+" Programı'ndan açın.","Dikkat",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
            if (tools.NewDocument(3))
                this.Close();
		}

		/// <summary>
		/// Each letter button passes a half-open range on cr_adi. Neighbouring buttons share their
		/// limits, so a name starting at 'd' falls under def, not abc. The first button has no
		/// lower limit and the last has no upper one.
		/// </summary>
		private void btnabc_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi < 'd')");
			Cursor.Current=Cursors.Default;
		}

		private void btndef_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='d' AND cr_adi<'g')");
			Cursor.Current=Cursors.Default;
		}

		private void btnghi_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='g' AND cr_adi<'j')");
			Cursor.Current=Cursors.Default;
		}

		private void btnjkl_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='j' AND cr_adi<'m')");
			Cursor.Current=Cursors.Default;
		}

		private void btnmno_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='m' AND cr_adi<'p')");
			Cursor.Current=Cursors.Default;
		}

		private void btnprs_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='p' AND cr_adi<'t')");
			Cursor.Current=Cursors.Default;
		}

		private void btntu_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='t' AND cr_adi<'v')");
			Cursor.Current=Cursors.Default;
		}

		private void btnvyz_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			CariListe2("(cr_adi>='v')");
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Permission slot 30 must hold "1". NewDocument gets 1, which matches mniDevam's case 1.
		/// </summary>
		private void mniSatisFaturasi_Click(object sender, System.EventArgs e)
		{
			if (DataAccessLayer.Diger.Yetkiler[30].ToString()!="1")
			{
				MessageBox.Show("Yeni bir satış faturası oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri "+DataAccessLayer.Diger.Provider+" Programı'ndan açın.","Dikkat",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
            if (tools.NewDocument(1))
                this.Close();
		}

		/// <summary>
		/// Permission slot 33 must hold "1". NewDocument gets 4, although mniDevam reaches this
		/// handler for menu choice 3.
		/// </summary>
		private void mniSatistanIade_Click(object sender, System.EventArgs e)
		{
			if (DataAccessLayer.Diger.Yetkiler[33].ToString()!="1")
			{
				MessageBox.Show("Yeni bir iade faturası oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri "+DataAccessLayer.Diger.Provider+" Programı'ndan açın.","Dikkat",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}

            if (tools.NewDocument(4))
                this.Close();
		}

		private void txtAra_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 13 is carriage return, so pressing Enter in the search box runs the same
			// search as the button.
			if (e.KeyChar==System.Convert.ToChar(13))
			{
				btnAra_Click(sender, e);
			}
		}

		/// <summary>
		/// Shows the details panel for the selected code. The right-hand menu item is renamed
		/// "Kapat", and mniDevam checks for that text to close the panel.
		/// </summary>
		private void mniCariBilgi_Click(object sender, System.EventArgs e)
		{
			// Checks cr_kod rather than cr_adi, because the lookup below is by code.
			if(DataAccessLayer.Cari.GerekliBilgiler == null || DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString().Length == 0)
			{
				Cursor.Current=Cursors.Default;
				MessageBox.Show("Lütfen bir cari seçin.","Dikkat!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}

			mniIslemler.Text="";
			mniDevam.Text="Kapat";

			Cursor.Current=Cursors.WaitCursor;
			pnlCariBilgi.Visible=true;
			pnlCariBilgi.Enabled=true;
			pnlCariBilgi.BringToFront();
			Application.DoEvents();

					
			// Takes the first row for the code. The LEFT JOIN keeps customers without a group, and
			// gr_adi is then empty.
			DataRow dr=tools.ExecuteCE("SELECT cr_adi,cr_tel,cr_adres,cr_il,cr_ilce,cr_cep, cr_ozelkod, cr_ozelkod2, cr_ozelkod3, cr_vergidairesi, cr_vergino, gr_adi, cr_opsiyon, cr_risklimiti, cr_tckimlik " +
				"FROM tbcari LEFT JOIN tbgrup ON (cr_grup=gr_id) WHERE cr_kod='" + DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString().Replace("'", "''") + "'")[0];
			lblCari.Text=dr["cr_adi"].ToString();
			lblTel.Text=dr["cr_tel"].ToString();
			txtAdres.Text=dr["cr_adres"].ToString();
			// Province and district are shown together as "il/ilce". An empty district leaves a
			// trailing slash.
			lblil.Text=dr["cr_il"].ToString() + "/" + dr["cr_ilce"].ToString();
			lblcep.Text=dr["cr_cep"].ToString();
			lblozelkod.Text=dr["cr_ozelkod"].ToString();
			lblozelkod2.Text=dr["cr_ozelkod2"].ToString();
			lblozelkod3.Text=dr["cr_ozelkod3"].ToString();
			lblvergidairesi.Text=dr["cr_vergidairesi"].ToString();
			// Both numbers are trimmed and shown as "vergino/tckimlik" in a single label.
			lblvergino.Text=dr["cr_vergino"].ToString().Trim() + "/" + dr["cr_tckimlik"].ToString().Trim();
			lblgrup.Text=dr["gr_adi"].ToString();
			lblopsiyon.Text=dr["cr_opsiyon"].ToString();
			lblrisklimiti.Text=dr["cr_risklimiti"].ToString();

			Cursor.Current=Cursors.Default;
			Application.DoEvents();

		}

		/// <summary>
		/// Opens the visit panel for the current selection. Only a null selection is refused here,
		/// and btnZiyaretKaydet restores the menu captions.
		/// </summary>
		private void mniZiyaret_Click(object sender, System.EventArgs e)
		{
			if(DataAccessLayer.Cari.GerekliBilgiler == null)
			{
				Cursor.Current=Cursors.Default;
				MessageBox.Show("Cari seçmediniz.");
				return;
			}
			
			mniDevam.Text="";
			mniIslemler.Text="";

			pnlZiyaret.Enabled=true;
			pnlZiyaret.Visible=true;
			pnlZiyaret.BringToFront();
			Application.DoEvents();
		}

		/// <summary>
		/// While the details panel is visible, Geri only hides it. Otherwise it closes the form.
		/// </summary>
		private void mniGeri_Click(object sender, System.EventArgs e)
		{
			if (pnlCariBilgi.Visible)
				pnlCariBilgi.Visible=false;
			else
				this.Close();
		}

		/// <summary>
		/// Shows the full text of the current cell, which helps when a narrow column cuts the value
		/// off.
		/// </summary>
		private void dataCari_DoubleClick(object sender, System.EventArgs e)
		{
			DataGridCell Cell;
			Cell=dataCari.CurrentCell;
			MessageBox.Show(dataCari[Cell.RowNumber, Cell.ColumnNumber].ToString(),"Aktif Hücre Bilgileri",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// When the automatic keyboard setting is on, the soft input panel is enabled and set to
		/// the regular layout. LostFocus disables it again.
		/// </summary>
		private void txtAra_GotFocus(object sender, System.EventArgs e)
		{
			if(DataAccessLayer.Diger.KlavyeOtomatikAcilsin == true)
			{
				this.inpInputPanel.Enabled=true;
				DataAccessLayer.SetKeyboardToRegular();
			}
			txtAra.Focus ();
		}

		private void txtAra_LostFocus(object sender, System.EventArgs e)
		{
			if(DataAccessLayer.Diger.KlavyeOtomatikAcilsin == true)
				this.inpInputPanel.Enabled=false;
		}

		/// <summary>
		/// Writes a KML file with one placemark for the selected customer and opens it through the
		/// file's shell association.
		/// </summary>
		private void mniHaritadaGoster_Click(object sender, System.EventArgs e)
		{
			string mapFileName="\\WTMaps.kml";
			
			DataRow dr=null;
			try
			{
				// Any failure here, including a missing cr_no key or no matching row, is reported
				// as no customer selected.
				dr=tools.ExecuteCE("SELECT cr_ulke,cr_il,cr_ilce,cr_semt,cr_adres,cr_adres2,cr_adi FROM tbcari WHERE cr_no=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"])[0];
			}
			catch
			{
				MessageBox.Show("Lütfen bir cari seçin.","Hata",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
            
			// KML expects longitude first, so the result is "boylam,enlem ". When both fields are
			// empty only "," remains after trimming, which the check below rejects.
			string cr_koordinat=tools.ExecuteScalarCE("SELECT (cr_koordinatboylam+','+cr_koordinatenlem+' ') AS cr_koordinat FROM tbcari WHERE cr_no='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "'");

			if(cr_koordinat.Trim()==",")
			{
				MessageBox.Show("Cariye ait koordinat bilgisi bulunamadı. Lütfen " + DataAccessLayer.Diger.Provider + @" programına girerek Cari Seç'i tıklatın. İletişim tabından Koordinat(Enlem-Boylam) verilerini girin.","Hata",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
			
			// The address parts are joined with spaces. SecurityElement.Escape below escapes XML
			// special characters such as & and < in the name and address.
			string cr_adres="CARİ ADRESİ: " + dr["cr_adres"]  + " " + dr["cr_adres2"] + " " + dr["cr_semt"] + " " + dr["cr_ilce"] + " " + dr["cr_il"] + " " + dr["cr_ulke"] + " ";

			try
			{
				StreamWriter file=new StreamWriter(mapFileName);

				file.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\"><Placemark id=\"21\"><name>" + System.Security.SecurityElement.Escape(dr["cr_adi"].ToString()) + "</name><address>" + System.Security.SecurityElement.Escape(cr_adres.Trim()) + "</address><styleUrl>#geocode</styleUrl><MultiGeometry><Point><coordinates>" + cr_koordinat + "</coordinates></Point></MultiGeometry></Placemark></kml>");
				file.Close();
			    // Opens the file with the application registered for its extension. The catch
			    // below handles the case where that fails.
			    System.Diagnostics.Process.Start(mapFileName,"");
			}
			catch(Exception exp)
			{
				string exerr=exp.Message;
				// A message equal to "win32exception", compared in lower case, is taken to mean no
				// application is registered. The user is offered a download, and any other error
				// shows its message.
				if (exerr.ToLower()=="win32exception")
				{
					if (MessageBox.Show("Google Maps programı kurulu değil. Programın şimdi kurulmasını istiyor musunuz? (İnternet bağlantısı gerektirir)","Hata",MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
					{
						System.Diagnostics.Process.Start("http://www.google.com/gmm/GoogleMaps.CAB","");
					}
					return;
				}
				MessageBox.Show("Map dosyası oluşturulurken aşağıdaki hatayla karşılaşıldı:\n\n" + exerr,"Hata",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Needs permission slot 2. It empties every text box in the panel before showing it; a
		/// control is cleared when its name starts with "txt", and labels and buttons are left
		/// alone.
		/// </summary>
		private void mniYeniMusteri_Click(object sender, System.EventArgs e)
		{
			if (DataAccessLayer.Diger.Yetkiler[2].ToString()!="1")
			{
				MessageBox.Show("Yeni bir cari oluşturma yetkiniz bulunmamaktadır. Lütfen gerekli yetkileri "+DataAccessLayer.Diger.Provider+" Programı'ndan açın.","Dikkat",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}
			else
			{
				foreach(Control cnt in pnlYeniCari.Controls)
				{
					if (cnt.Name.Substring(0,3)=="txt")
					{
						((TextBox)cnt).Text="";
					}
				}
			}
			
			pnlYeniCari.Visible=true;
			pnlYeniCari.BringToFront();
			txtCariKodu.Focus();
		}

		/// <summary>
		/// Saves a new customer locally: checks the code and name, refuses a code already in
		/// tbcari, then inserts the customer and a zero balance row.
		/// </summary>
		private void btnYeniCariKaydet_Click(object sender, System.EventArgs e)
		{
			if (txtCariKodu.Text.Length==0)
			{
				MessageBox.Show("Lütfen tüm alanları doldurun.","Uyarı",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				txtCariKodu.Focus();
				return;
			}
			if (txtCariAdi.Text.Length==0)
			{
				MessageBox.Show("Lütfen tüm alanları doldurun.","Uyarı",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				txtCariAdi.Focus();
				return;
			}
			
			
			// Fields are upper-cased in place, so the user sees the stored form. The name search
			// upper-cases its input to match this.
			txtCariKodu.Text=txtCariKodu.Text.ToUpper();
			txtCariAdi.Text=txtCariAdi.Text.ToUpper();
			txtAdresi.Text=txtAdresi.Text.ToUpper();
			txtIl.Text=txtIl.Text.ToUpper();
			txtIlce.Text=txtIlce.Text.ToUpper();
			txtVDairesi.Text=txtVDairesi.Text.ToUpper();
			txtVNo.Text=txtVNo.Text.ToUpper();

			string txtCariAdiMusteri="";
			try
			{
				// If the lookup throws, the name stays empty and the save continues as if the code
				// were free.
				txtCariAdiMusteri=tools.ExecuteScalarCE("SELECT cr_adi FROM tbcari WHERE cr_kod='" + txtCariKodu.Text.Replace("'", "''") + "'");
			}
			catch
			{
			}

			if (txtCariAdiMusteri!="")
			{
				MessageBox.Show("Bu cari kod " + txtCariAdiMusteri + " isimli müşteri için zaten kullanılmaktadır. Lütfen başka bir cari kod seçin.","Dikkat!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}

			// The new number is the current maximum plus one, returned as text; with a maximum of
			// 41 the new cr_no is "42".
			string txtCariNoMusteri=tools.ExecuteScalarCE("SELECT MAX(cr_no)+1 FROM tbcari");
			SqlCeCommand sqlceinsert=new SqlCeCommand("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_adres, cr_il, cr_ilce, cr_vergidairesi, cr_vergino, cr_sube, cr_semt, cr_kayittar) VALUES(@cr_no, @cr_kod, @cr_adi, @cr_adres, @cr_il, @cr_ilce, @cr_vergidairesi, @cr_vergino, @cr_sube, @cr_semt, @cr_kayittar)");

			sqlceinsert.Parameters.AddWithValue("@cr_no",txtCariNoMusteri);
			sqlceinsert.Parameters.AddWithValue("@cr_kod",txtCariKodu.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_adi",txtCariAdi.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_adres",txtAdresi.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_il",txtIl.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_ilce",txtIlce.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_vergidairesi",txtVDairesi.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_vergino",txtVNo.Text);
			sqlceinsert.Parameters.AddWithValue("@cr_sube",DataAccessLayer.Personel.Sube);
			sqlceinsert.Parameters.AddWithValue("@cr_semt","*");
			sqlceinsert.Parameters.AddWithValue("@cr_kayittar",DateTime.Now);

			tools.ExecuteNonQueryCE(sqlceinsert);

			// Every list query INNER JOINs tbbakiye, so without this zero-balance row the new
			// customer would never appear in the grid.
			string sqlstringbakiye="INSERT INTO tbbakiye (bk_carino, bk_tarih, bk_bakiye) VALUES(" + txtCariNoMusteri + ", '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 0)";
			tools.ExecuteNonQueryCE(sqlstringbakiye);

			// In online mode the new card is uploaded at once. A failed upload only shows a
			// message, and the local rows stay.
			if (DataAccessLayer.Diger.IsWorkingOnLine==true)
			{
				try
				{
					tools.onLineUpload(6);
				}
				catch(Exception exp)
				{
					MessageBox.Show("Yeni cari kartınız servera gönderilirken bir hata meydana geldi." + exp.Message,"Hata!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				}
			}
			
			// Reloads the list and hides the entry panel. The reload uses the previous selection's
			// code prefix when one is set.
			CariListe();
			pnlYeniCari.Visible=false;
		}

		private void btnYeniCariIptal_Click(object sender, System.EventArgs e)
		{
			pnlYeniCari.Visible=false;
		}

		/// <summary>
		/// Toggles the route filter, updates the caption to offer the opposite mode, resets the
		/// selection and reloads the list.
		/// </summary>
		private void mniRut_Click(object sender, System.EventArgs e)
		{
			_rutGunundekileriGoster=!_rutGunundekileriGoster;
			if (_rutGunundekileriGoster == true)
			{
				mniRut.Text=_tumCariler;
			}
			else
			{
				mniRut.Text=_rutGunundekiler;
			}
			tools.CariBilgileriSifirla();
			CariListe();		
		}

		/// <summary>
		/// Runs the action chosen earlier in the main menu for the selected customer. In details
		/// mode it only closes the panel.
		/// </summary>
		private void mniDevam_Click(object sender, System.EventArgs e)
		{
			if (_isContinueClicked == true) return;

			// "Kapat" is set by mniCariBilgi_Click. Here it restores both captions and hides the
			// details panel instead of running an action.
			if (mniDevam.Text=="Kapat")
			{
				mniIslemler.Text="İşlemler";
				mniDevam.Text="Devam";
				pnlCariBilgi.Visible=false;
				pnlCariBilgi.Enabled=false;
				return;
			}

            if (DataAccessLayer.Cari.GerekliBilgiler == null || DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString() == "")
            {
                MessageBox.Show("Lütfen bir cari seçin.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            _isContinueClicked = true;
            // Resets the shared document flags so the next document opens as a new one, not as a
            // view or an update of an old document.
            DataAccessLayer.Belge.Goruntule = false;
            DataAccessLayer.Belge.Guncelle = false;
            DataAccessLayer.Belge.EskiBelgeID = "";

			// Menu choices map to handlers, not to NewDocument numbers: 3 opens the return
			// handler, which passes 4, and 4 opens the purchase handler, which passes 3. Values
			// without a case do nothing.
			switch (DataAccessLayer.Belge.AnaMenudeSecilmisOlanIslem)
			{
				case 1:
					mniSatisFaturasi_Click(null,null);
					break;
				case 2:
					mniSatisSiparisi_Click(null,null);
					break;
				case 3:
					mniSatistanIade_Click(null,null);
					break;
				case 4:
					mniAlisFaturasi_Click(null,null);
					break;
				case 5:
					mniTahsilat_Click(null,null);
					break;
				case 19:
					// The visit panel label is filled here because mniZiyaret_Click itself does
					// not read the selection.
					lblCariAdi.Text=DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString();
					mniZiyaret_Click(null,null);
					break;
			}
			_isContinueClicked = false;
		}

		/// <summary>
		/// Stores a visit note for the selected customer with the chosen status and free text, then
		/// closes the visit panel.
		/// </summary>
		private void btnZiyaretKaydet_Click(object sender, System.EventArgs e)
		{
			if (cmbDurum.SelectedItem==null)
			{
				MessageBox.Show("Lütfen durum alanını boş bırakmayın.","Dikkat!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				cmbDurum.Focus();
				return;
			}

			// The timestamp is written into the SQL text in the form yyyy-MM-dd HH:mm:ss. The
			// customer number, status and note are passed as parameters.
			SqlCeCommand sqlceinsert=new SqlCeCommand("INSERT INTO tbcariaciklama(ca_crno,ca_islemtarihi,ca_durum,ca_aciklama) VALUES (@ca_crno,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@ca_durum,@ca_aciklama)");
			sqlceinsert.Parameters.AddWithValue("@ca_crno",DataAccessLayer.Cari.GerekliBilgiler["cr_no"]);
			sqlceinsert.Parameters.AddWithValue("@ca_durum",cmbDurum.SelectedItem.ToString());
			sqlceinsert.Parameters.AddWithValue("@ca_aciklama",txtAciklama.Text);
			tools.ExecuteNonQueryCE(sqlceinsert);

			tools.CariIslemi("Z");//Ziyaret işlemi

			// Hides the panel and restores both captions that mniZiyaret_Click cleared.
			pnlZiyaret.Visible=false;
			pnlZiyaret.SendToBack();
			mniDevam.Text="Devam";
			mniIslemler.Text="İşlemler";
			Application.DoEvents();
		}

		/// <summary>
		/// The list is rebuilt every time the form becomes active, for example when the user
		/// returns from a form opened from here. With a remembered selection, CariListe lists by
		/// that code prefix.
		/// </summary>
		private void frmCariListesi_Activated(object sender, System.EventArgs e)
		{
			CariListe();
		}

		/// <summary>
		/// Shared by every text box in the new-customer panel. It raises the regular soft keyboard
		/// when the automatic keyboard setting is on.
		/// </summary>
		private void txtCariKodu_GotFocus(object sender, System.EventArgs e)
		{
			if(DataAccessLayer.Diger.KlavyeOtomatikAcilsin == true)
			{
				this.inpInputPanel.Enabled=true;
				DataAccessLayer.SetKeyboardToRegular();
			}
			((TextBox)sender).Focus ();
		}

		/// <summary>
		/// Turns the soft input panel off again when a new-customer field loses focus, if the
		/// automatic setting is on.
		/// </summary>
		private void txtCariKodu_LostFocus(object sender, System.EventArgs e)
		{
			if(DataAccessLayer.Diger.KlavyeOtomatikAcilsin == true)
				this.inpInputPanel.Enabled=false;
		}
	}
}
