/*
 * Opens an exported championship database and checks, before an import, that it was written under
 * the same licence as the running program. Check opens a SQLite connection with the configured
 * file and driver. It then reads the DB_DRIVER setting, closes the connection again, decrypts the
 * stored value and compares it with the current licence number. It returns null when the export
 * may be imported, and otherwise returns a user message while writing the reason to the licence
 * protocol.
 */
using System;
using System.Data;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.Framework.Database;
using DbType = de.allalia.Framework.Database.Constants.DbType;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Utils;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.import
{
    public class ImportDataSource
    {
        private readonly ExternCSConfig configObject;

        private Connection ccConnection;

        private DataAdapter DataAdapter { get; set; }

        public ImportDataSource(ExternCSConfig configObject)
        {
            this.configObject = configObject;
            this.DataAdapter = new DataAdapter();
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Returns null on success or an error message on failure. The field is never left pointing
        /// at a failed connection.
        /// </summary>
        private string Open()
        {
            if (this.ccConnection != null)
                this.ccConnection.Close();

            this.ccConnection = null;

            try
            {
                this.ccConnection = this.DataAdapter.Open(DbType.SQLITE, configObject.DBFile, configObject.DBDriver);
                return null;
            }
            catch (Exception e)
            {
                if (this.ccConnection != null)
                    this.ccConnection.Close();

                this.ccConnection = null;

                return "Verbindung konnte nicht hergestellt werden!\n" + e.Message;
            }
        }
        /// <summary>
        /// Waits after Close until the underlying SQLite connection reports Closed or disappears.
        /// Message processing keeps the UI responsive, and polling every 10 ms avoids spinning.
        /// </summary>
        private void Close()
        {
            if (ccConnection != null)
            {
                ccConnection.Close();
                while (ccConnection.SQLiteConnection?.State != ConnectionState.Closed)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                    if (ccConnection.SQLiteConnection == null)
                        break;
                }
                ccConnection = null;
            }
        }

        public string Check()
        {
            string strOpen = this.Open();
            if (strOpen != null)
                return strOpen;

            var licence = LicenceHost.CurrentLicence;

            var sql = "SELECT val FROM CS_SETTINGS WHERE param='" + PublicConstants.Settings.Names.DB_DRIVER + "'";

            string licenceStr = ccConnection.GetString(sql, null);

            // The connection is closed before the result is judged, so no return path below leaves
            // it open.
            this.Close();

            // A missing value counts as an export from an older program version, which did not
            // store the licence.
            if (licenceStr == null || licenceStr.Equals(DBNull.Value))
            {
                var msg = "Der Export wurde mit einer alten Programm-Version erstellt";
                LicenceHost.Instance.Protocoll.WriteLine(this, msg + " -> " + licence.ToString());
                return msg + "!\nDas Progamm muss zum Exportieren auf die neuste Version aktualisiert werden.";
            }
            else
            {
                // The stored value is encrypted. Only the decrypted text is compared with the
                // licence number.
                licenceStr = CryptUtil.DecryptMessage(licenceStr);

                if (licenceStr.Equals(licence.NumberString))
                {
                    return null;
                }
                else
                {
                    var msg = "Der Export wurde mit einer falschen Lizenz erstellt";
                    LicenceHost.Instance.Protocoll.WriteLine(this, msg + " -> FOUND " + licenceStr + " USED " + licence.ToString());
                    return msg + "!\nDer Import kann nur mit Meisterschaften gleicher Lizenz erfolgen.";
                }

            }
        }

    }
}
