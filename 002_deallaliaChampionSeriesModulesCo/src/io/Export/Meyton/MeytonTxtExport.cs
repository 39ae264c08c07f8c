/*
 * Writes start lists as semicolon-separated text files, one file for each run of consecutive
 * starts that share the same time and contest. Each start becomes one line with start number,
 * name, pass number, team, club and stand, optionally followed by -m and -t option fields. The
 * list must arrive sorted by time and contest, because each change opens a file named from the
 * contest code and the time and deletes any file of that name. Name, club label, team number and
 * stand are shortened or reset on the passed Start2 objects themselves, so callers see these
 * changes afterwards.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Meyton
{
    class MeytonTxtExport
    {
        /// <summary>
        /// Writes the export.
        /// </summary>
        /// <param name="sChampionshipTitle">The championship title.</param>
        /// <param name="starts">The starts.</param>
        /// <param name="sPath">The s path.</param>
        /// <param name="bMOption">if set to <c>true</c> [b m option].</param>
        /// <param name="bTOption">if set to <c>true</c> [b t option].</param>
        /// <param name="bQOption">if set to <c>true</c> [b q option].</param>
        /// <param name="bStands"></param>
        public static void WriteExport(string sChampionshipTitle, List<Start2> starts, string sPath, bool bMOption, bool bTOption, bool bQOption, bool bStands)
        {
            // The empty last time, the contest -1 and the null writer check make the first start
            // always open a file.
            string sLastTime = "";
            int iLastContest = -1;
            StreamWriter strmWriter = null;

            foreach (Start2 start in starts)
            {
                // New time or new contest selected
                if (sLastTime.CompareTo(start.Time) != 0 || iLastContest != start.Contest.CON_ID || strmWriter == null)
                {
                    // Dispose old writer
                    if (strmWriter != null)
                    {
                        strmWriter.Flush();
                        strmWriter.Close();
                        strmWriter.Dispose();
                    }

                    // Create new writer and delete old one
                    string sFilename = sPath + "\\" + ((BaseContest)start.Contest).Code + "_Durchgang" + start.Time.Replace(":", "") + ".csv";
                    // An existing file is deleted first because File.OpenWrite keeps any old bytes
                    // beyond what is written. For example, a code X with time 09:30 gives
                    // X_Durchgang0930.csv under sPath.
                    if (File.Exists(sFilename))
                    {
                        File.Delete(sFilename);
                    }
                    // Encoding.Default is the system's default encoding, not UTF-8.
                    strmWriter = new StreamWriter(File.OpenWrite(sFilename), Encoding.Default);

                    // Note last time and contest
                    sLastTime = start.Time;
                    iLastContest = start.Contest.CON_ID;
                }

                // Name and club label are cut to at most 35 characters, and a negative team number
                // becomes 0. All three are written back into the start.
                start.Name = start.Name.Substring(0, Math.Min(start.Name.Length, 35));
                start.Club.Label = start.Club.Label.Substring(0, Math.Min(start.Club.Label.Length, 35));
                start.TeamNo = Math.Max(start.TeamNo, 0);
                string sTemp;
                // A label that reached 35 characters is cut to 34 minus the digit count of the
                // team number, so team 12 leaves 32 characters. A shorter label gets a space and
                // the team number appended.
                if (start.Club.Label.Length >= 35)
                {
                    sTemp = start.Club.Label.Substring(0, 34 - start.TeamNo.ToString().Length);
                }
                else
                {
                    sTemp = start.Club.Label + " " + start.TeamNo.ToString();
                }

                // Without stands every line gets stand 0, which is also stored on the start
                // object.
                if (!bStands)
                {
                    start.Stand = "0";
                }

                // Startnummer
                strmWriter.Write(start.SID.ToString() + ";");
                // Name des Schützen
                strmWriter.Write("\"" + start.Name + "\";");
                // WK-Passnummer
                strmWriter.Write(start.WKP.Substring(0, 5) + start.WKP.Substring(start.WKP.Length - 4, 4) + ";");
                // Mannschaftsname
                if (start.TeamNo != 0)
                {
                    // A team start writes the quoted team name from sTemp and then the team ID
                    // followed by a tab. Team number 0 writes an empty name field and a 0.
                    strmWriter.Write("\"" + sTemp + "\";");
                    // Mannschaftsnummer
                    strmWriter.Write(start.TeamID + "\t;");
                }
                else
                {
                    strmWriter.Write(";0;");
                }
                // Vereinsname
                strmWriter.Write("\"" + start.Club.Label + "\";");
                // Vereinsnummer
                strmWriter.Write(start.Club.VID + ";");
                // haltestelle
                strmWriter.Write(start.Stand +"");

                if (bMOption)
                {
                    // The -m field is the discipline code followed by the contest's shot count
                    // padded to three digits, so 40 shots give 040.
                    strmWriter.Write(";\"-m\";" + start.Contest.Discipline.Code + DB_Disciplines.GetShotsCount(((BaseContest)start.Contest).CON_ID).ToString("D3"));
                }

                if (bTOption)
                {
                    // The -t field is the quoted championship title with [DISZIPLIN] and [KLASSE]
                    // replaced by the discipline and class labels.
                    strmWriter.Write(";\"-t\";\"" + sChampionshipTitle.Replace("[DISZIPLIN]", start.Contest.Discipline.Label)
                        .Replace("[KLASSE]", start.Contest.Class.Label) + "\";");
                }

                // Naechste Zeile
                strmWriter.Write(strmWriter.NewLine);

            }

            // Closes the last file. With an empty list no file was ever opened, so nothing happens
            // here.
            if (strmWriter != null)
            {
                strmWriter.Flush();
                strmWriter.Close();
                strmWriter.Dispose();
            }
        }
    }
}
