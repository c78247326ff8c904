// Stand-in for System.Data.SqlServerCe, the embedded database of Windows CE. Each "Data Source=X.sdf"
// is one SQLite file reached through Mono.Data.Sqlite. The SQL CE dialect the client sends is
// translated where SQLite differs (IDENTITY keys, NONCLUSTERED indexes, TOP(n), DELETE without FROM,
// '+' between strings, dates and decimal numbers written in the device's Turkish culture), and Fill
// gives back the .NET types
// SQL CE gives for each declared column type. Dates are stored as sortable 'yyyy-MM-dd HH:mm:ss'.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlCeEngine
    {
        private readonly string path;

        public SqlCeEngine(string connectionString) { path = SqlCeConnection.PathOf(connectionString); }

        public void CreateDatabase()
        {
            if (File.Exists(path)) throw new SqlCeException("The database file already exists: " + path, null);
            SqliteConnection.CreateFile(path);
        }
    }

    public class SqlCeConnection
    {
        internal readonly string Path;
        internal readonly SqliteConnection Inner;
        internal SqlCeTransaction Transaction;

        static SqlCeConnection() { SqliteFunction.RegisterFunction(typeof(Ceiling)); }

        public SqlCeConnection(string connectionString)
        {
            Path = PathOf(connectionString);
            Inner = new SqliteConnection("Data Source=" + Path + ";Version=3;");
        }

        internal static string PathOf(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] kv = part.Split(new[] { '=' }, 2);
                if (kv.Length == 2 && kv[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase)) return kv[1].Trim();
            }
            throw new ArgumentException("No Data Source in " + connectionString);
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open()
        {
            if (!File.Exists(Path)) throw new SqlCeException("The database file cannot be found: " + Path, null);
            Inner.Open();
        }

        public void Close()
        {
            Transaction = null;
            Inner.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return Transaction = new SqlCeTransaction(this, Inner.BeginTransaction());
        }
    }

    public class SqlCeTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }

        public void Commit() { Inner.Commit(); connection.Transaction = null; }

        public void Rollback() { Inner.Rollback(); connection.Transaction = null; }
    }

    public class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
        public SqlDbType SqlDbType { get; set; }

        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; SqlDbType = SqlDbType.Variant; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter AddWithValue(string name, object value)
        {
            SqlCeParameter p = new SqlCeParameter(name, value);
            Add(p);
            return p;
        }

        public SqlCeParameter Add(string name, SqlDbType type)
        {
            SqlCeParameter p = new SqlCeParameter(name, null) { SqlDbType = type };
            Add(p);
            return p;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        /// <summary>One SQLite connection holds one transaction: every command on it runs in the open one.</summary>
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        public SqlCeCommand() : this("", null) { }
        public SqlCeCommand(string commandText) : this(commandText, null) { }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }

        public int ExecuteNonQuery()
        {
            string table;
            long seed;
            using (SqliteCommand c = Prepare(Dialect.Translate(CommandText, Connection.Path, out table, out seed)))
            {
                int n = Run(() => c.ExecuteNonQuery());
                if (table != null)
                {
                    Dialect.Forget(Connection.Path);
                    if (seed != 1)
                    {
                        c.CommandText = "INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table + "', " + (seed - 1) + ")";
                        c.Parameters.Clear();
                        Run(() => c.ExecuteNonQuery());
                    }
                }
                return n;
            }
        }

        public object ExecuteScalar()
        {
            DataTable t = new DataTable();
            Read(t, 0, 1);
            return t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        /// <summary>
        /// The empty body has nothing to free, because each call creates and disposes its own
        /// SqliteCommand. SQL CE's command, unlike this stub, releases the native resources it
        /// holds when disposed.
        /// </summary>
        public void Dispose() { }

        internal int Read(DataTable table, int start, int max)
        {
            string ignoredTable;
            long ignoredSeed;
            using (SqliteCommand c = Prepare(Dialect.Translate(CommandText, Connection.Path, out ignoredTable, out ignoredSeed)))
            using (SqliteDataReader r = Run(() => c.ExecuteReader()))
            {
                int n = r.FieldCount;
                Type[] types = new Type[n];
                // As through ADO.NET, every column keeps its place and a repeated name gets a number.
                string[] names = new string[n];
                HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < n; i++)
                {
                    names[i] = r.GetName(i);
                    for (int k = 1; !used.Add(names[i]); k++) names[i] = r.GetName(i) + k;
                }
                List<object[]> rows = new List<object[]>();
                for (int i = 0; i < n; i++) types[i] = Dialect.TypeOf(r.GetDataTypeName(i));
                for (int skipped = 0; Run(() => r.Read());)
                {
                    if (skipped++ < start) continue;
                    object[] values = new object[n];
                    r.GetValues(values);
                    rows.Add(values);
                    if (max > 0 && rows.Count >= max) break;
                }
                for (int i = 0; i < n; i++)
                {
                    string decl = r.GetDataTypeName(i);
                    if (types[i] == null) types[i] = Dialect.TypeOfValues(rows, i);
                    if (!table.Columns.Contains(names[i])) table.Columns.Add(names[i], types[i]);
                    foreach (object[] values in rows) values[i] = Dialect.ToClr(values[i], types[i], decl);
                }
                foreach (object[] values in rows)
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < n; i++) row[names[i]] = values[i];
                    table.Rows.Add(row);
                    // As a data adapter's Fill, the rows come in unchanged.
                    row.AcceptChanges();
                }
                return rows.Count;
            }
        }

        private SqliteCommand Prepare(string sql)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            SqliteCommand c = Connection.Inner.CreateCommand();
            c.CommandText = sql;
            if (Connection.Transaction != null) c.Transaction = Connection.Transaction.Inner;
            foreach (SqlCeParameter p in Parameters) c.Parameters.AddWithValue(p.ParameterName, Dialect.ToDb(p.Value, p.SqlDbType));
            return c;
        }

        private static T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        public SqlCeCommand SelectCommand { get; private set; }

        public SqlCeDataAdapter(SqlCeCommand command) { SelectCommand = command; }
        public SqlCeDataAdapter(string commandText, SqlCeConnection connection) : this(new SqlCeCommand(commandText, connection)) { }

        public int Fill(DataSet dataSet)
        {
            // This stub fills the first table of the DataSet whatever its name. The library's
            // adapter goes through its table mappings to the table named "Table", and adds that
            // table when the DataSet has none of that name, even when other tables exist.
            DataTable t = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : dataSet.Tables.Add("Table");
            return Fill(0, 0, t);
        }

        public int Fill(DataTable dataTable) { return Fill(0, 0, dataTable); }

        public int Fill(int startRecord, int maxRecords, params DataTable[] dataTables)
        {
            SqlCeConnection c = SelectCommand.Connection;
            bool opened = c.State != ConnectionState.Open;
            if (opened) c.Open();
            // Only the first DataTable is filled, from the first result set. The library's
            // Fill(int, int, params DataTable[]) fills one table per result set the command
            // returns. An empty array here fails on the index, with none of the library's own
            // argument checks.
            try { return SelectCommand.Read(dataTables[0], startRecord, maxRecords); }
            finally { if (opened) c.Close(); }
        }

        public void Dispose() { }
    }

    [SqliteFunction(Name = "CEILING", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class Ceiling : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            // As in SQL CE the result keeps the argument's type: an integer stays an integer.
            return args[0] is DBNull || args[0] is long ? args[0] : Math.Ceiling(Convert.ToDouble(args[0], CultureInfo.InvariantCulture));
        }
    }

    internal static class Dialect
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly Dictionary<string, Dictionary<string, string>> columns = new Dictionary<string, Dictionary<string, string>>();
        private static readonly Regex literals = new Regex("'(?:[^']|'')*'");
        private static readonly Regex alias = new Regex(@"\G\s+AS\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex identity = new Regex(@"(\w+)\s+int\s+NOT\s+NULL\s+(?:IDENTITY\s*\(\s*(\d+)\s*,\s*\d+\s*\)\s*CONSTRAINT\s+\w+\s+PRIMARY\s+KEY|CONSTRAINT\s+\w+\s+PRIMARY\s+KEY\s+IDENTITY\s*\(\s*(\d+)\s*,\s*\d+\s*\))", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex createTable = new Regex(@"^\s*CREATE\s+TABLE\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex deleteTable = new Regex(@"^(\s*DELETE)\s+(?!FROM\b)(\w+)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex commaNumber = new Regex(@"([+\-=]\s*-?)(\d+),(\d+)(?=\s+WHERE\b|\s*$)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex trNumber = new Regex(@"^(-?\d+),(\d+)$");
        private static readonly Regex trDate = new Regex(@"^(\d{1,2})[./-](\d{1,2})[./-](\d{4})(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2}))?)?$");
        private static readonly Regex isoDate = new Regex(@"^(\d{4})[./-](\d{1,2})[./-](\d{1,2})(?:[ T](\d{1,2}):(\d{1,2})(?::(\d{1,2}))?(?:\.\d+)?)?$");

        internal static void Forget(string path) { lock (columns) columns.Remove(path); }

        /// <summary>SQL CE text in, SQLite text out; names the table and IDENTITY seed of a CREATE TABLE.</summary>
        internal static string Translate(string sql, string path, out string createdTable, out long seed)
        {
            createdTable = null;
            seed = 1;
            List<string> strings = new List<string>();
            // A literal selected as a value (followed by AS) comes back exactly as written.
            string code = literals.Replace(sql, m => { strings.Add(alias.IsMatch(sql, m.Index + m.Length) ? m.Value : NormalizeLiteral(m.Value)); return "\x01" + (strings.Count - 1) + "\x01"; });

            Match create = createTable.Match(code);
            if (create.Success)
            {
                createdTable = create.Groups[1].Value;
                Match id = identity.Match(code);
                if (id.Success) seed = long.Parse(id.Groups[2].Success ? id.Groups[2].Value : id.Groups[3].Value);
                code = identity.Replace(code, "$1 INTEGER PRIMARY KEY AUTOINCREMENT");
                // REAL affinity keeps numerics as numbers; a type name Mono.Data.Sqlite does not know keeps dates as text
                code = Regex.Replace(code, @"\b(numeric|decimal)\s*\(", "$1_real(", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                code = Regex.Replace(code, @"\bdatetime\b", "datetime_text", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                code = Regex.Replace(code, @"\b(n?varchar|nchar)\s*\(\s*\d+\s*\)|\bntext\b", "$0 COLLATE NOCASE", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }
            code = Regex.Replace(code, @"\bCREATE\s+NONCLUSTERED\s+INDEX\b", "CREATE INDEX", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            code = deleteTable.Replace(code, "$1 FROM $2");
            code = commaNumber.Replace(code, "$1$2.$3");
            Match t = top.Match(code);
            if (t.Success) code = top.Replace(code, "$1").TrimEnd().TrimEnd(';') + " LIMIT " + t.Groups[2].Value;
            if (code.IndexOf('+') >= 0) code = Concatenation(code, path, strings);

            code = Regex.Replace(code, "\x01(\\d+)\x01", m => strings[int.Parse(m.Groups[1].Value)]);
            // A computed number compared with a quoted integer is converted, as SQL CE converts it.
            return Regex.Replace(code, @"\)\s*=\s*'(-?\d+)'", ")=$1");
        }

        /// <summary>'+' with a string literal or a text column on either side joins strings, as in SQL CE.</summary>
        private static string Concatenation(string code, string path, List<string> strings)
        {
            Dictionary<string, string> types = ColumnTypes(path);
            string[] parts = code.Split('+');
            StringBuilder sb = new StringBuilder(parts[0]);
            for (int i = 1; i < parts.Length; i++)
            {
                bool text = IsText(LastToken(parts[i - 1]), types) || IsText(FirstToken(parts[i]), types);
                sb.Append(text ? "||" : "+").Append(parts[i]);
            }
            return sb.ToString();
        }

        private static string FirstToken(string s) { Match m = Regex.Match(s, @"^\s*([\w.]+|\x01\d+\x01)"); return m.Success ? m.Groups[1].Value : null; }

        private static string LastToken(string s) { Match m = Regex.Match(s, @"([\w.]+|\x01\d+\x01)\s*$"); return m.Success ? m.Groups[1].Value : null; }

        private static bool IsText(string tok, Dictionary<string, string> types)
        {
            if (tok == null) return false;
            if (tok[0] == '\x01') return true;
            string name = tok.Substring(tok.LastIndexOf('.') + 1).ToLowerInvariant();
            string type;
            return types.TryGetValue(name, out type) && (type.Contains("char") || type.Contains("text"));
        }

        private static Dictionary<string, string> ColumnTypes(string path)
        {
            lock (columns)
            {
                Dictionary<string, string> types;
                if (columns.TryGetValue(path, out types)) return types;
                types = new Dictionary<string, string>();
                using (SqliteConnection c = new SqliteConnection("Data Source=" + path + ";Version=3;"))
                {
                    c.Open();
                    List<string> tables = new List<string>();
                    using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table'", c))
                    using (SqliteDataReader r = cmd.ExecuteReader()) while (r.Read()) tables.Add(r.GetString(0));
                    foreach (string table in tables)
                        using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(" + table + ")", c))
                        using (SqliteDataReader r = cmd.ExecuteReader()) while (r.Read()) types[r.GetString(1).ToLowerInvariant()] = r.GetString(2).ToLowerInvariant();
                }
                return columns[path] = types;
            }
        }

        /// <summary>A literal that reads as a date, in the device culture or ISO, becomes 'yyyy-MM-dd HH:mm:ss';
        /// a decimal number with the device's decimal comma gets a decimal point.</summary>
        private static string NormalizeLiteral(string literal)
        {
            string s = literal.Substring(1, literal.Length - 2);
            Match m = trNumber.Match(s);
            if (m.Success) return "'" + m.Groups[1].Value + "." + m.Groups[2].Value + "'";
            m = trDate.Match(s);
            int y, mo, d;
            if (m.Success) { d = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); y = int.Parse(m.Groups[3].Value); }
            else if ((m = isoDate.Match(s)).Success) { y = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value); }
            else return literal;
            if (mo < 1 || mo > 12 || d < 1 || d > 31) return literal;
            int h = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0, mi = m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0, sec = m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0;
            return string.Format(CultureInfo.InvariantCulture, "'{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}'", y, mo, d, h, mi, sec);
        }

        internal static object ToDb(object value, SqlDbType type)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is decimal) return (double)(decimal)value;
            if (value is bool) return (bool)value ? 1 : 0;
            if (type == SqlDbType.DateTime && value is string) return Convert.ToDateTime(value).ToString(DateFormat, CultureInfo.InvariantCulture);
            return value;
        }

        internal static Type TypeOf(string declared)
        {
            if (string.IsNullOrEmpty(declared)) return null;
            string d = declared.ToLowerInvariant();
            if (d.StartsWith("tinyint")) return typeof(byte);
            if (d.StartsWith("smallint")) return typeof(short);
            if (d.StartsWith("bigint")) return typeof(long);
            if (d.StartsWith("int")) return typeof(int);
            if (d.StartsWith("bit")) return typeof(bool);
            if (d.StartsWith("numeric") || d.StartsWith("decimal") || d.StartsWith("money")) return typeof(decimal);
            if (d.StartsWith("float") || d.StartsWith("real")) return typeof(double);
            if (d.StartsWith("datetime")) return typeof(DateTime);
            return typeof(string);
        }

        /// <summary>The type of a computed column, from the values SQLite gave back.</summary>
        internal static Type TypeOfValues(List<object[]> rows, int i)
        {
            Type type = typeof(string);
            foreach (object[] values in rows)
            {
                object v = values[i];
                if (v is double) return typeof(decimal);
                if (v is long) type = (long)v > int.MaxValue || (long)v < int.MinValue ? typeof(long) : (type == typeof(long) ? type : typeof(int));
                else if (v is string) return typeof(string);
            }
            return type;
        }

        internal static object ToClr(object value, Type type, string declared)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (type == typeof(DateTime))
            {
                DateTime date;
                string s = Convert.ToString(value, CultureInfo.InvariantCulture);
                if (DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
                return DateTime.TryParse(s, out date) ? date : DateTime.MinValue;
            }
            if (type == typeof(decimal))
            {
                decimal d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                Match scale = Regex.Match(declared ?? "", @",\s*(\d+)\s*\)");
                return scale.Success ? decimal.Parse(d.ToString("F" + scale.Groups[1].Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) : d;
            }
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
