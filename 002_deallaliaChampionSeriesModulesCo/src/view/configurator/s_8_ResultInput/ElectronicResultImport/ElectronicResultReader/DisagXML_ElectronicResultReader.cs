/*
 * Reads a DISAG XML result export into StarterList, with one ResultImportStarter per shooter
 * element, each carrying that shooter's valid shots as XShot objects. For every shooter, the
 * numeric internid attribute is looked up as a start with DB_Starter.GetStart. If that lookup
 * throws, a placeholder start keeps the number so the result still appears in the list. Error text
 * collects in Errors, and ReadResults returns true only when Errors is empty after trimming. A
 * shot that cannot be parsed stops the whole read at once.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;
using static de.allalia.Libraries.MachineCom.data.MachineConfig;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;


namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader
{
    class DisagXML_ElectronicResultReader : AbstractElectronicResultReader
    {
        /// <summary>
        /// Only the first entry of sFilename is read. StarterList and Errors are reset first so
        /// that results of an earlier call never mix with this one.
        /// </summary>
        internal override bool ReadResults(string[] sFilename)
        {
            StarterList = new List<ResultImportStarter>();
            Errors = "";
            XmlDocument xmlResults = new XmlDocument();
            XmlNamespaceManager ns;
            try
            {
                xmlResults.Load(sFilename[0]);
            }
            catch (Exception e)
            {
                // A file that cannot be loaded, or is not well-formed XML, ends the import with
                // false and an empty StarterList.
                Errors += "Fehler beim Dateizugriff!\r\n";
                Errors += e.Message;
                return false;
            }

            ns = new XmlNamespaceManager(xmlResults.NameTable);
            ns.AddNamespace("ns", "http://disag.de");

            String stromErrorMessages = "";
            // Process all Shooters
            foreach (XmlNode nodeShooter in xmlResults.SelectNodes("result/shooters/shooter", ns))
            {
                String sStarter = "";
                String[] sResultString = new String[20];
                List<decimal> seriesList = new List<decimal>();
                List<XShot> shots = new List<XShot>();
                Start2 start;
                // A shooter whose internid is not an integer is skipped and gets no entry in
                // StarterList.
                if (Int32.TryParse(nodeShooter.Attributes["internid"].InnerText, out int filecode))
                {
                    try
                    {
                        start = DB_Starter.GetStart(filecode, false);
                    }
                    catch (Exception)
                    {
                        // This placeholder is used when the database does not know the start
                        // number. It keeps the file's number as SID and marks the club, the
                        // contest ids (-1) and the code, so the row is visibly unmatched instead
                        // of lost.
                        start = new Start2
                        {
                            SID = filecode,
                            Name = "Startnummer nicht vorhanden!",
                            Club = new Framework.Objects.StaticData.Club(-1, "-", 0),
                            WKP = "-",
                            Contest = new Contest
                            {
                                CON_ID = -1,
                                DIS_ID = -1,
                                CLA_ID = -1,
                                Code = "?.??.??"
                            }
                        };
                    }
                }
                else
                {
                    stromErrorMessages = stromErrorMessages + sStarter + "\r\n" + "\r\n";
                    continue;
                }

                XmlNodeList nodes = nodeShooter.SelectNodes("./shots/series/shot");
                // Shot numbers count only valid shots, because shotnr is advanced only inside the
                // isvalid branch. With shots marked valid, invalid, valid, the stored numbers are
                // 1 and 2.
                int shotnr = 1;
                foreach (XmlNode shotnode in nodes)
                {
                    if (Boolean.Parse(shotnode.Attributes["isvalid"].Value))
                    {
                        try
                        {
                            // A decimal point or comma is parsed whatever the current culture.
                            shots.Add(new XShot(shotnr, decimal.Parse(shotnode.Attributes["dec"].Value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture),
                                Int32.Parse(shotnode.Attributes["x"].Value), Int32.Parse(shotnode.Attributes["y"].Value),
                                decimal.Parse(shotnode.Attributes["teiler"].Value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture), Boolean.Parse(shotnode.Attributes["isinnerten"].Value),
                                MachineType.DISAG_ELECTRONIC));
                        }
                        catch (Exception e)
                        {
                            // On a parse failure, each required attribute is checked so the
                            // message can name the missing ones, for example 'teiler isinnerten '.
                            // If all are present, the exception text (such as a bad number or
                            // boolean format) is reported instead.
                            String[] attArr = { "dec", "x", "y", "teiler", "isinnerten" };
                            String attMissing = "";
                            foreach (String s in attArr)
                            {
                                if (shotnode.Attributes?[s] == null)
                                {
                                    attMissing = attMissing + s + " ";
                                }
                            }

                            if (attMissing.Length > 0)
                            {
                                Errors += "Fehlerhafter Datensatz: Ergebnisattribute fehlen: " + attMissing + "\r\n";
                            }
                            else
                            {
                                Errors += "Unbekannter Fehler beim Einlesen des Ergebnisdatensatzes: \r\n";
                                Errors += e.Message;
                            }
                            // Returning here stops the whole import and the caller gets false, but
                            // starters already added to StarterList stay there.
                            return false;
                        }

                        shotnr++;
                    }

                }

                // A shooter with no valid shots still gets an entry, with an empty shot list.
                StarterList.Add(new ResultImportStarter(start, shots));
            }

            // Per-shooter messages are appended after the shot errors, and Trim removes the
            // separating line breaks when one side is empty.
            Errors = (Errors + "\r\n" + stromErrorMessages).Trim();

            return (Errors.Length > 0 ? false : true);
        }
    }
}
