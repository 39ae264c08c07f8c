/*
 * Builds championship statistics from the database: medal tables per club for single, junior and
 * team contests, and counts of starts with and without a result, per discipline and per club, plus
 * lists of the starts that lack one. The medal tables walk the allowed contests from
 * ContestControl and read each contest's ranked starts or teams through DB_Starter or DB_Teams.
 * They tally gold, silver and bronze into one MedalTableEntry per club label, then sort with
 * SingleMedalTableComparer. The fault statistics run SQL through DBAccess.Connection, and all but
 * GetFaultClubStarterList leave out starts whose renounce value equals the current licence type's
 * number. Every method is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.compare;
using de.allalia.ChampionSeries.Modules.Configurator.data.statistics;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    /// <summary>
    /// Holds only static methods and a private nested comparer, so it is never instantiated; every
    /// result is built fresh from the database on each call.
    /// </summary>
    class DB_Statistics
    {
        #region medal table

        /// <summary>
        /// Erstellt eine Medaillenwertung fr Einzeldisziplinen. Mitgliedschaften (oder
        /// Vereine) die weiter am Wettbewerb teilgenommen haben werden ignoriert. Zudem
        /// wird auch nichts angezeigt, wenn niemand auf dem Podium stand.
        /// </summary>
        /// <returns>Eine Medaillenwertung nach Vereinen gegliedert.</returns>
        public static List<MedalTableEntry> GetSingleMedalTable()
        {
            // Set when the current starter's club already has an entry, and reset after each
            // counted starter so the next starter starts the club search anew.
            bool found = false;

            MedalTableEntry entry;

            List<MedalTableEntry> mtlist = new List<MedalTableEntry>();
            List<Starter2> contestStarters;

            // SID of the previous counted starter, used for tie detection; it is declared outside
            // the contest loop, so the first starter of a contest is compared against the last
            // counted starter of the previous contest, and in the first contest against 0.
            int lastStarterID = 0;

            foreach (Contest contest in ContestControl.GetAllowedContestsWithoutForwarded(null))//Alle freigegebenen Disziplinen durchgehen
            {
                // The place counting treats the first start in this list as place 1, so it relies
                // on the ranked order that GetStartsOrderedByResult returns.
                contestStarters = DB_Starter.GetStartsOrderedByResult(contest.CON_ID, false, false, false, false, false, false, false, false, false);
                // position counts the counted starters of this contest from 1 on; place is the
                // place awarded and lags behind position when starters tie.
                int place = 1;
                int position = 1;
                foreach (Starter2 start in contestStarters)
                {
                    // Starters flagged NZQ are skipped entirely: they take no position, do not
                    // become the previous starter for the tie check and earn no medal.
                    if (!start.NZQ)
                    {
                        // A starter whose FullEqualSIDs holds the previous starter's SID tied with
                        // them, so the place is kept to give both the same place; otherwise the
                        // place follows the running position.
                        // Example: the second starter ties the first, place stays 1, both get
                        // gold, and the next starter gets place 3 (bronze, no silver).
                        if (!start.FullEqualSIDs.Contains(lastStarterID))//vorher schon Startpltze vergeben
                        {
                            place = position;
                        }
                        lastStarterID = start.SID;
                        // Entries are matched by club label with string CompareTo, which is
                        // culture-sensitive; since an entry is only added once it holds a medal,
                        // there is at most one entry per label, so at most one matches.
                        foreach (MedalTableEntry med in mtlist)//wurde der Verein schon mal bercksichtigt?
                        {
                            if (start.Club.Label.CompareTo(med.Clubname) == 0)
                            {
                                found = true;
                                // Places above 3 match no case and change nothing, which is how
                                // starters outside the podium are ignored for clubs already
                                // listed.
                                switch (place)
                                {
                                    case 1:
                                        med.Gold++;
                                        break;
                                    case 2:
                                        med.Silver++;
                                        break;
                                    case 3:
                                        med.Bronze++;
                                        break;
                                }
                            }
                        }
                        if (!found)//Wenn nicht neuen MedalTableEntry anlegen
                        {
                            entry = new MedalTableEntry(start.Club.Label);
                            switch (place)
                            {
                                case 1:
                                    entry.Gold = 1; break;
                                case 2:
                                    entry.Silver = 1; break;
                                case 3:
                                    entry.Bronze = 1; break;
                            }
                            // A new club whose starter placed 4th or lower gets no entry yet; a
                            // later medal of that club in any contest creates it.
                            if (entry.MedalCount > 0)//keine Mitglieder ohne Medaille anzeigen
                            {
                                mtlist.Add(entry);
                            }
                        }
                        found = false;
                        position++;
                        // Stops after the third counted starter unless that starter has tied SIDs.
                        // Example: starters 3 and 4 tie; after starter 3 position is 4 but the tie
                        // list is not empty, so starter 4 keeps place 3 and also gets bronze.
                        // Position then passes 4, the check never fires again, and the rest of the
                        // list is walked with places of 5 or more and no medal.
                        if (position == 4 && start.FullEqualSIDs.Count == 0)
                        {
                            break;
                        }
                    }
                }

            }
            // Ranks clubs by gold, then silver, then bronze, best first.
            IComparer<MedalTableEntry> myComparer = new SingleMedalTableComparer();
            mtlist.Sort(myComparer);
            return mtlist;
        }

        /// <summary>
        /// Erstellt eine Medaillenwertung fr Einzeldisziplinen bei Jugenddisziplinen. Mitgliedschaften (oder
        /// Vereine) die weiter am Wettbewerb teilgenommen haben, werden ignoriert. Zudem
        /// wird auch nichts angezeigt, wenn niemand auf dem Podium stand.
        /// Es werden nur Jugenddisziplinen zugelassen.
        /// </summary>
        /// <returns>Eine Medaillenwertung nach Vereinen gegliedert.</returns>
        public static List<MedalTableEntry> GetYouthMedalTable()
        {
            bool found = false;

            MedalTableEntry entry;
            List<MedalTableEntry> mtlist = new List<MedalTableEntry>();
            List<Starter2> contestList;
            // Shared across all contests just as in GetSingleMedalTable, including across the
            // non-junior contests that are skipped, since those never update it.
            int lastStarterID = 0;

            foreach (Contest contest in ContestControl.GetAllowedContestsWithoutForwarded(null))//Alle freigegebenen Disziplinen durchgehen
            {
                // Only contests whose class type is JUNIOR take part in this table.
                if (contest.Class.Type == CSClass.ClassType.JUNIOR)
                {
                    // From here the place, tie and podium logic is the same as in
                    // GetSingleMedalTable, applied to the junior contest's ranked starts.
                    contestList = DB_Starter.GetStartsOrderedByResult(contest.CON_ID, false, false, false, false, false, false, false, false, false);
                    int place = 1;
                    int position = 1;
                    foreach (Starter2 start in contestList)
                    {
                        if (!start.NZQ)
                        {
                            if (!start.FullEqualSIDs.Contains(lastStarterID))//vorher schon Startpltze vergeben
                            {
                                place = position;
                            }
                            lastStarterID = start.SID;
                            foreach (MedalTableEntry med in mtlist)//wurde der Verein schon mal bercksichtigt?
                            {
                                if (start.Club.Label.CompareTo(med.Clubname) == 0)
                                {
                                    found = true;
                                    switch (place)
                                    {
                                        case 1:
                                            med.Gold++;
                                            break;
                                        case 2:
                                            med.Silver++;
                                            break;
                                        case 3:
                                            med.Bronze++;
                                            break;
                                    }
                                }
                            }
                            if (!found)//Wenn nicht neuen MedalTableEntry anlegen
                            {
                                entry = new MedalTableEntry(start.Club.Label);
                                switch (place)
                                {
                                    case 1:
                                        entry.Gold = 1; break;
                                    case 2:
                                        entry.Silver = 1; break;
                                    case 3:
                                        entry.Bronze = 1; break;
                                }
                                if (entry.MedalCount > 0)//keine Mitglieder ohne Medaille anzeigen
                                {
                                    mtlist.Add(entry);
                                }
                            }
                            found = false;
                            position++;
                            if (position == 4 && start.FullEqualSIDs.Count == 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            IComparer<MedalTableEntry> myComparer = new SingleMedalTableComparer();
            mtlist.Sort(myComparer);
            return mtlist;
        }

        /// <summary>
        /// Erstellt eine Medaillenwertung fr Mannschaftswettbewerbe. Vereine die weiter 
        /// am Wettbewerb teilgenommen haben werden ignoriert. Zudem
        /// wird auch nichts angezeigt, wenn niemand auf dem Podium stand.
        /// </summary>
        /// <returns>Eine Medaillenwertung nach Vereinen gegliedert.</returns>
        public static List<MedalTableEntry> GetTeamsMedalTable()
        {
            bool found = false;

            MedalTableEntry entry;
            List<MedalTableEntry> mtlist = new List<MedalTableEntry>();

            // When TeamNZQManual is set, teams are filtered on the team-level TEAM_NZQ column in
            // SQL; otherwise every team of the contest is loaded and teams with an NZQ starter are
            // dropped in code below.
            bool nzq = ChampionshipControl.Instance.TeamNZQManual;
            List<Team> contestTeamList;

            foreach (Contest contest in ContestControl.GetAllowedContestsWithoutForwarded(null))//Alle freigegebenen Disziplinen durchgehen
            {
                contestTeamList = new List<Team>();

                //Nur bewertete Wertungsteams zur Bildung von Platzierungen hinzuziehen (keine NZQs oder unvollstndigen Teilnehmer
                string where = DB_Teams.TeamColumn.CON_ID + "=" + contest.CON_ID + " ";

                if (nzq)
                    where += " AND " + DB_Teams.TeamColumn.TEAM_NZQ + "=False ";


                // The SQL order only decides the order teams are loaded in; places come from the
                // TeamResultComparer sort that follows.
                string order_by = "ORDER BY " + DB_Teams.TeamColumn.TEAM_NZQ + " DESC, " + DB_Teams.TeamColumn.TEAM_EQUALPLACE;
                foreach (Team t in DB_Teams.GetTeamsByFilter(where, order_by, false, false, false)) {
                    // Only full teams count: at least MaxSize starters, every starter with a
                    // result and none disqualified.
                    if (t.Starter.Count >= t.MaxSize && !t.ContainsStarterWithoutResult() && !t.ContainsDisqualifiedStarter()) {
                        if ((nzq) || (!t.ContainsStarterNZQ())) {
                            contestTeamList.Add(t);
                        }
                    }
                }

                // The sorted order alone decides the podium, so the first team in it gets gold.
                contestTeamList.Sort(new TeamResultComparer());

                int place = 1;
                // Medals go strictly by index after sorting, 0 gold, 1 silver and 2 bronze, with
                // no tie handling; a contest with two qualifying teams awards only gold and
                // silver, and one with none awards nothing.
                for (int i = 0; i < contestTeamList.Count && i < 3; i++)
                {
                    Team t = contestTeamList[i];
                    foreach (MedalTableEntry med in mtlist)//wurde der Verein schon mal bercksichtigt?
                    {
                        if (t.Club.Label.CompareTo(med.Clubname) == 0)
                        {
                            found = true;
                            switch (place)
                            {
                                case 1:
                                    med.Gold++;
                                    break;
                                case 2:
                                    med.Silver++;
                                    break;
                                case 3:
                                    med.Bronze++;
                                    break;
                            }
                        }
                    }
                    if (!found)//Wenn nicht neuen MedalTableEntry anlegen
                    {
                        entry = new MedalTableEntry(t.Club.Label);
                        switch (place)
                        {
                            case 1:
                                entry.Gold = 1; break;
                            case 2:
                                entry.Silver = 1; break;
                            case 3:
                                entry.Bronze = 1; break;
                        }
                        // Each of the first three teams has a place from 1 to 3, so every new
                        // entry holds a medal and needs no MedalCount check.
                        mtlist.Add(entry);
                    }
                    found = false;
                    // place is set back to 1 at the start of each contest, so it always equals the
                    // loop index plus one.
                    place++;
                }
            }
            IComparer<MedalTableEntry> myComparer = new SingleMedalTableComparer();
            mtlist.Sort(myComparer);
            return mtlist;
        }
        
        /// <summary>
        /// Hilfsklasse zum sortieren der Medaillenwertung
        /// </summary>
        private class SingleMedalTableComparer : IComparer<MedalTableEntry>
        {
            /// <summary>
            /// Returns a negative value when x should come first, which sorts by gold, then silver,
            /// then bronze, all descending. Example: x with 2 gold against y with 1 gold, 5 silver
            /// and 3 bronze returns -1, so x ranks above y despite fewer medals in total. Equal
            /// counts return 0, and List.Sort is not stable, so the order of such clubs is not
            /// fixed.
            /// </summary>
            public int Compare(MedalTableEntry x, MedalTableEntry y)
            {
                if (x.Gold == y.Gold)
                {
                    if (x.Silver == y.Silver)
                    {
                        if (x.Bronze == y.Bronze)
                        {
                            return 0;
                        }
                        else if (x.Bronze > y.Bronze)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if (x.Silver > y.Silver)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (x.Gold > y.Gold)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        #endregion

        #region Auswertungen zu Wertungsfehlern
        /// <summary>
        /// Ermittelt je Disziplin die Anzahl aller Starts und die Anzahl der Starts mit Ergebnis.
        /// </summary>
        public static List<FaultRateEntry> GetFaultDisciplineStatistic()
        {            
            List<FaultRateEntry> list = new List<FaultRateEntry>();
            // Groups starts by discipline: totalcount counts the non-null results, and
            // presentcount, a correlated subquery on the same DIS_ID, counts the starts with a
            // result above 0. Both leave out starts whose renounce equals the current licence type
            // number. The || operator joins code and label into one display name, and rows are
            // ordered by discipline group and code.
            string sql = "SELECT " +
                        "    c.DIS_ID, " +
                        "    (DIS_Code || ' ' || DIS_label) as discipline, " +
                        "    Count(sr.result) AS totalcount, " +
                        "    ( " +
                        "        SELECT count(*) " +
                        "        FROM CS_STARTS s2 " +
                        "           INNER JOIN V_CS_CONTESTS c2 ON s2.CON_ID = c2.CON_ID " +
                        "           INNER JOIN CS_START_RESULT sr2 ON s2.SID = sr2.SID AND sr2.result > 0 " +
                        "        WHERE c2.dis_id=c.dis_id " +
                        "           AND s2.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType +
                        "    ) as presentcount " +
                        "FROM CS_STARTS s " +
                        "    INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                        "    INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID " +
                        "    INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID " +
                        "WHERE s.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType +
                        " GROUP BY c.DIS_ID, c.dis_label " +
                        "ORDER BY d.group_id, c.DIS_Code";

            DataTable dataTable = DBAccess.Connection.GetDataTable(sql);

            foreach (DataRow row in dataTable.Rows)
            {
                String name = (row["discipline"]).ToString();
                // Counts are read through DBObjects.GetInt rather than cast directly from the
                // DataRow values.
                int totalCount = DBObjects.GetInt(row["totalcount"]);
                int presentCount = DBObjects.GetInt(row["presentcount"]);
                list.Add(new FaultRateEntry(name, totalCount, presentCount));
            }
            // The table is disposed once all rows are copied into FaultRateEntry objects, so no
            // DataRow is kept past this point.
            dataTable.Dispose();

            return list;
        }

        /// <summary>
        /// Builds one row per club, in VID order, with the number of starts with a result of its
        /// members, leaving out starts whose renounce equals the current licence type number; the
        /// present count is then added per club.
        /// </summary>
        public static List<FaultRateEntry> GetFaultClubStatistic()
        {

            List<FaultRateEntry> list = new List<FaultRateEntry>();
            string sql_query = "SELECT CS_CLUBS.VID as vid, (CS_CLUBS.VID || ' ' || CS_CLUBS.name) as club, Count(CS_START_RESULT.result) AS anzahlges FROM " +
                        "CS_CLUBS INNER JOIN ((CS_STARTS INNER JOIN CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID) INNER JOIN CS_MEMBERSHIPS ON " +
                        "CS_STARTS.WKP = CS_MEMBERSHIPS.WKP) ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID " +
                        "WHERE CS_STARTS.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType +
                        " GROUP BY CS_CLUBS.name, CS_CLUBS.VID ORDER BY CS_CLUBS.VID;";
            DataTable dataTable = DBAccess.Connection.GetDataTable(sql_query);
            foreach (DataRow row in dataTable.Rows)
            {
                // int.Parse reads the count's text form; PresentCount starts at 0 and is filled by
                // the next query.
                FaultRateEntry frec = new FaultRateEntry((row["club"]).ToString(), int.Parse((row["anzahlges"]).ToString()), 0);
                // One extra query per club row; the default of 0 is passed to GetInt for the case
                // the query yields no value.
                frec.PresentCount = DBAccess.Connection.GetInt("SELECT Count(CS_START_RESULT.result) AS Anzahlvonresult FROM CS_CLUBS INNER JOIN ((CS_STARTS INNER JOIN CS_START_RESULT ON CS_STARTS.SID = " +
                        "CS_START_RESULT.SID) INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = CS_MEMBERSHIPS.WKP) ON CS_CLUBS.VID " +
                        "= CS_MEMBERSHIPS.VID where CS_START_RESULT.result > 0 and CS_CLUBS.VID =" + (row["vid"]).ToString() +
                        " and CS_STARTS.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType +
                        " GROUP BY CS_CLUBS.name, CS_CLUBS.VID ORDER BY CS_CLUBS.VID;", 0);
                list.Add(frec);
            }
            // Disposed after the loop because the per-club queries run while the rows are still
            // being read.
            dataTable.Dispose();

            return list;
        }

        /// <summary>
        /// Lists each start whose result is below 1 with its club, starter name and contest,
        /// ordered by club VID, family name, first name and discipline. This query has no renounce
        /// condition, so its rows are not filtered by it.
        /// </summary>
        public static List<Starter2> GetFaultClubStarterList()
        {
            List<Starter2> list = new List<Starter2>();
            string sql_query = "SELECT CS_CLUBS.VID, CS_CLUBS.name as club, (CS_PERSONS.firstname || ' ' || CS_PERSONS.name) as startername, CS_CONTESTS.CON_ID FROM (((CS_CLUBS INNER JOIN ((CS_STARTS INNER JOIN " +
                        "CS_START_RESULT ON CS_STARTS.SID = CS_START_RESULT.SID) INNER JOIN CS_MEMBERSHIPS ON CS_STARTS.WKP = " +
                        "CS_MEMBERSHIPS.WKP) ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID) INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID " +
                        "= CS_PERSONS.PID) INNER JOIN CS_CONTESTS ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID) INNER JOIN CS_DISCIPLINES " +
                        "ON CS_CONTESTS.DIS_ID = CS_DISCIPLINES.DIS_ID WHERE CS_START_RESULT.result<1 ORDER BY CS_CLUBS.VID, CS_PERSONS.name, CS_PERSONS.firstname, CS_DISCIPLINES.DIS_ID";

            DataTable dataTable = DBAccess.Connection.GetDataTable(sql_query);
            foreach (DataRow row in dataTable.Rows)
            {
                // Each Starter2 is only partly filled: just Contest, Club and Name are set.
                Starter2 s = new Starter2();
                // The contest comes from ContestControl by the CON_ID of the row, not from the
                // query's columns.
                s.Contest = ContestControl.Get(DBObjects.GetInt(row["CON_ID"]));
                // Enum.Parse accepts the numeric string "0" and yields the Associations value
                // whose number is 0; the association is not read from the database.
                s.Club = new Club(DBObjects.GetInt(row["VID"]), row["club"].ToString(), (Club.Associations)Enum.Parse(typeof(Club.Associations),"0"));
                s.Name = row["startername"].ToString();
                list.Add(s);
            }
            dataTable.Dispose();
            return list;
        }

        /// <summary>
        /// Lists each start whose result is below 1, leaving out starts whose renounce equals the
        /// current licence type number, with its contest, club and starter name.
        /// </summary>
        public static List<Starter2> GetFaultDisciplineStarterList()
        {
            List<Starter2> list = new List<Starter2>();

            // Ordered by discipline group and code like GetFaultDisciplineStatistic, then by
            // family and first name, so the list follows the same discipline order as the
            // statistic.
            string sql_query = "SELECT " +
                    "    c.CON_ID, v.VID, v.name as club, (p.firstname || ' ' || p.name) as startername " +
                    "FROM CS_STARTS s " +
                    "    INNER JOIN CS_START_RESULT sr ON s.SID = sr.SID " +
                    "    INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP " +
                    "    INNER JOIN CS_CLUBS v ON v.VID = m.VID " +
                    "    INNER JOIN CS_PERSONS p ON m.PID = p.PID " +
                    "    INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
                    "    INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID " +
                    "WHERE sr.result<1 AND s.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType +
                    " ORDER BY d.group_id, c.DIS_Code, p.name, p.firstname";
            

            DataTable dataTable = DBAccess.Connection.GetDataTable(sql_query);
            foreach (DataRow row in dataTable.Rows)
            {
                Starter2 s = new Starter2();
                s.Contest = ContestControl.Get(DBObjects.GetInt(row["CON_ID"]));
                // As in GetFaultClubStarterList, the club is built with the association whose
                // number is 0 rather than one taken from the row.
                s.Club = new Club(DBObjects.GetInt(row["VID"]), row["club"].ToString(), (Club.Associations)Enum.Parse(typeof(Club.Associations), "0"));
                s.Name = row["startername"].ToString();
                list.Add(s);
            }
            dataTable.Dispose();

            return list;
        }
        #endregion
    }
}
