/*
 * Builds the basket that the document screens work on. A product group tree whose products load on
 * first expand, a search box and a quantity field all feed SepeteEkle, which prices the product
 * and adds a row to the shared static basket. Every change to the basket is followed by SepetiYaz,
 * which rebuilds the display lines so that list positions match basket rows. When editing, the
 * basket starts as a copy of the saved document's lines. Devam refuses an empty basket and then
 * hands over, by default to frmHareketKaydet; subclasses change the price column, the purchase
 * flag and the Devam step.
 */
namespace ZaldeVel
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Document basket: products are picked from the group tree or by barcode / code / name and put
    /// into the static sepet with the columns of frmBelgeler.dtSipSat. Devam goes on to frmHareketKaydet.
    /// </summary>
    public class frmHareketBaslangic : Form
    {
        /// <summary>
        /// Latest instance; cleared when it is disposed.
        /// </summary>
        public static frmHareketBaslangic frmHarektBaslangic;
        /// <summary>
        /// Shared by every document screen: frmHareketKaydet reads it for totals and saving, and
        /// frmDepoHareket saves from it. Its columns have no type, so they hold text and every
        /// reader converts with Convert.ToDecimal.
        /// </summary>
        public static DataTable sepet = YeniSepet();
        /// <summary>
        /// Text form of each basket line, rebuilt together with the list box.
        /// </summary>
        public static DataTable SepetYaz = YeniSepetYaz();

        private IContainer components = null;
        public ListBox listBox1;
        private TreeView twUrun;
        private TextBox txtAra;
        private Button btnAra;
        private Label lblMiktar;
        private TextBox txtMiktar;
        private Button btnEkle;
        private Label lblCari;
        private MainMenu mainMenu1;
        private MenuItem mniDevam;
        private MenuItem mniSatirSil;
        private MenuItem mniGeri;

        public frmHareketBaslangic()
        {
            InitializeComponent();
            frmHarektBaslangic = this;
            // A closed form is not shown again: the next caller makes a new one.
            this.Disposed += delegate { frmHarektBaslangic = null; };
        }

        private static DataTable YeniSepet()
        {
            DataTable _sepet = new DataTable();
            foreach (string _kolon in new string[] { "UrunKodu", "UrunAdi", "UrunMiktari", "UrunBirim", "UrunKdv", "BirimFiyati", "UrunTutari", "iskonto", "UrunNo", "iskonto2", "iskonto3", "iskonto4", "UrunSira", "Maliyet", "ParaBirimi" })
            {
                // Columns.Add with only a name makes a string column, so decimals set later are
                // stored as their text.
                _sepet.Columns.Add(_kolon);
            }
            return _sepet;
        }

        private static DataTable YeniSepetYaz()
        {
            DataTable _sepetYaz = new DataTable();
            _sepetYaz.Columns.Add("Satir");
            return _sepetYaz;
        }

        private void frmHareketBaslangic_Load(object sender, EventArgs e)
        {
            lblCari.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_kod"] + " - " + DataAccessLayer.Cari.GerekliBilgiler["cr_adi"];
            foreach (DataRow _grup in tools.KategorileriAl().Rows)
            {
                // The group id goes in Tag for the later product query. An empty child with no Tag
                // stands in so the node shows an expand mark before its products are loaded.
                TreeNode _node = twUrun.Nodes.Add(_grup["GrupAdi"].ToString());
                _node.Tag = _grup["GrupID"];
                _node.Nodes.Add("");
            }
            // On edit the basket is the saved document's lines, which frmBelgeler left in dtSipSat.
            if (DataAccessLayer.Belge.Guncelle)
            {
                // Cleared first so the old document's lines are not appended after earlier ones.
                sepet.Clear();
                foreach (DataRow _row in frmBelgeler.dtSipSat.Rows)
                {
                    sepet.ImportRow(_row);
                }
                SepetiYaz();
            }
        }

        private void twUrun_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only a top-level group that still holds its single untagged placeholder is filled.
            // Once filled, its product nodes carry ur_no in Tag, so later expansions return here.
            // A group left with no products has no children and is also skipped.
            if (e.Node.Parent != null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null) return;
            e.Node.Nodes.Clear();
            foreach (DataRow _urun in tools.KategoridekiUrunleriAl(Convert.ToInt32(e.Node.Tag), false).Rows)
            {
                e.Node.Nodes.Add(_urun["ur_adi"].ToString()).Tag = _urun["ur_no"];
            }
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            // A match is an exact barcode or product code, or a product name starting with the
            // upper-cased text; e.g. elm finds names starting with ELM. Only one product is taken,
            // the first by name.
            SqlCeCommand _cmd = UrunSorgusu("bi_barkod=@ara OR ur_kod=@ara OR ur_adi LIKE @ad");
            _cmd.Parameters.AddWithValue("@ara", txtAra.Text);
            _cmd.Parameters.AddWithValue("@ad", txtAra.Text.ToUpper() + "%");
            SepeteEkle(_cmd);
            txtAra.Text = "";
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            // Product nodes are the children of group nodes, so a selected group or no selection
            // is refused.
            if (twUrun.SelectedNode == null || twUrun.SelectedNode.Parent == null)
            {
                MessageBox.Show("Lütfen bir ürün seçin.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            SqlCeCommand _cmd = UrunSorgusu("ur_no=@ur_no");
            _cmd.Parameters.AddWithValue("@ur_no", twUrun.SelectedNode.Tag);
            SepeteEkle(_cmd);
        }

        private SqlCeCommand UrunSorgusu(string _sart)
        {
            // The caller's condition is wrapped in parentheses so its ORs stay inside the AND that
            // joins products with their units; TOP(1) makes the query yield a single row even for
            // a product with several unit rows.
            return new SqlCeCommand("SELECT TOP(1) ur_no, ur_kod, ur_adi, ur_kdv, ur_satiskdv, ur_doviz, bi_birim, bi_maaliyet, bi_alisfiyat, bi_kullfiyat, bi_satisfiyat1, bi_satisfiyat2, bi_satisfiyat3, bi_satisfiyat4, bi_satisfiyat5, bi_satisfiyat6, bi_satisfiyat7, bi_satisfiyat8, bi_satisfiyat9, bi_satisfiyat10 FROM tburun, tburunbirim WHERE bi_urno=ur_no AND (" + _sart + ") ORDER BY ur_adi");
        }

        /// <summary>
        /// Puts the found product into the basket: the sales price column bi_kullfiyat names (a last
        /// digit of 0 meaning 10) or the purchase price for a purchase invoice, the VAT rate from tbkdv,
        /// the customer's discount.
        /// </summary>
        private void SepeteEkle(SqlCeCommand _cmd)
        {
            decimal _miktar;
            try
            {
                // Convert.ToDecimal parses with the current culture; empty or non-numeric text
                // lands in the catch and nothing is added.
                _miktar = Convert.ToDecimal(txtMiktar.Text);
            }
            catch
            {
                MessageBox.Show("Lütfen geçerli bir miktar girin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            DataRowCollection _urunler = tools.ExecuteCE(_cmd);
            if (_urunler.Count == 0)
            {
                MessageBox.Show("Ürün bulunamadı.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            DataRow _urun = _urunler[0];
            // The virtual FiyatKolonu picks the price column, so the depot form can name its own.
            decimal _fiyat = Convert.ToDecimal(_urun[FiyatKolonu(_urun)]);
            // Purchases use the product's purchase VAT code and sales its sales VAT code; a code
            // missing from tbkdv gives a rate of 0 below.
            DataRowCollection _kdv = tools.ExecuteCE("SELECT kd_oran FROM tbkdv WHERE kd_no='" + (Alis ? _urun["ur_kdv"] : _urun["ur_satiskdv"]) + "'");
            // Prefixing 0 turns an empty customer discount into 0 and leaves 5 as 05, which is
            // still 5.
            decimal _iskonto = Convert.ToDecimal("0" + DataAccessLayer.Cari.GerekliBilgiler["cr_iskonto"]);

            DataRow _satir = sepet.NewRow();
            _satir["UrunKodu"] = _urun["ur_kod"];
            _satir["UrunAdi"] = _urun["ur_adi"];
            _satir["UrunMiktari"] = _miktar;
            _satir["UrunBirim"] = _urun["bi_birim"];
            _satir["UrunKdv"] = _kdv.Count > 0 ? _kdv[0]["kd_oran"].ToString() : "0";
            _satir["BirimFiyati"] = _fiyat;
            // The discount applies to the line total, which is rounded to cents: 3 × 10.00 at 5
            // percent gives 3 × 10 × 95 / 100 = 28.50.
            _satir["UrunTutari"] = Math.Round(_miktar * _fiyat * (100 - _iskonto) / 100, 2);
            // Stored as a whole number, since Convert.ToInt16 rounds a fractional discount.
            _satir["iskonto"] = Convert.ToInt16(_iskonto);
            _satir["UrunNo"] = _urun["ur_no"];
            _satir["iskonto2"] = 0;
            _satir["iskonto3"] = 0;
            _satir["iskonto4"] = 0;
            // The line number is the basket size at the moment the line is added; removing lines
            // does not renumber the others.
            _satir["UrunSira"] = sepet.Rows.Count + 1;
            _satir["Maliyet"] = Convert.ToDecimal(_urun["bi_maaliyet"]);
            _satir["ParaBirimi"] = _urun["ur_doviz"];
            sepet.Rows.Add(_satir);
            SepetiYaz();
            // The quantity goes back to 1 for the next product.
            txtMiktar.Text = "1";
        }

        /// <summary>A purchase invoice takes purchase prices and purchase VAT.</summary>
        protected virtual bool Alis
        {
            get { return DataAccessLayer.Belge.BelgeTipNo == 3; }
        }

        protected virtual string FiyatKolonu(DataRow _urun)
        {
            // Only the last character of bi_kullfiyat counts: 3 picks bi_satisfiyat3, and 10,
            // which ends in 0, picks bi_satisfiyat10.
            string _fiyatNo = tools.RightStr(_urun["bi_kullfiyat"].ToString(), 1);
            return Alis ? "bi_alisfiyat" : "bi_satisfiyat" + (_fiyatNo == "0" ? "10" : _fiyatNo);
        }

        protected void SepetiYaz()
        {
            // The text table and the list are both rebuilt from scratch in basket order, so list
            // index i is basket row i, which mniSatirSil_Click relies on.
            SepetYaz.Clear();
            listBox1.Items.Clear();
            foreach (DataRow _satir in sepet.Rows)
            {
                // Example: 2 KG at 5.00 with 10 percent off reads as the name, then 2 KG x 5.00 =
                // 9.00; the amount shown is the discounted total.
                string _yazi = _satir["UrunAdi"] + " " + Convert.ToDecimal(_satir["UrunMiktari"]).ToString("0.##") + " " + _satir["UrunBirim"] + " x " + Convert.ToDecimal(_satir["BirimFiyati"]).ToString("0.00") + " = " + Convert.ToDecimal(_satir["UrunTutari"]).ToString("0.00");
                SepetYaz.Rows.Add(_yazi);
                listBox1.Items.Add(_yazi);
            }
        }

        private void mniSatirSil_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0) return;
            // Removes the basket row at the selected list position.
            sepet.Rows.RemoveAt(listBox1.SelectedIndex);
            SepetiYaz();
        }

        private void mniDevam_Click(object sender, EventArgs e)
        {
            // Checked before the virtual Devam runs, so every screen's next step, including a
            // depot save, needs at least one line.
            if (sepet.Rows.Count == 0)
            {
                MessageBox.Show("Sepette ürün bulunmamaktadır.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            Devam();
        }

        /// <summary>The basket goes on to the totals and save screen.</summary>
        protected virtual void Devam()
        {
            try
            {
                // An existing save screen is reused. When the static reference is null after that
                // screen was disposed, the exception lands in the catch, which creates a new one.
                frmHareketKaydet.frmSiparisKaydt.TopMost = true;
                frmHareketKaydet.frmSiparisKaydt.Show();
            }
            catch
            {
                frmHareketKaydet _kaydet = new frmHareketKaydet();
                _kaydet.TopMost = true;
                _kaydet.Show();
            }
            // The basket form closes, but the basket itself lives on in the static sepet for the
            // save screen to read.
            this.Close();
        }

        private void mniGeri_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the basket screen for a 240 × 294 client area and wires its events, Load
        /// included.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCari = new Label();
            this.txtAra = new TextBox();
            this.btnAra = new Button();
            this.twUrun = new TreeView();
            this.lblMiktar = new Label();
            this.txtMiktar = new TextBox();
            this.btnEkle = new Button();
            this.listBox1 = new ListBox();
            this.mainMenu1 = new MainMenu();
            this.mniDevam = new MenuItem();
            this.mniSatirSil = new MenuItem();
            this.mniGeri = new MenuItem();
            base.SuspendLayout();
            this.lblCari.Location = new Point(2, 2);
            this.lblCari.Name = "lblCari";
            this.lblCari.Size = new Size(236, 18);
            this.txtAra.BackColor = Color.FromArgb(255, 255, 192);
            this.txtAra.Location = new Point(2, 22);
            this.txtAra.Name = "txtAra";
            this.txtAra.Size = new Size(200, 23);
            this.txtAra.TabIndex = 0;
            this.btnAra.Location = new Point(205, 22);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new Size(33, 22);
            this.btnAra.Text = "Ara";
            this.btnAra.Click += new EventHandler(this.btnAra_Click);
            this.twUrun.Location = new Point(2, 48);
            this.twUrun.Name = "twUrun";
            this.twUrun.Size = new Size(236, 110);
            this.twUrun.BeforeExpand += new TreeViewCancelEventHandler(this.twUrun_BeforeExpand);
            this.lblMiktar.Location = new Point(2, 164);
            this.lblMiktar.Name = "lblMiktar";
            this.lblMiktar.Size = new Size(50, 18);
            this.lblMiktar.Text = "Miktar";
            this.txtMiktar.Location = new Point(55, 162);
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new Size(80, 23);
            this.txtMiktar.Text = "1";
            this.btnEkle.Location = new Point(140, 162);
            this.btnEkle.Name = "btnEkle";
            this.btnEkle.Size = new Size(98, 22);
            this.btnEkle.Text = "Ekle";
            this.btnEkle.Click += new EventHandler(this.btnEkle_Click);
            this.listBox1.Location = new Point(2, 190);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(236, 100);
            this.mainMenu1.MenuItems.Add(this.mniDevam);
            this.mainMenu1.MenuItems.Add(this.mniSatirSil);
            this.mainMenu1.MenuItems.Add(this.mniGeri);
            this.mniDevam.Text = "Devam";
            this.mniDevam.Click += new EventHandler(this.mniDevam_Click);
            this.mniSatirSil.Text = "Satır Sil";
            this.mniSatirSil.Click += new EventHandler(this.mniSatirSil_Click);
            this.mniGeri.Text = "Geri";
            this.mniGeri.Click += new EventHandler(this.mniGeri_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 294);
            base.Controls.Add(this.listBox1);
            base.Controls.Add(this.btnEkle);
            base.Controls.Add(this.txtMiktar);
            base.Controls.Add(this.lblMiktar);
            base.Controls.Add(this.twUrun);
            base.Controls.Add(this.btnAra);
            base.Controls.Add(this.txtAra);
            base.Controls.Add(this.lblCari);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Menu = this.mainMenu1;
            base.MinimizeBox = false;
            base.Name = "frmHareketBaslangic";
            this.Text = "Sepet";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.frmHareketBaslangic_Load);
            base.ResumeLayout(false);
        }
    }
}
