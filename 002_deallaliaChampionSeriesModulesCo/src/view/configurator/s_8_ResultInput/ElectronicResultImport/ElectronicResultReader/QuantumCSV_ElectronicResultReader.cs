/*
 * Reads one or more Quantum CSV files, each holding the shots of a single starter, into
 * StarterList. In each file, the first line beginning with 'SN;' gives the start number in its
 * second field, and lines beginning with 'H' carry the shots. The start is looked up in the
 * database and its expected shot count is compared with the shots found; only an exact match adds
 * the starter. If any step of the lookup or parsing throws, a placeholder starter with no shots is
 * added instead. Problems with one file are noted in Errors, and the loop continues with the next
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;
using static de.allalia.Libraries.MachineCom.data.MachineConfig;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader
{
    class QuantumCSV_ElectronicResultReader : AbstractElectronicResultReader
    {
        /// <summary>
        /// Every file is processed even after an error, and the return value is true only if no
        /// file produced error text.
        /// </summary>
        internal override bool ReadResults(string[] sFilenames)
        {
            StarterList = new List<ResultImportStarter>();
            Errors = "";
            String matchPatternSN;
            String matchPattern;

            String[] csvString = new string[0];

            foreach (String filename in sFilenames)
            {
                matchPatternSN = "";
                matchPattern = "";

                try
                {
                    // A file that cannot be read is reported with its name and skipped.
                    csvString = File.ReadAllLines(filename);
                }
                catch (Exception e)
                {
                    Errors = Errors + "Fehler beim Dateizugriff (" + filename + ")!\r\n";
                    Errors += e.Message;
                    continue;
                }

                if (csvString.Count() == 0)
                {
                    Errors = Errors + "Keine Datensätze gefunden (" + filename + ")!\r\n" + "\r\n";
                    continue;
                }

                // check if sn is first column -> correct behavior - string starts with SN;n;0;12;
                matchPatternSN = csvString.Where(line => line.StartsWith("SN;"))
                                               .FirstOrDefault();

                // With a line such as 'SN;17;0;12;', the second field '17' becomes the start
                // number. If there is no SN line, or the SN line has no second field, matchPattern
                // stays empty and the file is reported with a bad start number.
                if (!String.IsNullOrEmpty(matchPatternSN) && matchPatternSN.Contains(";"))
                {
                    String[] snString = matchPatternSN.Split(';');
                    if (snString.Length > 1)
                        matchPattern = snString[1];
                }

                String[] sResultString = new String[28];
                int iShotCount;
                ResultImportStarter starterResult = null;
                Start2 start;
                List<XShot> shots;

                if (Int32.TryParse(matchPattern, out int filecode))
                {
                    try
                    {
                        start = DB_Starter.GetStart(filecode, false);
                        // GetShotsCount gives the number of shots this contest expects, which is
                        // used below to accept or reject the file.
                        iShotCount = DB_Disciplines.GetShotsCount(start.Contest.CON_ID);

                        // Only H lines with at least seven fields whose seventh field is blank or
                        // '*' count as shots, and they are numbered 1, 2, and so on in file order.
                        // Fields 1 and 2 give the point, field 4 the value and field 5 the teiler
                        // (a comma or a point is accepted), and '*' in field 6 marks an inner ten.
                        shots = csvString.Where(line => line.StartsWith("H"))
                            .Where(line => line.Split(';').Length > 6 && (String.IsNullOrWhiteSpace(line.Split(';')[6]) || line.Split(';')[6].CompareTo("*") == 0))
                            .Select((line, index) =>
                            {
                                String[] hResultString = line.Split(';');
                                return new XShot
                                {
                                    Number = index + 1,
                                    Point = new Point(Int32.Parse(hResultString[1]), Int32.Parse(hResultString[2])),
                                    Value = Decimal.Parse(hResultString[4].Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture),
                                    Teiler = Decimal.Parse(hResultString[5].Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture),
                                    Innenzehner = (hResultString[6].CompareTo("*") == 0),
                                    MachineCode = MachineType.QUANTUM
                                };
                            })
                            .ToList();

                        // For example, a file with 39 shots for a contest expecting 40 is reported
                        // with both counts and its start number, and no starter is added for it.
                        if (shots.Count != iShotCount)
                        {
                            Errors = Errors + "Schußanzahl falsch (erwartet: " + iShotCount + ", gefunden: " + shots.Count + ") : " + matchPattern + "\r\n" + "\r\n";
                        }
                        else
                        {
                            starterResult = new ResultImportStarter(start, shots)
                            {// SeriesCount weil bei Zeitbasiert die ContestRule 0 ist
                                SeriesCount = DB_Disciplines.GetSeriesCount(start.Contest.CON_ID)
                            };
                            StarterList.Add(starterResult);
                        }
                    }
                    catch
                    {
                        // This is reached when the start number is unknown, and also when any shot
                        // field fails to parse, since both happen inside the try. Either way, the
                        // starter is listed with no shots, a placeholder start and 12 series, and
                        // no error text is added.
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
                        starterResult = new ResultImportStarter(start, null)
                        {
                            SeriesCount = 12
                        };
                        StarterList.Add(starterResult);
                    }
                }
                else
                {
                    // A file whose start number cannot be parsed adds only an error and no
                    // starter.
                    Errors = Errors + "Startnummer fehlerhaft: " + matchPatternSN + "\r\n" + "\r\n";
                    continue;
                }
            }
            Errors = Errors.Trim();
            return (Errors.Length > 0 ? false : true);
        }

    }
}
