/*
 * Runs SQL on the shared DBAccess connection for forwarding starters, for per-start notices in
 * CS_RTRANSM and for team forward rules. Statements are built as strings: text values pass through
 * SqlText and contest id lists through ToIdList, so only parsed integers reach an IN clause. The
 * forwardable and not-forwardable queries use the same joins, and the second excludes by subquery
 * exactly the starts the first returns. Notice writes try an UPDATE first and fall back to an
 * INSERT when no row matched.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.IO;
using System;
using System.Collections.Generic;
using System.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Forward
	{
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null becomes
        /// an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits on commas, trims spaces and surrounding single quotes, and keeps only parts that
        /// parse as int. For example "'3', 7,x" becomes "3,7"; null input or input with no valid
        /// part yields an empty string.
        /// </summary>
        private static string ToIdList(string con_id_comma_list)
        {
            List<string> ids = new List<string>();
            if (con_id_comma_list != null)
            {
                foreach (string part in con_id_comma_list.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim().Trim('\''), out id)) ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids);
        }

        /// <summary>
        /// Returns starts of the given contests that are flagged forward, not disqualified and have
        /// a result above zero, with the name built as "name, firstname" by SQLite's || operator;
        /// the aliases are the German display headers.
        /// </summary>
        public static DataTable GetFowardableStarterTable(string con_id_comma_list)
        {
            con_id_comma_list = ToIdList(con_id_comma_list);
            string sql = @"SELECT CS_STARTS.SID AS StartNr, CS_STARTS.WKP AS WKPNr, 
CS_PERSONS.[name] ||', '||CS_PERSONS.[firstname] AS Name, V_CS_CONTESTS.CON_Code AS Wettkampf, CS_CLUBS.name AS Verein, CS_START_RESULT.result AS Ergebnis 
FROM (((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) 
INNER JOIN (CS_START_RESULT INNER JOIN CS_STARTS ON CS_START_RESULT.SID = CS_STARTS.SID) ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) 
INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID) 
INNER JOIN V_CS_CONTESTS ON CS_STARTS.CON_ID = V_CS_CONTESTS.CON_ID 
WHERE V_CS_CONTESTS.CON_ID in (" + con_id_comma_list + ") AND CS_STARTS.forward=true AND CS_START_RESULT.disq=false AND CS_START_RESULT.result>0 ORDER BY CS_STARTS.CON_ID";

            return DBAccess.Connection.GetDataTable(sql);
        }

        /// <summary>
        /// Returns every joined start of the given contests that the forwardable query would not
        /// return, by repeating that query as a NOT IN subquery on SID; together the two results
        /// cover all joined starts of those contests.
        /// </summary>
        public static DataTable GetNotFowardableStarterTable(string con_id_comma_list)
        {
            con_id_comma_list = ToIdList(con_id_comma_list);
            string sql = @"SELECT CS_STARTS.SID AS StartNr, CS_STARTS.WKP AS WKPNr, CS_PERSONS.[name] ||', ' ||CS_PERSONS.[firstname] AS Name, V_CS_CONTESTS.CON_Code AS Wettkampf, CS_CLUBS.name AS Verein, CS_START_RESULT.result AS Ergebnis 
FROM (((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN (CS_START_RESULT INNER JOIN CS_STARTS ON CS_START_RESULT.SID = CS_STARTS.SID) ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID) INNER JOIN V_CS_CONTESTS ON CS_STARTS.CON_ID = V_CS_CONTESTS.CON_ID 
WHERE V_CS_CONTESTS.CON_ID in (" + con_id_comma_list + ") AND CS_STARTS.SID NOT IN (SELECT CS_STARTS.SID AS StartNr FROM (((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN (CS_START_RESULT INNER JOIN CS_STARTS ON CS_START_RESULT.SID = CS_STARTS.SID) ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID) INNER JOIN V_CS_CONTESTS ON CS_STARTS.CON_ID = V_CS_CONTESTS.CON_ID WHERE V_CS_CONTESTS.CON_ID in (" + con_id_comma_list + ") AND CS_STARTS.forward=true AND CS_START_RESULT.disq=false AND CS_START_RESULT.result>0 ) ORDER BY CS_STARTS.CON_ID";
			
			return DBAccess.Connection.GetDataTable(sql);
        }

        /// <summary>
        /// Message rows are keyed by type RTM_NOTICE, with the SID stored as text in rtm_txt.
        /// </summary>
        public static string GetRtmMsg(int sid)
        {
            string sql = "SELECT rtm_val FROM CS_RTRANSM WHERE rtm_type=" + ((int)(Framework.Objects.ObjectConstants.DB.RTM_OBJECT_TYPE.RTM_NOTICE)).ToString()+
            " AND rtm_txt='" + sid.ToString() + "';";

            return DBAccess.Connection.GetString(sql);
        }
        /// <summary>
        /// Sets the notice text and stamps rtm_date with the current time, inserting a new row only
        /// when the UPDATE matched none. Returns the affected row count of the last statement run.
        /// </summary>
        public static int SetRtmMsg(int sid, string rtm_msg)
        {
            string sql = "UPDATE CS_RTRANSM SET rtm_val='" + SqlText(rtm_msg) + "', rtm_date=datetime('now') WHERE rtm_type=" + ((int)(Framework.Objects.ObjectConstants.DB.RTM_OBJECT_TYPE.RTM_NOTICE)).ToString() +
            " AND rtm_txt='" + sid.ToString() + "';";
            int retval = DBAccess.Connection.Execute(sql);
            if (retval == 0)
            {
                sql = "INSERT INTO CS_RTRANSM (RTM_TYPE, RTM_TXT, RTM_VAL, RTM_DATE) VALUES (" + ((int)(Framework.Objects.ObjectConstants.DB.RTM_OBJECT_TYPE.RTM_NOTICE)).ToString() + ", '" + sid.ToString() + "', '" + SqlText(rtm_msg) + "', datetime('now'));";
                retval = DBAccess.Connection.Execute(sql);
            }
            return retval;
        }
        /// <summary>
        /// Unlike SetRtmMsg, this UPDATE leaves rtm_date unchanged. Only when no row matched does
        /// it call SetRtmMsg, whose UPDATE then matches nothing and whose INSERT stores the current
        /// time.
        /// </summary>
        public static void UpsertRtmMsg(int sid, string rtm_msg)
        {
            string sql = "UPDATE CS_RTRANSM SET rtm_val='" + SqlText(rtm_msg) + "' WHERE rtm_type=" + ((int)(Framework.Objects.ObjectConstants.DB.RTM_OBJECT_TYPE.RTM_NOTICE)).ToString() +
            " AND rtm_txt='" + sid.ToString() + "';";
            int retval = DBAccess.Connection.Execute(sql);
            if (retval == 0)
            {
                SetRtmMsg(sid, rtm_msg);
            }
        }
        /// <summary>
        /// Removes every notice row stored under the start's SID.
        /// </summary>
        public static void DeleteRtmMsg(int sid)
        {
            string sql = "DELETE FROM CS_RTRANSM WHERE rtm_type=" + ((int)(Framework.Objects.ObjectConstants.DB.RTM_OBJECT_TYPE.RTM_NOTICE)).ToString() +
            " AND rtm_txt='" + sid.ToString() + "';";
            int retval = DBAccess.Connection.Execute(sql);
        }

		/// <summary>
		/// Reads the start's forwardTo level and decides by the current licence type whether it
		/// counts as forwarded. Every licence case returns, so only the first row is looked at;
		/// with no row, or a licence type that reaches default, the result is true. Example: under
		/// LicenceType.LVM a level of LFM gives false, while LVMF gives true.
		/// </summary>
		public static bool IsStarterForward(Starter2 starter)
		{
			var sql = "SELECT CS_STARTS.forward, CS_STARTS.forwardto FROM CS_STARTS WHERE CS_STARTS.SID = " + starter.SID + ";";
			DataTable table = DBAccess.Connection.GetDataTable(sql);
			foreach (DataRow dataRow in table.Rows)
			{
				// The column value is cast straight to int, so a null forwardTo throws here rather
				// than being read as a level.
				ForwardLevel forwardLevel = (ForwardLevel)((int)dataRow["forwardTo"]);
				switch (LicenceHost.CurrentLicence.LicenceType)
				{
					case LicenceType.LSMK:
					case LicenceType.LSMK_LMITE:
						{
							if ((forwardLevel == ForwardLevel.LFMF) || (forwardLevel == ForwardLevel.LVM))
							{
								return true;
							}
							return forwardLevel == ForwardLevel.LVMF;
						}
					case LicenceType.LVB:
					case LicenceType.LJLM_LBBV:
						{
							if ((forwardLevel == ForwardLevel.LFM) || (forwardLevel == ForwardLevel.LFMF) || (forwardLevel == ForwardLevel.LVM))
							{
								return true;
							}
							return forwardLevel == ForwardLevel.LVMF;
						}
					// For these licences the result is true exactly for LVM and LVMF.
					case LicenceType.LFM:
					case LicenceType.LFMF:
					{
						if (forwardLevel != ForwardLevel.LVM)
						{
							return forwardLevel == ForwardLevel.LVMF;
						}
						return true;
					}
					case LicenceType.LVM:
					{
						return forwardLevel == ForwardLevel.LVMF;
					}
					case LicenceType.LVMF:
					{
						return forwardLevel == ForwardLevel.LVMF;
					}
					default:
					{
						break;
					}
				}
			}
			return true;
		}
        /// <summary>
        /// Clears the forward flag on every start, then sets it only where forwardTo is LVM or
        /// LVMF, logging the row count of each step. The order matters: run the other way round,
        /// the first UPDATE would wipe the flags the second had just set.
        /// </summary>
        public static void FixStarterForwardToLVM()
        {
            Log.Out.WriteLine("FixStarterForwardToLVM","Starting at "+DateTime.Now.ToString());
			string sql = "UPDATE CS_STARTS SET forward=false;";
            int retval = DBAccess.Connection.Execute(sql);
            Log.Out.WriteLine("FixStarterForwardToLVM", "   - deactivated " + retval.ToString() + " records");
			sql = "UPDATE CS_STARTS SET forward=true WHERE forwardTo=" + (((int)ForwardLevel.LVM)).ToString() + " or forwardTo=" + ((int)ForwardLevel.LVMF).ToString() + " ;";
            retval = DBAccess.Connection.Execute(sql);
            Log.Out.WriteLine("FixStarterForwardToLVM", "   - activated " + retval.ToString() + " records");
            Log.Out.WriteLine("FixStarterForwardToLVM", "Finisched at " + DateTime.Now.ToString());
        }

        /// <summary>
        /// Builds one TeamForwardRule for each row with a non-empty contest, ordered by contest
        /// text.
        /// </summary>
        public static List<TeamForwardRule> GetTeamForwardRules()
        {
            List<TeamForwardRule> ruleList = new List<TeamForwardRule>();
            DataTable rules = DBAccess.Connection.GetDataTable("SELECT * FROM CS_TEAM_FORWARD_RULES WHERE contest IS NOT NULL AND contest <> '' ORDER BY contest");
            foreach (DataRow r in rules.Rows)
            {
                ruleList.Add(new TeamForwardRule(r["contest"].ToString()));
            }
            rules.Dispose();

            return ruleList;
        }

        /// <summary>
        /// Replaces the whole rule table: every row is deleted, then each rule with a non-empty
        /// ForbiddenContest is inserted, so an empty list leaves the table empty.
        /// </summary>
        public static void SetTeamForwardRules(List<TeamForwardRule> ruleList)
        {
            DBAccess.Connection.Execute("DELETE FROM CS_TEAM_FORWARD_RULES");

                foreach (var t in ruleList)
                {
                  if (t.ForbiddenContest.Length > 0)
                    {
                    DBAccess.Connection.Execute("INSERT INTO CS_TEAM_FORWARD_RULES(contest) VALUES ('" + SqlText(t.ForbiddenContest) + "')");
                }
            }
        }
	}
}
