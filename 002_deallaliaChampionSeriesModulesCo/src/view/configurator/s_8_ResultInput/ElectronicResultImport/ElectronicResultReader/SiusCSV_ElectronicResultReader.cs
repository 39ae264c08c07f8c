/*
 * Reads a SIUS CSV export, which may hold the shots of many starters, into StarterList. Lines with
 * too few columns are reported and dropped, and the rest are sorted by start number and column 20.
 * Each distinct start number is then looked up in the database. For every found start, the rows
 * whose column 2 equals 1 become shots via ConvertToShot, and the starter is added only if their
 * number equals the contest's expected shot count. A failed lookup or parse gives a placeholder
 * starter without shots, and the method returns true only if Errors is empty.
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
using static de.allalia.Libraries.MachineCom.data.MachineConfig;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader
{
    class SiusCSV_ElectronicResultReader : AbstractElectronicResultReader
    {
        /// <summary>
        /// A usable line needs more than this many semicolon-separated fields, that is, at least
        /// 25, so that columns 0 to 24 exist.
        /// </summary>
        const int iSUSColumns = 24;

        internal override bool ReadResults(string[] sFilename)
        {
            int iShotCount;
            Start2 start;
            List<XShot> shots;
            ResultImportStarter starterResult;

            StarterList = new List<ResultImportStarter>();
            Errors = "";
            try
            {
                // Opening a reader here serves as the access check. A missing or locked file ends
                // the read with false and the exception message.
                StreamReader file = new StreamReader(sFilename[0]);
            }
            catch (Exception e)
            {
                Errors += "Fehler beim Dateizugriff!\r\n";
                Errors += e.Message;
                return false;
            }

            string sMatchPattern = "";
            String[] sResultString = new String[28];
            starterResult = null;

            String[] csvString = File.ReadAllLines(sFilename[0]);
            if (csvString.Count() > 0)
            {
                // The lines are split into a rejected set (24 fields or fewer) and a kept set. An
                // empty line counts as one field and is rejected.
                String[] invalidLines = csvString.Where(val =>
                {
                    return val.Split(';').Length <= iSUSColumns;
                }).ToArray();
                csvString = csvString.Where(val =>
                {
                    return val.Split(';').Length > iSUSColumns;
                }).ToArray();


                if (invalidLines != null && invalidLines.Length > 0)
                {
                    // At most five rejected lines are quoted, followed by '...'. For example,
                    // eight bad lines show the first five and then '...'.
                    if (invalidLines.Count() > 5)
                    {
                        invalidLines = invalidLines.Take(5).ToArray();
                        invalidLines = invalidLines.Append("...").ToArray();
                    }
                    Errors += "Zu wenig Spalten im Datensatz!\r\n " + String.Join("\r\n", invalidLines) + "\r\n\r\n";
                }
            }
            else
            {
                // An empty file stops the import with false at once, while rejected lines only add
                // error text.
                Errors += "Keine Datensätze gefunden!\r\n\r\n";
                return false;
            }

            // Rows are sorted by start number and then by column 20, so shot indices follow that
            // order. The query is lazy and is re-run for every starter below, and any non-numeric
            // column 0 or 20 sorts first; a non-numeric start number is reported below.
            var lines = csvString.Select(line => new
            {
                SortStartNr = Int32.TryParse(line.Split(';')[0], out int sortStartNr) ? sortStartNr : Int32.MinValue,
                SortShotNr = Int32.TryParse(line.Split(';')[20], out int sortShotNr) ? sortShotNr : Int32.MinValue,
                Line = line
            })
             .OrderBy(x => x.SortStartNr)
             .ThenBy(x => x.SortShotNr)
             .Select(x => x.Line.Split(';'));

            // Grouping by the text of column 0 yields each start number once, in the sorted order
            // produced above.
            foreach (String result in lines.GroupBy(x => x[0]).Select(x => x.First()[0]))
            {
                if (Int32.TryParse(result, out int filecode))
                {
                    try
                    {
                        start = DB_Starter.GetStart(filecode, false);
                        iShotCount = DB_Disciplines.GetShotsCount(start.Contest.CON_ID);

                        // A row belongs to the starter when column 0 parses to its number and
                        // column 2 is exactly 1. A non-numeric column 2 throws and leads to the
                        // placeholder below. The index passed to ConvertToShot counts only the
                        // matching rows, starting from 0.
                        shots = lines.Where(starterresult => Int32.TryParse(starterresult[0], out int startNr) && startNr == filecode && Int32.Parse(starterresult[2]) == 1)
                            .Select((x, index) => ConvertToShot(x, index)).ToList();

                        // When the count differs, the error names both counts and the start
                        // number, and no starter is added.
                        if (shots.Count != iShotCount)
                        {
                            Errors += "Schußanzahl falsch (erwartet: " + iShotCount + ", gefunden: " + shots.Count + ") : " + result + "\r\n\r\n";
                        }
                        else
                        {
                            starterResult = new ResultImportStarter(start, shots)
                            {
                                SeriesCount = DB_Disciplines.GetSeriesCount(start.Contest.CON_ID)
                            };
                            StarterList.Add(starterResult);
                        }
                    }
                    catch
                    {
                        // Any exception in the lookup or in building the shots leads here. The
                        // starter is then listed without shots, with a placeholder start and 12
                        // series, and no error text is added.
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
                        starterResult = new ResultImportStarter(start, null) { SeriesCount = 12 };
                        StarterList.Add(starterResult);
                    }
                }
                else
                {
                    Errors += "Startnummer fehlerhaft: " + sMatchPattern + "\r\n\r\n";
                }
            }

            Errors = Errors.Trim();

            return (Errors.Length > 0 ? false : true);
        }

        /// <summary>
        /// Builds a shot from one split row. Column 1 is the value, columns 8 and 9 are multiplied
        /// by 100 and truncated toward zero into the coordinates, column 5 is the teiler, and a
        /// column 7 equal to '1' sets the inner-ten flag. For example, 1.2345 becomes 123 and
        /// -0.987 becomes -98. The shot number is the index as given, so the first shot is 0. These
        /// parses use the current culture, so the file's decimal separator must match it, and a
        /// parse failure throws to the caller.
        /// </summary>
        private static XShot ConvertToShot(string[] csvValues, int index)
        {
            return new XShot(index,
                    Decimal.Parse(csvValues[1]),
                    (int)((decimal)Math.Truncate(decimal.Parse(csvValues[8]) * decimal.Parse("100"))),
                    (int)((decimal)Math.Truncate(decimal.Parse(csvValues[9]) * decimal.Parse("100"))),
                    Decimal.Parse(csvValues[5]),
                    (csvValues[7].CompareTo("1") == 0 ? true : false),
                    MachineType.SIUS_ELECTRONIC);
        }
    }
}
