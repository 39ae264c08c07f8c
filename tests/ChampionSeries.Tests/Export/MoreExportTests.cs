/*
 * Tests several export and import paths against an ExportChampionship. They cover saving and
 * loading shots with a per-ring count, reading preset files into contest lists, writing the VM
 * report from an emptied template copy, and per-run CSV exports from two export dialogs. Tests
 * that need the open championship set ChampionshipControl.Instance through Open and clear it with
 * Close in finally. Dialog tests read private controls by reflection and answer modal dialogs from
 * a WinForms timer.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using de.allalia.ChampionSeries.Modules.Configurator.db.vm;
using de.allalia.ChampionSeries.Modules.Configurator.io.export.Haering;
using de.allalia.ChampionSeries.Modules.Configurator.io.export.Quantum;
using de.allalia.ChampionSeries.Modules.Configurator.io.serialize;
using de.allalia.ChampionSeries.Modules.Configurator.io.XML;
using de.allalia.Framework.Database;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.Properties;
using Xunit;

namespace ChampionSeries.Tests.Export
{
    /// <summary> Häring and Quantum exports, shots save/load, presets from .fwcfg and the VM report (.vm6). </summary>
    public class MoreExportTests
    {
        /// <summary>
        /// Sets the static Instance to the project's database file and folder, as opening a
        /// championship does.
        /// </summary>
        private static void Open(ExportChampionship cs) =>
            typeof(ChampionshipControl).GetProperty("Instance").SetValue(null, new ChampionshipControl(new CSProject { DBFilename = cs.File, Location = cs.Dir }));

        /// <summary>
        /// Clears the static Instance so that no later test sees this championship.
        /// </summary>
        private static void Close() => typeof(ChampionshipControl).GetProperty("Instance").SetValue(null, null);

        [Fact]
        public void SavedShotsLoadBackAndCountPerRing()
        {
            using (var cs = new ExportChampionship(false))
            {
                Open(cs);
                try
                {
                    // Start 7 does not exist in the empty championship, so no shot picture is
                    // found and LoadShots returns null.
                    Assert.False(ShotTool.ExistsShotPicture(7));
                    Assert.Null(ShotTool.LoadShots(7));
                    // Each Shot_old takes a value and a point, as read back below: the second shot
                    // has value 9 and point (3, 4).
                    var shots = new ArrayList { new Shot_old(10, 1, 2), new Shot_old(9, 3, 4), new Shot_old(10, 5, 6) };
                    Assert.True(ShotTool.SaveShots(7, shots));

                    ArrayList back = ShotTool.LoadShots(7);
                    Assert.Equal(new[] { 10.0, 9.0, 10.0 }, back.Cast<Shot_old>().Select(s => s.Value));
                    Assert.Equal(new System.Drawing.Point(3, 4), ((Shot_old)back[1]).Point);
                    // The returned array is indexed by ring value, so two tens and one nine give
                    // rings[10] = 2 and rings[9] = 1, and the entries sum to 3.
                    int[] rings = ShotTool.GetSeriesFromShotPic(7);
                    Assert.Equal(2, rings[10]);
                    Assert.Equal(1, rings[9]);
                    Assert.Equal(3, rings.Sum());
                }
                finally { Close(); }
            }
        }

        [Fact]
        public void PresetFileBuildsItsContestsAndTheRestGoesToTheRemainingPreset()
        {
            using (var cs = new ExportChampionship(false))
            {
                string file = Path.Combine(cs.Dir, "vorgaben.fwcfg");
                File.WriteAllText(file,
                    "<Presets><Preset><Number>1</Number><Description>LG Herren</Description><Deadline>2026-03-01</Deadline>" +
                    "<IncludeContest>1.10</IncludeContest><IncludeClass>10</IncludeClass></Preset>" +
                    "<Preset><Number>2</Number><Description>Rest</Description><Deadline>2026-03-08</Deadline>" +
                    "<IncludeContest>*.*.*</IncludeContest></Preset></Presets>");

                var presets = new PresetXmlReader().Run(file);

                Assert.Equal(new[] { "1", "2" }, presets.Select(p => p.Number));
                Assert.Equal(new DateTime(2026, 3, 1), presets[0].Deadline);
                // Preset 1 names contest 1.10 and class 10, which resolves to contest 1110 alone.
                Assert.Equal(new[] { ExportChampionship.CON_ID }, presets[0].Contests.Select(c => c.CON_ID));
                // The wildcard preset receives every contest that preset 1 did not take; both
                // sides are compared as sorted ID lists.
                Assert.Equal(ContestControl.GetAllContests().Select(c => c.CON_ID).Where(id => id != ExportChampionship.CON_ID).OrderBy(i => i),
                    presets[1].Contests.Select(c => c.CON_ID).OrderBy(i => i));
            }
        }

        [Fact]
        public void VmReportHoldsTheMembersAndTheFixedTitle()
        {
            IModuleHost host = ModuleContext.Instance?.Host;
            using (var cs = new ExportChampionship())
            {
                ModuleContext.Instance.Host = new TestHost();
                // the shipped pattern already holds the template's sets and contests, so the report
                // starts from an emptied copy of it
                string pattern = Path.Combine(cs.Dir, "pattern.csp");
                File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), pattern);
                Connection p = new DataAdapter().Open(Constants.DbType.SQLITE, pattern, null);
                // With foreign keys switched off, the tables can be emptied in the listed order
                // without constraint failures.
                p.ForeignKeysEnabled = false;
                foreach (string table in new[] { "CLASS_SETS", "CLASSES", "DISCIPLINES", "CONTESTS", "STARTPLAN", "RULES", "NZQ", "ADDRESSES", "CLUBS", "CLUBS_PRINT_OPTIONS", "MEMBERSHIPS", "PERSONS", "ZUSATZRE" })
                    p.Execute("DELETE FROM CS_" + table);
                p.Close();
                DbTemplates.ProjectPattern = pattern;
                // The packed report is expected under the fixed name vmexport.vm6.tmp in the
                // application's temporary path.
                string zip = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary") + "\\vmexport.vm6.tmp";
                // The configured path is joined with a backslash, so backslashes are turned into
                // the platform's separator.
                zip = zip.Replace('\\', Path.DirectorySeparatorChar);
                // A leftover file from an earlier run is removed, so the archive opened below is
                // the one from this run.
                if (File.Exists(zip)) File.Delete(zip);
                // the save dialog is cancelled, so the packed report stays in the temporary folder
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog != null) { timer.Stop(); dialog.DialogResult = DialogResult.Cancel; }
                };
                timer.Start();
                var export = new VMExportHandler();
                try
                {
                    export.CreateReportV2();
                    string copy = Path.Combine(cs.Dir, "vm.dbf");
                    using (ZipArchive archive = ZipFile.OpenRead(zip))
                        archive.Entries.Single().ExtractToFile(copy);
                    Connection con = new DataAdapter().Open(Constants.DbType.SQLITE, copy, null);
                    // Rows with WKP '0' are left out and both lists are sorted, so the report must
                    // hold exactly the four starters' WKP values.
                    Assert.Equal(ExportChampionship.Starters.Select(s => (string)s[4]).OrderBy(w => w),
                        con.GetDataTable("SELECT WKP FROM CS_MEMBERSHIPS WHERE WKP<>'0'").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).OrderBy(w => w));
                    Assert.Equal("Vereinsmeisterschaft", con.GetString("SELECT val FROM CS_SETTINGS WHERE param='CS_Title'", null));
                    con.Close();
                }
                finally
                {
                    // Cleanup runs even on failure: the timer and handler are disposed, the
                    // archive is removed, and the host and pattern are reset for other tests.
                    timer.Dispose();
                    export.Dispose();
                    if (File.Exists(zip)) File.Delete(zip);
                    ModuleContext.Instance.Host = host;
                    DbTemplates.ProjectPattern = null;
                }
            }
        }

        /// <summary>
        /// Reads a private instance field declared on the object's own runtime type; a private
        /// field declared on a base class is not found, and the GetValue call then throws a
        /// NullReferenceException.
        /// </summary>
        private static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary> Answers the folder dialog with OK once it is shown; the folder is preset on it. </summary>
        private static Timer AnswerFolder(FolderBrowserDialog dialog, string folder)
        {
            // The path is set before the dialog opens, so answering OK selects it.
            dialog.SelectedPath = folder;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The first open form that is modal is answered with OK, and the timer stops after
                // that one answer.
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (shown != null) { timer.Stop(); shown.DialogResult = DialogResult.OK; }
            };
            timer.Start();
            // The caller disposes the timer through using once the export has returned.
            return timer;
        }

        [Fact]
        public void QuantumCsvPerRunListsEachStarterWithClubAndStartTime()
        {
            using (var cs = new ExportChampionship())
            {
                using (var dialog = new QuantumExportDialog())
                {
                    // The contest list sits inside the private multiContestSelection1 control, so
                    // it is reached in two reflection steps.
                    var list = (CheckedListBox)Field(Field(dialog, "multiContestSelection1"), "clbContests");
                    // a second contest with a run at the first contest's last start time
                    cs.AddSecondContest();
                    // Items added with true are checked, which selects both contests for the
                    // export.
                    list.Items.Add(ContestControl.Get(ExportChampionship.CON_ID), true);
                    list.Items.Add(ContestControl.Get(ExportChampionship.CON_ID2), true);
                    using (AnswerFolder((FolderBrowserDialog)Field(dialog, "folderBrowser"), cs.Dir))
                        dialog.Export(null, EventArgs.Empty);
                }
                // Contest 2110's 10:00 run gets its own file, 21010_Durchgang1000.csv, holding
                // only its two starters with the SID and the quoted name.
                Assert.Equal(new[] { "5;\"Pistole5, Paul\"", "6;\"Pistole6, Paul\"" },
                    File.ReadAllLines(Path.Combine(cs.Dir, "21010_Durchgang1000.csv")).Select(l => string.Join(";", l.Split(';').Take(2))));
                foreach (var run in ExportChampionship.Starters.GroupBy(s => (string)s[6]))
                {
                    string[] lines = File.ReadAllLines(Path.Combine(cs.Dir, "11010_Durchgang" + run.Key.Replace(":", "") + ".csv"));
                    // Each line starts with the SID, the quoted name and first name, the WKP, two
                    // empty fields and the quoted club name.
                    Assert.Equal(run.Select(s => $"{s[0]};\"{s[1]}, {s[2]}\";{s[4]};;;\"{(s[3].Equals(1001) ? "SV Nord" : "SG Süd")}\""),
                        lines.Select(l => string.Join(";", l.Split(';').Take(6))));
                    // Every line ends with "-D", then the start day followed by the run's time
                    // without the colon, then a trailing separator.
                    Assert.All(lines, l => Assert.EndsWith("\"-D\";20260307" + run.Key.Replace(":", "") + ";", l));
                }
            }
        }

        [Fact]
        public void QuantumCsvGoesIntoTheChosenFolderWithADotInItsName()
        {
            using (var cs = new ExportChampionship())
            {
                // The folder name contains a dot, and the check below expects the CSV inside that
                // folder under the 09:00 run's name.
                string folder = Path.Combine(cs.Dir, "Export.2026");
                using (var dialog = new QuantumExportDialog())
                {
                    ((CheckedListBox)Field(Field(dialog, "multiContestSelection1"), "clbContests")).Items.Add(ContestControl.Get(ExportChampionship.CON_ID), true);
                    using (AnswerFolder((FolderBrowserDialog)Field(dialog, "folderBrowser"), folder))
                        dialog.Export(null, EventArgs.Empty);
                }
                Assert.True(File.Exists(Path.Combine(folder, "11010_Durchgang0900.csv")));
            }
        }

        [Fact]
        public void HaeringCsvPerRunListsEachStarterWithStandAndContest()
        {
            using (var cs = new ExportChampionship())
            {
                using (var dialog = new HaeringExportDialog())
                {
                    // Column 0 of the overview table holds the selection; only the row whose ID is
                    // contest 1110 is set to true.
                    foreach (System.Data.DataRow row in ((System.Data.DataTable)Field(dialog, "dtOverview")).Rows)
                        row[0] = Convert.ToInt32(row["ID"]) == ExportChampionship.CON_ID;
                    using (AnswerFolder((FolderBrowserDialog)Field(dialog, "folderBrowser"), cs.Dir))
                        dialog.Export(null, EventArgs.Empty);
                }
                foreach (var run in ExportChampionship.Starters.GroupBy(s => (string)s[6]))
                {
                    // The files are read as code page 28591, which is ISO-8859-1.
                    string[] lines = File.ReadAllLines(Path.Combine(cs.Dir, "1.10.10_Durchgang" + run.Key.Replace(":", "") + ".csv"), System.Text.Encoding.GetEncoding(28591));
                    // Each line holds 1, the stand, the SID, the name and first name joined by a
                    // space, then 10 and 1.10.
                    Assert.Equal(run.Select(s => $"1;{s[7]};{s[0]};{s[1]} {s[2]};10;1.10"),
                        lines.Select(l => string.Join(";", l.Split(';').Take(6))));
                }
            }
        }

    }
}
