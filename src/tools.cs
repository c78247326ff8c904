/*
 * Builds and prints a depot movement document as fixed-width text, and provides the query helpers
 * it needs. The helpers run SQL in two ways: as a remote web-service call through _ws,
 * authenticated with Token, or on the local SQL CE database through DataAccessLayer.Connection().
 * _depoHareketYazdir reads layout rows from tbduzen and splits them into a top section, item rows
 * and a footer section, each at or below the position of the first item field. It fills a ListBox
 * used as a list of space-padded lines, writing each value into its row and column. It hands one
 * page at a time to _printListBox, and the last page also carries the footer.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections;
using System.Drawing.Printing;
using System.Web.Services;
using ZaldeVel;

public partial class tools
{
    /// <summary>
    /// Native power-state entry point; the arguments and the int result are passed through
    /// unchanged.
    /// </summary>
    [DllImport("coredll.dll")]
    public static extern int SetSystemPowerState(string psState, int StateFlags, int Options);

    public static bool _isTruncateTable;
    public static string webServiceResult;
    /// <summary>
    /// Sent with every web-service call in this file, so it must be set before wsExecuteNonQuery or
    /// ExecuteDataSet is used.
    /// </summary>
    public static string Token;
    /// <summary>
    /// Inside _depoHareketYazdir, the parameter with the same name hides this field.
    /// </summary>
    public static string _donem;

    /// <summary>
    /// Returns only the text between the mysql_error tags of the service reply; Between yields an
    /// empty string when the tags are absent, so an empty result means no error text was found.
    /// </summary>
    public static string wsExecuteNonQuery(string _sqlCommandText)
    {
        return Between(_ws.importDataSql(Token, _sqlCommandText), "<mysql_error>", "</mysql_error>");
    }

    public static DataSet ExecuteDataSet(string _selectCommand)
    {
        string sXml;
        // Strips the rows wrapper so that DataSet.ReadXml infers the tables from the elements that
        // remain.
        sXml = _ws.exportDataXML(Token, _selectCommand).Replace("<rows>", "").Replace("</rows>", "");


        StringReader stream = new StringReader(sXml);
        DataSet mydata = new DataSet();
        mydata.ReadXml(stream);
        stream.Close();
        sXml = "";

        return mydata;
    }

    public static DataTable ExecuteTable(string _selectCommand)
    {
        // Tables[0] throws if the reply produced no table, for example when the XML has no row
        // elements.
        return ExecuteDataSet(_selectCommand).Tables[0];
    }

    public static DataRowCollection Execute(string _selectCommand)
    {
        return ExecuteDataSet(_selectCommand).Tables[0].Rows;
    }

    public static string ExecuteScalarCE(string _selectCommand)
    {
        // Returns the first column of the first row as text; a DBNull value becomes an empty
        // string, and a result with no rows throws.
        return ExecuteDataSetCE(new SqlCeCommand(_selectCommand)).Tables[0].Rows[0][0].ToString();
    }

    public static string ExecuteScalarCE(SqlCeCommand _selectCommand)
    {
        return ExecuteDataSetCE(_selectCommand).Tables[0].Rows[0][0].ToString();
    }

    /// <summary>
    /// Replaces any connection already on the command; DataAdapter.Fill opens a closed connection
    /// itself, so no explicit Open is needed before it.
    /// </summary>
    public static DataSet ExecuteDataSetCE(SqlCeCommand Command)
    {

        Command.Connection = DataAccessLayer.Connection();

        SqlCeDataAdapter mydata = new SqlCeDataAdapter(Command);
        DataSet ds = new DataSet();

        mydata.Fill(ds);
        Command.Connection.Close();

        return ds;
    }

    public static DataTable ExecuteTableCE(SqlCeCommand _selectCommand)
    {
        return ExecuteDataSetCE(_selectCommand).Tables[0];
    }

    public static DataTable ExecuteTableCE(string _selectCommand)
    {
        return ExecuteDataSetCE(new SqlCeCommand(_selectCommand)).Tables[0];
    }

    public static DataRowCollection ExecuteCE(string _selectCommand)
    {
        return ExecuteDataSetCE(new SqlCeCommand(_selectCommand)).Tables[0].Rows;
    }

    public static DataRowCollection ExecuteCE(SqlCeCommand _selectCommand)
    {
        return ExecuteDataSetCE(_selectCommand).Tables[0].Rows;
    }

    /// <summary>
    /// Returns the affected-row count; the finally block closes the connection even when
    /// ExecuteNonQuery throws, and the exception still propagates.
    /// </summary>
    public static int ExecuteNonQueryCE(string _sqlCommandText)
    {
        SqlCeCommand _cmd = new SqlCeCommand(_sqlCommandText, DataAccessLayer.Connection());

        int _rowEffect = 0;
        try
        {
            // Opens only when needed, so a connection handed back already open is reused instead
            // of causing an error.
            if (_cmd.Connection.State != ConnectionState.Open)
            {
                _cmd.Connection.Open();
            }

            // etkilenen satır sayısı
            _rowEffect = _cmd.ExecuteNonQuery();
        }
        finally
        {
            if (_cmd.Connection.State != ConnectionState.Closed)
            {
                _cmd.Connection.Close();
            }
        }
        return _rowEffect;
    }

    /// <summary>
    /// Same as the string overload, but the caller's command has its Connection overwritten and the
    /// row count is discarded.
    /// </summary>
    public static void ExecuteNonQueryCE(SqlCeCommand _cmd)
    {
        _cmd.Connection = DataAccessLayer.Connection();

        try
        {
            if (_cmd.Connection.State != ConnectionState.Open)
            {
                _cmd.Connection.Open();
            }
            _cmd.ExecuteNonQuery();
        }
        finally
        {
            _cmd.Connection.Close();
        }
    }

    /// <summary>
    /// Bu bölümde String ifade nin sağından belli bir miktarı getirir 
    /// </summary>
    /// <param name="_string">istenilen ifade</param>
    /// <param name="_CharCount">Sayi (int) verilir</param>
    /// <returns>istenilen miktarda yazi verir</returns>
    public static string RightStr(string _string, int _CharCount)
    {
        try
        {
            // Example: "12345" with 2 starts at index 3 and gives "45"; a count larger than the
            // length, a negative count, or a null string makes the call throw, and the catch
            // returns the input unchanged.
            return _string.Substring(_string.Length - _CharCount, _CharCount);
        }
        catch
        {
            return _string;
        }
    }

    /// <summary>
    /// Arasını almak istediğiniz yerlere belirlediğiniz parametre yi tanıtınız.Geriye <.../> arasını verir 
    /// </summary>
    /// <param name="_text">alınan mesaj</param>
    /// <param name="_leftChar">aranacak mesaj</param>
    /// <param name="_rightChar">aranacak mesaj</param>
    /// <returns>String olarak gönderilen mesaj</returns>
    public static string Between(string _text, string _leftChar, string _rightChar)
    {
        try
        {
            // Start is the end of the first left marker and length runs to the first right marker;
            // for "<a>xy</a>" this is start 3, right index 5, length 2, giving "xy". A missing
            // right marker, or a right marker found before the left one, gives a negative length,
            // so Substring throws and the catch returns an empty string.
            return _text.Substring(_text.IndexOf(_leftChar) + _leftChar.Length, _text.IndexOf(_rightChar) - (_text.IndexOf(_leftChar) + _leftChar.Length));
        }
        catch
        {
            return "";
        }
    }

    public static bool _depoHareketYazdir(string _belgeID, string _dizaynNo, string _belgeTuru, string _donem)
    {
        // Doubles each single quote so the IDs can be placed inside the quoted SQL literals below.
        _belgeID = _belgeID == null ? null : _belgeID.Replace("'", "''");
        _dizaynNo = _dizaynNo == null ? null : _dizaynNo.Replace("'", "''");

        // The document amount; it is printed as geneltutar and added to the VAT sum to give
        // geneltoplam.
        double _geneltoplam = Convert.ToDouble(tools.ExecuteScalarCE("SELECT dh_tutar FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"));

        #region "Fiş genişliğini ve yazısının tipini belirle"

        short _satirCharSayisi = 0; // fiş genişliğin kaç harflik olduğunu gösteriyor.
        short _maxSatir = 0;    // Satır saysı max kaç olduğunu gösterir
        // Layout coordinates are divided by these values and rounded up in SQL: dz_ust by 16 gives
        // a line index, and dz_sol or dz_genislik by 5 gives a character column or width.
        const short _satirAraligi=16;
        const short _satirGenisligi=5;

        short _alanlarMaxUzunluk = 80;
        SqlCeCommand _cmd = new SqlCeCommand();
        // Reset first, so every early return false leaves the print flag false.
        DataAccessLayer.Belge.Yazdir = false;
        string[] _ayarDeger = new string[2];
        StringBuilder _strBuilderSatir;
        // CreateSubKey creates the registry key if it is missing, which also lets the later
        // OpenSubKey reads of the same key return a key; a missing value defaults to "00", giving
        // ".00".
        string _donmSayisinin_onlugu = "." + Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OndalikSifirlari", "00");    // kuruşlu sayılarda hangi tabanlı olacağı belirlendi 
        string _OndalikSayilarininOnlugu = "." + Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("OndalikSifirlariBirim", "00");    // ondalıklı sayılarda hangi tabanlı olacağı belirlendi (Adet/Miktar )
        int pageSatirAd = 1;

        #endregion
  
        #region "Ayarların başllangıcı "
        // The design number becomes part of the column name, and the value read is pipe-separated;
        // parts 1 to 3 are used below, so fewer than four parts throws.
        _cmd.CommandText = "SELECT sa_dhf_ayar" + _dizaynNo + " FROM tbsubeayar WHERE sa_sube=@sa_sube";
        _cmd.Parameters.AddWithValue("@sa_sube", DataAccessLayer.Personel.Sube);
        _ayarDeger = ExecuteCE(_cmd)[0][0].ToString().Split('|');

        // Worked example: a part-2 value of 85 gives floor(85 / 4.25) = 20 lines per page; part 3
        // is the number of item rows per page, and part 1 divided by 1.33 is rounded to the line
        // length, so 106 gives 80.
        _maxSatir = Convert.ToInt16(Math.Floor(Convert.ToInt16(_ayarDeger[2]) / 4.25));
        _satirCharSayisi = Convert.ToInt16(_ayarDeger[3]);
        _alanlarMaxUzunluk = Convert.ToInt16(Convert.ToInt16(_ayarDeger[1]) / 1.33);

        ListBox _listBox = new ListBox();

        // Every line starts as spaces of full length, so later Substring calls at fixed columns
        // have text to overwrite.
        _strBuilderSatir = new StringBuilder(); _strBuilderSatir.Append(' ', _alanlarMaxUzunluk);
        for (int i = 0; i < _maxSatir; i++) { _listBox.Items.Add(_strBuilderSatir.ToString()); }

        ArrayList _stringSatirlar = new ArrayList();


        #endregion

        #region "Header'ın/satırın boyutları - 1"

        // Finds the smallest line index used by any field of the sepet table, which is the line
        // where item rows begin.
        string _str = "SELECT TOP(1) CEILING(dz_ust/" + _satirAraligi + ") FROM tbduzen WHERE dz_dizaynismi='Depo Hareket Fişi' AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "' AND dz_dizaynno='" + _dizaynNo + "' AND dz_tablo = 'sepet' AND dz_sol>0 AND dz_ust>0 ORDER BY dz_ust";

        string _stringSatirSayisi = tools.ExecuteScalarCE(_str);

        // Collects every field on that first item line; these become the item columns.
        _str = "SELECT dz_alan, CEILING(dz_sol/" + _satirGenisligi + ") AS dz_sol, CEILING(dz_ust/" + _satirAraligi + ") AS satir,dz_ust, CEILING(dz_genislik/" + _satirGenisligi + ") AS genislik, dz_hizalama FROM tbduzen WHERE dz_dizaynismi='Depo Hareket Fişi' AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "' AND dz_dizaynno='" + _dizaynNo + "' AND dz_sol>0 AND CEILING(dz_ust/" + _satirAraligi + ")='" + SqlMetni(_stringSatirSayisi) + "' ORDER BY dz_ust, dz_sol";

        DataRowCollection _dzTableHeader = tools.ExecuteCE(_str);
        // Throws when the design has no fields on that line, so a design without item fields
        // cannot be printed.
        int _headerSatirNo = Convert.ToInt16(_dzTableHeader[0]["satir"]);

        string _ondalikBicimi = ".00";

        _str = "SELECT ";

        // Each field adds six columns to the item query: value, column, width, alignment, line and
        // decimal format; the printing loop reads them back in groups of six, so this order must
        // not change.
        foreach (DataRow _drHeader in _dzTableHeader)
        {
            // Product fields are read from the cart's own columns, and depot fields become quoted
            // literal names looked up through tbdepo; these branches keep the _ondalikBicimi left
            // by the previous field.
            if (_drHeader["dz_alan"].ToString() == "ur_kod") { _drHeader["dz_alan"] = "so_urkod AS ur_kod"; }
            else if (_drHeader["dz_alan"].ToString() == "ur_adi") { _drHeader["dz_alan"] = "so_uradi AS ur_adi"; }
            else if (_drHeader["dz_alan"].ToString() == "dp_adi") { _drHeader["dz_alan"] = "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_cikisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dp_adi"; }
            else if (_drHeader["dz_alan"].ToString() == "dh_cikisdepo") { _drHeader["dz_alan"] = "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_cikisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dh_cikisdepo"; }
            else if (_drHeader["dz_alan"].ToString() == "dh_girisdepo") { _drHeader["dz_alan"] = "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_girisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dh_girisdepo"; }
            else if (_drHeader["dz_alan"].ToString() == "dh_adet")
                _ondalikBicimi = _OndalikSayilarininOnlugu;
            else if (_drHeader["dz_alan"].ToString().IndexOf("miktar") > -1)
                _ondalikBicimi = _OndalikSayilarininOnlugu;
            else if (_drHeader["dz_alan"].ToString().IndexOf("adet") > -1)
                _ondalikBicimi = _OndalikSayilarininOnlugu;
            else if (_drHeader["dz_alan"].ToString() == "so_fiyattutar")
            {
                _drHeader["dz_alan"] = "(so_adet * so_fiyatsatis) AS so_fiyattutar";
                _ondalikBicimi = ".00";
            }
            else if (_drHeader["dz_alan"].ToString().ToLower() == "date_format(dh_tarih,\"%d.%m.%y\")")
                _drHeader["dz_alan"] = "dh_tarih";
            else
                _ondalikBicimi = ".00";  // kuruş ile belirtilmesini isteyen sayı alanlarının hangilerin olduğunu belirtildi

            _str += _drHeader["dz_alan"].ToString() + "," + _drHeader["dz_sol"].ToString() + "," + _drHeader["genislik"].ToString() + ",'" + SqlMetni(_drHeader["dz_hizalama"]) + "','" + SqlMetni(_drHeader["satir"]) + "','" + SqlMetni(_ondalikBicimi) + "',";
        }

        // Returns one row per cart line of this document.
        _str = _str.TrimEnd(',') + " FROM tbdeposepet,tbdepohareket WHERE dh_no='" + _belgeID + "' AND so_hareketno=dh_no";

        DataRowCollection _dtHeader;
        try { _dtHeader = tools.ExecuteCE(_str); }
        catch (Exception _ex)
        {
            // On failure the error is shown and false is returned, so nothing is printed.
            MessageBox.Show(_belgeTuru + "nin ürün kalemleri hazırlanırken bir hata meydana geldi. Hata mesajı aşağıdaki gibidir. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle iletişime geçip aşağıdaki hata mesajını bildirin.\n\n" + _ex.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            return false;
        }

        #endregion


        #region "Tablonun boyutları-2"

        // Pages are the item row count divided by rows per page, rounded up; for example, 25 rows
        // at 10 per page give ceil(2.5) = 3 pages.
        pageSatirAd = Convert.ToInt16(Math.Ceiling(Convert.ToDouble(_dtHeader.Count) / Convert.ToDouble(_satirCharSayisi)));
        // Now holds the raw dz_ust of the first item field, not the divided line index; fields at
        // or above it go to the top query and fields below it go to the footer query.
        _stringSatirSayisi = _dzTableHeader[0]["dz_ust"].ToString();

        _str = "SELECT dz_alan, CEILING(dz_sol/" + _satirGenisligi + ") AS dz_sol, CEILING(dz_ust/" + _satirAraligi + ") AS dz_ust, CEILING(dz_genislik/" + _satirGenisligi + ") AS dz_genislik, dz_tablo, dz_aciklama, dz_hizalama FROM tbduzen WHERE dz_dizaynismi='Depo Hareket Fişi' AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "' AND dz_dizaynno='" + _dizaynNo + "' AND dz_sol>0 AND dz_ust>0 AND dz_alan<>'si_logo' AND dz_ust<=" + _stringSatirSayisi + " ORDER BY dz_ust, dz_sol";

        DataRowCollection _drTableContent = tools.ExecuteCE(_str);

        _str = "SELECT ";

        foreach (DataRow _dr in _drTableContent)
        {
            string _tableRow = _dr["dz_alan"].ToString().ToLower();


            // dz_alan values must be at least three characters long, or Substring throws outside
            // any catch.
            if (_tableRow.ToLower().Substring(0, 3) == "bos")
            {
                // Fields starting with bos print fixed text: their dz_aciklama is emitted as a
                // literal under the field's own name.
                _str += "'" + SqlMetni(_dr["dz_aciklama"]) + "' AS " + _tableRow + ",";
            }
            else
            {
                switch (_tableRow)
                {
                    case "so_fiyattutar": _str += "(so_adet * so_fiyatsatis) AS so_fiyattutar,"; break;
                    case "dh_personel": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT ps_adi FROM tbpersonel WHERE ps_no='" + SqlMetni(tools.ExecuteScalarCE("SELECT dh_personel FROM tbdepohareket WHERE dh_no='" + _belgeID + "'")) + "'")) + "' AS dh_personel,"; break;
                    // Worked example: dh_tutar 100 plus one line priced 50, quantity 2 and VAT 18
                    // gives 100 + 18 = 118, printed as 118.00; the "#,0.00" grouping follows the
                    // current culture.
                    case "geneltoplam": _str += "'" + (_geneltoplam + Convert.ToDouble(tools.ExecuteScalarCE("SELECT SUM(so_fiyatsatis * so_adet * so_kdv / 100) FROM tbdeposepet WHERE so_hareketno='" + _belgeID + "'"))).ToString("#,0.00") + "' AS geneltoplam,"; break;
                    case "genelkdv": _str += "'" + Convert.ToDouble(tools.ExecuteScalarCE("SELECT SUM(so_fiyatsatis * so_adet * so_kdv / 100) FROM tbdeposepet WHERE so_hareketno='" + _belgeID + "'")).ToString("#,0.00") + "' AS genelkdv,"; break;
                    case "geneltutar": _str += "'" + _geneltoplam.ToString("#,0.00") + "' AS geneltutar,"; break;
                    case "dp_adi": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_cikisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dp_adi,"; break;
                    case "dh_girisdepo": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_girisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dh_girisdepo,"; break;
                    case "dh_cikisdepo": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_cikisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dh_cikisdepo,"; break;
                    // Both spellings of the date field are changed to dh_tarih in the layout row
                    // too, because the printing loop finds each value by the dz_alan column name.
                    case "date_format(dh_tarih,\"%d.%m.%y\")": _str += "dh_tarih,"; _dr["dz_alan"] = "dh_tarih"; break;
                    case "date_format(dh_tarih,_%d.%m.%y_)": _str += "dh_tarih,"; _dr["dz_alan"] = "dh_tarih"; break;
                    default: _str += _dr["dz_alan"].ToString() + ","; break;
                }
            }

        }

        // dh_no always ends the list, so the list is never empty and never ends with a comma;
        // tburun is joined through so_urno.
        _str = _str + "dh_no FROM tburun,tbdeposepet,tbdepohareket WHERE dh_no='" + _belgeID + "' AND so_hareketno=dh_no AND so_urno=ur_no";

        DataRowCollection _dtTableContent;
        try { _dtTableContent = tools.ExecuteCE(_str); }
        catch (Exception _ex)
        {
            MessageBox.Show(_belgeTuru + "nin üst verileri hazırlanırken bir hata meydana geldi. Hata mesajı aşağıdaki gibidir. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle iletişime geçip aşağıdaki hata mesajını bildirin.\n\n" + _ex.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            return false;
        }


        #endregion

        #region "Tablonun footer'ıinin boyutları bool(ismi kafa karıştıracak şekilde)-3"
        // Footer fields are those placed below the first item field.
        _str = "SELECT dz_alan, CEILING(dz_sol/" + _satirGenisligi + ") AS dz_sol, CEILING(dz_ust/" + _satirAraligi + ") AS dz_ust, CEILING(dz_genislik/" + _satirGenisligi + ") AS dz_genislik, dz_tablo, dz_aciklama, dz_hizalama FROM tbduzen WHERE dz_dizaynismi='Depo Hareket Fişi' AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "' AND dz_dizaynno='" + _dizaynNo + "' AND dz_sol>0 AND dz_ust>0 AND dz_alan<>'si_logo' AND dz_ust>" + _stringSatirSayisi + " ORDER BY dz_ust, dz_sol";
        DataRowCollection _drContentFooter = tools.ExecuteCE(_str);
        _str = "SELECT ";
        foreach (DataRow _dr in _drContentFooter)
        {
            string _tableRow = _dr["dz_alan"].ToString().ToLower();

            if (_tableRow.Substring(0, 3) == "bos")
            {
                _str += "'" + SqlMetni(_dr["dz_aciklama"]) + "' AS " + _tableRow + ",";
            }
            else
            {
                switch (_tableRow)
                {
                    case "dh_personel": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT ps_adi FROM tbpersonel WHERE ps_no='" + SqlMetni(tools.ExecuteScalarCE("SELECT dh_personel FROM tbdepohareket WHERE dh_no='" + _belgeID + "'")) + "'")) + "' AS dh_personel,"; break;
                    case "dh_girisdepo": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_girisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dh_girisdepo,"; break;
                    case "dh_cikisdepo": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_cikisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dh_cikisdepo,"; break;
                    case "so_fiyattutar": _str += "(so_adet * so_fiyatsatis) AS so_fiyattutar,"; break;
                    case "dp_adi": _str += "'" + SqlMetni(tools.ExecuteScalarCE("SELECT dp_adi FROM tbdepo WHERE dp_no=" + tools.ExecuteScalarCE("SELECT dh_cikisdepo FROM tbdepohareket WHERE dh_no='" + _belgeID + "'"))) + "' AS dp_adi,"; break;
                    case "geneltoplam": _str += "'" + (Convert.ToDouble(tools.ExecuteScalarCE("SELECT SUM(so_fiyatsatis * so_adet * so_kdv / 100) FROM tbdeposepet WHERE so_hareketno='" + _belgeID + "'")) + _geneltoplam).ToString("#,0.00") + "' AS geneltoplam,"; break;
                    // Unlike the top section, the VAT total here is inserted as the query returns
                    // it, without "#,0.00" formatting.
                    case "genelkdv": _str += "'" + tools.ExecuteScalarCE("SELECT SUM(so_fiyatsatis * so_adet * so_kdv / 100) FROM tbdeposepet WHERE so_hareketno='" + _belgeID + "'") + "' AS genelkdv,"; break;
                    case "geneltutar": _str += "'" + _geneltoplam.ToString("#,0.00") + "' AS geneltutar,"; break;
                    case "date_format(dh_tarih,\"%d.%m.%y\")": _str += "dh_tarih,"; _dr["dz_alan"] = "dh_tarih"; break;
                    default: _str += _dr["dz_alan"].ToString() + ","; break;
                }
            }

        }

        // The replace acts on every occurrence in the built text; this query does not join tburun,
        // so product names come from the cart.
        _str = _str.TrimEnd(',').Replace("ur_adi", "so_uradi") + " FROM tbdeposepet,tbdepohareket WHERE dh_no='" + _belgeID + "' AND so_hareketno=dh_no"; // JOIN ile uğraşmak yerine mecburiyetten poin dedik  yoksa bu ifadede problem var
        DataRowCollection _dtContentFooter;
        // With no footer fields the query is skipped and the result stays null; the footer loop
        // then has no rows to visit.
        try { _dtContentFooter = _drContentFooter.Count > 0 ? tools.ExecuteCE(_str) : null; }
        catch (Exception _ex)
        {
            MessageBox.Show(_belgeTuru + "nin alt verileri hazırlanırken bir hata meydana geldi. Hata mesajı aşağıdaki gibidir. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle iletişime geçip aşağıdaki hata mesajını bildirin.\n\n" + _ex.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            return false;
        }
        #endregion
        
        #region Print'in Page(Sayfası) ile ilgili yerler  -4
        string _tableHeaderStringVal = "";

        bool _moneyAdd = false;

        // Each pass fills one page, and every page except the last is printed and cleared inside
        // the loop.
        for (int _pageSatirAd = 0; _pageSatirAd < pageSatirAd; _pageSatirAd++)
        {
            // On the first pass these lines are added after the ones created before the loop;
            // later passes start from an empty list, so only these remain.
            _strBuilderSatir = new StringBuilder(); _strBuilderSatir.Append(' ', _alanlarMaxUzunluk);
            for (int i = 0; i < _maxSatir; i++) { _listBox.Items.Add(_strBuilderSatir.ToString()); }

            _strBuilderSatir = new StringBuilder();
            int _j = 0;
            // Top fields take their values from the first result row; an empty value leaves the
            // padded slot as it is.
            foreach (DataRow _header in _drTableContent)
            {
                _strBuilderSatir = new StringBuilder();
                _strBuilderSatir.Append(_listBox.Items[Convert.ToInt16(_header["dz_ust"])].ToString());
                try
                {
                    if (_dtTableContent[0][_header["dz_alan"].ToString()].ToString() != "")
                    {
                        // The width is capped so the slot never passes the line end; for example,
                        // width 20 at column 70 on an 80-character line gives 10.
                        _j = Math.Min(Convert.ToInt32(_header["dz_genislik"].ToString()), _alanlarMaxUzunluk - Convert.ToInt32(_header["dz_sol"].ToString()));
                        // The slot's current text is replaced within exactly that range, so the
                        // other columns keep their positions as long as setString returns exactly
                        // _j characters.
                        _strBuilderSatir.Replace(_strBuilderSatir.ToString().Substring(Convert.ToInt32(_header["dz_sol"].ToString()), _j), setString(_dtTableContent[0][_header["dz_alan"].ToString()].ToString(), _j, (_header["dz_hizalama"].ToString().ToLower() == "right"), false, ""), Convert.ToInt32(_header["dz_sol"].ToString()), _j);
                    }
                }
                catch { };
                // Written back whether or not the try succeeded; a dz_ust outside the list throws
                // before the try and is not caught.
                _listBox.Items[Convert.ToInt16(_header["dz_ust"])] = _strBuilderSatir.ToString();
            }

            int _drSatirKacinci = _headerSatirNo;
            // Row range for this page: with 10 rows per page, page 1 covers indices 10 to 19;
            // every page starts again at the first item line.
            int _maxSatirSayisi = _pageSatirAd * _satirCharSayisi + _satirCharSayisi;
            for (int i = _pageSatirAd * _satirCharSayisi; i < _maxSatirSayisi; i++)
            {
                try
                {
                    // Past the last item row this indexer throws, and the catch breaks, ending the
                    // final page early.
                    DataRow _dr = _dtHeader[i];

                    // Within each group of six, j is the value, j+1 the column, j+2 the width, j+3
                    // the alignment and j+5 the format; the line comes from _drSatirKacinci rather
                    // than from j+4.
                    for (int j = 0; j < _dr.ItemArray.Length; j += 6) //Loopun artırım  -first
                    {
                        // Right alignment also sets the money flag, so both setString flags come
                        // from this one value.
                        _moneyAdd = (_dr[j + 3].ToString().ToLower() == "right");
                        _strBuilderSatir = new StringBuilder();
                        _strBuilderSatir.Append(_listBox.Items[_drSatirKacinci]);
                        try
                        {
                            _strBuilderSatir.Replace(_strBuilderSatir.ToString().Substring(Convert.ToInt32(_dr[j + 1].ToString()), Convert.ToInt32(_dr[j + 2].ToString())),
                                                      setString(_dr[j].ToString(), Convert.ToInt32(_dr[j + 2].ToString()),
                                                      _moneyAdd, _moneyAdd, _dr[j + 5].ToString()),
                                                      Convert.ToInt32(_dr[j + 1].ToString()), Convert.ToInt32(_dr[j + 2].ToString()));
                        }
                        catch { }

                        _listBox.Items[_drSatirKacinci] = _strBuilderSatir.ToString();
                    } //Loopun artırım  -last

                    _tableHeaderStringVal = "";

                    for (int j = 0; j < _listBox.Items.Count; j++)
                    {
                        _tableHeaderStringVal += _listBox.Items[j] + "\r\n";
                    }

                    // Each item row moves down one line.
                    _drSatirKacinci = _drSatirKacinci + 1;
                }
                catch
                {
                    break;
                }
            }

            #region  Header(üst) geçici - Only first

            // The last page is not printed here, so the footer can be added to it before the final
            // print.
            if (_pageSatirAd < pageSatirAd - 1)
            {
                #region Header(üst) geçici -  girişi
                _strBuilderSatir = new StringBuilder();
                _strBuilderSatir.Append(_listBox.Items[_drSatirKacinci].ToString());
                _listBox.Items[_drSatirKacinci] = _strBuilderSatir.ToString();
                #endregion

                // The result of this print is not kept; only the final print below sets the
                // returned flag.
                _printListBox(_listBox, _maxSatir, "Fis", Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Termal", false)));  // yazdirma bölümü geçici



                #region Header(üst) geçici - Satırların temizlenmeye başlandı
                // The count is taken first because Items.Count drops with every removal; removing
                // index 0 that many times empties the list.
                int _satirAdedi = _listBox.Items.Count;

                for (int i = 0; i < _satirAdedi; i++)
                {
                    _listBox.Items.RemoveAt(0);
                }

                #endregion
            }

            #endregion
        }

        #region  Footer(alt) geçici - Only second

        _strBuilderSatir = new StringBuilder();

        int _satirSirasi = 0;
        int _maxSayfaSayisi = _listBox.Items.Count - 1;

        // Footer values come from the first footer row and are always written with the money flag
        // set and ".00" format.
        foreach (DataRow _FHeader in _drContentFooter)
        {
            _moneyAdd = (_FHeader["dz_hizalama"].ToString().ToLower() == "right");
            _strBuilderSatir = new StringBuilder();
            _strBuilderSatir.Append(_listBox.Items[Convert.ToInt16(_FHeader["dz_ust"])].ToString());
            try
            {
                if ((_dtContentFooter[0][_FHeader["dz_alan"].ToString()].ToString() != ""))
                {
                    // Holds the capped width here, computed the same way as for the top fields.
                    _satirSirasi = Math.Min(Convert.ToInt32(_FHeader["dz_genislik"].ToString()), _alanlarMaxUzunluk - Convert.ToInt32(_FHeader["dz_sol"].ToString()));
                    _strBuilderSatir.Replace(_strBuilderSatir.ToString().Substring(Convert.ToInt32(_FHeader["dz_sol"].ToString()), _satirSirasi), setString(_dtContentFooter[0][_FHeader["dz_alan"].ToString()].ToString(), _satirSirasi, _moneyAdd, true, ".00"), Convert.ToInt32(_FHeader["dz_sol"].ToString()), _satirSirasi);
                }
            }
            catch { };
            _listBox.Items[Convert.ToInt16(_FHeader["dz_ust"])] = _strBuilderSatir.ToString();
        }   // Footerdeki alanların döngüsü
        #endregion

        #region YAZDIRMA ile alakalı KISIM 


        string temp = "";
        for (int i = 0; i < _listBox.Items.Count; i++)
        {
            temp += _listBox.Items[i] + "\n";
        }

        // The final page, with its footer, is printed here, and the result becomes the print flag
        // returned by the method.
        DataAccessLayer.Belge.Yazdir = _printListBox(_listBox, _maxSatir, "Fis", Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Termal", false)));
        #endregion

        #endregion

        return DataAccessLayer.Belge.Yazdir;
    }
}
