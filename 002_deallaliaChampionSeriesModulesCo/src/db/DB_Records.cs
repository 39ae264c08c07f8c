/*
 * Stores record entries in CS_RECORDS, keyed by start id (RID), record type, contest, shot count
 * and final flag. All SQL is built with string.Format: the contest code is first turned into its
 * CON_ID through ContestControl, decimals have commas replaced by dots so they form numeric
 * literals under a comma culture, and booleans appear as True or False. UpsertRecord and
 * UpsertNoRecord both try an UPDATE first and insert only when no row changed; they differ in
 * whether older rows are deleted first.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using System.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Records
    {
        public static bool RecordExists(RecordEntry entry)
        {
            var c = ContestControl.Get(entry.ContestCode);

            // The WHERE clause matches every stored field, including both values and the final
            // flag.
            string sql =
                "SELECT * FROM CS_RECORDS WHERE RID={0} AND record_type={1} AND CON_ID={2} " +
                "AND shot_count={3} AND high_value={4} AND high_final_value={5} AND final={6} ";

            sql = string.Format(
                sql,
                entry.StartId,
                (int)entry.RecordType,
                c.CON_ID,
                entry.ShotCount,
                entry.HighValue.ToString().Replace(",", "."),
                entry.HighFinalValue.ToString().Replace(",", "."),
                entry.Final
            );

            var dt = DBAccess.Connection.GetDataTable(sql);

            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return false;
            }

            var dr = dt.Rows[0];

            decimal highValue = decimal.Parse(dr["high_value"].ToString());
            decimal highFinalValue = decimal.Parse(dr["high_final_value"].ToString());
            bool final = bool.Parse(dr["final"].ToString());

            dt.Dispose();

            // Berechnung des gespeicherten Rekordwerts
            decimal existingTotal = highValue;
            // Totals add the final value only when final is set. Example: a matching row with
            // high_value 95.5, high_final_value 102.3 and final True gives 197.8; since the WHERE
            // clause already requires equal fields, the entry also totals 197.8, is not higher,
            // and the method returns true.
            if (final)
                existingTotal += highFinalValue;

            // Berechnung des neuen Rekordwerts
            decimal newTotal = entry.HighValue;
            if (entry.Final)
                newTotal += entry.HighFinalValue;

            // Wenn der neue Wert höher ist → kein Treffer
            if (newTotal > existingTotal)
                return false;

            // Ansonsten: Rekord existiert bereits
            return true;

        }

        /// <summary>
        /// When no row was updated, the DELETE removes every row with this type, contest, shot
        /// count and final flag, for any start id and status, before the insert, so a single row
        /// remains for that combination.
        /// </summary>
        public static void UpsertRecord(RecordEntry entry)
        {
            if (UpdateRecord(entry) == 0)
                {
                DeleteRecords(entry);
                InsertRecord(entry);
            }
        }
        /// <summary>
        /// Inserts without deleting, so rows for several start ids can sit side by side for the
        /// same combination.
        /// </summary>
        public static void UpsertNoRecord(RecordEntry entry)
        {
            if (UpdateRecord(entry) == 0)
                InsertRecord(entry);
        }

        /// <summary>
        /// Returns the number of rows changed; the match includes record_status, so a row with the
        /// same keys but another status is not updated.
        /// </summary>
        private static int UpdateRecord(RecordEntry entry)
        {
            Contest c = ContestControl.Get(entry.ContestCode);
            string sql = "UPDATE CS_RECORDS SET high_value={0}, high_final_value={1} WHERE RID={2} AND record_type={3} AND CON_ID={4} AND " +
                "shot_count={5} AND final={6} AND record_status={7}";
            sql = string.Format(sql, 
                entry.HighValue.ToString().Replace(",", "."),
                entry.HighFinalValue.ToString().Replace(",", "."),
                entry.StartId,
                (int)entry.RecordType,
                c.CON_ID,
                entry.ShotCount,
                entry.Final,
                (int)entry.RecordStatus);
            return DBAccess.Connection.Execute(sql);

        }

        private static void InsertRecord(RecordEntry entry)
        {
            Contest c = ContestControl.Get(entry.ContestCode);
            // No column list is given, so the eight values must follow the table's column order,
            // which is the order of the arguments below.
            string sql = "INSERT INTO CS_RECORDS VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})";
            sql = string.Format(sql,
                entry.StartId,
                (int)entry.RecordType,
                c.CON_ID,
                entry.ShotCount,
                entry.HighValue.ToString().Replace(",", "."),
                entry.HighFinalValue.ToString().Replace(",", "."),
                entry.Final,
                (int)entry.RecordStatus);
            DBAccess.Connection.Execute(sql);
        }

        private static void DeleteRecords(RecordEntry entry)
        {
            Contest c = ContestControl.Get(entry.ContestCode);
            string sql = "DELETE FROM CS_RECORDS WHERE record_type={0} AND CON_ID={1} AND shot_count={2} AND final={3}";
            sql = string.Format(sql, (int)entry.RecordType, c.CON_ID, entry.ShotCount, entry.Final);
            DBAccess.Connection.Execute(sql);
        }

        /// <summary>
        /// Returns the status of the first matching row, or -1 cast to RecordStatus when the start
        /// id has no row for the contest and type; shot count and final flag are not part of the
        /// match.
        /// </summary>
        public static RecordStatus IsRecordStarter(int sid, int con_id, RecordType recordType)
        {
            string sql = "SELECT record_status FROM CS_RECORDS  WHERE RID={0} AND con_id={1} AND record_type={2} ";
            sql = string.Format(sql, sid, con_id, (int)recordType);
            System.Data.DataTable dt = DBAccess.Connection.GetDataTable(sql);

            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return (RecordStatus)(-1);
            }

            RecordStatus retval = (RecordStatus)dt.Rows[0]["record_status"];

            dt.Dispose();
            return retval;
        }
    }
}
