/*
 * Deletes all data belonging to one contest id from the shared DBAccess database, running one
 * statement at a time. Dependent rows go first: team starts found through the contest's teams or
 * starts, then its teams, then plan and result rows of its starts, then the starts themselves, and
 * last the dummy and final tables that carry CON_ID directly.
 */
using de.allalia.Framework.Database;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.join
{
    public class ClearDB
    {
        public ClearDB()
        {
        }
        public void ClearContestData(int con_id)
        {
            string sql = "DELETE FROM CS_TEAM_STARTS WHERE TID IN (SELECT TID FROM CS_TEAMS WHERE CON_ID=" + con_id.ToString() + ")";
            DBAccess.Connection.Execute(sql);

            sql = "DELETE FROM CS_TEAM_STARTS WHERE SID IN (SELECT SID FROM CS_STARTS WHERE CON_ID=" + con_id.ToString() + ")";
            DBAccess.Connection.Execute(sql);

            sql = "DELETE FROM CS_TEAMS WHERE CON_ID=" + con_id.ToString();
            DBAccess.Connection.Execute(sql);


            // These subqueries look up SIDs in CS_STARTS, so they must run before the starts are
            // deleted below; run afterwards they would match nothing and leave these rows behind.
            sql = "DELETE FROM CS_START_PLAN WHERE SID IN (SELECT SID FROM CS_STARTS WHERE CON_ID=" + con_id.ToString() + ")";
            DBAccess.Connection.Execute(sql);

            sql = "DELETE FROM CS_START_PLAN2 WHERE SID IN (SELECT SID FROM CS_STARTS WHERE CON_ID=" + con_id.ToString() + ")";
            DBAccess.Connection.Execute(sql);

            sql = "DELETE FROM CS_START_RESULT WHERE SID IN (SELECT SID FROM CS_STARTS WHERE CON_ID=" + con_id.ToString() + ")";
            DBAccess.Connection.Execute(sql);

            sql = "DELETE FROM CS_STARTS WHERE CON_ID=" + con_id.ToString();
            DBAccess.Connection.Execute(sql);

			sql = "DELETE FROM CS_START_DUMMIES WHERE CON_ID=" + con_id.ToString();
			DBAccess.Connection.Execute(sql);

			sql = "DELETE FROM CS_START_DUMMIES2 WHERE CON_ID=" + con_id.ToString();
			DBAccess.Connection.Execute(sql);

			sql = "DELETE FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id.ToString();
			DBAccess.Connection.Execute(sql);

			sql = "DELETE FROM CS_FINAL_STARTS WHERE CON_ID=" + con_id.ToString();
			DBAccess.Connection.Execute(sql);
        }
    }
}
