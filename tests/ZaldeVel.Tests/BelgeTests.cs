/*
 * Saves each kind of document through its forms, then checks the device tables, stock, the
 * customer's balance and the upload to the server. Kaydet is the shared path: it picks the
 * customer, puts U1 in the basket with one piece and U2 with two, then saves. The figures asserted
 * below follow from that basket. The sales test shows stock starting at 5 for U1 and 7 for U2,
 * since 4 and 5 are left after the sale. In the print test the prices are 10 and 20 before tax,
 * and the asserted totals add up from these.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>Documents: tile → customer list → Devam → basket (frmHareketBaslangic) → save (frmHareketKaydet).</summary>
public class BelgeTests : IDisposable
{
    /// <summary>
    /// Runs before every test, since xUnit makes a new instance each time.
    /// </summary>
    public BelgeTests() { Sunucu.Hazirla(); }

    /// <summary>
    /// Closes every form after each test, so the next test's Formlar.Acik starts clean.
    /// </summary>
    public void Dispose() { Formlar.HepsiniKapat(); }

    /// <summary>Starts a document from a menu tile with U1 by barcode (1 piece) and U2 from the group tree (2 pieces), and saves it.</summary>
    public static List<string> Kaydet(frmMenu menu, string tile)
    {
        // Opens the invoices tile, then the given document tile, chooses the customer and
        // continues to the basket.
        Formlar.CariSecDevam(menu, "pcbFaturalar_Click", tile);

        frmHareketBaslangic sepet = Formlar.Acik<frmHareketBaslangic>();
        Formlar.Alan<TextBox>(sepet, "txtAra").Text = "8690000000001";
        // The barcode search alone puts U1 in the basket; the count of 2 below relies on it.
        Formlar.Cagir(sepet, "btnAra_Click");
        TreeView agac = Formlar.Alan<TreeView>(sepet, "twUrun");
        agac.Nodes[0].Expand();
        foreach (TreeNode urun in agac.Nodes[0].Nodes) if (urun.Text == "İKİNCİ ÜRÜN") agac.SelectedNode = urun;
        Formlar.Alan<TextBox>(sepet, "txtMiktar").Text = "2";
        Formlar.Cagir(sepet, "btnEkle_Click");
        Assert.Equal(2, sepet.listBox1.Items.Count);
        Formlar.Cagir(sepet, "mniDevam_Click");
        frmHareketKaydet kaydet = Formlar.Acik<frmHareketKaydet>();
        // Only the messages from saving are returned. mniGeri_Click is called after them, before
        // returning.
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(kaydet, "mniKaydet_Click"));
        Formlar.Cagir(kaydet, "mniGeri_Click");
        return mesajlar;
    }

    /// <summary>
    /// Converts the scalar to decimal so that stock and balances compare as numbers.
    /// </summary>
    static decimal Ondalik(string sql) { return Convert.ToDecimal(tools.ExecuteScalarCE(sql)); }

    [Fact]
    public void SalesInvoiceWritesLinesStockBalanceAndDebt()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J1");
        // 59 is 1 × 10 + 2 × 20 = 50 before tax, plus 9 tax. The sale also leaves stock 4 and 5,
        // sets customer 1's balance to -59, writes one debt row and opens the collection form.
        Assert.Equal("Belge kaydedildi.", Kaydet(menu, "pcbSatisFaturasi")[0]);
        DataRow fatura = tools.ExecuteCE("SELECT st_id, st_tutar, st_belgeturu, st_gonderim FROM tbsatis2008")[0];
        Assert.Equal("PDA SATIŞ FATURASI", fatura["st_belgeturu"]);
        Assert.Equal(59m, fatura["st_tutar"]);
        Assert.Equal("2", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsepet2008 WHERE sp_satisno=" + fatura["st_id"]));
        Assert.Equal(4m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));
        Assert.Equal(5m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=2"));
        Assert.Equal(-59m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbborc2008 WHERE bc_izahat='Satış Fatura'"));
        Assert.NotNull(Formlar.Acik<frmTahsilat>());
    }

    [Fact]
    public void OrderTouchesNeitherStockNorBalance()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J2");
        Kaydet(menu, "pcbSatisSiparisi");
        // An order writes only its own tables: U1's stock stays 5 and the balance stays 0.
        Assert.Equal("PDA SATIŞ SİPARİŞİ", tools.ExecuteScalarCE("SELECT sipsat_belgeturu FROM tbsipsat"));
        Assert.Equal("2", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsipsatsepet"));
        Assert.Equal(5m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));
        Assert.Equal(0m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));
    }

    [Fact]
    public void ReturnAndPurchaseBringStockInAndRaiseTheBalance()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J3");
        // The return brings U1's stock from 5 to 6 and the balance to +59. The purchase then
        // brings stock to 7. The return is stored in tbalis2008 too, which is why the purchase row
        // is picked by st_belgeturu.
        Kaydet(menu, "pcbIadeFaturasi");
        Assert.Equal("PDA SATIŞTAN İADE", tools.ExecuteScalarCE("SELECT st_belgeturu FROM tbalis2008"));
        Assert.Equal(6m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));
        Assert.Equal(59m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));

        Kaydet(menu, "pcbAlisFaturasi");
        DataRow alis = tools.ExecuteCE("SELECT st_tutar FROM tbalis2008 WHERE st_belgeturu='PDA ALIŞ FATURASI'")[0];
        Assert.Equal(44.84m, alis["st_tutar"]);
        Assert.Equal(7m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));
        Assert.Equal("2", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbodeme2008 WHERE od_izahat='Alış Fatura'"));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcariislem WHERE ci_islem='A'"));
    }

    [Fact]
    public void AnEmptyBasketIsRefused()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J1B");
        // Sets the customer row and opens an empty document directly, without going through the
        // tiles. Devam is then refused and the save form never opens.
        DataAccessLayer.Cari.GerekliBilgiler = tools.ExecuteCE("SELECT cr_adi, cr_kod, cr_no, cr_iskonto, cr_doviz, 0 AS carisube_id FROM tbcari")[0];
        tools.NewDocument(1);
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(Formlar.Acik<frmHareketBaslangic>(), "mniDevam_Click"));
        Assert.Equal(new[] { "Sepette ürün bulunmamaktadır." }, mesajlar);
        Assert.Null(Formlar.Acik<frmHareketKaydet>());
    }

    [Fact]
    public void EditingReplacesTheInvoiceAndViewingSavesNothing()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J36B");
        Kaydet(menu, "pcbSatisFaturasi");
        menu = StartTests.YeniMenu();

        frmBelgeler belgeler = Belgeler(menu);
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgedeDegisiklik_Click"));
        frmHareketBaslangic sepet = Formlar.Acik<frmHareketBaslangic>();
        // The edited invoice reopens with its 2 lines, and searching U2 adds a third.
        Assert.Equal(2, sepet.listBox1.Items.Count);
        Formlar.Alan<TextBox>(sepet, "txtAra").Text = "U2";
        Formlar.Cagir(sepet, "btnAra_Click");
        Formlar.Cagir(sepet, "mniDevam_Click");
        Mesajlar.Cevapla(() => Formlar.Cagir(Formlar.Acik<frmHareketKaydet>(), "mniKaydet_Click"));

        // The invoice is replaced, not added: there is still one row but 3 lines. U2's stock is 7
        // - 2 - 1 = 4, and the balance is -59 - 23,60 = -82,60.
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsatis2008"));
        Assert.Equal("3", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsepet2008"));
        Assert.Equal(4m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=2"));
        Assert.Equal(-82.6m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));

        belgeler = Belgeler(StartTests.YeniMenu());
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgeyiGoruntule_Click"));
        frmHareketKaydet goruntu = Formlar.Acik<frmHareketKaydet>();
        // Viewing disables saving and shows the total 82,60.
        Assert.False(Formlar.Alan<MenuItem>(goruntu, "mniKaydet").Enabled);
        Assert.Equal("82,60", Formlar.Alan<Label>(goruntu, "lblToplam").Text);

        // An invoice whose lines are gone is refused, and the list stays open.
        tools.ExecuteNonQueryCE("DELETE FROM tbsepet2008");
        belgeler = Belgeler(StartTests.YeniMenu());
        Assert.Equal(new[] { "Belgenin ürün kalemleri bulunamadı." }, Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgeyiGoruntule_Click")));
        Assert.True(belgeler.Visible);
    }

    /// <summary>Opens Belgeler on its Satışlar list with the first invoice selected.</summary>
    static frmBelgeler Belgeler(frmMenu menu)
    {
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbBelgeler_Click", Formlar.Alan<PictureBox>(menu, "pcbBelgeler")));
        frmBelgeler belgeler = Formlar.Acik<frmBelgeler>();
        // After the index is set, both handlers are called directly to load the list and select
        // its first row.
        Formlar.Alan<ComboBox>(belgeler, "cbBelgeTuru").SelectedIndex = 1;
        Formlar.Cagir(belgeler, "cbBelgeTuru_SelectedValueChanged");
        Formlar.Cagir(belgeler, "dgSatis_CurrentCellChanged");
        return belgeler;
    }

    [Fact]
    public void SendUploadsEachDocumentType()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J11B");
        // All four document types are saved and then sent. imp_alis gets two rows, the return and
        // the purchase; the order brings its 2 lines. The device tables are empty afterwards.
        foreach (string tile in new[] { "pcbSatisFaturasi", "pcbSatisSiparisi", "pcbIadeFaturasi", "pcbAlisFaturasi" }) Kaydet(menu, tile);
        StartTests.VeriGonder(menu);
        Assert.Equal("PDA SATIŞ FATURASI", Sunucu.Scalar("SELECT st_belgeturu FROM imp_satis"));
        Assert.Equal("2", Sunucu.Scalar("SELECT COUNT(*) FROM imp_alis"));
        Assert.Equal("1", Sunucu.Scalar("SELECT COUNT(*) FROM imp_siparis"));
        Assert.Equal("2", Sunucu.Scalar("SELECT COUNT(*) FROM imp_siparis_kalem"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsatis2008"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsipsat"));
    }

    [Fact]
    public void AnInvoiceIsPrintedWithTheBranchDesign()
    {
        // Server rows for branch 1: page settings, a payment term, a company, and the layout of
        // design 3 'Satış Faturası', each field with its left, top and width.
        Sunucu.Sql("INSERT INTO tbsubeayar (sa_sube, sa_fatsat_ayar3) VALUES (1, 'A5|400|300|1')");
        Sunucu.Sql("INSERT INTO tbodemesekli (os_id, os_kodu, os_adi, os_gun) VALUES (1, 'P', 'PEŞİN', '0')");
        Sunucu.Sql("INSERT INTO tbsirket (si_id, si_unvan) VALUES (1, 'FİRMA')");
        Sunucu.Sql("INSERT INTO tbduzen (dz_alan, dz_tablo, dz_aciklama, dz_sol, dz_ust, dz_genislik, dz_subeno, dz_dizaynismi, dz_dizaynno) VALUES "
            + "('cr_adi', 'cari', '', 10, 32, 200, 1, 'Satış Faturası', 3), ('sp_urunadi', 'sepet', '', 10, 160, 150, 1, 'Satış Faturası', 3), "
            + "('sp_adet', 'sepet', '', 160, 160, 40, 1, 'Satış Faturası', 3), ('sp_fiyat', 'sepet', '', 210, 160, 60, 1, 'Satış Faturası', 3), "
            + "('sp_tutar', 'sepet', '', 300, 160, 60, 1, 'Satış Faturası', 3), ('ft_ontoplam', 'toplam', '', 300, 368, 60, 1, 'Satış Faturası', 3), "
            + "('topkdv', 'toplam', '', 300, 384, 60, 1, 'Satış Faturası', 3), ('tutar', 'toplam', '', 300, 400, 60, 1, 'Satış Faturası', 3), ('st_tutaryazi', 'toplam', '', 10, 416, 380, 1, 'Satış Faturası', 3), "
            + "('sipsat_saat', 'cari', '', 250, 32, 40, 1, 'Satış Faturası', 3), ('st_satici', 'toplam', '', 10, 432, 100, 1, 'Satış Faturası', 3)");
        frmMenu menu = StartTests.AyarlarAlinmis("J1P");
        // Collection after saving is turned off, and thermal printing is on with device 0. The
        // finally block restores these values; DeleteValue with false does not throw when BaudRate
        // is missing.
        Sunucu.Kayit.SetValue("KaydettiktenSonraTahsilat", false);
        Sunucu.Kayit.SetValue("Termal", true);
        Sunucu.Kayit.SetValue("TermalCihaz", "0");
        try
        {
            Formlar.CariSecDevam(menu, "pcbFaturalar_Click", "pcbSatisFaturasi");
            frmHareketBaslangic sepet = Formlar.Acik<frmHareketBaslangic>();
            Formlar.Alan<TextBox>(sepet, "txtAra").Text = "U1";
            Formlar.Cagir(sepet, "btnAra_Click");
            // The quantity 3 is set before U2 is searched, so U1 has 1 and U2 has 3. That gives 10
            // + 60 = 70 before tax, 12,60 tax and 82,60 in total.
            Formlar.Alan<TextBox>(sepet, "txtMiktar").Text = "3";
            Formlar.Alan<TextBox>(sepet, "txtAra").Text = "U2";
            Formlar.Cagir(sepet, "btnAra_Click");
            Formlar.Cagir(sepet, "mniDevam_Click");
            frmHareketKaydet kaydet = Formlar.Acik<frmHareketKaydet>();
            Mesajlar.Cevapla(() => Formlar.Cagir(kaydet, "mniKaydet_Click"));
            // The file named by ZALDEVEL_PRINTER is deleted so that only this printout is read.
            System.IO.File.Delete(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
            // One line a page: the first page ends with the carried total, the second holds the footer.
            Assert.Equal(new[] { "Veriler Yazıcıya Gönderildi.", "Veriler Yazıcıya Gönderildi." }, Mesajlar.Cevapla(() => Formlar.Cagir(kaydet, "mniYazdir_Click")));
            string fis = System.IO.File.ReadAllText(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
            Assert.Contains("TEST MUSTERI", fis);
            Assert.Matches("TEST URUN +1,00 +10,00 +10,00", fis);
            Assert.Matches("IKINCI URUN +3,00 +20,00 +60,00", fis);
            // After U1's line the page carries 10,00 forward, indented by 48 spaces.
            Assert.Matches("\n {48}Nakli Yekun: +10,00", fis);
            Assert.Matches(" 70,00\\s+12,60\\s+82,60", fis);
            Assert.Contains("Yalniz seksen iki TL. altmis Kr.", fis);
            // The invoice's time, as stored in st_tarih, must appear on the print. tools.oku is
            // checked on its own with 101500.
            Assert.Contains(Convert.ToDateTime(tools.ExecuteScalarCE("SELECT st_tarih FROM tbsatis2008")).ToShortTimeString(), fis);
            Assert.Contains("SATIS 1", fis);
            Assert.Equal("yüz bir bin beş yüz ", tools.oku("101500"));

            // A serial printer at 115200 baud: the port cannot open here, and says so.
            Sunucu.Kayit.SetValue("Termal", false);
            // With thermal printing off and BaudRate 115200 the port cannot open, and the message
            // starts with BELGE KAYDEDİLDİ.
            Sunucu.Kayit.SetValue("BaudRate", "115200");
            Assert.StartsWith("BELGE KAYDEDİLDİ.", Mesajlar.Cevapla(() => Formlar.Cagir(kaydet, "mniYazdir_Click"))[0]);
        }
        finally
        {
            Sunucu.Kayit.SetValue("Termal", false);
            Sunucu.Kayit.DeleteValue("BaudRate", false);
            Sunucu.Kayit.SetValue("KaydettiktenSonraTahsilat", true);
        }
    }
}
