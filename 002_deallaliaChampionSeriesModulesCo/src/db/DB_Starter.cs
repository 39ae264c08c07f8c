/*
 * Reads and writes starts, each a member's WKP number entered in a contest under a start number
 * (SID), across CS_STARTS and the tables tied to it by SID: CS_START_RESULT, CS_START_PLAN,
 * CS_START_PLAN2, CS_START_RESULT_EXTENDED, team starts, the DM list and the alternative-start
 * list. Most methods build SQL text by concatenation, run it through DBAccess.Connection and map
 * the rows into Start2, Starter2 or RetransmStarter objects or return the DataTable as it is. A
 * start counts as renounced when its renounce column equals the integer value of the current
 * licence's LicenceType. That one comparison decides whether plan rows are written, whether a
 * start is counted and whether it is ranked as NZQ. Creating a start writes CS_STARTS first, then
 * the result row, then the plan rows, and deleting a start removes the dependent rows before the
 * CS_STARTS row. The ranking readers mark play-off candidates after sorting with
 * StarterPreFullResultComparer and then sort again with StarterFullResultComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.compare;

using de.allalia.Libraries.IO;
using de.allalia.Libraries.IO.Output;
using de.allalia.Libraries.Utils;
using System.Data;
using System.Globalization;
using de.allalia.Framework.Database;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.ChampionSeries.Modules.Configurator.data.retransm;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;


using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;

using System.IO.Compression;
using de.allalia.ChampionSeries.Modules.RecordList.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    /// <summary>
    /// Stateless static class: every member reads the shared DBAccess connection and settings, so
    /// calls see whatever the current database holds and no instance is needed.
    /// </summary>
    public class DB_Starter
    {
        /// <summary>
        /// Start number value 0; CountAllStarter and the continuous numbering below look only at
        /// SIDs greater than 0.
        /// </summary>
        public const int NO_STARTNUMBER = 0;

        /// <summary>
        /// Makes text usable inside a '...' SQL literal by doubling each single quote, e.g. O'Neil
        /// becomes O''Neil. A null value stays null, and concatenating null into the query adds
        /// nothing, so the literal becomes ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks a number before it goes into SQL: the text is parsed as a decimal with the
        /// invariant culture and printed again, so "287.5" stays "287.5". Float style has no
        /// thousands separator, so "287,5" throws FormatException; this is why the SetResult
        /// methods turn commas into dots before calling this.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return Decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks integer text before it goes into SQL: "0042" is parsed and printed as "42", and
        /// text that is not an integer throws FormatException before any query runs.
        /// </summary>
        private static string SqlInteger(string value)
        {
            return Int64.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The reason as a SQL literal: no reason gives null. The starter input hands the reason
        /// over already quoted ('X'), other callers pass the bare code; as in SetResult, quotes
        /// are stripped and the code is quoted once.
        /// </summary>
        private static string SqlNzqReason(string value)
        {
            // Examples: "'X'" and "X" both give 'X'; null, "" and the text "null" give the SQL
            // keyword null without quotes.
            return (String.IsNullOrEmpty(value) || value == "null") ? "null" : "'" + value.Replace("'", "") + "'";
        }

        /// <summary>
        /// True as soon as at least one start with a positive SID exists.
        /// </summary>
        public static bool StarterEntered()
        {
            return CountAllStarter() > 0;
        }

        public static int CountAllStarter()
        {
            // Rows with SID 0 or below are not counted; 0 is the default if the query yields no
            // value.
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS where SID>0", 0);
        }

        public static int CountGroupStarter(DisciplineGroup.GroupID group_id)
        {
            // Counts starts through contest and discipline to the discipline group, using the
            // enum's integer value as the group_id; renounced starts are counted as well.
            String s = "SELECT count(*) "
                       + "  FROM CS_STARTS s INNER JOIN CS_CONTESTS c ON s.CON_ID = c.CON_ID "
                       + "       INNER JOIN CS_DISCIPLINES d ON c.DIS_ID=d.DIS_ID"
                       + "  WHERE d.group_id=" + ((int)group_id).ToString();
            return DBAccess.Connection.GetInt(s, 0);
        }

        public static int CountDisciplineStarter(int dis_id)
        {
            // Counts every start of every contest in the discipline, renounced ones included.
            String s = "SELECT count(*) "
                       + "  FROM CS_STARTS s INNER JOIN CS_CONTESTS c ON s.CON_ID = c.CON_ID"
                       + "  WHERE c.DIS_ID=" + dis_id.ToString();
            return DBAccess.Connection.GetInt(s, 0);
        }

        public static int CountContestStarter(int con_id, bool ignoreRenounce)
        {
            // When ignoreRenounce is true, starts whose renounce value equals the licence type are
            // left out. Example: for a licence type of integer value 2, a start with renounce 2 is
            // not counted, one with renounce -1 is.
            string renCondition = ignoreRenounce ? " AND CS_STARTS.Renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString() : "";
            return DBAccess.Connection.GetInt(String.Format("SELECT count(*) FROM CS_STARTS where CON_ID={0} {1}", con_id, renCondition), 0);
        }

        public static int CountContestStarter(List<int> con_ids)
        {
            // Always leaves out renounced starts. The ids are joined with commas, e.g. [3, 7]
            // gives "CON_ID IN (3,7)".
            string renCondition = " AND CS_STARTS.Renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString();
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS where CON_ID IN ("+String.Join(",", con_ids)+") "+renCondition, 0);
        }

        public static int CountStarterFromSuperContest(int con_id, bool ignoreRenounce)
        {
            // Counts starts of the contest itself plus starts of every contest whose CS_STARTPLAN
            // row names it as PARENT. Example: contest 10 with child contests 11 and 12 counts the
            // starts of all three.
            string s = "SELECT count(*) FROM CS_STARTS "
                    + "WHERE (CON_ID=" + con_id.ToString() + " OR CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN WHERE PARENT=" + con_id.ToString() + "))";
            if (ignoreRenounce)
            {
                // Optional renounce filter, appended after the closing bracket so it applies to
                // both the contest and its child contests.
                s += " AND CS_STARTS.Renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString();
            }
            return DBAccess.Connection.GetInt(s, 0);
        }

        public static int CountClubStarter(String vid)
        {
            // Counts starts through memberships of the club. The vid text goes through SqlInteger,
            // so a non-numeric value throws before the query runs; -1 is returned if the query
            // yields no value.
            String s = "SELECT count(*) FROM CS_STARTS INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP=CS_MEMBERSHIPS.WKP WHERE CS_MEMBERSHIPS.VID=" + SqlInteger(vid);
            return DBAccess.Connection.GetInt(s, -1);
        }

        public static Start2 GetStart(int sid, bool secondRun)
        {
            // Loads one start with contest, person, club, plan, result, team and location data.
            // The plan, result, membership, club and contest joins are inner joins, so a start
            // lacking any of those rows yields no row and ends in the exception below; team and
            // location are left joins and may be null.
            String sql = "SELECT c.CON_Code as contest, "
                    + "(p.name || ', ' || p.firstname) as name, " +
                            "v.name as club, "
                    + "v.vid as VID, " +
                    "s.CON_ID, " +
                    "s.WKP, " +
                    "s.nzq, " +
                    "s.forward, " +
                    "s.forwardTo, " +
                    "s.preresult, sp.manual, sp.reason, sp.planned, sp.row, sp.fixed, sp.startrun, sp.starttime, sp.startstand, sp.pinned, sp.startday, " +
                    "sr.result, sr.series, sr.disq, sr.abort, sr.equalplace, sr.nzq_reason, sr.rulebreak, " +
                    "ts.tid AS TID, ct.num AS MNr, " +
                    "lc.label as location_name " +
                "FROM (((((((CS_STARTS s " +
                                "INNER JOIN CS_START_PLAN" + (secondRun ? "2":"") + " sp on s.SID=sp.SID) " +
                                "INNER JOIN CS_START_RESULT sr on s.SID=sr.SID) " +
                                "INNER JOIN ((CS_PERSONS p " +
                                "INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) " +
                                "INNER JOIN CS_CLUBS v ON m.VID = v.VID) " +
                                "on s.WKP=m.WKP) " +
                                "INNER JOIN V_CS_CONTESTS c on s.CON_ID=c.CON_ID) " +
                                "LEFT JOIN CS_TEAM_STARTS ts ON ts.SID=s.SID) " +
                            "LEFT JOIN CS_TEAMS ct ON ts.TID=ct.TID) " +
                            "LEFT JOIN CS_STARTPLAN spl ON c.CON_ID=spl.CON_ID) "+
                            "LEFT JOIN CS_LOCATIONS lc ON spl.LID=lc.LID ";
            sql += "WHERE s.SID=" + sid.ToString();

            DataTable dt = DBAccess.Connection.GetDataTable(sql);

            // Only the first row is used if the joins return more than one.
            if (dt.Rows.Count >= 1)
            {
                DataRow dataRow = dt.Rows[0];

                // TeamID and TeamNo default to -1 when the start has no team row; the run number
                // goes into Durchgang.
                Start2 start = new Start2()
                {
                    SID = sid,
                    Club = new Club(DBObjects.GetInt(dataRow["VID"]), DBObjects.GetString(dataRow["club"]), 0),
                    Contest = ContestControl.Get(DBObjects.GetInt(dataRow["con_id"])),
                    Durchgang = DBObjects.GetInt(dataRow["startrun"]),
                    Location = DBObjects.GetString(dataRow["location_name"]),
                    Name = DBObjects.GetString(dataRow["name"]),
                    Preresult = DBObjects.GetDecimal(dataRow["preresult"]),
                    Row = DBObjects.GetInt(dataRow["row"]),
                    Stand = DBObjects.GetString(dataRow["startstand"]),
                    StartDate = DBObjects.GetDate(dataRow["startday"]),
                    TeamID = DBObjects.GetIntByDefault(dataRow["TID"], -1),
                    TeamNo = DBObjects.GetIntByDefault(dataRow["MNr"], -1),
                    Time = DBObjects.GetString(dataRow["starttime"]),
                    WKP = DBObjects.GetString(dataRow["wkp"])
                };

                return start;
            }

            // A SID without a matching row throws, so callers must catch this or check ExistsSID
            // first.
            throw new Exception("Start " + sid.ToString() + " existiert nicht!");
        }

        public static DataTable PreloadStarter(Int32 dis_id)
        {
            // Uses implicit joins with German column aliases; these aliases are the column names
            // of the returned DataTable. Renounced starts are included and shown in the "Verzicht"
            // column.
            String s = "SELECT s.SID As [Start-Nr], s.WKP As WKPNr, (p.name || ', ' || p.firstname) As Name, s.preresult As Ergebnis,v.name As Verein, c.cla_code As Klasse, s.renounce as Verzicht " +
                           "FROM CS_STARTS s, CS_MEMBERSHIPS m, CS_CLUBS v, CS_PERSONS p, V_CS_CONTESTS c WHERE s.WKP = m.WKP AND m.PID = p.PID AND m.VID=v.VID AND c.CON_ID = s.CON_ID AND c.DIS_ID =" + dis_id.ToString();
            return DBAccess.Connection.GetDataTable(s);
        }

        internal static Startnumber GetNextStartNumberObject(Int32 dis_id)
        {
            // StartnumberMode 0 (also the default when the setting is missing) numbers all starts
            // in one continuous sequence starting from the stNo_Single setting; any other mode
            // numbers within the discipline's group, with -1 meaning "start at the group's base
            // number".
            if (DBAccess.Settings.GetInt("StartnumberMode", 0) == 0)
            {
                return GetNextContinousStartnumber(DBAccess.Settings.GetInt("stNo_Single"));
            }

            return GetNextDisciplinesStartnumber(dis_id, -1);
        }
        internal static Startnumber GetNextStartNumberObject(Int32 dis_id, int starting_sid)
        {
            // Same choice as above, but the search starts from the caller's number instead of the
            // configured default.
            if (DBAccess.Settings.GetInt("StartnumberMode", 0) == 0)
            {
                return GetNextContinousStartnumber(starting_sid);
            }

            return GetNextDisciplinesStartnumber(dis_id, starting_sid);
        }

        /// <summary>
        /// Finds the lowest free SID at or above a starting point. Reads all positive SIDs in
        /// ascending order and walks them: SIDs below the candidate are skipped, a SID equal to the
        /// candidate moves it up by one, and the first SID above the candidate shows a gap, which
        /// is returned.
        /// </summary>
        protected static Startnumber GetNextContinousStartnumber(int starting_sid)
        {
            // The ORDER BY is required: the gap search below relies on ascending SIDs.
            String s = "SELECT SID FROM CS_Starts WHERE sid > 0 ORDER by SID";

            DataTable dt = DBAccess.Connection.GetDataTable(s);
            Int32 startnumber;

            // check if Startnummer o.K.
            if (starting_sid > 0)
            {
                startnumber = starting_sid;
            }
            else
            {
                // Without a positive starting number, the configured stNo_Single value is used.
                startnumber = DBAccess.Settings.GetInt("stNo_Single");
            }

            // A non-positive candidate is raised to 1, so the search never hands out 0 or a
            // negative number.
            if (startnumber <= 0)
            {
                startnumber = 1;
            }

            foreach (DataRow dr in dt.Rows)
            {
                int istart = DBObjects.GetInt(dr["SID"]);

                // Example: SIDs 1, 2, 3, 5 with candidate 1 step the candidate to 4, then 5 is
                // greater and 4 is returned; with SIDs 10, 11 and candidate 10 the loop ends and
                // 12 is returned.
                if (istart >= startnumber)
                {
                    if (istart != startnumber)
                    {
                        dt.Dispose();
                        return new Startnumber(startnumber, false);
                    }
                    else
                    {
                        startnumber++;
                    }
                }
            }

            dt.Dispose();
            // Reached when no gap was found; the candidate is one above the last used SID. The
            // false flag means no warning.
            return new Startnumber(startnumber, false);
        }

        /// <summary>
        /// Finds the lowest free SID within the number range of the discipline's group and warns
        /// when the result runs into the range of the next higher group.
        /// </summary>
        protected static Startnumber GetNextDisciplinesStartnumber(int dis_id, int starting_sid)
        {
            // A negative discipline id gives a default Startnumber without querying.
            if (dis_id < 0)
            {
                return new Startnumber();
            }

            Discipline group_discipline = DisciplineControl.Get(dis_id);
            // Base numbers of all groups above this group, sorted ascending, so index 0 is the
            // next group's base and marks the end of this group's range.
            List<int> group_startnumbers = DisciplineControl.AllGroups.Where(g => g.StartnumberSingle > group_discipline.Group.StartnumberSingle).Select(g => g.StartnumberSingle).ToList();
            group_startnumbers.Sort();

            // Only SIDs at or above the group's base are read, so numbers of lower groups never
            // block the search.
            String s = String.Format("SELECT SID FROM CS_Starts WHERE sid >= {0} ORDER by SID", group_discipline.Group.StartnumberSingle);

            DataTable dt = DBAccess.Connection.GetDataTable(s);
            Int32 startnumber = group_discipline.Group.StartnumberSingle;

            // check if Startnummer o.K.
            if (starting_sid > group_discipline.Group.StartnumberSingle)
            {
                startnumber = starting_sid;
            }

            if (startnumber <= 0)
            {
                startnumber = 1;
            }

            // Same gap search as the continuous version, but it breaks instead of returning so the
            // range check below still runs.
            foreach (DataRow dr in dt.Rows)
            {
                if (DBObjects.GetInt(dr["SID"]) >= startnumber)
                {
                    if (DBObjects.GetInt(dr["SID"]) != startnumber)
                    {
                        dt.Dispose();
                        break;
                    }
                    else
                    {
                        startnumber++;
                    }
                }
            }

            dt.Dispose();

            // Example: group base 100, next group base 200, SIDs 100 to 199 all used: the search
            // ends at 200, which is not below 200, so the number comes back flagged with the
            // German warning that it lies in the next group's range.
            if ((group_startnumbers.Count > 0) && (startnumber >= group_startnumbers[0]))
            {
                return new Startnumber(startnumber, true, "Die Startnummer liegt im Bereich der Startnummern der nächsten Gruppe!");
            }

            return new Startnumber(startnumber, false);
        }

        /// <summary>
        /// Creates a start: the CS_STARTS row, a CS_START_RESULT row and, through
        /// InsertStartIntoStartPlan, the plan rows. The CS_STARTS insert lists no column names, so
        /// the values must follow the table's column order: SID, contest, WKP, NZQ, forward,
        /// preresult, forwardTo, renounce.
        /// </summary>
        public static void InsertStart(Starter2 starter)
        {
            String s = "INSERT INTO CS_STARTS VALUES ("
                       + starter.SID.ToString() + ", "
                       + starter.Contest.CON_ID.ToString() + ", '"
                       + SqlText(starter.WKPNr.Replace("-", "")) + "', "
                       + starter.NZQ.ToString() + ", "
                       + starter.Forward.ToString() + ", "
                       + starter.Preresult.ToString().Replace(",", ".") + ", "
                       + ((int)starter.ForwardTo).ToString() + ", "
                       + ((int)starter.Renouncement).ToString() + ");";

            DBAccess.Connection.Execute(s);

            //Wenn die Disziplin weitergemeldet wird oder die Starterin verzichten hat,
            //dann nicht die CS_START_RESULT mit dem Vorergebnis als Ergebnis füllen
            if (DisciplineControl.IsForwarded(starter.Contest.DIS_ID)
                || (int)starter.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
            {
                // Forwarded discipline or renounced start: the preresult is stored as the result
                // and series is null, so the start already carries a result without shooting.
                s = "INSERT INTO CS_START_RESULT VALUES ("
                    + starter.SID.ToString() + ", "
                    + starter.Preresult.ToString().Replace(",", ".") + ", "
                    + "null, "
                    + false.ToString() + ", "
                    + false.ToString() + ", "
                    + "0, "
                    + SqlNzqReason(starter.NZQ_Reason) + ", "
                    + false.ToString() + ");";

            }
            else
            {
                // Normal start: the result comes from the starter object and series is a single
                // space, the placeholder that GetSameResults filters with "Not like ' '".
                s = "INSERT INTO CS_START_RESULT VALUES ("
                    + starter.SID.ToString() + ", "
                    + starter.Result.ToString().Replace(",", ".") + ", "
                    + "' '" + ", "
                    + false.ToString() + ", "
                    + false.ToString() + ", "
                    + "0, "
                    + SqlNzqReason(starter.NZQ_Reason) + ", "
                    + false.ToString() + ");";
            }

            DBAccess.Connection.Execute(s);

            // Plan rows come last; they are skipped there for renounced starts.
            InsertStartIntoStartPlan(starter);
        }
        /// <summary>
        /// Writes a plan row for the first run and, for second-run disciplines, one for the second
        /// run. Renounced starts get no plan rows. Each table is checked first, so a second call
        /// for the same SID adds nothing.
        /// </summary>
        public static void InsertStartIntoStartPlan(Starter2 starter)
        {
            if ((int)starter.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType) { 
                if (DBAccess.Connection.GetInt("select count(*) from CS_START_PLAN where SID = " + starter.SID.ToString(), -1) == 0)
                {
                    // New plan rows are unplanned, not fixed and not pinned, with row 5000, run 0,
                    // stand 0 and blank time and day. The planning reason gets a trailing space; a
                    // null reason becomes a single space.
                    String s = "INSERT INTO CS_START_PLAN (SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, startday) VALUES ("
                        + starter.SID.ToString() + ", "
                        + starter.ManualPlanning.ToString() + ", '"
                        + SqlText(starter.PlanningReason) + " ', "
                        + false.ToString() + ", "
                        + 5000 + ", "
                        + false + ", "
                        + 0 + ", "
                        + "' ', "
                        + 0 + ", "
                        + false + ", "
                        + "' '" + " );";
                    DBAccess.Connection.Execute(s);
                }
            }

            // The second-run row needs both conditions: a non-renounced start and a discipline
            // that IsSecondRunDiscipline reports as having a second run.
            if ((int)starter.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType && DB_Disciplines.IsSecondRunDiscipline(starter.Contest.DIS_ID))
            {
                if (DBAccess.Connection.GetInt("select count(*) from CS_START_PLAN2 where SID = " + starter.SID.ToString(), -1) == 0)
                {
                    String s = "INSERT INTO CS_START_PLAN2 (SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, startday) VALUES ("
                        + starter.SID.ToString() + ", "
                        + starter.ManualPlanning.ToString() + ", '"
                        + SqlText(starter.PlanningReason) + " ', "
                        + false.ToString() + ", "
                        + 5000 + ", "
                        + false + ", "
                        + 0 + ", "
                        + "' ', "
                        + 0 + ", "
                        + false + ", "
                        + "' '" + " );";
                    DBAccess.Connection.Execute(s);
                }
            }

        }

        /// <summary>
        /// Removes the plan rows of both runs whether or not they exist; the start and its result
        /// stay.
        /// </summary>
        public static void DeleteStartFromStartPlan(Starter2 starter)
        {
            String s = "DELETE FROM CS_START_PLAN WHERE SID = " + starter.SID.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_START_PLAN2 WHERE SID = " + starter.SID.ToString();
            DBAccess.Connection.Execute(s);
        }

        /// <summary>
        /// Writes edited start data into CS_STARTS, the first-run plan row and the result's NZQ
        /// reason, and adjusts the stored result when the renounced state changes.
        /// </summary>
        public static void UpdateStart(Starter2 starter)
        {
            //we treat the renouncement level in a special manner so prepare for this in advance...
            RenouncementLevel oldLevel = (RenouncementLevel)DBAccess.Connection.GetInt("SELECT renounce FROM CS_STARTS WHERE sid =" + starter.SID.ToString(), -1);

            String s = "UPDATE CS_STARTS SET CON_ID=" + starter.Contest.CON_ID.ToString()
                + ", NZQ=" + starter.NZQ.ToString()
                + ", forward=" + starter.Forward.ToString()
                + ", preresult=" + starter.Preresult.ToString().Replace(",", ".")
                + ", forwardTo=" + ((int)starter.ForwardTo).ToString()
                + ", renounce=" + ((int)starter.Renouncement).ToString()
                + " WHERE SID=" + starter.SID.ToString();

            DBAccess.Connection.Execute(s);

            // Only the first-run plan row is updated; for a renounced start without a plan row
            // this changes nothing.
            s = "UPDATE CS_START_PLAN SET manual=" + starter.ManualPlanning.ToString()
                    + ", reason='" + SqlText(starter.PlanningReason)
                    + "' WHERE SID=" + starter.SID.ToString();
            DBAccess.Connection.Execute(s);

            s = "UPDATE CS_START_RESULT SET nzq_reason=" + SqlNzqReason(starter.NZQ_Reason)
                    + " WHERE SID=" + starter.SID.ToString();
            DBAccess.Connection.Execute(s);

            //if neccessary, update the CS_START_RESULT.result!
            if ((int)oldLevel != (int)LicenceHost.CurrentLicence.LicenceType && (int)starter.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
            {
                //the starter should give up their status now - remove result
                s = "UPDATE CS_START_RESULT SET result=" + starter.Preresult.ToString().Replace(",", ".") + ", series = null"
                + " WHERE SID=" + starter.SID.ToString();
                DBAccess.Connection.Execute(s);
            }
            else if ((int)oldLevel == (int)LicenceHost.CurrentLicence.LicenceType && (int)starter.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType)
            {
                //the starter has to blow a fresh result  - we need not worry about second run here since we only allow reset until
                //after the first run, so this implies a full reset for both runs
                s = "UPDATE CS_START_RESULT SET result= 0, series = ' '"
                + " WHERE SID=" + starter.SID.ToString();
                DBAccess.Connection.Execute(s);
            }
        }

        /// <summary>
        /// Removes a start with all its rows: team link, result, extended results and both plan
        /// rows first, the CS_STARTS row last.
        /// </summary>
        public static void DeleteStarter(int sid)
        {
            String s = "DELETE FROM CS_TEAM_STARTS WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_START_RESULT WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_START_RESULT_EXTENDED WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_START_PLAN WHERE SID = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_START_PLAN2 WHERE SID = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_STARTS WHERE SID = " + sid.ToString();
            DBAccess.Connection.Execute(s);
        }

        /// <summary>
        /// Removes a start but keeps its place in the start plan: for each run, a dummy entry is
        /// created at the row the start occupied, then the start's own rows are deleted.
        /// </summary>
        public static void ReplaceStarterWithDummy(int sid, int con_id)
        {
            String s = "DELETE FROM CS_TEAM_STARTS WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            //Insert dummy starter for first run
            s = "SELECT row FROM CS_START_PLAN WHERE sid=" + sid.ToString();
            // The row must be read before the plan row is deleted below; -1 if the start had no
            // first-run plan row.
            int row = DBAccess.Connection.GetInt(s, -1);

            int cidDummy;
            int sidSuper = DB_Startplan.GetSuperContest(con_id);

            // The dummy goes to the super contest when one exists and differs from the contest;
            // otherwise to the contest itself. Example: contest 12 with super contest 10 puts the
            // dummy into 10.
            if ((sidSuper > 0) && (sidSuper != con_id))
            {
                cidDummy = sidSuper;
            }
            else
            {
                cidDummy = con_id;
            }

            s = "DELETE FROM CS_START_PLAN WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);
            // false creates the dummy in the first-run plan.
            DB_Start_Plan.CreateNewDummy(new StartplanDummy() { CON_ID = cidDummy, Row = row, StartPlanExtra = PublicConstants.DB.StartPlanExtra.DUMMY }, false);

            s = "DELETE FROM CS_START_RESULT WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "DELETE FROM CS_START_RESULT_EXTENDED WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);

            //Insert dummy starter for second run
            if (DB_Disciplines.IsSecondRunContest(cidDummy))
            {
                //Same procedure as above
                s = "SELECT row FROM CS_START_PLAN2 WHERE sid=" + sid.ToString();
                row = DBAccess.Connection.GetInt(s, -1);

                sidSuper = DB_Startplan.GetSuperContest(con_id);

                if ((sidSuper > 0) && (sidSuper != con_id))
                {
                    cidDummy = sidSuper;
                }
                else
                {
                    cidDummy = con_id;
                }

                s = "DELETE FROM CS_START_PLAN2 WHERE sid = " + sid.ToString();
                DBAccess.Connection.Execute(s);
                // true creates the dummy in the second-run plan at the row read from
                // CS_START_PLAN2.
                DB_Start_Plan.CreateNewDummy(new StartplanDummy() { CON_ID = cidDummy, Row = row, StartPlanExtra = PublicConstants.DB.StartPlanExtra.DUMMY }, true);
            }

            // The CS_STARTS row goes last, after all rows that refer to its SID.
            s = "DELETE FROM CS_STARTS WHERE sid = " + sid.ToString();
            DBAccess.Connection.Execute(s);
        }

        public static DataTable GetStarterBySID(int sid)
        {
            // The plan table is left-joined so renounced starts without a plan row are still
            // returned; manual then reads as false through the CASE.
            String s = "SELECT c.CON_ID, c.CON_Code, c.cla_code, m.WKP, s.nzq, s.preresult, s.forward, s.forwardTo, s.CON_ID, CASE WHEN startplan.manual IS NULL THEN false ELSE startplan.manual END AS manual, startplan.reason, s.renounce " +
                "FROM CS_STARTS s JOIN CS_MEMBERSHIPS m ON m.WKP = s.WKP JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID LEFT JOIN CS_START_PLAN startplan ON s.SID = startplan.SID " +
                "WHERE s.SID=" + sid.ToString();

            return DBAccess.Connection.GetDataTable(s);
        }


        public static string GetNZQReason(int sid)
        {
            // Returns the stored NZQ reason code, not its text; the text lives in CS_NZQ.
            string query = "SELECT CS_START_RESULT.nzq_reason as nzq_reason " +
                            "FROM CS_START_RESULT " +
                            "WHERE CS_START_RESULT.SID="+sid.ToString();
                            
            return DBAccess.Connection.GetString(query);
        }

        /// <summary>
        /// Looks up a start of the same person in the discipline by exact last name, first name and
        /// birth date. The date is written as yyyy-MM-dd and compared with date(p.birth). Returns a
        /// matching SID, or -1 when none is found.
        /// </summary>
        public static int ExistsStarter(String name, String surname, DateTime birth, int dis_id)
        {
            String s1 = "SELECT m.WKP FROM CS_MEMBERSHIPS m, CS_PERSONS p " +
                        "WHERE p.name='" + name.Replace("'", "''") +
                        "' AND p.firstname='" + surname.Replace("'", "''") +
                        "' AND date(p.birth)='" + birth.ToString("yyyy-MM-dd") + "' AND m.PID = p.PID";
            String sql = "SELECT SID FROM CS_STARTS s JOIN CS_CONTESTS c on s.CON_ID=c.CON_ID WHERE s.WKP in (" + s1 + ") AND c.DIS_ID =" + dis_id.ToString();
            return DBAccess.Connection.GetInt(sql, -1);
        }

        public static Boolean ExistsStarter(String wkp, int dis_id)
        {
            // Matches by person, not by number: all WKP numbers sharing the PID of the given WKP
            // are checked. Example: a person with memberships in two clubs counts as entered even
            // if the other club's number was used.
            String s = "SELECT count(*) FROM CS_STARTS s INNER JOIN CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                        "WHERE s.WKP in (select m.WKP from CS_MEMBERSHIPS m where m.PID in (select m2.PID from CS_MEMBERSHIPS m2 WHERE m2.WKP = '" + SqlText(wkp) + "')) " +
                        "AND c.DIS_ID = " + dis_id.ToString();
            return DBAccess.Connection.GetInt(s, -1) > 0;
        }

        public static Boolean ExistsStarter(ImportStarter starter)
        {
            // Same person-based check, but the discipline is matched by its code through
            // V_CS_CONTESTS; the code is inserted without quotes.
            String s = "SELECT count(*) FROM CS_STARTS s INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                        "WHERE s.WKP in (select m.WKP from CS_MEMBERSHIPS m where m.PID in (select m2.PID from CS_MEMBERSHIPS m2 WHERE m2.WKP = '" + SqlText(starter.WKPNr) + "')) " +
                        "AND c.DIS_Code = " + starter.Contest.Discipline.Code;
            return DBAccess.Connection.GetInt(s, -1) > 0;
        }

        public static Boolean ExistsStarter(String wkp)
        {
            // Exact WKP match across all disciplines, no person lookup.
            String s = "SELECT count(*) FROM CS_STARTS WHERE WKP = '" + SqlText(wkp) + "'";
            return DBAccess.Connection.GetInt(s, -1) > 0;
        }

        public static DataTable GetAllStarts()
        {
            // The result table is inner-joined, so a start without a CS_START_RESULT row is not
            // listed.
            String s = "SELECT c.CON_ID, c.CON_Code AS Wettkampf, s.SID AS StartNr, m.WKP, p.name as Name, p.firstname as Firstname, c.CLA_Code as AK, v.VID, v.name as Verein, s.nzq, s.preresult, sr.result, s.forwardTo, s.renounce, d.valuation_type " +
                         "FROM (((((CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) " +
                                   "INNER JOIN CS_STARTS s ON m.WKP = s.WKP) " +
                                   "INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
                                   "INNER JOIN CS_CLUBS v ON m.VID = v.VID) " +
                                   "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID) " +
                                   "INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID";

            return DBAccess.Connection.GetDataTable(s);
        }

        /// <summary>
        /// A negative id switches a filter off. "WHERE 1=1" lets every filter start with AND.
        /// Example: club 5, discipline -1, class 3 adds only "AND v.VID = 5" and "AND c.CLA_ID =
        /// 3".
        /// </summary>
        public static DataTable GetFilteredStarts(int club_id, int dis_id, int cla_id)
        {
            String s = "SELECT c.CON_ID, c.CON_Code as Wettkampf, s.SID As StartNr, m.WKP as WKP, (p.name || ', ' || p.firstname) as Name , c.CLA_Code as AK, v.VID, v.name as Verein " +
                         "FROM (((CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) " +
                                "INNER JOIN CS_STARTS s ON m.WKP = s.WKP) " +
                                "INNER JOIN CS_CLUBS v ON m.VID = v.VID) " +
                                "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                         "WHERE 1=1 ";
            if (club_id >= 0)
            {
                s += "AND v.VID = " + club_id.ToString() + " ";
            }

            if (dis_id >= 0)
            {
                s += "AND c.DIS_ID = " + dis_id.ToString() + " ";
            }

            if (cla_id >= 0)
            {
                s += "AND c.CLA_ID = " + cla_id.ToString() + " ";
            }

            return DBAccess.Connection.GetDataTable(s);
        }

        public static DataTable GetAllStartsStartNr(int sid)
        {
            // Same columns as GetFilteredStarts, limited to one start number.
            String s = "SELECT c.CON_ID, c.CON_Code as Wettkampf, s.SID As StartNr, m.WKP as WKP, (p.name || ', ' || p.firstname) as Name , c.CLA_Code as AK, v.VID, v.name as Verein " +
                          "FROM (((CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) " +
                                 "INNER JOIN CS_STARTS s ON m.WKP = s.WKP) " +
                                 "INNER JOIN CS_CLUBS v ON m.VID = v.VID) " +
                                 "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID WHERE s.SID = " + sid.ToString();
            return DBAccess.Connection.GetDataTable(s);
        }

        public static DataTable GetAllStartsWKP(String wkp)
        {
            // Same columns, limited to one exact WKP number; a member entered in several contests
            // gives several rows.
            String s = "SELECT c.CON_ID, c.CON_Code as Wettkampf, s.SID As StartNr, m.WKP as WKP, (p.name || ', ' || p.firstname) as Name , c.CLA_Code as AK, v.VID, v.name as Verein " +
                          "FROM (((CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) " +
                                 "INNER JOIN CS_STARTS s ON m.WKP = s.WKP) " +
                                 "INNER JOIN CS_CLUBS v ON m.VID = v.VID) " +
                                 "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID WHERE m.WKP = '" + SqlText(wkp) + "' ";
            return DBAccess.Connection.GetDataTable(s);
        }

        public static DataTable GetAllStartsName(String name, String firstname)
        {
            // Prefix search: "Mei" matches "Meier" and "Meinhardt"; empty inputs match every name.
            String s = "SELECT c.CON_ID, c.CON_Code as Wettkampf, s.SID As StartNr, m.WKP as WKP, (p.name || ', ' || p.firstname) as Name , c.CLA_Code as AK, v.VID, v.name as Verein " +
                          "FROM (((CS_PERSONS p INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) " +
                                 "INNER JOIN CS_STARTS s ON m.WKP = s.WKP) " +
                                 "INNER JOIN CS_CLUBS v ON m.VID = v.VID) " +
                                 "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                        "WHERE p.name like '" + SqlText(name) + "%' AND p.firstname like '" + SqlText(firstname) + "%' ";
            return DBAccess.Connection.GetDataTable(s);
        }

        public static List<Discipline> GetAllDisciplinesWithStarts()
        {
            List<Discipline> al = new List<Discipline>();

            // Grouping by DIS_Code gives one row per discipline code that has at least one start;
            // each id is then resolved through DisciplineControl.
            string s_dis = "SELECT c.DIS_ID FROM V_CS_CONTESTS c INNER JOIN CS_STARTS s ON c.CON_ID = s.CON_ID GROUP BY c.DIS_Code";
            DataTable dt_dis = DBAccess.Connection.GetDataTable(s_dis);

            foreach (DataRow drow in dt_dis.Rows)
            {
                al.Add(DisciplineControl.Get(DBObjects.GetInt(drow["DIS_ID"])));
            }
            dt_dis.Dispose();

            return al;
        }

        public static List<CSClass> GetAllClassesWithStarts()
        {
            List<CSClass> al = new List<CSClass>();

            // One row per class code with starts. The CLA_ID is used as the key into
            // ClassSetControl.Classes.
            string s_dis = "SELECT c.CLA_ID FROM V_CS_CONTESTS c INNER JOIN CS_STARTS s ON c.CON_ID = s.CON_ID GROUP BY c.CLA_Code";

            foreach (DataRow drow in DBAccess.Connection.GetDataTable(s_dis).Rows)
            {
                al.Add(ClassSetControl.Classes[DBObjects.GetInt(drow["CLA_ID"])]);
            }

            return al;
        }

        /// <summary>
        /// Builds the result grid of a discipline: non-renounced starts, optionally of one class
        /// (cla_id below 0 means all), copied into a new typed table.
        /// </summary>
        public static DataTable GetFilteredStarterForResultOverview(int dis_id, int cla_id)
        {
            //Anonymisierte Sportler werden ignoriert, da die Ergebnisübersicht und Siegerehrung
            //die Filterung von Anonymisierten Sportlern inne hat.

            String s = "SELECT s.SID AS StartNr, s.WKP AS WKPNr, p.name || ', ' || p.firstname AS Name, c.CON_Code AS Klasse, v.name AS Verein, sr.result AS Ergebnis, "
                            + "vts.TID as tid, sr.series as Serien, sr.equalplace, s.nzq as nzQ, s.forward as Weitermeldung "
                    + "FROM CS_MEMBERSHIPS m INNER JOIN CS_PERSONS p ON m.PID = p.PID "
                        + "INNER JOIN CS_CLUBS v ON m.VID = v.VID "
                        + "INNER JOIN CS_STARTS s ON m.WKP = s.WKP INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID INNER JOIN CS_START_RESULT sr ON sr.SID = s.SID "
                    + "LEFT JOIN V_CS_TEAM_STARTS vts ON vts.SID=s.SID "
                    + "WHERE c.DIS_ID =" + dis_id.ToString() + " AND s.renounce != "+((int)LicenceHost.CurrentLicence.LicenceType).ToString()
                    + (cla_id >= 0 ? " AND c.CLA_ID=" + cla_id.ToString() : "");

            DataTable dt = DBAccess.Connection.GetDataTable(s);

            // The new table fixes column types (int start number, double result, bool flags) so
            // the grid sorts numerically.
            DataTable dt2 = new DataTable("Results");
            dt2.Columns.Add("StartNr",typeof(Int32));
            dt2.Columns.Add("WKPNr");
            dt2.Columns.Add("Name");
            dt2.Columns.Add("Klasse");
            dt2.Columns.Add("Verein");
            dt2.Columns.Add("Serien");
            dt2.Columns.Add("Ergebnis", typeof(double));
            dt2.Columns.Add("nzQ", typeof(bool));
            dt2.Columns.Add("Weitermeld.", typeof(bool));
            dt2.Columns.Add("MNr");
            dt2.Columns.Add("equalplace");

            foreach (DataRow dr in dt.Rows)
            {
                string team;
                // Starts without a team get an empty team value instead of DBNull.
                if (dr["tid"] != System.DBNull.Value) {
                    team = dr["tid"].ToString();
                }
                else {
                    team = "";
                }
                // Series are stored with '$' between values and shown with commas, e.g. "98$97$99"
                // becomes "98,97,99". The MNr column receives the TID. The result and flag columns
                // are cast directly, so a null there throws InvalidCastException.
                object[] values = new object[11] { 
                    DBObjects.GetInt(dr["StartNr"]), 
                    dr["WKPNr"], 
                    dr["Name"], 
                    dr["Klasse"], 
                    dr["Verein"], 
                    dr["Serien"].ToString().Replace("$",","), 
                    (double)dr["Ergebnis"], 
                    (Boolean)dr["nzQ"], 
                    (Boolean)dr["Weitermeldung"], 
                    team, 
                    dr["equalplace"] 
                };
                dt2.Rows.Add(values);
            }
            dt.Dispose();
            return dt2;
        }

        public static DataTable GetStarterForResultInput(int sid)
        {
            //Anonymisierte Sportler werden hier nicht gefiltert, da hier die Ergebnisse nachgetragen werden.
            String s = "SELECT s.SID, s.preresult AS vorergebnis, s.CON_ID, s.nzq AS nzq, s.forward AS forward, s.forwardTo AS forwardTo, s.renounce, s.WKP, p.birth AS GebDat, p.name AS Nachname, p.firstname AS Vorname, v.VID AS VID, v.name AS Verein, d.label AS disc_label, c.cla_label, d.DIS_ID, d.vp_series AS serieVP, d.hp_series AS serieHP, d.vp_shots AS shotsVP, d.hp_shots AS shotsHP, d.valuation_type AS valuation_type, r.half AS half, sr.series as serien, sr.disq as disq, sr.abort as abortWK, sr.rulebreak as rulebreak, sr.result as result, sr.nzq_reason as nzq_reason " +
                       "FROM CS_RULES r INNER JOIN ((CS_DISCIPLINES d INNER JOIN ((((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) INNER JOIN CS_PERSONS p ON m.PID = p.PID) INNER JOIN CS_CLUBS v ON m.VID = v.VID) INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID) ON d.DIS_ID = c.DIS_ID) INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) ON r.CON_ID = c.CON_ID " +
                       "WHERE s.SID=" + sid.ToString();
            return DBAccess.Connection.GetDataTable(s);
        }

        public static DataTable GetStarterByNameForResultInput(string firstname, string name)
        {
            //Anonymisierte Sportler werden hier nicht gefiltert, da hier die Ergebnisse nachgetragen werden.
            String s = "SELECT s.SID as SNr, s.WKP as WKPNr, p.name as Name, p.firstname as Vorname, v.name as Verein, c.con_code as WK, s.CON_ID " +
                       "FROM CS_MEMBERSHIPS m INNER JOIN CS_PERSONS p ON m.PID = p.PID INNER JOIN CS_STARTS s ON m.WKP = s.WKP INNER JOIN CS_CLUBS v ON m.VID = v.VID " +
                       "INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID " +
                       "WHERE UPPER(p.firstname) like UPPER('" + SqlText(firstname) + "%') and UPPER(p.name) like UPPER('" + SqlText(name) + "%')";
            return DBAccess.Connection.GetDataTable(s);
        }

        /// <summary>
        /// Saves a full result entry: first the result row (result, series, flags, NZQ reason),
        /// then the start's NZQ, forward, forwardTo and renounce values.
        /// </summary>
        public static void SetResult(Int32 sid, String series, String result, Boolean nzq, Boolean disq, Boolean abort, Boolean forward, int iForwardTo, String sNzqReason, Boolean ruleBreak, RenouncementLevel renounce)
        {
            // An empty result counts as 0, and a decimal comma becomes a dot, e.g. "287,5" becomes
            // "287.5" before SqlNumber checks it.
            if (String.IsNullOrEmpty(result))
            {
                result = "0";
            }

            if (result.Contains(","))
            {
                result = result.Replace(",", ".");
            }

            // An empty series is stored as a single space, the placeholder that GetSameResults
            // treats as "no series". The series text must not be null, as its Length is read.
            String s = "UPDATE CS_START_RESULT SET result=" + SqlNumber(result) + ", series='" + (series.Length > 0 ? SqlText(series) : " ") + "', disq=" + disq.ToString() + ", abort=" + abort.ToString() + ",  rulebreak="+ruleBreak.ToString()+", ";
            // Same reason handling as SqlNzqReason: empty or "null" becomes SQL null, otherwise
            // quotes are removed and the code is quoted once.
            if (sNzqReason == null || sNzqReason.Length == 0 || sNzqReason.CompareTo("null") == 0)
            {
                s += " nzq_reason= null";
            }
            else
            {
                s += " nzq_reason='" + sNzqReason.Replace("'", "") + "'";
            }

            s += " WHERE SID=" + sid.ToString();
            DBAccess.Connection.Execute(s);

            s = "UPDATE CS_Starts set nzq=" + nzq.ToString() + ", forward=" + forward.ToString() + ", forwardTo=" + iForwardTo.ToString() + ", " +
                " renounce = " + ((int)renounce).ToString() +
                " WHERE SID=" + sid.ToString();
            DBAccess.Connection.Execute(s);
        }

        /// <summary>
        /// Sets only result and series and returns what Execute returns for the update. Unlike the
        /// full overload, an empty series is stored as empty text, not as a space.
        /// </summary>
        public static int SetResult(Int32 sid, String series, String result)
        {
            if (String.IsNullOrEmpty(result))
            {
                result = "0";
            }

            if (result.Contains(","))
            {
                result = result.Replace(",", ".");
            }

            String s = "Update CS_START_RESULT set result=" + SqlNumber(result) + ", series='" + SqlText(series) + "' WHERE SID=" + sid.ToString();
            return DBAccess.Connection.Execute(s);
        }

        public static void SetAllPreresult()
        {
            // The VMPreresult setting (default "0") is written unchecked as preresult and as
            // result of every start, overwriting all entered results.
            String preres = DBAccess.Settings.GetString("VMPreresult", "0");
            String s = "Update CS_STARTS set preresult=" + preres;
            DBAccess.Connection.Execute(s);

            s = "Update CS_START_RESULT set result=" + preres;
            DBAccess.Connection.Execute(s);
        }

        /// <summary>
        /// Stores at most one value per start and criterion: the old row is deleted first, and an
        /// empty value ends with no row at all.
        /// </summary>
        public static void SetExtendedResult(Int32 sid, Int32 criteriaID, String sValue)
        {
            String s = "DELETE from CS_START_RESULT_EXTENDED WHERE SID = " + sid.ToString() + " AND CRITERIA_ID=" + criteriaID.ToString();
            DBAccess.Connection.Execute(s);

            if (sValue.Length > 0)
            {
                s = "INSERT into CS_START_RESULT_EXTENDED (SID, CRITERIA_ID, RESULTVALUE) VALUES (" + sid.ToString() + ", " + criteriaID.ToString() + ", '" + SqlText(sValue) + "');";
                DBAccess.Connection.Execute(s);
            }
        }

        internal static string GetExtendedResult(int sid, int criteriaID)
        {
            //Spezialfall Sekundenwert.
            if (criteriaID == 100 ||
                criteriaID == 201)
            {
                string query = "SELECT series from CS_START_RESULT WHERE SID = " + sid.ToString();
                return DBAccess.Connection.GetString(query);
            }
            else
            {
                string query = "SELECT RESULTVALUE from CS_START_RESULT_EXTENDED WHERE SID = " + sid.ToString() + " AND CRITERIA_ID=" + criteriaID.ToString();
                return DBAccess.Connection.GetString(query);
            }
        }

        /// <summary>
        /// Returns all starts of a contest with exactly the given result, excluding disqualified,
        /// NZQ and renounced starts, ranked the same way as the full result list.
        /// </summary>
        public static List<Starter2> GetSameResults(int con_id, Decimal result)
        {
            //Anonymisierte Sportler werden hier nicht gefiltert, da diese in der Stichkampfermittlung mit einbezogen werden.

            List<Starter2> al = new List<Starter2>();
            Starter2 starter = null;

            string s = "SELECT s.WKP, p.PID as PID, p.name, p.firstname, v.name AS Verein, sr.series AS Serien, s.SID as SID, sr.result AS Ergebnis, s.nzq AS nzq, s.CON_ID, c.DIS_ID, " +
                "fs.Shots as FinalSeries, fs.finalresult, fs.finalequalplace,sr.equalplace, sr.disq, sr.abort, sr.rulebreak " +
                "FROM CS_START_RESULT sr LEFT JOIN CS_STARTS s ON s.SID = sr.SID LEFT JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP LEFT JOIN CS_PERSONS p ON m.PID = p.PID LEFT JOIN CS_CLUBS v ON v.VID = m.VID LEFT JOIN CS_FINAL_STARTS fs ON s.SID = fs.SID LEFT JOIN CS_CONTESTS c ON c.CON_ID = s.CON_ID WHERE s.CON_ID = " + con_id.ToString() + " ";
            // Outside the VM report mode a start needs a non-blank series; in VM report mode a
            // result above 0 is required instead.
            if (!ModuleContext.Instance.IsVMReport)
            {
                s += "AND sr.series Not like ' ' ";
            }
            else
            {
                s += "AND sr.result >0 ";
            }

            // The decimal's comma is turned into a dot for the SQL literal, e.g. 287,5 becomes
            // 287.5.
            s += "AND sr.result =" + result.ToString().Replace(",", ".") + " AND sr.disq=False AND s.nzq=False AND s.renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString() + " ORDER BY s.nzq desc, sr.result desc;";

            DataTable dt = DBAccess.Connection.GetDataTable(s);

            // The early return keeps starter non-null for the play-off lookup after the loop.
            if (dt.Rows.Count == 0)
            {
                return al;
            }
            foreach (DataRow drow in dt.Rows)
            {
                starter = new Starter2();
                starter.WKPNr = drow["WKP"].ToString();
                starter.SID = DBObjects.GetInt(drow["SID"]);
                starter.PID = DBObjects.GetInt(drow["PID"]);
                starter.Name = drow["firstname"].ToString() + " " + drow["Name"].ToString();
                starter.Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"]));

                starter.Disqualification = DBObjects.GetBoolean(drow["disq"].ToString());

                // Series text is split on '$', blank parts are dropped and the rest is parsed with
                // the current culture. Example: "98$97$ " gives [98, 97].
                starter.Series = drow["Serien"].ToString().Split(new Char[] { '$' })
                                    .Where(str => !String.IsNullOrWhiteSpace(str))
                                    .Select(str => Decimal.Parse(str)).ToList();
                starter.Result = DBObjects.GetDecimal(drow["Ergebnis"], 0.0m);
                starter.NZQ = DBObjects.GetBoolean(drow["nzq"]);

                starter.Equalplace = DBObjects.GetInt(drow["equalplace"]);
                starter.Abort = DBObjects.GetBoolean(drow["abort"]);
                // Boolean.Parse throws unless the column text is "True" or "False".
                starter.RuleBreak = Boolean.Parse(drow["rulebreak"].ToString());


                starter.SeriesString = String.Join(",", starter.Series);
                // FinalResult is not loaded in this method, so FullResult adds whatever a new
                // Starter2 holds to the result.
                starter.FullResult = starter.FinalResult + starter.Result;
                al.Add(starter);
            }

            // Uses the contest of the last row read; all rows belong to con_id, so any row's
            // discipline would do.
            int playOffcount = DB_Disciplines.HasPlayOffCriteria(starter.Contest.DIS_ID);
            if (playOffcount > 0)
            {
                IComparer<Starter2> comparer_res = new StarterPreFullResultComparer();
                al.Sort(comparer_res);

                int i = 0;
                decimal iPreResult = 0;
                // Marks play-off candidates: the first playOffcount starters in the sorted list,
                // plus every following one with the same result as the last marked. Example with
                // playOffcount 3 and sorted results 100, 99, 98, 98, 97: the first four are
                // marked. A result of 0 ends the marking.
                foreach (Starter2 sta in al)
                {
                    if (sta.Result == 0)
                    {
                        break;
                    }

                    if (i < playOffcount)
                    {
                        sta.PlayOffCandidate = true;
                        i++;
                        iPreResult = sta.Result;
                    }
                    else
                    {
                        if (iPreResult == sta.Result)
                        {
                            sta.PlayOffCandidate = true;
                            i++;
                            iPreResult = sta.Result;
                        }
                    }
                }
            }

            // Final order for the caller; the play-off marks set above stay on the objects.
            IComparer<Starter2> comparer = new StarterFullResultComparer();
            al.Sort(comparer);
            dt.Dispose();
            return al;
        }

        public static DataTable GetStarterDetails(int con_id, String wkp)
        {
            //Es werden die nicht anonymisierten Daten übergeben, diese werden über die Methode GetStarterDetailsAnonym angefordert.

            String s = "SELECT CS_PERSONS.PID as PID, CS_STARTS.SID as SID, CS_PERSONS.firstname||' '||CS_PERSONS.name As FULLNAME, CS_PERSONS.birth as BIRTH, CS_PERSONS.firstname as FIRSTNAME, " +
                       "CS_PERSONS.name as LASTNAME, CS_START_RESULT.result as RESULT, " +
                       "CS_CLUBS.name AS CLUB_NAME, CS_CLUBS.vid AS CLUB_NO, CS_START_RESULT.series as SERIES, CS_START_RESULT.equalplace as EQUALPLACE " +
                       "FROM CS_STARTS INNER JOIN CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP " +
                       "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID INNER JOIN CS_CLUBS ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID " +
                       "WHERE CS_MEMBERSHIPS.WKP='" + SqlText(wkp) + "' " +
                       "AND CS_STARTS.CON_ID=" + con_id.ToString() + " AND CS_START_RESULT.DISQ=False";

            return DBAccess.Connection.GetDataTable(s);
        }

        /// <summary>
        /// Builds the ranked result list of a contest. Optional flags add starts of mapped contests
        /// and DM starts, anonymize names, move NZQ into NZQ2, drop NZQ starts, drop renounced
        /// starts, and number places.
        /// </summary>
        public static List<Starter2> GetStartsOrderedByResult(
                                            int con_id,
                                            bool showStartsWithNoResults,
                                            bool showDisqStarts,
                                            bool showNameFirst,
                                            bool bIgnoreAnonymization,
                                            bool bIgnoreNZQ = false,
                                            bool bUseForwardMapping = false,
                                            bool bNoNZQ = false,
                                            bool bIgnoreRenounce = false,
                                            bool calculatePlaces = false)
        {
            Contest aContest = ContestControl.Get(con_id);

            // When this contest is the original side of a forward mapping, an empty list is
            // returned at once; its starts are listed through the contest it maps to.
            if (bUseForwardMapping)
            {
                //Discipline might be ignored for result display...
                foreach (ContestMapping cm in DB_Contest.GetAllContestMappings())
                {
                    if (cm.OriginalCode.CompareTo(aContest.Code) == 0)
                    {
                        return new List<Starter2>();
                    }
                }
            }

            List<Starter2> al = new List<Starter2>();

            // Final results are read only for contests that DB_Final reports as final.
            Boolean bFinal = DB_Final.IsContestFinal(con_id);

            string s = "SELECT s.WKP, ";
            // showNameFirst gives "Last, First", otherwise "First Last".
            if (showNameFirst)
            {
                s += "p.name || ', ' ||p.firstname AS Name, ";
            }
            else
            {
                s += "p.firstname || ' ' ||p.name AS Name, ";
            }



            s += "p.firstname as firstname, p.name as lastname, p.anonym, p.birth, p.PID as PID," +
                "v.name AS Verein, v.VID AS VID, sr.series AS Serien, s.SID as SID, sr.result AS Ergebnis, " +
                "s.nzq AS nzq, s.CON_ID, fs.Shots as FinalSeries, s.preresult, fs.finalresult, fs.finalequalplace," +
                "sr.equalplace, sr.disq, sr.abort, sr.rulebreak, s.renounce " +
                "FROM (CS_CLUBS v INNER JOIN (((CS_STARTS s " +
                "INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
                "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
                "INNER JOIN CS_PERSONS p ON m.PID = p.PID) ON v.VID = m.VID) " +
                "LEFT JOIN CS_FINAL_STARTS fs ON s.SID = fs.SID " +
                "LEFT JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                "WHERE (s.CON_ID = " + con_id.ToString() + " ";


            // The OR stays inside the brackets opened by "WHERE (", so the AND filters below apply
            // to the contest's own starts and to the mapped ones alike. Example: "(s.CON_ID = 5 OR
            // c.CON_CODE in (...)) AND sr.disq=false".
            if (bUseForwardMapping)
            {
                s += " OR c.CON_CODE in (" + DB_Contest.GetMappingsString(aContest.Code) + ") ";
            }

            s += ") ";
            if (!showDisqStarts)
            {
                s += "AND sr.disq=false ";
            }

            if (!showStartsWithNoResults)
            {
                s += "AND sr.result > 0 ";
            }

            if (bIgnoreRenounce)
            {
                s += "AND s.renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString() + " ";
            }

            // This SQL order decides which starters the record check below sees first; the list is
            // re-sorted by the comparers later.
            s += "ORDER BY s.nzq desc, sr.result desc;";

            DataTable dt = DBAccess.Connection.GetDataTable(s);

            Boolean isFirst = true;

            foreach (DataRow drow in dt.Rows)
            {
                Starter2 starter = new Starter2();
                starter.WKPNr = drow["WKP"].ToString();
                starter.SID = DBObjects.GetInt(drow["SID"]);
                starter.PID = DBObjects.GetInt(drow["PID"]);
                starter.Name = drow["Name"].ToString();
                starter.Firstname = drow["firstname"].ToString();
                starter.Lastname = drow["lastname"].ToString();
                starter.Club = new Club(DBObjects.GetInt(drow["VID"]), drow["Verein"].ToString());
                starter.Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"]));
                starter.Preresult = DBObjects.GetDecimal(drow["Preresult"], 0.0m);
                starter.Disqualification = DBObjects.GetBoolean(drow["disq"]);
                starter.Series = drow["Serien"].ToString().Split(new Char[] { '$' })
                                    .Where(str => !String.IsNullOrWhiteSpace(str))
                                    .Select(str => Decimal.Parse(str)).ToList();  
                starter.Equalplace = DBObjects.GetInt(drow["equalplace"]);
                starter.Abort = DBObjects.GetBoolean(drow["abort"]);
                starter.RuleBreak = DBObjects.GetBoolean(drow["rulebreak"]);
                starter.Birthdate = DBObjects.GetDate(drow["birth"]);
                starter.Result = DBObjects.GetDecimal(drow["Ergebnis"], 0.0m);
                // renounce -1 maps to NONE, 1 to KM, 2 to BM, and any other value to NONE.
                starter.Renouncement = DBObjects.GetInt(drow["renounce"]) == -1 ? RenouncementLevel.NONE : DBObjects.GetInt(drow["renounce"]) == 1 ? RenouncementLevel.KM : DBObjects.GetInt(drow["renounce"]) == 2 ? RenouncementLevel.BM : RenouncementLevel.NONE;

                var start2 = starter;
                // The forward flag comes from DB_Forward, not from the forward column.
                start2.Forward = DB_Forward.IsStarterForward(start2);

                if (!bIgnoreAnonymization)
                {
                    start2.Anonym = DBObjects.GetBoolean(drow["anonym"]);

                    // An anonymized starter is shown by WKP number instead of by name.
                    if (start2.Anonym)
                    {
                        start2.Name = start2.WKPNr;
                    }
                }

                // The final result is added only for final contests with a stored final result.
                // Example: result 290 and final result 98.4 give FullResult 388.4; otherwise
                // FullResult equals the result.
                if (bFinal && (drow["finalresult"].ToString().Length > 0))
                {
                    start2.FinalSeries.AddRange(drow["FinalSeries"].ToString()
                                        .Split(new Char[] { '$' })
                                        .Where(str => !String.IsNullOrWhiteSpace(str))
                                        .Select(str => Decimal.Parse(str)));
                    start2.FinalResult = DBObjects.GetDecimal(drow["finalresult"], 0.0m);
                    start2.FinalEqualplace = DBObjects.GetInt(drow["finalequalplace"]);
                }
                else
                {
                    start2.FinalResult = 0.0m;
                }

                start2.FullResult = start2.FinalResult + start2.Result;

                // bIgnoreNZQ moves the flag into NZQ2 and clears NZQ, so such starters are sorted
                // like others but get place 0 below; otherwise a renounced start is ranked as NZQ.
                if (bIgnoreNZQ)
                {
                    start2.NZQ2 = DBObjects.GetBoolean(drow["nzq"]);
                    start2.NZQ = false;
                }
                else
                {
                    start2.NZQ = DBObjects.GetBoolean(drow["nzq"]);
                    if ((int)start2.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
                    {
                        start2.NZQ = true;
                    }
                }

                // With bIgnoreNZQ set, NZQ is already false here, so nothing is skipped by this
                // check.
                if (bNoNZQ && start2.NZQ)
                {
                    continue;
                }

                // Record marks go to the leading starters in SQL order: SAME_AS_RECORD gives "
                // e.R.", New or RECORD gives " n.R.". The first starter with any other status gets
                // an empty string and ends the checks; later starters keep Starter2's default
                // RecordString.
                if (isFirst)
                {
                    RecordStatus rs = DB_Records.IsRecordStarter(start2.SID, con_id, RecordType.SingleRecord);

                    switch (rs)
                    {
                        case RecordStatus.SAME_AS_RECORD:
                            start2.RecordString = " e.R.";
                            break;
                        case RecordStatus.New:
                        case RecordStatus.RECORD:
                            start2.RecordString = " n.R.";
                            break;
                        default:
                            start2.RecordString = "";
                            isFirst = false;
                            break;
                    }

                }

                al.Add(start2);
            }
            dt.Dispose();

            if (bUseForwardMapping)
            {
                // DM starters are added after the loop, so they skip the NZQ, anonymization and
                // record handling; their SIDs carry the "99" prefix.
                al.AddRange(GetAdditionalDMStarter(con_id));
            }

            int playOffcount = DB_Disciplines.HasPlayOffCriteria(aContest.DIS_ID);
            if (playOffcount > 0)
            {
                IComparer<Starter2> comparer_res = new StarterPreFullResultComparer();
                al.Sort(comparer_res);

                int i = 0;
                decimal iPreResult = 0;
                foreach (Starter2 sta in al)
                {
                    if (sta.Result == 0)
                    {
                        break;
                    }

                    if (i < playOffcount)
                    {
                        sta.PlayOffCandidate = true;
                        i++;
                        iPreResult = sta.Result;
                    }
                    else
                    {
                        if (iPreResult == sta.Result)
                        {
                            sta.PlayOffCandidate = true;
                            i++;
                            iPreResult = sta.Result;
                        }
                    }
                }
            }

            IComparer<Starter2> comparer = new StarterFullResultComparer();
            al.Sort(comparer);

            // Places count 1, 2, 3 in sorted order; disqualified starts, results of 0 and NZQ2
            // starts get place 0 and do not use up a number. Example: A 290, B disqualified, C 285
            // gives A 1, B 0, C 2. Equal results still get different places.
            if (calculatePlaces)
            {
                int i = 1;
                foreach (Starter2 sta in al)
                {
                    if (sta.Disqualification)
                    {
                        sta.Place = 0;
                        continue;
                    }
                    if (sta.Result == 0)
                    {
                        sta.Place = 0;
                        continue;
                    }
                    if (sta.NZQ2)
                    {
                        sta.Place = 0;
                        continue;
                    }

                    sta.Place = i;
                    i++;
                }
            }

            // For each starter, the first rename whose original discipline code equals the
            // starter's discipline code replaces that code inside the contest code. The starter
            // gets a new Contest built from the current one instead of a change to the existing
            // Contest object.
            if (bUseForwardMapping)
            {
                //FINALLY; REPLACE DISCIPLINES...
                List<DisciplineRename> renameList = DisciplineRename.GetMappings();
                foreach (Starter2 sta in al)
                {
                    foreach (DisciplineRename dm in renameList)
                    {
                        if (sta.Contest.Discipline.Code.CompareTo(dm.OriginalDiscipline) == 0)
                        {
                            sta.Contest = new Contest(sta.Contest)
                            {
                                Code = sta.Contest.Code.Replace(dm.OriginalDiscipline, dm.ChangedDiscipline)
                            };
                            break;
                        }
                    }
                }
            }

            return al;
        }

        //Vorsicht beim erstellen der WHERE clause!!! (SQL Infektion)
        public static List<Starter2> GetStartsOrderedByClause(Int32? con_id,
                                                    Boolean showStartsWithNoResults,
                                                    Boolean showDisqStarts,
                                                    Boolean showNameFirst,
                                                    bool bIgnoreAnonymization,
                                                    string sOrderClause)
        {
            Contest cont = null;
            // A null con_id removes the contest filter, and no final results are read since bFinal
            // stays false.
            if (con_id != null)
            {
                cont = ContestControl.Get((int)con_id);
            }
            List<Starter2> al = new List<Starter2>();

            bool bFinal = (cont != null) ? DB_Final.IsContestFinal(cont.CON_ID) : false;

            string s = "SELECT s.WKP, ";
            if (showNameFirst)
            {
                s += "p.name || ', ' || p.firstname AS Name, ";
            }
            else
            {
                s += "p.firstname || ' ' || p.name AS Name, ";
            }

            s += "p.anonym, v.VID, v.name AS Verein, sr.series AS Serien, s.SID as SID, sr.result AS Ergebnis, s.nzq AS nzq, s.CON_ID AS CON_ID, s.renounce, " +
                 "fs.Shots as FinalSeries, s.preresult, fs.finalresult, fs.finalequalplace,sr.equalplace, sr.disq, sr.abort, sr.rulebreak " +
                 "FROM (CS_CLUBS v INNER JOIN (((CS_STARTS s " +
                        "INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
                        "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
                        "INNER JOIN CS_PERSONS p ON m.PID = p.PID) ON v.VID = m.VID) " +
                        "LEFT JOIN CS_FINAL_STARTS fs ON s.SID = fs.SID ";

            List<string> whereClause = new List<string>();
            if (cont != null)
            {
                whereClause.Add("s.CON_ID = " + cont.CON_ID.ToString());
            }

            if (!showDisqStarts)
            {
                whereClause.Add("sr.disq=false");
            }

            if (!showStartsWithNoResults)
            {
                whereClause.Add("sr.result > 0");
            }

            // Filters are joined with AND; with none of them, no WHERE is written at all.
            if (whereClause.Count > 0)
            {
                s += "WHERE " + string.Join(" AND ", whereClause) + " ";
            }

            s += sOrderClause;

            DataTable dt = DBAccess.Connection.GetDataTable(s);

            foreach (DataRow drow in dt.Rows)
            {
                // Without a contest id, the first row's contest is looked up once and then
                // assigned to every starter of the list.
                if (cont == null)
                {
                    cont = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"]));
                }

                Starter2 starter = new Starter2();
                starter.WKPNr = drow["WKP"].ToString();
                starter.SID = DBObjects.GetInt(drow["SID"]);
                starter.Name = drow["Name"].ToString();
                starter.Club = new Club(DBObjects.GetInt(drow["VID"]), drow["Verein"].ToString());
                starter.Contest = cont;
                starter.Preresult = DBObjects.GetDecimal(drow["Preresult"], 0.0m);
                starter.Disqualification = DBObjects.GetBoolean(drow["disq"]);
                starter.Result = DBObjects.GetDecimal(drow["Ergebnis"], 0.0m);
                starter.Series = drow["Serien"].ToString().Split(new Char[] { '$' })
                                .Where(str => !String.IsNullOrWhiteSpace(str))
                                .Select(str => Decimal.Parse(str)).ToList();
                starter.NZQ = DBObjects.GetBoolean(drow["nzq"]);
                starter.Equalplace = DBObjects.GetInt(drow["equalplace"]);
                starter.Abort = DBObjects.GetBoolean(drow["abort"]);
                starter.RuleBreak = DBObjects.GetBoolean(drow["rulebreak"]);



                starter.Renouncement = DBObjects.GetInt(drow["renounce"]) == -1 ? RenouncementLevel.NONE : DBObjects.GetInt(drow["renounce"]) == 1 ? RenouncementLevel.KM : DBObjects.GetInt(drow["renounce"]) == 2 ? RenouncementLevel.BM : RenouncementLevel.NONE;
                Starter2 start2 = starter;
                start2.Forward = DB_Forward.IsStarterForward(start2);

                // A renounced start is always ranked as NZQ here; there is no option to turn this
                // off.
                if ((int)start2.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
                {
                    start2.NZQ = true;
                }

                if (!bIgnoreAnonymization)
                {
                    start2.Anonym = DBObjects.GetBoolean(drow["anonym"]);
                    if (start2.Anonym)
                    {
                        start2.Name = start2.WKPNr;
                    }
                }

                if (bFinal && (drow["finalresult"].ToString().Length > 0))
                {
                    starter.FinalSeries.AddRange(drow["FinalSeries"].ToString()
                                        .Split(new Char[] { '$' })
                                        .Where(str => !String.IsNullOrWhiteSpace(str))
                                        .Select(str => Decimal.Parse(str)));
                    starter.FinalResult = DBObjects.GetDecimal(drow["finalresult"], 0.0m);
                    starter.FinalEqualplace = DBObjects.GetInt(drow["finalequalplace"]);

                }
                else
                {
                    starter.FinalResult = 0.0m;
                }

                starter.FullResult = starter.FinalResult + starter.Result;

                al.Add(starter);
            }

            dt.Dispose();

            return al;
        }

        /// <summary>
        /// Builds the list for the results transmission: every start of the contest with NZQ reason
        /// id and text, ranked like the result list. duplicateResult doubles result and series
        /// values.
        /// </summary>
        public static List<Starter2> GetStartsByContest4RetransmissionList(int con_id, bool duplicateResult)
        {
            //Anonymisierte Sportler werden hier nicht gefiltert, da die Daten an den RTransm. übergeben werden

            Contest contest = ContestControl.Get(con_id);

            List<Starter2> al = new List<Starter2>();

            bool bFinal = DB_Final.IsContestFinal(con_id);

            // No filter on disqualification, NZQ or renounce; CS_NZQ is left-joined so a start
            // without a reason still appears.
            string s_starter = "SELECT s.WKP, p.name || ', ' || p.firstname AS Name, p.PID as PID,s.sid as sid, s.forward, s.forwardTo, s.CON_ID AS CON_ID, sr.series AS Serien, sr.result AS Ergebnis, s.nzq AS nzq, sr.equalplace, sr.disq, n.NZQ_ID, n.NZQ_TEXT, v.VID, v.name AS Verein " +
                                "FROM (CS_CLUBS v INNER JOIN (((CS_STARTS s INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
                                    "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) INNER JOIN CS_PERSONS p ON m.PID = p.PID) ON v.VID = m.VID) " +
                                    "LEFT JOIN CS_NZQ n ON n.NZQ_ID = sr.nzq_reason " +
                                "WHERE s.CON_ID = " + con_id.ToString() + " ORDER BY sr.result desc, sr.equalplace;";
            DataTable dt = DBAccess.Connection.GetDataTable(s_starter);

            foreach (DataRow drow in dt.Rows)
            {
                Starter2 starter2 = new Starter2();
                starter2.SID = DBObjects.GetInt(drow["sid"]);
                starter2.PID = DBObjects.GetInt(drow["PID"]);
                starter2.WKPNr = drow["WKP"].ToString();
                starter2.Name = drow["Name"].ToString();
                starter2.Club = new Club(DBObjects.GetInt(drow["VID"]), drow["Verein"].ToString());
                starter2.Contest = contest;
                starter2.Disqualification = DBObjects.GetBoolean(drow["disq"]);

                starter2.Series = drow["Serien"].ToString().Split(new Char[] { '$' })
                    .Where(str => !String.IsNullOrWhiteSpace(str))
                    .Select(str => Decimal.Parse(str)).ToList();
                starter2.Result = DBObjects.GetDecimal(drow["Ergebnis"], 0.0m);
                // FullResult is set from the stored result here, before any doubling below.
                starter2.FullResult = DBObjects.GetDecimal(drow["Ergebnis"], 0.0m);
                starter2.NZQ = DBObjects.GetBoolean(drow["nzq"]);
                starter2.NZQ_ReasonID = drow["NZQ_ID"].ToString();
                starter2.NZQ_Reason = DBObjects.GetString(drow["NZQ_TEXT"]);
                starter2.Equalplace = DBObjects.GetInt(drow["equalplace"]);

                starter2.ForwardTo = (ForwardLevel)DBObjects.GetInt(drow["forwardTo"]);
                starter2.Forward = DBObjects.GetBoolean(drow["forward"]);

                var start2 = starter2;
                // The renounce value is read per start only when the licence's Association equals
                // "RSB"; otherwise the start is treated as not renounced.
                if (LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0)
                {
                    start2.Renouncement = (RenouncementLevel)DBAccess.Connection.GetInt("SELECT renounce from CS_STARTS WHERE sid =" + start2.SID.ToString(), -1);
                }
                else
                {
                    start2.Renouncement = RenouncementLevel.NONE;
                }

                // SeriesString is built before the doubling below.
                start2.SeriesString = String.Join(",", start2.Series);


                // A renounced start is sent as NZQ with reason id "V".
                if ((int)start2.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
                {
                    start2.NZQ = true;
                    start2.NZQ_ReasonID = "V";
                }

                //Double resultat and series if duplication is intended...
                if (duplicateResult)
                {
                    // Example: result 145 with series [72, 73] becomes 290 with series [144, 146].
                    start2.Result *= 2;
                    //Double series as well (!)
                    //when duplication enabled, we multiply anything by two
                    start2.Series = start2.Series.Select(value => value * 2).ToList();
                }

                al.Add(start2);
            }

            // Same play-off marking as in GetSameResults: the first playOffcount starters plus
            // following ties, stopping at a result of 0.
            int playOffcount = DB_Disciplines.HasPlayOffCriteria(contest.DIS_ID);
            if (playOffcount > 0)
            {
                IComparer<Starter2> comparer_res = new StarterPreFullResultComparer();
                al.Sort(comparer_res);

                int i = 0;
                decimal iPreResult = 0;
                foreach (Starter2 sta in al)
                {
                    if (sta.Result == 0)
                    {
                        break;
                    }

                    if (i < playOffcount)
                    {
                        sta.PlayOffCandidate = true;
                        i++;
                        iPreResult = sta.Result;
                    }
                    else
                    {
                        if (iPreResult == sta.Result)
                        {
                            sta.PlayOffCandidate = true;
                            i++;
                            iPreResult = sta.Result;
                        }
                    }
                }
            }

            IComparer<Starter2> comparer = new StarterFullResultComparer();
            al.Sort(comparer);
            dt.Dispose();
            return al;
        }

        /// <summary>
        /// Reads starts for the W-Wett transfer. contests_clause is inserted verbatim as the WHERE
        /// condition; null or empty reads every start. Rows are ordered by contest code descending.
        /// </summary>
        public static List<RetransmStarter> GetStarts4WWett(String contests_clause)
        {
            List<RetransmStarter> al = new List<RetransmStarter>();

            //Anonymisierte Sportler werden hier nicht gefiltert, da die Daten an den Enthüller bzw. RTransm übergeben werden

            string s = "SELECT s.SID, c.CON_ID, c.DIS_ID, p.name, p.firstname, " +
                       "v.VID, v.name AS club, sr.result, p.birth, s.WKP, s.forward, s.forwardTo, sr.disq, s.nzQ, n.nzq_text " +
                       "FROM (CS_CLUBS v INNER JOIN ((((CS_CONTESTS c INNER JOIN CS_STARTS s ON c.CON_ID = s.CON_ID) INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) LEFT JOIN CS_NZQ n on sr.nzq_reason=n.nzq_id) " +
                                            "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) ON v.VID = m.VID) INNER JOIN CS_PERSONS p ON m.PID = p.PID " +
                       (String.IsNullOrEmpty(contests_clause) ? "" : "WHERE " + contests_clause + " ") +
                       "ORDER BY c.Code DESC";


            DataTable dt = DBAccess.Connection.GetDataTable(s);

            foreach (DataRow drow in dt.Rows)
            {
                // The result is read with GetInt, and the birth date is formatted as dd.MM.yyyy.
                RetransmStarter start = new RetransmStarter()
                {
                    SID = DBObjects.GetInt(drow["SID"]),
                    Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"])),
                    Name = drow["name"].ToString(),
                    Firstname = drow["firstname"].ToString(),
                    Club = drow["club"].ToString(),
                    Result = DBObjects.GetInt(drow["result"]),
                    Birth = (DBObjects.GetDate(drow["birth"])).ToString("dd.MM.yyyy"),
                    NzQ = DBObjects.GetBoolean(drow["nzQ"]),
                    Disqualified = DBObjects.GetBoolean(drow["disq"])
                };

                string wkp = drow["WKP"].ToString();
                // Reformats the WKP number: a "0" goes in after the fifth character, then zeros
                // are added in front up to 13 characters. Example: "12345678" becomes "123450678",
                // then "0000123450678". A WKP shorter than five characters makes Substring throw.
                start.WKPNr = wkp.Substring(0, 5) + "0" + wkp.Substring(5); //WKP-Format ändern

                while (start.WKPNr.Length < 13)
                {
                    start.WKPNr = "0" + start.WKPNr;
                }


                // The club number is left-padded to 13 digits, e.g. VID 4711 becomes
                // "0000000004711".
                start.ClubNr = DBObjects.GetInt(drow["VID"]).ToString();
                while (start.ClubNr.Length < 13)
                {
                    start.ClubNr = "0" + start.ClubNr;
                }

                var o = drow["nzq_text"];
                if (o == null || o.Equals(DBNull.Value))
                {
                    start.NzQ_Reason = null;
                }
                else
                {
                    start.NzQ_Reason = o.ToString();
                }

                start.ForwardTo = (ForwardLevel)DBObjects.GetInt(drow["forwardTo"]);
                // The forward flag is derived from ForwardTo and the licence type: for the two BDS
                // types it is always false, for the other listed types it is true only when
                // ForwardTo is one of the levels named in that case. Other licence types keep
                // RetransmStarter's default.
                switch (LicenceHost.CurrentLicence.LicenceType)
                {
                    case LicenceType.BDS_INHOUSE_KK:
                    case LicenceType.BDS_KK:
                        //im BDS wurde nicht weitergemeldet
                        start.Forward = false;
                        break;
                    case LicenceType.BLSV_KK:
                    case LicenceType.INTERN_KK:
                        start.Forward = ((start.ForwardTo == ForwardLevel.BDN) || (start.ForwardTo == ForwardLevel.DBU) || (start.ForwardTo == ForwardLevel.BELTELIO));
                        break;
                    case LicenceType.BSB_KK:
                    case LicenceType.BSSB_KK:
                        start.Forward = ((start.ForwardTo == ForwardLevel.DBU) || (start.ForwardTo == ForwardLevel.BELTELIO));
                        break;
                    case LicenceType.BELTELIO_KK:
                        start.Forward = (start.ForwardTo == ForwardLevel.BELTELIO);
                        break;
                    case LicenceType.INTERN_VM:
                        start.Forward = (start.ForwardTo == ForwardLevel.BELTELIO);
                        break;
                    default:
                        break;
                }

                al.Add(start);
            }
            dt.Dispose();
            return al;
        }

        #region overviews


        /// <summary>
        /// Lists a club's starts with plan data, one query per contest in conIdList; contests of
        /// forwarded disciplines are skipped.
        /// </summary>
        public static List<Start2> GetStartsByClub(int vid, List<int> conIdList)
        {
            List<Start2> starter2s = new List<Start2>();

            foreach (int con_id in conIdList)
            {
                Contest contest = ContestControl.Get(con_id);
                if (DisciplineControl.IsForwarded(contest.DIS_ID))
                {
                    continue;
                }

                // For second-run contests, subqueries add the second run's time, stand and day as
                // Uhrzeit2, Stand2 and Datum2.
                Boolean isSecondRun = DB_Disciplines.IsSecondRunContest(con_id);

                // The first-run plan and CS_STARTPLAN are inner-joined, so starts without a plan
                // row, such as renounced ones, are not listed.
                string s = "SELECT m.WKP as WKP, c.CON_ID as CON_ID, p.name|| ', ' || p.firstname AS fullname, s.SID, " +
                           "sp.startdate, s_p.startday, s_p.starttime, s_p.startstand,l.label as location, " +
                           "v.VID, v.name as club, " +
                           (isSecondRun ? "(SELECT starttime FROM CS_START_PLAN2 WHERE sid=s.SID) as Uhrzeit2, " : "") +
                           (isSecondRun ? "(SELECT startstand FROM CS_START_PLAN2 WHERE sid=s.SID) as Stand2, " : "") +
                           (isSecondRun ? "(SELECT startday FROM CS_START_PLAN2 WHERE sid=s.SID) as Datum2, " : "") +
                            "ct.TID As TID, ct.num as MNr " +
                           "FROM ((CS_CLUBS v INNER JOIN (((((CS_STARTS s " +
                           "INNER JOIN CS_START_PLAN s_p ON s.SID = s_p.SID) " +
                           "INNER JOIN CS_CONTESTS c ON s.CON_ID = c.CON_ID) " +
                           "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
                           "INNER JOIN (CS_STARTPLAN sp " +
                           "LEFT JOIN CS_LOCATIONS l ON sp.LID=l.LID) ON s.CON_ID = sp.CON_ID) " +
                           "INNER JOIN CS_PERSONS p ON m.PID = p.PID) ON v.VID = m.VID ) " +
                           "LEFT JOIN CS_TEAM_STARTS cts ON cts.SID=s.SID ) " +
                           "LEFT JOIN CS_TEAMS ct ON ct.TID=cts.TID " +
                           "WHERE m.VID=" + vid.ToString() + " and c.CON_ID =" + con_id.ToString() + " ORDER BY sp.startdate, s_p.starttime, s_p.startstand";

                DataTable dt = DBAccess.Connection.GetDataTable(s);

                foreach (DataRow drow in dt.Rows)
                {
                    // A missing location or start time shows as "FEHLT". fullname and WKP are cast
                    // directly, so a null in either throws.
                    Start2 start2 = new Start2()
                    {
                        Contest = contest,
                        Club = new Club(DBObjects.GetInt(drow["vid"]), DBObjects.GetString(drow["club"]), 0),
                        Location = DBObjects.GetString(drow["location"], "FEHLT"),
                        Name = (String)drow["fullname"],
                        Time = DBObjects.GetString(drow["starttime"], "FEHLT"),
                        SID = DBObjects.GetInt(drow["SID"]),
                        Stand = DBObjects.GetString(drow["startstand"]),
                        TeamID = DBObjects.GetIntByDefault(drow["TID"], -1),
                        TeamNo = DBObjects.GetIntByDefault(drow["MNr"], -1),
                        WKP = (String)drow["WKP"],
                        StartDate = DBObjects.GetDate(drow["startday"])
                    };

                    if (isSecondRun)
                    {
                        start2.Time2 = DBObjects.GetString(drow["Uhrzeit2"]);
                        start2.Stand2 = DBObjects.GetString(drow["Stand2"]);
                        start2.StartDate2 = DBObjects.GetDate(drow["Datum2"]);
                    }


                    starter2s.Add(start2);
                }
                dt.Dispose();
            }
            return starter2s;
        }

        /// <summary>
        /// Lists a member's starts with plan data, limited in code to the contest ids in contests;
        /// starts of forwarded disciplines are skipped.
        /// </summary>
        public static List<Start2> GetStartsByMember(string wkp, List<int> contests, Boolean get2ndRunDetails)
        {
            List<Start2> starter2s = new List<Start2>();

            // With get2ndRunDetails, subqueries add the second run's time and stand; they are only
            // read below for contests with a second run.
            string s = "SELECT m.wkp, s.SID, sp.startdate, s_p.startday, s_p.starttime, s_p.startstand, c.CLA_ID, " +
                            "c.CON_ID, d.label as disciplinelabel, (c.CON_Code ||'.'||' '||d.print_label) AS contest, " +
                            "clu.VID as VID, clu.name as clubname, l.label AS location, c.DIS_ID, " +
                            (get2ndRunDetails ? "(SELECT starttime FROM CS_START_PLAN2 WHERE sid=s.SID) as Uhrzeit2, " : "") +
                            (get2ndRunDetails ? "(SELECT startstand FROM CS_START_PLAN2 WHERE sid=s.SID) as Stand2, " : "") +
                           "ts.TID As TID, t.num as MNr FROM ((((CS_START_PLAN s_p INNER JOIN CS_STARTS s ON s_p.SID = s.SID) " +
                           "INNER JOIN (((V_CS_CONTESTS c INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID)" +
                           "INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID) LEFT JOIN CS_LOCATIONS l ON sp.LID = l.LID) ON s.CON_ID = c.CON_ID) " +
                           "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP)LEFT JOIN CS_CLUBS clu on clu.vid = m.VID " +
                           "LEFT JOIN CS_TEAM_STARTS ts ON ts.SID = s.SID) LEFT JOIN CS_TEAMS t ON ts.TID = t.TID " +
                           "WHERE m.WKP='" + SqlText(wkp) + "' ORDER BY sp.startdate, s_p.starttime";

            DataTable dt = DBAccess.Connection.GetDataTable(s);

            foreach (DataRow drow in dt.Rows)
            {
                Contest con = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"]));

                if (DisciplineControl.IsForwarded(con.DIS_ID))
                {
                    continue;
                }

                if (contests.Contains(con.CON_ID))
                {
                    Start2 start2 = new Start2()
                    {
                        Contest = con,
                        Club = new Club(DBObjects.GetInt(drow["vid"]), DBObjects.GetString(drow["clubname"]), 0),
                        Location = DBObjects.GetString(drow["location"], "FEHLT"),
                        SID = DBObjects.GetInt(drow["SID"]),
                        Stand = DBObjects.GetString(drow["startstand"]),
                        TeamID = DBObjects.GetIntByDefault(drow["TID"], -1),
                        TeamNo = DBObjects.GetIntByDefault(drow["MNr"], -1),
                        Time = DBObjects.GetString(drow["starttime"], "FEHLT"),
                        WKP = (String)drow["WKP"]
                    };

                    Object date = drow["startday"];

                    // A DBNull start day goes to the else branch; any other value is parsed as a
                    // date with midnight appended.
                    if (date != DBNull.Value || date.ToString().Length > 1)
                    {
                        start2.StartDate = DateTime.Parse(date.ToString() + " 00:00:00");
                    }
                    else
                    {
                        //date can not be converted - set time for current date with a small value (11:11:11 AM)
                        start2.StartDate = DateTime.Parse(DateTime.Now.ToShortDateString() + " 11:11:11");
                    }

                    if (get2ndRunDetails && DB_Disciplines.IsSecondRunContest(con.CON_ID))
                    {
                        start2.Time2 = DBObjects.GetString(drow["Uhrzeit2"]);
                        start2.Stand2 = DBObjects.GetString(drow["Stand2"]);
                    }

                    // When no second-run time was set, Time2 shows "--- "; an empty Stand2 becomes
                    // null.
                    start2.Time2 = start2.Time2 ?? "--- ";
                    start2.Stand2 = String.IsNullOrEmpty(start2.Stand2) ? null : start2.Stand2;

                    starter2s.Add(start2);
                }
            }
            dt.Dispose();
            return starter2s;
        }
        #endregion

        public static List<int> GetUsedDisciplines()
        {
            // Each discipline id that has at least one start appears once.
            string s = "SELECT distinct c.DIS_ID " +
                "  FROM CS_STARTS s INNER JOIN CS_CONTESTS c ON s.CON_ID=c.CON_ID";
            DataTable dt = DBAccess.Connection.GetDataTable(s);

            List<Int32> dis_ids = new List<Int32>();

            foreach (DataRow drow in dt.Rows)
            {
                dis_ids.Add(DBObjects.GetInt(drow["DIS_ID"]));
            }
            dt.Dispose();
            return dis_ids;
        }

        /// <summary>
        /// Reads the forwarded starts (forward=True) of a discipline, highest WKP first, with the
        /// preresult as Result and the team number from DB_Teams, which costs one extra query per
        /// start.
        /// </summary>
        public static List<Starter2> GetStartsByDiscipline(int dis_id)
        {
            List<Starter2> starts = new List<Starter2>();

            string s = "SELECT c.CON_ID, s.SID, s.WKP, p.[firstname] || ' ' || p.[name] AS Name, s.Preresult As Result " +
                        "FROM ((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) INNER JOIN CS_PERSONS p ON m.PID = p.PID) INNER JOIN CS_CONTESTS c ON c.CON_ID = s.CON_ID " +
                        "WHERE c.DIS_ID = " + dis_id.ToString() + " AND s.forward=True ORDER BY s.WKP desc;";

            DataTable dt = DBAccess.Connection.GetDataTable(s);
            foreach (DataRow drow in dt.Rows)
            {
                Starter2 start2 = new Starter2()
                {
                    SID = DBObjects.GetInt(drow["SID"]),
                    Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"])),
                    WKPNr = (String)drow["WKP"],
                    Name = (String)drow["Name"],
                    Result = DBObjects.GetDecimal(drow["Result"], 0.0m),
                    KMStart = true
                };

                start2.TeamNum = DB_Teams.GetTeamNumberFromStarter(start2.SID, 0);

                starts.Add(start2);
            }
            dt.Dispose();
            return starts;
        }

        /// <summary>
        /// Same as GetStartsByDiscipline but for starts with forward=False; KMStart is set to true
        /// here as well.
        /// </summary>
        public static List<Starter2> GetStartsByDiscipline_NoKM(int dis_id)
        {
            List<Starter2> starts = new List<Starter2>();

            string s = "SELECT c.CON_ID, s.SID, s.WKP, p.[firstname] || ' ' || p.[name] AS Name, s.Preresult As Result " +
                        "FROM ((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) INNER JOIN CS_PERSONS p ON m.PID = p.PID) INNER JOIN CS_CONTESTS c ON c.CON_ID = s.CON_ID " +
                        "WHERE c.DIS_ID = " + dis_id.ToString() + " AND s.forward = False ORDER BY s.WKP desc;";

            DataTable dt = DBAccess.Connection.GetDataTable(s);
            foreach (DataRow drow in dt.Rows)
            {
                Starter2 start2 = new Starter2()
                {
                    SID = DBObjects.GetInt(drow["SID"]),
                    Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"])),
                    WKPNr = (String)drow["WKP"],
                    Name = (String)drow["Name"],
                    Result = DBObjects.GetDecimal(drow["Result"], 0.0m),
                    KMStart = true
                };

                start2.TeamNum = DB_Teams.GetTeamNumberFromStarter(start2.SID, 0);

                starts.Add(start2);
            }

            dt.Dispose();
            return starts;
        }

        public static bool ExistsSID(int sid)
        {
            // True when a CS_STARTS row has this SID.
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS WHERE SID=" + sid.ToString(), -1) > 0;
        }

        /// <summary>
        /// Stores a start received from the transmission with its plan, result and extended result
        /// rows, and returns the SID that was used.
        /// </summary>
        public static int InsertRTRANSMStarter(ImportStarter _start)
        {
            int startnumber;

            //(RTR) Überprüfen ob Start schone existiert, nächste freie Startnummer verwenden
            if (_start.NewSID > 0)
            {
                if (ExistsSID(_start.NewSID))
                {
                    startnumber = GetNextStartNumberObject(_start.Contest.DIS_ID).StartnumberInt;
                }
                else
                {
                    startnumber = _start.NewSID;
                }
            }
            else
            {
                startnumber = GetNextStartNumberObject(_start.Contest.DIS_ID).StartnumberInt;
            }

            //Start erstellen
            String s = "INSERT INTO CS_STARTS (SID, CON_ID, WKP, NZQ, forward, preresult, forwardTo, renounce ) VALUES (" + startnumber.ToString() +
                    ", " + _start.Contest.CON_ID.ToString() +
                    ", '" + SqlText(_start.WKPNr) +
                    "', " + _start.NZQ.ToString() +
                    ", " + _start.Forward.ToString() +
                    ", " + _start.Preresult.ToString().Replace(",", ".") +
                    ", " + ((int)_start.ForwardTo).ToString() +
                    ", " + ((int)_start.Renouncement).ToString() +
                    ");";

            DBAccess.Connection.Execute(s);

            /*If the person is REALLY renouncing, we should not add a start plan entry...*/
            if ((int)_start.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType)
            {
                if (_start.Start != null)
                {
                    string reason = (_start.PlanningReason == null ? "" : _start.PlanningReason);
                    string startTime = (String.IsNullOrEmpty(_start.Start.Time) ? " " : _start.Start.Time);

                    // With transmitted plan data, row, run, time, stand, pinned flag and day are
                    // copied; an empty time becomes a single space, and the reason gets a trailing
                    // space.
                    s = "INSERT INTO CS_START_PLAN (SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, startday ) VALUES (" + startnumber.ToString() +
                        ", " + _start.ManualPlanning.ToString() +
                        ", '" + SqlText(reason) + " " +
                        "', " + _start.Planned.ToString() +
                        ", " + _start.Start.Row.ToString() +
                        ", " + false.ToString() +
                        ", " + _start.Start.Durchgang.ToString().ToString() +
                        ", '" + SqlText(startTime) +
                        "', " + "'" + SqlText(_start.Start.Stand) + "'" +
                        ", " + _start.Start.Pinned.ToString() +
                        ", " + "'" + DBObjects.ToDate(_start.Start.StartDate) + "');";
                }
                else
                {
                    string reason = (_start.PlanningReason == null ? "" : _start.PlanningReason);

                    // Without plan data, a placeholder row 90000 is written with run 0, blank time
                    // and day, and unplanned flags.
                    s = "INSERT INTO CS_START_PLAN (SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, startday ) VALUES(" + startnumber.ToString() +
                        ", " + _start.ManualPlanning.ToString() +
                        ", '" + SqlText(reason) + " " +
                        "', " + _start.Planned.ToString() +
                        ", " + (90000).ToString() +
                        ", " + false.ToString() +
                        ", " + 0.ToString().ToString() +
                        ", '" + " " +
                        "', " + 0.ToString() + "" +
                        ", " + false.ToString() +
                        ", " + "' '" + " );";
                }

                DBAccess.Connection.Execute(s);
            }

            if ((int)_start.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType)
            {
                // The same insert is repeated for the second run by swapping the table name, e.g.
                // "INSERT INTO CS_START_PLAN (" becomes "INSERT INTO CS_START_PLAN2 ("; this
                // happens for every non-renounced start, whatever the discipline.
                DBAccess.Connection.Execute(s.Replace("CS_START_PLAN", "CS_START_PLAN2"));
            }

            // A missing series is stored as a single space, the placeholder for "no series".
            String series = _start.SeriesString == null ? " " : _start.SeriesString;
            s = "INSERT INTO CS_START_RESULT (SID, result, series, disq, abort, equalplace, nzq_reason, rulebreak) VALUES(" + startnumber.ToString() +
                        ", " + _start.Result.ToString().Replace(",", ".") +
                        ", " + "'" + SqlText(series) + "'" +
                        ", " + _start.Disqualified.ToString() +
                        ", " + _start.Aborted.ToString() +
                        ", " + _start.Equalplace.ToString() + ", ";

            // An empty reason id is stored as null, otherwise as the quoted code.
            if (_start.NZQ_ReasonID == null || _start.NZQ_ReasonID.Length == 0)
            {
                s += "null, ";
            }
            else
            {
                s += "'" + SqlText(_start.NZQ_ReasonID) + "', ";
            }

            s += _start.RuleBreak.ToString() + ")";
            DBAccess.Connection.Execute(s);

            if (_start.ResultCriterias != null)
            {
                // One extended result row per transmitted criterion, without the delete-first step
                // of SetExtendedResult.
                foreach (ResultCriteria rc in _start.ResultCriterias)
                {
                    s = "INSERT INTO CS_START_RESULT_EXTENDED (SID, criteria_id, resultvalue) VALUES(" + startnumber.ToString() + ", " + rc.Id.ToString() + ", '" + SqlText(rc.Value) + "');";
                    DBAccess.Connection.Execute(s);
                }
            }

            return startnumber;
        }

        #region Weitermeldungsmanipulation

        /// <summary>
        /// Lists all extra DM starters with name, club and WKP of the original start. The shown SID
        /// is "99" put in front of the original SID, e.g. 123 becomes 99123; an original SID of
        /// eight or more digits would exceed Int32 and make int.Parse throw.
        /// </summary>
        public static List<DM_Forward.AdditionalDMStarter> GetAdditionalDMStarter()
        {
            String sqlStr = "SELECT   dm.contest, dm.orig_sid, s.SID, s.CON_ID, m.WKP as WKPNr, p.name as pName,    " +
                "p.firstname, v.name as cName " +
                "FROM   CS_STARTS_DM dm INNER JOIN   (((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP)    " +
                "INNER JOIN CS_PERSONS p ON m.PID = p.PID)    INNER JOIN CS_CLUBS v ON m.VID = v.VID)   " +
                "ON dm.orig_sid = s.SID";

            DataTable dt = DBAccess.Connection.GetDataTable(sqlStr);
            List<DM_Forward.AdditionalDMStarter> DMList = new List<DM_Forward.AdditionalDMStarter>();

            foreach (DataRow dr in dt.Rows)
            {
                DM_Forward.AdditionalDMStarter dmstart = new DM_Forward.AdditionalDMStarter
                {
                    Club = dr["cName"].ToString(),
                    Name = dr["pName"].ToString(),
                    Firstname = dr["firstname"].ToString(),
                    OriginalSID = DBObjects.GetInt(dr["orig_sid"]),
                    SID = int.Parse("99" + dr["SID"].ToString()),
                    WKPNr = dr["WKPNr"].ToString()
                };
                DMList.Add(dmstart);
            }
            dt.Dispose();
            return DMList;
        }

        /// <summary>
        /// Builds Starter2 objects for the DM starters entered for this contest's code. They carry
        /// the original start's result and series, FullResult equals Result, and each gets a new
        /// Contest built from the given one.
        /// </summary>
        public static List<Starter2> GetAdditionalDMStarter(int con_id)
        {
            //Anonymisierte Benutzer werden in diesem Fall nicht gefiltert, da die Daten bei Weitermeldung übergeben werden.

            Contest aContest = ContestControl.Get(con_id);

            String sqlStr = "SELECT   dm.contest, s.SID, s.CON_ID, m.WKP, p.name, p.firstname,   " +
                "p.birth, v.name as club_name, v.vid, sr.result,sr.series " +
                "FROM CS_START_RESULT sr INNER JOIN   " +
                "(CS_STARTS_DM dm INNER JOIN   (((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP)   " +
                "INNER JOIN CS_PERSONS p ON m.PID = p.PID)   INNER JOIN CS_CLUBS v ON m.VID = v.VID)   " +
                "ON dm.orig_sid = s.SID) " +
                "ON sr.SID = s.SID " +
                "WHERE    dm.contest='" + SqlText(aContest.Code) + "'";

            DataTable dt = DBAccess.Connection.GetDataTable(sqlStr);
            List<Starter2> DMList = new List<Starter2>();

            foreach (DataRow dr in dt.Rows)
            {
                Starter2 dmstart = new Starter2
                {
                    Club = new Club(DBObjects.GetInt(dr["VID"]), dr["club_name"].ToString()),
                    Contest = new Contest(aContest),
                    Lastname = dr["name"].ToString(),
                    Firstname = dr["firstname"].ToString(),
                    SID = int.Parse("99" + dr["SID"].ToString()),
                    WKPNr = dr["WKP"].ToString(),
                    Result = DBObjects.GetDecimal(dr["result"], 0.0m),
                    Birthdate = DBObjects.GetDate(dr["birth"]),
                    Series = dr["series"].ToString().Split(new Char[] { '$' })
                                .Where(str => !String.IsNullOrWhiteSpace(str))
                                .Select(str => Decimal.Parse(str)).ToList()
                };
                dmstart.Name = dmstart.Lastname + ", " + dmstart.Firstname;
                dmstart.FullResult = dmstart.Result;
                DMList.Add(dmstart);
            }
            dt.Dispose();
            return DMList;
        }

        public static void AddAdditionalDMStarter(int sid, String sContest)
        {
            // Links an existing start to a contest code in the DM list; nothing checks for an
            // existing link.
            DBAccess.Connection.Execute("INSERT INTO CS_STARTS_DM(contest, orig_sid) values('" + SqlText(sContest) + "', " + sid.ToString() + ")");
        }

        public static void DeleteAdditionalDMStarter(int sid)
        {
            // Removes every DM entry of the original start, for all contests.
            DBAccess.Connection.Execute("DELETE FROM CS_STARTS_DM where orig_sid=" + sid.ToString());
        }

        #endregion

        public static DataTable GetAllStarterFields(int con_id)
        {
            // The first-run plan is inner-joined, so only starts with a plan row appear; the
            // second-run columns are null when there is no CS_START_PLAN2 row. Rows are ordered by
            // WKP.
            String s = "SELECT s.SID as StartNr, s.forwardTo as forwardTo, m.WKP as WKP,  p.name as NName,  p.firstname as VName ,  p.birth as GebDat,  v.name as Vereinsname,  sr.result as Ergebnis,  s.preresult as Vorergbnis,  " +
                "c.CON_ID as CON_ID,  c.CON_Code as CON_CODE,  d.DIS_ID as DIS_ID,  c.CLA_ID as CLA_ID,  sp.startday as startday1, sp.starttime as starttime1, sp.startstand as startstand1, " +
                "sp2.startday as startday2, sp2.starttime as starttime2, sp2.startstand as startstand2 " +
                "FROM (((CS_CLUBS v INNER JOIN (((CS_PERSONS p INNER JOIN (CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) ON p.PID = m.PID) INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID) INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID) ON v.VID = m.VID) INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
                "INNER JOIN CS_START_PLAN sp ON sp.SID=s.SID) " +
                "LEFT JOIN CS_START_PLAN2 sp2 ON sp2.SID=s.SID " +
                "WHERE c.CON_ID = " + con_id.ToString() + " ORDER BY m.WKP";
            return DBAccess.Connection.GetDataTable(s);
        }
        public static DataTable GetAllStarterFieldsClubSorted(string sVid)
        {
            // Same fields for all starts of one club, ordered by contest. The club id text goes
            // through SqlInteger, so non-numeric input throws before the query.
            String s = "SELECT CS_STARTS.SID as StartNr, CS_STARTS.forwardTo, CS_MEMBERSHIPS.WKP as WKP, CS_PERSONS.name as NName, CS_PERSONS.firstname as VName , CS_PERSONS.birth as GebDat, CS_CLUBS.name as Vereinsname, CS_START_RESULT.result as Ergebnis, CS_STARTS.preresult as Vorergbnis, CS_CONTESTS.CON_ID as CON_ID, CS_START_PLAN.startday as startday1,CS_START_PLAN.starttime as starttime1,CS_START_PLAN.startstand as startstand1,CS_START_PLAN2.startday as startday2,CS_START_PLAN2.starttime as starttime2,CS_START_PLAN2.startstand as startstand2 " +
                     "FROM (((CS_CLUBS INNER JOIN (((CS_PERSONS INNER JOIN (CS_STARTS INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP) ON CS_PERSONS.PID = CS_MEMBERSHIPS.PID) INNER JOIN CS_CONTESTS ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID) INNER JOIN CS_DISCIPLINES ON CS_CONTESTS.DIS_ID = CS_DISCIPLINES.DIS_ID) ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID) INNER JOIN CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID) " +
                     "INNER JOIN CS_START_PLAN ON CS_START_PLAN.SID=CS_STARTS.SID) LEFT JOIN CS_START_PLAN2 ON CS_START_PLAN2.SID=CS_STARTS.SID " +
                     "WHERE CS_CLUBS.VID = " + SqlInteger(sVid) + " ORDER BY CS_CONTESTS.CON_ID";

            return DBAccess.Connection.GetDataTable(s);
        }

        public static void SetPreresultAsResult(int sid)
        {
            // Copies the stored preresult into the result and clears the series.
            String s = "SELECT preresult FROM CS_STARTS WHERE SID=" + sid.ToString();
            decimal d = DBAccess.Connection.GetDecimal(s);

            s = "UPDATE CS_START_RESULT SET result=" + d.ToString().Replace(",", ".") + ", series=null WHERE SID=" + sid.ToString();
            DBAccess.Connection.Execute(s);
        }

        public static void SetPreresultAsResultForDiszi(int dis_id)
        {
            // Applies SetPreresultAsResult to each start of the discipline, one read and one
            // update per start.
            String s = "SELECT SID "+
                "  FROM CS_STARTS "+
                " WHERE CON_ID IN "+
            		"          (SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID =" + dis_id.ToString() + ")";
            DataTable dt = DBAccess.Connection.GetDataTable(s);

            foreach (DataRow dr in dt.Rows)
            {
                DB_Starter.SetPreresultAsResult(DBObjects.GetInt(dr[0]));
            }
            dt.Dispose();
        }

        public static void ResetPreresultAsResultForDiszi(int dis_id)
        {
            // Undoes SetPreresultAsResultForDiscipline for the whole discipline in one statement:
            // result 0 and series null.
            String s = "UPDATE CS_START_RESULT SET result=0, series=null "+
                " WHERE SID IN (SELECT SID "+
                "  FROM CS_STARTS s JOIN CS_CONTESTS c ON s.CON_ID=c.CON_ID WHERE c.dis_id =" + dis_id.ToString() + ")";
            DBAccess.Connection.Execute(s);
        }

        //Vorsicht beim erstellen der WHERE clause!!! (SQL Infektion)
        public static List<Start2> GetStartsByContests(List<Int32> con_ids, String orderStr = "c.CON_ID, s_p.starttime, s_p.startstand")
        {
            List<Start2> al = new List<Start2>();

            String sqlStr = "SELECT m.WKP as mem_wkp, c.CON_ID as ContestID, c.DIS_ID, c.print_label as contestlabel, p.firstname || ' ' || p.name AS fullname, s.SID, s_p.startday, s_p.starttime, s_p.startstand, l.label as location, v.name as club, v.vid " +
                         "FROM CS_CLUBS v " +
                            "INNER JOIN ((((((CS_STARTS s INNER JOIN CS_START_PLAN s_p ON s.SID = s_p.SID) " +
                         "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID) " +
                         "INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID) " +
                         "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
                         "INNER JOIN (CS_STARTPLAN sp " +
                         "LEFT JOIN CS_LOCATIONS l ON sp.LID=l.LID) ON s.CON_ID = sp.CON_ID) " +
                         "INNER JOIN CS_PERSONS p ON m.PID = p.PID) ON v.VID = m.VID WHERE c.CON_ID in (" + String.Join(",", con_ids) + ") ORDER BY " + orderStr;

            DataTable dt = DBAccess.Connection.GetDataTable(sqlStr);

            foreach (DataRow drow in dt.Rows)
            {
                if (DisciplineControl.IsForwarded(DBObjects.GetInt(drow["DIS_ID"])))
                {
                    continue;
                }

                Start2 start2 = new Start2()
                {
                    Contest = ContestControl.Get(DBObjects.GetInt(drow["ContestID"])),
                    Club = new Club(DBObjects.GetInt(drow["VID"]), DBObjects.GetString(drow["club"]), 0),
                    Location = DBObjects.GetString(drow["location"], "FEHLT"),
                    Name = (String)drow["fullname"],
                    WKP = (String)drow["mem_wkp"],
                    SID = DBObjects.GetInt(drow["SID"]),
                    Stand = DBObjects.GetString(drow["startstand"]),
                    StartDate = DBObjects.GetDate(drow["startday"]),
                    Time = DBObjects.GetString(drow["starttime"], "FEHLT")
                };

                // A stored day that GetDate turns into NULL_DATE_VALUE becomes DateTime.MinValue;
                // a DBNull day becomes the current time.
                if (drow["startday"] != DBNull.Value)
                {
                    if (start2.StartDate == de.allalia.Framework.Database.Constants.NullValues.NULL_DATE_VALUE)
                    {
                        start2.StartDate = DateTime.MinValue;
                    }
                }
                else
                {
                    start2.StartDate = DateTime.Now;
                }
                al.Add(start2);
            }
            dt.Dispose();

            return al;
        }

        /// <summary>
        /// Lists one member's starts within the given contests; a null list throws
        /// ArgumentNullException before any query.
        /// </summary>
        public static List<Start2> GetStartsByContests_WKP(List<Int32> con_ids, String sWKP)
        {
            if (con_ids == null)
            {
                throw new ArgumentNullException("con_ids");
            }

            List<Start2> al = new List<Start2>();

            String sqlStr = "SELECT m.WKP as WKP, c.CON_ID as CON_ID, c.DIS_ID, c.print_label as contestlabel, p.firstname || ' ' || p.name AS fullname, s.SID, s_p.startday, s_p.starttime, s_p.startstand, l.label as location, v.vid, v.name as clubname " +
                         "FROM CS_CLUBS v " +
                            "INNER JOIN ((((((CS_STARTS s INNER JOIN CS_START_PLAN s_p ON s.SID = s_p.SID) " +
                         "INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID) " +
                         "INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID) " +
                         "INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
                         "INNER JOIN (CS_STARTPLAN sp " +
                         "LEFT JOIN CS_LOCATIONS l ON sp.LID=l.LID) ON s.CON_ID = sp.CON_ID) " +
                         "INNER JOIN CS_PERSONS p ON m.PID = p.PID) ON v.VID = m.VID WHERE c.CON_ID in (" + String.Join(",", con_ids) + ") AND m.WKP = '" + SqlText(sWKP) + "' ORDER BY c.DIS_ID, s_p.starttime, s_p.startstand";
            DataTable dt = DBAccess.Connection.GetDataTable(sqlStr);

            foreach (DataRow drow in dt.Rows)
            {
                if (DisciplineControl.IsForwarded(DBObjects.GetInt(drow["DIS_ID"])))
                {
                    continue;
                }

                Start2 start2 = new Start2()
                {
                    WKP = (String)drow["WKP"],
                    Name = (String)drow["fullname"],
                    Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"])),
                    Club = new Club(DBObjects.GetInt(drow["vid"]), DBObjects.GetString(drow["clubname"]), 0),
                    Location = DBObjects.GetString(drow["location"], "FEHLT"),
                    SID = DBObjects.GetInt(drow["SID"]),
                    Stand = DBObjects.GetString(drow["startstand"]),
                    StartDate = DBObjects.GetDate(drow["startday"]),
                    Time = DBObjects.GetString(drow["starttime"], "FEHLT")
                };

                // Whenever GetDate yields NULL_DATE_VALUE, the start date becomes the current
                // time.
                if (start2.StartDate == de.allalia.Framework.Database.Constants.NullValues.NULL_DATE_VALUE)
                {
                    start2.StartDate = DateTime.Now;
                }
                al.Add(start2);
            }
            dt.Dispose();
            return al;
        }

        /// <summary>
        /// Decides from CS_ZUSATZRE whether a WKP number may start in a discipline. A number with
        /// its own entries may start only in disciplines its WK_ALLOWED codes match. A number named
        /// as WKPHOME of other numbers may not start in disciplines those numbers are allowed. A
        /// number with no entries at all may start anywhere.
        /// </summary>
        public static Boolean CheckStartAllowed(AbstractDiscipline discipline, String wkpnr)
        {
            Boolean allowed = false;
            List<String> lAllowedWK = new List<String>();
            List<String> lWKPHome = new List<String>();

            String query = "Select COUNT(*) from CS_ZUSATZRE where WKP='" + SqlText(wkpnr) + "';";
            if (DBAccess.Connection.GetInt(query, -1) > 0)
            {
                query = "Select WK_ALLOWED from CS_ZUSATZRE where WKP='" + SqlText(wkpnr) + "';";
                DataTable WK_Excepts = DBAccess.Connection.GetDataTable(query);
                foreach (DataRow dataRow in WK_Excepts.Rows)
                {
                    lAllowedWK.Add(dataRow["WK_ALLOWED"].ToString());
                }
                WK_Excepts.Dispose();

                // A number with entries but no allowed codes is refused.
                if (lAllowedWK.Count == 0)
                {
                    allowed = false;
                }
                else
                {
                    if (MatchAllowdDiscCode(discipline, lAllowedWK))
                    {
                        allowed = true;
                    }
                    else
                    {
                        allowed = false;
                    }
                }
            }
            else
            {
                query = "Select distinct(WKP) from CS_ZUSATZRE where WKPHOME='" + SqlText(wkpnr) + "';";
                DataTable dtWKPHome = DBAccess.Connection.GetDataTable(query);
                foreach (DataRow dataRow in dtWKPHome.Rows)
                {
                    lWKPHome.Add(dataRow["WKP"].ToString());
                }
                dtWKPHome.Dispose();

                // Not a home number of any other number: allowed.
                if (lWKPHome.Count == 0)
                {
                    allowed = true;
                }
                else
                {
                    // lAllowedWK is not cleared between the linked numbers, so each check sees the
                    // codes of all numbers read so far. Example: the home number's discipline
                    // matches a code allowed for a linked number, so allowed becomes false and the
                    // loop stops.
                    foreach (String wkp in lWKPHome)
                    {
                        query = "Select WK_ALLOWED from CS_ZUSATZRE where WKP='" + SqlText(wkp) + "';";
                        dtWKPHome = DBAccess.Connection.GetDataTable(query);
                        foreach (DataRow dataRow in dtWKPHome.Rows)
                        {
                            lAllowedWK.Add(dataRow["WK_ALLOWED"].ToString());
                        }
                        dtWKPHome.Dispose();

                        if (lAllowedWK.Count == 0)
                        {
                            allowed = true;
                        }
                        else
                        {
                            if (MatchAllowdDiscCode(discipline, lAllowedWK))
                            {
                                allowed = false;
                                break;
                            }
                            else
                            {
                                allowed = true;
                            }
                        }
                    }
                }
            }
            lAllowedWK.Clear();
            lWKPHome.Clear();
            return allowed;
        }

        /// <summary>
        /// True when the discipline code is listed exactly, or when a wildcard entry covers it:
        /// "N.*" for a code starting with N, or "N.M*" for a code starting with N.M. Example: code
        /// "1.4.10" matches "1.4.10", "1.*" or "1.4*". Only the prefixes tested below are
        /// recognised; other patterns never match.
        /// </summary>
        private static Boolean MatchAllowdDiscCode(AbstractDiscipline discipline, List<String> alAllowedWK)
        {
            if (alAllowedWK.Contains(discipline.Code))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1") && alAllowedWK.Contains("1.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.1") && alAllowedWK.Contains("1.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.2") && alAllowedWK.Contains("1.2*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.3") && alAllowedWK.Contains("1.3*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.4") && alAllowedWK.Contains("1.4*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.5") && alAllowedWK.Contains("1.5*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.6") && alAllowedWK.Contains("1.6*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.7") && alAllowedWK.Contains("1.7*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.8") && alAllowedWK.Contains("1.8*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("1.9") && alAllowedWK.Contains("1.9*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("2") && alAllowedWK.Contains("2.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("2.1") && alAllowedWK.Contains("2.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("2.2") && alAllowedWK.Contains("2.2*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("2.3") && alAllowedWK.Contains("2.3*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("2.4") && alAllowedWK.Contains("2.4*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("2.5") && alAllowedWK.Contains("2.5*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("2.6") && alAllowedWK.Contains("2.6*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("3") && alAllowedWK.Contains("3.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("3.1") && alAllowedWK.Contains("3.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("3.2") && alAllowedWK.Contains("3.2*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("4") && alAllowedWK.Contains("4.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("4.1") && alAllowedWK.Contains("4.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("4.2") && alAllowedWK.Contains("4.2*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("5") && alAllowedWK.Contains("5.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("5.1") && alAllowedWK.Contains("5.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("5.2") && alAllowedWK.Contains("5.2*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("5.3") && alAllowedWK.Contains("5.3*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("5.4") && alAllowedWK.Contains("5.4*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("6") && alAllowedWK.Contains("6.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("6.1") && alAllowedWK.Contains("6.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("6.2") && alAllowedWK.Contains("6.2*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("7") && alAllowedWK.Contains("7.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("7.1") && alAllowedWK.Contains("7.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("7.3") && alAllowedWK.Contains("7.3*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("7.7") && alAllowedWK.Contains("7.7*"))
            {
                return true;
            }



            if (discipline.Code.StartsWith("8") && alAllowedWK.Contains("8.*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("8.1") && alAllowedWK.Contains("8.1*"))
            {
                return true;
            }

            if (discipline.Code.StartsWith("8.2") && alAllowedWK.Contains("8.2*"))
            {
                return true;
            }

            return false;
        }

        #region NZQ
        public static List<NzqReason> GetNZQReasons()
        {
            List<NzqReason> al = new List<NzqReason>();
            // The first entry, with an empty id and the German "please choose" text, serves as the
            // empty choice; the reasons follow sorted by id.
            al.Add(new NzqReason("", "Bitte auswählen"));

            String s = "SELECT NZQ_ID, NZQ_TEXT from CS_NZQ order by NZQ_ID";
            DataTable dt = DBAccess.Connection.GetDataTable(s);
            foreach (DataRow drow in dt.Rows)
            {
                al.Add(new NzqReason(
                    drow["NZQ_ID"].ToString(),
                    drow["NZQ_TEXT"].ToString()
                    ));
            }
            dt.Dispose();

            return al;
        }

        public static List<Starter2> GetNzQStarts()
        {
            List<Starter2> starts = new List<Starter2>();

            // Reads every start flagged NZQ with its result and reason text; the reason table is
            // left-joined so starts without a reason are kept.
            String s = "SELECT s.SID, s.WKP, s.CON_ID, p.NAME || ', ' || p.FIRSTNAME AS FULLNAME, sr.RESULT, n.NZQ_TEXT " +
                "FROM (((CS_STARTS s INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) LEFT JOIN CS_NZQ n ON n.NZQ_ID = sr.NZQ_REASON) " +
                "INNER JOIN CS_MEMBERSHIPS m ON m.WKP=s.WKP) INNER JOIN CS_PERSONS p ON p.PID=m.PID " +
                "WHERE s.NZQ=true";

            DataTable dt = DBAccess.Connection.GetDataTable(s);
            foreach (DataRow drow in dt.Rows)
            {
                Starter2 start2 = new Starter2() { 
                    SID = DBObjects.GetInt(drow["SID"]), 
                    Contest = ContestControl.Get(DBObjects.GetInt(drow["CON_ID"])), 
                    WKPNr = drow["WKP"].ToString(), Name = drow["FULLNAME"].ToString(), 
                    Result = DBObjects.GetDecimal(drow["RESULT"], 0.0m), 
                    NZQ_Reason = DBObjects.GetString(drow["NZQ_TEXT"]) 
                };
                starts.Add(start2);
            }

            return starts;
        }

        #endregion

        public static int CountStartObjects(bool teamsOnly)
        {
            String s = "Select count(*) as x from cs_starts;";
            String t = "Select count(*) as x from cs_team_starts;";

            // Without teamsOnly, returns single starts plus team starts, each count being -1 if
            // its query yields nothing; with teamsOnly the result is 0.
            if (!teamsOnly)
            {
                return DBAccess.Connection.GetInt(s, -1) + DBAccess.Connection.GetInt(t, -1);
            }
            return 0;
        }

        public static int CountContestStarterFromSuperclass(int con_id)
        {
            // Counts starts of the contest and of its child contests in CS_STARTPLAN, always
            // leaving out renounced starts.
            String s = "SELECT count(*) FROM CS_STARTS s JOIN CS_CONTESTS c ON s.CON_ID=c.CON_ID WHERE (c.CON_ID=" + con_id.ToString()
                                                                                + " OR c.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN WHERE PARENT=" + con_id.ToString() + "))"
                                                                                + " AND s.Renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString();
            return DBAccess.Connection.GetInt(s, -1);
        }

        /// <summary>
        /// Aligns the forward flag with forwardTo for the given licence type: forwardTo at or above
        /// it sets forward true, below it sets false. Example for licenceType 2: a start with
        /// forwardTo 3 and forward false is switched to true.
        /// </summary>
        public static void CheckForwardTo(int licenceType)
        {
            LogProtocoll Protocoll = Log.Err;
            String s = "Select count(*) from cs_starts;";
            int count = DBAccess.Connection.GetInt(s, -1);

            String s1 = "Select count(*) from cs_starts where forward=true and ForwardTo >= " + licenceType.ToString() + ";";
            String s2 = "Select count(*) from cs_starts where forward=false and ForwardTo < " + licenceType.ToString() + ";";
            String s3 = "Select count(*) from cs_starts where forward=true and ForwardTo < " + licenceType.ToString() + ";";
            String s4 = "Select count(*) from cs_starts where forward=false and ForwardTo >= " + licenceType.ToString() + ";";

            String sU1 = "update cs_starts set forward=true where ForwardTo >= " + licenceType.ToString() + ";";
            String sU2 = "update cs_starts set forward=false where ForwardTo < " + licenceType.ToString() + ";";

            // I1 and I2 count starts whose flag disagrees with forwardTo before the updates; I3
            // and I4 count them again afterwards.
            int I1 = DBAccess.Connection.GetInt(s3, -1);
            int I2 = DBAccess.Connection.GetInt(s4, -1);

            // Each update is surrounded by counts of the matching rows before and after, and the
            // update counts come from Execute.
            int T1 = DBAccess.Connection.GetInt(s1, -1);
            int U1 = DBAccess.Connection.Execute(sU1);
            int R1 = DBAccess.Connection.GetInt(s1, -1);

            int F1 = DBAccess.Connection.GetInt(s2, -1);
            int U2 = DBAccess.Connection.Execute(sU2);
            int R2 = DBAccess.Connection.GetInt(s2, -1);

            int I3 = DBAccess.Connection.GetInt(s3, -1);
            int I4 = DBAccess.Connection.GetInt(s4, -1);

            // All figures go to the error log under the heading "Weitermeldungsmanipulation".
            Protocoll.WriteLine();
            Protocoll.WriteLine("*** Weitermeldungsmanipulation ***");
            Protocoll.WriteLine();
            Protocoll.WriteLine("Start           : " + count.ToString());
            Protocoll.WriteLine("Errors (1)      : " + I1.ToString());
            Protocoll.WriteLine("Errors (2)      : " + I2.ToString());
            Protocoll.WriteLine("True before     : " + T1.ToString());
            Protocoll.WriteLine("Updated         : " + U1.ToString());
            Protocoll.WriteLine("True after      : " + R1.ToString());
            Protocoll.WriteLine("False before    : " + F1.ToString());
            Protocoll.WriteLine("Updated         : " + U2.ToString());
            Protocoll.WriteLine("False after     : " + R2.ToString());
            Protocoll.WriteLine("Errors after (1): " + I3.ToString());
            Protocoll.WriteLine("Errors after (2): " + I4.ToString());
            Protocoll.WriteLine();
        }

        /// <summary>
        /// Adds an alternative entry (if not exists) for a starter/start set with a forwarded start.
        /// </summary>
        /// <param name="starter">forwarded starter object.</param>
        public static void InsertAlternativeStarter(Starter2 starter)
        {
            // Only one alternative entry per discipline and WKP; if one exists, its stored
            // preresult and contest stay unchanged.
            if ((starter.Contest != null) && ((int)(DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS_ALTERNATIVE WHERE DIS_ID = "
                + ((starter.Contest as BaseContest)).DIS_ID + " AND WKP = '" + SqlText(starter.WKPNr) + "'", -1)) == 0))
            {
                String sInsert = "INSERT INTO CS_STARTS_ALTERNATIVE (DIS_ID, CON_ID, WKP, PRERESULT) values ("
                                    + ((starter.Contest as BaseContest)).DIS_ID + "," + ((starter.Contest as BaseContest)).CON_ID + ",'"
                                    + SqlText(starter.WKPNr) + "'," + starter.Preresult.ToString().Replace(",", ".") + ");";
                DBAccess.Connection.Execute(sInsert);
            }
        }

        /// <summary>
        /// Gibt an, ob für den Schützen in der Disziplin schon ein Ersatzstart besteht.
        /// </summary>
        public static bool ExistsAlternativeStarter(string wkp, int dis_id)
        {
            // Parameterized count over CS_STARTS_ALTERNATIVE by discipline id and WKP number.
            using (var cmd = DBAccess.Connection.CreateCommand("SELECT count(*) FROM CS_STARTS_ALTERNATIVE WHERE DIS_ID = @dis_id AND WKP = @wkp"))
            {
                var p = cmd.CreateParameter(); p.ParameterName = "@dis_id"; p.Value = dis_id; cmd.Parameters.Add(p);
                p = cmd.CreateParameter(); p.ParameterName = "@wkp"; p.Value = wkp; cmd.Parameters.Add(p);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Puts another member into an existing start: the replaced starter is saved to the
        /// alternatives, and the start keeps its SID, and with it its plan rows, while WKP,
        /// preresult and flags change. All scoring of the previous member is then reset or deleted.
        /// </summary>
        public static void ReplaceWithAlternativeStarter(Starter2 starter, Starter2 replacedStarter)
        {
            // Safe existing starter to alternative table
            InsertAlternativeStarter(replacedStarter);

            // Update starter to alternative starter
            String sInsert = string.Format(@"UPDATE CS_STARTS SET
                    WKP = '{0}',
                    nzq = false,
                    forward = 0,
                    forwardTo = 0,
                    preresult = {1},
                    renounce = -1
                  WHERE SID = {2}", SqlText(starter.WKPNr), starter.Preresult.ToString().Replace(",", "."), starter.SID);
            DBAccess.Connection.Execute(sInsert);

            // Reset existing scoring
            sInsert = @"UPDATE CS_START_RESULT SET
                    result = 0,
                    series = null,
                    disq = false,
                    abort = false,
                    equalplace = 0,
                    nzq_reason = null,
                    rulebreak = false
                  WHERE SID = " + starter.SID;
            DBAccess.Connection.Execute(sInsert);

            // Remove extended scoring
            sInsert = @"DELETE FROM CS_START_RESULT_EXTENDED 
                  WHERE SID = " + starter.SID;
            DBAccess.Connection.Execute(sInsert);

            // Remove attachments (?)
            sInsert = @"DELETE FROM CS_SHOTPICS 
                  WHERE SID = " + starter.SID;
            DBAccess.Connection.Execute(sInsert);

            // Remove shotline data (?)
            sInsert = @"DELETE FROM CS_SHOTPIC_SHOT 
                  WHERE SID = " + starter.SID;
            DBAccess.Connection.Execute(sInsert);
        }

        public static void DeleteAlternativeStarter(Starter2 starter)
        {
            // Removes the member's alternative entry for the start's discipline; the discipline id
            // is written as a quoted value.
            string sDelete = string.Format(@"
                DELETE FROM cs_starts_alternative 
                WHERE wkp = '{0}'
                        AND dis_id = '{1}';", SqlText(starter.WKPNr), (starter.Contest as BaseContest).DIS_ID);
            DBAccess.Connection.Execute(sDelete);
        }

        /// <summary>
        /// Finds alternative starters who could join a team: entries of the team's discipline whose
        /// WKP starts with the club's filled VID string, kept only when the team class they would
        /// belong to equals the team contest's class.
        /// </summary>
        public static List<Starter2> GetAlternativeStartsForTeam(Team team)
        {
            List<Starter2> alternativeStarts = new List<Starter2>();

            string sSelect = string.Format(@"
                SELECT wkp, preresult, con_id 
                    FROM cs_starts_alternative 
                    WHERE wkp like '{0}%' 
                        AND dis_id = '{1}'
                ;", team.Club.VID_FilledString, (team.Contest as BaseContest).DIS_ID);

            foreach (DataRow drow in DBAccess.Connection.GetDataTable(sSelect).Rows)
            {
                // Entries whose WKP has no person record are skipped.
                Person member = DB_Members.GetPersonByWKP(DBObjects.GetString(drow["wkp"]));
                if (member != null)
                {
                    CSClass member_class;
                    CSClass team_class;
                    int con_id = DBObjects.GetInt(drow["con_id"]);
                    // With a stored contest, the member's class is taken from it and the team
                    // class derived through DisciplineControl; with con_id 0 both classes come
                    // from StartClassConfig for the member and discipline.
                    if (con_id != 0)
                    {
                        member_class = ContestControl.Get(con_id).Class;
                        team_class = DisciplineControl.GetTeamsContestClass(DisciplineControl.Get(team.Contest.DIS_ID), member_class);
                    }
                    else
                    {
                        StartClassConfig cls_cfg = StartClassConfig.GetClassConfig(member, DisciplineControl.Get((team.Contest as BaseContest).DIS_ID), true);
                        member_class = cls_cfg.ClassSingle;
                        team_class = cls_cfg.ClassTeam;
                    }

                    if (team_class.CLA_ID == team.Contest.CLA_ID)
                    {
                        // SID -1 and IsAlternativeStart mark an entry that is not a stored start;
                        // its contest is the one for the team's discipline and the member's single
                        // class.
                        alternativeStarts.Add(new Starter2()
                        {
                            SID = -1,
                            Name = member.Fullname,
                            WKPNr = DBObjects.GetString(drow["wkp"]),
                            Preresult = DBObjects.GetDecimal(drow["preresult"]),
                            IsAlternativeStart = true,
                            Contest = ContestControl.Get(team.Contest.DIS_ID, member_class.CLA_ID)
                        });
                    }
                }
            }

            return alternativeStarts;
        }
    }
}
