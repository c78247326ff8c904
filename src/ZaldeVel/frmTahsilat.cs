/*
 * Builds a Windows Forms screen for entering a collection against the account held in
 * DataAccessLayer.Cari.GerekliBilgiler, reading its data from a SQL Server Compact database. The
 * screen has four tab pages for cash, credit card, cheque and note entries. On load it hides the
 * tabs the permission flags deny and fills the balance labels, the card, currency and bank combo
 * boxes, the account's exchange rate and the default holder names. It then labels every tab with
 * the account's code, name and currency. When DataAccessLayer.Belge.Guncelle is set, only the tab
 * at Belge.TahsilatTabIndex stays visible, and Guncelle copies the saved row from Belge.dtTahsilat
 * into that tab's controls, so the combo boxes must already be bound. State shared between methods
 * is the account data in DataAccessLayer, the static frmTah reference and the currency and rate
 * fields below.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe; 
 

namespace ZaldeVel
{
    public partial class frmTahsilat : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced with a new adapter on each serinoal call; its select command runs twice there,
        /// once through Fill and once through ExecuteScalar.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeDataAdapter daTahsilat;
       /// <summary>
       /// CariParite sets parite to the dv_satis value for the account's currency, or to 0 when no
       /// rate row matches.
       /// </summary>
       decimal parite, kur, skur;
       int odemeno, kasano;
       /// <summary>
       /// All three start as the account's cr_doviz currency name when the form loads.
       /// </summary>
       string kuradi, ckuradi, skuradi;
       /// <summary>
       /// Public static reference assigned in frmTahsilat_Load, so it stays null until an instance
       /// has loaded and then points at the most recently loaded one.
       /// </summary>
       public static frmTahsilat frmTah;     
       /// <summary>
       /// Filled by serinoal with at most one row, because that method asks the adapter for a
       /// single record.
       /// </summary>
       System.Data.DataTable dtSerino;
private bool kontrol=false;
        int nakitno;
        System.Windows.Forms.Label label34;
        System.Windows.Forms.TextBox textBox25;
        System.Windows.Forms.Label label33;
        System.Windows.Forms.Label label29;
        System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.TextBox textBox24;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label30;

        System.Windows.Forms.TabPage tabCek;
        System.Windows.Forms.Label lblCCari;
        System.Windows.Forms.TextBox txtCiroSahibi;
        System.Windows.Forms.TextBox txtCekSahibi;
        System.Windows.Forms.DateTimePicker dtVade;
        System.Windows.Forms.TextBox txtHesap;
        System.Windows.Forms.TextBox txtSube;
        System.Windows.Forms.ComboBox cbBanka;
        System.Windows.Forms.TextBox txtCekNo;
        System.Windows.Forms.Label label15;
        System.Windows.Forms.Label label16;
        System.Windows.Forms.Label label14;
        System.Windows.Forms.Label label13;
        System.Windows.Forms.Label label11;
        System.Windows.Forms.Label label10;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.TabPage tabPage3;
        System.Windows.Forms.TabPage tabPage2;
        System.Windows.Forms.Label lblNCari;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.TabControl tabControl1;
        System.Windows.Forms.TabPage tabSenet;
        System.Windows.Forms.Label lblSCari;
        System.Windows.Forms.Label label24;
        System.Windows.Forms.DateTimePicker dtSenet;
        System.Windows.Forms.TextBox txtSCiroSahibi;
        System.Windows.Forms.TextBox txtSenetSahibi;
        System.Windows.Forms.TextBox txtSenetNo;
        System.Windows.Forms.Label label21;
        System.Windows.Forms.Label label22;
        System.Windows.Forms.Label label23;
        System.Windows.Forms.ComboBox cbNakitDoviz;
        System.Windows.Forms.Label lblCariDoviz;
        System.Windows.Forms.Label lblDurum;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.Label lblKCari;
        System.Windows.Forms.Label lblKKdoviz;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label label9;
        System.Windows.Forms.ComboBox cbKK;
        System.Windows.Forms.TextBox txtKKTarih;
        System.Windows.Forms.Label label28;
        System.Windows.Forms.TextBox txtKartSahibi;
        System.Windows.Forms.Label label27;
        System.Windows.Forms.TextBox txtKAciklama;
        System.Windows.Forms.Label label35;
        System.Windows.Forms.TextBox txtNTarih;
        System.Windows.Forms.Label label37;
        System.Windows.Forms.Label lblBakiye;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.ComboBox comboBox5;
        public System.Windows.Forms.TextBox txtOdenen;
        public System.Windows.Forms.TextBox txtKTutar;
        public System.Windows.Forms.TextBox txtCOdenen;
        public System.Windows.Forms.TextBox txtSOdenen;
        public System.Windows.Forms.TextBox txtKur;
        public System.Windows.Forms.TextBox txtNakitTutar;
        public System.Windows.Forms.TextBox txtCTutar;
        public System.Windows.Forms.TextBox txtSTutar;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBox5;
        public System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label25;
        public System.Windows.Forms.TextBox textBox8;
        public System.Windows.Forms.TextBox textBox9;
        public System.Windows.Forms.TextBox textBox10;
        public System.Windows.Forms.TextBox textBox11;
        public System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtSAciklama;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtNAciklama;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCDoviz2;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cbCKur;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblSDoviz;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cbSKur;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblNDoviz;
        private System.Windows.Forms.Label lblCDoviz;
        private System.Windows.Forms.Label lblCBakiye;
        private System.Windows.Forms.Label lblCDurum;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label lblKDoviz;
        private System.Windows.Forms.Label lblKKBakiye;
        private System.Windows.Forms.Label lblKKDurum;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lblSDoviz2;
        private System.Windows.Forms.Label lblSBakiye;
        private System.Windows.Forms.Label lblSDurum;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.Panel pnlKeypad;
        private System.Windows.Forms.Label lblTutarVisibled;
        private System.Windows.Forms.Button btnX;
        private System.Windows.Forms.Label lblTutar;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnDot;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btn0;
        private System.Windows.Forms.Button btn9;
        private System.Windows.Forms.Button btn8;
        private System.Windows.Forms.Button btn7;
        private System.Windows.Forms.Button btn6;
        private System.Windows.Forms.Button btn5;
        private System.Windows.Forms.Button btn4;
        private System.Windows.Forms.Button btn3;
        private System.Windows.Forms.Button btn2;
        private System.Windows.Forms.Button btn1;

        TextBox _txt = new TextBox();
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbOdemePlani;
        
        public frmTahsilat()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }



        /// <summary>
        /// The order of the calls matters: the combo boxes, default names and current-time defaults
        /// are set before Guncelle runs, so in edit mode the saved values overwrite them instead of
        /// being overwritten.
        /// </summary>
        private void frmTahsilat_Load(object sender, System.EventArgs e)
        {

            // The permission entry is compared as text with "1"; any other value hides the cheque
            // tab, and the entry checked below does the same for the note tab.
            if (DataAccessLayer.Diger.Yetkiler[70].ToString() != "1")
            {
                tabCek.Hide();
            }

            if (DataAccessLayer.Diger.Yetkiler[80].ToString() != "1")
            {
                tabSenet.Hide();
            }

            
            // Publishes this instance through the static field before any data is loaded.
            frmTah = this;
            // Closes the connection object returned by DataAccessLayer.Connection(); each loader
            // below asks DataAccessLayer.Connection() for its connection again.
            DataAccessLayer.Connection().Close();
            // Bakiye and CariParite read values for the current account, so GerekliBilgiler must
            // already hold cr_no and cr_doviz when the form loads.
            Bakiye();
            yukleKrediKartlari();
            yukleKur();
            
            CariParite();
            yukleBankalar();
            yukleSahipCiro();

            // Each of the four account labels shows code, name and currency, for example code C01,
            // name Acme and currency USD give "C01 - Acme (USD)".
            lblCariDoviz.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();

            lblKCari.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString() + " - " +
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString() + " (" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + ")";

            lblNCari.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString() + " - " +
            DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString() + " (" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + ")";


            lblCCari.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString() + " - " +
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString() + " (" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + ")";

            lblSCari.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_kod"].ToString() + " - " +
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString() + " (" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + ")";

            // These current-time values are only defaults; Guncelle replaces them with the stored
            // dates when an existing entry is edited.
            txtKKTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            txtNTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");


            // lblCDoviz2 and lblSDoviz2 start with the account currency, but Guncelle replaces
            // them with the stored ck_tutarsonbirim or sn_tutarsonbirim when a cheque or note is
            // edited.
            lblSDoviz.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            lblCDoviz2.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            lblSDoviz2.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            lblNDoviz.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            lblKDoviz.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();

            lblKKdoviz.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            lblCDoviz.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();

            kuradi = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            ckuradi = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            skuradi = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            // In edit mode every tab page is hidden first and only the page matching the stored
            // entry type is shown again, so the user sees just the tab being edited.
            if (DataAccessLayer.Belge.Guncelle)
            {
                for (int i = 0; i < tabControl1.TabPages.Count; i++)
                {
                    tabControl1.TabPages[i].Hide();
                }

                // TahsilatTabIndex must be a valid page index; values 0 to 3 also select the
                // matching case in Guncelle.
                tabControl1.SelectedIndex = DataAccessLayer.Belge.TahsilatTabIndex;
                tabControl1.TabPages[DataAccessLayer.Belge.TahsilatTabIndex].Show();
            }

            // Guncelle does nothing unless Belge.Guncelle is set, so a new entry keeps the
            // defaults filled above.
            Guncelle();
            // Runs after all data is loaded, so only the placement of the tab control changes.
            if (DataAccessLayer.Diger.UsingCE)
            {
                tabControl1.Top += 25;
            }

            

       }

        /// <summary>
        /// Copies a stored entry from DataAccessLayer.Belge.dtTahsilat into the controls of one
        /// tab, chosen by TahsilatTabIndex: 0 reads nk_ columns, 1 reads kk_ columns, 2 reads ck_
        /// columns and 3 reads sn_ columns. Any other index loads nothing. It relies on yukleKur,
        /// yukleKrediKartlari and yukleBankalar having bound the combo boxes, because it selects
        /// items by SelectedValue.
        /// </summary>
        public void Guncelle()
        {
                    if (DataAccessLayer.Belge.Guncelle)
                    {
                        switch (DataAccessLayer.Belge.TahsilatTabIndex)
                        {
                            case 0:

                                // Each row overwrites the same controls, so with several rows the
                                // last one wins, and an empty table leaves the defaults in place.
                                foreach (DataRow r in DataAccessLayer.Belge.dtTahsilat.Rows)
                                {
                                    // The "0.00" format always shows two decimals without digit
                                    // grouping, e.g. 1234.5 becomes "1234.50" and 12.345 becomes
                                    // "12.35".
                                    txtOdenen.Text = Convert.ToDecimal(r["nk_tutar"]).ToString("0.00");
                                    txtNakitTutar.Text = Convert.ToDecimal(r["nk_tutarson"]).ToString("0.00");
                                    txtKur.Text = Convert.ToDecimal(r["nk_tutarsonkur"]).ToString("0.00");
                                    txtNTarih.Text = r["nk_islemtarih"].ToString();
                                    txtNAciklama.Text = r["nk_aciklama"].ToString();

                                    // The stored unit text picks a kr_no from the rows yukleKur
                                    // loaded: "TL" selects 1, "USD" selects 2 and any other text,
                                    // including an unexpected one, selects 3.
                                    if (r["nk_tutarbirim"].ToString() == "TL")
                                    {
                                        cbNakitDoviz.SelectedValue = 1;
                                    }
                                    else if (r["nk_tutarbirim"].ToString() == "USD")
                                    {
                                        cbNakitDoviz.SelectedValue = 2;
                                    }
                                    else
                                    {
                                        cbNakitDoviz.SelectedValue = 3;
                                    }



                                }
                                break;
                            case 1:

                                foreach (DataRow r in DataAccessLayer.Belge.dtTahsilat.Rows)
                                {
                                    txtKTutar.Text = Convert.ToDecimal(r["kk_tutar"]).ToString("0.00");
                                    txtKartSahibi.Text = r["kk_kartsahibi"].ToString();
                                    txtKKTarih.Text = r["kk_odemetarih"].ToString();
                                    txtKAciklama.Text = r["kk_aciklama"].ToString();

                                    // Selects the card whose kk_no, the combo's value member,
                                    // matches the stored kk_posid.
                                    cbKK.SelectedValue = Convert.ToInt16(r["kk_posid"]);

                                    // The stored plan is applied only when the plan combo already
                                    // has a selected value; otherwise it is left unchanged.
                                    if(cmbOdemePlani.SelectedValue!=null)
                                    cmbOdemePlani.SelectedValue = Convert.ToInt16(r["kk_planid"]);

                                }
                                break;
                            case 2:
                                foreach (DataRow r in DataAccessLayer.Belge.dtTahsilat.Rows)
                                {
                                    txtCOdenen.Text = Convert.ToDecimal(r["ck_odememiktar"]).ToString("0.00");
                                    txtCTutar.Text = Convert.ToDecimal(r["ck_tutarson"]).ToString("0.00");
                                    // Shows the stored unit of the converted cheque amount,
                                    // replacing the account currency set during load.
                                    lblCDoviz2.Text = r["ck_tutarsonbirim"].ToString();

                                    // Same text-to-kr_no mapping as on the cash tab, applied to
                                    // the cheque currency combo.
                                    if (r["ck_odemebirim"].ToString() == "TL")
                                    {
                                        cbCKur.SelectedValue = 1;
                                    }
                                    else if (r["ck_odemebirim"].ToString() == "USD")
                                    {
                                        cbCKur.SelectedValue = 2;
                                    }
                                    else
                                    {
                                        cbCKur.SelectedValue = 3;
                                    }
                                    txtCekNo.Text = r["ck_cekno"].ToString();
                                    // Selects the bank by bnisim_id, which yukleBankalar set as
                                    // the combo's value member.
                                    cbBanka.SelectedValue = Convert.ToInt16(r["ck_bankaid"]);
                                    txtSube.Text = r["ck_bankasube"].ToString();
                                    txtHesap.Text = r["ck_hesapno"].ToString();
                                    txtCekSahibi.Text = r["ck_sahibi"].ToString();
                                    txtCiroSahibi.Text = r["ck_cirosahibi"].ToString();
                                    // The due date is written into the picker as day.month.year
                                    // text, without the time part.
                                    dtVade.Text = Convert.ToDateTime(r["ck_vadetarih"]).ToString("dd.MM.yyyy");

                                }
                                break;
                            case 3:
                                foreach (DataRow r in DataAccessLayer.Belge.dtTahsilat.Rows)
                                {
                                    txtSOdenen.Text = Convert.ToDecimal(r["sn_odemetutar"]).ToString("0.00");
                                    // No format string is given here, so the amount keeps the
                                    // scale it was stored with instead of being forced to two
                                    // decimals.
                                    txtSTutar.Text = Convert.ToDecimal(r["sn_tutarson"]).ToString();
                                    lblSDoviz2.Text = r["sn_tutarsonbirim"].ToString();
                                    // Same text-to-kr_no mapping as on the cash tab, applied to
                                    // the note currency combo.
                                    if (r["sn_odemebirim"].ToString() == "TL")
                                    {
                                        cbSKur.SelectedValue = 1;
                                    }
                                    else if (r["sn_odemebirim"].ToString() == "USD")
                                    {
                                        cbSKur.SelectedValue = 2;
                                    }
                                    else
                                    {
                                        cbSKur.SelectedValue = 3;
                                    }
                                    txtSenetNo.Text = r["sn_snno"].ToString();
                                    txtSenetSahibi.Text = r["sn_sahibi"].ToString();
                                    txtSCiroSahibi.Text = r["sn_cirosahibi"].ToString();
                                    txtSAciklama.Text = r["sn_aciklama"].ToString();
                                    dtSenet.Text = Convert.ToDateTime(r["sn_vadetarih"]).ToString("dd.MM.yyyy");

                                }
                                break;
                        }
                    }

                
        }


        /// <summary>
        /// Reads the account balance and shows it on all four tabs as an absolute amount. A
        /// negative balance is marked "B" in red and a positive one "A" in blue, e.g. -250 shows
        /// "B" and "250.00", while 250 shows "A" and "250.00".
        /// </summary>
        public void Bakiye()
        {
            SqlCeCommand cmd = new SqlCeCommand("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=@carino", DataAccessLayer.Connection());
            cmd.Parameters.AddWithValue("@carino", DataAccessLayer.Cari.GerekliBilgiler["cr_no"]);
            // When no tbbakiye row matches, ExecuteScalar returns null and Convert.ToDecimal turns
            // it into 0; a database null in bk_bakiye would make the conversion throw instead.
            decimal bak = Convert.ToDecimal(cmd.ExecuteScalar());

            if (bak < 0)
            {
                lblDurum.ForeColor = Color.Red;
                lblDurum.Text = "B";
                // The format "#,0.00" groups thousands and keeps two decimals, e.g. -1234.5 is
                // shown as "1,234.50" with the "B" marker carrying the sign.
                lblBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));

                lblKKDurum.ForeColor = Color.Red;
                lblKKDurum.Text = "B";
                lblKKBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));

                lblCDurum.ForeColor = Color.Red;
                lblCDurum.Text = "B";
                lblCBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));

                lblSDurum.ForeColor = Color.Red;
                lblSDurum.Text = "B";
                lblSBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
            }
            else if (bak > 0)
            {
                lblDurum.ForeColor = Color.Blue;
                lblDurum.Text = "A";
                lblBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
                lblKKDurum.ForeColor = Color.Blue;
                lblKKDurum.Text = "A";
                lblKKBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
                lblCDurum.ForeColor = Color.Blue;
                lblCDurum.Text = "A";
                lblCBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
                lblSDurum.ForeColor = Color.Blue;
                lblSDurum.Text = "A";
                lblSBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));

            }
            else if (bak == 0)
            {
                lblBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
                lblKKBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
                lblCBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
                lblSBakiye.Text = string.Format("{0:#,0.00}", Math.Abs(bak));
            }
        }

        /// <summary>
        /// Stores in parite the dv_satis value of the rate row whose currency name equals the
        /// account's cr_doviz. When several rows match, ExecuteScalar takes the first, and when
        /// none match, parite becomes 0.
        /// </summary>
        public void CariParite()
        {

            SqlCeCommand cmd = new SqlCeCommand("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi=@doviz ", DataAccessLayer.Connection());
            cmd.Parameters.AddWithValue("@doviz", DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString());
            parite = Convert.ToDecimal(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Binds the card combo to POS card rows (kk_tur='pos') joined through their bank and
        /// bank-name tables, showing kk_adi and using kk_no as the value.
        /// </summary>
        public void yukleKrediKartlari()
        {
            DataTable dtKart = new DataTable();
            dtKart = tools.ExecuteTableCE("SELECT bn_id, kk_adi, kk_no FROM tbbanka, tbbankaisim, tbbankakredikarti WHERE bn_bankano=bnisim_id AND bn_id=kk_bankaid AND kk_tur='pos'");
            // With no matching rows the combo is left unbound, so a later SelectedValue assignment
            // in Guncelle has nothing to select.
            if (dtKart.Rows.Count > 0)
            {
                cbKK.DataSource = dtKart.DefaultView;
                cbKK.DisplayMember = "kk_adi";
                cbKK.ValueMember = "kk_no";
                cbKK.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Loads every bank name into the cheque bank combo; SelectedIndex -1 leaves the bank blank
        /// until the user or Guncelle picks one.
        /// </summary>
        public void yukleBankalar()
        {
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT bnisim_id, bnisim_ad FROM tbbankaisim", DataAccessLayer.Connection());
            DataTable dt = new DataTable();

            da.Fill(dt);

            cbBanka.DataSource = dt.DefaultView;
            cbBanka.DisplayMember = "bnisim_ad";
            cbBanka.ValueMember = "bnisim_id";
            cbBanka.SelectedIndex = -1;

        }



        /// <summary>
        /// Loads the currencies flagged kr_kaydet='Y', ordered by kr_no, into the cash, cheque and
        /// note currency combos, showing kr_simge and using kr_no as the value.
        /// </summary>
        public void yukleKur()
        {
            // One adapter fills three separate tables, and the same query runs once for each.
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT kr_no, kr_adi, kr_tamadi, kr_simge FROM tbkurlar WHERE kr_kaydet='Y' ORDER BY kr_no", DataAccessLayer.Connection());
            DataTable dtNakitKur = new DataTable();
            // Each combo gets its own table, so choosing a currency on one tab does not move the
            // selection on the others, as it could if they shared one data source.
            DataTable dtCekKur = new DataTable();
            DataTable dtSenetKur = new DataTable();
            da.Fill(dtNakitKur);
            da.Fill(dtCekKur);
            da.Fill(dtSenetKur);
            cbNakitDoviz.DataSource = dtNakitKur.DefaultView;
            cbNakitDoviz.DisplayMember = "kr_simge";
            cbNakitDoviz.ValueMember = "kr_no";
            // Selecting index 0 requires at least one flagged currency row; the first row by kr_no
            // becomes the default.
            cbNakitDoviz.SelectedIndex = 0;

            cbCKur.DataSource = dtCekKur.DefaultView;
            cbCKur.DisplayMember = "kr_simge";
            cbCKur.ValueMember = "kr_no";
            cbCKur.SelectedIndex = 0;


            cbSKur.DataSource = dtSenetKur.DefaultView;
            cbSKur.DisplayMember = "kr_simge";
            cbSKur.ValueMember = "kr_no";
            cbSKur.SelectedIndex = 0;
        }

        /// <summary>
        /// Uses the customer name as the default holder and endorser on every tab. Names longer
        /// than 30 characters are cut to their first 30, e.g. a 35-character name becomes 30
        /// characters.
        /// </summary>
        public void yukleSahipCiro()
        {
            string cari = DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString();

            if (cari.Length > 30)
            {
                cari = cari.Substring(0, 30);
            }

            txtCekSahibi.Text = cari;
            txtCiroSahibi.Text = cari;
            txtKartSahibi.Text = cari;
            txtSCiroSahibi.Text = cari;
            txtSenetSahibi.Text = cari;
        }


        /// <summary>
        /// Reads the belgeno of the most recent cash collection into textBox9 and clears textBox5.
        /// When no such record exists, both text boxes keep their current text.
        /// </summary>
        private void serinoal(string izahat)

        {

            dtSerino = new System.Data.DataTable();
            
            // Sorting by od_no descending puts the newest record first.
            daTahsilat = new SqlCeDataAdapter("SELECT od_belgeno FROM tbodeme2008 WHERE od_izahat='Nakit Tahsilat' ORDER BY od_no DESC", DataAccessLayer.Connection());
            // Fill with start 0 and count 1 keeps only that first record, so dtSerino holds at
            // most the newest row.
            daTahsilat.Fill(0, 1, dtSerino);
            if (dtSerino.Rows.Count > 0)
            {
                // ExecuteScalar runs the same query again and returns the first column of its
                // first row, which is the same newest od_belgeno that Fill loaded.
                textBox9.Text = daTahsilat.SelectCommand.ExecuteScalar().ToString();
                textBox5.Text = "";
            }

        }

    }
}
