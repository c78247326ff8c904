/*
 * Drives the settings, product-label and vehicle-stock forms the way a user would, then checks the
 * results. Forms are opened and their handlers and fields are reached by name through Formlar, and
 * the message boxes shown on the way are answered by Mesajlar.Cevapla, which gives back their
 * texts. Saved settings are read back from the registry key Sunucu.Kayit, device data through
 * tools, and server data through Sunucu. That key outlives a test, so a test that changes a value
 * there puts it back itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>Settings (frmAyarlar), product lookup (frmEtiket) and vehicle stock (frmAracStok).</summary>
public class AyarlarTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for every test, so Sunucu.Hazirla runs before each one.
    /// </summary>
    public AyarlarTests() { Sunucu.Hazirla(); }

    /// <summary>
    /// Runs after every test, even a failing one, so Formlar.Acik in the next test cannot find a
    /// form left open by this one.
    /// </summary>
    public void Dispose() { Formlar.HepsiniKapat(); }

    static frmAyarlar Ayarlar(frmMenu menu)
    {
        // The tile's PictureBox is passed as the handler's sender; any messages shown while the
        // form opens are answered and dropped.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAyarlar_Click", Formlar.Alan<PictureBox>(menu, "pcbAyarlar")));
        return Formlar.Acik<frmAyarlar>();
    }

    [Fact]
    public void SettingsAreSavedToTheRegistryAndFollowed()
    {
        // Settings have already been fetched for J42, so the IP box starts with the test server's
        // loopback address.
        frmAyarlar ayarlar = Ayarlar(StartTests.AyarlarAlinmis("J42"));
        Assert.Equal("127.0.0.1:" + Sunucu.Port, Formlar.Alan<TextBox>(ayarlar, "txtip").Text);
        Formlar.Alan<CheckBox>(ayarlar, "chkOnLineCalis").Checked = true;
        Formlar.Alan<CheckBox>(ayarlar, "chkTermal").Checked = true;
        Formlar.Alan<ComboBox>(ayarlar, "cmbTermalCihaz").SelectedIndex = 1;
        // DialogResult.Yes is the answer given to the message boxes shown while saving; the saved
        // notice must be among the returned texts.
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "mniKaydet_Click"), DialogResult.Yes);
        Assert.Contains("Ayarlar kaydedildi", string.Join("|", mesajlar));
        Assert.True(DataAccessLayer.Diger.IsWorkingOnLine);
        // The checkboxes and the combo index are read back from the registry. The server type
        // stays Lokal because no radio button was changed.
        Assert.Equal("True", Sunucu.Kayit.GetValue("OnLineCalisiliyor").ToString());
        Assert.Equal("True", Sunucu.Kayit.GetValue("Termal").ToString());
        Assert.Equal("1", Sunucu.Kayit.GetValue("TermalCihaz").ToString());
        Assert.Equal("Lokal", Sunucu.Kayit.GetValue("Sunucu Tipi"));
        Assert.True(tools.GetToken());
        // These two values are switched back off here so that later tests do not run online or
        // print thermally.
        Sunucu.Kayit.SetValue("OnLineCalisiliyor", false);
        Sunucu.Kayit.SetValue("Termal", false);

        // Internet keeps the local server's address and its own one apart.
        ayarlar = Ayarlar(StartTests.YeniMenu());
        Formlar.Alan<RadioButton>(ayarlar, "rbInternet").Checked = true;
        Formlar.Alan<TextBox>(ayarlar, "txtRemoteWsURL").Text = "http://uzak.example";
        Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "mniKaydet_Click"));
        Assert.Equal("Internet", Sunucu.Kayit.GetValue("Sunucu Tipi"));
        // Although Internet was chosen, IP still holds the local address, and reopening the form
        // shows the remote URL again.
        Assert.Equal("127.0.0.1:" + Sunucu.Port, Sunucu.Kayit.GetValue("IP"));
        Assert.Equal("http://uzak.example", Formlar.Alan<TextBox>(Ayarlar(StartTests.YeniMenu()), "txtRemoteWsURL").Text);
    }

    [Fact]
    public void ConnectionAndPortTestsAnswerWithTheirMessages()
    {
        // Settings are opened from the login form before any sign-in, with Sirket emptied.
        frmLogin login = new frmLogin();
        login.Show();
        DataAccessLayer.Diger.Sirket = "";
        Formlar.Cagir(login, "mniAyarlar_Click");
        frmAyarlar ayarlar = Formlar.Acik<frmAyarlar>();
        Assert.Equal(new[] { "Sunucu bağlantısı sağlandı." }, Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnConTest_Click")));
        Sunucu.Kayit.SetValue("IP", "127.0.0.1:1");
        // Nothing listens on loopback port 1, so this connection test must give the failure text.
        // The working address is restored before the port tests.
        Assert.Equal(new[] { "Sunucuya bağlanılamadı. Lütfen ağ bağlantılarınızı kontrol edin." }, Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnConTest_Click")));
        Sunucu.Kayit.SetValue("IP", "127.0.0.1:" + Sunucu.Port);

        // The invoice printer test must give exactly one message, whatever its text.
        Assert.Single(Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnTestPort_Click", Formlar.Alan<Button>(ayarlar, "btnTestFaturaYazicisi"))));
        // With BaudRate set to 57600 the receipt printer's port fails to open. The value is
        // deleted right after the check.
        Sunucu.Kayit.SetValue("BaudRate", "57600");
        Assert.StartsWith("Port bağlantısı kurulamadı.", Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnTestPort_Click", Formlar.Alan<Button>(ayarlar, "btnTestFisYazicisi")))[0]);
        Sunucu.Kayit.DeleteValue("BaudRate");
        // With Sirket empty, updating the program asks for a login first; with J47 set, it gives
        // the internet-connection message instead.
        Assert.Equal(new[] { "Öncelikle giriş yapmalısınız." }, Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnProgramiGuncelle_Click")));
        DataAccessLayer.Diger.Sirket = "J47";
        Assert.Equal(new[] { "Lütfen internet bağlantınızı kontrol edin." }, Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnProgramiGuncelle_Click")));
    }

    [Fact]
    public void DeletingTheDatabaseLeadsToAFreshFirstRun()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J46");
        frmAyarlar ayarlar = Ayarlar(menu);
        // The three answers go to the dialogs in the order they appear: Yes, Yes, then OK.
        // Afterwards the .sdf file has been renamed to .old and the app is back at the login form.
        Mesajlar.Cevapla(() => Formlar.Cagir(ayarlar, "btnVeriTabaniniSil_Click"), DialogResult.Yes, DialogResult.Yes, DialogResult.OK);
        Assert.True(File.Exists("J46.old"));
        Assert.False(File.Exists("J46.sdf"));
        Assert.NotNull(Formlar.Acik<frmLogin>());
        Assert.Null(Formlar.Acik<frmMenu>());
        // Logging in again first reports the missing J46.sdf, then creates a new one and opens the
        // menu.
        List<string> mesajlar = StartTests.Giris("J46");
        Assert.Contains("J46.sdf veritabanı bulunamadı", mesajlar[0]);
        Assert.True(File.Exists("J46.sdf"));
        Assert.NotNull(Formlar.Acik<frmMenu>());
    }

    static frmEtiket Etiket(frmMenu menu)
    {
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbEtiket_Click", Formlar.Alan<PictureBox>(menu, "pcbEtiket")));
        return Formlar.Acik<frmEtiket>();
    }

    [Fact]
    public void ProductsAreFoundByTreeBarcodeAndNameAndListedForLabels()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J48");
        frmEtiket etiket = Etiket(menu);
        TreeView agac = Formlar.Alan<TreeView>(etiket, "twUrun");
        // U1's stock is set to 4.5 so that a fraction shows in the tree. US-IlgiliFiyat is on only
        // while the group expands, and the finally block turns it off even if expanding throws.
        tools.ExecuteNonQueryCE("UPDATE tbstokmiktar SET stok_miktar=4.5 WHERE stok_urunno=1");
        Sunucu.Kayit.SetValue("US-IlgiliFiyat", true);
        try { agac.Nodes[0].Expand(); }
        finally { Sunucu.Kayit.SetValue("US-IlgiliFiyat", false); }
        Assert.Equal(2, agac.Nodes[0].Nodes.Count);
        // The two node texts are joined, so node order does not matter. 4.5 appears as "[4,5" with
        // a comma, and U2's node shows stock 7 and price 20,0000 TL.
        Assert.Contains("[4,5", agac.Nodes[0].Nodes[0].Text + agac.Nodes[0].Nodes[1].Text);
        Assert.Contains("[7]  20,0000 TL", agac.Nodes[0].Nodes[0].Text + agac.Nodes[0].Nodes[1].Text);
        foreach (TreeNode urun in agac.Nodes[0].Nodes) if (urun.Text.Contains("İKİNCİ")) agac.SelectedNode = urun;
        Assert.Equal("İKİNCİ ÜRÜN", Formlar.Alan<Label>(etiket, "lblUrun").Text);
        // Selecting U2 shows 23,60 for its 20 price. Later, the barcode search shows U1 at 11,80.
        Assert.StartsWith("23,60", Formlar.Alan<Label>(etiket, "lblFiyat").Text);

        Formlar.Alan<TextBox>(etiket, "txtAra").Text = "8690000000001";
        Formlar.Cagir(etiket, "btnAra_Click");
        Assert.Equal("TEST ÜRÜN", Formlar.Alan<Label>(etiket, "lblUrun").Text);
        Assert.StartsWith("11,80", Formlar.Alan<Label>(etiket, "lblFiyat").Text);
        Formlar.Alan<TextBox>(etiket, "txtAra").Text = "yok";
        // A search that finds nothing gives exactly one message.
        Assert.Single(Mesajlar.Cevapla(() => Formlar.Cagir(etiket, "btnAra_Click")));

        // Adding the same product twice is refused the second time, so tbtopluduzenleme keeps one
        // row.
        Assert.Equal(new[] { "Ürün listeye eklendi." }, Mesajlar.Cevapla(() => Formlar.Cagir(etiket, "mniListeyeEkle_Click")));
        Assert.Equal(new[] { "Seçtiğiniz ürün zaten listede var" }, Mesajlar.Cevapla(() => Formlar.Cagir(etiket, "mniListeyeEkle_Click")));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbtopluduzenleme"));

        menu = StartTests.YeniMenu();
        // Sending from a fresh menu moves the list row to the server and empties the device table.
        StartTests.VeriGonder(menu);
        Assert.Equal("U1", Sunucu.Scalar("SELECT td_ur_kod FROM tbtopluduzenleme"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbtopluduzenleme"));
    }

    [Fact]
    public void VehicleStockListsAndSearches()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J51");
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAracStok_Click", Formlar.Alan<PictureBox>(menu, "pcbAracStok")));
        frmAracStok stok = Formlar.Acik<frmAracStok>();
        DataGrid grid = Formlar.Alan<DataGrid>(stok, "dataGrid1");
        // Both products are listed. Searching İKİNCİ narrows the list to one, and a failed search
        // gives one message while keeping that one-row view.
        Assert.Equal(2, ((DataView)grid.DataSource).Count);
        Formlar.Alan<TextBox>(stok, "txtAra").Text = "İKİNCİ";
        Formlar.Cagir(stok, "btnAra_Click");
        Assert.Equal(1, ((DataView)grid.DataSource).Count);
        Formlar.Alan<TextBox>(stok, "txtAra").Text = "yok";
        Assert.Single(Mesajlar.Cevapla(() => Formlar.Cagir(stok, "btnAra_Click")));
        Assert.Equal(1, ((DataView)grid.DataSource).Count);
    }
}
