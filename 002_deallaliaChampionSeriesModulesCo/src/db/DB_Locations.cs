/*
 * Reads and writes location records in the CS_LOCATIONS table through the shared
 * DBAccess.Connection, turning rows into Location objects or lists of labels. Queries are built as
 * SQL strings. Free-text label lookups pass through EscapeLiteral. Update and Insert bind label,
 * address, phone and geo coordinates as positional parameters and write the numeric sk columns
 * into the text. Insert takes new LIDs from a static counter seeded from the table's maximum, and
 * Delete detaches start plan rows before removing the location.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.Common;
using System.Data.SQLite;

using de.allalia.ChampionSeries.Modules.Configurator.data;

using de.allalia.Framework.Database;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Locations
    {
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Liefert alle Locations
        /// </summary>
        public static DataTable GetLocations()
        {
            // Abfrage mit zusätzlich:
            // sk10mlfd
            // sk50mlfd
            string SqlCmd =
                "SELECT LID"
                   + ", label"
                   + ", sk10"
                   + ", sk15"
                   + ", sk25"
                   + ", sk30"
                   + ", sk50"
                   + ", sk100"
                   + ", sk300"
                   + ", sk10mlfd"
                   + ", sk50mlfd"
                   + ", skWurfscheibe"
                   + ", skFITAFrei"
                   + ", skFITAHalle"
                   + ", skFITAFeld"
                   + ", skLichtgewehr"
                   + ", skBlasrohr"
                   + ", address"
                   + ", phone"
                   + ", geo_coord"
                   + " FROM CS_LOCATIONS"
                   + " ORDER BY label";
            // Returns every row, including rows with LID 0 or below that GetAllLocations leaves
            // out, sorted by label.
            return DBAccess.Connection.GetDataTable (SqlCmd);
        }

        public static List<string> GetAllLocations()
        {
            // LID>0 leaves out rows with a zero or negative ID, so only real, selectable locations
            // end up in the list.
            string cmd = "SELECT label FROM CS_LOCATIONS WHERE LID>0 ORDER BY label";
            DataTable table = DBAccess.Connection.GetDataTable (cmd);

            List<string> locationList = new List<string> ();
            foreach (DataRow row in table.Rows) {
                // The as-cast gives null for a DBNull label instead of throwing, so the list can
                // hold null entries.
                locationList.Add (row ["label"] as string);
            }
            // The table is only needed until the labels are copied into the list.
            table.Dispose ();
            return locationList;
        }

        public static Location GetLocation(string _name)
        {
            // EscapeLiteral doubles any single quote, so a label A'B is sent as 'A''B'. A null
            // name concatenates as an empty string and matches label=''.
            string cmd = "SELECT * FROM CS_LOCATIONS WHERE label='" + EscapeLiteral (_name) + "'";
            var table = DBAccess.Connection.GetDataTable (cmd);
            // No match returns null, so callers must check the result before using it.
            if (table.Rows.Count == 0) {
                table.Dispose ();
                return null;
            }
            // If several rows share the label, only the first one returned is mapped.
            var row = table.Rows [0];
            Location l = new Location ();
            // This is an unboxing cast, so the column value must be a boxed int. The sk columns
            // below go through DBObjects.GetInt instead.
            l.LID = (int)row ["LID"];
            // ToString on a DBNull value gives an empty string, so missing text columns become ""
            // rather than null.
            l.Label = row ["label"].ToString ();
            l.Address = row ["address"].ToString ();
            l.Phone = row ["phone"].ToString ();
            l.GeoCoord = row ["geo_coord"].ToString ();
            {
                l.Sk10 = DBObjects.GetInt (row ["sk10"]);
                l.Sk15 = DBObjects.GetInt (row ["sk15"]);
                l.Sk25 = DBObjects.GetInt (row ["sk25"]);
                l.Sk30 = DBObjects.GetInt (row ["sk30"]);
                l.Sk50 = DBObjects.GetInt (row ["sk50"]);
                l.Sk100 = DBObjects.GetInt (row ["sk100"]);
                l.Sk300 = DBObjects.GetInt (row ["sk300"]);

                // neue Spalten der Datenbank:
                l.SkFITAFrei = DBObjects.GetInt (row ["skFITAFrei"]);
                l.SkFITAHalle = DBObjects.GetInt (row ["skFITAHalle"]);
                l.SkFITAFeld = DBObjects.GetInt (row ["skFITAFeld"]);
                l.SKWurfscheibe = DBObjects.GetInt (row ["skWurfscheibe"]);
                l.SK10mlfd = DBObjects.GetInt (row ["sk10mlfd"]);
                l.SK50mlfd = DBObjects.GetInt (row ["sk50mlfd"]);
                l.SkBlasrohr = DBObjects.GetInt (row ["skBlasrohr"]);
                l.SkLichtgewehr = DBObjects.GetInt (row ["skLichtgewehr"]);
            }
            table.Dispose ();
            return l;
        }

        public static List<string> GetLocationContestCodes(int lid)
        {
            // Lists the contest codes planned at one location by joining start plan entries with
            // the contest view. There is no DISTINCT, so a contest planned several times appears
            // several times.
            string cmd =
                "SELECT c.CON_ID, c.CON_Code, s.PARENT "
                + "  FROM CS_STARTPLAN s JOIN V_CS_CONTESTS c"
                + " ON s.CON_ID=c.CON_ID"
                + " WHERE LID=" + lid.ToString ();
            var table = DBAccess.Connection.GetDataTable (cmd);
            List<string> list = new List<string> ();
            foreach (DataRow row in table.Rows) {
                int conid = DBObjects.GetInt (row [0]);
                string code = row [1].ToString ();
                int parent = DBObjects.GetInt (row [2]);
                // A contest that is its own parent, for example CON_ID 5 with PARENT 5, is added
                // as "(code)". A child such as CON_ID 7 with PARENT 5 is added as a plain code.
                // Rows whose CON_ID reads as 0 are skipped.
                if (conid == parent)
                    list.Add ("(" + code + ")");
                else if (conid != 0)
                    list.Add (code);
            }
            table.Dispose ();
            return list;
        }

        public static void Update(Location _location)
        {
            // The four text fields use ? placeholders that are bound in order below. The integer
            // sk values are written straight into the statement text.
            string cmd =
                "UPDATE CS_LOCATIONS SET label=?, address=?, phone=?, geo_coord=?"
                + ", sk10=" + _location.Sk10.ToString ()
                + ", sk15=" + _location.Sk15.ToString ()
                + ", sk25=" + _location.Sk25.ToString ()
                + ", sk30=" + _location.Sk30.ToString ()
                + ", sk50=" + _location.Sk50.ToString ()
                + ", sk100=" + _location.Sk100.ToString ()
                + ", sk300=" + _location.Sk300.ToString ()
                // neue Spalten
                + ", skFITAFrei=" + _location.SkFITAFrei.ToString ()
                + ", skFITAHalle=" + _location.SkFITAHalle.ToString ()
                + ", skFITAFeld=" + _location.SkFITAFeld.ToString ()
                + ", skWurfscheibe=" + _location.SKWurfscheibe.ToString ()
                + ", sk10mlfd=" + _location.SK10mlfd.ToString ()
                + ", sk50mlfd=" + _location.SK50mlfd.ToString ()
                + ", skLichtgewehr=" + _location.SkLichtgewehr.ToString ()
                + ", skBlasrohr=" + _location.SkBlasrohr.ToString ()
                + " WHERE LID=" + _location.LID.ToString () + ";";
            DbCommand cmd_update = DBAccess.Connection.CreateCommand (cmd);
            // The order in which parameters are added must match the order of the ? placeholders:
            // label, address, phone, geo_coord.
            cmd_update.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.Label));
            cmd_update.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.Address));
            cmd_update.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.Phone));
            cmd_update.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.GeoCoord));
            // If no row has this LID, the update changes nothing, and this method raises no error
            // for that case.
            cmd_update.ExecuteNonQuery ();
            cmd_update.Dispose ();
        }

        /// <summary>
        /// Holds the last LID handed out by Insert. The value -1 means it has not yet been read
        /// from the database.
        /// </summary>
        private static int _global_last_lid = -1;

        public static int Insert(Location _location)
        {
            // The counter is read from the table on the first insert, and again on every insert
            // while it is still 0. A negative result is clamped to 0, so the next LID becomes 1.
            if (_global_last_lid <= 0) {
                _global_last_lid = DBAccess.Connection.GetInt ("SELECT max(LID) FROM CS_LOCATIONS", -1);
                if (_global_last_lid < 0)
                    _global_last_lid = 0;
            }
            // Pre-increment: if the highest LID is 12, the new row gets 13 and the counter stays
            // at 13 for the next call. Rows added elsewhere after seeding do not move the counter.
            int this_lid = ++_global_last_lid;
            string cmd =
                "INSERT INTO CS_LOCATIONS (LID, label, address, phone, geo_coord"
                + ", sk10, sk15, sk25, sk30, sk50, sk100, sk300"
                // neue Spalten
                + ", skWurfscheibe, sk10mlfd, sk50mlfd"
                + ", skFITAFrei, skFITAHalle, skFITAFeld"
                + ", skLichtgewehr, skBlasrohr"
                + " ) VALUES (" + this_lid.ToString () + ", ?, ?, ?, ?"
                + ", " + _location.Sk10.ToString ()
                + ", " + _location.Sk15.ToString ()
                + ", " + _location.Sk25.ToString ()
                + ", " + _location.Sk30.ToString ()
                + ", " + _location.Sk50.ToString ()
                + ", " + _location.Sk100.ToString ()
                + ", " + _location.Sk300.ToString ()
                // neue Spalten
                + ", " + _location.SKWurfscheibe.ToString ()
                + ", " + _location.SK10mlfd.ToString ()
                + ", " + _location.SK50mlfd.ToString ()
                + ", " + _location.SkFITAFrei.ToString ()
                + ", " + _location.SkFITAHalle.ToString ()
                + ", " + _location.SkFITAFeld.ToString ()
                + ", " + _location.SkLichtgewehr.ToString ()
                + ", " + _location.SkBlasrohr.ToString ()
                + ");";
            DbCommand cmd_insert = DBAccess.Connection.CreateCommand (cmd);
            // The parameters follow the same placeholder order as in Update: label, address,
            // phone, geo_coord.
            cmd_insert.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.Label));
            cmd_insert.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.Address));
            cmd_insert.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.Phone));
            cmd_insert.Parameters.Add (new SQLiteParameter (System.Data.DbType.String, (object)_location.GeoCoord));
            cmd_insert.ExecuteNonQuery ();
            cmd_insert.Dispose ();
            // Returns the LID assigned here, since the caller's Location object is not updated
            // with it.
            return this_lid;
        }

        public static void Delete(int _location_id)
        {
            // Start plan rows that reference the location are cleared first, so no start plan
            // entry keeps pointing at the LID deleted in the next statement.
            string cmd =
                "UPDATE CS_STARTPLAN SET LID=null WHERE LID=" + _location_id.ToString () + ";";
            DBAccess.Connection.Execute (cmd);

            cmd =
                "DELETE FROM CS_LOCATIONS WHERE LID=" + _location_id.ToString () + ";";
            DBAccess.Connection.Execute (cmd);
        }

        /// <summary>
        /// Liefert die ID des Standortes mit der angegebenen Bezeichnung
        /// </summary>
        /// <param name="location">Bezeichnung des Standortes</param>
        /// <returns>ID des Standortes bzw. -1</returns>
        public static int GetLocationID(string location)
        {
            // GetInt falls back to -1 when there is nothing to return, which matches the
            // documented not-found value.
            string sqlcmd =
                "SELECT lid FROM CS_LOCATIONS where label='" + EscapeLiteral (location) + "'";
            return DBAccess.Connection.GetInt (sqlcmd, -1);
        }

        // -------------------------------------------------------------------
        /// <summary>
        /// Liefert alle Standorte, für die Starts im Startplan eingetragen sind
        /// </summary>
        public static List<Location> GetLocationsWithStarts()
        {
            List<Location> Locations = new List<Location> ();
            // DISTINCT turns many starts at one location into a single entry. Without an ORDER BY,
            // rows come back in whatever order the database returns them.
            string SqlCmd = "SELECT DISTINCT CS_LOCATIONS.label, CS_LOCATIONS.LID FROM CS_LOCATIONS INNER JOIN CS_STARTPLAN ON CS_LOCATIONS.LID = CS_STARTPLAN.LID;";
            DataTable Result = DBAccess.Connection.GetDataTable (SqlCmd);
            foreach (DataRow row in Result.Rows) {
                // Only LID and Label are filled in; every other property keeps its default value.
                Location Location = new Location {
                    LID = (int)row ["LID"],
                    Label = row ["label"] as string,
                };
                Locations.Add (Location);
            }
            Result.Clear ();
            Result.Dispose ();

            return Locations;
        }




        // -------------------------------------------------------------------
        /// <summary>
        /// Liefert den Stand-Eintrag des Standortes passend zur Entfernung
        /// der Disziplin des Wettkampfs
        /// </summary>
        /// <param name="con_id">ID des Wettkampfs</param>
        /// <param name="loc_id">ID des Standortes</param>
        public static string GetStands(int con_id, int loc_id)
        {
            // The first query looks up the distance of the contest's discipline. That value names
            // the sk column to read next.
            string Strand = "SELECT distance"
                + "   FROM CS_DISCIPLINES d INNER JOIN CS_CONTESTS c"
                + " ON d.DIS_ID=c.DIS_ID"
                + "  WHERE c.CON_ID = " + con_id.ToString ();
            string suffix = DBAccess.Connection.GetString (Strand);
            string sqlcmd =
                "SELECT sk" + suffix
                +
                "  FROM CS_LOCATIONS "
                + " WHERE LID =" + loc_id.ToString ()
                + " AND LID >0";
            return DBAccess.Connection.GetString (sqlcmd);
        }

        ////////////////////////////////////////////////////////////////////////
        /*
        CREATE TABLE "CS_LOCATION_CAPACITY_TYPES" (
	"DUMMY"	        INTEGER NOT NULL DEFAULT 0,
	"LOC_CAPTYPE_ID"	INTEGER NOT NULL,
	"CAPACITY_LABEL"	TEXT NOT NULL,
	"LAYOUT_DATE"	    DATETIME,
	"SORT_ORDER"	    INTEGER
)
        */

        public static List<LocationCapacity> GetLocationCapacities()
        {
            // Die Standortkapazität mit der ID '0' ist eine interne Kapazität,
            // die NICHT zur Auswahl durch den Anwender stehen soll.
            string sql = "SELECT LOC_CAPTYPE_ID, CAPACITY_LABEL FROM CS_LOCATION_CAPACITY_TYPES WHERE LOC_CAPTYPE_ID != '0' ORDER BY SORT_ORDER;";
            // Type ID 0 is left out by comparing against the text '0', as the comment above
            // requires.
            DataTable Result = DBAccess.Connection.GetDataTable (sql);
            List<LocationCapacity> LocationCapacity = new List<LocationCapacity> ();
            foreach (DataRow row in Result.Rows) {
                LocationCapacity.Add (
                    new LocationCapacity () {
                        LocationCapacityID = Convert.ToString (row ["LOC_CAPTYPE_ID"]),
                        LocationCapacityLabel = row ["CAPACITY_LABEL"] as string,
                    });
            }
            Result.Dispose ();
            return LocationCapacity;
        }

        private static string EscapeLiteral(string _value)
        {
            // A null value is returned unchanged. Otherwise each single quote is doubled, which is
            // how SQL writes a quote inside a quoted literal.
            return _value == null ? null : _value.Replace ("'", "''");
        }
    }
}
