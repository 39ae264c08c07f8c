// Stand-in for System.Data.OleDb.OleDbCommand with the Microsoft Jet 4.0 OLE DB provider: runs
// the command text on the SQLite file of its OleDbConnection. As with Jet, "?" placeholders are
// bound by position in the order the parameters were added; their names are not used. The Jet
// statements the program sends that SQLite words differently are carried out in SQLite's terms:
// ALTER TABLE ... ALTER COLUMN (rebuilds the table with the column's new type) and SELECT
// @@IDENTITY (the last inserted row id). Jet knows no 64-bit integers, so an integer scalar
// that fits into Int32 is returned as Int32, as Jet does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbCommand : DbCommand
    {
        private static readonly Regex ALTER_COLUMN = new Regex(
            @"^\s*ALTER\s+TABLE\s+\[?(?<table>\w+)\]?\s+ALTER\s+COLUMN\s+\[?(?<column>\w+)\]?\s+(?<type>[^;]+?)\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex IDENTITY = new Regex(@"@@IDENTITY", RegexOptions.IgnoreCase);

        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private OleDbConnection connection;
        private SQLiteCommand running;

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
            this.connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        public new OleDbConnection Connection
        {
            get => connection;
            set => connection = value;
        }

        protected override DbConnection DbConnection
        {
            get => connection;
            set => connection = (OleDbConnection)value;
        }

        public new OleDbParameterCollection Parameters => parameters;

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
            running?.Cancel();
        }

        public new OleDbParameter CreateParameter()
        {
            return new OleDbParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            Match alter = ALTER_COLUMN.Match(CommandText ?? string.Empty);
            if (alter.Success)
            {
                return AlterColumn(alter.Groups["table"].Value, alter.Groups["column"].Value, alter.Groups["type"].Value);
            }
            return Prepared(CommandText).ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            object value = Prepared(CommandText).ExecuteScalar();
            if (value is long l && l >= int.MinValue && l <= int.MaxValue)
            {
                return (int)l;
            }
            return value;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Prepared(CommandText).ExecuteReader(behavior);
        }

        /// <summary>
        /// A SQLite command on the connection's file with the Jet text and the parameters bound
        /// to the "?" placeholders in their order.
        /// </summary>
        private SQLiteCommand Prepared(string text)
        {
            CheckConnection();
            running?.Dispose();
            running = new SQLiteCommand(IDENTITY.Replace(text ?? string.Empty, "last_insert_rowid()"), connection.SQLite)
            {
                CommandTimeout = CommandTimeout,
                Transaction = DbTransaction as SQLiteTransaction
            };
            foreach (OleDbParameter p in parameters)
            {
                // Unnamed parameters are bound to the "?" placeholders in their order.
                running.Parameters.Add(new SQLiteParameter { Value = p.Value ?? DBNull.Value });
            }
            return running;
        }

        private void CheckConnection()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("The Connection property has not been initialized.");
            }
            if (connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command requires an open and available Connection. The connection's current state is " + connection.State + ".");
            }
        }

        /// <summary>
        /// Jet's ALTER COLUMN: SQLite cannot change a column's type in place, so the table is
        /// built anew with the column's new type and its rows copied over, in one transaction.
        /// </summary>
        private int AlterColumn(string table, string column, string type)
        {
            CheckConnection();
            List<string> definitions = new List<string>();
            List<string> names = new List<string>();
            List<string> keys = new List<string>();
            bool found = false;
            using (SQLiteCommand info = new SQLiteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", connection.SQLite))
            using (SQLiteDataReader reader = info.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader.GetString(1);
                    string declared = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                    if (name.Equals(column, StringComparison.OrdinalIgnoreCase))
                    {
                        declared = type;
                        found = true;
                    }
                    StringBuilder definition = new StringBuilder("\"" + name.Replace("\"", "\"\"") + "\" " + declared);
                    if (reader.GetInt32(3) != 0)
                    {
                        definition.Append(" NOT NULL");
                    }
                    if (!reader.IsDBNull(4))
                    {
                        definition.Append(" DEFAULT " + reader.GetValue(4));
                    }
                    definitions.Add(definition.ToString());
                    names.Add("\"" + name.Replace("\"", "\"\"") + "\"");
                    if (reader.GetInt32(5) != 0)
                    {
                        keys.Add(names[names.Count - 1]);
                    }
                }
            }
            if (!found)
            {
                throw new InvalidOperationException("Field '" + table + "." + column + "' not found.");
            }
            string quoted = "\"" + table.Replace("\"", "\"\"") + "\"";
            string copy = "\"" + (table + "_alter").Replace("\"", "\"\"") + "\"";
            string columns = string.Join(", ", names);
            if (keys.Count > 0)
            {
                definitions.Add("PRIMARY KEY (" + string.Join(", ", keys) + ")");
            }
            using (SQLiteTransaction transaction = connection.SQLite.BeginTransaction())
            {
                foreach (string sql in new[] {
                    "CREATE TABLE " + copy + " (" + string.Join(", ", definitions) + ")",
                    "INSERT INTO " + copy + " (" + columns + ") SELECT " + columns + " FROM " + quoted,
                    "DROP TABLE " + quoted,
                    "ALTER TABLE " + copy + " RENAME TO " + quoted })
                {
                    using (SQLiteCommand step = new SQLiteCommand(sql, connection.SQLite, transaction))
                    {
                        step.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            return 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                running?.Dispose();
                running = null;
            }
            base.Dispose(disposing);
        }
    }
}
