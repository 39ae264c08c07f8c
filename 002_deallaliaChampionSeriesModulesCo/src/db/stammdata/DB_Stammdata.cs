/*
 * Counts and wipes the master and start data of the current database for a form that shows one
 * status label per area. The count methods each run a count(*) query, some restricted to positive
 * ids, a positive result or VID other than 99999. Clear deletes table by table and sets each
 * area's label to "gelöscht" once that area's deletes have run.
 */
using de.allalia.Framework.Database;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.stammdata
{
    public class DB_Stammdata
    {
        public static int GetClubsCount()
        {
            string sql = "SELECT count(*) FROM CS_CLUBS";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetFinalistsCount()
        {
            string sql = "SELECT count(*) FROM CS_FINAL_STARTS";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetMembershipsCount()
        {
            // Only memberships with a positive PID are counted, the same filter Clear uses, so
            // rows with PID 0 or below lie outside both.
            string sql = "SELECT count(*) FROM CS_MEMBERSHIPS WHERE PID>0";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetPersonsCount()
        {
            string sql = "SELECT count(*) FROM CS_PERSONS WHERE PID>0";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetDummiesCount()
        {
            string sql = "SELECT count(*) FROM CS_START_DUMMIES";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetResultCount()
        {
            string sql = "SELECT count(*) FROM CS_START_RESULT WHERE result>0;";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetTeamsCount()
        {
            string sql = "SELECT count(*) FROM CS_TEAMS";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetStartsCount()
        {
            string sql = "SELECT count(*) FROM CS_STARTS WHERE SID>0";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static int GetInvoiceCount()
        {
            // VID 99999 is excluded here and also kept by Clear, so its invoices survive a wipe
            // and never show in this count.
            string sql = "SELECT count(*) FROM CS_INVOICES WHERE VID <> 99999";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        /// <summary>
        /// The labels are written directly, so this must run on the thread that owns them. Deletion
        /// runs dependent tables before the tables they refer to: final starts and settings,
        /// invoices, dummies, team starts before teams, results, plans and fouls before starts,
        /// then sorting and CS_ZUSATZRE, memberships before persons, and clubs last after addresses
        /// and print options.
        /// </summary>
        public static void Clear(Label lClubState, Label lDummiesState, Label lFinalistsState, Label lMembershipsState, Label lPersonState, Label lResultsState, Label lStartsState, Label lTeamsState, Label lInvoicesState)
        {
            string sql;
            var connection = DBAccess.Connection;

            sql = "DELETE FROM CS_FINAL_STARTS";
            connection.Execute(sql);
            sql = "DELETE FROM CS_FINAL_SETTINGS";
            connection.Execute(sql);
            lFinalistsState.Text = "gelöscht";

            sql = "DELETE FROM CS_INVOICES WHERE VID <> 99999";
            connection.Execute(sql);
            lInvoicesState.Text = "gelöscht";

            sql = "DELETE FROM CS_START_DUMMIES";
            connection.Execute(sql);
            sql = "DELETE FROM CS_START_DUMMIES2";
            connection.Execute(sql);
            lDummiesState.Text = "gelöscht";

            sql = "DELETE FROM CS_TEAM_STARTS";
            connection.Execute(sql);
            sql = "DELETE FROM CS_TEAMS";
            connection.Execute(sql);
            lTeamsState.Text = "gelöscht";

            sql = "DELETE FROM CS_START_RESULT";
            connection.Execute(sql);
            lResultsState.Text = "gelöscht";

            sql = "DELETE FROM CS_START_PLAN";
            connection.Execute(sql);
            sql = "DELETE FROM CS_START_PLAN2";
            connection.Execute(sql);
            sql = "DELETE FROM CS_START_FOULS";
            connection.Execute(sql);

            // Starts, memberships and persons with an id of zero or below remain; only positive
            // ids are removed.
            sql = "DELETE FROM CS_STARTS WHERE SID>0";
            connection.Execute(sql);
            lStartsState.Text = "gelöscht";

            sql = "DELETE FROM CS_SORTING";
            connection.Execute(sql);

            sql = "DELETE FROM CS_ZUSATZRE";
            connection.Execute(sql);

            sql = "DELETE FROM CS_MEMBERSHIPS WHERE PID>0";
            connection.Execute(sql);
            lMembershipsState.Text = "gelöscht";

            sql = "DELETE FROM CS_PERSONS WHERE PID>0";
            connection.Execute(sql);
            lPersonState.Text = "gelöscht";

            sql = "DELETE FROM CS_ADDRESSES";
            connection.Execute(sql);
 
            sql = "DELETE FROM CS_CLUBS_PRINT_OPTIONS";
            connection.Execute(sql);

            sql = "DELETE FROM CS_CLUBS";
            connection.Execute(sql);
            lClubState.Text = "gelöscht";

            // The stDEntered setting is set to null rather than deleted, so its parameter row
            // still exists after the wipe.
            sql = "UPDATE CS_SETTINGS SET val=null WHERE param='stDEntered'";
            connection.Execute(sql); 
        }
    }
}
