/*
 * Writes DISAG starter lists as semicolon-separated CSV files in code page 1252. In per-round mode
 * a new file starts whenever the start time changes; with allInOneFile set, everything goes into a
 * single file. For each contest ID it loads the start plan, walks the starts in order and reports
 * progress in a Monitor window owned by the calling form. An existing file with the target name is
 * deleted before it is rewritten.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;


namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.DISAG {
    class DisagCsvExport {
        /// <summary>
        /// contests holds contest IDs. path is the target folder, and file names are appended to it
        /// with a leading backslash. owner is the parent of the alerts and of the progress monitor.
        /// </summary>
        public void Export(List<int> contests, Form owner, string path, bool allInOneFile) {
            // Time of the previous start written; comparing against it decides when a new round,
            // and in per-round mode a new file, begins.
            string lastTime = "";
            int index = 0;
            StreamWriter exportFile = null;

            // Abbruch wenn keine Wettkämpfe ausgewählt
            if (contests.Count == 0) {
                ModuleContext.Instance.MessageBoxes.ShowAlert(owner, "Es wurde kein Wettkampf ausgewählt!");
                return;
            }

            view.monitoring.Monitor monitor = new view.monitoring.Monitor();
            // One step per contest plus one; PerformStep runs only after contests that have
            // starts.
            monitor.Init("Export wird erstellt", contests.Count + 1, owner);
            monitor.Show();
            monitor.Refresh();
            foreach (int CID in contests) {
                ContestStartplan cur = new ContestStartplan(CID);
                // A new contest starts a new round (and file), even at the same time.
                lastTime = "";
                monitor.AddText(0, "Export wird erstellt: " + cur.Code, false);
                monitor.Refresh();

                List<Start2> starts = DB_Startplan.GetAllStarts(CID, false, true, false, false);

                // Abbruch wenn noch kein Startplan generiert wurde
                if (starts.Count == 0)
                {
                    continue;
                }

                foreach (Start2 cur_start in starts) {
                    if (lastTime.CompareTo(cur_start.Time) != 0) index++;

                    // Opens a file for the very first start, and in per-round mode whenever Time
                    // differs from the previous start. Example: contest LG with starts at 09:00,
                    // 09:00 and 10:30 gives LG_Durchgang0900.csv with two rows and
                    // LG_Durchgang1030.csv with one. With allInOneFile, all three rows go into
                    // DISAG-StarterExport.csv under one header.
                    if ((lastTime.CompareTo(cur_start.Time) != 0 && !allInOneFile) || exportFile == null) {
                        if (exportFile != null) {
                            exportFile.Flush();
                            exportFile.Close();
                        }

                        string file;
                        if (allInOneFile) {
                            file = path + @"\DISAG-StarterExport.csv";
                        } else {
                            file = path + @"\" + cur.Code + "_Durchgang" + cur_start.Time.Replace(":", "") + ".csv";
                        }

                        try
                        {
                            // File.OpenWrite does not truncate, so without this delete a shorter
                            // export would leave old bytes at the end of the file.
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Any earlier file has already been closed above, so returning here
                            // leaves no writer open.
                            ModuleContext.Instance.MessageBoxes.ShowAlert(owner, "Fehler beim Datei-Zugriff: " + ex.Message);
                            monitor.Finish();
                            return;
                        }
                        exportFile = new StreamWriter(File.OpenWrite(file), Encoding.GetEncoding(1252));
                        exportFile.Write("InterneID;Name;Vorname;Jahrgang;Verein;Vereinsnummer;Durchgang;Stand;Disziplin;Wettkampf;Geschlecht;");
                        exportFile.Write("\r\n");
                        lastTime = cur_start.Time;
                    }

                    exportFile.Write(cur_start.SID.ToString() + ";");
                    exportFile.Write(cur_start.Lastname.Replace(",", "") + ";");
                    exportFile.Write(cur_start.Firstname.Replace(",", "") + ";");
                    exportFile.Write(cur_start.BirthDate.Year.ToString() + ";");
                    exportFile.Write(cur_start.Club.Label + ";");
                    exportFile.Write(cur_start.Club.VID_FilledString + ";");
                    // The round column combines the start date as dd.MM.yyyy with the Time string.
                    exportFile.Write(cur_start.StartDate.ToString("dd.MM.yyyy") + " " + cur_start.Time + ";");
                    exportFile.Write(cur_start.Stand + ";");
                    exportFile.Write(TargetSystemMapping.GetBeltelioContest(cur_start.Contest) + ";");
                    exportFile.Write(cur_start.Contest.PrintLabel + ";");
                    exportFile.Write(cur_start.Sex + ";");
                    exportFile.Write(cur_start.PID + ";");
                    exportFile.Write("\r\n");
                    exportFile.Flush();
                }

                starts?.Clear();
                monitor.PerformStep();
            }
            try {
                // If no contest had any starts, exportFile is still null here. The resulting
                // exception is caught by the empty catch, and the null-conditional Dispose then
                // does nothing.
                exportFile.Flush();
                exportFile.Close();
            } catch (System.Exception) { }
            exportFile?.Dispose();

            monitor.AddText(0, "Export fertiggestellt...", true);
            monitor.Refresh();
            // Keeps the final message visible for two seconds before the monitor closes; the
            // calling thread is blocked meanwhile.
            Thread.Sleep(2000);
            monitor.Finish();
        }
    }
}
