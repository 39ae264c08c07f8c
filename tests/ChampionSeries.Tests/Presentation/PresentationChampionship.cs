/*
 * Builds a throwaway championship for UI tests. The constructor starts the shared environment,
 * copies the ms_ template into a unique temp folder and connects DBAccess to it. It then inserts
 * clubs and, from Starters, persons, memberships, starts and results. After that it fills the
 * contest, class-set and discipline controls and installs a ChampionshipControl for that folder.
 * Dispose deletes the folder, and OnDialog lets a test answer a modal dialog while the calling
 * code is blocked.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using ChampionSeries.Tests.Objects;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace ChampionSeries.Tests.Presentation
{
    /// <summary>
    /// A fresh championship from the shipped template ms_ behind the checks, opened as the
    /// Configurator opens it: two clubs, three starters in 1110 (LG, discipline 1.10) entered out
    /// of result order, two in 2110 (discipline 2.10), all with results.
    /// </summary>
    internal sealed class PresentationChampionship : IDisposable
    {
        // SID, name, club, contest, result
        public static readonly object[][] Starters =
        {
            new object[] { 1, "Adler", 20001, 1110, 380 },
            new object[] { 2, "Becker", 20002, 1110, 390 },
            new object[] { 3, "Claasen", 20001, 1110, 385 },
            new object[] { 4, "Dorn", 20002, 2110, 370 },
            new object[] { 5, "Eck", 20002, 2110, 360 },
        };

        /// <summary>
        /// A new GUID per instance keeps repeated or parallel fixtures from sharing a file.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "cs_pres_" + Guid.NewGuid().ToString("N"));

        public PresentationChampionship()
        {
            BehindChecks.Start();
            // Settings is read only for its effect; the value is dropped.
            _ = BehindChecks.Settings;
            TestLicence.Use("RSB");
            // Init runs only when no context exists yet or the existing one is not initialised.
            if (ModuleContext.Instance == null || !ModuleContext.Instance.Inited) (ModuleContext.Instance ?? new ModuleContext()).Init();
            Directory.CreateDirectory(Dir);
            string file = Path.Combine(Dir, "pres.csp");
            // File.Copy throws if the target exists, which the unique Dir rules out.
            File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), file);
            if (!DBAccess.Connect(file)) throw new InvalidOperationException("championship did not connect");
            var con = DBAccess.Connection;
            con.Execute("INSERT INTO CS_CLUBS (VID, name, location) VALUES (20001, 'SV Nord', 'Nord'), (20002, 'SG Sued', 'Sued')");
            foreach (object[] s in Starters)
            {
                // Each starter gets a person, a membership keyed "W" plus its SID, a start and a
                // result. For SID 3 that is W3, club 20001, contest 1110 and result 385.
                con.Execute($"INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, anonym) VALUES ({s[0]}, '{s[1]}', 'Max', '1980-01-01 00:00:00', 0, 0)");
                con.Execute($"INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('W{s[0]}', {s[0]}, {s[2]}, 1)");
                con.Execute($"INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES ({s[0]}, {s[3]}, 'W{s[0]}', 0, 0, 0)");
                con.Execute($"INSERT INTO CS_START_RESULT (SID, result, series, disq, abort) VALUES ({s[0]}, {s[4]}, '', 0, 0)");
            }
            // The controls are initialised only after the inserts, so they are filled from the
            // finished database.
            ContestControl.Init();
            ClassSetControl.Init();
            DisciplineControl.Init();
            // Installs the Instance property through reflection, pointing it at a control over
            // this folder and file.
            typeof(ChampionshipControl).GetProperty("Instance").SetValue(null, new ChampionshipControl(new CSProject { Location = Dir, DBFilename = file }));
        }

        /// <summary>
        /// Starts a timer that, once the modal dialog T is open, hands it to act (which closes it).
        /// </summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks through the UI message loop, which keeps running inside a
            // modal ShowDialog. The handler can therefore act while the caller waits in the
            // dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts; until one appears, each tick returns and polls
                // again.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopping before act runs makes act fire once, even if it takes longer than the
                // interval.
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Cleanup is best effort: a locked or denied file leaves the folder behind instead of
            // failing the test.
            try { Directory.Delete(Dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
