/*
 * Prints a document's lines either to a serial printer or to a thermal printer routine, pads text
 * into fixed-width columns, and uploads locally stored cash, credit-card, bond, customer, cheque,
 * invoice and order rows to a web service. Every uploader builds its XML payload by string
 * concatenation, escaping free-text columns with SecurityElement.Escape. It passes the payload
 * with Token to one method of _ws and leaves the reply or an error text in the shared static
 * webServiceResult, which the caller reads afterwards. The invoice and order uploaders query the
 * local SQL CE store through ExecuteCE once per header row to add the line items. The print
 * routine reports failures in message boxes and sets Belge.Yazdir false when opening the port or
 * printing fails.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.IO.Ports;
using System.Threading;
using System.Security;
using static ZaldeVel.DataAccessLayer;
using ZaldeVel.wsImportExport;

/// <summary>
/// Fonksiyonlarin bulundugu sinif
/// </summary>
public partial class tools
{
    /// <summary>
    /// Sends at most _satirSayisi lines of _lst, each passed through Turkcelestir. With
    /// _termalYazdir false the lines go one by one over a serial port; otherwise they go as one
    /// array to the thermal routine chosen by the TermalCihaz registry value. The result is false
    /// when the port cannot be opened or printing throws, and otherwise it mirrors Belge.Yazdir. A
    /// failure while closing the port only shows a message and does not change the result.
    /// </summary>
    private static bool _printListBox(ListBox _lst, Int16 _satirSayisi, String _FisFat, bool _termalYazdir)
    {
        bool hataToGoster = true;
        // The port object is created on both paths, but on the thermal path it is never configured
        // or opened, so the finally block skips it and any error message shows the SerialPort
        // default name.
        SerialPort port = new SerialPort();
        if (!_termalYazdir)
        {
            // The port name comes from the registry value "COM" + _FisFat, with COM1 as the
            // default. The key "Mobile Beldelix" must exist under HKCU, or OpenSubKey returns
            // null and this line throws before the try block.
            port.PortName = Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COM" + _FisFat, "COM1").ToString();
            // BaudRate comes from the same registry key; a value that cannot convert to an integer
            // makes Convert.ToInt32 throw here, also before any try block.
            port.BaudRate = Convert.ToInt32(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("BaudRate", "9600"));
            port.Parity = Parity.None;
            port.DataBits = 8;
            port.StopBits = StopBits.One;
            // With 500 ms timeouts, a WriteLine the device does not accept in time throws
            // TimeoutException, which the print catch below turns into a false result.
            port.ReadTimeout = 500;
            port.WriteTimeout = 500;

            try
            {
                // Opening sits in its own try block, so a port that cannot be opened gets its own
                // message and an early false return with nothing written.
                port.Open();
                Thread.Sleep(500);
            }
            catch (Exception hata)
            {
                Belge.Yazdir = false;
                MessageBox.Show(
                    "BELGE KAYDEDİLDİ.\n\n" +
                    "Fakat " + port.PortName + " portu açılamıyor. Lütfen yazdırma ayarlarınızı ve bağlantılarınızı kontrol edin.\n\n" +
                    hata.Message,
                    "Yazdırma Hatası!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                Belge.Yazdir = false;
                return false;
            }
        }


        try
        {
            Int32 i;
            // The printed count is the smaller of the list size and _satirSayisi: a 25-item list
            // with _satirSayisi 20 prints items 0 to 19, and _satirSayisi 0 prints nothing.
            Int32 x = _lst.Items.Count;
            if (_satirSayisi < x)
            {
                x = _satirSayisi;
            }

            if (_termalYazdir)
            {
                // The thermal routines receive the whole converted document as one array, which is
                // filled here before the device is chosen.
                String[] sArray = new String[x];
                for (i = 0; i < x; i++)
                {
                    sArray[i] = Turkcelestir(_lst.Items[i].ToString());
                }

                // Value "0", also the default when TermalCihaz is absent, goes to PrintToPidion
                // and "1" goes to PrintToM3 on a new Form_Main; any other value matches no case,
                // prints nothing and raises no error. If the Mobile Beldelix key is missing, the
                // resulting exception is caught below like a print error.
                switch (Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("TermalCihaz", "0").ToString())
                {
                    case "0": // Pidion
                        PrintToPidion(sArray);
                         break;

                    case "1":
                        // Belge.Yazdir takes PrintToM3's result, which becomes this method's
                        // return value through the check after the finally block.
                        tools.Form_Main FM = new tools.Form_Main(); Belge.Yazdir = FM.PrintToM3(sArray);
                        break;

                }


            }
            else
            {
                for (i = 0; i < x; i++)
                {
                    port.WriteLine(Turkcelestir(_lst.Items[i].ToString()));
                    // Each line adds a 150 ms pause, so a 40-line document takes at least 6
                    // seconds plus the 500 ms wait after opening.
                    Thread.Sleep(150);
                }
            }
        }
        catch (Exception hata)
        {
            // Any exception while converting lines, reading the device setting or writing lands
            // here, with the same false flag and message on both paths.
            Belge.Yazdir = false;
            MessageBox.Show(
                "BELGE KAYDEDİLDİ.\n\n" +
                "Fakat " + port.PortName + " portu açıldı fakat yazdırma esnasında aşağıdaki hatayla karşılaşıldı:\n\n" +
                hata.Message,
                "Yazdırma Hatası!",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1);

            // hataToGoster is set true at the start and not changed, so this branch returns false
            // after the message; the finally block still runs before the method leaves.
            if (hataToGoster)
            {
                return false;
            }
        }
        finally
        {
            // Closing is attempted on every exit from the try, including the return in the catch;
            // IsOpen is false on the thermal path, where nothing was opened.
            if (port.IsOpen)
            {
                // A close failure is reported but not rethrown, so it cannot replace the print
                // result.
                try
                {
                    port.Close();
                }
                catch (Exception hata)
                {
                    MessageBox.Show(
                        "BELGE KAYDEDİLDİ.\n\n" +
                        "Fakat " + port.PortName + " portu açıldı fakat kapatılamadı. Port kapatma esnasında aşağıdaki hatayla karşılaşıldı:\n\n" +
                        hata.Message,
                        "Port Hatası!",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
            }
        }
        // On paths without an exception the result is whatever Belge.Yazdir holds: the M3 case
        // sets it, while the serial loop does not touch it, so there it keeps the value it had
        // before the call.
        if (Belge.Yazdir == false) return false;
        return true;
    }

    /// <summary>
    /// Returns _text padded or cut to exactly _width characters, optionally first formatted as a
    /// grouped number using the "#,0" pattern with _decimalAlan appended. For left alignment, "ABC"
    /// with width 5 gives "ABC  " and "ABCDEFG" gives "ABCDE". A _width more than 100 beyond the
    /// text length makes Substring throw ArgumentOutOfRangeException on the left path.
    /// </summary>
    public static String setString(String _text, int _width, bool _right, bool _formatNumeric, string _decimalAlan)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (_formatNumeric)
        {
            try
            {
                _text = Convert.ToDouble(_text).ToString("#,0" + _decimalAlan);
            }
            catch
            {
            }
        }

        if (_right)
        {
            // Padding goes in front here, so the text ends the string handed to RightStr along
            // with _width.
            sb.Append(' ', 100);
            sb.Append(_text);
            _text = RightStr(sb.ToString(), _width);
        }
        else
        {
            sb.Append(_text);
            sb.Append(' ', 100);
            _text = sb.ToString().Substring(0, _width);
        }
        return _text;
    }

    #region Web Service Fonksiyonlari
    /// <summary>
    /// Builds one &lt;nakit&gt; element per row and sends them all in a single call. Text columns
    /// are escaped for XML, as in every sender below, so a typed '&amp;' or '&lt;' stays text.
    /// </summary>
    public static bool wsSendCash(DataRowCollection _drcNakitOdemeler)
    {
        String xmlData = "";
        xmlData += "<nakitler>";
        foreach (DataRow drw in _drcNakitOdemeler)
        {
            xmlData += "<nakit>";
            xmlData += "<client_id>";
            // client_id is the local nk_no, and each sender fills it from its own local key
            // column; a column missing from the passed rows makes the indexer throw
            // ArgumentException before anything is sent.
            xmlData += drw["nk_no"].ToString();
            xmlData += "</client_id>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<nk_aciklama>";
            xmlData += SecurityElement.Escape(drw["nk_aciklama"].ToString());
            xmlData += "</nk_aciklama>";
            xmlData += "<nk_tutarsonbirim>";
            // Amounts and ids go in unescaped through ToString, which formats numeric values in
            // the current culture, so the decimal separator comes out as that culture writes it.
            xmlData += drw["nk_tutarsonbirim"].ToString();
            xmlData += "</nk_tutarsonbirim>";
            xmlData += "<nk_tutarsonkur>";
            xmlData += drw["nk_tutarsonkur"].ToString();
            xmlData += "</nk_tutarsonkur>";
            xmlData += "<nk_belgeno>";
            xmlData += SecurityElement.Escape(drw["nk_belgeno"].ToString());
            xmlData += "</nk_belgeno>";
            xmlData += "<nk_islemtarih>";
            // Dates are written as "yyyy-MM-dd HH:mm:ss" with 24-hour time; a DBNull date makes
            // Convert.ToDateTime throw InvalidCastException outside the try block, so it reaches
            // the caller instead of webServiceResult.
            xmlData += Convert.ToDateTime(drw["nk_islemtarih"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</nk_islemtarih>";
            xmlData += "<nk_carino>";
            xmlData += drw["nk_carino"].ToString();
            xmlData += "</nk_carino>";
            xmlData += "<nk_carisube>";
            xmlData += drw["nk_carisube"].ToString();
            xmlData += "</nk_carisube>";
            xmlData += "<nk_tutarson>";
            // The element is named nk_tutarson but is filled from the nk_tutar column.
            xmlData += drw["nk_tutar"].ToString();
            xmlData += "</nk_tutarson>";
            xmlData += "</nakit>";
        }
        xmlData += "</nakitler>";
        webServiceResult = "";
        try
        {
            // Token and the fixed "Tahsilat" argument go with every cash upload; a thrown
            // exception becomes a prefixed message in webServiceResult and a false result, with no
            // retry.
            webServiceResult = _ws.importCashTransactionXML(Token, "Tahsilat", xmlData);
        }
        catch (Exception hata)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        // When the reply carries an errormessage element, its text replaces the raw reply in
        // webServiceResult, but the method still returns true. Only a thrown exception gives
        // false, so a caller tells a service-reported error from success only by reading
        // webServiceResult.
        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return true;
        }
    }

    /// <summary>
    /// Uploads credit-card payment rows as kredi elements in one importCreditTransactionXML call,
    /// with the same reply handling as wsSendCash: false only when the call throws, and any
    /// errormessage text left in webServiceResult.
    /// </summary>
    public static bool wsSendKrediKarti(DataRowCollection _drcKrediKartliOdemeler)
    {
        String xmlData = "";
        xmlData += "<krediler>";
        foreach (DataRow drw in _drcKrediKartliOdemeler)
        {
            xmlData += "<kredi>";
            xmlData += "<client_id>";
            xmlData += drw["kk_no"].ToString();
            xmlData += "</client_id>";
            xmlData += "<kk_posid>";
            xmlData += drw["kk_posid"].ToString();
            xmlData += "</kk_posid>";
            xmlData += "<kk_planid>";
            xmlData += drw["kk_planid"].ToString();
            xmlData += "</kk_planid>";
            xmlData += "<kk_odemetarih>";
            xmlData += Convert.ToDateTime(drw["kk_odemetarih"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</kk_odemetarih>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<kk_musno>";
            xmlData += drw["kk_musno"].ToString();
            xmlData += "</kk_musno>";
            xmlData += "<kk_mussube>";
            xmlData += drw["kk_mussube"].ToString();
            xmlData += "</kk_mussube>";
            xmlData += "<kk_kartsahibi>";
            xmlData += SecurityElement.Escape(drw["kk_kartsahibi"].ToString());
            xmlData += "</kk_kartsahibi>";
            xmlData += "<kk_tutarson>";
            // As in the cash sender, the kk_tutarson element is filled from the kk_tutar column.
            xmlData += drw["kk_tutar"].ToString();
            xmlData += "</kk_tutarson>";
            xmlData += "<kk_belgeno>";
            xmlData += SecurityElement.Escape(drw["kk_belgeno"].ToString());
            xmlData += "</kk_belgeno>";
            xmlData += "<kk_aciklama>";
            xmlData += SecurityElement.Escape(drw["kk_aciklama"].ToString());
            xmlData += "</kk_aciklama>";
            xmlData += "</kredi>";
        }
        xmlData += "</krediler>";
        webServiceResult = "";
        try
        {
            webServiceResult = _ws.importCreditTransactionXML(Token, "Tahsilat", xmlData);
        }
        catch (Exception hata)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return true;
        }
    }

    /// <summary>
    /// Uploads promissory-note rows as senet elements through importBondTransactionXML. Each row
    /// needs both sn_ and sh_ columns, and both of its dates must be non-null because each goes
    /// through Convert.ToDateTime.
    /// </summary>
    public static bool wsSendBond(DataRowCollection _drcSenetleOdemeler)
    {
        String xmlData = "";
        xmlData += "<senetler>";
        foreach (DataRow drw in _drcSenetleOdemeler)
        {
            xmlData += "<senet>";
            xmlData += "<client_id>";
            xmlData += drw["sn_no"].ToString();
            xmlData += "</client_id>";
            xmlData += "<sh_carino>";
            xmlData += drw["sh_carino"].ToString();
            xmlData += "</sh_carino>";
            xmlData += "<sh_carisube>";
            xmlData += drw["sh_carisube"].ToString();
            xmlData += "</sh_carisube>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<sn_vadetarih>";
            xmlData += Convert.ToDateTime(drw["sn_vadetarih"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</sn_vadetarih>";
            xmlData += "<sh_islemtarihi>";
            xmlData += Convert.ToDateTime(drw["sh_islemtarihi"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</sh_islemtarihi>";
            xmlData += "<sn_sahibi>";
            xmlData += SecurityElement.Escape(drw["sn_sahibi"].ToString());
            xmlData += "</sn_sahibi>";
            xmlData += "<sn_tutarson>";
            xmlData += drw["sn_tutarson"].ToString();
            xmlData += "</sn_tutarson>";
            xmlData += "<sn_snno>";
            xmlData += SecurityElement.Escape(drw["sn_snno"].ToString());
            xmlData += "</sn_snno>";
            xmlData += "<sn_aciklama>";
            xmlData += SecurityElement.Escape(drw["sn_aciklama"].ToString());
            xmlData += "</sn_aciklama>";
            xmlData += "<sn_cirosahibi>";
            xmlData += SecurityElement.Escape(drw["sn_cirosahibi"].ToString());
            xmlData += "</sn_cirosahibi>";
            xmlData += "</senet>";
        }

        xmlData += "</senetler>";
        webServiceResult = "";
        try
        {
            webServiceResult = _ws.importBondTransactionXML(Token, "Tahsilat", xmlData);
        }
        catch (Exception hata)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return true;
        }
    }

    /// <summary>
    /// Uploads customer cards through importCustomerXML, which takes no transaction-type argument;
    /// its exception text speaks of new customers rather than a document. Reply handling matches
    /// the other senders, returning true even when an errormessage is extracted.
    /// </summary>
    public static bool wsSendCariler(DataRowCollection _drcCariler)
    {
        String xmlData = "";
        xmlData += "<carikartlari>";
        foreach (DataRow drw in _drcCariler)
        {
            xmlData += "<carikart>";
            xmlData += "<client_id>";
            // The same cr_no value fills both client_id and cr_no.
            xmlData += drw["cr_no"].ToString();
            xmlData += "</client_id>";
            xmlData += "<cr_no>";
            xmlData += drw["cr_no"].ToString();
            xmlData += "</cr_no>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<cr_adi>";
            xmlData += SecurityElement.Escape(drw["cr_adi"].ToString());
            xmlData += "</cr_adi>";
            xmlData += "<cr_adres>";
            xmlData += SecurityElement.Escape(drw["cr_adres"].ToString());
            xmlData += "</cr_adres>";
            xmlData += "<cr_il>";
            xmlData += SecurityElement.Escape(drw["cr_il"].ToString());
            xmlData += "</cr_il>";
            xmlData += "<cr_ilce>";
            xmlData += SecurityElement.Escape(drw["cr_ilce"].ToString());
            xmlData += "</cr_ilce>";            
            xmlData += "<cr_vergidairesi>";
            xmlData += SecurityElement.Escape(drw["cr_vergidairesi"].ToString());
            xmlData += "</cr_vergidairesi>";
            xmlData += "<cr_vergino>";
            xmlData += SecurityElement.Escape(drw["cr_vergino"].ToString());
            xmlData += "</cr_vergino>";
            xmlData += "<cr_sube>";
            xmlData += drw["cr_sube"].ToString();
            xmlData += "</cr_sube>";
            xmlData += "<cr_semt>";
            xmlData += drw["cr_semt"]==null?"":SecurityElement.Escape(drw["cr_semt"].ToString());
            xmlData += "</cr_semt>";
            xmlData += "<cr_kayittar>";
            xmlData += Convert.ToDateTime(drw["cr_kayittar"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</cr_kayittar>";
            xmlData += "</carikart>";
        }

        xmlData += "</carikartlari>";
        webServiceResult = "";
        try
        {
            webServiceResult = _ws.importCustomerXML(Token, xmlData);
        }
        catch (Exception hata)
        {
            webServiceResult = "Yeni cariler gönderilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return true;
        }
    }

    /// <summary>
    /// Uploads cheque rows as cek elements through importChequeTransactionXML with "Tahsilat". The
    /// customer number comes from ck_carino while the branch comes from ch_carisube, so the passed
    /// rows must carry both column names.
    /// </summary>
    public static bool wsSendCheque(DataRowCollection _drcCekleOdemeler)
    {
        String xmlData = "";
        xmlData += "<cekler>";
        foreach (DataRow drw in _drcCekleOdemeler)
        {
            xmlData += "<cek>";
            xmlData += "<client_id>";
            xmlData += drw["ck_no"].ToString();
            xmlData += "</client_id>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<ck_carino>";
            xmlData += drw["ck_carino"].ToString();
            xmlData += "</ck_carino>";
            xmlData += "<ch_carisube>";
            xmlData += drw["ch_carisube"].ToString();
            xmlData += "</ch_carisube>";
            xmlData += "<ck_vadetarih>";
            xmlData += Convert.ToDateTime(drw["ck_vadetarih"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</ck_vadetarih>";
            xmlData += "<ck_sahibi>";
            xmlData += SecurityElement.Escape(drw["ck_sahibi"].ToString());
            xmlData += "</ck_sahibi>";
            xmlData += "<ck_tutarson>";
            xmlData += drw["ck_tutarson"].ToString();
            xmlData += "</ck_tutarson>";
            xmlData += "<ck_bankaid>";
            xmlData += drw["ck_bankaid"].ToString();
            xmlData += "</ck_bankaid>";
            xmlData += "<ck_cekno>";
            xmlData += SecurityElement.Escape(drw["ck_cekno"].ToString());
            xmlData += "</ck_cekno>";
            xmlData += "<ck_aciklama>";
            xmlData += SecurityElement.Escape(drw["ck_aciklama"].ToString());
            xmlData += "</ck_aciklama>";
            xmlData += "<ck_cirosahibi>";
            xmlData += SecurityElement.Escape(drw["ck_cirosahibi"].ToString());
            xmlData += "</ck_cirosahibi>";
            xmlData += "<ck_hesapno>";
            xmlData += SecurityElement.Escape(drw["ck_hesapno"].ToString());
            xmlData += "</ck_hesapno>";
            xmlData += "<ck_bankasube>";
            xmlData += SecurityElement.Escape(drw["ck_bankasube"].ToString());
            xmlData += "</ck_bankasube>";
            xmlData += "<ck_tarih>";
            // The ck_tarih element is filled from the ck_islemtarihi column.
            xmlData += Convert.ToDateTime(drw["ck_islemtarihi"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</ck_tarih>";
            xmlData += "</cek>";
        }
        xmlData += "</cekler>";
        webServiceResult = "";
        try
        {
            webServiceResult = _ws.importChequeTransactionXML(Token, "Tahsilat", xmlData);
        }
        catch (Exception hata)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return true;
        }
    }

    /// <summary>
    /// Builds sale documents when _satisMi is true and purchase documents otherwise. The tag
    /// "satis" or "alis" drives the root name ("satislar" or "alislar"), the element names and the
    /// basket key column (sp_satisno or sp_alisno); the same flag picks the basket table
    /// (tbsepet2008 or tbasepet2008) and the service method. Each header runs one ExecuteCE query
    /// for its lines, so 20 invoices cost 20 local queries before the single upload.
    /// </summary>
    public static bool wsSendInvoices(DataRowCollection _drcInvoices, bool _satisMi)
    {
        DataSet ds = new DataSet();
        String tagName = "alis";
        String tabloAdi = "tbasepet2008";
        if (_satisMi)
        {
            tagName = "satis";
            tabloAdi = "tbsepet2008";
        }

        String xmlData = "";
        xmlData += "<" + tagName + "lar>";
        foreach (DataRow drw in _drcInvoices)
        {
            xmlData += "<" + tagName + ">";
            xmlData += "<client_id>";
            xmlData += drw["st_id"].ToString();
            xmlData += "</client_id>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<st_aciklama>";
            xmlData += SecurityElement.Escape(drw["st_aciklama"].ToString());
            xmlData += "</st_aciklama>";
            xmlData += "<st_odeme>";
            xmlData += drw["st_odeme"].ToString();
            xmlData += "</st_odeme>";
            xmlData += "<st_belgeno>";
            xmlData += SecurityElement.Escape(drw["st_belgeno"].ToString());
            xmlData += "</st_belgeno>";
            xmlData += "<st_carino>";
            xmlData += drw["st_carino"].ToString();
            xmlData += "</st_carino>";
            xmlData += "<st_carisube>";
            xmlData += drw["st_carisube"].ToString();
            xmlData += "</st_carisube>";
            xmlData += "<st_doviz>";
            xmlData += drw["st_doviz"].ToString();
            xmlData += "</st_doviz>";
            xmlData += "<st_kur>";
            xmlData += drw["st_kur"].ToString();
            xmlData += "</st_kur>";
            xmlData += "<st_muhonay>";
            xmlData += drw["st_muhonay"].ToString();
            xmlData += "</st_muhonay>";
            xmlData += "<st_opsiyon>";
            xmlData += drw["st_opsiyon"].ToString();
            xmlData += "</st_opsiyon>";
            xmlData += "<st_seribelgeno>";
            xmlData += SecurityElement.Escape(drw["st_seribelgeno"].ToString());
            xmlData += "</st_seribelgeno>";
            xmlData += "<st_tarih>";
            xmlData += Convert.ToDateTime(drw["st_tarih"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</st_tarih>";
            xmlData += "<st_belgeturu>";
            xmlData += SecurityElement.Escape(drw["st_belgeturu"].ToString());
            xmlData += "</st_belgeturu>";
            // The three st_var fields are sent only for sales, so purchase rows need not have
            // those columns.
            if (_satisMi)
            {
                xmlData += "<st_var>";
                xmlData += SecurityElement.Escape(drw["st_var"].ToString());
                xmlData += "</st_var>";
                xmlData += "<st_var1>";
                xmlData += SecurityElement.Escape(drw["st_var1"].ToString());
                xmlData += "</st_var1>";
                xmlData += "<st_var2>";
                xmlData += SecurityElement.Escape(drw["st_var2"].ToString());
                xmlData += "</st_var2>";
            }
            xmlData += "<sepet>";
            // The join on sp_urunno=ur_no drops basket lines whose product is missing from tburun.
            // The invoice id is quoted with single quotes doubled, so an id O'1 becomes 'O''1',
            // and a sale with id 17 filters on sp_satisno='17'.
            DataRowCollection drc = ExecuteCE("SELECT sp_" + tagName + "no, sp_urunno, sp_kdv, sp_fiyat, sp_adet, sp_birim, sp_iskonto, sp_iskonto2, sp_iskonto3, sp_iskonto4, sp_depo, ur_kod FROM " + tabloAdi + ",tburun WHERE sp_urunno=ur_no AND sp_" + tagName + "no='" + drw["st_id"].ToString().Replace("'", "''") + "'");
            foreach (DataRow drw2 in drc)
            {
                xmlData += "<kalem>";
                // Products are identified by ur_kod from the join rather than by sp_urunno.
                xmlData += "<ur_kod>" + SecurityElement.Escape(drw2["ur_kod"].ToString()) + "</ur_kod>";
                xmlData += "<sp_kdv>" + drw2["sp_kdv"].ToString() + "</sp_kdv>";
                xmlData += "<sp_fiyat>" + drw2["sp_fiyat"].ToString() + "</sp_fiyat>";
                xmlData += "<sp_adet>" + drw2["sp_adet"].ToString() + "</sp_adet>";
                xmlData += "<sp_birim>" + SecurityElement.Escape(drw2["sp_birim"].ToString()) + "</sp_birim>";
                xmlData += "<sp_iskonto>" + drw2["sp_iskonto"].ToString() + "</sp_iskonto>";
                xmlData += "<sp_iskonto2>" + drw2["sp_iskonto2"].ToString() + "</sp_iskonto2>";
                xmlData += "<sp_iskonto3>" + drw2["sp_iskonto3"].ToString() + "</sp_iskonto3>";
                xmlData += "<sp_iskonto4>" + drw2["sp_iskonto4"].ToString() + "</sp_iskonto4>";
                // Every line's depot is Personel.Depo at send time rather than the selected
                // sp_depo column.
                xmlData += "<sp_depo>" + Personel.Depo.ToString() + "</sp_depo>";
                xmlData += "</kalem>";
            }
            xmlData += "</sepet>";
            xmlData += "<odemeler>";
            // Only sales whose st_gonderim is "e" or "E" get one cash payment for the whole
            // st_tutar in the invoice currency and rate; purchases and other sales send an empty
            // odemeler element.
            if (_satisMi && drw["st_gonderim"].ToString().ToLower() == "e")
            {
                xmlData += "<odeme>";
                xmlData += "<tutar>";
                xmlData += drw["st_tutar"].ToString();
                xmlData += "</tutar>";
                xmlData += "<birim>";
                xmlData += drw["st_doviz"].ToString();
                xmlData += "</birim>";
                xmlData += "<kur>";
                xmlData += drw["st_kur"].ToString();
                xmlData += "</kur>";
                xmlData += "<odemeTipi>";
                xmlData += "Nakit";
                xmlData += "</odemeTipi>";
                xmlData += "</odeme>";
            }

            xmlData += "</odemeler>";
            xmlData += "</" + tagName + ">";
        }

        xmlData += "</" + tagName + "lar>";
        webServiceResult = "";
        try
        {
            // Sales go to importSellingXML and purchases to importBuyingXML; neither call takes
            // the "Tahsilat" argument.
            if (_satisMi)
            {
                webServiceResult = _ws.importSellingXML(Token, xmlData);
            }
            else
            {
                webServiceResult = _ws.importBuyingXML(Token, xmlData);
            }
        }
        catch (Exception hata)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return true;
        }
    }

    /// <summary>
    /// Uploads sales orders with their basket lines through importSalesOrderXML. Unlike the other
    /// senders, a reply carrying errormessage text makes it return false, with that text left in
    /// webServiceResult.
    /// </summary>
    public static bool wsSendOrders(DataRowCollection _drcOrders)
    {
        DataRowCollection drc;

        String xmlData = "";
        xmlData += "<siparisler>";
        foreach (DataRow drw in _drcOrders)
        {
            xmlData += "<siparis>";
            xmlData += "<client_id>";
            xmlData += drw["sipsat_id"].ToString();
            xmlData += "</client_id>";
            xmlData += "<cr_kod>";
            xmlData += SecurityElement.Escape(drw["cr_kod"].ToString());
            xmlData += "</cr_kod>";
            xmlData += "<sipsat_carisube>";
            xmlData += drw["sipsat_carisube"].ToString();
            xmlData += "</sipsat_carisube>";
            xmlData += "<sipsat_aciklama>";
            xmlData += SecurityElement.Escape(drw["sipsat_aciklama"].ToString());
            xmlData += "</sipsat_aciklama>";
            xmlData += "<sipsat_iskonto>";
            // The order-level discount is always sent as 0; discounts travel only per line in the
            // four sipsatsp_iskonto fields.
            xmlData += "0";
            xmlData += "</sipsat_iskonto>";
            xmlData += "<sipsat_belgeno>";
            xmlData += SecurityElement.Escape(drw["sipsat_belgeno"].ToString());
            xmlData += "</sipsat_belgeno>";
            xmlData += "<sipsat_carino>";
            xmlData += drw["sipsat_carino"].ToString();
            xmlData += "</sipsat_carino>";
            xmlData += "<sipsat_doviz>";
            xmlData += drw["sipsat_doviz"].ToString();
            xmlData += "</sipsat_doviz>";
            xmlData += "<sipsat_kur>";
            xmlData += drw["sipsat_kur"].ToString();
            xmlData += "</sipsat_kur>";
            // The device keeps no cost centre (tbsipsat has no such column), so the element goes empty.
            xmlData += "<sipsat_masrafmerkezi>";
            xmlData += "</sipsat_masrafmerkezi>";
            xmlData += "<sipsat_muhonay>";
            xmlData += drw["sipsat_muhonay"].ToString();
            xmlData += "</sipsat_muhonay>";
            xmlData += "<sipsat_seribelgeno>";
            xmlData += SecurityElement.Escape(drw["sipsat_seribelgeno"].ToString());
            xmlData += "</sipsat_seribelgeno>";
            xmlData += "<sipsat_tarih>";
            xmlData += Convert.ToDateTime(drw["sipsat_tarih"]).ToString("yyyy-MM-dd HH:mm:ss");
            xmlData += "</sipsat_tarih>";
            xmlData += "<sepet>";
            // The id is quoted the same way as in wsSendInvoices, but with no join here, lines are
            // sent by sipsatsp_urunno rather than a product code, and lines whose product is
            // missing locally are still sent.
            drc = ExecuteCE("SELECT sipsatsp_satisno, sipsatsp_urunno, sipsatsp_kdv, sipsatsp_fiyat, sipsatsp_adet, sipsatsp_birim, sipsatsp_iskonto, sipsatsp_iskonto2, sipsatsp_iskonto3, sipsatsp_iskonto4 FROM tbsipsatsepet WHERE sipsatsp_satisno='" + drw["sipsat_id"].ToString().Replace("'", "''") + "'");
            foreach (DataRow drw2 in drc)
            {
                xmlData += "<kalem>";
                xmlData += "<sipsatsp_urunno>" + drw2["sipsatsp_urunno"].ToString() + "</sipsatsp_urunno>";
                xmlData += "<sipsatsp_kdv>" + drw2["sipsatsp_kdv"].ToString() + "</sipsatsp_kdv>";
                xmlData += "<sipsatsp_fiyat>" + drw2["sipsatsp_fiyat"].ToString() + "</sipsatsp_fiyat>";
                xmlData += "<sipsatsp_adet>" + drw2["sipsatsp_adet"].ToString() + "</sipsatsp_adet>";
                xmlData += "<sipsatsp_birim>" + SecurityElement.Escape(drw2["sipsatsp_birim"].ToString()) + "</sipsatsp_birim>";
                xmlData += "<sipsatsp_iskonto>" + drw2["sipsatsp_iskonto"].ToString() + "</sipsatsp_iskonto>";
                xmlData += "<sipsatsp_iskonto2>" + drw2["sipsatsp_iskonto2"].ToString() + "</sipsatsp_iskonto2>";
                xmlData += "<sipsatsp_iskonto3>" + drw2["sipsatsp_iskonto3"].ToString() + "</sipsatsp_iskonto3>";
                xmlData += "<sipsatsp_iskonto4>" + drw2["sipsatsp_iskonto4"].ToString() + "</sipsatsp_iskonto4>";
                // As with invoices, each line's depot is Personel.Depo at send time.
                xmlData += "<sipsatsp_depo>" + Personel.Depo.ToString() + "</sipsatsp_depo>";
                // Each line sends an empty sipsatsp_aciklama element.
                xmlData += "<sipsatsp_aciklama></sipsatsp_aciklama>";
                xmlData += "</kalem>";
            }
            xmlData += "</sepet>";
            xmlData += "</siparis>";
        }

        xmlData += "</siparisler>";
        webServiceResult = "";
        DataSet ds = new DataSet();
        try
        {
            webServiceResult = _ws.importSalesOrderXML(Token, xmlData);
        }
        catch (Exception hata)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + hata.Message;
            return false;
        }

        String test = Between(webServiceResult, "<errormessage>", "</errormessage>");
        if (test.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = test;
            return false;
        }
    }
    #endregion
}
