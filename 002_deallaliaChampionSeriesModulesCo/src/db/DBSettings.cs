/*
 * Reads and writes key/value settings in the CS_SETTINGS table through the injected Connection,
 * and manages the CS_PATHES table of named directories. Most getters and setters first make sure a
 * row for the key exists, inserting a default when it does not, so the following SELECT or UPDATE
 * has a row to hit. Keys are embedded in SQL through Escape, while SetString and InsertString bind
 * both values as positional parameters. Path rows go through one cached SQLiteDataAdapter:
 * GetPathes creates or rebinds it and fills a table, SetPathes writes edited rows back through it,
 * and LoadPathes publishes every row to ApplicationProperties.
 */
using de.allalia.Framework.Database;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Libraries.Properties;
using System;
using System.Data;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DBSettings
    {
        /// <summary>
        /// Cached adapter for CS_PATHES; null until GetPathes first runs and again after
        /// DisposePathDataAdapter, and SetPathes does nothing while it is null.
        /// </summary>
        private SQLiteDataAdapter daPathes = null;

        public Connection Connection { get; private set; }

        public DBSettings(Connection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and concatenating null yields the empty literal ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value?.Replace("'", "''");
        }

        public bool GetBoolean(string _param, bool _default = false)
        {
            // When the key is missing, the default is inserted as its ToString form, e.g. "True".
            CheckParamExists(_param, _default);

            string sql = "SELECT val FROM CS_SETTINGS WHERE param='" + Escape(_param) + "'";
            // The lambda is handed to the connection as a fallback: when invoked it writes the
            // default into the row and returns it.
            return this.Connection.GetBoolean(sql, () =>
            {
                SetBoolean(_param, _default);
                return _default;
            });
        }

        public void SetBoolean(string _param, bool _value)
        {
            // Stores the value as the text "True" or "False". Unlike SetString and SetInt no
            // existence check runs, so for a missing key the UPDATE changes no row.
            string sql = "UPDATE CS_SETTINGS SET val='" + _value.ToString() + "' where param='" + Escape(_param) + "'";
            Connection.Execute(sql);
        }

        public string GetString(string _param)
        {
            // Ensures a row exists, inserted with an empty value if the key is new.
            CheckParamExists(_param);
            string sql = "Select val from CS_SETTINGS where param='" + Escape(_param) + "'";
            return Connection.GetString(sql);
        }

        /// <summary>
        /// Read-only probe: no row is inserted, and both a missing key and an empty value come back
        /// as null.
        /// </summary>
        public string CheckString(string _param)
        {
            string sql = "Select val from CS_SETTINGS where param='" + Escape(_param) + "'";
            string retval = Connection.GetString(sql);
            if (false == string.IsNullOrEmpty(retval))
            {
                return retval;
            }
            else
            {
                return null;
            }
        }

        public void SetString(string _param, string _value)
        {
            CheckParamExists(_param);

            // Positional parameters: the value is added first and the key second to match the
            // order of the two question marks.
            string sql = "UPDATE CS_SETTINGS SET val=? where param=?";
            System.Data.Common.DbCommand cmd = Connection.CreateCommand(sql);
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)_value));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)_param));
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        public void InsertString(string _param, string _value)
        {
            // No existence check is made here, unlike SetString.
            string sql = "INSERT INTO CS_SETTINGS (param, val) VALUES (?, ?);";
            System.Data.Common.DbCommand cmd = Connection.CreateCommand(sql);
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)_param));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)_value));
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        public string GetString(string _param, string _default_value)
        {
            // Seeds the row with the given default if the key is missing, then reads it back, so a
            // new key returns that default.
            CheckStringExists(_param, _default_value);
            string sql = "Select val from CS_SETTINGS where param='" + Escape(_param) + "'";
            return Connection.GetString(sql);
        }

        public int GetInt(string _param)
        {
            CheckParamExists(_param);
            string sql = "Select val from CS_SETTINGS where param='" + Escape(_param) + "'";
            // A result of -1 from the connection is returned as 0, so a stored -1 also reads as 0.
            int retval = Connection.GetInt(sql);
            if (-1 != retval)
            {
                return retval;
            }
            else
            {
                return 0;
            }
        }

        public void SetInt(string _param, int _value)
        {
            CheckParamExists(_param);

            string sql = "UPDATE CS_SETTINGS SET val='" + _value.ToString() + "' where param='" + Escape(_param) + "'";
            Connection.Execute(sql);
        }

        public int GetInt(string _param, int _default_value)
        {
            // Inserts the default if the key is missing, then reads through GetInt, so e.g. a new
            // key with default 5 returns 5.
            CheckInt(_param, _default_value);
            return GetInt(_param);
        }

        /// <summary>
        /// Inserts the key with the default's text, or an empty string when the default is null, if
        /// no row exists. Any exception from the count or the insert is swallowed and reported only
        /// as a false result, which the callers here do not check.
        /// </summary>
        private bool CheckParamExists(string _param, object _default_value = null)
        {
            try
            {
                var sql = "SELECT COUNT(*) FROM CS_SETTINGS WHERE param='" + Escape(_param) + "'";
                if (this.Connection.GetInt(sql) < 1)
                {
                    sql = "INSERT INTO CS_SETTINGS VALUES('" + Escape(_param) + "', '" + Escape((_default_value ?? "").ToString()) + "')";
                    this.Connection.Execute(sql);
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        private bool CheckStringExists(string _param, string _default_value)
        {
            string sql = "Select count(*) from CS_SETTINGS where param='" + Escape(_param) + "'";
            if (Connection.GetInt(sql) < 1)
            {
                sql = "Insert into CS_SETTINGS values('" + Escape(_param) + "', '" + Escape(_default_value) + "')";
                Connection.Execute(sql);
            }
            return true;
        }

        private bool CheckInt(string _param, int _default_value)
        {
            string sql = "Select count(*) from CS_SETTINGS where param='" + Escape(_param) + "'";
            if (Connection.GetInt(sql) < 1)
            {
                // The integer is written as a bare numeric literal, not as a quoted string as in
                // CheckStringExists.
                sql = "Insert into CS_SETTINGS values('" + Escape(_param) + "', " + _default_value.ToString() + ")";
                Connection.Execute(sql);
            }
            return true;
        }

        private void CreatePathDataAdapter()
        {
            this.daPathes?.Dispose();
            this.daPathes = new SQLiteDataAdapter();

            // CHANGE_ACTION is a constant text column added to every row; it is not a table column
            // and is not written back.
            var sql = "SELECT PROPERTY, FILE_TYPES, DIR, 'Ändern' AS CHANGE_ACTION FROM CS_PATHES;";
            var cmd = (SQLiteCommand)this.Connection.CreateCommand(sql);
            this.daPathes.SelectCommand = cmd;

            // Only DIR is written back, keyed by PROPERTY; the two parameters are added in the
            // order of the question marks and map to the DataTable's source columns.
            sql = "UPDATE CS_PATHES SET DIR = ? WHERE PROPERTY = ?";
            cmd = (SQLiteCommand)this.Connection.CreateCommand(sql);
            cmd.Parameters.Add("DIR", System.Data.DbType.String, 100, "DIR");
            cmd.Parameters.Add("O_PROP", System.Data.DbType.String, 250, "PROPERTY");
            this.daPathes.UpdateCommand = cmd;
        }

        public void DisposePathDataAdapter()
        {
            this.daPathes?.Dispose();
            this.daPathes = null;
        }

        internal DataTable GetPathes()
        {
            if (null == this.daPathes)
            {
                CreatePathDataAdapter();
            }
            else
            {
                // A reused adapter is pointed at the connection's current SQLiteConnection before
                // filling, so it follows a replaced connection.
                this.daPathes.SelectCommand.Connection = this.Connection.SQLiteConnection;
                this.daPathes.UpdateCommand.Connection = this.Connection.SQLiteConnection;
            }

            var dt = new DataTable();
            this.daPathes.Fill(dt);

            // default values for initialization
            if (0 == dt.Rows.Count)
            {
                // An empty table is seeded with two rows whose directories are NULL and then
                // refilled, so callers always see these two properties.
                var sql = "INSERT INTO CS_PATHES(DIR, FILE_TYPES, PROPERTY )" +
                          "VALUES(NULL,'Urkunden', 'de.allalia.ChampionSeries.Modules.Certification.DocumentRoot'), " +
                          "(NULL,'Exporte', 'de.allalia.ChampionSeries.Modules.Configurator.Pathes.Export')";
                this.Connection.Execute(sql);
                this.daPathes.Fill(dt);
            }

            return dt;
        }

        internal void SetPathes(DataTable dtPathes)
        {
            // Applies the changed rows of the table through the adapter's commands.
            this.daPathes?.Update(dtPathes);
        }

        internal void LoadPathes()
        {
            DataTable dtPathes = GetPathes();

            foreach (DataRow dr in dtPathes.Rows)
            {
                string key = dr["PROPERTY"].ToString();
                // A NULL DIR converts to an empty string through DBNull.ToString, so the property
                // is set to "".
                string dir = dr["DIR"].ToString();

                ApplicationProperties.Set(key, dir);
            }
        }
    }
}
