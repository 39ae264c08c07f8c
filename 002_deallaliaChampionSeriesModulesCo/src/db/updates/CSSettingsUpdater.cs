/*
 * Brings the settings database schema up to the newest version, which is recorded as the integer
 * setting CSDBVersion in CS_SETTINGS. setUp reads the stored version and runs each pending step in
 * order, falling from one switch case to the next with goto. A step returns true only when all of
 * its statements ran, and only then is the stored version raised. Each step writes a lead-in,
 * progress lines and a lead-out to Log.Out, and failure details to both Log.Out and Log.Err. All
 * steps use the connection CS_Settings has already opened, since ConnectSettingsDB creates this
 * updater right after Open.
 */
using System;
using System.Data.OleDb;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using de.allalia.Libraries.IO;


namespace de.allalia.ChampionSeries.Modules.Configurator.db.updates
{
    public class CSSettingsUpdater
    {
        public CSSettingsUpdater() { }

        /// <summary>
        /// The highest version the steps reach; it is written once step 2003 succeeds.
        /// </summary>
        private const int NEWEST_DB_VERSION = 2003;

        public void setUp()
        {
            int current_db_version = 0;

            try
            {
                // getInt returns 0 and stores 0 for a missing key, but throws on non-numeric text.
                // For example, val "abc" makes int.Parse fail, the catch stores 0 and the switch
                // runs the full chain.
                current_db_version = CS_Settings.getInt("CSDBVersion");
            }
            catch
            {
                CS_Settings.setInt("CSDBVersion", current_db_version);
            }

            // Trace: a stored 2001 runs step 2002, stores 2002, jumps to case 2002, runs step 2003
            // and stores 2003. A stored 2002 runs only step 2003. A stored 2003, or any number
            // without a case, reaches default and changes nothing.
            switch (current_db_version)
            {
                case 0:
                case 2000:
                // Versions 0, 2000 and 2001 all get the full chain. If step 2002 fails, the
                // version stays unchanged and 2003 is not tried.
                case 2001: // Initialdatenbank setzen.
                    {
                        if (updateToDBVersion2002())
                        {
                            CS_Settings.setInt("CSDBVersion", 2002);
                            goto case 2002;
                        }
                    }
                    break;
                case 2002:
                    {
                        if (updateToDBVersion2003())
                        {
                            CS_Settings.setInt("CSDBVersion", NEWEST_DB_VERSION);
                        }
                    }
                    // After step 2003, success and failure both end here; on failure the version
                    // stays 2002, so the next setUp tries 2003 again.
                    goto default;
                default: break;
            }
        }

        /// <summary>
        /// Creates CS_REGIONS and fills it with 17 fixed rows, REG_ID 0 to 16. On any exception it
        /// returns false and CSDBVersion keeps its value, so the step is tried again on the next
        /// setUp.
        /// </summary>
        private bool updateToDBVersion2002()
        {
            const String current_update = "2002";
            LogUpdateLeadIn(current_update);

            bool retval = false;

            try
            {
                OleDbCommand command = new OleDbCommand();
                command.Connection = CS_Settings.CS_DB_Settings_Connection;
                command.CommandText = @"CREATE TABLE CS_REGIONS(REG_ID NUMBER, REG_NUM TEXT(10), REG_TEXT TEXT(200), REG_SHN TEXT(10))";
                command.ExecuteNonQuery();
                command.Dispose();

                LogUpdate("Table CS_REGIONS created.");

                command = new OleDbCommand();
                command.Connection = CS_Settings.CS_DB_Settings_Connection;
                // The INSERTs have no column list, so the values follow the column order of the
                // CREATE TABLE above. REG_NUM is TEXT, so leading zeros such as '01' or '012' are
                // kept.
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (0, '01', 'rechter Niederrhein', 'RN')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (1, '012', 'Dinslaken', 'DL')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (2, '02', 'Ruhr-Emscher', 'RE')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (3, '03', 'linker Niederrhein', 'LN')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (4, '04', 'Neuss Mönchengladbach Grevenbroich', 'NG')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (5, '041', 'Düsseldorf', 'DD')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (6, '05', 'Bergisches Land', 'BL')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (7, '06', 'Aachen', 'AA')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (8, '07', 'Köln rechtsrheinisch', 'KR')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (9, '08', 'Köln linksrheinisch', 'KL')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (10, '09', 'Oberbergisches Land', 'OL')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (11, '10', 'Bonn', 'BO')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (12, '11', 'Koblenz', 'KO')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (13, '12', 'Trier', 'TR')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (14, '13', 'Altenkirchen-Oberwesterwald', 'AO')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (15, '14', 'Rheinhessen-Nahe Rhein Hunsrück', 'RR')";
                command.ExecuteNonQuery();
                command.CommandText = @"INSERT INTO CS_REGIONS VALUES (16, '15', 'Obere Nahe Westrich', 'ON')";
                command.ExecuteNonQuery();
                command.Dispose();

                LogUpdate("Data for table CS_REGIONS created.");

                retval = true;
            }
            catch (Exception e)
            {
                LogUpdateFailed(current_update, e.Message, e.StackTrace);
            }

            LogUpdateLeadOut(current_update);
            return retval;
        }

