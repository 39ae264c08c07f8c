using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.stammdata;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.StaDaX.view;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Fixture
{
    /// <summary>Verwaltung › Stammdaten aktualisieren in the running ChampionShot, with data/StaDaX (clubs 12001 and 12002: Berg, Kurz).</summary>
    public static class MasterDataUpdate
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>Members of club 12001, written into the first championship before the program starts.</summary>
        public static Action<CSProject[]> Members(params string[] rows) => projects =>
        {
            using (var db = new SQLiteConnection("Data Source=" + projects[0].DBFilename))
            {
                db.Open();
                foreach (string sql in new[] { "INSERT INTO CS_CLUBS VALUES (12001, 'SV Nordheim', 'Nordheim')" }.Concat(rows))
                    using (var cmd = new SQLiteCommand(sql, db)) cmd.ExecuteNonQuery();
            }
        };

        /// <summary>One member so far (the update needs a club and more than one person).</summary>
        public static Action<CSProject[]> OneMember => Members(
            "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (99, 'Alt', 'Otto', '1950-02-03', 0, '10')",
            "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('1200199', 99, 12001, 1)");

        /// <summary>
        /// The person's answers: the warning confirmed, data/StaDaX read and taken over, the overview of
        /// changes answered by <paramref name="overview"/>, the protocol not saved; waits until
        /// <paramref name="persons"/> of Berg and Kurz are in CS_PERSONS. Returns whether the overview showed.
        /// </summary>
        public static bool Update(Form main, Action<StadaUpdateOverview> overview, int persons)
        {
            LicenceHost.CurrentLicence.Numbers = new List<string> { "12001", "12002" };
            bool read = false, shown = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (f is StadaReadDialog dialog)
                    {
                        if (!read)
                        {
                            read = true;
                            typeof(StadaReadDialog).GetField("sPath", Own).SetValue(dialog, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "StaDaX"));
                            typeof(StadaReadDialog).GetMethod("ReadStadaFiles", Own).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        }
                        else if (dialog.Controls.Find("btCommit", true)[0].Enabled) ((Button)dialog.Controls.Find("btCommit", true)[0]).PerformClick();
                    }
                    else if (f is StadaUpdateOverview changes)
                    {
                        shown = true;
                        overview(changes);
                    }
                    else f.Close();
                }
            };
            timer.Start();
            try
            {
                Click(main, "miAdmin_StData_Compare");
                for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until && DBAccess.Connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE name IN ('Berg', 'Kurz')", -1) < persons;)
                    Wait(100);
                Wait(500);
            }
            finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>The overview answered with every change ticked and its default button.</summary>
        public static void TakeAll(StadaUpdateOverview changes)
        {
            foreach (DataGridViewRow row in changes.Controls.OfType<DataGridView>().Single().Rows)
                if (!row.Cells[0].ReadOnly) row.Cells[0].Value = true;
            ((Button)changes.AcceptButton).PerformClick();
        }
    }
}
