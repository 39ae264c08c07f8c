using System;
using System.Data;
using System.Data.Odbc;

namespace de.allalia.ChampionSeries.Modules.Settings.db {

    using de.allalia.Framework.Database;
    using static de.allalia.Framework.Database.Constants;
    using static de.allalia.Libraries.IO.Log;
    using de.allalia.Libraries.IO.Output;
    /// <summary>
    /// A class representing the connection to the settings database.
    /// </summary>
    public class SettingsDatabaseConnection {

        /// <summary>
        /// Stores the module context.
        /// </summary>
        private readonly ModuleContext moduleContext;

        private DataAdapter dataAdapter;

        private Connection connection;

        /// <summary>
        /// Returns the connection to the database.
        /// </summary>
        public Connection Connection => connection;

        /// <summary>
        /// The constructor of the connection.
        /// </summary>
        public SettingsDatabaseConnection(ModuleContext moduleContext) {
            this.moduleContext = moduleContext;
        }

        /// <summary>
        /// Connects to the settings database.
        /// </summary>
        public bool Connect() {
            // The settings file lives in the projects folder; for extension "mdb" the path is
            // "<projects>\set.mdb".
            string path = de.allalia.Libraries.Properties.ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
            string dbExtension = de.allalia.Libraries.Properties.ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
            string file = path + "\\set." + dbExtension;
            // The backup always uses the fixed extension "bkp", whatever the project extension is.
            string fileBackup = path + "\\set.bkp";

            if (!System.IO.File.Exists(file)) {
                // A missing database is restored from the backup copy; an existing database file
                // is never overwritten.
                if (System.IO.File.Exists(fileBackup)) {                
                    System.IO.File.Copy(fileBackup, file);
                } else {
                    Out.WriteLine("Settings", "File not found:\n" + file);
                    Out.WriteLine("Settings", "File not found:\n" + fileBackup);
                    // Both paths are logged before the alert so the user message can stay short.
                    moduleContext.HostMessageBoxes.ShowAlert("Settings database file does not exist");
                    return false;
                }
            }

            dataAdapter = new DataAdapter();

            try {
                connection = dataAdapter.Open(DbType.MS_ACCESS, file, null);
            } catch(Exception ex) {            
                // Releases whatever the adapter holds for this file when opening fails.
                dataAdapter.Close(file);
                Out.WriteLine("Settings", "Failed to connect to data source:\n" + ex.Message);
                moduleContext.HostMessageBoxes.ShowAlert("Failed to connect to data source:\n" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disconnects.
        /// </summary>
        public void Disconnect() {
            connection?.Close();
            // Cleared so that a later Disconnect call does nothing.
            connection = null;
        }

        /// <summary>
        /// Executes a non-select SQL statement.
        /// </summary>
        /// <param name="sqlStatement"></param>
        /// <returns>The number of affected lines.</returns>
        public int Execute(string sqlStatement) {
            return connection.Execute(sqlStatement);
        }
        /// <summary>
        /// Executes a select SQL statement.
        /// </summary>
        /// <param name="sSelect"></param>
        /// <returns>The resulting table.</returns>
        public DataTable GetDataTable(string sSelect) {
            return connection.GetDataTable(sSelect);
        }

        /// <summary>
        /// Doubles single quotes so that a value can be used inside a SQL string literal.
        /// </summary>
        private static string Escape(string value) {
            // A null value stays null, and concatenating it produces an empty literal ''.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Retrieves a string from database.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetString(string param, string defaultValue = null) {
            string query = "SELECT val FROM CS_SETTINGS WHERE param='" + Escape(param) + "'";
            string result = connection.GetString(query, null);
            // A stored empty string is treated like a missing row and is replaced by the default.
            if (string.IsNullOrEmpty(result)) {
                // A null or empty default is returned without being written, so the row stays
                // absent.
                if (!string.IsNullOrEmpty(defaultValue)) {
                    SetString(param, defaultValue);
                }

                return defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Sets a string 
        /// </summary>
        /// <param name="_param"></param>
        /// <param name="_value"></param>
        public void SetString(string _param, string _value) {
            string query = "UPDATE CS_SETTINGS SET val='" + Escape(_value) + "' where param='" + Escape(_param) + "'";
            // Zero affected rows means the parameter has no row yet, so it is inserted.
            if (connection.Execute(query) == 0) {
                try {
                    connection.Execute("INSERT INTO CS_SETTINGS(param, val) values ('" + Escape(_param) + "', '" + Escape(_value) + "')");
                } catch (Exception ex) {
                    // Insert failures are only logged; the caller gets no signal that the value
                    // was not saved.
                    Err.WriteLine(GetType().Name, ex.Message);
                }
            }
        }


        /// <summary>
        /// Retrieves a string sent by a select query.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetStringFromQuery(string query, string defaultValue = null) {
            string result = connection.GetString(query, null);

            return string.IsNullOrEmpty(result) ? defaultValue : result;
        }

        /// <summary>
        /// Gets a boolean with the name param from the CS_SETTINGS database.
        /// If the given value is not in the database the defaultValue will
        /// be stored to it and returned.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public bool GetBoolean(string param, bool defaultValue = false) {
            string query = "SELECT val FROM CS_SETTINGS WHERE param='" + Escape(param) + "'";
            // The delegate runs only when no value is found, writing the default so later reads
            // find it.
            return connection.GetBoolean(query, delegate {
                SetBoolean(param, defaultValue);
                return defaultValue;
            });
        }

        /// <summary>
        /// Sets a boolean in the database or inserts set it newly, if not already set.
        /// </summary>
        /// <param name="_param"></param>
        /// <param name="_value"></param>
        public void SetBoolean(string _param, bool _value) {
            // The flag is stored as the text of bool.ToString(), such as "True" or "False".
            string query = "UPDATE CS_SETTINGS SET val='" + _value + "' WHERE param='" + Escape(_param) + "'";
            if (connection.Execute(query) == 0) {
                query = "INSERT INTO CS_SETTINGS (param, val) VALUES( '" + Escape(_param) + "', '" + _value + "')";
                connection.Execute(query);
            }
        }

        /// <summary>
        /// Retrieves an int from the database. If -1 is passed as the default value
        /// and there is no entry in the database with the given param 0 will be
        /// stored to the database (and will be returned.)
        /// </summary>
        /// <param name="param"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public int GetInt(string param, int defaultValue = -1) {
            string query = "SELECT val FROM CS_SETTINGS WHERE param='" + Escape(param) + "'";
            // -1 is the "not found" marker, so on -1 the stored text is checked: only a stored "-1"
            // is returned as it is; otherwise a default is inserted.
            int result = connection.GetInt(query, -1);
            if (result == -1 && connection.GetString(query, null) != "-1") {
                // A default of -1 is stored as 0; for example GetInt("x") on a missing row stores
                // and returns 0.
                int valToSet = defaultValue == -1 ? 0 : defaultValue;
                InsertInt(param, valToSet);
                return valToSet;
            }

            return result;
        }

        /// <summary>
        /// Sets the value of the param to value.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        public void SetInt(string param, int value) {
            // Only updates; if the row does not exist nothing is written.
            connection.Execute("UPDATE CS_SETTINGS SET val='" + value + "' WHERE param='" + Escape(param) + "'");
        }


        /// <summary>
        /// Inserts a new parameter/value pair into the databse.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        public void InsertInt(string param, int value) {
            // Relies on CS_SETTINGS having exactly the columns param and val in that order.
            connection.Execute("INSERT INTO CS_SETTINGS values('" + Escape(param) + "', '" + value + "');");
        }
    }
}
