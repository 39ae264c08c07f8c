using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	/// <summary>
	/// Reads and writes single and team limits per contest in CS_LIMIT. A limit stored as "-" or as
	/// empty text means no limit and is reported as 0.
	/// </summary>
	public class DB_Limit
	{
		/**
		 * Query limits for closing contests with limit
		 * @return DataTable query result
		 */
		public static DataTable GetLimitOverview() {
			// Contests whose rule has SINGLE '-' are left out. The aliases are quoted because they
			// contain hyphens.
			String query = "SELECT c.CON_CODE as Wettkampf, l.SINGLE_LIMIT as 'Einzel-Limit', l.TEAM_LIMIT as 'Mannschafts-Limit' " +
				"FROM CS_LIMIT l JOIN V_CS_RULES r ON l.CON_ID=r.CON_ID JOIN V_CS_CONTESTS c ON l.CON_ID = c.CON_ID " +
				"WHERE r.SINGLE not in ('-') ORDER BY r.CON_ID;";
			return DBAccess.Connection.GetDataTable(query);
		}

		/**
		 * Query starter with their results
		 * @param int ctonest id
		 * @return DataTable query result (startnr, con_id, wkp, name, verein, mannschaftsnr, vorergebnis, team_vorergebnis, limitert)
		 */
		public static DataTable GetLimitStarter(int con_id) {

			// The outer select filters the union of both branches by contest and sorts by
			// pre-result ascending. Regular starts are tagged limited 0 and rows from
			// cs_starts_limited are tagged -10. The team pre-result is looked up per row through
			// MannschaftsNr.
			String query = "SELECT StartNr, CON_ID, WKP, Name, Verein, MannschaftsNr, Vorergebnis, (SELECT team_preresult FROM V_CS_TEAM_RESULTS WHERE TID=MannschaftsNr) as team_preresult, Limited FROM (" +

				// limited starter
				"Select s.SID as StartNr, s.CON_ID, m.WKP as WKP, p.name || ' ' || p.firstname as Name, c.name as Verein, " +
				"(SELECT distinct tid FROM CS_TEAM_STARTS t WHERE sid=s.SID) as MannschaftsNr, " +
				"s.preresult as Vorergebnis, 0 as limited from " +
				"((cs_memberships m inner join cs_persons p on m.PID=p.PID) inner join cs_starts s on m.WKP=s.WKP) inner join cs_clubs c on m.VID=c.VID " +
				"where s.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType +

				" union " +

				// unlimited starter
				"Select s.SID as StartNr, s.CON_ID, m.WKP as WKP, p.name || ' ' || p.firstname as Name, c.name as Verein, " +
				"s.TID as MannschaftsNr, s.preresult as Vorergebnis, -10 as limited from " +
				"((cs_memberships m inner join cs_persons p on m.PID=p.PID) inner join cs_starts_limited s on m.WKP=s.WKP) inner join cs_clubs c on m.VID=c.VID" +
			") WHERE CON_ID=" + con_id +
			" ORDER BY Vorergebnis, StartNr asc;";
			return DBAccess.Connection.GetDataTable(query);
		}
		
		/**
		 * Query single limit
		 * @param int contest ID
		 * @return decimal single limit; 0 if none is was set
		 */
		public static decimal GetSingleLimit(int con_id) {
			String query = "SELECT single_limit FROM CS_LIMIT WHERE CON_ID=" + con_id;
			String result = DBAccess.Connection.GetString(query);
			if (string.IsNullOrEmpty(result) || result.CompareTo("-") == 0) {
				return 0.0M;
			}
			// The empty and "-" cases are handled above, so only a real number reaches the parse,
			// with 0 as the fallback.
			return DBObjects.GetDecimal(result, 0.0M);
		}
		
		/**
		 * Query team limit
		 * @param int contest ID
		 * @return decimal team limit; 0 if none is was set
		 */
		public static decimal GetTeamLimit(int con_id) {
			String query = "SELECT team_limit FROM CS_LIMIT WHERE CON_ID=" + con_id;
			String result = DBAccess.Connection.GetString(query);
			if (string.IsNullOrEmpty(result) || result.CompareTo("-") == 0) {
				return 0.0M;
			}
			// Parsed with en-US, so "12.5" reads as 12.5 whatever the UI culture. Any text that is
			// not a number, apart from "-" or empty, throws FormatException.
			return decimal.Parse(result, CultureInfo.CreateSpecificCulture("en-US"));
		}
		
		/**
		 * Set limits for a contest
		 * @param int contet ID
		 * @param string single limit
		 * @param string team limit
		 */
		public static void SetLimits(int con_id, string sSingleLimit, string sTeamLimit) {
			// Limits are stored as text with comma turned into a dot ("9,5" becomes '9.5'),
			// matching the en-US parse on read. Both strings must be non-null. Only an existing
			// CS_LIMIT row for the contest is changed; if there is none, nothing happens.
			String query = "UPDATE CS_LIMIT SET TEAM_LIMIT = '" + Escape(sTeamLimit.Replace(",", ".")) + "', SINGLE_LIMIT = '"
				+ Escape(sSingleLimit.Replace(",", ".")) + "' WHERE CS_LIMIT.CON_ID=" + con_id;
			DBAccess.Connection.Execute(query);
		}
		
		/**
		 * Insert a limited starter
		 * @param int start ID
		 * @param int con ID
		 * @param string WKP
		 * @param sPreresult
		 */
		public static void InsertLimitedStarter(int iStartNr, int con_id, string sWKP, string sPreresult) {
			// CLA_ID and forwardto are fixed at 0, and nzq and forward at false. The pre-result
			// goes in unquoted as a number with a dot, so sPreresult must be non-null numeric
			// text.
			String query = "INSERT INTO CS_STARTS_LIMITED (SID, CON_ID, WKP, CLA_ID, nzq, forward, preresult, forwardto) VALUES ("
				+ iStartNr + ", " + con_id + ", '" + Escape(sWKP) + "', 0, false, false," + sPreresult.Replace(",", ".") + ", 0)";
			DBAccess.Connection.Execute(query);
		}

		/**
		 * Get all single and team limits which have to printed.
		 * @param contestIDs the IDs of all contests to print
		 * @return a list with the single and team limit of each contest
		 */
		public static List<Limit> GetLimitPrintoverview(List<int> contestIDs)
		{
			// Only contests whose rule has SINGLE='E' are returned. Requested IDs with another
			// rule simply have no entry in the list.
			String query = "SELECT r.CON_ID, l.SINGLE_LIMIT, l.TEAM_LIMIT"
				+ "               FROM CS_LIMIT l JOIN V_CS_RULES r ON l.CON_ID=r.CON_ID"
				+ "              WHERE r.SINGLE='E'"
				+ "                AND r.CON_ID IN (" + string.Join(",", contestIDs) + ")"
				+ "              ORDER BY r.CON_ID";

			DataTable raw = DBAccess.Connection.GetDataTable(query);

			List<Limit> limits = new List<Limit>();

			// Both values are reassigned in every row before use, so nothing carries over from the
			// previous contest.
			decimal single;
			decimal team;
			foreach (DataRow dr in raw.Rows)
			{
				// parse single limit
				if (dr["SINGLE_LIMIT"].ToString().Equals("-") || dr["SINGLE_LIMIT"].ToString().Length == 0)
				{
					single = 0.0M;
				}
				else
				{
					single = decimal.Parse(dr["SINGLE_LIMIT"].ToString(), CultureInfo.CreateSpecificCulture("en-US"));
				}

				// parse team limit
				if (dr["TEAM_LIMIT"].ToString().Equals("-") || dr["TEAM_LIMIT"].ToString().Length == 0)
				{
					team = 0.0M;
				}
				else
				{
					team = decimal.Parse(dr["TEAM_LIMIT"].ToString(), CultureInfo.CreateSpecificCulture("en-US"));
				}

				limits.Add(new Limit(DBObjects.GetInt(dr["CON_ID"]), single, team));
			}

			return limits;
		}

		/**
		 * Escape single quotes of a value used inside a quoted SQL string
		 */
		private static string Escape(string value) {
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
