/*
 * Pulls reference data from the server into the device's local database, with one public method
 * per local table. Nearly every method builds four things and passes them to wsDownData: a select
 * list, a list of local column names in the same order, a condition, and the server tables. It
 * then calls wsDownData page by page with a "LIMIT offset,count" suffix until a page returns fewer
 * rows than were asked for. On entry each method saves the shared static _isTruncateTable flag,
 * leaves it as it was for the first page only, clears it for the following pages and restores it
 * at the end. Tables that are always replaced whole are first emptied locally with
 * ExecuteNonQueryCE, while the customer, product, balance and stock methods filter on
 * _sonVeriAlmaZamani to fetch only rows changed after that moment.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using ZaldeVel;
using ZaldeVel.wsImportExport;

public partial class tools
{
    /// <summary>
    /// Downloads active customers that the current user may see and that were added or changed
    /// after _sonVeriAlmaZamani, writing them into local tbcari.
    /// </summary>
    public static void wsDownCariler()
    {
        // Saved so it can be put back after the loop. The loop clears it after the first page, so
        // only that first call runs with the caller's value.
        bool truncateFlag = _isTruncateTable;
        // Page n asks for LIMIT n*500,500. With 1200 matching rows the calls return 500, 500 and
        // 200, and the loop stops after the third. With exactly 1000 rows a third call returns 0
        // and the loop stops there.
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        // Each cr_ozelkod column is computed on the server. For the customer, every value stored
        // in tbcaridetay under the matching izahat key is looked up in tbozelkodcari, and the
        // distinct codes are joined with '|', so two codes A and B give "A|B". A customer with no
        // such rows gets NULL from GROUP_CONCAT.
        string allFields = "cr_no, cr_kod, (SELECT GROUP_CONCAT(DISTINCT ok_ozelkod SEPARATOR '|') FROM tbcaridetay, tbozelkodcari WHERE crdetay_cr_no=cr_no AND crdetay_izahat = 'ozelkod1' AND crdetay_deger = ok_no) AS cr_ozelkod, (SELECT GROUP_CONCAT(DISTINCT ok_ozelkod SEPARATOR '|') FROM tbcaridetay, tbozelkodcari WHERE crdetay_cr_no=cr_no AND crdetay_izahat = 'ozelkod2' AND crdetay_deger = ok_no) AS cr_ozelkod2, (SELECT GROUP_CONCAT(DISTINCT ok_ozelkod SEPARATOR '|') FROM tbcaridetay, tbozelkodcari WHERE crdetay_cr_no=cr_no AND crdetay_izahat = 'ozelkod3' AND crdetay_deger = ok_no) AS cr_ozelkod3, (SELECT GROUP_CONCAT(DISTINCT ok_ozelkod SEPARATOR '|') FROM tbcaridetay, tbozelkodcari WHERE crdetay_cr_no=cr_no AND crdetay_izahat = 'ozelkod4' AND crdetay_deger = ok_no) AS cr_ozelkod4, (SELECT GROUP_CONCAT(DISTINCT ok_ozelkod SEPARATOR '|') FROM tbcaridetay, tbozelkodcari WHERE crdetay_cr_no=cr_no AND crdetay_izahat = 'ozelkod5' AND crdetay_deger = ok_no) AS cr_ozelkod5, (SELECT GROUP_CONCAT(DISTINCT ok_ozelkod SEPARATOR '|') FROM tbcaridetay, tbozelkodcari WHERE crdetay_cr_no=cr_no AND crdetay_izahat = 'ozelkod6' AND crdetay_deger = ok_no) AS cr_ozelkod6, cr_adi, cr_adres, cr_il, cr_ilce, cr_semt, cr_adres2, cr_il2, cr_ilce2, cr_tel, cr_fax, cr_tel2, cr_evtel, cr_cep, cr_cep2, cr_doviz, cr_iskonto, cr_sube, cr_vergidairesi, cr_vergino, cr_opsiyon, cr_kayittar, cr_tckimlik, cr_risklimiti, cr_rutgunu, cr_koordinatenlem, cr_koordinatboylam, cr_opsiyonaysonu";
        // Despite its name, this is the list of local column names passed as wsDownData's second
        // argument. It must name the same columns in the same order as the select list, using the
        // aliases cr_ozelkod to cr_ozelkod6.
        string orderByCommand = "cr_no, cr_kod, cr_ozelkod, cr_ozelkod2, cr_ozelkod3, cr_ozelkod4, cr_ozelkod5,  cr_ozelkod6, cr_adi, cr_adres, cr_il, cr_ilce, cr_semt, cr_adres2, cr_il2, cr_ilce2, cr_tel, cr_fax, cr_tel2, cr_evtel, cr_cep, cr_cep2, cr_doviz, cr_iskonto, cr_sube, cr_vergidairesi, cr_vergino, cr_opsiyon, cr_kayittar, cr_tckimlik, cr_risklimiti, cr_rutgunu, cr_koordinatenlem, cr_koordinatboylam, cr_opsiyonaysonu";
        // Branch visibility comes from DataAccessLayer.SubeYetkisi, called with the permission
        // character at index 510. The fixed ORDER BY gives the LIMIT offsets the same row order on
        // every call.
        string condition = "WHERE cr_durum='A' AND " + DataAccessLayer.SubeYetkisi("cr_sube", DataAccessLayer.Diger.Yetkiler[510].ToString()) + " AND cr_kayittar>'" + tools._sonVeriAlmaZamani + "' ORDER BY cr_no ASC";
        int countRecordsPerPage;
        do
        {
            // LIMIT is appended after the ORDER BY, so condition must always end with its ORDER BY
            // clause.
            countRecordsPerPage = tools.wsDownData(allFields, orderByCommand, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), tools.Tables.Cari, "tbcari");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        // Puts the caller's flag back so the next download starts with it again.
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Reads balances from the period table tbcaribakiye+_donem joined to the customer table, and
    /// writes them into local tbbakiye under the aliases bk_carino, bk_tarih and bk_bakiye.
    /// </summary>
    public static void wsDownCariBakiye()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string allFields = "cb_crid AS bk_carino, cb_tarih AS bk_tarih, cb_bakiye AS bk_bakiye";
        // When permission character 645 is not '1', only the user's own branch rows are taken
        // (cb_yer='SUBE' with the user's branch id). Otherwise only the rows with cb_yer='GENEL'
        // are taken.
        string bakiyeKosulu = ((DataAccessLayer.Diger.Yetkiler[645] != '1') ? ("cb_yer='SUBE' AND cb_yerid='" + DataAccessLayer.Personel.Sube + "'") : "cb_yer='GENEL'");
        // A row qualifies when either the balance date or the customer's record date is after the
        // last sync, so a newly added customer brings its older balance along. Only active
        // customers inside the index-510 branch permission are kept.
        string condition = "WHERE " + bakiyeKosulu + " AND (cb_tarih>'" + tools._sonVeriAlmaZamani + "' OR cr_kayittar>'" + tools._sonVeriAlmaZamani + "') AND cr_durum='A' AND " + DataAccessLayer.SubeYetkisi("cr_sube", DataAccessLayer.Diger.Yetkiler[510].ToString()) + " AND cr_no=cb_crid ORDER BY bk_carino ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, "bk_carino, bk_tarih, bk_bakiye", condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbcaribakiye" + _donem + "," + tools.Tables.Cari, "tbbakiye");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads every customer branch address row with no date filter. The join on cr_no=cs_crno
    /// keeps only rows whose customer exists in the server's customer table.
    /// </summary>
    public static void wsDownCariSube()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string allFields = "cs_id, cs_crno, cs_sube, cs_kod, cs_adres";
        string condition = "WHERE cr_no=cs_crno ORDER BY cs_id ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), tools.Tables.CariSube + "," + tools.Tables.Cari, "tbcarisube");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads customer detail rows in pages of 100, limited to customers found in the table
    /// chosen from the user's ps_rut value.
    /// </summary>
    public static void wsDownCariDetay()
    {
        // Reads the current user's ps_rut. If no row matches, the [0][0] index throws before
        // anything is downloaded.
        string cariTablosu = Execute("SELECT ps_rut FROM tbpersonel WHERE ps_no=" + DataAccessLayer.Personel.No)[0][0].ToString();
        // "0" joins against tbcari, and any other value N joins against tbcarirut N, so 5 gives
        // ",tbcarirut5". The leading comma is needed because the string is appended to
        // "tbcaridetay" to form the FROM list.
        cariTablosu = ((!(cariTablosu == "0")) ? (",tbcarirut" + cariTablosu) : ",tbcari");
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 100;
        int CurrPage = 0;
        string allFields = "crdetay_id, crdetay_cr_no, crdetay_izahat, crdetay_deger";
        string condition = "WHERE crdetay_cr_no = cr_no ORDER BY crdetay_id ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbcaridetay" + cariTablosu, "tbcaridetay");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads every customer special-code definition with no filter, ordered by ok_no for stable
    /// paging.
    /// </summary>
    public static void wsDownCariOzelKod()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string allFields = "ok_no, ok_ozelkod, ok_kodno, ok_sube";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "ORDER BY ok_no ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbozelkodcari", "tbozelkodcari");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads active products added or changed after the last sync and visible under permission
    /// character 511. The select list and the local column list are identical.
    /// </summary>
    public static void wsDownUrunler()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string allFields = "ur_no, ur_kod, ur_muadilkod, ur_ozelkod, ur_ozelkod2, ur_ozelkod3, ur_ozelkod4, ur_ozelkod5, ur_ozelkod6, ur_adi, ur_grup, ur_altgrup, ur_marka, ur_model, ur_firma, ur_doviz, ur_kdv, ur_satiskdv, ur_otv, ur_oiv, ur_serinokaydet, ur_resim, ur_kayittar, ur_kullbirim, ur_depo, ur_durum, ur_tipi, ur_garantisure, ur_minsatiskari, ur_sube";
        string condition = "WHERE ur_durum='A' AND " + DataAccessLayer.SubeYetkisi("ur_sube", DataAccessLayer.Diger.Yetkiler[511].ToString()) + " AND ur_kayittar>'" + tools._sonVeriAlmaZamani + "' ORDER BY ur_no ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), tools.Tables.Urun, "tburun");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads product units and prices. The user's branch decides which unit rows are taken and
    /// whether bi_kullfiyat is replaced by a branch default.
    /// </summary>
    public static void wsDownUrunBirim()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string subeKosulu = "";
        string kullFiyat = "";
        // Branches numbered 1 or below take their own rows directly. Higher branches first ask the
        // server for their sa_ortak_fiyat and sa_varsayilan_fiyat settings.
        if (DataAccessLayer.Personel.Sube > 1)
        {
            string subeAyarSorgusu = "SELECT sa_ortak_fiyat,sa_varsayilan_fiyat FROM tbsubeayar WHERE sa_sube=" + DataAccessLayer.Personel.Sube.ToString();
            // The reply is the query result as XML text. It is taken apart below by plain string
            // replacement, so it depends on the exact tag order produced by this select list.
            string iniSubeAyar = tools._ws.exportDataXML(tools.Token, subeAyarSorgusu);
            // Trace with the reply
            // "<table><rows><row><sa_ortak_fiyat>H</sa_ortak_fiyat><sa_varsayilan_fiyat>X</sa_varsayilan_fiyat></row></rows></table>".
            // Removing the opening tags leaves "H</sa_ortak_fiyat>...", whose first character "H"
            // becomes ortakFiyat. The rest, once the closing tags are removed below, becomes "X".
            string ortakFiyat = iniSubeAyar.Replace("<table><rows><row><sa_ortak_fiyat>", "");
            iniSubeAyar = iniSubeAyar.Replace("<table><rows><row><sa_ortak_fiyat>", "");
            ortakFiyat = ortakFiyat.Substring(0, 1);
            // Drops the one-character flag. The two Replace calls that follow strip the remaining
            // tags, leaving only the sa_varsayilan_fiyat value.
            string Kullanilcak = iniSubeAyar.Substring(1);
            Kullanilcak = Kullanilcak.Replace("</sa_ortak_fiyat><sa_varsayilan_fiyat>", "");
            Kullanilcak = Kullanilcak.Replace("</sa_varsayilan_fiyat></row></rows></table>", "");
            // "H" keeps this branch's own unit rows with their own prices. Any other flag takes
            // the shared rows of branch 1 or below and forces the branch default into
            // bi_kullfiyat.
            if (ortakFiyat == "H")
            {
                subeKosulu = "bi_sube =" + DataAccessLayer.Personel.Sube.ToString();
                kullFiyat = "";
            }
            else
            {
                subeKosulu = "bi_sube <= 1";
                kullFiyat = Kullanilcak;
            }
        }
        else
        {
            subeKosulu = "bi_sube =" + DataAccessLayer.Personel.Sube.ToString();
            kullFiyat = "";
        }
        // Units are filtered through their product, so only units of active products added or
        // changed after the last sync come down.
        string condition = "WHERE bi_urno=ur_no AND ur_durum='A' AND " + subeKosulu + " AND ur_kayittar>'" + tools._sonVeriAlmaZamani + "' ORDER BY bi_no ASC";
        // The server-side if() puts kullFiyat into every row when it is set, and otherwise keeps
        // each row's own bi_kullfiyat. The value is pasted into the SQL text as a quoted literal.
        string queryFields = "bi_no, bi_urno, bi_birim, bi_carpan, bi_maaliyet, bi_alisfiyat, bi_satisfiyat1, bi_satisfiyat2, bi_satisfiyat3, bi_satisfiyat4, bi_satisfiyat5, bi_satisfiyat6, bi_satisfiyat7, bi_satisfiyat8, bi_satisfiyat9, bi_satisfiyat10, if('" + kullFiyat + "' != '','" + kullFiyat + "',bi_kullfiyat) as bi_kullfiyat, bi_stoktoplam, bi_barkodtur, bi_barkod, bi_en, bi_boy, bi_yukseklik, bi_hacim, bi_agirlik, bi_raf1, bi_raf2, bi_raf3, bi_sube, bi_stokminimum, bi_stokoptimum, bi_stokmaksimum";
        // These are the local column names, in the same order as queryFields. They differ from it
        // only where queryFields computes bi_kullfiyat.
        string allFields = "bi_no, bi_urno, bi_birim, bi_carpan, bi_maaliyet, bi_alisfiyat, bi_satisfiyat1, bi_satisfiyat2, bi_satisfiyat3, bi_satisfiyat4, bi_satisfiyat5, bi_satisfiyat6, bi_satisfiyat7, bi_satisfiyat8, bi_satisfiyat9, bi_satisfiyat10,bi_kullfiyat, bi_stoktoplam, bi_barkodtur, bi_barkod, bi_en, bi_boy, bi_yukseklik, bi_hacim, bi_agirlik, bi_raf1, bi_raf2, bi_raf3, bi_sube, bi_stokminimum, bi_stokoptimum, bi_stokmaksimum";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(queryFields, allFields, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), tools.Tables.Urun + ", tburunbirim", "tburunbirim");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads stock quantities for the user's own depot (soen_yer='DEPO' and soen_no set to the
    /// personnel's depot) from the period inventory table, changed after the last sync. The
    /// product's group is added from the product table.
    /// </summary>
    public static void wsDownUrunEnvanter()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string allFields = "soen_urunno AS stok_urunno, soen_adet AS stok_miktar, ur_grup AS stok_grupid";
        // Rows are ordered by ur_no, which equals soen_urunno through the join, and this order
        // drives the paging.
        string condition = "WHERE ur_no=soen_urunno AND soen_tarih>'" + _sonVeriAlmaZamani + "' AND soen_yer = 'DEPO' AND soen_no='" + DataAccessLayer.Personel.Depo + "' ORDER BY ur_no ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = wsDownData(allFields, "stok_urunno, stok_miktar, stok_grupid", condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbstokenvanter" + _donem + ", " + tools.Tables.Urun, "tbstokmiktar");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces tbkdv in full. The local table is emptied first, then every row is fetched except
    /// those whose kd_oran is -1.
    /// </summary>
    public static void wsDownKdv()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbkdv");
        string allFields = "kd_no, kd_oran";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = wsDownData(allFields, allFields, "WHERE kd_oran<>-1 ORDER BY kd_no ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbkdv", "tbkdv");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces the currency definitions in full. The kr_kaydet column fetched here is the field
    /// that wsDownDoviz filters on.
    /// </summary>
    public static void wsDownKur()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbkurlar");
        string allFields = "kr_no, kr_adi, kr_tamadi, kr_simge, kr_birim, kr_kaydet, kr_arttirmayuzdesi";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "ORDER BY kr_no ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbkurlar", "tbkurlar");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces tbodemesekli in full, ordered by os_id for paging.
    /// </summary>
    public static void wsDownOdemeSekli()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbodemesekli");
        string allFields = "os_id, os_kodu, os_adi, os_odemesekli, os_parabirim, os_gun";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = wsDownData(allFields, allFields, "ORDER BY os_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbodemesekli", "tbodemesekli");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Fetches the newest rate row of each currency whose kr_kaydet is 'Y', after emptying local
    /// tbdoviz2008.
    /// </summary>
    public static void wsDownDoviz()
    {
        ExecuteNonQueryCE("DELETE FROM tbdoviz2008");
        DataRowCollection rows = Execute("SELECT kr_no FROM tbkurlar WHERE kr_kaydet='Y'");
        bool truncateFlag = tools._isTruncateTable;
        // Cleared for every call, not only after the first, so no per-currency call runs with the
        // caller's flag. The local table was emptied just above instead.
        tools._isTruncateTable = false;
        string allFields = "dv_kurno, dv_satis, dv_alis, dv_tarih";
        for (int Index = 0; Index < rows.Count; Index++)
        {
            // ORDER BY dv_tarih DESC LIMIT 1 keeps only the newest rate of that currency from the
            // period table tbdoviz+_donem, so no paging loop is needed. A currency with no rate
            // row adds nothing.
            tools.wsDownData(allFields, allFields, "WHERE dv_kurno='" + rows[Index]["kr_no"].ToString() + "' ORDER BY dv_tarih DESC LIMIT 1", "tbdoviz" + tools._donem, "tbdoviz2008");
        }
        tools._isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces the product groups in full, keeping only rows with gr_izahat='Stok'.
    /// </summary>
    public static void wsDownStok()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbgrup");
        string allFields = "gr_id, gr_adi";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "WHERE gr_izahat='Stok' ORDER BY gr_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbgrup", "tbgrup");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Reloads four bank tables, each in its own paging loop: accounts, bank names, card plans and
    /// cards.
    /// </summary>
    public static void wsDownBankaKrediKarti()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbbanka");
        ExecuteNonQueryCE("DELETE FROM tbbankaisim");
        ExecuteNonQueryCE("DELETE FROM tbbankakredikarti");
        string allFields = "bn_id, bn_bankano, bn_adres, bn_il, bn_ilce, bn_subeadi, bn_subeno, bn_hesapno, bn_hesapturu, bn_yetkili, bn_pos, bn_kredikartino, bn_hesapadi, bn_durum, bn_tel, bn_tel2, bn_fax, bn_mail, bn_web, bn_aciklama, bn_cekhesap, bn_kkartihesap, bn_kkartihesapno, bn_sube";
        string queryFields;
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "ORDER BY bn_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbbanka", "tbbanka");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        // Restored between loops so that the first page of each following table again runs with
        // the caller's flag.
        _isTruncateTable = truncateFlag;
        CurrPage = 0;
        do
        {
            // Assigned inside the loop, but the value is the same on every pass.
            queryFields = "bnisim_id, bnisim_ad, bnisim_sube";
            countRecordsPerPage = tools.wsDownData(queryFields, queryFields, "LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbbankaisim", "tbbankaisim");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
        CurrPage = 0;
        do
        {
            queryFields = "bkp_id, bkp_kartid, bkp_adi, bkp_bastarih, bkp_bittarih, bkp_sube";
            countRecordsPerPage = tools.wsDownData(queryFields, queryFields, "LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbbankakredikartiplan", "tbbankakredikartiplan");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
        CurrPage = 0;
        do
        {
            queryFields = "kk_no, kk_adi, kk_bankaid, kk_tur";
            countRecordsPerPage = tools.wsDownData(queryFields, queryFields, "LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbbankakredikarti", "tbbankakredikarti");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads active sales conditions whose end date is still after the device clock, then
    /// records in the registry whether any came down.
    /// </summary>
    public static void wsDownKosul()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbkosul");
        string allFields = "sk_no, sk_adi, sk_carino, sk_cari, sk_cari2, sk_cari3,sk_cari4,sk_cari5,sk_cari6, sk_cariharic, sk_cariharic2, sk_cariharic3,sk_cariharic4,sk_cariharic5,sk_cariharic6 , sk_stokno, sk_stok, sk_stok2, sk_stok3, sk_stokharic, sk_stokharic2, sk_stokharic3, sk_miktar, sk_odeme, sk_iskonto, sk_iskonto2, sk_iskonto3, sk_iskonto4, sk_altiskonto, sk_promosyon, sk_promosyon2, sk_promosyon3, sk_promosyon4, sk_promosyon5, sk_promiktar, sk_miktarkatla, sk_proadet, sk_kullfiyat, sk_sabitfiyat, sk_bastarih, sk_sontarih, sk_durum, sk_yer";
        // The cut-off is the device clock at call time, in year-month-day hour:minute:second form.
        string condition = "WHERE sk_durum='A' AND sk_sontarih>'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, condition + "ORDER BY sk_no ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbkosul", "tbkosul");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        // A last page that comes back empty still follows full ones.
        if (countRecordsPerPage > 0 || CurrPage > 1)
        {
            // The value goes under a subkey of HKEY_CURRENT_USER, which CreateSubKey creates if it
            // is missing.
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("KosulVarMi", true);
        }
        else
        {
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("KosulVarMi", false);
        }
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces tbkdvdepartman in full, ordered by kd_id.
    /// </summary>
    public static void wsDownKdvDepartman()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbkdvdepartman");
        string allFields = "kd_id, kd_ad, kd_no, kd_kdv";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "ORDER BY kd_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbkdvdepartman", "tbkdvdepartman");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces the cash registers in full, limited to those marked kai_varsay='E' or assigned to
    /// the current user.
    /// </summary>
    public static void wsDownKasa()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbkasaisim");
        string allFields = "kai_no, kai_adi, kai_personel, kai_varsay, kai_anakasa, kai_sube";
        string condition = "WHERE kai_varsay='E' OR kai_personel='" + DataAccessLayer.Personel.No + "' ORDER BY kai_no ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbkasaisim", "tbkasaisim");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads only the listed general setting keys from tbayarlar into the local table of the
    /// same name.
    /// </summary>
    public static void wsDownAyarlarGenel()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        string allFields = "ay_alan, ay_degerstr, ay_degerint";
        // A key that is missing on the server simply yields no row. The list is fixed here, so a
        // new key needs to be added to it.
        string condition = "WHERE ay_alan IN ('depo_hareket_fiyat', 'stok_sayim_fiyat', 'risklimitinisor', 'donem', 'pda_kmkontrol', 'FTRgen3', 'FTRyuk3', 'FTRsepetsatir3', 'pda_faturatipi', 'MuhasebeEntegreVarsayilan', 'YazıcıKolonSayisi', 'pos_gramaj_ayar_1', 'pos_gramaj_ayar_2', 'pos_gramaj_ayar_3', 'fiyat_ondalik', 'DepoHareketFisiGen', 'DepoHareketFisiYuk', 'stok_birim_ondalik') ORDER BY ay_alan ASC";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, condition + " LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbayarlar", "tbayarlar");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Downloads last sale prices only when a local condition uses the 'SON FİYAT' price type, and
    /// records in the registry whether that happened.
    /// </summary>
    public static void wsDownSonFiyat()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        // ExecuteScalarCE returns text, so the count is compared with the string "0".
        if (ExecuteScalarCE("SELECT COUNT(sk_kullfiyat) FROM tbkosul WHERE sk_kullfiyat='SON FİYAT'") == "0")
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SonFiyatAlindi", false);
        else
        {
            Registry.CurrentUser.CreateSubKey("Mobile Beldelix").SetValue("SonFiyatAlindi", true);
            string allFields = "urno AS sf_urunno, carino AS sf_carino, fiyatsatis AS sf_sonfiyat";
            // The derived table renames the period stock movements of tbstok+_donem and sorts them
            // newest first. The grouping in the condition is applied to this sorted table.
            string fullObjectName = "(SELECT so_carino AS carino, so_urno AS urno, so_fiyatsatis AS fiyatsatis, so_islemyeri AS islemyeri, so_islemtarihi AS islemtarihi FROM tbstok" + _donem + " ORDER BY so_islemtarihi DESC) AS tablo";
            // A row is kept when it is an invoice movement after the last sync whose sale price
            // differs from that customer and product's last invoice price at or before the last
            // sync. COALESCE turns "no earlier invoice" into -1, so such a pair qualifies unless
            // its new price is -1. Rows are then grouped to one per customer and product.
            string condition = "WHERE islemyeri = 'FATURA' AND islemtarihi > '" + _sonVeriAlmaZamani + "' AND fiyatsatis <> COALESCE((SELECT so_fiyatsatis FROM tbstok" + _donem + " AS subtable WHERE so_carino = carino AND so_urno = urno AND so_islemtarihi <= '" + _sonVeriAlmaZamani + "' AND so_islemyeri = 'FATURA' ORDER BY so_islemtarihi DESC LIMIT 1), -1) GROUP BY carino, urno ";
            int countRecordsPerPage;
            do
            {
                // condition ends with a space, so the LIMIT suffix attaches to it correctly.
                countRecordsPerPage = tools.wsDownData(allFields, "sf_urunno, sf_carino, sf_sonfiyat", condition + "LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), fullObjectName, "tbsonfiyat");
                _isTruncateTable = false;
                CurrPage++;
            }
            while (countRecordsPerPage == SendRecordsPerPage);
            // The restore sits inside the else branch because only that branch changes the flag.
            _isTruncateTable = truncateFlag;
        }
    }

    /// <summary>
    /// Downloads three print layouts with design number 3 for the user's branch from the server's
    /// tbduzen into separate local tables: the sales invoice, the sales order and the depot
    /// movement slip.
    /// </summary>
    public static void wsDownTasarimlar()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        // The order layout table is emptied here. The invoice table is emptied just before its own
        // loop, and tbduzen before the last loop.
        ExecuteNonQueryCE("DELETE FROM tbduzensipsat3");
        _isTruncateTable = truncateFlag;
        CurrPage = 0;
        string allFields = "dz_id, dz_alan, dz_tablo, dz_aciklama, dz_sol, dz_ust, dz_font, dz_fontsize, dz_genislik, dz_hizalama, dz_renk, dz_yazibicim, dz_subeno";
        int countRecordsPerPage;
        ExecuteNonQueryCE("DELETE FROM tbduzenfatura3");
        do
        {
            // Only fields with dz_sol>0 are taken, ordered by dz_id for paging.
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "WHERE dz_sol>0 AND dz_dizaynismi='Satış Faturası' AND dz_subeno='" + DataAccessLayer.Personel.Sube + "' AND dz_dizaynno='3' ORDER BY dz_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbduzen", "tbduzenfatura3");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
        CurrPage = 0;
        // The order design, emptied above, comes the same way as the invoice design.
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "WHERE dz_sol>0 AND dz_dizaynismi='Satış Siparişi' AND dz_subeno='" + DataAccessLayer.Personel.Sube + "' AND dz_dizaynno='3' ORDER BY dz_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbduzen", "tbduzensipsat3");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
        CurrPage = 0;
        // The local tbduzen is emptied only now, after the first two layouts have been read from
        // the server table of the same name.
        ExecuteNonQueryCE("DELETE FROM tbduzen");
        do
        {
            // The depot slip uses its own field list and is ordered by dz_alan. The list adds
            // dz_yukseklik, dz_dizaynismi and dz_dizaynno and drops dz_id, dz_font, dz_fontsize,
            // dz_renk and dz_yazibicim.
            allFields = "dz_alan, dz_tablo, dz_aciklama, dz_sol, dz_ust, dz_genislik, dz_yukseklik, dz_hizalama, dz_subeno, dz_dizaynismi, dz_dizaynno";
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "WHERE dz_dizaynismi='Depo Hareket Fişi' AND dz_subeno='" + DataAccessLayer.Personel.Sube.ToString() + "' AND dz_dizaynno='3' AND dz_sol>0 ORDER BY dz_alan ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbduzen", "tbduzen");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces every branch's settings in full. The list has no sa_ortak_fiyat or
    /// sa_varsayilan_fiyat; wsDownUrunBirim asks the server for those itself.
    /// </summary>
    public static void wsDownAyarlarSube()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbsubeayar");
        string allFields = "sa_sube, sa_fatsat_ayar1, sa_fatsat_ayar2, sa_fatsat_ayar3, sa_fatsat_ayar4, sa_fatsat_ayar5, sa_dhf_ayar1, sa_dhf_ayar2, sa_dhf_ayar3, sa_sipsat_ayar1, sa_sipsat_ayar2, sa_sipsat_ayar3, sa_sipsat_ayar4";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, " ORDER BY sa_sube ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbsubeayar", "tbsubeayar");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces the company records in full, ordered by si_id.
    /// </summary>
    public static void wsDownSirket()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbsirket");
        string allFields = "si_id, si_logo, si_tckimlik, si_kisaadi, si_unvan, si_yetkili, si_vd, si_vdno, si_adres, si_ilce, si_il, si_tel, si_tel2, si_cep, si_cep2, si_fax, si_sube";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "ORDER BY si_id ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbsirket", "tbsirket");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
    }

    /// <summary>
    /// Replaces the permission groups in full, then refreshes the current user's permission string.
    /// </summary>
    public static void wsDownYetkiler()
    {
        bool truncateFlag = _isTruncateTable;
        int SendRecordsPerPage = 500;
        int CurrPage = 0;
        ExecuteNonQueryCE("DELETE FROM tbyetki");
        string allFields = "yt_no, yt_grup, yt_kod";
        int countRecordsPerPage;
        do
        {
            countRecordsPerPage = tools.wsDownData(allFields, allFields, "ORDER BY yt_no ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString(), "tbyetki", "tbyetki");
            _isTruncateTable = false;
            CurrPage++;
        }
        while (countRecordsPerPage == SendRecordsPerPage);
        _isTruncateTable = truncateFlag;
        // The string is the yt_kod of the user's group, found through ps_grup in tbpersonel.
        // wsDownCariler, wsDownCariBakiye and wsDownUrunler read its characters 510, 645 and 511
        // when they are called, so only calls made after this one see the new value.
        DataAccessLayer.Diger.Yetkiler = ExecuteScalarCE("SELECT yt_kod FROM tbyetki, tbpersonel WHERE yt_no=ps_grup AND ps_no='" + DataAccessLayer.Personel.No + "'");
    }
}
