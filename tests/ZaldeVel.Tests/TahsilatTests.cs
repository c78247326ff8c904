using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>Collections: main menu Tahsilat → customer list → Devam → frmTahsilat.</summary>
public class TahsilatTests : IDisposable
{
    public TahsilatTests() { Sunucu.Hazirla(); }

    public void Dispose() { Formlar.HepsiniKapat(); }

    /// <summary>Opens the collection screen for the sample customer from the main menu.</summary>
    public static frmTahsilat Ac(frmMenu menu)
    {
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbTahsilat_Click", Formlar.Alan<PictureBox>(menu, "pcbTahsilat")));
        frmCariListesi liste = Formlar.Acik<frmCariListesi>();
        Formlar.Etkin(liste);
        DataGrid grid = Formlar.Alan<DataGrid>(liste, "dataCari");
        grid.CurrentCell = new DataGridCell(0, 0);
        Formlar.Cagir(liste, "dataCari_Click");
        Mesajlar.Cevapla(() => Formlar.Cagir(liste, "mniDevam_Click"));
        return Formlar.Acik<frmTahsilat>();
    }

    [Fact]
    public void CashIsSavedAndTheBalanceFollows()
    {
        frmTahsilat tahsilat = Ac(StartTests.AyarlarAlinmis("J32"));
        Assert.NotNull(tahsilat);
        tahsilat.txtOdenen.Text = "100";
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"), DialogResult.Yes);
        Console.WriteLine(string.Join("|", mesajlar));
        DataRow nakit = tools.EgzekutCE("SELECT nk_tutar, nk_izahat, nk_carino FROM tbnakit2008")[0];
        Assert.Equal(100m, Convert.ToDecimal(nakit["nk_tutar"]));
        Assert.Equal("Nakit Tahsilat", nakit["nk_izahat"]);
        Assert.Equal(100m, Convert.ToDecimal(tools.EgzekutSkalarCE("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1")));
    }
}
