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
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.StaDaX.view;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;
using Steps = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Configurator.Steps;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Step 2 (Starter-Eingabe) in the running ChampionShot: a second start in the same discipline
    /// for a person that Verwaltung › Stammdaten aktualisieren read in.
    /// </summary>
    [Collection("Configurator")]
    public class SecondStartTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

        private static void Call(object o, string method) => o.GetType().GetMethod(method, Own).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>Stammdaten aktualisieren with data/StaDaX: the warning confirmed, the files read, every change taken over.</summary>
        private static void UpdateMasterData(Form main)
        {
            LicenceHost.CurrentLicence.Numbers = new List<string> { "12001", "12002" };
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (f is StadaReadDialog dialog && dialog.Tag == null)
                    {
                        dialog.Tag = "read";
                        typeof(StadaReadDialog).GetField("sPath", Own).SetValue(dialog, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "StaDaX"));
                        Call(dialog, "ReadStadaFiles");
                    }
                    else if (f is StadaReadDialog read) ((Button)read.Controls.Find("btCommit", true)[0]).PerformClick();
                    else if (f is StadaUpdateOverview changes)
                    {
                        foreach (DataGridViewRow row in changes.Controls.OfType<DataGridView>().Single().Rows)
                            if (!row.Cells[0].ReadOnly) row.Cells[0].Value = true;
                        ((Button)changes.AcceptButton).PerformClick();
                    }
                    else f.Close();
                }
            };
            timer.Start();
            try
            {
                Click(main, "miAdmin_StData_Compare");
                for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until && DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name='Berg'", -1) < 1;)
                    Wait(100);
                Wait(500);
            }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void PersonReadInThroughMasterData_EnteredTwiceInADiscipline_IsAsked()
        {
            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                UpdateMasterData(main);
                string wkp = DBAccess.Connection.GetString("SELECT m.WKP FROM CS_MEMBERSHIPS m JOIN CS_PERSONS p ON p.PID=m.PID WHERE p.name='Berg'");
                Assert.Equal("1980-03-07 00:00:00", DBAccess.Connection.GetString("SELECT ''||birth FROM CS_PERSONS WHERE name='Berg'")); // as ToSqliteDate writes it

                // step 2, discipline 1.10: Berg entered by her WKP number with start number 101
                ClickStep(form, "l_2_starterinput");
                var step = (Control)form.GetStep(Steps.STARTER_INPUT);
                var search = step.Controls.Find("tbQuicksearch", true)[0];
                search.Text = "1.10";
                step.GetType().GetMethod("Quicksearch_KeyUp", Own).Invoke(step, new object[] { search, new KeyEventArgs(Keys.Enter) });
                ShootingTabs tabs = Walk(step).OfType<ShootingTabs>().Single();
                Field<RadioButton>(tabs, "rbWKP").Checked = true;
                Field<Control>(tabs, "tfInputWKPNr").Text = wkp;
                Call(tabs, "Search_Click");
                Field<Control>(tabs, "dtbStartNr").Text = "101";
                Call(tabs, "Commit_Click");
                Assert.Equal(1, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS WHERE SID=101 AND WKP='" + wkp + "'", -1));

                // entered again: asked whether to edit her start instead, answered "Nein"
                string asked = null;
                using (Answer(IsMessageBox, box => { asked = string.Join(" ", box.GetType().GetFields(Own).Select(x => x.GetValue(box) as string)); box.DialogResult = DialogResult.No; }))
                {
                    Field<Control>(tabs, "tfInputWKPNr").Text = wkp;
                    Call(tabs, "Search_Click");
                }
                Assert.Contains("bereits für den Verein SV Nordheim eingetragen", asked);
            }, projects =>
            {
                using (var db = new SQLiteConnection("Data Source=" + projects[0].DBFilename))
                {
                    db.Open();
                    // the championship's master data so far: the club and a member
                    foreach (string sql in new[] { "INSERT INTO CS_CLUBS VALUES (12001, 'SV Nordheim', 'Nordheim')",
                        "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (99, 'Alt', 'Otto', '1950-02-03', 0, '10')",
                        "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('1200199', 99, 12001, 1)" })
                        using (var cmd = new SQLiteCommand(sql, db)) cmd.ExecuteNonQuery();
                }
            });
        }
    }
}
