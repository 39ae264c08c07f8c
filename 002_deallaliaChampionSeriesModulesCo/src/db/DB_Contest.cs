/*
 * Reads contests from the V_CS_CONTESTS view into Contest objects, reads and replaces the contest
 * code mappings in CS_CONTESTMAPPING, and builds a start plan for one contest from several joined
 * tables. It also finds the contests that members of given clubs start in. Every method builds its
 * SQL as a string and runs it through DBAccess.Connection, and the class keeps no state between
 * calls. Text values placed in SQL have single quotes doubled; ids are inserted as plain numbers.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Framework.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	public class DB_Contest
	{
        /// <summary>
        /// Builds the query text without running it; the caller executes it or embeds it in larger
        /// SQL.
        /// </summary>
        public static string GetContestSelect(int dis_id, int cla_id)
        {
            return String.Format("SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID={0} AND CLA_ID={1}", dis_id, cla_id);
        }

        /// <summary>
        /// Of the contest readers here, only this one also fills PrintLabel. Ordering by con_code
        /// makes the list follow code order.
        /// </summary>
        internal static List<Contest> GetAllContests()
        {
            string sql = "SELECT * FROM V_CS_CONTESTS ORDER BY con_code";
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            List<Contest> contestsList = new List<Contest>();
            foreach (DataRow row in dt.Rows)
            {
                Contest c = new Contest()
                {
                    CON_ID = DBObjects.GetInt(row["con_id"]),
                    CLA_ID = DBObjects.GetInt(row["cla_id"]),
                    DIS_ID = DBObjects.GetInt(row["dis_id"]),
                    Code = DBObjects.GetString(row["con_code"]),
                    Label = DBObjects.GetString(row["label"]),
                    PrintLabel = DBObjects.GetString(row["print_label"])

                };
                contestsList.Add(c);
            }
            return contestsList;
        }

        /// <summary>
        /// Maps columns the same way as GetAllContests, filtered by discipline id, but leaves
        /// PrintLabel at the Contest default.
        /// </summary>
        internal static List<Contest> GetContests(int dis_id)
        {
            string sql = String.Format("SELECT * FROM V_CS_CONTESTS WHERE dis_id={0} ORDER BY con_code", dis_id);
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            List<Contest> contestsList = new List<Contest>();
            foreach (DataRow row in dt.Rows)
            {
                Contest c = new Contest()
                {
                    CON_ID = DBObjects.GetInt(row["con_id"]),
                    CLA_ID = DBObjects.GetInt(row["cla_id"]),
                    DIS_ID = DBObjects.GetInt(row["dis_id"]),
                    Code = DBObjects.GetString(row["con_code"]),
                    Label = DBObjects.GetString(row["label"])
                };
                contestsList.Add(c);
            }
            return contestsList;
        }

        /// <summary>
        /// The loop overwrites c on each row, so if several rows match, the last one is returned.
        /// With no rows the result is null.
        /// </summary>
        public static Contest GetContest( int con_id)
        {
            string sql = "SELECT * FROM V_CS_CONTESTS WHERE CON_ID=" + con_id.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            Contest c = null;
            foreach (DataRow row in dt.Rows)
            {
                c = new Contest()
                {
                    CON_ID = DBObjects.GetInt(row["con_id"]),
                    CLA_ID = DBObjects.GetInt(row["cla_id"]),
                    DIS_ID = DBObjects.GetInt(row["dis_id"]),
                    Code = DBObjects.GetString(row["con_code"]),
                    Label = DBObjects.GetString(row["label"])
                };
            }
            return c;
        }

        /// <summary>
        /// As with the single-id overload, the last matching row wins and no match returns null.
        /// </summary>
        public static Contest GetContest(int dis_id, int cla_id)
        {
            string sql = "SELECT * FROM V_CS_CONTESTS WHERE DIS_ID=" + dis_id.ToString() + " AND CLA_ID=" + cla_id.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            Contest c = null;
            foreach (DataRow row in dt.Rows)
            {
                c = new Contest()
                {
                    CON_ID = DBObjects.GetInt(row["con_id"]),
                    CLA_ID = DBObjects.GetInt(row["cla_id"]),
                    DIS_ID = DBObjects.GetInt(row["dis_id"]),
                    Code = DBObjects.GetString(row["con_code"]),
                    Label = DBObjects.GetString(row["label"])
                };
            }
            return c;
        }

        public static List<ContestMapping> GetAllContestMappings()
        {
            List<ContestMapping> mappingList = new List<ContestMapping>();

            // Ordering by original_contest fixes the order in which mappings are shown and later
            // written back.
            DataTable dt = DBAccess.Connection.GetDataTable("SELECT * FROM CS_CONTESTMAPPING ORDER BY original_contest");
            foreach (DataRow row in dt.Rows)
            {
                // ToString on a DBNull cell gives an empty string, so null codes become "" rather
                // than null.
                mappingList.Add(
                    new ContestMapping(
                        row["original_contest"].ToString(),
                        row["mapped_contest"].ToString()));
            }
            return mappingList;
        }

        public static ContestMappingList GetMappingBindingList()
        {
            var mappings = DB_Contest.GetAllContestMappings();            
            // When the table is empty, a single blank mapping is added, so the returned list
            // always holds at least one entry.
            if (mappings.Count == 0)
            {
                mappings.Add(new ContestMapping("", ""));
            }
            return new ContestMappingList(mappings);
        }

        /// <summary>
        /// Returns the original codes mapped onto code as quoted, comma-separated SQL literals with
        /// embedded quotes doubled. For example, rows A and B give 'A','B'. A null code is matched
        /// as an empty string.
        /// </summary>
        public static string GetMappingsString(string code)
        {
            DataTable dt = DBAccess.Connection.GetDataTable("SELECT * FROM CS_CONTESTMAPPING WHERE mapped_contest='" + (code ?? "").Replace("'", "''") + "'");

            string ret = "";
            foreach (DataRow row in dt.Rows)
            {
                ret += "'" + row["original_contest"].ToString().Replace("'", "''") + "'";
                ret += ",";
            }
            // Strips the trailing comma. With no rows, ret is still empty and the literal 1 is
            // returned instead, so the result is never empty text.
            if(ret.Length > 1)
            {
                ret = ret.Substring(0, ret.Length - 1);
            }
            else
            {
                ret = "1";
            }
            return ret;
        }

        public static void SetMappings(ContestMappingList mappingListBinding)
        {
            // Replaces the whole table: every row is deleted first, then one row is inserted per
            // list entry, so afterwards the table matches the passed list.
            DBAccess.Connection.Execute("DELETE FROM CS_CONTESTMAPPING");

            // Cast and ToList copy the bound entries into a plain list before the inserts run.
            foreach (ContestMapping mapping in mappingListBinding.Cast<ContestMapping>().ToList())
            {
                string sql = "INSERT INTO CS_CONTESTMAPPING(original_contest, mapped_contest) VALUES ('" + (mapping.OriginalCode ?? "").Replace("'", "''") + "','" + (mapping.MappedCode ?? "").Replace("'", "''") + "')";
                DBAccess.Connection.Execute(sql);                
            }
        }


        public static ContestStartplan GetContestStartplan(int con_id, bool secondRun)
        {
            // second runs are only admitted to certain contest types
            if (secondRun && !DB_Disciplines.IsSecondRunContest(con_id)) return null;

            // secondRun picks CS_STARTPLAN2 instead of CS_STARTPLAN. The inner joins mean a
            // contest lacking a start plan, discipline or rules row yields no result and therefore
            // null. The left join lets location be DBNull.
            String sql = "SELECT c.CON_ID, c.DIS_ID, c.CLA_ID, c.CON_code, c.label, l.label as location, startdate, startbegin, " + (
                "vp_duration, hp_duration, vp_elect_dur, hp_elect_dur, " +
                "half, startbreak, stands, elect, usedStands, man_stands_txt, " +
                "second_run, second_run_duration") +
                " FROM V_CS_CONTESTS c " +
                "INNER JOIN CS_STARTPLAN" + (secondRun ? "2" : "") + " s ON c.CON_ID=s.CON_ID " +
                "INNER JOIN CS_DISCIPLINES d ON c.DIS_ID=d.DIS_ID " +
                "INNER JOIN CS_RULES r ON r.CON_ID=c.CON_ID " +
                "LEFT JOIN CS_LOCATIONS l ON l.LID=s.LID " +
                "WHERE c.CON_ID=" + con_id.ToString();

            DataTable dt = DBAccess.Connection.GetDataTable(sql);

            // Only the first returned row is used.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // half and elect together choose which of the four first-run duration columns is
                // read.
                bool half = DBObjects.GetBoolean(row["half"]);
                bool elect = DBObjects.GetBoolean(row["elect"]);
                // DBNull fields fall back to " - " for location and date text, DateTime.MinValue
                // for StartDate, "00:00" for Begin, and 0 or "" elsewhere. The direct (int) casts
                // need those columns to arrive as Int32, or an InvalidCastException is thrown.
                ContestStartplan c = new ContestStartplan()
                {
                    CON_ID = DBObjects.GetInt(row["CON_ID"]),
                    CLA_ID = DBObjects.GetInt(row["CLA_ID"]),
                    DIS_ID = DBObjects.GetInt(row["DIS_ID"]),
                    Code = DBObjects.GetString(row["CON_code"]),
                    Label = DBObjects.GetString(row["label"]),
                    Location = row["location"] == System.DBNull.Value ? " - " : DBObjects.GetString(row["location"]),
                    Date = row["startdate"] == System.DBNull.Value ? " - " : DBObjects.GetDate(row["startdate"]).ToShortDateString(),
                    StartDate = row["startdate"] == System.DBNull.Value ? DateTime.MinValue : DBObjects.GetDate(row["startdate"]),
                    Begin = row["startbegin"] == System.DBNull.Value ? "00:00" : DBObjects.GetString(row["startbegin"]),
                    Break = row["startbreak"] == System.DBNull.Value? 0 : (int) row["startbreak"],
                    Stands = row["stands"] == System.DBNull.Value ? 0 : (int)row["stands"],
                    UsedStands = row["usedStands"] == System.DBNull.Value ? 0 : (int)row["usedStands"],
                    ManualStandsTxt = row["man_stands_txt"] == System.DBNull.Value ? "" : row["man_stands_txt"].ToString()
                };

                if (!secondRun)
                {
                    // For example, half true and elect false reads hp_duration, while half false
                    // and elect true reads vp_elect_dur.
                    if (half)
                    {
                        if (elect)
                        {
                            c.Duration = row["hp_elect_dur"] == System.DBNull.Value ? 0 : (int)row["hp_elect_dur"];
                        }
                        else
                        {
                            c.Duration = row["hp_duration"] == System.DBNull.Value ? 0 : (int)row["hp_duration"];
                        }
                    }
                    else
                    {
                        if (elect)
                        {
                            c.Duration = row["vp_elect_dur"] == System.DBNull.Value ? 0 : (int)row["vp_elect_dur"];
                        }
                        else
                        {
                            c.Duration = row["vp_duration"] == System.DBNull.Value ? 0 : (int)row["vp_duration"];
                        }
                    }
                }
                else
                {
                    // A second run ignores half and elect and always uses second_run_duration.
                    c.Duration = row["second_run_duration"] == System.DBNull.Value ? 0 : (int)row["second_run_duration"];
                }
                dt.Dispose();
                return c;
            }
            dt.Dispose();
            return null;
        }

        #region Contests by club selection
        internal static List<Contest> GetContestsByClubs(List<Club> clubs)
        {
            // An empty club list returns early, because joining no VIDs would leave an empty IN ()
            // and invalid SQL.
            if (clubs.Count == 0) return new List<Contest>();
            // Links starts to clubs through memberships. One id is returned per matching start, so
            // a contest with several starts from the given clubs appears more than once.
            String query = @"
                SELECT CS_CONTESTS.con_id AS con_id
                  FROM CS_STARTS
                       INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP    = CS_MEMBERSHIPS.WKP
                       INNER JOIN CS_PERSONS     ON CS_PERSONS.PID   = CS_MEMBERSHIPS.PID
                       INNER JOIN CS_CLUBS       ON CS_CLUBS.VID     = CS_MEMBERSHIPS.VID
                       INNER JOIN CS_CONTESTS    ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID
                 WHERE CS_CLUBS.VID in (" + String.Join(",", clubs.Select((Club club) => { return club.VID; })) + @")
            ";
            
            DataTable table = DBAccess.Connection.GetDataTable(query);
            
            // Reads only the contest ids. The full Contest objects are built afterwards by
            // ContestControl.GetContestsByIDs.
            List<int> conIds = table.Rows.Cast<DataRow>().Select(row => DBObjects.GetInt(row["con_id"])).ToList();
            
            table.Dispose();
            table = null;

            return ContestControl.GetContestsByIDs(conIds);
        }
        #endregion
    }        
}
