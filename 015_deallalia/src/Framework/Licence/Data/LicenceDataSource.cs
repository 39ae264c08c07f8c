/*
 * Reads and writes the used-licence value kept in the CS_SETTINGS table of an SQLite database. The
 * database's data source comes from application properties. Connect must be called before
 * UsedLicenses is read or written, and Close releases the connection. A missing value is written
 * back as "0000" on first read.
 */
using de.allalia.Framework.Database;
using static de.allalia.Framework.Database.Constants;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.Properties;
using System;

namespace de.allalia.Framework.Licence.Data {
    public class LicenceDataSource {
        #region class variables

        private Connection _connection;

        #endregion

        #region Class

        public LicenceDataSource() { }

        #region Methods

        public bool Connect()
        {
            // Each call replaces _connection with a new one, so call Close before reconnecting to
            // release the old one.
            _connection = new Connection(DbType.SQLITE)
            {
                DataSource = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.DataSource").ToString()
            };
            return _connection.Connect();
        }

        public void Close()
        {
            if (this._connection != null)
            {
                this._connection.Close();
                // Clearing the field makes a second Close do nothing.
                this._connection = null;
            }
        }

        #endregion

        #endregion

        #region properties

        public string UsedLicenses
        {
            get
            {
                string sSql = "select val from CS_SETTINGS where param='auto_db'";
                object test = _connection.GetString(sSql);

                // A missing row and a NULL column both count as absent. The default is stored
                // through the setter, so later reads find a row.
                if ((test == null) || (test == DBNull.Value))
                {
                    String result = "0000";

                    this.UsedLicenses = result;
                    return result;
                }
                else
                {
                    return test.ToString();
                }
            }
            set
            {
                string sSql = "UPDATE CS_SETTINGS SET val='" + EscapeSql(value) + "' where param='auto_db'";
                // Execute returning 0 affected rows means no 'auto_db' row exists yet, so one is
                // inserted instead. Insert failures are only logged to Err and are not rethrown.
                if (this._connection.Execute(sSql) == 0)
                {
                    try
                    {
                        sSql = "INSERT INTO CS_SETTINGS(param, val) values ('auto_db', '" + EscapeSql(value) + "')";
                        this._connection.Execute(sSql);
                    }
                    catch (Exception e)
                    {
                        Err.WriteLine(this.GetType().Name, e.Message);
                    }
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Doubles single quotes so that a'b becomes a''b inside the string literal; null stays
        /// null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
