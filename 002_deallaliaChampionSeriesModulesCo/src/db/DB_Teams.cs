/*
 * Reads and writes teams and their member starts in the database, builds each SQL statement as a
 * string, and maps result rows to Team and Starter2 objects. A team's TID doubles as its start
 * number. GetNextStartnumberObject picks either a continuous or a per-discipline gap search from
 * the StartnumberMode setting, and the add and insert methods use it before they write a CS_TEAMS
 * row and then link starts in CS_TEAM_STARTS. Most reads go through GetTeamsByFilter, which orders
 * V_CS_TEAM_STARTS rows by TID last so that consecutive rows can be folded into one team. Ranking,
 * grid filling, retransmission export and completeness checks all build on that folded list.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.compare;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.ChampionSeries.Modules.Configurator.data.retransm;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.IO.err;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	/// <summary>
	/// Only static members, with no fields of its own. Each call queries the shared DBAccess
	/// connection and settings afresh, so results reflect the database at that moment.
	/// </summary>
	public class DB_Teams
	{
		#region Startnumber
		/// <summary>
		/// Chooses the numbering scheme from StartnumberMode. Mode 0 searches continuously from the
		/// stNo_Teams setting. Any other value searches inside the discipline group's team range,
		/// with no caller start.
		/// </summary>
		public static Startnumber GetNextStartnumberObject(int dis_id)
		{
			/* 
			 * 0 = Continuous
			 * 1 = Disciplines
			 */
			switch (DBAccess.Settings.GetInt("StartnumberMode", 0))
			{
				case 0:
					return GetNextContinousStartnumber(DBAccess.Settings.GetInt("stNo_Teams"));
				case 1:
				default:
					// -1 means there is no caller-supplied start, so the group's own
					// StartnumberTeam is the lower bound.
					return GetNextDisciplinesStartnumber(dis_id, -1);
			}
		}

		/// <summary>
		/// Same mode switch, but in continuous mode starting_tid replaces the stNo_Teams setting.
		/// Values of zero or below then fall back to that setting inside
		/// GetNextContinousStartnumber.
		/// </summary>
		public static Startnumber GetNextStartnumberObject(int dis_id, int starting_tid)
		{
			/* 
			 * 0 = Continuous
			 * 1 = Disciplines
			 */
			switch (DBAccess.Settings.GetInt("StartnumberMode", 0))
			{
				case 0:
					return GetNextContinousStartnumber(starting_tid);
				case 1:
				default:
					return GetNextDisciplinesStartnumber(dis_id, starting_tid);
			}
		}

		/// <summary>
		/// Finds the lowest free TID at or above the start value by walking the existing positive
		/// TIDs in ascending order. Example: TIDs 1,2,3,5 and start 2 give candidates 2 and 3 (both
		/// taken), then 5 differs from 4, so 4 is returned. With only TIDs 1,2,3 the loop ends and
		/// 4 is returned.
		/// </summary>
		protected static Startnumber GetNextContinousStartnumber(int starting_tid)
		{
			// The ascending ORDER BY is required, because the gap search below stops at the first
			// TID that skips the candidate.
			string query = "SELECT TID FROM CS_TEAMS WHERE tid > 0 ORDER by tID";

			DataTable dt = DBAccess.Connection.GetDataTable(query);
			int nextStNo;
			if (starting_tid > 0)
			{
				nextStNo = starting_tid;
			}
			else
			{
				// Without a caller start, the configured team start number is the lower bound.
				nextStNo = DBAccess.Settings.GetInt("stNo_Teams");
			}
			// A start of zero or below, such as an unset setting, becomes 1, so continuous
			// numbering never hands out zero or a negative TID.
			if (nextStNo <= 0)
			{
				nextStNo = 1;
			}

			foreach (DataRow row in dt.Rows)
			{
				// TIDs below the candidate cannot collide with it and are skipped.
				if (int.Parse(row["TID"].ToString()) < nextStNo)
				{
					continue;
				}

				// The first TID above the candidate leaves a gap, so the candidate is free.
				if (int.Parse(row["TID"].ToString()) != nextStNo)
				{
					dt.Dispose();
					return new Startnumber(nextStNo, false, "");
				}

				// The candidate is taken, so the next number is tried. This relies on TIDs being
				// unique in CS_TEAMS.
				nextStNo++;
			}
			dt.Dispose();
			return new Startnumber(nextStNo, false, "");
		}

		/// <summary>
		/// Same gap search as the continuous mode, but bounded below by the discipline group's
		/// StartnumberTeam. The result is checked against the next higher group's start so the
		/// caller learns when the number spills into that group's range.
		/// </summary>
		protected static Startnumber GetNextDisciplinesStartnumber(int dis_id, int starting_tid)
		{
			// A negative discipline id yields a default Startnumber without running any query.
			if (dis_id < 0)
			{
				return new Startnumber();
			}
			Discipline discipline = DisciplineControl.Get(dis_id);
			// Collects the team start numbers of all groups that begin above this group. After
			// sorting, list[0] is the nearest upper boundary.
			List<int> list = (from g in DisciplineControl.AllGroups
							  where g.StartnumberTeam > discipline.Group.StartnumberTeam
							  select g.StartnumberTeam).ToList();
			list.Sort();
			string query = string.Format("SELECT TID FROM CS_TEAMS WHERE tid >= {0} ORDER BY TID", discipline.Group.StartnumberTeam);
			DataTable dt = DBAccess.Connection.GetDataTable(query);
			int nextStNo = discipline.Group.StartnumberTeam;
			// A caller start counts only when it lies above the group start. Lower values are
			// ignored, so the search never begins below the group's range.
			if (starting_tid > discipline.Group.StartnumberTeam)
			{
				nextStNo = starting_tid;
			}
			if (nextStNo <= 0)
			{
				nextStNo = 1;
			}
			// Example: the group starts at 100 and TIDs 100,101,103 exist. The candidate moves
			// 100→101→102, then 103 differs and the loop stops with 102.
			foreach (DataRow row in dt.Rows)
			{
				if (DBObjects.GetInt(row["TID"]) >= nextStNo)
				{
					if (DBObjects.GetInt(row["TID"]) != nextStNo)
					{
						dt.Dispose();
						break;
					}
					nextStNo++;
				}
			}
			dt.Dispose();
			// Example: the next group starts at 200 and the candidate reached 200. The number is
			// still returned, but flagged as exceeding the range with a message, so callers decide
			// whether to use it.
			if (list.Count > 0 && nextStNo >= list[0])
			{
				return new Startnumber(nextStNo, isRangeExeeded: true, "Die Startnummer liegt im Bereich der Startnummern der nächsten Gruppe!");
			}
			return new Startnumber(nextStNo, isRangeExeeded: false, "");
		}
		#endregion

		/// <summary>
		/// -1 is the fallback given to GetInt, the same marker other lookups here test for a start
		/// that has no team.
		/// </summary>
		public static int GetTIDforStart(int sid)
		{
			string query = "SELECT TID FROM CS_TEAM_STARTS WHERE sid=" + sid;
			return DBAccess.Connection.GetInt(query, -1);
		}

		/// <summary>
		/// Counts the starts already linked to the team identified by discipline, class, club and
		/// team number. Another member is allowed only while that count is below the discipline's
		/// MaxTeamSize.
		/// </summary>
		public static bool IsTeamPossible(int dis_id, int cla_id, int vid, int tnum)
		{
			// The nested subqueries resolve contest → team → starts. Each step compares with '=',
			// so each is expected to yield a single row.
			string str = "SELECT count(*) FROM CS_TEAM_STARTS WHERE TID = (SELECT TID FROM CS_TEAMS WHERE CON_ID=(SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID=" + dis_id + " AND CLA_ID=" + cla_id + " AND VID=" + vid + " AND Num=" + tnum + "));";
			int count = DBAccess.Connection.GetInt(str, -1);
			int dis_max_size = DisciplineControl.Get(dis_id).MaxTeamSize;
			return (count < dis_max_size);
		}

		/// <summary>
		/// Lists the starts that could join the team. They must belong to the team's club, be in no
		/// team yet, and have a renounce value different from the current licence type. Their
		/// contest must either be the team's own contest with rule team 'M', or be in the same
		/// discipline with a rule whose team value equals the team's class code.
		/// </summary>
		public static List<Starter2> GetPossibleTeamMembers(Team team)
		{

			string sqlcmd = "SELECT distinct s.SID || ' ' as StartNr, m.WKP as wkpnr, p.Name || ', ' || p.firstname AS Name, s.CON_ID as con_id, c.CLA_Code As Klasse, s.preresult as preresult " +
				"FROM CS_STARTS s " +
				"JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP " +
					"AND m.VID =" + team.Club.VID +
				" JOIN CS_PERSONS p ON p.PID = m.PID " +
				"JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
				"WHERE s.SID not in (SELECT SID FROM CS_TEAM_STARTS) " +
				"AND s.renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType) +
				" AND " +
					" (s.CON_ID " +
						"IN(SELECT ru.CON_ID FROM CS_RULES ru WHERE ru.CON_ID =" + team.Contest.CON_ID + " AND ru.team = 'M')" +
					" OR s.CON_ID IN " +
						"(SELECT c2.CON_ID FROM CS_CONTESTS c2 " +
							"JOIN CS_RULES ru2 ON ru2.CON_ID = c2.CON_ID WHERE c2.dis_id =" + team.Contest.DIS_ID + " AND ru2.team ='" + SqlText(team.Contest.Class.Code) + "')" +
					") ";


			DataTable dt = DBAccess.Connection.GetDataTable(sqlcmd);
			List<Starter2> temp = new List<Starter2>();
			foreach (DataRow dr in dt.Rows)
			{
				// Each row becomes a Starter2 whose Contest wraps the ContestControl entry in the
				// Configurator data Contest type.
				temp.Add(new Starter2
				{
					SID = DBObjects.GetInt(dr["StartNr"]),
					WKPNr = DBObjects.GetString(dr["wkpnr"]),
					Preresult = DBObjects.GetDecimal(dr["preresult"]),
					Name = DBObjects.GetString(dr["Name"]),
					Contest = new de.allalia.ChampionSeries.Modules.Configurator.data.Contest(ContestControl.Get(DBObjects.GetInt(dr["con_id"])))
				});
			}
			return temp;

		}

		#region Result Overview
		/// <summary>
		/// Adds a start to the team for a discipline/class contest, club and team number, and
		/// creates that team first if none exists. Returns false when the team is full, already
		/// holds the start, or more than one team matched.
		/// </summary>
		public static bool AddStarter(int dis_id, int cla_id, int VID, int num, int SID)
		{
			Contest con = ContestControl.Get(dis_id, cla_id);
			// GetTeamsByFilter folds rows per TID, so list.Count is the number of distinct
			// matching teams, not the number of member rows.
			List<Team> list = GetTeamsByFilter("vts.TEAM_CON_ID=" + con.CON_ID + " AND vts.VID=" + VID + " AND vts.team_num=" + num, null, false, false, false);
			if (list.Count == 1)
			{
				Team t = list[0];
				if (t.Starter.Count == t.MaxSize)
				{
					return false;
				}
				// The same start cannot be linked twice to one team.
				foreach (Starter2 s in t.Starter)
				{
					if (s.SID == SID)
					{
						return false;
					}
				}
				DBAccess.Connection.Execute("INSERT INTO CS_TEAM_STARTS (TID,SID) VALUES (" + t.TID + "," + SID + ")");
				return true;
			}
			if (list.Count == 0)
			{
				// A new team takes the next free start number as its TID, and the numbering mode
				// decides the range.
				int tid = GetNextStartnumberObject(dis_id).StartnumberInt;
				// Positional insert in the same column order as AddTeam: TID, contest, club, team
				// number, NZQ flag, equal place. The bool is concatenated as its C# text.
				string str = "INSERT INTO CS_TEAMS VALUES (" + tid + ", " + con.CON_ID + ", " + VID + ", " + num + ", " + false + ", 0)";
				DBAccess.Connection.Execute(str);
				// The team row is written before the link row, so the link always refers to an
				// existing TID.
				DBAccess.Connection.Execute("INSERT INTO CS_TEAM_STARTS (TID,SID) VALUES (" + tid + "," + SID + ")");
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true only when Execute reports exactly 1.
		/// </summary>
		public static bool DeleteStarter(int SID)
		{
			return DBAccess.Connection.Execute("DELETE FROM CS_TEAM_STARTS WHERE SID=" + SID) == 1;
		}

		/// <summary>
		/// Adds a start to an existing team by TID. A non-positive SID, an unknown TID, a full team
		/// or an existing member all return false without writing anything.
		/// </summary>
		public static bool AddStarter(int TID, int SID)
		{
			if (SID > 0)
			{
				Team t = GetTeamByTID(TID);
				if (t != null)
				{
					if (t.Starter.Count == t.MaxSize)
					{
						return false;
					}
					foreach (Starter2 s in t.Starter)
					{
						if (s.SID == SID)
						{
							return false;
						}
					}
					DBAccess.Connection.Execute("INSERT INTO CS_TEAM_STARTS (TID,SID) VALUES (" + TID + "," + SID + ")");
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Link rows are deleted first, so no CS_TEAM_STARTS row is left referring to a removed
		/// team.
		/// </summary>
		public static void DeleteTeam(int TID)
		{
			DBAccess.Connection.Execute("DELETE FROM CS_TEAM_STARTS WHERE TID=" + TID);
			DBAccess.Connection.Execute("DELETE FROM CS_TEAMS WHERE TID=" + TID);
		}

		/// <summary>
		/// Builds an ORDER BY clause from a grid column index through TeamColumn.GetColumn. Any
		/// SortOrder other than Ascending or Descending adds no direction keyword.
		/// </summary>
		public static string GetTeamSortingString(int columnIndex, SortOrder sortOrder)
		{
			string orderBy = "ORDER BY " + TeamColumn.GetColumn(columnIndex);
			orderBy += " ";
			switch (sortOrder)
			{
				case SortOrder.Ascending:
					orderBy += "ASC";
					break;
				case SortOrder.Descending:
					orderBy += "DESC";
					break;
			}

			return orderBy;
		}

		/// <summary>
		/// Passes -1 as dis_id, which adds no discipline condition.
		/// </summary>
		public static List<Team> GetTeamsByFilter(string filter, string orderBy, bool fillEmtyMember = false, bool ignoreAnonymization = false, bool duplicateResult = false)
		{
			return GetTeamsByFilter(-1, filter, orderBy, fillEmtyMember, ignoreAnonymization, duplicateResult);
		}

		/// <summary>
		/// Loads teams with their members from V_CS_TEAM_STARTS. There is one row per member, and a
		/// row with a null SID adds only the team. Consecutive rows with the same TID are folded
		/// into one Team.
		/// </summary>
		public static List<Team> GetTeamsByFilter(int dis_id, string filter, string orderBy, bool fillEmtyMember, bool ignoreAnonymization, bool duplicateResult)
		{
			// 'WHERE 1=1' lets every optional condition be appended with a plain AND.
			string query3 = "SELECT * FROM V_CS_TEAM_STARTS vts WHERE 1=1 " + ((dis_id >= 0) ? ("AND " + TeamColumn.DIS_ID + "=" + dis_id) : "");
			if (!string.IsNullOrEmpty(filter))
			{
				query3 = query3 + " AND " + filter;
			}
			string orderPart = "";
			if (!string.IsNullOrEmpty(orderBy))
			{
				// Callers may pass a bare sort list or a full clause such as GetTeamSortingString
				// output. The keyword is added only when it is missing.
				if (!orderBy.Trim().StartsWith("ORDER BY", StringComparison.OrdinalIgnoreCase))
				{
					orderPart += " ORDER BY ";
				}
				orderPart = orderPart + " " + orderBy;
				// TID is appended as the final sort key, which keeps the rows of teams that tie on
				// the given key adjacent for the folding loop.
				orderPart = orderPart + ", " + TeamColumn.TID + " ASC";
			}
			else
			{
				// With no order given, TID alone orders the rows, which is exactly what the
				// folding needs.
				orderPart = " ORDER BY " + TeamColumn.TID + " ASC";
			}
			query3 += orderPart;
			DataTable dt = DBAccess.Connection.GetDataTable(query3);
			List<Team> temp = new List<Team>();
			Team t = null;
			// Read once and passed to every Team constructor in the loop.
			bool manual_nzq_enabled = DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL, false);
			foreach (DataRow dr in dt.Rows)
			{
				// A changed TID closes the previous team, which is padded if requested and then
				// added, before a new one is started.
				if (t == null || t.TID != DBObjects.GetInt(dr["TID"]))
				{
					if (t != null)
					{
						// Padding with empty Starter2 objects gives the team exactly MaxSize
						// entries when it had fewer. A team that already has MaxSize or more
						// entries is left as it is.
						if (fillEmtyMember)
						{
							while (t.Starter.Count < t.MaxSize)
							{
								t.Starter.Add(new Starter2());
							}
						}
						temp.Add(t);
						t = null;
					}
					t = new Team(manual_nzq_enabled)
					{
						TID = DBObjects.GetInt(dr["TID"]),
						Contest = ContestControl.Get(DBObjects.GetInt(dr["TEAM_CON_ID"])),
						Club = new Club(DBObjects.GetInt(dr["VID"]), DBObjects.GetString(dr["club_name"]), Club.Associations.NONE),
						TeamNo = DBObjects.GetInt(dr["team_num"]),
						TeamNZQ = DBObjects.GetBoolean(dr["team_nzq"]),
						MaxSize = DBObjects.GetInt(dr["disc_team_size"]),
						TotalResult = DBObjects.GetDecimal(dr["team_result"])
					};
					// ValuationType is copied from the contest's discipline.
					t.ValuationType = (ValuationTypes)t.Contest.Discipline.ValuationType;
					// duplicateResult doubles the team total here, and each member's result and
					// series below. Example: 95.5 becomes 191.0.
					if (duplicateResult)
					{
						t.TotalResult *= 2m;
					}
				}
				// Rows without a start carry only team data, so no member is added.
				if (!(dr["SID"] != DBNull.Value))
				{
					continue;
				}
				// Anonym is forced to false when ignoreAnonymization is set, whatever the stored
				// flag is.
				Starter2 s = new Starter2
				{
					PID = DBObjects.GetInt(dr["PID"]),
					SID = DBObjects.GetInt(dr["SID"]),
					WKPNr = DBObjects.GetString(dr["start_WKP"]),
					Contest = ContestControl.Get(DBObjects.GetInt(dr["START_CON_ID"])),
					Name = DBObjects.GetString(dr["start_fullname"]),
					Name2 = DBObjects.GetString(dr["start_firstname"]) + " " + DBObjects.GetString(dr["start_name"]),
					Lastname = DBObjects.GetString(dr["start_name"]),
					Firstname = DBObjects.GetString(dr["start_firstname"]),
					Preresult = DBObjects.GetDecimal(dr["start_preresult"]),
					NZQ = DBObjects.GetBoolean(dr["start_nzq"]),
					Forward = DBObjects.GetBoolean(dr["start_forward"]),
					Birthdate = DBObjects.GetDate(dr["start_birth"]),
					Result = DBObjects.GetDecimal(dr["start_result"]),
					SeriesString = DBObjects.GetString(dr["start_series"]) ?? "",
					ForwardTo = (ForwardLevel)DBObjects.GetInt(dr["start_forwardTo"]),
					Anonym = !ignoreAnonymization && DBObjects.GetBoolean(dr["start_anonym"])
				};
				// Series are stored as one '$'-separated string, and blank parts are skipped.
				// Example: '9$10$' gives [9, 10]. decimal.Parse uses the current culture.
				s.Series = (from str in s.SeriesString.Split(new char[1] { '$' })
							where !string.IsNullOrWhiteSpace(str)
							select decimal.Parse(str)).ToList();
				if (duplicateResult)
				{
					s.Result = s.Result * 2m;
					s.Series = s.Series.Select(value => value * 2m).ToList();
				}
				// The retransmission flag comes from the licence check for the starter's forward
				// level.
				s.Retransmission = LicenceControl.CheckRetransmission((int)s.ForwardTo);
				t.Starter.Add(s);
			}
			// The last team is never closed inside the loop, so it is padded and added here. With
			// no rows at all, the list stays empty.
			if (t != null)
			{
				if (fillEmtyMember)
				{
					while (t.Starter.Count < t.MaxSize)
					{
						t.Starter.Add(new Starter2());
					}
				}
				temp.Add(t);
			}
			dt.Dispose();
			return temp;
		}

		/// <summary>
		/// Fills a grid DataTable with one header row per team, then one row per member, then blank
		/// rows up to MaxSize, and returns the number of teams. The number of values per row
		/// depends on targetModel and manualNzq, so dtTeams must have matching columns.
		/// </summary>
		public static int SetTeamsByFilter(DataTable dtTeams, TeamsTargetModel targetModel, int dis_id, string filter, string orderBy, Action<int, int, Team> callTeamIncomplete, bool manualNzq = false)
		{
			// Anonymization is ignored and results are not doubled, so the grid shows stored names
			// and values.
			List<Team> lstTeams = GetTeamsByFilter(dis_id, filter, orderBy, fillEmtyMember: false, ignoreAnonymization: true, duplicateResult: false);
			int teamCount = lstTeams.Count();
			// The progress bar advances once per team.
			ModuleContext.Instance.Host.StatusBarWorker.InitProgressBar("Process teams", teamCount, 1);

			// iterator counts the rows written (header, members, blanks) and starts at -1, so the
			// first header is row 0. Example: MaxSize 3 with one member gives header 0 and member
			// 1, then blanks 2 and 3, and callTeamIncomplete gets (2,2,t) and (3,3,t).
			int iterator = -1;
			foreach (Team t in lstTeams)
			{
				iterator++;

				object[] valueArray;
				// Header rows put team data in the leading columns and leave the member columns
				// empty.
				switch (targetModel)
				{
					case TeamsTargetModel.StarterOverview:
						valueArray = new object[7]
						{
							t.Contest.Code,
							t.TID,
							t.Club.Label,
							t.TeamNo,
							string.Empty,
							string.Empty,
							string.Empty
						};

						break;
					case TeamsTargetModel.ResultOverview:
						// manualNzq adds a ninth column holding the team's IsNZQ flag after the
						// total result.
						if (manualNzq)
						{
							valueArray = new object[9]
							{
								t.Contest.Code,
								t.TID,
								t.Club.Label,
								t.TeamNo,
								string.Empty,
								string.Empty,
								string.Empty,
								t.TotalResult,
								t.IsNZQ
							};
						}
						else
						{
							valueArray = new object[8]
							{
								t.Contest.Code,
								t.TID,
								t.Club.Label,
								t.TeamNo,
								string.Empty,
								string.Empty,
								string.Empty,
								t.TotalResult
							};
						}
						break;
					case TeamsTargetModel.ShootingTab:
					default:
						// ShootingTab and any other value start with the TID and show the contest
						// class instead of the contest code.
						valueArray = new object[7]
						{
							t.TID,
							t.Club.Label,
							t.TeamNo,
							t.Contest.Class,
							string.Empty,
							string.Empty,
							string.Empty
						};
						break;
				}
				dtTeams.Rows.Add(valueArray);

				int numOfMembers = 0;
				foreach (Starter2 s in t.Starter)
				{
					++iterator;
					++numOfMembers;

					object[] valueArray2;
					// Only ResultOverview rows carry the result column, plus NZQ when manualNzq is
					// set.
					if (targetModel != 0 && targetModel == TeamsTargetModel.ResultOverview)
					{
						if (manualNzq)
						{
							valueArray2 = new object[9]
							{
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									s.SID,
									s.WKPNr,
									s.Name,
									s.Result,
									s.NZQ
							};
						}
						else
						{
							valueArray2 = new object[8]
							{
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									s.SID,
									s.WKPNr,
									s.Name,
									s.Result
							};
						}
					}
					else
					{
						valueArray2 = new object[7]
						{
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								s.SID,
								s.WKPNr,
								s.Name
						};
					}
					dtTeams.Rows.Add(valueArray2);
				}
				// Pads up to MaxSize with blank rows. Each padding row reports through
				// callTeamIncomplete when it is given, so a team short by two members triggers two
				// calls.
				while (numOfMembers < t.MaxSize)
				{
					++iterator;
					++numOfMembers;

					object[] valueArray3;
					if (targetModel != 0 && targetModel == TeamsTargetModel.ResultOverview)
					{
						if (manualNzq)
						{
							// In the manual NZQ layout the blank row's NZQ column gets false
							// instead of an empty string.
							valueArray3 = new object[9]
							{
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									false
							};
						}
						else
						{
							valueArray3 = new object[8]
							{
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty,
									string.Empty
							};
						}
					}
					else
					{
						valueArray3 = new object[6]
						{
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty
						};
					}
					dtTeams.Rows.Add(valueArray3);


					if (callTeamIncomplete != null)
					{
						callTeamIncomplete(iterator, numOfMembers, t);
					}
				}
				ModuleContext.Instance.Host.StatusBarWorker.ForwardProgressBar();
			}
			lstTeams.Clear();

			ModuleContext.Instance.Host.StatusBarWorker.ResetProgressBar();
			return teamCount;
		}

		/// <summary>
		/// default_value is handed to GetInt for a start that is in no team.
		/// </summary>
		public static int GetTeamNumberFromStarter(int sid, int default_value)
		{
			string query = "SELECT team_num FROM V_CS_TEAM_STARTS WHERE sid=" + sid;
			return DBAccess.Connection.GetInt(query, default_value);
		}

		public static int GetTeamIDFromStarter(int sid)
		{
			string query = "SELECT TID FROM CS_TEAM_STARTS WHERE sid=" + sid;
			return DBAccess.Connection.GetInt(query, -1);
		}

		/// <summary>
		/// Two separate lookups on the view, each with -1 as GetInt's fallback, so either part can
		/// be -1 on its own.
		/// </summary>
		public static (int teamNum, int levelId) GetTeamNumAndClass(int sid)
		{
			int teamNum = GetTeamNumberFromStarter(sid, -1);
			string query2 = "SELECT TEAM_CLA_ID FROM V_CS_TEAM_STARTS WHERE sid=" + sid;
			int levelId = DBAccess.Connection.GetInt(query2, -1);
			return (teamNum, levelId);
		}

		/// <summary>
		/// Column index 0 maps to TID, so all teams come back in ascending TID order.
		/// </summary>
		public static List<Team> GetAllTeams(bool fillEmtyRows = false)
		{
			return GetTeamsByFilter(null, GetTeamSortingString(0, SortOrder.Ascending), fillEmtyRows);
		}

		/// <summary>
		/// GROUP BY yields each discipline once, even when several of its contests have teams.
		/// </summary>
		public static List<Discipline> GetAllDisciplinesWithTeams()
		{
			List<Discipline> temp = new List<Discipline>();
			string query = "SELECT CS_CONTESTS.DIS_ID as DIS_ID FROM CS_CONTESTS INNER JOIN CS_TEAMS ON CS_CONTESTS.CON_ID = CS_TEAMS.CON_ID GROUP BY CS_CONTESTS.DIS_ID;";
			DataTable dt = DBAccess.Connection.GetDataTable(query);
			foreach (DataRow dr in dt.Rows)
			{
				temp.Add(DisciplineControl.Get(DBObjects.GetInt(dr["DIS_ID"])));
			}
			dt.Dispose();
			return temp;
		}

		/// <summary>
		/// One entry per class code that has at least one team.
		/// </summary>
		public static List<int> GetAllClassesWithTeams()
		{
			List<int> temp = new List<int>();
			string query = "SELECT CLA_ID FROM V_CS_CONTESTS c INNER JOIN CS_TEAMS t ON c.CON_ID = t.CON_ID GROUP BY c.CLA_Code";
			DataTable dt = DBAccess.Connection.GetDataTable(query);
			foreach (DataRow dr in dt.Rows)
			{
				temp.Add(DBObjects.GetInt(dr["CLA_ID"]));
			}
			dt.Dispose();
			return temp;
		}

		/// <summary>
		/// Returns null unless exactly one team matches the TID.
		/// </summary>
		public static Team GetTeamByTID(int tid)
		{
			string filter = TeamColumn.TID + " = " + tid;
			Team t = null;
			List<Team> list = GetTeamsByFilter(filter, null);
			if (list.Count == 1)
			{
				t = list[0];
			}
			return t;
		}

		/// <summary>
		/// Finds the teams of a contest with exactly the given total, drops any team with a
		/// disqualified member, and sorts the rest with TeamResultComparer. Commas become dots, so
		/// '123,5' and '123.5' both parse to 123.5 under the invariant culture.
		/// </summary>
		public static List<Team> GetEqualResultTeams(string sResult, int con_id)
		{
			decimal result = decimal.Parse(sResult.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture);
			// The value is written back in invariant form, so the SQL literal always uses a dot.
			List<Team> ListOfAllTeamsWithTheResult = GetTeamsByFilter("TEAM_CON_ID=" + con_id + " AND team_result=" + result.ToString(CultureInfo.InvariantCulture), null);
			List<Team> lstTeams = new List<Team>();
			foreach (Team t in ListOfAllTeamsWithTheResult)
			{
				if (!t.ContainsDisqualifiedStarter())
				{
					lstTeams.Add(t);
				}
			}
			IComparer<Team> sorter = new TeamResultComparer();
			lstTeams.Sort(sorter);
			return lstTeams;
		}

		/// <summary>
		/// Returns the total only when every member's result is above zero. The AND starts at true,
		/// so a team with no members also counts as complete.
		/// </summary>
		public static decimal GetTeamResultIfComplete(int tid)
		{
			Team t = GetTeamByTID(tid);
			bool isComplete = true;
			foreach (Starter2 s in t.Starter)
			{
				// test if all members have at least a result > 0
				isComplete &= (s.Result > 0);
			}
			if (isComplete)
			{
				// all members have a result and the team result is available
				return t.TotalResult;
			}
			return -1m; // -1 indicates an incomplete team
		}

		/// <summary>
		/// Both strings are parsed as integers first, so non-numeric input throws FormatException
		/// before any SQL runs.
		/// </summary>
		public static void SetTeamEqualPlace(string tid, string sEqualplace)
		{
			int equalPlace = int.Parse(sEqualplace, NumberStyles.Integer, CultureInfo.InvariantCulture);
			int teamId = int.Parse(tid, NumberStyles.Integer, CultureInfo.InvariantCulture);
			DBAccess.Connection.Execute("UPDATE CS_TEAMS SET equalplace = " + equalPlace.ToString(CultureInfo.InvariantCulture) + " WHERE TID = " + teamId.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Builds the ranked team list for one contest. It can merge mapped contests, keeps only
		/// complete teams that pass the NZQ and result filters, marks record strings on leading
		/// teams, sorts, and assigns places that tied teams share.
		/// </summary>
		public static List<Team> GetTeamsOrderedByResult(int con_id, bool bAnonymisationActive, bool bShowOnlyWithResult, bool bUseForwardMapping, bool bNoNZQ, bool bIgnoreNzQ = false, bool duplicateResult = false)
		{
            Contest c1 = ContestControl.Get(con_id);
			string allCons;
			// With forward mapping on, a contest that appears as the original code of any mapping
			// yields an empty list.
			if (bUseForwardMapping)
			{
			    foreach (ContestMapping cm in DB_Contest.GetAllContestMappings())
			    {
			        if (cm.OriginalCode.CompareTo(c1.Code) == 0)
                        return new List<Team>();
			    }
			}
			allCons = " ";
			// A mappings string of "1" is treated as having no mappings. Otherwise the string is
			// inserted into an IN list together with con_id.
			if ((bUseForwardMapping) && (DB_Contest.GetMappingsString(c1.Code).CompareTo("1") != 0))
				allCons = allCons + TeamColumn.CON_ID + " IN (" + con_id + ", " + DB_Contest.GetMappingsString(c1.Code) + ") ";
			else
				allCons = allCons + TeamColumn.CON_ID + "=" + con_id + " ";

			// bIgnoreNzQ is passed as the fillEmtyMember argument, so members are padded when it
			// is set. Stored anonymization flags are kept only when bAnonymisationActive is set.
			List<Team> teams = GetTeamsByFilter(allCons, null, bIgnoreNzQ, !bAnonymisationActive, duplicateResult);
			List<Team> temp = new List<Team>();
            bool first = true;
			foreach (Team t in teams)
			{
				if (!t.IsComplete)
				{
					// Mannschaften, die nicht komplett sind, existieren nicht in der Rangliste.
					continue;
				}
				// bNoNZQ drops every team flagged NZQ from the ranking.
				if ((bNoNZQ) && (t.IsNZQ))
				{
					continue;
				}

				if ((bShowOnlyWithResult) && (t.ContainsStarterWithoutResult()))
				{
					continue;
				}
				if (bAnonymisationActive)
				{
					t.AnonymizeStarter();
				}
                // Record checks run from the first kept team on and stop at the first team that is
                // neither a record nor a record candidate. That team gets an empty string, and
                // later teams are not checked. Teams are still in load order here, because sorting
                // happens afterwards.
                if (first)
                {
                    RecordStatus s = DB_Records.IsRecordStarter(t.TID, con_id, RecordType.STARTER);
                    if (s == RecordStatus.TO_RECORD)
                    {
                        t.RecordString = " e.R.";
                    }
                    else if ((s == RecordStatus.RECORD_TIED) || (s == RecordStatus.RECORD))
                    {
                        t.RecordString = " n.R.";
                    }
                    else
                    {
                        t.RecordString = "";
                        first = false;
                    }
                }
				temp.Add(t);
			}

			// The comparer's IgnoreNzQ follows the caller's flag.
			TeamResultComparer sorter = new TeamResultComparer();
			sorter.IgnoreNzQ = bIgnoreNzQ;
			temp.Sort(sorter);

			// Places are dense. A team whose FullEqualTIDs contains the previous team's TID shares
			// its place, and the next team gets place+1. Example: A and B tied, then C, gives
			// places 1, 1, 2.
			int place = 0;
			int lastTID = -1;
			foreach (Team t in temp)
			{
				if (t.FullEqualTIDs.Contains(lastTID))
				{
					t.Place = place;
				}
				else
				{
					t.Place = ++place;
				}
				lastTID = t.TID;
			}
			return temp;
		}

		/// <summary>
		/// Unlike GetTeamsOrderedByResult, this keeps incomplete teams, assigns no places, and uses
		/// the caller's order clause. Teams with a member lacking a result are dropped unless
		/// showTeamsWithNoResults is set.
		/// </summary>
		public static List<Team> GetTeamsOrderedByClause(int con_id, bool showTeamsWithNoResults, bool bAnonymisationActive, string sOrderClause)
		{
			List<Team> teams = GetTeamsByFilter(TeamColumn.CON_ID + "=" + con_id + " ", sOrderClause);
			List<Team> temp = new List<Team>();
			foreach (Team t in teams)
			{
				if ((!showTeamsWithNoResults) && (t.ContainsStarterWithoutResult()))
				{
					continue;
				}
				if (bAnonymisationActive)
				{
					t.AnonymizeStarter();
				}
				temp.Add(t);
			}
			return temp;
		}
		#endregion

		public static List<Team> GetContestTeamListRunCard(int con_id)
		{
			return GetTeamsByFilter(TeamColumn.CON_ID + "=" + con_id, null);
		}

		/// <summary>
		/// Converts the teams matching contestsFilter into retransmission records, ordered by
		/// contest code descending. A whole team is dropped when any member yields no
		/// RetransmStarter.
		/// </summary>
		public static List<RetransmTeam> GetTeams4Rtransm(RetransmissionTarget target, string contestsFilter, bool bIsBELTELIOForward = false)
		{
			List<Team> teams = GetTeamsByFilter(contestsFilter, TeamColumn.CONTEST_CODE + " DESC");
			List<RetransmTeam> temp = new List<RetransmTeam>();
			foreach (Team t in teams)
			{
				bool complete = true;
				// The VID gets a leading zero, and characters 1–2 of that string are the region
				// lookup key. Example: VID 12345 gives '012345' and key '12'. VID 123 gives
				// '0123', key '12', and is later padded to '000123'.
				string clubnr = "0" + t.Club.VID.ToString();
				RetransmTeam rt = new RetransmTeam
				{
					TID = t.TID,
					Contest = t.Contest.Code,
					Number = t.TeamNo,
					Club = t.Club.Label,
					Result = t.TotalResult,
					ClubNr = clubnr,
					Bezirk = GetBezirksRetransmissionCode(clubnr.Substring(1, 2)),
				};

				// ClubNr is left-padded with zeros to at least six characters.
				while (rt.ClubNr.Length < 6)
				{
					rt.ClubNr = "0" + rt.ClubNr;
				}
				foreach (Starter2 s in t.Starter)
				{
					RetransmStarter tmpRTStarter = GetRetransmStarter(target, s, bIsBELTELIOForward);
					// complete reflects only the last member checked, but the break stops at the
					// first missing one. So true after the loop means every member converted.
					complete = (!ReferenceEquals(tmpRTStarter, null));
					if (complete == false)
					{
						// corridor-break
						break;
					}

					rt.Starter.Add(tmpRTStarter);
				}
				if (complete == true)
				{
					temp.Add(rt);
				}
			}
			return temp;
		}

		/// <summary>
		/// Maps a starter to its retransmission form. Returns null when the result is zero, or for
		/// the Wwett target when the licence rules leave Forward false.
		/// </summary>
		private static RetransmStarter GetRetransmStarter(RetransmissionTarget target, Starter2 starter, bool bIsBELTELIOForward)
		{
			RetransmStarter rts = new RetransmStarter
			{
				SID = starter.SID,
				Contest = starter.Contest,
				Name = starter.Lastname,
				Firstname = starter.Firstname,
				Birth = starter.BirthdateAsString,
				Result = starter.Result
			};

			switch (target)
			{
				case RetransmissionTarget.Wwett:
					if (bIsBELTELIOForward)
					{
						rts.WKPNr = starter.WKPNr;
					}
					else
					{
						// Kopfzahl 14stellig machen
						rts.WKPNr = starter.WKPNr.Substring(0, 5) + "0" + starter.WKPNr.Substring(5);
						while (rts.WKPNr.Length < 13)
						{
							rts.WKPNr = "0" + rts.WKPNr;
						}
					}
					break;
				case RetransmissionTarget.BELTELIO:
					rts.WKPNr = starter.WKPNr;
					break;
			}
			rts.ForwardTo = starter.ForwardTo;

			// Forward is derived from the licence type and the starter's forward level. Licence
			// types with an empty case keep the RetransmStarter's initial Forward value.
			switch (LicenceHost.CurrentLicence.LicenceType)
			{
				case LicenceType.BELTELIO_FORWARD:
				case LicenceType.BELTELIO_SATURN:
					rts.Forward = (rts.ForwardTo == ForwardLevel.TO_BELTELIO || rts.ForwardTo == ForwardLevel.TO_WVDSB || rts.ForwardTo == ForwardLevel.TO_DSBANDWVDSB);
					break;
				case LicenceType.LV:
					break;
				case LicenceType.WV:
					rts.Forward = false;
					break;
				case LicenceType.WV_FORWARD:
				case LicenceType.WV_SATURN:
					rts.Forward = rts.ForwardTo == ForwardLevel.TO_WVDSB || rts.ForwardTo == ForwardLevel.TO_DSBANDWVDSB;
					break;
				case LicenceType.BEZIRK:
					rts.Forward = rts.ForwardTo == ForwardLevel.TO_DSBANDWVDSB;
					break;
				case LicenceType.ST3000:
					rts.Forward = rts.ForwardTo == ForwardLevel.TO_DSBANDWVDSB;
					break;
				case LicenceType.PMS:
					break;
				case LicenceType.ESKALATOR:
					break;
				case LicenceType.TICKETSYSTEM:
					break;
				case LicenceType.FREE:
					break;
			}

			// A zero result excludes the starter, which in GetTeams4Rtransm also drops the whole
			// team.
			if (rts.Result == 0m)
			{
				return null;
			}
			if (target == RetransmissionTarget.Wwett)
			{
				if (!rts.Forward)
				{
					return null;
				}
			}
			return rts;
		}

		private static string GetBezirksRetransmissionCode(string sBezirksNumber)
		{
			string query = "SELECT REG_SHN FROM CS_REGIONS WHERE REG_NUM = '" + SqlText(sBezirksNumber) + "';";
			// When the query returns null, the raw two-character number is used as the code.
			return ModuleContext.Instance.Settings.GetStringFromQuery(query) ?? sBezirksNumber;
		}

		private static string SqlText(string value)
		{
			// Doubles single quotes so the value fits inside an SQL string literal. Null stays
			// null.
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Shows a progress monitor while it checks every team for fewer members than MaxSize.
		/// Returns true when no team is short. Otherwise it lists the short teams in a modal error
		/// dialog and returns false.
		/// </summary>
		public static bool CheckCompleteTeams()
		{
			Monitor m = new Monitor();
			List<Team> lstTeams = GetAllTeams(false);
			// The extra step covers the PerformStep call made before the loop.
			m.Init("Weitermeldung wird überprüft...", lstTeams.Count + 1, ChampionshipControl.Configurator);
			m.Show();
			m.Refresh();
			ErrorObject errorObj = new ErrorObject
			{
				Source = "Mannschaften",
				ErrorMessages = new List<string>()
			};
			m.PerformStep();
			foreach (Team t in lstTeams)
			{
				if (t.Starter.Count < t.MaxSize)
				{
					// Only teams with fewer members than MaxSize are reported; fullness is judged
					// by the loaded, unpadded member list.
					errorObj.ErrorMessages.Add(t.Contest.Code + ": Mannschaft " + t + " (Startnummer " + t.TID + ") ist unkomplett.");
				}
				m.PerformStep();
			}
			m.Finish();

			if (errorObj.ErrorMessages.Count == 0)
			{
				return true;
			}

			ErrorDialog errDlg = new ErrorDialog
			{
				ErrorObjects = new ErrorObjectCollection
				{
					errorObj
				},
				ColorTheme = ModuleContext.Instance.ColorControl.BackColor
			};

			errDlg.ShowDialog(ChampionshipControl.Configurator);
			return false;
		}

		public static bool ExistsTeamFor(int con_id, string wkp)
		{
			// True when some team of the contest holds the start with this WKP. A result of -1
			// from GetInt counts as no match.
			string query3 = "SELECT TID FROM V_CS_TEAM_STARTS vts WHERE " + TeamColumn.CON_ID + "=" + con_id + " AND vts.start_wkp='" + SqlText(wkp) + "'";
			return DBAccess.Connection.GetInt(query3, -1) >= 0;
		}

		/// <summary>
		/// Chooses a TID for an imported team and inserts the team with its members. With recalc
		/// the next free number is used. Otherwise a non-negative new_tid_start starts the search
		/// there, and a negative one keeps the team's own TID when it is still free.
		/// </summary>
		public static int InsertNewTeam(ImportTeam team, int new_tid_start, bool recalc)
		{
			int tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
			if (!recalc)
			{
				if (new_tid_start < 0)
				{
					if (ExistsTID(team.TID))
					{
						tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
					}
					else
					{
						tid = team.TID;
					}
				}
				else
				{
					tid = GetNextStartnumberObject(team.Contest.DIS_ID, new_tid_start).StartnumberInt;
				}
			}
			team.EqualPlace = 0;
			// Up to three insert attempts, two seconds apart. Before each retry a TID that is
			// already taken is replaced by a freshly computed one. Members are linked only after a
			// team row was written.
			try
			{
				// try...first chance!
				AddTeam(new Team(team) { TID = tid });
			}
			catch (Exception)
			{
				// second chance starts here
				// if an object with this tid already exists, take the next smallest tid
				// ...but only if this new tid is free
				System.Threading.Thread.Sleep(2000);
				if (ExistsTID(tid))
				{
					tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
				}
				try
				{
					// try...second chance!
					AddTeam(new Team(team) { TID = tid });
				}
				catch (Exception)
				{
					// third chance starts here
					// if an object with this tid already exists, take the next smallest tid
					// ...but only if this new tid is free
					System.Threading.Thread.Sleep(2000);
					if (ExistsTID(tid))
					{
						tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
					}

					// and throw the last one
					AddTeam(new Team(team) { TID = tid });
				}
			}
			// The final TID is written back, so AddTeamStarter links the members to it and the
			// caller gets the same number.
			team.TID = tid;
			AddTeamStarter(team);
			return tid;
		}

		public static bool ExistsTID(int _tid)
		{
			string query = "SELECT count(*) FROM CS_TEAMS WHERE TID=" + _tid + ";";
			return DBAccess.Connection.GetInt(query, -1) > 0;
		}

		private static void AddTeam(Team team)
		{
			// The column order matches the insert in AddStarter, and the bool is concatenated as
			// its C# text.
			string query = "INSERT INTO CS_TEAMS VALUES (" + team.TID + ", " + team.Contest.CON_ID + ", " + team.Club.VID + ", " + team.TeamNo + ", " + team.IsNZQ + ", " + team.EqualPlace + ")";
			DBAccess.Connection.Execute(query);
		}

		private static void AddTeam(ImportTeam team)
		{
			string query = "INSERT INTO CS_TEAMS VALUES (" + team.TID + ", " + team.Contest.CON_ID + ", " + team.Club.VID + ", " + team.TeamNo + ", " + team.IsNZQ + ", " + team.EqualPlace + ")";
			DBAccess.Connection.Execute(query);
		}

		/// <summary>
		/// Writes one link row per member. team.TID must already hold the inserted team's number.
		/// </summary>
		private static void AddTeamStarter(Team team)
		{
			foreach (Starter2 s in team.Starter)
			{
				DBAccess.Connection.Execute("INSERT INTO CS_TEAM_STARTS (TID,SID) VALUES (" + team.TID + "," + s.SID + ")");
			}
		}

		/// <summary>
		/// Like InsertNewTeam, but it prefers team.NewTID when that is positive and free, and it
		/// inserts the ImportTeam itself after setting team.TID before each attempt.
		/// </summary>
		public static int InsertRTRANSMTeam(ImportTeam team)
		{
			int tid;
			if (team.NewTID > 0)
			{
				if (ExistsTID(team.NewTID))
				{
					tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
				}
				else
				{
					tid = team.NewTID;
				}
			}
			else
			{
				tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
			}
			team.EqualPlace = 0;
			try
			{
				// try...first chance!
				team.TID = tid;
				AddTeam(team);
			}
			catch (Exception)
			{
				// second chance starts here
				// if an object with this tid already exists, take the next smallest tid
				// ...but only if this new tid is free
				System.Threading.Thread.Sleep(2000);
				if (ExistsTID(tid))
				{
					tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
				}
				try
				{
					// try...second chance!
					team.TID = tid;
					AddTeam(team);
				}
				catch (Exception)
				{
					// third chance starts here
					// if an object with this tid already exists, take the next smallest tid
					// ...but only if this new tid is free
					System.Threading.Thread.Sleep(2000);
					if (ExistsTID(tid))
					{
						tid = GetNextStartnumberObject(team.Contest.DIS_ID).StartnumberInt;
					}

					// and throw the last one
					team.TID = tid;
					AddTeam(team);
				}
			}
			AddTeamStarter(team);
			return tid;
		}

		public static void ResetTeamsNZQ()
		{
			// Clears the NZQ flag on every team that has it set.
			string query = "UPDATE CS_TEAMS SET nzq=false WHERE nzq=true";
			DBAccess.Connection.Execute(query);
		}

		public static void ReverseNZQ(int tid, bool nzq)
		{
			// Flips the stored flag only when it equals nzq, so a call whose nzq no longer matches
			// the stored value changes nothing.
			string query = "UPDATE CS_TEAMS SET nzq=" + !nzq + " WHERE nzq=" + nzq + " AND tid=" + tid + ";";
			DBAccess.Connection.Execute(query);
		}

		public static int CountTeams(int con_id)
		{
			string query = "SELECT count(*) FROM CS_TEAMS AS t WHERE t.CON_ID=" + con_id;
			return DBAccess.Connection.GetInt(query, -1);
		}

		public static int CountDisciplineTeams(int dis_id)
		{
			// Counts the teams across all contests of the discipline.
			string query = "SELECT count(*) FROM CS_TEAMS t WHERE t.CON_ID IN (SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID=" + dis_id + ")";
			return DBAccess.Connection.GetInt(query, -1);
		}

		public static int CountAllTeams()
		{
			return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_TEAMS", -1);
		}

		public static List<Team> GetAllTeamsByContest4OExpWKP(int con_id)
		{
			string filter = TeamColumn.CON_ID + "=" + con_id;
			string orderBy = TeamColumn.CLUB_ID + " ASC";
			// Export list for one contest, ordered by club, without teams that have a disqualified
			// member.
			return GetTeamsByFilter(filter, orderBy).Where((Team team) => !team.ContainsDisqualifiedStarter()).ToList();
		}

		public static List<Team> GetAllTeamsByClub4OExpClub(int vid)
		{
			string filter = TeamColumn.CLUB_ID + "=" + vid;
			string orderBy = TeamColumn.CON_ID + " ASC";
			// Export list for one club, ordered by contest, with the same disqualification filter.
			return GetTeamsByFilter(filter, orderBy).Where((Team team) => !team.ContainsDisqualifiedStarter()).ToList();
		}

		/// <summary>
		/// Fixed set of view column names used in filters and ORDER BY clauses. ToString returns
		/// the qualified name, so instances concatenate straight into SQL.
		/// </summary>
		public class TeamColumn
		{
			public static TeamColumn TID = new TeamColumn("vts.TID");
			public static TeamColumn CLUB = new TeamColumn("vts.club_name");
			public static TeamColumn NUM = new TeamColumn("vts.team_num");
			public static TeamColumn CLA_ID = new TeamColumn("vts.TEAM_CLA_ID");
			public static TeamColumn CON_ID = new TeamColumn("vts.TEAM_CON_ID");
			public static TeamColumn TEAM_RESULT = new TeamColumn("vts.team_result");
			public static TeamColumn TEAM_NZQ = new TeamColumn("vts.team_nzq");
			public static TeamColumn START_RESULT = new TeamColumn("vts.start_result");
			public static TeamColumn TEAM_EQUALPLACE = new TeamColumn("vts.team_equalplace");
			public static TeamColumn DIS_ID = new TeamColumn("vts.TEAM_DIS_ID");
			public static TeamColumn CONTEST_CODE = new TeamColumn("vts.TEAM_Code");
            public static TeamColumn CLUB_ID = new TeamColumn("vts.VID");
			private readonly string _columnName;

			/// <summary>
			/// The private constructor limits instances to the static fields above.
			/// </summary>
			private TeamColumn(string columnName)
			{
				_columnName = columnName;
			}

			/// <summary>
			/// Maps result-grid column indices to sort columns. 0 and any unlisted index fall back
			/// to the contest column, matching the ResultOverview layout of contest, TID, club,
			/// number, and result at 7 and NZQ at 8.
			/// </summary>
			public static TeamColumn GetColumnResult(int columnIndex)
			{
				switch (columnIndex)
				{
					default:
						return CON_ID;
					case 1:
						return TID;
					case 2:
						return CLUB;
					case 3:
						return NUM;
					case 7:
						return TEAM_RESULT;
					case 8:
						return TEAM_NZQ;
				}
			}

			/// <summary>
			/// Maps ShootingTab column indices to sort columns in that layout's order: TID, club,
			/// team number, class. 0 and any unlisted index sort by TID.
			/// </summary>
			public static TeamColumn GetColumn(int columnIndex)
			{
				switch (columnIndex)
				{
					default:
						return TID;
					case 1:
						return CLUB;
					case 2:
						return NUM;
					case 3:
						return CLA_ID;
				}
			}

			public override string ToString()
			{
				return _columnName;
			}
		}

		/// <summary>
		/// Selects the row layout that SetTeamsByFilter writes.
		/// </summary>
		public enum TeamsTargetModel { StarterOverview, ShootingTab, ResultOverview }

		/// <summary>
		/// Selects how GetRetransmStarter formats the WKP number and whether Forward must be true.
		/// </summary>
		public enum RetransmissionTarget { Wwett, BELTELIO }
	}
}
