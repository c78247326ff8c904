/*
 * Prints a sales invoice, order slip or purchase invoice as fixed-width text. It reads the
 * branch's page settings and layout rows and builds three SQL queries from them: one for item
 * lines, one for header fields and one for footer fields. Each result is written into a grid of
 * space-padded lines held in a ListBox. Every layout row gives a field its column, width, line and
 * alignment, and setString writes the value at those coordinates. Items are split into pages by
 * the per-page row count. Each full page is sent to _printListBox and the list is emptied, while
 * the last page also gets the footer and its print result is stored and returned.
 */
#region NameSpace Denetimi

using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Collections;
using System.Data;
using System.Web;
using DataAccessLayer = ZaldeVel.DataAccessLayer;

#endregion

public partial class tools
{
    /// <summary>
    /// Returns false without printing when the layout query or any of the three data queries fails;
    /// otherwise returns what the last _printListBox call reports. _belgeTuru 1 selects the sales
    /// tables, 2 the order tables, and 3 or 4 the purchase tables; any other value leaves every
    /// table and column name empty.
    /// </summary>
    public static bool _belgeYazdir(int _belgeTuru, string _dizaynNo, string _belgeID, string _cariID,
        string _donem, double _onToplam, double _iskonto, double _kdv, DataRowCollection _rowsSepettekiUrunler,
        bool _faturaKapali, bool _termalYazdir)
    {

        // An empty ID is replaced by DataAccessLayer.Belge.EskiBelgeID, and every later query
        // filters on the resulting value.
        if (_belgeID.Length == 0)
        {
            _belgeID = DataAccessLayer.Belge.EskiBelgeID;
        }

        // The design number and period are overwritten with fixed values whatever the caller
        // passed, so every table and settings column name below is built from these constants.
        _dizaynNo = "3";
        _donem = "2008";
        // Belge tasarımını eni uzunluğu yapılan ayarı alalım
        SqlCeCommand _cmd = new SqlCeCommand();
        // Cleared first so every early return leaves the print flag false; only the final
        // _printListBox result sets it again.
        DataAccessLayer.Belge.Yazdir = false;
        string ayarAlani = "";
        string dizaynTablosu = "";
        string belgeTablosu = "";
        string sepetTablosu = "";
        string belgeIdAlani = "";
        string sepetBagAlani = "";
        string belgeOnEki = "";
        string sepetOnEki = "";
        // "sepet" is the dz_tablo value that marks item-line fields in the design table; only
        // order slips (type 2) use a different marker, set in the switch.
        string sepetDizayni = "sepet";
        string belgeTipi = "";
        // Each document type picks its settings column, design table, header and line tables, the
        // key columns that join them, and the column prefixes used to build field names; types 3
        // and 4 share the purchase tables.
        switch (_belgeTuru)
        {
            case 1:
                ayarAlani = "sa_fatsat_ayar" + _dizaynNo;
                dizaynTablosu = "tbduzenfatura" + _dizaynNo;
                belgeTablosu = "tbsatis" + _donem;
                sepetTablosu = "tbsepet" + _donem;
                belgeIdAlani = "st_id";
                sepetBagAlani = "sp_satisno";
                belgeOnEki = "st_";
                sepetOnEki = "sp_";
                belgeTipi = "Fat";
                break;
            case 2:
                ayarAlani = "sa_sipsat_ayar" + _dizaynNo;
                dizaynTablosu = "tbduzensipsat" + _dizaynNo;
                belgeTablosu = "tbsipsat";
                sepetTablosu = "tbsipsatsepet";
                belgeIdAlani = "sipsat_id";
                sepetBagAlani = "sipsatsp_satisno";
                belgeOnEki = "sipsat_";
                sepetOnEki = "sipsatsp_";
                belgeTipi = "Fis";
                sepetDizayni = "tbsipsatsepet";
                break;
            case 3:
            case 4:
                ayarAlani = "sa_fatsat_ayar" + _dizaynNo;
                dizaynTablosu = "tbduzenfatura" + _dizaynNo;
                belgeTablosu = "tbalis" + _donem;
                sepetTablosu = "tbasepet" + _donem;
                belgeIdAlani = "st_id";
                sepetBagAlani = "sp_alisno";
                belgeOnEki = "st_";
                sepetOnEki = "sp_";
                belgeTipi = "Fat";
                break;
        }
        // The settings cell is one pipe-separated string: index 1 is read as page width, 2 as page
        // height and 3 as item rows per page. The first row of the result must exist.
        _cmd.CommandText = "SELECT " + ayarAlani + " FROM tbsubeayar WHERE sa_sube=@sa_sube";
        _cmd.Parameters.AddWithValue("@sa_sube", DataAccessLayer.Personel.Sube);
        string[] ayarlar = (ExecuteCE(_cmd))[0][0].ToString().Split('|');
        short satir_yuksekligi = 0;
        short ya_satir_sayisi = 0; //1 yaprağa girecek satır sayısı
        short char_enacak = 80;
        // Decimal-zero patterns come from the current user's registry key and default to "00"; the
        // leading "." turns them into patterns such as ".00" that are handed to setString.
        string ondalik_sifirlari = "." + Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").
            GetValue("OndalikSifirlari", "00");
        string ondalik_sifirlari_Birim = "." + Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").
            GetValue("OndalikSifirlariBirim", "00");
        // Only the unit pattern is widened: an empty registry value gives "." and becomes ".00",
        // while an empty price pattern stays ".".
        ondalik_sifirlari_Birim = ondalik_sifirlari_Birim == "." ? ".00" : ondalik_sifirlari_Birim;
        int toplam_yaprak_sayisi = 1;
        int inca_cizgi_satir = -1;
        string scriptYaz = "";
        string yaprak_boyu = "16";
        string yaprak_eni = "5";
        string alan = "";
        string yaSatirSayisi = "0";
        // Layout measures become lines and characters: a height of 85 gives Floor(85 / 4.25) = 20
        // lines, and a width of 106 gives 106 / 1.33 ≈ 79.7, which Convert.ToInt16 rounds to 80
        // characters.
        satir_yuksekligi = Convert.ToInt16(Math.Floor(Convert.ToInt16(ayarlar[2]) / 4.25));
        ya_satir_sayisi = Convert.ToInt16(ayarlar[3]);
        char_enacak = Convert.ToInt16(Convert.ToInt16(ayarlar[1]) / 1.33);
        // The ListBox serves only as an ordered list of text lines; each item is one printed line
        // exactly char_enacak characters wide, and every placement below overwrites a slice of one
        // of these lines.
        ListBox yaprak_icerigi = new ListBox();
        StringBuilder satir_icerigi = new StringBuilder();
        satir_icerigi.Append(' ', char_enacak);
        // Pre-fills one page height of blank lines; the page loop adds another page height on each
        // pass, so any line can be addressed by its row number.
        for (int i = 0; i < satir_yuksekligi; i++)
        {
            yaprak_icerigi.Items.Add(satir_icerigi.ToString());
        }

        DataRowCollection dr_cari = ExecuteCE("SELECT TOP(1) cr_no FROM tbcari");

        // ürün kalemlerinin alanları
        DataRowCollection dr_alanlar;
        try
        {
            // Item-line layout rows, with left and width divided by 5 into characters and top
            // divided by 16 into lines; dz_ust is also returned unscaled so it can later split
            // header fields from footer fields. Ordering by top then left makes the first row the
            // topmost item field.
            dr_alanlar = ExecuteCE(
                "SELECT dz_alan, CEILING(dz_sol/" + yaprak_eni + ") AS dz_sol, CEILING(dz_ust/" + yaprak_boyu +
                ") AS satir,dz_ust, CEILING(dz_genislik/" + yaprak_eni + ") AS genislik, dz_hizalama" +
                " FROM " + dizaynTablosu + " WHERE dz_tablo='" + sepetDizayni + "' AND dz_sol>0 AND dz_ust>0" +
                " AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "'" +
                " ORDER BY dz_ust, dz_sol");
        }
        catch
        {
            // A failing layout query is reported as a missing invoice design, and the method
            // returns false.
            MessageBox.Show("Fatura dizaynı yapılmamış. Lütfen her şube için belge tasarımı yaparak Ayarları Al işlemi yapın.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            _rowsSepettekiUrunler = null;
            return false;
        }
        int inca_sol = 0;
        int inca_genislik = 0;
        int sifir_gonder_yoksay = 0;
        // Line of the topmost item field; item rows start printing on this line and move down one
        // line per item. It requires at least one item-layout row.
        int UrunUstu = Convert.ToInt16(dr_alanlar[0]["satir"]);
        string tipi = ".00";
        scriptYaz = "SELECT ";
        int pos = -1;
        string sformat;
        // Builds one SELECT in which every layout field contributes six columns in a fixed order:
        // value, left column, width, alignment, line and decimal pattern. The print loop walks
        // each item row in steps of six, so this order and count must stay in step with it.
        foreach (DataRow row in dr_alanlar)
        {
            pos++;
            sformat = row["dz_alan"].ToString().ToLower();
            // A field written as format(x, …) is reduced by Between with "(" and "," before it is
            // matched and selected.
            if (sformat.IndexOf("format(") > -1)
            {
                row["dz_alan"] = Between(row["dz_alan"].ToString(), "(", ",");
                sformat = row["dz_alan"].ToString().ToLower();
            }
            // Checks run in order and match substrings, so a name containing both "fiyat" and
            // "kdv" gets the price pattern; "iskonto" and "kdv" fields get an empty pattern.
            if (sformat.IndexOf("fiyat") > -1)
            {
                tipi = ondalik_sifirlari;
            }
            else if (sformat.IndexOf("adet") > -1)
            {
                tipi = ondalik_sifirlari_Birim;
            }
            else if (sformat.IndexOf("miktar") > -1)
            {
                tipi = ondalik_sifirlari_Birim;
            }
            else if (sformat.IndexOf("iskonto") > -1)
            {
                tipi = "";
            }
            else if (sformat.IndexOf("kdv") > -1)
            {
                tipi = "";
            }
            else if (sformat == "bi_barkodno")
            {
                // Barcode and second-unit fields are replaced by empty string literals under the
                // expected alias, so they print blank.
                row["dz_alan"] = "'' AS bi_barkodno";
            }
            else if (sformat == "birim2")
            {
                row["dz_alan"] = "'' AS sp_birim";
            }
            else if (sformat == sepetOnEki + "tutar")
            {
                // The line-total field marks where the carried total goes on non-final pages; its
                // left column and width are kept in inca_sol and inca_genislik.
                inca_cizgi_satir = pos;
                inca_sol = Convert.ToInt32(row["dz_sol"]);
                inca_genislik = Convert.ToInt32(row["genislik"]);
                tipi = ".00";
            }
            else if (sformat == "bi_barkod")
            {
                row["dz_alan"] = "'' AS bi_barkod";
            }
            else
            {
                tipi = ".00";
            }
            scriptYaz += row["dz_alan"].ToString() + "," +
                row["dz_sol"].ToString() + "," +
                row["genislik"].ToString() + ",'" +
                row["dz_hizalama"].ToString() + "','" +
                row["satir"].ToString() + "','" +
                tipi + "',";
        }
        // Header and line tables are joined on the key columns and restricted to the one document;
        // with no matching document the result is empty and no item is printed.
        scriptYaz = scriptYaz.TrimEnd(',') + " FROM " + belgeTablosu + "," + sepetTablosu +
        " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'" +
        " AND " + belgeIdAlani + "=" + sepetBagAlani;
        DataRowCollection dr_urunler;
        try
        {
            // Every "fiyatkdv" in the whole built text is rewritten to "kdv" before the query
            // runs.
            dr_urunler = ExecuteCE(scriptYaz.Replace("fiyatkdv", "kdv"));
        }
        catch (Exception t)
        {
            // A failing item query is shown with the exception message and the provider name, and
            // the method returns false; the header and footer queries are guarded the same way.
            MessageBox.Show("Belgenin ürün kalemleri hazırlanırken bir hata meydana geldi." +
                " Hata mesajı aşağıdaki gibidir. Lütfen " + DataAccessLayer.Diger.Provider +
                " yetkilileriyle iletişime geçip aşağıdaki hata mesajını bildirin." +
                "\n\n" + t.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            _rowsSepettekiUrunler = null;
            return false;
        }
        // Page count rounds up: 25 items at 10 rows per page gives Ceiling(2.5) = 3 pages. Zero
        // items gives zero pages, so the page loop is skipped and only the footer is placed and
        // printed.
        toplam_yaprak_sayisi = Convert.ToInt16(Math.Ceiling(Convert.ToDouble(dr_urunler.Count) /
            Convert.ToDouble(ya_satir_sayisi)));
        // Raw top position of the topmost item field; design fields at or above it are header
        // fields, and those below it are footer fields.
        yaSatirSayisi = dr_alanlar[0]["dz_ust"].ToString();
        // diğer veriler
        DataRowCollection dr_digerler = ExecuteCE(
            "SELECT dz_alan, CEILING(dz_sol/" + yaprak_eni + ") AS dz_sol, CEILING(dz_ust/" + yaprak_boyu +
            ") AS dz_ust, CEILING(dz_genislik/" + yaprak_eni + ") AS dz_genislik, dz_tablo, dz_aciklama, dz_hizalama" +
            " FROM " + dizaynTablosu + " WHERE dz_tablo<>'" + sepetDizayni + "' AND dz_sol>0 AND dz_alan<>'si_logo'" +
            " AND dz_ust>0 AND dz_ust<=" + yaSatirSayisi +
            " AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "'" +
            " ORDER BY dz_ust, dz_sol");
        scriptYaz = "SELECT ";
        foreach (DataRow row in dr_digerler)
        {
            alan = row["dz_alan"].ToString().ToLower();
            if (row["dz_alan"].ToString().ToLower().IndexOf("format(") > -1)
            {
                // After a format(…) wrapper is stripped, alan keeps the stripped text's case;
                // unwrapped names are lowercased before the switch.
                row["dz_alan"] = Between(row["dz_alan"].ToString(), "(", ",");
                alan = row["dz_alan"].ToString();
            }
           
            // Fields whose name begins with "bos" are fixed labels: their dz_aciklama text is
            // selected as a quoted literal under the field name.
            if (alan.Substring(0,3) == "bos")
            {
                scriptYaz += "'" + SqlMetni(row["dz_aciklama"]) + "' AS " + alan + ",";
                continue;
            }
            // Header values that are not plain columns are computed here and inlined as quoted
            // literals, so the final query returns them alongside real columns; anything unmatched
            // is selected as written.
            switch (alan)
            {
                // Waybill date and number come from the current user's registry key and are empty
                // when unset.
                case "irs_tarih":
                    scriptYaz += "'" + SqlMetni(Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").
                        GetValue("IrsaliyeTarihi", "")) + "' AS irs_tarih,";
                    break;
                case "irs_no":
                    scriptYaz += "'" + SqlMetni(Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").
                        GetValue("IrsaliyeNo", "")) + "' AS irs_no,";
                    break;
                case "ps_adi":
                    scriptYaz += "'" + SqlMetni(DataAccessLayer.Personel.Adi) + "' AS ps_adi,";
                    break;
                // Time and date fields read the document's date column with a separate query and
                // format it with the current culture's short time or date; the st_ names reuse
                // this code through goto case.
                case "sipsat_saat":
                    scriptYaz += "'" + Convert.ToDateTime(
                        ExecuteScalarCE("SELECT " + belgeOnEki + "tarih FROM " + belgeTablosu + " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'"))
                        .ToShortTimeString() + "' AS " + alan + ",";
                    break;
                case "st_saat":
                    goto case "sipsat_saat";
                case "sipsat_tarih":
                    scriptYaz += "'" + Convert.ToDateTime(
                        ExecuteScalarCE("SELECT " + alan + " FROM " + belgeTablosu + " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'"))
                        .ToShortDateString() + "' AS " + alan + ",";
                    break;
                case "st_tarih":
                    goto case "sipsat_tarih";
                // Shipment date and shipment time both read the document's sevkiyat column; only
                // the format differs.
                case "sipsat_sevkiyattarihi":
                    scriptYaz += "'" + Convert.ToDateTime(
                        ExecuteScalarCE("SELECT " + belgeOnEki + "sevkiyat FROM " + belgeTablosu +
                            " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'"))
                        .ToShortDateString() + "' AS " + alan + ",";
                    break;
                // Branch fields are looked up in tbcarisube by carisube_id from
                // DataAccessLayer.Cari.GerekliBilgiler; any failure leaves the default text.
                case "cs_sube":
                    string cs_sube = "''";
                    try
                    {
                        cs_sube = SqlMetni(ExecuteScalarCE("SELECT cs_sube FROM tbcarisube WHERE cs_id='" + SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) + "'"));
                    }
                    catch { }
                    scriptYaz += "'" + cs_sube + "' AS " + alan + ",";
                    break;
                case "cs_kod":
                    string cs_kod = "''";
                    try
                    {
                        cs_kod = SqlMetni(ExecuteScalarCE("SELECT cs_kod FROM tbcarisube WHERE cs_id='" + SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) + "'"));
                    }
                    catch { }
                    scriptYaz += "'" + cs_kod + "' AS " + alan + ",";
                    break;
                case "cs_adres":
                    string cs_adres = "''";
                    try
                    {
                       
                        // cs_adres adds its own surrounding quotes here, whereas cs_sube and
                        // cs_kod are quoted when appended.
                        cs_adres = "'" + SqlMetni(ExecuteScalarCE("SELECT cs_adres FROM tbcarisube WHERE cs_id='" + SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) + "'")) + "'";
                    }
                    catch { }
                    scriptYaz += cs_adres + " AS " + alan + ",";
                    break;
                case "st_sevkiyattarihi":
                    goto case "sipsat_sevkiyattarihi";
                case "sipsat_sevkiyatsaati":
                    scriptYaz += "'" + Convert.ToDateTime(
                        ExecuteScalarCE("SELECT " + belgeOnEki + "sevkiyat FROM " + belgeTablosu +
                            " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'"))
                        .ToShortTimeString() + "' AS " + alan + ",";
                    break;
                // Prior balance starts from tbbakiye for the current account, or 0 if the lookup
                // fails. Unless the invoice is closed, the document total is added for sales and
                // subtracted for purchases: a balance of 100 with onToplam 50, kdv 9 and iskonto 4
                // gives 155 for type 1 and 45 for types 3 and 4. A positive result prints with
                // "A", zero or negative with "B", always as an absolute value.
                case "cari önceki bakiye":
                    double cr_bakiye = 0.0;
                    try
                    {
                        cr_bakiye = Convert.ToDouble(
                            ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino='" +
                            SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["cr_no"].ToString()) + "'"));
                    }
                    catch { }
                    if (!_faturaKapali)
                    {
                        if (_belgeTuru == 1)
                        {
                            cr_bakiye = Convert.ToDouble(cr_bakiye) + (_onToplam + _kdv - _iskonto);
                        }
                        if (_belgeTuru == 3 || _belgeTuru == 4)
                        {
                            cr_bakiye = Convert.ToDouble(cr_bakiye) - (_onToplam + _kdv - _iskonto);
                        }
                    }
                    string cr_a_b = "B";
                    if (cr_bakiye > 0)
                    {
                        cr_a_b = "A";
                    }
                    scriptYaz += "'" + Math.Abs(cr_bakiye).ToString("#,0.00") + " " + cr_a_b +
                        "' AS [" + alan + "],";
                    break;
                case "cari Önceki bakiye":
                    goto case "cari önceki bakiye";
                case "cr_oncekibakiye":
                    goto case "cari önceki bakiye";
                // Current balance for _cariID, rounded to two places; zero or more is labelled "A
                // (Alacak)" and negative "B (Borç)".
                case "bakiye":
                    decimal inebkhf = Math.Round(Convert.ToDecimal(ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye" +
                       " WHERE bk_carino='" + SqlMetni(_cariID) + "'")), 2);
                    if (inebkhf >= 0)
                    {
                        scriptYaz += "'A (Alacak):" + Math.Abs(inebkhf).ToString("#,0.00") + "' AS [" + alan + "],";
                    }
                    else
                    {
                        scriptYaz += "'B (Borç):" + Math.Abs(inebkhf).ToString("#,0.00") + "' AS [" + alan + "],";
                    }
                    break;
                default:
                    scriptYaz += row["dz_alan"].ToString() + ",";
                    break;
            }
        }
        // Header values come from the document joined with its lines, account, payment method and
        // tbsirket; only row 0 is used when they are placed.
        scriptYaz += belgeIdAlani + ",os_adi FROM " + belgeTablosu + "," + sepetTablosu +
            ",tbcari,tbodemesekli,tbsirket WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) +
            "' AND cr_no=" + belgeOnEki + "carino AND " + belgeIdAlani + "=" + sepetBagAlani +
            " AND " + belgeOnEki + "odeme=os_id";
        DataRowCollection dr_ustVeriler;
        try
        {
            dr_ustVeriler = ExecuteCE(scriptYaz);
        }
        catch (Exception t)
        {
            MessageBox.Show("Belgenin üst verileri hazırlanırken bir hata meydana geldi." +
                " Hata mesajı aşağıdaki gibidir. Lütfen " + DataAccessLayer.Diger.Provider +
                " yetkilileriyle iletişime geçip aşağıdaki hata mesajını bildirin." +
                "\n\n" + t.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            _rowsSepettekiUrunler = null;
            return false;
        }
        // alt veriler
        DataRowCollection dr_altlar = ExecuteCE(
            "SELECT dz_alan, CEILING(dz_sol/" + yaprak_eni + ") AS dz_sol, CEILING(dz_ust/" + yaprak_boyu +
            ") AS dz_ust, CEILING(dz_genislik/" + yaprak_eni + ") AS dz_genislik, dz_tablo, dz_aciklama, dz_hizalama" +
            " FROM " + dizaynTablosu + " WHERE dz_tablo<>'" + sepetDizayni + "' AND dz_sol>0 AND dz_alan<>'si_logo' AND dz_ust>" + yaSatirSayisi +
            " AND dz_subeno='" + SqlMetni(DataAccessLayer.Personel.Sube) + "'" +
            " ORDER BY dz_ust, dz_sol");
        scriptYaz = "SELECT ";
        string bilgi = "";
        foreach (DataRow row in dr_altlar)
        {
            // Footer names are not lowercased, so the switch matches exact spellings, and each
            // accepted spelling has its own case.
            alan = row["dz_alan"].ToString();
            if (alan.Substring(0,3) == "bos")
            {
                scriptYaz += "'" + SqlMetni(row["dz_aciklama"]) + "' AS " + alan + ",";
                continue;
            }
            // The document total is read again for each footer field; the "0" prefix lets an empty
            // result convert to 0, and "0" + "123.5" still gives 123.5.
            bilgi = "0" + ExecuteScalarCE("SELECT " + belgeOnEki + "tutar FROM " + belgeTablosu + " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'");
            bilgi = Convert.ToDecimal(bilgi).ToString();
            switch (alan)
            {
                case "sipsat_tutaryazi":
                    goto case "st_tutaryazi";
                // Amount in words: the rounded total is split at the current culture's decimal
                // separator and each side goes to oku, so 1234.56 becomes "Yalnız " + oku("1234")
                // + "TL. " + oku("56") + "Kr.".
                case "st_tutaryazi":
                    // tutarı yazıyla yaz
                    bilgi = Math.Round(Convert.ToDecimal(bilgi), 2).ToString();
                    scriptYaz += "'Yalnız " + oku(bilgi.Substring(0, bilgi.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))) + "TL. ";
                    scriptYaz +=  oku(bilgi.Substring(bilgi.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) + 1)) + "Kr.' AS [" + alan + "],";
                    break;
                case "Tutar Yazi ile" :
                    goto case "st_tutaryazi";
                case "Tutar Yazi ile(Döviz)" :
                    goto case "st_tutaryazi";
                case "kdvliste":
                    goto case "kdvliste_doviz";
                case "KDV Liste":
                    goto case "kdvliste_doviz";
                // VAT breakdown: for each rate in tbkdv, sums the discounted net of every basket
                // row whose UrunKdv text equals that rate. It then lists "net %rate vat" for each
                // non-zero group, separated by " | ".
                case "kdvliste_doviz":
                    // kdv oranı ve kdv lerini yaz
                    ArrayList al = new ArrayList();
                    DataRowCollection dr_kdv = ExecuteCE("SELECT kd_oran FROM tbkdv");
                    for (int i = 0; i < dr_kdv.Count; i++)
                    {
                        al.Add(dr_kdv[i]["kd_oran"].ToString());
                    }
                    //Toplam tutar için dizi yarat
                    decimal[] tutar_ = new decimal[dr_kdv.Count];
                    decimal[] toplamkdv = new decimal[dr_kdv.Count];
                    string inca_cizgi="";
                    for (int j=0;j<al.Count;j++)
                    {
                        foreach (DataRow row_ in _rowsSepettekiUrunler )
                        {
                            if (al[j].ToString() == row_["UrunKdv"].ToString())
                            {
                                decimal ihsan = new decimal(0);
                                // Quantity times unit price, then four percentage discounts
                                // applied one after another: 2 × 50 = 100, then 10% gives 90 and
                                // 5% gives 85.5.
                                ihsan += Convert.ToDecimal(row_["UrunMiktari"]) * Convert.ToDecimal(row_["BirimFiyati"]);
                                // iskonto çarp ve böl100
                                ihsan = (ihsan * (100 - Convert.ToDecimal(row_["iskonto"]))) / 100;
                                ihsan = (ihsan * (100 - Convert.ToDecimal(row_["iskonto2"]))) / 100;
                                ihsan = (ihsan * (100 - Convert.ToDecimal(row_["iskonto3"]))) / 100;
                                ihsan = (ihsan * (100 - Convert.ToDecimal(row_["iskonto4"]))) / 100;
                                tutar_[j] += ihsan;
                                // bu kdv oranını kaydet
                                toplamkdv[j] = Convert.ToDecimal(al[j]);
                            }
                        }
                    }
                    //% kdv tutar
                    for(int n=0;n<dr_kdv.Count;n++)
                    {
                        // Rates with no matching rows are left out; a net of 85.5 at rate 18 gives
                        // "85.50 %18 15.39".
                        if (tutar_[n] != 0)
                        {
                            inca_cizgi += tutar_[n].ToString("#,0.00") + " %" + al[n].ToString() + " " +
                            (tutar_[n] * toplamkdv[n] / 100).ToString("#,0.00") + " | ";
                         }
                    }

                    // The trailing separator is trimmed, so the last group ends without " |".
                    scriptYaz += "'" + inca_cizgi.TrimEnd(' ').TrimEnd('|').TrimEnd(' ') + "' AS [" + alan + "],";
                    
                    break;
                case "ft_ontoplam" :
                    // Subtotal and total VAT come from the caller's arguments, not from the
                    // database.
                    scriptYaz += "'" + _onToplam.ToString("#,0.00") + "' AS [" + alan + "],";
                    break;
                case "Fatura Ön Toplam":
                    goto case "ft_ontoplam";
                case "Ontoplam":
                    goto case "ft_ontoplam";
                case "Fatura Ön Toplam Döviz":
                    goto case "ft_ontoplam";
                case "cs_sube":
                    string cs_sube = "''";
                    try
                    {
                        cs_sube = SqlMetni(ExecuteScalarCE("SELECT cs_sube FROM tbcarisube WHERE cs_id='" + SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) + "'"));
                    }
                    catch { }
                    scriptYaz += "'" + cs_sube + "' AS [" + alan + "],";
                    break;
                case "cs_kod":
                    string cs_kod = "''";
                    try
                    {
                        cs_kod = SqlMetni(ExecuteScalarCE("SELECT cs_kod FROM tbcarisube WHERE cs_id='" + SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) + "'"));
                    }
                    catch { }
                    scriptYaz += "'" + cs_kod + "' AS [" + alan + "],";
                    break;
                case "cs_adres":
                    string cs_adres = "''";
                    try
                    {

                        cs_adres = "'" + SqlMetni(ExecuteScalarCE("SELECT cs_adres FROM tbcarisube WHERE cs_id='" + SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]) + "'")) + "'";
                    }
                    catch { }
                    scriptYaz += cs_adres + " AS [" + alan + "],";
                    break;
                // Uses the document's tutar value read above, formatted with thousands separators.
                case "tutar":
                    scriptYaz += "'" + Convert.ToDecimal(bilgi).ToString("#,0.00") + "' AS [" + alan + "],";
                    break;
                case "Fatura Satış Tutarı":
                    goto case "tutar";
                case "Tutar":
                    goto case "tutar";
                case "ontoplam":
                    scriptYaz += "'" + _onToplam.ToString("#,0.00") + "' AS [" + alan + "],";
                    break;
                case "Cari Önceki Bakiye":
                    double cr_bakiye = 0.0;
                    try
                    {
                        cr_bakiye = Convert.ToDouble(
                            ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye WHERE bk_carino='" +
                            SqlMetni(DataAccessLayer.Cari.GerekliBilgiler["cr_no"].ToString()) + "'"));
                    }
                    catch { }
                    if (!_faturaKapali)
                    {
                        if (_belgeTuru == 1)
                        {
                            cr_bakiye = Convert.ToDouble(cr_bakiye) + (_onToplam + _kdv - _iskonto);
                        }
                        if (_belgeTuru == 3 || _belgeTuru == 4)
                        {
                            cr_bakiye = Convert.ToDouble(cr_bakiye) - (_onToplam + _kdv - _iskonto);
                        }
                    }
                    string cr_a_b = "B";
                    if (cr_bakiye > 0)
                    {
                        cr_a_b = "A";
                    }
                    scriptYaz += "'" + Math.Abs(cr_bakiye).ToString("#,0.00") + " " + cr_a_b +
                        "' AS [" + alan + "],";
                    break;
                case "cr_oncekibakiye":
                    goto case "Cari Önceki Bakiye";
                case "topkdv":
                    scriptYaz += "'" + _kdv.ToString("#,0.00") + "' AS [" + alan + "],";
                    break;
                case "TopKDV":
                    goto case "topkdv";
                case "Fatura Toplam KDV Döviz":
                    goto case "topkdv";
                case "Fatura Toplam KDV":
                    goto case "topkdv";
                case "Fatura Ara Toplam":
                    goto case "ft_aratoplam";
                case "iskonto":
                    string iskonto = " ";
                    // A zero discount prints a single space instead of 0.00.
                    if (_iskonto != 0)
                    {
                        iskonto = _iskonto.ToString("#,0.00");
                    }
                    scriptYaz += "'" + iskonto + "' AS [" + alan + "],";
                    break;
                case "ıskonto":
                    goto case "iskonto";
                case "İskonto":
                    goto case "iskonto";
                case "Iskonto":
                    goto case "iskonto";
                case "İskontoListe":
                    goto case "iskonto";
                case "NakliYekün":
                    goto case "Fatura Ara Toplam";
                case "Fatura İskonto Toplam Döviz":
                    goto case "iskonto";
                case "Fatura İskonto Toplam":
                    goto case "iskonto";
                case "ft_aratoplam":
                    // Intermediate total is onToplam minus iskonto: 50 − 4 prints 46.00.
                    scriptYaz += "'" + (_onToplam - _iskonto).ToString("#,0.00") + "' AS [" + alan + "],";
                    break;
                case "cr_bakiye":
                    decimal bkhf = Math.Round(Convert.ToDecimal(ExecuteScalarCE("SELECT bk_bakiye FROM tbbakiye" +
                       " WHERE bk_carino='" + SqlMetni(_cariID) + "'")), 2);
                    if (bkhf >= 0)
                    {
                        scriptYaz += "'A (Alacak):" + Math.Abs(bkhf).ToString("#,0.00") + "' AS [" + alan + "],";
                    }
                    else
                    {
                        scriptYaz += "'B (Borç):" + Math.Abs(bkhf).ToString("#,0.00") + "' AS [" + alan + "],";
                    }
                    break;
                case "Cari Bakiye":
                    goto case "cr_bakiye";
                case "Bakiye":
                    goto case "cr_bakiye";
                case "sipsat_saat":
                    goto case "st_saat";
                case "st_saat":
                    // The footer time uses the long time format, unlike the header's short one.
                    scriptYaz += "'" + Convert.ToDateTime(
                        ExecuteScalarCE("SELECT " + belgeOnEki + "tarih FROM " + belgeTablosu + " WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) + "'"))
                        .ToLongTimeString() + "' AS [" + alan + "],";
                    break;
                case "OdemeSekli":
                    // Payment method is the os_adi column of the joined tbodemesekli row.
                    scriptYaz += "os_adi AS [" + alan + "],";
                    break;
                case "Ödeme Planı":
                    goto case "OdemeSekli";
                case "Ödeme Planı(Döviz)":
                    goto case "OdemeSekli";
                case "sipsat_odemesekli":
                    goto case "OdemeSekli";
                case "sipsat_odemegunu" :
                    // The payment day is computed by the database as the document's date plus its
                    // opsiyon.
                    scriptYaz += "(" + belgeOnEki + "tarih+" + belgeOnEki + "opsiyon) AS [" + alan + "],";
                    break;
                case "st_satici":
                    scriptYaz += "'" + SqlMetni(DataAccessLayer.Personel.Adi) + "' AS [" + alan + "],";
                    break;
                case "st_odemegunu" :
                    goto case "sipsat_odemegunu";
                default:
                    scriptYaz += row["dz_alan"].ToString() + ",";
                    break;
            }
        }
        // Same joins as the header query, with the first two tables listed in the opposite order.
        scriptYaz += belgeIdAlani + ",os_adi FROM " + sepetTablosu + "," + belgeTablosu +
            ",tbcari,tbodemesekli,tbsirket WHERE " + belgeIdAlani + "='" + SqlMetni(_belgeID) +
            "' AND cr_no=" + belgeOnEki + "carino AND " + sepetBagAlani + "=" + belgeIdAlani +
            " AND " + belgeOnEki + "odeme=os_id";
        DataRowCollection dr_altVeriler;
        try
        {
            dr_altVeriler = ExecuteCE(scriptYaz);
        }
        catch (Exception t)
        {
            MessageBox.Show("Belgenin alt verileri hazırlanırken bir hata meydana geldi." +
                " Hata mesajı aşağıdaki gibidir. Lütfen " + DataAccessLayer.Diger.Provider +
                " yetkilileriyle iletişime geçip aşağıdaki hata mesajını bildirin." +
                "\n\n" + t.Message, "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            _rowsSepettekiUrunler = null;
            return false;
        }
        //yazdır
        bool agir_kontrol = false;
        // Each pass lays out one page: header fields, then up to ya_satir_sayisi item rows. Every
        // page except the last then gets a carried total, is printed, and the list is fully
        // cleared.
        for (int i = 0; i < toplam_yaprak_sayisi; i++)
        {
            satir_icerigi = new StringBuilder();
            satir_icerigi.Append(' ', char_enacak);
            for (int p = 0; p < satir_yuksekligi; p++)
            {
                yaprak_icerigi.Items.Add(satir_icerigi.ToString());
            }
            satir_icerigi = new StringBuilder();
            int s_uzun = 0;
            // Header fields are written on every page at their line, clipped to the line's end: a
            // width of 20 at column 70 of an 80-character line writes 10 characters. Empty values
            // and missing columns are skipped silently.
            foreach (DataRow row in dr_digerler)
            {
                satir_icerigi = new StringBuilder();
                satir_icerigi.Append(yaprak_icerigi.Items[Convert.ToInt16(row["dz_ust"])].ToString () );
                try
                {
                    if (dr_ustVeriler[0][row["dz_alan"].ToString()].ToString() != "")
                    {
                        s_uzun = Math.Min(Convert.ToInt32(row["dz_genislik"].ToString()), char_enacak - Convert.ToInt32(row["dz_sol"].ToString()));
                        satir_icerigi.Replace(satir_icerigi.ToString().Substring(Convert.ToInt32(row["dz_sol"].ToString()), s_uzun),
                            setString(dr_ustVeriler[0][row["dz_alan"].ToString()].ToString(), s_uzun,
                                row["dz_hizalama"].ToString().ToLower() == "right" ? true : false, false, ""),
                            Convert.ToInt32(row["dz_sol"].ToString()), s_uzun);
                    }
                }
                catch { }
                yaprak_icerigi.Items[Convert.ToInt16(row["dz_ust"])] = satir_icerigi.ToString();
            }

            // siparişteki ürünleri yerleştirmeye başla
            int toplamUzunluk = UrunUstu;
            // Items from i × rows to (i + 1) × rows − 1 belong to this page; with 10-row pages,
            // page index 1 takes items 10 to 19.
            int sonLoop = (i * ya_satir_sayisi) + ya_satir_sayisi;
            // sonUcret sums only this page's line totals.
            decimal sonUcret = 0;
            for (int j = (i * ya_satir_sayisi); j < sonLoop; j++)
            {
                try
                {
                    DataRow dr = dr_urunler[j];
                    sonUcret += Convert.ToDecimal(dr[sepetOnEki + "tutar"]);
                    // Walks the row six columns at a time, matching the groups built for the item
                    // query: offset +1 is the left column, +2 the width, +3 the alignment and +5
                    // the decimal pattern.
                    for (sifir_gonder_yoksay = 0; 
                        sifir_gonder_yoksay < dr.ItemArray.Length; 
                        sifir_gonder_yoksay += 6)
                    {
                        agir_kontrol = dr[sifir_gonder_yoksay + 3].ToString().ToLower() == "right"; 
                        satir_icerigi = new StringBuilder();
                        satir_icerigi.Append(yaprak_icerigi.Items[toplamUzunluk]);
                        try
                        {
                                string sifirGonder = dr[sifir_gonder_yoksay + 5].ToString();
                                satir_icerigi.Replace(
                                    satir_icerigi.ToString().Substring(Convert.ToInt32(dr[sifir_gonder_yoksay + 1].ToString()), Convert.ToInt32(dr[sifir_gonder_yoksay + 2].ToString())),
                                    setString(dr[sifir_gonder_yoksay].ToString(), Convert.ToInt32(dr[sifir_gonder_yoksay + 2].ToString()),
                                        agir_kontrol, true, sifirGonder), Convert.ToInt32(dr[sifir_gonder_yoksay + 1].ToString()), Convert.ToInt32(dr[sifir_gonder_yoksay + 2].ToString()));
                        }
                        catch { }
                        yaprak_icerigi.Items[toplamUzunluk] = satir_icerigi.ToString();
                    }
                    toplamUzunluk++;
                }
                catch (Exception t)
                {
                    // Reading past the last item throws and ends the page early; this is how a
                    // partly filled last page stops.
                    break;
                }
            }
            // Non-final pages get "Nakli Yekün:" (12 characters) just left of the line-total
            // column, followed by this page's sum, on the line after the last item.
            if (i < (toplam_yaprak_sayisi - 1))
            {
                satir_icerigi = new StringBuilder();
                satir_icerigi.Append(yaprak_icerigi.Items[toplamUzunluk].ToString());
                satir_icerigi.Replace(satir_icerigi.ToString().Substring(inca_sol - 12, inca_genislik + 12), "Nakli Yekün:" +
                    setString(sonUcret.ToString(), inca_genislik + 12, true, true, ".00"), inca_sol - 12, inca_genislik + 12);
                yaprak_icerigi.Items[toplamUzunluk] = satir_icerigi.ToString();
                // The page is printed, its print result is not kept, and every line is removed so
                // the next page starts from an empty list.
                _printListBox(yaprak_icerigi, satir_yuksekligi, belgeTipi, _termalYazdir);
                int liste_boyu = yaprak_icerigi.Items.Count;
                for (sifir_gonder_yoksay = 0; sifir_gonder_yoksay < liste_boyu; sifir_gonder_yoksay++)
                {
                    yaprak_icerigi.Items.RemoveAt(0);
                }
            }
        }
        satir_icerigi = new StringBuilder();
        int uzun = 0;

        // Footer fields are placed like header fields, into the lines of the last page, with ".00"
        // as the decimal pattern.
        foreach (DataRow row in dr_altlar)
        {
            agir_kontrol = row["dz_hizalama"].ToString().ToLower() == "right" ? true : false; 
            satir_icerigi = new StringBuilder();
            satir_icerigi.Append(yaprak_icerigi.Items[Convert.ToInt16(row["dz_ust"])].ToString());
            try
            {
                if (dr_altVeriler[0][row["dz_alan"].ToString()].ToString() != "")
                {
                    uzun = Math.Min(Convert.ToInt32(row["dz_genislik"].ToString()), char_enacak - Convert.ToInt32(row["dz_sol"].ToString()));
                    satir_icerigi.Replace(satir_icerigi.ToString().Substring(Convert.ToInt32(row["dz_sol"].ToString()), uzun),
                        setString(dr_altVeriler[0][row["dz_alan"].ToString()].ToString(), uzun, agir_kontrol, true, ".00"),
                        Convert.ToInt32(row["dz_sol"].ToString()), uzun);
                }
            }
            catch { }
            yaprak_icerigi.Items[Convert.ToInt16(row["dz_ust"])] = satir_icerigi.ToString();
        }

        // Only the last page's print result is stored and returned.
        DataAccessLayer.Belge.Yazdir = _printListBox(yaprak_icerigi, satir_yuksekligi, belgeTipi, _termalYazdir);
        _rowsSepettekiUrunler = null;
        return DataAccessLayer.Belge.Yazdir;
    }
}
