/*
 * Reads a semicolon-separated Haering file in which each line holds one series result of one
 * starter, and builds one ResultImportStarter per start number with its series values and their
 * sum. Column 12 gives the start number, column 6 the series number and column 7 the ring value. A
 * starter seen before is reused, so later lines fill further series of the same entry, and an
 * unknown start number gets a placeholder start. Bad lines are reported in Errors and skipped, and
 * the method returns true only if no error text remains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader
{
    class HaeringCSV_ElectronicResultReader : AbstractElectronicResultReader
    {
        internal override bool ReadResults(string[] sFilename)
        {
            StarterList = new List<ResultImportStarter>();
            Errors = "";
            StreamReader reader = new StreamReader(sFilename[0]);
            ResultImportStarter RIS = null;
            while (reader.Peek() >= 0)
            {
                Boolean found = false;
                String line = reader.ReadLine();
                String[] splittedLine = line.Split(';');
                // A line with fewer than 13 fields cannot reach column 12, so it is rejected
                // before any indexing.
                if (splittedLine.Length < 13)
                {
                    Errors = Errors + "Zu wenig Felder vorhanden: " + line + "\r\n" + "\r\n";
                    continue;
                }
                if (Int32.TryParse(splittedLine[12].Trim(), out int startID))
                {
                    // This is a linear search of the starters built so far. The found flag tells
                    // the later step to replace the existing entry instead of adding a duplicate.
                    foreach (ResultImportStarter rISTemp in StarterList)
                        if (rISTemp.SID.CompareTo(startID) == 0)
                        {
                            found = true;
                            RIS = rISTemp;
                            break;
                        }
                    if (!found)
                    {
                        try
                        {
                            // A new starter begins with no shots, because this format supplies
                            // series values only, which are kept in TempSeriesArray.
                            RIS = new ResultImportStarter(DB_Starter.GetStart(startID, false), null);
                        }
                        catch (Exception)
                        {
                            // If the database lookup throws, a placeholder start keeps the file's
                            // number as SID with contest ids of -1, so the line is still imported.
                            RIS = new ResultImportStarter(new Start2
                            {
                                SID = startID,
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
                            }, null);
                        }
                    }
                }
                else
                {
                    Errors = Errors + "Startnummer fehlerhaft: " + line + "\r\n" + "\r\n";
                    continue;
                }
                // Dots are removed before parsing, so a series number written as '3.' is read as
                // 3. The same applies to the ring value in column 7, where '1.024' becomes 1024.
                if (Int32.TryParse(splittedLine[6].Trim().Replace(".", ""), out Int32 seriesNum))
                {
                    // A series number beyond the starter's SeriesCount is rejected, so the write
                    // into TempSeriesArray below stays within the counted series.
                    if (RIS.SeriesCount < seriesNum)
                    {
                        Errors = Errors + "Serienanzahl zu groß: " + line + "\r\n" + "\r\n";
                        continue;
                    }
                    if (Int32.TryParse(splittedLine[7].Trim().Replace(".", ""), out int ringVal))
                    {
                        // Series n is stored at index n - 1, so series 1 lands in slot 0. A
                        // repeated series number overwrites the earlier value.
                        RIS.TempSeriesArray[seriesNum - 1] = ringVal;
                    }
                    else
                    {
                        Errors = Errors + "Ringwert ungültig: " + line + "\r\n" + "\r\n";
                        continue;
                    }
                }
                else
                    Errors = Errors + "Seriennummer fehlerhaft: " + line + "\r\n" + "\r\n";
                // The existing entry is removed and RIS is appended again below, so a starter
                // moves to the end of StarterList each time one of its lines is read.
                if (found)
                    for (int i = 0; i < StarterList.Count; i++)
                        if (StarterList[i].SID.CompareTo(RIS.SID) == 0)
                        {
                            StarterList.RemoveAt(i);
                            break;
                        }
                // Series (the discipline's SeriesCount of them) and their sum as result are rebuilt
                // from the temporary array after every line, so they reflect all lines read so far.
                RIS.Series = RIS.TempSeriesArray.Take(RIS.SeriesCount).ToList();
                RIS.Result = RIS.Series.Sum();
                StarterList.Add(RIS);
            }
            Errors = Errors.Trim();
            return (Errors.Length > 0 ? false : true);
        }
    }
}
