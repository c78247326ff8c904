/*
 * Exchanges data between the local SQL Server CE database and a SOAP web service, and also
 * provides some device and maintenance helpers. The upload methods build one XML document from
 * header rows plus the detail rows queried for each header, send it with the shared Token, and
 * leave the reply or error text in webServiceResult for the caller. GetToken logs in and fills
 * Token. wsDownData calls it, has the server run a SELECT, parses the XML reply into a DataSet and
 * inserts every row locally, and wsDownDepo pages through that 500 rows at a time. The rest test
 * connectivity, check for a newer version, delete orphaned header/detail rows, read categories and
 * products, append to a log file and change the device power state.
 */
using System;
using ZaldeVel;

public partial class tools
{
    /// <summary>
    /// Returns true only when the call succeeds and the reply has no errormessage element;
    /// webServiceResult then holds the raw reply. It does not fetch a token, so Token must already
    /// be valid, for example from an earlier GetToken. An empty collection still sends an empty
    /// depohareketler element.
    /// </summary>
    public static bool wsSendStockIO(System.Data.DataRowCollection _drcStockIO)
    {
        System.Data.DataRowCollection _drStockIODetail;
        string XmlString = "";
        XmlString += "<depohareketler>";

        string _error;

        // Each header row becomes one depohareket element, and its detail rows are nested inside
        // the sepet element below it. Free-text columns pass through SecurityElement.Escape.
        // Identifier and numeric columns are written exactly as ToString gives them.
        foreach (System.Data.DataRow _drStockIO in _drcStockIO)
        {
            XmlString += "<depohareket>";
            // The local dh_no travels as client_id. The detail query below uses that same value to
            // find this header's basket rows.
            XmlString += "<client_id>" + _drStockIO["dh_no"].ToString() + "</client_id>";
            // Convert.ToDateTime throws if dh_tarih is DBNull, and that aborts the whole batch
            // before anything is sent. The fixed pattern gives a culture-independent date string,
            // for example 2-digit month and day with a 24-hour time.
            XmlString += "<dh_tarih>" + Convert.ToDateTime(_drStockIO["dh_tarih"]).ToString("yyyy-MM-dd HH:mm:ss") + "</dh_tarih>";
            XmlString += "<dh_girisdepo>" + _drStockIO["dh_girisdepo"].ToString() + "</dh_girisdepo>";
            XmlString += "<dh_cikisdepo>" + _drStockIO["dh_cikisdepo"].ToString() + "</dh_cikisdepo>";
            XmlString += "<dh_belgeno>" + System.Security.SecurityElement.Escape(_drStockIO["dh_belgeno"].ToString()) + "</dh_belgeno>";
            XmlString += "<dh_personel>" + _drStockIO["dh_personel"].ToString() + "</dh_personel>";
            XmlString += "<dh_belgeturu>" + System.Security.SecurityElement.Escape(_drStockIO["dh_belgeturu"].ToString()) + "</dh_belgeturu>";
            XmlString += "<dh_aciklama>" + System.Security.SecurityElement.Escape(_drStockIO["dh_aciklama"].ToString()) + "</dh_aciklama>";
            XmlString += "<dh_kur>" + _drStockIO["dh_kur"].ToString() + "</dh_kur>";
            XmlString += "<dh_tutar>" + _drStockIO["dh_tutar"].ToString() + "</dh_tutar>";
            XmlString += "<dh_personelkull>" + _drStockIO["dh_personelkull"].ToString() + "</dh_personelkull>";
            XmlString += "<dh_stokhareket>" + _drStockIO["dh_stokhareket"].ToString() + "</dh_stokhareket>";
            XmlString += "<dh_durum>" + _drStockIO["dh_durum"].ToString() + "</dh_durum>";
            XmlString += "<sepet>";

            // Quotes in dh_no are doubled, so a value such as a'b is matched as the literal a''b
            // inside the SQL string. A header with no matching rows still gets an empty sepet
            // element.
            _drStockIODetail = ExecuteCE("SELECT so_adet, so_birim, so_fiyatsatis, so_kdv, so_urno, so_depo FROM tbdeposepet WHERE so_hareketno='" + _drStockIO["dh_no"].ToString().Replace("'", "''") + "'");
            foreach (System.Data.DataRow _drD in _drStockIODetail)
            {
                XmlString += "<kalem>";
                XmlString += "<so_adet>" + _drD["so_adet"].ToString() + "</so_adet>";
                XmlString += "<so_birim>" + System.Security.SecurityElement.Escape(_drD["so_birim"].ToString()) + "</so_birim>";
                XmlString += "<so_fiyatsatis>" + _drD["so_fiyatsatis"].ToString() + "</so_fiyatsatis>";
                XmlString += "<so_kdv>" + _drD["so_kdv"].ToString() + "</so_kdv>";
                XmlString += "<so_urno>" + _drD["so_urno"].ToString() + "</so_urno>";
                XmlString += "<so_depo>" + _drD["so_depo"].ToString() + "</so_depo>";
                XmlString += "</kalem>";
            }

            XmlString += "</sepet>";
            XmlString += "</depohareket>";
        }

        XmlString += "</depohareketler>";

        // webServiceResult is cleared first, so a stale reply from an earlier call cannot be read
        // as this call's result.
        webServiceResult = "";

        try
        {
            // Any exception from the service call, whether network or SOAP, is caught below. The
            // caller then sees false, and webServiceResult holds the exception message after a
            // fixed error prefix.
            webServiceResult = _ws.importStockTransportXML(Token, XmlString);
        }
        catch (Exception exc)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + exc.Message;
            return false;
        }

