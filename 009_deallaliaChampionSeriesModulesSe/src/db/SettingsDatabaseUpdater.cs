using System;

namespace de.allalia.ChampionSeries.Modules.Settings.db {

    using de.allalia.Framework.Database;
    using static de.allalia.Libraries.IO.Log;
    using System.Diagnostics;
    using static de.allalia.Framework.Database.Constants;
    /// <summary>
    /// A class updating the structure of the settings database.
    /// </summary>
    public class SettingsDatabaseUpdater {

        /// <summary>
        /// Row name in CS_SETTINGS that holds the schema version of this database.
        /// </summary>
        private const string DB_VERSION_PARAM = "CSDBVersion";
        /// <summary>
        /// Stores the database connection.
        /// </summary>
        private readonly Connection connection;

        private readonly SettingsDatabaseConnection settingsAdapter;

        /// <summary>
        /// The constructor of the updater.
        /// </summary>
        public SettingsDatabaseUpdater(SettingsDatabaseConnection settingsAdapter) {
            this.settingsAdapter = settingsAdapter;
            // Taken once at construction, so the settings connection must already be open.
            connection = settingsAdapter.Connection;
        }

        /// <summary>
        /// Sets up the database when the module is initialized.
        /// </summary>
        public void SetUp() {
            // Stays 0 if reading fails, so the switch runs the first upgrade step.
            int dbVersion = 0; // zero as default, if no DBVersion Entry has been found;
            try {
                // A missing version row is inserted as 0 by GetInt, so a new database starts at
                // version 0.
                dbVersion = settingsAdapter.GetInt(DB_VERSION_PARAM);
            } catch (Exception ex) {
                Err.WriteLine("CSSettingsUpdater - getInt-Error", ex.Message);
                // Only an UPDATE; with no existing row the version stays unwritten.
                settingsAdapter.SetInt(DB_VERSION_PARAM, dbVersion);
            }

            /*
             * First database version is 0 or 2000.
             * If there is version 2000, the connection will be set on version 2001
             * (2001 - first version of de connection with db version).
             */
            switch (dbVersion) {
                // From 0 or 2000 the later steps follow as long as each step succeeds.
                case 0:
                case 2000:
                    if (UpdateToDBVersion2001()) {
                        settingsAdapter.SetInt(DB_VERSION_PARAM, 2001);
                        goto case 2001;
                    }
                    // Break stops here only if the 2001 step failed.
                    break;

                case 2001:
                    if (UpdateToDBVersion2002()) {
                        settingsAdapter.SetInt(DB_VERSION_PARAM, 2002);
                        goto case 2002;
                    } 
                    // Continues to the 2003 step only if 2002 succeeded, otherwise the stored
                    // version stays at 2001.
                    break;

                case 2002:
                    if (UpdateToDBVersion2003()) {
                        settingsAdapter.SetInt(DB_VERSION_PARAM, 2003);
                    }
                    // Any other version, including 2003 and above, falls through the switch
                    // untouched.
                    break;
            }
        }


