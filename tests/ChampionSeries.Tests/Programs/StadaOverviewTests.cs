using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.stammdata;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.StaDaX.view;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>Verwaltung › Stammdaten aktualisieren: the overview of changes, answered with its own buttons.</summary>
    [Collection("Configurator")]
    public class StadaOverviewTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void Overview_ShowsItsButtonsInTheStrip_AndUebernehmenTakesTheTickedChanges()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                LicenceHost.CurrentLicence.Numbers = new List<string> { "12001", "12002" };
                string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "StaDaX");

                // data/StaDaX read and taken over; in the overview only Berg's changes ticked, then "Übernehmen" clicked
                bool read = false, inside = false, overview = false;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        if (f is StadaReadDialog dialog)
                        {
                            var commit = (Button)dialog.Controls.Find("btCommit", true)[0];
                            if (!read)
                            {
                                read = true;
                                typeof(StadaReadDialog).GetField("sPath", Own).SetValue(dialog, data);
                                typeof(StadaReadDialog).GetMethod("ReadStadaFiles", Own).Invoke(dialog, new object[] { null, EventArgs.Empty });
                            }
                            else if (commit.Enabled) commit.PerformClick();
                        }
                        else if (f is StadaUpdateOverview changes)
                        {
                            overview = true;
                            foreach (DataGridViewRow row in changes.Controls.OfType<DataGridView>().Single().Rows)
                                if (!row.Cells[0].ReadOnly) row.Cells[0].Value = (string)row.Cells[1].Value == "Berg, Anna";
                            var buttons = Walk(changes).OfType<Button>().ToList();
                            Control strip = buttons[0].Parent;
                            inside = changes.ClientRectangle.Contains(strip.Bounds) && buttons.All(b => strip.ClientRectangle.Contains(b.Bounds));
                            buttons.Single(b => b.Text == "Übernehmen").PerformClick();
                        }
                        else f.Close();
                    }
                };
                timer.Start();
                try
                {
                    Click(main, "miAdmin_StData_Compare");
                    var until = DateTime.Now.AddSeconds(30);
                    while (DateTime.Now < until && DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name = 'Berg'", -1) < 1)
                        Wait(100);
                    Wait(500);
                }
                finally { timer.Dispose(); }

                Assert.True(overview);
                Assert.True(inside, "Übernehmen and Abbrechen lie outside the overview's strip");
                Assert.Equal(1, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name = 'Berg'", -1));
                Assert.Equal(0, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name = 'Kurz'", -1));
            }, projects =>
            {
                using (var db = new SQLiteConnection("Data Source=" + projects[0].DBFilename))
                {
                    db.Open();
                    foreach (string sql in new[] { "INSERT INTO CS_CLUBS VALUES (12001, 'SV Nordheim', 'Nordheim')",
                        "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex) VALUES (99, 'Alt', 'Otto', '1950-02-03', 0)",
                        "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('1200199', 99, 12001, 1)" })
                        using (var cmd = new SQLiteCommand(sql, db)) cmd.ExecuteNonQuery();
                }
            });
        }
    }
}
