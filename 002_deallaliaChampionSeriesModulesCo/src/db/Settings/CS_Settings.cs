/*
 * Gives static access to a settings database file opened through the Jet OLE DB provider, with
 * settings kept as rows of table CS_SETTINGS (columns param and val). ConnectSettingsDB must run
 * first. It finds the file in the projects path, copies it from a set.bkp template when it is
 * missing, opens the shared static connection and runs CSSettingsUpdater. Every other method runs
 * its SQL over that one connection. The typed getters write a default row when a key is missing,
 * and the setters try an UPDATE first and INSERT only when no row matched.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using de.allalia.Framework;
using de.allalia.Libraries.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.db.updates;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.Settings
{
    public class CS_Settings
    {
        /// <summary>
        /// Shared by all methods and by CSSettingsUpdater through CS_DB_Settings_Connection; it is
        /// null until ConnectSettingsDB runs and again after disconnect.
        /// </summary>
        private static OleDbConnection _connection;

        /// <summary>
        /// One command object reused by GetStringBySelect, getString and setString; each of them
        /// resets CommandText and clears Parameters before executing, so nothing from the previous
        /// call carries over.
        /// </summary>
        private static OleDbCommand select = new OleDbCommand();

        public static OleDbConnection CS_DB_Settings_Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Returns true once the file is opened and updated. It returns false, after an alert, when
        /// neither "&lt;projects&gt;\set.&lt;ext&gt;" nor its template "&lt;projects&gt;\set.bkp"
        /// exists, or when opening or updating throws.
        /// </summary>
        public static bool ConnectSettingsDB()
        {
            string dataPath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
            string fileExt = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
            string connectionDB = dataPath + @"\set." + fileExt;
            string emptyDB = dataPath + @"\set.bkp";

            if (!System.IO.File.Exists(connectionDB))
            {
                if (!System.IO.File.Exists(emptyDB))
                {
                    ModuleContext.Instance.MessageBoxes.LogAlert((IWin32Window)null, "CS_Settings", "Failed to connect to database!\nDatabase file does not exist.");
                    return false;
                }
                else
                {
                    // The copy runs only after the check above found no target file, so File.Copy
                    // without overwrite does not meet an existing file.
                    System.IO.File.Copy(emptyDB, connectionDB);
                }
            }

            _connection = new OleDbConnection();
            // The Data Source is built from the same dataPath and extension as connectionDB, so it
            // names the file checked or copied above.
            _connection.ConnectionString = "User ID=Admin;Jet OLEDB:Database Password=" + DBAccess.DB_DRIVER +
                ";Data Source=\"" + dataPath + @"\set." + fileExt + "\";Provider=\"Microsoft.Jet.OLEDB.4.0\";";

            try
            {
                _connection.Open();
                select.Connection = _connection;

                // Datenbank aktualisieren.
                CSSettingsUpdater updater = new CSSettingsUpdater();
                // The updater must run after Open and after binding select, because it reads and
                // writes CSDBVersion through getInt and setInt on this connection.
                updater.setUp();

                return true;
            }
            catch (Exception e)
            {
                // Closes the connection whether the exception came from Open or from the updater,
                // and reports false to the caller.
                _connection.Close();
                ModuleContext.Instance.MessageBoxes.LogAlert((IWin32Window)null, "CS_Settings", "Failed to connect to data source:\n" + e.Message);
                return false;
            }
        }

        public static void disconnect()
        {
            // Precondition: ConnectSettingsDB has succeeded and disconnect has not run since, or
            // _connection is null here.
            _connection.Close();
            _connection = null;
        }

        /// <summary>
        /// Runs sSelect unchanged on the open connection and returns every row; when there are no
        /// rows, the table still has the result columns but is empty.
        /// </summary>
        public static DataTable getBySelect(string sSelect)
        {
            OleDbDataAdapter da = new OleDbDataAdapter(sSelect, _connection);
            DataTable dt = new DataTable();

            da.Fill(dt);
            da.Dispose();

            return dt;
        }

        /// <summary>
        /// Returns the number of rows affected, as reported by ExecuteNonQuery.
        /// </summary>
        public static int Execute(string sqlStatement)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = _connection;
            cmd.CommandText = sqlStatement;
            int count = cmd.ExecuteNonQuery();
            cmd.Dispose();

            return count;
        }

        /// <summary>
        /// Returns the first column of the first row as text, or null when there is no row or the
        /// value is DBNull.
        /// </summary>
        public static string GetStringBySelect(string sSelect) {
			select.Connection = _connection;
			select.CommandText = sSelect;
			select.Parameters.Clear();
			object result = select.ExecuteScalar();
			if (result == null || result == DBNull.Value) {
				return null;
			}
			return result.ToString();
		}

        /// <summary>
        /// Erfragt von DB unter 'param' den Wert als String
        /// </summary>
        /// <param name="_param"></param>
        /// <returns>Value</returns>
        public static string getString(string _param)
        {
            select.Connection = _connection;
            select.CommandText = @"select val from CS_SETTINGS where param=?";
            select.Parameters.Clear();
            select.Parameters.AddWithValue("@param", _param ?? string.Empty);
            object value = select.ExecuteScalar();

            // ExecuteScalar returns null only when no row exists. A row whose val is DBNull skips
            // this branch and yields an empty string, since DBNull.ToString() is empty.
            if (value == null)
            {
                // The default is written back so the next read finds the row and skips this
                // branch.
                string defValue = PublicConstants.Settings.DefaultValues.GetValue(_param);
                setString(_param, defValue);
                return defValue;
            }
            return value.ToString();
        }

        /// <summary>
        /// Setzt unter '_param' den Wert '_value' in die 'CS_SETTINGS' Tabelle
        /// </summary>
        /// <param name="_param">Parameter</param>
        /// <param name="_value">Wert</param>
        public static void setString(string _param, string _value)
        {
            select.Connection = _connection;
            select.CommandText = @"UPDATE CS_SETTINGS SET val=? where param=?";
            select.Parameters.Clear();
            // OleDb binds '?' placeholders by position, not by name, so val must be added before
            // param to match the SQL.
            select.Parameters.AddWithValue("@val", _value ?? string.Empty);
            select.Parameters.AddWithValue("@param", _param ?? string.Empty);
            // Zero affected rows means no row has this param yet. The INSERT then creates it, and
            // a failing insert is only written to the console.
            if (select.ExecuteNonQuery() == 0)
            {
                try
                {
                    select.CommandText = @"INSERT INTO CS_SETTINGS(param, val) values (?, ?)";
                    select.Parameters.Clear();
                    // Positional binding again: this INSERT lists param before val, so the order
                    // is the reverse of the UPDATE.
                    select.Parameters.AddWithValue("@param", _param ?? string.Empty);
                    select.Parameters.AddWithValue("@val", _value ?? string.Empty);
                    select.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Erfragt von DB unter 'param' den Wert als Boolean
        /// </summary>
        /// <param name="_param"></param>
        /// <returns>Value</returns>
        public static bool getBoolean(string _param)
        {
            OleDbCommand command = new OleDbCommand();
            command.Connection = _connection;
            command.CommandText = "SELECT val FROM CS_SETTINGS WHERE param=?";
            command.Parameters.AddWithValue("@param", _param ?? string.Empty);
            object value = command.ExecuteScalar();

            // A missing row, a DBNull value or an empty string stores "False" and returns false.
            // Any other text goes to bool.Parse, which accepts only "True" or "False" in any
            // casing and otherwise throws FormatException.
            if (value == null || value == DBNull.Value || value.ToString().Equals(string.Empty))
            {
                setBoolean(_param, false);
                return false;
            }

            command.Dispose();
            return bool.Parse(value.ToString());
        }

        /// <summary>
        /// Setzt unter '_param' den Wert '_value' in die 'CS_SETTINGS' Tabelle
        /// </summary>
        /// <param name="_param">Parameter</param>
        /// <param name="_value">Wert</param>
        public static void setBoolean(string _param, bool _value)
        {
            OleDbCommand command = new OleDbCommand();
            command.Connection = _connection;
            command.CommandText = "UPDATE CS_SETTINGS SET val=? WHERE param=?";
            // bool.ToString gives "True" or "False", which is exactly what getBoolean parses back.
            command.Parameters.AddWithValue("@val", _value.ToString());
            command.Parameters.AddWithValue("@param", _param ?? string.Empty);
            if (command.ExecuteNonQuery() == 0)
            {
                command.CommandText = "INSERT INTO CS_SETTINGS (param, val) VALUES(?, ?)";
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@param", _param ?? string.Empty);
                command.Parameters.AddWithValue("@val", _value.ToString());
                command.ExecuteNonQuery();
            }
            command.Dispose();
        }

        /// <summary>
        /// Erfragt von DB unter 'param' den Wert als int
        /// </summary>
        /// <param name="param"></param>
        /// <returns>Value</returns>
        public static int getInt(string param)
        {
            OleDbCommand command = new OleDbCommand();
            command.Connection = _connection;
            command.CommandText = "select val from CS_SETTINGS where param=?";
            command.Parameters.AddWithValue("@param", param ?? string.Empty);
            object value = command.ExecuteScalar();
            command.Dispose();
            // A missing or empty value stores 0 and returns 0. Non-numeric text makes int.Parse
            // throw, and CSSettingsUpdater.setUp relies on catching that.
            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString()))
            {
                setInt(param, 0);
                return 0;
            }
            return int.Parse(value.ToString());
        }

        /// <summary>
        /// Setzt unter 'param' den Wert 'value' in die 'CS_SETTINGS' Tabelle
        /// </summary>
        /// <param name="param">Parameter</param>
        /// <param name="value">Wert</param>
        public static void setInt(string param, int value)
        {
            // Like setString and setBoolean, an INSERT follows when the UPDATE affects no rows
            // because the param row does not exist yet.
            OleDbCommand command = new OleDbCommand();
            command.Connection = _connection;
            command.CommandText = "UPDATE CS_SETTINGS SET val=? where param=?";
            // The int is stored as decimal text, for example 2003 becomes "2003".
            command.Parameters.AddWithValue("@val", value.ToString());
            command.Parameters.AddWithValue("@param", param ?? string.Empty);
            if (command.ExecuteNonQuery() == 0)
            {
                command.CommandText = "INSERT INTO CS_SETTINGS (param, val) VALUES(?, ?)";
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@param", param ?? string.Empty);
                command.Parameters.AddWithValue("@val", value.ToString());
                command.ExecuteNonQuery();
            }
            command.Dispose();
        }
    }
}
