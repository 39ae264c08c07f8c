/*
 * Writes start lists as XML files in a fixed schema, one StarterRecord per start, optionally split
 * into several files. WriteExport walks the starts in the order given and keeps one open writer.
 * It opens a new file whenever the chosen FileExportOption sees a new super contest, or a new
 * super contest or start time. Each record is filled from the start, its contest and the
 * TargetSystemMapping and DB_Disciplines lookups. The list order therefore decides how starts are
 * grouped into files.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Meyton
{
    /// <summary>
    /// Pairs each FileExportOption with a German label, so a selection list can show the text and
    /// hand back the option.
    /// </summary>
    public class FileExportOptions
    {
        public FileExportOption Option { get; set; }
        public string Description { get; set; }


        public FileExportOptions(FileExportOption option, string description)
        {
            Option = option;
            Description = description;
        }

        /// <summary>
        /// A single shared list of three entries; GetAllOptions returns this same instance rather
        /// than a copy.
        /// </summary>
        private static readonly List<FileExportOptions> options = new List<FileExportOptions>
        {
            new FileExportOptions(FileExportOption.OneFilePerStartplan, "Datei pro Startplan"),
            new FileExportOptions(FileExportOption.OneFilePerStartplanAndRun,"Datei pro Startplan und Durchgang"),
            new FileExportOptions(FileExportOption.OneFileForAll, "Alles in eine Datei"),
        };

        public static List<FileExportOptions> GetAllOptions() => options;

    }
    class MeytonXmlExport
    {

        /// <summary>
        /// Starts are read in list order. If a super contest appears again after another one, it
        /// gets a new file rather than joining its earlier one. sChampionshipTitle and
        /// sFilenamePattern use bracketed placeholders such as [WK] and [ZEIT].
        /// </summary>
        public static void WriteExport(string sChampionshipTitle, string sFilenamePattern , List<Start2> starts, string sPath, bool bExportClub, bool bExportTeam, FileExportOption option)
        {
            // These remember the super contest and time of the file that is currently open, for
            // the rotation test below. Starting at -1 and "" plus the null writer makes sure the
            // first start opens a file.
            int iLastContestId = -1;
            string sLastTime = "";
            XmlTextWriter writer = null;
            foreach (Start2 start in starts)
            {
                // Grouping uses the super contest that DB_Startplan resolves for the start's
                // contest, not the start's own contest.
                Contest contest = ContestControl.Get(DB_Startplan.GetSuperContest(start.Contest.CON_ID));
                // Check if file must be opened
                if (writer == null || (option == FileExportOption.OneFilePerStartplan && iLastContestId != contest.CON_ID) ||
                    (option == FileExportOption.OneFilePerStartplanAndRun && (iLastContestId != contest.CON_ID || sLastTime.CompareTo(start.Time) != 0)))
                {
                    // Close old file
                    if (writer != null)
                    {
                        // Closes the root Startlist element before the file is released, so each
                        // rotated file is well formed.
                        writer.WriteEndElement();
                        writer.Flush();
                        writer.Close();
                    }

                    string sFilename;
                    if (option == FileExportOption.OneFileForAll)
                    {
                        // All placeholders are blanked except [ZEIT], which takes the first
                        // start's time. Colons become dots so the time can appear in a file name.
                        sFilename = "Meyton_" + sFilenamePattern
                            .Replace("[DISZ]", "")
                            .Replace("[DISZNR]", "")
                            .Replace("[KL]", "")
                            .Replace("[WK]", "")
                            .Replace("[WKDAT]", "")
                            .Replace("[ZEIT]", start.Time.Replace(":", "."));

                    }
                    else
                    {
                        // Example: the pattern "[WK]_[ZEIT]" with super contest code "LG1" and
                        // time "09:30" gives "LG1_09.30".
                        sFilename = sFilenamePattern
                            .Replace("[DISZ]", start.Contest.Discipline.Label)
                            .Replace("[DISZNR]", start.Contest.Discipline.Code)
                            .Replace("[KL]", start.Contest.Class.Label)
                            .Replace("[WK]", contest.Code)
                            .Replace("[WKDAT]", start.Contest.Discipline.Code + "." + start.StartDate.ToShortDateString())
                            .Replace("[ZEIT]", start.Time.Replace(":", "."));
                    }
                    // Substr Filename
                    sFilename = sFilename.Length > 35 ? sFilename.Substring(0, 33) : sFilename;

                    sFilename = sPath + "\\" + sFilename;
                    // Avoids overwriting an existing file. If "x.xml" and "x (1).xml" both exist,
                    // the new file is "x (2).xml".
                    if (File.Exists(sFilename + ".xml"))
                    {
                        int i = 1;
                        while (File.Exists($"{sFilename} ({i}).xml"))
                        {
                            i++;
                        }
                        sFilename = $"{sFilename} ({i}).xml";
                    }
                    else
                        sFilename += ".xml";

                    // Open next file...
                    writer = new XmlTextWriter(sFilename, System.Text.Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;

                    writer.WriteStartDocument();
                    // The root element stays open across records. It is closed on rotation above
                    // or after the loop.
                    writer.WriteStartElement("sl:Startlist");
                    writer.WriteAttributeString("xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteAttributeString("xmlns:sl", @"http://meyton.org/2011/Schema/Starterlist");
                    writer.WriteAttributeString("xsi:schemaLocation", @"http://meyton.org/2011/Schema/Starterlist file:/XML_SCHEMATA/Starterlist.xsd");

                    // Saved only when a file is opened, so later starts are compared against the
                    // keys of the current file.
                    iLastContestId = contest.CON_ID;
                    sLastTime = start.Time;
                }
                writer.WriteStartElement("StarterRecord");

                writer.WriteStartElement("StartID");
                writer.WriteElementString("StartNo", null, start.SID.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Shooter");
                writer.WriteElementString("FamilyName", null, start.Lastname);
                writer.WriteElementString("GivenName", null, start.Firstname);
                // Removes every occurrence of the club VID digits from WKP. For example, WKP
                // "123456789" with VID 12345 gives "6789".
                writer.WriteElementString("SportPassID", null, start.WKP.Replace(start.Club.VID.ToString(), ""));
                writer.WriteElementString("Birthday", null, start.BirthDate.ToString("yyyy-MM-dd"));
                writer.WriteEndElement();


                // Unlike the file name, the title uses the start's own contest code, not the super
                // contest's.
                string sTitle = sChampionshipTitle
                    .Replace("[WK]", start.Contest.Code)
                    .Replace("[DISZ]", start.Contest.Discipline.Label)
                    .Replace("[KL]", start.Contest.Class.Label)
                    .Replace("[DISZNR]", start.Contest.Discipline.Code)
                    .Replace("[WKDAT]", start.StartDate.ToShortDateString())
                    .Replace("[ZEIT]", start.Time);
                // The title is cut to at most 33 characters, and a period is always appended.
                writer.WriteElementString("RankingListName", null, sTitle.Substring(0,System.Math.Min(sTitle.Length, 33)) + ".");
                writer.WriteElementString("LaneNo", null, start.Stand);
                writer.WriteStartElement("MatchClass");
                writer.WriteStartElement("ClassNameID");
                writer.WriteElementString("Name", null, start.Contest.Class.Label);
                // The class ID comes from TargetSystemMapping using the class code, while Name
                // carries the readable label.
                writer.WriteElementString("ID", null, TargetSystemMapping.GetBeltelioClass(start.Contest.Class.Code));
                writer.WriteEndElement();
                writer.WriteEndElement();

                // The discipline code maps to a major and minor rule pair, which are written as
                // two separate elements.
                var (sDiszM, sDiszN) = TargetSystemMapping.GetMeytonDisciplinePair(start.Contest.Discipline.Code);
                writer.WriteStartElement("Discipline");
                writer.WriteElementString("MajorGermanRule", null, sDiszM);
                writer.WriteElementString("MinorGermanRule", null, sDiszN);
                writer.WriteElementString("TotalCompetitionShotNo", null, 
                    DB_Disciplines.GetShotsCount(start.Contest.CON_ID).ToString());
                
                writer.WriteEndElement();

                if (bExportClub)
                {
                    writer.WriteStartElement("Club");
                    string sClub = start.Club.Label;
                    // Club names longer than 35 characters are cut to 34.
                    sClub = sClub.Length > 35 ? sClub.Substring(0, 34) : sClub;

                    writer.WriteElementString("Name", null, sClub);
                    writer.WriteElementString("ID", null, start.Club.VID.ToString());
                    writer.WriteEndElement();
                }

                if (bExportTeam)
                {
                    writer.WriteStartElement("Team");
                    // A TeamID of -1 marks a start with no team. The Team element is still
                    // written, with empty Name and ID.
                    if (start.TeamID == -1)
                    {
                        writer.WriteElementString("Name", null, "");
                        writer.WriteElementString("ID", null, "");
                    }
                    else {
                        string sClub = start.Club.Label;
                        // Labels longer than 33 characters are cut to 34 before " " and the team
                        // number are added.
                        sClub = sClub.Length > 33 ? sClub.Substring(0, 34) : sClub;
                        sClub = sClub + " " + start.TeamNo;
                        writer.WriteElementString("Name", null, sClub);
                        writer.WriteElementString("ID", null, start.TeamID.ToString());
                    }
                    writer.WriteEndElement();
                }

                // Builds an ISO-style timestamp. A time of "09:30" becomes "T09:30:00Z" after the
                // date.
                writer.WriteElementString("StartTime", null, start.StartDate.ToString("yyyy-MM-dd") + "T" + start.Time + ":00Z");
                writer.WriteEndElement();
                // Flushing after each record keeps finished records on disk even if a later start
                // throws.
                writer.Flush();
            }
            // Closes the last file. With an empty starts list no file was opened, the writer is
            // still null, and the resulting exception is swallowed here.
            try
            {
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
            }
            catch (System.Exception)
            {
            }
        }
    }
}
