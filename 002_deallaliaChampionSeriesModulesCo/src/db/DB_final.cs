using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.Framework.Database;
using de.allalia.Libraries.IO;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	/// <summary>
	/// Final settings live in CS_FINAL_SETTINGS and final results in CS_FINAL_STARTS. Shots are
	/// stored as '$'-separated text.
	/// </summary>
	public class DB_Final
	{
		/**
		 * Query final preparation or trial time in seconds
		 */
		public static int GetPreperationTime(int con_id) {
			String query = "SELECT preDuration FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id;
			int pretime = DBAccess.Connection.GetInt(query);
			// A zero or negative stored value falls back to 180 seconds, so a stored -1 also
			// yields 180.
			if (pretime > 0) {
				return pretime;
			}
			return 180;
		}

		/**
		 * Query final preparation or trial time in seconds
		 */
		public static int GetTrialTime(int con_id) {
			String query = "SELECT trialDuration FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id;
			int finaletime = DBAccess.Connection.GetInt(query);
			// A zero or negative stored value falls back to 300 seconds.
			if (finaletime > 0) {
				return finaletime;
			}
			return 300;
		}


		/**
		 * Query shot time for final in seconds
		 */
		public static int GetFinalShotTime(int con_id) {
			String query = "SELECT shotDuration FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id;
			int shottime = DBAccess.Connection.GetInt(query);
			// A zero or negative stored value falls back to 75 seconds.
			if (shottime > 0) {
				return shottime;
			}
			return 75;
		}


		/**
		 * Query shot count for the final
		 */
		public static int GetShotCount(int con_id) {
			String query = "SELECT ShotCount FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id;
			int shotCount = DBAccess.Connection.GetInt(query);
			// Without a positive stored count the final has 10 shots.
			if (shotCount > 0) {
				return shotCount;
			}
			return 10;
		}		
		
		/**
		 * Query starter count for the final
		 */
		public static int GetStarterCount(int con_id) {
			String query = "SELECT StarterCount FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id;
			int starterCount = DBAccess.Connection.GetInt(query);
			// Without a positive stored count the final has 10 starters.
			if (starterCount > 0) {
				return starterCount;
			}
			return 10;
		}


		/** 
		 * Query finalists with their final results
		 * @param int contest id
		 * @return List<Starter> finalists
		 */
		public static List<Starter2> GetFinalists(int con_id) {
			// Ranked by match result plus final result, with ties ordered by finalequalplace
			// ascending.
			String query = "SELECT p.firstname||' '||p.name AS Name, fs.Shots, fs.finalresult, sr.result, s.SID, v.VID, v.name as club " +
				"FROM (((CS_PERSONS p INNER JOIN (CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) ON p.PID = m.PID) " +
				"INNER JOIN CS_FINAL_STARTS fs ON s.SID = fs.SID) INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
				"INNER JOIN CS_CLUBS v ON m.VID = v.VID " +
				"WHERE fs.CON_ID=" + con_id + " ORDER BY (fs.finalresult+sr.result) DESC, finalequalplace";
			// run query
			DataTable result = DBAccess.Connection.GetDataTable(query);
			// generate starters
			List<Starter2> starters = new List<Starter2>();
			foreach(DataRow dr in result.Rows) {
				// Series parses each '$'-separated entry with decimal.Parse, so one entry that is
				// not a number makes the whole call throw.
				Starter2 starter = new Starter2 {
					// parse start results
					FinalResult = DBObjects.GetDecimal(dr["finalresult"], 0.0M),
					Result = DBObjects.GetDecimal(dr["result"], 0.0M),
					// write starter name
					Name = dr["Name"].ToString(),
					// write ID
					SID = DBObjects.GetInt(dr["sid"]),
					// contest object
					Contest = ContestControl.Get(con_id),
					// create club object
					Club = new Club(DBObjects.GetInt(dr["VID"]), dr["club"].ToString(), Club.Associations.NONE),
					// need to split results into a list
					Series = dr["Shots"].ToString().Split('$')
						// filter empty entries
						.Where(str => !string.IsNullOrWhiteSpace(str))
						// parse to decimal
						.Select(str => decimal.Parse(str)).ToList(),
				};
				// add final series to eliminate null pointer exception
				starter.FinalSeries = new List<decimal>(starter.Series);
				starters.Add(starter);
			}
			result.Dispose();
			return starters;
		}

		/**
		 * Set final results for a start
		 * @param int starter ID
		 * @param string semi-colon seperated list of shots
		 * @param string sum of all shots
		 */
		public static void SetResults(int sid, string shots, string result) {
			// The error is logged with the SID and then rethrown with its original stack, so the
			// caller still sees the failure.
			try {
				String query = "UPDATE CS_FINAL_STARTS SET SHOTS='" + Escape(shots) + "', finalresult='" + Escape(result) + "' WHERE SID=" + sid;
				DBAccess.Connection.Execute(query);
			} catch (Exception e) {
				Log.Out.WriteLine(string.Format("Error writing result for SID {0}: {1}", sid, e));
				throw;
			}
		}

		/**
		 * Query sum of shots of a starter
		 * @param int Start ID
		 * @return decimal sum of shots
		 */
		public static decimal GetFinalResult(int sid) {
			String query = "SELECT finalresult FROM CS_FINAL_STARTS WHERE sid=" + sid;
			decimal result = DBAccess.Connection.GetDecimal(query);
			if (result >= 0)
				return result;
			// if result is -1 no Result were found
			return 0.0M;
		}

		/**
		 * Query IDs of contests with finale
		 * @return List<int> of contest IDs
		 */
		public static List<int> GetContestsWithFinal() {
			List<int> idList = new List<int>();
			String query = "SELECT CON_ID FROM CS_FINAL_SETTINGS ORDER BY CON_ID";
			// run query
			DataTable result = DBAccess.Connection.GetDataTable(query);
			// add each id
			foreach (DataRow dr in result.Rows) {
				idList.Add(DBObjects.GetInt(dr["CON_ID"]));
			}
			result.Dispose();
			return idList;
		}

		/**
		 * Set default values for contest closing
		 * @param int contest id
		 * @param int starter count
		 * @param int shot count
		 * @param int preduration (-1 for no preparation)
		 * @param int trailduration (-1 for no trial)
		 * @param int shotduration
		 */
		public static void SetFinal(int con_id, int starterCount, int shotCount, int preDuration,
			int trialDuration, int shotDuration) {
			// Values are positional and must follow the column order of CS_FINAL_SETTINGS:
			// contest, starters, shots, preparation, trial, shot time. No check for an existing
			// row is made here.
			String query = "INSERT into CS_FINAL_SETTINGS values(" + con_id + ", "
				+ starterCount + ", " + shotCount + ", " + preDuration + ", "
				+ trialDuration + ", " + shotDuration + ");";

			DBAccess.Connection.Execute(query);
		}

		/**
		 * Delete final configuration and results
		 * @param int contest id
		 */
		public static void DeleteFinal(int con_id) {
			// deleate contest final configuration
			String query = "DELETE FROM CS_FINAL_SETTINGS WHERE CON_ID = " + con_id;
			// Settings are removed first and results second, as two separate statements.
			DBAccess.Connection.Execute(query);
			// delete final results
			query = "DELETE FROM CS_FINAL_STARTS WHERE CON_ID = " + con_id;
			DBAccess.Connection.Execute(query);
		}

		/**
		 * Update final settings
		 * @param int contest id
		 * @param int starter count
		 * @param int shot count
		 * @param int preduration (-1 for no preparation)
		 * @param int trailduration (-1 for no trial)
		 * @param int shotduration
		 */
		public static void ChangeFinal(int con_id, string starterCount, string shotCount,
			int preDuration, int trialDuration, int shotDuration) {

			// Unlike SetFinal, both counts arrive as strings and are written as quoted text.
			String query = "UPDATE CS_FINAL_SETTINGS SET starterCount='" + Escape(starterCount)
				+ "', shotCount='" + Escape(shotCount) + "', PreDuration=" + preDuration
				+ ", TrialDuration=" + trialDuration + ", ShotDuration=" + shotDuration
				+ " WHERE CON_ID=" + con_id;

			DBAccess.Connection.Execute(query);
		}

		/**
		 * Get starter for the final
		 * @param int contest id
		 * @param int final starter count
		 * @return List<Starter> starter for the final
		 */
		public static List<Starter2> GetStarterForFinale(int con_id, int count) {
			// The order comes from DB_Starter, and the list is cut after the first count entries.
			// For example, 14 starters with count 10 keeps 10, and a tie at the cut is not
			// extended. count must not be negative, or RemoveRange throws.
			List<Starter2> starters = DB_Starter.GetStartsOrderedByResult(con_id,
				false, false, false, true);
            if (starters.Count > count)
            {
				// remove all entries beyond count
				starters.RemoveRange(count, starters.Count - count);
			}
			return starters;
		}

		/**
		 * Count starter for the final
		 * @param int contest id
		 * @return int starter
		 */
		public static int CountStarterForFinale(int con_id) {
		    #region query
		    // count starters with a result
			String query = "SELECT count(*) FROM " +
					"((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID=CS_PERSONS.PID) " +
					"INNER JOIN CS_STARTS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) " +
					"INNER JOIN CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID " +
					"WHERE CS_STARTS.nzq = false AND CS_START_RESULT.result >0 AND CS_STARTs.CON_ID = " + con_id + ";";
		    #endregion
		    // Only starters with nzq false and a result above 0 are counted.
		    int count = DBAccess.Connection.GetInt(query);
			return count;
		}

		/**
		 * Set starter for the final
		 * @param int contest id
		 * @param string start ID
		 */
		public static void SetFinalStarter(int con_id, string sid) {
			// The existence check keeps one row per contest and SID. A new row starts with empty
			// shots and 0 in the next two columns.
			String query = "SELECT count(*) FROM CS_FINAL_STARTS where CON_ID = "
				+ con_id + " AND SID =" + sid;
			// check if already exists
			if (DBAccess.Connection.GetInt(query, 0) == 0) {
				// start adding
				query = "INSERT into CS_FINAL_STARTS values( " + con_id
					+ ", " + sid + ", '',  0, 0);";
				DBAccess.Connection.Execute(query);
			}
		}
		
		/**
		 * Set equal place
		 * @param int starter ID
		 * @param string equal place
		 */
		public static void SetEqualPlace(int sid, string place)
		{
			string query = "UPDATE CS_FINAL_STARTS SET finalequalplace='" + Escape(place) + "' WHERE SID=" + sid;
			DBAccess.Connection.Execute(query);
		}
		
		/**
		 * Query equal places in match results
		 * @param int contest ID
		 * @param decimal result
		 * @return DataTable starters with the same full result
		 */
		public static DataTable GetSameResults(int con_id, decimal result) {
			String query = "SELECT s.SID as startnr, p.name||', '||p.firstname as Name, "
				+ "v.name as Verein, fs.finalresult + sr.result as fullResult "
				+ "  FROM CS_CLUBS v "
				+ "INNER JOIN(CS_PERSONS p "
				+ "INNER JOIN (((CS_STARTS s "
				+ "INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) "
				+ "INNER JOIN CS_FINAL_STARTS fs ON s.SID = fs.SID) "
				+ "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) ON p.PID = m.PID) ON v.VID = m.VID "
				+ " WHERE s.CON_ID =" + con_id + "  "
				+ " AND (fs.finalresult + sr.result) = " + result.ToString().Replace(",", ".")
				+ " ORDER BY fs.finalequalplace";
			return DBAccess.Connection.GetDataTable(query);
		}

		/**
		 * Query starters ordered by preResult
		 * @param int contest id
		 * @return List<Starter2> starters
		 */
		public static List<Starter2> GetWKPsFromContestByResult(int con_id)
		{
			// contest object
			data.Contest contest = ContestControl.Get(con_id);
			// list for return
			List<Starter2> result = new List<Starter2>();
			bool final = IsContestFinal(con_id);
			#region query
			// The inner join on CS_FINAL_STARTS keeps only starters with a final row. Blank
			// series, disqualified starters and nzq starters are excluded.
			string query = "SELECT p.PID as PID, s.CON_ID AS CON_ID, s.SID as SID, s.WKP, s.nzq AS nzq, "
				+ "sr.series AS Serien, sr.result AS Ergebnis, sr.equalplace, sr.disq, sr.abort, "
				+ "fs.Shots as FinalSeries, fs.finalresult, fs.finalequalplace "
				+ "FROM (((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) "
				+ "INNER JOIN CS_PERSONS p ON m.PID = p.PID) "
				+ "INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) "
				+ "INNER JOIN CS_FINAL_STARTS fs ON fs.SID = s.SID "
				+ "WHERE s.CON_ID=" + con_id + " "
				+ "AND sr.series Not like '' AND sr.series Not like ' ' "
				+ "AND sr.disq=False AND s.nzq=False "
				+ "ORDER BY s.nzq DESC, (sr.result+fs.finalresult) DESC, fs.finalequalplace";
			#endregion
			DataTable resultSet = DBAccess.Connection.GetDataTable(query);
			foreach (DataRow dr in resultSet.Rows) {
				Starter2 starter = new Starter2 {
					WKPNr = DBObjects.GetString(dr["WKP"]), 
					SID = DBObjects.GetInt(dr["SID"]), 
					PID = DBObjects.GetInt(dr["PID"]), 
					Contest = contest, 
					Disqualification = DBObjects.GetBoolean(dr["disq"]), 
					NZQ = DBObjects.GetBoolean(dr["nzq"]),
					Equalplace = DBObjects.GetInt(dr["equalplace"]),
					Abort = DBObjects.GetBoolean(dr["abort"]),
					Series = dr["Serien"].ToString().Split('$')
						// filter empty entries
						.Where(str => !string.IsNullOrWhiteSpace(str))
						// parse to decimal
						.Select(str => decimal.Parse(str)).ToList(),
					Result = DBObjects.GetDecimal(dr["Ergebnis"], 0.0M)
				};
				// Empty finalresult means no final was shot. FinalResult then stays 0 and
				// FinalSeries is left untouched.
				if (final && dr["finalresult"].ToString().Length > 0)
				{
					// only query if there is a final
					starter.FinalSeries.AddRange(dr["FinalSeries"].ToString().Split('$')
					    // filter empty entries
					    .Where(s => !string.IsNullOrEmpty(s))
					    // parse to decimal
					    .Select(s => decimal.Parse(s))
					    .ToList()
					);
					starter.FinalResult = DBObjects.GetDecimal(dr["finalresult"], 0.0M);
					starter.FinalEqualplace = DBObjects.GetInt(dr["finalequalplace"]);
				}
				else
				{
					starter.FinalResult = 0.0M;
				}

				// For example, 580 plus a final of 101.5 gives 681.5.
				starter.FullResult = starter.FinalResult + starter.Result;

				result.Add(starter);
			}
			
			// check if there is a playoff
			int candidatesCount = DB_Disciplines.HasPlayOffCriteria(contest.DIS_ID);
			// The first candidatesCount starters with a result are marked, plus everyone tied with
			// the last marked result. For example, with 8 candidates and the 8th and 9th both on
			// 570, 9 are marked. The break stops at the first zero Result, so nobody sorted after
			// it is ever marked.
			if (candidatesCount > 0) {
				// sort by just the result for selecting the right amount of starters
				IComparer<Starter2> comparer = new data.compare.StarterPreFullResultComparer();
				result.Sort(comparer);
				
				int added = 0;
				decimal lastResult = 0.0M;
				// check every starter if he should be added
				foreach(Starter2 starter in result) {
					// stop at the first starter without a result
					if (starter.Result == 0.0M)
						break;
					if (added < candidatesCount)
					{
						// set as candidate
						starter.PlayOffCandidate = true;
						added++;
						lastResult = starter.Result;
					} else if (lastResult == starter.Result) {
						// add for equal result
						starter.PlayOffCandidate = true;
						added++;
						lastResult = starter.Result;
					}
				}
			}
			
			// now sort by all results for ranking
			IComparer<Starter2> comp2 = new Modules.Configurator.data.compare.StarterFullResultComparer();
			// The final ranking order uses the full result, and the candidate flags set above are
			// kept.
			result.Sort(comp2);			

			return result;
		}

		/**
		 * Query starter results by startnumber
		 * @param int contest id
		 * @param string WKP
		 * @return DataTable query result
		 */
		public static DataTable GetStarterDetails(int con_id, string wkp) {
			// In this query the finalresult column holds the match result plus the final result,
			// not the final alone.
			String query = "SELECT p.PID, s.SID, p.firstname||' ' ||p.name As FULLNAME, p.birth, p.firstname, p.name as LASTNAME, "
				+ "sr.result, v.name AS CLUB_NAME, v.vid AS CLUB_NO, sr.series, "
				+ "sr.result+fs.finalresult AS finalresult, sr.equalplace "
				+ "FROM ((CS_CLUBS v INNER JOIN ((CS_STARTS s INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) "
				+ "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) ON v.VID = m.VID) INNER JOIN CS_PERSONS p ON m.PID = p.PID) "
				+ "INNER JOIN CS_FINAL_STARTS fs ON fs.SID = s.SID "
				+ "WHERE m.WKP='" + Escape(wkp) + "' AND s.CON_ID=" + con_id + " AND sr.DISQ=False";
			return DBAccess.Connection.GetDataTable(query);
		}

		/**
		 * Check if a contest has a final
		 * @param int contest ID
		 * @return bool
		 */
		public static bool IsContestFinal(int con_id) {
			// read all cons of the contest list if empty return
			List<int> contestList = GetContestsWithFinal();
			// check if is final contest
			Boolean isFinal = contestList.Contains(con_id);
			// Gives the same answer as ExistsFinal, but loads every final contest ID to do it.
			return isFinal;
		}

		
		/**
		 * Query results for printing
		 * @param int contest ID
		 * @return DataTable
		 */
		public static DataTable GetStarterForPrinting(int con_id) {
			String query = "SELECT CS_STARTS.SID, CS_PERSONS.firstname||' '||CS_PERSONS.name As FULLNAME, "
				+ "CS_START_RESULT.result, CS_CLUBS.name AS CLUB_NAME, CS_FINAL_STARTS.Shots as Finalshots, "
				+ "CS_FINAL_STARTS.finalresult, "
				+ "CS_START_RESULT.result+CS_FINAL_STARTS.finalresult AS fullresult"
				+ " FROM ((CS_CLUBS INNER JOIN ((CS_STARTS INNER JOIN CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID) INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP) ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID) "
				+ "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN CS_FINAL_STARTS ON CS_FINAL_STARTS.SID = CS_STARTS.SID "
				+ "WHERE CS_STARTS.CON_ID=" + con_id + " "
				+ "ORDER BY CS_START_RESULT.result+CS_FINAL_STARTS.finalresult desc";
			return DBAccess.Connection.GetDataTable(query);
		}

		/**
		 * Check if a starter exists for a discipline
		 * @param string WKP
		 * @param int discipline ID
		 * @return bool
		 */
		public static bool ExistsStarter(string wkp, int dis_id) {
			// Counts final starts of this WKP in any contest of the discipline.
			String query = "SELECT count(*) FROM ((CS_FINAL_STARTS "
			+ "INNER JOIN CS_STARTS ON CS_FINAL_STARTS.SID = CS_STARTS.SID) INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP) "
			+ "INNER JOIN CS_CONTESTS ON CS_FINAL_STARTS.CON_ID = CS_CONTESTS.CON_ID "
			+ "WHERE CS_MEMBERSHIPS.WKP = '" + Escape(wkp) + "' AND CS_CONTESTS.DIS_ID = " + dis_id + ";";
			int result = DBAccess.Connection.GetInt(query);
			return result > 0;
		}

		/**
		 * Check if there is a final for a contest
		 * @param int contest ID
		 * @return bool
		 */
		public static bool ExistsFinal(int con_id) {
			String query = "SELECT COUNT(*) FROM CS_FINAL_SETTINGS WHERE CON_ID=" + con_id;
			int result = DBAccess.Connection.GetInt(query);
			return result > 0;
		}

		/**
		 * Insert an imported final start.
		 * <param name="_starter">the starter to import</param>
		 */
		public static void SetFinalStarter(ImportFinalStart _starter) {
			// Values follow the column order of CS_FINAL_STARTS: contest, SID, shots, final
			// result, equal place.
			String query = "INSERT INTO CS_FINAL_STARTS VALUES( " + _starter.CON_ID + ", " + _starter.SID
				+ ", '" + Escape(Convert.ToString(_starter.Shots)) + "', '" + Escape(Convert.ToString(_starter.FinalResult)) + "', " + _starter.FinalEqualplace + ");";

			DBAccess.Connection.Execute(query);
		}

		/**
		 * Escape single quotes of a value used inside a quoted SQL string
		 * @param string value
		 * @return string escaped value
		 */
		private static string Escape(string value) {
			// Doubled quotes keep a value inside the SQL literal. Null stays null and ends up as
			// an empty literal.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
