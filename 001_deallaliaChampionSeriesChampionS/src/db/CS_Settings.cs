/*
 * Gives static access to a CS_SETTINGS table of param/val text pairs in a Jet database file named
 * set.<extension> in the projects folder. ConnectSettingsDB must succeed before any other call,
 * since all methods share the static _connection; disconnect sets it to null, so later calls fail
 * until it connects again. The string, boolean and int getters write a default back when a param
 * has no row (string: the defaults table, boolean: false, int: 0). setString and setBoolean try an
 * UPDATE and INSERT when no row changed; setInt only updates. getString and setString reuse one
 * shared command object.
 */
using System;
using System.Data.OleDb;
using de.allalia.Libraries.IO;
using System.Data;
using de.allalia.Libraries.Properties;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.ChampionShot.db
{
    public class CS_Settings
    {
        /// <summary>
        /// Shared by getString and setString; each call resets its text and parameters, so
        /// overlapping calls from two threads would overwrite each other.
        /// </summary>
        private static OleDbCommand select = new OleDbCommand();

        private static OleDbConnection _connection;

        public static OleDbConnection CS_DB_Settings_Connection
        {
            get
            {
                return _connection;
            }
        }

        /// <summary>
        /// Its value is placed in the connection string as the Jet OLEDB database password.
        /// </summary>
        private static string DB_DRIVER
        {
            get
            {
                return "<database-password>";
            }
        }

        public static bool ConnectSettingsDB()
        {
            string dbPath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
            string dbExtension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
            _connection = new OleDbConnection();
            // For example, dbPath "D:\proj" and extension "mdb" give Data
            // Source="D:\proj\set.mdb".
            _connection.ConnectionString = "" +
                "User ID=Admin;" +
                "Jet OLEDB:Database Password=" + DB_DRIVER + ";" +
                "Data Source=\"" + dbPath + "\\set." + dbExtension + "\";" +
                "Provider=\"Microsoft.Jet.OLEDB.4.0\";";

            try
            {
                _connection.Open();
                select.Connection = _connection;
                return true;
            }
            catch (Exception e)
            {
                // The failed connection stays assigned rather than null, so callers must check the
                // false result before using any other method.
                _connection.Close();
                Log.Out.WriteLine("CS_Setting", "Failed to connect to data source:\n" + e.Message);

                // The message box is modal, so the caller blocks until the user closes it.
                MessageBox.Show(Mainframe.Instance,
                    "Failed to connect to data source:\n" + e.Message,
                    "Abbruch",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return false;
            }
        }

        public static void disconnect()
        {
            // Throws NullReferenceException if called when no connection is assigned, for example
            // a second disconnect in a row.
            _connection.Close();
            _connection = null;
        }

        public static DataTable getBySelect(string sSelect)
        {
            // The text runs exactly as given; Fill uses the already open connection and leaves it
            // open.
            OleDbDataAdapter oAdapter = new OleDbDataAdapter(sSelect, _connection);
            DataTable dtSettings = new DataTable();
            oAdapter.Fill(dtSettings);
            oAdapter.Dispose();
            return dtSettings;
        }

        public static int Execute(string sqlStatement)
        {
            OleDbCommand cmd = new OleDbCommand()
            {
                Connection = _connection,
                CommandText = sqlStatement
            };
            // Returns the number of rows affected; the statement text is sent without parameters.
            int result = cmd.ExecuteNonQuery();
            cmd.Dispose();
            return result;
        }

        public static string getString(string _param)
        {
            select.Connection = _connection;
            // OLE DB binds ? placeholders by position, not by the names given to AddWithValue, so
            // parameters must be added in placeholder order.
            select.CommandText = "select val from CS_SETTINGS where param=?";
            select.Parameters.Clear();
            select.Parameters.AddWithValue("param", _param ?? string.Empty);
            Object result = select.ExecuteScalar();

            // ExecuteScalar gives null only when no row matches; a row whose val is null yields
            // DBNull, whose ToString returns an empty string.
            if (result == null)
            {
                // Storing the default means the next call finds a row instead of looking up the
                // defaults again.
                string value = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Settings.DefaultValues.GetValue(_param);
                setString(_param, value);
                return value;
            }

            return result.ToString();
        }

        public static void setString(string _param, string _value)
        {
            select.Connection = _connection;
            select.CommandText = "UPDATE CS_SETTINGS SET val=? where param=?";
            select.Parameters.Clear();
            select.Parameters.AddWithValue("val", _value ?? string.Empty);
            select.Parameters.AddWithValue("param", _param ?? string.Empty);

            // Zero updated rows means the param has no row yet; the INSERT then binds param first
            // and val second, matching its own column list.
            if (select.ExecuteNonQuery() == 0)
            {
                try
                {
                    select.CommandText = "INSERT INTO CS_SETTINGS(param, val) values (?, ?)";
                    select.Parameters.Clear();
                    select.Parameters.AddWithValue("param", _param ?? string.Empty);
                    select.Parameters.AddWithValue("val", _value ?? string.Empty);
                    select.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // An insert failure is only printed to the console and the caller is not told.
                    Console.WriteLine(e.Message);
                }
            }
        }

        public static bool getBoolean(string _param)
        {
            OleDbCommand selectCmd = new OleDbCommand();
            selectCmd.Connection = _connection;
            selectCmd.CommandText = "SELECT val FROM CS_SETTINGS WHERE param=?";
            selectCmd.Parameters.AddWithValue("param", _param ?? string.Empty);
            Object result = selectCmd.ExecuteScalar();

            // Missing or empty values are stored as false so the row exists from then on.
            if (result == null || result == DBNull.Value || result.ToString().Equals(""))
            {
                setBoolean(_param, false);
                return false;
            }
            selectCmd.Dispose();
            // Boolean.Parse accepts "True"/"False" in any case, which round-trips the text
            // setBoolean stores; any other text throws FormatException.
            return Boolean.Parse(result.ToString());
        }

        public static void setBoolean(string _param, Boolean _value)
        {
            OleDbCommand selectUpdCmd = new OleDbCommand();
            selectUpdCmd.Connection = _connection;
            selectUpdCmd.CommandText = "UPDATE CS_SETTINGS SET val=? WHERE param=?";
            selectUpdCmd.Parameters.AddWithValue("val", _value.ToString());
            selectUpdCmd.Parameters.AddWithValue("param", _param ?? string.Empty);

            if (selectUpdCmd.ExecuteNonQuery() == 0)
            {
                selectUpdCmd.CommandText = "INSERT INTO CS_SETTINGS (param, val) VALUES(?, ?)";
                selectUpdCmd.Parameters.Clear();
                selectUpdCmd.Parameters.AddWithValue("param", _param ?? string.Empty);
                selectUpdCmd.Parameters.AddWithValue("val", _value.ToString());
                selectUpdCmd.ExecuteNonQuery();
            }

            selectUpdCmd.Dispose();
        }

        public static int getInt(string param)
        {
            OleDbCommand cmd = new OleDbCommand()
            {
                Connection = _connection,
                CommandText = "select val from CS_SETTINGS where param=?"
            };
            cmd.Parameters.AddWithValue("param", param ?? string.Empty);

            Object value = cmd.ExecuteScalar();
            cmd.Dispose();

            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString()))
            {
                // Creates the row with "0" through a plain INSERT.
                insertInt(param, 0);
                return 0;
            }

            // Throws FormatException for non-numeric text such as "True".
            return int.Parse(value.ToString());
        }

        public static void setInt(string param, int value)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = _connection;
            cmd.CommandText = "UPDATE CS_SETTINGS SET val=? where param=?";
            cmd.Parameters.AddWithValue("val", value.ToString());
            cmd.Parameters.AddWithValue("param", param ?? string.Empty);
            // The affected-row count is ignored, so a param with no row is not stored; getInt or
            // insertInt must create the row first.
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        public static void insertInt(string param, int value)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = _connection;
            // With no column list, values fill the table's columns in their defined order: the
            // name goes into the first column and the value into the second.
            cmd.CommandText = "INSERT INTO CS_SETTINGS values(?, ?);";
            cmd.Parameters.AddWithValue("param", param ?? string.Empty);
            cmd.Parameters.AddWithValue("val", value.ToString());
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
    }
}
