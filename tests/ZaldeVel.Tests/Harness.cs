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
    public static void Yeni(string sirket)
    {
        if (DataAccessLayer.Diger.SQLCeConnection != null) DataAccessLayer.Diger.SQLCeConnection.Close();
        File.Delete(sirket + ".sdf");
        DataAccessLayer.Diger.Sirket = sirket;
        new SqlCeEngine("Data Source=" + sirket + ".sdf").CreateDatabase();
        DataAccessLayer.Diger.SQLCeConnection = new SqlCeConnection("Data Source=" + sirket + ".sdf");
    }
}
