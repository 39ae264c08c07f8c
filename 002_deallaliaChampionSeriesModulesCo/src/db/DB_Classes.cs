/*
 * Reads and updates rows of the CS_CLASSES table through the shared DBAccess connection, mapping
 * each result row onto a CSClass object by column position. The listing, single-class and contest
 * lookups build SQL text and map the rows directly. The age-based lookup instead queries only a
 * CLA_ID and resolves it against the in-memory ClassSetControl.AllClasses list. GetWertungsClass
 * does not query the database; it works from a discipline's ClassSet, choosing an injured or
 * declared class before falling back to the set's own age lookup. GetStichtag derives a reference
 * date whose year comes from a setting, with a computed year as fallback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Framework;
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Classes
    {
        /// <summary>
        /// reads the classes
        /// </summary>
        public static List<CSClass> GetClasses(int cls_id)
        {
            // The column order in the SELECT fixes the row indices used below: 5 and 6 are the
            // dates, 7 is sex, 8 is injured and 9 is type. GetClass relies on the same order.
            string query = "SELECT " +
            "CLA_ID, CLS_ID, code, label, print_label, min_date, max_date, sex, injured, type " +
            "  FROM CS_CLASSES " + 
            " WHERE CLS_ID=" + cls_id.ToString() +
            "  ORDER BY Code";

            DataTable dt = DBAccess.Connection.GetDataTable(query);

            List<CSClass> list = new List<CSClass>();
            foreach (DataRow row in dt.Rows)
            {
                CSClass c = new CSClass();
                c.CLA_ID = DBObjects.GetInt(row[0]);
                c.CLS_ID = DBObjects.GetInt(row[1]);
                c.Code = DBObjects.GetString(row[2]);
                c.Label = DBObjects.GetString(row[3]);
                c.PrintLabel = DBObjects.GetString(row[4]);                
                // Sex and Type are stored as integers and cast straight to their enums, so no
                // range check is applied here.
                c.Sex = (Framework.Objects.ObjectConstants.DB.Sex)DBObjects.GetInt(row[7]);
                c.Injured = DBObjects.GetBoolean(row[8]);
                c.MinDate = DBObjects.GetDate(row[5]);
                c.MaxDate = DBObjects.GetDate(row[6]);
                c.Type = (CSClass.ClassType)DBObjects.GetInt(row[9]);
                list.Add(c);
            }
            // All values are copied into CSClass fields before the table is disposed.
            dt.Dispose();
            return list;
        }

        /// <summary>
        /// Expects a query returning the ten columns in the same order as GetClasses. It yields
        /// null when no row matches, and when several rows come back each one overwrites the
        /// previous, so the last row is returned.
        /// </summary>
        private static CSClass GetClass(string sql)
        {
            DataTable dt = DBAccess.Connection.GetDataTable(sql);

            CSClass c = null;
            foreach (DataRow row in dt.Rows)
            {
                c = new CSClass();
                c.CLA_ID = DBObjects.GetInt(row[0]);
                c.CLS_ID = DBObjects.GetInt(row[1]);
                c.Code = DBObjects.GetString(row[2]);
                c.Label = DBObjects.GetString(row[3]);
                c.PrintLabel = DBObjects.GetString(row[4]);           
                c.Sex = (Framework.Objects.ObjectConstants.DB.Sex)DBObjects.GetInt(row[7]);
                c.Injured = DBObjects.GetBoolean(row[8]);
                c.MinDate = DBObjects.GetDate(row[5]);
                c.MaxDate = DBObjects.GetDate(row[6]);
                c.Type = (CSClass.ClassType)DBObjects.GetInt(row[9]);
            }
            dt.Dispose();
            return c;
        }

        /// <summary>
        /// Contest 
        /// </summary>
        public static CSClass GetClassFromContest(int con_id)
        {
            string query = "SELECT CLA_ID, CLS_ID, code, label, print_label, min_date, max_date, sex, injured, type " +
                 "  FROM CS_CLASSES " +
                 " WHERE CLA_ID=(SELECT CLA_ID FROM CS_CONTESTS WHERE CON_ID=" + con_id.ToString() + ")" +
                 "  ORDER BY Code";

            return GetClass(query);
        }

        /// <summary>
        /// get class by birthdate
        /// </summary>
        public static CSClass GetClassByAge(int cls_id, DateTime birth, Framework.Objects.ObjectConstants.DB.Sex sex)
        {
            // Matches a non-injured class in set cls_id whose sex is BOTH or the requested sex and
            // whose min_date..max_date range contains the birth date, compared as yyyy-mm-dd
            // values. ExecuteScalar takes the CLA_ID of the first matching row.
            string sql = "SELECT CLA_ID " +
                "  FROM CS_CLASSES c" +
                " WHERE cls_id=@cls_id " +
                "   AND injured=false " +
                "   AND (sex=" + ((int)Framework.Objects.ObjectConstants.DB.Sex.BOTH).ToString() +
                " OR sex=@sex) " +
                "   AND strftime('%Y-%m-%d',@dt) BETWEEN DATE(min_date) AND DATE(max_date) ";

            System.Data.SQLite.SQLiteCommand com = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand(sql);
            com.Parameters.AddWithValue("@cls_id", cls_id);
            com.Parameters.AddWithValue("@sex", (int)sex);
            com.Parameters.AddWithValue("@dt", DBObjects.ToDate(birth));
            // -1 marks "no class found" and triggers the fallback below.
            int cla_id = DBObjects.GetIntByDefault(com.ExecuteScalar(), -1);
            com.Dispose();

            // if no class then is there an definition for bhsd?
            if (cla_id < 0)
            {
                // Only a SYROVAN licence gets a second lookup; any other licence returns null at
                // this point.
                if (LicenceHost.CurrentLicence.IsSYROVAN)
                {
                    // The second lookup searches the SYROVAN class set instead of cls_id, so the
                    // @cls_id parameter it adds is not referenced by the statement.
                    sql = "SELECT CLA_ID " +
                        "  FROM CS_CLASSES c" +
                        " WHERE cls_id= " + ((int)Framework.Objects.ObjectConstants.DB.ClassType.SYROVAN).ToString() +
                        "   AND injured=false " +
                        "   AND (sex=" + ((int)Framework.Objects.ObjectConstants.DB.Sex.BOTH).ToString() +
                        " OR sex=@sex) " +
                        "   AND strftime('%Y-%m-%d',@dt) BETWEEN DATE(min_date) AND DATE(max_date) ";
                    com =(System.Data.SQLite.SQLiteCommand)  DBAccess.Connection.CreateCommand(sql);
                    com.Parameters.AddWithValue("@cls_id",cls_id);
                    com.Parameters.AddWithValue("@sex", (int)sex);
                    com.Parameters.AddWithValue("@dt",DBObjects.ToDate(birth));
                    cla_id = DBObjects.GetIntByDefault(com.ExecuteScalar(), -1);
                    com.Dispose();
                    if (cla_id < 0)
                    {
                    
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            // The found id is resolved against the already loaded AllClasses list, so a class that
            // is missing from that list also yields null.
            return ClassSetControl.AllClasses.Find(classitem => classitem.CLA_ID == cla_id);
        }


        public static void UpdatePrintLabel(int cla_id, String label)
        {
            string sql = "UPDATE CS_CLASSES SET print_label=@label" +
                         " WHERE CLA_ID=" + cla_id.ToString();
            System.Data.SQLite.SQLiteCommand com = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand(sql);
            // A null label is stored as an empty string.
            com.Parameters.AddWithValue("@label", label ?? "");
            com.ExecuteNonQuery();
            com.Dispose();

        }

        /// <summary>
        /// read the class for a discipline by birthdate
        /// </summary>
        public static CSClass GetWertungsClass(int dis_id, DateTime birthdate, Framework.Objects.ObjectConstants.DB.Sex sex, int injured, int declared)
        {
            ClassSet classes = (ClassSet)DisciplineControl.Get(dis_id).GetClassSet();
            CSClass c;
            // Priority order: first, an injured index that has a class in SortedClasses and that
            // the discipline's class config allows as single; otherwise a non-zero declared index;
            // otherwise the class set's age and sex lookup. A negative injured value skips the
            // first branch.
            if (injured >= 0 && classes.SortedClasses[injured] != null &&
                DisciplineControl.GetClassConfig(dis_id).IsSingleAllowed(classes.SortedClasses[injured]))
                c = classes.SortedClasses[injured];
            else if (declared != 0)
            {
                // A declared index with no class returns null instead of falling back to the age
                // lookup.
                if (classes.SortedClasses[(int) declared] != null)
                    c = classes.SortedClasses[(int)declared];
                else return null;; // Did not qualify by rules!
            }
            else
                c = classes.GetClassByAge(birthdate, sex);
            return c;
        }

        /// <summary>
        /// get the stichtag from 0403/0301/0101 class where code = 10
        /// and add 40 years
        /// </summary>
        internal static DateTime GetStichtag()
        {
            // Reads min_date of the class with code '10' in the BSSB403 set.
            DateTime dt = DBAccess.Connection.GetDate("SELECT min_date FROM CS_CLASSES WHERE code='10' and CLS_ID=" + ((int)Framework.Objects.ObjectConstants.DB.ClassType.BSSB403).ToString());
            // add 40 resp. 14 years if SYROVAN
            if(LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN")==0)
                dt = dt.AddYears(14);
            else
                dt = dt.AddYears(40);
            // The shifted date only supplies the fallback year for the RULESET_YEAR setting; the
            // result is always 1 January of the chosen year. For example, min_date 1950-06-01 plus
            // 40 years gives 1990 as the fallback, so the result is 1 January 1990 when the
            // setting lookup returns that fallback.
            return new DateTime(DBAccess.Settings.GetInt(PublicConstants.Settings.Names.RULESET_YEAR,dt.Year), 1, 1);
        }

        public static DataTable GetClassesPrintOptions(int clsid)
        {
            // The aliases become the column names of the returned DataTable.
            string sql = "SELECT CLA_ID as ID, Code as Klasse, label As Bezeichnung, print_label as Druckbezeichnung FROM CS_CLASSES WHERE CLS_ID="+ clsid+ " ORDER BY Code";
            return DBAccess.Connection.GetDataTable(sql);
        }

    }
}