        /// <summary>
        /// Widens CS_SETTINGS.VAL to TEXT(250) through Jet DDL. As with 2002, a failure returns
        /// false and leaves the version unchanged.
        /// </summary>
        private bool updateToDBVersion2003()
        {
            const String current_update = "2003";
            LogUpdateLeadIn(current_update);

            bool retval = false;

            try
            {
                OleDbCommand command = new OleDbCommand();
                command.Connection = CS_Settings.CS_DB_Settings_Connection;
                command.CommandText = @"ALTER TABLE CS_SETTINGS ALTER COLUMN VAL TEXT(250);";
                command.ExecuteNonQuery();
                command.Dispose();

                LogUpdate("Column CS_SETTINGS.VAL altered.");

                retval = true;
            }
            catch (Exception e)
            {
                LogUpdateFailed(current_update, e.Message, e.StackTrace);
            }

            LogUpdateLeadOut(current_update);
            return retval;
        }
        
        private void LogUpdateLeadIn(string current_update)
        {
            Log.Out.WriteLine();
            // The class does not override ToString, so this writes the type's full name.
            Log.Out.WriteLine("  Loggin from " + this.ToString());
            Log.Out.WriteLine("  Starting Update CS-Settings-DB to Version " + current_update);
        }

        private void LogUpdate(string text)
        {
            Log.Out.WriteLine("  " + text);
        }

        /// <summary>
        /// The same block goes to both Log.Out and Log.Err; the connection's DataSource names the
        /// settings file that failed.
        /// </summary>
        private void LogUpdateFailed(String current_update, String message, String stack_trace)
        {
            Log.Out.WriteLine("  >>>>>>>>>>>>>>>  Update Failed    <<<<<<<<<<<<<<<");
            Log.Out.WriteLine("  " + current_update + " for " + CS_Settings.CS_DB_Settings_Connection.DataSource + " failed");
            Log.Out.WriteLine("  Error Message: " + message);
            Log.Out.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace      <<<<<<<<<<<<<<<");
            Log.Out.WriteLine("");
            Log.Out.WriteLine(stack_trace);
            Log.Out.WriteLine("");
            Log.Out.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace End  <<<<<<<<<<<<<<<");
            Log.Err.WriteLine("  >>>>>>>>>>>>>>>  Update Failed    <<<<<<<<<<<<<<<");
            Log.Err.WriteLine("  " + current_update + " for " + CS_Settings.CS_DB_Settings_Connection.DataSource + " failed");
            Log.Err.WriteLine("  Error Message: " + message);
            Log.Err.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace      <<<<<<<<<<<<<<<");
            Log.Err.WriteLine("");
            Log.Err.WriteLine(stack_trace);
            Log.Err.WriteLine("");
            Log.Err.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace End  <<<<<<<<<<<<<<<");
        }

        /// <summary>
        /// Written after every step, whether it succeeded or failed.
        /// </summary>
        private void LogUpdateLeadOut(String current_update)
        {
            Log.Out.WriteLine("  Finished CS-Settings-DB Update to Version " + current_update);
            Log.Out.WriteLine();
        }
    }
}
