/*
 * Builds a throwaway championship database for the export tests. The constructor copies the
 * template into a new GUID-named temp folder and connects DBAccess to it. It can insert the fixed
 * clubs, persons, memberships, starts, results and start plan, and only after that does it
 * initialise the contest, class set and discipline controls and load the paths, so they see the
 * inserted rows. AddSecondContest later adds two starters to contest 2110. Dispose closes the
 * shared connection and removes the folder.
 */
using System;
using System.IO;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace ChampionSeries.Tests.Export
{
    /// <summary>
    /// A championship made from the shipped template (templates\ms_.csp), opened as
    /// ChampionshipControl.OpenConfigurator loads it (connect, contests, class sets, disciplines,
    /// paths), with two clubs, four starters in contest 1110 (Luftgewehr Herren) in two runs of the
    /// start plan, and their results.
    /// </summary>
    internal sealed class ExportChampionship : IDisposable
    {
        public const int CON_ID = 1110;
        public const int CON_ID2 = 2110; // Luftpistole Herren, 2.10.10
        /// <summary>
        /// Each instance gets its own folder, so two instances do not share files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "cs_exp_" + Guid.NewGuid().ToString("N"));
        public readonly string File;

        // SID, name, first name, club, WKP, run, time, stand, result
        public static readonly object[][] Starters =
        {
            new object[] { 1, "Adler", "Anton", 1001, "1001001", 1, "09:00", "1", 371.0 },
            new object[] { 2, "Berger", "Bernd", 1002, "1002001", 1, "09:00", "2", 365.0 },
            new object[] { 3, "Conrad", "Carl", 1001, "1001002", 2, "10:00", "1", 380.0 },
            new object[] { 4, "Dietz", "Dieter", 1002, "1002002", 2, "10:00", "2", 359.0 },
        };

        public ExportChampionship(bool withStarters = true)
        {
            BehindChecks.Start();
            // The module context is created only when none exists yet and is reused after that.
            if (ModuleContext.Instance == null) new ModuleContext();
            Objects.TestLicence.Use("RSB");
            Directory.CreateDirectory(Dir);
            File = Path.Combine(Dir, "ms2026_01.csp");
            System.IO.File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), File);
            // A failed connect stops the fixture at once instead of letting later queries fail.
            if (!DBAccess.Connect(File)) throw new InvalidOperationException("championship did not connect");
            if (withStarters) Fill();
            ContestControl.Init();
            ClassSetControl.Init();
            DisciplineControl.Init();
            // LoadPathes is private on DBSettings, so it is called through reflection on the
            // settings instance.
            typeof(DBSettings).GetMethod("LoadPathes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(DBAccess.Settings, null);
        }

        private static void Fill()
        {
            var con = DBAccess.Connection;
            con.Execute("INSERT INTO CS_CLUBS (VID, name, location) VALUES (1001, 'SV Nord', 'Nordhausen'), (1002, 'SG Süd', 'Südstadt')");
            con.Execute("INSERT INTO CS_ADDRESSES (VID, name) VALUES (1001, 'SV Nord'), (1002, 'SG Süd')");
            foreach (object[] s in Starters)
            {
                // The birth day is the SID as a single digit, so SID 3 gives day 03; this forms a
                // valid date only for SIDs 1 to 9.
                con.Execute($"INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth, anonym) VALUES ({s[0]}, '{s[1]}', '{s[2]}', '1980-05-0{s[0]} 00:00:00', 0, '10', 0)");
                con.Execute($"INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('{s[4]}', {s[0]}, {s[3]}, 1)");
                con.Execute($"INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES ({s[0]}, {CON_ID}, '{s[4]}', 0, 1, 0)");
                // The result is written with the invariant culture, so 371.0 becomes 371 and no
                // decimal comma can appear under a German culture.
                con.Execute($"INSERT INTO CS_START_RESULT (SID, result, series, disq) VALUES ({s[0]}, {((double)s[8]).ToString(System.Globalization.CultureInfo.InvariantCulture)}, '', 0)");
                // The start plan row equals the SID, and run, time and stand come from the
                // Starters columns. This gives two runs, at 09:00 and 10:00, each with stands 1
                // and 2.
                con.Execute($"INSERT INTO CS_START_PLAN (SID, manual, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY) VALUES ({s[0]}, 0, 1, {s[0]}, 0, {s[5]}, '{s[6]}', '{s[7]}', 0, '2026-03-07')");
            }
        }

        /// <summary>
        /// Two starters (SID 5, 6, SV Nord) of a second contest, CON_ID2, at 10:00 as the first
        /// contest's second run.
        /// </summary>
        public void AddSecondContest()
        {
            var con = DBAccess.Connection;
            foreach (int sid in new[] { 5, 6 })
            {
                con.Execute($"INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth, anonym) VALUES ({sid}, 'Pistole{sid}', 'Paul', '1980-05-0{sid} 00:00:00', 0, '10', 0)");
                con.Execute($"INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('100100{sid}', {sid}, 1001, 1)");
                con.Execute($"INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES ({sid}, {CON_ID2}, '100100{sid}', 0, 1, 0)");
                // Stands sid-2 give 3 and 4, beside stands 1 and 2 of contest 1110's 10:00 run.
                // WKP 100100 followed by the SID gives 1001005 and 1001006, both in club 1001.
                con.Execute($"INSERT INTO CS_START_PLAN (SID, manual, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY) VALUES ({sid}, 0, 1, {sid}, 0, 2, '10:00', '{sid - 2}', 0, '2026-03-07')");
            }
        }

        public void Dispose()
        {
            // The ?. tolerates a missing connection, and errors from deleting the folder are
            // swallowed so a locked file does not fail the test.
            DBAccess.Connection?.Close();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
