/*
 * Turns the basket into a saved document. Load sums the lines into subtotal, discount, VAT and
 * total and fills the payment and number fields. Kaydet writes the header and the lines, then, by
 * document type, stock rows, debt, payment and cash rows and balance changes; orders get only
 * header and lines. When editing, EskiBelgeyiGeriAl first undoes everything the old document
 * wrote, and the document is then written anew with a new id. The new id is kept for printing and
 * for a later edit, and when working online the document is uploaded as the form closes.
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
    /// Totals, payment and save of the document in frmHareketBaslangic.sepet; in view mode
    /// (Belge.Goruntule) the saved document from frmBelgeler.dtSipSat, read-only with print only.
    /// Belge.BelgeTipNo: 1 sales invoice, 2 sales order, 3 purchase invoice, 4 sales return.
    /// </summary>
    public class frmHareketKaydet : Form
    {
        /// <summary>
        /// Latest instance, which the basket's Devam reuses; cleared when disposed.
        /// </summary>
        public static frmHareketKaydet frmSiparisKaydt;

        private IContainer components = null;
        /// <summary>
        /// Lines shown and saved: the saved document's lines in view mode, the live basket
        /// otherwise.
        /// </summary>
        private DataTable _satirlar;
        /// <summary>
        /// Sums built in Load and used for the labels and for printing; _toplam is the amount
        /// written to every money row.
        /// </summary>
        private decimal _onToplam, _iskonto, _kdv, _toplam;
        /// <summary>
        /// Header id of the document this form saved, read back after the header insert; it is
        /// passed to printing and stored as EskiBelgeID.
        /// </summary>
        private string _belgeID = "";
        /// <summary>
        /// 0 means no upload; any other value is the code passed to onLineUpload when the form
        /// closes.
        /// </summary>
        private int _gonderimKodu;
        private Label lblCari;
        private Label lblAraToplamBaslik;
        private Label lblAraToplam;
        private Label lblIskontoBaslik;
        private Label lblIskonto;
        private Label lblKdvBaslik;
        private Label lblKdv;
        private Label lblToplamBaslik;
        private Label lblToplam;
        private Label lblOdeme;
        private ComboBox cmbOdeme;
        private CheckBox chkKapali;
        private Label lblBelgeNo;
        private TextBox txtSeriNo;
        private TextBox txtBelgeNo;
        private Label lblAciklama;
        private TextBox txtAciklama;
        private MainMenu mainMenu1;
        private MenuItem mniKaydet;
        private MenuItem mniYazdir;
        private MenuItem mniGeri;

        public frmHareketKaydet()
        {
            InitializeComponent();
            frmSiparisKaydt = this;
            // A closed form is not shown again: the next caller makes a new one.
            this.Disposed += delegate { frmSiparisKaydt = null; };
        }

        private void frmHareketKaydet_Load(object sender, EventArgs e)
        {
            _satirlar = DataAccessLayer.Belge.Goruntule ? frmBelgeler.dtSipSat : frmHareketBaslangic.sepet;
            lblCari.Text = DataAccessLayer.Cari.GerekliBilgiler["cr_kod"] + " - " + DataAccessLayer.Cari.GerekliBilgiler["cr_adi"];
            foreach (DataRow _satir in _satirlar.Rows)
            {
                // Per line, gross is quantity × unit price, the discount is gross minus the stored
                // discounted total, and VAT is taken on the discounted total. Example: 2 × 10.00
                // stored as 19.00 at 18 percent gives gross 20, discount 1 and VAT 3.42.
                decimal _brut = Convert.ToDecimal(_satir["UrunMiktari"]) * Convert.ToDecimal(_satir["BirimFiyati"]);
                decimal _net = Convert.ToDecimal(_satir["UrunTutari"]);
                _onToplam += _brut;
                _iskonto += _brut - _net;
                _kdv += _net * Convert.ToDecimal(_satir["UrunKdv"]) / 100;
            }
            // VAT is rounded once on the sum, not line by line.
            _kdv = Math.Round(_kdv, 2);
            // Continuing the example: 20 − 1 + 3.42 = 22.42.
            _toplam = _onToplam - _iskonto + _kdv;
            lblAraToplam.Text = _onToplam.ToString("0.00");
            lblIskonto.Text = _iskonto.ToString("0.00");
            lblKdv.Text = _kdv.ToString("0.00");
            lblToplam.Text = _toplam.ToString("0.00");

            DataTable _odemeSekilleri = tools.ExecuteTableCE("SELECT os_id, os_adi FROM tbodemesekli ORDER BY os_adi");
            cmbOdeme.DataSource = _odemeSekilleri;
            cmbOdeme.DisplayMember = "os_adi";
            cmbOdeme.ValueMember = "os_id";
            // Orders have no closed-payment option, and their header has no st_gonderim column.
            chkKapali.Visible = DataAccessLayer.Belge.BelgeTipNo != 2;
            if (DataAccessLayer.Belge.Guncelle || DataAccessLayer.Belge.Goruntule)
            {
                // When editing or viewing, the fields come back from the stored document; the
                // payment type is set only if any payment types exist.
                if (_odemeSekilleri.Rows.Count > 0) cmbOdeme.SelectedValue = DataAccessLayer.Belge.OdemeSekli;
                chkKapali.Checked = DataAccessLayer.Belge.OdemeKapali;
                txtSeriNo.Text = DataAccessLayer.Belge.BelgeSeriNo;
                txtBelgeNo.Text = DataAccessLayer.Belge.BelgeNo;
                txtAciklama.Text = DataAccessLayer.Belge.FaturaAciklamasi;
            }
            else if (Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile " + DataAccessLayer.Diger.Provider).GetValue("OtomatikBelgeNo", false)))
            {
                // For a new document with OtomatikBelgeNo set in the registry (default off), the
                // number is the header table's row count plus one; e.g. 41 rows give 42.
                // CreateSubKey opens the key and creates it if it is absent.
                txtBelgeNo.Text = (Convert.ToInt32(tools.ExecuteScalarCE("SELECT COUNT(*) FROM " + Tablo())) + 1).ToString();
            }
            // View mode is read-only, but printing stays available.
            mniKaydet.Enabled = !DataAccessLayer.Belge.Goruntule;
        }

        /// <summary>Header table of the document type.</summary>
        private string Tablo()
        {
            // Types 3 and 4 (purchase and return) share tbalis2008.
            switch (DataAccessLayer.Belge.BelgeTipNo)
            {
                case 1: return "tbsatis2008";
                case 2: return "tbsipsat";
                default: return "tbalis2008";
            }
        }

        /// <summary>
        /// Arguments come as pairs: even positions are parameter names and odd positions their
        /// values, so the count must be even.
        /// </summary>
        private static SqlCeCommand Komut(string _sql, params object[] _degerler)
        {
            SqlCeCommand _cmd = new SqlCeCommand(_sql);
            for (int i = 0; i < _degerler.Length; i += 2)
            {
                _cmd.Parameters.AddWithValue((string)_degerler[i], _degerler[i + 1]);
            }
            return _cmd;
        }

        private void mniKaydet_Click(object sender, EventArgs e)
        {
            int _tip = DataAccessLayer.Belge.BelgeTipNo;
            // The type number picks the document type text, the column prefixes, the line table
            // and its key column. Orders use sipsat_ and sipsatsp_; invoices and returns use st_
            // and sp_, and purchase and return lines are keyed by sp_alisno.
            string _belgeTuru = _tip == 1 ? "PDA SATIŞ FATURASI" : _tip == 2 ? "PDA SATIŞ SİPARİŞİ" : _tip == 3 ? "PDA ALIŞ FATURASI" : "PDA SATIŞTAN İADE";
            string _onEk = _tip == 2 ? "sipsat_" : "st_";
            string _spOnEk = _tip == 2 ? "sipsatsp_" : "sp_";
            string _sepetTablo = _tip == 1 ? "tbsepet2008" : _tip == 2 ? "tbsipsatsepet" : "tbasepet2008";
            string _sepetNo = _tip == 3 || _tip == 4 ? "sp_alisno" : _spOnEk + "satisno";
            object _cariNo = DataAccessLayer.Cari.GerekliBilgiler["cr_no"];
            // An empty customer branch is stored as 0.
            object _cariSube = Convert.ToString(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) == "" ? "0" : DataAccessLayer.Cari.GerekliBilgiler["carisube_id"];
            string _doviz = DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"].ToString();
            string _gonderim = chkKapali.Checked ? "E" : "H";
            // With no payment type selected, the payment is 0 and OpsiyonHesapla runs in its c
            // mode; otherwise it runs in its o mode with the chosen id.
            object _odeme = cmbOdeme.SelectedValue == null ? (object)0 : cmbOdeme.SelectedValue;
            int _opsiyon = cmbOdeme.SelectedValue == null ? DataAccessLayer.OpsiyonHesapla("c", true, "") : DataAccessLayer.OpsiyonHesapla("o", true, _odeme.ToString());
            string _tarih = DataAccessLayer.Belge.BelgeTarihi;

            // When editing, the old document and all its effects go first so stock and balances
            // are not counted twice; the rewritten document gets a new id.
            if (DataAccessLayer.Belge.Guncelle)
            {
                EskiBelgeyiGeriAl();
            }

            // Rates are fixed at 1, and the customer's currency is used for both the document and
            // the customer amounts. The shipping date is the document date. Only non-orders get
            // st_gonderim: E when Ödeme Kapalı is ticked, H otherwise.
            tools.ExecuteNonQueryCE(Komut("INSERT INTO " + Tablo() + " (" + _onEk + "seribelgeno, " + _onEk + "belgeno, " + _onEk + "tarih, " + _onEk + "carino, " + _onEk + "carisube, " + _onEk + "tutar, " + _onEk + "kur, " + _onEk + "doviz, " + _onEk + "caritutar, " + _onEk + "carikur, " + _onEk + "caridoviz, " + _onEk + "altiskonto, " + _onEk + "opsiyon, " + _onEk + "personel, " + _onEk + "belgeturu, " + _onEk + "odeme, " + _onEk + "aciklama, " + _onEk + "muhonay, " + _onEk + "sevkiyat, " + _onEk + "sube" + (_tip == 2 ? "" : ", st_gonderim") + ") VALUES (@seri, @no, @tarih, @carino, @carisube, @tutar, 1, @doviz, @tutar, 1, @doviz, 0, @opsiyon, @personel, @belgeturu, @odeme, @aciklama, 'E', @tarih, @sube" + (_tip == 2 ? "" : ", @gonderim") + ")",
                "@seri", txtSeriNo.Text, "@no", txtBelgeNo.Text, "@tarih", _tarih, "@carino", _cariNo, "@carisube", _cariSube, "@tutar", _toplam, "@doviz", _doviz, "@opsiyon", _opsiyon,
                "@personel", DataAccessLayer.Personel.No, "@belgeturu", _belgeTuru, "@odeme", _odeme, "@aciklama", txtAciklama.Text, "@sube", DataAccessLayer.Personel.Sube, "@gonderim", _gonderim));
            // The id of the header just inserted is taken as the largest id; every line, stock and
            // money row below refers to it.
            _belgeID = tools.ExecuteScalarCE("SELECT MAX(" + _onEk + "id) FROM " + Tablo());

            foreach (DataRow _satir in _satirlar.Rows)
            {
                tools.ExecuteNonQueryCE(Komut("INSERT INTO " + _sepetTablo + " (" + _sepetNo + ", " + _spOnEk + "urunno, " + _spOnEk + "urunkod, " + _spOnEk + "urunadi, " + _spOnEk + "maliyet, " + _spOnEk + "fiyat, " + _spOnEk + "kdv, " + _spOnEk + "adet, " + _spOnEk + "birim, " + _spOnEk + "tutar, " + _spOnEk + "urunparabirimi, " + _spOnEk + "urunfiyat, " + _spOnEk + "urunkur, " + _spOnEk + "iskonto, " + _spOnEk + "iskonto2, " + _spOnEk + "iskonto3, " + _spOnEk + "iskonto4, " + _spOnEk + "parabirimi, " + _spOnEk + "depo, " + _spOnEk + "urunsira) VALUES (@id, @urunno, @urunkod, @urunadi, @maliyet, @fiyat, @kdv, @adet, @birim, @tutar, @parabirimi, @fiyat, 1, @isk1, @isk2, @isk3, @isk4, @parabirimi, @depo, @sira)",
                    "@id", _belgeID, "@urunno", _satir["UrunNo"], "@urunkod", _satir["UrunKodu"], "@urunadi", _satir["UrunAdi"], "@maliyet", Convert.ToDecimal(_satir["Maliyet"]), "@fiyat", Convert.ToDecimal(_satir["BirimFiyati"]),
                    "@kdv", Convert.ToDecimal(_satir["UrunKdv"]), "@adet", Convert.ToDecimal(_satir["UrunMiktari"]), "@birim", _satir["UrunBirim"], "@tutar", Convert.ToDecimal(_satir["UrunTutari"]), "@parabirimi", _satir["ParaBirimi"],
                    "@isk1", Convert.ToDecimal(_satir["iskonto"]), "@isk2", Convert.ToDecimal(_satir["iskonto2"]), "@isk3", Convert.ToDecimal(_satir["iskonto3"]), "@isk4", Convert.ToDecimal(_satir["iskonto4"]), "@depo", DataAccessLayer.Personel.Depo, "@sira", _satir["UrunSira"]));
                // Orders move no stock and get no money rows.
                if (_tip == 2) continue;
                // Sales take the goods out of stock, purchases and returns bring them in.
                tools.ExecuteNonQueryCE(Komut("INSERT INTO tbstok2008 (so_islemno, so_islemyeri, so_islem, so_adet, so_fiyatsatis, so_islemtarihi, so_urno, so_depo, so_izahat, so_sube) VALUES (@id, @yer, @islem, @adet, @fiyat, @tarih, @urno, @depo, @izahat, @sube)",
                    "@id", _belgeID, "@yer", _tip == 1 ? "FATURA" : "ALIS", "@islem", _tip == 1 ? "C" : "G", "@adet", Convert.ToDecimal(_satir["UrunMiktari"]), "@fiyat", Convert.ToDecimal(_satir["BirimFiyati"]), "@tarih", _tarih,
                    "@urno", _satir["UrunNo"], "@depo", DataAccessLayer.Personel.Depo, "@izahat", _tip == 1 ? "Satış Fatura" : "Alış Fatura", "@sube", DataAccessLayer.Personel.Sube));
                // The running count gets the signed quantity: −qty for a sales invoice, +qty
                // otherwise, so selling 4 lowers it by 4. Only an existing count row is updated.
                tools.ExecuteNonQueryCE(Komut("UPDATE tbstokmiktar SET stok_miktar=stok_miktar + @adet WHERE stok_urunno=@urno", "@adet", (_tip == 1 ? -1 : 1) * Convert.ToDecimal(_satir["UrunMiktari"]), "@urno", _satir["UrunNo"]));
            }

            // A sales invoice always gets a debt row, then either cash rows when closed or a
            // balance cut when open. Purchases and returns get a payment row and a balance rise.
            if (_tip == 1)
            {
                // Each new row number is the table's largest plus one, or 1 for an empty table.
                // The due date is the document date plus the option days, e.g. 30 days after the
                // document date for an option of 30.
                tools.ExecuteNonQueryCE(Komut("INSERT INTO tbborc2008 (bc_no, bc_carino, bc_carisube, bc_satisno, bc_tutarcari, bc_tutarcaribirim, bc_tutarcarikur, bc_tutarodeme, bc_tutarodemebirim, bc_tutarodemekur, bc_istarih, bc_vadetarih, bc_islem, bc_izahat, bc_aciklama, bc_personel, bc_belgeno, bc_gonderim) VALUES (@bc, @carino, @carisube, @id, @tutar, @doviz, 1, @tutar, @doviz, 1, @tarih, @vade, 'C', 'Satış Fatura', @aciklama, @personel, @no, @gonderim)",
                    "@bc", tools.ExecuteScalarCE("SELECT COALESCE(MAX(bc_no)+1,1) FROM tbborc2008"), "@carino", _cariNo, "@carisube", _cariSube, "@id", _belgeID, "@tutar", _toplam, "@doviz", _doviz, "@tarih", _tarih, "@vade", Convert.ToDateTime(_tarih).AddDays(_opsiyon), "@aciklama", txtAciklama.Text, "@personel", DataAccessLayer.Personel.No, "@no", txtBelgeNo.Text, "@gonderim", _gonderim));
                if (chkKapali.Checked)
                {
                    // A closed invoice is paid at once: the same cash rows as a cash collection, tied to the invoice.
                    string _nakitNo = tools.ExecuteScalarCE("SELECT COALESCE(MAX(nk_no)+1,1) FROM tbnakit2008");
                    // One nakit number links three rows: the payment row keeps it in od_satisno
                    // and the cash row in ka_stno, and EskiBelgeyiGeriAl finds them by it.
                    tools.ExecuteNonQueryCE(Komut("INSERT INTO tbnakit2008 (nk_no, nk_satisno, nk_belgeno, nk_tutar, nk_tutarbirim, nk_tutarkur, nk_tutarson, nk_tutarsonbirim, nk_tutarsonkur, nk_islemtarih, nk_vadetarih, nk_odeyen, nk_carino, nk_carisube, nk_islem, nk_izahat, nk_aciklama, nk_personel) VALUES (@nk, @id, @no, @tutar, @doviz, 1, @tutar, @doviz, 1, @tarih, @tarih, '', @carino, @carisube, 'G', 'Satış Nakit Tahsilat', @aciklama, @personel)",
                        "@nk", _nakitNo, "@id", _belgeID, "@no", txtBelgeNo.Text, "@tutar", _toplam, "@doviz", _doviz, "@tarih", _tarih, "@carino", _cariNo, "@carisube", _cariSube, "@aciklama", txtAciklama.Text, "@personel", DataAccessLayer.Personel.No));
                    tools.ExecuteNonQueryCE(Komut("INSERT INTO tbodeme2008 (od_no, od_carino, od_carisube, od_satisno, od_istarih, od_vadetarih, od_tutarcari, od_tutarcaribirim, od_tutarcarikur, od_tutarodeme, od_tutarodemebirim, od_tutarodemekur, od_islem, od_izahat, od_aciklama, od_personel, od_belgeno, od_sube) VALUES (@od, @carino, @carisube, @nk, @tarih, @tarih, @tutar, @doviz, 1, @tutar, @doviz, 1, 'G', 'Satış Nakit Tahsilat', @aciklama, @personel, @no, @sube)",
                        "@od", tools.ExecuteScalarCE("SELECT COALESCE(MAX(od_no)+1,1) FROM tbodeme2008"), "@carino", _cariNo, "@carisube", _cariSube, "@nk", _nakitNo, "@tarih", _tarih, "@tutar", _toplam, "@doviz", _doviz, "@aciklama", txtAciklama.Text, "@personel", DataAccessLayer.Personel.No, "@no", txtBelgeNo.Text, "@sube", DataAccessLayer.Personel.Sube));
                    // The cash row goes to the staff member's cash register, Personel.KasaNo.
                    tools.ExecuteNonQueryCE(Komut("INSERT INTO tbkasa2008 (ka_no, ka_id, ka_stno, ka_islemad, ka_tarih, ka_miktar, ka_durum, ka_yetkili, ka_aciklama, ka_parabirim, ka_kur, ka_izahat, ka_carino, ka_carisube, ka_sube) VALUES (@ka, @kasa, @nk, 'Satış Nakit Tahsilat', @tarih, @tutar, 'G', @personel, '', @doviz, 1, 'Nakit', @carino, @carisube, @sube)",
                        "@ka", tools.ExecuteScalarCE("SELECT COALESCE(MAX(ka_no)+1,1) FROM tbkasa2008"), "@kasa", DataAccessLayer.Personel.KasaNo, "@nk", _nakitNo, "@tarih", _tarih, "@tutar", _toplam, "@personel", DataAccessLayer.Personel.No, "@doviz", _doviz, "@carino", _cariNo, "@carisube", _cariSube, "@sube", DataAccessLayer.Personel.Sube));
                }
                else
                {
                    // An open sales invoice lowers the customer's balance by the total; a closed
                    // one leaves the balance unchanged, since the cash rows stand for the payment.
                    tools.ExecuteNonQueryCE(Komut("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - @tutar WHERE bk_carino=@carino", "@tutar", _toplam, "@carino", _cariNo));
                }
            }
            else if (_tip != 2)
            {
                // Purchases and returns record a payment row and raise the balance by the total.
                tools.ExecuteNonQueryCE(Komut("INSERT INTO tbodeme2008 (od_no, od_carino, od_carisube, od_satisno, od_istarih, od_vadetarih, od_tutarcari, od_tutarcaribirim, od_tutarcarikur, od_tutarodeme, od_tutarodemebirim, od_tutarodemekur, od_islem, od_izahat, od_aciklama, od_personel, od_belgeno, od_sube) VALUES (@od, @carino, @carisube, @id, @tarih, @tarih, @tutar, @doviz, 1, @tutar, @doviz, 1, 'G', 'Alış Fatura', @aciklama, @personel, @no, @sube)",
                    "@od", tools.ExecuteScalarCE("SELECT COALESCE(MAX(od_no)+1,1) FROM tbodeme2008"), "@carino", _cariNo, "@carisube", _cariSube, "@id", _belgeID, "@tarih", _tarih, "@tutar", _toplam, "@doviz", _doviz, "@aciklama", txtAciklama.Text, "@personel", DataAccessLayer.Personel.No, "@no", txtBelgeNo.Text, "@sube", DataAccessLayer.Personel.Sube));
                tools.ExecuteNonQueryCE(Komut("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + @tutar WHERE bk_carino=@carino", "@tutar", _toplam, "@carino", _cariNo));
            }

            tools.CariIslemi(_tip == 1 ? "F" : _tip == 2 ? "S" : _tip == 3 ? "A" : "I");
            // Working online, the document goes to the server when this form closes, so that it can still be printed.
            _gonderimKodu = DataAccessLayer.Diger.IsWorkingOnLine ? (_tip == 4 ? 3 : _tip) : 0;
            MessageBox.Show("Belge kaydedildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            // A form saves only once, so the same lines are not written twice.
            mniKaydet.Enabled = false;
            // EskiBelgeyiGeriAl reads this id when the document is edited.
            DataAccessLayer.Belge.EskiBelgeID = _belgeID;

            // After a sales invoice the collection screen opens unless KaydettiktenSonraTahsilat
            // is turned off (default on); the edit flag is cleared before it opens.
            if (_tip == 1 && Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile " + DataAccessLayer.Diger.Provider).GetValue("KaydettiktenSonraTahsilat", true)))
            {
                DataAccessLayer.Belge.Guncelle = false;
                frmTahsilat _tahsilat = new frmTahsilat();
                _tahsilat.TopMost = true;
                _tahsilat.Show();
            }
        }

        /// <summary>
        /// Before an edited document is written again, the old one goes with everything it moved:
        /// stock, balance, debt, payment and cash rows.
        /// </summary>
        private void EskiBelgeyiGeriAl()
        {
            int _tip = DataAccessLayer.Belge.BelgeTipNo;
            string _id = DataAccessLayer.Belge.EskiBelgeID;
            // Orders wrote no stock or money rows, so deleting their lines and header is enough.
            if (_tip == 2)
            {
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbsipsatsepet WHERE sipsatsp_satisno=@id", "@id", _id));
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbsipsat WHERE sipsat_id=@id", "@id", _id));
                return;
            }
            // The old header must exist, because its total, payment flag and customer drive the
            // balance reversal.
            DataRow _eski = tools.ExecuteCE(Komut("SELECT st_tutar, st_gonderim, st_carino FROM " + Tablo() + " WHERE st_id=@id", "@id", _id))[0];
            // Reverses the balance change made at save time: an open sales invoice (H) gets its
            // total added back, and a purchase or return has it taken off; a closed sales invoice
            // changed no balance. Example: an open invoice of 100 adds 100.
            if (_tip != 1 || _eski["st_gonderim"].ToString() == "H")
            {
                tools.ExecuteNonQueryCE(Komut("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + @tutar WHERE bk_carino=@carino", "@tutar", (_tip == 1 ? 1 : -1) * Convert.ToDecimal(_eski["st_tutar"]), "@carino", _eski["st_carino"]));
            }
            string _yer = _tip == 1 ? "FATURA" : "ALIS";
            // Stock rows keep positive quantities, so sales put them back and purchases or returns
            // take them out again; e.g. a sold 4 adds 4.
            foreach (DataRow _stok in tools.ExecuteCE(Komut("SELECT so_urno, so_adet FROM tbstok2008 WHERE so_islemno=@id AND so_islemyeri=@yer", "@id", _id, "@yer", _yer)))
            {
                tools.ExecuteNonQueryCE(Komut("UPDATE tbstokmiktar SET stok_miktar=stok_miktar + @adet WHERE stok_urunno=@urno", "@adet", (_tip == 1 ? 1 : -1) * Convert.ToDecimal(_stok["so_adet"]), "@urno", _stok["so_urno"]));
            }
            // The rows are deleted only after their quantities were read for the reversal above.
            tools.ExecuteNonQueryCE(Komut("DELETE FROM tbstok2008 WHERE so_islemno=@id AND so_islemyeri=@yer", "@id", _id, "@yer", _yer));
            if (_tip == 1)
            {
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbsepet2008 WHERE sp_satisno=@id", "@id", _id));
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbborc2008 WHERE bc_satisno=@id AND bc_izahat='Satış Fatura'", "@id", _id));
                // Cash rows are found through the invoice id. The payment and cash rows hang on
                // each nk_no, so they are deleted before their nakit row.
                foreach (DataRow _nakit in tools.ExecuteCE(Komut("SELECT nk_no FROM tbnakit2008 WHERE nk_satisno=@id AND nk_izahat='Satış Nakit Tahsilat'", "@id", _id)))
                {
                    tools.ExecuteNonQueryCE(Komut("DELETE FROM tbodeme2008 WHERE od_satisno=@nk AND od_izahat='Satış Nakit Tahsilat'", "@nk", _nakit["nk_no"]));
                    tools.ExecuteNonQueryCE(Komut("DELETE FROM tbkasa2008 WHERE ka_stno=@nk AND ka_islemad='Satış Nakit Tahsilat'", "@nk", _nakit["nk_no"]));
                    tools.ExecuteNonQueryCE(Komut("DELETE FROM tbnakit2008 WHERE nk_no=@nk", "@nk", _nakit["nk_no"]));
                }
                // The header goes last, after every row that points to its id.
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbsatis2008 WHERE st_id=@id", "@id", _id));
            }
            else
            {
                // Purchases and returns: lines, payment row and header.
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbasepet2008 WHERE sp_alisno=@id", "@id", _id));
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbodeme2008 WHERE od_satisno=@id AND od_izahat='Alış Fatura'", "@id", _id));
                tools.ExecuteNonQueryCE(Komut("DELETE FROM tbalis2008 WHERE st_id=@id", "@id", _id));
            }
        }

        private void mniYazdir_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing uses the totals from Load and the current lines, and passes the Termal
                // registry value (default off) through.
                tools._belgeYazdir(DataAccessLayer.Belge.BelgeTipNo, "3", _belgeID, DataAccessLayer.Cari.GerekliBilgiler["cr_no"].ToString(), tools._donem, (double)_onToplam, (double)_iskonto, (double)_kdv, _satirlar.Rows, chkKapali.Checked, Convert.ToBoolean(Registry.CurrentUser.CreateSubKey("Mobile " + DataAccessLayer.Diger.Provider).GetValue("Termal", false)));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Belge yazdırılamadı.\n\n" + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void mniGeri_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmHareketKaydet_Closed(object sender, EventArgs e)
        {
            // Only a save made while online sets a code.
            if (_gonderimKodu == 0) return;
            try
            {
                tools.onLineUpload(_gonderimKodu);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Belge sunucuya gönderilirken bir hata meydan geldi." + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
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
        /// Lays out the totals, payment and number fields for a 240 × 294 client area and wires
        /// Load and Closed.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCari = new Label();
            this.lblAraToplamBaslik = new Label();
            this.lblAraToplam = new Label();
            this.lblIskontoBaslik = new Label();
            this.lblIskonto = new Label();
            this.lblKdvBaslik = new Label();
            this.lblKdv = new Label();
            this.lblToplamBaslik = new Label();
            this.lblToplam = new Label();
            this.lblOdeme = new Label();
            this.cmbOdeme = new ComboBox();
            this.chkKapali = new CheckBox();
            this.lblBelgeNo = new Label();
            this.txtSeriNo = new TextBox();
            this.txtBelgeNo = new TextBox();
            this.lblAciklama = new Label();
            this.txtAciklama = new TextBox();
            this.mainMenu1 = new MainMenu();
            this.mniKaydet = new MenuItem();
            this.mniYazdir = new MenuItem();
            this.mniGeri = new MenuItem();
            base.SuspendLayout();
            this.lblCari.Location = new Point(2, 2);
            this.lblCari.Name = "lblCari";
            this.lblCari.Size = new Size(236, 18);
            this.lblAraToplamBaslik.Location = new Point(2, 26);
            this.lblAraToplamBaslik.Name = "lblAraToplamBaslik";
            this.lblAraToplamBaslik.Size = new Size(100, 18);
            this.lblAraToplamBaslik.Text = "Ara Toplam";
            this.lblAraToplam.Location = new Point(105, 26);
            this.lblAraToplam.Name = "lblAraToplam";
            this.lblAraToplam.Size = new Size(130, 18);
            this.lblAraToplam.TextAlign = ContentAlignment.TopRight;
            this.lblIskontoBaslik.Location = new Point(2, 46);
            this.lblIskontoBaslik.Name = "lblIskontoBaslik";
            this.lblIskontoBaslik.Size = new Size(100, 18);
            this.lblIskontoBaslik.Text = "İskonto";
            this.lblIskonto.Location = new Point(105, 46);
            this.lblIskonto.Name = "lblIskonto";
            this.lblIskonto.Size = new Size(130, 18);
            this.lblIskonto.TextAlign = ContentAlignment.TopRight;
            this.lblKdvBaslik.Location = new Point(2, 66);
            this.lblKdvBaslik.Name = "lblKdvBaslik";
            this.lblKdvBaslik.Size = new Size(100, 18);
            this.lblKdvBaslik.Text = "KDV";
            this.lblKdv.Location = new Point(105, 66);
            this.lblKdv.Name = "lblKdv";
            this.lblKdv.Size = new Size(130, 18);
            this.lblKdv.TextAlign = ContentAlignment.TopRight;
            this.lblToplamBaslik.Location = new Point(2, 86);
            this.lblToplamBaslik.Name = "lblToplamBaslik";
            this.lblToplamBaslik.Size = new Size(100, 18);
            this.lblToplamBaslik.Text = "Genel Toplam";
            this.lblToplam.Location = new Point(105, 86);
            this.lblToplam.Name = "lblToplam";
            this.lblToplam.Size = new Size(130, 18);
            this.lblToplam.TextAlign = ContentAlignment.TopRight;
            this.lblOdeme.Location = new Point(2, 112);
            this.lblOdeme.Name = "lblOdeme";
            this.lblOdeme.Size = new Size(100, 18);
            this.lblOdeme.Text = "Ödeme Şekli";
            this.cmbOdeme.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOdeme.Location = new Point(105, 110);
            this.cmbOdeme.Name = "cmbOdeme";
            this.cmbOdeme.Size = new Size(130, 22);
            this.chkKapali.Location = new Point(2, 136);
            this.chkKapali.Name = "chkKapali";
            this.chkKapali.Size = new Size(233, 20);
            this.chkKapali.Text = "Ödeme Kapalı (Nakit)";
            this.lblBelgeNo.Location = new Point(2, 162);
            this.lblBelgeNo.Name = "lblBelgeNo";
            this.lblBelgeNo.Size = new Size(100, 18);
            this.lblBelgeNo.Text = "Seri / Belge No";
            this.txtSeriNo.Location = new Point(105, 160);
            this.txtSeriNo.MaxLength = 4;
            this.txtSeriNo.Name = "txtSeriNo";
            this.txtSeriNo.Size = new Size(40, 23);
            this.txtBelgeNo.Location = new Point(148, 160);
            this.txtBelgeNo.MaxLength = 15;
            this.txtBelgeNo.Name = "txtBelgeNo";
            this.txtBelgeNo.Size = new Size(87, 23);
            this.lblAciklama.Location = new Point(2, 188);
            this.lblAciklama.Name = "lblAciklama";
            this.lblAciklama.Size = new Size(100, 18);
            this.lblAciklama.Text = "Açıklama";
            this.txtAciklama.Location = new Point(105, 186);
            this.txtAciklama.MaxLength = 250;
            this.txtAciklama.Name = "txtAciklama";
            this.txtAciklama.Size = new Size(130, 23);
            this.mainMenu1.MenuItems.Add(this.mniKaydet);
            this.mainMenu1.MenuItems.Add(this.mniYazdir);
            this.mainMenu1.MenuItems.Add(this.mniGeri);
            this.mniKaydet.Text = "Kaydet";
            this.mniKaydet.Click += new EventHandler(this.mniKaydet_Click);
            this.mniYazdir.Text = "Yazdır";
            this.mniYazdir.Click += new EventHandler(this.mniYazdir_Click);
            this.mniGeri.Text = "Geri";
            this.mniGeri.Click += new EventHandler(this.mniGeri_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 294);
            base.Controls.Add(this.txtAciklama);
            base.Controls.Add(this.lblAciklama);
            base.Controls.Add(this.txtBelgeNo);
            base.Controls.Add(this.txtSeriNo);
            base.Controls.Add(this.lblBelgeNo);
            base.Controls.Add(this.chkKapali);
            base.Controls.Add(this.cmbOdeme);
            base.Controls.Add(this.lblOdeme);
            base.Controls.Add(this.lblToplam);
            base.Controls.Add(this.lblToplamBaslik);
            base.Controls.Add(this.lblKdv);
            base.Controls.Add(this.lblKdvBaslik);
            base.Controls.Add(this.lblIskonto);
            base.Controls.Add(this.lblIskontoBaslik);
            base.Controls.Add(this.lblAraToplam);
            base.Controls.Add(this.lblAraToplamBaslik);
            base.Controls.Add(this.lblCari);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Menu = this.mainMenu1;
            base.MinimizeBox = false;
            base.Name = "frmHareketKaydet";
            this.Text = "Belge Kaydet";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.frmHareketKaydet_Load);
            base.Closed += new EventHandler(this.frmHareketKaydet_Closed);
            base.ResumeLayout(false);
        }
    }
}
