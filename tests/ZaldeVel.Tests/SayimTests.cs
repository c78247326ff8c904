/*
 * Drives the stock-count screens end to end through their own event handlers, then checks the
 * local tables and, after a send, the server tables. The constructor resets the server and adds
 * the settings and product rows the counts need. Each test then logs in under its own company
 * code, so it works on a fresh local database filled by Ayarları Al. Ac opens a count screen from
 * its menu tile, Say and Oku feed barcodes and quantities into it, and Miktar and Satirlar read
 * back what was stored. Dispose closes every window between tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>Stock counts: the online count screen and the controlled and uncontrolled counts built on it.</summary>
public class SayimTests : IDisposable
{
    public SayimTests()
    {
        Sunucu.Hazirla();
        // The three pos_gramaj_ayar rows carry 27, 28 and 29. The label 2712345012345 used in Say
        // starts with 27 and holds the code 12345 of the product 3 added below. The
        // stok_sayim_fiyat row names the bi_alisfiyat column.
        Sunucu.Sql("INSERT INTO tbayarlar (ay_alan, ay_degerstr, ay_degerint) VALUES ('pos_gramaj_ayar_1', '', 27), ('pos_gramaj_ayar_2', '', 28), ('pos_gramaj_ayar_3', '', 29), ('stok_sayim_fiyat', 'bi_alisfiyat', NULL)");
        Sunucu.Sql("INSERT INTO tburun (ur_no, ur_kod, ur_adi, ur_grup, ur_kullbirim, ur_kayittar, ur_sube) VALUES (3, '12345', 'PEYNİR', '1', 'KG', NOW(), 1)");
        // Product 3 is counted in KG, and its unit's barcode 12345 is the product code that the
        // weight label carries.
        Sunucu.Sql("INSERT INTO tburunbirim (bi_no, bi_urno, bi_birim, bi_barkod, bi_kullfiyat, bi_satisfiyat1, bi_alisfiyat, bi_sube) VALUES (3, 3, 'KG', '12345', 'FIYAT1', 100, 80, 1)");
    }

    /// <summary>
    /// Closing every form ensures that screens opened here are no longer open when the next test
    /// looks for its own.
    /// </summary>
    public void Dispose() { Formlar.HepsiniKapat(); }

    /// <summary>Opens a count screen from its tile, fetching the products when asked.</summary>
    static T Ac<T>(frmMenu menu, string tile, string handler) where T : frmSayimOnline
    {
        // The tile handler is called with the tile itself as sender. Its prompts are answered Yes
        // and then OK, in that order, and the Yes is the answer that fetches the products.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, handler, Formlar.Alan<PictureBox>(menu, tile)), DialogResult.Yes, DialogResult.OK);
        // T is bound to frmSayimOnline so that the controlled and uncontrolled screens, which
        // derive from it, can be opened here and passed to Say.
        return Formlar.Acik<T>();
    }

    /// <summary>New count: barcode 8690000000001 counted 3, then a weight label of 1.234 kg of product 12345.</summary>
    static List<string> Say(frmSayimOnline sayim)
    {
        Formlar.Cagir(sayim, "mniYeniSayim_Click");
        Formlar.Alan<TextBox>(sayim, "txtAra").Text = "8690000000001";
        Formlar.Cagir(sayim, "btnAra_Click");
        // An ordinary barcode must open the quantity panel. The weight label below sets no
        // quantity, yet Miktar("3") later reads 1.234 for it.
        Assert.True(Formlar.Alan<Panel>(sayim, "pnlMiktarGiris").Visible);
        Formlar.Alan<TextBox>(sayim, "txtMiktar").Text = "3";
        Formlar.Cagir(sayim, "btnTamam_Click");
        Formlar.Alan<TextBox>(sayim, "txtAra").Text = "2712345012345";
        Formlar.Cagir(sayim, "btnAra_Click");
        // Saving goes through the menu item's PerformClick, and its only prompt is answered OK.
        // The first message returned is the one the online test checks for success.
        return Mesajlar.Cevapla(() => Formlar.Alan<MenuItem>(sayim, "mniKaydet").PerformClick(), DialogResult.OK);
    }

    /// <summary>
    /// urno is pasted into the SQL as text, and ExecuteScalarCE hands back a string, hence the
    /// Convert.ToDecimal.
    /// </summary>
    static decimal Miktar(string urno) { return Convert.ToDecimal(tools.ExecuteScalarCE("SELECT sysp_saymiktar FROM tbstoksayimsp WHERE sysp_urno=" + urno)); }

    [Fact]
    public void OnlineCountIsSavedListedReopenedChangedAndSent()
    {
        // Each company code gets its own fresh local database, so nothing left by other tests is
        // counted here.
        frmMenu menu = StartTests.AyarlarAlinmis("J16");
        frmSayimOnline sayim = Ac<frmSayimOnline>(menu, "pcbSayimOnline", "pcbSayimOnline_Click");
        Formlar.Cagir(sayim, "mniYeniSayim_Click");
        Formlar.Alan<TextBox>(sayim, "txtAra").Text = "0000000";
        // An unknown barcode must produce exactly this one message.
        Assert.Equal(new[] { "Ürün bulunamadı." }, Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "btnAra_Click")));
        Formlar.Alan<TextBox>(sayim, "txtAra").Text = "8690000000001";
        Formlar.Cagir(sayim, "btnAra_Click");
        Formlar.Alan<TextBox>(sayim, "txtMiktar").Text = "0";
        Formlar.Cagir(sayim, "btnTamam_Click");
        // A line left at 0 blocks the whole save, so tbstoksayim stays empty.
        Assert.Equal(new[] { "Listenizde miktar girilmemiş olan ürün(ler) var. Lütfen kontrol edin." }, Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "mniKaydet_Click")));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbstoksayim"));
        // Reopening through a new menu drops the refused count and gives Say a fresh screen.
        menu = StartTests.YeniMenu();
        sayim = Ac<frmSayimOnline>(menu, "pcbSayimOnline", "pcbSayimOnline_Click");

        Assert.Equal("Sayım başarıyla kaydedildi.", Say(sayim)[0]);
        // No description was typed, so the saved header carries PDA STOK SAYIM.
        Assert.Equal("PDA STOK SAYIM", tools.ExecuteScalarCE("SELECT stsy_aciklama FROM tbstoksayim"));
        // Barcode 8690000000001 belongs to product 1, counted 3, while product 3 gets 1.234 from
        // the weight label.
        Assert.Equal(3m, Miktar("1"));
        Assert.Equal(1.234m, Miktar("3"));

        DataGrid grid = Formlar.Alan<DataGrid>(sayim, "dtgDataGrid");
        // Once a count is saved, the grid lists counts rather than lines, so one count gives one
        // row.
        Assert.Single(((DataTable)grid.DataSource).Rows);
        // Editing the selected count switches the grid to its two lines.
        Formlar.Cagir(sayim, "mniDuzenle_Click");
        Assert.Equal(2, ((DataTable)grid.DataSource).Rows.Count);
        grid.CurrentCell = new DataGridCell(0, 0);
        // The row at 0 is product 3's weight-label line. After this confirmed delete and the
        // change below, only product 1's line is left, now at 5.
        Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "mniSatirSil_Click"), DialogResult.Yes);
        // The line left moves up to grid row 0 and is changed there.
        Formlar.Cagir(sayim, "mniMiktarDegistir_Click");
        Formlar.Alan<TextBox>(sayim, "txtMiktar").Text = "5";
        Formlar.Cagir(sayim, "btnTamam_Click");
        // The description holds &, < and >, which must reach the server's imp_stoksayimi
        // unchanged.
        Formlar.Alan<TextBox>(sayim, "txtAciklama").Text = "Raf & Depo <A>";
        Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "mniKaydet_Click"));
        // Saving an edited count rewrites it in place, so there is still one header and one line.
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbstoksayim"));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbstoksayimsp"));
        Assert.Equal(5m, Miktar("1"));

        menu = StartTests.YeniMenu();
        StartTests.VeriGonder(menu);
        // Only the first character is compared, so any decimal digits the server keeps after the 5
        // do not matter.
        Assert.Equal("5", Sunucu.Scalar("SELECT sysp_saymiktar FROM imp_stoksayimi_kalem").Substring(0, 1));
        Assert.Equal("Raf & Depo <A>", Sunucu.Scalar("SELECT stsy_aciklama FROM imp_stoksayimi"));
        // After a successful send, the local count is removed.
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbstoksayim"));
    }

    /// <summary>
    /// One scan: search for the barcode, enter the quantity, then confirm. In the save-every-line
    /// test, a repeat scan of a barcode adds to that barcode's existing line.
    /// </summary>
    static void Oku(frmSayimOnline sayim, string barkod, string miktar)
    {
        Formlar.Alan<TextBox>(sayim, "txtAra").Text = barkod;
        Formlar.Cagir(sayim, "btnAra_Click");
        Formlar.Alan<TextBox>(sayim, "txtMiktar").Text = miktar;
        Formlar.Cagir(sayim, "btnTamam_Click");
    }

    /// <summary>
    /// Lists a count's lines as barcode=quantity, joined by | and sorted by barcode. The 0.###
    /// format drops trailing zeros, so 4.0000 prints as 4 and 1.234 stays 1.234.
    /// </summary>
    static string Satirlar(string sayimNo)
    {
        List<string> satirlar = new List<string>();
        foreach (DataRow r in tools.ExecuteCE("SELECT sysp_bi_barkod, sysp_saymiktar FROM tbstoksayimsp WHERE sysp_stoksayimno=" + sayimNo + " ORDER BY sysp_bi_barkod"))
            satirlar.Add(r[0] + "=" + Convert.ToDecimal(r[1]).ToString("0.###"));
        return string.Join("|", satirlar);
    }

    [Fact]
    public void SaveEveryLineModeKeepsEachCountAndLineApart()
    {
        // A second barcode for product 1, so that two lines of the same product can be told apart
        // by barcode.
        Sunucu.Sql("INSERT INTO tburunbirim (bi_no, bi_urno, bi_birim, bi_barkod, bi_kullfiyat, bi_satisfiyat1, bi_alisfiyat, bi_sube) VALUES (4, 1, 'ADET', '8690000000009', 'FIYAT1', 10, 8, 1)");
        // The Kaydet registry value switches on saving each line as it is scanned. The finally
        // block turns it off again so that other tests see the normal mode.
        Sunucu.Kayit.SetValue("Kaydet", true);
        try
        {
            frmSayimOnline sayim = Ac<frmSayimOnline>(StartTests.AyarlarAlinmis("J16K"), "pcbSayimOnline", "pcbSayimOnline_Click");
            Formlar.Cagir(sayim, "mniYeniSayim_Click");
            // The header exists as soon as the new count starts, before any save, so its number
            // can be read here.
            string a = tools.ExecuteScalarCE("SELECT MAX(stsy_no) FROM tbstoksayim");
            Oku(sayim, "8690000000001", "3");
            Oku(sayim, "8690000000009", "2");
            Oku(sayim, "8690000000001", "1");
            // Lines are stored before saving. The two scans of 8690000000001 add up, 3 + 1 = 4,
            // while 8690000000009 keeps its own line of 2.
            Assert.Equal("8690000000001=4|8690000000009=2", Satirlar(a));
            Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "mniKaydet_Click"));
            // Saving keeps the single header, and its lines stay as they were.
            Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbstoksayim"));
            a = tools.ExecuteScalarCE("SELECT MAX(stsy_no) FROM tbstoksayim");
            Assert.Equal("8690000000001=4|8690000000009=2", Satirlar(a));
            // Backdating the first count makes it the older one before the second count is made.
            tools.ExecuteNonQueryCE("UPDATE tbstoksayim SET stsy_tarih='2020-01-01 00:00:00'");

            Formlar.Cagir(sayim, "mniYeniSayim_Click");
            Oku(sayim, "8690000000002", "1");
            Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "mniKaydet_Click"));
            string b = tools.ExecuteScalarCE("SELECT MAX(stsy_no) FROM tbstoksayim");

            // The older count, second in the list, is edited: a new line and a deleted one touch only its lines.
            DataGrid grid = Formlar.Alan<DataGrid>(sayim, "dtgDataGrid");
            grid.CurrentCell = new DataGridCell(1, 0);
            Formlar.Cagir(sayim, "mniDuzenle_Click");
            Oku(sayim, "8690000000002", "7");
            grid.CurrentCell = new DataGridCell(1, 0);
            // Row 1 of count a's lines is deleted. The assertions show it was 8690000000009, while
            // the new 8690000000002 line of 7 stays.
            Mesajlar.Cevapla(() => Formlar.Cagir(sayim, "mniSatirSil_Click"), DialogResult.Yes);
            Assert.Equal("8690000000001=4|8690000000002=7", Satirlar(a));
            // Count b keeps only its own line.
            Assert.Equal("8690000000002=1", Satirlar(b));
        }
        finally { Sunucu.Kayit.SetValue("Kaydet", false); }
    }

    [Fact]
    public void ControlledCountAddsStockOnHandAndPrice()
    {
        frmSayimKontrollu sayim = Ac<frmSayimKontrollu>(StartTests.AyarlarAlinmis("J15"), "pcbSayimKontrollu", "pcbSayimKontrollu_Click");
        Say(sayim);
        DataRow satir = tools.ExecuteCE("SELECT sysp_mevmiktar, sysp_urfiyat FROM tbstoksayimsp WHERE sysp_urno=1")[0];
        // The controlled count stores the on-hand quantity 5 and the price 8 next to product 1's
        // counted line.
        Assert.Equal(5m, satir["sysp_mevmiktar"]);
        Assert.Equal(8m, satir["sysp_urfiyat"]);
    }

    [Fact]
    public void UncontrolledCountSavesTheScans()
    {
        frmSayimKontrolsuz sayim = Ac<frmSayimKontrolsuz>(StartTests.AyarlarAlinmis("J14"), "pcbSayimKontrolsuz", "pcbSayimKontrolsuz_Click");
        Say(sayim);
        // The uncontrolled count keeps the scanned 3 but leaves sysp_mevmiktar at 0.
        Assert.Equal(3m, Miktar("1"));
        Assert.Equal(0m, Convert.ToDecimal(tools.ExecuteScalarCE("SELECT sysp_mevmiktar FROM tbstoksayimsp WHERE sysp_urno=1")));
    }
}
