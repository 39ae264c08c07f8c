using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.stammdata;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.StaDaX.view;
using Xunit;

namespace ChampionSeries.Tests.StaDaX
{
    /// <summary>
    /// Verwaltung › Stammdaten aktualisieren on a championship made from the shipped template:
    /// data/StaDaX (two clubs, three persons, one without birth date) is read with the template's
    /// standard classes (class set 0) and the new members are taken over with their age class.
    /// </summary>
    [Collection("Configurator")]
    public class StadaUpdateTests : StepsChampionship
    {
        public StadaUpdateTests() : base("stada") { }

        [Fact]
        public void UpdatingMasterDataTakesOverNewMembersWithTheirStandardClass()
        {
            // master data read before: one club with one member
            Sql("INSERT INTO CS_CLUBS VALUES (12001, 'SV Nordheim', 'Nordheim')");
            Sql("INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (99, 'Alt', 'Otto', '1950-02-03', 0, '10')");
            Sql("INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('1200199', 99, 12001, 1)");
            ChampionshipControl.Configurator.EnableStammdataOptions(true); // as the first read leaves it
            LicenceHost.CurrentLicence.Numbers = new List<string> { "12001", "12002" };
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "StaDaX");
            const BindingFlags I = BindingFlags.NonPublic | BindingFlags.Instance;

            // the person's answers: the warning confirmed, the folder read and taken over, every
            // change chosen, the protocol not saved
            bool read = false, overview = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (f is StadaReadDialog dialog)
                    {
                        var commit = (Button)dialog.Controls.Find("btCommit", true).Single();
                        if (!read)
                        {
                            read = true;
                            typeof(StadaReadDialog).GetField("sPath", I).SetValue(dialog, data);
                            typeof(StadaReadDialog).GetMethod("ReadStadaFiles", I).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        }
                        else if (commit.Enabled) commit.PerformClick();
                    }
                    else if (f is StadaUpdateOverview changes)
                    {
                        overview = true;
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
                var item = (ToolStripMenuItem)ChampionshipControl.Configurator.GetType().GetField("miAdmin_StData_Compare", I).GetValue(ChampionshipControl.Configurator);
                item.PerformClick();
                var until = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < until && DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE PID <> 99 AND PID <> 0", -1) < 2)
                    Application.DoEvents();
            }
            finally { timer.Stop(); timer.Dispose(); }

            Assert.True(read && overview);
            Assert.Equal("11", DBAccess.Connection.GetString("SELECT AK_birth FROM CS_PERSONS WHERE name='Berg'"));
            Assert.Equal("10", DBAccess.Connection.GetString("SELECT AK_birth FROM CS_PERSONS WHERE name='Kurz'"));
        }
    }
}
