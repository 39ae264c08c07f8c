/*
 * Exports the start lists of selected contests to a folder for Meyton systems, either as text via
 * MeytonTxtExport or as XML via MeytonXmlExport. The constructor places a contest selection on the
 * left and the format options on the right. Export_Click checks the selection, asks for a folder
 * and calls Export. Export gathers the starts of all chosen contests into one list and hands it to
 * the writer chosen by the radio buttons, together with the current state of the option controls.
 * Because Export reads these controls, the form's state matters even when Export is called
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Meyton
{
    /// <summary>
    /// Starterlisten-Export für Meyton-Anlagen (Menü): die gewählten Wettkämpfe werden mit ihren
    /// Starts als Text (MeytonTxtExport) oder als Starterlist-XML (MeytonXmlExport) in einen
    /// Ordner geschrieben.
    /// </summary>
    public class MeytonExportDialog : Form
    {
        private readonly MultiContestSelection contestSelection;
        private readonly RadioButton rbTxt;
        private readonly RadioButton rbXml;
        private readonly CheckBox cbMOption;
        private readonly CheckBox cbTOption;
        private readonly CheckBox cbQOption;
        private readonly CheckBox cbStands;
        private readonly CheckBox cbClub;
        private readonly CheckBox cbTeam;
        private readonly ComboBox cbFileOption;
        private readonly TextBox tbTitle;
        private readonly TextBox tbFilename;

        public MeytonExportDialog()
        {
            Text = "Meyton-Export";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);

            contestSelection = new MultiContestSelection { Location = new Point(8, 8), Size = new Size(280, 370) };
            // Both radio buttons share the form as container, so checking one unchecks the other;
            // text is preselected.
            rbTxt = new RadioButton { Text = "Text (.csv)", Location = new Point(300, 10), AutoSize = true, Checked = true };
            rbXml = new RadioButton { Text = "Starterliste (.xml)", Location = new Point(440, 10), AutoSize = true };
            // The m, t and q options and Stände go only to the text export, while club, team and
            // the file option go only to the XML export. The title is used by both formats; the
            // file name pattern is used only by XML.
            cbMOption = new CheckBox { Text = "Disziplin und Schusszahl (-m)", Location = new Point(300, 40), AutoSize = true };
            cbTOption = new CheckBox { Text = "Titel (-t)", Location = new Point(300, 65), AutoSize = true };
            cbQOption = new CheckBox { Text = "Option -q", Location = new Point(300, 90), AutoSize = true };
            cbStands = new CheckBox { Text = "Stände übernehmen", Location = new Point(300, 115), AutoSize = true, Checked = true };
            cbClub = new CheckBox { Text = "Verein exportieren", Location = new Point(300, 140), AutoSize = true, Checked = true };
            cbTeam = new CheckBox { Text = "Mannschaft exportieren", Location = new Point(300, 165), AutoSize = true };
            // The combo is bound to the option list with Option as ValueMember, so SelectedValue
            // yields the FileExportOption that Export casts.
            cbFileOption = new ComboBox { Location = new Point(300, 195), Width = 320, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description", ValueMember = "Option" };
            cbFileOption.DataSource = FileExportOptions.GetAllOptions();
            Controls.Add(new Label { Text = "Titel:", Location = new Point(300, 230), AutoSize = true });
            // The default title and file name texts are passed unchanged to the writers unless the
            // user edits them.
            tbTitle = new TextBox { Location = new Point(300, 248), Width = 320, Text = "[DISZ] [KL]" };
            Controls.Add(new Label { Text = "Dateiname (XML):", Location = new Point(300, 278), AutoSize = true });
            tbFilename = new TextBox { Location = new Point(300, 296), Width = 320, Text = "[WK]_[ZEIT]" };
            Button btExport = new Button { Text = "Exportieren", Location = new Point(440, 385), Width = 90 };
            Button btCancel = new Button { Text = "Abbrechen", Location = new Point(535, 385), Width = 90, DialogResult = DialogResult.Cancel };
            btExport.Click += Export_Click;

            Controls.AddRange(new Control[] { contestSelection, rbTxt, rbXml, cbMOption, cbTOption, cbQOption, cbStands, cbClub, cbTeam, cbFileOption, tbTitle, tbFilename, btExport, btCancel });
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
            using (FolderBrowserDialog folderBrowser = new FolderBrowserDialog())
            {
                if (folderBrowser.ShowDialog(this) != DialogResult.OK)
                    return;
                // rbXml.Checked chooses the format. A cancelled folder dialog returns before
                // anything is written and without the completion message.
                Export(folderBrowser.SelectedPath, contests, rbXml.Checked);
            }
            ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Export fertiggestellt.");
        }

        /// <summary>
        /// Schreibt die Starts der Wettkämpfe (je Wettkampf nach Durchgang geordnet) in den Ordner.
        /// </summary>
        public void Export(string path, List<int> contests, bool xml)
        {
            // The chosen folder is created if it does not exist, before any starts are read.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            List<Start2> starts = new List<Start2>();
            // The starts of all contests are combined into one list in selection order, so a
            // single writer call covers every contest.
            foreach (int con_id in contests)
                starts.AddRange(DB_Startplan.GetAllStarts(con_id, false, true, false, false));
            // With no starts at all nothing is written, yet Export_Click still reports the export
            // as finished.
            if (starts.Count == 0)
                return;
            if (xml)
                MeytonXmlExport.WriteExport(tbTitle.Text, tbFilename.Text, starts, path, cbClub.Checked, cbTeam.Checked, (FileExportOption)cbFileOption.SelectedValue);
            else
                MeytonTxtExport.WriteExport(tbTitle.Text, starts, path, cbMOption.Checked, cbTOption.Checked, cbQOption.Checked, cbStands.Checked);
        }
    }
}
