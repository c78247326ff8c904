/*
 * Drives the documents list end to end. Each test saves real documents or collections through
 * other forms, then reopens the list from a main menu and picks a document type. It then calls the
 * grid and menu handlers directly and checks the local tables, the grid's bound DataTable and the
 * message texts. Every test starts from a server reset by Sunucu.Hazirla and closes all forms
 * afterwards, so the order xunit runs them in does not matter. Boxes are answered through
 * Mesajlar.Cevapla, whose answer list maps one to one onto the boxes in the order they appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>The documents list (frmBelgeler) on documents and collections made by their real save paths.</summary>
public class BelgelerTests : IDisposable
{
    /// <summary>
    /// xunit builds a new instance for each test, so the server data is reset before every one of
    /// them.
    /// </summary>
    public BelgelerTests() { Sunucu.Hazirla(); }

    /// <summary>
    /// Disposes every open form, so a list or menu left open here cannot be the form Formlar.Acik
    /// finds in the next test.
    /// </summary>
    public void Dispose() { Formlar.HepsiniKapat(); }

    static frmBelgeler Ac(frmMenu menu)
    {
        // Calls the documents tile's click handler with the tile as sender and answers any boxes
        // with OK. Returns the visible frmBelgeler the click opened, or null if none is shown.
        Mesajlar.Cevapla(() => Formlar.Cagir(menu, "pcbBelgeler_Click", Formlar.Alan<PictureBox>(menu, "pcbBelgeler")));
        return Formlar.Acik<frmBelgeler>();
    }

    static void TurSec(frmBelgeler belgeler, int tur)
    {
        // The value-changed handler is called explicitly after the index is set, and it is what
        // fills the chosen type's grid. As the tests below use them, index 0 is orders, 1 sales, 2
        // purchases and 4 collections.
        Formlar.Alan<ComboBox>(belgeler, "cbBelgeTuru").SelectedIndex = tur;
        Formlar.Cagir(belgeler, "cbBelgeTuru_SelectedValueChanged");
    }

    /// <summary>Opens the list, chooses a document type through its box and runs the grid's current-cell handler.</summary>
    public static frmBelgeler Liste(frmMenu menu, int tur, string grid)
    {
        frmBelgeler belgeler = Ac(menu);
        TurSec(belgeler, tur);
        // Runs the handler the grid would raise when its current cell changes, before any menu
        // item acts on the listed document.
        Formlar.Cagir(belgeler, grid + "_CurrentCellChanged");
        return belgeler;
    }

    /// <summary>
    /// Turns the single value read from the local database into a decimal, so amounts compare as
    /// numbers, e.g. 5m for a stock of 5.
    /// </summary>
    static decimal Ondalik(string sql) { return Convert.ToDecimal(tools.ExecuteScalarCE(sql)); }

    [Fact]
    public void TheFocusLeavesTheFirstGridAndTheListStaysOpen()
    {
        frmBelgeler belgeler = Ac(StartTests.AyarlarAlinmis("J37F"));
        ComboBox tur = Formlar.Alan<ComboBox>(belgeler, "cbBelgeTuru");
        // Focus returns true only when the control could take it. Each pair of asserts checks that
        // focus moves from a grid back to the type box without the form closing or throwing.
        Assert.True(Formlar.Alan<DataGrid>(belgeler, "dgSiparis").Focus());
        Assert.True(tur.Focus());
        // With no invoices the Satışlar grid has no rows of its own.
        TurSec(belgeler, 1);
        Assert.True(Formlar.Alan<DataGrid>(belgeler, "dgSatis").Focus());
        Assert.True(tur.Focus());
        // The list must still be shown after focus has left both grids.
        Assert.True(belgeler.Visible);
    }

    [Fact]
    public void CancellingASaleReversesItOnceAndListsItNegative()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J37");
        // The checks after the cancel expect the starting stock of 5 for product 1 and a zero
        // balance for customer 1 again.
        BelgeTests.Kaydet(menu, "pcbSatisFaturasi");
        frmBelgeler belgeler = Liste(menu, 1, "dgSatis");
        // Two boxes come up: the confirmation, answered Yes, then the result, answered OK. Index 1
        // is the result's text.
        Assert.Equal("Belge iptal edildi.", Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgeyiIptalEt_Click"), DialogResult.Yes, DialogResult.OK)[1]);
        Assert.Equal("Fatura İptal", tools.ExecuteScalarCE("SELECT st_aciklama FROM tbsatis2008"));
        Assert.Equal(5m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));
        Assert.Equal(0m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbborc2008"));
        DataTable liste = (DataTable)Formlar.Alan<DataGrid>(belgeler, "dgSatis").DataSource;
        // The cancelled sale is listed with a negative st_id, seen in the first row of the grid's
        // table.
        Assert.True(Convert.ToInt32(liste.Rows[0]["st_id"]) < 0);

        // A second cancel of the same document is refused and the balance stays 0, so the reversal
        // is applied only once.
        List<string> ikinci = Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgeyiIptalEt_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Equal("Belge iptal edilemedi.", ikinci[1]);
        Assert.Equal(0m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));
    }

    [Fact]
    public void CancellingAnOrderAndAPurchaseMarksThem()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J37B");
        BelgeTests.Kaydet(menu, "pcbSatisSiparisi");
        BelgeTests.Kaydet(menu, "pcbAlisFaturasi");
        menu = StartTests.YeniMenu();
        // Type 0 lists orders in dgSiparis. The cancel marks the order's description instead of
        // removing the row.
        Mesajlar.Cevapla(() => Formlar.Cagir(Liste(menu, 0, "dgSiparis"), "mniBelgeyiIptalEt_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Equal("Sipariş İptal", tools.ExecuteScalarCE("SELECT sipsat_aciklama FROM tbsipsat"));
        menu = StartTests.YeniMenu();
        // Type 2 lists purchases in the same dgSatis grid as sales. After the cancel, stock is
        // back to 5 and the balance to 0.
        Mesajlar.Cevapla(() => Formlar.Cagir(Liste(menu, 2, "dgSatis"), "mniBelgeyiIptalEt_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Equal("Fatura İptal", tools.ExecuteScalarCE("SELECT st_aciklama FROM tbalis2008"));
        Assert.Equal(5m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));
        Assert.Equal(0m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));
    }

    [Fact]
    public void DeletingAnInvoiceAndACollectionButNotSaleCash()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J38");
        BelgeTests.Kaydet(menu, "pcbSatisFaturasi");
        menu = StartTests.YeniMenu();
        // Delete, unlike cancel, removes the invoice header and its basket rows, and stock returns
        // to the starting 5.
        Mesajlar.Cevapla(() => Formlar.Cagir(Liste(menu, 1, "dgSatis"), "mniBelgeyiSil_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsatis2008"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbsepet2008"));
        Assert.Equal(5m, Ondalik("SELECT stok_miktar FROM tbstokmiktar WHERE stok_urunno=1"));

        frmTahsilat tahsilat = TahsilatTests.Ac(menu);
        tahsilat.txtOdenen.Text = "100";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        menu = StartTests.YeniMenu();
        // Deleting a collection of 100 removes both its cash row and its cash-box row and brings
        // customer 1's balance back to 0.
        Mesajlar.Cevapla(() => Formlar.Cagir(Liste(menu, 4, "dgNakit"), "mniBelgeyiSil_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbnakit2008"));
        Assert.Equal("0", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbkasa2008"));
        Assert.Equal(0m, Ondalik("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino=1"));

        // Writes a cash row and a payment row both tied to sale 1 with the sale-collection
        // wording. The list refuses to delete such a row, and it stays in tbnakit2008.
        tools.ExecuteNonQueryCE("INSERT INTO tbnakit2008 (nk_no, nk_satisno, nk_belgeno, nk_tutar, nk_tutarbirim, nk_tutarson, nk_tutarsonbirim, nk_tutarsonkur, nk_islemtarih, nk_vadetarih, nk_odeyen, nk_carino, nk_carisube, nk_izahat) VALUES (1, 1, '', 10, 'TL', 10, 'TL', 1, '2025-01-10 10:00:00', '2025-01-10 10:00:00', '', 1, 0, 'Satış Nakit Tahsilat')");
        tools.ExecuteNonQueryCE("INSERT INTO tbodeme2008 (od_no, od_carino, od_satisno, od_istarih, od_tutarcari, od_tutarodeme, od_tutarodemekur, od_izahat, od_sube) VALUES (1, 1, 1, '2025-01-10 10:00:00', 10, 10, 1, 'Satış Nakit Tahsilat', 1)");
        menu = StartTests.YeniMenu();
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(Liste(menu, 4, "dgNakit"), "mniBelgeyiSil_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Contains("Bu nakit ödeme bir satış tahsilatıdır, silemezsiniz.", mesajlar);
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbnakit2008"));
    }

    [Fact]
    public void ChoosingCollectionsListsTheCashAndADeleteRefreshesIt()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J38C");
        foreach (string tutar in new[] { "200", "150" })
        {
            frmTahsilat tahsilat = TahsilatTests.Ac(menu);
            tahsilat.txtOdenen.Text = tutar;
            Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
            // Keeps the two saves at least a second apart in time.
            System.Threading.Thread.Sleep(1100);
        }
        menu = StartTests.YeniMenu();
        frmBelgeler belgeler = Liste(menu, 4, "dgNakit");
        DataGrid nakit = Formlar.Alan<DataGrid>(belgeler, "dgNakit");
        Assert.Equal(2, ((DataTable)nakit.DataSource).Rows.Count);
        // The total label sums both rows, 200 + 150 = 350, shown with a comma decimal.
        Assert.Equal("350,00", Formlar.Alan<Label>(belgeler, "lblTop").Text);

        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniBelgeyiSil_Click"), DialogResult.Yes, DialogResult.OK);
        Assert.Equal("1", tools.ExecuteScalarCE("SELECT COUNT(*) FROM tbnakit2008"));
        // The grid is refilled from the table after the delete, leaving one row.
        Assert.Single(((DataTable)nakit.DataSource).Rows);
        // Which of the two collections went is not fixed. The check only needs the remaining grid
        // row to match the remaining stored amount.
        Assert.Equal(Ondalik("SELECT nk_tutar FROM tbnakit2008"), Convert.ToDecimal(((DataTable)nakit.DataSource).Rows[0]["od_tutarcari"]));
    }

    [Fact]
    public void InvoiceAndCollectionListsAreBuiltAndTheirPrintEndsInTheSerialMessage()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J39");
        BelgeTests.Kaydet(menu, "pcbSatisFaturasi");
        menu = StartTests.YeniMenu();
        frmBelgeler belgeler = Liste(menu, 1, "dgSatis");
        // The invoice list is written into txtListeler, so its text can be checked directly.
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniFaturaListesiYazdir_Click"));
        string liste = Formlar.Alan<TextBox>(belgeler, "txtListeler").Text;
        Assert.Contains("TEST", liste);
        Assert.Contains("Toplamı:      59,00", liste);
        // A BaudRate value sends the print to the serial port, and COM1 cannot be opened here. The
        // value is removed before the assertion because the registry key outlives the test and
        // Hazirla does not clear it.
        Sunucu.Kayit.SetValue("BaudRate", "115200");
        List<string> mesajlar = Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "btnPrint_Click"));
        Sunucu.Kayit.DeleteValue("BaudRate");
        Assert.StartsWith("COM1 portu açılamıyor.", mesajlar[0]);

        Formlar.Cagir(belgeler, "btnCikis_Click");
        frmTahsilat tahsilat = TahsilatTests.Ac(menu);
        tahsilat.txtOdenen.Text = "100";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        // The collection list picks up the 100 saved just before it.
        Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "mniTahsilatListesiYazdir_Click"));
        Assert.Contains("Tahsilat:     100,00", Formlar.Alan<TextBox>(belgeler, "txtListeler").Text);
    }

    [Fact]
    public void DailySummaryTotalsAndPrintsThroughTheM3Printer()
    {
        frmMenu menu = StartTests.AyarlarAlinmis("J41");
        BelgeTests.Kaydet(menu, "pcbSatisFaturasi");
        frmTahsilat tahsilat = TahsilatTests.Ac(menu);
        tahsilat.txtOdenen.Text = "100";
        Mesajlar.Cevapla(() => Formlar.Cagir(tahsilat, "mniKaydet_Click"));
        menu = StartTests.YeniMenu();
        frmBelgeler belgeler = Liste(menu, 1, "dgSatis");
        Formlar.Cagir(belgeler, "mniOzetSatisRaporu_Click");
        Assert.Equal("59,00", Formlar.Alan<Label>(belgeler, "lblSatislar").Text);
        Assert.Equal("100,00", Formlar.Alan<Label>(belgeler, "lblNakitTutar").Text);

        // With thermal on and device 1, the report goes to the file named by ZALDEVEL_PRINTER. The
        // file is deleted first so only this report's lines are read.
        Sunucu.Kayit.SetValue("Termal", true);
        Sunucu.Kayit.SetValue("TermalCihaz", "1");
        try
        {
            System.IO.File.Delete(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER"));
            Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "btnYazdir_Click"));
            List<string> satirlar = new List<string>(System.IO.File.ReadAllLines(Environment.GetEnvironmentVariable("ZALDEVEL_PRINTER")));
            // Lines are matched whole, leading spaces included.
            Assert.Contains("          SATIS RAPORU", satirlar);
            Assert.Contains("     Satis Fatura : 59,00", satirlar);
            Assert.Contains("     Nakit     : 100,00", satirlar);

            // With thermal off and a baud rate set, the report goes to COM1 and fails while
            // sending.
            Sunucu.Kayit.SetValue("Termal", false);
            Sunucu.Kayit.SetValue("BaudRate", "115200");
            Assert.StartsWith("COM1 portuna gönderilirken", Mesajlar.Cevapla(() => Formlar.Cagir(belgeler, "btnYazdir_Click"))[0]);
        }
        finally
        {
            // Puts both settings back even when an assertion failed. DeleteValue with false does
            // not throw when BaudRate is already gone.
            Sunucu.Kayit.SetValue("Termal", false);
            Sunucu.Kayit.DeleteValue("BaudRate", false);
        }
    }
}
