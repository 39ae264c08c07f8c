/*
 * Reads and writes the start plan in CS_STARTPLAN and its second-run copies (CS_STARTPLAN2,
 * CS_START_PLAN2, CS_START_DUMMIES2) through static SQL calls on the shared DBAccess.Connection.
 * Contests form a two-level tree through the parent column: a super contest stores its own CON_ID
 * as parent, its lower contests store the super contest's ID, and unassigned contests store null.
 * Most list queries keep only top-level rows with "parent is null OR parent = CON_ID" and then
 * load the lower contests with a second query keyed on parent. A duration is picked from four
 * columns by the rule's half flag and the electronic flag. Second-run methods copy first-run rows
 * into the *2 tables and then apply edits there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;

using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;

using de.allalia.Libraries.IO;


namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    /// <summary>
    /// Holds no state: every method builds its SQL from its arguments and runs it at once, so each
    /// result reflects the database at the time of the call.
    /// </summary>
    public class DB_Startplan
    {
        /// <summary>
        /// Counts exactly the rows GetStartplanElements iterates, because both use the same joins
        /// and WHERE clause; the ORDER BY has no effect on a count.
        /// </summary>
        public static int GetStartplanElementCount()
        {
            string sql;

            sql = "SELECT count(*) FROM (((V_CS_CONTESTS c INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID) INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID) LEFT JOIN CS_LOCATIONS l ON sp.LID = l.LID) INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID WHERE r.SINGLE='E' AND (sp.parent is null OR sp.parent=sp.CON_ID) AND r.preresultAsResult = false ORDER BY c.CON_ID";

            return DBAccess.Connection.GetInt(sql);
        }

        /// <summary>
        /// Builds one StartplanElement per top-level contest, in discipline group and contest code
        /// order, and attaches lower contests to each super contest. The monitor is optional; when
        /// given, it advances one step per top-level row.
        /// </summary>
        public static List<StartplanElement> GetStartplanElements(Monitor monitor)
        {
            List<StartplanElement> _plan = new List<StartplanElement>();

            string sql;
            // con_starts adds two subqueries: the contest's own starts, and the starts of other
            // contests whose plan row names this contest as parent. Both leave out starts whose
            // renounce equals the integer value of the current licence type. Example: super
            // contest 10 with 5 own starts and children 11 and 12 with 3 and 4 starts gives 12.
            // The constant Starter column is not read.
            sql = "SELECT r.half, c.CON_ID, c.CON_Code, l.label As location, startdate, 0 AS Starter, vp_duration , hp_duration, vp_elect_dur, hp_elect_dur, startbegin, startbreak, stands As stands, usedStands AS used, elect, man_stands_txt, parent, ((SELECT count(*) FROM CS_STARTS WHERE CON_ID=c.CON_ID AND renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString() + " )  + (select count(*) from cs_starts sta, CS_STARTPLAN stap where sta.con_id =stap.con_id and stap.parent = c.CON_ID and sta.con_id != c.CON_ID AND renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString() + " )) as con_starts ";
            sql += "FROM (((V_CS_CONTESTS c INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID) INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID) LEFT JOIN CS_LOCATIONS l ON sp.LID = l.LID) INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID ";
            // Lower contests (parent set to another contest) are filtered out here and only appear
            // in the Childs list of their super contest. Contests whose rule has preresultAsResult
            // set are never listed.
            sql += "WHERE r.SINGLE='E' AND (sp.parent is null OR sp.parent=sp.CON_ID) AND r.preresultAsResult = false ";
            sql += "ORDER BY d.group_id, c.CON_CODE";
            DataTable table = DBAccess.Connection.GetDataTable(sql);

            foreach (DataRow dr in table.Rows)
            {
                StartplanElement elm = new StartplanElement
                {
                    ParentID = DBObjects.GetInt(dr["parent"]),
                    CON_ID = DBObjects.GetInt(dr["CON_ID"]),
                    ContestCode = dr["CON_code"].ToString(),
                    StarterCount = DBObjects.GetInt(dr["con_starts"]),
                    Location = dr["location"].ToString(),
                    Begin = DBObjects.GetString(dr["startbegin"]),
                    Break = DBObjects.GetInt(dr["startbreak"]),
                    Stands = DBObjects.GetInt(dr["stands"]),
                    UsedStands = DBObjects.GetInt(dr["used"]),
                    ManualStandsText = DBObjects.GetString(dr["man_stands_txt"], null),
                    Electronic = DBObjects.GetBoolean(dr["elect"])
                };

                // A missing start date stays null on the element instead of being replaced by a
                // default date.
                object obj = dr["startdate"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    elm.Startdate = DBObjects.GetDate(obj);
                }
                else
                    elm.Startdate = null;


                // This value is always replaced below: the four branches cover every combination
                // of two booleans. Example: half true and electronic false selects hp_duration.
                obj = dr["vp_duration"];
                bool half = DBObjects.GetBoolean(dr["half"]);

                if (!half && !elm.Electronic)
                    obj = dr["vp_duration"];
                else if (!half && elm.Electronic)
                    obj = dr["vp_elect_dur"];
                else if (half && !elm.Electronic)
                    obj = dr["hp_duration"];
                else if (half && elm.Electronic)
                    obj = dr["hp_elect_dur"];

                elm.Duration = DBObjects.GetInt(obj);

                // Only a super contest, whose parent equals its own ID, gets a Childs list, at the
                // cost of one extra query per super contest.
                if (elm.ParentID == elm.CON_ID)
                {
                    elm.Childs = GetLowerStartplanElements(elm.CON_ID);
                }

                _plan.Add(elm);

                if (monitor != null)
                    monitor.PerformStep();
            }

            table.Dispose();

            return _plan;

        }
        /// <summary>
        /// Returns every plan row whose parent is con_id. Because a super contest stores itself as
        /// parent, its own row is part of the result. The elements carry only IDs, contest code and
        /// starter count; location, times and duration stay unset.
        /// </summary>
        public static List<StartplanElement> GetLowerStartplanElements(int con_id)
        {
            string sql;

            // The starter count here covers only the row's own contest, with the same renounce
            // filter as the top-level list.
            sql = "SELECT s.parent as parent, c.CON_ID as CON_ID, c.CON_Code as CON_Code," +
                "(SELECT count(*) FROM cs_starts WHERE CON_ID=s.CON_ID AND renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType).ToString() + ") AS con_starts " +
                "  FROM CS_STARTPLAN s INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID " +
                " WHERE s.parent=" + con_id.ToString();

            DataTable table = DBAccess.Connection.GetDataTable(sql);

            List<StartplanElement> childs = new List<StartplanElement>();

            foreach (DataRow dr in table.Rows)
            {
                StartplanElement elm = new StartplanElement
                {
                    ParentID = DBObjects.GetInt(dr["parent"]),
                    CON_ID = DBObjects.GetInt(dr["CON_ID"]),
                    ContestCode = dr["CON_code"].ToString(),
                    StarterCount = DBObjects.GetInt(dr["con_starts"])
                };


                childs.Add(elm);
            }

            table.Dispose();

            return childs;
        }
        /// <summary>
        /// Returns the duration for one contest, using the same half/electronic choice as the
        /// start-plan list. The result is -1 if the contest has no rules row, or if none of the
        /// four branches applies.
        /// </summary>
        public static int GetDuration(int con_id, bool elect)
        {
            string sql;

            sql = "SELECT CS_RULES.half, vp_duration , hp_duration, vp_elect_dur, hp_elect_dur " +
                "FROM (CS_CONTESTS INNER JOIN CS_DISCIPLINES ON CS_CONTESTS.DIS_ID = CS_DISCIPLINES.DIS_ID) INNER JOIN CS_RULES ON CS_CONTESTS.CON_ID = CS_RULES.CON_ID " +
                "WHERE CS_RULES.CON_ID=" + con_id.ToString() + ";";
            DataTable table = DBAccess.Connection.GetDataTable(sql);

            if (table.Rows.Count == 0)
            {
                Log.Err.WriteLine("DBStartplan:GetDuration(" + con_id.ToString() + "," + elect.ToString() + ")", "no result found!");
                return -1;
            }

            DataRow dr = table.Rows[0];
            // The direct casts expect a non-null half flag and a non-null value in whichever
            // duration column is selected.
            bool half = (bool)dr["half"];

            if (!half && !elect)
                return (int)dr["vp_duration"];

            if (!half && elect)
                return (int)dr["vp_elect_dur"];

            if (half && !elect)
                return (int)dr["hp_duration"];

            if (half && elect)
                return (int)dr["hp_elect_dur"];

            return -1;
        }
        /// <summary>
        /// Lists contests of the same discipline, excluding the given contest itself and rules
        /// whose single flag is '-', that are either unassigned or already assigned to the given
        /// contest. Contests already below another super contest are left out.
        /// </summary>
        public static List<int> GetPossibleContests(Contest contest)
        {
            List<int> possibleContestList = new List<int>();

            string sql;

            sql = "SELECT c.CON_ID " +
                "FROM (CS_STARTPLAN sp INNER JOIN CS_CONTESTS c ON sp.CON_ID=c.CON_ID) INNER JOIN CS_RULES r ON r.CON_ID = c.CON_ID " +
                "WHERE c.DIS_ID=" + contest.DIS_ID.ToString() + " AND r.single <> '-' AND c.CON_ID<>" + contest.CON_ID.ToString() +
                " AND (sp.parent is null OR sp.parent=" + contest.CON_ID.ToString() + ") ";

            DataTable table = DBAccess.Connection.GetDataTable(sql);

            possibleContestList.AddRange(from DataRow dr in table.Rows
                                         select DBObjects.GetInt(dr["CON_ID"]));

            table.Dispose();

            return possibleContestList;
        }
        /// <summary>
        /// Runs one UPDATE per contest, in list order; an empty list changes nothing.
        /// </summary>
        public static void AssignSupercontests(List<int> alContests, int _supercontest)
        {
            foreach (int i in alContests)
                AssignSupercontest(i, _supercontest);
        }
        /// <summary>
        /// Setting parent to the contest's own ID makes it a super contest by the convention the
        /// list queries use.
        /// </summary>
        public static void AssignSupercontest(int con_id, int _supercontest)
        {
            string sql = string.Format("UPDATE CS_STARTPLAN SET PARENT={0} WHERE CON_ID={1}", _supercontest, con_id);
            DBAccess.Connection.Execute(sql);
        }
        /// <summary>
        /// Clears the parent of each listed contest in turn.
        /// </summary>
        public static void DeassignSupercontests(List<int> alContests)
        {
            foreach (int i in alContests)
                DeassignSupercontest(i);
        }
        /// <summary>
        /// A null parent returns the contest to the top-level lists as an unassigned contest.
        /// </summary>
        public static void DeassignSupercontest(int con_id)
        {
            string sql = "UPDATE CS_STARTPLAN SET PARENT = null WHERE CON_ID=" + con_id.ToString();
            DBAccess.Connection.Execute(sql);
        }
        /// <summary>
        /// Writes the same entry values to every contest in AffectedContests, so a super contest
        /// and its lower contests can share location, date and times. Location is written only for
        /// an ID above zero and begin only when set; break, stands, used stands, the electronic
        /// flag and the manual stands text are always written.
        /// </summary>
        public static void Update(StartplanEntry _entry)
        {
            foreach (int i in _entry.AffectedContests)
            {
                string strUpdateDate = "";
                // The date is written unless its time is exactly 11:11:11, because
                // a time of 11:11:11 marks a start date that was never set. In that case the
                // stored start date stays as it is.
                if (!(_entry.Date.Hour == 11 && _entry.Date.Minute == 11 && _entry.Date.Second == 11)) // default value for startdate
                    strUpdateDate = "startdate='" + DBObjects.ToDate(_entry.Date)?.ToString() + "', ";

                string strUpdateBegin = "";
                // The begin placeholder and its parameter are added under the same condition,
                // which keeps the count of ? marks equal to the count of parameters.
                if (_entry.Begin != null)
                    strUpdateBegin = "startbegin=?, ";

                string strUpdateLocation = "";
                if (_entry.LocationID > 0)
                    strUpdateLocation = "LID=" + _entry.LocationID.ToString() + ", ";

                string sql = "UPDATE CS_STARTPLAN SET " +
                        strUpdateLocation +
                        strUpdateDate +
                        strUpdateBegin +
                        "startbreak=" + _entry.Break.ToString() + ", " +
                        "stands=" + _entry.Stands.ToString() + ", " +
                        "usedStands=" + _entry.UsedStands.ToString() + ", " +
                        "elect=" + _entry.Electronic.ToString() + ", " +
                        "man_stands_txt=? " +
                        "WHERE CON_ID=" + i.ToString();

                // The parameters are positional, so the order of Add calls must follow the order
                // of ? marks: begin first when present, then the manual stands text.
                System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                if (_entry.Begin != null)
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.String, (object)_entry.Begin));
                // The cast binds before ??, so a null manual text is stored as an empty string.
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.String, (object)_entry.ManualStandsText ?? ""));
                cmd.ExecuteNonQuery();
                cmd.Dispose();


            }
        }
        /// <summary>
        /// True when any row names con_id as parent. A super contest's own row matches, so this is
        /// true even before any lower contest is assigned.
        /// </summary>
        public static bool IsSuperClass(int con_id)
        {
            string sql = "SELECT count(*) FROM CS_STARTPLAN WHERE parent=" + con_id.ToString();

            return DBAccess.Connection.GetInt(sql) > 0;
        }
        /// <summary>
        /// A parent equal to con_id marks a super contest, not a lower one, so only a positive
        /// parent pointing elsewhere counts.
        /// </summary>
        public static bool IsLowerContest(int con_id)
        {
            string sql = "SELECT PARENT FROM CS_STARTPLAN WHERE CON_ID=" + con_id.ToString();

            int parent = DBAccess.Connection.GetInt(sql);

            return (parent > 0 && parent != con_id);
        }
        /// <summary>
        /// Reads the stored parent of con_id's plan row; for a super contest that is con_id itself.
        /// </summary>
        public static int GetSuperContest(int con_id)
        {
            string sql = "SELECT PARENT FROM CS_STARTPLAN WHERE CON_ID=" + con_id.ToString();

            return DBAccess.Connection.GetInt(sql, con_id);
        }
        /// <summary>
        /// Joins the parent to CS_CONTESTS, so a parent ID with no matching contest row returns no
        /// result from the query.
        /// </summary>
        public static int GetSuperContest(Contest contest)
        {
            string sql = "SELECT c.CON_ID FROM CS_STARTPLAN s INNER JOIN CS_CONTESTS c ON s.PARENT=c.CON_ID " +
                    "WHERE s.CON_ID=" + contest.CON_ID.ToString();
            return DBAccess.Connection.GetInt(sql, contest.CON_ID);
        }
        /// <summary>
        /// Same selection as GetLowerStartplanElements but returns IDs only; for a super contest
        /// the list contains its own ID.
        /// </summary>
        public static List<int> GetLowerContests(int con_id)
        {
            string sql;

            sql = "SELECT c.CON_ID " +
                    "  FROM CS_STARTPLAN s INNER JOIN CS_CONTESTS c ON s.CON_ID=c.CON_ID " +
                    " WHERE s.parent=" + con_id.ToString();

            DataTable table = DBAccess.Connection.GetDataTable(sql);

            List<int> childs = new List<int>();

            foreach (DataRow dr in table.Rows)
            {
                childs.Add(DBObjects.GetInt(dr["CON_ID"]));

            }
            table.Dispose();

            return childs;
        }
        /// <summary>
        /// Builds a table for choosing what to print, with a checkbox column Drucken set to false,
        /// one row per super contest or unassigned single 'E' contest that has at least one counted
        /// starter. For a super contest, the codes and starter counts of all rows naming it as
        /// parent are combined; otherwise the contest's own code and count are used.
        /// </summary>
        public static DataTable GetPrintOverview()
        {
            string sql;
            sql = "SELECT DISTINCT sp.parent, d.DIS_ID, d.Code AS Disziplin, sp.CON_ID, c.con_code, " +
                "sp.startdate AS Datum, d.label AS Name, l.label AS Ort, r.single " +
                "FROM CS_DISCIPLINES d INNER JOIN V_CS_CONTESTS c ON d.DIS_ID = c.DIS_ID " +
                                            "INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID " +
                                            "INNER JOIN CS_LOCATIONS l ON sp.LID = l.LID " +
                                            "INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID " +
                "WHERE sp.CON_ID=sp.parent OR (sp.parent is null AND r.single='E') " +
                "GROUP BY sp.parent, d.DIS_ID, d.Code, sp.CON_ID, c.CON_code, sp.startdate, d.label, l.label, r.single " +
                "ORDER BY d.GROUP_ID, d.CODE";
            DataTable table = DBAccess.Connection.GetDataTable(sql);

            DataTable newTable = new DataTable();
            newTable.Columns.Add("Drucken", Type.GetType("System.Boolean"));
            newTable.Columns.Add("Wettkämpfe");
            newTable.Columns.Add("Bezeichnung");
            newTable.Columns.Add("Ort");
            newTable.Columns.Add("Datum");
            newTable.Columns.Add("Starter");
            newTable.Columns.Add("CON_ID");

            foreach (DataRow dr in table.Rows)
            {
                DataTable sub = new DataTable("");
                int con_id = DBObjects.GetInt(dr["CON_ID"]);
                string code = "";
                int count = 0;

                // Inner joining CS_STARTS drops child rows without starts, so their codes do not
                // appear in the combined code.
                sql = "SELECT sp.CON_ID, c.CON_Code, Count(s.SID) AS Starter FROM CS_STARTPLAN sp INNER JOIN CS_STARTS s ON sp.CON_ID = s.CON_ID " +
                                                            " INNER JOIN V_CS_CONTESTS c ON sp.CON_ID=c.CON_ID " +
                                                            "WHERE parent = " + con_id.ToString() +
                                                            " AND renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType) +
                                                            " GROUP BY sp.CON_ID;";
                sub = DBAccess.Connection.GetDataTable(sql);

                foreach (DataRow row in sub.Rows)
                {
                    // Each code is followed by ", ", which is trimmed again below. Example: codes
                    // A and B give "A, B, " and then "A, B".
                    code = code + row["CON_Code"]?.ToString() + ", ";
                    count += int.Parse(row["Starter"].ToString());
                }

                sub.Dispose();

                // An empty code means no row names this contest as parent with a counted start, so
                // the contest is shown alone with its own starts.
                if (code.Length == 0)
                {
                    code = dr["con_code"].ToString();
                    sql = "SELECT Count(SID) FROM CS_STARTS WHERE CON_ID=" + con_id.ToString() +
                        " AND renounce != " + ((int)LicenceHost.CurrentLicence.LicenceType);
                    count = DBAccess.Connection.GetInt(sql);
                }
                else
                {
                    code = code.Substring(0, code.Length - 2); // erase last comma
                }

                // An exception while building one row, such as a failed date conversion, drops
                // only that row and the loop carries on.
                try
                {
                    if (count > 0)
                    {
                        object[] row = {false,
                                    code,
                                    dr["Name"],
                                    dr["Ort"],
                                    DBObjects.GetDate(dr["Datum"]).ToString("dd.MM.yyy"),
                                    count,
                                    con_id
                                };

                        newTable.Rows.Add(row);
                    }
                }
                catch
                {

                }
            }

            table.Dispose();

            return newTable;
        }
        /// <summary>
        /// Returns the starts of a contest and of all contests that name it as parent, optionally
        /// mixed with dummy starts. When second-run details are requested for a second-run contest,
        /// the plan is read from CS_START_PLAN2 and four extra columns hold the second-run time,
        /// stand, day and run.
        /// </summary>
        public static List<Start2> GetAllStarts(int con_id, bool dummies, bool preresult, bool get2ndRunDetails, bool anonymization)
        {
            bool is2ndRun = get2ndRunDetails && DB_Disciplines.IsSecondRunContest(con_id);

            // The SQL column aliases are read by name below, so renaming one requires changing the
            // DataRow lookups as well.
            string sql = "SELECT startrun As Durchgang, starttime As Uhrzeit, sp.startday as Datum, startstand As Stand, " +
                    "s.SID As StartNr, (p.name || ', ' || p.firstname) As Name, p.name As Nachname, p.firstname As Vorname, p.birth As Gebdat, p.anonym As anonym, p.sex As Geschlecht, v.name As Verein, v.VID As VereinsID, ct.TID As TID, ct.num As MNr, sp.row As LfdNr, " +
                    "m.WKP as wkpnr, p.PID as PID, s.preresult as Vorergebnis, s.CON_ID As contest, " +

                    (is2ndRun ? "(Select starttime from CS_START_PLAN2 where sid=s.SID) as Uhrzeit2, " : "") +
                    (is2ndRun ? "(Select startstand from CS_START_PLAN2 where sid=s.SID) as Stand2, " : "") +
                    (is2ndRun ? "(Select startday from CS_START_PLAN2 where sid=s.SID) as Datum2, " : "") +
                    (is2ndRun ? "(Select startrun from CS_START_PLAN2 where sid=s.SID) as Durchgang2, " : "") +
                      
                    "-1 As DummyID FROM ((((CS_CLUBS v " +
                        "INNER JOIN CS_MEMBERSHIPS m ON v.VID = m.VID) " +
                        "INNER JOIN CS_PERSONS p ON m.PID = p.PID) " +
                        "INNER JOIN (CS_START_PLAN" + (is2ndRun ? "2" : "") + " sp " +
                            "INNER JOIN CS_STARTS s ON sp.SID = s.SID) " +
                            "ON m.WKP = s.WKP ) " +
                            "LEFT JOIN CS_TEAM_STARTS cts ON cts.SID=s.SID ) " +
                            "LEFT JOIN CS_TEAMS ct ON ct.TID=cts.TID WHERE " +
                    "(s.CON_ID=" + con_id.ToString() + " OR s.CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN WHERE parent=" + con_id.ToString() + ")) " +
                    "AND (manual=false OR (manual=true AND planned=true)) ";

            // Both sides of the UNION must have the same columns in the same order, so the four
            // second-run columns are added to the dummy part under the same is2ndRun condition.
            // Dummies are taken only for con_id itself, and with them the whole result is ordered
            // by LfdNr.
            if (dummies)
                sql += "UNION SELECT startrun As Durchgang, starttime As Uhrzeit, startday as Datum, startstand As Stand, 0 As StartNr, '' As Name, '' As Nachname, '' As Vorname, date('now') As Gebdat, null AS anonym, 0 As Geschlecht, '' As Verein, -1 As VereinsID, -1 As TID, -1 As MNr, row As LfdNr, '' as wkpnr, '' as PID, 0 as Vorergebnis, sd.CON_ID As contest, " +

                        (is2ndRun ? "null as Uhrzeit2, " : "") +
                        (is2ndRun ? "-1 as Stand2, " : "") +
                        (is2ndRun ? "startday as Datum2, " : "") + // Special case for dummy starts
                        (is2ndRun ? "-1 as Durchgang2, " : "") +

                        "SID As DummyID " +
                "  FROM CS_START_DUMMIES sd" +
                " WHERE CON_ID=" + con_id.ToString() +
                "    AND DUMMY_TYPE=" + 0.ToString() +
                "  ORDER BY LfdNr";
            else
                sql += "ORDER BY sp.row";

            DataTable starts = DBAccess.Connection.GetDataTable(sql);

            List<Start2> list = new List<Start2>();

            foreach (DataRow dr in starts.Rows)
            {
                Start2 start = new Start2
                {
                    Contest = (AbstractContest)ContestControl.Get(DBObjects.GetInt(dr["contest"])),
                    WKP = DBObjects.GetString(dr["wkpnr"]),
                    PID = DBObjects.GetString(dr["PID"]),
                    Stand = DBObjects.GetString(dr["Stand"]),
                    Time = DBObjects.GetString(dr["Uhrzeit"]),
                    Club = new Club(DBObjects.GetIntByDefault(dr["VereinsID"], -1), DBObjects.GetString(dr["Verein"])),
                    Durchgang = DBObjects.GetInt(dr["Durchgang"]),
                    BirthDate = DBObjects.GetDate(dr["GebDat"]),
                    TeamID = DBObjects.GetIntByDefault(dr["TID"], -1),
                    TeamNo = DBObjects.GetIntByDefault(dr["MNr"], -1),
                    SID = (DBObjects.GetInt(dr["DummyID"]) == -1 ? DBObjects.GetInt(dr["StartNr"]) : -1),
                    Sex = DBObjects.GetInt(dr["Geschlecht"]) == 0 ? "m" : "w"
                };

                // An anonymous person is listed under the WKP number, and first and last name stay
                // unset.
                if (anonymization && DBObjects.GetBoolean(dr["anonym"]))
                {
                    start.Name = DBObjects.GetString(dr["wkpnr"]);
                }
                else
                {
                    start.Name = DBObjects.GetString(dr["Name"]);
                    start.Firstname = DBObjects.GetString(dr["Vorname"]);
                    start.Lastname = DBObjects.GetString(dr["Nachname"]);
                }
                if (preresult)
                {
                    // Commas are turned into dots before an invariant parse, so "12,5" becomes
                    // 12.5; a null preresult becomes -1.
                    start.Preresult = (dr["Vorergebnis"] == DBNull.Value ? -1m : decimal.Parse(dr["Vorergebnis"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture));
                }

                start.StartDate = DBObjects.GetDate(dr["Datum"]);

                // A start date equal to NULL_DATE_VALUE becomes today at 11:11:11, the time that
                // Update and Update2ndRun treat as an unset date and do not write back.
                if (start.StartDate == Constants.NullValues.NULL_DATE_VALUE)
                    start.StartDate = DateTime.Parse(DateTime.Now.ToShortDateString() + " 11:11:11");

                if (is2ndRun)
                {
                    start.Time2 = DBObjects.GetString(dr["Uhrzeit2"]);
                    start.Stand2 = DBObjects.GetString(dr["Stand2"]);
                    start.Durchgang2 = DBObjects.GetInt(dr["Durchgang2"].ToString());
                    start.StartDate2 = DBObjects.GetDate(dr["Datum2"]);

                    if (start.StartDate2 == Constants.NullValues.NULL_DATE_VALUE)
                        start.StartDate2 = DateTime.Parse(DateTime.Now.ToShortDateString() + " 11:11:11");
                }

                list.Add(start);
            }

            starts.Clear();
            starts.Dispose();

            return list;
        }
        /// <summary>
        /// Uses an inner join, so a contest without a location yields no row.
        /// </summary>
        public static string GetLocation(int con_id)
        {
            string sql = "SELECT label FROM CS_STARTPLAN INNER JOIN CS_LOCATIONS ON CS_STARTPLAN.LID = CS_LOCATIONS.LID " +
                    "where CS_STARTPLAN.CON_ID = " + con_id.ToString();

            return DBAccess.Connection.GetString(sql);
        }
        /// <summary>
        /// Includes lower contests as well, since there is no parent filter. The Durchgang column
        /// is always vp_duration, whatever the half and electronic flags are.
        /// </summary>
        public static DataTable GetAllOpenContestDetails()
        {
            string sql = "SELECT c.CON_ID, c.CON_Code AS Wettkampf, l.label AS Ort, vp_duration As Durchgang, startbegin, startbreak, startdate," +
                         "usedStands AS verwendet, parent " +
                         "FROM (((CS_DISCIPLINES d INNER JOIN V_CS_CONTESTS c ON d.DIS_ID = c.DIS_ID) " +
                           "INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID) LEFT JOIN CS_LOCATIONS l ON sp.LID = l.LID) INNER JOIN CS_RULES r ON r.CON_ID=c.CON_ID " +
                         "WHERE r.single<>'-' " +
                         "ORDER BY c.CON_ID";

            return DBAccess.Connection.GetDataTable(sql);
        }
        /// <summary>
        /// Returns each distinct non-null start date once; the query sets no order.
        /// </summary>
        public static DateTime[] GetDays()
        {
            string sql = "SELECT DISTINCT (startdate) As Start FROM CS_STARTPLAN WHERE CS_STARTPLAN.startdate Is Not Null";

            DataTable table = DBAccess.Connection.GetDataTable(sql);

            List<DateTime> list = new List<DateTime>();

            foreach (DataRow dr in table.Rows)
            {
                list.Add(DBObjects.GetDate(dr["Start"]));
            }

            table.Dispose();

            return list.ToArray();

        }
        /// <summary>
        /// Matches startdate as text against the converted date, and returns only super contests
        /// and unassigned contests on that day.
        /// </summary>
        public static DataTable GetStartsByDate(DateTime _date)
        {
            string sql = "SELECT CON_ID, parent, startdate, label as location, startbegin " +
                "FROM CS_STARTPLAN LEFT JOIN CS_LOCATIONS ON CS_STARTPLAN.LID = CS_LOCATIONS.LID " +
                "WHERE startdate='" + DBObjects.ToDate(_date)?.ToString() + "' AND " +
                   "(parent=CON_ID OR parent is null)";

            return DBAccess.Connection.GetDataTable(sql);
        }
        public static void SaveJoinStartplanEntry(StartplanEntry _entry)
        {
            SaveJoinStartplanEntry(_entry, "CS_STARTPLAN");
        }
        /// <summary>
        /// Deleting before copying keeps a single CS_STARTPLAN2 row per contest, and copying before
        /// saving means any value the entry does not set comes from the first-run plan.
        /// </summary>
        public static void SaveJoinStartplanEntry2ndRun(StartplanEntry _entry)
        {
            // reset to original plan
            string sql = "DELETE FROM CS_STARTPLAN2 WHERE CON_ID = " + _entry.CON_ID.ToString();
            DBAccess.Connection.Execute(sql);
            sql = "DELETE FROM CS_START_DUMMIES2 WHERE CON_ID = " + _entry.CON_ID.ToString();
            DBAccess.Connection.Execute(sql);
            sql = "INSERT INTO CS_STARTPLAN2 SELECT * FROM CS_STARTPLAN WHERE CON_ID = " + _entry.CON_ID.ToString();
            DBAccess.Connection.Execute(sql);

            SaveJoinStartplanEntry(_entry, "CS_STARTPLAN2");
        }
        /// <summary>
        /// Unlike Update, this writes every column unconditionally: LocationID -1, a
        /// NULL_DATE_VALUE date and a null begin are stored as null, and a parent of zero or less
        /// clears the assignment. The table name is placed directly into the SQL text.
        /// </summary>
        public static void SaveJoinStartplanEntry(StartplanEntry _entry, string _table)
        {
            string sql = "UPDATE " + _table + " SET " +
                        "LID=?, startdate=?, startbegin=?, startbreak=" + _entry.Break.ToString() + ", " +
                        "stands=" + _entry.Stands.ToString() + ", " +
                        "usedStands=" + _entry.UsedStands.ToString() + ", " +
                        "man_stands_txt=?, " +
                        "elect=" + _entry.Electronic.ToString() + ", " +
                        "parent=" + (_entry.Parent > 0 ? _entry.Parent.ToString() : "null") +
                        " WHERE CON_ID=" + _entry.CON_ID.ToString();


            // The four ? marks are bound by position in this order: LID, startdate, startbegin,
            // man_stands_txt.
            System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.Int32, (object)(_entry.LocationID != -1 ? (object)_entry.LocationID : (object)DBNull.Value)));

            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.DateTime, (!_entry.Date.Equals(Constants.NullValues.NULL_DATE_VALUE) ? (object)DBObjects.ToDate(_entry.Date) : (object)DBNull.Value)));

            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.String, (object)(_entry.Begin != null ? (object)_entry.Begin : (object)DBNull.Value)));

            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.String, (object)_entry.ManualStandsText ?? ""));

            cmd.ExecuteNonQuery();
            cmd.Dispose();

        }
        /// <summary>
        /// Lists super contests and unassigned single 'E' contests at the given locations as
        /// StartplanEntry objects, with a progress monitor owned by the given form that advances
        /// once per contest. Rows are ordered by contest ID or by start date.
        /// </summary>
        public static List<StartplanEntry> GetContestOverview(List<string> _locations, Form _parent, bool bOrderByContest)
        {
            List<int> loc_ids = new List<int>();
            foreach (string location in _locations)
            {
                // Names whose lookup returns a negative ID are skipped.
                int loc_id = DB_Locations.GetLocationID(location);
                if (loc_id >= 0) loc_ids.Add(loc_id);
            }

            // The ID list always starts with -2, so the IN clause stays well formed when no name
            // resolves. Example: one name resolving to 3 gives "(-2, 3)".
            string sLocations = "(-2";
            foreach (int loc in loc_ids)
                sLocations += ", " + loc.ToString();

            sLocations += ")";

            string sql = "SELECT CS_RULES.half, V_CS_CONTESTS.CON_Code AS contest, CS_LOCATIONS.label As location, vp_duration , hp_duration, vp_elect_dur, hp_elect_dur, startdate, startbegin, startbreak, usedStands AS used, elect, parent, V_CS_CONTESTS.CON_ID, CS_DISCIPLINES.print_label as discipline " +
                         "FROM ((((V_CS_CONTESTS INNER JOIN CS_DISCIPLINES ON V_CS_CONTESTS.DIS_ID = CS_DISCIPLINES.DIS_ID) " +
                            "INNER JOIN CS_STARTPLAN ON V_CS_CONTESTS.CON_ID = CS_STARTPLAN.CON_ID) " +
                            "LEFT JOIN CS_LOCATIONS ON CS_STARTPLAN.LID = CS_LOCATIONS.LID) " +
                            "INNER JOIN CS_RULES ON V_CS_CONTESTS.CON_ID = CS_RULES.CON_ID) " +
                         "WHERE CS_RULES.SINGLE='E' AND (CS_STARTPLAN.parent IS NULL OR CS_STARTPLAN.parent=CS_STARTPLAN.CON_ID) " +
                         "AND CS_LOCATIONS.LID in " + sLocations +
                         " ORDER BY ";
            if (bOrderByContest)
                sql = sql + "V_CS_CONTESTS.CON_ID;";
            else
                sql = sql + "startdate;";

            DataTable con_table = DBAccess.Connection.GetDataTable(sql);

            List<StartplanEntry> contest_starts = new List<StartplanEntry>();
            Monitor monitor = new Monitor();
            monitor.Init("Druckinhalte werden erstellt", con_table.Rows.Count, _parent);
            monitor.Show();
            monitor.Refresh();

            foreach (DataRow row in con_table.Rows)
            {
                int contestID = DBObjects.GetInt(row["CON_ID"]);

                StartplanEntry entry = new StartplanEntry
                {
                    CON_ID = contestID,
                    Parent = DBObjects.GetInt(row["parent"]),
                    Starts = DB_Starter.CountStarterFromSuperContest(contestID, true),
                    ContestElement = new ContestStartplanElement(ContestControl.Get(contestID))
                    {
                        IsSuperNode = DBObjects.GetInt(row["parent"]) == contestID
                    },
                    Location = row["location"].ToString(),
                    Begin = row["startbegin"].ToString(),
                    Break = DBObjects.GetInt(row["startbreak"]),
                    UsedStands = DBObjects.GetInt(row["used"]),
                    Subcontests = GetLowerClassLabels(contestID),
                    Date = DBObjects.GetDate(row["startdate"])
                };

                bool half = DBObjects.GetBoolean(row["half"]);
                bool elc = DBObjects.GetBoolean(row["elect"]);

                // Same four-way duration choice as GetStartplanElements.
                if (!half && !elc)
                    entry.Duration = DBObjects.GetInt(row["vp_duration"]);
                else if (!half && elc)
                    entry.Duration = DBObjects.GetInt(row["vp_elect_dur"]);
                else if (half && !elc)
                    entry.Duration = DBObjects.GetInt(row["hp_duration"]);
                else if (half && elc)
                    entry.Duration = DBObjects.GetInt(row["hp_elect_dur"]);


                contest_starts.Add(entry);
                monitor.PerformStep();
            }

            con_table.Clear();
            con_table.Dispose();

            // The monitor is finished only after the loop; an exception inside the loop skips this
            // call.
            monitor.Finish();

            return contest_starts;
        }
        /// <summary>
        /// For a super contest, joins the print labels of the classes of all rows naming it as
        /// parent, its own row included. If no other rule in the same discipline, with a single
        /// flag other than '-', has a class outside that set plus classes 90 and 92, the text
        /// becomes "Alle". Without children the contest's own class label is returned.
        /// </summary>
        public static string GetLowerClassLabels(int con_id)
        {
            // The join with CS_CLASSES takes its condition from the WHERE clause.
            string sql = "SELECT c.CLA_ID, k.Code, k.print_label FROM CS_STARTPLAN sp INNER JOIN V_CS_CONTESTS c ON sp.CON_ID = c.CON_ID " +
                "INNER JOIN CS_CLASSES k WHERE k.CLA_ID=c.CLA_ID AND sp.parent=" + con_id.ToString();

            Contest con = ContestControl.Get(con_id);

            string classLabels = "";
            DataTable table = DBAccess.Connection.GetDataTable(sql);

            if (table.Rows.Count > 0)
            {
                string classIDs = "";
                foreach (DataRow dr in table.Rows)
                {
                    classIDs = classIDs + dr["CLA_ID"].ToString() + ", ";
                    classLabels = classLabels + dr["print_label"].ToString() + ", ";
                }

                classIDs = classIDs + "90, 92";

                // Removes the trailing ", " added in the loop. Example: "A, B, " becomes "A, B".
                classLabels = classLabels.Remove(classLabels.Length - 2);

                string sqlCount = "SELECT count(*) FROM V_CS_RULES WHERE single <> '-' AND DIS_ID=" + con.DIS_ID.ToString() +
                   " AND CLA_ID NOT IN (" + classIDs + ")";

                if (DBAccess.Connection.GetInt(sqlCount) == 0)
                    classLabels = "Alle";
            }
            else
                classLabels = con.Class.PrintLabel;

            table.Clear();
            table.Dispose();

            return classLabels;
        }

        /// <summary>
        /// Reads the second-run plan row of one top-level contest into a StartplanEntry, or returns
        /// null when there is no matching row; with several rows the last one wins. The duration
        /// comes from second_run_duration instead of the four duration columns.
        /// </summary>
        public static StartplanEntry GetSecondRun(int con_id)
        {
            string sql = "SELECT CS_RULES.half, CS_LOCATIONS.label As location, startdate, vp_duration , hp_duration, vp_elect_dur, hp_elect_dur, startbegin, startbreak, stands As stands, usedStands AS used, elect, man_stands_txt, second_run_duration " +
                "FROM (((CS_CONTESTS INNER JOIN CS_DISCIPLINES ON CS_CONTESTS.DIS_ID = CS_DISCIPLINES.DIS_ID) " +
                    "INNER JOIN CS_STARTPLAN2 ON CS_CONTESTS.CON_ID = CS_STARTPLAN2.CON_ID) " +
                    "LEFT JOIN CS_LOCATIONS ON CS_STARTPLAN2.LID = CS_LOCATIONS.LID) " +
                    "INNER JOIN CS_RULES ON CS_CONTESTS.CON_ID = CS_RULES.CON_ID " +
                "WHERE CS_RULES.SINGLE='E' AND (CS_STARTPLAN2.parent IS NULL OR CS_STARTPLAN2.parent=CS_STARTPLAN2.CON_ID) AND CS_RULES.preresultAsResult = false " +
                "AND CS_CONTESTS.CON_ID=" + con_id.ToString() + ";";

            StartplanEntry entry = null;
            DataTable table = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow row in table.Rows)
            {
                entry = new StartplanEntry();
                bool half = DBObjects.GetBoolean(row["half"]);
                bool elc = DBObjects.GetBoolean(row["elect"]);

                object obj = row["startbegin"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.Begin = null;
                else
                    entry.Begin = obj.ToString();

                obj = row["startbreak"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.Break = 0;
                else
                    entry.Break = (int)obj;

                // A missing date becomes a fixed date with the time 11:11:11, which Update2ndRun
                // recognizes as unset and does not write.
                obj = row["startdate"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.Date = new DateTime(2006, 1, 1, 11, 11, 11);
                else
                    entry.Date = DateTime.Parse(obj.ToString());

                obj = row["second_run_duration"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.Duration = 0;
                else
                    entry.Duration = (int)obj;

                entry.Electronic = elc;

                obj = row["location"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.Location = null;
                else
                    entry.Location = obj.ToString();

                obj = row["stands"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.Stands = 0;
                else
                    entry.Stands = (int)obj;

                obj = row["used"];
                if ((obj == null) || (obj == DBNull.Value))
                    entry.UsedStands = 0;
                else
                    entry.UsedStands = (int)obj;

                // Null and empty text both become an empty string, never null.
                obj = row["man_stands_txt"];
                if ((obj != null) && (obj != DBNull.Value) && !string.IsNullOrEmpty(obj.ToString()))
                    entry.ManualStandsText = obj.ToString();
                else
                    entry.ManualStandsText = "";
            }
            return entry;
        }
        /// <summary>
        /// Adds the edited contest's own ID to AfterEditContests if it is missing, which changes
        /// the caller's list, and then writes the entry into CS_STARTPLAN2 for each listed contest.
        /// The conditional columns and the positional parameter order are the same as in Update.
        /// </summary>
        public static void Update2ndRun(StartplanEntry _entry)
        {
            if (!_entry.AfterEditContests.Contains(_entry.ContestElement.CON_ID))
            {
                _entry.AfterEditContests.Add(_entry.ContestElement.CON_ID);
            }

            foreach (int i in _entry.AfterEditContests)
            {
                string strUpdateDate = "";
                if (!(_entry.Date.Hour == 11 && _entry.Date.Minute == 11 && _entry.Date.Second == 11)) // default value for startdate
                    strUpdateDate = "startdate='" + DBObjects.ToDate(_entry.Date)?.ToString() + "', ";

                string strUpdateBegin = "";
                if (_entry.Begin != null)
                    strUpdateBegin = "startbegin=?, ";

                string strUpdateLocation = "";
                if (_entry.LocationID > 0)
                    strUpdateLocation = "LID=" + _entry.LocationID.ToString() + ", ";

                string sql = "UPDATE CS_STARTPLAN2 SET " +
                        strUpdateLocation +
                        strUpdateDate +
                        strUpdateBegin +
                        "startbreak=" + _entry.Break.ToString() + ", " +
                        "stands=" + _entry.Stands.ToString() + ", " +
                        "usedStands=" + _entry.UsedStands.ToString() + ", " +
                        "elect=" + _entry.Electronic.ToString() + ", " +
                        "man_stands_txt=? " +
                        "WHERE CON_ID=" + i.ToString();

                System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                if (_entry.Begin != null)
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.String, (object)_entry.Begin));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(DbType.String, (object)_entry.ManualStandsText ?? ""));
                cmd.ExecuteNonQuery();
                cmd.Dispose();


            }
        }

        /// <summary>
        /// Rebuilds the second-run plan rows of a contest and of its lower contests from the
        /// first-run plan, then adjusts the per-start second-run rows in CS_START_PLAN2. The delete
        /// and the copy both select contests through the parent column of CS_STARTPLAN, so the
        /// first-run assignment must already be saved for new lower contests to be included.
        /// </summary>
        public static void Rebuild2ndRun(StartplanEntry entry2ndRun)
        {
            string sql;
            sql = "DELETE FROM CS_STARTPLAN2 WHERE CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN WHERE CON_ID = " + entry2ndRun.CON_ID + " OR PARENT = " + entry2ndRun.CON_ID + ");";
            DBAccess.Connection.Execute(sql);

            System.Threading.Thread.Sleep(1000);

            sql = "INSERT INTO CS_STARTPLAN2 SELECT * FROM CS_STARTPLAN WHERE CON_ID = " + entry2ndRun.CON_ID + " OR PARENT = " + entry2ndRun.CON_ID + ";";
            DBAccess.Connection.Execute(sql);

            // Second-run start rows of contests that were removed from the super contest are
            // deleted.
            foreach (int con_id in entry2ndRun.DeassignedContests)
            {
                sql = "DELETE FROM CS_START_PLAN2 WHERE SID in (SELECT s.SID FROM CS_STARTS s WHERE s.CON_ID=" + con_id.ToString() + ");";
                DBAccess.Connection.Execute(sql);
            }

            // Start rows are copied from the first-run plan only for contests added during the
            // edit (in AfterEditContests but not BeforeEditContests) and of the same discipline;
            // contests already present keep their second-run rows.
            foreach (int con_id in entry2ndRun.AfterEditContests)
            {
                if (entry2ndRun.ContestElement.CON_ID != con_id) // super contest
                {
                    if (!entry2ndRun.BeforeEditContests.Contains(con_id))
                        if (ContestControl.Get(con_id).DIS_ID == entry2ndRun.ContestElement.DIS_ID)
                        {
                            sql = "INSERT INTO CS_START_PLAN2 SELECT * FROM CS_START_PLAN WHERE SID in (SELECT s.SID FROM CS_STARTS s WHERE s.CON_ID=" + con_id.ToString() + ");";
                            DBAccess.Connection.Execute(sql);
                        }
                }
            }
        }

        /// <summary>
        /// Uses the first-run table CS_STARTPLAN, so the answer matches IsSuperClass.
        /// </summary>
        public static bool IsSuperClass2ndRun(int con_id)
        {
            string sql = "SELECT count(*) FROM CS_STARTPLAN WHERE PARENT=" + con_id.ToString();

            return DBAccess.Connection.GetInt(sql) > 0;
        }

        /// <summary>
        /// Also reads CS_STARTPLAN; for a super contest the result contains its own ID.
        /// </summary>
        public static List<int> GetLowerClasses2ndRun(int con_id)
        {
            string sql;

            sql = "SELECT CON_ID FROM CS_STARTPLAN WHERE parent=" + con_id.ToString();

            DataTable table = DBAccess.Connection.GetDataTable(sql);

            List<int> childs = new List<int>();

            foreach (DataRow dr in table.Rows)
            {
                childs.Add(DBObjects.GetInt(dr["CON_ID"]));

            }
            table.Dispose();

            return childs;
        }

        /// <summary>
        /// Builds an export selection table like GetPrintOverview: one row per super contest or
        /// unassigned single 'E' contest with at least one start, with combined class codes and
        /// starter counts for super contests. Unlike the print table, counts have no renounce
        /// filter, rows are not caught on error, and the Parent column holds the contest's own ID.
        /// </summary>
        public static DataTable GetExportOverview()
        {
            string sql;
            sql = "SELECT DISTINCT sp.parent, d.DIS_ID, d.Code AS Disziplin, sp.CON_ID, c.CLA_ID, " +
                "sp.startdate AS Datum, d.label AS Name, l.label AS Ort, r.single " +
                "FROM (((CS_DISCIPLINES d INNER JOIN CS_CONTESTS c ON d.DIS_ID = c.DIS_ID) " +
                                            "INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID) " +
                                            "INNER JOIN CS_LOCATIONS l ON sp.LID = l.LID) " +
                                            "INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID " +
                "WHERE sp.CON_ID=sp.parent OR (sp.parent IS NULL AND r.single='E') " +
                "ORDER BY d.DIS_ID";
            DataTable table = DBAccess.Connection.GetDataTable(sql);

            DataTable newTable = new DataTable();
            newTable.Columns.Add("Exportieren", Type.GetType("System.Boolean"));
            newTable.Columns.Add("ID");
            newTable.Columns.Add("Disziplin");
            newTable.Columns.Add("Altersklasse(n)");
            newTable.Columns.Add("Bezeichnung");
            newTable.Columns.Add("Ort");
            newTable.Columns.Add("Datum");
            newTable.Columns.Add("Starter");
            newTable.Columns.Add("Parent");

            foreach (DataRow dr in table.Rows)
            {
                Contest contest = ContestControl.Get(DBObjects.GetInt(dr["CON_ID"]));

                int count = 0;

                sql = "SELECT sp.CON_ID, c.CLA_ID, c.CLA_Code, Count(s.SID) AS Starter " +
                      "  FROM CS_STARTPLAN sp INNER JOIN CS_STARTS s ON sp.CON_ID = s.CON_ID " +
                      "       INNER JOIN V_CS_CONTESTS c ON sp.CON_ID=c.CON_ID " +
                      " WHERE parent = " + contest.CON_ID.ToString() + " " +
                      " GROUP BY sp.CON_ID;";
                DataTable sub = DBAccess.Connection.GetDataTable(sql);
                // string.Join puts the separator only between codes, so there is no trailing comma
                // to remove.
                string code = string.Join(", ", from DataRow row in sub.Rows select row["CLA_Code"]);
                count = sub.Rows.Cast<DataRow>().Sum(row => DBObjects.GetInt(row["Starter"]));

                sub.Dispose();
                sub = null;

                // An empty code means no row names this contest as parent with a start, so the
                // contest's own class code and all of its own starts are used.
                if (code.Length == 0)
                {
                    code = contest.Class.Code;

                    string sqlCount = "SELECT Count(SID) FROM CS_STARTS WHERE CON_ID=" + contest.CON_ID.ToString();
                    count = DBAccess.Connection.GetInt(sqlCount);
                }


                if (count > 0)
                {
                    object[] row = {false,
                                    dr["CON_ID"],
                                    dr["Disziplin"],
                                    code,
                                    dr["Name"],
                                    dr["Ort"],
                                    DBObjects.GetDate(dr["Datum"]).ToString("dd.MM.yyy"),
                                    count,
                                    contest.CON_ID
                                };

                    newTable.Rows.Add(row);
                }
            }

            table.Dispose();

            return newTable;
        }
    }
}
