/*
 * Holds one discipline rename and reads or replaces all renames in CS_DISCIPLINE_RENAME. The
 * rename dialog loads them with GetMappings and saves them with SetMappings, using
 * ClassMapping.AddParameter for the insert parameters.
 */
using System.Collections.Generic;
using System.Data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
    /// <summary>
    /// Eine Zeile aus CS_DISCIPLINE_RENAME: die Disziplin OriginalDiscipline wird unter dem Kürzel
    /// ChangedDiscipline weitergemeldet.
    /// </summary>
    public class DisciplineRename
    {
        public string OriginalDiscipline { get; set; }
        public string ChangedDiscipline { get; set; }

        /// <summary> Liest alle Umbenennungen der geöffneten Meisterschaft. </summary>
        public static List<DisciplineRename> GetMappings()
        {
            List<DisciplineRename> list = new List<DisciplineRename>();
            // There is no ORDER BY, so the rows come in whatever order the database returns them.
            DataTable dt = DBAccess.Connection.GetDataTable("SELECT original_discipline, changed_discipline FROM CS_DISCIPLINE_RENAME");
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new DisciplineRename
                {
                    OriginalDiscipline = row["original_discipline"].ToString(),
                    ChangedDiscipline = row["changed_discipline"].ToString()
                });
            }
            // The table is only needed until its values have been copied into the list.
            dt.Dispose();
            return list;
        }

        /// <summary> Ersetzt alle Umbenennungen durch renames. </summary>
        public static void SetMappings(IEnumerable<DisciplineRename> renames)
        {
            // Every row is deleted before inserting, so renames missing from the argument are gone
            // afterwards, and an empty sequence empties the table.
            DBAccess.Connection.Execute("DELETE FROM CS_DISCIPLINE_RENAME");
            foreach (DisciplineRename r in renames)
            {
                using (System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand("INSERT INTO CS_DISCIPLINE_RENAME(original_discipline, changed_discipline) VALUES (@original, @changed)"))
                {
                    // A null discipline is stored as an empty string.
                    ClassMapping.AddParameter(cmd, "@original", r.OriginalDiscipline ?? "");
                    ClassMapping.AddParameter(cmd, "@changed", r.ChangedDiscipline ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
