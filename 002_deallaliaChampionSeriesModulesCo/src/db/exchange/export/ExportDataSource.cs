/*
 * Writes contest transfer data into a separate SQLite database named by the ExternCSConfig, using
 * its own connection rather than the project's. Open must succeed before any other method, since
 * every write goes through that connection, and Close or Dispose releases it afterwards. In
 * between, ExportDriver stores the current licence in CS_SETTINGS, ResetContests and ExportContest
 * rebuild the list of manually transferred contests in CS_RTRANSM, CheckMembers flags memberships
 * outside the licence, and TransferAlternativeStarts copies qualifying starts into
 * CS_STARTS_ALTERNATIVE.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.Framework.Database;
using static de.allalia.Framework.Database.Constants;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.Utils;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.exchange.export
{
    public class ExportDataSource
    {
        private readonly ExternCSConfig config_object;
        private DataAdapter DataAdapter { get; set; }

        private Connection exp_con = null;

        public ExportDataSource( ExternCSConfig config_object )
        {
            DataAdapter = new DataAdapter();
            this.config_object = config_object;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Any previous connection is closed first, so calling Open twice keeps only the new
        /// connection. On failure the connection stays null and the user is alerted relative to
        /// ErrorParent.
        /// </summary>
        public bool Open()
        {
            exp_con?.Close();
            exp_con = null;

            try
            {
                exp_con = DataAdapter.Open( DbType.SQLITE, config_object.DBFile, config_object.DBDriver );
                return true;
            }
            catch( System.Exception exc )
            {
                exp_con?.Close();
                exp_con = null;
                ModuleContext.Instance.MessageBoxes.LogAlert( config_object.ErrorParent, this, "Datei für Weitermeldung konnte nicht erstellt werden!\n" + exc.Message );
                return false;
            }
        }

        public void Close()
        {
            if( exp_con != null )
            {
                exp_con.Close();
                // Waits until the underlying SQLite connection reports Closed, pumping window
                // messages every 10 ms, before dropping the reference.
                while( exp_con.SQLiteConnection != null && exp_con.SQLiteConnection.State != System.Data.ConnectionState.Closed )
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep( 10 );
                }
                exp_con = null;
            }
        }

        /// <summary>
        /// Updates the setting first and inserts only when no row matched. The INSERT passes param
        /// before val, relying on that column order in CS_SETTINGS.
        /// </summary>
        private void UpsertDriver( string param, string val )
        {
            string statement = "UPDATE CS_SETTINGS SET val=? WHERE param=?";
            if( ExecuteParameterized( statement, val, param ) == 0 )
            {
                statement = "INSERT INTO CS_SETTINGS values (?, ?)";
                ExecuteParameterized( statement, param, val );
            }
        }

        /// <summary>
        /// Binds the values as unnamed string parameters in the given order and returns the
        /// affected row count, which UpsertDriver uses to detect a missing row.
        /// </summary>
        private int ExecuteParameterized( string statement, params string[] values )
        {
            SQLiteCommand cmd = (SQLiteCommand)exp_con.CreateCommand( statement );
            foreach( string value in values )
            {
                cmd.Parameters.Add( new SQLiteParameter(System.Data.DbType.String, (object)value ) );
            }
            int affected = cmd.ExecuteNonQuery();
            cmd.Dispose();
            return affected;
        }

        public void ExportDriver()
        {
            LicenceFile licence = LicenceHost.CurrentLicence;

            // These are the same four encrypted licence values that CSProject.CreateProject stores
            // in a new project database.
            UpsertDriver( Configurator.PublicConstants.Settings.Names.DB_DRIVER, CryptUtil.EncryptMessage( licence.NumberString ) );
            UpsertDriver( Configurator.PublicConstants.Settings.Names.DB_TYPE, CryptUtil.EncryptMessage( licence.LicenceType.ToString() ) );
            UpsertDriver( Configurator.PublicConstants.Settings.Names.DB_NAME, CryptUtil.EncryptMessage( licence.Name ) );
            UpsertDriver( Configurator.PublicConstants.Settings.Names.DB_USER, CryptUtil.EncryptMessage( licence.Licensee ) );
        }

        public void ResetContests()
        {
            // Removes all manual transfer entries, so the ExportContest calls that follow define
            // the list afresh.
            int manu_id = (int)Configurator.PublicConstants.ResultTransferType.Manu;
            string statement = string.Format( "DELETE FROM CS_RTRANSM WHERE RTM_TYPE={0}", manu_id );
            exp_con.Execute( statement );
        }

        /// <summary>
        /// Adds one manual transfer row for the contest's code, timestamped by SQLite. Returns null
        /// on success or a user-facing error line on failure, logging the exception instead of
        /// throwing.
        /// </summary>
        public string ExportContest( Configurator.data.Contest contest )
        {
            try
            {
                string statement = "INSERT INTO CS_RTRANSM (RTM_TYPE, RTM_TXT, RTM_VAL, RTM_DATE) VALUES (?,?,?,datetime('now'))";
                SQLiteCommand cmd = (SQLiteCommand)exp_con.CreateCommand( statement );

                int manu_id = (int)Configurator.PublicConstants.ResultTransferType.Manu;
                cmd.Parameters.Add( new SQLiteParameter(System.Data.DbType.Int32, (object)manu_id ) );
                cmd.Parameters.Add( new SQLiteParameter(System.Data.DbType.String, (object)contest.Code ) );
                cmd.Parameters.Add( new SQLiteParameter(System.Data.DbType.String, (object)"true" ) );
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                return null;
            }
            catch( System.Exception exc )
            {
                Err.WriteLine( this,
                    string.Format( "error saving rule4con_id {0}/{1}: {2})", contest.CON_ID, contest.Code, exc.Message ) );
                return "FEHLER: Wettkampf " + contest.Code + " wurde nicht übernommen";
            }
        }

        public void CheckMembers()
        {
            // Marks as not a member every membership whose WKP matches the inverse of the current
            // licence's WKP selection.
            string statement = "UPDATE CS_MEMBERSHIPS SET changedByUser=" + (int)ChangedByUser.NotAMember + 
                " WHERE " + LicenceHost.CurrentLicence.SelectCreator
                    .WhereClauseWKPInvert( "CS_MEMBERSHIPS.WKP" )
                + ";";
            exp_con.Execute( statement );
        }

        public void TransferAlternativeStarts( Configurator.data.Contest _contest, bool isClub )
        {
            // Copies the contest's starts into CS_STARTS_ALTERNATIVE and skips any discipline and
            // WKP pair already there, so repeated calls add no duplicates. Club mode takes only
            // starts with a positive result and forward false; otherwise a start qualifies when
            // its result is 0 or forward is false. A start with no result row has a NULL result
            // and can qualify only through forward false.
            string statement = string.Format( @"
                INSERT INTO CS_STARTS_ALTERNATIVE (DIS_ID, CON_ID, WKP, PRERESULT) 
                SELECT c.dis_id, s.con_id, s.WKP, s.preresult
                FROM CS_STARTS s
                LEFT JOIN V_CS_CONTESTS c ON c.con_id = s.con_id
                LEFT JOIN CS_START_RESULT sr ON sr.SID = s.SID
                WHERE c.CON_ID = {0} 
                  {1}
                  AND NOT EXISTS (
                      SELECT 1 
                      FROM CS_STARTS_ALTERNATIVE alt 
                      WHERE alt.DIS_ID = c.dis_id AND alt.WKP = s.WKP
                  )
                ;", _contest.CON_ID,
                isClub ? " AND sr.result > 0 AND s.forward = false " : " AND (sr.result = 0 OR s.forward = false) " );
            exp_con.Execute( statement );
        }
    }
}
