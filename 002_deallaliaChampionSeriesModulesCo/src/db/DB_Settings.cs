using de.allalia.Framework.Database;
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	/// <summary>
	/// Key/value settings stored in CS_SETTINGS, plus the folder paths stored in CS_PATHES. Most
	/// getters first insert a missing key with a default value.
	/// </summary>
	public class DB_Settings
	{
        private static SQLiteDataAdapter daPathes;

        /// <summary>
        /// Gets the boolean value of a sting attribute from the settings table.
        /// </summary>
        /// <param name="_param">the param to get</param>
        /// <param name="_default">the default (standard) value if no value stored.</param>
        /// <returns>the stored boolean value</returns>
        public static bool GetBoolean(string _param, bool _default = false)
		{
            // The key is created before it is read, so the read normally finds a row. The fallback
            // lambda only runs if GetBoolean cannot use the stored value.
            CheckParamExists(_param, _default);
            string strSQL = "SELECT val FROM CS_SETTINGS WHERE param='" + EscapeSql(_param) + "'";
            return DBAccess.Connection.GetBoolean(strSQL, () =>
            {
                SetBoolean(_param, _default);
                return _default;
            });
		}

        /// <summary>
        /// Sets the boolean value of a string attribute in the settings table.
        /// </summary>
        /// <param name="_param">The attribute to set.</param>
        /// <param name="_value">The boolean value.</param>
		public static void SetBoolean(string _param, bool _value)
		{
			// The value is stored as bool.ToString(), meaning "True" or "False".
			string strSQL = "UPDATE CS_SETTINGS SET val='" + _value.ToString() + "' where param='" + EscapeSql(_param) + "'";
            DBAccess.Connection.Execute(strSQL);
		}

        /// <summary>
        /// Gets the string value of the given attribute from the settings table.
        /// </summary>
        /// <param name="_param">the attribute to query.</param>
        /// <returns>the stored string.</returns>
		public static string GetString(string _param)
        {
            // A missing key is inserted with an empty value, so the result is an empty value, not
            // null.
            CheckParamExists(_param);
            string sSQL = "Select val from CS_SETTINGS where param='" + EscapeSql(_param) + "'";
            return DBAccess.Connection.GetString(sSQL, null);
        }

        /// <summary>
        /// Gets the string value stored under the given attribute. If not existent, null is returned.
        /// </summary>
        /// <param name="_param">the param to query.</param>
        /// <returns>the string value or null.</returns>
        public static string CheckString(string _param)
        {
            // This does not create the key. A missing key and an empty value both return null.
            string sSQL = "Select val from CS_SETTINGS where param='" + EscapeSql(_param) + "'";
            string value = DBAccess.Connection.GetString(sSQL, null);
            return (string.IsNullOrEmpty(value) ? null : value);
        }

        /// <summary>
        /// Sets the string value of the given attribute in the settings table.
        /// </summary>
        /// <param name="_param">the attribute to set.</param>
        /// <param name="_value">the string value to set.</param>
		public static void SetString(string _param, string _value)
        {
            // The key is ensured first, because the UPDATE alone would change nothing for a
            // missing key.
            CheckParamExists(_param);
            string strSQL = "UPDATE CS_SETTINGS SET val=? where param=?";
            var mCommand = DBAccess.Connection.CreateCommand(strSQL);

            mCommand.Parameters.Add(new SQLiteParameter(DbType.String, (object)_value));
            mCommand.Parameters.Add(new SQLiteParameter(DbType.String, (object)_param));

            mCommand.ExecuteNonQuery();
            mCommand.Dispose();
        }

        /// <summary>
        /// Inserts the string attribute to the settings table, e.g. to a missing attribute param.
        /// </summary>
        /// <param name="_param">the attribute to create.</param>
        /// <param name="_value">the value to create.</param>
        public static void InsertString(string _param, string _value)
        {
            // This throws if the key already exists and the table enforces unique keys. Use
            // SetString for existing keys.
            string strSQL = "INSERT INTO CS_SETTINGS (param, val) VALUES (?, ?);";
            var mCommand = DBAccess.Connection.CreateCommand(strSQL);

            mCommand.Parameters.Add(new SQLiteParameter(DbType.String, (object)_param));
            mCommand.Parameters.Add(new SQLiteParameter(DbType.String, (object)_value));

            mCommand.ExecuteNonQuery();
            mCommand.Dispose();
        }

        /// <summary>
        /// Gets the string value from the given attribute. If it does not exist, 
        /// the default (standard) value is written to the db and returned.
        /// </summary>
        /// <param name="_param">the attribute to query</param>
        /// <param name="_default_value">the default value if not existent.</param>
        /// <returns>the stored (or if not existent, the default) string value.</returns>
        public static string GetString(string _param, string _default_value)
        {
            CheckStringExists(_param, _default_value);

            string sSQL = "Select val from CS_SETTINGS where param='" + EscapeSql(_param) + "'";
            return DBAccess.Connection.GetString(sSQL, null);            
        }

        /// <summary>
        /// Gets the integer value from the given attribute. Returns 0, if the attribute does not exist.
        /// </summary>
        /// <param name="_param">the attribute to get.</param>
        /// <returns>the stored value or 0</returns>
        public static int GetInt(string _param)
        {
            CheckParamExists(_param);

            string sSQL = "Select val from CS_SETTINGS where param='" + EscapeSql(_param) + "'";
            // -1 is the "no value" marker, so a stored -1 also comes back as 0.
            int value = DBAccess.Connection.GetInt(sSQL, -1);
            return (value != -1 ? value : 0);
        }

        /// <summary>
        /// Sets an integer value to the given attribute. The attribute is created if it does not exist.
        /// </summary>
        /// <param name="_param">the attribute to set.</param>
        /// <param name="_value">the value to store.</param>
        public static void SetInt(string _param, int _value)
        {
            CheckParamExists(_param);

            string strSQL = "UPDATE CS_SETTINGS SET val='" + _value.ToString() + "' where param='" + EscapeSql(_param) + "'";
            DBAccess.Connection.Execute(strSQL);
        }

        /// <summary>
        /// Gets the int value from the given attribute in the settings table. If the attribute does not exist,
        /// the default value is stored and returned.
        /// </summary>
        /// <param name="_param">the attribute to query.</param>
        /// <param name="_default_value">the default (standard) value if not existent.</param>
        /// <returns>the stored int value or the default value.</returns>
        public static int GetInt(string _param, int _default_value)
        {
            CheckInt(_param, _default_value);
            return GetInt(_param);
        }

        #region assistant checks
		private static bool CheckParamExists(string _param, object _default_value = null)
        {
			try
			{
				string sSQL = "SELECT COUNT(*) FROM CS_SETTINGS WHERE param='" + EscapeSql(_param) + "'";
                if (DBAccess.Connection.GetInt(sSQL, -1) < 1)
                {
                    // Any database error is swallowed and reported only as false. A null default
                    // is stored as an empty string.
                    sSQL = "INSERT INTO CS_SETTINGS VALUES('" + EscapeSql(_param) + "', '" + EscapeSql((_default_value ?? "").ToString()) + "')";
                    DBAccess.Connection.Execute(sSQL);
                }
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Checks whether the param exists in the table.
        /// If not, the param is inserted with the given default value.
        /// </summary>
        /// <param name="_param">the param name.</param>
        /// <param name="_default_value">the default value if not existent.</param>
        /// <returns>true if param exists or was created.</returns>
        private static bool CheckStringExists(string _param, string _default_value)
        {
            string sSQL = "Select count(*) from CS_SETTINGS where param='" + EscapeSql(_param) + "'";
            if (DBAccess.Connection.GetInt(sSQL, -1) < 1)
            {
                sSQL = "Insert into CS_SETTINGS values('" + EscapeSql(_param) + "', '" + EscapeSql(_default_value) + "')";
                DBAccess.Connection.Execute(sSQL);
            }

           return true;
        }

        /// <summary>
        /// Checks whether the param exists in the table.
        /// If not, a new param attribute is inserted into the db with the given default value.
        /// </summary>
        /// <param name="_param">the param name.</param>
        /// <param name="_default_value">the default value if not existent.</param>
        /// <returns>true if param exists or was created.</returns>
        private static bool CheckInt(string _param, int _default_value)
        {
            string sSQL = "Select count(*) from CS_SETTINGS where param='" + EscapeSql(_param) + "'";
            if (DBAccess.Connection.GetInt(sSQL, -1) < 1)
            {
                // The default value is written unquoted, as a numeric literal.
                sSQL = "Insert into CS_SETTINGS values('" + EscapeSql(_param) + "', " + _default_value.ToString() + ")";
                DBAccess.Connection.Execute(sSQL);
            }

            return true;
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL string literal.
        /// </summary>
        /// <param name="_value">the value to escape.</param>
        /// <returns>the escaped value.</returns>
        private static string EscapeSql(string _value)
        {
            // Only single quotes are doubled; a null value stays null.
            return _value?.Replace("'", "''");
        }
        #endregion

        #region filepathes

        /// <summary>
        /// Creates the path data adapter storing the file pathes as used by the configurator.
        /// </summary>
        private static void CreatePathDataAdapter()
        {
            daPathes?.Dispose();
            daPathes = new SQLiteDataAdapter();

            // create select command
            string sSQL = "SELECT PROPERTY, FILE_TYPES, DIR, 'Ändern' AS CHANGE_ACTION FROM CS_PATHES;";
            // The CHANGE_ACTION column is constant, selected only so the table has an extra
            // column. It is not part of the update.
            var command = (SQLiteCommand)DBAccess.Connection.CreateCommand(sSQL);
            daPathes.SelectCommand = command;

            // create update command
            sSQL = "UPDATE CS_PATHES SET DIR = ? WHERE PROPERTY = ?";
            var cmdUpdate = (SQLiteCommand)DBAccess.Connection.CreateCommand(sSQL);
            // Parameters are positional ("?"), so the order here must match DIR and then PROPERTY
            // in the SQL.
            cmdUpdate.Parameters.Add("DIR", DbType.String, 100, "DIR");
            cmdUpdate.Parameters.Add("O_PROP", DbType.String, 250, "PROPERTY");
            daPathes.UpdateCommand = cmdUpdate;
        }

        public static void DisposePathDataAdapter()
        {
            daPathes?.Dispose();
            daPathes = null;
        }

        internal static DataTable GetPathes()
        {
            if (daPathes == null)
                CreatePathDataAdapter();
            else
            {
                // An existing adapter is rebound to the current connection, in case the connection
                // was replaced since the adapter was created.
                daPathes.SelectCommand.Connection = DBAccess.Connection.SQLiteConnection;
                daPathes.UpdateCommand.Connection = DBAccess.Connection.SQLiteConnection;
            }

            DataTable dt = new DataTable();
            daPathes.Fill(dt);
            return dt;
        }

        internal static void SetPathes(DataTable dtPathes)
        {
            // This does nothing until GetPathes has created the adapter.
            daPathes?.Update(dtPathes);
        }

        /// <summary>
        /// Loads the pathes from the db to the connected application properties. 
        /// </summary>
        internal static void LoadPathes()
        {
            var dt = GetPathes();
            foreach (DataRow row in dt.Rows)
            {
                string sProperty = row["PROPERTY"].ToString();
                string sDirectory = row["DIR"].ToString();

                de.allalia.Libraries.Properties.ApplicationProperties.Set(sProperty, sDirectory);
            }
        }
        #endregion
    }
}
