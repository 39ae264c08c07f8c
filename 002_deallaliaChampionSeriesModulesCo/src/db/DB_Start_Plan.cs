/*
 * Reads and writes a contest's start plan in SQLite: which starters and placeholder rows, such as
 * breaks and day switches, fall into which run, day, time, stand and row. Every plan table has a
 * second copy with the suffix "2" for an optional second run, and each secondRun flag chooses
 * between the copies by appending that suffix to the table name. GetContestDataAdapter and the
 * SetOrderedBy queries load rows under one shared set of column aliases, and UpdatePlan writes
 * those same aliased columns back. GetLastRun replays a loaded plan to work out its run count and
 * end time, and CreateStartPlan builds plans from scratch through a planning grid.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning;
using de.allalia.Framework.Database;
using static de.allalia.Framework.Database.Constants;
using de.allalia.Libraries.Utils;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    /// <summary>
    /// Holds only static members and no instance state. Every query is assembled as a string and
    /// run through DBAccess.Connection, so a change to a column alias here must be matched wherever
    /// rows are read back by name.
    /// </summary>
    public class DB_Start_Plan
    {
        /// <summary>
        /// Sort keywords placed directly into ORDER BY clauses. SortDirection maps any caller input
        /// onto one of these two.
        /// </summary>
        public const string ASCEND = "ASC";
        public const string DESCEND = "DESC";

        /// <summary>
        /// Doubles each single quote so that a value fits between the quotes of a SQL string
        /// literal. For example, O'Neil becomes O''Neil. A null input stays null, and concatenating
        /// it into the query then adds no text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Gives DESC only for a case-insensitive match of "desc" and ASC for anything else,
        /// including null or an empty string. For example, "Desc" gives DESC and "down" gives ASC.
        /// </summary>
        private static string SortDirection(string direction)
        {
            return string.Equals(direction, DESCEND, StringComparison.OrdinalIgnoreCase) ? DESCEND : ASCEND;
        }

        /// <summary>
        /// Lists each person with every start SID that their memberships link to. DISTINCT removes
        /// repeats, but a person with several starts still returns one row per SID.
        /// </summary>
        public static System.Data.DataTable GetAllPlannedPersons()
        {
            string query = "SELECT distinct p.PID, p.name||', '||p.firstname AS name, s.SID as SID FROM CS_PERSONS p "
                + "INNER JOIN CS_MEMBERSHIPS m ON p.PID=m.PID "
                + "INNER JOIN CS_STARTS s ON m.WKP = s.WKP";

            return DBAccess.Connection.GetDataTable(query);
        }

        public static System.Data.DataTable GetAllNoticedStarts()
        {
            // Returns only starts that are marked for manual planning but are not yet placed in
            // the first-run plan table.
            string query = "SELECT s.SID as SNr, p.name||', '||p.firstname AS Name, c.CON_ID, c.CON_Code as Code FROM CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID INNER JOIN CS_STARTS s ON m.WKP = s.WKP INNER JOIN CS_START_PLAN sp ON sp.SID = s.SID INNER JOIN V_CS_CONTESTS c ON c.CON_ID = s.CON_ID WHERE sp.manual=true AND sp.planned=false";

            return DBAccess.Connection.GetDataTable(query);
        }

        /// <summary>
        /// The parentheses nest the joins so that CS_LOCATIONS is joined last, through the location
        /// ID of the start's contest in CS_STARTPLAN. The PID comes from an int, so it needs no
        /// quoting.
        /// </summary>
        public static System.Data.DataTable GetDetailsByPID(int pid, DateTime date)
        {
            string query = "SELECT sp.startday as startdate, s.SID, s.CON_ID, sp.starttime, l.label as location FROM CS_LOCATIONS l "
                + "INNER JOIN ((((CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) "
                + "INNER JOIN CS_STARTS s ON m.WKP = s.WKP) INNER JOIN CS_STARTPLAN stp ON s.CON_ID = stp.CON_ID) "
                + "INNER JOIN CS_START_PLAN sp ON s.SID = sp.SID) ON stp.LID = l.LID "
                + "WHERE p.PID=" + pid.ToString() + " ";

            // The null date value switches the day filter off, and all days of the person are then
            // returned.
            if (date != NullValues.NULL_DATE_VALUE)
            {
                // startday is compared as text in dd.MM.yyyy form, so this filter only matches
                // when that column is stored in exactly this format.
                query += "AND sp.startday='" + date.Truncate().ToString("dd.MM.yyyy") + "' ";
            }
            // Both columns hold text, so the order is that of the stored strings.
            query += "ORDER BY sp.startday, sp.starttime";

            return DBAccess.Connection.GetDataTable(query);
        }


        public static System.Data.DataTable GetDetailsBySID(int sid, DateTime date)
        {
            // Finds the person behind a start and then delegates to GetDetailsByPID. When the
            // lookup yields no value, the -1 fallback is passed on as the PID.
            string query = "SELECT p.PID FROM CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID=m.PID INNER JOIN CS_STARTS s ON m.WKP = s.WKP WHERE s.SID=" + sid.ToString() + ";";

            return GetDetailsByPID(DBAccess.Connection.GetInt(query, -1), date);
        }


        public static int CountUnplannedNoticedStarters(int con_id, bool secondRun)
        {
            /* Die zweite Ausprägung kommt für den vereinbarten Mehrfachstart zum Tragen */
            string query = "SELECT count(*) FROM CS_START_PLAN" + (secondRun ? "2" : "") + " INNER JOIN CS_STARTS ON "
                + "CS_START_PLAN" + (secondRun ? "2" : "") + ".SID=CS_STARTS.SID "
                + "WHERE (CON_ID=" + con_id.ToString() + "  OR "
                + "CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE "
                + "PARENT=" + con_id.ToString() + ")) AND manual=true AND planned=false";

            // Includes starts of the contest itself and of every contest whose PARENT is this
            // contest. The -1 fallback is the result if the count cannot be read.
            return DBAccess.Connection.GetInt(query, -1);
        }

        public static void SetNoticedStarters(System.Data.DataTable dt, int con_id, bool secondRun)
        {
            // Emptying the table first lets the same DataTable be refilled for another contest.
            // Without this, earlier rows would remain beside the new ones.
            dt.Clear();
            // Unlike CountUnplannedNoticedStarters, this does not filter on planned. Both planned
            // and unplanned manual starters are shown, with their reason and club.
            string query = "SELECT "
                + "CS_START_PLAN" + (secondRun ? "2" : "") + ".planned, CS_START_PLAN" + (secondRun ? "2" : "") + ".SID, CS_START_PLAN" + (secondRun ? "2" : "") + ".reason, "
                + "CS_PERSONS.[name] || ', ' || [firstname] AS sname"
                + ", CS_STARTS.preresult, "
                + "CS_CLUBS.name AS club "
                + "FROM (((CS_START_PLAN" + (secondRun ? "2" : "") + " "
                + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID) "
                + "INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP) "
                + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) "
                + "INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID "
                + "WHERE (CS_STARTS.CON_ID=" + con_id.ToString() + "  OR "
                + "CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE "
                + "PARENT=" + con_id.ToString() + ")) AND manual=true";

            DBAccess.Connection.FillDataTable(dt, query);
        }

        public static void PlanStarter(int sid, int position, bool secondRun)
        {
            // Marks the start as planned and stores its position in row, which the adapter query
            // later reads as LfdNr.
            string query = "UPDATE CS_START_PLAN" + (secondRun ? "2" : "") + " SET planned=true, row=" + position.ToString()
                + " WHERE SID=" + sid.ToString();

            DBAccess.Connection.Execute(query);
        }

        public static void UnplanStarter(int sid, bool secondRun)
        {
            // Leaves row unchanged. Because the plan queries require planned=true for manual
            // starts, the start simply drops out of them.
            string query = "UPDATE CS_START_PLAN" + (secondRun ? "2" : "") + " SET planned=false "
                + "WHERE SID=" + sid.ToString();

            DBAccess.Connection.Execute(query);
        }

        public static SQLiteDataAdapter GetContestDataAdapter(int con_id)
        {
            // Shorthand for the first-run plan.
            return GetContestDataAdapter(con_id, false);
        }

        public static SQLiteDataAdapter GetContestDataAdapter(int con_id, bool secondRun)
        {
            // Combines two row kinds under the same aliases. Real starters come first, with
            // DummyID -1 and dummy_type -1. Dummy rows follow, with SID as DummyID and their own
            // dummy_type. UNION requires both SELECT lists to match in count and order, so a
            // column added to one must be added to the other. Automatic starts are always
            // included, and manual ones only once planned. ORDER BY LfdNr places the dummies
            // between the starters by their row value.
            string query = "SELECT "
                + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, s.SID As StartNr, "
                + "(p.name || ', ' || p.firstname) As Name, v.name As Verein, t.tid As TID, t.num As MNr, s.preresult As Vorergebnis, "
                + "c.CLA_Code AS AK, "
                + "sp.row As LfdNr, sp.pinned, -1 As DummyID, "
                + "startday as Tag, -1 as dummy_type, "
                + "c.CON_Code AS ContestStr, "
                + "sp.reason as notice "
                + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " sp "
                + "INNER JOIN CS_STARTS s ON sp.SID = s.SID "
                + "INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID "
                + "INNER JOIN CS_MEMBERSHIPS m ON m.WKP = s.WKP "
                + "INNER JOIN CS_CLUBS v ON m.VID = v.VID "
                + "INNER JOIN CS_PERSONS p ON m.PID = p.PID "
                + "LEFT JOIN V_CS_TEAMS t ON t.SID=s.SID "
                + "WHERE (s.CON_ID=" + con_id.ToString() + " OR s.CON_ID IN "
                + "   (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                + "AND (manual=false OR (manual=true AND planned=true)) "
                + "UNION "
                + "SELECT "
                + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, nullIntValue As StartNr, INFO_TXT As Name, '' As Verein, -1 As TID, nullIntValue As MNr, nullIntValue As Vorergebnis, "
                + "nullIntValue AS AK, "
                + "row As LfdNr, pinned, SID As DummyID, "
                + "startday as Tag, dummy_type as dummy_type, "
                + "nullIntValue AS ContestStr, "
                + "'' AS notice "
                + "FROM CS_START_DUMMIES" + (secondRun ? "2" : "") + " WHERE CON_ID=" + con_id.ToString()
                + " ORDER BY LfdNr";

            // The cast assumes the connection is SQLite-backed. Callers own the adapter and
            // dispose it themselves, as GetLastRun and CreateStartPlan do.
            return (SQLiteDataAdapter)DBAccess.Connection.CreateDataAdapter(query);
        }

        public static void Update(System.Data.DataTable dt)
        {
            // Writes the first-run tables. Update2ndRun passes "2" instead.
            UpdatePlan(dt, "");
        }
        private static void UpdatePlan(System.Data.DataTable dt, string flag2ndRun)
        {
            // Each row is written with its own UPDATE statement. Any row that is present is
            // written, whether or not it changed.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                string table;
                string field;

                // A DummyID of zero or more marks a placeholder row from CS_START_DUMMIES, keyed
                // by that ID. Any other row is a starter, keyed by StartNr in CS_START_PLAN.
                if (dr["DummyID"] != DBNull.Value && DBObjects.GetInt(dr["DummyID"]) >= 0)
                {
                    table = "CS_START_DUMMIES" + flag2ndRun;
                    field = "DummyID";
                }
                else
                {
                    table = "CS_START_PLAN" + flag2ndRun;
                    field = "StartNr";
                }

                // LfdNr and pinned are cast without a null check, so every row must carry values
                // there. Durchgang falls back to -1, Tag and Uhrzeit fall back to empty text, and
                // a null Stand is written as SQL null. Tag and Uhrzeit must hold strings, or the
                // casts throw. pinned is written as the .NET text True or False.
                string query = "UPDATE " + table + " SET "
                    + "row=" + ((int)dr["LfdNr"]).ToString()
                    + ", startrun=" + ((int)(dr["Durchgang"] == DBNull.Value ? -1 : dr["Durchgang"])).ToString()
                    + ", startday='" + EscapeSql((string)(dr["Tag"] == DBNull.Value ? "" : dr["Tag"])) + "'"
                    + ", starttime='" + EscapeSql((string)(dr["Uhrzeit"] == DBNull.Value ? "" : dr["Uhrzeit"]))
                    + "', startstand=" + (dr["Stand"] == DBNull.Value
                        ? "null"
                        : "'" + EscapeSql(dr["Stand"]?.ToString()) + "'"
                    )
                    + ", pinned=" + ((bool)dr["pinned"]).ToString()
                    + " WHERE SID=" + DBObjects.GetInt(dr[field]).ToString();

                DBAccess.Connection.Execute(query);
            }
        }

        public static string GetLastRunFormattedByConId(int con_id, bool secondRun)
        {
            // Loads the contest, replays its plan through GetLastRun and formats the resulting
            // entry.
            return GetLastRun(con_id, secondRun).FormatLastRun();
        }

        public static StartplanEntry GetLastRun(int con_id, bool secondRun)
        {
            // Fetches the contest's plan settings and hands them to the replay overload.
            return GetLastRun(DB_Contest.GetContestStartplan(con_id, secondRun), secondRun);
        }

        /**
         * Retrieves the last run from a given contest
         */
        public static StartplanEntry GetLastRun(ContestStartplan contest, bool secondRun)
        {
            // The returned entry starts with the contest's date and begin time and receives its
            // end time and run count at the end of the replay.
            StartplanEntry node = new StartplanEntry();
            node.CON_ID = ((BaseContest)contest).CON_ID;
            node.ContestElement = new ContestStartplanElement(contest);
            DataTable dt = new System.Data.DataTable();
            // The adapter is used for one fill only, and both it and its select command are
            // disposed immediately afterwards.
            SQLiteDataAdapter da = DB_Start_Plan.GetContestDataAdapter(((BaseContest)contest).CON_ID, secondRun);
            da.Fill(dt);
            da.SelectCommand?.Dispose();
            da.Dispose();
            // One run holds one starter per stand, so the size of this list sets how many starter
            // rows complete a run.
            List<string> Stands = contest.GenerateStandList();

            node.Date = contest.StartDate;
            // An empty begin time counts as midnight. The date and time are joined as text and
            // parsed back in the current culture.
            node.Begin = string.IsNullOrEmpty(contest.Begin) ? "00:00" : contest.Begin;
            DateTime beginTime = System.DateTime.Parse(contest.StartDate.ToShortDateString() + " " + node.Begin);

            // lastRun counts runs as they are started, and iStandCount counts the stands already
            // filled in the current run.
            int lastRun = 1;
            int iStandCount = 0;

            // Worked example with 3 stands, a 09:00 begin, Duration 30 and Break 10, and the rows
            // starter, starter, starter, BREAK "15 min", starter, starter. The third starter fills
            // the run, so the time becomes 09:40, lastRun becomes 2 and the count resets to 0. The
            // break adds 15 minutes, giving 09:55, and adds nothing more because the count is 0.
            // The last two starters leave the count at 2, so the result is CalcedRuns 2 and
            // EndDate 09:55.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool skipIt = false;
                // Starter rows carry -1 as dummy_type. This is expected to fail the
                // StartPlanExtraExists check, so they go straight to stand counting.
                int iDummyType = DBObjects.GetInt(dt.Rows[i]["dummy_type"]);
                if (PublicConstants.DB.StartPlanExtraExists(iDummyType))
                {
                    PublicConstants.DB.StartPlanExtra eType = (PublicConstants.DB.StartPlanExtra)iDummyType;
                    switch (eType)
                    {
                        case PublicConstants.DB.StartPlanExtra.BREAK:
                            // The minutes are read from the leading number of the break text, up
                            // to the first space. "15 min" adds 15 minutes, and a text with no
                            // space is parsed whole. Text that does not start with an integer
                            // makes int.Parse throw.
                            string sInfo = dt.Rows[i]["Name"].ToString();
                            int iPos = sInfo.IndexOf(" ");
                            iPos = iPos <= 0 ? sInfo.Length : iPos;
                            beginTime = beginTime.AddMinutes(int.Parse(sInfo.Substring(0, iPos)));
                            // A break inside a partly filled run also closes that run. It adds one
                            // full slot of duration plus pause and counts a new run.
                            if (iStandCount > 0 && Stands.Count > 0 && iStandCount < Stands.Count)
                            {
                                beginTime = beginTime.AddMinutes(contest.Duration + contest.Break);
                                lastRun += 1;
                            }
                            break;

                        case PublicConstants.DB.StartPlanExtra.DAYSWITCH:
                            // Returns to the configured begin time on the same date and then moves
                            // to the next day. A partly filled run is closed by counting a new
                            // run, but no slot time is added.
                            beginTime = System.DateTime.Parse(beginTime.ToShortDateString() + " " + node.Begin);
                            beginTime = beginTime.AddDays(1);
                            if (iStandCount != 0)
                            {
                                lastRun += 1;
                            }
                            break;
                    }
                    // Every placeholder type except MANUAL resets the stand count and is not
                    // counted itself. A MANUAL dummy falls through and takes a stand like a
                    // starter.
                    if (eType != PublicConstants.DB.StartPlanExtra.MANUAL)
                    {
                        iStandCount = 0;
                        skipIt = true;
                    }
                }
                if (skipIt == false)
                {
                    iStandCount += 1;
                    // Filling the last stand closes the run. With 3 stands, the third starter
                    // advances the time by Duration plus Break and starts counting the next run.
                    if (Stands.Count != 0 && iStandCount != 0 && iStandCount == Stands.Count)
                    {
                        beginTime = beginTime.AddMinutes(contest.Duration + contest.Break);
                        lastRun += 1;
                        iStandCount = 0;
                    }
                }
                // Renumbers the rows of the local table in their loaded order.
                dt.Rows[i]["LfdNr"] = i + 1;
            }
            // When the loop ends exactly on a run boundary, lastRun was already raised for a run
            // that never received a starter, so it is lowered again. An empty plan gives 0 runs
            // this way.
            if (iStandCount == 0)
            {
                lastRun -= 1;
            }
            dt.AcceptChanges();
            node.EndDate = beginTime;
            node.CalcedRuns = lastRun;
            return node;
        }

        public static int CreateNewDummy(StartplanDummy dummy, bool secondRun)
        {
            // The new ID is one above the largest SID in the chosen dummy table, or 0 when the
            // lookup gives a negative value such as the -1 fallback. For example, a maximum of 7
            // gives 8.
            string query = "SELECT MAX(SID) FROM CS_START_DUMMIES" + (secondRun ? "2" : "");
            int newDummyID = DBAccess.Connection.GetInt(query, -1);
            newDummyID = newDummyID < 0 ? 0 : newDummyID + 1;
            // A new dummy always starts unpinned. Its info text is quoted and escaped, while its
            // numbers are written unquoted.
            query = "INSERT INTO CS_START_DUMMIES" + (secondRun ? "2" : "") + "(SID,CON_ID,row,dummy_type,info_txt,pinned) "
                + "VALUES(" + newDummyID.ToString() + ", " + dummy.CON_ID.ToString() + ", "
                + dummy.Row.ToString() + ", " + ((int)dummy.StartPlanExtra).ToString() + ", '" + EscapeSql(dummy.InfoText)
                + "', " + false.ToString() + ")";
            DBAccess.Connection.Execute(query);
            // The caller needs this ID as DummyID to address the row later in UpdatePlan,
            // UpdateDummy or DeleteDummies.
            return newDummyID;
        }

        public static void DeleteDummies(int con_id, int iDummyID, bool secondRun)
        {
            string query = "DELETE FROM CS_START_DUMMIES" + (secondRun ? "2" : "") + " WHERE CON_ID=" + con_id.ToString();
            // A negative ID deletes every dummy of the contest. The sort methods use this because
            // a re-sorted plan has no valid place for old placeholders.
            if (iDummyID >= 0)
            {
                query += " AND SID=" + iDummyID.ToString();
            }
            DBAccess.Connection.Execute(query);
        }

        /// <summary>
        /// This writes only to the first-run dummy table.
        /// </summary>
        public static void UpdateDummy(StartplanDummy dummy)
        {
            // Finds the row by the dummy's ID, the same SID value that CreateNewDummy returned.
            string query = "UPDATE CS_START_DUMMIES SET row=" + dummy.Row.ToString()
                + ", startrun=" + dummy.Run.ToString()
                + ", starttime='" + EscapeSql(dummy.StartTime)
                + "', startstand=" + dummy.StartStand.ToString()
                + ", pinned=" + dummy.Pinned.ToString() + " WHERE SID=" + dummy.DummyID.ToString();
            DBAccess.Connection.Execute(query);
        }

        public static void CreateStartPlan(List<int> conIds)
        {
            // Resolves the IDs to contest objects and builds their plans.
            CreateStartPlan(ContestControl.GetContestsByIDs(conIds));
        }

        /// <param name="contestList">Contests to create StartPlan from.</param>
        public static void CreateStartPlan(List<Contest> contestList)
        {
            // Holds the IDs returned by the private builder, so that a contest whose own ID was
            // already returned is not rebuilt.
            HashSet<int> hs1stlevelCons = new HashSet<int>();
            foreach (Contest contest in contestList)
            {
                // Contests of forwarded disciplines, and those whose class fails the
                // IsSingleWertungklasse check of their discipline's class config, get no plan
                // here.
                if (DisciplineControl.IsForwarded(contest.DIS_ID)) continue;
                if (!DisciplineControl.GetClassConfig(contest.DIS_ID).IsSingleWertungklasse(contest.Class)) continue;
                int con_id = CreateStartPlan(contest.CON_ID, false, hs1stlevelCons);
                hs1stlevelCons.Add(con_id);
            }
        }

        private static int CreateStartPlan(int con_id, bool secondRun, HashSet<int> calculatedConIds)
        {
            // Lower contests are planned through their super contest, so the super contest's ID is
            // used for all loading and for the return value.
            int superConId = DB_Startplan.IsLowerContest(con_id) ? DB_Startplan.GetSuperContest(con_id) : con_id;

            // Only the given con_id is looked up in the set. A null set, as passed for the second
            // run, disables this check.
            if (calculatedConIds != null && calculatedConIds.Contains(con_id))
                return superConId;
            // A super contest without starters is left untouched, but its ID is still returned and
            // recorded by the caller.
            if (DB_Starter.CountContestStarterFromSuperclass(superConId) == 0)
                return superConId;

            ContestStartplan contest = DB_Contest.GetContestStartplan(superConId, secondRun);
            SQLiteDataAdapter da = DB_Start_Plan.GetContestDataAdapter(superConId, secondRun);
            // The grid provides the planning logic. RecalcPlan works on the table filled below,
            // and Update then writes the resulting rows back by alias.
            PlanningDataGrid grid = new PlanningDataGrid
            {
                DataTable = new System.Data.DataTable(),
                Contest = contest
            };
            da.Fill(grid.DataTable);
            grid.RecalcPlan();
            Update(grid.DataTable);

            // create plan for starters with multiple starts, which can be configurated optionally
            if (!secondRun && contest.SecondRun != null)
            {
                CreateStartPlan(superConId, true, null);
            }
            // The adapter, its commands and the grid are released only after the second-run plan
            // has been built.
            da.SelectCommand?.Dispose();
            da.UpdateCommand?.Dispose();
            da.Dispose();
            grid?.Dispose();

            return superConId;
        }

        public static bool SetContestChanged(int contest)
        {
            // Returns true when at least one contest row was updated, which means the ID exists.
            string query = "UPDATE CS_CONTESTS SET changed='Y' WHERE CON_ID=" + contest.ToString() + ";";
            return DBAccess.Connection.Execute(query) > 0;
        }

        public static bool RemoveContestChanged(int con_id)
        {
            // Clears the mark to empty text. GetContestChanged and GetAllContestChanged treat
            // empty text the same as a missing value.
            string query = "UPDATE CS_CONTESTS SET changed='' WHERE CON_ID=" + con_id.ToString() + ";";
            return DBAccess.Connection.Execute(query) > 0;
        }

        public static bool GetContestChanged(int contest)
        {
            string query = "SELECT changed FROM CS_CONTESTS WHERE CON_ID=" + contest.ToString() + ";";
            // A null or empty result, including a missing contest, reads as unchanged.
            return !string.IsNullOrEmpty(DBAccess.Connection.GetString(query, null));
        }

        public static List<int> GetAllContestChanged()
        {
            // length() of NULL is NULL and length of '' is 0, so both are excluded and only marked
            // contests are returned.
            string query = "SELECT CON_ID FROM CS_CONTESTS WHERE length(changed)>0;";
            List<int> cons = new List<int>();
            foreach (DataRow dr in DBAccess.Connection.GetDataTable(query).Rows)
            {
                cons.Add(DBObjects.GetInt(dr["CON_ID"]));
            }
            return cons;
        }

        public static int SetPlannedStarter(ImportStarter starter)
        {
            // Writes only to the first-run plan table, addressed by the starter's new SID, and
            // returns the value reported by Execute.
            string query = "UPDATE CS_START_PLAN SET "
                + "manual=" + starter.ManualPlanning.ToString()
                + ", planned=" + starter.Planned.ToString()
                + ", reason='" + EscapeSql(starter.PlanningReason)
                + "' WHERE SID=" + starter.NewSID.ToString();

            return DBAccess.Connection.Execute(query);
        }

        public static void SetOrderedByClubSortOrder(System.Data.DataTable dt, int con_id, string sOrderName, bool secondRun)
        {
            // Maps the named order onto a column index. For example, 2 selects CS_SORTING.sort2. A
            // negative index leaves both the dummies and dt untouched.
            int sortNum = DB_Sorting.GetSortNum("CLUBS", sOrderName);
            if (sortNum >= 0)
            {
                DeleteDummies(con_id, -1, secondRun);
                // Uses the same aliases as the first part of GetContestDataAdapter, without the
                // notice column. The INNER JOIN on CS_SORTING keeps only starters whose club has a
                // sorting row, and clubs with equal sort values are ordered by VID.
                string query = "SELECT "
                    + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, CS_STARTS.SID As StartNr, "
                    + "(CS_PERSONS.name|| ', ' || CS_PERSONS.firstname) As Name, CS_CLUBS.name As Verein, V_CS_TEAMS.tid As TID, V_CS_TEAMS.num As MNr, CS_STARTS.preresult As Vorergebnis, "
                    + "V_CS_CONTESTS.CLA_Code AS AK, "
                    + "CS_START_PLAN" + (secondRun ? "2" : "") + ".row As LfdNr, CS_START_PLAN" + (secondRun ? "2" : "") + ".pinned, -1 As DummyID, "
                    + "startday as Tag, -1 as dummy_type, V_CS_CONTESTS.CON_Code AS ContestStr "
                    + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " "
                    + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID "
                    + "INNER JOIN V_CS_CONTESTS ON V_CS_CONTESTS.CON_ID=CS_STARTS.CON_ID "
                    + "INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP "
                    + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID "
                    + "INNER JOIN CS_CLUBS ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID "
                    + "INNER JOIN CS_SORTING ON CS_CLUBS.VID=CS_SORTING.VID "
                    + "LEFT JOIN V_CS_TEAMS ON V_CS_TEAMS.SID=CS_STARTS.SID "
                    + "WHERE (CS_STARTS.CON_ID=" + con_id.ToString() + " OR "
                    + "CS_STARTS.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                    + "AND (manual=false OR (manual=true AND planned=true)) "
                    + "ORDER BY CS_SORTING.sort" + sortNum.ToString() + " asc, CS_CLUBS.VID asc;";

                DBAccess.Connection.FillDataTable(dt, query);
            }
        }


        public static void SetOrderedByRegionSortOrder(System.Data.DataTable dt, int con_id, string sOrderName, bool secondRun)
        {
            // Uses the same index lookup as the club sort, but for the REGIONS sort list.
            int sortNum = DB_Sorting.GetSortNum("REGIONS", sOrderName);
            if (sortNum >= 0)
            {
                DeleteDummies(con_id, -1, secondRun);
                // The region is matched by prefix. A REG_NUM of length n is compared with the
                // first n characters of the membership's WKP. Starters are ordered by the region's
                // chosen sort column, and then by club VID.
                string query = "SELECT "
                    + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, CS_STARTS.SID As StartNr, "
                    + "(CS_PERSONS.name || ', ' || CS_PERSONS.firstname) As Name, CS_CLUBS.name As Verein, V_CS_TEAMS.tid As TID, V_CS_TEAMS.num As MNr, CS_STARTS.preresult As Vorergebnis, "
                    + "V_CS_CONTESTS.CLA_Code AS AK, "
                    + "CS_START_PLAN" + (secondRun ? "2" : "") + ".row As LfdNr, CS_START_PLAN" + (secondRun ? "2" : "") + ".pinned, -1 As DummyID, "
                    + "startday as Tag, -1 as dummy_type, V_CS_CONTESTS.CON_Code AS ContestStr "
                    + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " "
                    + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID "
                    + "INNER JOIN V_CS_CONTESTS ON V_CS_CONTESTS.CON_ID=CS_STARTS.CON_ID "
                    + "INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP "
                    + "INNER JOIN CS_CLUBS ON CS_CLUBS.VID=CS_MEMBERSHIPS.VID "
                    + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID "
                    + "LEFT JOIN V_CS_TEAMS ON V_CS_TEAMS.SID=CS_STARTS.SID, "
                    + "CS_SORTING_REGION "
                    + "WHERE CS_SORTING_REGION.REG_NUM=substr(CS_MEMBERSHIPS.WKP, 1, length(CS_SORTING_REGION.REG_NUM)) "
                    + "AND (CS_STARTS.CON_ID=" + con_id.ToString() + " OR "
                    + "CS_STARTS.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                    + "AND (manual=false OR (manual=true AND planned=true)) "
                    + "ORDER BY CS_SORTING_REGION.sort" + sortNum.ToString() + " asc, CS_CLUBS.VID asc;";

                DBAccess.Connection.FillDataTable(dt, query);
            }
        }

        public static void SetOrderedByDynamicSortOrder(System.Data.DataTable dt, int con_id, string sOrderName, bool secondRun)
        {
            // A negative result means the order name is unknown, and nothing is deleted or loaded.
            int sortNum = DB_Sorting.GetSortNum("DYNAMIC", sOrderName);

            if (sortNum >= 0)
            {
                DeleteDummies(con_id, -1, secondRun);

                // The first branch takes starters whose WKP begins with a SORT_KEY of this sort
                // number and sorts them by that entry's ROW_NUM. The second branch takes the
                // remaining starters of the contest and sorts them by club VID plus a fixed
                // offset. The outer SELECT orders the union by that shared CSSORTID. In the second
                // branch, the comma join repeats each row once per CS_SORTING_DYNAMIC entry, and
                // the duplicate removal of UNION collapses those repeats.
                string query = "SELECT * FROM (SELECT "
                    + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, CS_STARTS.SID As StartNr, "
                    + "(CS_PERSONS.name || ', ' || CS_PERSONS.firstname) As Name, CS_CLUBS.name As Verein, V_CS_TEAMS.tid As TID, V_CS_TEAMS.num As MNr, CS_STARTS.preresult As Vorergebnis, "
                    + "V_CS_CONTESTS.CLA_Code AS AK, "
                    + "CS_START_PLAN" + (secondRun ? "2" : "") + ".row As LfdNr, CS_START_PLAN" + (secondRun ? "2" : "") + ".pinned, -1 As DummyID, "
                    + "startday as Tag, -1 as dummy_type, V_CS_CONTESTS.CON_Code AS ContestStr "
                    + ", CS_SORTING_DYNAMIC.ROW_NUM AS CSSORTID "
                    + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " "
                    + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID "
                    + "INNER JOIN V_CS_CONTESTS ON V_CS_CONTESTS.CON_ID=CS_STARTS.CON_ID "
                    + "INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP "
                    + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID "
                    + "INNER JOIN CS_CLUBS ON CS_CLUBS.VID=CS_MEMBERSHIPS.VID "
                    + "LEFT JOIN V_CS_TEAMS ON V_CS_TEAMS.SID=CS_STARTS.SID, CS_SORTING_DYNAMIC "
                    + "WHERE ( CS_SORTING_DYNAMIC.SORT_NUM=" + sortNum.ToString() + " "
                    + "AND CS_SORTING_DYNAMIC.SORT_KEY=substr(CS_MEMBERSHIPS.WKP, 1, length(CS_SORTING_DYNAMIC.SORT_KEY)) ) "
                    + "AND (CS_STARTS.CON_ID=" + con_id.ToString() + " OR "
                    + "CS_STARTS.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                    + "AND (manual=false OR (manual=true AND planned=true))  "
                    + "UNION "
                    + "SELECT "
                    + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, CS_STARTS.SID As StartNr, "
                    + "(CS_PERSONS.name || ', ' || CS_PERSONS.firstname) As Name, CS_CLUBS.name As Verein, V_CS_TEAMS.tid As TID, V_CS_TEAMS.num As MNr, CS_STARTS.preresult As Vorergebnis, "
                    + "V_CS_CONTESTS.CLA_Code AS AK, "
                    + "CS_START_PLAN" + (secondRun ? "2" : "") + ".row As LfdNr, CS_START_PLAN" + (secondRun ? "2" : "") + ".pinned, -1 As DummyID, "
                    + "startday as Tag, -1 as dummy_type, V_CS_CONTESTS.CON_Code AS ContestStr "
                    + ", CS_CLUBS.VID+10000 as CSSORTID "
                    + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " "
                    + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID "
                    + "INNER JOIN V_CS_CONTESTS ON V_CS_CONTESTS.CON_ID=CS_STARTS.CON_ID "
                    + "INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP "
                    + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID "
                    + "INNER JOIN CS_CLUBS ON CS_CLUBS.VID=CS_MEMBERSHIPS.VID "
                    + "LEFT JOIN V_CS_TEAMS ON V_CS_TEAMS.SID=CS_STARTS.SID, CS_SORTING_DYNAMIC "
                    + "WHERE CS_STARTS.SID not in (SELECT CS_STARTS.SID FROM CS_STARTS, CS_SORTING_DYNAMIC "
                    + "WHERE ( CS_SORTING_DYNAMIC.SORT_NUM=" + sortNum.ToString() + " "
                    + "AND CS_SORTING_DYNAMIC.SORT_KEY=substr(CS_MEMBERSHIPS.WKP, 1, length(CS_SORTING_DYNAMIC.SORT_KEY)) ) "
                    + "AND (CS_STARTS.CON_ID=" + con_id.ToString() + " OR "
                    + "CS_STARTS.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                    + "AND (manual=false OR (manual=true AND planned=true)) ) "
                    + "AND (CS_STARTS.CON_ID=" + con_id.ToString() + " OR "
                    + "CS_STARTS.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                    + "AND (manual=false OR (manual=true AND planned=true)) "
                    + ") ORDER by CSSORTID;";

                DBAccess.Connection.FillDataTable(dt, query);
            }
        }

        public static void SetOrderedByClass(System.Data.DataTable dt, int con_id, string sOrder, bool secondRun)
        {
            // Unlike the other sort methods, this one always deletes the dummies, because it has
            // no lookup that could fail.
            DeleteDummies(con_id, -1, secondRun);
            // Normalising the direction means only ASC or DESC ever reach the ORDER BY clause.
            sOrder = SortDirection(sOrder);
            // Each contest's class is matched to CS_CLASS_SORT by both CLA_ID and CLS_ID. Rows are
            // ordered by sort1 and then by class code, both in the same direction.
            string query = "SELECT "
                + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, CS_STARTS.SID As StartNr, "
                + "(CS_PERSONS.name || ', ' || CS_PERSONS.firstname) As Name, CS_CLUBS.name As Verein, V_CS_TEAMS.tid As TID, V_CS_TEAMS.num As MNr, CS_STARTS.preresult As Vorergebnis, "
                + "V_CS_CONTESTS.CLA_Code AS AK, "
                + "CS_START_PLAN" + (secondRun ? "2" : "") + ".row As LfdNr, CS_START_PLAN" + (secondRun ? "2" : "") + ".pinned, -1 As DummyID, "
                + "startday as Tag, -1 as dummy_type, V_CS_CONTESTS.CON_Code AS ContestStr "
                + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " "
                + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID "
                + "INNER JOIN V_CS_CONTESTS ON V_CS_CONTESTS.CON_ID=CS_STARTS.CON_ID "
                + "INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP "
                + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID "
                + "INNER JOIN CS_CLUBS ON CS_CLUBS.VID=CS_MEMBERSHIPS.VID "
                + "LEFT JOIN V_CS_TEAMS ON V_CS_TEAMS.SID=CS_STARTS.SID, "
                + "CS_CLASS_SORT "
                + "WHERE (CS_CLASS_SORT.CLA_ID=V_CS_CONTESTS.CLA_ID AND CS_CLASS_SORT.CLS_ID=V_CS_CONTESTS.CLS_ID) "
                + "AND ((CS_STARTS.CON_ID=" + con_id.ToString() + " OR "
                + "CS_STARTS.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                + "AND (manual=false OR (manual=true AND planned=true))) "
                + "ORDER BY CS_CLASS_SORT.sort1 " + sOrder + ", V_CS_CONTESTS.CLA_Code " + sOrder + ";";

            DBAccess.Connection.FillDataTable(dt, query);
        }


        private static string GetOthersSortColumn(PublicConstants.DB.SORT_TYPES.OTHERS sort)
        {
            // An enum value without a case here yields an empty column, which makes
            // SetOrderedByOthers do nothing.
            string sOrderBy = "";
            switch (sort)
            {
                case PublicConstants.DB.SORT_TYPES.OTHERS.Preresult:
                    sOrderBy += "CS_STARTS.preresult";
                    break;
                case PublicConstants.DB.SORT_TYPES.OTHERS.MemberWKP:
                    sOrderBy += "CS_MEMBERSHIPS.WKP";
                    break;
                case PublicConstants.DB.SORT_TYPES.OTHERS.Team:
                    sOrderBy += "V_CS_TEAMS.TID";
                    break;
            }
            return sOrderBy;
        }

        public static void SetOrderedByOthers(System.Data.DataTable dt, int con_id, PublicConstants.DB.SORT_TYPES.OTHERS sort,
            string direction, bool secondRun)
        {
            string orderCol = GetOthersSortColumn(sort);
            // Dummies are removed only when a sort column was found, so an unmapped sort leaves
            // the plan and dt as they were.
            if (!string.IsNullOrEmpty(orderCol))
            {
                DeleteDummies(con_id, -1, secondRun);
                // The direction applies only to the chosen column, and ties are always ordered by
                // club VID ascending. For example, Preresult with "desc" orders by
                // CS_STARTS.preresult DESC and then by CS_CLUBS.VID asc.
                string query = "SELECT "
                    + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, CS_STARTS.SID As StartNr, "
                    + "(CS_PERSONS.name|| ', ' || CS_PERSONS.firstname) As Name, "
                    + "CS_CLUBS.name As Verein, V_CS_TEAMS.tid As TID, V_CS_TEAMS.num As MNr, "
                    + "CS_STARTS.preresult As Vorergebnis, V_CS_CONTESTS.CLA_Code AS AK, "
                    + "CS_START_PLAN" + (secondRun ? "2" : "") + ".row As LfdNr, CS_START_PLAN" + (secondRun ? "2" : "") + ".pinned, -1 As DummyID, "
                    + "startday as Tag, -1 as dummy_type, V_CS_CONTESTS.CON_Code AS ContestStr "
                    + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " "
                    + "INNER JOIN CS_STARTS ON CS_START_PLAN" + (secondRun ? "2" : "") + ".SID = CS_STARTS.SID "
                    + "INNER JOIN V_CS_CONTESTS ON V_CS_CONTESTS.CON_ID=CS_STARTS.CON_ID "
                    + "INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP "
                    + "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID "
                    + "INNER JOIN CS_CLUBS ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID "
                    + "LEFT JOIN V_CS_TEAMS ON V_CS_TEAMS.SID=CS_STARTS.SID "
                    + "WHERE "
                    + string.Format("(CS_STARTS.CON_ID={0} OR CS_STARTS.CON_ID IN ", con_id)
                    + string.Format("(SELECT CON_ID FROM CS_STARTPLAN{0} WHERE parent={1})) ", (secondRun ? "2" : ""), con_id)
                    + "AND (manual=false OR (manual=true AND planned=true)) "
                    + "ORDER BY  " + orderCol + " " + SortDirection(direction) + ", CS_CLUBS.VID asc;";
                DBAccess.Connection.FillDataTable(dt, query);
            }
        }

        public static void Update2ndRun(System.Data.DataTable dt)
        {
            // Same write-back as Update, but to the tables with suffix "2".
            UpdatePlan(dt, "2");
        }

        public static SQLiteDataAdapter GetContestDataAdapter2ndRun(int con_id)
        {
            // Shorthand for the second-run plan.
            return GetContestDataAdapter(con_id, true);
        }

        public static System.Data.DataTable GetStartPlanForRun(int con_id, int runNumber, bool secondRun)
        {
            // Returns the starters and dummies of a single run number, with any stored result and
            // series joined in. The column list differs from GetContestDataAdapter, with no AK,
            // pinned or notice column. The dummy branch therefore fills the two result columns
            // itself so that both UNION branches have the same number of columns.
            string query = "SELECT "
                + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, s.SID As StartNr, "
                + "(p.name || ', ' || p.firstname) As Name, v.name As Verein, t.tid As TID, t.num As MNr, s.preresult As Vorergebnis, "
                + "sp.row As LfdNr, -1 As DummyID, "
                + "startday as Tag, -1 as dummy_type, "
                + "c.CON_Code AS ContestStr, "
                + "sr.result, sr.series "
                + "FROM CS_START_PLAN" + (secondRun ? "2" : "") + " sp "
                + "INNER JOIN CS_STARTS s ON sp.SID = s.SID "
                + "INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID "
                + "INNER JOIN CS_MEMBERSHIPS m ON m.WKP = s.WKP "
                + "INNER JOIN CS_CLUBS v ON m.VID = v.VID "
                + "INNER JOIN CS_PERSONS p ON m.PID = p.PID "
                + "LEFT JOIN V_CS_TEAMS t ON t.SID=s.SID "
                + "LEFT JOIN CS_START_RESULT sr ON s.SID=sr.SID "
                + "WHERE (s.CON_ID=" + con_id.ToString() + " OR s.CON_ID IN "
                + "   (SELECT CON_ID FROM CS_STARTPLAN" + (secondRun ? "2" : "") + " WHERE parent=" + con_id.ToString() + ")) "
                + "AND (manual=false OR (manual=true AND planned=true)) "
                + string.Format("AND startrun={0} ", runNumber)
                + "UNION "
                + "SELECT "
                + "startrun As Durchgang, starttime As Uhrzeit, startstand As Stand, nullIntValue As StartNr, "
                + "INFO_TXT As Name, '' As Verein, -1 As TID, nullIntValue As MNr, nullIntValue As Vorergebnis, "
                + "row As LfdNr, SID As DummyID, "
                + "startday as Tag, dummy_type as dummy_type, "
                + "nullIntValue AS ContestStr, "
                + "nullIntValue, nullIntValue "
                + "FROM CS_START_DUMMIES" + (secondRun ? "2" : "") + " WHERE CON_ID=" + con_id.ToString() + " "
                + string.Format("AND startrun={0} ", runNumber)
                + "ORDER BY LfdNr";

            return DBAccess.Connection.GetDataTable(query);
        }
    }
}
