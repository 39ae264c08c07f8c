using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.ChampionSeries.Modules.Configurator.io.XML;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.contents;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Database;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.Properties;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// The Configurator's data layer behind the checks: the project list, a championship made from
    /// the shipped template, the ProjectBuilder's sources, the backup archive, and opening a
    /// championship whose file is missing.
    /// </summary>
    [Collection("Configurator")]
    public class ProjectDataTests
    {
        [Fact]
        public void ProjectList_SurvivesWriteAndRead_AndDropsProjectsWithoutTheirFile()
        {
            BehindChecks.Start();
            using (BehindChecks.NewProjectsFolder(out string dir))
            {
                var kept = NewProjectWithFile("ms2026_01", "Kreismeisterschaft Luftgewehr 2026");
                var lost = new CSProject("ms2026_02", "Ohne Datei", new DateTime(2026, 3, 15), "12345");

                string listFile = CSProjectPathes.ProjectXMLFile;
                // The shared project list is saved here and written back after reading, so this
                // test's two projects do not stay in it.
                string saved = File.ReadAllText(listFile);
                new ProjectWriter().WriteOut(new[] { kept, lost });
                var reader = new ProjectReader();
                CSProject[] read = reader.ReadProjects();
                File.WriteAllText(listFile, saved);

                // Only the project whose database file exists is read back. Dropping the other
                // sets CorrectionNeeded.
                CSProject p = Assert.Single(read);
                Assert.Equal("ms2026_01", p.Name);
                Assert.Equal("Kreismeisterschaft Luftgewehr 2026", p.Title);
                // The date comes from NewProjectWithFile (2026-03-14), shown as dd.MM.yyyy.
                Assert.Equal("14.03.2026", p.LastChangedString);
                Assert.Equal("12345", p.Numbers);
                Assert.True(reader.CorrectionNeeded);
            }
        }

        [Fact]
        public void Championship_FromShippedTemplate_HasItsTablesAndReferenceRows()
        {
            BehindChecks.Start();
            CopyShippedTemplates();
            using (BehindChecks.NewProjectsFolder(out string dir))
            {
                // as Set.CreateProject makes a championship: a copy of the template, then Connect
                var project = NewProjectFromTemplate("ms2026_03", "Vereinsmeisterschaft");
                // Connect sets the global DBAccess.Connection. The finally disconnects it so later
                // tests in the collection do not inherit it.
                new ChampionshipControl(project).Connect();
                try
                {
                    Assert.NotNull(DBAccess.Connection);
                    Assert.Equal("4120", DBAccess.Settings.GetString("DBVersion"));
                    // These are lower bounds, not exact counts, so the check holds for any
                    // template with at least two rows per table.
                    Assert.True(DB_Disciplines.GetDisciplineGroups().Count >= 2);
                    Assert.True(DB_Disciplines.GetDisciplines().Count >= 2);
                    var sets = DB_ClassSets.GetClassSets();
                    Assert.NotEmpty(sets);
                    Assert.True(sets.Any(s => DB_Classes.GetClasses(s.CLS_ID).Count >= 2));
                    ContestControl.Init();
                    Assert.True(ContestControl.AllContests.Count >= 2);
                    Assert.True(DBAccess.Connection.GetInt("SELECT count(*) FROM V_CS_RULES", 0) >= 2);
                    Assert.True(DBAccess.Connection.GetInt("SELECT count(*) FROM CS_NZQ", 0) >= 2);
                    Assert.True(DBAccess.Connection.GetInt("SELECT count(*) FROM CS_RESULT_CRITERIA", 0) >= 2);
                }
                finally
                {
                    DBAccess.Disconnect();
                }
            }
        }

        [Fact]
        public void ShippedTemplates_HoldNoStarts()
        {
            foreach (string template in new[] { "ms_", "ms_h", "ms_w", "mse" })
                using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(BehindChecks.Output, "templates", template + ".csp")))
                using (var count = new System.Data.SQLite.SQLiteCommand("SELECT count(*) FROM CS_STARTS", db))
                {
                    db.Open();
                    // SQLite returns count(*) as Int64. A boxed int 0 would not equal it, hence
                    // 0L.
                    Assert.Equal(0L, count.ExecuteScalar());
                }
        }

        [Fact]
        public void ProjectBuilder_CopiesEachCategoryFromTheChosenSource()
        {
            using (var host = new TestHost())
            {
                // Called before NewProjectsFolder, so the settings file stays in the start
                // folder's projects.
                InitModule(host);
                using (BehindChecks.NewProjectsFolder(out string dir))
                {
                    CopyShippedTemplates();
                    // a championship to copy from, with a location the template doesn't have
                    var reference = NewProjectFromTemplate("ms2026_10", "Vorjahr");
                    var adapter = new DataAdapter();
                    Connection refCon = adapter.Open(Constants.DbType.SQLITE, reference.DBFilename);
                    // Location 9 exists only in the reference championship. Finding it in the new
                    // project proves Locations were copied from there.
                    refCon.Execute("INSERT INTO CS_LOCATIONS (LID, label) VALUES (9, 'Vereinsheim')");
                    // The adapter's connection to the reference file is closed before DataSource
                    // opens the same file.
                    adapter.Close(refCon.DataSource);

                    var project = NewProjectFromTemplate("ms2026_11", "Neue Meisterschaft");
                    string standard = Path.Combine(dir, "Standard.csp");
                    // The Standard source is a plain copy of the template pattern. Disciplines
                    // still come from it, checked below.
                    File.Copy(DbTemplates.ProjectPattern, standard);
                    var sources = new DataSource(new StartUpConfig { StandardFile = standard, DBFolderPath = dir, DBExtension = "csp" });
                    sources.OpenChampionShip(reference);
                    new ChampionshipControl(project).Connect();
                    try
                    {
                        using (var monitor = new Monitor())
                        {
                            Assert.True(new ProjectBuilder(new LocationsFromChampionship(), sources)
                                .LoadProjectData(DBAccess.Connection, monitor, project));
                        }
                        Assert.Equal("Vereinsheim", DBAccess.Connection.GetString("SELECT label FROM CS_LOCATIONS WHERE LID=9", null));
                        Assert.True(DBAccess.Connection.GetInt("SELECT count(*) FROM CS_DISCIPLINES", 0) >= 2);
                    }
                    finally
                    {
                        // Sources and connection are closed even when an assertion fails, so no
                        // file stays open for the next test.
                        sources.CloseAll();
                        DBAccess.Disconnect();
                    }
                }
            }
        }

        [Fact]
        public void ExportProject_WritesTheBackupArchiveWithItsTitleAndDatabase()
        {
            using (var host = new TestHost())
            {
                InitModule(host);
                using (BehindChecks.NewProjectsFolder(out string dir))
                {
                    CopyShippedTemplates();
                    Directory.CreateDirectory(ApplicationProperties.GetPath(BehindChecks.P + "Application.Pathes.Temporary"));
                    var project = NewProjectFromTemplate("ms2026_12", "Kreismeisterschaft");
                    string archive = Path.Combine(dir, "Sicherung.csexp");

                    Assert.True(ModuleContext.Instance.ProjectControl.ExportProject(project, archive, true,
                        ProjectControl.InfoMode.Silent, ProjectControl.BackupMode.Export));

                    using (var zip = System.IO.Compression.ZipFile.OpenRead(archive))
                    {
                        // The info entry holds the title on its first line and the last-changed
                        // string on its second.
                        var info = zip.Entries.Single(e => e.FullName.EndsWith("exp.tmp"));
                        using (var reader = new StreamReader(info.Open()))
                        {
                            Assert.Equal("Kreismeisterschaft", reader.ReadLine());
                            Assert.Equal(project.LastChangedString, reader.ReadLine());
                        }
                        var db = zip.Entries.Single(e => e.FullName.EndsWith("ms2026_12.csp"));
                        using (var stored = new MemoryStream())
                        {
                            db.Open().CopyTo(stored);
                            // The database is stored unchanged, byte for byte.
                            Assert.Equal(File.ReadAllBytes(project.DBFilename), stored.ToArray());
                        }
                    }
                }
            }
        }

        [Fact]
        public void Connect_ToMissingFile_ShowsTheMessageAndLeavesNoConnection()
        {
            BehindChecks.Start();
            using (var host = new TestHost())
            {
                InitModule(host);
                using (BehindChecks.NewProjectsFolder(out string dir))
                {
                    var project = new CSProject("ms2026_04", "Fehlt", DateTime.Today, "");
                    string shown = null;
                    // A Windows Forms timer ticks on the UI thread. Connect shows a modal message
                    // box whose message loop lets the tick run while Connect is still blocked.
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        // Any open form other than the host's own is taken as the message box.
                        // Until one appears, the tick does nothing.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != host.Form);
                        if (box == null) return;
                        // The timer is stopped before the box is read, so a later tick cannot pick
                        // up the closing box again.
                        timer.Stop();
                        // the message box draws its text itself; it keeps it in a field of the box
                        shown = string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Select(f => f.GetValue(box) as string).Where(v => v != null));
                        box.Close();
                    };
                    timer.Start();

                    new ChampionshipControl(project).Connect();

                    timer.Dispose();
                    Assert.Contains("existiert nicht", shown);
                    // A failed Connect must leave no connection behind.
                    Assert.Null(DBAccess.Connection);
                }
            }
        }

        /// <summary>
        /// The Configurator module as the program joins it: Settings connected, Init, a host. Called
        /// outside NewProjectsFolder, so the settings file stays in the start folder's projects.
        /// </summary>
        private static void InitModule(IModuleHost host)
        {
            var settings = BehindChecks.Settings;
            Directory.CreateDirectory(ApplicationProperties.GetPath(BehindChecks.P + "Framework.Security.Licence.Path"));
            // An existing ModuleContext is reused, and Init runs only when it has not run yet, so
            // the helper can be called from several tests.
            var module = ModuleContext.Instance ?? new ModuleContext();
            module.Host = host;
            if (!module.Inited) module.Init();
        }

        private static CSProject NewProjectFromTemplate(string name, string title)
        {
            var p = new CSProject(name, title, DateTime.Today, "");
            Directory.CreateDirectory(p.Location);
            // Overwrites any file left in the folder, so every project starts from the unchanged
            // template.
            File.Copy(DbTemplates.ProjectPattern, p.DBFilename, true);
            return p;
        }

        private sealed class LocationsFromChampionship : IProjectDataProvider
        {
            /// <summary>
            /// Only Locations come from the championship; every other category comes from the
            /// Standard file.
            /// </summary>
            public DataProvider GetDataProvider(DataCategory category)
                => category == DataCategory.Locations ? DataProvider.ChampionShip : DataProvider.Standard;
        }

        private static CSProject NewProjectWithFile(string name, string title)
        {
            var p = new CSProject(name, title, new DateTime(2026, 3, 14), "12345");
            Directory.CreateDirectory(p.Location);
            // An empty file is enough: the project list only checks that the database file exists.
            File.WriteAllBytes(p.DBFilename, new byte[0]);
            return p;
        }

        /// <summary>The templates folder the build ships beside the program, into the start folder.</summary>
        private static void CopyShippedTemplates()
        {
            string to = Path.Combine(BehindChecks.StartFolder, "templates");
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(Path.Combine(BehindChecks.Output, "templates")))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
        }

        private sealed class TestHost : IModuleHost, IDisposable
        {
            public Form Form { get; } = new Form();
            /// <summary>
            /// The host offers no status bar, driver or messages; the module is joined without
            /// them.
            /// </summary>
            public IModuleHostStatusBarWorker StatusBarWorker => null;
            public string OleDBDrivername => null;
            public object SendMessage(MessageType messageType, params object[] messages) => null;
            public void CreateMdiChild(Form form) { }
            public void Dispose() => Form.Dispose();
        }
    }
}
