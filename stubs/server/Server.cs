// Stand-in for the client's web service, which cannot be had here. It answers the SOAP 1.1 RPC calls
// the client's proxy makes (only the operations it calls) from a MariaDB database, and, on a second
// port, serves as the HTTP proxy through which the client's two fixed version-check URLs reach the
// version file. loginMobile is a sign-in stand-in and licenceInfo a licence stand-in that always refuses.
// Usage: mono Server.exe [soap port=18089] [proxy port=18099] [pfx file] [pfx password]
// The connection string comes from ZALDEVEL_DB (default: MariaDB on 127.0.0.1:3307, database zaldevel).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using MySqlConnector;

static class Server
{
    static readonly string Db = Environment.GetEnvironmentVariable("ZALDEVEL_DB") ?? "Server=127.0.0.1;Port=3307;User ID=root;Database=zaldevel;CharSet=utf8mb4";
    static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
    static readonly string version = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.txt"));

    static readonly Dictionary<string, string> records = new Dictionary<string, string>
    {
        { "importCustomerXML", "carikart" }, { "importSellingXML", "satis" }, { "importBuyingXML", "alis" },
        { "importSalesOrderXML", "siparis" }, { "importCashTransactionXML", "nakit" }, { "importCreditTransactionXML", "kredi" },
        { "importChequeTransactionXML", "cek" }, { "importBondTransactionXML", "senet" },
        { "importStockCountingXML", "stoksayimi" }, { "importStockTransportXML", "depohareket" },
    };

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 18089;
        int proxyPort = args.Length > 1 ? int.Parse(args[1]) : 18099;
        X509Certificate2 cert = args.Length > 3 && File.Exists(args[2]) ? new X509Certificate2(args[2], args[3]) : null;
        new Thread(() => Proxy(proxyPort, cert)) { IsBackground = true }.Start();

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on " + port + ", proxy on " + proxyPort);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Handle(context));
        }
    }

    static void Handle(HttpListenerContext context)
    {
        string reply;
        int status = 200;
        try
        {
            if (!context.Request.Url.AbsolutePath.EndsWith("/webservis/server/importservice/rpc/service.php")) { status = 404; reply = "not found"; }
            else if (context.Request.HttpMethod != "POST") reply = "service.php: SOAP service stand-in";
            else
            {
                string body;
                using (StreamReader r = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                reply = Soap(body, out status);
            }
        }
        catch (Exception e) { status = 500; reply = Fault("urn:server", e.Message); }
        byte[] bytes = Encoding.UTF8.GetBytes(reply);
        context.Response.StatusCode = status;
        context.Response.ContentType = "text/xml; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    static string Soap(string body, out int status)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(body);
        XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
        XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
        Dictionary<string, string> p = new Dictionary<string, string>();
        foreach (XmlNode n in call.ChildNodes) if (n is XmlElement) p[n.LocalName] = n.InnerText;
        Func<string, string> arg = name => p.ContainsKey(name) ? p[name] : "";
        status = 200;
        try
        {
            string result;
            switch (call.LocalName)
            {
                case "loginMobile": result = Login(arg("username"), arg("password")); break;
                case "exportDataXML": result = Export(arg("token"), arg("query")); break;
                case "importDataSql": result = ImportSql(arg("token"), arg("query")); break;
                case "licenceInfo": result = "<licence><aktif>P</aktif>" + (arg("modul") == "" ? "" : "<" + arg("modul") + ">0</" + arg("modul") + ">") + "</licence>"; break;
                default:
                    if (!records.ContainsKey(call.LocalName)) throw new InvalidOperationException("Bilinmeyen işlem: " + call.LocalName);
                    string payload = "";
                    foreach (string v in p.Values) if (v.StartsWith("<")) payload = v;
                    result = Import(arg("token"), records[call.LocalName], payload);
                    break;
            }
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\"><SOAP-ENV:Body><ns1:"
                + call.LocalName + "Response xmlns:ns1=\"" + call.NamespaceURI + "\"><return xsi:type=\"xsd:string\">" + Escape(result) + "</return></ns1:" + call.LocalName + "Response></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }
        catch (Exception e)
        {
            status = 500;
            return Fault(call.NamespaceURI, e.Message);
        }
    }

    static string Fault(string ns, string message)
    {
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body><SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>"
            + Escape(message) + "</faultstring></SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";
    }

    static string Escape(string s)
    {
        return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
    }

    /// <summary>The password rule the client's login form uses too: ps_sifre = EncodePassword(password + ps_salt).</summary>
    static string EncodePassword(string password)
    {
        byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(password));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash) sb.Append(b.ToString("X2"));
        return sb.ToString();
    }

    static string Login(string user, string password)
    {
        using (MySqlConnection c = Open())
        using (MySqlCommand cmd = new MySqlCommand("SELECT ps_sifre, ps_salt FROM tbpersonel WHERE ps_kulladi=@u AND ps_durum='A'", c))
        {
            cmd.Parameters.AddWithValue("@u", user);
            using (MySqlDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    if (r.GetString(0) != EncodePassword(password + r.GetString(1))) continue;
                    string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N").Substring(0, 8);
                    lock (tokens) tokens[token] = user;
                    return token;
                }
            }
        }
        return "-1";
    }

    static string User(string token)
    {
        lock (tokens)
        {
            string user;
            if (token == null || !tokens.TryGetValue(token, out user)) throw new InvalidOperationException("Token geçersiz");
            return user;
        }
    }

    static MySqlConnection Open()
    {
        MySqlConnection c = new MySqlConnection(Db);
        c.Open();
        return c;
    }

    static string Export(string token, string query)
    {
        if (query.Trim() != "SELECT YEAR(CURDATE())") User(token);
        StringBuilder sb = new StringBuilder("<table><rows>");
        using (MySqlConnection c = Open())
        using (MySqlCommand cmd = new MySqlCommand(query, c))
        using (MySqlDataReader r = cmd.ExecuteReader())
        {
            while (r.Read())
            {
                sb.Append("<row>");
                for (int i = 0; i < r.FieldCount; i++)
                    sb.Append("<").Append(r.GetName(i)).Append(">").Append(Escape(Text(r.GetValue(i)))).Append("</").Append(r.GetName(i)).Append(">");
                sb.Append("</row>");
            }
        }
        return sb.Append("</rows></table>").ToString();
    }

    static string Text(object v)
    {
        if (v is DBNull) return "";
        if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
        return Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    static string ImportSql(string token, string query)
    {
        User(token);
        try
        {
            using (MySqlConnection c = Open())
            using (MySqlCommand cmd = new MySqlCommand("SET SESSION sql_mode='NO_ENGINE_SUBSTITUTION'", c))
            {
                cmd.ExecuteNonQuery();
                cmd.CommandText = query;
                cmd.ExecuteNonQuery();
            }
            return "<mysql_error></mysql_error>";
        }
        catch (MySqlException e) { return "<mysql_error>" + e.Message + "</mysql_error>"; }
    }

    /// <summary>Stores each record of an import document and answers transferreds / duplicates / transposeds.</summary>
    static string Import(string token, string record, string payload)
    {
        string user;
        try { user = User(token); }
        catch (Exception e) { return "<errormessage>" + e.Message + "</errormessage>"; }
        // As the real service parses the document, a payload that is not well-formed XML is refused.
        try { new XmlDocument().LoadXml(payload); }
        catch (XmlException e) { return "<errormessage>" + e.Message + "</errormessage>"; }
        StringBuilder transferred = new StringBuilder(), duplicates = new StringBuilder(), transposed = new StringBuilder();
        using (MySqlConnection c = Open())
        {
            foreach (Match m in Regex.Matches(payload, "<" + record + ">(.*?)</" + record + ">", RegexOptions.Singleline))
            {
                string text = m.Groups[1].Value;
                List<string> lines = new List<string>();
                string sepet = Regex.Match(text, "<sepet>(.*?)</sepet>", RegexOptions.Singleline).Groups[1].Value;
                foreach (Match k in Regex.Matches(sepet, "<kalem>(.*?)</kalem>", RegexOptions.Singleline)) lines.Add(k.Groups[1].Value);
                string odemeler = Regex.Match(text, "<odemeler>(.*?)</odemeler>", RegexOptions.Singleline).Groups[1].Value;
                text = Regex.Replace(text, "<(sepet|odemeler)>.*?</\\1>", "", RegexOptions.Singleline);
                Dictionary<string, string> fields = Fields(text);
                if (record == "satis" || record == "alis") fields["odemeler"] = odemeler;
                string id = fields.ContainsKey("client_id") ? fields["client_id"].Trim() : "";
                if (!Regex.IsMatch(id, "^[0-9]+$"))
                {
                    transposed.Append("<transposed><client_id>" + id + "</client_id><message>client_id hatalı</message></transposed>");
                    continue;
                }
                using (MySqlTransaction tx = c.BeginTransaction())
                {
                    // The client numbers its records anew once an upload has emptied a table, so only the
                    // same client_id with the same content is a re-send.
                    MySqlCommand seen = new MySqlCommand("INSERT IGNORE INTO imp_alinan (kullanici, tur, client_id, ozet) VALUES (@u, @t, @c, @o)", c, tx);
                    seen.Parameters.AddWithValue("@u", user);
                    seen.Parameters.AddWithValue("@t", record);
                    seen.Parameters.AddWithValue("@c", id);
                    seen.Parameters.AddWithValue("@o", BitConverter.ToString(new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(m.Groups[1].Value))).Replace("-", ""));
                    if (seen.ExecuteNonQuery() == 0)
                    {
                        duplicates.Append("<client_id>" + id + "</client_id>");
                        tx.Rollback();
                        continue;
                    }
                    if (record == "carikart") Customer(c, tx, fields);
                    else
                    {
                        fields["kullanici"] = user;
                        long header = Insert(c, tx, "imp_" + record, fields);
                        foreach (string line in lines)
                        {
                            Dictionary<string, string> lf = Fields(line);
                            lf["imp_id"] = header.ToString();
                            Insert(c, tx, "imp_" + record + "_kalem", lf);
                        }
                    }
                    tx.Commit();
                    transferred.Append("<client_id>" + id + "</client_id>");
                }
            }
        }
        return "<result><transferreds>" + transferred + "</transferreds><duplicates>" + duplicates + "</duplicates><transposeds>" + transposed + "</transposeds></result>";
    }

    static Dictionary<string, string> Fields(string text)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        foreach (Match f in Regex.Matches(text, "<(\\w+)>(.*?)</\\1>", RegexOptions.Singleline)) fields[f.Groups[1].Value] = f.Groups[2].Value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&apos;", "'").Replace("&quot;", "\"").Replace("&amp;", "&");
        return fields;
    }

    static long Insert(MySqlConnection c, MySqlTransaction tx, string table, Dictionary<string, string> fields)
    {
        MySqlCommand cmd = new MySqlCommand("", c, tx);
        List<string> names = new List<string>();
        foreach (KeyValuePair<string, string> f in fields)
        {
            names.Add(f.Key);
            cmd.Parameters.AddWithValue("@" + f.Key, f.Value);
        }
        cmd.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (@" + string.Join(", @", names) + ")";
        cmd.ExecuteNonQuery();
        return cmd.LastInsertedId;
    }

    /// <summary>A customer made on the device becomes a tbcari row with the server's next cr_no.</summary>
    static void Customer(MySqlConnection c, MySqlTransaction tx, Dictionary<string, string> f)
    {
        MySqlCommand cmd = new MySqlCommand("INSERT INTO tbcari (cr_no, cr_kod, cr_adi, cr_adres, cr_il, cr_ilce, cr_vergidairesi, cr_vergino, cr_sube, cr_kayittar) "
            + "SELECT COALESCE(MAX(cr_no), 0) + 1, @cr_kod, @cr_adi, @cr_adres, @cr_il, @cr_ilce, @cr_vergidairesi, @cr_vergino, @cr_sube, @cr_kayittar FROM tbcari", c, tx);
        foreach (string name in new[] { "cr_kod", "cr_adi", "cr_adres", "cr_il", "cr_ilce", "cr_vergidairesi", "cr_vergino", "cr_sube", "cr_kayittar" })
            cmd.Parameters.AddWithValue("@" + name, f.ContainsKey(name) ? f[name] : "");
        cmd.ExecuteNonQuery();
    }

    /// <summary>The HTTP proxy: plain GET in absolute form and CONNECT followed by TLS, both for the version file.</summary>
    static void Proxy(int port, X509Certificate2 cert)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        while (true)
        {
            TcpClient client = l.AcceptTcpClient();
            new Thread(() =>
            {
                try
                {
                    using (client)
                    {
                        Stream s = client.GetStream();
                        string[] first = ReadHead(s).Split('\r')[0].Split(' ');
                        if (first[0] == "CONNECT" && cert != null)
                        {
                            Write(s, "HTTP/1.1 200 Connection established\r\n\r\n");
                            SslStream ssl = new SslStream(s, false);
                            ssl.AuthenticateAsServer(cert);
                            Reply(ssl, ReadHead(ssl).Split('\r')[0].Split(' ')[1]);
                            ssl.Close();
                        }
                        else if (first[0] == "GET") Reply(s, first[1].StartsWith("http://") ? new Uri(first[1]).AbsolutePath : first[1]);
                        else Write(s, "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    }
                }
                catch (Exception e) { Console.WriteLine("proxy: " + e.Message); }
            }) { IsBackground = true }.Start();
        }
    }

    static string ReadHead(Stream s)
    {
        StringBuilder sb = new StringBuilder();
        int b;
        while ((b = s.ReadByte()) >= 0)
        {
            sb.Append((char)b);
            if (sb.Length >= 4 && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n") break;
        }
        return sb.ToString();
    }

    static void Reply(Stream s, string path)
    {
        bool known = path == "/downloads/pda/version.txt";
        byte[] body = Encoding.UTF8.GetBytes(known ? version : "not found");
        Write(s, "HTTP/1.1 " + (known ? "200 OK" : "404 Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        s.Write(body, 0, body.Length);
        s.Flush();
    }

    static void Write(Stream s, string text)
    {
        byte[] b = Encoding.ASCII.GetBytes(text);
        s.Write(b, 0, b.Length);
        s.Flush();
    }
}
