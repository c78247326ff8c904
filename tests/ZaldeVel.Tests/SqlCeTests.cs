/*
 * Checks how tools.ExecuteNonQueryCE, ExecuteScalarCE, ExecuteCE and ExecuteTableCE behave on SQL
 * CE. The tests cover identity seeds, numeric scale, date comparison across different written
 * forms, and the T-SQL string and DELETE syntax the program uses. The constructor makes a new
 * local database with tbayarlar and tbkilometre for every test, so the tests share no rows.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Xunit;

/// <summary>The program's own SQL helpers (tools.Execute*CE) on the SQL CE replacement.</summary>
public class SqlCeTests
{
    public SqlCeTests()
    {
        Veritabani.Yeni("sqlce");
        // ay_no is seeded at 2, so the first row gets 2, and ay_degerflo is numeric(13,4).
        tools.ExecuteNonQueryCE("CREATE TABLE tbayarlar (ay_no int NOT NULL IDENTITY (2, 1) CONSTRAINT PK_tbayarlar PRIMARY KEY, ay_alan NVARCHAR(50) NOT NULL, ay_degerstr NVARCHAR(50) DEFAULT NULL, ay_degerint int DEFAULT NULL, ay_degerflo numeric (13, 4) DEFAULT NULL)");
        tools.ExecuteNonQueryCE("CREATE TABLE tbkilometre (km_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbkilometre PRIMARY KEY, km_perno int NOT NULL, km_deger NVARCHAR(25) DEFAULT (' ')NOT NULL, km_islemtarihi datetime NOT NULL, km_durum NVARCHAR(25) DEFAULT (' ')NOT NULL, km_aciklama NVARCHAR(255) NOT NULL)");
    }

    [Fact]
    public void IdentityStartsAtItsSeedAndNumericKeepsItsScale()
    {
        // ExecuteNonQueryCE returns the number of rows affected, and the text '12.5' is stored as
        // a number.
        Assert.Equal(1, tools.ExecuteNonQueryCE("INSERT INTO tbayarlar (ay_alan, ay_degerflo) VALUES ('fiyat', '12.5')"));
        tools.ExecuteNonQueryCE("INSERT INTO tbayarlar (ay_alan, ay_degerflo) VALUES ('donem', 3)");

        DataTable t = tools.ExecuteTableCE("SELECT ay_no, ay_alan, ay_degerflo FROM tbayarlar ORDER BY ay_no");
        Assert.Equal(2, t.Rows[0]["ay_no"]);
        Assert.Equal(3, t.Rows[1]["ay_no"]);
        // The value comes back as a decimal with the column's four places, 12.5000, which the
        // invariant-culture string shows.
        Assert.Equal(12.5000m, t.Rows[0]["ay_degerflo"]);
        Assert.Equal("12.5000", ((decimal)t.Rows[0]["ay_degerflo"]).ToString(System.Globalization.CultureInfo.InvariantCulture));
        // ExecuteScalarCE returns text, here the highest ay_no, 3.
        Assert.Equal("3", tools.ExecuteScalarCE("SELECT TOP(1) ay_no FROM tbayarlar ORDER BY ay_no DESC"));
    }

    [Fact]
    public void DatesCompareAsDatesWhateverFormTheyAreWrittenIn()
    {
        // This date is written day first with dots: 9 January at 08:00.
        tools.ExecuteNonQueryCE("INSERT INTO tbkilometre (km_perno, km_deger, km_islemtarihi, km_durum, km_aciklama) VALUES (1, '100', '09.01.2025 08:00:00', 'Araç Açılış KM', '')");
        SqlCeCommand ekle = new SqlCeCommand("INSERT INTO tbkilometre (km_perno, km_deger, km_islemtarihi, km_durum, km_aciklama) VALUES (@km_perno, '200', @tarih, 'Araç Kapanış KM', '')");
        ekle.Parameters.Add(new SqlCeParameter("@km_perno", 1));
        ekle.Parameters.Add("@tarih", SqlDbType.DateTime).Value = new DateTime(2025, 1, 10, 18, 0, 0);
        // ExecuteNonQueryCE also accepts a prepared SqlCeCommand along with its parameters.
        tools.ExecuteNonQueryCE(ekle);

        SqlCeCommand sorgu = new SqlCeCommand("SELECT km_deger, km_islemtarihi FROM tbkilometre WHERE km_islemtarihi >= @gun AND km_durum=@durum");
        // A DateTime parameter given the text 10.01.2025 00:00:00 still compares as a date, so
        // only the 18:00 closing row of 10 January matches.
        sorgu.Parameters.Add("@gun", SqlDbType.DateTime).Value = "10.01.2025 00:00:00";
        sorgu.Parameters.AddWithValue("@durum", "Araç Kapanış KM");
        DataRowCollection rows = tools.ExecuteCE(sorgu);
        Assert.Single(rows);
        Assert.Equal("200", rows[0]["km_deger"]);
        Assert.Equal(new DateTime(2025, 1, 10, 18, 0, 0), rows[0]["km_islemtarihi"]);

        // A literal in year-month-day form compares correctly against the row stored from the
        // dotted form, since 9 January is before 10 January.
        Assert.Equal("100", tools.ExecuteScalarCE("SELECT km_deger FROM tbkilometre WHERE km_islemtarihi < '2025-01-10'"));
        Assert.Equal(2, tools.ExecuteCE("SELECT km_id FROM tbkilometre ORDER BY km_islemtarihi").Count);
    }

    [Fact]
    public void StringsJoinWithPlusAndDeleteNeedsNoFrom()
    {
        tools.ExecuteNonQueryCE("INSERT INTO tbayarlar (ay_alan, ay_degerstr, ay_degerint) VALUES ('a', 'b', 4)");
        Assert.Equal("a [b]", tools.ExecuteScalarCE("SELECT ay_alan+' ['+ay_degerstr+']' FROM tbayarlar"));
        Assert.Equal("5", tools.ExecuteScalarCE("SELECT ay_degerint+1 FROM tbayarlar"));
        // DELETE without FROM is accepted and reports the one row removed.
        Assert.Equal(1, tools.ExecuteNonQueryCE("DELETE tbayarlar"));
        // A missing table throws SqlCeException here, whereas the server call returns the error as
        // text.
        Assert.Throws<SqlCeException>(() => tools.ExecuteNonQueryCE("INSERT INTO tbyok (a) VALUES (1)"));
    }
}
