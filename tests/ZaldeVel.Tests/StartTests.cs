/*
 * Drives login, the main menu and its data jobs through the forms' own handlers, against a server
 * reset for each test. Giris fills frmLogin and presses its button. AyarlarAlinmis builds on Giris
 * by deleting the company's local database first and then running Ayarları Al, so each company
 * code starts empty; YeniMenu and VeriGonder reopen the menu and start a send. Mesajlar.Cevapla
 * collects the messages each step shows and answers its prompts in order. The tests assert on
 * those messages, the local SQL CE tables, the server tables and the values kept in Sunucu.Kayit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>The start: login with the first-run database, the main menu and its data jobs.</summary>
public class StartTests : IDisposable
{
    public StartTests()
    {
        Sunucu.Hazirla();
        // CEGorunumu is set to false for every test in this class.
        Sunucu.Kayit.SetValue("CEGorunumu", false);
    }

    public void Dispose() { Formlar.HepsiniKapat(); }

    /// <summary>Logs in through frmLogin; a new company code builds its database first (J0).</summary>
    public static List<string> Giris(string sirket, string kullanici = "satis1", string sifre = "1234")
    {
        frmLogin login = new frmLogin();
        // The form is shown before its fields are filled and its handler is called.
        login.Show();
        Formlar.Alan<TextBox>(login, "txtSirket").Text = sirket;
        Formlar.Alan<TextBox>(login, "txtKullaniciAdi").Text = kullanici;
        Formlar.Alan<TextBox>(login, "txtSifre").Text = sifre;
        // The login prompt is answered Yes, which lets a missing database be built. All messages
        // shown are returned.
        return Mesajlar.Cevapla(() => Formlar.Cagir(login, "btnGiris_Click"), DialogResult.Yes);
    }

    [Fact]
    public void FirstLoginBuildsTheDatabaseAndOpensTheMenu()
    {
        // Removing J0.sdf forces the missing-database path: the first message reports it, and the
        // Yes answer creates the file.
        File.Delete("J0.sdf");
        List<string> mesajlar = Giris("J0");
        Assert.Contains("J0.sdf veritabanı bulunamadı", mesajlar[0]);
        Assert.True(File.Exists("J0.sdf"));
        // The signed-in user is number 1, SATIŞ 1, with a 700-entry permission array, and the menu
        // is open.
        Assert.Equal(1, DataAccessLayer.Personel.No);
        Assert.Equal("SATIŞ 1", DataAccessLayer.Personel.Adi);
        Assert.Equal(700, DataAccessLayer.Diger.Yetkiler.Length);
        Assert.NotNull(Formlar.Acik<frmMenu>());
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbyetki"));
    }

    /// <summary>Logs in with a fresh database and runs Ayarları Al (J12), as a new device does first.</summary>
    public static frmMenu AyarlarAlinmis(string sirket)
    {
        // Deleting the file first means every caller works on a new database named after its own
        // company code.
        File.Delete(sirket + ".sdf");
        Giris(sirket);
        frmMenu menu = Formlar.Acik<frmMenu>();
        // Ayarları Al is started with its tile as sender and its prompt answered Yes. Afterwards
        // VeriAlYapildi is True, so data has been fetched as well.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAyarlariAl_Click", Formlar.Alan<PictureBox>(menu, "pcbAyarlariAl")), DialogResult.Yes);
        return menu;
    }

    /// <summary>Closes every window and opens the menu anew, as on coming back to it.</summary>
    public static frmMenu YeniMenu()
    {
        Formlar.HepsiniKapat();
        frmMenu menu = new frmMenu();
        // Any messages raised while the menu is shown are collected with no answers given.
        Mesajlar.Cevapla(() => menu.Show());
        return menu;
    }

    /// <summary>Veri Gönder from the menu, answering its prompt with Yes.</summary>
    public static void VeriGonder(frmMenu menu)
    {
        // pcbVeriGonder_Click is called with its tile as sender, and its prompt is answered Yes.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbVeriGonder_Click", Formlar.Alan<PictureBox>(menu, "pcbVeriGonder")), DialogResult.Yes);
    }

    [Fact]
    public void LoginRefusesAWrongPasswordAndAnEmptyField()
    {
        File.Delete("GIRIS.sdf");
        // The first login creates GIRIS.sdf, so the later attempts test the credential checks
        // rather than the database build.
        Giris("GIRIS");
        Formlar.HepsiniKapat();
        List<string> mesajlar = Giris("GIRIS", "satis1", "yanlis");
        // A wrong password yields this single message and no menu.
        Assert.Equal(new[] { "Kullanıcı adı veya şifre hatalı." }, mesajlar);
        Assert.Null(Formlar.Acik<frmMenu>());
        // An empty user name gives one message that covers company code, user name and password
        // alike.
        mesajlar = Giris("GIRIS", "", "1234");
        Assert.Equal(new[] { "Şirket kodu, kullanıcı adı ve şifre boş bırakılamaz." }, mesajlar);
    }

    [Fact]
    public void SettingsThenDataDownloadFillTheLocalTables()
    {
        // The server's tbcari is left holding C7 alone, so the local table shows exactly what was
        // downloaded.
        Sunucu.Sql("DELETE FROM tbcari");
        Sunucu.Sql("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_kayittar) VALUES (7, 'C7', 'YEDİ', NOW())");
        frmMenu menu = AyarlarAlinmis("J12");
        Assert.Equal("True", Sunucu.Kayit.GetValue("VeriAlYapildi").ToString());
        // The stored OndalikSifirlari value is expected to be two characters long.
        Assert.Equal("2", Sunucu.Kayit.GetValue("OndalikSifirlari").ToString().Length.ToString());
        Assert.Equal("C7", tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari"));

        Sunucu.Sql("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_kayittar) VALUES (8, 'C8', 'SEKİZ', NOW())");
        // Veri Al asks once before starting. Answering Yes pulls the new C8 row, giving two local
        // customers and no further message.
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbVeriAl_Click", Formlar.Alan<PictureBox>(menu, "pcbVeriAl")), DialogResult.Yes);
        Assert.Equal("Veri alma işlemi başlatılsın mı?", mesajlar[0]);
        Assert.Equal("True", Sunucu.Kayit.GetValue("VeriAlYapildi").ToString());
        Assert.Equal("2", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcari"));
        Assert.Single(mesajlar);
    }

    [Fact]
    public void AWrongPasswordOpensThePasswordPanelAndItRetries()
    {
        Sunucu.Sql("UPDATE tbcari SET cr_kayittar='2020-01-01'");
        frmMenu menu = AyarlarAlinmis("J21");
        // A wrong stored password makes the next Ayarları Al fail and open pnlGuncelSifre instead.
        DataAccessLayer.Personel.Sifre = "yanlis";
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAyarlariAl_Click", Formlar.Alan<PictureBox>(menu, "pcbAyarlariAl")));
        Assert.True(Formlar.Alan<Panel>(menu, "pnlGuncelSifre").Visible);
        // Entering the right password and confirming stores it in Personel.Sifre and reruns the
        // job. VeriAlYapildi is cleared first, so a True afterwards proves that the rerun
        // happened.
        Formlar.Alan<TextBox>(menu, "txtPassword").Text = "1234";
        Sunucu.Kayit.SetValue("VeriAlYapildi", false);
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "btnOnay_Click"), DialogResult.Yes);
        Assert.Equal("1234", DataAccessLayer.Personel.Sifre);
        Assert.Equal("True", Sunucu.Kayit.GetValue("VeriAlYapildi").ToString());
        // With the new password, a later Veri Al downloads again: the row already there plus C7
        // gives two rows.
        Sunucu.Sql("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_kayittar) VALUES (7, 'C7', 'YEDİ', NOW())");
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbVeriAl_Click", Formlar.Alan<PictureBox>(menu, "pcbVeriAl")), DialogResult.Yes);
        Assert.Equal("2", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcari"));

        DataAccessLayer.Personel.Sifre = "yanlis";
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAyarlariAl_Click", Formlar.Alan<PictureBox>(menu, "pcbAyarlariAl")));
        Formlar.Alan<TextBox>(menu, "txtPassword").Text = "1234";
        Sunucu.Kayit.SetValue("VeriAlYapildi", false);
        // Repeats the same retry by pressing Enter, invoking the private txtPassword_KeyPress
        // handler by reflection with a null sender and a carriage return.
        Mesajlar.Cevapla(() => typeof(frmMenu).GetMethod("txtPassword_KeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(menu, new object[] { null, new KeyPressEventArgs('\r') }), DialogResult.Yes);
        Assert.Equal("True", Sunucu.Kayit.GetValue("VeriAlYapildi").ToString());
    }

    [Fact]
    public void SendUploadsPendingRowsAndWritesTheReport()
    {
        frmMenu menu = AyarlarAlinmis("J11");
        // The new customer is marked with * in cr_semt and dated in day-first form, while the km
        // reading uses year-month-day.
        tools.ExecuteNonQueryCE("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_semt, cr_sube, cr_kayittar) VALUES (50, 'YENI', 'YENİ MÜŞTERİ', '*', 1, '" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "')");
        tools.ExecuteNonQueryCE("INSERT INTO tbkilometre (km_perno, km_deger, km_islemtarihi, km_durum, km_aciklama) VALUES (1, '1500', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'Araç Açılış KM', '')");
        // The report is written at the root of the file system, so any old one is removed first.
        File.Delete("\\VeriGonderRaporu.txt");

        StartTests.VeriGonder(menu);

        // After the send, the customer is on the server and its local * mark is cleared. The km
        // reading is also on the server, and the local km table is empty.
        Assert.Equal("YENİ MÜŞTERİ", Sunucu.Scalar("SELECT cr_adi FROM tbcari WHERE cr_kod='YENI'"));
        Assert.Equal("", tools.ExecuteScalarCE("SELECT cr_semt FROM tbcari WHERE cr_kod='YENI'"));
        Assert.Equal("1500", Sunucu.Scalar("SELECT km_deger FROM tbkilometre"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkilometre"));
        Assert.Contains("VERİ GÖNDERME BAŞLATILDI", File.ReadAllText("\\VeriGonderRaporu.txt"));
    }

    [Fact]
    public void KilometrePanelOpensOnLoadAndStoresTheReading()
    {
        // With pda_kmkontrol set to E on the server, the menu shows the km panel as soon as
        // settings are loaded.
        Sunucu.Sql("INSERT INTO tbayarlar (ay_alan, ay_degerstr) VALUES ('pda_kmkontrol', 'E')");
        frmMenu menu = AyarlarAlinmis("J22");
        Assert.True(Formlar.Alan<Panel>(menu, "pnlKM").Visible);

        // Focusing the km box opens the keypad.
        Formlar.Cagir(menu, "txtKM_GotFocus");
        Assert.True(Formlar.Alan<Panel>(menu, "pnlKeypad").Visible);
        // All digit buttons share btn1_Click, which takes the digit from its sender, so pressing
        // 1, 2, 0, 0 gives 1200.
        foreach (string tus in new[] { "btn1", "btn2", "btn0", "btn0" }) Formlar.Cagir(menu, "btn1_Click", Formlar.Alan<Button>(menu, tus));
        Formlar.Cagir(menu, "btnOK_Click");
        Assert.Equal("1200", Formlar.Alan<TextBox>(menu, "txtKM").Text);
        // Adding stores the reading as Araç Açılış KM and hides the panel.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "btnEkle_Click"));

        Assert.False(Formlar.Alan<Panel>(menu, "pnlKM").Visible);
        DataRow km = tools.ExecuteCE("SELECT km_perno, km_deger, km_durum FROM tbkilometre")[0];
        Assert.Equal("1200", km["km_deger"]);
        Assert.Equal("Araç Açılış KM", km["km_durum"]);

        // Veri Gönder first asks for the closing reading: the send stops, no longer marked as running.
        VeriGonder(menu);
        Assert.True(Formlar.Alan<Panel>(menu, "pnlKM").Visible);
        Assert.False(DataAccessLayer.Diger.IsDataSendingCurrently);
        Formlar.Alan<TextBox>(menu, "txtKM").Text = "";
        // An empty reading is refused with this message and nothing is stored, so the table still
        // has only the opening row.
        Assert.Equal(new[] { "Lütfen geçerli bir kilometre verisi girin." }, Mesajlar.Cevapla(() => Formlar.Cagir(menu, "btnEkle_Click")));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkilometre"));
    }

    [Fact]
    public void SettingsDownloadPagesThroughFullPages()
    {
        // The server gets 500 special codes, 500 conditions, and 501 layout rows for each of two
        // design names.
        Sunucu.Sql("INSERT INTO tbozelkodcari (ok_no, ok_ozelkod, ok_kodno, ok_sube) SELECT seq, CONCAT('K', seq), 1, 1 FROM seq_1_to_500");
        Sunucu.Sql("INSERT INTO tbkosul (sk_no, sk_adi, sk_sontarih, sk_durum) SELECT seq, CONCAT('K', seq), '2099-01-01', 'A' FROM seq_1_to_500");
        Sunucu.Sql("INSERT INTO tbduzen (dz_alan, dz_sol, dz_ust, dz_subeno, dz_dizaynismi, dz_dizaynno) SELECT CONCAT('bos', seq), 1, seq, 1, d, 3 FROM seq_1_to_501, "
            + "(SELECT 'Satış Faturası' AS d UNION SELECT 'Depo Hareket Fişi') AS t");
        // Counts of exactly 500 and 501 check that the download neither drops nor repeats rows at
        // its end. KosulVarMi must be True after the conditions are downloaded.
        AyarlarAlinmis("J12P");
        Assert.Equal("500", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbozelkodcari"));
        Assert.Equal("True", Sunucu.Kayit.GetValue("KosulVarMi").ToString());
        // The 501 layout rows of one design land in tbduzenfatura3, and those of the other design
        // land in tbduzen.
        Assert.Equal("501", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbduzenfatura3"));
        Assert.Equal("501", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbduzen"));
    }

    [Fact]
    public void FavouritesAreAddedOnceRemovedAndLaunched()
    {
        // The favourites list starts as 1,2.
        Sunucu.Kayit.SetValue("Favoriler", "1,2");
        frmMenu menu = AyarlarAlinmis("J20");
        // pcbAdd1_Click serves every add tile and reads which one was pressed from its sender.
        // Adding 2 again leaves the list as it is and shows one message.
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAdd1_Click", Formlar.Alan<PictureBox>(menu, "pcbAdd2")));
        Assert.Single(mesajlar);
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbAdd1_Click", Formlar.Alan<PictureBox>(menu, "pcbAdd13")));
        // Adding 13 appends it and fills the third favourite label with AYARLAR.
        Assert.Equal("1,2,13", Sunucu.Kayit.GetValue("Favoriler"));
        Assert.Equal("AYARLAR", Formlar.Alan<Label>(menu, "lblFavori3").Text);

        // Deleting the first favourite, confirmed with Yes, removes 1.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbDelete1_Click", Formlar.Alan<PictureBox>(menu, "pcbDelete1")), DialogResult.Yes);
        Assert.Equal("2,13", Sunucu.Kayit.GetValue("Favoriler"));

        // The second favourite is now 13, and clicking it opens frmAyarlar.
        Formlar.Cagir(menu, "pcbFavori1_Click", Formlar.Alan<PictureBox>(menu, "pcbFavori2"));
        Assert.NotNull(Formlar.Acik<frmAyarlar>());
    }

    [Fact]
    public void OnlineLabelBlinksWhenWorkingOnline()
    {
        // OnLineCalisiliyor is switched on for this test only and switched off again in finally.
        Sunucu.Kayit.SetValue("OnLineCalisiliyor", true);
        try
        {
            frmMenu menu = AyarlarAlinmis("J23");
            Label etiket = Formlar.Alan<Label>(menu, "lblOnlineCalisiliyor");
            Assert.True(etiket.Visible);
            Assert.True(Formlar.Alan<Timer>(menu, "timer1").Enabled);
            // The timer is stopped so that the test drives the tick itself, and one tick flips the
            // label's Enabled.
            Formlar.Alan<Timer>(menu, "timer1").Enabled = false;
            bool once = etiket.Enabled;
            Formlar.Cagir(menu, "timer1_Tick");
            Assert.NotEqual(once, etiket.Enabled);
        }
        finally { Sunucu.Kayit.SetValue("OnLineCalisiliyor", false); }
    }

    [Fact]
    public void ExitAsksFirst()
    {
        frmMenu menu = AyarlarAlinmis("J24");
        TabControl tab = Formlar.Alan<TabControl>(menu, "tabControl1");
        // Selecting the third tab asks whether to exit; answering No returns to the first tab.
        List<string> mesajlar = Mesajlar.Cevapla(() => tab.SelectedIndex = 2, DialogResult.No);
        Assert.Equal(new[] { "Programdan çıkmak istediğinizden emin misiniz?" }, mesajlar);
        Assert.Equal(0, tab.SelectedIndex);
        tab.SelectedIndex = 1;
        // The fourth tab is titled Ekle.
        Assert.Equal("Ekle", tab.TabPages[3].Text);
    }

    [Fact]
    public void EveryTileOpensItsScreen()
    {
        frmMenu menu = AyarlarAlinmis("TILE");
        // Several tiles share a handler, such as pcbFaturalar_Click for pcbSatisFaturasi and
        // pcbZiyaret, and the handler tells them apart by its sender.
        var ekranlar = new (string tile, string handler, Type form)[]
        {
            ("pcbSatisFaturasi", "pcbFaturalar_Click", typeof(frmCariListesi)), ("pcbTahsilat", "pcbTahsilat_Click", typeof(frmCariListesi)),
            ("pcbZiyaret", "pcbFaturalar_Click", typeof(frmCariListesi)), ("pcbDepoHareketi", "pcbDepoHareketi_Click", typeof(frmDepoHareket)),
            ("pcbBelgeler", "pcbBelgeler_Click", typeof(frmBelgeler)), ("pcbAyarlar", "pcbAyarlar_Click", typeof(frmAyarlar)),
            ("pcbSayimKontrolsuz", "pcbSayimKontrolsuz_Click", typeof(frmSayimKontrolsuz)), ("pcbSayimKontrollu", "pcbSayimKontrollu_Click", typeof(frmSayimKontrollu)),
            ("pcbSayimOnline", "pcbSayimOnline_Click", typeof(frmSayimOnline)), ("pcbEtiket", "pcbEtiket_Click", typeof(frmEtiket)),
            ("pcbAracStok", "pcbAracStok_Click", typeof(frmAracStok)),
        };
        foreach (var e in ekranlar)
        {
            // Any prompt a tile raises is answered No.
            List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(menu, e.handler, Formlar.Alan<PictureBox>(menu, e.tile)), DialogResult.No);
            bool acik = false;
            // OpenForms is copied first because closing a form during enumeration would change the
            // collection. Only a visible form of the expected type counts, and it is closed so the
            // next tile starts clear.
            foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms))) if (f.GetType() == e.form && f.Visible) { acik = true; f.Close(); }
            // On failure, the tile name and the messages shown are reported.
            Assert.True(acik, e.tile + ": " + string.Join(" | ", mesajlar));
        }
    }
}
