/*
 * Uploads data collected on a handheld terminal to a central server and provides helpers for
 * documents, printing and customer state. Each upload method reads a local SQL Server Compact
 * table and builds one SQL statement with the values written inline. It sends the statement
 * through the shared web service proxy and clears the local rows only when the call returns an
 * empty result. onLineUpload gets a token, checks that the server can be reached, and then runs
 * one of these uploads by its numeric code. The rest of the file holds a Turkish number-to-words
 * converter, customer and document setup that works on static DataAccessLayer state, and thermal
 * printer output for Bluebird and M3 devices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using ZaldeVel;
using ZaldeVel.wsImportExport;
using System.Data.SqlServerCe;
using System.Web.Services;
using System.Resources;
using System.Runtime.InteropServices;

using Microsoft.WindowsCE.Forms;

public partial class tools

{
    #region Sunucuyla Haberleşme

    /// <summary>
    /// One proxy shared by every web service call in this class; SetWSURL changes its Url in place,
    /// so later calls use the new endpoint.
    /// </summary>
    public static BeldelixService _ws = new BeldelixService();

    /// <summary>
    /// Starts as an all-zero timestamp string in the same "yyyy-MM-dd HH:mm:ss" shape that
    /// NewDocument uses for dates.
    /// </summary>
    public static string _sonVeriAlmaZamani = "0000-00-00 00:00:00";

    /// <summary>
    /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, for
    /// example a'b becomes a''b. A null value becomes an empty string through Convert.ToString.
    /// </summary>
    private static string SqlMetni(object deger)
    {
        return Convert.ToString(deger).Replace("'", "''");
    }

    /// <summary>
    /// Sends the product numbers queued for bulk editing to the server, which copies the matching
    /// product and unit rows into its own tbtopluduzenleme in one INSERT ... SELECT.
    /// </summary>
    public static void wsUpEtiketListesi()
    {
        // Only the product numbers are read; the server fills every other column from its own
        // tburun and tburunbirim rows.
        DataRowCollection drc = ExecuteCE("SELECT td_ur_no FROM tbtopluduzenleme");

        // Nothing is queued, so no request is made and the local table is left as it is.
        if (drc.Count == 0) return;

        // Builds a comma-separated list of quoted product numbers for the SQL IN clause, for
        // example '12','15',.
        string sqlServer = "";
        for (int rowCount = 0; rowCount < drc.Count; rowCount++)
        {
            sqlServer += "'" + SqlMetni(drc[rowCount]["td_ur_no"]) + "',";
        }
        sqlServer = sqlServer + sqlServer.TrimEnd(',');

        // The server-side SELECT joins each product to its units on ur_no=bi_urno and
        // ur_sube=bi_sube, keeps only the logged-in user's branch, and sets td_duzenpersonel to 0.
        string sonuc = wsExecuteNonQuery("INSERT INTO tbtopluduzenleme(td_ur_no, td_ur_kod, td_ur_muadilkod, td_ur_ozelkod, td_ur_ozelkod2, td_ur_ozelkod3, td_ur_ozelkod4, td_ur_ozelkod5, td_ur_ozelkod6, td_ur_adi, td_ur_grup, td_ur_altgrup, td_ur_marka, td_ur_model, td_ur_firma, td_ur_doviz, td_ur_kdv, td_ur_satiskdv, td_ur_otv, td_ur_oiv,  td_ur_serinokaydet, td_ur_resim, td_ur_kayittar, td_ur_kullbirim, td_ur_depo, td_ur_durum, td_ur_tipi, td_ur_ozellik, td_ur_garantisure, td_ur_minsatiskari, td_bi_no, td_bi_birim, td_bi_carpan, td_bi_maaliyet, td_bi_alisfiyat, td_bi_satisfiyat1, td_bi_satisfiyat2, td_bi_satisfiyat3, td_bi_satisfiyat4, td_bi_satisfiyat5, td_bi_satisfiyat6, td_bi_satisfiyat7, td_bi_satisfiyat8, td_bi_satisfiyat9, td_bi_satisfiyat10, td_bi_kullfiyat, td_bi_stoktoplam, td_bi_barkodtur, td_bi_barkod, td_bi_en, td_bi_boy, td_bi_yukseklik, td_bi_hacim, td_bi_agirlik, td_bi_raf1, td_bi_raf2, td_bi_raf3, td_bi_stokminimum, td_bi_stokoptimum, td_bi_stokmaksimum, td_duzenpersonel) SELECT ur_no, ur_kod, ur_muadilkod, ur_ozelkod, ur_ozelkod2, ur_ozelkod3, ur_ozelkod4, ur_ozelkod5, ur_ozelkod6, ur_adi, ur_grup, ur_altgrup, ur_marka, ur_model, ur_firma, ur_doviz, ur_kdv, ur_satiskdv, ur_otv, ur_oiv, ur_serinokaydet, ur_resim, ur_kayittar, ur_kullbirim, ur_depo, ur_durum, ur_tipi, ur_ozellik, ur_garantisure, ur_minsatiskari, bi_no, bi_birim, bi_carpan, bi_maaliyet, bi_alisfiyat, bi_satisfiyat1, bi_satisfiyat2, bi_satisfiyat3, bi_satisfiyat4, bi_satisfiyat5, bi_satisfiyat6, bi_satisfiyat7, bi_satisfiyat8, bi_satisfiyat9, bi_satisfiyat10, bi_kullfiyat, bi_stoktoplam, bi_barkodtur, bi_barkod, bi_en, bi_boy, bi_yukseklik, bi_hacim, bi_agirlik, bi_raf1, bi_raf2, bi_raf3, bi_stokminimum, bi_stokoptimum, bi_stokmaksimum, 0 FROM tburun, tburunbirim WHERE ur_no=bi_urno AND ur_no IN (" + sqlServer + ") AND ur_sube=bi_sube AND ur_sube=" + DataAccessLayer.Personel.Sube);

        // wsExecuteNonQuery is treated as returning an empty string on success and error text
        // otherwise.
        if (sonuc != "")
        {
            MessageBox.Show("Bir hatadan dolayı etiket listesi gönderilemedi.\n\nHata Mesajı: " + sonuc, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        else
        {
            // The local queue is emptied only after a successful send, so rows from a failed
            // attempt stay and are sent again next time.
            ExecuteNonQueryCE("DELETE FROM tbtopluduzenleme");
        }

    }

    /// <summary>
    /// Uploads the stored GPS points, but only when the "Navigate" value under the "Mobile
    /// Beldelix" registry key is true; OpenSubKey returns null when that key is absent, so the key
    /// must exist.
    /// </summary>
    public static void wsUpGPS()
    {
        if (Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Navigate", false)) == false)
            return;

        DataRowCollection drc = ExecuteCE("SELECT * FROM tbgps");

        if (drc.Count == 0)
        {
            return;
        }

        // All rows go into one multi-row INSERT ... VALUES statement, so the server receives them
        // in a single request.
        string sqlServer = "INSERT INTO tbgps (gps_tarih, gps_enlem, gps_boylam, gps_personelid, gps_sube) VALUES";
        for (int rowCount = 0; rowCount < drc.Count; rowCount++)
        {
            // The time uses the unpadded "H:m:s" pattern, so 09:05:03 is written as 9:5:3. All
            // other values are quoted through SqlMetni.
            sqlServer = sqlServer + "('" + Convert.ToDateTime(drc[rowCount]["gps_tarih"]).ToString("yyyy-MM-dd H:m:s") + "', '" + SqlMetni(drc[rowCount]["gps_enlem"]) + "', '" + SqlMetni(drc[rowCount]["gps_boylam"]) + "', '" + SqlMetni(drc[rowCount]["gps_personelid"]) + "', '" + SqlMetni(drc[rowCount]["gps_sube"]) + "'),";
        }
        // Removes the comma left after the last value group.
        sqlServer = sqlServer.TrimEnd(',');

        string sonuc = wsExecuteNonQuery(sqlServer);

        if (sonuc != "")
        {
            MessageBox.Show("Bir hatadan dolayı GPS verileri gönderilemedi.\n\nHata Mesajı: " + sonuc, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        else
        {
            // Clears every local GPS row once the server has accepted the batch.
            ExecuteNonQueryCE("DELETE tbgps");
        }

    }

    /// <summary>
    /// Uploads local customer notes in the same batch-then-clear way as the GPS upload.
    /// </summary>
    public static void wsUpCariAciklama()
    {
        DataRowCollection drc = ExecuteCE("SELECT * FROM tbcariaciklama");

        if (drc.Count == 0) return;

        string sqlServer = "INSERT INTO tbcariaciklama (ca_id, ca_crno, ca_islemtarihi, ca_durum, ca_aciklama) VALUES";
        for (int rowCount = 0; rowCount < drc.Count; rowCount++)
        {
            // ca_id is sent as an empty literal for each row, so the server decides the id. The
            // date uses the unpadded "H:m:s" pattern.
            sqlServer = sqlServer + "('', '" + SqlMetni(drc[rowCount]["ca_crno"]) + "', '" + Convert.ToDateTime(drc[rowCount]["ca_islemtarihi"]).ToString("yyyy-MM-dd H:m:s") + "', '" + SqlMetni(drc[rowCount]["ca_durum"]) + "', '" + SqlMetni(drc[rowCount]["ca_aciklama"]) + "'),";
        }
        sqlServer = sqlServer.TrimEnd(',');

        string sonuc = wsExecuteNonQuery(sqlServer);

        if (sonuc != "")
        {
            MessageBox.Show("Bir hatadan dolayı cari açıklamalar gönderilemedi.\n\nHata Mesajı: " + sonuc, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        else
        {
            ExecuteNonQueryCE("DELETE FROM tbcariaciklama");
        }
    }

    /// <summary>
    /// Sends the customer cards created on the terminal, which are marked with cr_semt='*', and
    /// clears that mark on every card the server reports as transferred or duplicate.
    /// </summary>
    public static void wsUpCariler()
    {
        //WEBSERVISE CARI KARTLARI YUKLENIYOR...
        SqlCeCommand Komut = new SqlCeCommand("SELECT cr_no, cr_kod, cr_adi, cr_adres, cr_il, cr_ilce, cr_vergidairesi, cr_vergino, cr_sube, cr_semt, cr_kayittar FROM tbcari WHERE cr_semt='*'");
        // The result is a live DataRowCollection that is handed straight to wsSendCariler.
        DataRowCollection r = tools.ExecuteCE(Komut);


        if (r.Count == 0)
        {
            LogaYaz(DateTime.Now.ToString(), "Cari Kart Aktarımı", "Yeni cari kart bulunamadı.");
            return; //YENI ACILAN CARI KARTI YOK YANI DIREK CIKILIYOR.
        }
        else
        {
            // wsSendCariler leaves the server's reply, or its error text, in
            // tools.webServiceResult.
            if (wsSendCariler(r) == false)
            {
                MessageBox.Show("Yeni açılmış olan cari kartlar gönderilemedi.\n\n" + tools.webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                string codes = tools.webServiceResult;
                // Keeps only the transferred and duplicate sections of the reply, so ids in both
                // sections are marked as sent.
                codes = Between(codes, "<transferreds>", "</transferreds>") + Between(codes, "<duplicates>", "</duplicates>");

                string s = "";

                int y;
                // Collects each value between <client_id> and </client_id>. For example,
                // "<client_id>5</client_id><client_id>9</client_id>" gives "5,9,". The 11 skipped
                // characters are the length of "<client_id>".
                while (true)
                {
                    y = codes.IndexOf("<client_id>");
                    if (y < 0)
                    {
                        break;
                    }
                    codes = codes.Substring(y + 11);
                    s += codes.Substring(0, codes.IndexOf("</client_id>")) + ",";
                }

                // Removes the comma after the last id; if no ids were found, s stays empty and no
                // local update runs.
                s = s.TrimEnd(',');

                if (s != "")
                {
                    try
                    {
                        // Clearing cr_semt keeps these cards out of the next upload. The ids go
                        // into the IN list unquoted, just as the server returned them.
                        ExecuteNonQueryCE("UPDATE tbcari SET cr_semt='' WHERE cr_no IN (" + s + ")");
                    }
                    catch (Exception eUpCurrent)
                    {
                        LogaYaz(DateTime.Now.ToString(), "Yeni Cari Kartlarının Aktarımı", "HATA: Gönderilmiş olan cari kartlar güncellenemedi. --> " + eUpCurrent.Message);
                        MessageBox.Show("Yeni cari kartlar gönderildi fakat gönderilmiş olan cari kartları güncellenirken aşağıdaki hatayla karşılaşıldı.\n\n" + eUpCurrent.Message, "Hata Kodu: 328");
                    }
                }

                if (tools.webServiceResult.IndexOf("<transposeds></transposeds>") < 0)
                {
                    MessageBox.Show("Yeni açılmış olan cari kartları gönderilemedi! Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                LogaYaz(DateTime.Now.ToString(), "Cari Kart Aktarımı", "Aktarım tamamlandı.");
            }
        }
    }

    /// <summary>
    /// Uploads local odometer records. Unlike the GPS and notes uploads, it formats times with the
    /// zero-padded "HH:mm:ss" pattern.
    /// </summary>
    public static void wsUpKilometre()
    {
        DataRowCollection drc = ExecuteCE("SELECT * FROM tbkilometre");

        if (drc.Count == 0)
        {
            return;
        }

        string sqlServer = "INSERT INTO tbkilometre (km_perno, km_deger, km_islemtarihi, km_durum, km_aciklama) VALUES";
        for (int rowCount = 0; rowCount < drc.Count; rowCount++)
        {
            sqlServer = sqlServer + "('" + SqlMetni(drc[rowCount]["km_perno"]) + "', '" + SqlMetni(drc[rowCount]["km_deger"]) + "', '" + Convert.ToDateTime(drc[rowCount]["km_islemtarihi"]).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + SqlMetni(drc[rowCount]["km_durum"]) + "', '" + SqlMetni(drc[rowCount]["km_aciklama"]) + "'),";
        }
        sqlServer = sqlServer.TrimEnd(',');

        string sonuc = wsExecuteNonQuery(sqlServer);

        if (sonuc != "")
        {
            MessageBox.Show("Bir hatadan dolayı kilometre verileri gönderilemedi.\n\nHata Mesajı: " + sonuc, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        else
        {
            // Local rows are removed only after the server accepts the whole batch.
            ExecuteNonQueryCE("DELETE FROM tbkilometre");
        }

    }

    /// <summary>
    ///  1 ise fatura, 2 ise sipariş, 3 ise irsaliye, 4 ise depo hareketleri, 5 ise kilometre, 6 ise cari kart, 7 ise stok sayım, 8 ise tahsilat (nakit, kredi kartı, senet, çek) verilerini sunucuya gönderir.
    /// </summary>
    public static bool onLineUpload(int _gonderilecekVeriKodu)
    {
        // A token is required before anything is sent; if GetToken fails, the method returns false
        // without checking connectivity.
        if (GetToken() == false)
        {
            return false;
        }

        try
        {
            // Without a server connection, the data stays in the local tables, so a later upload
            // can still send it.
            if (DataAccessLayer.SunucuBaglantisiVarMi() == false)
            {
                MessageBox.Show("Sunucuya bağlanılamadığından online çalışılamıyor. Veriler el terminalinize kaydedildi fakat servera gönderilemedi.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Codes 1 and 3 use the same routine with a flag that picks invoice or dispatch note.
            // Code 8 sends the four payment types one after another. Any other code sends nothing
            // but still returns true.
            switch (_gonderilecekVeriKodu)
            {
                case 1:
                    wsUpAlisSatis(true);//FATURA
                    break;
                case 2:
                    wsUpSiparis();//SIPARIS
                    break;
                case 3:
                    wsUpAlisSatis(false);//IRSALIYE
                    break;
                case 4:
                    wsUpDepoHareketleri();
                    break;
                case 5:
                    wsUpKilometre();
                    break;
                case 6:
                    wsUpCariler();
                    break;
                case 7:
                    wsUpStokSayim();
                    break;
                case 8:
                    wsUpNakit();
                    wsUpKrediKarti();
                    wsUpSenet();
                    wsUpCek();
                    break;
            }

            // true only means that no exception escaped. The upload routines report server errors
            // in their own message boxes and do not throw.
            return true;
        }
        catch (SqlCeException ex)
        {
            MessageBox.Show(ex.Message);
            return false;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
            return false;
        }
    }

    #endregion


    /// <summary>
    /// Records the current time for the given action on the selected customer. It adds a row the
    /// first time and afterwards only updates the timestamp of that row.
    /// </summary>
    public static void CariIslemi(string _islem)
    {
        // Requires DataAccessLayer.Cari.GerekliBilgiler to hold a customer row with cr_no.
        string crNo = DataAccessLayer.Cari.GerekliBilgiler["cr_no"].ToString();

        SqlCeCommand cmd = new SqlCeCommand();

        // The existence check writes crNo into the SQL unquoted and escapes the action text; the
        // write below uses parameters instead.
        if (Convert.ToInt32(tools.ExecuteScalarCE("SELECT COUNT(ci_islem) FROM tbcariislem WHERE ci_crno=" + crNo + " AND ci_islem='" + _islem.Replace("'", "''") + "'")) == 0)
        {
            cmd = new SqlCeCommand("INSERT INTO tbcariislem (ci_crno, ci_islemtarihi, ci_islem) VALUES (@ci_crno, @ci_islemtarihi, @ci_islem)");
        }
        else
        {
            cmd = new SqlCeCommand("UPDATE tbcariislem SET ci_islemtarihi=@ci_islemtarihi WHERE ci_crno=@ci_crno AND ci_islem=@ci_islem");
        }

        // The same three parameter names serve both the INSERT and the UPDATE text.
        cmd.Parameters.AddWithValue("@ci_crno", crNo);
        cmd.Parameters.AddWithValue("@ci_islemtarihi", DateTime.Now);
        cmd.Parameters.AddWithValue("@ci_islem", _islem);
        ExecuteNonQueryCE(cmd);
    }

    #region RAKAM OKUMA İÇİN GEREKLİ DEĞİŞKENLER
    /// <summary>
    /// Lookup tables shared by oku: words for hundreds, tens and ones, indexed by digit, plus the
    /// scale word for each of the five three-digit groups. They are static, so concurrent calls
    /// would overwrite each other.
    /// </summary>
    private static string[] yuzler = new string[10];
    private static string[] onlar = new string[10];
    private static string[] birler = new string[10];
    private static string[] hane = new string[5];
    private static string[] rakam = new string[5];

    /// <summary>
    /// Turns a digit string of up to 15 characters into Turkish words. For "1250", the padded value
    /// "000000000001250" splits into groups 000,000,000,001,250; group 3 gives "bir bin ", which
    /// birsorunu turns into "bin ", and group 4 gives "iki yüz elli ", so the result is "bin iki
    /// yüz elli ".
    /// </summary>
    public static string oku(string sayi)
    {
        // The word tables are filled again on every call.
        yuzler.SetValue("dokuz yüz ", 9);
        yuzler.SetValue("sekiz yüz ", 8);
        yuzler.SetValue("yedi yüz ", 7);
        yuzler.SetValue("altı yüz ", 6);
        yuzler.SetValue("beş yüz ", 5);
        yuzler.SetValue("dört yüz ", 4);
        yuzler.SetValue("üç yüz ", 3);
        yuzler.SetValue("iki yüz ", 2);
        yuzler.SetValue("yüz ", 1);
        yuzler.SetValue("", 0);

        onlar.SetValue("doksan ", 9);
        onlar.SetValue("seksen ", 8);
        onlar.SetValue("yetmiş ", 7);
        onlar.SetValue("altmış ", 6);
        onlar.SetValue("elli ", 5);
        onlar.SetValue("kırk ", 4);
        onlar.SetValue("otuz ", 3);
        onlar.SetValue("yirmi ", 2);
        onlar.SetValue("on ", 1);
        onlar.SetValue("", 0);

        birler.SetValue("dokuz ", 9);
        birler.SetValue("sekiz ", 8);
        birler.SetValue("yedi ", 7);
        birler.SetValue("altı ", 6);
        birler.SetValue("beş ", 5);
        birler.SetValue("dört ", 4);
        birler.SetValue("üç ", 3);
        birler.SetValue("iki ", 2);
        birler.SetValue("bir ", 1);
        birler.SetValue("", 0);

        // Scale words must be reset on each call because hane is static; without this, a "milyon "
        // from an earlier number would still be attached to a zero group now.
        hane.SetValue("", 0);
        hane.SetValue("", 1);
        hane.SetValue("", 2);
        hane.SetValue("", 3);
        hane.SetValue("", 4);

        int uzunluk = sayi.Length;

        // Errors come back as the returned string instead of an exception, so callers cannot tell
        // a message from a number in words by type.
        if (uzunluk > 15) return ("Hata girilen değerin uzunluğu en fazla 15 olmalı");

        long sayiTest;

        try
        {
            // Only validates that the text parses as a long; an empty or non-numeric string
            // returns the exception message. The parsed value itself is not used.
            sayiTest = Convert.ToInt64(sayi);
        }
        catch (Exception err)
        {
            return err.Message.ToString();
        }

        // Left-pads to 15 digits: 15 zeros are added in front and the last 15 characters are kept,
        // because the start index equals the original length.
        sayi = "000000000000000" + sayi;
        sayi = sayi.Substring(uzunluk, 15);

        // Splits the number into five three-digit groups, from trillions down to units.
        rakam.SetValue(sayi.Substring(0, 3), 0);
        rakam.SetValue(sayi.Substring(3, 3), 1);
        rakam.SetValue(sayi.Substring(6, 3), 2);
        rakam.SetValue(sayi.Substring(9, 3), 3);
        rakam.SetValue(sayi.Substring(12, 3), 4);

        // A scale word is attached only to non-zero groups, so "000" groups produce no text at
        // all. The units group never gets one.
        if (rakam[0].ToString() != "000") hane.SetValue("trilyon ", 0);
        if (rakam[1].ToString() != "000") hane.SetValue("milyar ", 1);
        if (rakam[2].ToString() != "000") hane.SetValue("milyon ", 2);
        if (rakam[3].ToString() != "000") hane.SetValue("bin ", 3);

        string rstr = "";

        // Each digit of a group picks its word from the tables by character value, for example '2'
        // in the hundreds place gives "iki yüz ".
        for (int i = 0; i < 5; i++)
        {
            rstr = rstr + birsorunu(yuzler[Convert.ToInt16(rakam[i][0].ToString())] + onlar[Convert.ToInt16(rakam[i][1].ToString())] + birler[Convert.ToInt16(rakam[i][2].ToString())] + hane[i]);
        }
        return rstr;
    }

    #endregion

    /// <summary>
    /// Turns "bir bin " into "bin ", since Turkish says "bin" for one thousand. A group such as
    /// "iki yüz bir bin " is left unchanged.
    /// </summary>
    private static string birsorunu(string sorun)
    {
        string strtemp = "";
        if (sorun == "bir bin ")
            strtemp = "bin ";
        else
            strtemp = sorun;
        return strtemp;
    }

    /// <summary>
    /// Replaces Turkish-specific letters with the nearest ASCII letters. Dotless 'ı' becomes 'i'
    /// and dotted 'İ' becomes 'I'; all other characters are left unchanged.
    /// </summary>
    public static string Turkcelestir(string str)
    {
        str = str.Replace('ç', 'c'); str = str.Replace('Ç', 'C');
        str = str.Replace('ğ', 'g'); str = str.Replace('Ğ', 'G');
        str = str.Replace('ı', 'i'); str = str.Replace('İ', 'I');
        str = str.Replace('ö', 'o'); str = str.Replace('Ö', 'O');
        str = str.Replace('Ş', 'S'); str = str.Replace('ş', 's');
        str = str.Replace('ü', 'u'); str = str.Replace('Ü', 'U');
        return str;
    }

    /// <summary>
    /// Replaces the selected customer with an empty row that has the expected columns, so code that
    /// reads fields by name still finds them.
    /// </summary>
    public static void CariBilgileriSifirla()
    {
        DataAccessLayer.Cari.GerekliBilgiler = null;

        DataTable dt = new DataTable();

        dt.Columns.Add("cr_adi");
        dt.Columns.Add("cr_kod");
        dt.Columns.Add("cr_no");
        dt.Columns.Add("cr_iskonto");
        dt.Columns.Add("cr_doviz");
        dt.Columns.Add("cr_risklimiti");
        dt.Columns.Add("cr_opsiyon");
        dt.Columns.Add("cr_sube");
        dt.Columns.Add("carisube_id");

        // NewRow gives a row with this schema that is never added to the table. The row stays
        // reachable after the table is disposed.
        DataAccessLayer.Cari.GerekliBilgiler = dt.NewRow();

        dt.Dispose();

        // An empty cr_adi is what NewDocument treats as "no customer selected".
        DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = "";
    }

    /// <summary>
    /// Prints the lines on a Bluebird thermal printer and records the outcome in
    /// DataAccessLayer.Belge.Yazdir.
    /// </summary>
    private static bool PrintToPidion(string[] _textToBePrinted)
    {
        try
        {
            Bluebird.Printer.Printer pidionPrinter = new Bluebird.Printer.Printer();

            // Opens the printer before building the text, so an exception here is caught and
            // reported as a printer settings problem.
            pidionPrinter.Open(1);

            string text = "";
            foreach (string printableText in _textToBePrinted)
            {
                text += printableText + "\r\n";
            }

            // All lines are joined with CRLF and sent in one PrintText call.
            if (pidionPrinter.PrintText(text, 1))
            {
                DataAccessLayer.Belge.Yazdir = true;
                MessageBox.Show("Veriler Yazıcıya Gönderildi.", "Bilgi");
            }
            else
            {
                DataAccessLayer.Belge.Yazdir = false;
                pidionPrinter.Close();
                MessageBox.Show("Termal yazıcıya bağlanılamadı.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Busy-waits with no delay for as long as WaitUntilPrintEnd returns 3.
            while (pidionPrinter.WaitUntilPrintEnd() == 3)
            { }

            pidionPrinter.Close();

            DataAccessLayer.Belge.Yazdir = true;

            return true;
        }
        catch (Exception)
        {
            // Any exception, from construction through printing, marks the document as not
            // printed.
            DataAccessLayer.Belge.Yazdir = false;
            MessageBox.Show("Termal yazıcı kullanmadığınız halde ayarlarda termal yazıcı kullan seçili.", "Yazdırma Başarısız.");
            return false;
        }
    }

    /// <summary>
    /// Picks which customer, branch and product tables the app uses. The choice depends on the
    /// logged-in user's ps_rut value, read from the server or from the local database.
    /// </summary>
    public static void PersonelBilgileriniAl(bool _serverdanAl)
    {
        string personelRut = "";

        // Execute is indexed as rows and columns, so the server must return at least one row for
        // this user.
        if (_serverdanAl)
        {
            personelRut = Execute("SELECT ps_rut FROM tbpersonel WHERE ps_no=" + DataAccessLayer.Personel.No)[0][0].ToString();
        }
        else
        {
            personelRut = ExecuteScalarCE("SELECT ps_rut FROM tbpersonel WHERE ps_no=" + DataAccessLayer.Personel.No);
        }

        // A ps_rut of "0" selects the general tables; any other value is added as a suffix. For
        // example, "12" selects tbcarirut12, tbcarisuberut12 and tburunrut12.
        if (personelRut == "0")
        {
            //Program Genel Ticari RUT KODU KULLANIYOR

            Tables.Cari = "tbcari";
            Tables.CariSube = "tbcarisube";
            Tables.Urun = "tburun";
        }
        else
        {
            //PROGRAM RUT KODU KULLANIYOR

            Tables.Cari = "tbcarirut" + personelRut;
            Tables.CariSube = "tbcarisuberut" + personelRut;
            Tables.Urun = "tburunrut" + personelRut;
        }
    }

    /// <summary>
    /// Table names chosen by PersonelBilgileriniAl; they stay empty until that method has run.
    /// </summary>
    public static class Tables
    {
        public static string Cari = "";
        public static string CariSube = "";
        public static string Urun = "";
    }

    /// <summary>
    /// Starts a new document of the given type for the selected customer and opens the document
    /// form with an empty basket.
    /// </summary>
    public static bool NewDocument(int BelgeTipNo)
    {
        // Fails when no customer row exists or its name is empty, as it is after
        // CariBilgileriSifirla.
        if (DataAccessLayer.Cari.GerekliBilgiler == null || DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString().Length == 0)
        {
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Lütfen bir cari seçin.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            return false;
        }

        Cursor.Current = Cursors.WaitCursor;
        Application.DoEvents();

        // Clearing EskiBelgeID and the view and update flags marks the document as new rather than
        // one being opened or edited.
        DataAccessLayer.Belge.BelgeTarihi = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        DataAccessLayer.Belge.EskiBelgeID = "";
        DataAccessLayer.Belge.BelgeTipNo = BelgeTipNo;
        DataAccessLayer.Belge.Goruntule = false;
        DataAccessLayer.Belge.Guncelle = false;


        try
        {
            // First tries to reuse the form held in the static frmHarektBaslangic field; any
            // exception leads to the catch block, which creates a new form.
            ZaldeVel.frmHareketBaslangic.frmHarektBaslangic.Show();
            ZaldeVel.frmHareketBaslangic.frmHarektBaslangic.TopMost = true;
            ZaldeVel.frmHareketBaslangic.sepet.Clear();
            ZaldeVel.frmHareketBaslangic.SepetYaz.Clear();
            ZaldeVel.frmHareketBaslangic.frmHarektBaslangic.listBox1.Items.Clear();
        }
        catch
        {
            // After the new form is shown, the listBox1 clearing still goes through the static
            // field, so it relies on that field referring to a live form. Any exception here is
            // shown and the method returns false.
            try
            {
                ZaldeVel.frmHareketBaslangic f = new ZaldeVel.frmHareketBaslangic();
                f.TopMost = true;
                f.Show();
                ZaldeVel.frmHareketBaslangic.sepet.Clear();
                ZaldeVel.frmHareketBaslangic.SepetYaz.Clear();
                ZaldeVel.frmHareketBaslangic.frmHarektBaslangic.listBox1.Items.Clear();
            }
            catch (Exception hata)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(hata.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
        Cursor.Current = Cursors.Default;
        Application.DoEvents();
        // Forces a garbage collection after the form is opened.
        GC.Collect();
        return true;
    }

    /// <summary>
    /// Opens the customer list, reusing the existing form when possible and creating a new one
    /// otherwise.
    /// </summary>
    public static void CariListeyiAc()
    {
        // If "VeriAlYapildi" is not set, the user is asked whether to continue; only an explicit
        // No stops the method. CreateSubKey opens the key or creates it if missing.
        if (Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("VeriAlYapildi", false)) == false)
        {
            if (MessageBox.Show("Veri Al işlemi yapmadığınızdan dolayı bu işlemi gerçekleştiremezsiniz. Devam etmek istiyor musunuz?", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
        }

        Cursor.Current = Cursors.WaitCursor;
        Application.DoEvents();

        try
        {
            // Any exception in the reuse path, or in the fallback, is swallowed, so this method
            // never reports a failure.
            ZaldeVel.frmCariListesi.frmCariListsi.Show();
        }
        catch
        {
            try
            {
                ZaldeVel.frmCariListesi f = new ZaldeVel.frmCariListesi();
                Cursor.Current = Cursors.Default;
                f.TopMost = true;
                f.Show();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Returns the MD5 hash of the text's bytes as 32 uppercase hex characters. BitConverter puts
    /// dashes between bytes, and they are removed.
    /// </summary>
    public static string EncodePassword(string originalPassword)
    {
        //Declarations
        Byte[] originalBytes;
        Byte[] encodedBytes;
        System.Security.Cryptography.MD5 md5;

        //Instantiate MD5CryptoServiceProvider, get bytes for original password and compute hash (encoded password)
        md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        // Encoding.Default depends on the device's code page, so the same text can hash
        // differently on devices with different settings.
        originalBytes = Encoding.Default.GetBytes(originalPassword);
        encodedBytes = md5.ComputeHash(originalBytes);

        //Convert encoded bytes back to a 'readable' string
        return BitConverter.ToString(encodedBytes).Replace("-", "");
    }

    /// <summary>
    /// Points _ws at the server chosen by the "Sunucu Tipi" registry value, which defaults to
    /// "Internet"; it always returns true.
    /// </summary>
    public static bool SetWSURL()
    {
        switch (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Sunucu Tipi", "Internet").ToString())
        {
            // "Lokal" builds the address from the "IP" registry value, which defaults to
            // 127.0.0.1. Any value other than "Lokal" or "Internet" leaves the Url unchanged.
            case "Lokal":
                _ws.Url = "http://" + Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("IP", "127.0.0.1").ToString() + "/webservis/server/importservice/rpc/service.php?wsdl";
                break;

            case "Internet":
                _ws.Url = "http://www.merkezsunucu.example/webservis/server/importservice/rpc/service.php?wsdl";
                break;
        }
        return true;
    }

    #region M3 Yazıcı

    public partial class Form_Main : Form
    {
        /// <summary>
        /// PRT_COVEROPEN and PRT_PAPEREMPTY are bit masks tested against the status that
        /// Get_POSStatus_Printer returns; PRT_ERROR is compared as a whole value.
        /// </summary>
        const int PRT_ERROR = -1;
        const int PRT_COVEROPEN = 16;
        const int PRT_PAPEREMPTY = 2;
        /// <summary>
        /// Device wrappers created in the constructor; Form_Main_Closing releases both.
        /// </summary>
        public M3PosDllNet.M3PosPrinterNet dllPrinter;
        public M3PosDllNet.M3PosMsrNet dllMsr;

        [DllImport("Coredll.dll", CharSet = CharSet.Auto)]
        static extern int PlaySound(byte[] pszSound, IntPtr hmod, SND flags);

        private MsgWindow MsgWin;

        /// <summary>
        /// The MsgWindow gets a reference to this form, and its Hwnd is passed to the printer in
        /// connectToM3Printer.
        /// </summary>
        public Form_Main()
        {
            this.dllMsr = new M3PosDllNet.M3PosMsrNet();
            this.dllPrinter = new M3PosDllNet.M3PosPrinterNet();

            MsgWin = new MsgWindow(this);
        }

        /// <summary>
        /// Initializes the M3 printer on COM7 at 115200 baud and hands the message window's handle
        /// to Init.
        /// </summary>
        private bool connectToM3Printer()
        {
            string port = GetPort("COM7");
            uint baud = 115200;
            IntPtr woner = this.Handle;
            IntPtr recvHandle = MsgWin.Hwnd;
            if (dllPrinter.Init(recvHandle, port, baud) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty name becomes "COM7". Names that sort after "COM", such as "COM7", and the exact
        /// name "Native IR" get a colon, so "COM7" becomes "COM7:".
        /// </summary>
        private string GetPort(string _portName)
        {
            if (_portName.Length == 0)
            {
                _portName = "COM7";
            }

            if (String.Compare(_portName, "COM") > 0)
            {
                _portName += ":";
            }
            else if (String.Compare(_portName, "Native IR") == 0)
            {
                _portName += ":";
            }
            return _portName;
        }

        /// <summary>
        /// Removes the last four characters and parses the rest, so "115200 bps" gives 115200. The
        /// input must be at least four characters long.
        /// </summary>
        private uint GetBaudRate(string _baudRate)
        {
            uint nBaudRate = 0;
            int index = _baudRate.Length;
            string temp = _baudRate.Remove(index - 4, 4);
            nBaudRate = Convert.ToUInt32(temp);
            return nBaudRate;
        }

        /// <summary>
        /// Only wParam 4 with lParam 1 has an effect, which is the cover-open warning; all other
        /// messages are ignored and 1 is always returned.
        /// </summary>
        public long OnPrinterMessage(int wParam, int lParam)
        {
            switch (wParam)
            {
                case 4:
                    if (lParam == 1)
                    {
                        MessageBox.Show("Yazıcının kapağı açık.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    break;
                default:
                    break;
            }
            return 1;
        }

        /// <summary>
        /// Connects, waits until the printer status clears and the printer is ready, then spools
        /// every line and prints. A failed connection or an error status shows a message and
        /// returns false.
        /// </summary>
        public bool PrintToM3(string[] _text)
        {
            if (connectToM3Printer() == false)
            {
                MessageBox.Show("Termal yazıcıya bağlanılamadı.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (CheckStatus() == PRT_ERROR)
            {
                MessageBox.Show("Termal yazıcıya bağlanılamadı.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Polls every 100 ms with no time limit.
            while (dllPrinter.IsReady() == false)
            {
                System.Threading.Thread.Sleep(100);
            }

            byte[] array_command;
            // A three-byte control sequence sent before any text is spooled.
            array_command = new byte[] { 27, 32, 0 };

            dllPrinter.Add_Command(array_command, 3);

            // Trailing whitespace is trimmed from each line before CRLF is added.
            for (int i = 0; i < _text.Length; i++)
            {
                dllPrinter.Save_Spool(_text[i].TrimEnd() + "\r\n", 0, false);
            }

            // Three empty lines follow the last line of text before the spool is printed.
            dllPrinter.Save_Spool("\r\n\r\n\r\n", 0, false);
            dllPrinter.Print_Spool(true);

            return true;
        }

        /// <summary>
        /// Releases the printer and card reader before the form closes.
        /// </summary>
        private void Form_Main_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            dllPrinter.Deinit();
            dllMsr.Close_Msr();
            this.Close();
        }

        /// <summary>
        /// Waits while the status reports cover open or paper empty, checking every 100 ms, then
        /// returns PRT_ERROR or 0.
        /// </summary>
        private int CheckStatus()
        {
            int nRet = 0;
            while (true)    //check print status
            {
                nRet = dllPrinter.Get_POSStatus_Printer();
                // PRT_ERROR is tested first because -1 has every bit set, and the bit tests below
                // would otherwise read it as cover open.
                if (nRet == PRT_ERROR)
                {
                    break;
                }
                else if ((nRet & PRT_COVEROPEN) == PRT_COVEROPEN)
                {
                    System.Threading.Thread.Sleep(100);
                }
                else if ((nRet & PRT_PAPEREMPTY) == PRT_PAPEREMPTY)
                {
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    nRet = 0;
                    break;
                }
            }
            return nRet;
        }
    }
    #endregion
}
