/*
 * Reads and writes persons, memberships, clubs, permitted-discipline rows (CS_ZUSATZRE) and person
 * history through the shared DBAccess.Connection, which here is a System.Data.SQLite connection.
 * Most SQL is built as text, and each string value passes through EscapeSql so its quotes are
 * doubled; a few columns go in as command parameters. Read methods turn result rows into Member,
 * Person, ImportPerson or grid row objects, and write methods insert or update rows directly.
 * ComparePerson does not write: it compares an imported person with the stored one and returns
 * PersonChange proposals that carry the SQL to run later. InsertMember writes in a fixed order:
 * the person row, then permitted disciplines, then membership rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Libraries.IO;
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using System.Data;
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.Libraries.StaDaX.data;
using System.Text;
using Sex = de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Sex;
using Editor = de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Editor;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    /// <summary>
    /// Static helpers only; no instance state is kept, so every method opens its own queries on
    /// DBAccess.Connection and the results depend only on the current table contents.
    /// </summary>
    public class DB_Members
    {
        /// <summary>Number of persons stored in the database </summary>
        public static int GetStammDataCount()
        {
            // Only rows with a PID above zero are counted, so any person rows with zero or
            // negative PIDs are left out; -1 is the fallback value handed to GetInt.
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS where pid >0", -1);
            
        }

        /// <summary>Tests whether any of the main table entires exists</summary>
        public static bool IsStammDataEntered()
        {
            // Unlike GetStammDataCount, this count has no PID filter, so every person row is
            // included.
            int nrPersons  = DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS", -1);
            int nrClubs = DBAccess.Connection.GetInt("SELECT count(*) FROM CS_CLUBS", -1);
            // Master data counts as entered only when there is more than one person row and at
            // least one club. For example, 1 person and 5 clubs gives false, while 2 persons and 1
            // club gives true. A -1 fallback from either count also gives false.
            return (nrPersons > 1 && nrClubs > 0);
        }






        /// <summary>Returns a datatable containing all members which matches the given names </summary>
        public static DataTable GetMember(string name, string firstName)
        {
            // Both names are matched by prefix and case-insensitively through UPPER(...) LIKE
            // 'value%'. For example, name "mey" matches "Meyer". An empty string matches every
            // row. A person with several memberships yields one row for each membership.
            string sqlCommand = "SELECT m.WKP As WKPNr, p.Name As Name, p.firstname As Vorname, c.Name As Verein, AK_birth as AK" +
                                " FROM CS_PERSONS p, CS_MEMBERSHIPS m, CS_CLUBS c" +
                                " WHERE UPPER(p.name) like UPPER('" + EscapeSql(name) + "%') AND UPPER(p.firstname) like UPPER('" + EscapeSql(firstName) + "%')" +
                                " AND m.VID=c.VID" +
                                " AND m.PID = p.PID";
            // The DataTable is returned undisposed, so the caller owns it.
            return DBAccess.Connection.GetDataTable(sqlCommand);
        }

        /// <summary>Returns a datatable containing all members which matches the member/club ID </summary>
        public static DataTable GetMember(string wkp)
        {
            // The WKP is matched as a prefix with LIKE 'wkp%', so a short value can return many
            // memberships. Inner joins drop any membership whose person or club row is missing.
            string sqlCommand = "SELECT CS_MEMBERSHIPS.WKP, CS_PERSONS.Name As Name, CS_PERSONS.firstname As Vorname, CS_PERSONS.birth As Gebdat" +
                                ", CS_PERSONS.AK_birth As AK, CS_PERSONS.sex As sex, CS_PERSONS.AK_declared_standard, CS_PERSONS.AK_declared_benchrest, CS_PERSONS.AK_declared_archery" +
                                ", AK_disabled_gun, AK_disabled_pistol" +
                                ",CS_CLUBS.Name As Verein" +
                                " FROM CS_PERSONS INNER JOIN CS_MEMBERSHIPS ON CS_PERSONS.PID=CS_MEMBERSHIPS.PID" +
                                " INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID=CS_CLUBS.VID" +
                                " WHERE CS_MEMBERSHIPS.WKP like '" + EscapeSql(wkp) + "%';";
            // As with the name overload, the caller owns the returned table.
            return DBAccess.Connection.GetDataTable(sqlCommand);
        }

        /// <summary>
        /// Liefert ein vollständig initialisiertes Memberobjekt, gegebenenfalls mit Clubinformationen
        /// </summary>
        /// <param name="wkp">Die gesuchte WKP</param>
        /// <returns></returns>
        public static Member GetMemberByWKP(string wkp)
        {
            // The WKP is matched exactly. The joins require matching person and club rows, so a
            // WKP whose club is missing yields no row.
            string sqlCommand = "SELECT CS_PERSONS.PID, CS_PERSONS.birth, CS_PERSONS.AK_birth, CS_PERSONS.Name as Lastname, CS_PERSONS.Firstname as Firstname, CS_MEMBERSHIPS.WKP, CS_CLUBS.Name AS ClubStr, CS_CLUBS.vid AS vid" +
                                " FROM ((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID)" +
                                " WHERE CS_MEMBERSHIPS.WKP='" + EscapeSql(wkp) + "'";
            DataTable dataTable = DBAccess.Connection.GetDataTable(sqlCommand);
            // A Member is always returned. If nothing matched, it keeps its default values, so
            // callers cannot tell "not found" from the result being null.
            Member member = new Member();
            // Each row overwrites the same object, so if several rows came back, the last one
            // wins.
            foreach (DataRow row in dataTable.Rows)
            {
                member.WKP = DBObjects.GetString(row["WKP"]);
                // The display name is built as "Lastname, Firstname". For example, "Meyer" and
                // "Anna" give "Meyer, Anna".
                member.Name = DBObjects.GetString(row["Lastname"]) + ", " + DBObjects.GetString(row["Firstname"]);
                member.PID = DBObjects.GetInt(row["PID"]);
                // The club is built from the joined vid and club name, with association NONE,
                // because this query does not read the association.
                member.Club = new Club(DBObjects.GetInt(row["vid"]), DBObjects.GetString(row["ClubStr"]), Club.Associations.NONE);
                // ClassName is reset to an empty string because this query does not load a class.
                member.ClassName = "";
            }
            // The table is disposed here because only the copied values leave the method.
            dataTable.Dispose();

            return member;
        }

        /// <summary>
        /// Get a member by a given WKP including information about persons 
        /// </summary>
        public static ImportPerson GetAssociatedImportMember(string _wkp)
        {
            // Only CS_PERSONS and CS_MEMBERSHIPS are joined, so a matching membership is found
            // even if its club row is missing.
            string sqlCmd = "SELECT CS_PERSONS.PID, CS_PERSONS.Name, CS_PERSONS.Firstname " +
                                ", CS_PERSONS.BIRTH, CS_PERSONS.SEX" +
                                ", CS_PERSONS.ak_birth, CS_PERSONS.ak_declared_standard" +
                                ", AK_declared_benchrest, AK_declared_archery" +
                                ", CS_PERSONS.ak_disabled_gun, AK_disabled_pistol" +
                                ", CS_PERSONS.injured, CS_PERSONS.anonym" +
                                 " FROM CS_PERSONS INNER JOIN CS_MEMBERSHIPS ON CS_PERSONS.PID=CS_MEMBERSHIPS.PID WHERE CS_MEMBERSHIPS.WKP='" + EscapeSql(_wkp) + "';";


            DataTable dataTable = DBAccess.Connection.GetDataTable(sqlCmd);
            // If no row matches, a default ImportPerson is returned rather than null.
            ImportPerson person = new ImportPerson();
            foreach (DataRow row in dataTable.Rows)
            {
                person.PID = DBObjects.GetInt(row["PID"]);

                // The columns are read by lower-case names although the SELECT spells them
                // differently; DataRow column lookup by name ignores case.
                person.Lastname = row["name"].ToString();
                person.Firstname = row["firstname"].ToString();
                person.Birthdate = DBObjects.GetDate(row["birth"]);
                // int.Parse needs the sex column to come back as numeric text; a NULL or
                // non-numeric value throws and the exception leaves the method.
                person.Sex = (Sex)int.Parse(row["sex"].ToString());
                person.ClassCodeByBirth = DBObjects.GetString(row["ak_birth"]);
                person.ClassCodeDeclaredStandard = DBObjects.GetString(row["ak_declared_standard"]);
                person.ClassCodeDeclaredBenchrest = DBObjects.GetString(row["ak_declared_benchrest"]);
                person.ClassCodeDeclaredArchery = DBObjects.GetString(row["ak_declared_archery"]);
                person.ClassCodeDisabledGun = DBObjects.GetString(row["ak_disabled_gun"]);
                person.ClassCodeDisabledPistol = DBObjects.GetString(row["ak_disabled_pistol"]);
                person.InjuredText = row["injured"].ToString();
                // bool.Parse accepts only "True" or "False" text (case-insensitive), so the stored
                // anonym value must read back in that form or a FormatException is thrown.
                person.Anonym = bool.Parse(row["anonym"].ToString());
            }
            dataTable.Dispose();

            return person;
        }


        /// <summary>Returns all members</summary>
        public static List<MemberManagerGridrowObject> GetAllMembers()
        {
            // The result is sorted by WKP, so one person with several memberships shows up as
            // several rows in WKP order.
            string sqlCmd = "SELECT CS_PERSONS.PID AS PID, CS_MEMBERSHIPS.WKP as WKPNr, CS_PERSONS.name as Lastname, CS_PERSONS.firstname as Firstname" +
                                            ", CS_PERSONS.birth as birthdate, CS_PERSONS.sex as Geschlecht" +
                                            ", CS_PERSONS.anonym as Anonymisiert" +
                                            ", CS_CLUBS.name as Verein, CS_PERSONS.AK_birth as Ak" +
                                            ", CS_PERSONS.AK_disabled_gun, CS_PERSONS.AK_disabled_pistol, CS_PERSONS.AK_declared_standard, CS_PERSONS.AK_declared_benchrest, CS_PERSONS.AK_declared_archery" +
                                             " FROM (CS_PERSONS INNER JOIN CS_MEMBERSHIPS ON CS_PERSONS.PID = CS_MEMBERSHIPS.PID) INNER JOIN CS_CLUBS" +
                                             " ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID ORDER BY CS_MEMBERSHIPS.WKP";

            DataTable dataTable = DBAccess.Connection.GetDataTable(sqlCmd);
            List<MemberManagerGridrowObject> members = new List<MemberManagerGridrowObject>();
            MemberManagerGridrowObject gridRowObject;
            foreach (DataRow row in dataTable.Rows)
            {
                // The string fields use direct casts, so a NULL in WKP, name, club name or
                // AK_birth raises an InvalidCastException. The columns read through DBObjects
                // helpers go through those helpers instead.
                gridRowObject = new MemberManagerGridrowObject()
                {
                    PID = DBObjects.GetInt(row["PID"]),
                        WKP = (string)row["WKPNr"], 
                        Lastname= (string)row["Lastname"], Firstname = (string)row["Firstname"], ClubName = (string)row["Verein"], ClassCodeBirth = (string)row["Ak"],
                    ClassCodeDeclaredStandard = Person.IsValidClassCode(DBObjects.GetString(row["AK_declared_standard"])) ? DBObjects.GetString(row["AK_declared_standard"]) : null,
                    ClassCodeDeclaredBenchrest = Person.IsValidClassCode(DBObjects.GetString(row["AK_declared_benchrest"])) ? DBObjects.GetString(row["AK_declared_benchrest"]) : null,
                    ClassCodeDeclaredArchery = Person.IsValidClassCode(DBObjects.GetString(row["AK_declared_archery"])) ? DBObjects.GetString(row["AK_declared_archery"]) : null,
                    ClassCodeDisabledGun = Person.IsValidClassCode(DBObjects.GetString(row["AK_disabled_gun"])) ? DBObjects.GetString(row["AK_disabled_gun"]) : null,
                    ClassCodeDisabledPistol = Person.IsValidClassCode(DBObjects.GetString(row["AK_disabled_pistol"])) ? DBObjects.GetString(row["AK_disabled_pistol"]) : null,
                    BirthDate = DBObjects.GetDate(row["birthdate"]), Sex = ((byte)row["Geschlecht"] == 0) ? "m" : "w", Anonym = DBObjects.GetBoolean(row["Anonymisiert"])
                };
                // Each declared or disabled class code that Person.IsValidClassCode rejects is
                // stored as null, so the grid shows no code for it. The sex byte maps 0 to "m" and
                // any other value to "w", and the raw column must be a byte for the cast to
                // succeed.
                members.Add(gridRowObject);
            }

            // The table is disposed once all grid objects hold copies of their values.
            dataTable.Dispose();
            return members;
        }

        /// <summary>
        /// Shared by GetPersonByName and GetPersonByWKP. The condition string is appended after
        /// WHERE exactly as given, so callers must escape any values they put into it.
        /// </summary>
        private static Person GetPerson(string condition)
        {
            // The query joins memberships, and DISTINCT collapses the repeated rows of one person
            // who has several memberships into a single row.
            string sqlCmd = "SELECT distinct(p.PID), p.name AS Nachname, p.firstname AS Vorname, p.birth AS Geburtsdatum" +
                                 ", p.sex AS Geschlecht, p.AK_birth AS Altersklasse" +
                                 ", p.AK_declared_standard, p.AK_declared_benchrest, p.AK_declared_archery, p.AK_disabled_gun, p.AK_disabled_pistol, p.anonym" +
                                 " FROM CS_Memberships INNER JOIN CS_PERSONS AS p ON CS_Memberships.PID = p.PID" +
                                 " WHERE " + condition;

            DataTable dataTable = DBAccess.Connection.GetDataTable(sqlCmd);
            Person person = null;
            // A Person is built only when exactly one row comes back. Both "not found" and
            // "ambiguous" give null; for example, a name prefix that matches two different people
            // yields two rows and therefore null.
            if (dataTable.Rows.Count == 1)
            {
                // The memberships, the injured text and the class name are not loaded here, so
                // those properties keep the defaults set by the Person constructor.
                person = new Person()
                {
                    PID = DBObjects.GetInt(dataTable.Rows[0]["pid"]),
                    Lastname = dataTable.Rows[0]["Nachname"].ToString(),
                    Firstname = dataTable.Rows[0]["Vorname"].ToString(),
                    Birthdate = DBObjects.GetDate(dataTable.Rows[0]["Geburtsdatum"]),
                    ClassCodeByBirth = DBObjects.GetString(dataTable.Rows[0]["Altersklasse"]),
                    ClassCodeDeclaredStandard = DBObjects.GetString(dataTable.Rows[0]["AK_declared_standard"]),
                    ClassCodeDeclaredBenchrest = DBObjects.GetString(dataTable.Rows[0]["AK_declared_benchrest"]),
                    ClassCodeDeclaredArchery = DBObjects.GetString(dataTable.Rows[0]["AK_declared_archery"]),
                    ClassCodeDisabledGun = DBObjects.GetString(dataTable.Rows[0]["AK_disabled_gun"]),
                    ClassCodeDisabledPistol = DBObjects.GetString(dataTable.Rows[0]["AK_disabled_pistol"]),
                    Sex = (Sex)DBObjects.GetInt(dataTable.Rows[0]["Geschlecht"]),
                    Anonym = DBObjects.GetBoolean(dataTable.Rows[0]["anonym"])
                };
            }
            dataTable.Dispose();

            return person;
        }

        /// <summary>Liefert die Detailangaben zur gesuchten Person</summary>
        public static Person GetPersonByName(string name, string firstname)

        {
            // Lastname and firstname are each matched by case-insensitive prefix, so "Mü" and ""
            // matches every person whose last name starts with "Mü", and null comes back when that
            // is more than one person.
            return GetPerson("upper(name) like upper('" + EscapeSql(name) + "%') AND upper(firstname) like upper('" + EscapeSql(firstname) + "%')");
        }


        /// <summary>Liefert die Anzahl von Personen die diesen Namen haben</summary>
        public static int CountPersonByName(string name, string firstname)

        {
            // This count reads CS_PERSONS alone, while GetPersonByName joins memberships. Persons
            // without a membership are counted here but can never be returned there, so the two
            // results can disagree.
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS" +
                                                " WHERE upper(name) like upper('" + EscapeSql(name) + "%') AND upper(firstname) like upper('" + EscapeSql(firstname) + "%')", -1);
        }

        /// <summary>
        /// Liefert die Detailangaben zu einer WKP
        /// </summary>
        public static Person GetPersonByWKP(string wkp)

        {
            // The WKP is matched exactly. Because of the DISTINCT on PID, a single person with
            // this WKP yields one row and is returned.
            return GetPerson("CS_Memberships.WKP='" + EscapeSql(wkp) + "'");
        }



        /// <summary>
        /// Adds the given members into the database.
        /// </summary>
        /// <param name="person">The member to add</param>
        public static bool InsertNewMember(Person person, Editor CHANGED_BY_OPTION)
        {
            // The rule is all or nothing: the person row and the membership row are written
            // together, or any person row already written is removed again in the catch block.
            string sqlCmd;
            // This flag records whether the CS_PERSONS insert succeeded, so the cleanup runs only
            // when there is a row to remove.
            bool personInserted = false;
            try
            {
                // Names are escaped inline and the remaining class codes are passed as parameters,
                // while AK_birth is placed inside quotes as it stands. changedbyuser is written as
                // 0 here; the CHANGED_BY_OPTION argument is used only for the membership row.
                sqlCmd = "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth, AK_declared_standard, AK_declared_benchrest, AK_declared_archery, AK_disabled_gun, AK_disabled_pistol, injured, changedbyuser) VALUES (" +
                                person.PID + ", '" + person.Lastname.Replace("'", "''") + "', '" + person.Firstname.Replace("'", "''") + "', '"+person.BirthdayAsDBString+"', " + (int)person.Sex + ", '" + person.ClassCodeByBirth + "', @class_declared_std, @class_declared_benchrest, @class_declared_archery, @class_disabled_gun, @class_disabled_pistol, '" + EscapeSql(person.InjuredText) + "', " + ((int)0) + ")";
                // The cast to SQLiteCommand is needed because AddWithValue is called on the
                // provider-specific parameter collection.
                System.Data.SQLite.SQLiteCommand cmd = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand(sqlCmd);
                cmd.Parameters.AddWithValue("@class_declared_std", person.ClassCodeDeclaredStandard);
                cmd.Parameters.AddWithValue("@class_declared_benchrest", person.ClassCodeDeclaredBenchrest);
                cmd.Parameters.AddWithValue("@class_declared_archery", person.ClassCodeDeclaredArchery);
                cmd.Parameters.AddWithValue("@class_disabled_gun", person.ClassCodeDisabledGun);
                cmd.Parameters.AddWithValue("@class_disabled_pistol", person.ClassCodeDisabledPistol);
                cmd.ExecuteNonQuery();
                // This is set before Dispose and before the membership insert, so a failure in any
                // later step triggers the rollback of the person row.
                personInserted = true;
                cmd.Dispose();
                // Memberships must hold at least one entry. Only the first membership is written;
                // an empty list throws, and the catch block then removes the person row.
                if (person.Memberships[0].Club != null)
                {
                    DB_Clubs.InsertClub(person.Memberships[0].Club, false);
                }
                // The values are positional and follow the CS_MEMBERSHIPS column order: WKP, PID,
                // VID, home flag, two empty text fields and the editor code. The boolean true is
                // appended in its C# text form "True".
                sqlCmd = "INSERT INTO CS_MEMBERSHIPS VALUES('" + EscapeSql(person.Memberships[0].WKP) + "', " + person.PID + ", " + person.Memberships[0].VID + ", " + true + ", '', '', " + (int)CHANGED_BY_OPTION + ")";
                de.allalia.Libraries.IO.Log.Out.WriteLine( "DB:Members.insertNewMember(Person, int)", sqlCmd);
                DBAccess.Connection.Execute(sqlCmd);
            }
            catch (Exception e)
            {
                // Only the message is logged. The stack trace and the exception type are dropped.
                de.allalia.Libraries.IO.Log.Err.WriteLine( "DB:Members.insertNewMember(Person, int)", e.Message);
                //delete person
                if (personInserted)
                {
                    // The membership is removed by WKP and PID. LIKE without a wildcard acts as an
                    // equality match, apart from any % or _ characters inside the WKP.
                    sqlCmd = "DELETE from CS_MEMBERSHIPS WHERE WKP like '" + EscapeSql(person.Memberships[0].WKP) + "' AND PID = " + person.PID;
                    DBAccess.Connection.Execute(sqlCmd);
                    // The person row is deleted only if no other membership still points to this
                    // PID, so a person who already existed with other memberships is kept.
                    if (DBAccess.Connection.GetInt("Select count(*) from CS_MEMBERSHIPS where pid = " + person.PID, -1)==0)
                    {
                        sqlCmd = "DELETE from CS_PERSONS WHERE PID = " + person.PID;
                        DBAccess.Connection.Execute(sqlCmd);
                    }
                }
                // Returns false whether or not the rollback itself ran, so callers learn only that
                // the insert failed.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the given information to an exisiting register
        /// </summary>
        /// <remarks>This method assumes that the PID is existent and only a new Membership should be added</remarks>
        /// <param name="_wkp">The WKP as key to link to this PID</param>
        public static bool InsertNewMembership(int _pid, string _wkp, Editor CHANGED_BY_OPTION)
        {
            string sqlCmd;
            try
            {
                // alle Felder werden eingetragen, also genauer: "INSERT INTO..."
                sqlCmd = "INSERT INTO CS_MEMBERSHIPS VALUES('" + EscapeSql(_wkp) + "', " + _pid.ToString() + ", " + _wkp.Substring(0, 5) + ", " + true + ",  '', '', " + (int)CHANGED_BY_OPTION + ")"; //INSERT INTOperformes here
                DBAccess.Connection.Execute(sqlCmd);
                return true;
            }
            catch (Exception e)
            {
                // The log tag differs from the method name, which matters when searching the logs
                // for this method.
                de.allalia.Libraries.IO.Log.Err.WriteLine( "DBMembers.insertNewMember(int, string, int)", e.Message);
                return false;
            }
        }


        /// <summary>
        /// updates member in database
        /// </summary>
        public static bool UpdateMember(Person person, Editor CHANGED_BY_OPTION)
        {
            string sqlCmd;
            try
            {
                // The update replaces every personal field of the row with this PID. injured is
                // always cleared to an empty string, and anonym is appended as the C# text "True"
                // or "False".
                sqlCmd = "Update CS_Persons set "
                                                            + " name='" + EscapeSql(person.Lastname) + "'" +
                                                            ", firstName='" + EscapeSql(person.Firstname) + "'" +
                                                            ", birth= '" + person.BirthdayAsDBString + "'" +
                                                            ",  sex=" + ((int)person.Sex) +
                                                            ", AK_birth='" + person.ClassCodeByBirth + "'" +
                                                            ",  AK_declared_standard=@class_declared_std" +
                                                            ", AK_declared_benchrest=@class_declared_benchrest" +
                                                            ", AK_declared_archery=@class_declared_archery" +
                                                            ", AK_disabled_gun=@class_disabled_gun" +
                                                            ", AK_disabled_pistol=@class_disabled_pistol" +
                                                            ", injured=''" +
                                                            ",  anonym= " + person.Anonym +
                                                            ",  changedbyuser=" + (int)CHANGED_BY_OPTION +
                                                            " WHERE PID=" + person.PID;
                // As in the insert path, the five class codes go in as parameters.
                System.Data.SQLite.SQLiteCommand cmd = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand(sqlCmd);
                cmd.Parameters.AddWithValue("@class_declared_std", person.ClassCodeDeclaredStandard);
                cmd.Parameters.AddWithValue("@class_declared_benchrest", person.ClassCodeDeclaredBenchrest);
                cmd.Parameters.AddWithValue("@class_declared_archery", person.ClassCodeDeclaredArchery);
                cmd.Parameters.AddWithValue("@class_disabled_gun", person.ClassCodeDisabledGun);
                cmd.Parameters.AddWithValue("@class_disabled_pistol", person.ClassCodeDisabledPistol);

                // CommandText still holds the @ placeholders, so this log line shows the parameter
                // names rather than their values.
                de.allalia.Libraries.IO.Log.Out.WriteLine( "DB_Members:updateMember(Person, int)", "Member changed: " + cmd.CommandText);

                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // Success means only that no exception was thrown. A PID that matches no row also
                // returns true, because the update touches zero rows without error.
                return true;
            }
            catch (Exception e)
            {
                de.allalia.Libraries.IO.Log.Err.WriteLine( "DB_Members.updateMember()", e.Message);
                return false;
            }
        }


        public static int CountActivePersons()
        {
            // A person counts as active when at least one of their membership WKPs appears in
            // CS_STARTS. DISTINCT ensures that a person with many starts or several memberships is
            // counted only once.
            string sql = "SELECT Count(*) FROM (SELECT distinct CS_PERSONS.PID FROM (CS_PERSONS INNER JOIN CS_MEMBERSHIPS ON CS_PERSONS.PID=CS_MEMBERSHIPS.PID) INNER JOIN CS_STARTS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) ";
            return DBAccess.Connection.GetInt(sql, -1);
        }

        /// <summary>
        /// gibt true, wenn die gegebene wkp in der Datenbank verzeichnet ist
        /// </summary>
        public static bool Exists(string _wkp)
        {
            // The exact WKP is looked up. null is passed as the fallback when nothing is found.
            string wkpNr = DBAccess.Connection.GetString("SELECT WKP FROM CS_MEMBERSHIPS" +
                                                " WHERE WKP='" + EscapeSql(_wkp) + "'", null);
            // Both null and an empty string count as "not present", so a stored empty WKP would
            // also report false.
            return !String.IsNullOrEmpty(wkpNr);
            //wenn nichts gefunden wird, wird NULL übergeben, welches als String zu "" wird.
        }

        /// <summary>
        /// löscht alle Datensätze
        /// </summary>
        public static void ClearVM(IMonitor _monitor)
        {
            // The licence numbers are compared against VID values in every table below, and the
            // rows that match them are kept.
            List<string> identNrList = LicenceHost.CurrentLicence.Numbers;
            string where = "";

            // When the licence reports IsSYROVAN, the filter becomes WHERE 1=1, so the deletes
            // below remove every address, club and membership with a PID above zero.
            if (LicenceHost.CurrentLicence.IsSYROVAN) //SYROVAN
                where = " WHERE 1=1";

            else
            {
                where = "WHERE (";
                // Builds an AND chain of exclusions. For example, Numbers ["12345","23456"] gives
                // "WHERE (VID<>12345 AND VID<>23456)". The numbers are inserted as they stand, so
                // they must be numeric text.
                for (int i = 0; i < identNrList.Count; i++)
                {
                    where += "VID<>" + identNrList[i];
                    // This check keeps the AND out of the position after the last number, so the
                    // chain stays valid SQL.
                    if (i < identNrList.Count - 1)
                    {
                        where += " AND ";
                    }
                }
                where += ")";
            }



            // Addresses are deleted first and clubs next. Each delete reports its row count to the
            // log and advances the monitor by one step, four steps in total.
            string sqlCmd = "DELETE FROM CS_ADDRESSES " + where;
            int nrClearedLines = DBAccess.Connection.Execute(sqlCmd);
            Log.Out.WriteLine( "DB_Members.ClearVM()","Deleted from CS_ADDRESSES: " + nrClearedLines + " rows");
            _monitor.PerformStep();

            sqlCmd = "DELETE FROM CS_CLUBS " + where;
            nrClearedLines = DBAccess.Connection.Execute(sqlCmd);
            Log.Out.WriteLine( "DB_Members.ClearVM()","Deleted from CS_CLUBS: " + nrClearedLines + " rows");
            _monitor.PerformStep();

            // " AND PID>0" is appended, so with IsSYROVAN the filter reads "WHERE 1=1 AND PID>0",
            // and membership rows with a PID of zero or below survive.
            sqlCmd = "DELETE FROM CS_MEMBERSHIPS " + where + " AND PID>0 ";
            nrClearedLines = DBAccess.Connection.Execute(sqlCmd);
            Log.Out.WriteLine( "DB_Members.ClearVM()","Deleted from CS_MEMBERSHIPS: " + nrClearedLines + " rows");
            _monitor.PerformStep();

            // This must run after the membership delete: it removes every person left with no
            // membership, whatever their VID, so persons kept by the licence filter stay only
            // through their remaining memberships.
            sqlCmd = "DELETE FROM CS_PERSONS WHERE PID NOT IN (SELECT PID FROM CS_MEMBERSHIPS)";
            nrClearedLines = DBAccess.Connection.Execute(sqlCmd);
            Log.Out.WriteLine( "DB_Members.ClearVM()","Deleted from CS_PERSONS: " + nrClearedLines + " rows");
            _monitor.PerformStep();
        }

        /// <summary>
        /// The PID arrives as a string and is appended as it stands, so it must be numeric text.
        /// The flag is written in its C# text form "True" or "False".
        /// </summary>
        internal static void SetAnonym(string sPid, bool bAnonym)
        {
            string sqlCmd = "UPDATE CS_PERSONS SET " +
                " anonym=" + bAnonym + "" +
                "  WHERE PID=" + sPid;
            DBAccess.Connection.Execute(sqlCmd);
        }


        /// <summary>
        /// Adds the given members into the database.
        /// </summary>
        /// <remarks>This method assumes that all foreign keys are existent i.e. the purpose is to finalize a import</remarks>
        /// <param name="person">The Person object to add (with all refereces, e.g. Memberships)</param>
        public static bool InsertMember(Person person)
        {
            // Existing rows are never overwritten: the person row and each membership are inserted
            // only when they are missing.
            string sqlCmd;
            try
            {
                // Insert Personendaten
                if (person.Memberships.Where(membership => (membership.IsLicensed)).Count() > 0)
                {
                    // The person row is written only if at least one membership is licensed and
                    // the PID is not yet in CS_PERSONS. Otherwise only the permitted disciplines
                    // and memberships below are considered.
                    if (DBAccess.Connection.GetInt("Select count(*) from cs_persons where pid = " + person.PID, -1)==0)
                    {

                        sqlCmd = "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth, AK_declared_standard, AK_declared_benchrest, AK_declared_archery, AK_disabled_gun, AK_disabled_pistol, injured, changedbyuser) VALUES (" +
                       person.PID + ", '" + person.Lastname.Replace("'", "''") + "', '" + person.Firstname.Replace("'", "''") + "', '" + person.BirthdayAsDBString + "', " + (int)person.Sex + ", '" + person.ClassCodeByBirth + "', @class_declared_std, @class_declared_benchrest, @class_declared_archery, @class_disabled_gun, @class_disabled_pistol, '" + EscapeSql(person.InjuredText) + "', " + ((int)0) + ")";
                        System.Data.SQLite.SQLiteCommand cmd = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand(sqlCmd);
                        cmd.Parameters.AddWithValue("@class_declared_std", person.ClassCodeDeclaredStandard);
                        cmd.Parameters.AddWithValue("@class_declared_benchrest", person.ClassCodeDeclaredBenchrest);
                        cmd.Parameters.AddWithValue("@class_declared_archery", person.ClassCodeDeclaredArchery);
                        cmd.Parameters.AddWithValue("@class_disabled_gun", person.ClassCodeDisabledGun);
                        cmd.Parameters.AddWithValue("@class_disabled_pistol", person.ClassCodeDisabledPistol);

                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                }
                // Permitted disciplines are written for every membership, licensed or not, and
                // before the memberships themselves. InsertZusatzre catches its own errors, so a
                // failure there does not stop this method.
                InsertZusatzre(person);

                // Insert Mitgliedschaften
                foreach (Membership membership in person.Memberships)
                {
                    // A membership is inserted only if it is licensed and its WKP is not present
                    // under any PID.
                    if (membership.IsLicensed && DBAccess.Connection.GetInt("Select count(*) from cs_memberships where wkp = '" + EscapeSql(membership.WKP) + "'", -1) == 0)
                    {
                        // alle Felder werden eingetragen, also genauer: "INSERT INTO..."
                        sqlCmd = "INSERT INTO CS_MEMBERSHIPS VALUES('" + EscapeSql(membership.WKP) + "', " + person.PID + ", " + membership.WKP.Substring(0, 5) + ", " + membership.IsHomeClub + ", '', '', " + ((int)0) + ")"; //INSERT INTOperformes here

                        DBAccess.Connection.Execute(sqlCmd);
                    }
                }
                
            }
            catch (Exception e)
            {
                // Rows written before the exception stay in the database; only false is returned.
                de.allalia.Libraries.IO.Log.Err.WriteLine( "DB_Member.InsertMember", string.Format("Error for PID {0}: {1}", person.PID, e.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Insert the Permitted Disciplines for this person 
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns><remarks>This method assumes that all foreign keys are existent i.e. the purpose is to finalize a import.<br/>
        /// Normally the object is a referenced ImportObject from the StaffDataReceiver.
        /// </remarks>
        public static bool InsertZusatzre(Person person)
        {
            try
            {
                // For each membership and each of its permitted disciplines, a (WKP, home WKP,
                // discipline) row is added when that exact triple is missing. Running the method
                // twice therefore adds nothing new.
                foreach (Membership membership in person.Memberships)
                {
                    foreach (string permittedDisc in membership.Permitted_Disciplines)
                    {
                        // The home WKP always comes from person.DefaultMembership, whichever
                        // membership is being processed, so every row of this person shares the
                        // same WKPHOME.
                        if (DBAccess.Connection.GetInt("Select count(*) from CS_ZUSATZRE where WKP='" + EscapeSql(membership.WKP) + "' AND WKPHOME ='" + EscapeSql(person.DefaultMembership.HOME_WKP) + "' and WK_ALLOWED='" + EscapeSql(permittedDisc) + "'", -1) == 0)
                        {
                            string sqlCmd = "INSERT INTO CS_ZUSATZRE (WKP, WKPHOME, WK_ALLOWED) VALUES ('" + EscapeSql(membership.WKP) + "', '" + EscapeSql(person.DefaultMembership.HOME_WKP) + "', '" + EscapeSql(permittedDisc) + "');";
                            DBAccess.Connection.Execute(sqlCmd);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception ends the whole loop, so any disciplines after the failing one are
                // skipped.
                de.allalia.Libraries.IO.Log.Err.WriteLine( "DB_Member.InsertZusatzre", string.Format("Error for PID {0}: {1}", person.PID, e.Message));
            }
            // The result is true even after an error; callers can see a failure only in the error
            // log.
            return true;
        }

        /// <summary>
        /// Reduces every duplicated (WKP, WKPHOME, WK_ALLOWED) triple in CS_ZUSATZRE to one row.
        /// </summary>
        public static void CleanupZusatzRe()
        {
            // The table is read once into memory, so the loop walks a snapshot while the live
            // table changes underneath it.
            DataTable tableZusatzRe = DBAccess.Connection.GetDataTable("Select WKP, WKPHOME, WK_ALLOWED from CS_ZUSATZRE");
            foreach (DataRow row in tableZusatzRe.Rows)
            {
                // Suppose a triple appears three times. On the first snapshot row the count is 3,
                // so all copies are deleted and one is re-inserted. On the later two rows the
                // count is 1 and nothing happens.
                if (DBAccess.Connection.GetInt("Select count(*) from CS_ZUSATZRE where WKP ='" + EscapeSql(row["WKP"].ToString()) + "' and WKPHOME='" + EscapeSql(row["WKPHOME"].ToString()) + "' and WK_ALLOWED='" + EscapeSql(row["WK_ALLOWED"].ToString()) + "'", -1) > 1)
                {
                    DBAccess.Connection.Execute("Delete from CS_ZUSATZRE where WKP ='" + EscapeSql(row["WKP"].ToString()) + "' and WKPHOME='" + EscapeSql(row["WKPHOME"].ToString()) + "' and WK_ALLOWED='" + EscapeSql(row["WK_ALLOWED"].ToString()) + "'");
                    // The INSERT has no column list, so it relies on CS_ZUSATZRE having exactly
                    // these three columns in this order.
                    DBAccess.Connection.Execute("INSERT INTO CS_ZUSATZRE VALUES ('" + EscapeSql(row["WKP"].ToString()) + "', '" + EscapeSql(row["WKPHOME"].ToString()) + "', '" + EscapeSql(row["WK_ALLOWED"].ToString()) + "');");

                }


            }
        }


        /// <summary>
        /// Adds a new Person to the database using a new WKP, clears all old WKPs for that Person and links it to the given PID
        /// </summary>
        /// <param name="person">The person to add containing the personal data</param>
        /// <returns></returns>
        public static bool ChangeWKPForNewPerson(ImportPerson person)
        {
            string sqlStr;
            List<string> histEntries;
            try
            {
                // Every field is written as a literal. Null class codes become empty string
                // literals '' rather than SQL NULL, and Anonym is appended as "True" or "False".
                // changedbyuser is written as 6.
                sqlStr = @"INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth, AK_declared_standard, AK_declared_benchrest, AK_declared_archery, AK_disabled_gun, AK_disabled_pistol, injured, changedbyuser, anonym) VALUES (" +
                                person.PID + ", '" + EscapeSql(person.Lastname) + "', '" + EscapeSql(person.Firstname) + "', '" + DBObjects.ToDate(person.Birthdate) + "', " + (int)person.Sex + ", '" + person.ClassCodeByBirth + "'" +
                         ", '" + person.ClassCodeDeclaredStandard + "', '" + person.ClassCodeDeclaredBenchrest + "', '" + person.ClassCodeDeclaredArchery + "', '" + person.ClassCodeDisabledGun + "', '" + person.ClassCodeDisabledPistol + "', '" + EscapeSql(person.InjuredText) + "', " + 6 + ", " + person.Anonym + ");";

                Log.Out.WriteLine("DB:Exchange:RTRANSM:ChangeWKPForNewPerson(ImportPerson)", sqlStr);
                DBAccess.Connection.Execute(sqlStr);

                //ändere die alte WKP in eine neue um, überschreibe aber Angaben
                sqlStr = "UPDATE CS_MEMBERSHIPS SET PID=" + person.PID + ", changedByUser=" + 6 + " WHERE WKP='" + EscapeSql(person.DefaultMembership.WKP) + "';";

                Log.Out.WriteLine("DB:Exchange:RTRANSM:ChangeWKPForNewPerson(ImportPerson)", sqlStr);
                DBAccess.Connection.Execute(sqlStr);
            }
            catch (Exception e)
            {
                de.allalia.Libraries.IO.Log.Err.WriteLine("DB:Exchange:RTRANSM:ChangeWKPForNewPerson(ImportPerson)", e.Message);
                // On failure no history is written. If the person insert succeeded and the
                // membership update failed, the new person row stays without a membership.
                return false;
            }

            // History is recorded only after both statements have succeeded. There is one entry
            // per field, and a final entry names the moved WKP.
            histEntries = new List<string>();
            histEntries.Add("Anlage neue Person (Weitermeldung): " + person.PID);
            histEntries.Add("Anlage \"Nachname\": " + person.Lastname);
            histEntries.Add("Anlage \"Vorname\": " + person.Firstname);
            histEntries.Add("Anlage \"Geschlecht\": " + person.Sex.ToString());
            histEntries.Add("Anlage \"Geburtstag\": " + person.BirthdayAsString);
            histEntries.Add("Anlage \"Altersklasse\": " + person.ClassCodeByBirth);
            histEntries.Add("Anlage \"Klasse erklärt\": " + person.ClassCodeDeclaredStandard);
            histEntries.Add("Anlage \"Klasse erklärt Auflage\": " + person.ClassCodeDeclaredBenchrest);
            histEntries.Add("Anlage \"Klasse erklärt Bogen\": " + person.ClassCodeDeclaredArchery);
            histEntries.Add("Anlage \"Versehrten-Klasse Gewehr\": " + person.ClassCodeDisabledGun);
            histEntries.Add("Anlage \"Versehrten-Klasse Pistole\": " + person.ClassCodeDisabledPistol);
            histEntries.Add("Anlage \"Pseudonymisert\": " + person.Anonym);
            histEntries.Add("Mitgliedschaft auf diese Person geändert (Weitermeldung): " + person.DefaultMembership.WKP);
            // Only PID is set on this Person, because CreateHistoryEntry reads nothing else.
            CreateHistoryEntries(new Person() { PID = person.PID }, histEntries);
            histEntries.Clear();
            return true;
        }



        /// <summary>
        /// The entries are written one statement each, in list order, with no transaction around
        /// them.
        /// </summary>
        public static void CreateHistoryEntries(Person person, List<string> histEntries)
        {
            foreach (string entry in histEntries)
            {
                CreateHistoryEntry(person, entry);
            }
        }

        public static void CreateHistoryEntry(Person person, string histEntry)
        {
            // Entries longer than 250 characters are cut to their first 250 before the quotes are
            // doubled; for example, a 300-character text is stored as characters 1 to 250.
            // HIST_DATE is not set here.
            string sqlStr = "INSERT INTO CS_PERSONS_HIST (PID, HIST_INFO) VALUES (" + person.PID + ", '" + EscapeSql(histEntry.Length > 250 ? histEntry.Substring(0, 250) : histEntry) + "');";
            DBAccess.Connection.Execute(sqlStr);
        }



        /// <summary>The history for a person in the datebase</summary>
        public static List<HistoricalPerson> GetHistorizedPersons()
        {
            // This counter is shared by all persons, so every history entry gets a key that is
            // unique across the whole result. For example, if the first person has three entries
            // (keys 0, 1, 2), the second person starts at key 3.
            int i = 0;
            List<HistoricalPerson> hist = new List<HistoricalPerson>();

            // Only persons that have at least one history row are listed, in ascending PID order.
            string sqlStr = "SELECT CS_PERSONS.PID, CS_PERSONS.name, CS_PERSONS.firstname FROM CS_PERSONS WHERE CS_PERSONS.PID IN (SELECT PID FROM CS_PERSONS_HIST) ORDER BY CS_PERSONS.PID ASC;";
            foreach (DataRow row in DBAccess.Connection.GetDataTable(sqlStr).Rows)
            {
                HistoricalPerson hPerson = new HistoricalPerson()
                {
                    PID = (int)row["PID"],
                    Lastname = row["name"].ToString(),
                    Firstname = row["firstname"].ToString(),
                    HistoricalData = new Hashtable()
                };

                // One extra query is run for each person, so the number of queries grows with the
                // number of persons that have history.
                sqlStr = "SELECT CS_PERSONS_HIST.HIST_DATE, CS_PERSONS_HIST.HIST_INFO FROM CS_PERSONS_HIST WHERE CS_PERSONS_HIST.PID=" + hPerson.PID + ";";
                foreach (DataRow innerRow in DBAccess.Connection.GetDataTable(sqlStr).Rows)
                {
                    // Each value is a two-element array of the date and the info text, both turned
                    // into strings.
                    hPerson.HistoricalData.Add(i++, new string[] { innerRow["HIST_DATE"].ToString(), innerRow["HIST_INFO"].ToString() });
                }

                hist.Add(hPerson);
            }
            return hist;
        }




        /// <summary>
        /// Compare the person wiÜth the database
        /// </summary>
        /// <param name="importPerson"></param>
        /// <returns>List of changes /differences</returns>
        public static List<PersonChange> ComparePerson(int iChangeID, Person importPerson)
        {
            // Nothing is written to the database here. Each PersonChange carries the SQL that
            // would apply it, and an IsChangeable flag that marks whether it may be applied.
            // importPerson.ClassCodeByBirth is overwritten whenever the age class is recalculated.
            List<PersonChange> personChangeList = new List<PersonChange>();

            // If a person row with this PID exists, the stored person is compared field by field;
            // otherwise the else branch proposes a brand-new person.
            if (DBAccess.Connection.GetInt(string.Format("SELECT count(*) FROM CS_PERSONS WHERE pid={0}", importPerson.PID), -1) > 0)
            {
                Person dbPerson = GetPersonByPID(importPerson.PID);

                string membershipsDB = "";
                string membershipsImport = "";
                List<string> membershipcommands = new List<string>();
                DataTable membershipTable;

                bool bChangesInZusatzRe = false;
                foreach(Membership membership in importPerson.Memberships)
                {
                    // The first count finds how many of the imported disciplines are already
                    // stored for this WKP. If it matches the imported count, the second count
                    // looks for stored disciplines outside that list. For example, import {A,B}
                    // against stored {A,B,C} gives 2, then 1, so there is a change. Import {A,B}
                    // against stored {A} gives 1 against 2, also a change.
                    if (DBAccess.Connection.GetInt("Select count(*) from CS_ZUSATZRE where WKP ='" + EscapeSql(membership.WKP) + "' and wk_allowed in (" + String.Join(", ", membership.Permitted_Disciplines.Select(s => "'" + EscapeSql(s) + "'")) + ")", -1) == membership.Permitted_Disciplines.Count)
                    {
                        if (DBAccess.Connection.GetInt("Select count(*) from CS_ZUSATZRE where WKP ='" + EscapeSql(membership.WKP) + "' and wk_allowed not in (" + String.Join(", ", membership.Permitted_Disciplines.Select(s => "'" + EscapeSql(s) + "'")) + ")", -1) != 0)
                        {
                            bChangesInZusatzRe = true;
                        }
                        else
                        {
                            bChangesInZusatzRe = false;
                        }
                    }
                    else
                    {
                        bChangesInZusatzRe = true;
                    }
                    if (bChangesInZusatzRe)
                    {
                        // The proposal replaces the set as a whole: it deletes all rows for this
                        // WKP, then inserts one row for each imported discipline, using the
                        // membership's own HOME_WKP.
                        membershipcommands = new List<string>();
                        membershipcommands.Add("DELETE FROM CS_ZUSATZRE WHERE wkp ='" + EscapeSql(membership.WKP) + "' ");
                        foreach (string perm in membership.Permitted_Disciplines)
                        {
                            membershipcommands.Add("INSERT INTO CS_ZUSATZRE VALUES ('" + EscapeSql(membership.WKP) + "', '" + EscapeSql(membership.HOME_WKP) + "', '" + EscapeSql(perm) + "')");
                        }

                        membershipsDB = "Verein " + membership.VID + " ";
                        membershipTable = DBAccess.Connection.GetDataTable("SELECT WKP, WKPHOME, WK_ALLOWED FROM CS_ZUSATZRE where wkp='" + EscapeSql(membership.WKP) + "'");
                        foreach (DataRow row in membershipTable.Rows)
                        {
                            membershipsDB = membershipsDB + row["WK_ALLOWED"].ToString() + " ";
                        }
                        // With no stored rows, the original value is blank instead of showing just
                        // "Verein <vid>".
                        if (membershipTable.Rows.Count == 0)
                            membershipsDB = "";
                        
                        membershipsImport = "Verein " + membership.VID + " ";
                        foreach (string permitted in membership.Permitted_Disciplines)
                        {
                            membershipsImport = membershipsImport + permitted + " ";
                        }
                        // With no imported disciplines, the new value is blank, or "Stammverein:
                        // <vid>" for the home club.
                        if (membership.Permitted_Disciplines.Count == 0)
                        {
                            membershipsImport = "";
                            if (membership.IsHomeClub)
                            {
                                membershipsImport = "Stammverein: " + membership.VID;
                            }
                        }
                        personChangeList.Add(new PersonChange()
                        {
                            ChangeID = iChangeID++,
                            MemberID = importPerson.PID,
                            FullName = importPerson.Fullname,
                            ChangeTypeText = "Disziplinzuordnung geändert",
                            IsChangeable = true,
                            OriginalValue = membershipsDB,
                            ChangedValue = membershipsImport,
                            LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Disziplinzuordnung geändert: " +
                            "[Meisterschaft] " + membershipsDB + " <-> " + membershipsImport + " [Stammdaten]",
                            SqlCommands = membershipcommands
                        });
                    }
                }
                List<Membership> memberships = dbPerson.Memberships;
                // The extra entry holds the stored home membership. It is looked up once with Home
                // = true and once with Home = 1, and -1 is the VID fallback when there is none.
                memberships.Add(new Membership() { IsHomeClub = true, WKP = DBAccess.Connection.GetString("SELECT WKP FROM CS_MEMBERSHIPS WHERE PID = " + dbPerson.PID + " and Home = true", null), VID = DBAccess.Connection.GetInt("SELECT VID FROM CS_MEMBERSHIPS WHERE PID = " + dbPerson.PID + " and Home = 1", -1) });
                foreach (Membership membership in importPerson.Memberships) 
                {
                    // A new membership is proposed only when it is licensed and its WKP is not
                    // stored under any PID.
                    if (membership.IsLicensed && DBAccess.Connection.GetInt("SELECT count(*) FROM CS_MEMBERSHIPS WHERE WKP='" + EscapeSql(membership.WKP) + "'", -1) == 0) //only if not already in DB
                    {                        
                        // The club VID is the first five characters of the WKP. If that club is
                        // missing, the proposal is informational only: IsChangeable is false and
                        // it has no SQL.
                        if (DBAccess.Connection.GetInt("SELECT count(*) FROM CS_CLUBS WHERE vid=" + membership.WKP.Substring(0,5), -1) > 0) //only if club exists
                        {
                            personChangeList.Add(new PersonChange() {
                                ChangeID = iChangeID++,
                                MemberID = importPerson.PID,
                                FullName = importPerson.Fullname,
                                ChangeTypeText = "Neue Mitgliedschaft",
                                IsChangeable = true,
                                OriginalValue = "",
                                ChangedValue = "Verein: " + membership.WKP.Substring(0, 5),
                                LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Neue Mitgliedschaft, Verein: " + membership.WKP.Substring(0, 5),
                                SqlCommands = new List<string>() { 
                        "INSERT INTO CS_MEMBERSHIPS VALUES('" + EscapeSql(membership.WKP) + "', " + importPerson.PID + ", " + membership.WKP.Substring(0, 5) + ", " + membership.IsHomeClub + ", '', '', " + 0 + ")"
                        }                        
                            });
                        }
                        else //Club doesn't exists
                        {
                            personChangeList.Add(new PersonChange() {
                                ChangeID = iChangeID++,
                                MemberID = importPerson.PID,
                                FullName = importPerson.Fullname,
                                ChangeTypeText = "Neue Mitgliedschaft - Verein fehlt!",
                                IsChangeable = false,
                                OriginalValue = "",
                                ChangedValue = "Verein: " + membership.WKP.Substring(0, 5) + " (nicht vorhanden)",
                                LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Neue Mitgliedschaft, Verein: " + membership.WKP.Substring(0, 5) + " (nicht vorhanden)",
                            });
                        }
                    }
                    // A licensed imported home club differing from the stored default membership,
                    // or no stored default at all (VID -1), yields a proposal to move the home
                    // flag.
                    if (membership.IsHomeClub && membership.IsLicensed)
                    {
                        if (dbPerson.DefaultMembership.VID == -1 || dbPerson.DefaultMembership.VID != membership.VID)
                        {
                            List<string> sqlcommands = new List<string>()
                        {
                            "UPDATE CS_MEMBERSHIPS SET Home = true where PID =" + dbPerson.PID + " and VID=" + membership.VID,
                        };

                            // The old home flag is cleared only when a stored default exists.
                            // Otherwise the command list holds just the update that sets Home to
                            // true.
                            if (dbPerson.DefaultMembership.VID != -1)
                            {
                                sqlcommands.Add("UPDATE CS_MEMBERSHIPS SET Home = false where PID =" + dbPerson.PID + " and VID=" + dbPerson.DefaultMembership.VID);
                            }
                            personChangeList.Add(new PersonChange() {
                                ChangeID = iChangeID++,
                                MemberID = importPerson.PID,
                                FullName = importPerson.Fullname,
                                ChangeTypeText = "Neuer Stammverein",
                                IsChangeable = true,
                                OriginalValue = dbPerson.DefaultMembership.VID != -1 ? dbPerson.DefaultMembership.VID + "" : "",
                                ChangedValue = membership.VID + "",
                                LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Neuer Stammverein",
                                SqlCommands = sqlcommands
                            });
                        }
                    }
                }

                // This is the reverse check: every WKP stored for this PID but absent from the
                // import is proposed for deletion.
                DataTable wkpDBTable = DBAccess.Connection.GetDataTable("SELECT WKP FROM CS_MEMBERSHIPS where pid=" + importPerson.PID);
                bool bFound;
                foreach (DataRow dbRow in wkpDBTable.Rows)
                {
                    bFound = false;
                    foreach (Membership membership in importPerson.Memberships) 
                    {
                        // WKPs are matched with culture-sensitive string comparison, and a result
                        // of 0 counts as a match.
                        if (membership.WKP.CompareTo(dbRow["WKP"].ToString()) == 0)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        // If starts exist for the WKP, the membership cannot be deleted: the
                        // proposal is marked not changeable and carries only the CS_ZUSATZRE
                        // cleanup. Without starts, it deletes both the membership and its
                        // discipline rows.
                        if (DBAccess.Connection.GetInt(string.Format(@"SELECT count(*) FROM CS_STARTS WHERE WKP='{0}'", EscapeSql(dbRow["WKP"].ToString())), -1) > 0)
                        {
                            personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                                MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Gelöschte Mitgliedschaft", IsChangeable = false, OriginalValue = dbRow["WKP"].ToString(), ChangedValue = "-",
                                LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Gelöschte Mitgliedschaft: [Meisterschaft] " + dbRow["WKP"].ToString() + " <-> - " + "[Stammdaten] (Starts vorhanden, Löschen nicht möglich!)",
                                SqlCommands = new List<string>() { "DELETE FROM CS_ZUSATZRE WHERE WKP ='" + EscapeSql(dbRow["WKP"].ToString()) + "' " },
                            });
                        }
                        else
                        {
                            personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                                MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Gelöschte Mitgliedschaft", IsChangeable = true, OriginalValue = dbRow["WKP"].ToString(), ChangedValue = "-",
                                LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Gelöschte Mitgliedschaft: [Meisterschaft] " + dbRow["WKP"].ToString() + " <-> - " + "[Stammdaten]",
                                SqlCommands = new List<string>() { "DELETE FROM CS_MEMBERSHIPS WHERE WKP ='" + EscapeSql(dbRow["WKP"].ToString()) + "' ", "DELETE FROM CS_ZUSATZRE WHERE WKP ='" + EscapeSql(dbRow["WKP"].ToString()) + "' " },
                            });
                        }
                    }
                }

                // This records whether the person has any starts under any stored membership. That
                // flag decides whether changes to birthdate, sex or class may be applied.
                bool ex = ExistsStarter(importPerson.PID + "");
                
                if (importPerson.Lastname.CompareTo(dbPerson.Lastname) != 0)
                {
                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                        MemberID = importPerson.PID, FullName = dbPerson.Fullname, ChangeTypeText = "Nachname geändert", IsChangeable = true, OriginalValue = dbPerson.Lastname, ChangedValue = importPerson.Lastname,
                        LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Nachname geändert: [Meisterschaft] " + dbPerson.Lastname + " <-> " + importPerson.Lastname + " [Stammdaten]",
                        SqlCommands = new List<string>() { "UPDATE CS_PERSONS SET name = '" + EscapeSql(importPerson.Lastname) + "' WHERE pid= " + dbPerson.PID }
                    });
                }
                if (importPerson.Firstname.CompareTo(dbPerson.Firstname) != 0)
                {
                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                        MemberID = importPerson.PID, FullName = dbPerson.Fullname, ChangeTypeText = "Vorname geändert", IsChangeable = true, OriginalValue = dbPerson.Firstname, ChangedValue = importPerson.Firstname,
                        LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Vorname geändert: [Meisterschaft] " + dbPerson.Firstname + " <-> " + importPerson.Firstname + " [Stammdaten]",
                        SqlCommands = new List<string>() { "UPDATE CS_PERSONS SET firstname = '" + EscapeSql(importPerson.Firstname) + "' WHERE pid= " + dbPerson.PID }
                    });
                }                
                // Birthdates are compared by their short-date text, so differences in the time of
                // day are ignored.
                if (importPerson.Birthdate.ToShortDateString().CompareTo(dbPerson.Birthdate.ToShortDateString()) != 0)
                {
                    // The age class is recalculated from the imported birthdate and sex. The
                    // change is allowed if there are no starts or if the age class stays the same;
                    // for example, a day shift inside the same age band stays changeable even with
                    // starts.
                    importPerson.ClassCodeByBirth = ClassSetControl.DefaultSet.GetClassByAge(importPerson.Birthdate, importPerson.Sex).Code;
                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                        MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Geburtsdatum geändert", IsChangeable = !ex || importPerson.ClassCodeByBirth == dbPerson.ClassCodeByBirth, OriginalValue = dbPerson.BirthdayAsString, ChangedValue = importPerson.BirthdayAsString,
                        LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Geburtsdatum geändert: [Meisterschaft] " + dbPerson.BirthdayAsString + " <-> " + importPerson.BirthdayAsString + " [Stammdaten]" + (!ex || importPerson.ClassCodeByBirth == dbPerson.ClassCodeByBirth ? "" : "(Starts vorhanden, Löschung nicht möglich!)"),
                        SqlCommands = new List<string>() { string.Format("UPDATE CS_PERSONS SET birth='{0}' WHERE pid={1}", DBObjects.ToSqliteDate(importPerson.Birthdate), dbPerson.PID), string.Format("UPDATE CS_PERSONS SET ak_birth='{0}' WHERE pid={1}", importPerson.ClassCodeByBirth, dbPerson.PID) }
                    });
                }
                // A change of sex can be applied only when the person has no starts.
                if (importPerson.Sex != dbPerson.Sex)
                {
                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                        MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Geschlecht geändert", IsChangeable = !ex, OriginalValue = dbPerson.SexLabel, ChangedValue = importPerson.SexLabel,
                        LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Geschlecht geändert: [Meisterschaft] " + dbPerson.SexLabel + " <-> " + importPerson.SexLabel + " [Stammdaten]" + (!ex ? "" : "(Starts vorhanden, Löschung nicht möglich!)"),
                        SqlCommands = new List<string>() { "UPDATE CS_PERSONS SET sex = " + (int)importPerson.Sex + " WHERE pid= " + dbPerson.PID }
                    });
                }
                // All three declared codes are compared and all three are updated. The displayed
                // values show only the standard and benchrest codes, with "-" for null.
                if (importPerson.ClassCodeDeclaredStandard != dbPerson.ClassCodeDeclaredStandard || importPerson.ClassCodeDeclaredBenchrest != dbPerson.ClassCodeDeclaredBenchrest || importPerson.ClassCodeDeclaredArchery != dbPerson.ClassCodeDeclaredArchery)
                {
                    string ClassOLDDb = (dbPerson.ClassCodeDeclaredStandard ?? "-") + ", " + (dbPerson.ClassCodeDeclaredBenchrest ?? "-"); 
                    string ClassOLDImport = (importPerson.ClassCodeDeclaredStandard ?? "-") + ", " + (importPerson.ClassCodeDeclaredBenchrest ?? "-"); 
                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                        MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Klassenerklärung geändert", IsChangeable = !ex, OriginalValue = ClassOLDDb, ChangedValue = ClassOLDImport,
                        LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Klassenerklärung geändert: [Meisterschaft] " +ClassOLDDb + " <-> " + ClassOLDImport + " [Stammdaten]" + (!ex? "" : "(Starts vorhanden, Löschung nicht möglich!)"),

                        SqlCommands = new List<string>() { "UPDATE CS_PERSONS SET AK_declared_standard = " + (importPerson.ClassCodeDeclaredStandard == null ? "null" : "'" + EscapeSql(importPerson.ClassCodeDeclaredStandard) + "'") + " WHERE pid= " + dbPerson.PID,
                        "UPDATE CS_PERSONS SET AK_declared_benchrest = " + (importPerson.ClassCodeDeclaredBenchrest == null ? "null" : "'" + EscapeSql(importPerson.ClassCodeDeclaredBenchrest) + "'") + " WHERE pid= " + dbPerson.PID,
                        "UPDATE CS_PERSONS SET AK_declared_archery = " + (importPerson.ClassCodeDeclaredArchery == null ? "null" : "'" + EscapeSql(importPerson.ClassCodeDeclaredArchery) + "'") + " WHERE pid= " + dbPerson.PID }
                    });
                }
                // The disabled-class proposal updates both codes. A null code is written as SQL
                // null rather than an empty string.
                if (importPerson.ClassCodeDisabledGun != dbPerson.ClassCodeDisabledGun || importPerson.ClassCodeDisabledPistol != dbPerson.ClassCodeDisabledPistol)
                {
                    string ClassOLDDb = (dbPerson.ClassCodeDisabledGun ?? "-") + ", " + (dbPerson.ClassCodeDisabledPistol ?? "-");
                    string ClassOLDImport = (importPerson.ClassCodeDisabledGun ?? "-") + ", " + (importPerson.ClassCodeDisabledPistol ?? "-");
                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                        MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Versehrtenklasse geändert", IsChangeable = !ex, OriginalValue = ClassOLDDb, ChangedValue = ClassOLDImport,
                        LogEntry = dbPerson.PID + " - " + dbPerson.Lastname + ", " + dbPerson.Firstname + ": Versehrtenklasse geändert: [Meisterschaft] "+ClassOLDDb + " <-> " + ClassOLDImport + " [Stammdaten]" + (!ex ? "" : "(Starts vorhanden, Löschung nicht möglich!)"),
                        SqlCommands = new List<string>() { "UPDATE CS_PERSONS SET AK_disabled_gun = " + (importPerson.ClassCodeDisabledGun == null ? "null" : "'" + EscapeSql(importPerson.ClassCodeDisabledGun) + "'") + " WHERE pid= " + dbPerson.PID,
                        "UPDATE CS_PERSONS SET AK_disabled_pistol = " + (importPerson.ClassCodeDisabledPistol == null ? "null" : "'" + EscapeSql(importPerson.ClassCodeDisabledPistol) + "'") + " WHERE pid= " + dbPerson.PID }
                    });
                }
            }
            else
            {
                // person is not yet in the database: propose it as new person with all licensed memberships
                if (importPerson.Memberships.Where(membership => (membership.IsLicensed)).Count() > 0)
                {
                    try
                    {
                        string membershipsDB = "";
                        string membershipsImport = "";
                        List<string> membershipcommands = new List<string>();

                        // The age class is worked out from the birthdate and sex before the INSERT
                        // text is built, because the INSERT embeds it.
                        importPerson.ClassCodeByBirth = ClassSetControl.DefaultSet.GetClassByAge(importPerson.Birthdate, importPerson.Sex).Code;
                        personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                            MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Neue Person", IsChangeable = true, OriginalValue = "", ChangedValue = importPerson.PID + " - " + importPerson.Fullname,
                            LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Neue Person/Mitglied",
                            SqlCommands = new List<string>() {
                                "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth, AK_declared_standard, AK_declared_benchrest, AK_declared_archery, AK_disabled_gun, AK_disabled_pistol, injured, changedbyuser) VALUES (" +
                                importPerson.PID + ", '" + EscapeSql(importPerson.Lastname) + "', '" + EscapeSql(importPerson.Firstname) + "', '" + DBObjects.ToSqliteDate(importPerson.Birthdate) + "', " + (int)importPerson.Sex + ", '" + importPerson.ClassCodeByBirth + "', " +
                                (importPerson.ClassCodeDeclaredStandard == null ? "null," : "'" + importPerson.ClassCodeDeclaredStandard + "',") +
                                (importPerson.ClassCodeDeclaredBenchrest == null ? "null," : "'" + importPerson.ClassCodeDeclaredBenchrest + "',") +
                                (importPerson.ClassCodeDeclaredArchery == null ? "null," : "'" + importPerson.ClassCodeDeclaredArchery + "',") +
                                (importPerson.ClassCodeDisabledGun == null ? "null," : "'" + importPerson.ClassCodeDisabledGun + "',") +
                                (importPerson.ClassCodeDisabledPistol == null ? "null,'" : "'" + importPerson.ClassCodeDisabledPistol + "','") +
                                EscapeSql(importPerson.InjuredText) + "', 0);"
                            }
                        });

                        foreach (Membership membership in importPerson.Memberships)
                        {
                            if (membership.IsLicensed)
                            {
                                // As in the existing-person branch, the club is found from the
                                // first five characters of the WKP, and a missing club produces an
                                // informational proposal without SQL.
                                if (DBAccess.Connection.GetInt("SELECT count(*) FROM CS_CLUBS WHERE vid=" + membership.WKP.Substring(0, 5), -1) > 0) //only if club exists
                                {
                                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                                        MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Neue Mitgliedschaft", IsChangeable = true, OriginalValue = "", ChangedValue = "Verein: " + membership.WKP.Substring(0, 5),
                                        LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Neue Mitgliedschaft",
                                        SqlCommands = new List<string>() {
                                            "INSERT INTO CS_MEMBERSHIPS VALUES('" + EscapeSql(membership.WKP) + "', " + importPerson.PID + ", " + membership.WKP.Substring(0, 5) + ", " + membership.IsHomeClub + ", '', '', 0)"
                                        }
                                    });
                                }
                                else //Club doesn't exists
                                {
                                    personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                                        MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Neue Mitgliedschaft - Verein nicht vorhanden!", IsChangeable = false, OriginalValue = "", ChangedValue = "Verein: " + membership.WKP.Substring(0, 5) + " (nicht in Meisterschaft vorhanden)",
                                        LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Neue Mitgliedschaft: Verein: " + membership.WKP.Substring(0, 5) + " (nicht in Meisterschaft vorhanden)",
                                    });
                                }
                            }
                        }

                        // Discipline proposals are made for every imported membership, licensed or
                        // not. membershipsDB stays empty here, so the log line shows a blank
                        // original value.
                        foreach (Membership membership in importPerson.Memberships)
                        {
                            membershipcommands = new List<string>();
                            membershipcommands.Add("DELETE FROM CS_ZUSATZRE WHERE wkp ='" + EscapeSql(membership.WKP) + "' ");
                            foreach (string perm in membership.Permitted_Disciplines)
                            {
                                membershipcommands.Add("INSERT INTO CS_ZUSATZRE VALUES ('" + EscapeSql(membership.WKP) + "', '" + EscapeSql(membership.HOME_WKP) + "', '" + EscapeSql(perm) + "')");
                            }

                            membershipsImport = "Verein " + membership.VID + " ";
                            foreach (string permitted in membership.Permitted_Disciplines)
                            {
                                membershipsImport = membershipsImport + permitted + " ";
                            }
                            if (membership.Permitted_Disciplines.Count == 0)
                            {
                                // With no disciplines the new value is "-", or "Stammverein:
                                // <vid>" for the home club.
                                membershipsImport = "-";
                                if (membership.IsHomeClub)
                                {
                                    membershipsImport = "Stammverein: " + membership.VID;
                                }
                            }
                            personChangeList.Add(new PersonChange() { ChangeID = iChangeID++,
                                MemberID = importPerson.PID, FullName = importPerson.Fullname, ChangeTypeText = "Disziplinzuordnung geändert", IsChangeable = true, OriginalValue = "-", ChangedValue = membershipsImport,
                                LogEntry = importPerson.PID + " - " + importPerson.Lastname + ", " + importPerson.Firstname + ": Disziplinzuordnung geändert: " +
                                "[Meisterschaft] " + membershipsDB + " <-> " + membershipsImport + " [Stammdaten]",
                                SqlCommands = membershipcommands
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }


            return personChangeList;
        }


        /// <summary>
        /// Get a person by a given PID 
        /// </summary>
        public static Person GetPersonByPID(int iPID)
        {
            // Memberships are not loaded by this query.
            string sqlCmd = "SELECT PID, sex, birth, AK_birth, AK_declared_standard, AK_declared_benchrest, AK_declared_archery, AK_disabled_gun, AK_disabled_pistol,Name as Lastname, Firstname as Firstname" +
                                 " FROM CS_PERSONS WHERE PID=" + iPID;
            DataTable dataTable = DBAccess.Connection.GetDataTable(sqlCmd);
            Person person = null;
            // Returns null when no row has this PID.
            if (dataTable.Rows.Count > 0)
            {
                DataRow row = dataTable.Rows[0];
                person = new Person()
                {
                    PID = iPID,
                    Lastname = (string)row["Lastname"],
                    Firstname = (string)row["Firstname"],
                    Sex = (Sex)DBObjects.GetInt(row["sex"]),
                    Birthdate = DBObjects.GetDate(row["birth"]),
                    ClassCodeByBirth = DBObjects.GetString(row["AK_birth"]),
                    ClassCodeDeclaredStandard = DBObjects.GetString(row["AK_declared_standard"]),
                    ClassCodeDeclaredBenchrest  = DBObjects.GetString(row["AK_declared_benchrest"]),
                    ClassCodeDeclaredArchery = DBObjects.GetString(row["AK_declared_archery"]),
                    ClassCodeDisabledGun = DBObjects.GetString(row["AK_disabled_gun"]),
                    ClassCodeDisabledPistol = DBObjects.GetString(row["AK_disabled_pistol"])
                };
            }
            dataTable.Dispose();
            return person;
        }


        /// <summary>Ausrechnung des Alters einer Person in Tagen<summary>
        /// <param name="iPID"> PID der zu überprüfenden Person </param>
        /// <returns> Tage im Alter inkl. Schaltjahren, die seit dem Geburtsdatum vergangen sind. </returns>
        public static int GetAgeInDays(int iPID)
        {
            // The result stays 0 when no person row has this PID.
            TimeSpan tsAge = new TimeSpan(0); //initialize
            string sqlCmd = "SELECT CS_PERSONS.birth FROM CS_PERSONS WHERE CS_PERSONS.PID=" + iPID + ";";
            DataTable datatable = DBAccess.Connection.GetDataTable(sqlCmd);
            if (datatable.Rows.Count > 0)
            {
                // A direct DateTime cast, so the birth column must come back from the provider as
                // a DateTime.
                DateTime geburtsdatum = (System.DateTime)datatable.Rows[0]["birth"];
                tsAge = DateTime.Now - geburtsdatum;
            }
            datatable.Dispose();
            // TimeSpan.Days counts whole days only. For example, 3 days and 20 hours gives 3.
            // Because the subtraction uses DateTime.Now, the time of day affects the result.
            return tsAge.Days;
        }



        public static DataTable GetPersonById(int pid)
        {
            // The SQLite || operator joins the names into "Name, Firstname". For example, "Meyer"
            // and "Anna" give "Meyer, Anna".
            string sqlStatement = "SELECT (p.name || ', ' || p.firstname) As SName, p.birth AS Geburtsdatum, p.sex AS Geschlecht, p.AK_birth AS Altersklasse, p.injured AS Versehrt, p.AK_declared_standard AS Erklärt" +
                                " FROM CS_PERSONS p" +
                                " WHERE p.PID=" + pid;
            return DBAccess.Connection.GetDataTable(sqlStatement);
        }

        public static bool ExistsStarter(string pid)
        {
            // The PID string is appended as it stands. The result is true if any membership of
            // this person has at least one start.
            string sqlStatement = "SELECT count(*) FROM CS_STARTS s WHERE s.WKP in (select m.WKP from CS_MEMBERSHIPS m where m.PID = " + pid + ") ";
            return DBAccess.Connection.GetInt(sqlStatement, -1) > 0;
        }

        /// <summary>Doubles single quotes so a value can be placed inside an SQL string literal</summary>
        private static string EscapeSql(string value)
        {
            // Every single quote is doubled, so a value can sit inside '...'. For example, O'Brien
            // becomes O''Brien. null is returned as null, and string concatenation then turns it
            // into empty text.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>The internally picked PID</summary>
        public static int GlobalLastPID = -1;
    }
}
