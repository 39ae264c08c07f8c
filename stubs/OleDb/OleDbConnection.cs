// Stand-in for System.Data.OleDb.OleDbConnection with the Microsoft Jet 4.0 OLE DB provider
// (Windows only; Mono's OleDb throws NotImplementedException). It opens the file named by the Jet
// connection string's "Data Source" as a SQLite database through System.Data.SQLite. The Jet
// database password has no counterpart in plain SQLite and is not used.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.OleDb
{
    public class OleDbConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private SQLiteConnection sqlite;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// The SQLite connection the Jet file is opened with; null until Open.
        /// </summary>
        internal SQLiteConnection SQLite => sqlite;

        public override string ConnectionString
        {
            get => connectionString;
            set => connectionString = value ?? string.Empty;
        }

        public override string Database => string.Empty;

        /// <summary>
        /// The file named by "Data Source", with the separators of this system.
        /// </summary>
        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                if (!builder.TryGetValue("Data Source", out object file) || file == null)
                {
                    return string.Empty;
                }
                string path = file.ToString();
                if (Path.DirectorySeparatorChar != '\\')
                {
                    path = path.Replace('\\', Path.DirectorySeparatorChar);
                }
                return path;
            }
        }

        public override string ServerVersion => sqlite?.ServerVersion ?? string.Empty;

        public override ConnectionState State => sqlite?.State ?? ConnectionState.Closed;

        public override void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            string file = DataSource;
            if (file.Length == 0)
            {
                throw new ArgumentException("The connection string names no Data Source.");
            }
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("Could not find file '" + file + "'.", file);
            }
            sqlite?.Dispose();
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder
            {
                DataSource = file,
                FailIfMissing = true
            };
            sqlite = new SQLiteConnection(builder.ConnectionString);
            sqlite.Open();
        }

        public override void Close()
        {
            sqlite?.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("A Jet database file has no other databases.");
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        /// <summary>
        /// Transactions run on the SQLite connection itself.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            return sqlite.BeginTransaction(isolationLevel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sqlite?.Dispose();
                sqlite = null;
            }
            base.Dispose(disposing);
        }
    }
}
