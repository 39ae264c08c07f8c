/*
 * Stores the orderings used for classes, clubs, regions and free dynamic lists. Each club, region
 * or dynamic ordering has a name row in CS_SORTING_NAMES identified by SORT_TYPE and SORT_NUM. For
 * clubs and regions, that number selects a column SORTn in CS_SORTING and CS_SORTING_TMP or in
 * CS_SORTING_REGION, so creating or removing a name also adds or drops that column. Dynamic
 * orderings are instead rows in CS_SORTING_DYNAMIC keyed by SORT_NUM. Class orderings use the
 * sortN column of CS_CLASS_SORT picked by an index. Get methods return position, key and
 * description columns that a grid shows, and Set methods write the grid rows back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Sorting
    {

        #region "LER SORTING"

        //INDEX For LigenBewerbe Sorting
        public const int INDEX_POSITION = 0;
        /// <summary>
        /// Positions 0, 1 and 2 match the column order of the tables returned below: position
        /// first, then the key (class code, club VID, region number or sort key), then the
        /// description.
        /// </summary>
        public const int INDEX_CODE = 1;
        public const int INDEX_DESCRIPTION = 2;
        

        /// <summary>
        /// Holt die Sortierungsdaten einer Klasse aus der Datenbank
        /// </summary>
        /// <param name="clsid">Class-ID</param>
        /// <param name="index">Index</param>
        /// <returns>Sortierungsdatentabelle</returns>

        public static DataTable GetClassSort(int clsid, int index)
        {
            // {0} picks the sortN column, e.g. index 2 reads sort2; {1} limits rows to CLS_ID
            // clsid, and classes with equal positions are ordered by Code.
            String SQL_QUERRY = string.Format(@"SELECT CS_CLASS_SORT.sort{0}, CS_CLASSES.Code, CS_CLASSES.label" +
                        " FROM CS_CLASS_SORT, CS_CLASSES" +
                        " WHERE CS_CLASS_SORT.CLA_ID=CS_CLASSES.CLA_ID" +
                        " AND CS_CLASS_SORT.CLS_ID=CS_CLASSES.CLS_ID AND CS_CLASS_SORT.CLS_ID={1}" +
                        " ORDER BY CS_CLASS_SORT.sort{0} asc, CS_CLASSES.Code ASC", index, clsid);

            return DBAccess.Connection.GetDataTable(SQL_QUERRY);
        }

        /// <summary>
        /// Speichert die Sortierungsdaten einer Klasse in die Datenbank
        /// </summary>
        /// <param name="clsid">Class-ID</param>
        /// <param name="index">Index</param>
        /// <param name="rows">Sortierungsdaten</param>

        public static void SetClassSort(int clsid, int index, DataGridViewRowCollection rows)
        {
            String SQL_QUERRY;
            foreach (DataGridViewRow row in rows)
            {
                // Cells[0] holds the 1-based position shown in the grid and is stored 0-based,
                // e.g. a row showing 3 writes 2; the cast requires that cell to hold a boxed int.
                // Cells[1] holds the class code, which the subquery turns into its CLA_ID within
                // clsid.
                SQL_QUERRY = string.Format(@"UPDATE CS_CLASS_SORT SET
                              sort{0}={1}
                        WHERE CLA_ID=(SELECT CLA_ID FROM CS_CLASSES WHERE Code='{2}' AND CLS_ID={3})
                          AND CLS_ID={4}",
                        index, (int)row.Cells[0].Value - 1, EscapeSql(row.Cells[1].Value?.ToString()), clsid, clsid);
                DBAccess.Connection.Execute(SQL_QUERRY);
            }
        }


        #endregion

        #region "Club / Region / Dynamic SORTING"

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. it's becomes
        /// it''s; null stays null, which the callers' concatenation or string.Format turns into an
        /// empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        internal static List<string> GetSortNames(string sortType)
        {
            List<string> res = new List<string>();
            // Names come back in alphabetical order; the cast requires every SORT_NAME to be a
            // non-null string.
            String SQL_QUERRY = "SELECT SORT_NAME FROM CS_SORTING_NAMES WHERE SORT_TYPE='" + EscapeSql(sortType) + "' ORDER BY SORT_NAME";
            foreach (DataRow row in DBAccess.Connection.GetDataTable(SQL_QUERRY).Rows)
            {
                res.Add((string)row["SORT_NAME"]);
            }
            return res;
        }

        public static int GetSortNum(string sortType, string sortName)
        {
            string Sql = string.Format("SELECT SORT_NUM FROM CS_SORTING_NAMES WHERE SORT_NAME='{0}' and SORT_TYPE='{1}'", EscapeSql(sortName), EscapeSql(sortType));
            // -1 is the fallback passed to GetInt; the Get methods below treat any negative number
            // as an unknown name.
            return DBAccess.Connection.GetInt(Sql, -1);
        }

        public static void SetSortName(string sortType, string old_name, string new_name)
        {
            string Sql = string.Format("UPDATE CS_SORTING_NAMES SET SORT_NAME='{0}' WHERE SORT_NAME='{1}' and SORT_TYPE='{2}'", EscapeSql(new_name), EscapeSql(old_name), EscapeSql(sortType));
            DBAccess.Connection.Execute(Sql);
        }

        public static int SetNewSortName(string sortType, string newName)
        {
            // MAX+1 gives the next number within this sort type, e.g. existing 0, 1 and 3 give 4.
            // Holes are not reused, and a negative result such as the -1 fallback is raised to 0,
            // so the first name of a type gets number 0.
            string Sql = "SELECT MAX(SORT_NUM)+1 FROM CS_SORTING_NAMES WHERE SORT_TYPE='" + EscapeSql(sortType) + "'";
            int newSortNum = DBAccess.Connection.GetInt(Sql,-1);
            newSortNum = newSortNum < 0 ? 0 : newSortNum;
            Sql = string.Format("INSERT INTO CS_SORTING_NAMES (SORT_NUM, SORT_NAME, SORT_TYPE) VALUES ({0}, '{1}', '{2}');", newSortNum, EscapeSql(newName), EscapeSql(sortType));
            DBAccess.Connection.Execute(Sql);
            // The column name follows from the number, e.g. 4 gives SORT4, the same column
            // GetClubSort and GetRegionSort later select.
            string colName = "SORT" + newSortNum.ToString();
            if (sortType == "CLUBS")
            {
                Sql = @"ALTER TABLE {0} ADD {1} INTEGER";
                // Each table is checked on its own, so the column is added only where it is still
                // missing; dynamic names need no column because their data lives in rows.
                if (!DBAccess.Connection.ColumnExists("CS_SORTING", colName))
                {
                    DBAccess.Connection.Execute(string.Format(Sql, "CS_SORTING", colName));
                }
                if (!DBAccess.Connection.ColumnExists("CS_SORTING_TMP", colName))
                {
                    DBAccess.Connection.Execute(string.Format(Sql, "CS_SORTING_TMP", colName));
                }
            }
            else if (sortType == "REGIONS")
            {
                if (!DBAccess.Connection.ColumnExists("CS_SORTING_REGION", colName))
                {
                    Sql = string.Format("ALTER TABLE CS_SORTING_REGION ADD {0} INTEGER;", colName);
                    DBAccess.Connection.Execute(Sql);
                }
            }
            return newSortNum;
        }

        public static void RemoveSortName(string sortType, int sortNum)
        {
            string Sql;
            // Clubs and regions hold each ordering in a column that is dropped here; dynamic
            // orderings are rows deleted by SORT_NUM; any other type only loses its name row
            // below.
            if (sortType == "CLUBS")
            {
                Sql = "ALTER TABLE {0} DROP SORT{1}";
                DBAccess.Connection.Execute(string.Format(Sql, "CS_SORTING", sortNum));
                // The same SORTn column is dropped from both tables, matching SetNewSortName,
                // which adds it to both.
                DBAccess.Connection.Execute(string.Format(Sql, "CS_SORTING_TMP", sortNum));
            }
            else if (sortType == "REGIONS")
            {
                Sql = string.Format("ALTER TABLE CS_SORTING_REGION DROP SORT{0};", sortNum);
                DBAccess.Connection.Execute(Sql);
            }
            else if (sortType == "DYNAMIC")
            {
                Sql = string.Format("DELETE FROM CS_SORTING_DYNAMIC WHERE SORT_NUM={0};", sortNum);
                DBAccess.Connection.Execute(Sql);
            }
            // The name row is removed last, whatever the sort type.
            Sql = string.Format("DELETE FROM CS_SORTING_NAMES WHERE SORT_NUM={0} and SORT_TYPE='{1}';", sortNum, EscapeSql(sortType));
            DBAccess.Connection.Execute(Sql);
        }

        #region CLUB SORTING
        internal static DataTable GetClubSort(string sort_name)
        {
            int sortNum = DB_Sorting.GetSortNum("CLUBS", sort_name);
            // An unknown name gives a negative number, and then an empty DataTable without columns
            // is returned instead of running a query.
            if (sortNum >= 0)
            {
                // The INNER JOIN lists only clubs that have a CS_SORTING row; clubs with equal
                // positions are ordered by VID.
                String SQL_QUERRY = "SELECT CS_SORTING.SORT" + sortNum + ", CS_CLUBS.VID, CS_CLUBS.NAME" +
                    " FROM CS_CLUBS INNER JOIN CS_SORTING ON CS_CLUBS.VID=CS_SORTING.VID" +
                    " ORDER BY CS_SORTING.SORT" + sortNum + " ASC, CS_CLUBS.VID ASC;";
                return DBAccess.Connection.GetDataTable(SQL_QUERRY);
            }
            return new DataTable();
        }

        public static void SetClubSort(int sortNum, DataGridViewRowCollection rows)
        {
            string SQL_QUERRY;
            foreach (DataGridViewRow row in rows)
            {
                // Cells[0] is the 1-based displayed position stored 0-based, and Cells[1] is the
                // club VID, inserted unquoted as a number.
                SQL_QUERRY = "UPDATE CS_SORTING SET sort" + sortNum + "=" + ((int)row.Cells[0].Value - 1) + " WHERE VID=" + row.Cells[1].Value + ";";
                DBAccess.Connection.Execute(SQL_QUERRY);
            }
        }
        #endregion

        #region REGION SORTING
        internal static DataTable GetRegionSort(string sort_name)
        {
            int sortNum = GetSortNum("REGIONS", sort_name);
            if (sortNum >= 0)
            {
                // Only regions with a CS_SORTING_REGION row appear; equal positions fall back to
                // REG_NUM order.
                String SQL_QUERRY = "SELECT CS_SORTING_REGION.SORT" + sortNum + ", CS_REGIONS.REG_NUM, CS_REGIONS.REG_DESC" +
                    " FROM CS_REGIONS INNER JOIN CS_SORTING_REGION ON CS_REGIONS.REG_NUM=CS_SORTING_REGION.REG_NUM" +
                    " ORDER BY CS_SORTING_REGION.SORT" + sortNum + " ASC, CS_REGIONS.REG_NUM asc;";
                return DBAccess.Connection.GetDataTable(SQL_QUERRY);
            }
            return new DataTable();
        }

        internal static void SetRegionSort(int sortNum, DataGridViewRowCollection rows)
        {
            string SQL_QUERRY;
            foreach (DataGridViewRow row in rows)
            {
                // Same position conversion as SetClubSort, but REG_NUM is matched as an escaped,
                // quoted text literal.
                SQL_QUERRY = "UPDATE CS_SORTING_REGION SET sort" + sortNum + "=" + ((int)row.Cells[0].Value - 1) + " WHERE REG_NUM='" + EscapeSql(row.Cells[1].Value?.ToString()) + "';";
                DBAccess.Connection.Execute(SQL_QUERRY);
            }
        }
        #endregion

        #region DYNAMIC SORTING PAGING
        internal static DataTable GetDynamicSort(string sort_name)
        {
            int sortNum = GetSortNum("DYNAMIC", sort_name);
            // Same negative-number guard as GetClubSort; the rows are filtered by SORT_NUM rather
            // than read from a column.
            if (sortNum >= 0)
            {
                String SQL_QUERRY = "SELECT CS_SORTING_DYNAMIC.ROW_NUM, CS_SORTING_DYNAMIC.SORT_KEY, CS_SORTING_DYNAMIC.SORT_DESC" +
                    " FROM CS_SORTING_DYNAMIC WHERE CS_SORTING_DYNAMIC.SORT_NUM=" + sortNum + " ORDER BY CS_SORTING_DYNAMIC.ROW_NUM ASC, CS_SORTING_DYNAMIC.SORT_KEY asc;";
                return DBAccess.Connection.GetDataTable(SQL_QUERRY);
            }
            return new DataTable();
        }

        internal static void SetDynamicSort(int sortNum, DataGridViewRowCollection rows)
        {
            // All rows of this ordering are deleted and rewritten, so entries removed in the grid
            // disappear and ROW_NUM follows the current grid order.
            string SQL_QUERRY = string.Format(@"DELETE FROM CS_SORTING_DYNAMIC WHERE SORT_NUM={0}", sortNum);
            DBAccess.Connection.Execute(SQL_QUERRY);
            string sortKey;
            string sortDesc;
            int sortNo;
            foreach (DataGridViewRow row in rows)
            {
                // The grid's empty new-entry row is skipped, so it is never stored as an empty
                // key.
                if (!row.IsNewRow)
                {
                    sortKey = row.Cells[1].Value?.ToString();
                    sortDesc = row.Cells[2].Value?.ToString();
                    // The grid row index becomes ROW_NUM, e.g. the third row stores 2, and
                    // GetDynamicSort orders by ROW_NUM.
                    sortNo = row.Index;
                    SQL_QUERRY = @"INSERT INTO CS_SORTING_DYNAMIC (SORT_NUM, SORT_KEY, SORT_DESC, ROW_NUM) VALUES (" +
                                    sortNum + ", '" + EscapeSql(sortKey) + "', '" + EscapeSql(sortDesc) + "', " + sortNo + ");";
                    
                    DBAccess.Connection.Execute(SQL_QUERRY);
                }
            }
        }


        #endregion

        #endregion

        #region FIX

        public static bool IsSortingFilled()
        {
            // Only a count above zero counts as filled; the -1 fallback counts as empty.
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_SORTING", -1) > 0;
        }
        public static bool IsSortingTmpFilled()
        {
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_SORTING_TMP", -1) > 0;

        }
        public static void FixClubSorting()
        {
            // Runs only while CS_SORTING has no rows, so once any row exists the method does
            // nothing.
            if (!IsSortingFilled())
            {
                List<string> cs = new List<string>();
                String SQL_QUERRY = "PRAGMA table_info(CS_SORTING)";
                DataTable dt = DBAccess.Connection.GetDataTable(SQL_QUERRY);
                foreach(DataRow dr in dt.Rows)
                {
                    cs.Add(dr["name"].ToString());
                }
                dt.Dispose();
                foreach (Club c in DB_Clubs.GetAllFromStammdata())
                {
                    // Every column gets the club's VID, the key column and each SORTn alike, e.g.
                    // columns VID, SORT0, SORT1 with VID 17 insert 17, 17, 17, so each ordering
                    // starts out as VID order.
                    string vals = string.Join(", ", Enumerable.Repeat(c.VID, cs.Count));
                    {
                        SQL_QUERRY = string.Format(@"INSERT INTO CS_SORTING ({0}) VALUES ({1})", string.Join(", ", cs), vals);
                        DBAccess.Connection.Execute(SQL_QUERRY);
                    }
                }
            }
        }
        #endregion

    }
}
