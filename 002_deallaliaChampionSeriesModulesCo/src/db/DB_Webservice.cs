/*
 * Reads and writes the web-service log table CS_WS_PROTOCOLL on the shared DBAccess connection.
 * Reads map each column through DBObjects helpers; writes bind the values as command parameters.
 */
using de.allalia.Framework.Database;
using de.allalia.Libraries.Utils.WebService.General;
using System.Collections.Generic;
using System.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    class DB_Webservice
    {
        /// <summary>
        /// Iterator method: the query runs only when enumeration starts, entries come newest first
        /// by descending id, and the DataTable is disposed once the last row has been yielded.
        /// </summary>
        public static IEnumerable<WsLogEntry> GetWsLogs()
        {
            string sql = @"
                SELECT id, sent_date, ws_code, contest_code, sent_data, result
                  FROM CS_WS_PROTOCOLL
                 ORDER BY id DESC
            ";

            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                WsLogEntry entry = new WsLogEntry
                {
                    Id = DBObjects.GetInt(row["id"]),
                    SentDate = DBObjects.GetDate(row["sent_date"]),
                    WsCode = DBObjects.GetString(row["ws_code"]),
                    ContestCode = DBObjects.GetString(row["contest_code"]),
                    SentData = DBObjects.GetBlobAsString(row["sent_data"]),
                    Result = DBObjects.GetString(row["result"])
                };
                yield return entry;
            }
            dt.Dispose();
        }

        public static void WriteWsLog(WsLogEntry log)
        {
            string sql = @"
                INSERT INTO CS_WS_PROTOCOLL(sent_date, ws_code, contest_code, sent_data, result)
                VALUES (@SentDate, @WsCode, @ContestCode, @SentData, @Result)
            ";

            // The cast to the SQLite command type gives access to AddWithValue and throws if the
            // connection returns another command type. Because the values are bound as parameters,
            // quotes in the sent data need no escaping.
            using (var command = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand(sql))
            {
                command.Parameters.AddWithValue("@SentDate", log.SentDate);
                command.Parameters.AddWithValue("@WsCode", log.WsCode);
                command.Parameters.AddWithValue("@ContestCode", log.ContestCode);
                command.Parameters.AddWithValue("@SentData", log.SentData);
                command.Parameters.AddWithValue("@Result", log.Result);
                command.ExecuteNonQuery();
            }
        }
    }
}
