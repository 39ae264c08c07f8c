/*
 * Runs Verwaltung › Stammdaten aktualisieren on a championship seeded by
 * MasterDataUpdate.OneMember. The callback ticks only Berg's changes in the overview, checks that
 * the overview's buttons lie within their strip and clicks "Übernehmen". The test then asserts
 * that the update reported success and that the database has Berg but no Kurz.
 */
using System.Linq;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>Verwaltung › Stammdaten aktualisieren: the overview of changes, answered with its own buttons.</summary>
    [Collection("Configurator")]
    public class StadaOverviewTests
    {
        [Fact]
        public void Overview_ShowsItsButtonsInTheStrip_AndUebernehmenTakesTheTickedChanges()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                // in the overview only Berg's changes ticked, then "Übernehmen" clicked
                bool inside = false;
                Assert.True(MasterDataUpdate.Update(main, changes =>
                {
                    foreach (DataGridViewRow row in changes.Controls.OfType<DataGridView>().Single().Rows)
                        if (!row.Cells[0].ReadOnly) row.Cells[0].Value = (string)row.Cells[1].Value == "Berg, Anna";
                    var buttons = Walk(changes).OfType<Button>().ToList();
                    // The strip is taken as the first button's parent. It must lie within the
                    // overview's client area, and every button must lie within the strip's client
                    // area.
                    Control strip = buttons[0].Parent;
                    inside = changes.ClientRectangle.Contains(strip.Bounds) && buttons.All(b => strip.ClientRectangle.Contains(b.Bounds));
                    buttons.Single(b => b.Text == "Übernehmen").PerformClick();
                }, 1));
                Assert.True(inside, "Übernehmen and Abbrechen lie outside the overview's strip");
                // Berg's ticked change was taken over, and Kurz's unticked one was not.
                Assert.Equal(1, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name = 'Berg'", -1));
                Assert.Equal(0, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name = 'Kurz'", -1));
            }, MasterDataUpdate.OneMember);
        }
    }
}
