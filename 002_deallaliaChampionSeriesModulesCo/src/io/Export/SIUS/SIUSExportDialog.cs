/*
 * Menu dialog that exports start lists for SIUS systems. The user checks contests, enters a file
 * name pattern and then picks a folder. Export_Click checks the selection, asks for the folder and
 * calls Export. Export loads the starts of each checked contest and hands them, together with the
 * pattern read straight from the text box, to SIUSCsvExport.WriteExport. One call is made per
 * contest that has starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.SIUS
{
    /// <summary>
    /// Starterlisten-Export für SIUS-Anlagen (Menü): die gewählten Wettkämpfe werden mit ihren
    /// Starts über SIUSCsvExport je Durchgang in eine Datei des gewählten Ordners geschrieben.
    /// </summary>
    public class SIUSExportDialog : Form
    {
        private readonly MultiContestSelection contestSelection;
        private readonly TextBox tbFilename;

        public SIUSExportDialog()
        {
            Text = "SIUS-Export";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 420);

            // Supplies the contest IDs that Export_Click passes on to Export.
            contestSelection = new MultiContestSelection { Location = new Point(8, 8), Size = new Size(280, 370) };
            Controls.Add(new Label { Text = "Dateiname ([WK], [DISZ], [DISZNR], [KL], [WKDAT], [ZEIT]):", Location = new Point(300, 10), AutoSize = true });
            // The pattern is passed unchanged to SIUSCsvExport.WriteExport for every contest. Its
            // default is "[WK]_[ZEIT]".
            tbFilename = new TextBox { Location = new Point(300, 30), Width = 290, Text = "[WK]_[ZEIT]" };
            // This button has no DialogResult, so the dialog stays open after an export and can be
            // used again.
            Button btExport = new Button { Text = "Exportieren", Location = new Point(400, 385), Width = 90 };
            Button btCancel = new Button { Text = "Abbrechen", Location = new Point(495, 385), Width = 90, DialogResult = DialogResult.Cancel };
            btExport.Click += Export_Click;

            Controls.AddRange(new Control[] { contestSelection, tbFilename, btExport, btCancel });
            CancelButton = btCancel;
        }

        private void Export_Click(object sender, EventArgs e)
        {
            List<int> contests = contestSelection.GetSelectedContests();
            // An empty selection stops here, before the folder dialog is shown.
            if (contests.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!");
                return;
            }
            using (FolderBrowserDialog folderBrowser = new FolderBrowserDialog())
            {
                // Cancelling the folder dialog returns without writing anything and without the
                // completion message.
                if (folderBrowser.ShowDialog(this) != DialogResult.OK)
                    return;
                Export(folderBrowser.SelectedPath, contests);
            }
            ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Export fertiggestellt.");
        }

        /// <summary> Schreibt die Starts jedes Wettkampfs in den Ordner. </summary>
        public void Export(string path, List<int> contests)
        {
            // Export can also be called from outside this dialog, so the folder is created when it
            // does not exist yet.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            foreach (int con_id in contests)
            {
                List<Start2> starts = DB_Startplan.GetAllStarts(con_id, false, true, false, false);
                // Contests without starts are skipped, so WriteExport is not called for them.
                if (starts.Count > 0)
                    SIUSCsvExport.WriteExport(tbFilename.Text, starts, path);
            }
        }
    }
}
