/*
 * Runs the client's web-service calls in tools and DataAccessLayer against the server that Sunucu
 * prepares. Each test checks both the client's return values and what the server stored. Every
 * test starts from a reset server, and most get a token first with tools.GetToken.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using Xunit;

/// <summary>The client's own web-service code, through the real proxy class, against the server replacement.</summary>
public class ServerTests
{
    public ServerTests() { Sunucu.Hazirla(); }

    [Fact]
    public void SignInGivesATokenOnlyForTheRightPassword()
    {
        Assert.True(tools.GetToken());
        // A good sign-in returns true and leaves a 40-character token in tools.Token.
        Assert.Equal(40, tools.Token.Length);

        // Only the stored password is changed, so the refusal comes from the server's check.
        DataAccessLayer.Personel.Sifre = "yanlis";
        bool sonuc = true;
        // sonuc is set inside the lambda so that both the call's result and its messages are
        // captured. A failed sign-in shows one message and returns false.
        List<string> mesajlar = Mesajlar.Cevapla(() => sonuc = tools.GetToken());
        Assert.False(sonuc);
        Assert.Single(mesajlar);
        Assert.StartsWith("Güvenli bağlantı", mesajlar[0]);
    }

    [Fact]
    public void DownloadFillsTheLocalTable()
    {
        // A new local database holding only tbkurlar, whose kr_kaydet column defaults to N.
        Veritabani.Yeni("indir");
        tools.ExecuteNonQueryCE("CREATE TABLE tbkurlar (kr_no int NOT NULL CONSTRAINT PK_tbkurlar PRIMARY KEY, kr_adi NVARCHAR(5) NOT NULL DEFAULT (''), kr_tamadi NVARCHAR(40) NOT NULL DEFAULT (''), kr_simge NVARCHAR(4) NOT NULL DEFAULT (''), kr_birim SMALLINT NOT NULL DEFAULT ('1'), kr_kaydet nchar(1) NOT NULL DEFAULT ('N'), kr_arttirmayuzdesi TINYINT DEFAULT ('0'))");
        Sunucu.Sql("INSERT INTO tbkurlar (kr_no, kr_adi, kr_simge) VALUES (2, 'USD', '$')");
        // With _isTruncateTable set, the local table is emptied before the downloaded rows go in.
        tools._isTruncateTable = true;

        // The server holds two tbkurlar rows: its prepared one and the USD row added above. Both
        // arrive, ordered by kr_no.
        Assert.Equal(2, tools.wsDownData("kr_no, kr_adi, kr_simge, kr_kaydet", "kr_no, kr_adi, kr_simge, kr_kaydet", "ORDER BY kr_no", "tbkurlar", "tbkurlar"));
        DataRowCollection rows = tools.ExecuteCE("SELECT kr_no, kr_adi, kr_kaydet FROM tbkurlar ORDER BY kr_no");
        Assert.Equal(2, rows.Count);
        Assert.Equal("USD", rows[1]["kr_adi"]);
        // The first row's kr_kaydet is Y rather than the local default N, so the column's value
        // came from the server.
        Assert.Equal("Y", rows[0]["kr_kaydet"]);
    }

    [Fact]
    public void SqlIsRunOnTheServerAndItsErrorsComeBack()
    {
        Assert.True(tools.GetToken());
        // An empty string from wsExecuteNonQuery means the statement ran on the server.
        Assert.Equal("", tools.wsExecuteNonQuery("INSERT INTO tbkilometre (km_perno, km_deger, km_islemtarihi, km_durum, km_aciklama) VALUES('1', '1000', '2025-01-10 9:5:7', 'Araç Açılış KM', '')"));
        Assert.Equal("1000", Sunucu.Scalar("SELECT km_deger FROM tbkilometre WHERE km_perno=1"));
        // A failing statement returns the server's error text, which names the missing table.
        Assert.Contains("tbyok", tools.wsExecuteNonQuery("INSERT INTO tbyok (a) VALUES (1)"));
    }

    [Fact]
    public void CashIsAcknowledgedThenAResendIsADuplicate()
    {
        Assert.True(tools.GetToken());
        DataTable t = new DataTable();
        // Every column is text except nk_islemtarih. The description holds &, < and > to check
        // that they reach the server unescaped.
        foreach (string c in new[] { "nk_no", "cr_kod", "nk_aciklama", "nk_tutarsonbirim", "nk_tutarsonkur", "nk_belgeno", "nk_carino", "nk_carisube", "nk_tutar" }) t.Columns.Add(c);
        t.Columns.Add("nk_islemtarih", typeof(DateTime));
        t.Rows.Add("5", "C1", "A & B <x>", "TL", "1.0000", "", "1", "0", "100.0000", new DateTime(2025, 1, 10));

        Assert.True(tools.wsSendCash(t.Rows));
        // The reply lists client id 5 under transferreds and nothing under transposeds.
        Assert.Contains("<transferreds><client_id>5</client_id></transferreds>", tools.webServiceResult);
        Assert.Contains("<transposeds></transposeds>", tools.webServiceResult);
        Assert.Equal("A & B <x>", Sunucu.Scalar("SELECT nk_aciklama FROM imp_nakit"));

        // Sending the same rows again is reported under duplicates, and the server keeps a single
        // row.
        Assert.True(tools.wsSendCash(t.Rows));
        Assert.Contains("<duplicates><client_id>5</client_id></duplicates>", tools.webServiceResult);
        Assert.Equal("1", Sunucu.Scalar("SELECT COUNT(*) FROM imp_nakit"));
    }

    [Fact]
    public void TheLicenceStandInRefuses()
    {
        Assert.True(tools.GetToken());
        // With a valid token, both the permission check for 765 and the company-active check
        // return false.
        Assert.False(DataAccessLayer.modulYetki("765"));
        Assert.False(DataAccessLayer.sirketAktif());
    }

    [Fact]
    public void VersionChecksPassThroughTheProxy()
    {
        List<string> mesajlar = Mesajlar.Cevapla(() =>
        {
            // The connection check and the version check run inside Cevapla so that any message
            // they show is collected; none is expected.
            Assert.True(DataAccessLayer.SunucuBaglantisiVarMi());
            tools.VersionControl();
        });
        Assert.Empty(mesajlar);
    }
}