        // An empty extraction means success. Any text found between the errormessage tags replaces
        // webServiceResult, so the caller can show the server's own error.
        _error = Between(webServiceResult, "<errormessage>", "</errormessage>");

        if (_error.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = _error;
            return false;
        }
    }


    /// <summary>
    /// Follows the same build, send and parse steps as wsSendStockIO, but for stock-count headers
    /// from tbstoksayimsp-linked rows and the importStockCountingXML call. The same Token
    /// precondition applies, and the same webServiceResult and return-value rules.
    /// </summary>
    public static bool wsSendStockCounts(System.Data.DataRowCollection _drcStockCounts)
    {
        System.Data.DataRowCollection _drStockCountsDetail;
        string XmlString = "";
        XmlString += "<stoksayimlari>";

        string _error;

        foreach (System.Data.DataRow _drStockCounts in _drcStockCounts)
        {
            XmlString += "<stoksayimi>";
            XmlString += "<client_id>" + _drStockCounts["stsy_no"].ToString() + "</client_id>";
            XmlString += "<stsy_tarih>" + Convert.ToDateTime(_drStockCounts["stsy_tarih"]).ToString("yyyy-MM-dd HH:mm:ss") + "</stsy_tarih>";
            XmlString += "<stsy_depo>" + _drStockCounts["stsy_depo"].ToString() + "</stsy_depo>";
            XmlString += "<stsy_personel>" + _drStockCounts["stsy_personel"].ToString() + "</stsy_personel>";
            XmlString += "<stsy_aciklama>" + System.Security.SecurityElement.Escape(_drStockCounts["stsy_aciklama"].ToString()) + "</stsy_aciklama>";
            XmlString += "<sepet>";

            // Detail rows are matched on sysp_stoksayimno with the header's stsy_no, quotes
            // doubled. Only item number, counted quantity and unit are sent for each line.
            _drStockCountsDetail = ExecuteCE("SELECT sysp_urno, sysp_saymiktar, sysp_birim FROM tbstoksayimsp WHERE sysp_stoksayimno='" + _drStockCounts["stsy_no"].ToString().Replace("'", "''") + "'");
            foreach (System.Data.DataRow _drD in _drStockCountsDetail)
            {
                XmlString += "<kalem>";
                XmlString += "<sysp_urno>" + _drD["sysp_urno"].ToString() + "</sysp_urno>";
                XmlString += "<sysp_saymiktar>" + _drD["sysp_saymiktar"].ToString() + "</sysp_saymiktar>";
                XmlString += "<sysp_birim>" + System.Security.SecurityElement.Escape(_drD["sysp_birim"].ToString()) + "</sysp_birim>";
                XmlString += "</kalem>";
            }

            XmlString += "</sepet>";
            XmlString += "</stoksayimi>";
        }

        XmlString += "</stoksayimlari>";

        webServiceResult = "";

        try
        {
            webServiceResult = _ws.importStockCountingXML(Token, XmlString);
        }
        catch (Exception exc)
        {
            webServiceResult = "Belge kaydedilirken aşağıdaki hata meydana geldiğinden, kaydetme işlemi iptal edildi:\n\n" + exc.Message;
            return false;
        }

        _error = Between(webServiceResult, "<errormessage>", "</errormessage>");

        if (_error.Length == 0)
        {
            return true;
        }
        else
        {
            webServiceResult = _error;
            return false;
        }
    }

    /// <summary>
    /// Returns the number of rows the server sent, not the number inserted. Rows whose INSERT fails
    /// are reported in a message box and then skipped, but they are still counted. Returns 0 when
    /// the reply holds no table or no rows, and in that case the local table is left untouched.
    /// </summary>
    public static int wsDownData(string _sourceFieldList, string _targetFieldList, string _sqlComplete, string _sourceTableName, string _destinationTableName)
    {
        // The token is refreshed on every call. Its bool result is ignored, so after a failed
        // login exportDataXML still runs with whatever Token holds.
        GetToken();

        // Running the replace twice removes up to two spaces after each comma, for example "a,  b"
        // becomes "a, b" and then "a,b". The first pass alone would leave one space.
        _sourceFieldList = _sourceFieldList.Replace(", ", ",").Replace(", ", ",");

        string _sql, _xmlString;

        _sql = "SELECT " + _sourceFieldList + " FROM " + _sourceTableName + " " + _sqlComplete;
        // The reply is rewritten so that ReadXml creates a table named after the destination
        // table, with one row per element. The table wrapper tag is renamed and the rows wrapper
        // is dropped. Backticks and single quotes are stripped from the whole reply, so they never
        // reach stored values. The header declares windows-1254 for parsing.
        _xmlString = "<?xml version=\"1.0\" encoding=\"windows-1254\"?>" + _ws.exportDataXML(Token, _sql).Replace("<table>", "<" + _destinationTableName + ">").Replace("</table>", "</" + _destinationTableName + ">").Replace("<rows>", "").Replace("</rows>", "").Replace("`", "").Replace("'", "");

        System.IO.StringReader _stringReader = new System.IO.StringReader(_xmlString);
        _xmlString = "";

        System.Data.DataSet _ds = new System.Data.DataSet();
        _ds.ReadXml(_stringReader);
        _stringReader.Close();

        _sql = "";

        // The else-if always holds once Count is not 0. It only guards the empty-rows case.
        if (_ds.Tables.Count == 0) { return 0; }
        else if (_ds.Tables.Count > 0) { if (_ds.Tables[0].Rows.Count == 0) { return 0; } }

        System.Data.SqlServerCe.SqlCeCommand _scmdInsert = new System.Data.SqlServerCe.SqlCeCommand("", DataAccessLayer.Connection());
        // Despite its name, this array holds the target column names with spaces removed. Values
        // are read from each DataRow by these names, so the server's element names must equal the
        // target field names, in the same order as _targetFieldList.
        string[] _sourceFieldListSplit = _targetFieldList.Replace(" ", "").Split(',');

        // _isTruncateTable is shared static state. When it is set, the whole destination table is
        // emptied before inserting. wsDownDepo clears it after the first page so that later pages
        // do not wipe earlier ones.
        if (_isTruncateTable)
        {
            ExecuteNonQueryCE("DELETE " + _destinationTableName + ";");
        }
        else
        {
            // CreateSubKey opens the key, or creates it if missing. A missing value defaults to
            // false. Once the flag reads "true", incoming rows replace local rows that share the
            // first target column's value: those rows are deleted here and then re-inserted below.
            if (Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Mobile Beldelix").GetValue("IlkVeriAlYapildi", false).ToString().ToLower() == "true")
            {
                string _whereIns = "";

                foreach (System.Data.DataRow _dr in _ds.Tables[0].Rows)
                {
                    // Values are quoted but not escaped, for example keys 5 and 7 give "'5','7'".
                    // The reply has already had its single quotes stripped.
                    _whereIns += "'" + _dr[_sourceFieldListSplit[0]].ToString() + "',";
                }
                _whereIns = _whereIns.TrimEnd(',');

                ExecuteNonQueryCE("DELETE FROM " + _destinationTableName + " WHERE " + _sourceFieldListSplit[0].ToString() + " IN (" + _whereIns + ")");
                _whereIns = "";
            }
        }
        // The connection is opened before the insert loop, and the loop repeats until it reports
        // Open.
        while (_scmdInsert.Connection.State != System.Data.ConnectionState.Open)
        {
            _scmdInsert.Connection.Open();
        }

        string _fieldValue = "";
        int RecordCount = _ds.Tables[0].Rows.Count;
        int i;
        System.GC.Collect();

        // Each row builds its own literal INSERT, for example INSERT INTO t (a,b) VALUES('1','x').
        // _fieldValue collects the quoted values and is reset after each row.
        foreach (System.Data.DataRow _dr in _ds.Tables[0].Rows)
        {
            _scmdInsert.CommandText = "INSERT INTO " + _destinationTableName + " (" + _targetFieldList + ") VALUES(";

            for (i = 0; i < _sourceFieldListSplit.Length; i++)
            {
                try
                {
                    // A target column missing from the DataRow throws here, and the exception is
                    // rethrown unchanged. That ends the method with the connection still open.
                    _fieldValue += "'" + _dr[_sourceFieldListSplit[i]].ToString().Replace("'", "''") + "',";
                }
                catch (Exception)
                {
                    throw;
                }
            }

            _scmdInsert.CommandText += _fieldValue.TrimEnd(',') + ")";

            // Insert failures do not stop the loop. The message box shows the error together with
            // the value list, so the user can see which row failed.
            try
            {
                _scmdInsert.ExecuteNonQuery();
            }
            catch (System.Data.SqlServerCe.SqlCeException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message + "\n\n" + _fieldValue);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message + "\n\n" + _fieldValue);
            }

            _fieldValue = "";
        }

        while (_scmdInsert.Connection.State != System.Data.ConnectionState.Closed)
        {
            _scmdInsert.Connection.Close();
        }
        _ds.Tables[0].Rows.Clear();
        _ds.Clear();
        System.GC.Collect();
        // Memory is released before returning, through the row and DataSet clear and the
        // GC.Collect call. The count was captured before the rows were cleared.
        return RecordCount;
    }

    /// <summary>
    /// Returns true only when the service returns a 40-character token. Every failure shows a
    /// message box and returns false. Codes -2, -3 and -4 also call Application.Exit.
    /// </summary>
    public static bool GetToken()
    {
        // SetWSURL runs first so that loginMobile goes to the configured address. The company code
        // is sent with all underscores removed.
        SetWSURL();

        try
        {
            Token = _ws.loginMobile(
                    DataAccessLayer.Diger.Sirket.Replace("_", ""),
                    DataAccessLayer.Personel.KullaniciAdi,
                    DataAccessLayer.Personel.Sifre,
                    DataAccessLayer.GetDeviceID()
                    );
        }
        catch (System.Resources.MissingManifestResourceException exc)
        {
            // The catches run from most specific to least specific: SoapHeaderException must come
            // before SoapException, which it derives from. Only this handler and the final general
            // catch reset webServiceResult to null.
            System.Windows.Forms.MessageBox.Show("Token alınırken beklenmedik bir hatayla karşılaşıldı. Lütfen internet bağlantınızı kontrol edin.\n\n" + exc.Message, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            webServiceResult = null;
            return false;
        }
        catch (System.Web.Services.Protocols.SoapHeaderException exc)
        {
            System.Windows.Forms.MessageBox.Show("Token alınırken aşağıdaki hatayla karşılaşıldı. Sistem tarafından bildirilen hata mesajı aşağıdaki gibidir:\n\n" + exc.Message, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            return false;
        }
        catch (System.Web.Services.Protocols.SoapException exc)
        {
            System.Windows.Forms.MessageBox.Show("Token alınırken aşağıdaki hatayla karşılaşıldı. Sistem tarafından bildirilen hata mesajı aşağıdaki gibidir:\n\n" + exc.Message, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            return false;
        }
        catch (System.Net.Sockets.SocketException exc)
        {
            System.Windows.Forms.MessageBox.Show("Token alınırken aşağıdaki hatayla karşılaşıldı. Sistem tarafından bildirilen hata mesajı aşağıdaki gibidir:\n\n" + exc.Message, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            return false;
        }
        catch (System.Net.WebException exc)
        {
            System.Windows.Forms.MessageBox.Show("Token alınırken aşağıdaki hatayla karşılaşıldı. Lütfen internet bağlantınızı kontrol edin. Sistem tarafından bildirilen hata mesajı aşağıdaki gibidir:" + "\n\n" + exc.Message, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            return false;
        }
        catch (Exception exc)
        {
            if (exc.Message == "The remote name could not be resolved")
            {
                System.Windows.Forms.MessageBox.Show("İnternet bağlantınız olmadığından token alınamadı. Lütfen cihazınızın bağlantı ayarlarını kontrol edip tekrar deneyin.", "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Token alınırken beklenmedik bir hatayla karşılaşıldı. Lütfen internet bağlantınızı kontrol edin. Sistem tarafından bildirilen hata mesajı aşağıdaki gibidir:\n\n" + exc.Message, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            webServiceResult = null;
            return false;
        }

        // loginMobile reports refusals as the strings -1 to -4 rather than as exceptions. These
        // are checked before the length test, because they are not 40 characters long.
        switch (Token)
        {
            case "-1":
                System.Windows.Forms.MessageBox.Show("Güvenli bağlantı sağlanamadı. Lütfen veri tabanını silerek Ayarları Al işlemi yapınız.", "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                webServiceResult = null;
                return false;
            // For codes -2, -3 and -4, Application.Exit is requested before returning false, so
            // the caller also gets false while the application shuts down.
            case "-2":
                System.Windows.Forms.MessageBox.Show("Geçersiz bir şirket kodu girdiniz. Şirket kodunu doğru girdiğinize emin iseniz lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle görüşün.", "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                webServiceResult = null;
                System.Windows.Forms.Application.Exit();
                return false;
            case "-3":
                System.Windows.Forms.MessageBox.Show("PDA modülünüz açık olmadığından token alınamadı. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle görüşüp gerekli modüllerin açılmasını sağlayın.", "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                webServiceResult = null;
                System.Windows.Forms.Application.Exit();
                return false;
            case "-4":
                System.Windows.Forms.MessageBox.Show("PDA modülünü kullanabilecek kullanıcı sayısı aşılmıştır. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle görüşün.", "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                webServiceResult = null;
                System.Windows.Forms.Application.Exit();
                return false;
        }

        // Any reply that is not a listed code and is not exactly 40 characters long is shown to
        // the user as the error text.
        if (Token.Length != 40)
        {
            System.Windows.Forms.MessageBox.Show("Token alınırken bir hatayla karşılaşıldı. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle iletişime geçin.\n\nHata: " + Token, "Hata!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            webServiceResult = null;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Application.Exit only asks the message loops to close and then returns, so the switch below
    /// still runs. Operation codes 1 to 5 each pass a different flag to SetSystemPowerState with a
    /// null state name. Any other code changes nothing, but the application still exits.
    /// </summary>
    public static void devicePower(int _operation)
    {
        System.Windows.Forms.Application.Exit();

        switch (_operation)
        {
            case 1:
                SetSystemPowerState(null, 0x00800000, 0);
                break;
            case 2:
                SetSystemPowerState(null, 0x00010000, 0);
                break;
            case 3:
                SetSystemPowerState(null, 0x00020000, 0);
                break;
            case 4:
                SetSystemPowerState(null, 0x00200000, 0);
                break;
            case 5:
                SetSystemPowerState(null, 0x00001000, 0);
                break;
        }
    }

    /// <summary>
    /// Appends one line, in the form tarih --&gt; islem --&gt; mesaj, to a log file named after
    /// tarih, for example "ab/cd/ef gh" gives ab.cd.efpda.log. The path is relative.
    /// </summary>
    public static void LogaYaz(string tarih, string islem, string mesaj)
    {
        // Substring(0, 8) throws when tarih has fewer than 8 characters, so the first 8 characters
        // must hold the date part.
        string _dosyaAdi = tarih.Replace('/', '.').Substring(0, 8) + "pda.log";
        System.IO.StreamWriter LogaYaz;
        // The new-file and append branches both end in a StreamWriter positioned at the end of the
        // file. Each call opens and closes the file, so nothing stays locked between calls.
        if (!System.IO.File.Exists(_dosyaAdi))
        {
            LogaYaz = new System.IO.StreamWriter(_dosyaAdi);
        }
        else
        {
            LogaYaz = System.IO.File.AppendText(_dosyaAdi);
        }
        LogaYaz.WriteLine(tarih + " --> " + islem + " --> " + mesaj);
        LogaYaz.Close();
    }

    /// <summary>
    /// Sends a plain request to the service URL, resolved by SetWSURL. Returns true when any
    /// response arrives, and false on any exception, including WebException for HTTP error
    /// statuses.
    /// </summary>
    public static bool WebServiceConnectionTest()
    {
        SetWSURL();

        System.Uri _uri = new System.Uri(_ws.Url);
        System.Net.WebRequest _webRequest = null;
        _webRequest = System.Net.WebRequest.Create(_uri);
        System.Net.WebResponse _webResponse = null;

        try
        {
            _webResponse = _webRequest.GetResponse();
            _webResponse.Close();
            _webResponse = null;
            return true;
        }
        catch
        {
            // When GetResponse threw, _webResponse is still null. The Close call then throws, and
            // the empty catch absorbs it.
            try
            {
                _webResponse.Close();
                _webResponse = null;
            }
            catch { }

            return false;
        }
    }

    // Version Kontrolü
    public static bool VersionControl()
    {
        // Reads the remote version text completely, compares it with the Version registry value,
        // and offers to install on a mismatch. Returns true only when the user accepts, and in
        // that case the application exits. Network errors are not caught and reach the caller.
        System.Net.WebRequest req = System.Net.WebRequest.Create("https://www.vendor.example/downloads/pda/version.txt");
        System.Net.WebResponse resp = req.GetResponse();
        System.IO.Stream stream = resp.GetResponseStream();
        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("utf-8");

        System.IO.StreamReader sr = new System.IO.StreamReader(stream, enc);

        char[] cbuffer = new char[256];
        // The text is read in chunks of up to 256 characters until Read returns 0. byteRead counts
        // characters, not bytes.
        int byteRead = sr.Read(cbuffer, 0, 256);
        string Response = "";

        while (byteRead > 0)
        {
            Response += new string(cbuffer, 0, byteRead);
            byteRead = sr.Read(cbuffer, 0, 256);
        }

        sr.Close();
        resp.Close();

        // Keeps everything before the next "PDA" found from index 5 onward, so text starting with
        // "PDA x.y.z" keeps only the first entry. Substring throws when no such later "PDA"
        // exists.
        Response = Response.Substring(0, Response.IndexOf("PDA", 5));

        // OpenSubKey returns null when the key is missing, and GetValue then throws. When the
        // value alone is missing, the default "PDA 1.0.0" is used.
        string _CurrentVersion = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Version", "PDA 1.0.0").ToString();
        // Only a prefix as long as the local version is compared, so any remote text that starts
        // with the local version counts as up to date. A remote text shorter than the local
        // version throws.
        if (_CurrentVersion != Response.Substring(0, _CurrentVersion.Length))
        {
            if (System.Windows.Forms.MessageBox.Show("Programın yeni versiyonunu şimdi kurmak istiyor musunuz?\n\n" + Response, "Bilgi", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                // The package name is the provider name followed by PDA.CAB. The UsingCE branch
                // builds the same URL.
                string _url = "https://www.vendor.example/downloads/pda/" + ZaldeVel.DataAccessLayer.Diger.Provider + "PDA.CAB";
                if (ZaldeVel.DataAccessLayer.Diger.UsingCE)
                {
                    _url = "https://www.vendor.example/downloads/pda/" + ZaldeVel.DataAccessLayer.Diger.Provider + "PDA.CAB";
                }

                // Process.Start hands the URL to the shell. The application then exits so the
                // installer can replace it.
                System.Diagnostics.Process.Start(_url, "");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Application.Exit();

                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Removes orphans in three header/detail table pairs. For each pair, headers without detail
    /// rows are deleted first, then detail rows without a header. Ids are matched by ABS on both
    /// sides, so for example header -12 and detail 12 count as linked, and neither is removed.
    /// </summary>
    public static void CleanDatabase()
    {
        System.DateTime StartTime = System.DateTime.Now;
        System.Data.DataRowCollection _drc;
        string _no = "";

        // The LEFT JOIN with IS NULL selects headers that have no matching basket row. Their ids
        // are joined into an IN list such as (3,8).
        _drc = ExecuteCE("SELECT st_id FROM tbsatis2008 LEFT JOIN tbsepet2008 ON ABS(tbsatis2008.st_id) = ABS(tbsepet2008.sp_satisno) WHERE tbsepet2008.sp_satisno IS NULL");
        if (_drc.Count > 0)
        {
            _no = "";
            foreach (System.Data.DataRow _dr in _drc)
            {
                _no += _dr["st_id"].ToString() + ",";
            }
            // This line runs only when at least one orphan was found, so the IN list is never
            // empty.
            _no = "(" + _no.TrimEnd(',') + ")";
            ExecuteNonQueryCE("DELETE tbsatis2008 WHERE st_id IN " + _no);
        }
        // The reverse query runs after the header delete. It finds detail rows whose header is
        // missing, which includes any rows that were left without a header before this method ran.
        _drc = ExecuteCE("SELECT sp_satisno FROM tbsepet2008 LEFT JOIN tbsatis2008 ON ABS(tbsepet2008.sp_satisno) = ABS(tbsatis2008.st_id) WHERE tbsatis2008.st_id IS NULL");
        if (_drc.Count > 0)
        {
            _no = "";
            foreach (System.Data.DataRow _dr in _drc)
            {
                _no += _dr["sp_satisno"].ToString() + ",";
            }
            _no = "(" + _no.TrimEnd(',') + ")";
            ExecuteNonQueryCE("DELETE tbsepet2008 WHERE sp_satisno IN " + _no);
        }

        // The same two-step cleanup for the tbalis2008 and tbasepet2008 pair, matched on st_id and
        // sp_alisno.
        _drc = ExecuteCE("SELECT st_id FROM tbalis2008 LEFT JOIN tbasepet2008 ON ABS(tbalis2008.st_id) = ABS(tbasepet2008.sp_alisno) WHERE tbasepet2008.sp_alisno IS NULL");
        if (_drc.Count > 0)
        {
            _no = "";
            foreach (System.Data.DataRow _dr in _drc)
            {
                _no += _dr["st_id"].ToString() + ",";
            }
            _no = "(" + _no.TrimEnd(',') + ")";
            ExecuteNonQueryCE("DELETE tbalis2008 WHERE st_id IN " + _no);
        }
        _drc = ExecuteCE("SELECT sp_alisno FROM tbasepet2008 LEFT JOIN tbalis2008 ON ABS(tbasepet2008.sp_alisno) = ABS(tbalis2008.st_id) WHERE tbalis2008.st_id IS NULL");
        if (_drc.Count > 0)
        {
            _no = "";
            foreach (System.Data.DataRow _dr in _drc)
            {
                _no += _dr["sp_alisno"].ToString() + ",";
            }
            _no = "(" + _no.TrimEnd(',') + ")";
            ExecuteNonQueryCE("DELETE tbasepet2008 WHERE sp_alisno IN " + _no);
        }

        // The same two-step cleanup for the tbsipsat and tbsipsatsepet pair, matched on sipsat_id
        // and sipsatsp_satisno.
        _drc = ExecuteCE("SELECT sipsat_id FROM tbsipsat LEFT JOIN tbsipsatsepet ON ABS(tbsipsat.sipsat_id) = ABS(tbsipsatsepet.sipsatsp_satisno) WHERE tbsipsatsepet.sipsatsp_satisno IS NULL");
        if (_drc.Count > 0)
        {
            _no = "";
            foreach (System.Data.DataRow _dr in _drc)
            {
                _no += _dr["sipsat_id"].ToString() + ",";
            }
            _no = "(" + _no.TrimEnd(',') + ")";
            ExecuteNonQueryCE("DELETE tbsipsat WHERE sipsat_id IN " + _no);
        }
        _drc = ExecuteCE("SELECT sipsatsp_satisno FROM tbsipsatsepet LEFT JOIN tbsipsat ON ABS(tbsipsatsepet.sipsatsp_satisno) = ABS(tbsipsat.sipsat_id) WHERE tbsipsat.sipsat_id IS NULL");
        if (_drc.Count > 0)
        {
            _no = "";
            foreach (System.Data.DataRow _dr in _drc)
            {
                _no += _dr["sipsatsp_satisno"].ToString() + ",";
            }
            _no = "(" + _no.TrimEnd(',') + ")";
            ExecuteNonQueryCE("DELETE tbsipsatsepet WHERE sipsatsp_satisno IN " + _no);
        }

        string _diff = (System.DateTime.Now - StartTime).ToString();
    }
    /// <summary>
    /// Returns every group as GrupAdi and GrupID columns, sorted by name.
    /// </summary>
    public static System.Data.DataTable KategorileriAl()
    {
        return ExecuteTableCE("SELECT gr_adi AS GrupAdi, gr_id AS GrupID FROM tbgrup ORDER BY gr_adi ASC");
    }

    /// <summary>
    /// Products are inner-joined to tbstokmiktar through the WHERE clause, so a product without a
    /// stock row never appears. CategoryID is an int, so it is inserted into the SQL text directly.
    /// </summary>
    public static System.Data.DataTable KategoridekiUrunleriAl(int CategoryID, bool StoksuzlariAlma)
    {
        // When StoksuzlariAlma is true, only products with a quantity above zero are returned.
        if (StoksuzlariAlma)
        {
            return ExecuteTableCE("SELECT ur_adi, ur_kod, stok_miktar, ur_no, ur_satiskdv, ur_doviz FROM tburun, tbstokmiktar WHERE stok_urunno=ur_no AND stok_miktar > .0000 AND ur_grup=" + CategoryID + " ORDER BY ur_adi ASC");
        }
        else
        {
            // This branch returns all products in the group, and also returns the ur_kdv column,
            // which the filtered branch omits.
            return ExecuteTableCE("SELECT ur_adi, ur_kod, stok_miktar, ur_no, ur_kdv, ur_satiskdv, ur_doviz FROM tburun, tbstokmiktar WHERE stok_urunno=ur_no AND ur_grup=" + CategoryID + " ORDER BY ur_adi ASC");
        }
    }

    /// <summary>
    /// Replaces the whole local tbdepo table with the server's rows, fetched in pages of 500.
    /// Paging stops at the first page that returns fewer rows. For 1200 rows the calls return 500,
    /// 500 and 200. For exactly 1000 rows a third call returns 0.
    /// </summary>
    public static void wsDownDepo()
    {
        // The shared truncate flag is saved here and restored at the end, so callers see it
        // unchanged.
        bool _isTruncateTable2 = _isTruncateTable;

        int _maxRowCount = 500;
        int _i;
        int _paginationStart = 0;
        // The table is emptied up front, so the incremental delete inside wsDownData finds nothing
        // to remove on the first page.
        ExecuteNonQueryCE("DELETE FROM tbdepo");

        string _fieldList = "dp_no, dp_adi, dp_il, dp_ilce, dp_adres, dp_tel, dp_fax, dp_gorevli, dp_aciklama, dp_durum, dp_sube";

        do
        {
            // The page index is turned into an offset, for example page 2 gives LIMIT 1000,500.
            // Source and target field lists are identical, because the columns keep their names.
            _i = wsDownData(_fieldList, _fieldList, "ORDER BY dp_no ASC LIMIT " + (_paginationStart * _maxRowCount).ToString() + "," + _maxRowCount.ToString(), "tbdepo", "tbdepo");
            // The flag is cleared after the first page so that later pages append rather than
            // wiping earlier ones.
            _isTruncateTable = false;
            _paginationStart++;
        } while (_i == _maxRowCount);

        // The saved flag is restored even when it was changed for paging.
        _isTruncateTable = _isTruncateTable2;
    }

}
