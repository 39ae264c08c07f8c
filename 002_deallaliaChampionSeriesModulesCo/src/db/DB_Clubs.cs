/*
 * Static data-access helpers for clubs in an SQLite database, reached through the shared
 * DBAccess.Connection. They read and write the clubs table and the rows tied to each club: print
 * options, contact address with bank data, team sorting, memberships, starts and teams. InsertClub
 * creates all of a club's dependent rows. Most read methods assume an address row exists, because
 * their joins drop clubs without one. Most methods build their SQL by concatenating integer ids,
 * while string values go through EscapeSql or, in SaveAdditionalInfos, through positional
 * parameters. The payment methods (ResetPayment, SetAutoPay, SetPayMethode and the two list
 * queries) all share the paysmanual flag on the address row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;

using de.allalia.Framework.Database;
using de.allalia.Libraries.IO;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.accounting;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Clubs
    {


        public static int GetClubsCount()
        {
            string sql = "SELECT count(*) FROM CS_CLUBS";
            // Passes -1 as the fallback value, so a caller can tell a failed query (-1) apart from
            // an empty table (0).
            return DBAccess.Connection.GetInt(sql, -1);

        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value becomes an empty literal instead of throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Creates every row a club needs, in order: club, print options, address, optional
        /// bank-data override, sorting. An existing VID makes the call a no-op. Any exception is
        /// logged and swallowed, and rows inserted before the failure are not removed by this
        /// method.
        /// </summary>
        public static void InsertClub(Club club, bool sort)
        {
            try
            {
                // Skips duplicates, so repeated imports of the same club leave its existing rows
                // untouched.
                if (DBAccess.Connection.GetInt("SELECT count(*) FROM CS_CLUBS WHERE VID=" + club.VID.ToString(), -1) > 0)
                    return;

                // Double quotes are stripped from Label before the single quotes are escaped, and
                // the result fills both text columns. Label must be non-null, because Replace runs
                // before EscapeSql. A null Label throws, and the outer catch only logs it.
                string sql = "INSERT INTO CS_CLUBS VALUES (" + club.VID.ToString() + ", '" + EscapeSql(club.Label.Replace("\"", "")) + "', '" + EscapeSql(club.Label.Replace("\"", "")) + "');";
                DBAccess.Connection.Execute(sql);

                // Adds a print-options row with an empty string. GetAllClubs inner-joins this
                // table, so a club without this row would not appear there.
                sql = "INSERT INTO CS_CLUBS_PRINT_OPTIONS VALUES (" + club.VID.ToString() + ", '');";
                DBAccess.Connection.Execute(sql);

                // The Ueberweisung payment method is stored as paysmanual=true, and every other
                // method as false. GetClubObject maps the flag back the same way.
                sql = 
                    "INSERT INTO CS_ADDRESSES (vid, name, firstname, street, plz, city, tel, fax, email, institute, blz, ktonr, owner, paysmanual, mandatref, mandatval)" +
                    String.Format("VALUES ({0}, '{1}', '{2}', '{3}', '{4}', '{5}', ", club.VID, EscapeSql(club.Adress.Name), EscapeSql(club.Adress.Firstname), EscapeSql(club.Adress.Street), EscapeSql(club.Adress.ZipCode), EscapeSql(club.Adress.City)) +
                    "'" + EscapeSql(club.Adress.Telefone) + "', '" + EscapeSql(club.Adress.Fax) + "', '" + EscapeSql(club.Adress.EMail) + "', " +
                    "'" + EscapeSql(club.BankData.Institution) + "', '" + EscapeSql(club.BankData.BankCode) + "', '" + EscapeSql(club.BankData.AccountNo) + "', '" + EscapeSql(club.BankData.Owner) + "', " + (club.BankData.PaymentMethod == BankData.PaymentMethods.Ueberweisung ? "true":"false")+", '"+EscapeSql(club.BankData.MandateIdentification)+"', '"+EscapeSql(club.BankData.MandateDateOfSignature)+"');";
                DBAccess.Connection.Execute(sql);

                // Bankdaten übertragen
                System.Data.DataTable dt = DBAccess.Connection.GetDataTable("SELECT * FROM CS_ADDRESSES_SAVED_BANK_DATA WHERE vid=" + club.VID.ToString());
                // Bank data kept in CS_ADDRESSES_SAVED_BANK_DATA for this VID replaces the bank
                // fields just inserted from the Club object. Only the first saved row is used.
                if (dt != null && dt.Rows.Count > 0) {
                    // paysmanual is copied unquoted, exactly as its text was read, while the other
                    // fields are re-escaped as string literals.
                    sql = "UPDATE CS_ADDRESSES SET " +
                        "institute='" + EscapeSql(dt.Rows[0]["institute"].ToString()) + "', blz='" + EscapeSql(dt.Rows[0]["blz"].ToString()) + "', " +
                        "ktonr='" + EscapeSql(dt.Rows[0]["ktonr"].ToString()) + "', owner='" + EscapeSql(dt.Rows[0]["owner"].ToString()) + "', " +
                        "mandatref='" + EscapeSql(dt.Rows[0]["mandatref"].ToString()) + "', mandatval='" + EscapeSql(dt.Rows[0]["mandatval"].ToString()) + "', paysmanual=" + dt.Rows[0]["paysmanual"].ToString() +" WHERE VID=" + club.VID.ToString();
                    DBAccess.Connection.Execute(sql);
                }

                // Teamanordnung vom Club übertragen
                if (sort)
                {
                    try
                    {
                        // Copies the club's team arrangement from the temporary sorting table.
                        // This relies on both tables having the same column layout, because SELECT
                        // * is inserted without a column list.
                        sql = "INSERT INTO CS_SORTING SELECT * FROM CS_SORTING_TMP WHERE CS_SORTING_TMP.VID=" + club.VID.ToString();
                        DBAccess.Connection.Execute(sql);
                    }
                    catch (System.Exception e)
                    {
                        // If the copy fails, the error is logged and a row holding only the VID is
                        // inserted, so every inserted club still ends up with a sorting row.
                        Log.Err.WriteLine("DB_Clubs:InsertClub(club, sort):CS_SORTING_TMP(VID:" + club.VID.ToString() + ")", e.Message);

                        // Leere Zeile in der CS_SORTING Tabelle einfügen
                        sql = "INSERT INTO CS_SORTING (VID) VALUES (" + club.VID.ToString() + ");";
                        DBAccess.Connection.Execute(sql);
                    }
                }
                else
                {
                    // Without sorting, the club gets a sorting row with only its VID set and every
                    // other column left at its default.
                    sql = "INSERT INTO CS_SORTING (VID) VALUES (" + club.VID.ToString() + ");";
                    DBAccess.Connection.Execute(sql);
                }
            }
            catch (Exception e)
            {
                Log.Err.WriteLine("DB_Clubs:InsertClub(club, sort)", e.Message);

            }

        }

        /// <summary>
        /// Looks up by exact name, after escaping quotes. Returns 0 when no club has that name.
        /// </summary>
        public static int GetVID(string name)
        {
        	string sql = "SELECT VID FROM CS_CLUBS WHERE name='"+EscapeSql(name)+"'";
        	return DBAccess.Connection.GetInt(sql, 0);
        }

        public static bool IsValidVID(string vid)
        {
            int id;
            // Non-numeric input returns false without touching the database. Parsing to int first
            // also means only a plain number is ever placed in the SQL.
            if (!int.TryParse(vid, out id))
                return false;
            string sql = "Select count(*) from cs_clubs where vid=" + id.ToString();
            return DBAccess.Connection.GetInt(sql,0) > 0;
        }


        /// <summary>
        /// Retrieves all Members associated with the given club
        /// </summary>
        /// <param name="vid">Id of the club whose members shall be returned</param>
        /// <returns>A List of Object.Member in the given club</returns>
        public static List<Member> GetMembersWithStartsByClub(int vid)
        {
            // Lists every membership of the club, with its person and club name, sorted by surname
            // and then first name. The name is built as "Name, Firstname" with SQLite's ||
            // concatenation.
            String sql = "SELECT CS_PERSONS.PID, CS_PERSONS.Name || ', ' || CS_PERSONS.Firstname AS Fullname, CS_MEMBERSHIPS.WKP, CS_CLUBS.Name AS ClubStr FROM ((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID)  WHERE CS_CLUBS.VID=" + vid.ToString() + " ORDER BY CS_PERSONS.Name, CS_PERSONS.Firstname";
            DataTable dbTable = DBAccess.Connection.GetDataTable(sql);

            List<Member> wkps = new List<Member>();
            foreach (DataRow r in dbTable.Rows)
            {
                // The unboxing casts need WKP, Fullname and ClubStr to come back as strings and
                // PID as an Int32. A NULL value or another numeric type makes the cast throw. A
                // new Club instance is built for each row, all with the same vid.
                Member member = new Member() { WKP=(string)r["WKP"], Name=(string)r["Fullname"], PID=(int)r["PID"], Club=new Club(vid, (string)r["ClubStr"], Club.Associations.BELTELIO)};
                wkps.Add(member);
            }

            dbTable.Clear();
            dbTable.Dispose();

            return wkps;
        }

        public static List<Club> GetAllFromChampionship()
        {
            List<Club> clubs = new List<Club>();
            // Returns only clubs with at least one start through a membership. The VID>0 filter
            // drops clubs with id zero or below, and the list is sorted by id.
            String stmt =
               "SELECT VID, Name " +
   "  FROM CS_CLUBS" +
        "  WHERE VID IN" +
        "  (SELECT VID FROM CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP=m.WKP)" +
        "  AND VID>0" +
        "  ORDER BY VID";
            DataTable dt = DBAccess.Connection.GetDataTable(stmt);
            foreach (DataRow row in dt.Rows)
            {
                clubs.Add(new Club(DBObjects.GetInt(row["VID"]), (string)row["Name"], Club.Associations.BELTELIO));
            }
            dt.Dispose();
            return clubs;
        }

        public static List<Club> GetAllFromStammdata()
        {
            List<Club> clubs = new List<Club>();
            // Same shape as GetAllFromChampionship, but covers every club with a positive VID,
            // whether or not it has starts.
            const String stmt = "SELECT VID, Name FROM CS_CLUBS WHERE VID>0 ORDER BY VID";
            DataTable dt = DBAccess.Connection.GetDataTable(stmt);
            foreach (DataRow row in dt.Rows)
            {
                clubs.Add(new Club(DBObjects.GetInt(row["VID"]), (string)row["Name"], Club.Associations.BELTELIO));
            }
            dt.Clear();
            dt.Dispose();
            return clubs;
        }


        public static List<String> GetClubNamesWithStarts()
        {
            List<String> clubs = new List<string>();
            // GROUP BY on the name yields each club name once, so two clubs sharing a name give a
            // single entry.
            String sql = "SELECT CS_CLUBS.name as Verein " +
                         "FROM (CS_STARTS INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP)"+
                         " INNER JOIN CS_CLUBS ON CS_MEMBERSHIPS.VID = CS_CLUBS.VID " +
                         "GROUP BY CS_CLUBS.name";
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                clubs.Add(row["Verein"].ToString());
            }
            dt.Dispose();
            return clubs;
        }

        public static List<String> GetClubNamesWithTeams()
        {
            List<String> clubs = new List<string>();
            // Only clubs with at least one row in CS_TEAMS appear, each name once.
            String sql = "SELECT c.name as Verein " +
                         "FROM CS_CLUBS c INNER JOIN CS_TEAMS t ON c.VID = t.VID " +
                         "GROUP BY c.name";
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                clubs.Add(row["Verein"].ToString());
            }
            dt.Dispose();
            return clubs;
        }

        public static DataTable GetAllClubs()
        {
            // Both joins are inner, so a club missing its print-options or address row is left
            // out. The caller owns the returned DataTable and must dispose it.
            String sql = "SELECT CS_CLUBS.VID, CS_CLUBS.Name, location, shortName, " +
                        "CS_ADDRESSES.name || ', ' || CS_ADDRESSES.firstname As person " +
                    "FROM (CS_CLUBS INNER JOIN CS_CLUBS_PRINT_OPTIONS ON CS_CLUBS.VID=CS_CLUBS_PRINT_OPTIONS.VID) INNER JOIN CS_ADDRESSES ON CS_CLUBS.VID=CS_ADDRESSES.VID " +
                    "ORDER BY CS_CLUBS.VID ASC";
            DataTable dbTable = DBAccess.Connection.GetDataTable(sql);
            return dbTable;
        }

        public static DataTable GetAdditionalInfos(int _vid)
        {
            // The German column aliases serve as display labels. The constant columns 'Kontakt'
            // and 'Bankverbindung' act as section headers between the address and bank fields. blz
            // is shown under BIC and ktonr under IBAN.
            string sql = "SELECT c.VID AS VereinsNr, c.Name AS Verein, c.location AS Standort, 'Kontakt' AS Kontakt, a.Name AS Name, a.Firstname AS Vorname, a.street AS Straße, a.PLZ AS PLZ, a.city AS Ort, a.tel AS Telefon, a.fax AS Fax, a.email AS EMail, 'Bankverbindung' AS Bankverbindung, a.institute AS Bankinstitut, a.BLZ AS BIC, a.ktonr AS IBAN, a.owner AS Inhaber, a.mandatref AS Mandatsreferenznr, a.mandatval AS Mandatsgültigkeit, a.paysmanual AS Zahlart " +
                "FROM CS_ADDRESSES a INNER JOIN CS_CLUBS c ON c.VID = a.VID WHERE c.VID=" + _vid.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            // The table is named after the club number when a row exists. If no row exists it
            // keeps its default name and is returned empty.
            if (dt.Rows.Count > 0)
                dt.TableName = dt.Rows[0]["VereinsNr"].ToString();
            return dt;
        }

        /// <summary>
        /// Writes the name, location, address and bank data of an existing club. It updates only,
        /// so rows missing for this VID are not created.
        /// </summary>
        public static void SaveAdditionalInfos(Club _club)
        {
            string sql = "UPDATE CS_CLUBS " +
                "   SET name=?, location=? WHERE VID=" + _club.VID.ToString();
            // The as-cast gives null if the connection does not produce an SQLiteCommand, and the
            // next line then throws.
            SQLiteCommand cmd = DBAccess.Connection.CreateCommand(sql) as SQLiteCommand;
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Label));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Location));
            cmd.ExecuteNonQuery();
            cmd.Dispose();

            // The ? placeholders are positional. The 15 Add calls below must follow the exact
            // column order here (name through mandatval), or values land in the wrong columns.
            sql = "UPDATE CS_ADDRESSES SET name=?, firstname=?, street=?, plz=?, city=?, tel=?, fax=?, email=?, institute=?, " +
                "blz=?, ktonr=?, owner=? ,paysmanual=? , mandatref=? ,mandatval=? WHERE VID=" + _club.VID.ToString();
            cmd = DBAccess.Connection.CreateCommand(sql) as SQLiteCommand;
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.Name));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.Firstname));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.Street));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.ZipCode));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.City));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.Telefone));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.Fax));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.Adress.EMail));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.BankData.Institution));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.BankData.BankCode));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.BankData.AccountNo));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.BankData.Owner));
            // Matches InsertClub: Ueberweisung is stored as true, and every other method as false.
            cmd.Parameters.Add(new SQLiteParameter(DbType.Boolean, _club.BankData.PaymentMethod == BankData.PaymentMethods.Ueberweisung));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.BankData.MandateIdentification));
            cmd.Parameters.Add(new SQLiteParameter(DbType.String, (object)_club.BankData.MandateDateOfSignature));
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }


        /// <summary>
        /// Maps each contest code to the number of starts from this club's members in that contest.
        /// SortedList orders its keys by its own comparer, whatever order the SQL returns.
        /// </summary>
        public static SortedList GetClubStartsCount(int vid)
        {
            SortedList list = new SortedList();

            string sql = 
                "SELECT c.con_code, Count(s.SID) AS Anzahl " +
                "  FROM CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP" + 
                "       INNER JOIN V_CS_CONTESTS c ON s.CON_ID=c.CON_ID "+
                " WHERE m.VID=" + vid.ToString() + " "+
                " GROUP BY c.con_code "+
                " ORDER BY c.con_code";
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow r in dt.Rows)
                list.Add(r["con_code"], r["Anzahl"]);

            dt.Dispose();
            return list;
        }

        public static SortedList GetClubTeamsCount(int vid)
        {
            // Same mapping as GetClubStartsCount, but it counts the club's teams per contest code
            // instead of its starts.
            string sql = "SELECT c.con_code, Count(*) AS Anzahl FROM CS_TEAMS t INNER JOIN V_CS_CONTESTS c ON t.CON_ID=c.CON_ID WHERE VID=" + vid.ToString() + " GROUP BY c.con_code ORDER BY c.con_code";
            SortedList list = new SortedList();

            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow r in dt.Rows)
            {
                list.Add(r["con_code"], r["Anzahl"]);
            }

            dt.Dispose();
            return list;
        }


        public static string GetClubMembersCount(int vid)
        {
            // Returns the count as text. A failed query also gives "0".
            return DBAccess.Connection.GetInt("SELECT count(*) FROM CS_Memberships where CS_Memberships.vid = " + vid.ToString(), 0).ToString();
        }

        public static string GetClubAddress(int vid)
        {
            string str = "";
            String sql = "SELECT CS_ADDRESSES.Name AS Name, CS_ADDRESSES.Firstname AS Vorname, CS_ADDRESSES.street AS Straße, CS_ADDRESSES.PLZ AS PLZ, CS_ADDRESSES.city AS Ort FROM CS_ADDRESSES INNER JOIN CS_CLUBS ON CS_ADDRESSES.VID = CS_CLUBS.VID WHERE CS_CLUBS.VID="+vid.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                // Joins first name, name, street, zip code and city with single spaces. For
                // example, F, N, S, P and O give "F N S P O". Empty fields leave double spaces,
                // and a missing club gives "".
                str = dt.Rows[0]["Vorname"].ToString() + " " + dt.Rows[0]["Name"].ToString() + " " + dt.Rows[0]["Straße"].ToString() + " " + dt.Rows[0]["PLZ"].ToString() + " " + dt.Rows[0]["Ort"].ToString();
            }
            return str;
        }
        public static ContactAddress GetClubAddressObject(int vid)
        {
            ContactAddress adress = new ContactAddress();
            string sql = "SELECT CS_ADDRESSES.Name AS Name, CS_ADDRESSES.Firstname AS Vorname, CS_ADDRESSES.street AS Straße, CS_ADDRESSES.PLZ AS PLZ, CS_ADDRESSES.city AS Ort FROM CS_ADDRESSES INNER JOIN CS_CLUBS ON CS_ADDRESSES.VID = CS_CLUBS.VID WHERE CS_CLUBS.VID=" + vid.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                adress.Firstname = dt.Rows[0]["Vorname"].ToString();
                adress.Name = dt.Rows[0]["Name"].ToString();
                adress.Street = dt.Rows[0]["Straße"].ToString();
                adress.ZipCode = dt.Rows[0]["PLZ"].ToString();
                adress.City = dt.Rows[0]["Ort"].ToString();
            }
            else adress = null;
            return adress;
        }

        public static string GetClubName(string club_id)
        {
            int id;
            // Returns null both for a non-numeric id and, through GetString's fallback, for an
            // unknown club.
            if (!int.TryParse(club_id, out id))
                return null;
            string sql = "SELECT name FROM CS_CLUBS WHERE VID=" + id.ToString();
            return DBAccess.Connection.GetString(sql, null);
        }

        public static BankData GetClubBankObject(int _vid)
        {
            BankData b = new BankData();
            string sql = "SELECT CS_ADDRESSES.institute AS Institut, CS_ADDRESSES.blz AS BLZ, CS_ADDRESSES.ktonr AS Konto, CS_ADDRESSES.owner AS Inhaber, " +
                "CS_ADDRESSES.mandatref AS mandatref, CS_ADDRESSES.mandatval AS mandatval " +
                "FROM CS_ADDRESSES INNER JOIN CS_CLUBS ON CS_ADDRESSES.VID = CS_CLUBS.VID WHERE CS_CLUBS.VID=" + _vid.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            // PaymentMethod is not read here. The method returns null when no address row exists.
            if (dt.Rows.Count > 0)
            {
                b.AccountNo = dt.Rows[0]["Konto"].ToString();
                b.BankCode = dt.Rows[0]["BLZ"].ToString();
                b.Institution = dt.Rows[0]["Institut"].ToString();
                b.Owner = dt.Rows[0]["Inhaber"].ToString();
                //Sepa
                b.MandateIdentification = dt.Rows[0]["mandatref"].ToString();
                b.MandateDateOfSignature = dt.Rows[0]["mandatval"].ToString();
            }
            else
                b = null;
            return b;
        }

        public static List<Club> GetAllClubsAsObject()
        {
            // Unlike GetAllFromStammdata, this includes clubs with VID zero or below.
            string sql = "SELECT VID, name as Verein FROM CS_CLUBS ORDER BY VID";
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            List<Club> clubs = new List<Club>();
            foreach (DataRow r in dt.Rows) {
                // The column is selected as VID but read as "vid". DataTable column lookup falls
                // back to a case-insensitive match, so this resolves.
                clubs.Add(new Club(DBObjects.GetInt(r["vid"]), r["Verein"].ToString(), Club.Associations.BELTELIO));
            }

            dt.Dispose();
            return clubs;
        }
        /// <summary>
        /// Builds a full Club with address and bank data from a single joined row. Returns null
        /// when the club or its address row is missing.
        /// </summary>
        public static Club GetClubObject(int vid)
        {
            Club club = null;
            string sql = "SELECT CS_CLUBS.Name AS Verein, CS_ADDRESSES.Name AS Name, CS_ADDRESSES.Firstname AS Vorname, CS_ADDRESSES.street AS Straße, CS_ADDRESSES.PLZ AS PLZ, CS_ADDRESSES.city AS Ort," +
                "CS_ADDRESSES.tel AS Telefon, CS_ADDRESSES.fax AS Fax, CS_ADDRESSES.email AS EMail, " +
                "CS_ADDRESSES.institute AS Institut, CS_ADDRESSES.blz AS BLZ, CS_ADDRESSES.ktonr AS Konto, CS_ADDRESSES.owner AS Inhaber, " +
                "CS_ADDRESSES.mandatref AS mandatref, CS_ADDRESSES.mandatval AS mandatval, CS_ADDRESSES.paysmanual AS paysmanual " +
                "FROM CS_ADDRESSES INNER JOIN CS_CLUBS ON CS_ADDRESSES.VID = CS_CLUBS.VID WHERE CS_CLUBS.VID=" + vid.ToString();

            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                club = new Club(Club.Associations.BELTELIO);
                club.VID = vid;
                club.Label = dt.Rows[0]["Verein"].ToString();

                club.Adress = new ContactAddress();
                club.Adress.Firstname = dt.Rows[0]["Vorname"].ToString();
                club.Adress.Name = dt.Rows[0]["Name"].ToString();
                club.Adress.Street = dt.Rows[0]["Straße"].ToString();
                club.Adress.ZipCode = dt.Rows[0]["PLZ"].ToString();
                club.Adress.City = dt.Rows[0]["Ort"].ToString();
                club.Adress.Telefone = dt.Rows[0]["Telefon"].ToString();
                club.Adress.Fax = dt.Rows[0]["Fax"].ToString();
                club.Adress.EMail = dt.Rows[0]["EMail"].ToString();

                club.BankData = new BankData();
                club.BankData.AccountNo = dt.Rows[0]["Konto"].ToString();
                club.BankData.BankCode = dt.Rows[0]["BLZ"].ToString();
                // Iban and Bic are filled from the same columns as AccountNo and BankCode, so both
                // pairs hold identical values.
                club.BankData.Iban = dt.Rows[0]["Konto"].ToString();
                club.BankData.Bic = dt.Rows[0]["BLZ"].ToString();
                club.BankData.Institution = dt.Rows[0]["Institut"].ToString();
                club.BankData.Owner = dt.Rows[0]["Inhaber"].ToString();
                // Boolscher Wert von SQLite '0' oder '1'. Ist dies '1' so wird manuell gezahlt.
                club.BankData.PaymentMethod = DBObjects.GetBoolean(dt.Rows[0]["paysmanual"]) ? BankData.PaymentMethods.Ueberweisung : BankData.PaymentMethods.Einzug;
                //Sepa
                club.BankData.MandateIdentification = dt.Rows[0]["mandatref"].ToString();
                club.BankData.MandateDateOfSignature = dt.Rows[0]["mandatval"].ToString();
            }

            return club;
        }

        internal static bool PaysManual(int _vid)
        {
            return DBAccess.Connection.GetBoolean("SELECT paysmanual FROM CS_ADDRESSES where VID=" + _vid.ToString());
        }

        /// <summary>
        /// A non-numeric id is ignored silently. bool.ToString yields True or False, which is
        /// embedded unquoted as a literal, not as a string.
        /// </summary>
        internal static void SetPayMethode(string sVid, bool bPaysManual) {
            int vid;
            if (!int.TryParse(sVid, out vid))
                return;
            string sql = "UPDATE CS_ADDRESSES SET paysmanual=" + bPaysManual.ToString() + " WHERE VID=" + vid.ToString();
            DBAccess.Connection.Execute(sql);
        }
        /// <summary>
        /// Holt aus der Datenbank alle Clubs, welche in der Zahlart Auto zuverlässig gesetzt werden können.
        /// </summary>
        /// <returns>Liste mit allen gesetzten Clubs</returns>
        internal static List<Club> SetAutoPay() {

            List<Club> autopaylist = new List<Club>();
            // Selects clubs whose account number, bank code, institute and owner are all
            // non-empty. length(NULL) is NULL, so NULL columns fail the test as well.
            string sql = "SELECT a.VID as vid, "+
                "c.name as clubname " +
                "FROM CS_CLUBS c INNER JOIN CS_ADDRESSES a ON c.VID = a.VID " +
                "WHERE length(a.ktonr)>0 " +
                "AND length(a.blz)>0 " +
                "AND length(a.institute)>0 " +
                "AND length(a.owner)>0";

            // Soll autoutopay anwenden
            DataTable setautopayclubs = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow dr in setautopayclubs.Rows) {
                autopaylist.Add(new Club(int.Parse(dr["vid"].ToString()), dr["clubname"].ToString(), Club.Associations.BELTELIO));
                // Each qualifying club is switched to automatic payment (paysmanual false) with
                // its own UPDATE, while the rows are being read.
                DBAccess.Connection.Execute("UPDATE CS_ADDRESSES SET paysmanual=" + false.ToString() + " WHERE VID=" + dr["vid"].ToString());
            }
            return autopaylist;
         }
        /// <summary>
        /// Returns clubs flagged for manual payment, with only VID set on each Club. Rows where
        /// paysmanual is NULL match neither this query nor GetAutoPayClubs.
        /// </summary>
        internal static List<Club> GetManualPayClubs() {
            List<Club> manualPayClubs = new List<Club>();
            string sql = "SELECT a.VID as vid " +
                "FROM CS_CLUBS c INNER JOIN CS_ADDRESSES a ON c.VID = a.VID " +
                "WHERE paysmanual = true";
            DataTable setAutoPaySetClubs = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow dr in setAutoPaySetClubs.Rows) {
                    // int.Parse throws if a VID column holds something other than an integer.
                    manualPayClubs.Add(new Club(Club.Associations.BELTELIO) { VID = int.Parse(dr["vid"].ToString()) });
            }
            return manualPayClubs;
        }
        /// <summary>
        /// Counterpart of GetManualPayClubs for paysmanual false. Again, only VID is populated.
        /// </summary>
        internal static List<Club> GetAutoPayClubs()
        {
            List<Club> autopaylist = new List<Club>();
            string sql = "SELECT a.VID as vid " +
                "FROM CS_CLUBS c INNER JOIN CS_ADDRESSES a ON c.VID = a.VID " +
                "WHERE paysmanual = false";
            DataTable setautopayclubs = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow dr in setautopayclubs.Rows)
            {
                autopaylist.Add(new Club(Club.Associations.BELTELIO) { VID = int.Parse(dr["vid"].ToString()) });
            }
            return autopaylist;
        }

        /// <summary>
        /// Marks every address row as manual payment, with no WHERE clause. Calling SetAutoPay
        /// afterwards leaves automatic payment on only the clubs with complete bank data.
        /// </summary>
        internal static void ResetPayment() {
            string sql = "UPDATE CS_ADDRESSES SET paysmanual=" + true.ToString();
            DBAccess.Connection.Execute(sql);
        }

        public static string GetBankdataString(int _vid)
        {
            string sql = "SELECT CS_ADDRESSES.institute AS Institut, CS_ADDRESSES.blz AS BLZ, CS_ADDRESSES.ktonr AS Konto, CS_ADDRESSES.owner AS Inhaber " +
                "FROM CS_ADDRESSES INNER JOIN CS_CLUBS ON CS_ADDRESSES.VID = CS_CLUBS.VID WHERE CS_CLUBS.VID=" + _vid.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                // All four fields empty yields "" rather than a string of bare separators.
                if (dt.Rows[0]["Inhaber"].ToString().Length == 0 &&
                    dt.Rows[0]["Institut"].ToString().Length == 0 &&
                    dt.Rows[0]["Konto"].ToString().Length == 0 &&
                    dt.Rows[0]["BLZ"].ToString().Length == 0)
                    return "";
                // Produces "Owner, Institute, Kto: Account, BLZ: Code". If only some fields are
                // empty, the separators remain, e.g. ", Bank, Kto: 1, BLZ: 2".
                return dt.Rows[0]["Inhaber"].ToString() + ", " +
                    dt.Rows[0]["Institut"].ToString() + ", Kto: " +
                    dt.Rows[0]["Konto"].ToString() + ", BLZ: " +
                    dt.Rows[0]["BLZ"].ToString();
            }
            return "";
        }

        internal static DataTable GetByPerson(int pid)
        {
            // Returns the WKP and club id of each membership of the person. The caller owns the
            // returned DataTable.
            string sql = "SELECT CS_MEMBERSHIPS.WKP, CS_MEMBERSHIPS.VID FROM CS_PERSONS INNER JOIN CS_MEMBERSHIPS ON CS_PERSONS.PID = CS_MEMBERSHIPS.PID WHERE CS_PERSONS.PID=" + pid.ToString() + ";";
            return DBAccess.Connection.GetDataTable(sql);
        }
    }
}
