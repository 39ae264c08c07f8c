/*
 * Moves per-class contest rules between the CS_RULES table and the in-memory ClassConfig objects
 * held by DisciplineControl. Each rule row belongs to a contest (CON_ID), which CS_CONTESTS maps
 * to a discipline and class, and holds a single value, a team value, a half flag, their stored
 * defaults and a preresultAsResult flag. Load copies current or default columns into the configs;
 * SaveDisciplines writes the configs back or resets rows from CS_RULES_DEFAULT; LockDiscipline
 * sets both values to "-" in the table and in the config. The remaining methods seed new rule
 * rows, count open contests, build a fresh config from the V_CS_RULES view and read or set the
 * preresultAsResult flag per discipline.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Libraries.IO;
using System.Collections.Generic;
using System.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_RulesConfig
    {
        public static void LoadCurrent()
        {
            DB_RulesConfig.Load(PublicConstants.DB.Rules.LOAD_CURRENT, PublicConstants.DB.RulesElements.LOAD_ALL_DISCIPLINES);
        }

        public static void LoadCurrent(int dis_id)
        {
            DB_RulesConfig.Load(PublicConstants.DB.Rules.LOAD_CURRENT, dis_id);
        }

        public static void LoadStandard(int dis_id)
        {
            DB_RulesConfig.Load(PublicConstants.DB.Rules.LOAD_DEFAULTS, dis_id);
        }

        private static void Load(PublicConstants.DB.Rules mode, int dis_id)
        {

            string sqlColumns = "DIS_ID, CLA_ID, single, team, half ";
            if (PublicConstants.DB.Rules.LOAD_DEFAULTS == mode)
            {
                // In default mode the default_* columns of CS_RULES are selected instead; the row
                // reading below branches on mode to use the matching names.
                sqlColumns = "DIS_ID, CLA_ID, default_single, default_team, default_half ";
            }
            string sql = "SELECT " + sqlColumns + "   FROM CS_CONTESTS c INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID";
            // Passing LOAD_ALL_DISCIPLINES skips the WHERE clause and loads every discipline.
            if (PublicConstants.DB.RulesElements.LOAD_ALL_DISCIPLINES != dis_id)
            {
                sql += " WHERE c.DIS_ID=" + dis_id.ToString();
            }
            System.Data.DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                var DIS_ID = de.allalia.Framework.Database.DBObjects.GetInt(dr["DIS_ID"]);
                var CLA_ID = de.allalia.Framework.Database.DBObjects.GetInt(dr["CLA_ID"]);

                string S = null;
                string M = null;
                bool H = false;

                if (PublicConstants.DB.Rules.LOAD_CURRENT == mode)
                {
                    // The DBObjects helpers are given null as the fallback for the string values.
                    S = de.allalia.Framework.Database.DBObjects.GetString(dr["single"], null);
                    M = de.allalia.Framework.Database.DBObjects.GetString(dr["team"], null);
                    H = DBObjects.GetBoolean(dr["half"]);
                }
                else
                {
                    S = de.allalia.Framework.Database.DBObjects.GetString(dr["default_single"], null);
                    M = de.allalia.Framework.Database.DBObjects.GetString(dr["default_team"], null);
                    H = DBObjects.GetBoolean(dr["default_half"]);
                }

                // The config is looked up per row, so one call can update the configs of several
                // disciplines.
                ClassConfig cfg = DisciplineControl.GetClassConfig(DIS_ID);
                cfg.ChangeSingleValue(CLA_ID, S);
                cfg.SetHalfValue(CLA_ID, H);
                cfg.ChangeTeamValue(CLA_ID, M);

            }
            dt.Clear();
            dt.Dispose();
        }



        public static void SaveDisciplines(List<int> disciplineIDs, bool saveGUIData)
        {

            ModuleContext.Instance.StatusBarWorker.ResetStatusBar();
            // The progress maximum is the count of all disciplines plus one, while the bar moves
            // one step per ID in the list.
            ModuleContext.Instance.StatusBarWorker.InitProgressBar("Disziplin- und Mannschaftsregeln werden gespeichert...", DisciplineControl.Disciplines.Count + 1, 1);

            string LoadedDisciplines = "Saving LoadedDisciplines " + string.Join(", ", disciplineIDs);
            Log.Out.WriteLine("DB_RulesConfig.SaveDisciplines", LoadedDisciplines);

            int result = -1;

            foreach (int DIS_ID in disciplineIDs)
            {
                // IDs without a discipline are skipped but still advance the progress bar.
                Discipline d = DisciplineControl.Disciplines[DIS_ID];
                if (d != null)
                {

                    ClassConfig cfg = DisciplineControl.GetClassConfig(d.DIS_ID);

                    // A changed class-set id is saved first and the stored copy updated, so both
                    // ids agree afterwards.
                    if (d.HasCLSIDChanged())
                    {
                        DB_Disciplines.SetCLSID(d);
                        d.CLS_ID_DB = d.CLS_ID;
                    }

                   
                    foreach (CSClass c in d.GetClassSet().SortedClasses)
                    {
                        if (saveGUIData)
                        {
                            string S = cfg.GetSingleValue(c.CLA_ID);
                            string M = cfg.GetTeamValue(c.CLA_ID);
                            bool H = cfg.IsHalfValue(c.CLA_ID);

                            // Save GUI data
                            string sql = "UPDATE CS_RULES SET single='" + S?.Replace("'", "''") + "', half=" + H.ToString() + ", team='" + M?.Replace("'", "''") + "'" +
                                         " WHERE CON_ID=" +
                                         "(SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID=" + d.DIS_ID.ToString() + " AND CLA_ID=" + c.CLA_ID.ToString() + ")";

                          
                            result = DBAccess.Connection.Execute(sql);
                            // Exactly one row is expected to change; any other count is logged and
                            // the loop carries on with the next class.
                            if (1 != result)
                            {
                                Log.Err.WriteLine("DB_RulesConfig.saveDisciplines", "Cannot save values for DIS_ID/CLA_ID " + DIS_ID.ToString() + "/" + c.CLA_ID.ToString() + ": " + result.ToString() + " rows affected");
                            }

                        }
                        else
                        {
                            // Load standard values
                            DB_RulesConfig.SetDefaults(d.DIS_ID, c.CLA_ID);
                        }


                    }
                }
                ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
            }   

            ModuleContext.Instance.StatusBarWorker.ResetProgressBar();
        }

        public static int CounAllOpenContests()
        {
            // "-" is the value LockDiscipline and InsertDefaults write for a locked or unset rule,
            // so this counts scheduled contests whose single rule is set. -1 is passed to the
            // connection as the fallback value.
            string sql = "SELECT Count(*) FROM CS_RULES INNER JOIN CS_STARTPLAN ON CS_RULES.CON_ID = CS_STARTPLAN.CON_ID WHERE single<>'-'";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        /// <summary>
        /// Creates the rule row for a new contest in the locked state: single and team "-", half
        /// and preresultAsResult false. The default columns are copied from CS_RULES_DEFAULT when a
        /// row exists for the contest; otherwise they are "-" and false as well.
        /// </summary>
        public static void InsertDefaults(int con_id)
        {
            string sql = "SELECT default_single, default_team, default_half FROM CS_RULES_DEFAULT WHERE CON_ID=" + con_id.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);

            if (dt.Rows.Count > 0)
            {

                sql = "INSERT INTO CS_RULES (CON_ID, single, team, half, default_single, default_team, default_half, preresultAsResult) VALUES (?, ?, ?, ?, ?, ?, ?, ?);";
                System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Int32, (object)con_id));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)"-"));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)"-"));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Boolean, false));
                // Values from the first default row are bound as they are, including DBNull.
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)dt.Rows[0]["default_single"]));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)dt.Rows[0]["default_team"]));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Boolean, dt.Rows[0]["default_half"]));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Boolean, false));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            else
            {
                sql = "INSERT INTO CS_RULES (CON_ID, single, team, half, default_single, default_team, default_half, preresultAsResult) VALUES (?, ?, ?, ?, ?, ?, ?, ?);";
                System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Int32, (object)con_id));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)"-"));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)"-"));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Boolean, false));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)"-"));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.String, (object)"-"));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Boolean, false));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Boolean, false));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
        }

        public static void SetDefaults(int dis_id, int cla_id)
        {
            // Each column takes the correlated default for its own CON_ID; a contest without a
            // CS_RULES_DEFAULT row gets NULL in all three columns.
            string sql = @"UPDATE CS_RULES
                   SET single = (SELECT default_single FROM CS_RULES_DEFAULT d WHERE d.CON_ID = CS_RULES.CON_ID),
                       team   = (SELECT default_team   FROM CS_RULES_DEFAULT d WHERE d.CON_ID = CS_RULES.CON_ID),
                       half   = (SELECT default_half   FROM CS_RULES_DEFAULT d WHERE d.CON_ID = CS_RULES.CON_ID)
                 WHERE CON_ID IN (SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID={0} AND CLA_ID={1})
               ";

            sql = string.Format(sql, dis_id, cla_id);

            DBAccess.Connection.Execute(sql);
        }

        public static void LockDiscipline(Discipline discipline)
        {
            // Each class is locked both in CS_RULES and in the cached config, so the two show "-"
            // without a reload.
            ClassConfig cfg = DisciplineControl.GetClassConfig(discipline.DIS_ID);
            foreach (CSClass c in discipline.GetClassSet().SortedClasses)
            {
                string sql = "UPDATE CS_RULES SET single='-', team='-', half=false" +
                             " WHERE CON_ID=(";
                // DB_Contest.GetContestSelect supplies the subquery text that selects the CON_ID
                // for the discipline and class.
                sql += DB_Contest.GetContestSelect(discipline.DIS_ID, c.CLA_ID);
                sql += ")";
                DBAccess.Connection.Execute(sql);

                cfg.ChangeSingleValue(c.CLA_ID, "-");
                cfg.SetHalfValue(c.CLA_ID, false);
                cfg.ChangeTeamValue(c.CLA_ID, "-");
            }
            ModuleContext.Instance.StatusBarWorker.ResetProgressBar();
        }

        /// <summary>
        /// Builds a new ClassConfig from the view instead of using the one cached in
        /// DisciplineControl, so the result shows the stored values and is not shared with the
        /// cache.
        /// </summary>
        public static ClassConfig GetDisciplineConfig(int dis_id)
        {
            Discipline dis = DisciplineControl.Get(dis_id);
            string sql = "SELECT DIS_ID, CLA_ID, single, team, half " +
                         "  FROM V_CS_RULES " +
                         " WHERE DIS_ID=" + dis_id.ToString();
            
            System.Data.DataTable dt = DBAccess.Connection.GetDataTable(sql);
            var cc = new ClassConfig(dis);
            
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Direct casts expect CLA_ID as int, single and team as strings and half as bool;
                // unlike Load, no DBObjects helpers convert NULL here.
                var CLA_ID = (int)dr["CLA_ID"];
                cc.ChangeSingleValue(CLA_ID, (string)dr["single"]);	
                cc.SetHalfValue(CLA_ID, (bool)dr["half"]);
                cc.ChangeTeamValue(CLA_ID, (string)dr["team"]);
            }
            dt.Clear();
            dt.Dispose();
            return cc;
        }

        public static bool IsForwarded(int dis_id)
        {
            // Only the first distinct flag is read, so when contests of a discipline disagree the
            // result depends on row order; no rows gives false.
            string sql = "SELECT distinct preresultAsResult FROM V_CS_RULES WHERE dis_id=" + dis_id.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                return DBObjects.GetBoolean(dt.Rows[0][0]);
            }
            else
            {
                return false;
            }
        }

        public static void SetForwardedContest(int dis_id, bool value)
        {
            // Sets the flag on every contest of the discipline, so all of them agree afterwards.
            string sql = "UPDATE CS_RULES SET preresultasresult=" + value.ToString() +
                         "  WHERE con_id IN (SELECT con_id FROM CS_CONTESTS WHERE dis_id=" + dis_id.ToString() + ")";
            DBAccess.Connection.Execute(sql);
        }

        public static DataTable GetRulesView()
        {
            // The caller receives the table and is responsible for disposing it.
            string sql = "SELECT CS_RULES.CON_ID, V_CS_CONTESTS.con_code, V_CS_CONTESTS.label, CS_RULES.single, CS_RULES.team, CS_RULES.half FROM V_CS_CONTESTS INNER JOIN CS_RULES ON V_CS_CONTESTS.CON_ID = CS_RULES.CON_ID ORDER BY CS_RULES.CON_ID";
            return DBAccess.Connection.GetDataTable(sql);
        }
    }
}
