/*
 * A Windows CE form that finds a product and shows its name, VAT-inclusive price, stock with unit,
 * net price with VAT rate and shelf in five labels. Products are reached through a category tree
 * whose children are loaded on first expansion, or through a search box that tries barcode, then
 * product code, then a partial name match. Every display path stores the shown product's number in
 * DataAccessLayer.Urun.No, and the "Listeye Ekle" menu item reads that value to queue the product
 * in tbtopluduzenleme. On load the tree is filled, the first product from an unfiltered join is
 * shown, and the layout is fitted to the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using System.Data;
using Microsoft.Win32;

namespace ZaldeVel
{
	/// <summary>
	/// Product lookup form; its handlers share one data adapter field and the current-product
	/// number held in DataAccessLayer.Urun.No.
	/// </summary>
	public class frmEtiket : System.Windows.Forms.Form
	{
		    /// <summary>
		    /// Public static references; nothing in this class assigns or reads them.
		    /// </summary>
		    public static frmDepoHareket frmDepoHareket;
		    public static frmEtiket frmEtikt; 
        /// <summary>
        /// The category node being expanded, kept from the start of BeforeExpand until its children
        /// are built.
        /// </summary>
        private TreeNode nodeSelected;
        private TreeNode nodeChild;
        
        /// <summary>
        /// Adapter reassigned by every query method; each method creates its own instance and
        /// disposes it before returning, so no query state carries over between handlers.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeDataAdapter da;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TreeView twUrun;
        private System.Windows.Forms.Button btnAra;
        private System.Windows.Forms.TextBox txtAra;
        private System.Windows.Forms.Label lblUrun;
        private System.Windows.Forms.Label lblFiyat;
        private System.Windows.Forms.Label lblStok;
        private System.Windows.Forms.Label lblKdv;
        private System.Windows.Forms.MenuItem mniListeyeEkle;
        private System.Windows.Forms.Label lblRaf;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.MenuItem mniCikis;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmEtiket()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


        /// <summary>
        /// Lazily loads a category's products the first time its node is expanded, replacing the
        /// "*" placeholder added by listdoldur.
        /// </summary>
        private void twUrun_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            nodeSelected = e.Node;
            string sorgu;
            // Only the placeholder child triggers loading; after the first expansion the first
            // child is a product, so later expansions reuse the nodes already built.
            if (nodeSelected.Nodes[0].Text == "*")
            {
                nodeSelected.Nodes.Clear();

                // The node Tag holds the category's GrupID as a string, set in listdoldur, and is
                // converted to Int16 for the query.
                foreach (DataRow dr in tools.KategoridekiUrunleriAl(Convert.ToInt16(nodeSelected.Tag), false).Rows)
                {
                    
                    string stokmiktari = " ";
                    string urunadi = "";
                    string urunkodu = "";
                    string fiyat = "";
                    string kdvorani = "0";

                   // Per-user registry settings choose which parts appear in each product's node
                   // text; by default the name and stock are shown and the code and price are
                   // hidden. CreateSubKey opens the key, creating it if it is absent.
                   if (Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-UrunAdi", true)))
                    {
                        urunadi = dr["ur_adi"].ToString();
                    }

                   if (Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-UrunKodu", false)))
                    {
                        urunkodu = dr["ur_kod"].ToString();
                    }





                    if (Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-IlgiliFiyat", false)))
                    {

                        // The sale-price column is chosen per product: the stored bi_kullfiyat
                        // value is lowercased with "ı" replaced by "i" and appended to "bi_satis"
                        // to form the column name.
                        sorgu = "SELECT bi_satis" + tools.ExecuteScalarCE("SELECT bi_kullfiyat FROM tburunbirim WHERE bi_urno=" + dr["ur_no"]).ToString().ToLower().Replace("ı", "i") +
                                " FROM tburunbirim WHERE bi_urno=" + dr["ur_no"];

                        decimal fiyat_sayi = Convert.ToDecimal(tools.ExecuteScalarCE(sorgu));
                        decimal fiyat_sayi_alis = Convert.ToDecimal(tools.ExecuteScalarCE("SELECT bi_alisfiyat FROM tburunbirim WHERE bi_urno=" + dr["ur_no"]));


                        fiyat = fiyat_sayi.ToString();
                        // kdvorani receives the product's VAT rate as text; it stays "0" when the
                        // price option is off.
                        kdvorani = tools.ExecuteScalarCE("SELECT kd_oran FROM tbkdv WHERE kd_no=" + Convert.ToInt16(dr["ur_satiskdv"]));
                        
                        if (Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-KDVDahilFiyat", false)))
                        {
                            // Adds VAT to the price; for example a price of 100 with a rate of 18
                            // gives 100 × 118 / 100 = 118. The rate is parsed with
                            // Convert.ToInt16, so it must be a whole number.
                            fiyat = (Convert.ToDecimal(fiyat) * (decimal)(100 + Convert.ToInt16(kdvorani)) / 100).ToString();
                        }
                        
                        // Keeps exactly four digits after the decimal mark. For example "12,5"
                        // becomes "12,50000", is cut to length 2 + 5 = 7, giving "12,5000", and
                        // the currency is appended.
                        fiyat = (fiyat + "0000").Substring(0, fiyat.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) + 5) + " " + dr["ur_doviz"].ToString();
                    }



                    // The stock text is taken as a string in the current culture, so the decimal
                    // separator is looked up from NumberFormatInfo instead of assuming a comma or
                    // a dot.
                    if (Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("US-StokMiktari", true)))
                    {
                        int basamakdegerisira;
                        basamakdegerisira = (dr["stok_miktar"].ToString().IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                        // Stock with a fractional part of "0000" is shown as a whole number:
                        // "12,0000" becomes "12". Any other value is shown as a decimal.
                        if (dr["stok_miktar"].ToString().Substring(basamakdegerisira+1, dr["stok_miktar"].ToString().Length - (basamakdegerisira + 1)) == "0000")
                        {
                            // Convert.ToInt64 drops the all-zero fraction.
                            stokmiktari = Convert.ToInt64(dr["stok_miktar"]).ToString();
                        }
                        else
                        {
                            stokmiktari = Convert.ToDecimal(dr["stok_miktar"]).ToString();
                        }
                    }


                    // Node text has the form "name  |code|  [stock]  price". twUrun_AfterSelect
                    // depends on this layout and takes everything before the first "|" as the
                    // product name.
                    nodeChild = nodeSelected.Nodes.Add(urunadi + "  |" + urunkodu + "|  [" + stokmiktari + "]  " + fiyat);

                    // Holds the product number; twUrun_AfterSelect finds the product by the name
                    // in the text, not by this Tag.
                    nodeChild.Tag = dr["ur_no"].ToString();
                    nodeChild.ImageIndex = 1;
                    nodeChild.SelectedImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// Adds one root node per category, with image 0 and the GrupID in Tag. The "*" child makes
        /// each node expandable and marks it for loading in twUrun_BeforeExpand.
        /// </summary>
        private void listdoldur()
        {
            TreeNode rootnode;

            foreach (DataRow dr in tools.KategorileriAl().Rows)
            {
                rootnode = twUrun.Nodes.Add(dr["GrupAdi"].ToString());
                rootnode.ImageIndex = 0;
                rootnode.Tag = dr["GrupID"].ToString();
                rootnode.Nodes.Add("*");
            }
        }

        /// <summary>
        /// Search cascade: exact barcode first; if that finds nothing, an exact product code among
        /// active products of the user's branch; if that also finds nothing, a name containing the
        /// text. Each later query runs only when the one before it returned no rows.
        /// </summary>
        private void UrunAra()
        {
            int urun_no;
            DataTable dt = new DataTable();
            string sorgu = "SELECT bi_no FROM tburunbirim WHERE bi_barkod=@ara";
            da = new SqlCeDataAdapter(sorgu, DataAccessLayer.Connection());
            da.SelectCommand.Parameters.AddWithValue("@ara", txtAra.Text);
            da.Fill(dt);
            if (dt.Rows.Count == 0)
            {
                da.Dispose();
                dt.Dispose();
                sorgu = "SELECT bi_no FROM tburunbirim,tburun WHERE bi_urno=ur_no AND bi_sube=" + DataAccessLayer.Personel.Sube + " AND ur_durum='A' AND ur_kod = @ara ORDER BY bi_barkod ASC";
                da = new SqlCeDataAdapter(sorgu, DataAccessLayer.Connection());
                da.SelectCommand.Parameters.AddWithValue("@ara", txtAra.Text);
                da.Fill(dt);
            }

            if (dt.Rows.Count == 0)
            {
                da.Dispose();
                dt.Dispose();
                sorgu = "SELECT bi_no FROM tburunbirim,tburun WHERE bi_urno=ur_no AND bi_sube=" + DataAccessLayer.Personel.Sube + " AND ur_durum='A' AND ur_adi LIKE @ara ORDER BY bi_barkod ASC";
                da = new SqlCeDataAdapter(sorgu, DataAccessLayer.Connection());
                // Wrapping the text in % makes LIKE match the search text anywhere in the name.
                da.SelectCommand.Parameters.AddWithValue("@ara", "%" + txtAra.Text + "%");
                da.Fill(dt);
            }

            if (dt.Rows.Count > 0)
            {
                // ExecuteScalar reruns the last adapter's select command and takes bi_no from its
                // first row. For the code and name searches that is the row with the lowest
                // barcode, because of their ORDER BY.
                urun_no = Convert.ToInt32(da.SelectCommand.ExecuteScalar());
                // The price column name is "bi_satisfiyat" followed by the result of
                // tools.RightStr on bi_kullfiyat with a length of 1; when that character is "0",
                // column bi_satisfiyat10 is used instead.
                string satisfiyatisatiri = "bi_satisfiyat" + tools.RightStr(tools.ExecuteScalarCE("SELECT bi_kullfiyat FROM tburun,tburunbirim,tbstokmiktar,tbkdvdepartman WHERE ur_no=bi_urno AND ur_satiskdv=kd_no AND stok_urunno=ur_no AND bi_no=" + urun_no),1);
                if (tools.RightStr(satisfiyatisatiri, 1) == "0")
                {
                    satisfiyatisatiri = "bi_satisfiyat10";
                }
                da = new SqlCeDataAdapter("SELECT ur_adi," + satisfiyatisatiri +" as fiyat,stok_miktar,kd_kdv,bi_birim,ur_doviz,ur_no FROM tburun,tburunbirim,tbstokmiktar,tbkdvdepartman WHERE ur_no=bi_urno AND ur_satiskdv=kd_no AND stok_urunno=ur_no AND bi_no=" + urun_no, DataAccessLayer.Connection());
                dt = new DataTable();
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    lblUrun.Text = dr["ur_adi"].ToString();
                    // Shows the VAT-inclusive price; for example a price of 10 at kd_kdv 18 gives
                    // 10 × 1.18 = 11.80, formatted N2 with the currency appended.
                    lblFiyat.Text = Convert.ToDecimal(Convert.ToDecimal(dr["fiyat"]) * ((100 + Convert.ToDecimal(dr["kd_kdv"])) / 100)).ToString("N2") + " " + dr["ur_doviz"].ToString();
                    lblStok.Text = Convert.ToInt16(dr["stok_miktar"]).ToString() + " " + dr["bi_birim"].ToString();
                    // Shows the net price with two decimals followed by the VAT rate, such as
                    // "10.00 TL+ %18".
                    lblKdv.Text = Convert.ToDecimal(dr["fiyat"]).ToString("0.00") + " " + dr["ur_doviz"].ToString() + "+ %" + dr["kd_kdv"].ToString();
                    // Records the shown product for mniListeyeEkle_Click.
                    DataAccessLayer.Urun.No = dr["ur_no"].ToString();
                }
                txtAra.Text = "";
                txtAra.Focus();

            }
            else
            {
                // Disables the input panel before the message box when the automatic-keyboard
                // setting is on.
                if (DataAccessLayer.Diger.KlavyeOtomatikAcilsin) this.inputPanel1.Enabled = false;
                MessageBox.Show("Kritere uygun ürün bulunamadı.");
                txtAra.Text = "";
                txtAra.Focus();
            }

            dt.Dispose();
            da.Dispose();
        }
        /// <summary>
        /// Enter (character 13) in the search box runs the same search as the Ara button.
        /// </summary>
        private void txtAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                UrunAra();
            }
        }

        /// <summary>
        /// Shows details for the selected tree node by looking the product up by its name in the
        /// user's selling unit (ur_kullbirim = bi_birim).
        /// </summary>
        private void twUrun_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            string MenuItemText = twUrun.SelectedNode.Text;
            int depth = MenuItemText.IndexOf("|");
            string satisfiyatisatiri;
            if (depth != -1)
            {
                // Takes the text up to the character before the first "|" and trims trailing
                // spaces. For example, "Elma  |E01|  [5]" has "|" at index 6, so Substring(0, 5)
                // gives "Elma " and trimming gives "Elma". Category nodes contain no "|", so their
                // whole text is used and usually matches no product.
                MenuItemText = MenuItemText.Substring(0, depth - 1).TrimEnd(' ');
            }

            da = new SqlCeDataAdapter("SELECT bi_urno, bi_barkod FROM tburun,tburunbirim WHERE ur_no=bi_urno AND ur_kullbirim=bi_birim AND ur_adi=@adi", DataAccessLayer.Connection());
            da.SelectCommand.Parameters.AddWithValue("@adi", MenuItemText);
            da.Fill(dt2);

            try
            {
                // With no matching name the labels keep their previous values.
                if (dt2.Rows.Count > 0)
                {
                    // The first matching row's barcode and product number select the single unit
                    // row, and the price column is chosen the same way as in UrunAra.
                    satisfiyatisatiri = "bi_satisfiyat" + tools.RightStr(tools.ExecuteScalarCE("SELECT bi_kullfiyat FROM tburun,tburunbirim,tbstokmiktar,tbkdvdepartman WHERE ur_no=bi_urno AND ur_satiskdv=kd_id AND stok_urunno=ur_no AND ur_kullbirim=bi_birim AND bi_barkod='" + dt2.Rows[0]["bi_barkod"].ToString() + "'AND bi_urno=" + dt2.Rows[0]["bi_urno"]), 1);
                    if (tools.RightStr(satisfiyatisatiri, 1) == "0")
                    {
                        satisfiyatisatiri = "bi_satisfiyat10";
                    }
                    da = new SqlCeDataAdapter("SELECT ur_adi," + satisfiyatisatiri + " as fiyat,stok_miktar,kd_kdv,bi_birim,ur_doviz,ur_no,ur_raf FROM tburun,tburunbirim,tbstokmiktar,tbkdvdepartman WHERE ur_no=bi_urno AND ur_satiskdv=kd_id AND stok_urunno=ur_no AND ur_kullbirim=bi_birim AND bi_barkod='" + dt2.Rows[0]["bi_barkod"].ToString() + "'AND bi_urno=" + dt2.Rows[0]["bi_urno"], DataAccessLayer.Connection());
                    da.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        lblUrun.Text = dr["ur_adi"].ToString();
                        // Prefixing "0" lets an empty price convert to 0 and leaves any other
                        // value unchanged, for example "12,5" becomes "012,5".
                        lblFiyat.Text = (Convert.ToDecimal("0" + dr["fiyat"]) * ((100 + Convert.ToDecimal(dr["kd_kdv"])) / 100)).ToString("N2") + " " + dr["ur_doviz"].ToString();
                        // Stock is shown as stored, without number formatting.
                        lblStok.Text = dr["stok_miktar"] + " " + dr["bi_birim"];
                        lblKdv.Text = Convert.ToDecimal("0" + dr["fiyat"]).ToString("0.00") + " " + dr["ur_doviz"] + "+ %" + dr["kd_kdv"];
                        // An empty shelf field shows the fixed "no shelf information" text
                        // instead.
                        if (dr["ur_raf"].ToString() != "")
                        {
                            lblRaf.Text = dr["ur_raf"].ToString();
                        }
                        else
                        {
                            lblRaf.Text = "Raf bilgisi yok";
                        }
                        
                        
                        DataAccessLayer.Urun.No = dr["ur_no"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any query or conversion error is shown in a message box, and the labels may then
                // be partly updated.
                MessageBox.Show(ex.Message);
            }

                da.Dispose();
                dt.Dispose();
        }

        /// <summary>
        /// Clears the placeholder label texts, fills the category tree and shows an initial product
        /// before sizing the tree.
        /// </summary>
        private void frmEtiket_Load(object sender, EventArgs e)
        {
            lblUrun.Text = "";
            lblFiyat.Text = "";
            lblKdv.Text = "";
            lblStok.Text = "";
            lblRaf.Text = "";

            listdoldur();
            TekUrunGetir();

           // On CE, every control is moved down 25 pixels first. twUrun.Top already includes that
           // shift when the tree is stretched to the bottom of the working area, less a 26-pixel
           // margin (5 pixels otherwise).
           if (DataAccessLayer.Diger.UsingCE)
           {
               foreach (Control c in this.Controls)
               {
                   c.Top += 25;
               }
               twUrun.Height = Screen.PrimaryScreen.WorkingArea.Height - twUrun.Top - 26;
           }
           else
           {
               twUrun.Height = Screen.PrimaryScreen.WorkingArea.Height - twUrun.Top - 5;
           }
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            UrunAra();
        }

        /// <summary>
        /// Adds the current product to tbtopluduzenleme unless a row for it with td_duzenpersonel =
        /// 0 already exists.
        /// </summary>
        private void mniListeyeEkle_Click(object sender, EventArgs e)
        {
            string sorgu = "SELECT COUNT(*) AS Adet FROM tbtopluduzenleme WHERE td_ur_no=" + DataAccessLayer.Urun.No + " AND td_duzenpersonel=0";
            string ekle = "INSERT INTO tbtopluduzenleme(td_ur_no) VALUES(" + DataAccessLayer.Urun.No + ")";
            da = new SqlCeDataAdapter(sorgu, DataAccessLayer.Connection());
            // The insert needs both a zero count and a product number other than "0"; if either
            // fails, the "already in the list" warning is shown.
            if (Convert.ToInt32(da.SelectCommand.ExecuteScalar()) == 0 && DataAccessLayer.Urun.No != "0")
            {
                try
                {
                    da = new SqlCeDataAdapter(ekle, DataAccessLayer.Connection());
                    da.SelectCommand.ExecuteNonQuery();
                    MessageBox.Show("Ürün listeye eklendi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    da.Dispose();
                }
            }
            else
            {
                MessageBox.Show("Seçtiğiniz ürün zaten listede var", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows the first row of an unfiltered product join at startup so the labels are not
        /// empty. Its price column comes from the bi_kullfiyat of the first joined row.
        /// </summary>
        private void TekUrunGetir()
        {
DataTable dt = new DataTable();
string satisfiyatisatiri;
            satisfiyatisatiri = "bi_satisfiyat" + tools.RightStr(tools.ExecuteScalarCE("SELECT bi_kullfiyat FROM tburun,tburunbirim,tbstokmiktar,tbkdvdepartman WHERE ur_no=bi_urno AND ur_satiskdv=kd_id AND stok_urunno=ur_no"),1); 
            if (tools.RightStr(satisfiyatisatiri, 1) == "0")
            {
                satisfiyatisatiri = "bi_satisfiyat10";
            }
            da = new SqlCeDataAdapter("SELECT TOP (1) ur_adi," + satisfiyatisatiri + " as fiyat,stok_miktar,kd_kdv,bi_birim,ur_doviz,ur_no,ur_raf FROM tburun,tburunbirim,tbstokmiktar,tbkdvdepartman WHERE ur_no=bi_urno AND ur_satiskdv=kd_id AND stok_urunno=ur_no", DataAccessLayer.Connection());
            da.Fill(dt);

            string fiyat = "0";
            string kdv = "0";

            if (dt.Rows.Count != 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // An unparsable price or VAT rate falls back to "0", so the label calculation
                    // below never fails on them.
                    try { fiyat = Convert.ToDecimal(dr["fiyat"].ToString()).ToString(); }
                    catch { fiyat = "0"; }
                    try { kdv = Convert.ToDecimal(dr["kd_kdv"].ToString()).ToString(); }
                    catch { kdv = "0"; }

                    lblUrun.Text = dr["ur_adi"].ToString();
                    lblFiyat.Text = Convert.ToDecimal(Convert.ToDecimal(fiyat) * ((100 + Convert.ToDecimal(kdv)) / 100)).ToString("N2") + " " + dr["ur_doviz"].ToString();
                    // Stock is converted with Convert.ToInt32, so any fractional part is rounded
                    // away.
                    lblStok.Text = Convert.ToInt32(dr["stok_miktar"]) + " " + dr["bi_birim"];
                    lblKdv.Text = Convert.ToDecimal(fiyat).ToString("0.00") + " " + dr["ur_doviz"] + "+ %" + kdv;

                    if (dr["ur_raf"].ToString() != "")
                    {
                        lblRaf.Text = dr["ur_raf"].ToString();
                    }
                    else
                    {
                        lblRaf.Text = "Raf bilgisi yok";
                    }
                    
                    DataAccessLayer.Urun.No = dr["ur_no"].ToString();
                }
                // The input panel is disabled and the search box is cleared and focused, so the
                // next scan or typed value starts fresh.
                if (DataAccessLayer.Diger.KlavyeOtomatikAcilsin) this.inputPanel1.Enabled = false;
                txtAra.Text = "";
                txtAra.Focus();


            }
            else
            {
                txtAra.Focus();
            }
            dt.Dispose();
            da.Dispose();

        }

        private void mniCikis_Click(object sender, EventArgs e)
        {
            // Closes the form and then forces a garbage collection.
            this.Close();
            GC.Collect();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mniListeyeEkle = new System.Windows.Forms.MenuItem();
            this.mniCikis = new System.Windows.Forms.MenuItem();
            this.twUrun = new System.Windows.Forms.TreeView();
            this.btnAra = new System.Windows.Forms.Button();
            this.txtAra = new System.Windows.Forms.TextBox();
            this.lblUrun = new System.Windows.Forms.Label();
            this.lblFiyat = new System.Windows.Forms.Label();
            this.lblStok = new System.Windows.Forms.Label();
            this.lblKdv = new System.Windows.Forms.Label();
            this.lblRaf = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mniListeyeEkle);
            this.mainMenu1.MenuItems.Add(this.mniCikis);
            // 
            // mniListeyeEkle
            // 
            this.mniListeyeEkle.Text = "Listeye Ekle";
            this.mniListeyeEkle.Click += new System.EventHandler(this.mniListeyeEkle_Click);
            // 
            // mniCikis
            // 
            this.mniCikis.Text = "Çıkış";
            this.mniCikis.Click += new System.EventHandler(this.mniCikis_Click);
            // 
            // twUrun
            // 
            this.twUrun.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.twUrun.Location = new System.Drawing.Point(3, 173);
            this.twUrun.Name = "twUrun";
            this.twUrun.Size = new System.Drawing.Size(234, 90);
            this.twUrun.TabIndex = 0;
            this.twUrun.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.twUrun_BeforeExpand);
            this.twUrun.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.twUrun_AfterSelect);
            // 
            // btnAra
            // 
            this.btnAra.Location = new System.Drawing.Point(205, 4);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(32, 21);
            this.btnAra.TabIndex = 19;
            this.btnAra.Text = "Ara";
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            // 
            // txtAra
            // 
            this.txtAra.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAra.Location = new System.Drawing.Point(3, 4);
            this.txtAra.Name = "txtAra";
            this.txtAra.Size = new System.Drawing.Size(201, 21);
            this.txtAra.TabIndex = 18;
            this.txtAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAra_KeyPress);
            // 
            // lblUrun
            // 
            this.lblUrun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(136)))), ((int)(((byte)(132)))));
            this.lblUrun.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblUrun.Location = new System.Drawing.Point(4, 28);
            this.lblUrun.Name = "lblUrun";
            this.lblUrun.Size = new System.Drawing.Size(232, 34);
            this.lblUrun.Text = "label1";
            this.lblUrun.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFiyat
            // 
            this.lblFiyat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(136)))), ((int)(((byte)(132)))));
            this.lblFiyat.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Bold);
            this.lblFiyat.Location = new System.Drawing.Point(4, 63);
            this.lblFiyat.Name = "lblFiyat";
            this.lblFiyat.Size = new System.Drawing.Size(232, 37);
            this.lblFiyat.Text = "label2";
            this.lblFiyat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStok
            // 
            this.lblStok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(136)))), ((int)(((byte)(132)))));
            this.lblStok.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblStok.Location = new System.Drawing.Point(4, 101);
            this.lblStok.Name = "lblStok";
            this.lblStok.Size = new System.Drawing.Size(232, 23);
            this.lblStok.Text = "label3";
            this.lblStok.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblKdv
            // 
            this.lblKdv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(136)))), ((int)(((byte)(132)))));
            this.lblKdv.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblKdv.Location = new System.Drawing.Point(4, 125);
            this.lblKdv.Name = "lblKdv";
            this.lblKdv.Size = new System.Drawing.Size(232, 23);
            this.lblKdv.Text = "label4";
            this.lblKdv.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRaf
            // 
            this.lblRaf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(136)))), ((int)(((byte)(132)))));
            this.lblRaf.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblRaf.Location = new System.Drawing.Point(4, 149);
            this.lblRaf.Name = "lblRaf";
            this.lblRaf.Size = new System.Drawing.Size(232, 23);
            this.lblRaf.Text = "lblRaf";
            this.lblRaf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmEtiket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(192)))), ((int)(((byte)(225)))));
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lblRaf);
            this.Controls.Add(this.lblKdv);
            this.Controls.Add(this.lblStok);
            this.Controls.Add(this.lblFiyat);
            this.Controls.Add(this.lblUrun);
            this.Controls.Add(this.btnAra);
            this.Controls.Add(this.txtAra);
            this.Controls.Add(this.twUrun);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmEtiket";
            this.Text = "Etiket";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmEtiket_Load);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
