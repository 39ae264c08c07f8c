/*
 * Builds two tab-separated Windows-1252 retransmission text files, one line per team and one line
 * per single starter, for a list of contests. Club and member numbers are formatted per
 * association. The constructor picks that association from the current licence and stores the
 * country labels in the settings. FilesExist derives the file paths from those labels, a forward
 * number and today's date, and asks before overwriting. Export then reads the paths from the
 * fields, which can also be set through the properties. It writes the team file, then the single
 * file, and finally rewrites the single file's first column with the contest mappings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.retransm;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;

using System.Text;
using System.Text.RegularExpressions;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.retransmission
{
    public class BELTELIORetransmissionHandler
    {
        /// <summary>
        /// Target folder for the paths built in FilesExist; only the two .txt paths are written by
        /// Export, the PDF paths are only built and exposed.
        /// </summary>
        private string export_path;
        private string filename_single;
        private string filename_team;
        private string filename_resultbook;
        private string filename_forwardlist;

        /// <summary>
        /// Chosen once in the constructor; being a public field it can be reassigned later. Some
        /// number formatting in Export checks the licence association string directly instead of
        /// this value.
        /// </summary>
        public enum LVType { RSB = 10, RLP = 20, WSB = 30 };
        public LVType lvType;

        public string ExportPath
        {
            get { return export_path; }
            set { export_path = value; }
        }

        public string FilenameSinlge
        {
            get { return filename_single; }
            set { filename_single = value; }
        }

        public string FilenameTeam
        {
            get { return filename_team; }
            set { filename_team = value; }
        }

        public string FilenameResultbook
        {
            get { return filename_resultbook; }
            set { filename_resultbook = value; }
        }

        public string FilenameForwardlist
        {
            get { return filename_forwardlist; }
            set { filename_forwardlist = value; }
        }

        /// <summary>
        /// Maps the licence association to lvType and writes RetransFileCountryLabel and
        /// RetransPrintCountryLabel to the settings on every construction. For example, a WSB
        /// licence of type NORMAL with Numbers[0] "12" pads to "1200", giving file label "WSB1200"
        /// and print label "1200". Any unknown association is handled like RSB with label "RH".
        /// </summary>
        public BELTELIORetransmissionHandler()
        {
            string assoc = LicenceHost.CurrentLicence.Association;
            switch (assoc)
            {
                case "WSB":
                    lvType = LVType.WSB;
                    // Only these three licence types get the numbered WSB label; every other WSB
                    // licence type gets "WF" for both labels.
                    if (LicenceHost.CurrentLicence.LicenceType == LicenceType.NORMAL || 
                        LicenceHost.CurrentLicence.LicenceType == LicenceType.DEMO ||
                        LicenceHost.CurrentLicence.LicenceType == LicenceType.SUBASSO)
                    {
                        DBAccess.Settings.SetString("RetransFileCountryLabel", "WSB" + LicenceHost.CurrentLicence.Numbers[0].PadRight(4, '0'));
                        DBAccess.Settings.SetString("RetransPrintCountryLabel", LicenceHost.CurrentLicence.Numbers[0].PadRight(4, '0'));
                    }
                    else
                    {
                        DBAccess.Settings.SetString("RetransFileCountryLabel", "WF");
                        DBAccess.Settings.SetString("RetransPrintCountryLabel", "WF");
                    }
                    break;
                case "RLP":
                    lvType = LVType.RLP;
                    DBAccess.Settings.SetString("RetransPrintCountryLabel", "RLP");
                    DBAccess.Settings.SetString("RetransFileCountryLabel", "RLP");
                    break;
                case "RSB":
                    lvType = LVType.RSB;
                    DBAccess.Settings.SetString("RetransPrintCountryLabel", "RH");
                    DBAccess.Settings.SetString("RetransFileCountryLabel", "RH");
                    break;
                default:
                    lvType = LVType.RSB;
                    DBAccess.Settings.SetString("RetransPrintCountryLabel", "RH");
                    DBAccess.Settings.SetString("RetransFileCountryLabel", "RH");
                    break;
                
            } 
        }

        /// <summary>
        /// Filters the contests through the team forward rules, writes the team file from the
        /// filtered contests, then writes the single file from all passed contests. A waiting form
        /// stays open until the end.
        /// </summary>
        public void Export(List<Contest> contests)
        {
            ModuleContext.Instance.WaitingForm.Show("Weitermeldung wird erstellt...");
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Anzumeldende Disziplinen ermitteln
            List<TeamForwardRule> teamForwardRules = DB_Forward.GetTeamForwardRules();
            // Declared outside the loop, so it is reset after each contest; otherwise one match
            // would exclude every later contest.
            bool ruleMatchesDiscipline = false;
            List<int> contestIds = new List<int>();
            foreach (Contest contest in contests)
            {
                // Nicht teilnehmende Disziplinen herausfiltern
                if (teamForwardRules.Count > 0) // Keine Sonderregeln, wenn Liste leer ist
                {
                    foreach (TeamForwardRule rule in teamForwardRules)
                    {
                        // All asterisks are removed and the rest is used as a prefix, so a rule
                        // "AB*" excludes every contest code that starts with "AB". Matching is
                        // from the left only.
                        if (contest.Code.StartsWith(rule.ForbiddenContest.Replace("*", ""))) // Regeln immer von links nach rechts lesen
                        {
                            ruleMatchesDiscipline = true;
                            break;
                        }
                    }

                    if (!ruleMatchesDiscipline)
                    {
                        contestIds.Add(contest.CON_ID);
                    }
                    ruleMatchesDiscipline = false;
                }
                else // Übliches Vorgehen ohne Verbotsregeln
                {
                    contestIds.Add(contest.CON_ID);
                }
            }

            // An empty list would produce "IN ()", which is not valid SQL; with this single id the
            // query selects only teams of a contest with that id.
            if (contestIds.Count == 0)  { contestIds.Add(999999999); }

            // Mannschaftsexport
            string where = DB_Teams.TeamColumn.CON_ID.ToString() + " IN (" + string.Join(",", contestIds) + ")";
            List<RetransmTeam> teams = DB_Teams.GetTeams4Rtransm(DB_Teams.RetransmissionTarget.BELTELIO, where, false);

            List<ContestMapping> contest_mappings = DB_Contest.GetAllContestMappings();
            // Overwrites any existing team file rather than appending.
            StreamWriter writer = new StreamWriter(filename_team, false, Encoding.GetEncoding(1252));
            foreach (RetransmTeam team in teams)
            {
                // decimal.ToString uses the current culture, so the decimal separator follows the
                // thread culture.
                decimal result = team.Result;
                string value = result.ToString();
                string beltelio_string = "";
                StringBuilder builder = new StringBuilder("");
                string discipline_s = team.Contest;
                // Every contest mapping is applied in list order as a plain substring replace, so
                // a later mapping sees the output of earlier ones. Only the first rename whose
                // original occurs in the code is applied.
                foreach (ContestMapping mapping in contest_mappings)
                {
                    discipline_s = discipline_s.Replace(mapping.OriginalCode, mapping.MappedCode);
                }
                List<DisciplineRename> renames = DisciplineRename.GetMappings();
                foreach (DisciplineRename rename in renames)
                {
                    if (discipline_s.Contains(rename.OriginalDiscipline))
                    {
                        discipline_s = discipline_s.Replace(rename.OriginalDiscipline, rename.ChangedDiscipline);
                        break;
                    }
                }
                // PadRight fills short codes to 10 characters but leaves longer codes untruncated.
                builder.Append(discipline_s.PadRight(10, ' ') + "\t");
                builder.Append(team.Club + "\t");
                builder.Append(DBAccess.Settings.GetString("RetransPrintCountryLabel") + "\t");
                switch (lvType)
                {
                    case LVType.RLP:    //Die letzte Null links einfügen    aus 0262400 wird 12 002 62400
                        // Inserts a zero after the first two digits behind a "1200" prefix. ClubNr
                        // "0262400" gives "1200" + "02" + "0" + "62400" = "120002062400". ClubNr
                        // needs at least two characters or Substring throws.
                        beltelio_string = "1200" + team.ClubNr.Substring(0, 2) + "0" + team.ClubNr.Substring(2);
                        break;
                    case LVType.WSB:    //keine Nullen IM Verein!
                        // The integer form drops leading zeros, so "00123" becomes "123".
                        beltelio_string = team.ClubNrInt.ToString();
                        break;
                    case LVType.RSB:    // normal mit fehlender Null auffüllen!
                    default:
                        beltelio_string = team.ClubNr;
                        // Left-pads to six digits; "1234" becomes "001234", and longer numbers
                        // stay as they are.
                        while (beltelio_string.Length < 6)
                        {
                            beltelio_string = "0" + beltelio_string;
                        }
                        break;
                }
                // Overwritten so the WSB member number below is prefixed with the reformatted club
                // number.
                team.ClubNr = beltelio_string; 
                builder.Append(team.ClubNr + "\t");
                builder.Append(value + "\t");
                // All members are appended to the same line as their team, numbered from 1, each
                // followed by a tab.
                int counter = 1;
                foreach (RetransmStarter member in team.Starter)
                {
                    // A forwarded member gets "", which ToLength pads to " ", so this column is
                    // always one character.
                    string forward = (member.Forward) ? "" : "N";
                    forward = ToLength(forward, 1); 
                    builder.Append(counter++ + "\t");
                    builder.Append(member.Name + "\t");
                    builder.Append(member.Firstname + "\t");
                    builder.Append(member.Birth + "\t");
                    builder.Append(member.Result + "\t");
                    beltelio_string = member.Contest.Code;
                    foreach (ContestMapping mapping in contest_mappings)
                    {
                        beltelio_string = beltelio_string.Replace(mapping.OriginalCode, mapping.MappedCode);
                    }
                    foreach (DisciplineRename rename in renames)
                    {
                        if (beltelio_string.Contains(rename.OriginalDiscipline))
                        {
                            beltelio_string = beltelio_string.Replace(rename.OriginalDiscipline, rename.ChangedDiscipline);
                            break;
                        }
                    }
                    builder.Append(beltelio_string.PadRight(10,' ') + "\t");
                    if (lvType == LVType.RLP)
                    {   //Führende Nullen mitgeben!
                        // Drops the first five characters of the number; "1234567890" gives
                        // "67890". Shorter values make Substring throw.
                        beltelio_string = member.WKPNr.ToString();
                        beltelio_string = beltelio_string.Substring(5);
                    }
                    else
                    {
                        if (LicenceHost.CurrentLicence.Association.CompareTo("WSB") == 0)  //Baden Nuller berücksichtigen!
                        {
                            // Keeps the part after the first five characters, left-pads it to
                            // seven digits and prefixes the club number: suffix "123" with club
                            // "1200" gives "12000000123".
                            beltelio_string = member.WKPNr.ToString().Substring(5);
                            while (beltelio_string.Length < 7)    //WSB 22.06.21: 7 Stellen auffüllen wie gewünscht!
                            {
                                beltelio_string = "0" + beltelio_string;
                            }
                            beltelio_string = team.ClubNr + beltelio_string;
                        }
                        // Neither branch matches a licence association other than WSB or RSB that
                        // defaulted to RSB above. beltelio_string then still holds the mapped contest
                        // code, and that code is written in the member number column.
                        if (LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0)
                        {
                            // The RSB member number is the same suffix, left-padded to eight
                            // digits with no club prefix.
                            beltelio_string = member.WKPNr.ToString().Substring(5);
                            while (beltelio_string.Length < 8)   //RSB 09.2020: 8 Stellen auffüllen wie gewünscht!
                            {
                                beltelio_string = "0" + beltelio_string;
                            }
                        }
                    }
                    builder.Append(beltelio_string + "\t");
                    builder.Append(forward + "\t");
                }
                // Writes the StringBuilder's text; every field, including the last, ends with a
                // tab before the line break.
                writer.Write(builder);
                writer.Write(writer.NewLine);
            }
            writer.Flush();
            writer.Close();

            // Einzelexport
            StreamWriter writer2 = new StreamWriter(filename_single, false, Encoding.GetEncoding(1252));
            foreach (Contest contest in contests)
            {
                // Starters of one contest ordered by result; each contest gets its own numbering
                // below.
                List<Starter2> starter = DB_Starter.GetStartsOrderedByResult(contest.CON_ID, true, true, true, true, true, true, false, true, false);
                // Disqualified starters, starters with result 0 and those flagged NZQ2 get place 0
                // and do not use up a number. Results A, B (disqualified), C give places 1, 0, 2.
                int place = 1;
                foreach (Starter2 entry in starter)
                {
                    // Forward is set here and read in the writing loop below.
                    entry.Forward = DB_Forward.IsStarterForward(entry);
                    if (entry.Disqualification || entry.Result == 0 || entry.NZQ2)
                    {
                        entry.Place = 0;
                        continue;
                    }
                    entry.Place = place;
                    place++;
                }

                foreach (Starter2 st in starter)
                {
                    string result = ((Double)st.Result).ToString();
                    // A forwarded starter with result 0 is still written as "N".
                    string forward = (st.Forward) ? " " : "N";
                    if (st.Forward && st.Result == 0) forward = "N";
                    List<DisciplineRename> renames = DisciplineRename.GetMappings();
                    string beltelio_string = st.Contest.Code;
                    foreach (DisciplineRename rename in renames)
                    {
                        // Unlike in the team file, the discipline code must equal the original
                        // exactly, and the replacement is made inside the contest code. Contest
                        // mappings are not applied here but to the finished file afterwards.
                        if (st.Contest.Discipline.Code.CompareTo(rename.OriginalDiscipline) == 0)
                        {
                            beltelio_string = st.Contest.Code.Replace(rename.OriginalDiscipline, rename.ChangedDiscipline);
                            break;
                        }
                    }
                    writer2.Write(beltelio_string + "\t");
                    writer2.Write(st.Lastname + "\t");
                    writer2.Write(st.Firstname + "\t");
                    writer2.Write(DBAccess.Settings.GetString("RetransPrintCountryLabel") + "\t");
                    switch (lvType)
                    {
                        case LVType.RLP:	//Die letzte Null links einfügen    aus 0262400 wird 12 002 62400
                            // Same RLP club formula as in the team file, applied to the VID
                            // string.
                            beltelio_string = "1200" + st.Club.VID.ToString().Substring(0, 2) + "0" + st.Club.VID.ToString().Substring(2);
                            break;
                        case LVType.WSB:	//keine Nullen IM Verein!
                            beltelio_string = st.Club.VID.ToString();
                            break;
                        case LVType.RSB:	// normal mit fehlender Null auffüllen!
                        default:
                            beltelio_string = st.Club.VID.ToString();
                            while (beltelio_string.Length < 6)
                            {
                                beltelio_string = "0" + beltelio_string;
                            }
                            break;
                    }
                    // The reformatted club number is written as it stands, so the padding zeros
                    // added for RSB stay and the eleven-digit RLP number is not parsed into an Int32.
                    writer2.Write(beltelio_string + "\t"); // neuen Vereinscode übernehmen
                    writer2.Write(st.Club.Label + "\t");
                    writer2.Write(result + "\t");
                    // Birth date is written as day.month.four-digit year.
                    writer2.Write(st.Birthdate.ToString("dd.MM.yyyy") + "\t");
                    beltelio_string = st.WKPNr.ToString();
                    if (lvType == LVType.RLP)
                    {   //Führende Nullen mitgeben!
                        // For RLP the first five characters are dropped and no padding is added.
                        beltelio_string = beltelio_string.Substring(5);
                    }
                    else
                    {
                        if (LicenceHost.CurrentLicence.Association.CompareTo("WSB") == 0)  //Baden Nuller berücksichtigen!
                        {
                            beltelio_string = st.WKPNr.ToString().Substring(5);
                            while (beltelio_string.Length < 7)   //WSB: 09.2020: 7 Stellen auffüllen wie gewünscht!
                            {
                                beltelio_string = "0" + beltelio_string;
                            }
                            // The WSB club prefix is the raw VID, without the padding or
                            // reformatting used elsewhere.
                            beltelio_string = st.Club.VID + beltelio_string;
                        }
                        if (LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0)
                        {
                            // In this file the RSB member number comes from PID, not from WKPNr,
                            // padded to eight digits.
                            beltelio_string = st.PID.ToString();
                            while (beltelio_string.Length < 8)   //RSB 09.2020: 8 Stellen auffüllen wie gewünscht!
                            {
                                beltelio_string = "0" + beltelio_string;
                            }
                        }
                    }
                    writer2.Write(beltelio_string + "\t");
                    writer2.Write(forward + "\t");
                    writer2.Write(writer2.NewLine);
                }
            }
            writer2.Flush();
            writer2.Close();
            // Loaded again here; when there are no mappings the single file stays as written.
            List<ContestMapping> contest_mappingss = DB_Contest.GetAllContestMappings();
            if (contest_mappingss.Count > 0)
            {
                // Contest mappings are applied to the first field of each line of the single
                // file, the contest code, so an OriginalCode that also occurs inside a name, club
                // label or number stays there. If a "tmp" file of the same name is left over,
                // File.Move throws.
                File.Move(filename_single, filename_single + "tmp");
                // The whole file is read into memory and rewritten from the string.
                StreamReader exported_file = new StreamReader(filename_single + "tmp", Encoding.GetEncoding(1252));
                string file_content = exported_file.ReadToEnd();
                exported_file.Close();
                foreach (ContestMapping mapping in contest_mappingss)
                {
                    // With Multiline, the pattern matches from each line start up to the first tab
                    // or line break. Mappings run one after another, so a later mapping sees the
                    // output of earlier ones.
                    file_content = Regex.Replace(file_content, "^[^\t\r\n]*", code => code.Value.Replace(mapping.OriginalCode, mapping.MappedCode), RegexOptions.Multiline);
                }

                StreamWriter exported_file2 = new StreamWriter(filename_single, false, Encoding.GetEncoding(1252));
                exported_file2.Write(file_content);
                exported_file2.Close();

                // The temporary copy is removed only after the new file has been written.
                File.Delete(filename_single + "tmp");
            }
            ModuleContext.Instance.WaitingForm.Close();
        }

        /// <summary>
        /// Builds the four output paths and checks the two .txt files. Returns true only when a
        /// file exists and the user declines to overwrite; returns false when none exist or after
        /// the existing ones were deleted.
        /// </summary>
        public bool FilesExist(string fwd_number)
        {
            // Names follow "<label>.E.K.<number>.<yyyy>.<MM>.<dd>.txt"; the year is not padded,
            // and month and day have two digits. ".M.K." marks the team file.
            filename_single = export_path + @"\" + DBAccess.Settings.GetString("RetransFileCountryLabel") + ".E.K." + fwd_number + "." + DateTime.Now.Year + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + ".txt";
            filename_team = export_path + @"\" + DBAccess.Settings.GetString("RetransFileCountryLabel") + ".M.K." + fwd_number + "." + DateTime.Now.Year + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + ".txt";

            filename_resultbook = export_path + @"\" + DBAccess.Settings.GetString("RetransFileCountryLabel") + "." + fwd_number + "." + DateTime.Now.Year + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + "-Ergebnisheft.pdf";
            filename_forwardlist = export_path + @"\" + DBAccess.Settings.GetString("RetransFileCountryLabel") + "." + fwd_number + "." + DateTime.Now.Year + "." + DateTime.Now.Month.ToString("D2") + "." + DateTime.Now.Day.ToString("D2") + "-Weitermeldungsliste.pdf";

            // Only the text files are checked; existing PDF files with the derived names do not
            // trigger the question.
            if (File.Exists(filename_single) || File.Exists(filename_team))
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("In dem angegebenen Verzeichnis existiert bereits\neine Weitermeldung mit den gleichen Namen ("
                                    + filename_single + ", " + filename_team + ").\nSoll diese überschrieben werden?") == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        // Clears attributes such as read-only so File.Delete can remove the files.
                        // SetAttributes throws when a file is missing, which is ignored here.
                        // File.Delete does not throw for a missing file.
                        File.SetAttributes(filename_single, FileAttributes.Normal);
                        File.SetAttributes(filename_team, FileAttributes.Normal);
                    }
                    catch (Exception)
                    {

                    }
                    File.Delete(filename_single);
                    File.Delete(filename_team);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cuts a string to the given length or right-pads it with spaces: "abc" with 1 gives "a",
        /// "" with 1 gives " ".
        /// </summary>
        private string ToLength(string value, int length)
        {
            string result = value;
            if (result.Length > length)
            {
                result = result.Substring(0, length);
            } else
            {
                while (result.Length < length)
                {
                    result += " ";
                }
            }
            return result;
        }
    }
}
