// Stand-in for the Jet 4.0 OLE DB provider reached through System.Data.OleDb, which Mono does not
// implement: the types and members PatrolMaster3 calls, compiled into it so that they take the place
// of System.Data's (CS0436). They hand on to SQLite through Mono.Data.Sqlite: one .rgt file is one
// SQLite file. They keep what the program relies on of Jet: parameters by name or by position,
// bare parameter names, SELECT ... INTO, INSERT ... SELECT * by column name, ALTER COLUMN (no-op),
// DatePart, qualified SET, Int32 integers and DateTime dates, enforced relations (error 0x80004005)
// and the database password, which the file keeps in the table MSysPassword.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        /// <summary>
        /// These members take the default values 0 to 10. System.Data's enum instead gives its
        /// members OLE DB type codes, such as Integer 3, BigInt 20 and VarWChar 202, so only the
        /// names match it, never the numbers.
        /// </summary>
        BigInt, Binary, Char, Date, DBDate, DBTime, DBTimeStamp, Double, Integer, LongVarBinary, VarWChar
    }

    public class OleDbException : ExternalException
    {
        /// <summary>Jet's "general error", raised when a row is still referenced or a key repeats.</summary>
        internal const int GeneralError = -2147467259;
        internal const int CommandError = -2147217900;

        internal OleDbException(string message, int errorCode) : base(message, errorCode)
        {
        }

        internal static OleDbException From(SqliteException e)
        {
            return new OleDbException(e.Message, e.ErrorCode == SQLiteErrorCode.Constraint ? GeneralError : CommandError);
        }
    }

    public class OleDbConnection : IDisposable
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private string _connectionString = string.Empty;
        private SqliteConnection _inner;
        internal readonly List<OleDbDataReader> OpenReaders = new List<OleDbDataReader>();

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? string.Empty; }
        }

        public ConnectionState State
        {
            get { return _inner == null ? ConnectionState.Closed : _inner.State; }
        }

        internal SqliteConnection Inner
        {
            get { return _inner; }
        }

        /// <summary>
        /// Opens the existing file of Data Source; a missing or foreign file, or a password other
        /// than the file's, throws OleDbException.
        /// </summary>
        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string file = Setting(_connectionString, "Data Source");
            string password = Setting(_connectionString, "Jet OLEDB:Database Password");
            if (!File.Exists(file))
                throw new OleDbException("Could not find file '" + file + "'.", OleDbException.CommandError);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            builder.FailIfMissing = true;
            _inner = new SqliteConnection(builder.ToString());
            try
            {
                _inner.Open();
                string stored = StoredPassword(_inner);
                if (stored != string.Empty && stored != password)
                    throw new OleDbException("Not a valid password.", OleDbException.CommandError);
                using (SqliteCommand pragma = new SqliteCommand("PRAGMA foreign_keys=ON", _inner))
                    pragma.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                _inner.Dispose();
                _inner = null;
                if (e is OleDbException)
                    throw;
                throw new OleDbException(e.Message, OleDbException.CommandError);
            }
        }

        /// <summary>
        /// Re-entrant, as Jet's: a reader opened with CloseConnection closes it again.
        /// </summary>
        public void Close()
        {
            SqliteConnection inner = _inner;
            if (inner == null)
                return;
            _inner = null;
            foreach (OleDbDataReader reader in OpenReaders.ToArray())
                reader.Close();
            inner.Dispose();
        }

        public void Dispose()
        {
            Close();
        }

        internal static string Setting(string connectionString, string key)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object value;
            return builder.TryGetValue(key, out value) ? value.ToString() : string.Empty;
        }

        /// <summary>
        /// The password the file keeps; "" when it has none.
        /// </summary>
        internal static string StoredPassword(SqliteConnection connection)
        {
            using (SqliteCommand cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name='MSysPassword'", connection))
            {
                if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
                    return string.Empty;
            }
            using (SqliteCommand cmd = new SqliteCommand("SELECT Password FROM MSysPassword", connection))
            {
                object value = cmd.ExecuteScalar();
                return value == null || value is DBNull ? string.Empty : value.ToString();
            }
        }

        internal static void StorePassword(SqliteConnection connection, string password)
        {
            using (SqliteCommand cmd = new SqliteCommand("DROP TABLE IF EXISTS MSysPassword; CREATE TABLE MSysPassword (Password TEXT); INSERT INTO MSysPassword VALUES (@P)", connection))
            {
                cmd.Parameters.AddWithValue("@P", password);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Integers that fit come back as Int32, and text in the stored date format as DateTime.
        /// </summary>
        internal static object JetValue(object value)
        {
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            DateTime date;
            string text = value as string;
            if (text != null && text.Length >= DateFormat.Length && text[4] == '-' && text[10] == ' '
                && DateTime.TryParseExact(text.Substring(0, DateFormat.Length), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return value;
        }

        /// <summary>
        /// Dates are stored in one text format; a time of day (DBTime) on Jet's day zero.
        /// </summary>
        internal static object SqliteValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is TimeSpan)
                value = new DateTime(1899, 12, 30).Add((TimeSpan)value);
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            return value;
        }
    }

    public class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
            OleDbType = type;
        }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public object Value { get; set; }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter parameter = new OleDbParameter(name, type);
            Add(parameter);
            return parameter;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            // Every parameter added here is typed VarWChar whatever its value, whereas System.Data
            // infers the OleDbType from the value when none is set. Build passes on only the
            // value, so this type has no effect on the query.
            OleDbParameter parameter = Add(name, OleDbType.VarWChar);
            parameter.Value = value;
            return parameter;
        }

        public OleDbParameter this[string name]
        {
            // A name not in the collection gives null here, where System.Data's indexer throws
            // IndexOutOfRangeException. A repeated name gives the last parameter with that name
            // rather than the first. Build relies on the null to leave an unknown '@' token as
            // written.
            get { return FindLast(p => p.ParameterName == name); }
        }
    }

    public class OleDbCommand : IDisposable
    {
        private static readonly Regex Markers = new Regex(@"'[^']*'|\[[^\]]*\]|`[^`]*`|\?|@\w+|\b[A-Za-z_]\w*\b");
        private static readonly Regex SelectInto = new Regex(@"^\s*SELECT\s+(.*?)\s+INTO\s+(\w+)\s+(FROM\s.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex InsertSelectAll = new Regex(@"^\s*INSERT\s+INTO\s+(\w+)\s+SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+\w+\s+ALTER\s+COLUMN\s", RegexOptions.IgnoreCase);
        private static readonly Regex DatePart = new Regex(@"DatePart\s*\(\s*'(h|n)'\s*,", RegexOptions.IgnoreCase);
        private static readonly Regex Update = new Regex(@"^\s*UPDATE\s+(\w+)\s", RegexOptions.IgnoreCase);
        private static readonly Regex DropTable = new Regex(@"^\s*DROP\s+TABLE\s", RegexOptions.IgnoreCase);

        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public int ExecuteNonQuery()
        {
            if (AlterColumn.IsMatch(CommandText))
                return 0;
            if (DropTable.IsMatch(CommandText))
                foreach (OleDbDataReader reader in Connection.OpenReaders.ToArray())
                    reader.Close();
            using (SqliteCommand cmd = Build())
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw OleDbException.From(e);
                }
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build())
            {
                try
                {
                    return OleDbConnection.JetValue(cmd.ExecuteScalar());
                }
                catch (SqliteException e)
                {
                    throw OleDbException.From(e);
                }
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = Build();
            try
            {
                // Of the behaviour flags, only CloseConnection has any effect, and only when the
                // reader is closed. A flag such as SchemaOnly, which makes System.Data return no
                // rows, is ignored here.
                return new OleDbDataReader(cmd.ExecuteReader(), Connection, behavior);
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The SQLite command for the Jet text: every parameter marker becomes a positional one,
        /// '?' taking the parameters in order, '@name' (or the bare name of an added parameter
        /// that no '@' names) taking the last parameter of that name.
        /// </summary>
        internal SqliteCommand Build()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            string sql = Rewrite(CommandText);
            bool positional = sql.Contains("?");
            List<object> values = new List<object>();
            int next = 0;
            sql = Markers.Replace(sql, m =>
            {
                string token = m.Value;
                if (token == "?")
                {
                    values.Add(_parameters[next++].Value);
                    return "?";
                }
                OleDbParameter named = null;
                if (token.StartsWith("@"))
                    named = _parameters[token];
                else if (!positional && char.IsLetter(token[0]) && !CommandText.Contains("@" + token))
                    named = _parameters.FindLast(p => p.ParameterName.TrimStart('@') == token);
                if (named == null)
                    return token;
                values.Add(named.Value);
                return "?";
            });
            SqliteCommand cmd = new SqliteCommand(sql, Connection.Inner);
            foreach (object value in values)
                cmd.Parameters.Add(new SqliteParameter { Value = OleDbConnection.SqliteValue(value) });
            return cmd;
        }

        /// <summary>
        /// Jet statements SQLite does not take, in the SQLite form that does the same.
        /// </summary>
        private string Rewrite(string sql)
        {
            Match m = SelectInto.Match(sql);
            if (m.Success)
                return "CREATE TABLE " + m.Groups[2].Value + " AS SELECT " + m.Groups[1].Value + " " + m.Groups[3].Value;
            m = InsertSelectAll.Match(sql);
            if (m.Success)
            {
                string columns = string.Join(", ", Columns(m.Groups[2].Value));
                return "INSERT INTO " + m.Groups[1].Value + " (" + columns + ") SELECT " + columns + " FROM " + m.Groups[2].Value;
            }
            m = Update.Match(sql);
            if (m.Success)
                sql = Regex.Replace(sql, @"\b" + m.Groups[1].Value + @"\.", string.Empty, RegexOptions.IgnoreCase);
            return DatePart.Replace(sql, d => "0 + strftime('%" + (d.Groups[1].Value.ToLower() == "h" ? "H" : "M") + "',");
        }

        private List<string> Columns(string table)
        {
            List<string> columns = new List<string>();
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(" + table + ")", Connection.Inner))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    columns.Add("[" + reader.GetString(1) + "]");
            }
            return columns;
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader _inner;
        private readonly OleDbConnection _connection;
        private readonly CommandBehavior _behavior;

        internal OleDbDataReader(SqliteDataReader inner, OleDbConnection connection, CommandBehavior behavior)
        {
            _inner = inner;
            _connection = connection;
            _behavior = behavior;
            connection.OpenReaders.Add(this);
        }

        public object this[string name]
        {
            get { return OleDbConnection.JetValue(_inner[name]); }
        }

        public object this[int i]
        {
            get { return OleDbConnection.JetValue(_inner[i]); }
        }

        public bool Read()
        {
            return _inner.Read();
        }

        public string GetString(int i)
        {
            return _inner.GetString(i);
        }

        public DateTime GetDateTime(int i)
        {
            return _inner.GetDateTime(i);
        }

        public int GetInt32(int i)
        {
            return _inner.GetInt32(i);
        }

        public void Close()
        {
            if (!_connection.OpenReaders.Remove(this))
                return;
            _inner.Close();
            if ((_behavior & CommandBehavior.CloseConnection) != 0)
                _connection.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, connection);
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            if (!dataSet.Tables.Contains(srcTable))
                dataSet.Tables.Add(srcTable);
            return Fill(dataSet.Tables[srcTable]);
        }

        /// <summary>
        /// Opens the connection for the fill when it is closed, and closes it again.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            bool wasClosed = SelectCommand.Connection.State != ConnectionState.Open;
            if (wasClosed)
                SelectCommand.Connection.Open();
            try
            {
                using (SqliteCommand cmd = SelectCommand.Build())
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                    return adapter.Fill(dataTable);
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
            finally
            {
                if (wasClosed)
                    SelectCommand.Connection.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
