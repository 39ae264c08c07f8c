/*
 * Fills a project's SQLite database with configuration data: class sets and classes, disciplines
 * and their groups, result criteria, NZQ entries, rules, sort orders, locations, print options,
 * entry fees, bank data and a few settings. ProjectBuilder asks its IProjectDataProvider which
 * DataProvider to use for each DataCategory. It reads the source tables through its DataSource and
 * writes them with parameterized INSERT and UPDATE statements on the given Connection.
 * LoadProjectData runs the sections in a fixed order, because the later UPDATEs of print labels,
 * entry fees and rules only change rows that are already present. GetWorkerSteps tells the caller
 * how many PerformStep calls to expect on the monitor.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.contents;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.project;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2.data;
using de.allalia.Framework.Database;
using System.Data;
using de.allalia.Libraries.IO;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.StartUp
{
    /// <summary>
    /// Holds no state besides the two readonly fields set in the constructor; LoadProjectData keeps
    /// every table it reads in local variables.
    /// </summary>
    public class ProjectBuilder : IProjectWorker
    {
        private const bool TRIGGER_ACTIVE = true;

        /// <summary>
        /// Chooses, per DataCategory, which DataProvider a section is read from. LoadProjectData
        /// asks again before each section, so different categories can come from different
        /// providers within one build.
        /// </summary>
        private readonly IProjectDataProvider assistant;

        /// <summary>
        /// Reads the source tables for a given provider; every Get call in LoadProjectData goes
        /// through it.
        /// </summary>
        private readonly DataSource DataSource;

        /// <summary>
        /// Stores both collaborators without checks, so a null argument only shows up when
        /// LoadProjectData first uses it.
        /// </summary>
        public ProjectBuilder(IProjectDataProvider assistant, DataSource dataSource)
        {
            this.assistant = assistant;
            this.DataSource = dataSource;
        }

        /// <summary>
        /// Counting the PerformStep calls in LoadProjectData gives 19 that always run, plus four
        /// more when both the discipline result criteria and the class table are non-null. So 23
        /// matches a run where both were loaded, and a run without them reports 19.
        /// </summary>
        public int GetWorkerSteps()
        {
            return 23;
        }

        /// <summary>
        /// Copies every configuration section into the project database through connection and
        /// returns true once all sections have run. A section whose source table is null is
        /// skipped, but its progress step is still reported. Only the sorting sections catch
        /// exceptions. Any other failing query or missing column throws out of the method, and
        /// since no transaction is opened here, rows written before the throw remain. _project_info
        /// supplies only the title written to the settings at the end.
        /// </summary>
        public bool LoadProjectData(Connection connection, IMonitor _monitor,
            IProject _project_info)
        {
            DataProvider provider;
            string strCmd;
            // Shared by all statements: each one is created, executed and disposed before the
            // next, and the variable is reset to null after every use.
            SQLiteCommand cmd = null;

            // Class sets are written before the classes and disciplines that carry a CLS_ID.
            provider = assistant.GetDataProvider(DataCategory.Classes);
            List<ClassSet> csets = DataSource.GetClassSets(provider);
            // A null list skips the inserts, but the step below is still reported.
            if (csets != null)
            {
                foreach (ClassSet cls in csets)
                {
                    // Placeholders are positional, so the order of the Parameters.Add calls must
                    // match the column list.
                    strCmd = "INSERT INTO CS_CLASS_SETS (CLS_ID, label) VALUES (?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd); cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)cls.CLS_ID));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)cls.Label));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }
            _monitor.PerformStep();

            provider = assistant.GetDataProvider(DataCategory.Classes);
            DataTable cdt = DataSource.GetAllClasses(provider);
            if (cdt != null)
            {
                foreach (DataRow dr in cdt.Rows)
                {
                    // Only this statement uses named parameters. The values are passed straight
                    // from the row without a DbType, so each parameter's type is taken from the
                    // row value.
                    strCmd = "INSERT INTO CS_CLASSES ( CLA_ID, Code, CLS_ID, label, print_label, min_date, max_date, sex, injured, selfmade, type)" +
                             "VALUES (@cla_id, @code, @cls_id, @label, @print_label, @min_date, @max_date, @sex, @injured, @selfmade, @type)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter("@cla_id", dr["CLA_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter("@code", dr["Code"]));
                    cmd.Parameters.Add(new SQLiteParameter("@cls_id", dr["CLS_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter("@label", dr["label"]));
                    cmd.Parameters.Add(new SQLiteParameter("@print_label", dr["print_label"]));
                    cmd.Parameters.Add(new SQLiteParameter("@min_date", dr["min_date"]));
                    cmd.Parameters.Add(new SQLiteParameter("@max_date", dr["max_date"]));
                    cmd.Parameters.Add(new SQLiteParameter("@sex", dr["sex"]));
                    cmd.Parameters.Add(new SQLiteParameter("@injured", dr["injured"]));
                    cmd.Parameters.Add(new SQLiteParameter("@selfmade", dr["selfmade"]));
                    cmd.Parameters.Add(new SQLiteParameter("@type", dr["type"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;

                    // Each class gets a sort row whose sort1 is its own CLA_ID, so the initial
                    // order follows the class id: class 12 gets sort1 = 12.
                    strCmd = "INSERT INTO CS_CLASS_SORT (CLA_ID, CLS_ID, sort1) VALUES (?, ?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CLA_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CLS_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CLA_ID"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }
            _monitor.PerformStep();


            // The groups table is emptied before inserting, so it ends up holding only the groups
            // of the chosen disciplines provider. The class tables above are inserted into without
            // a prior delete.
            connection.Execute("DELETE FROM CS_DISCIPLINE_GROUPS");

            provider = assistant.GetDataProvider(DataCategory.Disciplines);
            DataTable discGroups = DataSource.GetDisciplineGroups(provider);
            if (discGroups != null)
            {
                foreach (DataRow dr in discGroups.Rows)
                {
                    strCmd = "INSERT INTO CS_DISCIPLINE_GROUPS ( ID, CODE, DISPLAY_TEXT, STNO_SINGLE, STNO_TEAM) VALUES (?, ?, ?, ?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["CODE"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["DISPLAY_TEXT"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["STNO_SINGLE"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["STNO_TEAM"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }

            _monitor.PerformStep();

            // The CLS_ID and group_id columns of each discipline are copied as read, without a
            // lookup against the tables just written.
            provider = assistant.GetDataProvider(DataCategory.Disciplines);
            DataTable discs = DataSource.GetDisciplines(provider);
            if (discs != null)
            {
                foreach (DataRow dr in discs.Rows)
                {
                    // Thirty columns and thirty placeholders; a column added here needs its
                    // parameter at the same position in the list below.
                    strCmd = "INSERT INTO CS_DISCIPLINES ( DIS_ID, code, CLS_ID, label, print_label, distance, second_run, " +
                   " vp_duration, vp_shots, vp_series, vp_elect_dur, hp_duration, hp_shots, hp_series, hp_elect_dur, " +
                   " entryfees_s, entryfees_t, selfmade, " +
                   " vp_prepare_time, vp_shot_time, vp_elect_shot_time, hp_prepare_time, hp_shot_time, hp_elect_shot_time, " +
                   " second_run_duration, group_id, sport_type, team_size, valuation_type, valuation_label) " +
                   "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["DIS_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["code"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CLS_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["label"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["print_label"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["distance"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["second_run"]));

                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_duration"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_shots"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_series"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_elect_dur"]));

                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_duration"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_shots"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_series"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_elect_dur"]));

                    cmd.Parameters.Add(new SQLiteParameter(DbType.Double, dr["entryfees_s"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Double, dr["entryfees_t"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["selfmade"]));

                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_prepare_time"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_shot_time"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["vp_elect_shot_time"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_prepare_time"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_shot_time"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["hp_elect_shot_time"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["second_run_duration"]));

                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["group_id"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sport_type"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["team_size"]));
                    // Source tables without valuation_type or valuation_label get 100 for the
                    // missing column. The check looks at the row's own table, so every row of one
                    // table takes the same branch.
                    if (dr.Table.Columns.Contains("valuation_type"))
                    {
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["valuation_type"]));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)100));
                    }
                    if (dr.Table.Columns.Contains("valuation_label"))
                    {
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["valuation_label"]));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)100));
                    }

                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;

                    // Records each discipline's CLS_ID again as its default class set in
                    // CS_DFLT_DISC_CLS, one row per discipline.
                    strCmd = "INSERT INTO CS_DFLT_DISC_CLS (DIS_ID, DFLT_CLS_ID) VALUES (?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["DIS_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CLS_ID"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }
            _monitor.PerformStep();

            // provider still holds the value chosen for DataCategory.Disciplines, so the result
            // criteria come from the same source as the disciplines.
            DataTable resCrits = DataSource.GetResultCriteria(provider);
            if (resCrits != null)
            {
                foreach (DataRow dr in resCrits.Rows)
                {
                    strCmd = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES (?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CRITERIA_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["CRITERIA_DESCRIPTION"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }
            resCrits?.Dispose();

            // NZQ entries are always read from DataProvider.Standard, whichever provider the
            // assistant would choose; both columns are bound as strings.
            DataTable nzqs = DataSource.GetNZQ(DataProvider.Standard);
            if (nzqs != null)
            {
                foreach (DataRow dr in nzqs.Rows)
                {
                    strCmd = "INSERT INTO CS_NZQ (NZQ_ID, NZQ_TEXT) VALUES (?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["NZQ_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["NZQ_TEXT"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }
            nzqs?.Dispose();

            // Clears the disposed reference, so a failed read below leaves resCrits null rather
            // than pointing at the old table.
            resCrits = null;

            _monitor.PerformStep();

            // fromDiscCrit becomes true whenever GetDisciplineResultCriteria returns without
            // throwing, even if it returns null. A thrown exception is swallowed and leaves
            // resCrits null.
            bool fromDiscCrit = false;
            try
            {
                resCrits = DataSource.GetDisciplineResultCriteria(provider);
                fromDiscCrit = true;
            }
            catch
            {
                resCrits?.Dispose();
                resCrits = null;
                fromDiscCrit = false;
            }

            // When the ChampionShip read threw, the criteria are read again from Standard. This
            // second call is outside the try, so a failure here propagates. With the Standard
            // provider, a throw just leaves the criteria empty.
            if (provider == DataProvider.ChampionShip && !fromDiscCrit)
            {
                resCrits = DataSource.GetDisciplineResultCriteria(DataProvider.Standard);
            }

            if (resCrits != null)
            {
                foreach (DataRow dr in resCrits.Rows)
                {
                    strCmd = "INSERT INTO CS_DISCIPLINE_RESULT_CRITERIA (DIS_ID, CRITERIA_ORDER, CRITERIA_ID) VALUES (?, ?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["DIS_ID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CRITERIA_ORDER"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CRITERIA_ID"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }

            _monitor.PerformStep();

            // The four extra progress steps are reported only when both the criteria and the class
            // table from the second section are non-null. GetWorkerSteps counts them, so other
            // runs finish with fewer steps.
            if (resCrits != null && cdt != null)
            {
                _monitor.PerformStep();
                _monitor.PerformStep();
                _monitor.PerformStep();
                _monitor.PerformStep();
            }

            resCrits?.Dispose();
            // cdt is reassigned later for print-option and entry-fee tables, and this is the last
            // use of the full class table.
            cdt?.Dispose();

            _monitor.PerformStep();

            // Rules are written as UPDATEs keyed by CON_ID, so CS_RULES must already hold a row
            // for each CON_ID; an id with no matching row changes nothing.
            provider = assistant.GetDataProvider(DataCategory.Rules);
            DataTable rules = DataSource.GetRules(provider);
            if (rules != null)
            {
                foreach (DataRow dr in rules.Rows)
                {
                    strCmd = "UPDATE CS_RULES SET " +
                            "single=?, " +
                            "team=?, " +
                            "half=? " +
                            "WHERE CON_ID=?";
                    
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd); 
                    // The source column names depend on the provider. Standard tables carry
                    // default_single, default_team and default_half; ChampionShip tables carry
                    // single, team and half. Both sets are written into the single, team and half
                    // columns.
                    if (provider == DataProvider.Standard)
                    {
                        cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["default_single"]));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["default_team"]));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["default_half"]));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CON_ID"]));
                    }
                    else if (provider == DataProvider.ChampionShip)
                    {
                        cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["single"]));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["team"]));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["half"]));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CON_ID"]));
                    }
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }

                // The ruleset name is stored only for the Standard provider: an UPDATE first, then
                // an INSERT when no row matched.
                if (provider == DataProvider.Standard)
                {
                    strCmd = "UPDATE CS_SETTINGS SET val=? WHERE param=?";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)this.DataSource.GetSetting(provider, PublicConstants.Settings.Names.RULESET, "") ?? ""));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)PublicConstants.Settings.Names.RULESET));
                    int updated = cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                    // der generierte Dummy hat keinen ruleset-eintrag in den settings
                    if (updated == 0)
                    {
                        // The INSERT has no column list, so its two values follow the table's
                        // column order: name first, value second.
                        strCmd = "INSERT INTO CS_SETTINGS VALUES(?, ?);";
                        cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                        cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)PublicConstants.Settings.Names.RULESET));
                        cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)this.DataSource.GetSetting(provider, "ruleset", "") ?? ""));
                        cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                    }
                }

                rules.Dispose();
            }

            _monitor.PerformStep();

            // Für die Standardregelwerke werden die Standardwerte im RULES und RULES_DEFAULT eingetragen.
            provider = DataProvider.Standard;
            // This pass always uses Standard, independent of the rules provider above. After a
            // ChampionShip run, single, team and half therefore hold championship values, while
            // the default_ columns of both tables hold the standard ones.
            rules = DataSource.GetRules(provider);
            if (rules != null)
            {
                foreach (DataRow dr in rules.Rows)
                {
                    // update CS_RULES
                    strCmd = "UPDATE CS_RULES SET " +
                             "default_single=?, " +                                                                       
                             "default_team=?, " +
                             "default_half=? " +
                             "WHERE CON_ID=?";
                    
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["default_single"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["default_team"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["default_half"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CON_ID"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;

                    // update CS_RULES_DEFAULT
                    strCmd = "UPDATE CS_RULES_DEFAULT SET " +
                            "default_single=?, " +
                            "default_team=?, " +
                            "default_half=? " +
                            "WHERE CON_ID=?";

                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd); 
                    
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["default_single"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["default_team"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["default_half"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CON_ID"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;

                }

                rules.Dispose();
            }
            _monitor.PerformStep();

            _monitor.PerformStep();

            // Sort orders are copied only when the sortings provider is ChampionShip; for any
            // other provider this whole block, including the dynamic sortings, is skipped.
            provider = assistant.GetDataProvider(DataCategory.Sortings);
            if (provider == DataProvider.ChampionShip)
            {
                DataTable sortings = DataSource.GetSortOrders(provider);
                if (sortings != null)
                {
                    try
                    {
                        try
                        {
                            // Removes the fixed sort0 to sort4 columns from both sorting tables,
                            // so that the columns added below match the source's SORT_NUM values.
                            // All ten drops share one try, so the first failing drop skips the
                            // rest.
                            connection.Execute("ALTER TABLE CS_SORTING DROP COLUMN sort0;");
                            connection.Execute("ALTER TABLE CS_SORTING DROP COLUMN sort1;");
                            connection.Execute("ALTER TABLE CS_SORTING DROP COLUMN sort2;");
                            connection.Execute("ALTER TABLE CS_SORTING DROP COLUMN sort3;");
                            connection.Execute("ALTER TABLE CS_SORTING DROP COLUMN sort4;");

                            connection.Execute("ALTER TABLE CS_SORTING_TMP DROP COLUMN sort0;");
                            connection.Execute("ALTER TABLE CS_SORTING_TMP DROP COLUMN sort1;");
                            connection.Execute("ALTER TABLE CS_SORTING_TMP DROP COLUMN sort2;");
                            connection.Execute("ALTER TABLE CS_SORTING_TMP DROP COLUMN sort3;");
                            connection.Execute("ALTER TABLE CS_SORTING_TMP DROP COLUMN sort4;");
                        }
                        catch (Exception)
                        {
                            // NOTE: Exception wird unterschlagen. Die Spalten existierten vielleicht schon und man muß sie daher
                            // auch nicht loeschen koennen.
                        }

                        // Emptied once here. The dynamic section further down inserts into the
                        // same table without clearing it, so its names are added to the ones
                        // written in this loop.
                        strCmd = "DELETE FROM CS_SORTING_NAMES";
                        connection.Execute(strCmd);

                        sortings = DataSource.GetSortOrderNames(provider);
                        
                        string strInsertColumnNames = "";
                        List<string> insertColumnNames = new List<string>();
                        // For each name row: insert the name, remember the column name sortN, and
                        // add an INTEGER column SORTN to both sorting tables. SQLite compares
                        // column names case-insensitively, so sortN and SORTN are the same column.
                        // For SORT_NUM values 1 and 3 the list becomes "sort1, sort3, ".
                        foreach (DataRow dr in sortings.Rows)
                        {
                            strCmd = "Insert into CS_SORTING_NAMES (SORT_NUM, SORT_NAME, SORT_TYPE) values(?, ?, ?)";
                            cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["SORT_NUM"]));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["SORT_NAME"]?.ToString()));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["SORT_TYPE"]?.ToString()));
                            cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;

                            strInsertColumnNames += "sort" + dr["SORT_NUM"]?.ToString() + ", ";
                            insertColumnNames.Add("sort" + dr["SORT_NUM"]?.ToString());

                            connection.Execute("ALTER TABLE CS_SORTING ADD SORT" + dr["SORT_NUM"]?.ToString() + " INTEGER;");
                            connection.Execute("ALTER TABLE CS_SORTING_TMP ADD SORT" + dr["SORT_NUM"]?.ToString() + " INTEGER;");
                        }

                        // Drops the trailing comma and space, so "sort1, sort3, " becomes "sort1,
                        // sort3". With no name rows the string is empty, Substring throws
                        // ArgumentOutOfRangeException and the outer catch logs it, so no sort
                        // values are written.
                        strInsertColumnNames = strInsertColumnNames.Substring(0, strInsertColumnNames.Length - 2);

                        sortings = DataSource.GetSortOrders(provider);
                        if (sortings != null)
                        {
                            // Builds one placeholder for VID plus one per sort column. For two
                            // columns, "VALUES (?," grows to "VALUES (?,?,?,", and trimming the
                            // last comma and closing gives "VALUES (?,?,?)".
                            string vals = "VALUES (?,";
                            foreach (string tmp in insertColumnNames)
                            {
                                vals += "?,";
                            }
                            vals = vals.Substring(0, vals.Length - 1);
                            vals += ")";
                            foreach (DataRow dr in sortings.Rows)
                            {
                                // Rows go into CS_SORTING_TMP, not CS_SORTING. Each source row
                                // must have a VID column and one column for each remembered sortN
                                // name, bound in the same order as the placeholders.
                                strCmd = "INSERT INTO CS_SORTING_TMP ( VID, " + strInsertColumnNames + ") " + vals;
                                cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                                cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["VID"]));
                                foreach (string col in insertColumnNames)
                                {
                                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr[col]));
                                }
                                cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                            }
                            sortings.Dispose();
                        }
                                                
                        sortings = null;

                    }
                    catch (Exception ex)
                    {
                        // Any failure in the static sorting part is logged with its stack trace,
                        // and the method carries on with the dynamic sortings.
                        Log.Err.WriteLine(this, ex.Message + ": " + ex.StackTrace);
                    }
                }

                // Reached for the ChampionShip provider whether or not the static sortings were
                // found; the table is read once for the null check and again inside the try.
                sortings = DataSource.GetSortOrderNamesDynamic(provider);
                if (sortings != null)
                {
                    try
                    {


                        sortings = DataSource.GetSortOrderNamesDynamic(provider);
                        foreach (DataRow dr in sortings.Rows)
                        {
                            strCmd = "Insert into CS_SORTING_NAMES (SORT_NUM, SORT_NAME, SORT_TYPE) values(?, ?, ?)";
                            cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["SORT_NUM"]));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["SORT_NAME"]?.ToString()));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["SORT_TYPE"]?.ToString()));
                            cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                        }

                        sortings = DataSource.GetSortOrdersDynamic(provider);
                        foreach (DataRow dr in sortings.Rows)
                        {
                            // Each dynamic sort row stores its SORT_NUM, key, SORT_DESC text and
                            // row number, inserted as read without a delete first.
                            strCmd = "INSERT INTO CS_SORTING_DYNAMIC ( SORT_NUM, SORT_KEY, SORT_DESC, ROW_NUM) VALUES(?, ?, ?, ?)";
                            cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["SORT_NUM"]));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["SORT_KEY"]?.ToString()));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["SORT_DESC"]?.ToString()));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["ROW_NUM"]));
                            cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                        }
                        sortings.Dispose();

                        sortings = null;

                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, then the method carries on with the
                        // locations.
                        Log.Err.WriteLine("ProjectBuilder: " + ex.Message);
                    }
                }
            }

            _monitor.PerformStep();

            // Locations are inserted one row each; the sk columns are bound as integers, and
            // label, address, phone and geo_coord as strings.
            provider = assistant.GetDataProvider(DataCategory.Locations);
            DataTable locations = DataSource.GetLocations(provider);
            if (locations != null)
            {
                foreach (DataRow dr in locations.Rows)
                {
                    strCmd = "INSERT INTO CS_LOCATIONS (LID, label, sk10, sk25, sk50, sk100, sk300, address, phone," +
                             " geo_coord, sk15, sk30, skFITAFrei, skFITAHalle, skFITAFeld, skWurfscheibe, sk10mLfd, sk50mLfd, skLichtgewehr, skBlasrohr)" +
                             " VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["LID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["label"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk10"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk25"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk50"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk100"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk300"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["address"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["phone"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["geo_coord"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk15"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk30"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["skFITAFrei"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["skFITAHalle"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["skFITAFeld"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["skWurfscheibe"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk10mLfd"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["sk50mLfd"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["skLichtgewehr"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["skBlasrohr"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
                locations.Dispose();
            }

            _monitor.PerformStep();

            // Club short names for printing are inserted one row per VID.
            provider = assistant.GetDataProvider(DataCategory.PrintOptions);
            DataTable clubsProoptions = DataSource.GetClubsPrintOptions(provider);
            if (clubsProoptions != null)
            {
                foreach (DataRow dr in clubsProoptions.Rows)
                {
                    strCmd = "INSERT INTO CS_CLUBS_PRINT_OPTIONS (VID, shortname) VALUES (?, ?)";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["VID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["shortname"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
                clubsProoptions.Dispose();
            }

            _monitor.PerformStep();

            // Overwrites the print_label inserted with the disciplines earlier. This must run
            // after that insert, because the UPDATE finds no row for a DIS_ID not yet in
            // CS_DISCIPLINES.
            provider = assistant.GetDataProvider(DataCategory.PrintOptions);
            discs = DataSource.GetDisciplinesPrintOptions(provider);
            if (discs != null)
            {
                foreach (DataRow dr in discs.Rows)
                {
                    strCmd = "UPDATE CS_DISCIPLINES SET print_label = ? WHERE DIS_ID = ?";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["print_label"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["DIS_ID"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }

            _monitor.PerformStep();
                        
            // Class sets are read again, now from the print-options provider, and each set's
            // shortlabel values replace the print_label written with the classes. cdt.Clear
            // empties the rows after each set, before the variable is reassigned for the next one.
            csets?.Clear();
            provider = assistant.GetDataProvider(DataCategory.PrintOptions);
            csets = DataSource.GetClassSets(provider);
            if (csets != null)
            {
                foreach (ClassSet cls in csets)
                {
                    cdt = DataSource.GetClassesPrintOptions(provider, cls.CLS_ID);
                    if (cdt != null)
                    {
                        foreach (DataRow dr in cdt.Rows)
                        {
                            strCmd = "UPDATE CS_CLASSES SET print_label=? WHERE CLA_ID=?";
                            cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["shortlabel"]));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["CLA_ID"]));
                            cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                        }
                        cdt.Clear();
                    }
                }
            }

            _monitor.PerformStep();

            _monitor.PerformStep();

            discs?.Dispose();
            cdt?.Dispose();

            // Entry fees first overwrite the two fee columns inserted with each discipline, then
            // update that discipline's CS_ENTRYFEES rows by CON_ID. Both are UPDATEs, so
            // disciplines and entry-fee rows not already present are left unchanged.
            provider = assistant.GetDataProvider(DataCategory.EntryFees);
            DataTable entryfees = DataSource.GetEntryfees(provider);
            if (entryfees != null)
            {
                foreach (DataRow dr in entryfees.Rows)
                {
                    // The converted id is used both as the key of the discipline update and to
                    // fetch that discipline's fee rows.
                    int disId = DBObjects.GetInt(dr["DIS_ID"]);

                    strCmd = "UPDATE CS_DISCIPLINES SET entryfees_s=?, entryfees_t=? WHERE DIS_ID=?";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Double, dr["entryfees_s"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Double, dr["entryfees_t"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)disId));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;

                    cdt = DataSource.GetEntryfeesByDiscipline(provider, disId);
                    if (cdt != null)
                    {
                        foreach (DataRow cur in cdt.Rows)
                        {
                            strCmd = "UPDATE CS_ENTRYFEES SET sm_single=?, sm_team=? WHERE CON_ID=?";
                            cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Double, cur["sm_single"]));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Double, cur["sm_team"]));
                            cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)cur["CON_ID"]));
                            cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                        }
                    }
                }
            }

            _monitor.PerformStep();

            // Bank data rows are inserted per VID; paysmanual is bound as a boolean and the other
            // fields as strings.
            provider = assistant.GetDataProvider(DataCategory.BankData);
            DataTable bankdata = DataSource.GetBankData(provider);
            if (bankdata != null)
            {
                foreach (DataRow dr in bankdata.Rows)
                {
                    strCmd = "INSERT INTO CS_ADDRESSES_SAVED_BANK_DATA (VID, institute, blz, ktonr, owner, paysmanual, mandatref, mandatval) VALUES (?, ?, ?, ?, ?, ?, ?, ?);";
                    cmd = (SQLiteCommand)connection.CreateCommand(strCmd);
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Int32, (object)dr["VID"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["institute"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["blz"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["ktonr"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["owner"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, dr["paysmanual"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["mandatref"]));
                    cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)dr["mandatval"]));
                    cmd.ExecuteNonQuery(); cmd.Dispose(); cmd = null;
                }
            }

            _monitor.PerformStep();

            // Stores the project title as startInfoPrintTitle. Unlike the ruleset and the
            // ChampionClub settings, there is no INSERT when no row matches, so the title is kept
            // only if that setting row already exists.
            strCmd = "UPDATE CS_SETTINGS SET val=? where param=?";
            DbCommand update = connection.CreateCommand(strCmd);
            update.Parameters.Add(new SQLiteParameter(DbType.String, (object)_project_info.Title));
            update.Parameters.Add(new SQLiteParameter(DbType.String, (object)"startInfoPrintTitle"));
            update.ExecuteNonQuery();
            update.Dispose();

            // The application version is concatenated into the SQL text rather than bound as a
            // parameter. Like the title, it is only updated, never inserted.
            strCmd = "UPDATE CS_SETTINGS SET val='" + ModuleContext.Instance.ApplicationVersion + 
            		 "' WHERE param='" + PublicConstants.Settings.Names.CS_VERSION + "'";
            connection.Execute(strCmd);

            // For ChampionClub builds, two settings are forced: the automatic update check off and
            // manual team NZQ on. Each is an UPDATE, and when Execute returns zero the setting is
            // inserted instead. bool.ToString yields "False" and "True", so these exact strings
            // are stored.
            if (ModuleContext.Instance.IsChampionClub)
            {
                strCmd = "UPDATE CS_SETTINGS SET val='" + false.ToString() +
                         "' WHERE param='" + PublicConstants.Settings.Names.AUTO_UPDATE_CHECK + "'";
                if (connection.Execute(strCmd) == 0)
                {
                    strCmd = "INSERT INTO CS_SETTINGS VALUES('" + PublicConstants.Settings.Names.AUTO_UPDATE_CHECK + "', '" + false.ToString() + "');";
                    connection.Execute(strCmd);
                }

                strCmd = "UPDATE CS_SETTINGS SET val='" + true.ToString() +
                         "' WHERE param='" + PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL + "'";
                if (connection.Execute(strCmd) == 0)
                {
                    strCmd = "INSERT INTO CS_SETTINGS VALUES('" + PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL + "', '" + true.ToString() + "');";
                    connection.Execute(strCmd);
                }
            }
            
            _monitor.PerformStep();

            // Cleans up the tables still referenced. cmd is already null here when every statement
            // above disposed and cleared it.
            bankdata?.Dispose();
            cdt?.Dispose();
            cmd?.Dispose();

            // Always true when execution gets here; failures surface as exceptions, not as a false
            // result.
            return true;
        }

       
    }

}
