/*
 * Adds a location the way a person would. The test finds the label cell of the grid's last row and
 * turns its centre into screen coordinates. xdotool then moves the mouse, clicks and types there,
 * so the keys pass through the dialog's own message loop. A second Answer, held back until a
 * second after typing, edits an existing row's address and saves. The test then reads both rows
 * from CS_LOCATIONS and checks that step 3's location box lists the new place.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.locationmanager;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// Verwaltung › Austragungsorte in the running ChampionShot: a new location typed into the grid's
    /// last row as a person does (a click into the label cell, keys on the X screen through xdotool,
    /// handled by the dialog's own message loop), then "Speichern".
    /// </summary>
    [Collection("Configurator")]
    public class LocationManagerTests
    {
        [Fact]
        public void LocationTypedIntoTheNewRow_IsSaved_AndListedInStep3()
        {
            Run(() => new Mainframe(), main =>
            {
                var form = OpenFromStartScreen(main);
                // MaxValue keeps the second handler's condition false until the typing is done.
                DateTime typed = DateTime.MaxValue;
                using (Answer(f => f is LocationManager, manager =>
                {
                    var grid = (DataGridView)manager.Controls.Find("dgvLocations", true)[0];
                    // The label cell of the last row, the row that takes new entries.
                    Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["label"].Index, grid.Rows.Count - 1, false);
                    // The cell's centre is in grid coordinates; xdotool needs screen coordinates.
                    Point at = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                    Process.Start(new ProcessStartInfo("xdotool", $"mousemove {at.X} {at.Y} click 1 type --delay 20 \"Schuetzenhaus Auenfeld\"") { UseShellExecute = false }).WaitForExit();
                    // Tab leaves the label cell, and the 8 is typed into the next cell; it is
                    // later expected in sk10.
                    Process.Start(new ProcessStartInfo("xdotool", "key Tab type 8") { UseShellExecute = false }).WaitForExit();
                    Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false }).WaitForExit();
                    // The second handler only matches a second after this, which leaves time for
                    // the typed keys to be handled.
                    typed = DateTime.Now.AddSeconds(1);
                }))
                using (Answer(f => f is LocationManager && DateTime.Now > typed, manager =>
                {
                    // an existing location's address changed as well: saved by its update
                    var grid = (DataGridView)manager.Controls.Find("dgvLocations", true)[0];
                    // Single fails the test unless exactly one row is labelled "Schießhalle Süd".
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["label"].Value == "Schießhalle Süd").Cells["address"].Value = "Hallenweg 4";
                    ((Button)manager.Controls.Find("btSave", true)[0]).PerformClick();
                    manager.Close();
                }))
                {
                    Click(main, "miAdmin_Locations");
                }
                // -1 is returned when no row matches, so a location that was never saved fails the
                // check as well.
                Assert.Equal(8, DBAccess.Connection.GetInt("SELECT sk10 FROM CS_LOCATIONS WHERE label='Schuetzenhaus Auenfeld'", -1));
                // The edited row keeps LID 2, so the change was saved as an update, not as a new
                // row.
                Assert.Equal(2, DBAccess.Connection.GetInt("SELECT LID FROM CS_LOCATIONS WHERE label='Schießhalle Süd' AND address='Hallenweg 4'", -1));

                ClickStep(form, "l_3_startplan");
                var step = (StartplanPanel)form.GetStep(PublicConstants.Configurator.Steps.STARTPLAN);
                var list = Field<StartplanListPanel>(step, "pStartplanList");
                // Edit works on the selected entry, so the first start plan row is selected first.
                list.DataGrid.SelectedItem = ((System.Collections.IList)list.DataGrid.DataSource)[0];
                Field<Button>(step, "btEdit").PerformClick();
                // The edit panel's location box must already offer the location saved in this run.
                Assert.Contains("Schuetzenhaus Auenfeld", Field<ComboBox>(Field<StartplanEditPanel>(step, "pEditPanel"), "cbLocation").Items.Cast<object>());
            });
        }
    }
}
