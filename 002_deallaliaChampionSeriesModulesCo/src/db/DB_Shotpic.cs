/*
 * Reads and writes shot-picture data through the shared DBAccess.Connection. Shot-picture types
 * come from CS_CONFIG_SHOTPIC_TYPE. A starter's hits are stored as one CS_SHOTPICS header row plus
 * one CS_SHOTPIC_SHOT row per shot, both keyed by SID. SetShotPic first deletes both tables' rows
 * for that SID and then inserts, so saving the same starter again leaves only the newest set.
 * GetShotPicOverview joins the headers to start, person, club and result tables to build a list,
 * and GetShotPicShots reloads one SID's shots as XShot objects.
 */
using de.allalia.Libraries.MachineCom.data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Shotpic
    {
        #region public interface shotpic type configuration

        [Obsolete("Use e.g. DisciplineControl.Get(dis_id).ShotpicType instead.")]
        internal static int GetShotpicTypeID(int dis_id)
        {
            // Reads the shot picture type column of one discipline, passing -1 to GetInt as the
            // fallback value.
            return DBAccess.Connection.GetInt("SELECT shotpic_type FROM CS_DISCIPLINES WHERE dis_id = " + dis_id, -1);
        }

        internal static ShotpicType GetShotpicType(int type_id)
            {
            DataTable dtTable = DBAccess.Connection.GetDataTable("SELECT * FROM CS_CONFIG_SHOTPIC_TYPE WHERE type_id=" + type_id);

            // Both zero rows and more than one row give null, so a type is returned only when
            // type_id matches exactly one row.
            if (dtTable.Rows.Count != 1)
                return null;

            // Builds the type from the single row's type_id and type_name, with null passed as the
            // fallback for type_name.
            ShotpicType shotPicType = new ShotpicType(de.allalia.Framework.Database.DBObjects.GetInt(dtTable.Rows[0]["type_id"]), de.allalia.Framework.Database.DBObjects.GetString(dtTable.Rows[0]["type_name"], null));
            dtTable.Dispose();
            return shotPicType;
        }

        internal static List<ShotpicType> GetShotpicTypes()
        {
            List<ShotpicType> shotPicTypes = new List<ShotpicType>();
            DataTable dtTable = DBAccess.Connection.GetDataTable("SELECT * FROM CS_CONFIG_SHOTPIC_TYPE");


            // Each row of the configuration table becomes one ShotpicType, in the order the query
            // returns them; an empty table gives an empty list.
            foreach (DataRow row in dtTable.Rows)
            {
                shotPicTypes.Add(new ShotpicType(de.allalia.Framework.Database.DBObjects.GetInt(row["type_id"]), de.allalia.Framework.Database.DBObjects.GetString(row["type_name"], null)));
            }

            return shotPicTypes;
        }
        #endregion



        /// <summary>
        /// Speichert den Treffer eines Schützen in die Datenbank
        /// </summary>
        /// <param name="shotpic">Zwischengespeicherter Treffer</param>
        /// <param name="SID">Starter</param>
        /// <param name="iShotpicSystemID">Shotpic System ID</param>

        public static void SetShotPic(List<XShot> shotpic, int SID, MachineConfig.MachineType iShotpicSystemID)
        {
            // Clearing the old shots and header first means a starter saved twice keeps only the
            // newest shot list rather than duplicate rows.
            DeleteShotpic(SID);
            DBAccess.Connection.Execute("INSERT INTO CS_SHOTPICS (SID, shotpicsystem) VALUES(" + SID + "," + (int)iShotpicSystemID + ")");
            // Archiving is switched off only around the per-shot inserts and switched back on
            // after the loop; the header insert above runs before the switch.
            DBAccess.Connection.Archiving = false;

            foreach (XShot xshot in shotpic)
            {
                // Value and Teiler are formatted with the current culture, so a comma decimal
                // separator is replaced to give a valid SQL number, e.g. 12,5 becomes 12.5.
                String SQL_QUERRY = "INSERT INTO CS_SHOTPIC_SHOT (SID, shot_number, shot_value, x_coordinate, y_coordinate, shot_teiler) values(" + SID + ", +" + xshot.Number + ", " +  xshot.Value.ToString().Replace(",", ".") + "," + xshot.Point.X  + "," + xshot.Point.Y + ", " + xshot.Teiler.ToString().Replace(",", ".") + ");";
                DBAccess.Connection.Execute(SQL_QUERRY);
            }
            DBAccess.Connection.Archiving = true;
        }

        /// <summary>
        /// Löscht alle Treffer eines Starters aus der Datenbank
        /// </summary>
        /// <param name="SID">Starter</param>
        private static void DeleteShotpic(int SID)
        {
            // Shot rows go before their header row, both matched by SID; a SID with no stored
            // picture simply deletes nothing.
            DBAccess.Connection.Execute("DELETE FROM CS_SHOTPIC_SHOT WHERE SID=" + SID);
            DBAccess.Connection.Execute("DELETE FROM CS_SHOTPICS WHERE SID=" + SID);
        }

        /// <summary>
        /// Holt die Übersicht aller Treffer aus der Datenbank
        /// </summary>
        /// <returns>Übersicht aller Treffer als Liste</returns>
        public static List<ShotPic> GetShotPicOverview()
        {
            // LEFT JOINs keep every CS_SHOTPICS row even when its start, membership, person, club,
            // contest, result or system row is missing; startername joins first name, a space and
            // last name with the || operator.
            String SQL_QUERRY = "SELECT sp.SID as SID, p.firstname||' '||p.name AS startername, con.con_code AS contest_code, con.label AS contest_label, " +
                        " spsys.system_name AS sp_system, r.result AS result, c.name AS clubname" +
                        " FROM CS_SHOTPICS sp" +
                        " LEFT JOIN CS_STARTS st ON sp.SID = st.SID" +
                        " LEFT JOIN CS_MEMBERSHIPS m ON st.WKP = m.WKP" +
                        " LEFT JOIN CS_CLUBS c ON c.VID = m.VID" +
                        " LEFT JOIN CS_PERSONS p ON p.PID = m.PID" +
                        " LEFT JOIN V_CS_CONTESTS con ON con.CON_ID = st.CON_ID" +
                        " LEFT JOIN CS_START_RESULT r ON r.SID = st.SID" +
                        " LEFT JOIN CS_CONFIG_SHOTPIC_SYSTEMS spsys ON sp.shotpicsystem = spsys.system_id";


            DataTable dtShotPicTable = DBAccess.Connection.GetDataTable(SQL_QUERRY);
            List<ShotPic> shotPicOverview = new List<ShotPic>();
            foreach(DataRow row in dtShotPicTable.Rows)
            {
                // Only SID, club name, starter name and result are copied into the ShotPic; null
                // is the fallback passed for the names and 0.0m for the result, e.g. for a start
                // without a CS_START_RESULT row.
                ShotPic shotPic = new ShotPic(de.allalia.Framework.Database.DBObjects.GetInt(row["SID"]))
                {
                    ClubName = de.allalia.Framework.Database.DBObjects.GetString(row["clubname"], null),
                    Startername = de.allalia.Framework.Database.DBObjects.GetString(row["startername"], null),
                    Result = de.allalia.Framework.Database.DBObjects.GetDecimal(row["result"], 0.0m),
                };
                shotPicOverview.Add(shotPic);
            }
            return shotPicOverview;
        }

        public static List<XShot> GetShotPicShots(int iSID)
        {
            // Sorting by shot_number makes the returned list follow ascending shot numbers
            // regardless of insert order.
            DataTable dtShotPicTable = DBAccess.Connection.GetDataTable("SELECT shot_number, shot_value, x_coordinate, y_coordinate, shot_teiler FROM CS_SHOTPIC_SHOT WHERE SID =" + iSID + " ORDER BY shot_number;");
            List<XShot> shotPics = new List<XShot>();
            foreach (DataRow row in dtShotPicTable.Rows)
            {
                // Each column is turned into text and parsed back into int or decimal, and the
                // values are passed to XShot in the SELECT's column order: number, value, x, y,
                // teiler.
                shotPics.Add(new XShot(int.Parse(row["shot_number"].ToString()), decimal.Parse(row["shot_value"].ToString()), int.Parse(row["x_coordinate"].ToString()), int.Parse(row["y_coordinate"].ToString()), decimal.Parse(row["shot_teiler"].ToString())));
            }
            return shotPics;
        }


    }
}
