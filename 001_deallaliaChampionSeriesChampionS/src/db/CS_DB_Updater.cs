/*
 * Upgrades the settings database schema: setUp reads the stored CSDBVersion and, for 0 or 2000,
 * creates the CS_STATISTICS table on the shared settings connection, storing 2001 only after the
 * create succeeds. Errors are logged, not rethrown.
 */
using de.allalia.Libraries.IO;
using System;
using System.Data.OleDb;

namespace de.allalia.ChampionSeries.ChampionShot.db
{
    public class CS_DB_Updater
    {
        private const int SETTINGS_DB_VERSION = 2001;

        public void setUp()
        {
            int CSDBVersion = 0;
            // If reading fails, the version stays 0 and the upgrade is attempted.
            try { CSDBVersion = CS_Settings.getInt("CSDBVersion"); }
            catch (Exception Ex) { Log.Err.WriteLine((object)"CS_DB_Updater - getInt-Error", Ex.Message); }

            // Any other value, including 2001, leaves the database untouched.
            switch (CSDBVersion)
            {
                case 0:
                case 2000:
                    if (this.updateToDBVersion2001())
                    {
                        // Written only on success, so a failed create is retried on the next
                        // setUp.
                        CS_Settings.setInt("CSDBVersion", SETTINGS_DB_VERSION);
                    }
                    break;
            }
        }

        private bool updateToDBVersion2001()
        {
            try
            {
                Log.Out.WriteLine(this, "Update CS-Settings to DBVersion 2001");
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = CS_Settings.CS_DB_Settings_Connection;
                cmd.CommandText = "CREATE TABLE CS_STATISTICS (description Text(100), viewStarts YesNo, viewTeams YesNo, hideWithoutStart YesNo, filterType Integer, filter memo)";

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception Ex)
            {
                Log.Err.WriteLine((object)"CS_DB_Updater (2001)", Ex.Message);
                // False keeps the stored version unchanged.
                return false;
            }
            return true;
        }

    }
}
