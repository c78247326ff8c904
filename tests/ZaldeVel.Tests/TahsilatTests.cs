/*
 * xUnit tests drive the collection form the way a user would and check the rows it leaves in the
 * local database and on the server. Each test gets a menu from StartTests.AyarlarAlinmis under its
 * own code and opens frmTahsilat through Ac. It fills the fields and calls private handlers by
 * name with Formlar.Cagir. Saves and prints run inside Mesajlar.Cevapla so their message boxes are
 * answered and their texts returned. Registry switches set through Sunucu.Kayit are put back in
 * finally blocks so later tests start from the default settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>Collections: main menu Tahsilat → customer list → Devam → frmTahsilat.</summary>
public class TahsilatTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so Sunucu.Hazirla runs before each one.
    /// </summary>
    public TahsilatTests() { Sunucu.Hazirla(); }

    /// <summary>
    /// Runs after every test and closes all forms, so no form is left open for the next test.
    /// </summary>
    public void Dispose() { Formlar.HepsiniKapat(); }

    /// <summary>Opens the collection screen for the sample customer from the main menu.</summary>
    public static frmTahsilat Ac(frmMenu menu)
    {
        Formlar.CariSecDevam(menu, "pcbTahsilat_Click", "pcbTahsilat");
        return Formlar.Acik<frmTahsilat>();
    }

    [Fact]
    public void CashIsSavedAndTheBalanceFollows()
    {
        frmTahsilat tahsilat = Ac(StartTests.AyarlarAlinmis("J32"));
        Assert.NotNull(tahsilat);
        Formlar.Cagir(tahsilat, "txtOdenen_GotFocus");
        // The keypad keys 1, 2, 5, dot, 5, 0 build 125.50 and btnOK confirms it, so both the cash
        // row and the balance must read 125.5.
        foreach (string tus in new[] { "btn1", "btn2", "btn5", "btnDot", "btn5", "btn0", "btnOK" }) Formlar.Alan<Button>(tahsilat, tus).PerformClick();
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        // Indexing row 0 throws if the save wrote no cash row.
        DataRow nakit = tools.ExecuteCE("SELECT nk_tutar, nk_izahat, nk_carino FROM tbnakit2008")[0];
        Assert.Equal(125.5m, Convert.ToDecimal(nakit["nk_tutar"]));
        Assert.Equal("Nakit Tahsilat", nakit["nk_izahat"]);
        // Customer 1 has only this collection, so the balance equals its amount.
        Assert.Equal(125.5m, Convert.ToDecimal(tools.ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1")));
    }

    [Fact]
    public void CardChequeAndNoteEachSaveTheirRows()
    {
        Sunucu.Sql("INSERT INTO tbkurlar (kr_no, kr_adi, kr_simge, kr_kaydet) VALUES (2, 'USD', '$', 'Y')");
        Sunucu.Sql("INSERT INTO tbdoviz" + DateTime.Now.Year + " (dv_kurno, dv_satis, dv_alis, dv_tarih) VALUES (2, 30, 29, NOW())");
        frmMenu menu = StartTests.AyarlarAlinmis("J32B");
        frmTahsilat tahsilat = Ac(menu);
        // Calling the handler directly switches the card section on; the plan list must then
        // default to TEK ÇEKİM.
        Formlar.Cagir(tahsilat, "cbKK_SelectedIndexChanged");
        Assert.Equal("TEK ÇEKİM", Formlar.Alan<ComboBox>(tahsilat, "cmbOdemePlani").Text);
        tahsilat.txtKTutar.Text = "50";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        DataRow kart = tools.ExecuteCE("SELECT kk_tutar, kk_planid, kk_izahat FROM tbkredikart2008")[0];
        Assert.Equal(50m, Convert.ToDecimal(kart["kk_tutar"]));
        Assert.Equal("Kredi Kartı Tahsilat", kart["kk_izahat"]);
        // A single card collection must give exactly one bank movement row.
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbbankahareket2008"));

        tahsilat = Ac(menu);
        tahsilat.txtCOdenen.Text = "30";
        Formlar.Alan<ComboBox>(tahsilat, "cbBanka").SelectedIndex = 0;
        Formlar.Alan<TextBox>(tahsilat, "txtCekNo").Text = "123";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        Assert.Equal("Çek Tahsilat", tools.ExecuteScalarCE("SELECT ck_durum FROM tbcek"));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcekhareket"));

        tahsilat = Ac(menu);
        tahsilat.txtSOdenen.Text = "20";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        Assert.Equal("Senet Tahsilat", tools.ExecuteScalarCE("SELECT sn_durum FROM tbsenet"));
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsenethareket"));
        // The balance adds up the three saves: 50 card + 30 cheque + 20 note = 100.
        Assert.Equal(100m, Convert.ToDecimal(tools.ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1")));

        // A dollar note keeps the dollar rate while the cheque stays in lira.
        tahsilat = Ac(menu);
        Formlar.Alan<ComboBox>(tahsilat, "cbSKur").SelectedIndex = 1;
        tahsilat.txtSOdenen.Text = "2";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        Assert.Equal(30m, Convert.ToDecimal(tools.ExecuteScalarCE("SELECT sn_tutarsonkur FROM tbsenet WHERE sn_tutarsonbirim='USD'")));

        // After VeriGonder runs from a new menu, no tbkasa2008 row may carry the card collection
        // label.
        StartTests.VeriGonder(StartTests.YeniMenu());
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkasa2008 WHERE ka_islemad='Kredi Kartı Tahsilat'"));

    }

    [Fact]
    public void AChequeWithoutABankOrAnOpenKeypadIsRefused()
    {
        frmTahsilat tahsilat = Ac(StartTests.AyarlarAlinmis("J32C"));
        tahsilat.txtCOdenen.Text = "30";
        // Cevapla returns the shown message texts; a cheque amount with no bank gives exactly this
        // one message.
        Assert.Equal(new[] { "Lütfen çek ödemesi için bir banka seçin." }, Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click")));
        // The keypad is opened but not confirmed, so the next save must be refused with the
        // confirm message.
        Formlar.Cagir(tahsilat, "txtOdenen_GotFocus");
        Assert.Equal(new[] { "Lütfen girmiş olduğunuz miktarı onaylayın." }, Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click")));
        // A separator typed first is no amount yet, and no total is worked out from it.
        tahsilat.txtOdenen.Text = ",";
        // The separator-only texts must not throw; afterwards no cheque row exists and the form
        // stays open.
        tahsilat.txtCOdenen.Text = ",,";
        tahsilat.txtSOdenen.Text = ",";
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbcek"));
        Assert.True(tahsilat.Visible);
    }

    [Fact]
    public void OnlineSaveSendsTheCollectionAtOnce()
    {
        // The online switch is reset in finally, so the later tests run offline.
        Sunucu.Kayit.SetValue("OnLineCalisiliyor", true);
        try
        {
            frmMenu menu = StartTests.AyarlarAlinmis("J32D");
            frmTahsilat tahsilat = Ac(menu);
            // Checks that the data layer has really picked up the online switch before saving.
            Assert.True(DataAccessLayer.Diger.IsWorkingOnLine);
            tahsilat.txtOdenen.Text = "75";
            Formlar.Alan<TextBox>(tahsilat, "txtNAciklama").Text = "Ayran & Su <2 kasa>";
            Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
            // The server returns the amount as text with a comma separator and four decimals.
            Assert.Equal("75,0000", Sunucu.Scalar("SELECT nk_tutarson FROM imp_nakit"));
            Assert.Equal("Ayran & Su <2 kasa>", Sunucu.Scalar("SELECT nk_aciklama FROM imp_nakit"));
            // An online save must write nothing to the local cash table.
            Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbnakit2008"));

            // The next collection gets number 1 again; it still reaches the server.
            tahsilat = Ac(menu);
            tahsilat.txtOdenen.Text = "70";
            Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
            // GROUP_CONCAT ordered by id lists both amounts in saving order, so reusing number 1
            // did not overwrite the first row.
            Assert.Equal("75,0000|70,0000", Sunucu.Scalar("SELECT GROUP_CONCAT(nk_tutarson ORDER BY id SEPARATOR '|') FROM imp_nakit"));
        }
        finally { Sunucu.Kayit.SetValue("OnLineCalisiliyor", false); }
    }

    [Fact]
    public void TheReceiptReachesEachThermalPrinter()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J33");
        Sunucu.Kayit.SetValue("Termal", true);
        try
        {
            // The same receipt is printed once for each thermal device setting, 0 and 1.
            foreach (string cihaz in new[] { "0", "1" })
            {
                System.IO.File.Delete(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
                Sunucu.Kayit.SetValue("TermalCihaz", cihaz);
                frmTahsilat tahsilat = Ac(menu);
                tahsilat.txtOdenen.Text = "40";
                Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniYazdir_Click"));
                string fis = System.IO.File.ReadAllText(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
                Assert.Contains("TEST MUSTERI", fis);
                // 40 is printed with two decimals behind a padded label.
                Assert.Contains("Nakit         : 40,00", fis);
            }
            // A serial receipt printer at 115200 baud: the port cannot open here, and says so.
            Sunucu.Kayit.SetValue("Termal", false);
            // With the thermal printer off, the print goes to the serial port named by COMMax at
            // the BaudRate speed.
            Sunucu.Kayit.SetValue("COMMax", "COM1");
            Sunucu.Kayit.SetValue("BaudRate", "115200");
            frmTahsilat makbuz = Ac(menu);
            makbuz.txtOdenen.Text = "40";
            // Only the first returned message is checked, and only its start.
            Assert.StartsWith("COM1 portu açılamadı.", Mesajlar.Cevapla(() => Formlar.Cagir(makbuz, "mniYazdir_Click"))[0]);
        }
        finally
        {
            Sunucu.Kayit.SetValue("Termal", false);
            // Passing false makes DeleteValue skip the exception when BaudRate is missing.
            Sunucu.Kayit.DeleteValue("BaudRate", false);
        }
    }

    [Fact]
    public void EditingFromTheDocumentsListReplacesTheOldRows()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J36");
        frmTahsilat tahsilat = Ac(menu);
        tahsilat.txtOdenen.Text = "100";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));

        // Opens the documents list on the cash grid (the argument 4 is passed as given) to edit
        // the saved collection.
        frmBelgeler belgeler = BelgelerTests.Liste(menu, 4, "dgNakit");
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgedeDegisiklik_Click"));
        tahsilat = Formlar.Acik<frmTahsilat>();
        // Belge.Guncelle being true shows the form was opened to edit the document, not to make a
        // new one.
        Assert.True(DataAccessLayer.Belge.Guncelle);
        // The loaded amount comes back formatted with two decimals.
        Assert.Equal("100,00", tahsilat.txtOdenen.Text);

        tahsilat.txtOdenen.Text = "150";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        DataRowCollection nakit = tools.ExecuteCE("SELECT nk_tutar FROM tbnakit2008");
        // Exactly one row holding 150, rather than 100 and 150, shows the old row was replaced.
        Assert.Single(nakit);
        Assert.Equal(150m, Convert.ToDecimal(nakit[0]["nk_tutar"]));
        // One tbkasa2008 row and a balance of 150 show the old amount was taken out as well.
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkasa2008"));
        Assert.Equal(150m, Convert.ToDecimal(tools.ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1")));
    }

    [Fact]
    public void EditingTouchesOnlyTheEditedCollection()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J36C");
        frmTahsilat tahsilat = Ac(menu);
        tahsilat.txtOdenen.Text = "40";
        // The first collection is dated yesterday, so the two cash rows differ in date as well as
        // amount.
        Formlar.Alan<TextBox>(tahsilat, "txtNTarih").Text = DateTime.Now.AddDays(-1).ToString("dd.MM.yyyy HH:mm:ss");
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        tahsilat = Ac(menu);
        tahsilat.txtOdenen.Text = "100";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));

        // The second cash collection is edited and a card amount added to it.
        frmBelgeler belgeler = BelgelerTests.Liste(menu, 4, "dgNakit");
        Formlar.Alan<DataGrid>(belgeler, "dgNakit").CurrentCell = new DataGridCell(1, 0);
        Formlar.Cagir(belgeler, "dgNakit_CurrentCellChanged");
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgedeDegisiklik_Click"));
        tahsilat = Formlar.Acik<frmTahsilat>();
        Formlar.Cagir(tahsilat, "cbKK_SelectedIndexChanged");
        tahsilat.txtKTutar.Text = "50";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        // The 40 row from the other collection must be left untouched by the edit.
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbnakit2008 WHERE nk_tutar=40"));

        // The card collection is edited: its payment row is replaced.
        belgeler = BelgelerTests.Liste(StartTests.YeniMenu(), 4, "dgNakit");
        // Tab 1 holds the card grid; its selection handler is called so the edit opens the card
        // collection.
        Formlar.Alan<TabControl>(belgeler, "tabControl1").SelectedIndex = 1;
        Formlar.Cagir(belgeler, "dgKredi_CurrentCellChanged");
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgedeDegisiklik_Click"));
        tahsilat = Formlar.Acik<frmTahsilat>();
        Assert.NotNull(tahsilat);
        tahsilat.txtKTutar.Text = "60";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        // A card total of 60, not 110, shows the 50 payment row was replaced rather than added to.
        Assert.Equal(60m, Convert.ToDecimal(tools.ExecuteScalarCE("SELECT SUM(od_tutarcari) FROM tbodeme2008 WHERE od_izahat='Kredi Kartı Tahsilat'")));
    }
}
