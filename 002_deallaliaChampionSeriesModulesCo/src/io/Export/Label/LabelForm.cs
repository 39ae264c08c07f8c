/*
 * Collects the selected contests from a MultiContestSelection, asks for a CSV file name and writes
 * one label row per start. Export_Click stops with an alert when nothing is selected and returns
 * silently when the save dialog is cancelled. Only a completed export shows the info message.
 * Export needs nothing but a file name and contest IDs, so it can also be called without using the
 * form's controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export.Label
{
    /// <summary>
    /// Etiketten (Menü): schreibt für die Starts der gewählten Wettkämpfe je Start eine Zeile
    /// (Startnummer, Name, Vorname, Verein, Wettkampf, Durchgang) in eine CSV-Datei, die ein
    /// Textprogramm als Seriendruckquelle für Etiketten liest.
    /// </summary>
    public class LabelForm : Form
    {
        private readonly MultiContestSelection contestSelection;

        public LabelForm()
        {
            Text = "Etiketten";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 420);

            // Controls sit at fixed pixel positions within the 300 by 420 client area.
            contestSelection = new MultiContestSelection { Location = new Point(8, 8), Size = new Size(284, 370) };
            Button btExport = new Button { Text = "Speichern", Location = new Point(102, 385), Width = 90 };
            Button btCancel = new Button { Text = "Abbrechen", Location = new Point(200, 385), Width = 90, DialogResult = DialogResult.Cancel };
            btExport.Click += Export_Click;

            Controls.AddRange(new Control[] { contestSelection, btExport, btCancel });
            // Escape closes the form through the cancel button. The Speichern button has no
            // DialogResult, so the form stays open after an export.
            CancelButton = btCancel;
        }

        private void Export_Click(object sender, EventArgs e)
        {
            List<int> contests = contestSelection.GetSelectedContests();
            if (contests.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!");
                return;
            }
            using (SaveFileDialog fdSave = new SaveFileDialog { FileName = "Etiketten", DefaultExt = "csv", Filter = "CSV-Dateien (*.csv)|*.csv" })
            {
                if (fdSave.ShowDialog(this) != DialogResult.OK)
                    return;
                Export(fdSave.FileName, contests);
            }
            ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Etiketten-Datei wurde erstellt.");
        }

        /// <summary> Schreibt die Etiketten-Datei (Codepage 1252, ';'-getrennt, mit Kopfzeile). </summary>
        public void Export(string filename, List<int> contests)
        {
            // Passing false overwrites an existing file instead of appending to it.
            using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding(1252)))
            {
                sw.WriteLine("Startnummer;Name;Vorname;Verein;Wettkampf;Durchgang");
                foreach (int con_id in contests)
                {
                    // Rows follow the order of the selected contest IDs, then the order in which
                    // GetAllStarts returns the starts of each contest.
                    foreach (Start2 start in DB_Startplan.GetAllStarts(con_id, false, true, false, false))
                    {
                        // A start without a club gets an empty club column, so every row keeps the
                        // six columns of the header.
                        sw.WriteLine(string.Join(";", start.SID, start.Lastname, start.Firstname,
                            start.Club != null ? start.Club.Label : "", ((BaseContest)start.Contest).Code, start.Time));
                    }
                }
            }
        }
    }
}
