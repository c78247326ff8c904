/*
 * Supplies the shared test machinery: a local database file per company, and a reset server
 * database with one staff user plus the registry settings that point the program at it. It also
 * gives reflection access to designer fields and event handlers, and an answerer for modal message
 * boxes. A test calls Sunucu.Hazirla, opens forms through Formlar and wraps each action that may
 * show a box in Mesajlar.Cevapla. It ends by closing everything with Formlar.HepsiniKapat.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Answers the program's modal message boxes and keeps their texts for the assertions.</summary>
public static class Mesajlar
{
    /// <summary>
    /// Runs action on the calling thread with a WinForms Timer started. A modal box runs its own
    /// message loop, which lets the timer tick while the action is blocked. Each tick answers at
    /// most one box, so answers Yes, OK give Yes to the first box and OK to the second and to any
    /// further ones. Returns the texts of the boxes that appeared, in order, or an empty list if
    /// none did.
    /// </summary>
    public static List<string> Cevapla(Action action, params DialogResult[] answers)
    {
        List<string> texts = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                // The box form type and its private text field are matched by name, as the
                // WinForms implementation in use declares them.
                if (f.GetType().Name != "MessageBoxForm") continue;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add((string)text.GetValue(f));
                // texts.Count is already the 1-based number of this box, hence the index minus
                // one.
                f.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                break;
            }
        };
        timer.Start();
        // The timer is stopped in finally so it cannot answer boxes of a later call, even when
        // action throws.
        try { action(); }
        finally { timer.Stop(); timer.Dispose(); }
        return texts;
    }
}

/// <summary>An empty company database in the working folder, set as the program's connection.</summary>
public static class Veritabani
{
    /// <summary>The xunit runner starts in the test assembly's folder; the company files go to the run's working folder.</summary>
    static Veritabani()
    {
        // A static constructor runs once before the class is first used, so the folder switch
        // happens before Temizle or Yeni touches any file.
        if (Environment.GetEnvironmentVariable("ZALDEVEL_WORK") != null) Directory.SetCurrentDirectory(Environment.GetEnvironmentVariable("ZALDEVEL_WORK"));
    }

    public static void Temizle()
    {
        // Closes the program's connection so the .sdf file can be deleted or replaced.
        if (DataAccessLayer.Diger.SQLCeConnection != null) DataAccessLayer.Diger.SQLCeConnection.Close();
    }

    public static void Yeni(string sirket)
    {
        // Replaces the company file with a new empty database of the same name and points the
        // program at it. The connection is created but not opened.
        Temizle();
        File.Delete(sirket + ".sdf");
        DataAccessLayer.Diger.Sirket = sirket;
        new SqlCeEngine("Data Source=" + sirket + ".sdf").CreateDatabase();
        DataAccessLayer.Diger.SQLCeConnection = new SqlCeConnection("Data Source=" + sirket + ".sdf");
    }
}

/// <summary>The server replacement's MariaDB database and the program's settings that point at it.</summary>
public static class Sunucu
{
    /// <summary>
    /// Port the program is pointed at, which ZALDEVEL_PORT can override.
    /// </summary>
    public static readonly string Port = Environment.GetEnvironmentVariable("ZALDEVEL_PORT") ?? "18089";
    /// <summary>
    /// Connection string for the tests' own direct link to the server database, separate from the
    /// program's.
    /// </summary>
    static readonly string Db = "Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("ZALDEVEL_DB_PORT") ?? "3307") + ";User ID=root;Database=zaldevel;CharSet=utf8mb4";

    /// <summary>
    /// CreateSubKey opens the key if it already exists, so every read of Kayit gives a new handle
    /// to the same key. Values set through it persist between tests.
    /// </summary>
    public static Microsoft.Win32.RegistryKey Kayit { get { return Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile " + DataAccessLayer.Diger.Provider); } }

    public static void Sql(string sql)
    {
        // Each call opens and disposes its own connection.
        using (MySqlConnector.MySqlConnection c = new MySqlConnector.MySqlConnection(Db))
        {
            c.Open();
            new MySqlConnector.MySqlCommand(sql, c).ExecuteNonQuery();
        }
    }

    public static string Scalar(string sql)
    {
        using (MySqlConnector.MySqlConnection c = new MySqlConnector.MySqlConnection(Db))
        {
            c.Open();
            // Convert.ToString gives an empty string for a null or DBNull result.
            return Convert.ToString(new MySqlConnector.MySqlCommand(sql, c).ExecuteScalar());
        }
    }

    /// <summary>Empties the server's tables, then gives it staff user "satis1" (password "1234") and settings to point the program at it.</summary>
    public static void Hazirla()
    {
        // Closing the local connection first also runs Veritabani's static constructor.
        Veritabani.Temizle();
        // Several tables carry the current year in their name, e.g. tbcaribakiye followed by the
        // year.
        string y = DateTime.Now.Year.ToString();
        foreach (string t in new[] { "tbpersonel", "tbyetki", "tbayarlar", "tbkurlar", "tbcari", "tbkasaisim", "tbgps", "tbcariaciklama", "tbkilometre", "tbgrup", "tbkdv", "tbkdvdepartman", "tbdepo",
            "tburun", "tburunbirim", "tbodemesekli", "tbbanka", "tbbankaisim", "tbbankakredikarti", "tbbankakredikartiplan", "tbduzen", "tbsubeayar", "tbsirket", "tbtopluduzenleme",
            "tbcaribakiye" + y, "tbdoviz" + y, "tbstokenvanter" + y, "imp_alinan", "imp_nakit", "imp_kredi", "imp_cek", "imp_senet", "imp_satis", "imp_satis_kalem", "imp_alis", "imp_alis_kalem",
            "imp_siparis", "imp_siparis_kalem", "imp_stoksayimi", "imp_stoksayimi_kalem", "imp_depohareket", "imp_depohareket_kalem", "tbozelkodcari", "tbkosul" })
            Sql("DELETE FROM " + t);
        // The stored password is EncodePassword over the password followed by the salt tuz, and
        // the salt goes into ps_salt.
        Sql("INSERT INTO tbpersonel (ps_no, ps_adi, ps_durum, ps_kulladi, ps_sifre, ps_salt, ps_rut, ps_sube, ps_depo, ps_grup) VALUES (1, 'SATIŞ 1', 'A', 'satis1', '" + tools.EncodePassword("1234" + "tuz") + "', 'tuz', 0, 1, 1, 1)");
        Sql("INSERT INTO tbyetki (yt_no, yt_grup, yt_kod) VALUES (1, 'PDA', '" + new string('1', 700) + "')");
        Sql("INSERT INTO tbayarlar (ay_alan, ay_degerstr, ay_degerint) VALUES ('donem', '" + DateTime.Now.Year + "', NULL), ('fiyat_ondalik', '', 2), ('stok_birim_ondalik', '', 2)");
        Sql("INSERT INTO tbkurlar (kr_no, kr_adi, kr_simge, kr_kaydet) VALUES (1, 'TL', 'TL', 'Y')");
        Sql("INSERT INTO tbkasaisim (kai_no, kai_adi, kai_personel, kai_varsay) VALUES (1, 'KASA', 1, 'E')");
        Sql("INSERT INTO tbdoviz" + y + " (dv_kurno, dv_satis, dv_alis, dv_tarih) VALUES (1, 1, 1, NOW())");
        // Customer 1 has a non-empty route day, a zero year balance and coordinates 41.0 and 29.0
        // that the map test reads back.
        Sql("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_doviz, cr_sube, cr_kayittar, cr_rutgunu, cr_koordinatenlem, cr_koordinatboylam) VALUES (1, 'C1', 'TEST MÜŞTERİ', 'TL', 1, NOW(), '1234567', '41.0', '29.0')");
        Sql("INSERT INTO tbcaribakiye" + y + " (cb_crid, cb_yer, cb_yerid, cb_tarih, cb_bakiye) VALUES (1, 'GENEL', 0, NOW(), 0)");
        Sql("INSERT INTO tbgrup (gr_id, gr_adi) VALUES (1, 'GENEL')");
        Sql("INSERT INTO tbkdv (kd_no, kd_oran) VALUES (1, 18)");
        Sql("INSERT INTO tbkdvdepartman (kd_id, kd_ad, kd_no, kd_kdv) VALUES (1, 'KDV 18', 1, 18)");
        Sql("INSERT INTO tbdepo (dp_no, dp_adi, dp_sube) VALUES (1, 'ARAÇ', 1), (2, 'MERKEZ', 1)");
        Sql("INSERT INTO tburun (ur_no, ur_kod, ur_adi, ur_grup, ur_kdv, ur_satiskdv, ur_kullbirim, ur_kayittar, ur_sube) VALUES (1, 'U1', 'TEST ÜRÜN', '1', 1, 1, 'ADET', NOW(), 1), (2, 'U2', 'İKİNCİ ÜRÜN', '1', 1, 1, 'ADET', NOW(), 1)");
        Sql("INSERT INTO tburunbirim (bi_no, bi_urno, bi_birim, bi_barkod, bi_kullfiyat, bi_satisfiyat1, bi_alisfiyat, bi_sube) VALUES (1, 1, 'ADET', '8690000000001', 'FIYAT1', 10, 8, 1), (2, 2, 'ADET', '8690000000002', 'FIYAT1', 20, 15, 1)");
        // Opening stock in depot 1: 5 of product 1 and 7 of product 2.
        Sql("INSERT INTO tbstokenvanter" + y + " (soen_urunno, soen_yer, soen_no, soen_adet, soen_tarih) VALUES (1, 'DEPO', 1, 5, NOW()), (2, 'DEPO', 1, 7, NOW())");
        Sql("INSERT INTO tbbankaisim (bnisim_id, bnisim_ad) VALUES (1, 'BANKA')");
        Sql("INSERT INTO tbbanka (bn_id, bn_bankano, bn_hesapadi) VALUES (1, 1, 'POS HESABI')");
        Sql("INSERT INTO tbbankakredikarti (kk_no, kk_adi, kk_bankaid, kk_tur) VALUES (1, 'VISA', 1, 'pos')");
        Sql("INSERT INTO tbbankakredikartiplan (bkp_id, bkp_kartid, bkp_adi, bkp_bastarih, bkp_bittarih) VALUES (1, 1, 'TEK ÇEKİM', '2000-01-01', '2099-01-01')");
        // The local server type and the IP with Port point the program at the server these tests
        // control.
        Kayit.SetValue("Sunucu Tipi", "Lokal");
        Kayit.SetValue("IP", "127.0.0.1:" + Port);
        // The company and the staff login are set statically for the program's login.
        DataAccessLayer.Diger.Sirket = "TEST";
        DataAccessLayer.Personel.KullaniciAdi = "satis1";
        DataAccessLayer.Personel.Sifre = "1234";
    }
}

/// <summary>Reaches a form's controls and handlers as the designer wired them.</summary>
public static class Formlar
{
    /// <summary>
    /// DeclaredOnly together with the explicit base-type loop finds private fields and handlers
    /// declared on a base form, which a lookup on the derived type alone would miss.
    /// </summary>
    const BindingFlags Uyeler = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    public static T Alan<T>(object form, string name)
    {
        // Walks from the form's type up the base chain. A name no type declares ends in a
        // NullReferenceException once BaseType runs out.
        for (Type t = form.GetType(); ; t = t.BaseType) if (t.GetField(name, Uyeler) != null) return (T)t.GetField(name, Uyeler).GetValue(form);
    }

    public static void Cagir(object form, string handler, object sender = null)
    {
        // Handlers are invoked with the given sender and EventArgs.Empty, so the method must take
        // exactly two parameters.
        for (Type t = form.GetType(); ; t = t.BaseType)
            if (t.GetMethod(handler, Uyeler) != null) { t.GetMethod(handler, Uyeler).Invoke(form, new object[] { sender, EventArgs.Empty }); return; }
    }

    /// <summary>Raises Activated as the window system does when the form comes to the front.</summary>
    public static void Etkin(Form form)
    {
        // OnActivated is protected on Form, hence the reflection call.
        typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
    }

    /// <summary>From a main-menu tile to the customer list, where the first customer is tapped and Devam pressed.</summary>
    public static void CariSecDevam(ZaldeVel.frmMenu menu, string handler, string tile)
    {
        Mesajlar.Cevapla(() => Cagir(menu, handler, Alan<PictureBox>(menu, tile)));
        ZaldeVel.frmCariListesi liste = Acik<ZaldeVel.frmCariListesi>();
        Etkin(liste);
        // Makes the first row's first cell current before the click handler reads it.
        Alan<DataGrid>(liste, "dataCari").CurrentCell = new DataGridCell(0, 0);
        Cagir(liste, "dataCari_Click");
        Mesajlar.Cevapla(() => Cagir(liste, "mniDevam_Click"));
    }

    public static T Acik<T>() where T : Form
    {
        // Only a visible form counts. Returns the first one in OpenForms order, or null.
        foreach (Form f in Application.OpenForms) if (f is T && f.Visible) return (T)f;
        return null;
    }

    public static void HepsiniKapat()
    {
        // OpenForms is copied first because disposing a form removes it from the live collection
        // during the loop.
        foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms))) f.Dispose();
    }
}
