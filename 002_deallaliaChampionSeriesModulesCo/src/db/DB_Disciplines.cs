/*
 * Reads and writes shooting disciplines, discipline groups, valuation types and result criteria
 * through SQL built as text and run on DBAccess.Connection, with text values passed through
 * EscapeSql to double their single quotes. Rows from CS_DISCIPLINES become Discipline objects, and
 * each pair of hp_ and vp_ columns is chosen at read time by the rules' half flag of a contest.
 * Adding, updating or deleting a discipline also updates DisciplineControl, so the database and
 * that control change together. Turning a discipline's second-run flag on or off copies or clears
 * the second-run start plan tables (the ones ending in 2) for every contest of that discipline.
 */
using StaticData = de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Framework.Database;
using static de.allalia.Libraries.IO.Log;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Disciplines
    {
        /// <summary>
        /// Loads every discipline ordered by group and code. The shotpic types are read in one call
        /// before the loop, and each row is matched against that list instead of querying per row.
        /// </summary>
        public static System.Collections.Generic.List<Discipline> GetDisciplines() {
            List<de.allalia.Libraries.MachineCom.data.ShotpicType> allTypes = DB_Shotpic.GetShotpicTypes();
            // The column names read below must appear in this select list.
            string SQL = "SELECT DIS_ID, Code, CLS_ID, label, print_label, distance, second_run, second_run_duration, vp_shots, vp_series, vp_prepare_time, vp_shot_time, vp_duration, vp_elect_shot_time, vp_elect_dur, hp_shots, hp_series, hp_prepare_time, hp_shot_time, hp_duration, hp_elect_shot_time, hp_elect_dur, selfmade, VALUATION_TYPE, VALUATION_LABEL, team_size, group_id, sport_type, shotpic_type FROM CS_DISCIPLINES ORDER BY group_id, Code";
            DataTable dt = DBAccess.Connection.GetDataTable(SQL);

            System.Collections.Generic.List<Discipline> disciplines = new System.Collections.Generic.List<Discipline>();
            foreach (DataRow _row in dt.Rows)
            {
                Discipline discipline = new Discipline();
                discipline.DIS_ID = DBObjects.GetInt(_row["DIS_ID"]);
                discipline.Code = DBObjects.GetString(_row["Code"]);
                discipline.CLS_ID = DBObjects.GetInt(_row["CLS_ID"]);
                discipline.Label = DBObjects.GetString(_row["label"]);
                discipline.PrintLabel = DBObjects.GetString(_row["print_label"]);
                // A null distance becomes "0" through the fallback argument, the same result
                // GetDiscipline gets with its explicit DBNull check.
                discipline.Distance = DBObjects.GetString(_row["distance"], "0");
                // Runs a separate rules lookup for each row, so this costs one extra query per
                // discipline.
                discipline.Forwarded = DB_RulesConfig.IsForwarded(DBObjects.GetInt(_row["DIS_ID"]));
                discipline.VPShots = DBObjects.GetInt(_row["vp_shots"]);
                discipline.VPSeries = DBObjects.GetInt(_row["vp_series"]);
                discipline.VPPrepareTime = DBObjects.GetInt(_row["vp_prepare_time"]);
                discipline.VPShotTime = DBObjects.GetInt(_row["vp_shot_time"]);
                discipline.VPDuration = DBObjects.GetInt(_row["vp_duration"]);
                discipline.VPElectShotTime = DBObjects.GetInt(_row["vp_elect_shot_time"]);
                discipline.VPElectDuration = DBObjects.GetInt(_row["vp_elect_dur"]);
                discipline.HPShots = DBObjects.GetInt(_row["hp_shots"]);
                discipline.HPSeries = DBObjects.GetInt(_row["hp_series"]);
                discipline.HPPrepareTime = DBObjects.GetInt(_row["hp_prepare_time"]);
                discipline.HPShotTime = DBObjects.GetInt(_row["hp_shot_time"]);
                discipline.HPDuration = DBObjects.GetInt(_row["hp_duration"]);
                discipline.HPElectShotTime = DBObjects.GetInt(_row["hp_elect_shot_time"]);
                discipline.HPElectDuration = DBObjects.GetInt(_row["hp_elect_dur"]);
                discipline.SecondRun = DBObjects.GetBoolean(_row["second_run"]);
                discipline.SecondRunDuration = DBObjects.GetInt(_row["second_run_duration"]);
                discipline.Selfmade = DBObjects.GetBoolean(_row["selfmade"]);
                discipline.MaxTeamSize = DBObjects.GetInt(_row["team_size"]);
                discipline.ValuationType = DBObjects.GetInt(_row["VALUATION_TYPE"]);
                // The integer columns are cast straight to their enums with no range check, so a
                // stored value with no matching member still becomes an enum value.
                discipline.ValuationLabel = (StaticData.ValuationLabel)DBObjects.GetInt(_row["VALUATION_LABEL"]);
                discipline.GroupId = (DisciplineGroup.GroupID)DBObjects.GetInt(_row["group_id"]);
                discipline.SportType = (SportType)DBObjects.GetInt(_row["sport_type"]);
                // Find returns null when no loaded type has this id, for example a stored 0, so
                // ShotpicType may be null afterwards.
                discipline.ShotpicType = allTypes.Find((de.allalia.Libraries.MachineCom.data.ShotpicType spt) => { return spt.Type_id == DBObjects.GetInt(_row["shotpic_type"]); });

                // Keeps the class id as read from the table, apart from CLS_ID, which callers may
                // change and store later through SetCLSID.
                discipline.CLS_ID_DB = discipline.CLS_ID;

                disciplines.Add(discipline);
            }
            dt.Dispose();

            // Clearing only empties the local list; the disciplines still reference the
            // ShotpicType objects that Find returned.
            allTypes.Clear();

            return disciplines;
        }

        /// <summary>
        /// Maps each row of CS_DISCIPLINE_GROUPS, ordered by ID, to a DisciplineGroup with its
        /// start number settings for singles and teams.
        /// </summary>
        public static List<DisciplineGroup> GetDisciplineGroups()
        {
            string SQL = "SELECT * FROM CS_DISCIPLINE_GROUPS ORDER BY ID";
            DataTable dt = DBAccess.Connection.GetDataTable(SQL);

            List<DisciplineGroup> disciplines = new List<DisciplineGroup>();
            foreach (DataRow _row in dt.Rows)
            {
                DisciplineGroup discipline = new DisciplineGroup();
                discipline.Id = (DisciplineGroup.GroupID)DBObjects.GetInt(_row["ID"]);
                discipline.Code = DBObjects.GetString(_row["Code"]);
                discipline.DisplayText = DBObjects.GetString(_row["Display_Text"]);
                discipline.StartnumberSingle = DBObjects.GetInt(_row["STNO_SINGLE"]);
                discipline.StartnumberTeam = DBObjects.GetInt(_row["STNO_TEAM"]);

                disciplines.Add(discipline);
            }
            dt.Dispose();

            return disciplines;
        }

        /// <summary>
        /// Writes one UPDATE per group, with no batching or transaction, so a failure part way
        /// through leaves the earlier groups already saved.
        /// </summary>
        internal static void SaveStartnumbers(List<DisciplineGroup> allGroups)
        {
            foreach (DisciplineGroup discipline in allGroups) {
                string SQL = string.Format("UPDATE CS_DISCIPLINE_GROUPS SET STNO_SINGLE={0}, STNO_TEAM={1} WHERE ID={2}", discipline.StartnumberSingle, discipline.StartnumberTeam, (int)discipline.Id);
                DBAccess.Connection.Execute(SQL);
            }
        }

        /// <summary>
        /// Returns the shot count of the discipline behind a contest: hp_shots when the rules row
        /// has half set, otherwise vp_shots.
        /// </summary>
        public static int GetShotsCount(int con_id) {
            string SQL = "SELECT r.half, d.vp_shots, d.hp_shots FROM CS_DISCIPLINES d INNER JOIN V_CS_RULES r ON d.DIS_ID = r.DIS_ID WHERE r.CON_ID=" + con_id.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(SQL);

            // Reads the first row without a count check, so a contest with no rules row throws
            // here instead of returning a default.
            DataRow dr = dt.Rows[0];

            object obj;
            // The direct cast needs a non-null boolean in the half column; a DBNull there throws
            // InvalidCastException.
            if ((bool)dr["half"])
            {
                obj = dr["hp_shots"];
            }
            else
            {
                obj = dr["vp_shots"];
            }

            dt.Dispose();

            return DBObjects.GetInt(obj);
        }

        /// <summary>
        /// Returns the DataTable without disposing it, so the caller owns it; the column aliases
        /// give the German display headings.
        /// </summary>
        public static DataTable GetDisciplinesPrintOptions()
        {
            string SQL = "SELECT DIS_ID as ID, Code as Disziplin, label As Bezeichnung, print_label as Druckbezeichnung FROM CS_DISCIPLINES ORDER BY group_id, code";
            return DBAccess.Connection.GetDataTable(SQL);
        }

        /// <summary>
        /// Updates only the print label; UpdateDiscipline does not write this column, so this
        /// method is the one that changes it.
        /// </summary>
        public static void UpdateDisciplineShortlabel(int dis_id, string label) {
            string SQL = "UPDATE CS_DISCIPLINES SET print_label='" + EscapeSql(label) + "' WHERE DIS_ID=" + dis_id.ToString();
            DBAccess.Connection.Execute(SQL);
        }

        /// <summary>
        /// Inserts a new discipline row, clears any existing second-run start plan rows for
        /// contests with this DIS_ID, then adds the discipline to DisciplineControl. Returns false
        /// after undoing and reporting on any exception.
        /// </summary>
        public static bool InsertDiscipline(Discipline _discipline)
        {
            try
            {
                 // The VALUES list has no column names, so its order must match the table's
                 // physical column order, which differs from the select list in GetDisciplines
                 // (the durations come before the shot counts). The second-run flag is always
                 // written as false here, two columns are written as null, a missing PrintLabel
                 // becomes SQL null and a missing ShotpicType is stored as 0.
                 string SQL = "INSERT INTO CS_DISCIPLINES VALUES ( "
                    + _discipline.DIS_ID + ", '"
                    + EscapeSql(_discipline.Code) + "', '"
                    + _discipline.CLS_ID + "', '"
                    + EscapeSql(_discipline.Label) + "', "

                    + (_discipline.PrintLabel == null ? "null, " : "'" + EscapeSql(_discipline.PrintLabel) + "', ")

                    + "'" + EscapeSql(_discipline.Distance) + "', "
                    + false + ", "
                    + _discipline.VPDuration + ", "
                    + _discipline.VPShots + ", "
                    + _discipline.VPSeries + ", "
                    + _discipline.VPElectDuration + ", "
                    + _discipline.HPDuration + ", "
                    + _discipline.HPShots + ", "
                    + _discipline.HPSeries + ", "
                    + _discipline.HPElectDuration + ", "
                    + "null, null, " + _discipline.Selfmade + ", "
                    + _discipline.VPPrepareTime + ", "
                    + _discipline.VPShotTime + ", "
                    + _discipline.VPElectShotTime + ", "
                    + _discipline.HPPrepareTime + ", "
                    + _discipline.HPShotTime + ", "
                    + _discipline.HPElectShotTime + ", "
                    + _discipline.SecondRunDuration + ", "
                    + _discipline.ValuationType + ", "
                    + (int)_discipline.ValuationLabel + ", "
                    + _discipline.MaxTeamSize + ", "
                    + (int)_discipline.GroupId + ", "
                    + (_discipline.ShotpicType?.Type_id ?? 0) + ", "
                    + (int)_discipline.SportType + " );";

                DBAccess.Connection.Execute(SQL);

                // DIS_ID is quoted here as text inside the subqueries, unlike the unquoted numeric
                // form that UpdateDiscipline uses for the same delete.
                SQL = "DELETE FROM CS_STARTPLAN2 WHERE CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID='"
                    + _discipline.DIS_ID + "') OR PARENT in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID='"
                    + _discipline.DIS_ID
                    + "');";
                DBAccess.Connection.Execute(SQL);

                DisciplineControl.Add(_discipline);

                return true;
            }
            catch (Exception e)
            {
                // Runs even when the INSERT itself failed, so a row that already had this DIS_ID
                // before the call is deleted too, and the discipline is removed from
                // DisciplineControl.
                DeleteDiscipline(_discipline);

                ModuleContext.Instance.MessageBoxes.ShowAlert(null,
                    "Die Disziplin \"" + _discipline.Code + "\" konnte nicht hinzugefügt werden!");
                Err.WriteLine("DB_DISCIPLINES.Insert()", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes only the CS_DISCIPLINES row; contests, criteria and start plans that use this
        /// DIS_ID are left in place.
        /// </summary>
        public static void DeleteDiscipline(Discipline _discipline)
        {
            string SQL = "DELETE FROM CS_DISCIPLINES WHERE DIS_ID=" + _discipline.DIS_ID;
            DBAccess.Connection.Execute(SQL);

            DisciplineControl.Remove(_discipline);
        }

        /// <summary>
        /// Returns the default class id stored for a discipline, or 0 through the fallback argument
        /// when none is stored.
        /// </summary>
        internal static int GetDefaultCLSID(int dis_id)
        {
            string SQL = "SELECT DFLT_CLS_ID FROM CS_DFLT_DISC_CLS WHERE DIS_ID=" + dis_id;
            return DBAccess.Connection.GetInt(SQL, 0);
        }

        internal static void SetCLSID(Discipline discipline)
        {
            string SQL = "UPDATE CS_DISCIPLINES SET CLS_ID=" + discipline.CLS_ID + " WHERE DIS_ID=" + discipline.DIS_ID;
            DBAccess.Connection.Execute(SQL);
        }

        /// <summary>
        /// New ids start at 10000. A max of 10005 gives 10006, while a max of 42, or the -1
        /// fallback when there are no rows, gives 10000.
        /// </summary>
        public static int GetNextDis_ID() {
            int curMaxID = DBAccess.Connection.GetInt("SELECT max(dis_id) FROM CS_DISCIPLINES;", -1);
            if (curMaxID < 10000) curMaxID = 10000; else ++curMaxID;
            return curMaxID;
        }

        /// <summary>
        /// Returns null when no row matches; if several rows matched, the last one read would win.
        /// </summary>
        public static Discipline GetDiscipline(int dis_id)
        {
            Discipline discipline = null;

            string SQL = "SELECT DIS_ID, code, CLS_ID, label, "
                + "print_label, distance, second_run, second_run_duration, vp_shots, vp_series, vp_prepare_time, vp_shot_time, vp_duration, vp_elect_shot_time, vp_elect_dur, hp_shots, hp_series, hp_prepare_time, hp_shot_time, hp_duration, hp_elect_shot_time, hp_elect_dur, selfmade, valuation_type, valuation_label, team_size, group_id, sport_type, shotpic_type "
                + "FROM CS_DISCIPLINES WHERE DIS_ID=" + dis_id;
            DataTable dt = DBAccess.Connection.GetDataTable(SQL);

            foreach (DataRow _row in dt.Rows)
            {
                discipline = new Discipline();
                discipline.DIS_ID = DBObjects.GetInt(_row["DIS_ID"]);
                discipline.Code = DBObjects.GetString(_row["Code"]);
                discipline.CLS_ID = DBObjects.GetInt(_row["CLS_ID"]);
                discipline.Label = DBObjects.GetString(_row["label"]);
                discipline.PrintLabel = DBObjects.GetString(_row["print_label"]);
                discipline.Distance = _row["distance"] == DBNull.Value ? "0" : DBObjects.GetString(_row["distance"]);
                discipline.Forwarded = DB_RulesConfig.IsForwarded(DBObjects.GetInt(_row["DIS_ID"]));
                discipline.VPShots = DBObjects.GetInt(_row["vp_shots"]);
                discipline.VPSeries = DBObjects.GetInt(_row["vp_series"]);
                discipline.VPPrepareTime = DBObjects.GetInt(_row["vp_prepare_time"]);
                discipline.VPShotTime = DBObjects.GetInt(_row["vp_shot_time"]);
                discipline.VPDuration = DBObjects.GetInt(_row["vp_duration"]);
                discipline.VPElectShotTime = DBObjects.GetInt(_row["vp_elect_shot_time"]);
                discipline.VPElectDuration = DBObjects.GetInt(_row["vp_elect_dur"]);
                discipline.HPShots = DBObjects.GetInt(_row["hp_shots"]);
                discipline.HPSeries = DBObjects.GetInt(_row["hp_series"]);
                discipline.HPPrepareTime = DBObjects.GetInt(_row["hp_prepare_time"]);
                discipline.HPShotTime = DBObjects.GetInt(_row["hp_shot_time"]);
                discipline.HPDuration = DBObjects.GetInt(_row["hp_duration"]);
                discipline.HPElectShotTime = DBObjects.GetInt(_row["hp_elect_shot_time"]);
                discipline.HPElectDuration = DBObjects.GetInt(_row["hp_elect_dur"]);
                discipline.SecondRun = DBObjects.GetBoolean(_row["second_run"]);
                discipline.SecondRunDuration = DBObjects.GetInt(_row["second_run_duration"]);
                discipline.Selfmade = DBObjects.GetBoolean(_row["selfmade"]);
                discipline.MaxTeamSize = DBObjects.GetInt(_row["team_size"]);
                discipline.ValuationType = DBObjects.GetInt(_row["valuation_type"]);
                discipline.ValuationLabel = (StaticData.ValuationLabel)DBObjects.GetInt(_row["valuation_label"]);
                discipline.GroupId = (DisciplineGroup.GroupID)DBObjects.GetInt(_row["group_id"]);
                discipline.SportType = (SportType)DBObjects.GetInt(_row["sport_type"]);
                // Unlike GetDisciplines, this asks DB_Shotpic for the single type by id instead of
                // searching a list loaded beforehand.
                discipline.ShotpicType = DB_Shotpic.GetShotpicType(DBObjects.GetInt(_row["shotpic_type"]));
                discipline.CLS_ID_DB = discipline.CLS_ID;
            }
            dt.Dispose();

            return discipline;
        }

        /// <summary>
        /// Writes every editable column except print_label and selfmade, then adjusts the
        /// second-run start plans according to how the second-run flag changed from b2ndRunBefore,
        /// which the caller must pass as the stored value from before the edit. When the flag stays
        /// false, no start plan tables are touched.
        /// </summary>
        public static void UpdateDiscipline(Discipline _discipline, bool b2ndRunBefore) {
            string SQL = "UPDATE CS_DISCIPLINES SET code='" + EscapeSql(_discipline.Code) + "', cls_id=" + _discipline.CLS_ID + ", label='" + EscapeSql(_discipline.Label) + "', distance='" + EscapeSql(_discipline.Distance) + "', second_run=" + _discipline.SecondRun + ", vp_shots=" + _discipline.VPShots + ", vp_series=" + _discipline.VPSeries + ", vp_prepare_time=" + _discipline.VPPrepareTime + ", vp_shot_time=" + _discipline.VPShotTime + ", vp_duration=" + _discipline.VPDuration + ", vp_elect_shot_time=" + _discipline.VPElectShotTime + ", vp_elect_dur=" + _discipline.VPElectDuration + ", hp_shots=" + _discipline.HPShots + ", hp_series=" + _discipline.HPSeries + ", hp_prepare_time=" + _discipline.HPPrepareTime + ", hp_shot_time=" + _discipline.HPShotTime + ", hp_duration=" + _discipline.HPDuration + ", hp_elect_shot_time=" + _discipline.HPElectShotTime + ", hp_elect_dur=" + _discipline.HPElectDuration + ", second_run_duration=" + _discipline.SecondRunDuration + ", valuation_type=" + _discipline.ValuationType + ", valuation_label=" + (int)_discipline.ValuationLabel + ", team_size=" + _discipline.MaxTeamSize + ", group_id=" + (int)_discipline.GroupId + ", sport_type=" + (int)_discipline.SportType + ", shotpic_type=" + (_discipline.ShotpicType?.Type_id ?? 0) + " WHERE DIS_ID=" + _discipline.DIS_ID;
            DBAccess.Connection.Execute(SQL);

            // On-to-off: deletes this discipline's rows from all three second-run tables and
            // copies nothing back.
            if (b2ndRunBefore && !_discipline.SecondRun)
            {
                SQL = "DELETE FROM CS_STARTPLAN2 WHERE CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ") OR PARENT in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
                SQL = "DELETE FROM CS_START_PLAN2 WHERE SID in (SELECT s.SID FROM CS_STARTS s INNER JOIN CS_CONTESTS c on s.CON_ID=c.CON_ID WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
                SQL = "DELETE FROM CS_START_DUMMIES2 WHERE CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
            }
            else if (!b2ndRunBefore && _discipline.SecondRun)
            {
                // The line break between the two string parts has no space before OR, so the SQL
                // reads ")OR PARENT"; the closing parenthesis still separates the tokens.
                SQL = "DELETE FROM CS_STARTPLAN2 WHERE CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")" +
                              "OR PARENT in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
                SQL = "DELETE FROM CS_START_PLAN2 WHERE SID in (SELECT s.SID FROM CS_STARTS s INNER JOIN CS_CONTESTS c on s.CON_ID=c.CON_ID WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
                SQL = "DELETE FROM CS_START_DUMMIES2 WHERE CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);

                // INSERT ... SELECT * copies by position, so CS_STARTPLAN2 must have the same
                // columns in the same order as CS_STARTPLAN, and the same holds for the START_PLAN
                // pair below.
                SQL = "INSERT INTO CS_STARTPLAN2 SELECT * FROM CS_STARTPLAN WHERE CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")" +
                              "OR PARENT in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
                SQL = "INSERT INTO CS_START_PLAN2 SELECT * FROM CS_START_PLAN WHERE SID in (SELECT s.SID FROM CS_STARTS s INNER JOIN CS_CONTESTS c on s.CON_ID=c.CON_ID WHERE c.DIS_ID=" + _discipline.DIS_ID + ")";
                DBAccess.Connection.Execute(SQL);
            }
            else if (b2ndRunBefore && _discipline.SecondRun)
            {
                SQL = "INSERT INTO CS_STARTPLAN2 SELECT * FROM CS_STARTPLAN WHERE (CON_ID in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ") OR PARENT in (SELECT c.CON_ID FROM CS_CONTESTS c WHERE c.DIS_ID=" + _discipline.DIS_ID + ")) AND CON_ID NOT IN (Select CON_ID FROM CS_STARTPLAN2);";
                DBAccess.Connection.Execute(SQL);
                SQL = "INSERT INTO CS_START_PLAN2 SELECT * FROM CS_START_PLAN WHERE SID in (SELECT s.SID FROM CS_STARTS s INNER JOIN CS_CONTESTS c on s.CON_ID=c.CON_ID WHERE c.DIS_ID=" + _discipline.DIS_ID + ")AND SID NOT IN (SELECT SID FROM CS_START_PLAN2 );";
                DBAccess.Connection.Execute(SQL);
            }

            // Refreshes DisciplineControl after the database work; if any statement above throws,
            // this line is never reached.
            DisciplineControl.Update(_discipline, false);
        }

        /// <summary>
        /// Accepts 1 to 6 characters from letters including the German umlauts and ß, digits, dot,
        /// hyphen, underscore, plus and whitespace. "LG 40" matches, while a 10-letter word or a
        /// code containing a slash does not. A null code makes Regex.IsMatch throw.
        /// </summary>
        public static bool IsValidCode(string code)
        {
            return Regex.IsMatch(code, @"^[a-zA-ZäöüÄÖÜß0-9\.\-_\+\s]{1,6}$");
        }

        /// <summary>
        /// Returns the criteria of a discipline by criteria_order. With bClearEmptyEntries, rows
        /// with criteria_id 0 or below are skipped.
        /// </summary>
        public static List<StaticData.ResultCriteria> GetDisciplineResultCriterias(int dis_id, bool bClearEmptyEntries)
        {
            System.Collections.Generic.List<StaticData.ResultCriteria> resultCriteria = new System.Collections.Generic.List<StaticData.ResultCriteria>();

            string SQL = "SELECT criteria_order, criteria_id FROM CS_DISCIPLINE_RESULT_CRITERIA WHERE DIS_ID = " + dis_id;
            if (bClearEmptyEntries) SQL += " AND criteria_id>0";
            SQL += " ORDER BY criteria_order";

            DataTable dr = DBAccess.Connection.GetDataTable(SQL);

            foreach (DataRow row in dr.Rows)
            {
                // The column values are parsed from their string form, so a null in either column
                // makes int.Parse throw.
                resultCriteria.Add(new StaticData.ResultCriteria(int.Parse(row["CRITERIA_ID"].ToString()), int.Parse(row["CRITERIA_ORDER"].ToString())));
            }
            // Always appends criterion 990 with order 99 last, even when the discipline has no
            // stored rows. GetResultCriterias leaves 990 out of its list, so this fixed entry
            // never appears as a selectable choice.
            resultCriteria.Add(new StaticData.ResultCriteria(990, 99));

            dr.Dispose();

            return resultCriteria;
        }

        /// <summary>
        /// Inserts a single criterion; callers replacing a whole list would call
        /// ClearDisciplineResultCriterias first, because this does no upsert.
        /// </summary>
        public static void SetDisciplineResultCriterias(StaticData.ResultCriteria resultCriteria, int dis_id)
        {
            string SQL = "INSERT INTO CS_DISCIPLINE_RESULT_CRITERIA (DIS_ID, CRITERIA_ORDER, CRITERIA_ID) VALUES ( " + dis_id + ", " + resultCriteria.Order + ", " + resultCriteria.Id + ")";
            DBAccess.Connection.Execute(SQL);
        }

        public static void ClearDisciplineResultCriterias(int dis_id)
        {
            string SQL = "DELETE FROM CS_DISCIPLINE_RESULT_CRITERIA WHERE DIS_ID = " + dis_id;
            DBAccess.Connection.Execute(SQL);
        }

        /// <summary>
        /// Returns every distinct criterion id with its description for selection lists, leaving
        /// out 990, which GetDisciplineResultCriterias adds on its own.
        /// </summary>
        public static List<StaticData.ResultCriteria> GetResultCriterias()
        {
            System.Collections.Generic.List<StaticData.ResultCriteria> resultCriteria = new System.Collections.Generic.List<StaticData.ResultCriteria>();
            string SQL = "SELECT distinct criteria_id, criteria_description FROM CS_RESULT_CRITERIA WHERE CRITERIA_ID != 990 ORDER BY criteria_id";
            DataTable dr = DBAccess.Connection.GetDataTable(SQL);

            foreach (DataRow row in dr.Rows)
            {
                resultCriteria.Add(new StaticData.ResultCriteria(int.Parse(row["CRITERIA_ID"].ToString()), row["CRITERIA_DESCRIPTION"].ToString()));
            }
            dr.Dispose();

            return resultCriteria;
        }

        /// <summary>
        /// Reads one matching criterion id among 110, 120, 150, 540 and 550, or gets -1 from the
        /// fallback when none is stored. 120 maps to 6 and every other match maps to 3, so a
        /// discipline with 150 gets 3 and one with none gets -1.
        /// </summary>
        public static int HasPlayOffCriteria(int dis_id)
        {
            string SQL = "SELECT criteria_id FROM CS_DISCIPLINE_RESULT_CRITERIA WHERE DIS_ID = " + dis_id + " AND criteria_id in (110, 120, 150, 540, 550)";
            // When several listed ids are stored, the row GetInt returns decides the result, and
            // the query sets no order.
            int recCount = DBAccess.Connection.GetInt(SQL, -1);
            if (recCount > 0)
            {
                switch (recCount)
                {
                    case 110: return 3;
                    case 120: return 6;
                    case 150: return 3;
                    case 540: return 3;
                    case 550: return 3;
                    default: return 3;
                }
            }
            else
            {
                return recCount;
            }
        }

        /// <summary>
        /// Reads hp_elect_shot_time or vp_elect_shot_time, depending on the contest's half flag,
        /// from the contest's discipline. It returns -1 when no value is found.
        /// </summary>
        public static int GetElectronicTargetDuration(Contest contest)
        {
            // The half flag comes from a separate query on CS_RULES, so this method makes two
            // round trips, one for the flag and one for the value.
            bool b_half = DBAccess.Connection.GetBoolean("SELECT half   FROM CS_CONTESTS c INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID  WHERE c.CON_ID=" + contest.CON_ID);

            string SQL = "SELECT ";
            if (b_half) { SQL += "hp_elect_shot_time "; } else { SQL += "vp_elect_shot_time "; }
            SQL += "FROM CS_DISCIPLINES WHERE DIS_ID=" + contest.DIS_ID;
            return DBAccess.Connection.GetInt(SQL, -1);
        }

        /// <summary>
        /// Does the same flag lookup as above but picks hp_shots or vp_shots. Unlike GetShotsCount,
        /// it joins CS_RULES instead of V_CS_RULES and takes a Contest instead of an id.
        /// </summary>
        public static int GetShotCount(Contest contest)
        {
            bool b_half = DBAccess.Connection.GetBoolean("SELECT half   FROM CS_CONTESTS c INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID  WHERE c.CON_ID=" + contest.CON_ID);

            string SQL = "SELECT ";
            if (b_half) { SQL += "hp_shots "; } else { SQL += "vp_shots "; }
            SQL += "FROM CS_DISCIPLINES WHERE DIS_ID=" + contest.DIS_ID;
            return DBAccess.Connection.GetInt(SQL, -1);
        }


        /// <summary>
        /// Chooses hp_series or vp_series inside one query with CASE on the half flag, and returns
        /// -1 when the contest, rules or discipline row is missing.
        /// </summary>
        public static int GetSeriesCount(int con_id)
        {
            string SQL = "SELECT   CASE WHEN r.half THEN d.hp_series else vp_series end as series   FROM CS_CONTESTS c INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID        INNER JOIN CS_DISCIPLINES d ON c.DIS_ID=d.DIS_ID WHERE c.CON_ID=" + con_id;
            return DBAccess.Connection.GetInt(SQL, -1);
        }

        public static bool IsSecondRunDiscipline(int dis_id)
        {
            string SQL = "SELECT second_run FROM CS_DISCIPLINES WHERE DIS_ID=" + dis_id;

            return DBAccess.Connection.GetBoolean(SQL);
        }

        /// <summary>
        /// Finds the discipline through the contest in a subquery, so a contest id without a row
        /// yields whatever GetBoolean returns for an empty result.
        /// </summary>
        public static bool IsSecondRunContest(int con_id)
        {
            string SQL = "SELECT second_run FROM CS_DISCIPLINES WHERE DIS_ID=(SELECT DIS_ID FROM CS_CONTESTS WHERE CON_ID=" + con_id + ")";
            return DBAccess.Connection.GetBoolean(SQL);
        }

        /// <summary>
        /// Maps the stored code to the enum: 100 to RINGE, 200 to ZEHNTELRINGE and 300 to TEILER.
        /// Any other code, and the -1 fallback for a missing discipline, also gives RINGE.
        /// </summary>
        public static StaticData.ValuationTypes GetValuationType(int dis_id)
        {
            string SQL = "SELECT VALUATION_TYPE FROM CS_DISCIPLINES where dis_id =" + dis_id;

            switch (DBAccess.Connection.GetInt(SQL, -1))
            {
                case 100: return StaticData.ValuationTypes.RINGE;
                case 200: return StaticData.ValuationTypes.ZEHNTELRINGE;
                case 300: return StaticData.ValuationTypes.TEILER;
                default: return StaticData.ValuationTypes.RINGE;
            }
        }

        /// <summary>
        /// Lists each valuation type with its label wrapped as "Ergebnis (...)", in the order the
        /// database returns, because the query has no ORDER BY.
        /// </summary>
        public static List<StaticData.ValuationType> GetValuationTypes()
        {
            System.Collections.Generic.List<StaticData.ValuationType> _valuationTypes = new System.Collections.Generic.List<StaticData.ValuationType>();
            string SQL = "SELECT valuation_type_id, valuation_type FROM CS_VALUATION_TYPE ";
            DataTable dr = DBAccess.Connection.GetDataTable(SQL);

            foreach (DataRow row in dr.Rows)
            {
                _valuationTypes.Add(new StaticData.ValuationType(int.Parse(row["valuation_type_id"].ToString()), "Ergebnis (" + row["valuation_type"].ToString() + ")"));
            }
            dr.Dispose();

            return _valuationTypes;
        }

        /// <summary>
        /// Doubles each single quote so text can sit between quotes in the SQL, for example Kal'25
        /// becomes Kal''25. Null stays null, which string concatenation then turns into an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
