/*
 * Writes tab-separated retransmission files for a list of selected contests: one team file and one
 * individual file, both in code page 1252. The constructor takes the association from the current
 * licence, sets lvType and stores a print label and a file label through DB_Settings. filesExist
 * builds the output file names from the export path, the file label, a forward number and today's
 * date, and asks before overwriting existing files. Export then loads teams and starters,
 * reformats club and competitor numbers for the association, and writes one line per team and one
 * line per starter. Contest mappings go into team lines as they are built, and into the individual
 * file afterwards by rewriting its first field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

using de.allalia.Framework;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Properties;

using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data.wwett;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.dbf
{
    public class BELTELIORetransmissionHandler
    {
        /// <summary>
        /// The numeric values are 10, 20 and 30; Export branches on this type to choose the number
        /// formats.
        /// </summary>
        public enum LVType { RSB = 10, RLP = 20, WSB = 30 }

        /// <summary>
        /// The base directory; filesExist joins each file name to it with a backslash.
        /// </summary>
        private string export_path = "";
        public string ExportPath
        {
            get { return export_path; }
            set { export_path = value; }
        }
        
        private string filename_single = "";
        public string FilenameSinlge
        {
            get { return filename_single; }
            set { filename_single = value; }
        }
        
        private string filename_team = "";
        public string FilenameTeam
        {
            get { return filename_team; }
            set { filename_team = value; }
        }
        
        private string filename_resultbook = "";
        public string FilenameResultbook
        {
            get { return filename_resultbook; }
            set { filename_resultbook = value; }
        }
 
        private string filename_forwardlist = "";
        public string FilenameForwardlist
        {
            get { return filename_forwardlist; }
            set { filename_forwardlist = value; }
        }

        /// <summary>
        /// Starts as RSB and is always overwritten in the constructor.
        /// </summary>
        public LVType lvType = LVType.RSB;

        public BELTELIORetransmissionHandler()
        {
            // An association other than "WSB", "RLP" or "RSB" falls through to default and is
            // handled exactly like RSB.
            switch (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association)
            {
                // The print label is the same for every WSB licence. The file label depends on the
                // licence type: a Team licence gets "WSB" followed by its first licence number,
                // for example Numbers[0] "12" gives "WSB12".
                case "WSB":
                    {
                        lvType = LVType.WSB;

                        // BELTELIO-Datenfelder Quelle und Extension setzen!
                        DB_Settings.setString("RetransPrintCountryLabel", "WF");
                        // Nur 'Export für ihren WLV verfügbar!'
                        if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.LicenceType == LicenceType.Team)
                            DB_Settings.setString("RetransFileCountryLabel", "WSB" + de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Numbers[0]);
                        else
                            DB_Settings.setString("RetransFileCountryLabel", "WF");
                        break;
                    }
                case "RLP":
                    {
                        lvType = LVType.RLP;

                        // BELTELIO-Datenfelder Quelle und Extension setzen!
                        DB_Settings.setString("RetransPrintCountryLabel", "RLP");
                        DB_Settings.setString("RetransFileCountryLabel", "RLP");
                        break;
                    }
                case "RSB":
                    {
                        lvType = LVType.RSB;

                        // BELTELIO-Datenfelder Quelle und Extension setzen!
                        DB_Settings.setString("RetransPrintCountryLabel", "RH");
                        DB_Settings.setString("RetransFileCountryLabel", "RH");
                        break;
                    }
                default:
                    {
                        lvType = LVType.RSB;

                        // BELTELIO-Datenfelder Quelle und Extension setzen!
                        DB_Settings.setString("RetransPrintCountryLabel", "RH");
                        DB_Settings.setString("RetransFileCountryLabel", "RH");
                        break;
                    }
            }
        }

        /// <summary>
        /// The file names must be set first, by filesExist or the setters, because the StreamWriter
        /// constructor throws on the initial empty strings.
        /// </summary>
        public void Export(Form owner, List<string> contests)
        {
            ModuleContext.Instance.WaitingForm.Show("Weitermeldung wird erstellt...");
            Cursor.Current = Cursors.WaitCursor;
            // A contest is kept out of the team query when it starts with a rule's
            // ForbiddenContest with every '*' removed; for example, rule "12.*" becomes prefix
            // "12." and excludes "12.3".
            List<TeamForwardRule> rules = TeamForwardRule.GetRules();
            bool notForwarded = false;

            // Each contest string is compared with DID and KID joined by a dot, and single quotes
            // inside it are doubled for the Jet SQL literal.
            string teamContests = "[CS_CONTESTS].[DID] & '.' & [CS_CONTESTS].[KID] in (";
            foreach (string contest in contests)
            {
                if (rules.Count > 0)
                {
                    foreach (TeamForwardRule r in rules)
                    {
                        if (contest.StartsWith(r.ForbiddenContest.Replace("*", "")))
                        {
                            notForwarded = true;
                            break;
                        }
                    }
                    if (!notForwarded)
                        teamContests += "'" + contest.Replace("'", "''") + "',";
                    // The flag is cleared after each contest, so one blocked contest does not
                    // block the ones that follow.
                    notForwarded = false;
                }
                else
                    teamContests += "'" + contest.Replace("'", "''") + "',";
            }
            // Falls alle Mannschaftswettbewerbe gesperrt sind, werden keine angezeigt.
            if (teamContests.EndsWith("("))
                teamContests += "'999999999',";
            // nach der Schleife gibts noch ein "," der letzte kann raus
            teamContests = teamContests.Substring(0, teamContests.Length - 1);
            // Contests "1.1" and "1.2", both allowed, give "... in ('1.1','1.2'))" once the
            // trailing comma is cut. When all are blocked or the list is empty, the placeholder
            // '999999999' keeps the IN list from being empty.
            teamContests += ")";
            List<WWettTeam> teams = DB_Teams.GetTeams4BELTELIO(teamContests);
            List<int> forwardedStarters = new List<int>();
            List<int> forwardedTeams = new List<int>();

            string currentWettbewerb = "";
            
            List<ContestMapping> mappings = ContestMapping.GetMappings();

            // Mannschaft
            StreamWriter singleTeamStream = new StreamWriter(filename_team, false, System.Text.Encoding.GetEncoding(1252));
            // Each team becomes exactly one line holding the contest (padded with three spaces),
            // club, print label, club number and team result, followed by one block of fields per
            // starter on the same line.
            foreach (WWettTeam team in teams)
            {
                string result = team.Result.ToString();
                // ToLength changes the team and starter objects themselves: club becomes exactly
                // 36 characters, and names and first names exactly 20.
                team.Club = ToLength(team.Club, 36);
                foreach (WWettStarter s in team.Starter)
                {
                    s.Name = ToLength(s.Name, 20);
                    s.Firstname = ToLength(s.Firstname, 20);
                }
                StringBuilder singleTeamBuilder = new StringBuilder("");

                currentWettbewerb = team.Contest;
                // Every mapping is applied in list order, so a later mapping also works on text an
                // earlier one produced. Renames, by contrast, stop after the first one whose
                // original text occurs.
                foreach (ContestMapping m in mappings)
                    currentWettbewerb = currentWettbewerb.Replace(m.OriginalContest, m.MappedContest);

                List<DisciplineRename> renames = DisciplineRename.GetMappings();
                foreach (DisciplineRename m in renames)
                {
                    if (currentWettbewerb.Contains(m.OriginalDiscipline))
                    {
                        currentWettbewerb = currentWettbewerb.Replace(m.OriginalDiscipline, m.ChangedDiscipline);
                        break;
                    }
                }

                singleTeamBuilder.Append(currentWettbewerb + "   \t");
                singleTeamBuilder.Append(team.Club + "\t");
                singleTeamBuilder.Append(DB_Settings.getString("RetransPrintCountryLabel") + "\t");
                //kann auch weiter unten gesetzt werden, mache ich hier aber auch, für Vereinsstamm
                if (lvType == LVType.RLP)
                    currentWettbewerb = "1200" + team.ClubNr.Substring(2, 2) + "0" + team.ClubNr.Substring(4);
                else
                {
                    currentWettbewerb = team.ClubNr;
                    while (currentWettbewerb.Length < 6)
                        currentWettbewerb = "0" + currentWettbewerb;
                }
                // RLP builds "1200" + characters 3–4 + "0" + the rest, so "12345678" becomes
                // "12003405678". Other associations left-pad to at least six digits, so "1234"
                // becomes "001234". The result is stored back into team.ClubNr, which WSB starter
                // numbers use below.
                team.ClubNr = currentWettbewerb;
                singleTeamBuilder.Append(team.ClubNr + "\t");
                singleTeamBuilder.Append(result + "\t");

                int i = 1;
                // Stays true only if every starter has Forward false, and also when the team has
                // no starters.
                bool teamNotForwarded = true;
                foreach (WWettStarter s in team.Starter)
                {
                    result = ((int)s.Result).ToString();
                    string forward = (s.Forward ? "" : "N");
                    teamNotForwarded &= forward.Equals("N");
                    // ToLength("", 1) gives " ", so a forwarded starter gets a single space and
                    // any other starter gets "N", the same marks as in the individual file.
                    forward = ToLength(forward, 1);
                    singleTeamBuilder.Append((i++).ToString() + "\t");
                    singleTeamBuilder.Append(s.Name + "\t");
                    singleTeamBuilder.Append(s.Firstname + "\t");
                    singleTeamBuilder.Append(s.Birth + "\t");
                    singleTeamBuilder.Append(s.Result.ToString() + "\t");

                    currentWettbewerb = s.Contest;
                    foreach (ContestMapping m in mappings)
                        currentWettbewerb = currentWettbewerb.Replace(m.OriginalContest, m.MappedContest);

                    foreach (DisciplineRename m in renames)
                    {
                        if (currentWettbewerb.Contains(m.OriginalDiscipline))
                        {
                            currentWettbewerb = currentWettbewerb.Replace(m.OriginalDiscipline, m.ChangedDiscipline);
                            break;
                        }
                    }
                    singleTeamBuilder.Append(currentWettbewerb + "   \t");

                    // The competitor number is WKPNr from its sixth character onward. For WKPNr
                    // 123456789 that is "6789" for RLP. WSB pads it to seven digits and prefixes
                    // the club number, so club "001234" gives "0012340006789". RSB pads it to
                    // eight digits, giving "00006789".
                    if (lvType == LVType.RLP)
                    {
                        currentWettbewerb = s.WKPNr.ToString();
                        currentWettbewerb = currentWettbewerb.Substring(5);
                    }
                    else
                    {
                        if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("WSB") == 0)
                        {
                            currentWettbewerb = s.WKPNr.ToString().Substring(5);
                            while (currentWettbewerb.Length < 7)
                                currentWettbewerb = "0" + currentWettbewerb;
                            currentWettbewerb = team.ClubNr + currentWettbewerb;
                        }
                        if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0)
                        {
                            currentWettbewerb = s.WKPNr.ToString().Substring(5);
                            while (currentWettbewerb.Length < 8)
                                currentWettbewerb = "0" + currentWettbewerb;
                        }
                    }
                    singleTeamBuilder.Append(currentWettbewerb + "\t");
                    singleTeamBuilder.Append(forward + "\t");
                }
                // A team with at least one forwarded starter goes into forwardedTeams; otherwise
                // every starter's SID goes into forwardedStarters.
                if (!teamNotForwarded)
                    forwardedTeams.Add(team.TID);
                else
                {
                    foreach (WWettStarter s in team.Starter)
                        forwardedStarters.Add(s.SID);
                }
                singleTeamStream.Write(singleTeamBuilder.ToString());
                singleTeamStream.Write(singleTeamStream.NewLine);
            }
            singleTeamStream.Flush();
            singleTeamStream.Close();


            // Einzel
            StreamWriter singleStream = new StreamWriter(filename_single, false, System.Text.Encoding.GetEncoding(1252));
            // The individual file is opened above with overwrite; each contest adds one line per
            // starter, in result order.
            foreach (string contest in contests)
            {
                Contest c = new Contest(contest);
                List<de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2> starters = DB_Starter.GetStartsOrderedByResult(c.ContestString, true, true, true, true, true, true, false);
                int place = 1;
                foreach (de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2 s in starters)
                {
                    // Prüfung auf Weitermeldung
                    s.Forward = DB_Forward.IsStarterForward(s);

                    // Durchmischen mit BELTELIO
                    if (s.Disqualification || s.Result == 0m || s.NZQ2)
                        s.Place = 0;
                    else
                    {
                        // Disqualified starters, zero results and NZQ2 get place 0 and use no
                        // number. For a result order A, B (disqualified), C the places are 1, 0,
                        // 2.
                        s.Place = place;
                        place++;
                    }
                }
                // Field order: contest, last name, first name, print label, club number, club,
                // result, birth date, competitor number, forward mark.
                foreach (de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2 s in starters)
                {
                    string compare = "";
                    // double.ToString uses the current culture, so under a German culture 95.5 is
                    // written as "95,5".
                    string result = ((double)s.Result).ToString();
                    string forward = (s.Forward ? " " : "N");
                    compare = ToLength(compare, 1);
                    currentWettbewerb = s.Contest;
                    // Contest mappings are not applied here; the rewrite after this loop applies
                    // them to the finished file.
                    currentWettbewerb = ContestControl.createContestFromWID(currentWettbewerb);

                    List<DisciplineRename> renames = DisciplineRename.GetMappings();
                    foreach (DisciplineRename m in renames)
                    {
                        if (currentWettbewerb.Contains(m.OriginalDiscipline))
                        {
                            currentWettbewerb = currentWettbewerb.Replace(m.OriginalDiscipline, m.ChangedDiscipline);
                            break;
                        }
                    }
                    singleStream.Write(currentWettbewerb + "   \t");
                    singleStream.Write(s.Lastname + "\t");
                    singleStream.Write(s.Firstname + "\t");
                    singleStream.Write(DB_Settings.getString("RetransPrintCountryLabel") + "\t");

                    if (lvType == LVType.RLP)
                        currentWettbewerb = "1200" + s.VID.ToString().Substring(0, 2) + "0" + s.VID.ToString().Substring(2);
                    else
                    {
                        currentWettbewerb = s.VID.ToString();
                        while (currentWettbewerb.Length < 6)
                            currentWettbewerb = "0" + currentWettbewerb;
                    }
                    // For RLP a VID of 341234 gives "12003401234"; other associations pad to six
                    // digits. VIDStr is kept on the starter because the WSB competitor number
                    // below uses it as its prefix.
                    s.VIDStr = currentWettbewerb;
                    singleStream.Write(s.VIDStr + "\t");
                    singleStream.Write(s.Club + "\t");
                    singleStream.Write(result + "\t");
                    singleStream.Write(s.Birthdate + "\t");

                    currentWettbewerb = s.WKPNr.ToString();
                    if (lvType == LVType.RLP)
                        currentWettbewerb = currentWettbewerb.Substring(5);
                    else
                    {
                        if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("WSB") == 0)
                        {
                            currentWettbewerb = s.WKPNr.ToString().Substring(5);
                            while (currentWettbewerb.Length < 7)
                                currentWettbewerb = "0" + currentWettbewerb;
                            currentWettbewerb = s.VIDStr + currentWettbewerb;
                        }
                        // RSB uses the PID rather than WKPNr here, padded to eight digits, so PID
                        // 4567 gives "00004567".
                        if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0)
                        {
                            currentWettbewerb = s.PID.ToString();
                            while (currentWettbewerb.Length < 8)
                                currentWettbewerb = "0" + currentWettbewerb;
                        }
                    }
                    singleStream.Write(currentWettbewerb + "\t");
                    singleStream.Write(forward + "\t");
                    singleStream.Write(singleStream.NewLine);
                }
            }
            singleStream.Flush();
            singleStream.Close();



            // The individual file is written with unmapped contest names. Here each original
            // contest name is replaced by its mapped name in the first field of each line, the
            // contest, so the same text in a name, club or number stays.
            List<ContestMapping> allMapping = ContestMapping.GetMappings();
            if (allMapping.Count > 0)
            {
                // The rewrite moves the file to a name with "tmp" appended, reads it whole, writes
                // the result under the original name and deletes the temporary copy. File.Move
                // throws if that temporary name already exists.
                File.Move(filename_single, filename_single + "tmp");
                StreamReader sr = new StreamReader(filename_single + "tmp", System.Text.Encoding.GetEncoding(1252));
                string all = sr.ReadToEnd();
                sr.Close();

                // With Multiline, ^ matches at the start of every line, and the pattern stops at
                // the first tab, CR or LF, so only the first field is affected.
                foreach (ContestMapping m in allMapping)
                    all = System.Text.RegularExpressions.Regex.Replace(all, "^[^\t\r\n]*", code => code.Value.Replace(m.OriginalContest, m.MappedContest), System.Text.RegularExpressions.RegexOptions.Multiline);

                StreamWriter sw1 = new StreamWriter(filename_single, false, System.Text.Encoding.GetEncoding(1252));
                sw1.Write(all);
                sw1.Close();
                File.Delete(filename_single + "tmp");
            }
            ModuleContext.Instance.WaitingForm.Close();
        }

        /// <summary>
        /// Returns true when existing files are to be kept because the user declined, and false
        /// when none exist or they were deleted. For label "RH" and number "3" the individual file
        /// is "RH.E.K.3.&lt;year&gt;.&lt;MM&gt;.&lt;dd&gt;.txt", with month and day padded to two
        /// digits; the team file uses ".M.K.".
        /// </summary>
        public bool filesExist(string fwd_number)
        {
            filename_single = export_path + "\\" + DB_Settings.getString("RetransFileCountryLabel") + ".E.K." + fwd_number + "." + DateTime.Now.Year.ToString() + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + ".txt";
            filename_team = export_path + "\\" + DB_Settings.getString("RetransFileCountryLabel") + ".M.K." + fwd_number + "." + DateTime.Now.Year.ToString() + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + ".txt";
            filename_resultbook = export_path + "\\" + DB_Settings.getString("RetransFileCountryLabel") + "." + fwd_number + "." + DateTime.Now.Year.ToString() + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + "-Ergebnisheft.pdf";
            filename_forwardlist = export_path + "\\" + DB_Settings.getString("RetransFileCountryLabel") + "." + fwd_number + "." + DateTime.Now.Year.ToString() + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + "-Weitermeldungsliste.pdf";

            if (File.Exists(filename_single) || File.Exists(filename_team))
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("In dem angegebenen Verzeichnis existiert bereits\neine Weitermeldung mit den gleichen Namen (" + filename_single + ", " + filename_team +").\nSoll diese überschrieben werden?") == DialogResult.Yes)
                {
                    try
                    {
                        // Read-only flags are cleared so the deletes can go ahead; SetAttributes
                        // throws for a missing file and that exception is swallowed.
                        File.SetAttributes(filename_single, FileAttributes.Normal);
                        File.SetAttributes(filename_team, FileAttributes.Normal);
                    }
                    catch (Exception) { }

                    File.Delete(filename_single);
                    File.Delete(filename_team);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the attributes before deleting so a read-only file is removed too; a missing path
        /// is ignored.
        /// </summary>
        private void deleteFile(string _path)
        {
            if (File.Exists(_path))
            {
                File.SetAttributes(_path, FileAttributes.Normal);
                File.Delete(_path);
            }
        }

        /// <summary>
        /// Truncates or right-pads with spaces to exactly length characters: ToLength("Meier", 3)
        /// gives "Mei" and ToLength("", 1) gives " ".
        /// </summary>
        private string ToLength(string value, int length)
        {
            string retval = value;
            if (retval.Length > length)
                retval = retval.Substring(0, length);
            else
                while (retval.Length < length)
                    retval += " ";

            return retval;
        }
    }
}
