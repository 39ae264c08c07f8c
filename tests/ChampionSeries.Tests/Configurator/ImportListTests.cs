using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Ergebnis-Import › Häring of step 8 in the running ChampionShot: the list of the file's starters
    /// is shown (its rows painted with their style), a starter is unticked, the rest is imported.
    /// </summary>
    [Collection("Configurator")]
    public class ImportListTests
    {
        /// <summary>
        /// Non-public instance members, used to call the grid's protected key handlers and to read
        /// the message box's private fields.
        /// </summary>
        private const BindingFlags I = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void HaeringList_ShowsItsRows_AndImportsTheTickedStarters()
        {
            // starts 101 and 102 in contest 1110 (Luftgewehr, 4 series); the file gives each 4 series
            string file = Path.Combine(Path.GetTempPath(), "cs_il_" + Guid.NewGuid().ToString("N") + ".csv");
            // The file gets two starters times four series, eight lines. Each line is 13
            // semicolon-separated fields: the series number at index 6, sid-3 at index 7 and the
            // SID last.
            File.WriteAllLines(file, new[] { 101, 102 }.SelectMany(sid => Enumerable.Range(1, 4).Select(s => $"0;0;0;0;0;0;{s};{sid - 3};0;0;0;0;{sid}")));
            // These are filled inside the running program and asserted only after Run returns.
            string header = "", message = "";
            int rows = 0;

            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                // step 8 opened by its label: its single result input with its menu
                ClickStep(form, "l_8_resultinput");
                var input = Walk((Control)form.GetStep(PublicConstants.Configurator.Steps.RESULT_INPUT)).OfType<ResultInputSingle>().First();
                var menu = (MenuStrip)input.Controls.Find("menuKontoAction", true)[0];
                var haering = menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(m => m.Name == "häringToolStripMenuItem");

                // The answer is registered before the menu click that opens the dialog. Its modal
                // loop blocks PerformClick until the dialog is closed.
                using (Answer(f => f is ElectronicResultImportDialog, dialog =>
                {
                    try
                    {
                        var view = dialog.Controls.Find("dataGrid", true)[0].Controls.OfType<DataGridView>().Single();
                        // the file dialog: the file's name typed in, then Open
                        using (Answer(f => f.Modal && f.GetType().Assembly == typeof(Form).Assembly && !IsMessageBox(f), open =>
                        {
                            Walk(open).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            Walk(open).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                        }))
                            ((Button)dialog.Controls.Find("btFileChooser", true)[0]).PerformClick();
                        // Gives the grid time to fill from the chosen file before its header and
                        // rows are read.
                        Wait(300);
                        header = view.Columns[0].HeaderText;
                        rows = view.Rows.Count;

                        // the second starter unticked with the space key on his box
                        view.Focus();
                        // Space on the check box cell of the second row. Key down and key up are
                        // both sent because the cell toggles on the pair, not on one event.
                        view.CurrentCell = view.Rows[1].Cells[0];
                        foreach (string key in new[] { "OnKeyDown", "OnKeyUp" })
                            typeof(DataGridView).GetMethod(key, I).Invoke(view, new object[] { new KeyEventArgs(Keys.Space) });
                        Wait(300);
                        var commit = (Button)dialog.Controls.Find("btCommit", true)[0];
                        // Focus leaves the grid before the commit, so the unticked cell's edit is
                        // ended first.
                        commit.Focus();
                        using (Answer(IsMessageBox, box =>
                        {
                            // a message box draws its text itself: read the form's text fields
                            message = string.Join(" ", box.GetType().GetFields(I).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(box)));
                            box.Close();
                        }))
                            commit.PerformClick();
                    }
                    finally
                    {
                        // The dialog is closed even when a step throws; otherwise its modal loop
                        // would keep the menu click from returning.
                        dialog.Close();
                    }
                }))
                    haering.PerformClick();

                // 101 stayed ticked and was imported. 102 was unticked and keeps the 0 it was
                // seeded with.
                Assert.Equal(392.0, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT result FROM CS_START_RESULT WHERE SID=101")));
                Assert.Equal(0.0, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT result FROM CS_START_RESULT WHERE SID=102")));
            }, projects =>
            {
                // Seeds the first project's database with two members of one club, each with a
                // start in contest 1110, an empty result and a start plan.
                using (var c = new SQLiteConnection("Data Source=" + projects[0].DBFilename))
                {
                    c.Open();
                    foreach (string sql in new[] {
                        "INSERT INTO CS_CLUBS (VID, name, location) VALUES (7, 'SV Test', 'Ort')",
                        "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, anonym) VALUES (1, 'Adler', 'Max', '1990-01-01 00:00:00', 0, 0), (2, 'Becker', 'Max', '1990-01-02 00:00:00', 0, 0)",
                        "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('W1', 1, 7, 1), ('W2', 2, 7, 1)",
                        "INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES (101, 1110, 'W1', 0, 0, 0), (102, 1110, 'W2', 0, 0, 0)",
                        "INSERT INTO CS_START_RESULT (SID, result, series, disq) VALUES (101, 0, '', 0), (102, 0, '', 0)",
                        "INSERT INTO CS_START_PLAN (SID, manual, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY) VALUES (101, 0, 1, 1, 0, 1, '09:00', '1', 0, '2026-03-07'), (102, 0, 1, 2, 0, 1, '09:00', '2', 0, '2026-03-07')" })
                        using (var cmd = new SQLiteCommand(sql, c)) cmd.ExecuteNonQuery();
                }
            });

            Assert.Equal(2, rows);
            Assert.Equal("Übernehmen", header);
            // The box's text begins with "1 / 1", the count after one of the two starters was
            // unticked.
            Assert.StartsWith("1 / 1", message);
        }

    }
}
