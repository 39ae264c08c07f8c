using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace de.allalia.Framework.Database
{
    public class Connection
    {
        private readonly DBTypeHandler dBTypeHandler;

        private static readonly string SQLITE_LIC = "<SQLITE-LICENSE-KEY>";
        /// <summary>
        /// Credential defaults to the text of these characters, so a connection built with only a
        /// DbType gets encrypted and keyed on Connect unless the caller clears Credential.
        /// </summary>
        private static readonly char[] SQLITE_KEY_CHARS = [
            'c', 'h', 'a', 'n', 'g', 'e', '-', 'm', 'e'
        ];
        /// <summary>
        /// IsEncrypted compares this against the first bytes of the database file; a plain SQLite
        /// file starts with this text.
        /// </summary>
        private static readonly string SQLITE_DECRYPTED = "SQLite";

        /// <summary>
        /// This flag is public and writable, but Close, Suspend, Connect and Resume keep it in
        /// step, and Connected only reads it.
        /// </summary>
        public bool _connected = false;
        /// <summary>
        /// Holds commands made by CreateCommand or CreateDataAdapter until they are disposed or
        /// Close clears them.
        /// </summary>
        private List<DbCommand> RegisteredCommands { get; set; } = [];
        public string? Credential { get; set; } = new String(SQLITE_KEY_CHARS);

        /// <summary>
        /// These two fields cache the last value set through Archiving and ForeignKeysEnabled; they
        /// are never read back from the database.
        /// </summary>
        private bool archiving = true;
        private bool foreignKeysEnabled = true;

        public Connection(Constants.DbType dbType)
        {
            dBTypeHandler = new DBTypeHandler(dbType);
        }

        /// <summary>
        /// Unlike the one-argument constructor, this one overwrites the default Credential, so
        /// passing null leaves a SQLite connection unencrypted and unkeyed.
        /// </summary>
        public Connection(Constants.DbType dbType, string dataSource, string? credential) : this(dbType)
        {
            DataSource = dataSource;
            Credential = credential;
        }

        public string? DataSource { get; set; }

        public OleDbConnection? OleDBConnection { get; private set; }

        public SQLiteConnection? SQLiteConnection { get; private set; }

        public bool Connected
        {
            get
            {
                return _connected;
            }
        }

        /// <summary>
        /// Returns true on success and otherwise throws, with the provider's error as the inner
        /// exception; it never returns false.
        /// </summary>
        public bool Connect()
        {
            if (DataSource == null)
            {
                throw new Exception("Connection: database-file not set!");
            }
            // SQLite may run without a credential; the other types need one, even if it is empty.
            if (Credential == null && !dBTypeHandler.IsSQLite())
            {
                throw new Exception("Connection: login not set!");
            }
            // Every type must name an existing file, because this check comes before the type
            // branch.
            if (!File.Exists(DataSource))
            {
                throw new Exception("Connection: database-file does not exist!");
            }

            // Drops any earlier connection and its registered commands before the connection
            // property is given a new object.
            Close();

            if (dBTypeHandler.IsSQLite())
            {
                SQLiteConnection = new SQLiteConnection
                {
                    ConnectionString = dBTypeHandler.GetConnectionString(DataSource, Credential!)
                };

                // open
                try
                {
                    // Encrypt opens its own short-lived connection, so it must run before this
                    // connection opens; an unreadable file counts as encrypted, so an IOException
                    // skips this step.
                    if (!string.IsNullOrEmpty(Credential) && !IsEncrypted())
                    {
                        Encrypt(SQLiteConnection.ConnectionString);
                    }
                    SQLiteConnection.Open();
                    ForeignKeysEnabled = true;
                    if (!string.IsNullOrEmpty(Credential))
                    {
                        // Single quotes are doubled so the credential stays one SQL string
                        // literal; for example ab'c is sent as 'ab''c'.
                        Execute("PRAGMA key='" + Credential!.Replace("'", "''") + "';");
                        Execute("PRAGMA lic='" + SQLITE_LIC + "';");
                    }
                    _connected = true;
                    return true;
                }
                catch (Exception e)
                {
                    // Clearing DataSource and Credential means a retry must set both again.
                    DataSource = null;
                    Credential = null;
                    _connected = false;
                    SQLiteConnection.Close();
                    SQLiteConnection.Dispose();
                    throw new Exception("SQLiteConnection: open connection failed!", e);
                }
            }
            else
            {
                OleDBConnection = new OleDbConnection
                {
                    ConnectionString = dBTypeHandler.GetConnectionString(DataSource, Credential!)
                };

                // open
                try
                {
                    OleDBConnection.Open();
                    _connected = true;
                    return true;
                }
                catch (Exception e)
                {
                    DataSource = null;
                    Credential = null;
                    _connected = false;
                    OleDBConnection.Close();
                    OleDBConnection.Dispose();
                    throw new Exception("Connection: open connection failed!", e);
                }
            }
        }
        public bool Connect(string file)
        {
            DataSource = file;
            return Connect();
        }
        public bool Connect(string path, string filename)
        {
            // Joins with a backslash, so path data and filename app.db give data\app.db; for
            // SQLite the connection string later turns backslashes into the platform separator.
            DataSource = path + "\\" + filename;
            return Connect();
        }
        /// <summary>
        /// When not connected this only resets the flag, so calling it twice does nothing more.
        /// </summary>
        public void Close()
        {
            if (_connected)
            {
                _connected = false;

                // Iterates a copy because disposing a command fires its Disposed handler, which
                // removes it from RegisteredCommands; removing from the list being enumerated
                // would throw InvalidOperationException.
                RegisteredCommands?.ToList().ForEach(cmd => cmd?.Dispose());
                // Clear drops the commands that have no such handler, such as the select commands
                // added by CreateDataAdapter.
                RegisteredCommands?.Clear();
                if (dBTypeHandler.IsSQLite())
                {
                    // Errors while closing are ignored, and the property is nulled either way, so
                    // a later Connect starts from a new object.
                    try
                    {
                        SQLiteConnection?.Close();
                        SQLiteConnection?.Dispose();
                        SQLiteConnection = null;
                    }
                    catch
                    {
                    }
                    SQLiteConnection = null;
                }
                else
                {
                    try
                    {
                        OleDBConnection?.Close();
                        OleDBConnection?.Dispose();
                        OleDBConnection = null;
                    }
                    catch
                    {
                    }
                    OleDBConnection = null;
                }
            }
            _connected = false;
        }

        /// <summary>
        /// Closes the connection but keeps the connection object, DataSource, Credential and
        /// registered commands, so Resume can reopen the same object.
        /// </summary>
        public void Suspend()
        {
            if (_connected)
            {
                _connected = false;
                if (dBTypeHandler.IsSQLite())
                {
                    try
                    {
                        SQLiteConnection?.Close();
                        Thread.Sleep(1000);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        OleDBConnection?.Close();
                    }
                    catch
                    {
                    }
                }
            }
            _connected = false;
        }

        public bool Resume()
        {
            if (DataSource == null)
            {
                throw new Exception("Connection: database-file not set!");
            }
            if (Credential == null && !dBTypeHandler.IsSQLite())
            {
                throw new Exception("Connection: login not set!");
            }
            if (!File.Exists(DataSource))
            {
                throw new Exception("Connection: database-file does not exist!");
            }

            if (dBTypeHandler.IsSQLite())
            {
                // open
                try
                {
                    if (!string.IsNullOrEmpty(Credential) && !IsEncrypted())
                    {
                        Encrypt(SQLiteConnection.ConnectionString);
                    }
                    SQLiteConnection.Open();
                    ForeignKeysEnabled = true;
                    if (!string.IsNullOrEmpty(Credential))
                    {
                        Execute("PRAGMA key='" + Credential!.Replace("'", "''") + "';");
                        Execute("PRAGMA lic='" + SQLITE_LIC + "';");
                    }
                    _connected = true;
                    return true;
                }
                catch (Exception e)
                {
                    // As in Connect, a failure clears DataSource and Credential, so the next
                    // Resume throws on the missing DataSource.
                    DataSource = null;
                    Credential = null;
                    _connected = false;
                    SQLiteConnection.Close();
                    SQLiteConnection.Dispose();
                    throw new Exception("SQLiteConnection: open connection failed!", e);
                }
            }
            else
            {
                // open
                try
                {
                    OleDBConnection.Open();
                    _connected = true;
                    return true;
                }
                catch (Exception e)
                {
                    DataSource = null;
                    Credential = null;
                    _connected = false;
                    OleDBConnection.Close();
                    OleDBConnection.Dispose();
                    throw new Exception("Connection: open connection failed!", e);
                }
            }
        }

        /// <summary>
        /// Reads the first six bytes as UTF-8 and reports the file as encrypted unless they spell
        /// SQLITE_DECRYPTED; a file shorter than six bytes cannot match, and an IOException also
        /// yields true.
        /// </summary>
        private bool IsEncrypted()
        {
            try
            {
                using (FileStream fs = new FileStream(DataSource!, FileMode.Open, FileAccess.Read))
                {
                    string sqLite = SQLITE_DECRYPTED; // 6 Zeichen
                    byte[] buffer = new byte[sqLite.Length];
                    int read = fs.Read(buffer, 0, sqLite.Length);

                    string verInit = System.Text.Encoding.UTF8.GetString(buffer);
                    return verInit.CompareTo(sqLite) != 0;
                }
            }
            catch (IOException)
            {
            }
            return true;
        }

        private void Encrypt(string connectionString)
        {
            // liz initialisieren
            using (SQLiteConnection conn = new(connectionString))
            {
                conn.Open();

                // change lic
                SQLiteCommand cmd = new("PRAGMA lic='" + SQLITE_LIC + "';", conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // encrypt
                SQLiteCommand command = new("PRAGMA rekey='" + Credential?.Replace("'", "''") + "';", conn);
                command.ExecuteNonQuery();
                command.Dispose();
                conn.Close();
            }
        }

        /// <summary>
        /// Runs the query through a throwaway adapter that is not registered and disposes its
        /// select command after Fill; the filled table stays usable after the adapter is gone.
        /// </summary>
        public DataTable GetDataTable(string select)
        {
            DataTable dataTable = new();
            DbDataAdapter dataAdapter;
            if (dBTypeHandler.IsSQLite())
            {
                dataAdapter = new SQLiteDataAdapter(select, SQLiteConnection);
            }
            else
            {
                dataAdapter = new OleDbDataAdapter(select, OleDBConnection);
            }
            dataAdapter.Fill(dataTable);
            dataAdapter.SelectCommand?.Dispose();
            dataAdapter.Dispose();
            return dataTable;
        }

        /// <summary>
        /// Works like GetDataTable but fills the caller's table, so Fill appends rows, or merges
        /// them where the table has a primary key.
        /// </summary>
        public void FillDataTable(DataTable dt, string select)
        {
            DbDataAdapter dataAdapter;
            if (dBTypeHandler.IsSQLite())
            {
                dataAdapter = new SQLiteDataAdapter(select, SQLiteConnection);
            }
            else
            {
                dataAdapter = new OleDbDataAdapter(select, OleDBConnection);
            }
            dataAdapter.Fill(dt);
            dataAdapter.SelectCommand?.Dispose();
            dataAdapter.Dispose();
        }

        /// <summary>
        /// Returns decimal.MinValue when there is no row or the value is NULL; otherwise it parses
        /// the value's text with the current culture, so a non-numeric result throws
        /// FormatException.
        /// </summary>
        public decimal GetDecimal(string sSelect)
        {
            DbCommand cmd = CreateCommand(sSelect);
            object? o = cmd.ExecuteScalar();
            cmd.Dispose();
            if (o == null || o == DBNull.Value)
            {
                return decimal.MinValue;
            }
            return decimal.Parse(o.ToString()!);
        }

        /// <summary>
        /// No row, NULL or empty text return defaultValue, which is -1 unless given; any other text
        /// must parse as an int, so a result of 2.5 throws.
        /// </summary>
        public int GetInt(string sSelect, int defaultValue = -1)
        {
            DbCommand cmd = CreateCommand(sSelect);
            object? o = cmd.ExecuteScalar();
            cmd.Dispose();
            if (o == null || o == DBNull.Value || string.IsNullOrEmpty(o.ToString()))
            {
                return defaultValue;
            }
            return int.Parse(o.ToString()!);
        }

        /// <summary>
        /// An empty result calls actionWhenEmpty, if given, so the caller can compute a fallback;
        /// any other value is converted by DBObjects.GetBoolean for this connection's DbType.
        /// </summary>
        public bool GetBoolean(string sSelect, Func<bool>? actionWhenEmpty = null)
        {
            DbCommand cmd = CreateCommand(sSelect);
            object? o = cmd.ExecuteScalar();
            cmd.Dispose();
            if (o == null || o == DBNull.Value || string.IsNullOrEmpty(o.ToString()))
            {
                if (actionWhenEmpty == null)
                {
                    return false;
                }
                return actionWhenEmpty();
            }
            return DBObjects.GetBoolean(dBTypeHandler.DBType, o, false);
        }

        /// <summary>
        /// Only NULL or no row fall back; an empty string from the database is returned as it is,
        /// and a null defaultValue becomes string.Empty.
        /// </summary>
        public string GetString(string sSelect, string defaultValue = null)
        {
            DbCommand cmd = CreateCommand(sSelect);
            object? o = cmd.ExecuteScalar();
            cmd.Dispose();
            if (o == null || o == DBNull.Value)
            {
                return defaultValue ?? string.Empty;
            }
            return o.ToString()!;
        }

        /// <summary>
        /// An empty result comes back as Constants.NullValues.NULL_DATE_VALUE rather than as an
        /// exception.
        /// </summary>
        public DateTime GetDate(string sSelect)
        {
            DbCommand cmd = CreateCommand(sSelect);
            object? o = cmd.ExecuteScalar();
            cmd.Dispose();
            return DBObjects.GetDate(dBTypeHandler.DBType, o);
        }

        public int Execute(string sqlStatement)
        {
            DbCommand cmd = CreateCommand(sqlStatement);
            int ret = cmd.ExecuteNonQuery();
            cmd.Dispose();
            return ret;
        }

        public bool ColumnExists(string tableName, string columnName)
        {
            bool retVal = false;
            string sql = "PRAGMA table_info(\"" + tableName?.Replace("\"", "\"\"") + "\");";
            using (DataTable dt = GetDataTable(sql))
            {
                foreach (DataRow r in dt.Rows)
                {
                    if (r["name"].ToString()!.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        public int GetLastAutoValue()
        {
            // Both queries report the last key generated on this connection, so call this on the
            // same connection right after the INSERT.
            DbCommand cmd = CreateCommand(dBTypeHandler.IsSQLite() ? "SELECT last_insert_rowid()" : "SELECT @@IDENTITY");
            // The result is converted to int, so integer and decimal results are both accepted.
            int ret = Convert.ToInt32(cmd.ExecuteScalar());
            cmd.Dispose();
            return ret;
        }

        #region Commands

        /// <summary>
        /// Every command is recorded until it is disposed, so that Close can dispose any command
        /// the caller left open.
        /// </summary>
        private DbCommand CreateCommand()
        {
            // The null-forgiving access throws NullReferenceException if no connection object
            // exists yet, so Connect must have run first.
            DbCommand command;
            if (dBTypeHandler.IsSQLite())
            {
                command = SQLiteConnection!.CreateCommand();
            }
            else
            {
                command = OleDBConnection!.CreateCommand();
            }
            RegisteredCommands.Add(command);
            // Removing each command when it is disposed keeps RegisteredCommands limited to live
            // commands.
            command.Disposed += (s, e) => RegisteredCommands.Remove(command);
            return command;
        }

        public DbCommand CreateCommand(string sSelect)
        {
            DbCommand cmd = CreateCommand();
            cmd.CommandText = sSelect;
            return cmd;
        }

        /// <summary>
        /// Registers the adapter's select command without a Disposed handler, so it stays listed
        /// until Close. DbTypes other than SQLITE, MS_ACCESS and MS_SQL_SERVER return null.
        /// </summary>
        public System.Data.Common.DataAdapter CreateDataAdapter(string select = null)
        {
            System.Data.Common.DataAdapter dataAdapter = null;
            switch (dBTypeHandler.DBType)
            {
                case Constants.DbType.SQLITE:
                    dataAdapter = new SQLiteDataAdapter(select, SQLiteConnection);
                    RegisteredCommands.Add((dataAdapter as SQLiteDataAdapter)!.SelectCommand);
                    break;
                case Constants.DbType.MS_ACCESS:
                case Constants.DbType.MS_SQL_SERVER:
                    dataAdapter = new OleDbDataAdapter(select, OleDBConnection);
                    RegisteredCommands.Add((dataAdapter as OleDbDataAdapter)!.SelectCommand);
                    break;
            }
            return dataAdapter!;
        }

        #endregion Commands

        /// <summary>
        /// VACUUM rebuilds the SQLite file to reclaim free pages; other types do nothing.
        /// </summary>
        public void Compress()
        {
            if (dBTypeHandler.DBType == Constants.DbType.SQLITE)
            {
                Execute("vacuum");
            }
        }

        public bool Archiving
        {
            get
            {
                return archiving;
            }
            set
            {
                if (value)
                {
                    Execute("PRAGMA journal_mode = DELETE;");
                    Execute("PRAGMA synchronous = 1;");
                }
                else
                {
                    Execute("PRAGMA journal_mode = OFF;");
                    Execute("PRAGMA synchronous = 0;");
                }
                archiving = value;
            }
        }

        /// <summary>
        /// Connect and Resume set this to true after each open, since SQLite starts each connection
        /// with foreign keys off by default.
        /// </summary>
        public bool ForeignKeysEnabled
        {
            get
            {
                return foreignKeysEnabled;
            }
            set
            {
                if (value)
                {
                    Execute("PRAGMA foreign_keys = ON;");
                }
                else
                {
                    Execute("PRAGMA foreign_keys = OFF;");
                }
                foreignKeysEnabled = value;
            }
        }
    }
}
