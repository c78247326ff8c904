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
    public static List<string> Cevapla(Action action, params DialogResult[] answers)
    {
        List<string> texts = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Name != "MessageBoxForm") continue;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add((string)text.GetValue(f));
                f.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                break;
            }
        };
        timer.Start();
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
        if (Environment.GetEnvironmentVariable("ZALDEVEL_WORK") != null) Directory.SetCurrentDirectory(Environment.GetEnvironmentVariable("ZALDEVEL_WORK"));
    }

    public static void Temizle()
    {
        if (DataAccessLayer.Diger.SQLCeConnection != null) DataAccessLayer.Diger.SQLCeConnection.Close();
    }

    public static void Yeni(string sirket)
    {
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
    public static readonly string Port = Environment.GetEnvironmentVariable("ZALDEVEL_PORT") ?? "18089";
    static readonly string Db = "Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("ZALDEVEL_DB_PORT") ?? "3307") + ";User ID=root;Database=zaldevel;CharSet=utf8mb4";

    public static Microsoft.Win32.RegistryKey Kayit { get { return Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile " + DataAccessLayer.Diger.Provider); } }

    public static void Sql(string sql)
    {
        using (MySqlConnector.MySqlConnection c = new MySqlConnector.MySqlConnection(Db))
        {
            c.Open();
            new MySqlConnector.MySqlCommand(sql, c).ExecuteNonQuery();
        }
    }

    public static string Skalar(string sql)
    {
        using (MySqlConnector.MySqlConnection c = new MySqlConnector.MySqlConnection(Db))
        {
            c.Open();
            return Convert.ToString(new MySqlConnector.MySqlCommand(sql, c).ExecuteScalar());
        }
    }

    /// <summary>Empties the server's tables, then gives it staff user "satis1" (password "1234") and settings to point the program at it.</summary>
    public static void Hazirla()
    {
        Veritabani.Temizle();
        foreach (string t in new[] { "tbpersonel", "tbyetki", "tbayarlar", "tbkurlar", "tbcari", "tbkasaisim", "tbgps", "tbcariaciklama", "tbkilometre", "imp_alinan", "imp_nakit" })
            Sql("DELETE FROM " + t);
        Sql("INSERT INTO tbpersonel (ps_no, ps_adi, ps_durum, ps_kulladi, ps_sifre, ps_salt, ps_rut, ps_sube, ps_depo, ps_grup) VALUES (1, 'SATIŞ 1', 'A', 'satis1', '" + tools.EncodePassword("1234" + "tuz") + "', 'tuz', 0, 1, 1, 1)");
        Sql("INSERT INTO tbyetki (yt_no, yt_grup, yt_kod) VALUES (1, 'PDA', '" + new string('1', 700) + "')");
        Sql("INSERT INTO tbayarlar (ay_alan, ay_degerstr, ay_degerint) VALUES ('donem', '" + DateTime.Now.Year + "', NULL), ('fiyat_ondalik', '', 2), ('stok_birim_ondalik', '', 2)");
        Sql("INSERT INTO tbkurlar (kr_no, kr_adi, kr_simge, kr_kaydet) VALUES (1, 'TL', 'TL', 'Y')");
        Kayit.SetValue("Sunucu Tipi", "Lokal");
        Kayit.SetValue("IP", "127.0.0.1:" + Port);
        DataAccessLayer.Diger.Sirket = "TEST";
        DataAccessLayer.Personel.KullaniciAdi = "satis1";
        DataAccessLayer.Personel.Sifre = "1234";
    }
}

/// <summary>Reaches a form's controls and handlers as the designer wired them.</summary>
public static class Formlar
{
    public static T Alan<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
    }

    public static void Cagir(object form, string handler, object sender = null)
    {
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, new object[] { sender, EventArgs.Empty });
    }

    public static T Acik<T>() where T : Form
    {
        foreach (Form f in Application.OpenForms) if (f is T && f.Visible) return (T)f;
        return null;
    }

    public static void HepsiniKapat()
    {
        foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms))) f.Dispose();
    }
}
