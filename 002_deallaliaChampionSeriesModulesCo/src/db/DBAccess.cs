using System;
using System.Security;
using System.Windows.Forms;


using de.allalia.Framework.Database;
using static de.allalia.Framework.Database.Constants;

using de.allalia.Libraries.IO;
using de.allalia.Libraries.Utils;

using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;

using de.allalia.ChampionSeries.Framework.Objects.Rules;

using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    /// <summary>
    /// Bietet Zugriff auf die DB. Ist derzeit statisch.
    /// </summary>
    public class DBAccess
    {
        /// <summary>
        /// veraltet
        /// </summary>
        [Obsolete("veraltet!", true)]
        public static string DBFile
        {
            get { return Connection.DataSource; }
        }

        /// <summary>
        /// Kennwort der Einstellungsdatenbank (Jet); wie in den anderen Einstellungsklassen nicht
        /// mitgeliefert.
        /// </summary>
        public static string DB_DRIVER
        {
            get { return "<database-password>"; }
        }

        /// <summary>
        /// Data Adapter DBS
        /// </summary>
        private static DataAdapter DataAdapter { get; set; }

        /// <summary>
        /// Database Connection
        /// </summary>
        public static Connection Connection { get; private set; }


        /// <summary>
        /// Instance of DBUpdater, to update DBAccess in newer versions
        /// </summary>
        /// <returns>DBUpdates</returns>
        public static updates.DBUpdater CreateUpdater()
        {
            return new updates.DBUpdater(Connection, Settings, true, AssociationExt.Get(LicenceHost.CurrentLicence.Association));
        }

        /// <summary>
        /// DB-Settings
        /// </summary>
        public static DBSettings Settings { get; private set; }


        /// <summary>
        /// Verbindet zur Datenbank
        /// </summary>
        /// <param name="path">Pfad in dem die Datenbank liegt</param>
        /// <param name="filename">Name der Datenbank</param>
        /// <returns>true, wenns funktioniert</returns>
        public static bool Connect(string path, string filename)
        {
            return DBAccess.Connect(path + "\\" + filename);           
        }

        /// <summary>
        /// Oeffnet eine Datenbank
        /// </summary>
        /// <param name="file">Pfad und Dateiname (inklusive Extension) der Datenbank</param>
        /// <returns>true wenns funktioniert hat, false sonst</returns>
        public static bool Connect(string file)
        {
            // One DataAdapter is created once and reused for all later connections.
            if (DataAdapter == null)
                DataAdapter = new DataAdapter();

            try
            {
                // Verbindung wird durch den DataAdapter aufgebaut, ein Connection Objekt wird zurückgeliefert.
                // Dieses wird in einem Objekt der DBs Connection gespeichert.

                if (DataAdapter != null)
                {
                    // Replaces any existing Connection without closing it, so callers disconnect
                    // first, as GetExportConfig does.
                    Connection = DataAdapter.Open(DbType.SQLITE, file, null);
                }

                // Log erfolgreicher Verbindungsaufbau
                de.allalia.Libraries.IO.Log.Out.WriteLine(file + " connected");

                // ------------------------------------------------
                // Datenbank-spezifische Einstellungen aktualisieren
                Settings = new DBSettings(Connection);
                // A missing DBVersion setting must not cause the connect to fail, so this error is
                // ignored.
                try
                {
                    de.allalia.Libraries.IO.Log.Out.WriteLine("DB-Version: " + Settings.GetString("DBVersion"));
                }
                catch (Exception)
                { }

                //Log
                de.allalia.Libraries.IO.Log.Out.WriteLine("Log: " + DB_Starter.CountAllStarter() + " Starter in database");
                return true;
            }
            catch (Exception e)
            {
                // On any failure the connection is closed and cleared, so Connection is null after
                // a failed Connect.
                if (Connection != null)
                    Connection.Close();
                Connection = null;

                // Benutzerdefinierten Fehler lostreten
                IWin32Window owner = null;
                if (ModuleContext.Instance.Host != null && ModuleContext.Instance.Host.Form != null)
                    owner = ModuleContext.Instance.Host.Form;

                ModuleContext.Instance.MessageBoxes.LogAlert(owner, "Verbindung zur Meisterschaft fehlgeschlagen!\n",
                        "Failed to Connect to data source:\n" + e.Message);

                return false;
            }
        }

        /// <summary>
        /// Schließt die Datenbankverbindung
        /// </summary>
        public static void Disconnect()
        {
            if (Connection != null)
            {
                // The database is compressed on every disconnect, before its file is closed.
                Connection.Compress();
                if (DataAdapter != null) DataAdapter.Close(Connection.DataSource);
                Connection = null;
            }

            // Settings is used without a null check, so calling Disconnect before any successful
            // Connect throws.
            Settings.DisposePathDataAdapter();
            de.allalia.Libraries.IO.Log.Out.WriteLine("Configurator disconnected");
        }
    }

    /// <summary>
    /// Generische Klasse fuer DBS
    /// </summary>
    public class DBObjects : de.allalia.Framework.Database.DBObjects
    {
        /// <summary>
        /// All helpers here use the CHAMPIONSERIES database type, so callers never pass one.
        /// </summary>
        private const DbType sqlite = DbType.SQLITE;

        /// <summary>
        /// Liefert einen Wert als Boolean
        /// </summary>
        /// <param name="o">Object</param>
        /// <returns>Boolean</returns>
        public static new bool GetBoolean(object o)
        {
            return GetBoolean(sqlite, o, false);
        }

        /// <summary>
        /// Liefert ein Datum als DateTime
        /// </summary>
        /// <param name="o">Object</param>
        /// <returns>Datum</returns>
        public static new DateTime GetDate(object o)
        {
            return GetDate(sqlite, o);
        }

        /// <summary>
        /// Konvertiert ein Datum zum SqliteDate
        /// </summary>
        /// <param name="d">Datum</param>
        /// <returns>Datum als SqliteDate</returns>
        public static object ToDate(DateTime d)
        {
            return ToSqliteDate(d);
        }
    }
}
