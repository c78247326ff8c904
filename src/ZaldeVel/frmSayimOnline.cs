/*
 * Runs an on-device stock count. Products for the user's branch are loaded into a memory table,
 * and scanned or typed codes are looked up in it. Counted quantities build up in a second table
 * shown in the grid until Kaydet writes them to tbstoksayim and tbstoksayimsp in one transaction.
 * Through MenuAyar the form switches between a list of stored counts, from which one can be opened
 * with Düzenle or a double click, and an open count, where search, quantity change, line delete
 * and save are enabled. Every quantity entry passes through btnTamam_Click into WriteAtBasket,
 * which either adds to the line for the same product and barcode or appends a new line. When the
 * registry flag Kaydet is set, each line change is also written to the database at once under
 * _aktifSayimNo, and the final save replaces that count with a fresh one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace ZaldeVel
{
	public class frmSayimOnline : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
        System.Windows.Forms.MenuItem mniUrunleriAl;
        System.Windows.Forms.TextBox txtAra;
        System.Windows.Forms.Button btnAra;
        System.Windows.Forms.DataGrid dtgDataGrid;
        System.Windows.Forms.MenuItem mniKaydet;
        System.Windows.Forms.MenuItem mniSatirSil;
        System.Windows.Forms.MenuItem mniMiktarDegistir;
        System.Windows.Forms.MenuItem menuItem5;
        System.Windows.Forms.MenuItem mniCikis;
        System.Windows.Forms.TextBox txtMiktar;
        System.Windows.Forms.Panel pnlMiktarGiris;
        System.Windows.Forms.Button btnTamam;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label lblProduct;
        System.Windows.Forms.Label lblCounted;
        System.Windows.Forms.MenuItem mniSayimListesi;
        System.Windows.Forms.TextBox txtAciklama;
        System.Windows.Forms.Label lblAciklama;
        /// <summary>
        /// When true, WriteAtBasket, line deletes and Yeni Sayım write to the database at once. It
        /// is set from the registry in frmSayimOnline_Load.
        /// </summary>
        bool _herSatiriKaydet = false;
        /// <summary>
        /// The count number that per-line database writes use. It is set by Yeni Sayım, by opening
        /// a stored count, by the count list and by Kaydet.
        /// </summary>
        string _aktifSayimNo = "";
        Microsoft.WindowsCE.Forms.InputPanel inpInputPanel;
        System.Windows.Forms.MenuItem mniDuzenle;
        /// <summary>
        /// True makes WriteAtBasket add to the matching line. False makes it replace the quantity
        /// of the current grid line.
        /// </summary>
        bool _isAdd;
        /// <summary>
        /// Set by each search; it is true when the text was read as a weight label.
        /// </summary>
        bool _gramajMi;
        /// <summary>
        /// True when each scan that is not a weight label should add 1 without opening the quantity
        /// panel.
        /// </summary>
        bool _keypadKullanma;
        /// <summary>
        /// The imported product row chosen by the last search or quantity change. WriteAtBasket
        /// reads its barcode, product number, unit, currency, name and stock code.
        /// </summary>
        DataRow _rowFoundProduct = null;
        /// <summary>
        /// The number of the stored count that Kaydet deletes before inserting, or "0" for none.
        /// </summary>
        string _oldCountNumber;
        System.Windows.Forms.MenuItem mniYeniSayim;
        System.Windows.Forms.MenuItem menuItem2;
        /// <summary>
        /// The list of stored counts shown in list mode. Column 0, Sayim_No, is what
        /// mniDuzenle_Click reads.
        /// </summary>
        DataTable _tblOldCount = new DataTable();
        /// <summary>
        /// Products from Ürünleri Al, searched by barcode and then by stock code.
        /// </summary>
        DataTable _tblImportedProducts = new DataTable();
        /// <summary>
        /// The lines of the open count, bound to the grid. Its default view is sorted by Sira DESC.
        /// </summary>
        DataTable _tblSelectedProducts = new DataTable();
        public static frmSayimOnline frmSayimOnlin;
        private System.ComponentModel.IContainer components = null;
		public frmSayimOnline()
		{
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mniYeniSayim = new System.Windows.Forms.MenuItem();
            this.mniDuzenle = new System.Windows.Forms.MenuItem();
            this.mniUrunleriAl = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mniSatirSil = new System.Windows.Forms.MenuItem();
            this.mniMiktarDegistir = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mniSayimListesi = new System.Windows.Forms.MenuItem();
            this.mniKaydet = new System.Windows.Forms.MenuItem();
            this.mniCikis = new System.Windows.Forms.MenuItem();
            this.txtAra = new System.Windows.Forms.TextBox();
            this.btnAra = new System.Windows.Forms.Button();
            this.dtgDataGrid = new System.Windows.Forms.DataGrid();
            this.txtMiktar = new System.Windows.Forms.TextBox();
            this.inpInputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pnlMiktarGiris = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblCounted = new System.Windows.Forms.Label();
            this.btnTamam = new System.Windows.Forms.Button();
            this.txtAciklama = new System.Windows.Forms.TextBox();
            this.lblAciklama = new System.Windows.Forms.Label();
            this.pnlMiktarGiris.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.mniCikis);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.mniYeniSayim);
            this.menuItem1.MenuItems.Add(this.mniDuzenle);
            this.menuItem1.MenuItems.Add(this.mniUrunleriAl);
            this.menuItem1.MenuItems.Add(this.menuItem2);
            this.menuItem1.MenuItems.Add(this.mniSatirSil);
            this.menuItem1.MenuItems.Add(this.mniMiktarDegistir);
            this.menuItem1.MenuItems.Add(this.menuItem5);
            this.menuItem1.MenuItems.Add(this.mniSayimListesi);
            this.menuItem1.MenuItems.Add(this.mniKaydet);
            this.menuItem1.Text = "Menü";
            // 
            // mniYeniSayim
            // 
            this.mniYeniSayim.Text = "Yeni Sayım";
            this.mniYeniSayim.Click += new System.EventHandler(this.mniYeniSayim_Click);
            // 
            // mniDuzenle
            // 
            this.mniDuzenle.Enabled = false;
            this.mniDuzenle.Text = "Düzenle";
            this.mniDuzenle.Click += new System.EventHandler(this.mniDuzenle_Click);
            // 
            // mniUrunleriAl
            // 
            this.mniUrunleriAl.Text = "Ürünleri Al";
            this.mniUrunleriAl.Click += new System.EventHandler(this.mniUrunleriAl_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mniSatirSil
            // 
            this.mniSatirSil.Enabled = false;
            this.mniSatirSil.Text = "Satır Sil";
            this.mniSatirSil.Click += new System.EventHandler(this.mniSatirSil_Click);
            // 
            // mniMiktarDegistir
            // 
            this.mniMiktarDegistir.Enabled = false;
            this.mniMiktarDegistir.Text = "Miktar Değiştir";
            this.mniMiktarDegistir.Click += new System.EventHandler(this.mniMiktarDegistir_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // mniSayimListesi
            // 
            this.mniSayimListesi.Text = "Sayım Listesine Dön";
            this.mniSayimListesi.Click += new System.EventHandler(this.mniSayimListesi_Click);
            // 
            // mniKaydet
            // 
            this.mniKaydet.Text = "Kaydet";
            this.mniKaydet.Click += new System.EventHandler(this.mniKaydet_Click);
            // 
            // mniCikis
            // 
            this.mniCikis.Text = "Çıkış";
            this.mniCikis.Click += new System.EventHandler(this.mniCikis_Click);
            // 
            // txtAra
            // 
            this.txtAra.BackColor = System.Drawing.SystemColors.Info;
            this.txtAra.Enabled = false;
            this.txtAra.Location = new System.Drawing.Point(4, 4);
            this.txtAra.Name = "txtAra";
            this.txtAra.Size = new System.Drawing.Size(198, 21);
            this.txtAra.TabIndex = 0;
            this.txtAra.Text = "Menü\'den ";
            this.txtAra.GotFocus += new System.EventHandler(this.txtAra_GotFocus);
            this.txtAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAra_KeyPress);
            // 
            // btnAra
            // 
            this.btnAra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAra.Enabled = false;
            this.btnAra.Location = new System.Drawing.Point(603, 4);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(32, 20);
            this.btnAra.TabIndex = 1;
            this.btnAra.Text = "Ara";
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            // 
            // dtgDataGrid
            // 
            this.dtgDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dtgDataGrid.Location = new System.Drawing.Point(4, 28);
            this.dtgDataGrid.Name = "dtgDataGrid";
            this.dtgDataGrid.RowHeadersVisible = false;
            this.dtgDataGrid.SelectionBackColor = System.Drawing.Color.Maroon;
            this.dtgDataGrid.Size = new System.Drawing.Size(631, 394);
            this.dtgDataGrid.TabIndex = 2;
            this.dtgDataGrid.DoubleClick += new System.EventHandler(this.dtgDataGrid_DoubleClick);
            // 
            // txtMiktar
            // 
            this.txtMiktar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMiktar.BackColor = System.Drawing.Color.LightYellow;
            this.txtMiktar.Location = new System.Drawing.Point(18, 81);
            this.txtMiktar.MaxLength = 6;
            this.txtMiktar.Multiline = true;
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new System.Drawing.Size(517, 21);
            this.txtMiktar.TabIndex = 3;
            this.txtMiktar.Text = "0";
            this.txtMiktar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMiktar.GotFocus += new System.EventHandler(this.txtMiktar_GotFocus);
            this.txtMiktar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMiktar_KeyPress);
            // 
            // pnlMiktarGiris
            // 
            this.pnlMiktarGiris.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMiktarGiris.BackColor = System.Drawing.Color.LightSkyBlue;
            this.pnlMiktarGiris.Controls.Add(this.txtMiktar);
            this.pnlMiktarGiris.Controls.Add(this.label1);
            this.pnlMiktarGiris.Controls.Add(this.lblProduct);
            this.pnlMiktarGiris.Controls.Add(this.lblCounted);
            this.pnlMiktarGiris.Controls.Add(this.btnTamam);
            this.pnlMiktarGiris.Location = new System.Drawing.Point(43, 66);
            this.pnlMiktarGiris.Name = "pnlMiktarGiris";
            this.pnlMiktarGiris.Size = new System.Drawing.Size(552, 134);
            this.pnlMiktarGiris.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(17, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Sayım Miktarı:";
            // 
            // lblProduct
            // 
            this.lblProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProduct.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblProduct.ForeColor = System.Drawing.Color.White;
            this.lblProduct.Location = new System.Drawing.Point(3, 24);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(546, 35);
            // 
            // lblCounted
            // 
            this.lblCounted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCounted.ForeColor = System.Drawing.Color.White;
            this.lblCounted.Location = new System.Drawing.Point(3, 5);
            this.lblCounted.Name = "lblCounted";
            this.lblCounted.Size = new System.Drawing.Size(546, 20);
            // 
            // btnTamam
            // 
            this.btnTamam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTamam.Location = new System.Drawing.Point(477, 105);
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Size = new System.Drawing.Size(58, 20);
            this.btnTamam.TabIndex = 5;
            this.btnTamam.Text = "Tamam";
            this.btnTamam.Click += new System.EventHandler(this.btnTamam_Click);
            // 
            // txtAciklama
            // 
            this.txtAciklama.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAciklama.BackColor = System.Drawing.SystemColors.Info;
            this.txtAciklama.Location = new System.Drawing.Point(459, 428);
            this.txtAciklama.Name = "txtAciklama";
            this.txtAciklama.Size = new System.Drawing.Size(176, 21);
            this.txtAciklama.TabIndex = 3;
            // 
            // lblAciklama
            // 
            this.lblAciklama.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAciklama.Location = new System.Drawing.Point(4, 430);
            this.lblAciklama.Name = "lblAciklama";
            this.lblAciklama.Size = new System.Drawing.Size(100, 20);
            this.lblAciklama.Text = "Açıklama:";
            // 
            // frmSayimOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.btnAra);
            this.Controls.Add(this.txtAra);
            this.Controls.Add(this.pnlMiktarGiris);
            this.Controls.Add(this.dtgDataGrid);
            this.Controls.Add(this.txtAciklama);
            this.Controls.Add(this.lblAciklama);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmSayimOnline";
            this.Text = "Online Sayım";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSayimOnline_Load);
            this.Activated += new System.EventHandler(this.frmSayimOnline_Activated);
            this.pnlMiktarGiris.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        //############################### DİĞER FONKSİYONLAR ################################## 
        //## Form Loaded
        void frmSayimOnline_Load(object sender, System.EventArgs e)
        {
            // "0" means the count being edited is new, so Kaydet deletes nothing before inserting.
            _oldCountNumber = "0";
            txtAra.Text = "Menüden \"" + mniYeniSayim.Text + "\" yapın.";
            _aktifSayimNo = "";
            // The Kaydet value under the Mobile Beldelix key decides whether every line change is
            // written to the device database right away. It defaults to false when the value is
            // absent.
            _herSatiriKaydet = Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Kaydet", false));
            // Importing is optional here. Without it, _tblImportedProducts has no columns, each
            // Select in btnAra_Click throws, and every search reports that no product was found
            // until Ürünleri Al is used.
            if (MessageBox.Show("Online Sayım için gerekli olan ürün bilgilerinin şimdi alınmasını istiyor musunuz?\n\nBu işlem stok miktarına bağlı olarak uzun sürebilir.", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                mniUrunleriAl_Click(sender, e);
            }
            // The stored Keypad flag is inverted. When Keypad is false, each scanned item adds 1
            // without opening the quantity panel. A missing value counts as true, so the panel is
            // used by default.
            _keypadKullanma = !Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("Keypad",true));
            // The weight codes feed the label check in btnAra_Click, which reads the first three
            // entries of DataAccessLayer.Urun.WeightCodes.
            if (!DataAccessLayer.wsGramajKodlariniAl())
            {
                MessageBox.Show("Gramaj kodları veritabanından alınamadı. Gramaj kodları çalışmayacaktır.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            // The form starts in list mode: stored counts are shown, then the layout is fixed and
            // the menus are set for browsing.
            mniSayimListesi_Click(sender, e);
            frmSayimOnline_Activated(sender, e);
            MenuAyar(false);
        }
        void txtMiktar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the quantity box confirms the entry like the Tamam button. The box is
            // multiline, so btnTamam_Click strips any line break the key adds.
            if (e.KeyChar == 13)
            {
                btnTamam_Click(sender, e);
            }
        }
        //## Miktar Textboxi'na odaklanınca seçim
        void txtMiktar_GotFocus(object sender, System.EventArgs e)
        {
            txtMiktar.SelectAll();
        }
        //## Ara Textboxi'na odaklanınca seçim
        void txtAra_GotFocus(object sender, System.EventArgs e)
        {
            txtAra.SelectAll();
        }
        //## Barkod olarak kabul edilmek üzere Enter tuşuna basınca di ğfunction'u çalıştır
        void txtAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts the same lookup as the Ara button, using the box's current text.
            if (e.KeyChar == 13)
            {
                btnAra_Click(sender, e);
            }
        }
        //#### Ürünler Al
        void mniUrunleriAl_Click(object sender, System.EventArgs e)
        {
            // tools.GetToken decides whether the import may run. When it returns false, only the
            // cursor is reset and the current product table is kept.
            if(!tools.GetToken())
            {
                Cursor.Current = Cursors.Default;
            }
            else {
                Cursor.Current = Cursors.WaitCursor;
                DateTime startTime = DateTime.Now;

                // The query keeps active products (ur_durum 'A') for the user's branch, ordered by
                // barcode. Each row carries the barcode, stock code, name, product number, unit
                // and currency that WriteAtBasket later copies into a count line.
                _tblImportedProducts = tools.ExecuteTableCE("SELECT DISTINCT(bi_barkod),ur_kod,ur_adi,ur_no,bi_birim,ur_doviz FROM tburunbirim,tburun WHERE bi_urno=ur_no AND bi_sube=" + DataAccessLayer.Personel.Sube + " AND ur_durum='A' ORDER BY bi_barkod ASC");

                _tblImportedProducts.Select("bi_barkod=' '");
                // tools.wsDownDepo runs after the product table is filled and before the summary
                // is shown; its result is not checked here.
                tools.wsDownDepo();
                
                Cursor.Current = Cursors.Default;
                // The summary shows the elapsed time, shortened by tools.RightStr, and the number
                // of imported rows.
                MessageBox.Show("Geçen süre: " + tools.RightStr((DateTime.Now - startTime).ToString(), 5) + "\n\nAlınan veri: " + _tblImportedProducts.Rows.Count, "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        //#### Aranan ürünü kolon barkodu ile kontrola et
        void btnAra_Click(object sender, System.EventArgs e)
        {
            // Without a weight label, the whole text is the lookup key, first as a barcode and
            // then as a stock code.
            String barkod = txtAra.Text;
            String gramaj = "";
            // A weight label is recognised when the text has at least 12 characters and starts
            // with any of the first three weight codes. Each prefix is compared at its own length,
            // but the product code is always taken from positions 2 to 6 and the weight from
            // positions 7 to 11.
            if (txtAra.Text.Length >= 12 && (txtAra.Text.Substring(0, DataAccessLayer.Urun.WeightCodes[0].Length) == DataAccessLayer.Urun.WeightCodes[0].ToString() || txtAra.Text.Substring(0, DataAccessLayer.Urun.WeightCodes[1].Length) == DataAccessLayer.Urun.WeightCodes[1].ToString() || txtAra.Text.Substring(0, DataAccessLayer.Urun.WeightCodes[2].Length) == DataAccessLayer.Urun.WeightCodes[2].ToString()))
            {
                //Gramaj kodu
                _gramajMi = true;
                barkod = txtAra.Text.Substring(2, 5);
                // For example, the label text 2700123012500 gives the product code 00123, and
                // positions 7 to 11 give 01250, which divided by 1000 is 1.25. If the culture
                // prints this with a comma, btnTamam_Click turns the comma back into the decimal
                // separator.
                try
                {
                    //Gelebilecek en yüksek etiket formatı 99999.999 şeklindedir.
                    //Öncelikle bunu 9999.9999 olarak değiştiriyoruz. 5. hanesi kuruş, sonraki 4 hanesi miktar olup, virgülden sonra 4 hanelidir.
                    //Daha sonra aldığımız miktarı 1000'e bölüyoruz ve gerçek miktarı elde ediyoruz.
                    gramaj = (Convert.ToDecimal(txtAra.Text.Substring(7, 5)) / 1000).ToString();
                }
                catch
                {
                    // A weight part that is not a number stops the search before any lookup, and
                    // nothing is added.
                    MessageBox.Show("Gramaj miktarı hesaplanırken hata oluştu. Lütfen kontrol edin.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            else
            {
                _gramajMi = false;
            }
            try
            {
                // Select returns an empty array when nothing matches, so indexing [0] throws and
                // the catch tries the stock code. Single quotes are doubled to keep the filter
                // expression valid.
                _rowFoundProduct = _tblImportedProducts.Select("bi_barkod='" + barkod.Replace("'", "''") + "'")[0];
            }
            catch
            {
                //Listede barkod olarak bulamayınca kolon kodundan deneyelim.
                try
                {
                    _rowFoundProduct = _tblImportedProducts.Select("ur_kod='" + barkod.Replace("'", "''") + "'")[0];
                }
                catch
                {
                    // Only when neither the barcode nor the stock code matches is the search
                    // abandoned. In that case _rowFoundProduct keeps its previous value.
                    MessageBox.Show("Ürün bulunamadı.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // Weight labels and keypad-free mode skip the panel. The quantity is put in txtMiktar
            // and confirmed at once, always adding to any existing line.
            if (_gramajMi)
            {
                //Gramaj kodu
                _isAdd = true;
                txtMiktar.Text = gramaj;
                btnTamam_Click(sender, e);
            }
            else if (_keypadKullanma)
            {
                _isAdd = true;
                txtMiktar.Text = "1";
                btnTamam_Click(sender, e);
            }
            else
            {
            //## Miktarı buldu ekrana yazsın
            lblProduct.Text = _rowFoundProduct["ur_adi"].ToString();
            // Shows how much of this product and barcode is already in the count. If no line
            // exists, the Select index throws and 0 is shown.
            lblCounted.Text = "Sayılmış olan: ";
            try
            {
                lblCounted.Text += _tblSelectedProducts.Select("Urun_No='" + _rowFoundProduct["ur_no"] + "' AND Barkod='" + _rowFoundProduct["bi_barkod"] + "'")[0]["Sayilan"].ToString();
            }
            catch
            {
                lblCounted.Text += "0";
            }
            //## İşlem EKLEME
            _isAdd = true; //Eklenerek girildiğini söylüyor
            // When the keyboard should open on its own, the input panel is enabled and set to
            // numeric before the quantity box gets focus. btnTamam_Click disables it again.
            if (DataAccessLayer.Diger.KlavyeOtomatikAcilsin)
            {
                inpInputPanel.Enabled = true;
                DataAccessLayer.SetKeyboardToNumeric();
            }
            // The panel stays visible until a valid quantity is confirmed. The search text is
            // selected so that the next scan replaces it.
            pnlMiktarGiris.Visible = true;
            txtMiktar.SelectAll();
            txtMiktar.Focus();
            txtAra.SelectAll();

            }
        }        
        //#### Basket Miktar gir Tamam buttonu click
        void btnTamam_Click(object sender, System.EventArgs e)
        {      
            //## Miktar bilgi öğren
            txtMiktar.Text = txtMiktar.Text.Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace("\r", "").Replace("\n", "");
            // The value is parsed here only to validate it; WriteAtBasket parses txtMiktar again.
            // Commas become the current decimal separator first, so 1,5 reads as 1.5 whether the
            // culture uses a comma or a point.
            try
            {
                Decimal qty = Convert.ToDecimal(txtMiktar.Text);
            }
            catch
            {
                // An invalid number leaves the panel open with focus back in the quantity box.
                MessageBox.Show("Lütfen geçerli bir sayısal değer girin.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                txtMiktar.Focus();
                return;
            }
            // The panel is hidden and focus returns to the search box before the line is written.
            // txtMiktar is reset to 0 only after WriteAtBasket, because that method reads it.
            pnlMiktarGiris.Visible = false;
            if (DataAccessLayer.Diger.KlavyeOtomatikAcilsin) inpInputPanel.Enabled = false;
            txtAra.SelectAll();
            txtAra.Focus();
            // The result of WriteAtBasket is not used here; errors are already shown inside it.
            WriteAtBasket();
            txtMiktar.Text = "0";
        }
        /// <summary>
        /// Applies the quantity in txtMiktar to the count for _rowFoundProduct. A line is matched
        /// by product number and barcode; with _isAdd the quantity is added to it, and otherwise
        /// the current grid line's quantity is replaced. A missing line makes Select()[0] throw,
        /// and the catch, with bulundu still false, appends a new line instead. Returns false only
        /// when an existing line could not be changed.
        /// </summary>
        private bool WriteAtBasket()
        {
            int intSelectedProductsRowIndex = -1; //Sayım satırları tablosundaki ürün satırının index numarası
            decimal qty = Convert.ToDecimal(txtMiktar.Text);
            DataRow dtrSelectedProducts;
            string newCode;
            DataRow dtrSelectedProductsNew;
            bool bulundu = false;
            try
            {
                //## Daha önce Sayım Kalemleri'ne eklendi mi?
                dtrSelectedProducts = _tblSelectedProducts.Select("Urun_No='" + _rowFoundProduct["ur_no"] + "' AND Barkod='" + _rowFoundProduct["bi_barkod"] + "'")[0];
                // bulundu is set only after the match, so an exception from here on counts as an
                // update failure rather than a missing line.
                bulundu = true;
                if (_isAdd)
                {
                    // For example, an existing line of 2.000 plus a weight of 1.25 gives 3.25,
                    // which is stored back as the text 3.250.
                    qty += Convert.ToDecimal(dtrSelectedProducts["Sayilan"].ToString());
                    // The format "#,#.000" can add thousands separators, such as 1,234.000. That
                    // is why the SQL writers write the value back as an invariant number.
                    dtrSelectedProducts["Sayilan"] = qty.ToString("#,#.000");
                }
                else
                {
                    // The grid shows the table's default view, sorted by Sira in descending order
                    // and without deleted rows, so the grid row is found through that view.
                    intSelectedProductsRowIndex = _tblSelectedProducts.Rows.IndexOf(_tblSelectedProducts.DefaultView[dtgDataGrid.CurrentCell.RowNumber].Row);
                    _tblSelectedProducts.Rows[intSelectedProductsRowIndex]["Sayilan"] = qty.ToString("#,#.000");
                }
                //## Direk kaydetmesi seçiliyse kaydetsin
                if (_herSatiriKaydet)
                {
                    // This writes the quantity straight to the device database when every line is
                    // saved at once, to the line of this product's barcode and unit.
                    SqlCeCommand _komut = new SqlCeCommand("UPDATE tbstoksayimsp SET sysp_saymiktar=" + qty.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE sysp_stoksayimno='" + _aktifSayimNo + "' AND sysp_urno='" + _rowFoundProduct["ur_no"] + "' AND sysp_birim='" + _rowFoundProduct["bi_birim"] + "' AND sysp_bi_barkod=@barkod");
                    _komut.Parameters.AddWithValue("@barkod", _rowFoundProduct["bi_barkod"].ToString());
                    tools.ExecuteNonQueryCE(_komut);
                }
            }
            catch (Exception hata)
            {
                // A line that was found but could not be changed is reported, not added again.
                if (bulundu)
                {
                    MessageBox.Show("Bir hata meydana geldi.\n\n" + hata.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
                //## Yeni eklenecek ise
                newCode = "0";
                try
                {
                    // Sira is the row count padded to four digits: with 7 rows already in the
                    // table, the new line gets 0007. The padding keeps the text sort right, so
                    // 0010 sorts after 0009, and the newest line shows first under Sira DESC.
                    newCode = tools.RightStr("0000" + _tblSelectedProducts.Rows.Count.ToString(), 4);
                }
                catch
                {
                }
                try
                {
                    dtrSelectedProductsNew = _tblSelectedProducts.NewRow();
                    dtrSelectedProductsNew["Urun_Adi"] = _rowFoundProduct["ur_adi"].ToString();
                    dtrSelectedProductsNew["Sayilan"] = qty.ToString("#,#.000");
                    dtrSelectedProductsNew["Birim"] = _rowFoundProduct["bi_birim"].ToString();
                    dtrSelectedProductsNew["Doviz"] = _rowFoundProduct["ur_doviz"].ToString();
                    dtrSelectedProductsNew["Barkod"] = _rowFoundProduct["bi_barkod"].ToString();
                    dtrSelectedProductsNew["Stok_Kodu"] = _rowFoundProduct["ur_kod"].ToString();
                    dtrSelectedProductsNew["Urun_No"] = _rowFoundProduct["ur_no"].ToString();
                    dtrSelectedProductsNew["Sira"] = newCode;
                    _tblSelectedProducts.Rows.Add(dtrSelectedProductsNew);
                    intSelectedProductsRowIndex = _tblSelectedProducts.Rows.Count - 1;
                    // A table created by Yeni Sayım has no sort yet, so the sort is set here on
                    // each add.
                    _tblSelectedProducts.DefaultView.Sort = "Sira DESC";

                    //## Direk kaydetmesi seçiliyse kaydetsin
                     if (_herSatiriKaydet)
                    {
                        // The line just added is the last row of the table, so its values are read
                        // back from there. The formatted quantity text is converted to an
                        // invariant number for the SQL text.
                        SqlCeCommand _komut = new SqlCeCommand("INSERT INTO tbstoksayimsp (sysp_stoksayimno,sysp_urno,sysp_saymiktar,sysp_mevmiktar,sysp_urfiyat,sysp_birim,sysp_doviz,sysp_bi_barkod) VALUES (" + _aktifSayimNo + "," + _tblSelectedProducts.Rows[_tblSelectedProducts.Rows.Count - 1]["Urun_No"] + "," + Convert.ToDecimal(_tblSelectedProducts.Rows[_tblSelectedProducts.Rows.Count - 1]["Sayilan"]).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",0,0,'" + _tblSelectedProducts.Rows[_tblSelectedProducts.Rows.Count - 1]["Birim"] + "','" + _tblSelectedProducts.Rows[_tblSelectedProducts.Rows.Count - 1]["Doviz"] + "',@barkod)");
                        _komut.Parameters.AddWithValue("@barkod", _tblSelectedProducts.Rows[_tblSelectedProducts.Rows.Count - 1]["Barkod"].ToString());
                        tools.ExecuteNonQueryCE(_komut);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while adding a new line is shown, but the method still returns
                    // true.
                    MessageBox.Show("Bir hata meydana geldi.\n\n" + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            return true;
        }
        //### Satır silme
        void mniSatirSil_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Column 0 of the grid is the product name, shown in the confirmation. With no
                // current row the indexer throws, and the catch asks for a selection.
                if (MessageBox.Show("Satırı silmek istediğinize emin misiniz?\n\n(" + dtgDataGrid[dtgDataGrid.CurrentCell.RowNumber, 0].ToString() + ")", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Delete() may only mark the row as deleted; the grid's default view leaves
                    // such rows out, so the grid row is found through it.
                    DataRow _satir = _tblSelectedProducts.DefaultView[dtgDataGrid.CurrentCell.RowNumber].Row;
                    if (_herSatiriKaydet)
                    {
                        // The database line is deleted first, with its barcode, so both deletes
                        // point at the same line.
                        SqlCeCommand _komut = new SqlCeCommand("DELETE FROM tbstoksayimsp WHERE sysp_stoksayimno='" + _aktifSayimNo + "' AND sysp_urno='" + _satir["Urun_No"] + "' AND sysp_bi_barkod=@barkod");
                        _komut.Parameters.AddWithValue("@barkod", _satir["Barkod"].ToString());
                        tools.ExecuteNonQueryCE(_komut);
                    }
                    // For a line loaded from a stored count, Delete only marks it, so Kaydet skips
                    // it by RowState. A line added in this session is removed from the table.
                    _satir.Delete();
                }
            }
            catch
            {
                MessageBox.Show("Lütfen silinmesini istediğiniz satırı seçin.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }


        }
        //### Miktar değiştir
        void mniMiktarDegistir_Click(object sender, System.EventArgs e)
        {
            //## Miktarı buldu ekrana yazsın
            try
            {
                //## Daha önce bulunduysa zaten
                _rowFoundProduct = _tblImportedProducts.Select("ur_kod='" + dtgDataGrid[dtgDataGrid.CurrentCell.RowNumber, 5] + "'")[0];
            }
            catch
            {
                // Column 5 of the grid is Stok_Kodu, and the first imported product with that
                // stock code becomes _rowFoundProduct. No selection, no imported products or no
                // match all end here.
                MessageBox.Show("Lütfen bir satır seçin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // The name and the current quantity come from grid columns 0 and 1 of the selected
            // line, not from the imported product.
            lblProduct.Text = dtgDataGrid[dtgDataGrid.CurrentCell.RowNumber, 0].ToString();
            lblCounted.Text = "Sayılmış olan: ";
            try
            {
                lblCounted.Text += dtgDataGrid[dtgDataGrid.CurrentCell.RowNumber, 1].ToString();
            }
            catch
            {
                lblCounted.Text += "0";
            }
            //## İşlem DEĞİŞTİR
            _isAdd = false;
            // The panel is set up as in btnAra_Click, but with _isAdd false, so WriteAtBasket
            // replaces the quantity of the current grid line.
            if (DataAccessLayer.Diger.KlavyeOtomatikAcilsin)
            {
                inpInputPanel.Enabled = true;
                DataAccessLayer.SetKeyboardToNumeric();
            }
            pnlMiktarGiris.Visible = true;
            txtMiktar.SelectAll();
            txtMiktar.Focus();
            txtAra.SelectAll();
        }  
        //### Sayım Kaydetme
        void mniKaydet_Click(object sender, System.EventArgs e)
        {
            // The filter covers several spellings of zero: plain 0, empty, and formatted forms.
            // '#,#.000' writes no digit before the separator, so zero becomes .000, and the last
            // term adds that form with the current culture's separator. If no line matches,
            // Select()[0] throws and the empty catch lets the save go on.
            try
            {
                //## Kaydetmeden önce kontrol
                _tblSelectedProducts.Select("Sayilan='0' OR Sayilan='' OR Sayilan=' ' OR Sayilan='0.000' OR Sayilan='.000' OR Sayilan='" + 0m.ToString("#,#.000") + "'")[0]["Urun_Adi"].ToString();
                // Reached only when at least one line has an empty or zero quantity.
                MessageBox.Show("Listenizde miktar girilmemiş olan ürün(ler) var. Lütfen kontrol edin.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            catch
            {
            }
            // All header and line writes share one command and one transaction on
            // DataAccessLayer.Connection(), so a failure rolls back the whole save.
            SqlCeCommand csCommand = new SqlCeCommand("", DataAccessLayer.Connection());
            SqlCeTransaction transaction = csCommand.Connection.BeginTransaction();
            csCommand.Transaction = transaction;
            try
            {
                //## Bunu düzenliyorum
                if (_oldCountNumber != "0")
                {
                    // Editing a stored count replaces it. Its header and lines are deleted first,
                    // in the same transaction, and the count is then inserted under a new number.
                    try
                    {
                        csCommand.CommandText = "DELETE FROM tbstoksayim WHERE stsy_no='" + _oldCountNumber + "'";
                        csCommand.ExecuteNonQuery();
                        csCommand.CommandText = "DELETE FROM tbstoksayimsp WHERE sysp_stoksayimno='" + _oldCountNumber + "'";
                        csCommand.ExecuteNonQuery();
                    }
                    catch
                    {
                        // If the old rows cannot be deleted, the user either cancels, which rolls
                        // back, or saves a second copy of the count.
                        if (MessageBox.Show("Düzenlediğiniz sayımın eski kayıtları silinemiyor. Bu şekilde kaydetmeniz durumunda aynı sayım iki ayrı sayım gibi kaydedilecek. Yine de devam ederek sayımın yeni halini de kaydetmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            MessageBox.Show("Sayım kaydedilmedi!", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            transaction.Rollback();
                            return;
                        }
                    }
                }
                // An empty description falls back to PDA STOK SAYIM.
                string description = "PDA STOK SAYIM";
                if(txtAciklama.Text !="")
                {
                    description = txtAciklama.Text;
                }
                // The description is passed as a parameter; the date, depot, staff and branch are
                // written into the SQL text. stsy_uygula starts as H.
                csCommand.CommandText = "INSERT INTO tbstoksayim (stsy_tarih,stsy_depo,stsy_personel,stsy_aciklama,stsy_uygula,stsy_sube) VALUES ('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DataAccessLayer.Personel.Depo + "','" + DataAccessLayer.Personel.No + "',@aciklama,'H','" + DataAccessLayer.Personel.Sube + "')";
                csCommand.Parameters.AddWithValue("@aciklama", description);
                csCommand.ExecuteNonQuery();
                // Parameters are cleared so that the next command does not carry @aciklama.
                csCommand.Parameters.Clear();
                //## Yeni oluştulan sayım numarasını bul
                csCommand.CommandText = "SELECT MAX(stsy_no) FROM tbstoksayim";
                // The new count number is taken as the highest stsy_no, read inside the same
                // transaction right after the insert.
                _aktifSayimNo = csCommand.ExecuteScalar().ToString();
                //## Sayım satırlarını yaz
                for (int i = 0; i < _tblSelectedProducts.Rows.Count; i++)
                {
                    // Lines deleted from an old count stay in the table, marked deleted.
                    if (_tblSelectedProducts.Rows[i].RowState == DataRowState.Deleted) continue;
                    // Text fields are passed as parameters. The quantity is written as an invariant
                    // number so it forms a valid numeric literal.
                    csCommand.CommandText = "INSERT INTO tbstoksayimsp (sysp_stoksayimno,sysp_urno,sysp_saymiktar,sysp_mevmiktar,sysp_urfiyat,sysp_birim,sysp_doviz,sysp_ur_adi,sysp_bi_barkod,sysp_ur_kod) VALUES (" + _aktifSayimNo + "," + _tblSelectedProducts.Rows[i]["Urun_No"] + "," + Convert.ToDecimal(_tblSelectedProducts.Rows[i]["Sayilan"]).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",0,0,@birim,@doviz,@urunAdi,@barkod,@stokKodu)";
                    csCommand.Parameters.Clear();
                    csCommand.Parameters.AddWithValue("@birim", _tblSelectedProducts.Rows[i]["Birim"].ToString());
                    csCommand.Parameters.AddWithValue("@doviz", _tblSelectedProducts.Rows[i]["Doviz"].ToString());
                    csCommand.Parameters.AddWithValue("@urunAdi", _tblSelectedProducts.Rows[i]["Urun_Adi"].ToString());
                    csCommand.Parameters.AddWithValue("@barkod", _tblSelectedProducts.Rows[i]["Barkod"].ToString());
                    csCommand.Parameters.AddWithValue("@stokKodu", _tblSelectedProducts.Rows[i]["Stok_Kodu"].ToString());
                    csCommand.ExecuteNonQuery();
                }
                csCommand.Parameters.Clear();
                // The commit comes before the optional upload, so an upload error does not undo
                // the local save.
                transaction.Commit();
                // Reset so that a later save in this session does not delete the count just
                // written.
                _oldCountNumber = "0";
                if (DataAccessLayer.Diger.IsWorkingOnLine)
                {
                    try
                    {
                        // An upload failure is only reported; the count stays saved on the device.
                        tools.onLineUpload(7);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Sayım sunucuya gönderilirken bir hata meydan geldi." + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                // The lines are cleared before returning to the list, so mniSayimListesi_Click
                // finds no rows and skips its discard question. After a failed save the lines
                // remain, and the question is asked.
                _tblSelectedProducts.Rows.Clear();
                MessageBox.Show("Sayım başarıyla kaydedildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch (SqlCeException ez)
            {
                // Both catch blocks roll back the whole save and keep the lines in memory.
                transaction.Rollback();
                MessageBox.Show("Sayım kaydedilemedi.\n\n" + ez.Message, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                MessageBox.Show("Sayım kaydedilemedi.\n\n" + ex.Message, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // The connection is closed in every case, including after a rollback.
                csCommand.Connection.Close();
            }
            // The form returns to list mode after both a successful and a failed save.
            mniSayimListesi_Click(sender, e);
            MenuAyar(false);
        }
        //### Listeyi gösteren fonksiyon
        void mniSayimListesi_Click(object sender, System.EventArgs e)
        {

            // Leaving an open count that has lines needs confirmation, and answering No keeps the
            // grid as it is. With an empty line table, the list is rebuilt without asking.
            if (_tblSelectedProducts.Rows.Count > 0 && MessageBox.Show("Eski sayım açarsanız yapmakta olduğunuz sayımın kaydedilmemiş olan bölümü silinecektir. Yine de eski sayım açmak istiyor musunuz?", "Onay!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                //Do nothing
            }
            else
            {
                txtAciklama.Text = "";
                _oldCountNumber = "0";
                //## Eski sayımları DataGrid'e yazdırma
                _tblOldCount = new DataTable();
                // The list table is rebuilt each time and bound to the grid before it is filled.
                _tblOldCount.Columns.Add("Sayim_No");
                _tblOldCount.Columns.Add("Tarih");
                _tblOldCount.Columns.Add("Aciklama");
                _tblOldCount.Columns.Add("Depo");
                _tblOldCount.Columns.Add("Personel");
                dtgDataGrid.DataSource = _tblOldCount;
                // Stored counts come newest first by date. Depot and staff names are looked up
                // with a separate query for each count.
                DataRowCollection dtrModel = tools.ExecuteCE(new SqlCeCommand("SELECT * FROM tbstoksayim ORDER BY stsy_tarih DESC"));
                foreach (DataRow drSync in dtrModel)
                {
                    DataRow newRow = _tblOldCount.NewRow();
                    newRow["Sayim_No"] = drSync["stsy_no"].ToString();
                    newRow["Tarih"] = drSync["stsy_tarih"].ToString();
                    newRow["Aciklama"] = drSync["stsy_aciklama"].ToString();
                    newRow["Depo"] = tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no='" + drSync["stsy_depo"].ToString() + "'");
                    newRow["Personel"] = tools.ExecuteScalarCE("SELECT ps_adi FROM tbpersonel WHERE ps_no='" + drSync["stsy_personel"].ToString() + "'");
                    _tblOldCount.Rows.Add(newRow);
                }
                // When at least one stored count exists, _aktifSayimNo points at the newest one.
                if (dtrModel.Count > 0)
                {
                    _aktifSayimNo = dtrModel[0]["stsy_no"].ToString();
                }
                // In list mode the search, save and line commands are off, and Yeni Sayım,
                // Düzenle, Ürünleri Al and Çıkış are on.
                MenuAyar(false);
            }
        }
        //### Listede çift tıklayınca düzenlemeye gider
        void dtgDataGrid_DoubleClick(object sender, System.EventArgs e)
        {
            // A double click goes through mniDuzenle_Click. In list mode it opens the selected
            // stored count; during a count it opens the quantity panel for the selected line.
            mniDuzenle_Click(sender, e);
        }
        //### Form açıldığında boyutlandır
        void frmSayimOnline_Activated(object sender, System.EventArgs e)
        {
            //## Boyutlar yanlış geldiğinden ayarlanıyor.
            try
            {
                // The grid height is the screen's working area minus the grid's current top and a
                // 40-pixel margin, computed before the grid is moved.
                int iSize = Screen.PrimaryScreen.WorkingArea.Height - dtgDataGrid.Top - 40;
                if (DataAccessLayer.Diger.UsingCE)
                {
                    // Under Windows CE the search box is placed 28 pixels from the top.
                    txtAra.Top = 28;
                }
                dtgDataGrid.Top = txtAra.Top + txtAra.Height + 3;
                dtgDataGrid.Height = iSize;
                Application.DoEvents();
                // The description box and its label follow the grid's bottom edge, and the Ara
                // button takes the search box's top and height. Any layout error is ignored.
                txtAciklama.Top = iSize + dtgDataGrid.Top + 3;
                lblAciklama.Top = txtAciklama.Top + 2;
                btnAra.Top = txtAra.Top;
                btnAra.Height = txtAra.Height;
                Application.DoEvents();
            }
            catch
            {
            }
        }
        //### Seçilmiş Sayımı Düzenle
        void mniDuzenle_Click(object sender, System.EventArgs e)
        {
            // txtAra is enabled only while a count is open, through MenuAyar(true). In that state
            // this command, for example from a grid double click, changes the selected line's
            // quantity instead.
            if (txtAra.Enabled) //Sayım deftereri çıkmış durumda
            {
                mniMiktarDegistir_Click(sender, e);
                return;
            }
            else if (_tblOldCount.Rows.Count > 0)
            {
                txtAra.Focus();
                // Column 0 of the list grid is Sayim_No.
                _oldCountNumber = dtgDataGrid[dtgDataGrid.CurrentCell.RowNumber, 0].ToString();
                // Lines saved one by one go to the count being edited.
                _aktifSayimNo = _oldCountNumber;
                txtAciklama.Text = tools.ExecuteScalarCE("SELECT stsy_aciklama FROM tbstoksayim WHERE stsy_no=" + dtgDataGrid[dtgDataGrid.CurrentCell.RowNumber, 0]);
            }
            else
            {
                // With no stored counts there is nothing to open, and the form stays in list mode.
                _oldCountNumber = "0";
                MenuAyar(false);
                return;
            }
            // mniDuzenle is enabled only in list mode, so the lines are loaded only when this
            // method was reached from the list.
            if (mniDuzenle.Enabled)
            {
                try
                {
                    _tblSelectedProducts.Rows.Clear();
                    // The SELECT aliases give the same column names and order as the table built
                    // in mniYeniSayim_Click, so grid columns 0, 1 and 5 keep their meaning. Sira
                    // starts as 1 for every line.
                    _tblSelectedProducts = tools.ExecuteTableCE(new SqlCeCommand("SELECT sysp_ur_adi AS Urun_Adi,sysp_saymiktar AS Sayilan,sysp_birim AS Birim,sysp_doviz AS Doviz,sysp_bi_barkod AS Barkod,sysp_ur_kod AS Stok_Kodu,sysp_urno AS Urun_No,'1' AS Sira FROM tbstoksayimsp WHERE sysp_stoksayimno='" + _oldCountNumber + "'"));
                    dtgDataGrid.DataSource = _tblSelectedProducts;
                    //## Satırları sırala..
                    for (int i = _tblSelectedProducts.Rows.Count - 1; i >= 0; i--)
                    {
                        // Each loaded line gets its index padded to four digits, so the first
                        // stored line gets 0000 and the third 0002. Sorting by Sira DESC then
                        // shows the last line on top, and new lines numbered from the row count
                        // sort above them.
                        _tblSelectedProducts.Rows[i]["Sira"] = i.ToString("0000");
                    }
                    _tblSelectedProducts.DefaultView.Sort = "Sira DESC";
                    dtgDataGrid.Refresh();
                    MenuAyar(true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Eski sayım alınamıyor.\n\n" + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Opens an empty count: a fresh line table is bound to the grid and the menus switch to
        /// count mode.
        /// </summary>
        void mniYeniSayim_Click(object sender, System.EventArgs e)
        {
            // "0" means nothing stored is replaced, unless the save-every-line branch below sets a
            // header number.
            _oldCountNumber = "0";
            //## Direk kaydetmesi seçiliyse kaydetsin
            if (_herSatiriKaydet)
            {
                // In save-every-line mode, a header row is created at once, so per-line inserts
                // have a count number to refer to. Kaydet then replaces this count, not adds one.
                tools.ExecuteNonQueryCE("INSERT INTO tbstoksayim (stsy_tarih,stsy_depo,stsy_personel,stsy_aciklama,stsy_uygula,stsy_sube) VALUES ('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DataAccessLayer.Personel.Depo + "','" + DataAccessLayer.Personel.No+"','PDA STOK SAYIM','H','"+DataAccessLayer.Personel.Sube+"')");
                _aktifSayimNo = tools.ExecuteScalarCE("SELECT MAX(stsy_no) FROM tbstoksayim");
                _oldCountNumber = _aktifSayimNo;
            }
            txtAciklama.Text = "";
            txtAra.Focus();

            // Other methods read this column order by index: 0 is the name, 1 the quantity and 5
            // the stock code.
            _tblSelectedProducts = new DataTable();
            _tblSelectedProducts.Columns.Add("Urun_Adi");
            _tblSelectedProducts.Columns.Add("Sayilan");
            _tblSelectedProducts.Columns.Add("Birim");
            _tblSelectedProducts.Columns.Add("Doviz");
            _tblSelectedProducts.Columns.Add("Barkod");
            _tblSelectedProducts.Columns.Add("Stok_Kodu");
            _tblSelectedProducts.Columns.Add("Urun_No");
            _tblSelectedProducts.Columns.Add("Sira");

            dtgDataGrid.DataSource = _tblSelectedProducts;
            dtgDataGrid.Refresh();
            MenuAyar(true);
        }

        //## Normal Durum = TRUE, Sayımda Yeni Sayım Açık Durum = FALSE
        private void MenuAyar(bool YeniSayimAcik)
        {
            // True turns on the count commands, the search box and Sayım Listesine Dön, and turns
            // off Yeni Sayım, Düzenle, Ürünleri Al and Çıkış; false does the reverse. Either way
            // the search text is cleared.
            mniYeniSayim.Enabled = !YeniSayimAcik;
            mniDuzenle.Enabled = !YeniSayimAcik;
            mniCikis.Enabled = !YeniSayimAcik;

            mniSayimListesi.Enabled = YeniSayimAcik;
            mniUrunleriAl.Enabled = !YeniSayimAcik;
            
            mniKaydet.Enabled = YeniSayimAcik;
            mniMiktarDegistir.Enabled = YeniSayimAcik;
            mniSatirSil.Enabled = YeniSayimAcik;
            txtAra.Text = "";
            txtAra.Enabled = YeniSayimAcik;
            btnAra.Enabled = YeniSayimAcik;
        }

        /// <summary>
        /// Closing asks for confirmation, because the imported products must be fetched again on
        /// the next visit. After the form closes, a garbage collection is forced.
        /// </summary>
        private void mniCikis_Click(object sender, EventArgs e)
        {
            //## Üstteki formda seçili ise kapatığında soru sor
            if (MessageBox.Show("Sayımdan çıkmak istediğinize emin misiniz?\n\nYeniden girmek istediğinizde, alınmış olan ürün bilgilerini tekrar almanız gerekecektir.", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.Close();
                GC.Collect();
            }
        }
	}
}
