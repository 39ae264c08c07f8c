/*
 * Stores statistic view settings in CS_STATISTICS in the module's settings database, identified by
 * description. A setting's filter list is saved as one string joined by '$'; GetSettings splits it
 * back and drops empty parts, so an empty list round-trips as an empty list.
 */
using System.Collections.Generic;
using de.allalia.Libraries.Properties;
using System.Data;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.Settings
{
    public class CS_Statistics
    {
        /// <summary>
        /// These numbers are what the filterType column holds, and GetSettings casts them back.
        /// </summary>
        public enum FilterType
        {
            OVERVIEW = 0,
            DISCIPLINES = 1,
            CLASSES = 2,
            CONTESTS = 3
        }

        /// <summary>
        /// Filter entries must not contain this character, or on reading they come back split into
        /// several entries.
        /// </summary>
        const char FILTER_SEPERATOR = '$';

        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static List<StatisticSetting> GetSettings()
        {
            List<StatisticSetting> settings = new List<StatisticSetting>();

            string sql = 
                "SELECT description, viewStarts, viewTeams, hideWithoutStart, filterType, Filter " +
                "  FROM CS_STATISTICS " +
                " ORDER BY description";

            DataTable dt = ModuleContext.Instance.Settings.GetDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                List<string> filter = new List<string>();
                // An empty Filter column splits into one empty string, which the check below
                // discards.
                foreach (string s in (row["Filter"].ToString().Split(FILTER_SEPERATOR)))
                {
                    if (!string.IsNullOrEmpty(s)) filter.Add(s);
                }

                // bool.Parse needs text reading true or false, ignoring case, so a stored value
                // such as 1 would throw.
                StatisticSetting setting = new StatisticSetting
                {
                    Description = row["description"].ToString(),
                    ViewStarts = bool.Parse(row["viewStarts"].ToString()),
                    ViewTeams = bool.Parse(row["viewTeams"].ToString()),
                    HideWithoutStart = bool.Parse(row["hideWithoutStart"].ToString()),
                    FilterType = (FilterType)int.Parse(row["filterType"].ToString()),
                    Filter = filter
                };

                settings.Add(setting);
            }
            dt.Dispose();

            return settings;
        }

        /// <summary>
        /// Joins the filter with '$' between entries and none after the last, so ["A","B"] gives
        /// "A$B". The INSERT names no columns and relies on the table's column order; booleans go
        /// in as the bare words True or False from bool.ToString.
        /// </summary>
        public static void InsertSetting(StatisticSetting statistic)
        {
            string filter = "";
            for (int i = 0; i < statistic.Filter.Count; i++)
            {
                filter += statistic.Filter[i];
                if (i != statistic.Filter.Count - 1) filter += FILTER_SEPERATOR;
            }
            string sql =
                "INSERT INTO CS_STATISTICS VALUES (" +
                " '" + SqlText(statistic.Description) + "'," +
                statistic.ViewStarts.ToString() + ", " +
                statistic.ViewTeams.ToString() + ", " +
                statistic.HideWithoutStart.ToString() + ", " +
                ((int)statistic.FilterType).ToString() + ", " +
                "'" + SqlText(filter) + "');";

            ModuleContext.Instance.Settings.Execute(sql);
        }

        /// <summary>
        /// Deletes every row with the same description, not only the one this object came from.
        /// </summary>
        public static void DeleteSetting(StatisticSetting statistic)
        {
            string sql = "DELETE FROM CS_STATISTICS WHERE description='" + SqlText(statistic.Description) + "';";
            ModuleContext.Instance.Settings.Execute(sql);
        }
    }
}
