/*
 * Persists presets, each an entry with an ID, description, number, deadline and list of contests,
 * in CS_PRESETS, with their contest links in CS_PRESET_CONTESTS. GetPresets reads every preset and
 * then runs a second query per preset for its contest codes, resolved through ContestControl.
 * CreatePresets replaces the whole stored set: it calls DropPresets first and then inserts each
 * preset row followed by its link rows.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Collections.Generic;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Presets
    {

        public static List<Preset> GetPresets()
        {
            List<Preset> retval = new List<Preset>();
            string sql = "SELECT PRESET_ID, PRESET_DESC, FILENAME_SHN, FW_DATE AS DEADLINE FROM CS_PRESETS ORDER BY PRESET_ID";
            // Ordered by PRESET_ID, so the list comes back in ID order.
            System.Data.DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                Preset p = new Preset();
                p.ID = int.Parse(dr["PRESET_ID"].ToString());
                p.Description = dr["PRESET_DESC"].ToString();
                p.Number = dr["FILENAME_SHN"].ToString(); ;
                // Direct cast: the DEADLINE column has to come back as a DateTime value.
                p.Deadline = (System.DateTime)dr["DEADLINE"];
                sql = "SELECT CONTEST_CODE FROM CS_PRESET_CONTESTS WHERE PRESET_ID=" + p.ID.ToString();
                System.Data.DataTable contests = DBAccess.Connection.GetDataTable(sql);
                foreach (System.Data.DataRow cr in contests.Rows)
                {
                    // Each code is resolved through ContestControl.Get, so the list holds whatever
                    // that lookup returns for the code.
                    p.Contests.Add(ContestControl.Get(cr["CONTEST_CODE"].ToString()));
                }
                contests.Clear();
                contests.Dispose();
                retval.Add(p);
            }
            dt.Clear();
            dt.Dispose();

            return retval;
        }

        public static void DropPresets()
        {
            // Clears both tables completely, presets first and then their contest links.
            string sql = "DELETE FROM CS_PRESETS";
            DBAccess.Connection.Execute(sql);
            sql = "DELETE FROM CS_PRESET_CONTESTS";
            DBAccess.Connection.Execute(sql);
        }

        public static void CreatePresets(List<Preset> presets)
        {
            // Full replacement: existing presets and links are deleted first, so presets missing
            // from the list are gone afterwards.
            DB_Presets.DropPresets();
            foreach (Preset p in presets)
            {
                string sql = "INSERT INTO CS_PRESETS(PRESET_ID, PRESET_DESC, FILENAME_SHN, FW_DATE) VALUES (?, ?, ?,?);";
                System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(sql);
                cmd.Parameters.Add(new SQLiteParameter(System.Data.DbType.Int32, (object)p.ID));
                cmd.Parameters.Add(new SQLiteParameter(System.Data.DbType.String, (object)p.Description));
                cmd.Parameters.Add(new SQLiteParameter(System.Data.DbType.String, (object)p.Number.ToString()));
                // The deadline is converted through DBObjects.ToDate before binding.
                cmd.Parameters.Add(new SQLiteParameter(System.Data.DbType.DateTime, DBObjects.ToDate(p.Deadline)));
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                // Archiving is switched off while the link rows are written and set to true
                // afterwards, whatever its value was before the call.
                DBAccess.Connection.Archiving = false;

                foreach (Contest c in p.Contests)
                {
                    sql = "INSERT INTO CS_PRESET_CONTESTS(PRESET_ID, CONTEST_CODE) VALUES (?, ?);";
                    System.Data.Common.DbCommand cmd1 = DBAccess.Connection.CreateCommand(sql);
                    cmd1.Parameters.Add(new SQLiteParameter(System.Data.DbType.Int32, (object)p.ID));
                    cmd1.Parameters.Add(new SQLiteParameter(System.Data.DbType.String, (object)c.Code));
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();
                }

                DBAccess.Connection.Archiving = true;

            }
        }
    }
}
