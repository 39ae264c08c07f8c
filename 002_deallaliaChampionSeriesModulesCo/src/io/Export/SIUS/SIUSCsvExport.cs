/*
 * Writes start lists as XML files with an sl:Startlist root, opening a new file each time the
 * start time differs from the previous start. Each start becomes a StarterRecord holding start
 * number, shooter data, lane, class, discipline rules with shot count, and the start time. File
 * names come from a pattern whose placeholders are filled from the first start of each group. An
 * existing file is never overwritten; a numbered suffix is added instead. Only a change of time
 * starts a new file, so starts of several contests at one time share a file whose name uses the
 * first of those contests.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.SIUS
{
    class SIUSCsvExport
    {
        /// <summary>
        /// Writes the export.
        /// </summary>
        /// <param name="sFilenamePattern">The s filename pattern.</param>
        /// <param name="starts">The starts.</param>
        /// <param name="sPath">The s path.</param>
        public static void WriteExport(string sFilenamePattern, List<Start2> starts, string sPath)
        {
            // The empty last time and the null check make the first start open a file. The list
            // should be sorted by time so that each time yields one file.
            string sLastTime = "";
            XmlTextWriter strmWriter = null;

            foreach (Start2 start in starts)
            {
                // New time selected
                if (sLastTime.CompareTo(start.Time) != 0 || strmWriter == null)
                {
                    // Dispose old writer
                    if (strmWriter != null)
                    {
                        // Only the root element is still open here, because every StarterRecord is
                        // closed in full before the next one starts.
                        strmWriter.WriteEndElement();
                        strmWriter.Flush();
                        strmWriter.Close();
                    }

                    // Create new writer and ...
                    string sFilename = sPath + "\\" + sFilenamePattern
                        .Replace("[DISZ]", start.Contest.Discipline.Label)
                        .Replace("[DISZNR]", ((BaseContest)start.Contest).Code)
                        .Replace("[KL]", start.Contest.Class.Label)
                        .Replace("[WK]", ((BaseContest)start.Contest).Code)
                        .Replace("[WKDAT]", start.Contest.Discipline.Code + "." + start.StartDate.ToShortDateString())
                        .Replace("[ZEIT]", start.Time.Replace(":", "."));

                    // If name.xml exists, the first free numbered suffix is used. With A.xml and
                    // A(1).xml present, the new file is A(2).xml.
                    if (File.Exists(sFilename + ".xml"))
                    {
                        int i = 1;
                        while (File.Exists(sFilename + "(" + i + ").xml"))
                        {
                            i++;
                        }
                        sFilename = sFilename + "(" + i + ")";
                    }
                    sFilename += ".xml";

                    strmWriter = new XmlTextWriter(sFilename, Encoding.UTF8);
                    strmWriter.Formatting = Formatting.Indented;

                    // ... write schema
                    strmWriter.WriteStartDocument();
                    // The prefixed root name and the xmlns and xsi attributes are written as
                    // literal strings, so the sl and xsi prefixes appear exactly as given.
                    strmWriter.WriteStartElement("sl:Startlist");
                    strmWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    strmWriter.WriteAttributeString("xmlns:sl", "http://meyton.org/2011/Schema/Starterlist");
                    strmWriter.WriteAttributeString("xsi:schemaLocation", "http://meyton.org/2011/Schema/Starterlist file:/XML_SCHEMATA/Starterlist.xsd");

                    // Note last time
                    sLastTime = start.Time;
                }

                // Start record
                strmWriter.WriteStartElement("StarterRecord");

                // StartID block
                strmWriter.WriteStartElement("StartID");
                strmWriter.WriteElementString("StartNo", null, start.SID.ToString());
                strmWriter.WriteEndElement();

                // Schützenblock
                strmWriter.WriteStartElement("Shooter");
                strmWriter.WriteElementString("FamilyName", null, start.Lastname);
                strmWriter.WriteElementString("GivenName", null, start.Firstname);
                // SportPassID is the pass number with every occurrence of the club number's text
                // removed. For example, 12345678 with club 123 gives 45678.
                strmWriter.WriteElementString("SportPassID", null, start.WKP.Replace(start.Club.VID.ToString(), ""));
                strmWriter.WriteElementString("Birthday", null, start.BirthDate.ToString("yyyy-MM-dd"));
                strmWriter.WriteEndElement();

                // Stand
                strmWriter.WriteElementString("LaneNo", null, start.Stand.ToString());

                // Klassenblock
                strmWriter.WriteStartElement("MatchClass");
                // Class name and code nest in ClassNameID inside MatchClass; the two
                // WriteEndElement calls close both elements.
                strmWriter.WriteStartElement("ClassNameID");
                strmWriter.WriteElementString("Name", null, start.Contest.Class.Label);
                strmWriter.WriteElementString("ID", null, start.Contest.Class.Code);
                strmWriter.WriteEndElement();
                strmWriter.WriteEndElement();

                // Disziplin
                strmWriter.WriteStartElement("Discipline");
                // The discipline code is dotted, e.g. "1.10": the first character is the major rule
                // and the number after the dot is the minor rule.
                strmWriter.WriteElementString("MajorGermanRule", null, start.Contest.Discipline.Code.Substring(0, 1));
                // The minor rule is everything after the first dot. A code with no dot makes
                // IndexOf return -1, so the whole code is written.
                strmWriter.WriteElementString("MinorGermanRule", null, start.Contest.Discipline.Code.Substring(start.Contest.Discipline.Code.IndexOf('.') + 1));
                // The shot count is read from DB_Disciplines using the contest ID.
                strmWriter.WriteElementString("TotalCompetitionShotNo", null, DB_Disciplines.GetShotsCount(((BaseContest)start.Contest).CON_ID).ToString());
                strmWriter.WriteEndElement();

                // Startdatum
                strmWriter.WriteElementString("StartTime", null, start.StartDate.ToString("yyyy-MM-dd") + "T" + start.Time + ":00Z");

                // Startrecord finalize
                strmWriter.WriteEndElement();
                // Flushing after each record pushes it to the file, so records already written
                // reach the file even if a later start throws.
                strmWriter.Flush();
            }
            // Closes the root element and the last file. With an empty list the writer is still
            // null, the resulting exception is swallowed, and no file is written.
            try
            {
                strmWriter.WriteEndElement();
                strmWriter.Flush();
                strmWriter.Close();
            }
            catch (Exception)
            {
                // well who cares
            }
        }
    }
}
