/*
 * Reads a forwarded exchange file, an SQLite database, through its own connection and copies its
 * content into the local database through DBAccess and the DB_* helpers. The content covers
 * disciplines, rules, limits, members, starts, teams, start plan, placeholders, locations and
 * final settings. The import handler supplies the import mode and the contests chosen, and most
 * loaders loop over ContestToImport. Decisions about members, starts and teams are written back
 * into the file's CS_RTRANSM table, and later loaders and import steps query that table to set
 * error codes or to skip entries. Open must succeed before any query, and Init must run before the
 * loaders, because they look up AllDisciplines, AllClasses and AllContests. Start and team numbers
 * come from cached lists of taken numbers, and those lists last across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Database;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.Utils;
using DB = de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.exchange.import
{
    /// <summary>
    /// Holds the connection to the exchange file and the lists read from it. Dispose closes the
    /// connection and empties those lists, but it does not set them back to null.
    /// </summary>
    public class ImportDataSource:IDisposable {

        /// <summary>
        /// Filled once by Init from the exchange file's CS_DISCIPLINES. GetContests resolves each
        /// contest's Discipline from this list, so the contests share these instances.
        /// </summary>
        public List<Discipline> AllDisciplines {get; private set;}
        /// <summary>
        /// Filled once by Init from the exchange file's CS_CLASSES, ordered by code. It is null if
        /// reading failed, and GetContests then fails as well.
        /// </summary>
        public List<CSClass> AllClasses {get; set;}
        /// <summary>
        /// These are the forwarded contests listed under CONTEST in CS_RTRANSM. GetStarter,
        /// GetTeams, GetRules and GenerateStartplanEntries look up contests here by forwarded
        /// CON_ID or by code.
        /// </summary>
        public List<ImportContest> AllContests {get; private set;}
        /// <summary>
        /// Assigned from outside this class. RecalcStartnumber, GetTeams and SetNoticedStarts read
        /// it, so it must be set before they run; GetTeams attaches these same objects to teams.
        /// </summary>
        public List<ImportStarter> LoadedStarter;
        /// <summary>
        /// Assigned from outside this class. TeamSummary selects the teams ready for import from
        /// it.
        /// </summary>
        public List<ImportTeam> LoadedTeams;
        /// <summary>
        /// Supplies DBFile for Open and ErrorParent for the alert shown when opening fails. It must
        /// be set before Open.
        /// </summary>
        public ExternCSConfig Config { get; set; }

        /// <summary>
        /// Cached numbering mode. While it is still None, each allocation reads the
        /// "StartnumberMode" setting again from the local database.
        /// </summary>
        PublicConstants.Configurator.StartnumberMode startnumberMode = PublicConstants.Configurator.StartnumberMode.None;

        private readonly ImportHandler importHandler;
        /// <summary>
        /// Used only by Open to create the connection to the exchange file. Local writes go through
        /// DBAccess.Connection instead.
        /// </summary>
        private readonly de.allalia.Framework.Database.DataAdapter dataAdapter;
        /// <summary>
        /// Connection to the exchange file. It is null while closed. Every read from the forwarded
        /// data and every CS_RTRANSM write goes through it.
        /// </summary>
        private Connection fwd_connection = null;

        /// <summary>
        /// Backing field of RTRANSM_Members. ResetRetransMember empties it when the membership
        /// decisions are deleted.
        /// </summary>
        List<ImportPerson> rtransm_members = null;
        private readonly List<ImportStarter> rtransm_starts;
        /// <summary>
        /// Start numbers already used in the local CS_STARTS table, loaded on the first allocation
        /// and then kept.
        /// </summary>
        List<int> lstExistingSIDs = null;
        /// <summary>
        /// Start numbers handed out during this exchange. It is loaded from the ALLOCATION/"SID"
        /// rows of CS_RTRANSM and grows with each allocation. ResetRetransStarts sets it to null so
        /// that it is reloaded.
        /// </summary>
        List<int> lstAllocatedSIDs = null;
        /// <summary>
        /// Start numbers present in the exchange file's CS_STARTS. They are reserved only when the
        /// allocator is asked to respect forwarded numbers.
        /// </summary>
        List<int> lstForwardedSIDs = null;
        /// <summary>
        /// Sorted first start numbers of the discipline groups above the current one, rebuilt on
        /// each per-group allocation. Its first entry is the limit for the region-conflict warning.
        /// </summary>
        private List<int> lstStartnumberGroups = null;

        /// <summary>
        /// Backing list of TeamSummary. It is kept between calls unless a recalculation is
        /// requested.
        /// </summary>
        List<ImportTeam> rtransm_teams = null;
        /// <summary>
        /// Team numbers already used in the local CS_TEAMS table, loaded once.
        /// </summary>
        List<int> lstExistingTIDs = null;
        /// <summary>
        /// Team numbers handed out during this exchange, taken from the ALLOCATION/"TID" rows of
        /// CS_RTRANSM.
        /// </summary>
        List<int> lstAllocatedTIDs = null;
        /// <summary>
        /// Team numbers present in the exchange file's CS_TEAMS table.
        /// </summary>
        List<int> lstForwardedTIDs = null;

        /// <summary>
        /// Created on first access through StartplanEntries. GenerateStartplanEntries appends to
        /// it.
        /// </summary>
        private List<StartplanEntry> _startplan_entries = null;

        /// <summary>
        /// Created on first access through Locations. ImportStartplanEntry searches it to map
        /// forwarded location ids to local ones.
        /// </summary>
        private List<ImportLocation> _locations = null;
        /// <summary>
        /// Must be set to true through LocationsSaved before ImportStartplanEntry runs. Otherwise
        /// every start plan entry fails with a message.
        /// </summary>
        private bool _locations_saved = false;

        private List<ImportFinalSettings> importFinalSettings = null;


        /// <summary>
        /// The constructor does not open the file. Config must be assigned and Open called before
        /// any method that queries fwd_connection.
        /// </summary>
        public ImportDataSource(ImportHandler importHandler) {
            this.importHandler=importHandler;
            dataAdapter = new de.allalia.Framework.Database.DataAdapter();
        }


        /// <summary>
        /// Closes first so that the file connection is released, then empties the lists. Because
        /// the lists stay non-null, a later Init will not reload them.
        /// </summary>
        public void Dispose() {
            Close();
            if (AllContests != null) AllContests.Clear();
            if (AllClasses !=null) AllClasses.Clear();
            if (AllDisciplines!=null) AllDisciplines.Clear();
            if (LoadedTeams != null) LoadedTeams.Clear();
            if (LoadedStarter != null) LoadedStarter.Clear();
            if (rtransm_members != null) rtransm_members.Clear();
            if (rtransm_starts != null) rtransm_starts.Clear();
            if (rtransm_teams != null) rtransm_teams.Clear();
            if (_locations != null) _locations.Clear();
            if (_startplan_entries != null) _startplan_entries.Clear();
        }


        /// <summary>
        /// A connection that is still open is closed first, so repeated calls never leave two
        /// handles on the file. Returns true when the adapter returned a connection, and false
        /// after showing an alert with the exception text.
        /// </summary>
        public bool Open() {
            if (fwd_connection != null) {
                fwd_connection.Close();
                fwd_connection=null;
            }
            bool success;
            try {
                fwd_connection=dataAdapter.Open(de.allalia.Framework.Database.Constants.DbType.SQLITE, Config.DBFile, null);
                success=true;
            }catch (Exception ex) {
                // Closes any connection that was partly set up, so that a failed Open leaves
                // fwd_connection null, as Close expects.
                if (fwd_connection != null) fwd_connection.Close();
                fwd_connection=null;
                ModuleContext.Instance.MessageBoxes.LogAlert(Config.ErrorParent, this, "Weitermeldungs-Datei konnte nicht geöffnet werden!\n"+ex.Message);
                success=false;
            }
            return success;
        }


        /// <summary>
        /// Closes, then polls every 10 ms until the underlying SQLiteConnection reports Closed or
        /// is gone. Only then does it close again and drop the reference, so callers continue only
        /// after the connection is shut.
        /// </summary>
        public void Close() {
            if (fwd_connection != null) {
                fwd_connection.Close();
                while (fwd_connection.SQLiteConnection != null && fwd_connection.SQLiteConnection.State != ConnectionState.Closed) {
                    // Pumps the Windows message queue while waiting, so the UI thread keeps
                    // handling its events during the wait.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                fwd_connection.Close();
                fwd_connection=null;
            }
        }


        /// <summary>
        /// Reads one value from the exchange file's CS_SETTINGS, with the parameter name bound as a
        /// string. Any failure, including a missing connection, gives the same result as a missing
        /// row: DBObjects.GetString(null, null).
        /// </summary>
        public string GetStringParam(string param) {
            string sql = "Select val from CS_SETTINGS where param=?";
            try {
                DbCommand cmd = fwd_connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)param));
                object val = cmd.ExecuteScalar();
                cmd.Dispose();
                return DBObjects.GetString(val, null);
            }catch {
                return DBObjects.GetString(null, null);
            }
        }


        /// <summary>
        /// Loads each list only while it is null, so repeated calls cost nothing. The order
        /// matters, because GetContests resolves Discipline and Class through AllDisciplines and
        /// AllClasses.
        /// </summary>
        public void Init() {
            if (AllDisciplines == null)
                this.AllDisciplines = GetDisciplines();
            if (AllClasses == null)
                this.AllClasses = GetClasses();
            if (AllContests == null)
                this.AllContests = GetContests();
        }


        /// <summary>
        /// If the file has no CS_ADDRESSES rows at all, one row per club is created with paysmanual
        /// true; print options are seeded the same way. LoadMembers inner-joins CS_ADDRESSES, so
        /// without these rows members of clubs that have no address row would drop out. GetInt
        /// returns -1 on a query error, and nothing is then inserted.
        /// </summary>
        internal void FixMissingAddresses() {
            if (fwd_connection.GetInt("SELECT count(*) FROM CS_ADDRESSES", -1) == 0)
                fwd_connection.Execute("INSERT INTO CS_ADDRESSES(VID, paysmanual) SELECT VID, true FROM CS_CLUBS;");
            if (fwd_connection.GetInt("SELECT count(*) FROM CS_CLUBS_PRINT_OPTIONS", -1) == 0)
                fwd_connection.Execute("INSERT INTO CS_CLUBS_PRINT_OPTIONS (VID) SELECT VID FROM CS_CLUBS;");
        }


        #region EXPORT

        /// <summary>
        /// Reads every class from the exchange file, ordered by code. Sex and Type are cast
        /// straight from the stored integers. Any error is logged and null is returned.
        /// </summary>
        private List<CSClass> GetClasses() {
            try {
                string sql = "SELECT CLA_ID, CLS_ID, code, label, print_label, min_date, max_date, sex, injured, type " +
                             "  FROM CS_CLASSES " +
                             " ORDER BY Code";
                DataTable dt = fwd_connection.GetDataTable(sql);
                List<CSClass> lst = new List<CSClass>();
                foreach (DataRow row in dt.Rows) {
                    CSClass _cl = new CSClass {
                        CLA_ID = DBObjects.GetInt(row["CLA_ID"]),
                        CLS_ID = DBObjects.GetInt(row["CLS_ID"]),
                        Code = DBObjects.GetString(row["code"]),
                        Label = DBObjects.GetString(row["label"]),
                        PrintLabel = DBObjects.GetString(row["print_label"]),
                        Sex = (ObjectConstants.DB.Sex)DBObjects.GetInt(row["sex"]),
                        Injured = DBObjects.GetBoolean(row["injured"]),
                        MinDate = DBObjects.GetDate(row["min_date"]),
                        MaxDate = DBObjects.GetDate(row["max_date"]),
                        Type = (CSClass.ClassType)DBObjects.GetInt(row["type"])
                    };
                    lst.Add(_cl);
                }
                dt.Dispose();
                return lst;
            }catch (Exception ex) {
                Log.Err.WriteLine(this, "error reading classes: "+ex.Message);
                return null;
            }
        }


        /// <summary>
        /// In JOIN_CSEXP mode every contest of the file is first written into CS_RTRANSM as CONTEST
        /// with value 'true', so the following select returns all of them. In the other modes only
        /// contests already listed there are returned. Any error is logged and null is returned.
        /// </summary>
        private List<ImportContest> GetContests() {
            try {
                List<ImportContest> lst = new List<ImportContest>();
                string SQL;

                if (importHandler.ImportMode == ImportModes.JOIN_CSEXP) {
                    SQL = @"INSERT INTO CS_RTRANSM(RTM_TYPE, RTM_TXT, RTM_VAL, RTM_DATE)
                            SELECT "+((int)DB.RTM_OBJECT_TYPE.CONTEST)+", "+
                            @"     CON_CODE, 'true', datetime('now')
                              FROM V_CS_CONTESTS;";
                    fwd_connection.Execute(SQL);
                }

                // The join with CS_DISCIPLINES serves the sort order: discipline group first, then
                // contest code. A contest whose discipline is missing is left out.
                SQL = "SELECT c.CON_ID, c.DIS_ID, c.CLA_ID, c.CON_Code AS Code, c.Label, c.Print_Label" +
                      "  FROM V_CS_CONTESTS c, CS_DISCIPLINES d" +
                      " WHERE d.dis_id = c.dis_id" +
                      "   AND c.con_code IN (SELECT RTM_TXT FROM CS_RTRANSM " +
                      "                       WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.CONTEST)+") " +
                      " ORDER BY d.group_id, c.con_code ASC;";
                foreach (DataRow row in fwd_connection.GetDataTable(SQL).Rows) {
                    ImportContest contest = new ImportContest {
                        CON_ID = DBObjects.GetInt(row["CON_ID"]),
                        DIS_ID = DBObjects.GetInt(row["DIS_ID"]),
                        CLA_ID = DBObjects.GetInt(row["CLA_ID"]),
                        Code = DBObjects.GetString(row["code"]),
                        Label = DBObjects.GetString(row["label"]),
                        PrintLabel = DBObjects.GetString(row["print_label"])
                    };
                    // Discipline and Class point to the shared instances from AllDisciplines and
                    // AllClasses, or are null when the forwarded id has no match.
                    contest.Discipline = AllDisciplines.Find(d => d.DIS_ID==contest.DIS_ID);
                    contest.Class = AllClasses.Find(c => c.CLA_ID == contest.CLA_ID);
                    lst.Add(contest);
                }
                return lst;
            }catch (Exception ex) {
                Log.Err.WriteLine(this, "error reading contests: "+ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Reads the DB_NAME setting of the exchange file. An empty value yields "Nicht angegeben";
        /// any other value is passed through CryptUtil.DecryptMessage.
        /// </summary>
        public string GetSender() {
            string sql = "SELECT val FROM CS_SETTINGS WHERE param='" + PublicConstants.Settings.Names.DB_NAME + "'";
            sql = fwd_connection.GetString(sql);
            if (string.IsNullOrEmpty(sql))
                return "Nicht angegeben";
            return CryptUtil.DecryptMessage(sql);
        }


        /// <summary>
        /// Returns the raw rule rows for the chosen contests. With no contest chosen, the clause is
        /// "1=2" and the table is empty.
        /// </summary>
        public DataTable GetRules() {
            string sql = "SELECT c.CON_ID, c.CON_Code, c.label, r.single, r.team, r.half" +
                         "  FROM V_CS_CONTESTS c" +
                         " INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID" +
                         " WHERE " + GetCurrentContestsClause("c") + 
                         " ORDER BY r.CON_ID;";
            return fwd_connection.GetDataTable(sql);
        }


        /// <summary>
        /// Builds one rule per row. With new_ids, the contest is looked up locally by DIS_ID and
        /// CLA_ID. Otherwise it comes from the chosen contests by forwarded CON_ID, and, when a
        /// discipline filter is given, from AllContests, because that filter can return contests
        /// that were not chosen. CON_ID takes the id of the contest found this way, while Contest
        /// always holds the forwarded contest.
        /// </summary>
        public List<ImportContestRule> GetRules(bool new_ids, int? dis_id = null) {
            string sql = "SELECT c.CON_ID, c.DIS_ID, c.CLA_ID, c.CON_Code, c.label, r.single, r.team, r.half" +
                         "  FROM V_CS_CONTESTS c" +
                         " INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID" +
                         " WHERE " + GetCurrentContestsClause("c", dis_id) + 
                         " ORDER BY r.CON_ID;";
            DataTable dt = fwd_connection.GetDataTable(sql);
            List<ImportContestRule> lst = new List<ImportContestRule>();
            BaseContest bc;
            foreach (DataRow row in dt.Rows) {
                if (new_ids) {
                    int dis = DBObjects.GetInt(row["DIS_ID"]);
                    int cla = DBObjects.GetInt(row["CLA_ID"]);
                    bc = DB_Contest.GetContest(dis, cla);
                }else {
                    bc = importHandler.ContestToImport.Find(c => c.CON_ID == DBObjects.GetInt(row["CON_ID"]));
                    if (bc == null && dis_id.HasValue)
                        bc = importHandler.ImportDataSource.AllContests.Find(c => c.CON_ID == DBObjects.GetInt(row["CON_ID"]));
                }
                var cr = new ImportContestRule {
                    CON_ID = bc.CON_ID,
                    Single = DBObjects.GetString(row["single"]),
                    Team = DBObjects.GetString(row["team"]),
                    HalfProgram = DBObjects.GetBoolean(row["half"]),
                    Contest = importHandler.ImportDataSource.AllContests.Find(c => c.CON_ID == DBObjects.GetInt(row["CON_ID"]))
                };
                lst.Add(cr);
            }
            dt.Clear(); //memory release
            dt = null;

            return lst;
        }


        /// <summary>
        /// Returns true when at least one rule row exists for the discipline and class. GetString
        /// returns the default "-" when there is no row, so a missing rule gives false, and so does
        /// a stored single value of exactly "-".
        /// </summary>
        public bool IsRuleOpen(int dis_id, int cla_id) {
            string sql = "SELECT r.single" +
                         "  FROM V_CS_CONTESTS c" +
                         " INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID" +
                         " WHERE " + string.Format("c.dis_id={0} AND cla_id={1} ", dis_id, cla_id) + 
                         " ORDER BY r.CON_ID;";
            return !fwd_connection.GetString(sql, "-").Equals("-");
        }


        /// <summary>
        /// Like GetRules with new_ids, but for CS_LIMIT. Without new_ids, the contest is looked up
        /// only among the chosen contests. A NULL limit is read as 0.
        /// </summary>
        public List<ImportLimit> GetLimits(bool new_ids) {
            string sql = "SELECT l.CON_ID, c.DIS_ID, c.CLA_ID, c.CON_Code, l.SINGLE_LIMIT, l.TEAM_LIMIT" +
                         "  FROM CS_LIMIT l" +
                         " INNER JOIN V_CS_CONTESTS c ON l.CON_ID=c.CON_ID" +
                         " WHERE " + GetCurrentContestsClause("c") + 
                         " ORDER BY l.CON_ID;";
            DataTable dt = fwd_connection.GetDataTable(sql);
            List<ImportLimit> lst = new List<ImportLimit>();
            BaseContest bc;
            foreach (DataRow row in dt.Rows) {

                if (new_ids) {
                    int dis = DBObjects.GetInt(row["DIS_ID"]);
                    int cla = DBObjects.GetInt(row["CLA_ID"]);
                    bc = DB_Contest.GetContest(dis, cla);
                }else {
                    bc = importHandler.ContestToImport.Find(c => c.CON_ID == DBObjects.GetInt(row["CON_ID"]));
                }
                // ImportLimit treats a limit of 0 as "no limit" and writes "-" for it.
                var il = new ImportLimit(bc, 
                        DBObjects.GetDecimal(row["SINGLE_LIMIT"], 0.0M),
                        DBObjects.GetDecimal(row["TEAM_LIMIT"], 0.0M));
                lst.Add(il);
            }
            dt.Clear(); //memory release
            dt = null;
            return lst;
        }


        /// <summary>
        /// Builds the WHERE part that limits a query to the chosen contests. Example: chosen
        /// CON_IDs 4 and 7 with syn "c" give "c.CON_ID in (4, 7) ". With dis_id 3 the result is
        /// "c.DIS_ID = 3 ". When nothing is chosen, the result is "1=2 " in both cases, so the
        /// query returns no rows.
        /// </summary>
        private string GetCurrentContestsClause(string syn, int? dis_id = null) {
            if (importHandler.ContestToImport.Count == 0) return "1=2 ";
            string c;
            if (dis_id==null)
                c = syn + ".CON_ID in ("+string.Join(", ", 
                        from contest in importHandler.ContestToImport select contest.CON_ID) 
                     +") ";
            else
                c = string.Format("{0}.DIS_ID = {1} ", syn, dis_id);
            return c;
        }


        /// <summary>
        /// Writes into the local database, keyed by the rule's CON_ID. The labels are bound as
        /// parameters in the order single, team, and HalfProgram is inlined as text. Returns null
        /// on success or a message for the import protocol; the exception is only logged.
        /// </summary>
        public string ImportRule(ImportContestRule _rule) {
            try {
                string sql = "UPDATE CS_RULES SET "+
                             "single=?, "+
                             "half="+_rule.HalfProgram+", "+
                             "team=?"+
                             " WHERE CON_ID="+_rule.CON_ID+";";
                DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_rule.Single));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_rule.Team));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
				return null;
            } catch (Exception ex) {
                Log.Err.WriteLine(this, "Import rule "+_rule.CON_ID+" failed: "+ex.Message);
                return "FEHLER: Regelwerk für Wettkampf "+ _rule.Contest +" wurde nicht übernommen";
            }
        }


        /// <summary>
        /// Writes the limits as text into the local CS_LIMIT table. A limit of 0 becomes "-". Any
        /// other value has commas replaced by dots, so 9.5 printed as "9,5" under a culture with a
        /// decimal comma is stored as "9.5".
        /// </summary>
        public string ImportLimit(ImportLimit _limit) {
            string newSingleLimit, newTeamLimit;
            if (_limit.SingleLimit == 0.0M)
                newSingleLimit = "-";
            else
                newSingleLimit = _limit.SingleLimit.ToString().Replace(",", ".");

            if (_limit.TeamLimit == 0.0M)
                newTeamLimit = "-";
            else
                newTeamLimit = _limit.TeamLimit.ToString().Replace(",", ".");

            try {
                string sql = "UPDATE CS_LIMIT SET "+
                             "single_limit='"+newSingleLimit+"', "+
                             "team_limit='"+newTeamLimit+"'"+
                             " WHERE CON_ID="+_limit.Contest.CON_ID;
                DBAccess.Connection.Execute(sql);
                return null;
            }catch (Exception ex) {
                Log.Err.WriteLine(this, "Import rule "+_limit.Contest.Code+" failed: "+ex.Message);
                return "FEHLER: Limit für Wettkampf "+ _limit.Contest.Code +" wurde nicht übernommen";
            }
        }


        /// <summary>
        /// Collects the DIS_IDs of the chosen contests and returns their disciplines without
        /// duplicates. Distinct works on references here, which holds because every contest of one
        /// discipline shares the instance taken from AllDisciplines.
        /// </summary>
        public List<Discipline> GetDisciplinesToImport() {
            List<int> dis_ids = importHandler.ContestToImport.Select(c => c.DIS_ID).Distinct().ToList();
            return this.AllContests.Where(c => dis_ids.Contains(c.DIS_ID))
                                   .Select(c => c.Discipline)
                                   .Distinct()
                                   .Cast<Discipline>().ToList();
        }


        /// <summary>
        /// Reads every discipline of the exchange file, ordered by group and code. The picture type
        /// is matched against the local list from DB_Shotpic and is null when no type id matches.
        /// </summary>
        public List<Discipline> GetDisciplines() {
            List<ShotpicType> sptyp = DB_Shotpic.GetShotpicTypes();
            List<Discipline> lst = new List<Discipline>();

            string sql = "SELECT DIS_ID, Code, label, print_label, cls_id, " +
                         "       distance, second_run, vp_shots, vp_series, " +
                         "       vp_prepare_time, vp_shot_time, vp_duration, vp_elect_shot_time, " +
                         "       vp_elect_dur, hp_shots, hp_series, hp_prepare_time, " +
                         "       hp_shot_time, hp_duration, hp_elect_shot_time, hp_elect_dur, " +
                         "       entryfees_s, entryfees_t, selfmade, team_size, " +
                         "       group_id, sport_type, shotpic_type " +
                         "FROM CS_DISCIPLINES ORDER BY group_id, Code";

            DataTable dt = fwd_connection.GetDataTable(sql);
            foreach (DataRow _dr in dt.Rows) {
                Discipline discipline = new Discipline {
                    DIS_ID = DBObjects.GetInt(_dr["DIS_ID"]),
                    Code = DBObjects.GetString(_dr["Code"]),
                    Label = DBObjects.GetString(_dr["label"]),
                    PrintLabel = DBObjects.GetString(_dr["print_label"]),
                    CLS_ID = DBObjects.GetInt(_dr["cls_id"]),
                    CLS_ID_DB = DBObjects.GetInt(_dr["cls_id"]),
                    Distance = DBObjects.GetString(_dr["distance"], "0"),
                    VPShots = DBObjects.GetInt(_dr["vp_shots"]),
                    VPSeries = DBObjects.GetInt(_dr["vp_series"]),
                    VPPrepareTime = DBObjects.GetInt(_dr["vp_prepare_time"]),
                    VPShotTime = DBObjects.GetInt(_dr["vp_shot_time"]),
                    VPDuration = DBObjects.GetInt(_dr["vp_duration"]),
                    VPElectShotTime = DBObjects.GetInt(_dr["vp_elect_shot_time"]),
                    VPElectDuration = DBObjects.GetInt(_dr["vp_elect_dur"]),
                    HPShots = DBObjects.GetInt(_dr["hp_shots"]),
                    HPSeries = DBObjects.GetInt(_dr["hp_series"]),
                    HPPrepareTime = DBObjects.GetInt(_dr["hp_prepare_time"]),
                    HPShotTime = DBObjects.GetInt(_dr["hp_shot_time"]),
                    HPDuration = DBObjects.GetInt(_dr["hp_duration"]),
                    HPElectShotTime = DBObjects.GetInt(_dr["hp_elect_shot_time"]),
                    HPElectDuration = DBObjects.GetInt(_dr["hp_elect_dur"]),
                    SecondRun = DBObjects.GetBoolean(_dr["second_run"]),
                    Selfmade = DBObjects.GetBoolean(_dr["selfmade"]),
                    MaxTeamSize = DBObjects.GetInt(_dr["team_size"]),
                    EntryfeesSingle = DBObjects.GetDouble(_dr["entryfees_s"]),
                    EntryfeesTeam = DBObjects.GetDouble(_dr["entryfees_t"]),
                    GroupId = (DisciplineGroup.GroupID)DBObjects.GetInt(_dr["group_id"]),
                    SportType = (SportType)DBObjects.GetInt(_dr["sport_type"]),
                    ShotpicType = sptyp.Find(spt => spt.Type_id == DBObjects.GetInt(_dr["shotpic_type"]) )
                };

                // A discipline counts as forwarded when any of its rules has preresultAsResult
                // set. A query error returns -1, which gives false.
                string sql2 = "SELECT count(*) " +
                        "  FROM V_CS_RULES" +
                        " WHERE DIS_ID = " + discipline.DIS_ID +
                        "   AND preresultAsResult=true";
                discipline.Forwarded = fwd_connection.GetInt(sql2, -1)>0;

                lst.Add(discipline);
            }
            dt.Dispose();
            sptyp.Clear();
            return lst;
        }


        /// <summary>
        /// Matches the discipline by code in the local database. An unknown code gets the next
        /// local DIS_ID and is inserted. A known self-made code takes over the local DIS_ID. A
        /// known code that is not self-made keeps the forwarded id, and the updates below then
        /// address that id. After that, four independent steps each run in their own try, so a
        /// failed step does not stop the others.
        /// </summary>
        public string ImportDiscipline(Discipline _discipline) {
            int fwd_dis_id = _discipline.DIS_ID;
            string sqlTest = "SELECT count(*) FROM CS_DISCIPLINES WHERE code=?";
            string sqlGetID = "SELECT DIS_ID FROM CS_DISCIPLINES WHERE code=?";

            // GetLocalInt returns -1 when the query fails, so a lookup error is treated like an
            // existing code and nothing is inserted.
            if (GetLocalInt(sqlTest, _discipline.Code, -1) == 0) {
                //insert discipline
                _discipline.DIS_ID = DB_Disciplines.GetNextDis_ID();
                // A failed insert stops the whole import of this discipline, because the updates
                // that follow would have no row to change.
                if (!DB_Disciplines.InsertDiscipline(_discipline))
                    return "Fehler beim Importieren in die Datenbank.";
            }else if (_discipline.Selfmade) { //if the discipline was selfmade in foreign system, 
                //but home system already had one, CSCOM hase to finish the process by adding its DIS_ID
                _discipline.DIS_ID = GetLocalInt(sqlGetID, _discipline.Code, -1);
            }


            bool discip_error = false;
            try {
                // print_label is only set when a value is given, so a null keeps the stored label.
                // The parameters must be added in the order of the "?" placeholders: label, then
                // print_label if present, then distance.
                string sql = "UPDATE CS_DISCIPLINES SET "+
                            "label=?, "+
                            (_discipline.PrintLabel==null?"":"print_label=?, ")+ 
                            "distance=?, "+
                            "second_run="+_discipline.SecondRun+", "+
                            "vp_shots="+_discipline.VPShots+", "+
                            "vp_series="+_discipline.VPSeries+", "+
                            "vp_prepare_time="+_discipline.VPPrepareTime+", "+
                            "vp_shot_time="+_discipline.VPShotTime+", "+
                            "vp_duration="+_discipline.VPDuration+", "+
                            "vp_elect_shot_time="+_discipline.VPElectShotTime+", "+
                            "vp_elect_dur="+_discipline.VPElectDuration+", "+
                            "hp_shots="+_discipline.HPShots+", "+
                            "hp_series="+_discipline.HPSeries+", "+
                            "hp_prepare_time="+_discipline.HPPrepareTime+", "+
                            "hp_shot_time="+_discipline.HPShotTime+", "+
                            "hp_duration="+_discipline.HPDuration+", "+
                            "hp_elect_shot_time="+_discipline.HPElectShotTime+", "+
                            "hp_elect_dur="+_discipline.HPElectDuration+
                            " WHERE DIS_ID="+_discipline.DIS_ID;
                DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_discipline.Label));
                if (_discipline.PrintLabel != null)
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_discipline.PrintLabel));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_discipline.Distance));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }catch (Exception ex) {
                discip_error = true;
                Log.Err.WriteLine(this, "Error importing discipline [CS_DISCIPLINES] "+
                                        _discipline.DIS_ID + ": "+ex.Message);
            }
            
            bool forwarded_error = false;
            try {
                // Copies the Forwarded flag, computed in GetDisciplines from preresultAsResult,
                // into the local rules of this discipline.
                DB_RulesConfig.SetForwardedContest(_discipline.DIS_ID, _discipline.Forwarded);
            }catch (Exception ex) {
                forwarded_error = true;
                Log.Err.WriteLine(this, "Error importing discipline [CS_RULES] "+
                                        _discipline.DIS_ID + ": "+ex.Message);
            }
            bool entryfees_error = false;
            try {
                //The fee can be null but not 0 which would cause trouble
                object sFee;
                // Only an exact match of -999.979 is written as NULL. Every other value, 0
                // included, is written as it is.
                if(_discipline.EntryfeesSingle==-999.979) 
                    sFee = DBNull.Value; 
                else sFee = _discipline.EntryfeesSingle;
                object tFee;
                if(_discipline.EntryfeesTeam==-999.979) 
                    tFee = DBNull.Value; 
                else tFee = _discipline.EntryfeesTeam;
                string sql = "UPDATE CS_DISCIPLINES SET "+
                             "entryfees_s = ?, entryfees_t = ? "+
                             "WHERE DIS_ID="+_discipline.DIS_ID;
                DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(DbType.Double, sFee));
                cmd.Parameters.Add(new SQLiteParameter(DbType.Double, tFee));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }catch (Exception ex) {
                entryfees_error = true;
                Log.Err.WriteLine(this, "Error importing discipline [ENTRYFEES] "+
                                        _discipline.DIS_ID + ": "+ex.Message);
            }

            bool rescrit_error = false;
            try {
                string sql = "SELECT CRITERIA_ORDER, CRITERIA_ID"+
                             "  FROM CS_DISCIPLINE_RESULT_CRITERIA"+
                             " WHERE DIS_ID = " + fwd_dis_id;
                DataTable mydt = fwd_connection.GetDataTable(sql);
                // Result criteria are read from the forwarded file under the forwarded id, kept
                // before DIS_ID may have been replaced by the local id.
                foreach (DataRow myrow in mydt.Rows) {
                    ResultCriteria rc =new ResultCriteria();
                    rc.Id = DBObjects.GetInt(myrow["CRITERIA_ID"]);
                    rc.Order = DBObjects.GetInt(myrow["CRITERIA_ORDER"]);
                    // Each criterion is stored under the local DIS_ID, in the order the rows come
                    // back.
                    DB_Disciplines.SetDisciplineResultCriterias(rc, _discipline.DIS_ID);
                }
                mydt.Dispose();
                mydt = null;
            }catch (Exception ex) {
                rescrit_error = true;
                Log.Err.WriteLine(this, "Error importing discipline [CS_DISCIPLINE_RESULT_CRITERIA] "+
                                        _discipline.DIS_ID + ": "+ex.Message);
            }
            // Joins the failed parts into one message. Example: if the settings and the entry fees
            // failed for DIS_ID 12, the result is "Fehler beim Speichern der Disziplin 12:
            // Einstellungen, Startgelder". When every step succeeded, the result stays null.
            string retval = null;
            if (discip_error) {
                if (retval == null)
                    retval = "Fehler beim Speichern der Disziplin "+_discipline.DIS_ID+": ";
                else retval += ", ";
                retval += "Einstellungen";
            }
            if (forwarded_error) {
                if (retval == null)
                    retval = "Fehler beim Speichern der Disziplin "+_discipline.DIS_ID+": ";
                else retval += ", ";
                retval += "nur zur Weitermeldung";
            }
            if (entryfees_error) {
                if (retval == null)
                    retval = "Fehler beim Speichern der Disziplin "+_discipline.DIS_ID+": ";
                else retval += ", ";
                retval += "Startgelder";
            }
            if (rescrit_error) {
                if (retval == null)
                    retval = "Fehler beim Speichern der Disziplin "+_discipline.DIS_ID+": ";
                else retval += ", ";
                retval += "Ergebnis-Gleichheit";
            }
            return retval;
        }


        #endregion EXPORT
        #region IMPORT


        public List<ImportPerson> RTRANSM_Members {
            get { return rtransm_members;}
            set { rtransm_members = value; }
        }


        

        /// <summary>
        /// For each chosen contest, reads the persons whose membership matches the chosen view,
        /// together with club, address and start data. Duplicates are removed by the WKP of the
        /// first membership, and only the first row of each WKP is kept and checked. The monitor
        /// advances once per contest.
        /// </summary>
        public List<ImportPerson> LoadMembers(Monitor monitor, MVIEW_TYPE mview_type) {
            importHandler.PublicProtocol.Add(1, "Mitglieder werden geladen...");
            List<ImportPerson> lstMembers = new List<ImportPerson>();
            foreach (BaseContest bc in importHandler.ContestToImport) {

                string sql = "SELECT c.DIS_ID, p.*, v.name AS v_label, v.location AS v_location,"+
                             "       a.name as adr_name, a.firstname as adr_firstname, a.street as adr_street, a.plz as adr_plz, "+
                             "       a.city as adr_city, a.tel as adr_tel, a.fax as adr_fax, a.email as adr_email, a.institute as adr_institute, "+
                             "       a.blz as adr_blz, a.ktonr as adr_ktonr, a.owner as adr_owner, "+
                             "       a.paysmanual as adr_paysmanual, a.mandatref as adr_mandatref, a.mandatval as adr_mandatval, "+
                             "       MView.*, MView.changedbyuser as MviewchangedByUser " +
                             
                             "  FROM ((((CS_PERSONS p " +
                             " INNER JOIN ("+GetMembershipView(mview_type)+") as MVIEW ON p.PID = MVIEW.PID) "+
                             " INNER JOIN CS_STARTS s ON MVIEW.WKP = s.WKP) " +
                             " INNER JOIN CS_CONTESTS c ON s.CON_ID = c.CON_ID) " +
                             " INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID) " +
                             "INNER JOIN CS_CLUBS v ON MVIEW.VID=v.VID " +
                             "INNER JOIN CS_ADDRESSES a ON v.VID=a.VID "+
                             " WHERE c.CON_ID="+bc.CON_ID+" ";
                if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                    importHandler.ImportMode == ImportModes.RTRANS_TXT) {
                        // In the RTRANSM modes, only starts marked for forwarding, not
                        // disqualified and with a result above 0 bring their members in.
                        sql += "AND s.forward=true AND sr.disq=false AND sr.result>0 ";
                }
                // Members of both the start tables and, under SYROVAN, alternative starts are read
                // with the licence's WKP filter. UNION removes identical rows.
                sql += "AND "+LicenceHost.CurrentLicence.SelectCreator.WhereClauseWKP("MVIEW.WKP", true);

                // The UNION adds members with alternative starts in the contest's discipline,
                // without a result join. Both SELECT lists must stay the same in number and order
                // of columns for the UNION to work, so any change has to be made to both.
                if (LicenceHost.CurrentLicence.IsSYROVAN) {
                    sql += "UNION "+
                           "SELECT s.DIS_ID, p.*, v.name AS v_label, v.location AS v_location,"+
                             "       a.name as adr_name, a.firstname as adr_firstname, a.street as adr_street, a.plz as adr_plz, "+
                             "       a.city as adr_city, a.tel as adr_tel, a.fax as adr_fax, a.email as adr_email, a.institute as adr_institute, "+
                             "       a.blz as adr_blz, a.ktonr as adr_ktonr, a.owner as adr_owner, "+
                             "       a.paysmanual as adr_paysmanual, a.mandatref as adr_mandatref, a.mandatval as adr_mandatval, "+
                             "       MView.*, MView.changedbyuser as MviewchangedByUser " +
                             "  FROM ((CS_PERSONS p " +
                             " INNER JOIN ("+GetMembershipView(mview_type)+") as MVIEW ON p.PID = MVIEW.PID) "+
                             " INNER JOIN CS_STARTS_ALTERNATIVE s ON MVIEW.WKP = s.WKP) "+
                             "INNER JOIN CS_CLUBS v ON MVIEW.VID=v.VID " +
                             "INNER JOIN CS_ADDRESSES a ON v.VID=a.VID "+
                             " WHERE s.DIS_ID="+bc.DIS_ID+" AND "+LicenceHost.CurrentLicence.SelectCreator.WhereClauseWKP("MVIEW.WKP", true);
                }

                DataTable dt = fwd_connection.GetDataTable(sql);
                foreach (DataRow row in dt.Rows) {
                    ImportPerson _member = new ImportPerson {
                        PID = DBObjects.GetInt(row["PID"]),
                        Lastname = row["name"].ToString(),
                        Firstname = row["firstname"].ToString().Replace("\\'", "_"),
                        Birthdate = DBObjects.GetDate(row["birth"]),
                        Sex = (ObjectConstants.DB.Sex)DBObjects.GetInt(row["sex"]),
                        ClassCodeByBirth = DBObjects.GetString(row["ak_birth"]),
                        ClassCodeDeclaredArchery = DBObjects.GetString(row["ak_declared_archery"]),
                        ClassCodeDeclaredBenchrest = DBObjects.GetString(row["ak_declared_benchrest"]),
                        ClassCodeDeclaredStandard = DBObjects.GetString(row["ak_declared_standard"]),
                        ClassCodeDisabledGun = DBObjects.GetString(row["ak_disabled_gun"]),
                        ClassCodeDisabledPistol = DBObjects.GetString(row["ak_disabled_pistol"]),
                        InjuredText = row["injured"].ToString(),
                        Anonym = DBObjects.GetBoolean(row["anonym"])
                    };

                    // The person's changedByUser is read first, with NULL mapped to NONE. The
                    // membership value read next replaces it, so the membership column decides the
                    // result.
                    int user = DBObjects.GetIntByDefault(row["changedByUser"], -1);
                    if (user == -1)
                        _member.ChangedByUser = ObjectConstants.DB.Editor.NONE;
                    else 
                        _member.ChangedByUser = (ObjectConstants.DB.Editor)user;

                    user = DBObjects.GetIntByDefault(row["MviewchangedByUser"], -1);
                    if (user == -1)
                        _member.ChangedByUser = ObjectConstants.DB.Editor.NONE;
                    else 
                        _member.ChangedByUser = (ObjectConstants.DB.Editor)user;

                    // Each row gives exactly one membership, so Memberships[0] is the membership
                    // of the WKP in this row. The bank code column fills both Bic and BankCode,
                    // and the account column fills both Iban and AccountNo. paysmanual true gives
                    // Ueberweisung, false gives Einzug.
                    Membership m = new Membership {
                        PID = _member.PID,
                        IsHomeClub = DBObjects.GetBoolean(row["home"]),
                        VID = DBObjects.GetInt(row["VID"]),
                        WKP = row["WKP"].ToString(),
                        Club = new Club(0) {
                            VID = DBObjects.GetInt(row["VID"]),
                            Label = DBObjects.GetString(row["v_label"]),
                            Location = DBObjects.GetString(row["v_location"]),
                            Adress = new ContactAddress {
                                Name = DBObjects.GetString(row["adr_name"]),
                                Firstname = DBObjects.GetString(row["adr_firstname"]),
                                Street = DBObjects.GetString(row["adr_street"]),
                                ZipCode = DBObjects.GetString(row["adr_plz"]),
                                City = DBObjects.GetString(row["adr_city"]),
                                EMail = DBObjects.GetString(row["adr_email"]),
                                Fax = DBObjects.GetString(row["adr_fax"]),
                                Telefone = DBObjects.GetString(row["adr_tel"])
                            },
                            BankData = new de.allalia.ChampionSeries.Framework.Objects.accounting.BankData {
                                Institution = DBObjects.GetString(row["adr_institute"]),
                                Bic = DBObjects.GetString(row["adr_blz"]),
                                BankCode = DBObjects.GetString(row["adr_blz"]),
                                Iban = DBObjects.GetString(row["adr_ktonr"]),
                                AccountNo = DBObjects.GetString(row["adr_ktonr"]),
                                Owner = DBObjects.GetString(row["adr_owner"]),
                                PaymentMethod = (DBObjects.GetBoolean(row["adr_paysmanual"])? 
                                    de.allalia.ChampionSeries.Framework.Objects.accounting.BankData.PaymentMethods.Ueberweisung:
                                    de.allalia.ChampionSeries.Framework.Objects.accounting.BankData.PaymentMethods.Einzug),
                                MandateIdentification = DBObjects.GetString(row["adr_mandatref"]),
                                MandateDateOfSignature = DBObjects.GetString(row["adr_mandatval"]),
                            }
                        }
                    };
                    _member.Memberships.Add(m);
                    
                    // Linear search over the members collected so far. A member who starts in
                    // several chosen contests is kept only once, with the club data of the first
                    // row.
                    bool found = false;
                    foreach (ImportPerson fm in lstMembers) {
                        if (fm.Memberships[0].WKP == _member.Memberships[0].WKP) {
                            found = true;
                            break;
                        }
                    }

                    if (!found) {
                        CheckMember(_member);
                        lstMembers.Add(_member);
                    }
                }
                dt.Dispose();
                monitor.PerformStep();
            }
            return lstMembers;
        }


        /// <summary>
        /// Compares the forwarded member with the local member of the same WKP. An equal member
        /// becomes EXISTING. A changed one becomes CHANGED, but a class change is refused with its
        /// own error code while the member already has a local start. An unknown WKP becomes NEW,
        /// and the association decides whether the new member is committed automatically or waits
        /// for a decision.
        /// </summary>
        public void CheckMember(ImportPerson _member) {
            if (DB_Members.Exists(_member.Memberships[0].WKP)) {
                _member.SourcePerson = (Framework.Objects.StaticData.Import.ImportPerson)DB_Members.GetAssociatedImportMember(_member.Memberships[0].WKP);
                if (!_member.EqualsCSMember()) {
                    _member.State = ObjectConstants.ObjectState.CHANGED;
                    if (_member.ClassChangesMade()) {
                        if (DB_Starter.ExistsStarter(_member.Memberships[0].WKP)) {
                            _member.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBER_CLASS_CHANGED;
                            importHandler.PublicProtocol.Add(2, "Mitglied "+_member.Memberships[0].WKP+
                                    ": Klassenänderung wegen vorhandenem Start nicht möglich.");
                            // Returns early, so this error code is not overwritten by
                            // EXCHANGE_MEMBER_CHANGED below, while the state stays CHANGED.
                            return;
                        }
                    }
                    _member.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBER_CHANGED;
                }else {
                    _member.State = ObjectConstants.ObjectState.EXISTING;
                }
            }else {
                _member.State = ObjectConstants.ObjectState.NEW;
                // Under SYROVAN, new members are marked for automatic commit. Elsewhere they wait for
                // a decision.
                if (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN")==0) {
                    _member.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_NEW_MEMBER_AUTO_COMMIT;
                }else {
                    _member.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_NEW_MEMBER;
                }
            }
        }


        /// <summary>
        /// Returns the subquery of memberships for the chosen decision state. NOT_DONE means the
        /// WKP has no MEMBERSHIP entry in CS_RTRANSM at all, whatever its value. The other states
        /// need an entry with that exact value. An unknown type gives "1=2", an empty result.
        /// </summary>
        private string GetMembershipView(MVIEW_TYPE mview_type) {
            string retstr = "SELECT WKP, PID, VID, home, key, view, changedByUser FROM CS_MEMBERSHIPS WHERE ";
            switch (mview_type) {
                case MVIEW_TYPE.NOT_DONE:
                    retstr += "wkp NOT IN (SELECT rtm_txt "+
							"FROM CS_RTRANSM "+
							"WHERE rtm_type="+((int)DB.RTM_OBJECT_TYPE.MEMBERSHIP).ToString()+")";
                    break;
                case MVIEW_TYPE.WATCH_LIST:
                    retstr += "wkp IN (SELECT rtm_txt FROM CS_RTRANSM "+
							"WHERE rtm_type="+((int)DB.RTM_OBJECT_TYPE.MEMBERSHIP).ToString()+" AND rtm_val='WatchList')";
                    break;
                case MVIEW_TYPE.REJECTED:
                    retstr += "wkp IN (SELECT rtm_txt FROM CS_RTRANSM "+
							"WHERE rtm_type="+((int)DB.RTM_OBJECT_TYPE.MEMBERSHIP).ToString()+" AND rtm_val='Rejected')";
                    break;
                case MVIEW_TYPE.DONE:
                    retstr += "wkp IN (SELECT rtm_txt FROM CS_RTRANSM "+
							"WHERE rtm_type="+((int)DB.RTM_OBJECT_TYPE.MEMBERSHIP).ToString()+" AND rtm_val='Done')";
                    break;
                default:
                    retstr += "1=2";
                    break;
            }
            return retstr;
        }


        /// <summary>
        /// Records the decision for the WKP of the member's first membership. LoadStarter,
        /// LoadTeams and ImportFinalStart later look it up by that WKP and this value.
        /// </summary>
        public void RetransMember(ImportPerson _member, string rtm_val) {
            Retrans(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _member.Memberships[0].WKP, rtm_val);
        }


        /// <summary>
        /// Deletes every membership decision in the exchange file and empties the cached member
        /// list, so that every member shows up as NOT_DONE again.
        /// </summary>
        public void ResetRetransMember() {
			string sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.MEMBERSHIP).ToString();
            fwd_connection.Execute(sql);
            if (rtransm_members != null)
                rtransm_members.Clear();
        }


        /// <summary>
        /// Writes only members in state CHANGED with one of the two chosen retransmission states.
        /// Every other member, new ones included, returns null here without a write.
        /// </summary>
        public string ImportMember(ImportPerson _member) {
            if (_member.State == ObjectConstants.ObjectState.CHANGED) {
                switch (_member.RetransmissionState) {
                    case ObjectConstants.RetransmissionState.CHANGED_COMMIT_CHANGES:
                        return CommitMemberChanges(_member);
                    case ObjectConstants.RetransmissionState.CHANGED_CREATE_NEW_PERSON:
                        return CreateNewPerson(_member);
                }
            }
            return null;
        }


        /// <summary>
        /// After IgnoreChanges, the member's values are written into the exchange file's CS_PERSONS
        /// row that has SourcePerson's PID, and injured is cleared. The parameters follow the
        /// placeholders: name, first name, birth date, then the six class codes. Returns false
        /// after logging the SQL text if the update throws.
        /// </summary>
        public bool IgnoreMember(ImportPerson _member) {
            _member.IgnoreChanges();
            string sql="";
            try {
                sql = "UPDATE CS_PERSONS "+
                      "SET name=?, "+
                      " firstName=?, "+
                      " birth=?, "+
                      " sex="+((int)_member.Sex)+", "+
                      " AK_birth=?, "+
                      " AK_declared_standard=?, "+
                      " AK_declared_benchrest=?, "+
                      " AK_declared_archery=?, "+
                      " AK_disabled_gun=?, "+
                      " AK_disabled_pistol=?, "+
                      " injured=''"+
                      " WHERE PID="+_member.SourcePerson.PID;
                DbCommand cmd = fwd_connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.Lastname));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.Firstname));
                cmd.Parameters.Add(new SQLiteParameter(DbType.DateTime, _member.Birthdate));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.ClassCodeByBirth));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.ClassCodeDeclaredStandard));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.ClassCodeDeclaredBenchrest));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.ClassCodeDeclaredArchery));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.ClassCodeDisabledGun));
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_member.ClassCodeDisabledPistol));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
				Log.Out.WriteLine("ImportDataSource:IgnoreMember(member)", "Member ignored: "+sql);
                return true;
            }catch (Exception ex) {
                Log.Err.WriteLine("ImportDataSource:IgnoreMember(member): "+sql, ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Updates the local person that has the same WKP, under the local PID, and marks the
        /// editor as EXCHANGE_RTRANSM. A false result is turned into an exception so that both
        /// failures share one message path. Only a member with class changes gets the system error
        /// code.
        /// </summary>
        private string CommitMemberChanges(ImportPerson _member) {
            int pid = _member.SourcePerson.PID;
            try {
                Person p = new Person(_member);
                p.PID = pid;
                if (!DB_Members.UpdateMember(p, ObjectConstants.DB.Editor.EXCHANGE_RTRANSM))
                    throw new Exception("Fehler beim Aktualisieren");
                return null;
            }catch (Exception ex) {
                if (_member.ClassChangesMade()) {
                    _member.ErrorCode = PublicConstants.ErrorCode.JOIN_MEMBER_SYSTEM_ERROR;
                }
                Log.Err.WriteLine(this, "Error saving changed member "+_member.Memberships[0].WKP+": "+ex.Message);
                return "FEHLER: Mitglied "+_member.Fullname+" ("+_member.Memberships[0].WKP+
                       ") wurde nicht aktualisiert";
            }
        }


        /// <summary>
        /// A false result from ChangeWKPForNewPerson is turned into an exception, so the caller
        /// gets the same message as for a thrown error.
        /// </summary>
        private string CreateNewPerson(ImportPerson _member) {
            try {
                if (!DB_Members.ChangeWKPForNewPerson(_member)) throw new Exception("Fehler beim speichern");
                return null;
            }catch (Exception ex) {
                Log.Err.WriteLine(this, "Error saving changed member "+_member.Memberships[0].WKP+": "+ex.Message);
                return "FEHLER: Mitglied "+_member.Fullname+" ("+_member.Memberships[0].WKP+
                       ") wurde nicht aktualisiert";
            }
        }


        #endregion IMPORT


        #region START

		
		/// <summary>
		/// A missing person gives -1, which is then cast to the Sex enum unchecked.
		/// </summary>
		public ObjectConstants.DB.Sex GetSex(int pid) {
			string sql = "SELECT sex FROM CS_PERSONS WHERE PID="+pid+";";
			return (ObjectConstants.DB.Sex)fwd_connection.GetInt(sql, -1);
		}


        /// <summary>
        /// For each chosen contest, reads the starts from the exchange file and gives each one an
        /// error code. Membership decisions are checked first: NotDone, then Rejected, then
        /// WatchList. In the RTRANSM and MERGE_GROUP_CSCOM modes the discipline, any existing local
        /// start, the class rules and the start permission are checked next. In JOIN_CSEXP only
        /// members marked "Ignored" are checked against the rules. Every starter is added to the
        /// result, whatever its code.
        /// </summary>
        public List<ImportStarter> LoadStarter(Monitor monitor) {
            importHandler.PublicProtocol.Add(1, "Starter werden geladen...");
            List<ImportStarter> lstStarter = new List<ImportStarter>();
            foreach (BaseContest bc in importHandler.ContestToImport) {

                string sql = "SELECT p.*, s.*, sr.*, v.VID, v.Name AS ClubStr, c.*, r.half "+
                    "  FROM ((((((CS_PERSONS p "+
                    " INNER JOIN CS_MEMBERSHIPS m ON p.PID = m.PID) "+
                    " INNER JOIN CS_CLUBS v ON m.VID = v.VID) "+
                    " INNER JOIN CS_STARTS s ON m.WKP = s.WKP) "+
                    " INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID) "+
                    " INNER JOIN V_CS_RULES r ON s.CON_ID=r.CON_ID) "+
                    " INNER JOIN CS_START_RESULT sr ON s.SID=sr.SID) "+
                    " WHERE c.CON_ID="+bc.CON_ID+" ";
                if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                    importHandler.ImportMode == ImportModes.RTRANS_TXT) {
                        // Same restriction as in LoadMembers, so that the loaded starters match
                        // the loaded members.
                        sql += "AND s.forward=true AND sr.result>0 AND sr.disq=false ";
                }
                sql += "AND "+LicenceHost.CurrentLicence.SelectCreator.WhereClauseWKP("m.WKP", true)+";";
                DataTable dt = fwd_connection.GetDataTable(sql);

                foreach (DataRow row in dt.Rows) {
                    ImportStarter _starter;
                    if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                        importHandler.ImportMode == ImportModes.RTRANS_TXT) {
                            // The RTRANSM modes take only the pre-result and skip the extended
                            // results. The other modes also load the team number, which is -1 when
                            // the start is in no team.
                            _starter = GetStarter(row, false);
                    }else {
                        _starter = GetStarter(row, true);
                        _starter.TeamNum = fwd_connection.GetInt("SELECT "+DB_Teams.TeamColumn.TID+
                                                                 " FROM V_CS_TEAM_STARTS vts"+
                                                                 " WHERE sid="+_starter.SID, -1);
                    }

                    // Used only by CheckRule to work out the starter's class from birth date, sex
                    // and the class codes.
                    Person _p = new Person {
                        ClassCodeByBirth = DBObjects.GetString(row["AK_birth"]),
                        ClassCodeDeclaredStandard = DBObjects.GetString(row["ak_declared_standard"]),
                        ClassCodeDeclaredBenchrest = DBObjects.GetString(row["ak_declared_benchrest"]),
                        ClassCodeDeclaredArchery = DBObjects.GetString(row["ak_declared_archery"]),
                        ClassCodeDisabledGun = DBObjects.GetString(row["ak_disabled_gun"]),
                        ClassCodeDisabledPistol = DBObjects.GetString(row["ak_disabled_pistol"]),
                        Birthdate = DBObjects.GetDate(row["birth"]),
                        Sex = (ObjectConstants.DB.Sex)DBObjects.GetInt(row["sex"])
                    };

                    if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "NotDone")) {
                        _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_NOT_COMMITED;
                    } else if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "Rejected")) {
                        _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_REJECTED;
                    } else if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "WatchList")) {
                        _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_ON_WATCHLIST;
                    } else if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                        importHandler.ImportMode == ImportModes.RTRANS_TXT ||
                        importHandler.ImportMode == ImportModes.MERGE_GROUP_CSCOM) {

                        Discipline _d;
                        // A self-made discipline is found by code, because ImportDiscipline may
                        // have stored it under a different local DIS_ID. Every other discipline is
                        // found by its forwarded DIS_ID.
                        if (_starter.Contest.Discipline.Selfmade) {
                            _d = DisciplineControl.Get(_starter.Contest.Discipline.Code);
                        }else {
                            _d = DisciplineControl.Get(_starter.Contest.DIS_ID);
                        }
                        if (_d == null) {
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_DISCIPLINE_NOT_VALID;
                            importHandler.PublicProtocol.Add(2, "Starter "+
                                    _starter.SID+": Disziplin "+_starter.Contest.Discipline.Code+"nicht vorhanden!");
                        }else if (DB_Starter.ExistsStarter(_starter.WKPNr, _d.DIS_ID)) {
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_EXISTING_START;
                        }else {
                            _starter = CheckRule(importHandler.PublicProtocol, _starter, _p);
                            // CheckRule may already have set an error. The start permission is
                            // checked only for NONE and for an automatic correction, and a
                            // corrected start that is not allowed gets its own code.
                            switch (_starter.ErrorCode) {
                                case PublicConstants.ErrorCode.NONE:
                                    if (!DB_Starter.CheckStartAllowed(_d, _starter.WKPNr)) {
                                        _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_WEZUPASS_NOK;
                                        importHandler.PublicProtocol.Add(2, "Starter "+
                                                _starter.SID+": WEZUPASS-Verstoß.");
                                    }
                                    break;
                                case PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE: //keep error code but check if start is ok
                                    if (!DB_Starter.CheckStartAllowed(_d, _starter.WKPNr)) {
                                        _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_FIXED_WEZUPASS_NOK;
                                        importHandler.PublicProtocol.Add(2, "Starter "+
                                                _starter.SID+": WEZUPASS-Verstoß.");
                                    }
                                    break;
                                default:
                                    break; //keep error code and do nothing
                            }
                        }
                    }else if (importHandler.ImportMode == ImportModes.JOIN_CSEXP &&
                              IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "Ignored")) {
                        _starter = CheckRule(importHandler.PublicProtocol, _starter, _p);
                        Discipline _d = DisciplineControl.Get(_starter.Contest.DIS_ID);
                        switch (_starter.ErrorCode) {
                            case PublicConstants.ErrorCode.NONE:
                                if (!DB_Starter.CheckStartAllowed(_d, _starter.WKPNr)) {
                                    _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_WEZUPASS_NOK;
                                    importHandler.PublicProtocol.Add(2, "Starter "+
                                            _starter.SID+": WEZUPASS-Verstoß.");
                                }
                                break;
                            case PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE: //keep error code but check if start is ok
                                if (!DB_Starter.CheckStartAllowed(_d, _starter.WKPNr)) {
                                    _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_FIXED_WEZUPASS_NOK;
                                    importHandler.PublicProtocol.Add(2, "Starter "+
                                            _starter.SID+": WEZUPASS-Verstoß.");
                                }
                                break;
                            default:
                                break; //keep error code and do nothing
                        }
                    }
                    lstStarter.Add(_starter);
                }
                dt.Clear();
                dt.Dispose();
                monitor.PerformStep();
            }
            return lstStarter;
        }


        /// <summary>
        /// Finds the local discipline by code, works out the starter's class and binds the starter
        /// to the matching local contest. It returns NONE when the class matches the forwarded
        /// contest. When it differs, it returns EXCHANGE_CONTEST_AUTOFIX_DONE with the corrected
        /// contest. If the discipline or its class configuration is missing, the code is
        /// DISCIPLINE_NOT_VALID, and if no single class results, it is CONTEST_NOT_VALID. Every
        /// outcome is also recorded in the protocol.
        /// </summary>
        public ImportStarter CheckRule(Protocol protocol, ImportStarter _starter, Person person) {
            Discipline d = DisciplineControl.Get(_starter.Contest.Discipline.Code);
            if (d == null) {
                protocol.Add(2, "Starter "+_starter.SID +": Disziplin "+_starter.Contest.Discipline.Code+" existiert nicht.");
                _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_DISCIPLINE_NOT_VALID;
                return _starter;
            }
            if (DisciplineControl.GetClassConfig(d.DIS_ID) == null) {
                protocol.Add(2, "Starter "+_starter.SID +": Disziplin "+_starter.Contest.Discipline.Code+" existiert nicht.");
                _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_DISCIPLINE_NOT_VALID;
                return _starter;
            }

            // SYROVAN licences derive the class from the forwarded contest class. All other licences
            // derive it from person and discipline alone, without the injured flag.
            if (LicenceHost.CurrentLicence.IsSYROVAN) {
                _starter.StarterClassConfig = StartClassConfig.GetClassConfigSYROVAN(person, d, _starter.Contest.Class);
            }else {
                _starter.StarterClassConfig = StartClassConfig.GetClassConfig(person, d, false);
            }

            // ClassSingle is the class the starter is entitled to in this discipline. Null means
            // the discipline has no single contest for this person.
            CSClass _cl = _starter.StarterClassConfig.ClassSingle;
            if (_cl != null) { //there is a Contest to import
                if (_starter.Contest.Class.Code.CompareTo(_cl.Code) != 0) { //the class has changed
                    /* hier liegt ein Riesenproblem mit verletzten Schützen begraben. Diese
                     * sind im Import immer ordentlich mit verletzter Klasse markiert, haben aber 
                     * in der DB nur einen Verweis auf die originale Klasse und sind als nicht verletzt
                     * gekennzeichnet UND haben die KLassen. Dadurch nehmen sie die originale Klasse
                     * und werden beim (Autokorrektur)-Import auf die ausgeschriebene Verletztenklasse
                     * gemapt.*/

                    if (_cl.Injured) { //ok die klasse wurde nicht einfach so geändert, sondern der schütze kann noch 
                                       //die verletztenklasse schießen. pruefen obs durch sein startrecht gedeckt ist. 
                        StartClassConfig scc2 = StartClassConfig.GetClassConfig(person, d, true);
                        // The injured retry only changes which class _cl points to. The path still
                        // ends in the correction below, which sets EXCHANGE_CONTEST_AUTOFIX_DONE.
                        if (_starter.Contest.Class.Code.CompareTo(scc2.ClassSingle.Code) == 0) {
                            _starter.StarterClassConfig = scc2;
                            _cl = _starter.StarterClassConfig.ClassSingle;
                            _starter.ErrorCode = PublicConstants.ErrorCode.NONE;
                        }
                    }

                    // The local contest for the derived class replaces the forwarded one. The
                    // protocol line shows both codes, as "<old code> --> <new code>".
                    Contest bc = ContestControl.Get(d.DIS_ID, _cl.CLA_ID);
                    protocol.Add(2, "Starter "+_starter.SID +
                            " "+_starter.Name+", Auto-Korrektur: "+
                            _starter.Contest.Code + " --> " + bc.Code);
                    _starter.Contest = new ImportContest(bc) { Class=bc.Class, Discipline=bc.Discipline};
                    _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE;
		            return _starter;
                }else { //class is still the same -> everything ok -> no changes
                    Contest bc = ContestControl.Get(d.DIS_ID, _cl.CLA_ID);
                    _starter.Contest = new ImportContest(bc) { Class=bc.Class, Discipline=bc.Discipline};
                    _starter.ErrorCode = PublicConstants.ErrorCode.NONE;
                    return _starter;
                }
            }else { //no contest to import -> not valid
                protocol.Add(2, "Starter "+_starter.SID+", Wettkampf "+_starter.Contest+" NICHT ausgeschrieben");
                _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_CONTEST_NOT_VALID;
                return _starter;
            }
        }


        /// <summary>
        /// Maps the columns shared by every mode, then fills forwarding, results and planning
        /// according to the import mode. The contest is looked up in AllContests by forwarded
        /// CON_ID and is null if it is not there.
        /// </summary>
        private ImportStarter GetStarter(DataRow row, bool loadResults) {
            ImportStarter _starter = new ImportStarter {
                SID = DBObjects.GetInt(row["SID"]),
                Contest = AllContests.Find(c => c.CON_ID == DBObjects.GetInt(row["CON_ID"])),
                WKPNr = row["WKP"].ToString(),
                Name = row["name"].ToString()+", "+row["firstname"].ToString(),
                Club = new Club(DBObjects.GetInt(row["VID"]), row["ClubStr"].ToString()),
                PID = DBObjects.GetInt(row["PID"]),
                Birthdate = DBObjects.GetDate(row["birth"])
            };
            // The renounce column may be absent from the row. Renouncement is then -1.
            if (row.Table.Columns.IndexOf("renounce") == -1) {
                _starter.Renouncement = (RenouncementLevel)(-1);
            }else {
                _starter.Renouncement = (RenouncementLevel)DBObjects.GetInt(row["renounce"]);
            }
            _starter.ForwardTo = (ForwardLevel)((int)row["forwardTo"]);

            if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                importHandler.ImportMode == ImportModes.RTRANS_TXT ) {
                // GS_KK licences turn forward level CS_BELTELIO_3 into CS_BELTELIO_4 before the
                // check below.
                if (LicenceHost.CurrentLicence.LicenceType == LicenceType.GS_KK && _starter.ForwardTo == ForwardLevel.CS_BELTELIO_3) {
                    _starter.ForwardTo = ForwardLevel.CS_BELTELIO_4;
                }
                // Each licence type accepts its own set of forward levels. A higher licence
                // accepts fewer levels, and NATIONAL accepts only CS_BELTELIO_4. For unlisted types,
                // Forward keeps its default.
                switch (LicenceHost.CurrentLicence.LicenceType) {
                    case LicenceType.SPORTPISTOLE:
                    case LicenceType.SYROVAN:
                        _starter.Forward = (_starter.ForwardTo == ForwardLevel.CS_ALL ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_2 ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_3 ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_4);
                        break;
                    case LicenceType.EXTERNAL:
                    case LicenceType.ARCHERY:
                        _starter.Forward = (_starter.ForwardTo == ForwardLevel.CS_BELTELIO_2 ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_3 ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_4);
                        break;
                    case LicenceType.VPSpecial:
                    case LicenceType.HPSpecial:
                        _starter.Forward = (_starter.ForwardTo == ForwardLevel.CS_BELTELIO_3 ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_4);
                        break;
                    case LicenceType.GS_KK:
                        _starter.Forward = (_starter.ForwardTo == ForwardLevel.CS_BELTELIO_3 ||
                                _starter.ForwardTo == ForwardLevel.CS_BELTELIO_4);
                        break;
                    case LicenceType.NATIONAL:
                        _starter.Forward = (_starter.ForwardTo == ForwardLevel.CS_BELTELIO_4);
                        break;
                    default:
                        break;
                }
            }else if (importHandler.ImportMode == ImportModes.JOIN_CSEXP || importHandler.ImportMode == ImportModes.MERGE_GROUP_CSCOM) {
                // In join and merge modes the forward flag is taken from the file, and the licence
                // rules above are not applied.
                _starter.Forward = (bool)row["forward"];
            }

            _starter.ClassCodeBirth = DBObjects.GetString(row["AK_birth"]);
            if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                importHandler.ImportMode == ImportModes.RTRANS_TXT ) {
                // Under SYROVAN, a half-program result is doubled to scale it to a full program. For
                // example, 187.5 becomes 375.
                if (LicenceHost.CurrentLicence.IsSYROVAN && DBObjects.GetBoolean(row["half"])) {
                    _starter.Preresult = DBObjects.GetDecimal(row["result"], 0.0M) * 2;
                }else {
                    _starter.Preresult = DBObjects.GetDecimal(row["result"], 0.0M);
                }
                // In the RTRANSM modes only the pre-result is carried over, and every other result
                // field starts out empty.
                _starter.SeriesString = null;
				_starter.Disqualified = false;
				_starter.Aborted = false;
				_starter.RuleBreak = false;
				_starter.Equalplace = 0; 
                _starter.NZQ = false;
                // The renounce value is compared with the number of the licence type. Only on a
                // match does the pre-result become the result. Example: licence type value 3 and
                // renounce 3 give Result = Preresult, and any other renounce value gives 0.
                if ((int)_starter.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType) {
                    _starter.Result = _starter.Preresult;
                    _starter.SeriesString = "";
                }else {
                    _starter.Result = 0.0M;
                    _starter.SeriesString = "";
                }
            }else if (importHandler.ImportMode == ImportModes.JOIN_CSEXP || importHandler.ImportMode == ImportModes.MERGE_GROUP_CSCOM) {
				// Join and merge modes take over the complete result data of the start.
				_starter.Result = DBObjects.GetDecimal(row["result"], 0.0M);
				_starter.Preresult = DBObjects.GetDecimal(row["preresult"], 0.0M);
				_starter.SeriesString = DBObjects.GetString(row["series"]);
				_starter.Disqualified = DBObjects.GetBoolean(row["disq"]);
				_starter.Aborted = DBObjects.GetBoolean(row["abort"]);
				_starter.RuleBreak = DBObjects.GetBoolean(row["rulebreak"]);
                _starter.NZQ = DBObjects.GetBoolean(row["nzq"]);
                _starter.NZQ_ReasonID = DBObjects.GetString(row["nzq_reason"]);
				_starter.Equalplace = DBObjects.GetInt(row["equalplace"]); 
            }

            //load planning and start data
            if (importHandler.ImportMode == ImportModes.JOIN_CSEXP || importHandler.ImportMode == ImportModes.MERGE_GROUP_CSCOM) {
                // The planning is taken over only when exactly one plan row exists for the SID.
                // Otherwise Start and the planning fields keep their defaults.
                string sql = "SELECT * FROM CS_START_PLAN WHERE SID = "+_starter.SID;
                DataTable dt = fwd_connection.GetDataTable(sql);
                if (dt.Rows.Count == 1) {
                    _starter.ManualPlanning = DBObjects.GetBoolean(dt.Rows[0]["manual"]);
                    _starter.PlanningReason = DBObjects.GetString(dt.Rows[0]["reason"]);
                    _starter.Planned = DBObjects.GetBoolean(dt.Rows[0]["planned"]);
                    Start2 _start = new Start2 {
                        Row = DBObjects.GetInt(dt.Rows[0]["row"]),
                        Contest = new Contest(_starter.Contest),
                        Club = _starter.Club,
                        Durchgang = DBObjects.GetInt(dt.Rows[0]["startrun"]),
                        Time = DBObjects.GetString(dt.Rows[0]["starttime"]),
                        Stand = DBObjects.GetString(dt.Rows[0]["startstand"]),
                        StartDate = DBObjects.GetDate(dt.Rows[0]["startday"]),
                        Pinned = DBObjects.GetBoolean(dt.Rows[0]["pinned"])
                    };
                    _starter.Start = _start;
                }
            }else {
                // In the RTRANSM modes no planning data is taken over.
                _starter.PlanningReason = null;
                _starter.Start = null;
            }

            //Shotpic not implemented because using WKP+DIS_ID in CS_SHOTPIC_SHOTpic
            //might lead to problems when there is more than one starter

            if (loadResults) {
                //load results
                string sql = "SELECT SID, criteria_id, resultvalue FROM CS_START_RESULT_EXTENDED WHERE sid="+_starter.SID+
                            " ORDER BY criteria_id asc;";
                DataTable dt = fwd_connection.GetDataTable(sql);
                foreach (DataRow rr in dt.Rows) {
                    ResultCriteria _rs = new ResultCriteria {
                        Id = DBObjects.GetInt(rr["criteria_id"]),
                        Value = DBObjects.GetString(rr["resultvalue"])
                    };
                    _starter.ResultCriterias.Add(_rs);
                }
                dt.Dispose();
            }
            return _starter;
            }


        /// <summary>
        /// Looks the club up in the exchange file, with the id bound as a string. Returns null when
        /// there is no row.
        /// </summary>
        public string GetClubName(string club_id) {
            string sql = "SELECT name FROM CS_CLUBS WHERE VID=?";
            DbCommand cmd = fwd_connection.CreateCommand(sql);
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)club_id));
            object name = cmd.ExecuteScalar();
            cmd.Dispose();
            return DBObjects.GetString(name, null);
        }


        /// <summary>
        /// For a corrected starter, the new contest code is first recorded under CONTEST_AUTOFIX
        /// with the SID as key, followed by the decision itself under START.
        /// </summary>
        public void RetransStart(ImportStarter _starter, string rtm_val) {
            if (_starter.ErrorCode == PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE)
                Retrans(DB.RTM_OBJECT_TYPE.CONTEST_AUTOFIX, _starter.SID.ToString(), _starter.Contest.Code);
            Retrans(DB.RTM_OBJECT_TYPE.START, _starter.SID.ToString(), rtm_val);
        }


        /// <summary>
        /// Deletes every start decision, the SID allocations and the automatic corrections, then
        /// drops the cached allocated numbers so that the next allocation reads them again. The
        /// caches of local and forwarded numbers are kept.
        /// </summary>
        public void ResetRetransStarts() {
			string sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.START).ToString()+";";
            fwd_connection.Execute(sql);
			sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.ALLOCATION).ToString()+" AND RTM_TXT='SID';";
            fwd_connection.Execute(sql);
            sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.CONTEST_AUTOFIX).ToString()+";";
            fwd_connection.Execute(sql);
            if (lstAllocatedSIDs!=null) {
                lstAllocatedSIDs.Clear();
                lstAllocatedSIDs = null;
            }
        }


        /// <summary>
        /// Counts the forwarded starts with a result above 0, within the licence's WKP scope, whose
        /// SID is marked "Done". The SID is cast to text because RTM_TXT stores it as text. Returns
        /// -1 on a query error.
        /// </summary>
        public int StarterSummaryCount() {
            string sql = "SELECT COUNT(*) FROM ((((CS_PERSONS INNER JOIN CS_MEMBERSHIPS ON CS_PERSONS.PID = CS_MEMBERSHIPS.PID) "+
                        "INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID)"+
                        "INNER JOIN CS_STARTS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP)"+
                        "INNER JOIN CS_CONTESTS ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID) "+
						"INNER JOIN CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID "+
                        "WHERE CS_STARTS.forward=true AND CS_START_RESULT.result>0 AND "+
                        LicenceHost.CurrentLicence.SelectCreator.WhereClauseWKP(
								"CS_MEMBERSHIPS.WKP", true)+" "+
						"AND cast(CS_STARTS.SID as text) IN (SELECT rtm_txt FROM CS_RTRANSM WHERE rtm_type="+
						((int)DB.RTM_OBJECT_TYPE.START).ToString()+" AND rtm_val='Done')";
            return fwd_connection.GetInt(sql, -1);
        }


        /// <summary>
        /// Handles only starters coded SOLVED, NONE or EXCHANGE_CONTEST_AUTOFIX_DONE. In KEEP mode
        /// a starter keeps its SID unless that SID already exists locally, and only then gets a new
        /// number. In RECALC mode every starter gets a new number. When recalc is false, NewSID is
        /// not touched.
        /// </summary>
        public void RecalcStartnumber(IMonitor monitor, bool recalc) {
            
            List<ImportStarter> starters = LoadedStarter.Where(
                            s => s.ErrorCode == PublicConstants.ErrorCode.SOLVED ||
                                 s.ErrorCode == PublicConstants.ErrorCode.NONE ||
                                 s.ErrorCode == PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE).ToList();



            foreach (ImportStarter _starter in starters) {
                Startnumber newSTB = null;

                if (recalc && importHandler.StartnumberMode == StartnumberImportMode.KEEP) {
                    if (DB_Starter.ExistsSID(_starter.SID)) {
                        // In KEEP mode the other starters keep their forwarded numbers, so the new
                        // number must not be one of them. This is why forwarded SIDs are reserved
                        // here.
                        newSTB = AllocateSingleStartNumber(_starter.Contest.DIS_ID, true);
                    }else {
                        _starter.NewSID = _starter.SID;
                    }
                }else if (recalc && importHandler.StartnumberMode == StartnumberImportMode.RECALC) {
                    // In RECALC mode every imported starter is renumbered, so the forwarded
                    // numbers are not reserved.
                    newSTB = AllocateSingleStartNumber(_starter.Contest.DIS_ID, false);
                }

                if (newSTB != null) {
                    _starter.NewSID = newSTB.StartnumberInt;

                    // The number is still used when it reaches the next group's range. The starter
                    // only gets the warning text.
                    if (newSTB.HasRegionConflict )
                        _starter.SIDErrorMessage = newSTB.ConflictMessage;
                }
                monitor.PerformStep();
            }
        }


        public List<ImportStarter> RTRANSM_Starter {
            get { return rtransm_starts; }
        }


        /// <summary>
        /// Finds the lowest free start number at or above the range start and records it as
        /// allocated. The range start is the "stNo_Single" setting in Global mode or when dis_id is
        /// negative; otherwise it is the first number of the discipline's group. Example: range
        /// start 100 and taken numbers 100, 101 and 103 give 102. The next call then returns 104.
        /// </summary>
        private Startnumber AllocateSingleStartNumber(int dis_id, bool checkFordwardedSIDs ) {
            if (startnumberMode == PublicConstants.Configurator.StartnumberMode.None)
                startnumberMode = (PublicConstants.Configurator.StartnumberMode)DBAccess.Settings.GetInt("StartnumberMode", 0);

            int startNr;
            if (startnumberMode == PublicConstants.Configurator.StartnumberMode.Global || dis_id < 0) {
                startNr = DBAccess.Settings.GetInt("stNo_Single");
            } else {
                Discipline _d = DisciplineControl.Get(dis_id);
                startNr = _d.Group.StartnumberSingle;

                if (lstStartnumberGroups != null) {
                    lstStartnumberGroups.Clear();
                }
                // Collects the first numbers of the higher groups in ascending order. The smallest
                // one marks where this group's range ends.
                lstStartnumberGroups = DisciplineControl.AllGroups.Where(g => g.StartnumberSingle > _d.Group.StartnumberSingle)
                                                                    .Select(g => g.StartnumberSingle).ToList();
                lstStartnumberGroups.Sort();
            }

            //load existing Starter-IDs
            if (lstExistingSIDs == null) {
                lstExistingSIDs = new List<int>();
                // The caches below are filled on first use and kept afterwards, so numbers created
                // later outside this class are not seen.
                string sqlGetexiSID = "SELECT SID FROM CS_STARTS WHERE sid>0;";
                DataTable sidtable = DBAccess.Connection.GetDataTable(sqlGetexiSID);
                foreach (DataRow dr in sidtable.Rows) {
                    lstExistingSIDs.Add(DBObjects.GetInt(dr["SID"]));
                }
                sidtable.Dispose();
            }

            //load allocated Starter-IDs
            if (lstAllocatedSIDs == null) {
                lstAllocatedSIDs = new List<int>();
                string sqlGetalloSID = "SELECT rtm_val as SID FROM CS_RTRANSM WHERE rtm_type=" +
                    ((int)DB.RTM_OBJECT_TYPE.ALLOCATION).ToString() + " AND rtm_txt='SID'";
                DataTable alltable = fwd_connection.GetDataTable(sqlGetalloSID);
                foreach (DataRow dr in alltable.Rows) {
                    int newSID = DBObjects.GetInt(dr["SID"]);
                    if (newSID >= startNr) lstAllocatedSIDs.Add(newSID);
                }
                alltable.Rows.Clear();
                alltable.Dispose();
            }

            if (lstForwardedSIDs == null) {
                lstForwardedSIDs = new List<int>();
                string sqlGetformerSID = "SELECT SID FROM CS_STARTS WHERE sid>0;";
                DataTable formerSIDtable = fwd_connection.GetDataTable(sqlGetformerSID);
                foreach (DataRow dr in formerSIDtable.Rows) {
                    lstForwardedSIDs.Add(DBObjects.GetInt(dr["SID"]));
                }
                formerSIDtable.Dispose();
            }


            List<int> allocatedStartnumbers = new List<int>();
            foreach (int i in lstExistingSIDs)
                if (i >= startNr) allocatedStartnumbers.Add(i);
            foreach (int i in lstAllocatedSIDs)
                if (i >= startNr) allocatedStartnumbers.Add(i);
            if (checkFordwardedSIDs) {
                foreach (int i in lstForwardedSIDs)
                    if (i >= startNr) allocatedStartnumbers.Add(i);
            }
            allocatedStartnumbers.Sort();

            int firstfree = startNr;
            // Numbering never starts at 0. A range start of 0 begins at 1.
            if (firstfree == 0) firstfree++;
            // Walks the sorted list while numbers follow without a gap, and stops at the first gap
            // or at the end of the list.
            foreach (int s in allocatedStartnumbers) {
                if (s >= firstfree) {
                    if (s != firstfree) break;
                    firstfree++;
                }
            }

            Startnumber sn = new Startnumber { StartnumberInt = firstfree };

            // Example: the group starts at 100 and the next group at 200. A result of 200 or more
            // gets the conflict flag and message.
            if (lstStartnumberGroups != null && lstStartnumberGroups.Count > 0 && firstfree >= lstStartnumberGroups[0]) {
                sn.HasRegionConflict = true;
                sn.ConflictMessage = "Die Startnummer liegt im Bereich der Startnummern des nächsten Disziplinblocks!";
            }
            // The allocation is stored in the exchange file and added to the cache, so later calls
            // and a reloaded cache both count it as taken.
            Retrans(DB.RTM_OBJECT_TYPE.ALLOCATION, "SID", firstfree.ToString());
            lstAllocatedSIDs.Add(firstfree);
            return sn;
        }


        /// <summary>
        /// Inserts the start locally and uses the SID that the insert returns. In JOIN_CSEXP it
        /// also restores team membership, and in join and merge modes it copies the shot picture.
        /// It returns a message when the stored number differs from NewSID, null on plain success,
        /// and an error message after removing the partly inserted start.
        /// </summary>
        public string ImportStart(ImportStarter _start) {
            int sid = -1;
            try {
                if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL ||
                    importHandler.ImportMode == ImportModes.RTRANS_TXT ) {
                    // Same rule as in GetStarter: without a renounce match the result is zeroed
                    // again, even if it was changed in the meantime.
                    if ((int)_start.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType) {
                        _start.Result = 0.0M;
                        _start.SeriesString = "";
                    }
                }
                sid = DB_Starter.InsertRTRANSMStarter(_start);
                
                //refresh Team-Memberlist
                if (importHandler.ImportMode == ImportModes.JOIN_CSEXP && importHandler.ImportMode == ImportModes.JOIN_CSEXP) {
                    // TeamNum is filled only by LoadStarter in join mode. It is -1 when the start
                    // has no team, and the team link is then skipped.
                    if (_start.TeamNum > 0) {
                        DB_Teams.AddStarter(_start.TeamNum, sid);
                    }
                }

                //copy Shotpic
                if (importHandler.ImportMode == ImportModes.JOIN_CSEXP || importHandler.ImportMode == ImportModes.MERGE_GROUP_CSCOM) {

                    // A shot picture exists in the file only when CS_SHOTPICS has a row for the
                    // forwarded SID. The stored system number is cast to the machine type.
                    int t = fwd_connection.GetInt("SELECT shotpicsystem FROM CS_SHOTPICS WHERE SID = "+_start.SID, -1);
                    if (t != -1) {
                        DataTable dt = fwd_connection.GetDataTable("SELECT * FROM CS_SHOTPIC_SHOT WHERE SID = "+_start.SID);
                        List<XShot> lst = new List<XShot>();
                        foreach (DataRow dr in dt.Rows) {
                            lst.Add(new XShot(int.Parse(dr["shot_number"].ToString()), decimal.Parse(dr["shot_value"].ToString()), 
                                    int.Parse(dr["x_coordinate"].ToString()), int.Parse(dr["y_coordinate"].ToString()),
                                    decimal.Parse(dr["shot_teiler"].ToString())));
                        }
                        if (lst.Count > 0) {
                            DB_Shotpic.SetShotPic(lst, sid, (MachineConfig.MachineType)t);
                        }
                    }
                }

                // Example: planned 105 and stored 107 give "Startnummer wurde von 105 in 107
                // geändert.". This is a note in the protocol, not an error.
                if (_start.NewSID != sid) {
                    return "Startnummer wurde von "+_start.NewSID+" in "+sid+" geändert.";
                }
                return null;
            } catch (Exception ex) {
                // The error code is set first, so the starter shows as a system error and the
                // returned text carries its ErrorMessage.
                _start.ErrorCode = PublicConstants.ErrorCode.JOIN_STARTER_SYSTEM_ERROR;
                // This removes the partially inserted start by its inserted number, or by its
                // planned number if the insert itself failed, and errors during the removal are
                // swallowed. The returned message still reports the original failure.
                try { DB_Starter.DeleteStarter(sid != -1 ? sid : _start.NewSID); }catch {}
                Log.Err.WriteLine(this, "Error saving Start "+_start.SID+": "+ex.Message);
                return String.Format("FEHLER: Starter {0} ({1}) wurde nicht in den Wettkampf\r\n" +
                "                    {2} übernommen ({3})", _start.Name, _start.SID, _start.Contest.Code, _start.ErrorMessage);
            }
        }


        /// <summary>
        /// For each chosen contest, copies the alternative starts of its discipline. The contest is
        /// found locally by code when the row has a CON_ID. Otherwise only a contest carrying the
        /// local DIS_ID of the discipline code is built. When neither is found, the start is
        /// inserted with a null contest.
        /// </summary>
        internal void TransferAlternativeStarts() {
            foreach (BaseContest _bc in importHandler.ContestToImport) {
                string sql = "SELECT csa.*, dis.code AS DIS_CODE, con.CON_CODE "+
                             "  FROM CS_STARTS_ALTERNATIVE csa"+
                             "  JOIN CS_DISCIPLINES dis ON csa.DIS_ID=dis.DIS_ID"+
                             " LEFT JOIN V_CS_CONTESTS con ON csa.CON_ID=con.CON_ID"+
                             string.Format(" WHERE csa.dis_id={0};", _bc.DIS_ID);
                DataTable dt = fwd_connection.GetDataTable(sql);

                foreach (DataRow dr in dt.Rows) {
                    Contest ctst = null;
                    if (DBObjects.GetInt(dr["CON_ID"]) != 0) {
                        ctst = ContestControl.Get(DBObjects.GetString(dr["CON_CODE"]));
                    } else {
                        Discipline d = DisciplineControl.Get(DBObjects.GetString(dr["DIS_CODE"]));
                        if (d!=null) {
                            ctst = new Contest(){DIS_ID=d.DIS_ID};
                        }
                    }
                    
                    Starter2 s2 = new Starter2 {
                        Contest = ctst,
                        WKPNr = DBObjects.GetString(dr["WKP"]),
                        Preresult = DBObjects.GetDecimal(dr["PRERESULT"], 0.0M)
                    };
                    DB_Starter.InsertAlternativeStarter(s2);
                }
            }
        }

        #endregion IMPORT
        #region TEAMS

        /// <summary>
        /// Reads one row per team member, or one row with a NULL SID for a team without members,
        /// and groups the rows into teams. A new team begins whenever the TID differs from the
        /// previous row, so one team's rows must come back next to each other. Only starters found
        /// in LoadedStarter by forwarded SID are attached, and their Result is overwritten from the
        /// row. The optional filter is appended with AND.
        /// </summary>
        public List<ImportTeam> GetTeams(string filter) {
            string sql = 
                "SELECT  "+
                "    tm.TID as TID, "+
                "    tm.CON_ID AS team_con_id, "+
                "    con.CON_Code AS team_code, "+
                "    con.label AS team_label, "+
                "    con.DIS_ID AS TEAM_DIS_ID, "+
                "    con.CLA_ID AS TEAM_CLA_ID, "+

                " tm.num AS team_num, tm.nzq AS team_nzq, tm.equalplace AS team_equalplace, "+
                " s.SID as SID,"+
                " s.WKP AS start_WKP, s.nzq AS START_NZQ, "+
                " c2.CON_ID AS start_con_id, c2.CON_Code AS start_code, c2.label AS start_label, c2.DIS_ID AS start_DIS_ID, c2.CLA_ID AS start_CLA_ID, "+
                " s.preresult AS start_preresult, s.forward AS start_forward, s.forwardTo AS start_forwardTo, "+
        
                " p.PID, p.name AS start_name, p.firstname AS start_firstname, p.name||', '||p.firstname AS start_fullname, "+
                " p.birth AS start_birth, p.anonym AS start_anonym, p.sex AS start_sex, "+
                " p.AK_birth As start_AK, p.AK_declared_standard as start_decl_std, p.AK_declared_benchrest as start_decl_br, "+
                " p.AK_declared_archery as start_decl_arc, p.AK_disabled_gun as start_dis_gun, p.AK_disabled_pistol as start_dis_pist, "+
                " tm.VID, cl.name AS club_name, cl.location AS club_location, cl.name&' '&tm.num AS club_fullname, "+
                " sr.result AS start_result, sr.series AS start_series, sr.disq AS start_disq, sr.abort AS start_abort, "+
                " sr.equalplace AS start_equalplace, sr.nzq_reason AS start_nzq_reason, sr.rulebreak AS start_rulebreak, "+

                " d.team_size AS disc_team_size, "+
                " vtr.team_starter, vtr.team_result "+
                
                "FROM  "+
                      "(  ( ( (CS_TEAMS tm "+
                      "LEFT JOIN (CS_TEAM_STARTS ts "+
                      "LEFT JOIN ((CS_STARTS s "+
                      "JOIN V_CS_CONTESTS c2 ON s.CON_ID=c2.CON_ID "+
                      " LEFT JOIN CS_START_RESULT sr ON sr.sid=s.sid) "+
                      " LEFT JOIN (CS_MEMBERSHIPS m "+
                      "LEFT JOIN CS_PERSONS p ON m.PID=p.PID) ON s.wkp=m.wkp) "+
                      "ON ts.sid=s.sid "+
                      "       ) "+
                      "ON tm.tid=ts.tid "+
                      "      ) "+
                      "INNER JOIN CS_CLUBS cl ON tm.VID=cl.VID "+
                      "     ) "+
                      "INNER JOIN V_CS_CONTESTS con ON tm.CON_ID=con.CON_ID "+
                      " ) "+
                      "INNER JOIN CS_DISCIPLINES d ON con.DIS_ID=d.DIS_ID"+
                      ") "+
                      "LEFT JOIN V_CS_TEAM_RESULTS vtr ON tm.tid=vtr.tid "+
                      " WHERE "+
                      "  "+LicenceHost.CurrentLicence.SelectCreator.WhereClauseVID("cl.VID", false);

            if (filter != null)
                sql += " AND "+filter;
            DataTable dt = fwd_connection.GetDataTable(sql);

            List<ImportTeam> teams = new List<ImportTeam>();
            ImportTeam _t = null;
            ImportStarter _s = null;
			foreach (DataRow _dr in dt.Rows) {
                if (_t == null || _t.TID != DBObjects.GetInt(_dr["TID"])) {
                    if (_t != null) {
                        teams.Add(_t);
                        _t = null;
                    }
                    // Whether the team's nzq flag is handled by hand comes from the local setting
                    // TEAMS_NZQ_MANUAL.
                    _t = new ImportTeam(DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL, false)) {
                        TID = DBObjects.GetInt(_dr["TID"]),
                        Contest = AllContests.Find(x => x.CON_ID == DBObjects.GetInt(_dr["team_con_id"])),
                        Club = new Club(DBObjects.GetInt(_dr["VID"]), DBObjects.GetString(_dr["club_name"])),
                        TeamNo = DBObjects.GetInt(_dr["team_num"]),
                        TeamNZQ = DBObjects.GetBoolean(_dr["team_nzq"]),
                        MaxSize = DBObjects.GetInt(_dr["disc_team_size"]),
                        TotalResult = DBObjects.GetDecimal(_dr["team_result"], 0.0M)                            
                    };
                }
                // A team without members gives one row with a NULL SID, and that team is kept
                // without starters.
                if (_dr["SID"] != DBNull.Value) {
                    _s = LoadedStarter.Find(s => s.SID == DBObjects.GetInt(_dr["SID"]));
                    if (_s != null) {
                        _s.Result = DBObjects.GetDecimal(_dr["start_result"], 0.0M);
                        _t.Starter.Add(_s);
                    }
                }
            }
            // The last team is added here, because the loop adds a team only when the next TID
            // begins.
            if (_t != null) teams.Add(_t);
		
            dt.Clear();
            dt.Dispose();

            return teams;
        }


        /// <summary>
        /// For each chosen contest, loads the teams and gives each an error code. In the RTRANSM
        /// modes, incomplete teams and teams with a starter lacking a result, a non-forwarded
        /// starter or a disqualified starter are skipped and not returned. Then the decisions on
        /// each member's membership and start are checked. Finally, in the RTRANSM and
        /// MERGE_GROUP_CSCOM modes, the class the members share is compared with the team contest.
        /// </summary>
        public List<ImportTeam> LoadTeams(Monitor monitor) {
            importHandler.PublicProtocol.Add(1, "Mannschaften werden geladen...");
            List<ImportTeam> lstTeams = new List<ImportTeam>();

            foreach (BaseContest bc in importHandler.ContestToImport) {

                string filter = "con.CON_ID="+bc.CON_ID;
                List<ImportTeam> lt = GetTeams(filter);

                foreach (ImportTeam _team in lt) {

                    if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL || 
                          importHandler.ImportMode == ImportModes.RTRANS_TXT) {
                        if (!_team.IsComplete) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            continue;
                        }
                        if (_team.ContainsStarterWithoutResult()) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            continue;
                        }
                        if (_team.ContainsNonForwardStarter()) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            continue;
                        }
                        // A team with a renouncing starter is not skipped. It goes through the
                        // checks below, and the checks that follow may still replace its code.
                        if (_team.ContainsRenounceStarter()) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE_RENOUNCE;
                        }
                        if (_team.ContainsDisqualifiedStarter()) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            continue;
                        }
                    }
                    
                    bool rtmchecksumerr = false;
                    // Each starter gets the code of the first decision that matches. Only the
                    // Rejected cases also mark the team as incomplete.
                    foreach (ImportStarter _starter in _team.Starter) {
                        if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "NotDone")) {
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_NOT_COMMITED;
                            rtmchecksumerr = true;
                            continue;
                        }
                        if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "WatchList")) {
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_ON_WATCHLIST;
                            rtmchecksumerr = true;
                            continue;
                        }
                        if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, _starter.WKPNr, "Rejected")) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_REJECTED;
                            rtmchecksumerr = true;
                            continue;
                        }
                        if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.START, _starter.SID.ToString(), "NotDone")) {
                            importHandler.PublicProtocol.Add(2, "Mannschaft "+_team.TID+" nicht vollständig. Ungültiger Starter enthalten.");
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_STARTER_NOT_COMMITED;
                            lstTeams.Add(_team);
                            rtmchecksumerr = true;
                            continue;
                        }
                        if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.START, _starter.SID.ToString(), "WatchList")) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_STARTER_ON_WATCHLIST;
                            rtmchecksumerr = true;
                            continue;
                        }
                        if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.START, _starter.SID.ToString(), "Rejected")) {
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE;
                            _starter.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_STARTER_REJECTED;
                            rtmchecksumerr = true;
                            continue;
                        }
                    }
                    // Any flagged starter sets the team's code to STARTER_INVALID, replacing the
                    // earlier code. The team is returned without a class check.
                    if (rtmchecksumerr) {
                        importHandler.PublicProtocol.Add(2, "Mannschaft "+_team.TID+": Mindestens ein Starter ist fehlerhaft.");
                        _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_STARTER_INVALID;
                        lstTeams.Add(_team);
                        continue;
                    }

                    if (_team.ErrorCode == PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE_RENOUNCE) {
                        //only if we update a running team we should allow this - the review is able to remove the single starter
                        lstTeams.Add(_team);
                        continue;
                    }

                    if (importHandler.ImportMode == ImportModes.RTRANSM_EXCEL || 
                          importHandler.ImportMode == ImportModes.RTRANS_TXT ||
                          importHandler.ImportMode == ImportModes.MERGE_GROUP_CSCOM) {

                        // The discipline is found locally by code. A team whose discipline or
                        // class set is missing keeps DISCIPLINE_NOT_VALID but is still returned.
                        var d = DisciplineControl.Get(_team.Contest.Discipline.Code);
                        if (d == null || d.GetClassSet() == null) {
                            importHandler.PublicProtocol.Add(2, "Mannschaft "+_team.TID+": Disziplin "+_team.Contest.Discipline.Code+" existiert nicht.");
                            _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_DISCIPLINE_NOT_VALID; //team wird gans am  ende ignoriert
                        }else {
                            // Every member needs a class configuration with a team class, which
                            // CheckRule set in LoadStarter. Otherwise the line-up is invalid.
                            if (_team.Starter.Cast<ImportStarter>().ToList().Where(s => s.StarterClassConfig == null || s.StarterClassConfig.ClassTeam == null).Count() > 0) {
                                _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_STARTER_INVALID_RULES;
                                importHandler.PublicProtocol.Add(2, "Mannschaft "+_team.TID+": Zusammenstellung ungültig");

                            }else {
                                //in frage kommende klassen extrahieren - kommt eigentlich nur eine raus mit einer ausnahme
                                List<int> lstCLA = _team.Starter.Cast<ImportStarter>().Select(s => s.StarterClassConfig.ClassTeam.CLA_ID).Distinct().ToList();
                                // All members must share exactly one team class. An empty team
                                // gives a count of 0 and also counts as an invalid line-up.
                                if (lstCLA.Count != 1) {
                                    _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_TEAM_STARTER_INVALID_RULES;
                                    importHandler.PublicProtocol.Add(2, "Mannschaft "+_team.TID+": Zusammenstellung ungültig");
                                }else if (lstCLA.Count == 1) {
                                    // The shared class is compared by code with the forwarded team
                                    // contest. In both outcomes the team moves to the local
                                    // contest of that class. Only a mismatch is marked and written
                                    // to the protocol as a correction.
                                    if (_team.Contest.Class.Code.CompareTo(((ImportStarter)_team.Starter[0]).StarterClassConfig.ClassTeam.Code)==0) {
                                        //Klassen sind gleich, alles gut!
                                        Contest teamContest = ContestControl.Get(d.DIS_ID, lstCLA[0]);
                                        _team.Contest = new ImportContest(teamContest) { Class=teamContest.Class, Discipline=teamContest.Discipline};
                                        _team.ErrorCode = PublicConstants.ErrorCode.NONE;
                                    }else {
                                        //klassen sind fehlerhaft, einfach ändern, protokollieren und weiter
                                        _team.ErrorCode = PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE;
                                        importHandler.PublicProtocol.Add(2, "Mannschaft "+_team.TID+", AutoKorrektur: "+
                                                _team.Contest.Code + " --> " + ((ImportStarter)_team.Starter[0]).StarterClassConfig.ClassTeam.Code);
                                        Contest teamContest = ContestControl.Get(d.DIS_ID, lstCLA[0]);
                                        _team.Contest = new ImportContest(teamContest) { Class=teamContest.Class, Discipline=teamContest.Discipline};
                                    }
                                }
                            }
                        }
                    }

                    lstTeams.Add(_team);
                }
                monitor.PerformStep();
            }

            return lstTeams;
		}


		/// <summary>
		/// Records the decision with the forwarded TID, as text, as key.
		/// </summary>
		public void RetransTeam(ImportTeam _team, string rtm_val) {
			Retrans(DB.RTM_OBJECT_TYPE.TEAM, _team.TID.ToString(), rtm_val);
		}


        /// <summary>
        /// Deletes every team decision and every TID allocation from the exchange file.
        /// </summary>
        public void ResetRetransTeams() {
			string sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.TEAM).ToString()+";";
            fwd_connection.Execute(sql);
			sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.ALLOCATION).ToString()+" AND RTM_TXT='TID';";
            fwd_connection.Execute(sql);
        }


        /// <summary>
        /// Counts the teams within the licence's club scope whose TID is marked "Done". Returns -1
        /// on a query error.
        /// </summary>
        public int TeamSummaryCount() {
            string sql = "SELECT COUNT(*) FROM CS_TEAMS AS tm, CS_CLUBS c, CS_CONTESTS con "+
                        "WHERE tm.VID  = c.VID "+
                        " AND con.CON_ID = tm.CON_ID "+
                        " AND "+LicenceHost.CurrentLicence.SelectCreator.WhereClauseVID("c.VID", false)+
                        "  AND cast(tm.TID as text) IN (SELECT rtm_txt "+
                        " FROM CS_RTRANSM"+
                        " WHERE rtm_type="+((int)DB.RTM_OBJECT_TYPE.TEAM)+
                        " AND rtm_val='Done')";
            return fwd_connection.GetInt(sql, -1);
        }


        /// <summary>
        /// With recalc false and a list already built, the cached list is returned unchanged.
        /// Otherwise a new list is built from the loaded teams coded NONE or
        /// EXCHANGE_CONTEST_AUTOFIX_DONE. Numbering follows the rules for starters: KEEP renumbers
        /// only teams whose TID already exists locally, and RECALC renumbers every team.
        /// </summary>
        public List<ImportTeam> TeamSummary(IMonitor monitor, bool recalc) {
            if ((recalc || rtransm_teams == null)) {
                if (rtransm_teams != null) rtransm_teams.Clear();
                rtransm_teams = new List<ImportTeam>();
            } else if (recalc && rtransm_teams != null) {
                rtransm_teams.Clear();
            } else if (!recalc) {
                return rtransm_teams;
            }

            foreach (ImportTeam _team in LoadedTeams.Where(
                            t => t.ErrorCode == PublicConstants.ErrorCode.NONE ||
                            t.ErrorCode == PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE).ToList()) {
                Startnumber updatedSTB = null;
                if (recalc && importHandler.StartnumberMode == StartnumberImportMode.KEEP) {
                    if (DB_Teams.ExistsTID(_team.TID)) { // a new Startnumber has to be allocated
                        updatedSTB = AllocateTeamStartNumber(_team.Contest.Discipline.Code, true);
                    }else {
                        _team.NewTID = _team.TID;
                    }

                }else if (recalc && importHandler.StartnumberMode == StartnumberImportMode.RECALC) {
                    updatedSTB = AllocateTeamStartNumber(_team.Contest.Discipline.Code, false);
                }

                if (updatedSTB!=null) {
                    _team.NewTID = updatedSTB.StartnumberInt;
                    if (updatedSTB.HasRegionConflict )
                        _team.TIDErrorMessage = updatedSTB.ConflictMessage;
                }


                // A changed team number is written to the protocol as information.
                if (_team.NewTID != _team.TID)
                    importHandler.PublicProtocol.Add(1, "Neue Startnummer "+
                            _team.NewTID+" für "+_team.ImportString);


                rtransm_teams.Add(_team);
                monitor.PerformStep();
            }



            return rtransm_teams;
        }


        /// <summary>
        /// Works like AllocateSingleStartNumber, for team numbers. The range is taken from the
        /// discipline found by code, or from the "stNo_Teams" setting in Global mode or when no
        /// code is given. Team allocations are stored in CS_RTRANSM under "TID".
        /// </summary>
        private Startnumber AllocateTeamStartNumber(string dis_code, bool checkForwardedTIDs ) {
            if (startnumberMode == PublicConstants.Configurator.StartnumberMode.None)
                startnumberMode = (PublicConstants.Configurator.StartnumberMode)DBAccess.Settings.GetInt("StartnumberMode", 0);

            int startNr;

            if (startnumberMode == PublicConstants.Configurator.StartnumberMode.Global || dis_code == null) {
                startNr = DBAccess.Settings.GetInt("stNo_Teams");
            } else {
                Discipline _d = DisciplineControl.Get(dis_code);
                startNr = _d.Group.StartnumberTeam;
                if (lstStartnumberGroups != null) {
                    lstStartnumberGroups.Clear();
                }
                lstStartnumberGroups = DisciplineControl.AllGroups.Where(g => g.StartnumberTeam > _d.Group.StartnumberTeam)
                                                                    .Select(g => g.StartnumberTeam).ToList();
                lstStartnumberGroups.Sort();
            }

            //load existing Team-IDs
            if (lstExistingTIDs == null) {
                lstExistingTIDs = new List<int>();

                string sqlGetexiTID = "SELECT TID FROM CS_TEAMS WHERE tid>0;";
                DataTable tidtable = DBAccess.Connection.GetDataTable(sqlGetexiTID);
                foreach (DataRow dr in tidtable.Rows) {
                    lstExistingTIDs.Add(DBObjects.GetInt(dr["TID"]));
                }
                tidtable.Dispose();
            }

            //load allocated Team-IDs
            if (lstAllocatedTIDs == null) {
                lstAllocatedTIDs = new List<int>();
                string sqlGetalloTID = "SELECT rtm_val as TID"+
                        "   FROM CS_RTRANSM"+
                        "   WHERE "+
                        "     rtm_type="+((int)DB.RTM_OBJECT_TYPE.ALLOCATION)+" AND "+
                        "     rtm_txt='TID'";
                DataTable alltable = fwd_connection.GetDataTable(sqlGetalloTID);
                foreach (DataRow dr in alltable.Rows) {
                    // The value is parsed from its text form, so a non-numeric RTM_VAL throws
                    // here.
                    int newTID = int.Parse(dr["TID"].ToString());
                    if (newTID >= startNr) lstAllocatedTIDs.Add(newTID);
                }
                alltable.Rows.Clear();
                alltable.Dispose();
            }

            if (lstForwardedTIDs == null) {
                lstForwardedTIDs = new List<int>();
                string sqlGetformerTID = "SELECT TID FROM CS_TEAMS WHERE tid>0;";
                DataTable formerTIDtable = fwd_connection.GetDataTable(sqlGetformerTID);
                foreach (DataRow dr in formerTIDtable.Rows) {
                    lstForwardedTIDs.Add(DBObjects.GetInt(dr["TID"]));
                }
                formerTIDtable.Rows.Clear();
                formerTIDtable.Dispose();
            }

            List<int> allocatedStartnumbers = new List<int>();
            foreach (int i in lstExistingTIDs)
                if (i >= startNr) allocatedStartnumbers.Add(i);
            foreach (int i in lstAllocatedTIDs)
                if (i >= startNr) allocatedStartnumbers.Add(i);
            if (checkForwardedTIDs) {
                foreach (int i in lstForwardedTIDs)
                    if (i >= startNr) allocatedStartnumbers.Add(i);
            }
            allocatedStartnumbers.Sort();

            int firstfree = startNr;
            if (firstfree == 0) firstfree++;
            foreach (int s in allocatedStartnumbers) {
                if (s >= firstfree) {
                    if (s != firstfree) break;
                    firstfree++;
                }
            }
            Startnumber sn = new Startnumber { StartnumberInt = firstfree };
            if (lstStartnumberGroups != null && lstStartnumberGroups.Count > 0 && firstfree >= lstStartnumberGroups[0]) {
                sn.HasRegionConflict = true;
                sn.ConflictMessage = "Die Startnummer liegt im Bereich der Startnummern des nächsten Disziplinblocks!";
            }
            
            Retrans(DB.RTM_OBJECT_TYPE.ALLOCATION, "TID", firstfree.ToString());
            lstAllocatedTIDs.Add(firstfree);
            return sn;
        }


        /// <summary>
        /// Sets each member's SID to its NewSID before the insert, so that the team links refer to
        /// the planned local numbers. These are the shared objects from LoadedStarter, so after
        /// this call their SID holds the new number. Returns null or a message, and sets the team's
        /// code on failure.
        /// </summary>
        public string ImportTeam(ImportTeam _team) {
            try {
                foreach (ImportStarter s in _team.Starter.Cast<ImportStarter>()) {
                    s.SID = s.NewSID;
                }
                DB_Teams.InsertRTRANSMTeam(_team);
                return null;
            } catch (Exception ex) {
                _team.ErrorCode = PublicConstants.ErrorCode.JOIN_TEAM_SYSTEM_ERROR;
                Log.Err.WriteLine(this, "Error saving team "+_team.NewTID+": "+ex.Message);
                return "FEHLER: Mannschaft "+_team.Club.Label+" "+_team.TeamNo+ 
                       " wurde nicht in den Wettkampf "+_team.Contest.Code+" übernommen";
            }
        }


        #endregion


        /// <summary>
        /// Reads the non-empty notices stored under RTM_NOTICE for starts whose START decision is
        /// "Done". CS_RTRANSM is joined with itself on the SID text to do this. Each notice is
        /// copied onto the loaded starter with the same SID, which is then marked as planned by
        /// hand. A notice without a matching starter is only written to the protocol.
        /// </summary>
        public void SetNoticedStarts() {
            string sql = "SELECT CS_STARTS.SID, CS_STARTS.WKP AS WKPNr, "+
                        "CS_PERSONS.name || ', ' || "+
                        "CS_PERSONS.firstname AS Fullname, CS_STARTS.CON_ID AS CON_ID, CS_STARTS.forward, "+
                        "CS_STARTS.forwardTo, CS_STARTS.preresult AS Result, "+
                        "SNVIEW.notice AS notice "+
                        "FROM (((CS_MEMBERSHIPS "+
                        "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) "+
                        "INNER JOIN CS_STARTS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) "+
                        "INNER JOIN CS_CONTESTS ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID), "+
                        "(SELECT a.rtm_txt as sid, b.rtm_val as notice FROM cs_rtransm a, cs_rtransm b "+
                        "WHERE a.rtm_txt=b.rtm_txt AND a.rtm_type="+(int)DB.RTM_OBJECT_TYPE.START+" "+
                        "AND b.rtm_type="+(int)DB.RTM_OBJECT_TYPE.RTM_NOTICE+" AND a.rtm_val='Done') SNVIEW "+
                        "WHERE CS_STARTS.SID>0 AND SNVIEW.SID=cast(CS_STARTS.SID as text) "+
                        "AND SNVIEW.notice is not null AND length(SNVIEW.notice)>0 ";
            DataTable dt = fwd_connection.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows) {
                ImportStarter _starter = new ImportStarter {
                    SID = DBObjects.GetInt(dr["SID"]),
                    NewSID = DBObjects.GetInt(dr["SID"]),
                    PlanningReason = dr["notice"].ToString(), 
                    ManualPlanning = true
                };
                _starter.PlanningReason = dr["notice"].ToString();
                
                bool found = false;
                foreach (ImportStarter _is in LoadedStarter) {
                    if (_is.SID == _starter.SID) {
                        _is.PlanningReason = _starter.PlanningReason;
                        _is.ManualPlanning = true;
                        found = true;
                        break;
                    }
                }
                if (!found)
                    importHandler.PublicProtocol.Add(2, "Starter "+_starter.SID+" konnte nicht gemappt werden!");
            }
            dt.Clear();
            dt.Dispose();
        }


        /// <summary>
        /// Stores the planning reason as a notice, with the SID as key.
        /// </summary>
        public void RetransNotice(Starter2 _starter) {
            Retrans(DB.RTM_OBJECT_TYPE.RTM_NOTICE, _starter.SID.ToString(), _starter.PlanningReason);
        }


        public void ResetRetransNotice() {
			string sql = "DELETE FROM CS_RTRANSM "+
						 "WHERE RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.RTM_NOTICE).ToString()+";";
            fwd_connection.Execute(sql);
        }


        /// <summary>
        /// Returns one minimal starter per stored notice, with SID and NewSID both set to the key,
        /// and no check against other tables.
        /// </summary>
        public List<ImportStarter> NoticedStartsSummary() {
            string sql = "SELECT rtm_txt as SID, rtm_val as reason FROM CS_RTRANSM WHERE rtm_type="+
                         (int)DB.RTM_OBJECT_TYPE.RTM_NOTICE+";";
            DataTable dt = fwd_connection.GetDataTable(sql);

            List<ImportStarter> lst = new List<ImportStarter>();
            foreach (DataRow dr in dt.Rows) {
                ImportStarter _starter = new ImportStarter();
                _starter.SID = DBObjects.GetInt(dr["SID"]);
                _starter.NewSID = DBObjects.GetInt(dr["SID"]);
                _starter.PlanningReason = dr["reason"].ToString();
                lst.Add(_starter);
            }
            dt.Clear();
            dt.Dispose();

            return lst;
        }


        /// <summary>
        /// SetPlannedStarter returning 0 is treated as failure. Any other value counts as success.
        /// </summary>
        public string ImportPlanning(ImportStarter _starter) {
            if (DB_Start_Plan.SetPlannedStarter(_starter) == 0) {
                return "Manuelle Einplanung konnte nicht übernommen werden.";
            }
            return null;
        }


        #region Startplan


        /// <summary>
        /// Counts the single start plan entries that are top-level, meaning no parent or their own
        /// parent, and are not pre-result contests. The count covers every contest, not only the
        /// chosen ones, so it matches the monitor steps of GetStartplanElements.
        /// </summary>
        public int GetStartplanElementCount() {
            string sql = "SELECT count(*)"+
                        "   FROM V_CS_CONTESTS c "+
                        "     INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID "+
                        "     INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID "+
                        "     LEFT JOIN CS_LOCATIONS l ON sp.LID = l.LID "+
                        "     INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID "+
                        "   WHERE r.SINGLE='E' AND "+
                        "       (sp.parent is null OR sp.parent=sp.CON_ID) AND "+
                        "       r.preresultAsResult = false ORDER BY c.CON_ID";
            return fwd_connection.GetInt(sql, -1);
        }


        public List<StartplanElement> GetStartplanElements(Monitor monitor) {
            List<StartplanElement> elements = new List<StartplanElement>();
            // con_starts adds the contest's own starts to the starts of its child contests, that
            // is, contests whose plan parent is this one, excluding the contest itself. Both
            // counts leave out starts whose renounce equals the licence type number.
            string sql = "SELECT r.half, c.CON_ID, c.CON_Code, l.label As location, startdate, "+
                        "         0 AS Starter, vp_duration ,"+
                        "         hp_duration, vp_elect_dur, hp_elect_dur, startbegin, startbreak,"+
                        "         stands As stands, usedStands AS used,"+
                        "         elect, "+
                        "         man_stands_txt, parent, "+
                        "         ((SELECT count(*) FROM CS_STARTS WHERE CON_ID=c.CON_ID AND renounce != "+
                        (int)LicenceHost.CurrentLicence.LicenceType+" ) "+
                        " + (select count(*) from cs_starts sta, CS_STARTPLAN stap where sta.con_id =stap.con_id and stap.parent = c.CON_ID and sta.con_id != c.CON_ID AND renounce != "+
                                    (int)LicenceHost.CurrentLicence.LicenceType+" )) as con_starts "+
                        "   FROM V_CS_CONTESTS c "+
                        "     INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID "+
                        "     INNER JOIN CS_STARTPLAN sp ON c.CON_ID = sp.CON_ID "+
                        "     LEFT JOIN CS_LOCATIONS l ON sp.LID = l.LID "+
                        "     INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID "+
                        "   WHERE r.SINGLE='E' AND "+
                        "       (sp.parent is null OR sp.parent=sp.CON_ID) AND "+
                        "       r.preresultAsResult = false ORDER BY c.CON_ID";

            DataTable dt = fwd_connection.GetDataTable(sql);
            
            foreach (DataRow dr in dt.Rows) {
                List<int> conIDs = importHandler.ContestToImport.Select(x => x.CON_ID).ToList();
                // Only chosen contests become elements. The monitor still advances for every row.
                if (conIDs.Contains(DBObjects.GetInt(dr["CON_ID"]))) {
                    StartplanElement _element = new StartplanElement {
                        ParentID = DBObjects.GetInt(dr["parent"]),
                        CON_ID = DBObjects.GetInt(dr["CON_ID"]),
                        ContestCode = dr["CON_code"].ToString(),
                        StarterCount = DBObjects.GetInt(dr["con_starts"]),
                        Location = dr["location"].ToString(),
                        Break = DBObjects.GetInt(dr["startbreak"]),
                        Stands = DBObjects.GetInt(dr["stands"]),
                        UsedStands = DBObjects.GetInt(dr["used"]),
                        ManualStandsText = DBObjects.GetString(dr["man_stands_txt"]),
                        Electronic = DBObjects.GetBoolean(dr["elect"]),
                        Begin = DBObjects.GetString(dr["startbegin"])
                    };

                    object st = dr["startdate"];
                    if (st != null && st!=DBNull.Value) {
                        _element.Startdate = DBObjects.GetDate(st);
                    } else {
                        _element.Startdate = null;
                    }

                    // The duration column depends on half program and electronic scoring. A full
                    // program uses vp_duration or vp_elect_dur, and a half program uses
                    // hp_duration or hp_elect_dur.
                    object duration = dr["vp_duration"];
                    bool half = DBObjects.GetBoolean(dr["half"]);
                    if (!half && !_element.Electronic) {
                        duration = dr["vp_duration"];
                    } else if (!half && _element.Electronic) {
                        duration = dr["vp_elect_dur"];
                    } else if (half && !_element.Electronic) {
                        duration = dr["hp_duration"];
                    } else if (half && _element.Electronic) {
                        duration = dr["hp_elect_dur"];
                    }

                    _element.Duration = DBObjects.GetInt(duration);

                    // A contest that is its own parent heads a group, so its child contests are
                    // loaded as well.
                    if (_element.ParentID == _element.CON_ID) {
                        // Nebenklassen laden
                        _element.Childs = GetLowerStartplanElements(_element.CON_ID);
                    }

                    elements.Add(_element);
                }

                if (monitor != null) monitor.PerformStep();
            }
            dt.Dispose();
            return elements;
        }


        /// <summary>
        /// Returns every plan entry whose parent is con_id. The parent's own row matches as well
        /// when its parent is itself. These counts include every start, renouncing ones too.
        /// </summary>
        public List<StartplanElement> GetLowerStartplanElements(int con_id) {

            string sql = "SELECT s.parent as parent, c.CON_ID as CON_ID, c.CON_Code as CON_Code, "+
                        "      (select count(*) from cs_starts where CON_ID=s.CON_ID) as con_starts "+
                        "  FROM CS_STARTPLAN s INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID "+
                        " WHERE s.parent=" + con_id;
            DataTable dt = fwd_connection.GetDataTable(sql);

            List<StartplanElement> elements = new List<StartplanElement>();
            foreach (DataRow dr in dt.Rows) {
                StartplanElement child = new StartplanElement {
                    ParentID = DBObjects.GetInt(dr["parent"]),
                    CON_ID = DBObjects.GetInt(dr["CON_ID"]),
                    ContestCode = dr["CON_code"].ToString(),
                    StarterCount = DBObjects.GetInt(dr["con_starts"])
                };
                elements.Add(child);
            }
            dt.Dispose();
            return elements;
        }


        /// <summary>
        /// True only for a real child. -1 (no row), 0, or the contest's own id give false.
        /// </summary>
        public bool IsLowerClass(int con_id) {
            string sql = "SELECT PARENT FROM CS_STARTPLAN WHERE CON_ID=" + con_id;
            int parent = fwd_connection.GetInt(sql, -1);
            return (parent>0 && parent!=con_id);
        }


        /// <summary>
        /// Returns the parent contest's id, or con_id itself when the contest has no parent row.
        /// </summary>
        public int GetSuperClass(int con_id) {
            string sql = "SELECT c.CON_ID FROM CS_STARTPLAN s INNER JOIN CS_CONTESTS c ON s.PARENT=c.CON_ID WHERE s.CON_ID=" + con_id;
            return fwd_connection.GetInt(sql, con_id);
        }


        public List<int> GetLowerClasses(int con_id) {
            string sql = "SELECT c.CON_ID "+
                            "  FROM CS_STARTPLAN s INNER JOIN CS_CONTESTS c ON s.CON_ID=c.CON_ID "+
                            "  WHERE s.parent=" + con_id;
                DataTable dt = fwd_connection.GetDataTable(sql);
                List<int> ids = dt.Rows.Cast<DataRow>().Select(dr => DBObjects.GetInt(dr["CON_ID"])).ToList();
                dt.Dispose();
                return ids;
        }


        /// <summary>
        /// ignoreRenounce leaves out starts whose renounce equals the licence type number. Example:
        /// con_id 5 and licence type 2 give "... where CON_ID=5  AND CS_STARTS.Renounce != 2".
        /// Returns 0 on error.
        /// </summary>
        public int CountContestStarter(int con_id, bool ignoreRenounce) {
            string sql1 = "";
            if (ignoreRenounce) {
                sql1=" AND CS_STARTS.Renounce != "+(int)LicenceHost.CurrentLicence.LicenceType;
            }

            return fwd_connection.GetInt(string.Format("SELECT count(*) FROM CS_STARTS where CON_ID={0} {1}", con_id, sql1), 0);
        }


        /// <summary>
        /// Each start row is counted once, even when the contest is its own parent, because both
        /// conditions sit in one WHERE.
        /// </summary>
        public int CountContestStarterFromSuperclass(int con_id, bool ignoreRenounce) {
            // The contest conditions are grouped in parentheses, so the renounce condition
            // applies to both parts.
            string sql = "SELECT count(*) FROM CS_STARTS WHERE (CON_ID=" + con_id + " OR CON_ID IN (SELECT CON_ID FROM CS_STARTPLAN WHERE PARENT=" + con_id + "))";
            if (ignoreRenounce) {
                sql+=" AND CS_STARTS.Renounce != "+(int)LicenceHost.CurrentLicence.LicenceType;
            }

            return fwd_connection.GetInt(sql, 0);
        }


        public List<StartplanEntry> StartplanEntries {
            get {
                if (_startplan_entries == null) _startplan_entries = new List<StartplanEntry>();
                return _startplan_entries;
            }
        }


        /// <summary>
        /// For each chosen contest, reads its plan rows and appends them to StartplanEntries. The
        /// list is not cleared here. The contest element is found in AllContests by code.
        /// </summary>
        public void GenerateStartplanEntries() {
            foreach (BaseContest bc in importHandler.ContestToImport) {
                ImportContest _c = AllContests.Where(x => x.Code == bc.Code).FirstOrDefault();
                string sql = "SELECT CS_STARTPLAN.*, CS_CONTESTS.DIS_ID "+
                             "   FROM CS_STARTPLAN INNER JOIN CS_CONTESTS ON CS_STARTPLAN.CON_ID = CS_CONTESTS.CON_ID "+
                             " WHERE CS_CONTESTS.CON_ID=" + bc.CON_ID;
                DataTable startplanEntriesDataTable = fwd_connection.GetDataTable(sql);
                foreach (DataRow row in startplanEntriesDataTable.Rows) {
                    StartplanEntry se = new StartplanEntry { CON_ID = bc.CON_ID, ContestElement = new ImportContestStartplanElement(_c) };
                    se.Begin = DBObjects.GetString(row["startbegin"]);
                    se.Break = DBObjects.GetIntByDefault(row["startbreak"], -1);
                    se.Date = DBObjects.GetDate(row["startdate"]);
                    se.Electronic = (bool)row["elect"];
                    se.LocationID = DBObjects.GetIntByDefault(row["LID"], -1);
                    se.Stands = DBObjects.GetIntByDefault(row["stands"], -1);
                    se.ManualStandsText = DBObjects.GetString(row["man_stands_txt"]);
                    se.UsedStands = DBObjects.GetIntByDefault(row["usedStands"], -1);
                    se.Parent = DBObjects.GetIntByDefault(row["parent"], -1);
                    StartplanEntries.Add(se);
                    // The entry was added by reference, so clamping after Add still changes it. An
                    // unset -1 becomes 0.
                    se.UsedStands = Math.Max(0, se.UsedStands);
                }
                startplanEntriesDataTable.Dispose();
            }
        }


        /// <summary>
        /// Reads the second-run plan row of the entry's contest. With no row, Rows[0] throws, and
        /// ImportStartplanEntry reports that as a failed second start time. UsedStands is not
        /// clamped here.
        /// </summary>
        public StartplanEntry GetStartplanSecondRun(StartplanEntry entry) {
            ImportContest _c = AllContests.Where(x => x.Code == entry.ContestElement.Code).FirstOrDefault();
            string sql = "SELECT * FROM CS_STARTPLAN2 WHERE CON_ID=" + entry.CON_ID;
            DataTable dt = fwd_connection.GetDataTable(sql);
            DataRow dr = dt.Rows[0];
            StartplanEntry se = new StartplanEntry();
            se.CON_ID = entry.CON_ID;
            se.ContestElement = new ImportContestStartplanElement(_c);
            se.Begin = DBObjects.GetString(dr["startbegin"]);
            se.Break = DBObjects.GetIntByDefault(dr["startbreak"], -1);
            se.Date = DBObjects.GetDate(dr["startdate"]);
            se.Electronic = (bool)dr["elect"];
            se.LocationID = DBObjects.GetIntByDefault(dr["LID"], -1);
            se.Stands = DBObjects.GetIntByDefault(dr["stands"], -1);
            se.ManualStandsText = DBObjects.GetString(dr["man_stands_txt"]);
            se.UsedStands = DBObjects.GetIntByDefault(dr["usedStands"], -1);
            se.Parent = DBObjects.GetIntByDefault(dr["parent"], -1);
            dt.Dispose();
            return se;
        }


        
        /// <summary>
        /// Maps the forwarded location id to the local one, then saves the entry, and the second
        /// run too if the discipline has one. NONE uses the matched local location, EXISTS and
        /// TWICE use 0, and SOLVED depends on the retransmission state. Any other code keeps the
        /// forwarded id, and -1 skips the mapping. Returns null or the message for the step that
        /// failed.
        /// </summary>
        public string ImportStartplanEntry(StartplanEntry entry) {
            try {
                if (!LocationsSaved)
                    throw new Exception("Austragungsorte wurden noch nicht gespeichert!");

                if (entry.LocationID != -1) {
                    foreach (ImportLocation _location in Locations) {
                        if (entry.LocationID == _location.LID) {
                            switch (_location.ErrorCode) {
                                case PublicConstants.ErrorCode.NONE:
                                    entry.LocationID = _location.SourceLocation.LID;
                                    break;

                                case PublicConstants.ErrorCode.EXCHANGE_LOCATION_EXISTS:
                                case PublicConstants.ErrorCode.EXCHANGE_LOCATION_TWICE:
                                    entry.LocationID = 0; //not standort at all.. force overtake to be happy
                                    break;
                            
                                case PublicConstants.ErrorCode.SOLVED:
                                    switch (_location.RetransmissionState) {
                                        case ObjectConstants.RetransmissionState.CHANGED_COMMIT_CHANGES:
                                            entry.LocationID = _location.SourceLocation.LID;
                                            break;
                                        case ObjectConstants.RetransmissionState.CHANGED_CREATE_NEW_PERSON:
                                            entry.LocationID = _location.NewLID;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        }
                    }
                }

                // A failure here returns before the second run is tried.
                DB_Startplan.SaveJoinStartplanEntry(entry);

            } catch (Exception ex) {
                Log.Err.WriteLine(this, "Import StartplanEntry "+entry.CON_ID+" failed: "+ex.Message);
                return "FEHLER: Startplan-Eintrag für den Wettkampf "+ entry.ContestElement.Code +" wurde nicht übernommen";
            }

            // The second run uses the same location mapping on its own row. Its failure gets a
            // separate message.
            if (((ImportContestStartplanElement)entry.ContestElement).ImportDiscipline.SecondRun) {
                try {
                    StartplanEntry se2 = GetStartplanSecondRun(entry);
                    if (se2.LocationID != -1) {
                        foreach (ImportLocation _location in Locations) {
                            if (se2.LocationID == _location.LID) {
                                switch (_location.ErrorCode) {
                                    case PublicConstants.ErrorCode.NONE:
                                        se2.LocationID = _location.SourceLocation.LID;
                                        break;

                                    case PublicConstants.ErrorCode.EXCHANGE_LOCATION_EXISTS:
                                    case PublicConstants.ErrorCode.EXCHANGE_LOCATION_TWICE:
                                        se2.LocationID = 0; //not standort at all.. force overtake to be happy
                                        break;
                            
                                    case PublicConstants.ErrorCode.SOLVED:
                                        switch (_location.RetransmissionState) {
                                            case ObjectConstants.RetransmissionState.CHANGED_COMMIT_CHANGES:
                                                se2.LocationID = _location.SourceLocation.LID;
                                                break;
                                            case ObjectConstants.RetransmissionState.CHANGED_CREATE_NEW_PERSON:
                                                se2.LocationID = _location.NewLID;
                                                break;
                                        }
                                        break;
                                }
                                break;
                            }
                        }
                    }

                    DB_Startplan.SaveJoinStartplanEntry2ndRun(se2);

                } catch (Exception ex) {
                    Log.Err.WriteLine(this, "Import StartplanEntry2 "+entry.CON_ID+" failed: "+ex.Message);
                    return "FEHLER: Startplan-Eintrag (2. Startzeit) für den Wettkampf "+ entry.ContestElement.Code +" wurde nicht übernommen";
                }
            }
            return null;
        }


        #endregion


        #region Platzhalter

        /// <summary>
        /// Reads the placeholders of each chosen contest. With new_ids, each one moves to the local
        /// contest with the same DIS_ID and CLA_ID.
        /// </summary>
        public List<StartplanDummy> GetDummies(bool new_ids) {
            List<StartplanDummy> lst = new List<StartplanDummy>();
            foreach (BaseContest bc in importHandler.ContestToImport) {

                string sql = "SELECT row, dummy_type, info_txt FROM CS_START_DUMMIES where con_id=" + bc.CON_ID;
                DataTable dt = fwd_connection.GetDataTable(sql);
                foreach (DataRow dr in dt.Rows) {
                    StartplanDummy src = new StartplanDummy {
                        CON_ID = bc.CON_ID,
                        Row = DBObjects.GetInt(dr["row"]),
                        StartPlanExtra = (PublicConstants.DB.StartPlanExtra)DBObjects.GetInt(dr["dummy_type"]),
                        InfoText = DBObjects.GetString(dr["info_txt"])
                    };
                    if (new_ids) {
                        Contest c = DB_Contest.GetContest(bc.DIS_ID, bc.CLA_ID);
                        src.CON_ID = c.CON_ID;
                    }
                    lst.Add(src);
                }
                dt.Clear();
                dt.Dispose();
            }
            return lst;
        }


        /// <summary>
        /// Keeps the id of the new placeholder. On failure, the message uses the text of the
        /// starter system error.
        /// </summary>
        public string ImportDummy(StartplanDummy _dummy) {
            try {
                _dummy.DummyID = DB_Start_Plan.CreateNewDummy(_dummy, false);
                return null;
            }catch (Exception ex) {
                Log.Err.WriteLine(this, "Importinmg Dummy "+_dummy.CON_ID+";"+_dummy.Row+" failed: "+ex.Message);
                return "FEHLER: Platzhalter ("+_dummy.CON_ID+", "+_dummy.Row+", "+
                       _dummy.InfoText+") wurde nicht übernommen ("+
                       ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.JOIN_STARTER_SYSTEM_ERROR)+")";
            }
        }


        #endregion


        #region Austragungsorte

        public List<ImportLocation> Locations {
            get {
                if (_locations == null)
                    _locations = new List<ImportLocation>();
                return _locations;
            }
        }
        
        /// <summary>
        /// Collects one location per chosen contest, taken from the first matching plan row, and
        /// keeps each forwarded LID only once. Null text fields are set to "" before the location
        /// is kept.
        /// </summary>
        public List<ImportLocation> LoadLocations() {
            List<ImportLocation> lst = new List<ImportLocation>();
            foreach (BaseContest bc in importHandler.ContestToImport) {
                ImportLocation l = GetLocation(bc.CON_ID);
                if (l != null) {
                    bool found = false;
                    foreach (ImportLocation i in lst) {
                        if (i.LID == l.LID) {
                            found = true;
                            break;
                        }
                    }

                    if (!found) {
                        if (l.Address == null) l.Address="";
                        if (l.Phone == null) l.Phone="";
                        if (l.GeoCoord == null) l.GeoCoord="";
                        lst.Add(l);
                    }
                }
            }
            return lst;
        }


        /// <summary>
        /// Reads the first location of the contest's start plan. SourceLocation is set only when a
        /// local location with the same label also passes Equals; otherwise it stays null.
        /// </summary>
        private ImportLocation GetLocation(int con_id) {
            string sql = "SELECT CS_LOCATIONS.* "+
                         "   FROM (CS_CONTESTS INNER JOIN CS_STARTPLAN ON CS_CONTESTS.CON_ID = CS_STARTPLAN.CON_ID) "+
                         "     INNER JOIN CS_LOCATIONS ON CS_STARTPLAN.LID = CS_LOCATIONS.LID "+
                         " WHERE CS_CONTESTS.CON_ID=" + con_id +";";
            DataTable dt = fwd_connection.GetDataTable(sql);
            ImportLocation l=null;
            if (dt.Rows.Count > 0) {
                DataRow dr = dt.Rows[0];
                l = new ImportLocation {
                    LID = DBObjects.GetInt(dr["LID"]),
                    Label = DBObjects.GetString(dr["label"]),
                    Address = DBObjects.GetString(dr["address"]),
                    Phone = DBObjects.GetString(dr["phone"]),
                    GeoCoord = DBObjects.GetString(dr["geo_coord"]),
                    Sk10 = DBObjects.GetInt(dr["sk10"]),
                    Sk15 = DBObjects.GetInt(dr["sk15"]),
                    Sk25 = DBObjects.GetInt(dr["sk25"]),
                    Sk30 = DBObjects.GetInt(dr["sk30"]),
                    Sk50 = DBObjects.GetInt(dr["sk50"]),
                    Sk100 = DBObjects.GetInt(dr["sk100"]),
                    Sk300 = DBObjects.GetInt(dr["sk300"]),
                    SKWurfscheibe = DBObjects.GetInt(dr["skWurfscheibe"]),
                    SK10mlfd = DBObjects.GetInt(dr["sk10mlfd"]),
                    SK50mlfd = DBObjects.GetInt(dr["sk50mlfd"]),
                    SkFITAFrei = DBObjects.GetInt(dr["skFITAFrei"]),
                    SkFITAHalle = DBObjects.GetInt(dr["skFITAHalle"]),
                    SkFITAFeld = DBObjects.GetInt(dr["skFITAFeld"]),
                    SkLichtgewehr = DBObjects.GetInt(dr["skLichtgewehr"]),
                    SkBlasrohr = DBObjects.GetInt(dr["skBlasrohr"])
                };
                data.Location ol = DB_Locations.GetLocation(l.Label);
                if (ol!= null && l.Equals(ol)) {
                    l.SourceLocation = ol;
                }
            }
            dt.Dispose();
            return l;
        }


        /// <summary>
        /// CREATE_NEW_PERSON inserts the location and keeps the new local id in NewLID.
        /// COMMIT_CHANGES updates the matched local row. Any other state returns null without a
        /// write. In both write paths, LID afterwards still holds the forwarded id and NewLID the
        /// local one.
        /// </summary>
        public string ImportLocation(ImportLocation location) {
            if (location.RetransmissionState == ObjectConstants.RetransmissionState.CHANGED_CREATE_NEW_PERSON) {
                try {
                    location.NewLID = DB_Locations.Insert(location);
                    return null;
                } catch (Exception ex) {
                    Log.Err.WriteLine(this, "Error saving location "+location.Label+": "+ex.Message);
                    return "FEHLER: Austragungsort "+location.Label+" wurde nicht übernommen";
                }
            }else if (location.RetransmissionState == ObjectConstants.RetransmissionState.CHANGED_COMMIT_CHANGES) {
                try {
                    // LID is switched to the local id only for the Update call. Example: forwarded
                    // 3 and local 8 give NewLID 3 and LID 8, then after Update LID 3 and NewLID 8,
                    // so start plan entries still find the location by the forwarded id.
                    location.NewLID = location.LID;
                    location.LID = location.SourceLocation.LID;
                    DB_Locations.Update(location);
                    location.LID = location.NewLID;
                    location.NewLID = location.SourceLocation.LID;
                    return null;
                } catch (Exception ex) {
                    // The ids are put back on failure as well, so the mapping in
                    // ImportStartplanEntry sees the same values.
                    location.LID = location.NewLID;
                    location.NewLID = location.SourceLocation.LID;
                    Log.Err.WriteLine(this, "Import location "+location.Label+" failed: "+ex.Message);
                    return "FEHLER: Austragungsort "+location.Label+" wurde nicht übernommen";
                }
            }
            return null;
        }


        /// <summary>
        /// The caller sets this after the locations have been written, and ImportStartplanEntry
        /// refuses to run until then.
        /// </summary>
        public bool LocationsSaved {
            get { return _locations_saved; }
            set {_locations_saved = value; }
        }


        #endregion


        #region Finalstart

        public List<ImportFinalSettings> FinalSettings {
            get {
                if (importFinalSettings == null)
                    importFinalSettings = new List<ImportFinalSettings>();
                return importFinalSettings;
            }
        }


        /// <summary>
        /// Takes over final settings only for contests with exactly one settings row.
        /// </summary>
        public List<ImportFinalSettings> GetFinalSettings() {
            List<ImportFinalSettings> lst = new List<ImportFinalSettings>();
            foreach (BaseContest bc in importHandler.ContestToImport) {

                string sql = "SELECT CS_FINAL_SETTINGS.* "+
                             "   FROM CS_FINAL_SETTINGS INNER JOIN CS_CONTESTS ON CS_FINAL_SETTINGS.CON_ID = CS_CONTESTS.CON_ID "+
                             " WHERE CS_CONTESTS.CON_ID=" + bc.CON_ID+";";
                DataTable dt = fwd_connection.GetDataTable(sql);
                if (dt.Rows.Count == 1) {
                    DataRow dr = dt.Rows[0];
                    ImportFinalSettings iss = new ImportFinalSettings {
                        CON_ID = DBObjects.GetInt(dr["CON_ID"]),
                        PreDuration = DBObjects.GetInt(dr["PreDuration"]),
                        ShotCount = DBObjects.GetInt(dr["ShotCount"]),
                        ShotDuration = DBObjects.GetInt(dr["ShotDuration"]),
                        StarterCount = DBObjects.GetInt(dr["StarterCount"]),
                        TrialDuration = DBObjects.GetInt(dr["TrialDuration"])
                    };
                    lst.Add(iss);
                }
                dt.Clear();
                dt.Dispose();
            }
            return lst;
        }


        public string ImportFinalSetting(ImportFinalSettings settings) {
            try {
                DB_Final.SetFinal(settings.CON_ID, settings.StarterCount, settings.ShotCount, settings.PreDuration,
                                    settings.TrialDuration, settings.ShotDuration);
                return null;
            }catch (Exception ex) {
                // The contest is looked up only to put its code into the message.
                BaseContest bc = importHandler.ImportDataSource.AllContests.Find(c => c.CON_ID == settings.CON_ID);
                Log.Err.WriteLine(this, "Importing final setting for "+bc.Code+" failed: "+ex.Message);
                return "Final-Einstellung für den Wettkampf "+ bc.Code+" wurde nicht übernommen";
            }
        }


        /// <summary>
        /// con_id selects the final starts in the exchange file, and every result is given
        /// new_con_id. finalequalplace is parsed with short.Parse, so an empty value throws.
        /// </summary>
        public List<ImportFinalStart> GetFinalStarts(int con_id, int new_con_id) {
            string sql = "SELECT CS_FINAL_STARTS.*, CS_STARTS.WKP, CS_PERSONS.name, CS_PERSONS.firstname "+
                         "   FROM (((CS_FINAL_STARTS INNER JOIN CS_CONTESTS ON CS_FINAL_STARTS.CON_ID = CS_CONTESTS.CON_ID) "+
                         "     INNER JOIN CS_STARTS ON CS_STARTS.SID = CS_FINAL_STARTS.SID) "+
                         "   INNER JOIN CS_MEMBERSHIPS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) INNER JOIN CS_PERSONS ON CS_PERSONS.PID = CS_MEMBERSHIPS.PID "+
                         " WHERE CS_CONTESTS.CON_ID=" + con_id + ";";
            DataTable dt = fwd_connection.GetDataTable(sql);
            List<ImportFinalStart> lst = new List<ImportFinalStart>();
            foreach (DataRow dr in dt.Rows) {
                ImportFinalStart ifs = new ImportFinalStart {
                    CON_ID = new_con_id,
                    SID = DBObjects.GetInt(dr["SID"]),
                    WKP = dr["WKP"].ToString(),
                    Name = dr["name"].ToString()+", "+dr["firstname"].ToString(),
                    Shots = dr["Shots"].ToString(),
                    FinalResult = dr["FinalResult"].ToString(),
                    FinalEqualplace = short.Parse(dr["finalequalplace"].ToString())
                };
                lst.Add(ifs);
            }
            dt.Clear();
            dt.Dispose();
            return lst;
        }


        /// <summary>
        /// Checks the decisions in this order: membership NotDone, WatchList and Rejected, then the
        /// same for the start. The first match returns its message without writing. Otherwise the
        /// final start is stored, and an exception sets the system error code.
        /// </summary>
        public string ImportFinalStart(ImportFinalStart start) {
            try {
                if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, start.WKP, "NotDone")) {
                    return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+
                             ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_NOT_COMMITED);
                }
                if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, start.WKP, "WatchList")) {
                    return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+
                             ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_ON_WATCHLIST);
                }
                if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.MEMBERSHIP, start.WKP, "Rejected")) {
                    return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+
                             ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_REJECTED);
                }
                if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.START, start.SID.ToString(), "NotDone")) {
                    return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+
                             ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.EXCHANGE_STARTER_NOT_COMMITED);
                }
                if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.START, start.SID.ToString(), "WatchList")) {
                    return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+
                             ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.EXCHANGE_STARTER_ON_WATCHLIST);
                }
                if (IsOnRTRANSM(DB.RTM_OBJECT_TYPE.START, start.SID.ToString(), "Rejected")) {
                    return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+
                             ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.EXCHANGE_STARTER_REJECTED);
                }

                DB_Final.SetFinalStarter(start);
                return null;
            }catch (Exception ex) {
                start.ErrorCode = PublicConstants.ErrorCode.JOIN_FINALIST_SYSTEM_ERROR;
                Log.Err.WriteLine(this, "Importing final Start "+start.SID+" in "+start.CON_ID+" failed: "+ex.Message);
                return "Final-Starter "+start.SID+" ("+start.WKP+") nicht übernommen: "+start.ErrorMessage;
            }
        }


        #endregion


        /// <summary>
        /// A plain insert with the current time. Repeated decisions for one key add extra rows, and
        /// IsOnRTRANSM counts a key as present as soon as any row matches.
        /// </summary>
        private void Retrans(DB.RTM_OBJECT_TYPE rtm_type, string rtm_txt, string rtm_val) {
            DbCommand cmdrtm = fwd_connection.CreateCommand("INSERT INTO CS_RTRANSM "+
                                                            "(RTM_TYPE, RTM_TXT, RTM_VAL, RTM_DATE) "+
                                                            "VALUES (?,?,?,datetime('now'))");
            cmdrtm.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)(int)rtm_type));
            cmdrtm.Parameters.Add(new SQLiteParameter(DbType.String, (object)rtm_txt));
            cmdrtm.Parameters.Add(new SQLiteParameter(DbType.String, (object)rtm_val));
            cmdrtm.ExecuteNonQuery();
            cmdrtm.Dispose();
        }


        /// <summary>
        /// Runs the query on the local database with one string parameter. NULL, a missing row or
        /// any error gives defaultValue.
        /// </summary>
        private int GetLocalInt(string sql, string value, int defaultValue) {
            try {
                DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)value));
                object val = cmd.ExecuteScalar();
                cmd.Dispose();
                return (val == null || val == DBNull.Value) ? defaultValue : Convert.ToInt32(val);
            }catch {
                return defaultValue;
            }
        }


        /// <summary>
        /// True when at least one CS_RTRANSM row matches type, key and value exactly.
        /// </summary>
        private bool IsOnRTRANSM(DB.RTM_OBJECT_TYPE rtm_type, string rtm_txt, string rtm_val) {
            string sql = "SELECT count(*) FROM CS_RTRANSM WHERE rtm_type=?"+
                        " AND rtm_txt=? AND rtm_val=?;";
            DbCommand cmd = fwd_connection.CreateCommand(sql);
            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)(int)rtm_type));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)rtm_txt));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)rtm_val));
            object count = cmd.ExecuteScalar();
            cmd.Dispose();
            return count != null && count != DBNull.Value && Convert.ToInt64(count) > 0;
        }


        /// <summary>
        /// Keeps in the exchange file only the starts on the watch list. These are the SIDs of
        /// watch-listed teams, the watch-listed SIDs, and every start of a watch-listed membership
        /// WKP. All other starts are deleted. Then every CS_RTRANSM row except the CONTEST ones is
        /// removed. Example: SIDs 4 and 9 give the list "(4,9)".
        /// </summary>
        public void CreateWatchlist() {
            List<int> lstSIDS = new List<int>();
            string sql = "SELECT SID FROM V_CS_TEAM_STARTS WHERE cast(TID as text) IN (SELECT RTM_TXT FROM CS_RTRANSM WHERE RTM_VAL='WatchList' AND RTM_TYPE="+
                          (int)DB.RTM_OBJECT_TYPE.TEAM+");";
            DataTable dt = fwd_connection.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows) {
                int sid = DBObjects.GetInt(dr["SID"]);
                if (!lstSIDS.Contains(sid))
                    lstSIDS.Add(sid);
            }
            dt.Rows.Clear();
            dt.Dispose();

            sql = "SELECT RTM_TXT AS SID FROM (SELECT RTM_TXT FROM CS_RTRANSM WHERE RTM_VAL='WatchList' AND "+
                  "RTM_TYPE="+(int)DB.RTM_OBJECT_TYPE.START+");";
            dt = fwd_connection.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows) {
                // The SID is parsed from the RTM_TXT text, so a non-numeric key throws.
                int sid = int.Parse(dr["SID"].ToString());
                if (!lstSIDS.Contains(sid))
                    lstSIDS.Add(sid);
            }
            dt.Rows.Clear();
            dt.Dispose();
            string sql1 = "SELECT RTM_TXT as WKP"+
                        " FROM CS_RTRANSM"+
                        " WHERE RTM_VAL='WatchList' AND RTM_TYPE="+(int)DB.RTM_OBJECT_TYPE.MEMBERSHIP;
            string sql2 = "(";
            foreach (int i in lstSIDS) {
                sql2+=i+",";
            }
            sql2 = sql2.TrimEnd(new char[] {','});
            sql2 += ")";


            string s =  "DELETE FROM CS_STARTS "+
                        " WHERE SID NOT IN "+sql2 +
                        " AND WKP NOT IN ("+sql1+")";
            fwd_connection.Execute(s);



            s = "DELETE FROM CS_RTRANSM WHERE NOT RTM_TYPE="+((int)DB.RTM_OBJECT_TYPE.CONTEST);
            fwd_connection.Execute(s);
        }


        /// <summary>
        /// Selects which membership decisions LoadMembers reads. GetMembershipView turns each value
        /// into the matching CS_RTRANSM filter.
        /// </summary>
        public enum MVIEW_TYPE {
            DONE = 0,
            NOT_DONE = 1,
            WATCH_LIST = 2,
            REJECTED = 3,
        }
    }
}
