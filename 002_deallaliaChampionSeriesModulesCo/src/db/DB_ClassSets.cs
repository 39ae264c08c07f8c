/*
 * Reads every row of CS_CLASS_SETS through the shared DBAccess connection, ordered ascending by
 * CLS_ID, and turns each row into a ClassSet holding its numeric id and label.
 */
using System.Collections.Generic;
using System.Data;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_ClassSets
    {
        public static List<ClassSet> GetClassSets()
        {
            string sql = "SELECT CLS_ID, label " +
                "  FROM CS_CLASS_SETS " +
                " ORDER BY CLS_ID asc";

            DataTable dt = DBAccess.Connection.GetDataTable(sql);

            List<ClassSet> classSets = new List<ClassSet>();
            foreach (DataRow row in dt.Rows)
            {
                // int.Parse on the text form of CLS_ID throws on a null or non-numeric id, so one
                // such row aborts the whole read.
                ClassSet classSet = new ClassSet
                {
                    CLS_ID = int.Parse(row["CLS_ID"].ToString()),
                    Label = row["label"].ToString()
                };

                classSets.Add(classSet);
            }
            dt.Dispose();

            return classSets;
        }
    }
}