        /// <summary>
        /// Execute necessary settings so that database can be addresses
        /// with the db version 2001.
        /// </summary>
        private bool UpdateToDBVersion2001() {
            /* Creates table CS_STATISTICS. */
            try {
                Out.WriteLine(this, "Update CS-Settings to DBVersion 2001");
                // Creating a table that already exists throws, returns false and leaves the
                // version unchanged.
                string query = "CREATE TABLE CS_STATISTICS (description Text(100), viewStarts YesNo, viewTeams YesNo, hideWithoutStart YesNo, filterType Integer, filter memo)";
                connection.Execute(query);
                return true;
            } catch (Exception ex) {
                Err.WriteLine("CSSettingsUpdater (2001)", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Creates and fills CS_REGIONS; returns false on the first failing statement.
        /// </summary>
        private bool UpdateToDBVersion2002() {
            string current_update = "2002";
            LogUpdateLeadIn(current_update);
            bool return_value;
            try {
                // If a later insert fails the table already exists, so a rerun fails at CREATE
                // TABLE and the version stays at 2001.
                string query = "CREATE TABLE CS_REGIONS(REG_ID NUMBER, REG_NUM TEXT(10), REG_TEXT TEXT(200), REG_SHN TEXT(10))";
                connection.Execute(query);
                LogUpdate("Table CS_REGIONS created.");

                // REG_ID runs from 0 to 16 without gaps, and inserts rely on the column order of
                // the CREATE statement.
                connection.Execute("INSERT INTO CS_REGIONS VALUES (0, '01', 'rechter Niederrhein', 'RN')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (1, '012', 'Dinslaken', 'DL')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (2, '02', 'Ruhr-Emscher', 'RE')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (3, '03', 'linker Niederrhein', 'LN')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (4, '04', 'Neuss Mönchengladbach Grevenbroich', 'NG')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (5, '041', 'Düsseldorf', 'DD')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (6, '05', 'Bergisches Land', 'BL')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (7, '06', 'Aachen', 'AA')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (8, '07', 'Köln rechtsrheinisch', 'KR')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (9, '08', 'Köln linksrheinisch', 'KL')");

                connection.Execute("INSERT INTO CS_REGIONS VALUES (10, '09', 'Oberbergisches Land', 'OL')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (11, '10', 'Bonn', 'BO')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (12, '11', 'Koblenz', 'KO')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (13, '12', 'Trier', 'TR')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (14, '13', 'Altenkirchen-Oberwesterwald', 'AO')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (15, '14', 'Rheinhessen-Nahe Rhein Hunsrück', 'RR')");
                connection.Execute("INSERT INTO CS_REGIONS VALUES (16, '15', 'Obere Nahe Westrich', 'ON')");
                LogUpdate("Data for table CS_REGIONS created.");
                return_value = true;
            } catch (Exception e) {
                LogUpdateFailed(current_update, e.Message, e.StackTrace);
                return_value = false;
            }

            LogUpdateLeadOut(current_update);
            return return_value;
        }


        /// <summary>
        /// Altering CS_SETTINGS to make space for paths.
        /// </summary>
        /// <returns></returns>
        private bool UpdateToDBVersion2003() {
            string current_update = "2003";
            LogUpdateLeadIn(current_update);
            bool return_value;
            try {
                // Can be repeated safely enough that a failed earlier run is retried on the next
                // start while the version is 2002.
                string query = "ALTER TABLE CS_SETTINGS ALTER COLUMN VAL TEXT(250);";
                connection.Execute(query);
                LogUpdate("Column CS_SETTINGS.VAL altered.");
                return_value = true;
            } catch (Exception e) {
                LogUpdateFailed(current_update, e.Message, e.StackTrace);
                return_value = false;
            }

            LogUpdateLeadOut(current_update);
            return return_value;
        }
        
        /// <summary>
        /// Internal: Logging of Operations in Update Methods.
        /// </summary>
        /// <param name="current_update">Current update</param>
        private void LogUpdateLeadIn(string current_update) {
            Out.WriteLine();
            // ToString is not overridden here, so this logs the type name.
            Out.WriteLine("  Loggin from " + ToString());
            Out.WriteLine("  Starting Update CS-Settings-DB to Version " + current_update);    
        }

        /// <summary>
        /// Internal: Logging of Operations in Update Methods.
        /// </summary>
        /// <param name="text">Update Text</param>
        private void LogUpdate(string text) {
            Out.WriteLine("  " + text);
        }

        /// <summary>
        /// Internal: Logging of Operations in Update Methods.
        /// </summary>
        /// <param name="current_update">Current update.</param>
        /// <param name="message">Error message.</param>
        /// <param name="stack_trace">Stack Trace.</param>
        private void LogUpdateFailed(string current_update, string message, string stack_trace) {
            Out.WriteLine("  >>>>>>>>>>>>>>>  Update Failed    <<<<<<<<<<<<<<<");
            Out.WriteLine("  " + current_update + " for Settings DB failed");
            Out.WriteLine("  Error Message: " + message);
            Out.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace      <<<<<<<<<<<<<<<");
            Out.WriteLine("");
            Out.WriteLine(stack_trace);
            Out.WriteLine("");
            Out.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace End  <<<<<<<<<<<<<<<");

            // The same block goes to both the output and the error log.
            Err.WriteLine("  >>>>>>>>>>>>>>>  Update Failed    <<<<<<<<<<<<<<<");
            Err.WriteLine("  " + current_update + " for Settings DB failed");
            Err.WriteLine("  Error Message: " + message);
            Err.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace      <<<<<<<<<<<<<<<");
            Err.WriteLine("");
            Err.WriteLine(stack_trace);
            Err.WriteLine("");
            Err.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace End  <<<<<<<<<<<<<<<");
        }

        /// <summary>
        /// Internal: Logging of Operations in Update Methods.
        /// </summary>
        /// <param name="current_update">Current Update</param>
        private void LogUpdateLeadOut(string current_update) {
            // Written after failure as well, so "Finished" does not mean the update succeeded.
            Out.WriteLine("  Finished CS-Settings-DB Update to Version " + current_update);
            Out.WriteLine();
        }
    }
}
