/*
 * Checks the customer list opened from main-menu tiles. It covers search by name or code,
 * selection into DataAccessLayer.Cari.GerekliBilgiler, the info panel and the route-day filter. It
 * also covers new-customer entry with online sending, the visit record and the map file. The list
 * fills itself when Activated is raised, so the helper raises it through Formlar.Etkin after the
 * tile click. Registry switches a test turns on are turned off in finally blocks, because Hazirla
 * leaves them as they are.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>The customer list (frmCariListesi) and the visit record.</summary>
public class CariTests : IDisposable
{
    public CariTests()
    {
        // Besides customer 1 from Hazirla, each test gets customer B2 with an empty route day and
        // a year balance of -25, so searches and filters have two rows to tell apart.
        Sunucu.Hazirla();
        Sunucu.Sql("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_doviz, cr_sube, cr_kayittar, cr_rutgunu) VALUES (2, 'B2', 'BAŞKA CARİ', 'TL', 1, NOW(), '')");
        Sunucu.Sql("INSERT INTO tbcaribakiye" + DateTime.Now.Year + " (cb_crid, cb_yer, cb_yerid, cb_tarih, cb_bakiye) VALUES (2, 'GENEL', 0, NOW(), -25)");
    }

    public void Dispose() { Formlar.HepsiniKapat(); }

    static frmCariListesi Liste(frmMenu menu, string tile = "pcbTahsilat", string handler = "pcbTahsilat_Click")
    {
        // Defaults to the collection tile; the visit test passes its own tile and handler. Returns
        // the list after Activated has loaded its rows.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, handler, Formlar.Alan<PictureBox>(menu, tile)));
        frmCariListesi liste = Formlar.Acik<frmCariListesi>();
        Formlar.Etkin(liste);
        return liste;
    }

    /// <summary>
    /// The grid's DataSource is the DataTable the list built, so rows can be read by column name.
    /// </summary>
    static DataTable Tablo(frmCariListesi liste) { return (DataTable)Formlar.Alan<DataGrid>(liste, "dataCari").DataSource; }

    [Fact]
    public void SearchByNameOrCodeAndSelect()
    {
        frmCariListesi liste = Liste(StartTests.AyarlarAlinmis("J25"));
        Assert.Equal(2, Tablo(liste).Rows.Count);
        Assert.Equal("B", Tablo(liste).Rows[0]["bk_bakiyeBA"]);
        // The lowercase "test" still finds TEST MÜŞTERİ, and only that customer.
        Formlar.Alan<TextBox>(liste, "txtAra").Text = "test";
        Formlar.Cagir(liste, "btnAra_Click");
        Assert.Equal("TEST MÜŞTERİ", Tablo(liste).Rows[0]["cari_adi"]);
        Assert.Single(Tablo(liste).Rows);
        Formlar.Alan<TextBox>(liste, "txtAra").Text = "B2";
        Formlar.Cagir(liste, "btnAra_Click");
        Assert.Equal("BAŞKA CARİ", Tablo(liste).Rows[0]["cari_adi"]);
        // After the code search, B2 is row 0. Making its first cell current and clicking selects
        // it with branch 0.
        Formlar.Alan<DataGrid>(liste, "dataCari").CurrentCell = new DataGridCell(0, 0);
        Formlar.Cagir(liste, "dataCari_Click");
        Assert.Equal("2", DataAccessLayer.Cari.GerekliBilgiler["cr_no"].ToString());
        Assert.Equal("0", DataAccessLayer.Cari.GerekliBilgiler["carisube_id"].ToString());

        // The info panel shows the selected customer's name, and Devam hides it again.
        Formlar.Cagir(liste, "mniCariBilgi_Click");
        Assert.True(Formlar.Alan<Panel>(liste, "pnlCariBilgi").Visible);
        Assert.Equal("BAŞKA CARİ", Formlar.Alan<Label>(liste, "lblCari").Text);
        Formlar.Cagir(liste, "mniDevam_Click");
        Assert.False(Formlar.Alan<Panel>(liste, "pnlCariBilgi").Visible);
    }

    [Fact]
    public void RouteFilterShowsTodaysCustomersAndSwitchesItselfOff()
    {
        // With the route filter on, only customer 1, whose cr_rutgunu is set, passes. B2's empty
        // route keeps it out.
        Sunucu.Kayit.SetValue("RutGunundekileriGoster", true);
        try
        {
            frmMenu menu = StartTests.AyarlarAlinmis("J30");
            frmCariListesi liste = Liste(menu);
            Assert.Equal("TEST MÜŞTERİ", Tablo(liste).Rows[0]["cari_adi"]);
            Assert.Single(Tablo(liste).Rows);
            // mniRut toggles the filter: off shows both customers, on again shows one.
            Formlar.Cagir(liste, "mniRut_Click");
            Assert.Equal(2, Tablo(liste).Rows.Count);
            Formlar.Cagir(liste, "mniRut_Click");
            Assert.Single(Tablo(liste).Rows);
            liste.Close();

            // With no customer on a route, the first activation reports none for today and the
            // next one lists everyone.
            tools.ExecuteNonQueryCE("UPDATE tbcari SET cr_rutgunu=''");
            Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbTahsilat_Click", Formlar.Alan<PictureBox>(menu, "pcbTahsilat")));
            liste = Formlar.Acik<frmCariListesi>();
            List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Etkin(liste));
            Assert.Contains("rutu bugüne ait olan herhangi bir cari bulunamadı", mesajlar[0]);
            Formlar.Etkin(liste);
            Assert.Equal(2, Tablo(liste).Rows.Count);
            liste.Close();

            // A database without the route column: the filter says so once and switches itself off.
            tools.ExecuteNonQueryCE("ALTER TABLE tbcari RENAME COLUMN cr_rutgunu TO cr_rutgunu_eski");
            Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbTahsilat_Click", Formlar.Alan<PictureBox>(menu, "pcbTahsilat")));
            liste = Formlar.Acik<frmCariListesi>();
            Assert.Contains("cr_rutgunu alanı bulunamadı", Mesajlar.Cevapla(() => Formlar.Etkin(liste))[0]);
            // The missing column is reported once. A second activation stays silent and lists both
            // customers.
            Assert.Empty(Mesajlar.Cevapla(() => Formlar.Etkin(liste)));
            Assert.Equal(2, Tablo(liste).Rows.Count);
        }
        finally { Sunucu.Kayit.SetValue("RutGunundekileriGoster", false); }
    }

    [Fact]
    public void NewCustomerIsSavedSentOnlineAndADuplicateCodeRefused()
    {
        // Online mode makes the save also write the customer to the server's tbcari, checked
        // through Sunucu.Scalar.
        Sunucu.Kayit.SetValue("OnLineCalisiliyor", true);
        try
        {
            frmCariListesi liste = Liste(StartTests.AyarlarAlinmis("J29"));
            Formlar.Cagir(liste, "mniYeniMusteri_Click");
            Assert.Equal(new[] { "Lütfen tüm alanları doldurun." }, Mesajlar.Cevapla(() => Formlar.Cagir(liste, "btnYeniCariKaydet_Click")));
            Formlar.Alan<TextBox>(liste, "txtCariKodu").Text = "c1";
            Formlar.Alan<TextBox>(liste, "txtCariAdi").Text = "yeni";
            // Code c1 clashes with the existing C1 regardless of case, and the message names the
            // customer holding it.
            Assert.Contains("TEST MÜŞTERİ isimli müşteri için zaten kullanılmaktadır", Mesajlar.Cevapla(() => Formlar.Cagir(liste, "btnYeniCariKaydet_Click"))[0]);
            Formlar.Alan<TextBox>(liste, "txtCariKodu").Text = "c3";
            Mesajlar.Cevapla(() => Formlar.Cagir(liste, "btnYeniCariKaydet_Click"));

            // Code and name are stored upper-cased, with the Turkish dotted İ for i: yeni becomes
            // YENİ.
            Assert.Equal("YENİ", tools.ExecuteScalarCE("SELECT cr_adi FROM tbcari WHERE cr_kod='C3'"));
            // Only the first character is compared, so any formatting of a zero balance passes.
            Assert.Equal("0", tools.ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye, tbcari WHERE bk_carino=cr_no AND cr_kod='C3'").Substring(0, 1));
            Assert.Equal("YENİ", Sunucu.Scalar("SELECT cr_adi FROM tbcari WHERE cr_kod='C3'"));
            // An unfilled district is stored as an empty string.
            Assert.Equal("", tools.ExecuteScalarCE("SELECT cr_semt FROM tbcari WHERE cr_kod='C3'"));
        }
        finally { Sunucu.Kayit.SetValue("OnLineCalisiliyor", false); }
    }

    [Fact]
    public void VisitNeedsAStatusAndIsSentWithVeriGonder()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J31");
        // The visit tile is wired to pcbFaturalar_Click, so that handler is called with the visit
        // tile as sender.
        frmCariListesi liste = Liste(menu, "pcbZiyaret", "pcbFaturalar_Click");
        Formlar.Alan<DataGrid>(liste, "dataCari").CurrentCell = new DataGridCell(1, 0);
        Formlar.Cagir(liste, "dataCari_Click");
        Mesajlar.Cevapla(() => Formlar.Cagir(liste, "mniDevam_Click"));
        Assert.True(Formlar.Alan<Panel>(liste, "pnlZiyaret").Visible);
        // A visit without a status is refused with a single message.
        Assert.Equal(new[] { "Lütfen durum alanını boş bırakmayın." }, Mesajlar.Cevapla(() => Formlar.Cagir(liste, "btnZiyaretKaydet_Click")));

        Formlar.Alan<ComboBox>(liste, "cmbDurum").SelectedIndex = 0;
        Formlar.Alan<TextBox>(liste, "txtAciklama").Text = "kapalıydı";
        // Status 0 and a note give one tbcariaciklama row and one tbcariislem row marked Z.
        Formlar.Cagir(liste, "btnZiyaretKaydet_Click");
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcariaciklama"));
        Assert.Equal("Z", tools.ExecuteScalarCE("SELECT ci_islem FROM tbcariislem"));

        menu = StartTests.YeniMenu();
        // Sending data moves the note to the server and empties both local tables.
        StartTests.VeriGonder(menu);
        Assert.Equal("kapalıydı", Sunucu.Scalar("SELECT ca_aciklama FROM tbcariaciklama"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcariaciklama"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcariislem"));
    }

    [Fact]
    public void ShowOnMapWritesTheKmlFile()
    {
        frmCariListesi liste = Liste(StartTests.AyarlarAlinmis("J28"));
        Formlar.Alan<TextBox>(liste, "txtAra").Text = "C1";
        Formlar.Cagir(liste, "btnAra_Click");
        // The KML file sits at the root of the current drive. It is deleted first so the read sees
        // only this export, and the box that follows is answered No.
        File.Delete("\\WTMaps.kml");
        Mesajlar.Cevapla(() => Formlar.Cagir(liste, "mniHaritadaGoster_Click"), DialogResult.No);
        string kml = File.ReadAllText("\\WTMaps.kml");
        Assert.Contains("<name>TEST MÜŞTERİ</name>", kml);
        // KML lists longitude before latitude: cr_koordinatboylam 29.0, then cr_koordinatenlem
        // 41.0.
        Assert.Contains("<coordinates>29.0,41.0 </coordinates>", kml);
    }
}
