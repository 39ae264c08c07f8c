/*
 * Builds export files from contest, starter and team data in three forms: a Word document through
 * Office interop, a plain text file, and an Excel workbook through SpreadsheetLight, each grouped
 * either per contest or per club. Every public generator shows a Monitor progress window, builds
 * the start plan through CreateStartPlan, then loops over the selected contests or clubs and
 * writes, for each, the header lines, a block per starter row and a block per team, all taken from
 * the caller's template lines with their $-placeholders replaced by data. Starter placeholders go
 * through the shared ReplaceStarterPlaceHolder, while header, club and team placeholders are
 * replaced inline in each generator. Word and text output replace placeholders inside each
 * template line, whereas Excel output splits each line at '$' and puts every piece in its own
 * cell. Each generator saves the file and then makes it visible, Word by showing its instance and
 * the others by passing the saved path to Process.Start.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Libraries.Properties;
using SpreadsheetLight;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;

using DatabaseObjects = de.allalia.Framework.Database.DBObjects;
using Word = Microsoft.Office.Interop.Word;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export.OfficeExporter
{
    /// <summary>
    /// Erzeugt Dateien für die Weiterverarbeitung von ChampionSeries (CSW & CSE).
    /// </summary>
    public class ExportGenerator
    {
        /// <summary>
        /// Erzeugt den Startplan.
        /// </summary>
        /// <param name="contests">Liste der zu berücksichtigenden Wettkämpfe.</param>
        private void CreateStartPlan (List<Contest> contests)
        {
            // The whole list goes to DB_Start_Plan in one call; every generator reaches this
            // before it reads any starter or team rows for its export.
            DB_Start_Plan.CreateStartPlan (contests);
        }

        /// <summary>
        /// Erzeugt den Startplan.
        /// </summary>
        /// <param name="clubs">Liste der zu berücksichtigenden Vereine.</param>
        private void CreateStartPlan (List<Club> clubs)
        {
            // Turns the club list into contests through DB_Contest and then reuses the contest
            // overload, so both entry points end in the same DB_Start_Plan call.
            List<Contest> contests = DB_Contest.GetContestsByClubs (clubs);
            CreateStartPlan (contests);
        }

        /// <summary>
        /// Generate a word file by startgame.
        /// </summary>
        /// <param name="lContests">Liste der zu berücksichtigenden Wettkämpfe.</param>
        /// <param name="oep">Verweis auf den Exporter (zu Statusanzeige).</param>
        /// <param name="sFileName">Filename for the exportfile.</param>
        /// <param name="alTitleTextBoxText">String array mit Platzhaltern für Headerwerte.</param>
        /// <param name="alStarterTextBoxText">String array mit Platzhaltern für Gebrauchswerte.</param>
        /// <param name="alTeamsTextBoxText">String array mit Platzhaltern für Mannschaftswerte.</param>
        public void GenerateWordModeContest (List<Contest> lContests, OfficeExporter oep, object sFileName,
            List<string> alTitleTextBoxText, List<string> alStarterTextBoxText, List<string> alTeamsTextBoxText)
        {
            // Anzeigen des Monitors
            Monitor monitor = new Monitor ();
            // Init receives the contest count plus 8, e.g. 11 for three contests. Steps performed
            // below are five after the start plan, one after Word starts, one after the document
            // is set up and one per finished contest, before Finish ends the run.
            monitor.Init ("Daten werden nach Word exportiert...", lContests.Count + 3 + 5, oep);

            // Refresh paints the progress window right away, before the blocking start plan and
            // Word calls below begin.
            monitor.Show ();
            monitor.Refresh ();

            //Startplan erzeugen
            CreateStartPlan (lContests);

            // These five steps are advanced together once CreateStartPlan has returned; they give
            // the start plan a fixed share of the bar rather than tracking its actual progress.
            for (int i = 0; i < 5; i++)
            {
                monitor.PerformStep ();
            }
            // Starts a new Word instance through COM interop; a Word instance created this way is
            // hidden, and it stays so until Visible is set after the file is saved.
            Word.Application msWord = new Word.Application ();
            monitor.PerformStep ();
            // Type.Missing is passed by ref for every optional COM parameter, so Word uses its own
            // defaults for them.
            object missing = System.Type.Missing;
            // The template path is the configured Source folder followed by the fixed file name
            // wdTmplt.dot; Documents.Add bases the new document on that template.
            object template = ApplicationProperties.GetPath ("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source") + "\\wdTmplt.dot";

            Word.Document wordDocument = msWord.Documents.Add (ref template, ref missing, ref missing, ref missing);

            //Paragraphen erstellen für Zeilenvorschubsimulation
            Word.Paragraph para2 = wordDocument.Content.Paragraphs.Add (ref missing);

            // The single paragraph created above receives all text of the export; every section is
            // appended to it in turn.
            monitor.PerformStep ();

            // Both working strings live outside the loops and are overwritten from the template
            // for each line, so nothing carries over between lines or contests.
            string replacedTeamText = "";
            string replacedTitleText = "";

            // One section per contest: bold header lines, a line feed, the starter texts, a line
            // feed, the team texts and a closing line feed.
            foreach (Contest c in lContests)
            {
                // ContestStartplan is loaded by contest ID and supplies the header values; it is
                // also handed to ReplaceStarterPlaceHolder as the contest for the starter
                // placeholders.
                ContestStartplan cs = new ContestStartplan (c.CON_ID);

                //Fettdruck
                para2.Range.Bold = 1;

                // Each header template line is copied and its $WK placeholders are replaced one
                // after another; a placeholder not listed here stays in the text literally.
                // Example: "$WKRegel - $WKOrt" becomes the contest code, a dash and the location.
                foreach (string wktext in alTitleTextBoxText)
                {
                    replacedTitleText = wktext;

                    replacedTitleText = replacedTitleText.Replace ("$WKRegel", cs.Code);
                    // $WKBezeichnung is built from the discipline label and the class label joined
                    // by a space, not from a single contest label.
                    replacedTitleText = replacedTitleText.Replace ("$WKBezeichnung", cs.Discipline.Label + " " + cs.Class.Label);
                    replacedTitleText = replacedTitleText.Replace ("$WKOrt", cs.Location);
                    replacedTitleText = replacedTitleText.Replace ("$WKDatum", cs.Date);
                    // The starter and team counts are inserted with ToString, so they follow the
                    // current culture's number formatting.
                    replacedTitleText = replacedTitleText.Replace ("$WKAnzStarter", cs.CountStarter.ToString ());
                    replacedTitleText = replacedTitleText.Replace ("$WKAnzMannschaft", cs.CountTeams.ToString ());

                    // Text in Tabelle 1 einfügen bzw. anhängen
                    para2.Range.Text += replacedTitleText;
                }
                //Kein Fettdruck bzw. Textform normalisieren
                para2.Range.Text += "\n";
                // Bold is switched back off on the paragraph range before the starter and team
                // blocks are appended.
                para2.Range.Bold = 0;

                // Teams are read for this contest's ID; the list is used after the starter block
                // has been written.
                List<Team> lTeams = DB_Teams.GetAllTeamsByContest4OExpWKP (cs.CON_ID);
                // The DataTable must contain every column ReplaceStarterPlaceHolder reads (VName,
                // NName, GebDat, WKP, Vereinsname, StartNr, Ergebnis, Vorergbnis, the startday,
                // starttime and startstand columns 1 and 2, and forwardTo); indexing a DataRow by
                // a name it lacks throws ArgumentException.
                DataTable dtStarter = DB_Starter.GetAllStarterFields (cs.CON_ID);
                // Every starter row is written once per starter template line, so two template
                // lines and ten starters append twenty pieces of text. No separator is added
                // between them; any line break has to come from the template text itself.
                foreach (DataRow drow in dtStarter.Rows)
                {
                    foreach (string starttext in alStarterTextBoxText)
                    {

                        // Text in Tabelle einfügen bzw. anhängen
                        para2.Range.Text += ReplaceStarterPlaceHolder (starttext, drow, cs);
                    }
                }
                // The starter table is released once its rows are written; the team list fetched
                // earlier is still used below.
                dtStarter.Dispose ();
                para2.Range.Text += "\n";


                // Team texts are built per team and template line; $MannschaftName joins the club
                // label and the team number with a space, e.g. club label "SV" and team number 2
                // give "SV 2".
                foreach (Team t in lTeams)
                {
                    foreach (string teamtext in alTeamsTextBoxText)
                    {
                        replacedTeamText = teamtext;

                        replacedTeamText = replacedTeamText.Replace ("$MannschaftName", t.Club.Label + " " + t.TeamNo);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKRegel", t.Contest.Code);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKBezeichnung", t.Contest.Label);
                        // Member names come from Team.GetAllNames with a comma as separator.
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftMitglieder", t.GetAllNames (","));
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftStartNr", t.TID.ToString ());
                        // Result and previous result are inserted through ToString, following the
                        // current culture's number format.
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftErgebnis", t.TotalResult.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftVorergebnis", t.TotalPreresult.ToString ());

                        // The start date needs an extra database query, so it only runs when the
                        // text still contains $MannschaftStartdatum and the team has at least one
                        // starter; otherwise t.Starter[0] is never touched.
                        if (replacedTeamText.Contains ("$MannschaftStartdatum") && t.Starter.Count > 0)
                        {
                            // Looks up starts for the first starter's contest and WKPNr and uses
                            // the first returned StartDate, formatted with the current culture's
                            // short date pattern. When the query returns nothing, the placeholder
                            // stays in the text unchanged.
                            List<Start2> lStarts = DB_Starter.GetStartsByContests_WKP (new List<int> { t.Starter[0].Contest.CON_ID }, t.Starter [0].WKPNr);

                            if (lStarts.Count > 0)
                            {
                                replacedTeamText = replacedTeamText.Replace ("$MannschaftStartdatum", lStarts[0].StartDate.ToShortDateString ());
                            }
                        }

                        // Text in Tabelle einfügen bzw. anhängen
                        para2.Range.Text += replacedTeamText;
                    }
                }


                //Zeilenvorschub nach einer Klasse
                para2.Range.Text += "\n";

                // One progress step per finished contest section.
                monitor.PerformStep ();
            }

            // Datei speichern
            wordDocument.SaveAs (ref sFileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                 ref missing, ref missing, ref missing, ref missing);
            // Finish runs only after SaveAs, so the progress window stays up while Word writes the
            // file to sFileName.
            monitor.Finish ();

            //Word anzeigen beim beenden
            msWord.Visible = true;
            // Visible is set before the reference is dropped, which leaves the running Word
            // instance open with the saved document for the user; only the local variable is
            // cleared, Word itself is not quit.
            msWord = null;
        }

        /// <summary>
        /// Generate a word file per club.
        /// </summary>
        /// <param name="alClubs">Liste der zu berücksichtigenden Vereine.</param>
        /// <param name="oep">Verweis auf den Exporter (zu Statusanzeige).</param>
        /// <param name="sFileName">Filename for the exportfile.</param>
        /// <param name="alTitleTextBoxText">String array mit Platzhaltern für Headerwerte.</param>
        /// <param name="alStarterTextBoxText">String array mit Platzhaltern für Gebrauchswerte.</param>
        /// <param name="alTeamsTextBoxText">String array mit Platzhaltern für Mannschaftswerte.</param>
        public void GenerateWordModeClub (List<Club> alClubs, OfficeExporter oep, object sFileName,
            List<string> alTitleTextBoxText, List<string> alStarterTextBoxText, List<string> alTeamsTextBoxText)
        {
            // Anzeigen des Monitors
            Monitor monitor = new Monitor ();
            // Same step layout as the contest mode: five after the start plan, one after Word
            // starts, one after the document setup and one per club, against an Init total of club
            // count plus 8.
            monitor.Init ("Daten werden nach Word exportiert...", alClubs.Count + 3 + 5, oep);

            monitor.Show ();
            monitor.Refresh ();

            //Startplan erzeugen
            CreateStartPlan (alClubs);

            for (int i = 0; i < 5; i++)
            {
                monitor.PerformStep ();
            }
            var msWord = new Microsoft.Office.Interop.Word.Application ();
            monitor.PerformStep ();
            object missing = Type.Missing;
            // Uses the same template path and file name as the contest-mode Word export.
            object template = ApplicationProperties.GetPath ("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source") + "\\wdTmplt.dot";

            Microsoft.Office.Interop.Word.Document wordDocument = msWord.Documents.Add (ref template, ref missing, ref missing, ref missing);

            //Paragraphen erstellen für Zeilenvorschubsimulation
            Microsoft.Office.Interop.Word.Paragraph para2 = wordDocument.Content.Paragraphs.Add (ref missing);

            // The paragraph is ready for text here; all club sections are appended to it.
            monitor.PerformStep ();

            string replacedTeamText = "";
            string replacedTitleText = "";

            // validStarts and validTeams are computed once from the header templates, so the
            // per-club count queries below run only when some header line asks for them.
            bool validStarts = false, validTeams = false;
            string sClubStarts = "", sClubTeams = "";

            // A substring check is enough: one header line containing the placeholder anywhere
            // switches on the matching query for every club.
            foreach (string wkOfField in alTitleTextBoxText)
            {
                if (wkOfField.Contains ("$ClubAnzStarter"))
                {
                    validStarts = true;
                }

                if (wkOfField.Contains ("$ClubAnzMannschaft"))
                {
                    validTeams = true;
                }
            }

            // One section per club, laid out like a contest section: bold header lines, then
            // starter texts, then team texts, each block closed by a line feed.
            foreach (Club c in alClubs)
            {
                //Fettdruck
                para2.Range.Bold = 1;

                if (validStarts)
                {
                    // Cleared per club so the previous club's summary is not carried into the next
                    // header.
                    sClubStarts = "";

                    // SortedList enumerates in key order, so with keys A and B holding 3 and 1 the
                    // summary becomes the two lines "A: 3 Starter" and "B: 1 Starter", each ending
                    // in a space and a line feed.
                    System.Collections.SortedList htStarts = DB_Clubs.GetClubStartsCount (c.VID);
                    foreach (System.Collections.DictionaryEntry deStarts in htStarts)
                    {
                        sClubStarts += deStarts.Key.ToString () + ": ";
                        sClubStarts += deStarts.Value.ToString () + " Starter \n";
                    }
                }

                if (validTeams)
                {
                    sClubTeams = "";

                    // Team counts are summarised the same way, with " Mannschaften" after each
                    // value.
                    System.Collections.SortedList htTeams = DB_Clubs.GetClubTeamsCount (c.VID);
                    foreach (System.Collections.DictionaryEntry deTeams in htTeams)
                    {
                        sClubTeams += deTeams.Key.ToString () + ": ";
                        sClubTeams += deTeams.Value.ToString () + " Mannschaften \n";
                    }
                }

                // Club placeholders are replaced in every header line. The arguments for
                // $ClubAnzMitglieder and $ClubAnschrift are evaluated before Replace runs, so both
                // database calls happen once per header line.
                foreach (string wktext in alTitleTextBoxText)
                {
                    replacedTitleText = wktext;

                    replacedTitleText = replacedTitleText.Replace ("$ClubName", c.Label);
                    replacedTitleText = replacedTitleText.Replace ("$ClubNr", c.VID.ToString ());
                    // The member count gets the fixed text " Mitglieder in Stammdaten" appended,
                    // e.g. 12 becomes "12 Mitglieder in Stammdaten".
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnzMitglieder", DB_Clubs.GetClubMembersCount (c.VID) + " Mitglieder in Stammdaten");
                    // When the scan found no such placeholder the summary stays an empty string,
                    // and no header line contains the placeholder to replace anyway.
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnzStarter", sClubStarts);
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnzMannschaft", sClubTeams);
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnschrift", DB_Clubs.GetClubAddress (c.VID));

                    // Text in Tabelle 1 einfügen bzw. anhängen
                    para2.Range.Text += replacedTitleText;
                }
                //Kein Fettdruck bzw. Textform normalisieren
                para2.Range.Text += "\n";
                para2.Range.Bold = 0;

                // Club mode reads teams and starters by club ID; the starter query takes the ID in
                // its string form.
                List<Team> lTeams = DB_Teams.GetAllTeamsByClub4OExpClub (c.VID);
                DataTable dtAllStarters = DB_Starter.GetAllStarterFieldsClubSorted (c.VID.ToString ());
                foreach (DataRow drow in dtAllStarters.Rows)
                {
                    // A club's starters can belong to different contests, so each row's CON_ID
                    // selects, through ContestControl.Get, the contest used for that row's contest
                    // placeholders.
                    Contest contest = ContestControl.Get (DatabaseObjects.GetInt (drow ["CON_ID"]));

                    foreach (string starttext in alStarterTextBoxText)
                    {
                        // Text in Tabelle einfügen bzw. anhängen
                        para2.Range.Text += ReplaceStarterPlaceHolder (starttext, drow, contest);
                    }
                }
                // Line feed between the starter block and the team block.
                para2.Range.Text += "\n";


                // Team texts use the same placeholder set and start date rule as the contest-mode
                // Word export.
                foreach (Team t in lTeams)
                {
                    foreach (string teamtext in alTeamsTextBoxText)
                    {
                        replacedTeamText = teamtext;

                        replacedTeamText = replacedTeamText.Replace ("$MannschaftName", t.Club.Label + " " + t.TeamNo);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKRegel", t.Contest.Code);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKBezeichnung", t.Contest.Label);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftMitglieder", t.GetAllNames (","));
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftStartNr", t.TID.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftErgebnis", t.TotalResult.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftVorergebnis", t.TotalPreresult.ToString ());

                        // Only queried when the text still holds the start date placeholder and
                        // the team has a starter, as in the contest mode.
                        if (replacedTeamText.Contains ("$MannschaftStartdatum") && t.Starter.Count > 0)
                        {
                            List<Start2> lStarts = DB_Starter.GetStartsByContests_WKP (new List<int> { t.Starter[0].Contest.CON_ID }, t.Starter [0].WKPNr);

                            if (lStarts.Count > 0)
                            {
                                replacedTeamText = replacedTeamText.Replace ("$MannschaftStartdatum", lStarts[0].StartDate.ToShortDateString ());
                            }
                        }
                        // Text in Tabelle einfügen bzw. anhängen
                        para2.Range.Text += replacedTeamText;
                    }
                }


                //Zeilenvorschub nach einer Klasse
                para2.Range.Text += "\n";

                // One progress step per finished club section.
                monitor.PerformStep ();
            }


            // Datei speichern
            wordDocument.SaveAs (ref sFileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                 ref missing, ref missing, ref missing, ref missing);
            monitor.Finish ();

            //Word anzeigen beim beenden
            msWord.Visible = true;
            // Word stays open and visible with the saved document; only the local reference is
            // dropped.
            msWord = null;
        }

        /// <summary>
        /// Generate a txt file by startgame.
        /// </summary>
        /// <param name="lContests">Liste der zu berücksichtigenden Wettkämpfe.</param>
        /// <param name="oep">Verweis auf den Exporter (zu Statusanzeige).</param>
        /// <param name="sFileName">Filename for the exportfile.</param>
        /// <param name="alTitleTextBoxText">String array mit Platzhaltern für Headerwerte.</param>
        /// <param name="alStarterTextBoxText">String array mit Platzhaltern für Gebrauchswerte.</param>
        /// <param name="alTeamsTextBoxText">String array mit Platzhaltern für Mannschaftswerte.</param>
        public void GenerateTxtModeContest (List<Contest> lContests, OfficeExporter oep, object sFileName,
            List<string> alTitleTextBoxText, List<string> alStarterTextBoxText, List<string> alTeamsTextBoxText)
        {
            // Anzeigen des Monitors
            Monitor monitor = new Monitor ();
            // Init receives the contest count plus 7; steps performed are five after the start
            // plan, one after the writer is opened and one per contest.
            monitor.Init ("Daten werden nach Word exportiert...", lContests.Count + 2 + 5, oep);

            monitor.Show ();
            monitor.Refresh ();

            //Startplan erzeugen
            CreateStartPlan (lContests);

            for (int i = 0; i < 5; i++)
            {
                monitor.PerformStep ();
            }
            // A StreamWriter built from a path alone creates or overwrites the file and writes
            // UTF-8; the file stays open until Close, after all contests are written.
            StreamWriter sw = new StreamWriter (sFileName.ToString ());

            monitor.PerformStep ();

            // Each contest section is header lines, a blank line, starter lines, a blank line,
            // team lines and a closing blank line, all ended with CRLF.
            foreach (Contest c in lContests)
            {
                ContestStartplan cs = new ContestStartplan (c.CON_ID);

                // Each header template becomes exactly one output line. Unlike the Word version
                // this also replaces $MannschaftWKBezeichnung in the header, with the discipline
                // and class labels joined by a space.
                foreach (string wkOfFile in alTitleTextBoxText)
                {
                    string replacedTitleOfFileText = wkOfFile; ;

                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$WKRegel", cs.Code);
                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$WKBezeichnung", cs.Discipline.Label + " " + cs.Class.Label);
                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$MannschaftWKBezeichnung", cs.Discipline.Label + " " + cs.Class.Label);
                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$WKOrt", cs.Location);
                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$WKDatum", cs.Date);
                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$WKAnzStarter", cs.CountStarter.ToString ());
                    replacedTitleOfFileText = replacedTitleOfFileText.Replace ("$WKAnzMannschaft", cs.CountTeams.ToString ());

                    sw.Write (replacedTitleOfFileText + "\r\n");
                }
                sw.Write ("\r\n");

                // Teams and starter rows are loaded per contest; the starter table is disposed
                // only at the end of the section, after the team block.
                List<Team> lTeams = DB_Teams.GetAllTeamsByContest4OExpWKP (cs.CON_ID);
                DataTable dtAllStarters = DB_Starter.GetAllStarterFields (cs.CON_ID);
                foreach (DataRow drow in dtAllStarters.Rows)
                {
                    foreach (string starttext in alStarterTextBoxText)
                    {
                        // Every starter row yields one line per starter template, so n starters
                        // and k templates give n times k lines.
                        sw.Write (ReplaceStarterPlaceHolder (starttext, drow, cs) + "\r\n");
                    }
                }

                sw.Write ("\r\n");

                // Team lines are built like the Word team texts, but each template line is written
                // as its own CRLF-terminated line.
                foreach (Team t in lTeams)
                {
                    foreach (string teamtext in alTeamsTextBoxText)
                    {
                        string replacedTeamText = teamtext;

                        replacedTeamText = replacedTeamText.Replace ("$MannschaftName", t.Club.Label + " " + t.TeamNo);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKRegel", t.Contest.Code);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKBezeichnung", t.Contest.Label);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftMitglieder", t.GetAllNames (","));
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftStartNr", t.TID.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftErgebnis", t.TotalResult.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftVorergebnis", t.TotalPreresult.ToString ());

                        // The start date lookup runs only when needed and leaves the placeholder
                        // in place if no start is found.
                        if (replacedTeamText.Contains ("$MannschaftStartdatum") && t.Starter.Count > 0)
                        {
                            List<Start2> lStarts = DB_Starter.GetStartsByContests_WKP (new List<int> { t.Starter[0].Contest.CON_ID }, t.Starter [0].WKPNr);

                            if (lStarts.Count > 0)
                            {
                                replacedTeamText = replacedTeamText.Replace ("$MannschaftStartdatum", lStarts[0].StartDate.ToShortDateString ());
                            }
                        }

                        sw.Write (replacedTeamText + "\r\n");
                    }
                }

                //Zeilenvorschub nach einer Wertung
                sw.Write ("\r\n");

                dtAllStarters.Dispose ();

                // One progress step per finished contest.
                monitor.PerformStep ();
            }

            // Datei speichern
            sw.Close ();

            // txt anzeigen beim beenden
            System.Diagnostics.Process objProcess = new Process ();

            // Close above has flushed and released the file before its path is handed to
            // Process.Start for display.
            objProcess.StartInfo.FileName = sFileName.ToString ();
            objProcess.Start ();

            // Finish comes after the file is handed on, so the progress window closes last.
            monitor.Finish ();
        }

        /// <summary>
        /// Generate a txt file per club.
        /// </summary>
        /// <param name="alClubs">Liste der zu berücksichtigenden Vereine.</param>
        /// <param name="oep">Verweis auf den Exporter (zu Statusanzeige).</param>
        /// <param name="sFileName">Filename for the exportfile.</param>
        /// <param name="alTitleTextBoxText">String array mit Platzhaltern für Headerwerte.</param>
        /// <param name="alStarterTextBoxText">String array mit Platzhaltern für Gebrauchswerte.</param>
        /// <param name="alTeamsTextBoxText">String array mit Platzhaltern für Mannschaftswerte.</param>
        public void GenerateTxtModeClub (List<Club> alClubs, OfficeExporter oep, object sFileName, List<string> alTitleTextBoxText,
            List<string> alStarterTextBoxText, List<string> alTeamsTextBoxText)
        {
            // Anzeigen des Monitors
            Monitor monitor = new Monitor ();
            // Init receives the club count plus 7; steps performed are five after the start plan,
            // one after the writer opens and one per club.
            monitor.Init ("Daten werden in Textdatei exportiert...", alClubs.Count + 2 + 5, oep);

            monitor.Show ();
            monitor.Refresh ();

            //Startplan erzeugen
            CreateStartPlan (alClubs);

            for (int i = 0; i < 5; i++)
            {
                monitor.PerformStep ();
            }
            // Opens or overwrites the target file; it stays open for all clubs until Close.
            StreamWriter sw = new StreamWriter (sFileName.ToString ());

            monitor.PerformStep ();

            // As in the Word club export, the header templates are scanned once so the count
            // queries run only when a placeholder asks for them.
            bool validStarts = false, validTeams = false;
            string sClubStarts = "", sClubTeams = "";

            foreach (string wkOfField in alTitleTextBoxText)
            {
                if (wkOfField.Contains ("$ClubAnzStarter"))
                {
                    validStarts = true;
                }
                if (wkOfField.Contains ("$ClubAnzMannschaft"))
                {
                    validTeams = true;
                }
            }

            // One section per club: header lines, blank line, starter lines, blank line, team
            // lines, blank line.
            foreach (Club c in alClubs)
            {
                // Reset on every club before the check, so the summary is empty whenever the flag
                // is off.
                sClubStarts = "";
                if (validStarts)
                {
                    // Same summary as the Word club export but with CRLF endings: each SortedList
                    // entry in key order becomes "key: value Starter" followed by a space and
                    // CRLF.
                    System.Collections.SortedList htStarts = DB_Clubs.GetClubStartsCount (c.VID);
                    foreach (System.Collections.DictionaryEntry deStarts in htStarts)
                    {
                        sClubStarts += deStarts.Key + ": ";
                        sClubStarts += deStarts.Value + " Starter \r\n";
                    }
                }

                sClubTeams = "";
                if (validTeams)
                {
                    // Team counts are summarised the same way with " Mannschaften" after each
                    // value.
                    System.Collections.SortedList htTeams = DB_Clubs.GetClubTeamsCount (c.VID);
                    foreach (System.Collections.DictionaryEntry deTeams in htTeams)
                    {
                        sClubTeams += deTeams.Key + ": ";
                        sClubTeams += deTeams.Value + " Mannschaften \r\n";
                    }
                }

                // Each header template is written as one line; an inserted summary brings its own
                // CRLF lines, so one template line can span several output lines.
                foreach (string wktext in alTitleTextBoxText)
                {
                    string replacedTitleText = wktext;

                    replacedTitleText = replacedTitleText.Replace ("$ClubName", c.Label);
                    // Appending an empty string turns the numeric ID into its string form, the
                    // same text as ToString in the Word version.
                    replacedTitleText = replacedTitleText.Replace ("$ClubNr", c.VID + "");
                    // The member count query runs for every header line, as its value is built
                    // before Replace is called.
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnzMitglieder", DB_Clubs.GetClubMembersCount (c.VID) + " Mitglieder in Stammdaten");
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnzStarter", sClubStarts);
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnzMannschaft", sClubTeams);
                    replacedTitleText = replacedTitleText.Replace ("$ClubAnschrift", DB_Clubs.GetClubAddress (c.VID));

                    sw.Write (replacedTitleText + "\r\n");
                }

                sw.Write ("\r\n");
                List<Team> lTeams = DB_Teams.GetAllTeamsByClub4OExpClub (c.VID);
                // Starter rows for the club come from the club-wide query with the ID passed as a
                // string.
                DataTable dtAllStarters = DB_Starter.GetAllStarterFieldsClubSorted (c.VID + "");
                foreach (DataRow drow in dtAllStarters.Rows)
                {
                    // Each starter row uses the contest named by its own CON_ID, as in the Word
                    // club export.
                    Contest cs = ContestControl.Get (DatabaseObjects.GetInt (drow ["CON_ID"]));

                    foreach (string starttext in alStarterTextBoxText)
                    {
                        sw.Write (ReplaceStarterPlaceHolder (starttext, drow, cs) + "\r\n");
                    }
                }
                sw.Write ("\r\n");

                foreach (Team t in lTeams)
                {
                    foreach (string teamtext in alTeamsTextBoxText)
                    {
                        string replacedTeamText = teamtext;

                        replacedTeamText = replacedTeamText.Replace ("$MannschaftName", t.Club.Label + " " + t.TeamNo);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKRegel", t.Contest.Code);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftWKBezeichnung", t.Contest.Label);
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftMitglieder", t.GetAllNames (","));
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftStartNr", t.TID.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftErgebnis", t.TotalResult.ToString ());
                        replacedTeamText = replacedTeamText.Replace ("$MannschaftVorergebnis", t.TotalPreresult.ToString ());

                        // Start date only when asked for and when the team has starters; otherwise
                        // the placeholder stays in the line.
                        if (replacedTeamText.Contains ("$MannschaftStartdatum") && t.Starter.Count > 0)
                        {
                            List<Start2> lStarts = DB_Starter.GetStartsByContests_WKP (new List<int> { t.Starter[0].Contest.CON_ID }, t.Starter [0].WKPNr);

                            if (lStarts.Count > 0)
                            {
                                replacedTeamText = replacedTeamText.Replace ("$MannschaftStartdatum", lStarts[0].StartDate.ToShortDateString ());
                            }
                        }

                        sw.Write (replacedTeamText + "\r\n");
                    }
                }

                //Zeilenvorschub nach einer Wertung
                sw.Write ("\r\n");

                // One progress step per finished club.
                monitor.PerformStep ();
            }
            // Datei speichern
            sw.Close ();

            // txt anzeigen beim beenden
            System.Diagnostics.Process objProcess = new Process ();

            objProcess.StartInfo.FileName = sFileName.ToString ();
            // The text file is closed before its path is passed to Process.Start.
            objProcess.Start ();

            monitor.Finish ();
        }

        /// <summary>
        /// Generate a excel file by startgame
        /// </summary>
        /// <param name="lContests">Liste der zu berücksichtigenden Wettkämpfe.</param>
        /// <param name="oep">Verweis auf den Exporter (zu Statusanzeige).</param>
        /// <param name="sFileName">Filename for the exportfile.</param>
        /// <param name="alTitleTextBoxText">String array mit Platzhaltern für Headerwerte.</param>
        /// <param name="alStarterTextBoxText">String array mit Platzhaltern für Gebrauchswerte.</param>
        /// <param name="alTeamsTextBoxText">String array mit Platzhaltern für Mannschaftswerte.</param>
        public void GenerateExcelModeContest (List<Contest> lContests, OfficeExporter oep, object sFileName,
            List<string> alTitleTextBoxText, List<string> alStarterTextBoxText, List<string> alTeamsTextBoxText)
        {
            // Anzeigen des Monitors
            Monitor monitor = new Monitor ();
            // Init receives the contest count plus 8; steps performed are one after the workbook
            // is created, five after the start plan and one per contest.
            monitor.Init ("Daten werden nach Excel exportiert...", lContests.Count + 3 + 5, oep);

            monitor.Show ();
            monitor.Refresh ();

            // The SLDocument is disposed when this block ends, after SaveAs has written the file
            // and it has been passed to Process.Start.
            using (SLDocument sd = new SLDocument ())
            {
                monitor.PerformStep ();

                //Startplan erzeugen
                CreateStartPlan (lContests);

                for (int i = 0; i < 5; i++)
                {
                    monitor.PerformStep ();
                }
                // Fetter Stil für Überschrift
                SLStyle style = sd.CreateStyle ();
                // One bold style is created once and applied to every header cell.
                style.Font.Bold = true;

                // Zeilen und Spalten
                int rw = 1;
                // rw is the next 1-based worksheet row; cl holds the 0-based column index used to
                // decide how many columns are auto-fitted at the end.
                int cl = 0;

                // Format eines Feldes
                string fieldFormat = "string";

                // Anzahl zu übertragender Wettkämpfe
                foreach (Contest c in lContests)
                {
                    // Loaded per contest as in the other contest modes.
                    ContestStartplan cs = new ContestStartplan (c.CON_ID);
                    // Splitten header platzhalter
                    foreach (string wkOfField in alTitleTextBoxText)
                    {
                        // The header line is split at every '$' with empty pieces dropped, and
                        // each piece goes into its own column. Example: "Ort: $WKOrt" gives "Ort:
                        // " in column 1 and the location in column 2, while "$WKRegel $WKDatum"
                        // gives the code plus a trailing space in column 1 and the date in column
                        // 2.
                        string[] cellTitleText = wkOfField.Split (new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                        // Bearbeite jedes Element der Überschrift
                        for (int i = 0; i < cellTitleText.Length; i++)
                        {

                            // A piece counts as a placeholder only when its trimmed text equals a
                            // name exactly; a piece such as "WKOrt, " does not match and is
                            // written literally, without its '$'.
                            switch (cellTitleText [i].Trim ())
                            {
                                case ("WKRegel"):
                                    // The code is written with a leading apostrophe as part of the
                                    // cell text.
                                    cellTitleText [i] = cellTitleText [i].Replace ("WKRegel", "'" + cs.Code);
                                    fieldFormat = "string";
                                    break;
                                case ("WKBezeichnung"):
                                    cellTitleText [i] = cellTitleText [i].Replace ("WKBezeichnung", "'" + cs.Discipline.Label + " " + cs.Class.Label);
                                    fieldFormat = "string";
                                    break;
                                case ("WKOrt"):
                                    cellTitleText [i] = cellTitleText [i].Replace ("WKOrt", cs.Location);
                                    fieldFormat = "string";
                                    break;
                                case ("WKDatum"):
                                    // $WKDatum marks the piece as a date, which is parsed before
                                    // it is written.
                                    cellTitleText [i] = cellTitleText [i].Replace ("WKDatum", cs.Date);
                                    fieldFormat = "date";
                                    break;
                                case ("WKAnzStarter"):
                                    cellTitleText [i] = cellTitleText [i].Replace ("WKAnzStarter", cs.CountStarter.ToString ());
                                    fieldFormat = "numeric";
                                    break;
                                case ("WKAnzMannschaft"):
                                    cellTitleText [i] = cellTitleText [i].Replace ("WKAnzMannschaft", cs.CountTeams.ToString ());
                                    fieldFormat = "numeric";
                                    break;
                                default:
                                    fieldFormat = "string";
                                    break;
                            }

                            // fieldFormat decides the cell type: pieces marked string are written
                            // as text, numeric ones through decimal.Parse and date ones through an
                            // exact date parse.
                            switch (fieldFormat)
                            {
                                case "string":
                                    sd.SetCellValue (rw, i + 1, cellTitleText [i]);
                                    break;
                                case "numeric":
                                    // decimal.Parse uses the current culture and accepts
                                    // surrounding spaces, so "12 " still parses; text that is not
                                    // a number throws FormatException, which leaves this method.
                                    sd.SetCellValue (rw, i + 1, decimal.Parse (cellTitleText [i]));
                                    break;
                                case "date":
                                    DateTime datValue;
                                    // The date must match dd.MM.yyyy exactly; otherwise no value
                                    // is written and the cell stays empty, though it still
                                    // receives the bold style below.
                                    if (DateTime.TryParseExact (cellTitleText [i].Trim (), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out datValue))
                                    {
                                        sd.SetCellValue (rw, i + 1, datValue);
                                    }
                                    break;
                                default:
                                    sd.SetCellValue (rw, i + 1, cellTitleText [i]);
                                    break;
                            }

                            //Haeder Zeile formatieren 
                            sd.SetCellStyle (rw, i + 1, style);

                            // Records the header's last column index; header rows assign cl
                            // directly, while starter and team rows below keep the larger value.
                            cl = i;
                        }
                        // Every header template line occupies one row.
                        rw++;
                    }

                    //Bearbeite Starter Summen
                    DataTable dtAllStarters = DB_Starter.GetAllStarterFields (cs.CON_ID);
                    // Teams for the contest are read here and written after all starter rows.
                    List<Team> lTeams = DB_Teams.GetAllTeamsByContest4OExpWKP (cs.CON_ID);

                    // For each starter row, each starter template becomes one worksheet row, its
                    // pieces spread over columns 1, 2 and so on.
                    foreach (DataRow dr in dtAllStarters.Rows)
                    {
                        foreach (string starttext in alStarterTextBoxText)
                        {
                            // Splitten Starter Platzhalter
                            string[] cellStartText = starttext.Split (new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                            for (int x = 0; x < cellStartText.Length; x++)
                            {
                                // Segments that are not starter placeholders are written as they
                                // are, as text.
                                bool isStarterField = true;
                                // This switch only classifies the piece; the value comes from
                                // ReplaceStarterPlaceHolder. Here start number, result and
                                // previous result are numeric, while all other starter fields,
                                // birth date and start dates included, are written as text.
                                switch (cellStartText [x].Trim ())
                                {
                                    case ("StarterWKP"):
                                    case ("StarterVorNachName"):
                                    case ("StarterNachName"):
                                    case ("StarterVerein"):
                                        fieldFormat = "string";
                                        break;
                                    case ("StarterVorName"):
                                        fieldFormat = "string";
                                        break;
                                    case ("StarterStartNr"):
                                    case ("StarterErgebnis"):
                                        fieldFormat = "numeric";
                                        break;
                                    case ("StarterGebDat"):
                                        fieldFormat = "string";
                                        break;
                                    case ("StarterWKRegel"):
                                    case ("StarterWKBezeichnung"):
                                    case ("StarterKlassenNr"):
                                    case ("StarterKlassenBezeichnung"):
                                    case ("StarterDisziNr"):
                                    case ("StarterDisziBezeichnung"):
                                        fieldFormat = "string";
                                        break;
                                    case "StarterVorergebnis":
                                        fieldFormat = "numeric";
                                        break;
                                    case "StarterStartdatum1":
                                    case "StarterStartdatum2":
                                        fieldFormat = "string";
                                        break;
                                    case "StarterStartzeit1":
                                    case "StarterStartzeit2":
                                        fieldFormat = "string";
                                        break;
                                    case "StarterStartStand1":
                                    case "StarterStartStand2":
                                        fieldFormat = "string";
                                        break;
                                    case "StarterWMLevel":
                                        fieldFormat = "string";
                                        break;
                                    default:
                                        isStarterField = false;
                                        fieldFormat = "string";
                                        break;
                                }
                                if (isStarterField)
                                {
                                    // The '$' removed by Split is put back so the helper's
                                    // patterns match; the untrimmed piece keeps trailing
                                    // characters, so "StarterNachName " becomes the last name
                                    // followed by a space.
                                    cellStartText [x] = ReplaceStarterPlaceHolder ("$" + cellStartText [x], dr, cs);
                                }

                                switch (fieldFormat)
                                {
                                    case "string":
                                        sd.SetCellValue (rw, x + 1, cellStartText [x]);
                                        break;
                                    case "numeric":
                                        decimal number;
                                        // Numeric starter values use TryParse, so an empty or
                                        // non-numeric value, such as a missing result, leaves the
                                        // cell empty instead of throwing.
                                        if (decimal.TryParse (cellStartText [x], out number))
                                        {
                                            sd.SetCellValue (rw, x + 1, number);
                                        }
                                        break;
                                    case "date":
                                        sd.SetCellValue (rw, x + 1, DateTime.ParseExact (cellStartText [x].Trim (), "dd.MM.yyyy", CultureInfo.InvariantCulture));
                                        break;
                                    default:
                                        sd.SetCellValue (rw, x + 1, cellStartText [x]);
                                        break;
                                }
                                // Keeps the largest column index seen so far.
                                cl = (cl > x) ? cl : x;
                            }
                            // One row per starter template line.
                            rw++;
                        }
                    }
                    // One empty row separates the starter block from the team block.
                    rw++;

                    // Splitten Mannschaftsplatzhalter
                    foreach (Team t in lTeams)
                    {
                        foreach (string teamtext in alTeamsTextBoxText)
                        {
                            // Team templates are split at '$' the same way, one piece per column.
                            string[] cellTeamText = teamtext.Split (new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                            for (int x = 0; x < cellTeamText.Length; x++)
                            {
                                switch (cellTeamText [x].Trim ())
                                {
                                    case ("MannschaftName"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftName", t.Club.Label + " " + t.TeamNo);
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftWKRegel"):
                                        // The contest code gets the same leading apostrophe as the
                                        // header code.
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftWKRegel", "'" + t.Contest.Code);
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftWKBezeichnung"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftWKBezeichnung", t.Contest.Label);
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftMitglieder"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftMitglieder", t.GetAllNames (","));
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftStartNr"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftStartNr", t.TID.ToString ());
                                        // Start number, result and previous result are marked
                                        // numeric and parsed below.
                                        fieldFormat = "numeric";
                                        break;
                                    case ("MannschaftErgebnis"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftErgebnis", t.TotalResult.ToString ());
                                        fieldFormat = "numeric";
                                        break;
                                    case ("MannschaftVorergebnis"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftVorergebnis", t.TotalPreresult.ToString ());
                                        fieldFormat = "numeric";
                                        break;
                                    case ("MannschaftStartdatum"):
                                        // The start date uses the first starter's contest and
                                        // WKPNr. Without starters or found starts the piece keeps
                                        // its text, so the cell shows "MannschaftStartdatum"
                                        // without the '$'.
                                        if (t.Starter.Count > 0)
                                        {
                                            List<Start2> lStarts = DB_Starter.GetStartsByContests_WKP (new List<int> { t.Starter[0].Contest.CON_ID }, t.Starter [0].WKPNr);

                                            if (lStarts.Count > 0)
                                            {
                                                // The whole piece is replaced, so any spaces after
                                                // the placeholder are dropped; the date uses the
                                                // current culture's short date pattern.
                                                cellTeamText [x] = lStarts[0].StartDate.ToShortDateString ();
                                            }
                                        }

                                        fieldFormat = "string";
                                        break;
                                    default:
                                        fieldFormat = "string";
                                        break;
                                }

                                switch (fieldFormat)
                                {
                                    case "string":
                                        sd.SetCellValue (rw, x + 1, cellTeamText [x]);
                                        break;
                                    case "numeric":
                                        // Team numbers go through decimal.Parse, so a value that
                                        // is not a number in the current culture throws here
                                        // instead of leaving the cell empty as the starter block
                                        // does.
                                        sd.SetCellValue (rw, x + 1, decimal.Parse (cellTeamText [x]));
                                        break;
                                    case "date":
                                        sd.SetCellValue (rw, x + 1, DateTime.ParseExact (cellTeamText [x].Trim (), "dd.MM.yyyy", CultureInfo.InvariantCulture));
                                        break;
                                    default:
                                        sd.SetCellValue (rw, x + 1, cellTeamText [x]);
                                        break;
                                }
                                cl = (cl > x) ? cl : x;
                            }
                            rw++;
                        }
                    }
                    // Another empty row closes the contest section.
                    rw++;

                    dtAllStarters.Dispose ();

                    // One progress step per finished contest.
                    monitor.PerformStep ();
                }

                //Autosize Cells
                for (int i = 1; i <= cl + 1; i++)
                {
                    // Columns 1 through cl + 1 are auto-fitted; with a largest index of 4 that is
                    // columns 1 to 5.
                    sd.AutoFitColumn (i);
                }

                // Make the file.
                sd.SaveAs (sFileName.ToString ());
                monitor.Finish ();
                // The saved path is handed to Process.Start to open the workbook.
                System.Diagnostics.Process.Start (sFileName.ToString ());
            }
        }

        /// <summary>
        /// Generate a excel file by club group
        /// </summary>
        /// <param name="alClubs">Liste der zu berücksichtigenden Vereine.</param>
        /// <param name="oep">Verweis auf den Exporter (zu Statusanzeige).</param>
        /// <param name="sFileName">Filename for the exportfile.</param>
        /// <param name="alTitleTextBoxText">String array mit Platzhaltern für Headerwerte.</param>
        /// <param name="alStarterTextBoxText">String array mit Platzhaltern für Gebrauchswerte.</param>
        /// <param name="alTeamsTextBoxText">String array mit Platzhaltern für Mannschaftswerte.</param>
        public void GenerateExcelModeClub (List<Club> alClubs, OfficeExporter oep, object sFileName,
            List<string> alTitleTextBoxText, List<string> alStarterTextBoxText, List<string> alTeamsTextBoxText)
        {
            // Anzeigen des Monitors
            Monitor monitor = new Monitor ();
            // Init receives the club count plus 8; steps performed are five after the start plan,
            // one after the workbook is created and one per club.
            monitor.Init ("Daten werden nach Excel exportiert...", alClubs.Count + 3 + 5, oep);

            monitor.Show ();
            monitor.Refresh ();

            //Startplan erzeugen
            CreateStartPlan (alClubs);

            for (int i = 0; i < 5; i++)
            {
                monitor.PerformStep ();
            }
            // In this mode the workbook is created after the start plan has been built.
            using (SLDocument sd = new SLDocument ())
            {
                monitor.PerformStep ();

                // Fetter Stil für Überschrift
                SLStyle style = sd.CreateStyle ();
                style.Font.Bold = true;

                // Zeilen und Spalten
                int rw = 1;
                int cl = 0;

                // Format eines Feldes
                string fieldFormat = "string";

                // Each club section: header rows, with start and team summaries expanded into
                // extra rows, then starter rows, an empty row, team rows and another empty row.
                foreach (Club c in alClubs)
                {
                    // Splitten header platzhalter
                    foreach (string wkOfField in alTitleTextBoxText)
                    {
                        // The header line is split at '$' as in the contest mode, one piece per
                        // column.
                        string[] cellTitleText = wkOfField.Split (new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                        // hasStyle marks pieces whose placeholder produced summary rows instead of
                        // a header value; those cells do not get the bold style.
                        bool hasStyle = false;
                        for (int ii = 0; ii < cellTitleText.Length; ii++)
                        {
                            hasStyle = false;

                            // No default branch: an unmatched piece keeps its text and fieldFormat
                            // keeps its previous value, and the writing switch below handles every
                            // format the same way.
                            switch (cellTitleText [ii].Trim ())
                            {
                                case ("ClubName"):
                                    cellTitleText [ii] = cellTitleText [ii].Replace ("ClubName", c.Label);
                                    fieldFormat = "string";
                                    break;
                                case ("ClubNr"):
                                    cellTitleText [ii] = cellTitleText [ii].Replace ("ClubNr", c.VID + "");
                                    fieldFormat = "string";
                                    break;
                                case ("ClubAnzMitglieder"):
                                    // The member count is written as text with " Mitglieder in
                                    // Stammdaten" appended, although the format is set to numeric.
                                    cellTitleText [ii] = cellTitleText [ii].Replace ("ClubAnzMitglieder", DB_Clubs.GetClubMembersCount (c.VID) + " Mitglieder in Stammdaten");
                                    fieldFormat = "numeric";
                                    break;
                                case ("ClubAnzStarter"):
                                    // $ClubAnzStarter writes one row per SortedList entry in key
                                    // order, in column 1 as "key: value Starter", moving rw down
                                    // before each; with two entries the header row is followed by
                                    // two summary rows.
                                    hasStyle = true;
                                    cellTitleText [ii] = "";

                                    SortedList htStarts = DB_Clubs.GetClubStartsCount (c.VID);
                                    foreach (DictionaryEntry deStarts in htStarts)
                                    {
                                        rw++;
                                        sd.SetCellValue (rw, 1, deStarts.Key + ": " + deStarts.Value + " Starter");
                                    }
                                    break;
                                case ("ClubAnzMannschaft"):
                                    // $ClubAnzMannschaft adds rows the same way with "key: value
                                    // Mannschaften" in column 1.
                                    hasStyle = true;
                                    cellTitleText [ii] = "";

                                    SortedList htTeams = DB_Clubs.GetClubTeamsCount (c.VID);
                                    foreach (DictionaryEntry deTeams in htTeams)
                                    {
                                        rw++;
                                        sd.SetCellValue (rw, 1, deTeams.Key + ": " + deTeams.Value + " Mannschaften");
                                    }
                                    break;
                                case ("ClubAnschrift"):
                                    cellTitleText [ii] = cellTitleText [ii].Replace ("ClubAnschrift", DB_Clubs.GetClubAddress (c.VID));
                                    fieldFormat = "string";
                                    break;
                            }

                            // All three branches write the piece as text, so club header cells are
                            // always strings in this mode.
                            switch (fieldFormat)
                            {
                                case "string":
                                    sd.SetCellValue (rw, ii + 1, cellTitleText [ii]);
                                    break;
                                case "numeric":
                                    sd.SetCellValue (rw, ii + 1, cellTitleText [ii]);
                                    break;
                                default:
                                    sd.SetCellValue (rw, ii + 1, cellTitleText [ii]);
                                    break;
                            }

                            //Haeder Zeile formatieren 
                            if (!hasStyle)
                            {
                                // Bold goes to every header piece except summary pieces.
                                sd.SetCellStyle (rw, ii + 1, style);
                            }
                            // As in the contest mode, the header assigns cl directly rather than
                            // keeping the maximum.
                            cl = ii;
                            hasStyle = false;
                        }
                        rw++;
                    }

                    //Bearbeite Starter Summen
                    DataTable dtAllStarters = DB_Starter.GetAllStarterFieldsClubSorted (c.VID + "");

                    //Bearbeite Mannschaftssummen
                    List<Team> lTeams = DB_Teams.GetAllTeamsByClub4OExpClub (c.VID);

                    // Starter rows come from the club-wide query; each row's CON_ID selects the
                    // contest used for its contest placeholders.
                    foreach (DataRow dr in dtAllStarters.Rows)
                    {
                        Contest cs = ContestControl.Get (DatabaseObjects.GetInt (dr ["CON_ID"]));

                        foreach (string starttext in alStarterTextBoxText)
                        {
                            // Splitten Starter Platzhalter
                            string[] cellStartText = starttext.Split (new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                            for (int x = 0; x < cellStartText.Length; x++)
                            {
                                bool isStarterField = true;
                                // Classification differs from the contest-mode Excel export: birth
                                // date and start dates are marked date and start stands numeric,
                                // but every format branch below writes the replaced text as a
                                // string.
                                switch (cellStartText [x].Trim ())
                                {
                                    case ("StarterWKP"):
                                    case ("StarterVorNachName"):
                                    case ("StarterNachName"):
                                    case ("StarterVerein"):
                                        fieldFormat = "string";
                                        break;
                                    case ("StarterVorName"):
                                        fieldFormat = "string";
                                        break;
                                    case ("StarterStartNr"):
                                    case ("StarterErgebnis"):
                                        fieldFormat = "numeric";
                                        break;
                                    case ("StarterGebDat"):
                                        fieldFormat = "date";
                                        break;
                                    case ("StarterWKRegel"):
                                    case ("StarterWKBezeichnung"):
                                    case ("StarterKlassenNr"):
                                    case ("StarterKlassenBezeichnung"):
                                    case ("StarterDisziNr"):
                                    case ("StarterDisziBezeichnung"):
                                        fieldFormat = "string";
                                        break;
                                    case "StarterVorergebnis":
                                        fieldFormat = "numeric";
                                        break;
                                    case "StarterStartdatum1":
                                        fieldFormat = "date";
                                        break;
                                    case "StarterStartdatum2":
                                        fieldFormat = "date";
                                        break;
                                    case "StarterStartzeit1":
                                    case "StarterStartzeit2":
                                        fieldFormat = "string";
                                        break;
                                    case "StarterStartStand1":
                                    case "StarterStartStand2":
                                        fieldFormat = "numeric";
                                        break;
                                    case "StarterWMLevel":
                                        fieldFormat = "string";
                                        break;
                                    default:
                                        // Pieces that are not starter placeholders keep
                                        // fieldFormat from the previous piece and are written
                                        // unchanged.
                                        isStarterField = false;
                                        break;
                                }
                                if (isStarterField)
                                {
                                    // The '$' is put back before calling the helper, as in the
                                    // contest mode.
                                    cellStartText [x] = ReplaceStarterPlaceHolder ("$" + cellStartText [x], dr, cs);
                                }

                                switch (fieldFormat)
                                {
                                    case "string":
                                        sd.SetCellValue (rw, x + 1, cellStartText [x]);
                                        break;
                                    case "numeric":
                                        sd.SetCellValue (rw, x + 1, cellStartText [x]);
                                        break;
                                    case "date":
                                        sd.SetCellValue (rw, x + 1, cellStartText [x]);
                                        break;
                                    default:
                                        sd.SetCellValue (rw, x + 1, cellStartText [x]);
                                        break;
                                }
                                // Keeps the largest column index seen so far.
                                cl = (cl > x) ? cl : x;
                            }
                            rw++;
                        }
                    }
                    // Empty row between the starter block and the team block.
                    rw++;

                    // Splitten Mannschaftplatzhalter
                    foreach (Team t in lTeams)
                    {
                        foreach (string teamtext in alTeamsTextBoxText)
                        {
                            // Team templates are split at '$', one piece per column.
                            string[] cellTeamText = teamtext.Split (new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                            for (int x = 0; x < cellTeamText.Length; x++)
                            {
                                // No default branch here either; unmatched pieces are written as
                                // they are.
                                switch (cellTeamText [x].Trim ())
                                {
                                    case ("MannschaftName"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftName", t.Club.Label + " " + t.TeamNo);
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftWKRegel"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftWKRegel", "'" + t.Contest.Code);
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftWKBezeichnung"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftWKBezeichnung", t.Contest.Label);
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftMitglieder"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftMitglieder", t.GetAllNames (","));
                                        fieldFormat = "string";
                                        break;
                                    case ("MannschaftStartNr"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftStartNr", t.TID.ToString ());
                                        fieldFormat = "numeric";
                                        break;
                                    case ("MannschaftErgebnis"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftErgebnis", t.TotalResult.ToString ());
                                        fieldFormat = "numeric";
                                        break;
                                    case ("MannschaftVorergebnis"):
                                        cellTeamText [x] = cellTeamText [x].Replace ("MannschaftVorergebnis", t.TotalPreresult.ToString ());
                                        fieldFormat = "numeric";
                                        break;
                                    // Same start date rule as the contest mode: first starter's
                                    // contest and WKPNr, piece text kept when nothing is found.
                                    case ("MannschaftStartdatum"):
                                        if (t.Starter.Count > 0)
                                        {
                                            List<Start2> lStarts = DB_Starter.GetStartsByContests_WKP (new List<int> { t.Starter[0].Contest.CON_ID }, t.Starter [0].WKPNr);

                                            if (lStarts.Count > 0)
                                            {
                                                cellTeamText [x] = lStarts[0].StartDate.ToShortDateString ();
                                            }
                                        }

                                        fieldFormat = "string";
                                        break;
                                }

                                // Team values, numbers included, are written as text in club mode,
                                // so no parsing happens here.
                                switch (fieldFormat)
                                {
                                    case "string":
                                        sd.SetCellValue (rw, x + 1, cellTeamText [x]);
                                        break;
                                    case "numeric":
                                        sd.SetCellValue (rw, x + 1, cellTeamText [x]);
                                        break;
                                    default:
                                        sd.SetCellValue (rw, x + 1, cellTeamText [x]);
                                        break;
                                }
                                cl = (cl > x) ? cl : x;
                            }
                            rw++;
                        }
                    }
                    // Empty row after the club's team block, then one progress step per club.
                    rw++;
                    monitor.PerformStep ();
                }


                //Autosize Cells
                for (int i = 1; i <= cl + 1; i++)
                {
                    // Columns 1 through cl + 1 are auto-fitted before saving.
                    sd.AutoFitColumn (i);
                }

                // Make the file.
                sd.SaveAs (sFileName.ToString ());
                monitor.Finish ();
                // The saved workbook path is passed to Process.Start after Finish has closed the
                // progress window.
                System.Diagnostics.Process.Start (sFileName.ToString ());
            }
        }


        /// <summary>
        /// Ersetzt die Platzhalter für die Startdaten im übergebenden String durch die Daten aus der Datatabelle.
        /// </summary>
        /// <param name="sReplaceStarterText">Der zu bearbeitende String.</param>
        /// <param name="dr">Die Datenzeile mit den Daten.</param>
        /// <param name="contest">Der zu Grunde liegende Wettkampf.</param>
        /// <returns>Der sReplaceStarterText mit den ersetzten Daten.</returns>
        private string ReplaceStarterPlaceHolder (string sReplaceStarterText, DataRow dr, Contest contest)
        {
            // Each Replace swaps every occurrence of one placeholder; no starter placeholder here
            // begins with another, so the order of the calls does not change the result. Columns
            // are joined with strings, and a DBNull value turns into empty text this way.
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterVorNachName", dr ["VName"] + " " + dr ["NName"]);

            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterVorName", dr ["VName"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterNachName", dr ["NName"] + "");
            // The birth date is converted with DBObjects.GetDate and always formatted as
            // dd.MM.yyyy; the dots are literal characters, so the result does not depend on
            // culture.
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterGebDat", DBObjects.GetDate (dr ["GebDat"]).ToString ("dd.MM.yyyy"));
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterWKP", dr ["WKP"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterVerein", dr ["Vereinsname"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartNr", dr ["StartNr"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterErgebnis", dr ["Ergebnis"] + "");

            // These six values come from the contest object, not the row: the ContestStartplan in
            // contest mode, the contest looked up by the row's CON_ID in club mode.
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterWKRegel", contest.Code);
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterWKBezeichnung", contest.Label);
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterKlassenNr", contest.Class.Code);
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterKlassenBezeichnung", contest.Class.Label);
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterDisziNr", contest.Discipline.Code);
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterDisziBezeichnung", contest.Discipline.Label);

            // Previous result and the start day, time and stand columns are inserted in their raw
            // string form, with no date or number formatting.
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterVorergebnis", dr ["Vorergbnis"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartdatum1", dr ["startday1"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartzeit1", dr ["starttime1"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartStand1", dr ["startstand1"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartdatum2", dr ["startday2"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartzeit2", dr ["starttime2"] + "");
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterStartStand2", dr ["startstand2"] + "");
            // forwardTo must unbox to ForwardLevel, and a DBNull value makes the cast throw
            // InvalidCastException. The enum's name is written, with "CURRENT" in it replaced by
            // "Keine Wm".
            sReplaceStarterText = sReplaceStarterText.Replace ("$StarterWMLevel", ((ForwardLevel)dr ["forwardTo"]).ToString ().Replace ("CURRENT", "Keine Wm"));

            return sReplaceStarterText;
        }
    }
}
