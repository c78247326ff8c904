/*
 * Exercises depot movements by filling frmDepoHareket through its own controls and saving with
 * Devam. It then reads tbdepohareket, the basket and the stock tables locally, and the imp_ tables
 * on the server after sending. Depot 1 from Hazirla is the vehicle side and 2 is MERKEZ, and the
 * constructor adds 3. Product 1 starts with 5 units and product 2 with 7, priced 10 and 20.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>Depot movements (frmDepoHareket): transfer, vehicle loading and unloading.</summary>
public class DepoTests : IDisposable
{
    public DepoTests()
    {
        Sunucu.Hazirla();
        // A third depot in branch 1, used as the other side of transfers and unloads.
        Sunucu.Sql("INSERT INTO tbdepo (dp_no, dp_adi, dp_sube) VALUES (3, 'ŞUBE', 1)");
    }

    public void Dispose() { Formlar.HepsiniKapat(); }

    /// <summary>Opens the depot form from a tile, picks the free depot side, adds products and saves.</summary>
    static List<string> Kaydet(frmMenu menu, string tile, int? cikis, int? giris, params string[] urunler)
    {
        // Every tile goes through pcbDepoHareketi_Click, which receives the tile as sender.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbDepoHareketi_Click", Formlar.Alan<PictureBox>(menu, tile)));
        frmDepoHareket depo = Formlar.Acik<frmDepoHareket>();
        Formlar.Etkin(depo);
        // A null depot leaves that side as the form set it for the tile, e.g. the vehicle when
        // loading.
        if (cikis.HasValue) Formlar.Alan<ComboBox>(depo, "cmbCikisDepo").SelectedValue = cikis.Value;
        if (giris.HasValue) Formlar.Alan<ComboBox>(depo, "cmbGirisDepo").SelectedValue = giris.Value;
        // urunler holds pairs of search text (code or barcode) and quantity. The quantity is
        // entered before each search, and the search handler adds the product to the basket.
        for (int i = 0; i < urunler.Length; i += 2)
        {
            Formlar.Alan<TextBox>(depo, "txtMiktar").Text = urunler[i + 1];
            Formlar.Alan<TextBox>(depo, "txtAra").Text = urunler[i];
            Formlar.Cagir(depo, "btnAra_Click");
        }
        // Returns the texts of the boxes Devam raised, each answered OK.
        return Mesajlar.Cevapla(() => Formlar.Cagir(depo, "mniDevam_Click"));
    }

    static decimal Stok(int urno) { return Convert.ToDecimal(tools.ExecuteScalarCE("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=" + urno)); }

    [Fact]
    public void LoadingAndUnloadingMoveTheVehicleStock()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J7");
        // Loads 2 of product 1 by barcode and 3 of U2 from depot 2 into the vehicle, so dh_tutar
        // is 2×10 + 3×20 = 80.
        Assert.Equal(new[] { "Depo hareketi kaydedildi." }, Kaydet(menu, "pcbAracYukleme", 2, null, "8690000000001", "2", "U2", "3"));
        DataRow hareket = tools.ExecuteCE("SELECT dh_no, dh_cikisdepo, dh_girisdepo, dh_tutar, dh_belgeturu FROM tbdepohareket")[0];
        Assert.Equal("ARAÇ YÜKLEME", hareket["dh_belgeturu"]);
        Assert.Equal((short)2, hareket["dh_cikisdepo"]);
        Assert.Equal((short)1, hareket["dh_girisdepo"]);
        Assert.Equal(80m, hareket["dh_tutar"]);
        Assert.Equal("2", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbdeposepet WHERE so_hareketno=" + hareket["dh_no"]));
        // Two stock rows per basket line, so four for two lines.
        Assert.Equal("4", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbstok2008 WHERE so_izahat='Depo Hareket Fişi'"));
        // Vehicle stock: product 1 goes 5 + 2 = 7, product 2 goes 7 + 3 = 10.
        Assert.Equal(7m, Stok(1));
        Assert.Equal(10m, Stok(2));

        // Unloading 1 of product 1 from the vehicle into depot 3 takes its stock from 7 to 6.
        Kaydet(menu, "pcbAracBosaltma", null, 3, "8690000000001", "1");
        Assert.Equal(6m, Stok(1));
        Assert.Equal("ARAÇ BOŞALTMA", tools.ExecuteScalarCE("SELECT dh_belgeturu FROM tbdepohareket WHERE dh_girisdepo=3"));

        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAracStok_Click", Formlar.Alan<PictureBox>(menu, "pcbAracStok")));
        DataView arac = (DataView)Formlar.Alan<DataGrid>(Formlar.Acik<frmAracStok>(), "dataGrid1").DataSource;
        // The vehicle stock screen lists both products.
        Assert.Equal(2, arac.Count);
    }

    [Fact]
    public void ATransferLeavesTheVehicleAloneAndTheSameDepotOrAnEmptyBasketIsRefused()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J6");
        // An empty basket is refused even with two different depots.
        Assert.Equal(new[] { "Sepette ürün bulunmamaktadır." }, Kaydet(menu, "pcbDepoHareketi", 2, 3));
        Assert.Equal(new[] { "Çıkış ve giriş deposu aynı olamaz." }, Kaydet(menu, "pcbDepoHareketi", 2, 2, "U1", "1"));
        // The refused save leaves its form open, so it is closed before the next form is looked
        // up.
        Formlar.Acik<frmDepoHareket>().Close();
        Kaydet(menu, "pcbDepoHareketi", 2, 3, "U1", "1");
        Assert.Equal("DEPO TRANSFERİ", tools.ExecuteScalarCE("SELECT dh_belgeturu FROM tbdepohareket"));
        // A transfer between 2 and 3 leaves the vehicle's stock of product 1 at 5.
        Assert.Equal(5m, Stok(1));

        menu = StartTests.YeniMenu();
        StartTests.VeriGonder(menu);
        Assert.Equal("DEPO TRANSFERİ", Sunucu.Scalar("SELECT dh_belgeturu FROM imp_depohareket"));
        Assert.Equal("1", Sunucu.Scalar("SELECT COUNT(*) FROM imp_depohareket_kalem"));
        // Sending moves the movement to imp_depohareket with its one line and empties the local
        // table.
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbdepohareket"));
    }

    [Fact]
    public void TheSlipIsPrintedWithTheBranchDesignAfterAnOnlineSaveAndSentOnClosing()
    {
        // Branch 1 gets slip settings and a design numbered 3 that places header, basket and total
        // fields at fixed positions.
        Sunucu.Sql("INSERT INTO tbsubeayar (sa_sube, sa_dhf_ayar3) VALUES (1, 'A5|400|300|1')");
        Sunucu.Sql("INSERT INTO tbduzen (dz_alan, dz_tablo, dz_aciklama, dz_sol, dz_ust, dz_genislik, dz_hizalama, dz_subeno, dz_dizaynismi, dz_dizaynno) VALUES "
            + "('dh_girisdepo', 'hareket', '', 10, 32, 200, '', 1, 'Depo Hareket Fişi', 3), ('ur_adi', 'sepet', '', 10, 160, 150, '', 1, 'Depo Hareket Fişi', 3), "
            + "('so_adet', 'sepet', '', 160, 160, 40, 'right', 1, 'Depo Hareket Fişi', 3), ('so_fiyatsatis', 'sepet', '', 210, 160, 60, 'right', 1, 'Depo Hareket Fişi', 3), "
            + "('so_fiyattutar', 'sepet', '', 300, 160, 60, 'right', 1, 'Depo Hareket Fişi', 3), ('geneltoplam', 'toplam', '', 300, 400, 60, 'right', 1, 'Depo Hareket Fişi', 3), "
            + "('geneltutar', 'toplam', '', 300, 416, 60, 'right', 1, 'Depo Hareket Fişi', 3), ('so_uradi', 'hareket', '', 10, 8, 150, '', 1, 'Depo Hareket Fişi', 3), "
            + "('so_uradi', 'toplam', '', 10, 432, 150, '', 1, 'Depo Hareket Fişi', 3)");
        // Online mode, thermal printing and device 0 are on for this test; the finally turns the
        // two switches back off.
        Sunucu.Kayit.SetValue("OnLineCalisiliyor", true);
        Sunucu.Kayit.SetValue("Termal", true);
        Sunucu.Kayit.SetValue("TermalCihaz", "0");
        try
        {
            frmMenu menu = StartTests.AyarlarAlinmis("J7P");
            // An earlier slip: its lines must not reach the one printed.
            Kaydet(menu, "pcbAracYukleme", 2, null, "U2", "1");
            Kaydet(menu, "pcbAracYukleme", 2, null, "8690000000001", "2", "U2", "3");
            // The printer file is removed so only this print is read.
            System.IO.File.Delete(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
            // One line a page: both pages reach the thermal printer.
            Assert.Equal(new[] { "Veriler Yazıcıya Gönderildi.", "Veriler Yazıcıya Gönderildi." }, Mesajlar.Cevapla(() => Formlar.Acik<frmDepoHareket>().Menu.MenuItems[1].PerformClick()));
            string fis = System.IO.File.ReadAllText(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
            Assert.Contains("ARAC", fis);
            // Turkish letters come out plain, so TEST ÜRÜN prints as TEST URUN. The line amounts
            // are 2 × 10,00 = 20,00 and 3 × 20,00 = 60,00.
            Assert.Matches("TEST URUN +2,00 +10,00 +20,00", fis);
            Assert.Matches("IKINCI URUN +3,00 +20,00 +60,00", fis);
            Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(fis, "TEST URUN").Count);
            // 80,00 is 2×10 + 3×20, and 94,40 is that amount with 18% added: 80 × 1,18.
            Assert.Matches(" 94,40\\s+80,00", fis);

            // Closing the online form sends the slips: 1 line from the first and 2 from the second
            // make 3 on the server.
            Mesajlar.Cevapla(() => Formlar.Acik<frmDepoHareket>().Close());
            Assert.Equal("3", Sunucu.Scalar("SELECT COUNT(*) FROM imp_depohareket_kalem"));
            Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbdepohareket"));
        }
        finally
        {
            Sunucu.Kayit.SetValue("Termal", false);
            Sunucu.Kayit.SetValue("OnLineCalisiliyor", false);
        }
    }
}
