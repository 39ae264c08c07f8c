/*
 * Drives the Configurator module's forms against one championship that ChampionshipFixture creates
 * for the whole test class, made from the shipped templates. The fixture prepares the check
 * environment, a test licence, a projects folder and the module singleton, then creates and opens
 * the championship. Dispose closes the configurator silently and releases the folder. Each test
 * fills controls found by name, clicks a button and reads the result back through the DB_ classes.
 * Clubs and members written by one test therefore stay in the shared database for the tests after
 * it. Answering closes and counts the modal forms an action raises, so a refusal shows up as a
 * count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using ChampionSeries.Tests.Fixture;
using ChampionSeries.Tests.Objects;
using ModuleContext = de.allalia.ChampionSeries.Modules.Configurator.ModuleContext;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_0_Commons;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.clubmanager;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.limitmanager;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.locationmanager;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.membermanager;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Modules;
using Xunit;
using Steps = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Configurator.Steps;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Behind the checks, a championship made from the shipped template the way the program makes
    /// one (ProjectControl.CreateNewProjectByName: template copy, licence data, ConfiguratorForm).
    /// </summary>
    public sealed class ChampionshipFixture : IDisposable
    {
        /// <summary>
        /// Handle for the projects folder made for this fixture; it is disposed last, after the
        /// host form.
        /// </summary>
        private readonly IDisposable projects;
        /// <summary>
        /// Stands in as the owner form for the module host and for the new-project call.
        /// </summary>
        private readonly Form hostForm = new Form();

        public ChampionshipFixture()
        {
            // The discarded read of Settings is kept for whatever the getter prepares on first
            // use, before the licence and folders are set up.
            BehindChecks.Start();
            _ = BehindChecks.Settings;
            // The licence is filled before the project is created, because making a championship
            // takes licence data.
            TestLicence.Use("RSB");
            LicenceHost.CurrentLicence.Name = "Testverein";
            LicenceHost.CurrentLicence.Licensee = "Test";
            LicenceHost.CurrentLicence.Numbers = new List<string> { "12345" };
            projects = BehindChecks.NewProjectsFolder(out _);
            // The *.csp templates are copied from the build output into the start folder's
            // templates directory. Overwrite is on, so a file left by an earlier run does not make
            // the copy throw.
            string templates = Path.Combine(BehindChecks.StartFolder, "templates");
            Directory.CreateDirectory(templates);
            foreach (string file in Directory.GetFiles(Path.Combine(BehindChecks.Output, "templates"), "*.csp"))
                File.Copy(file, Path.Combine(templates, Path.GetFileName(file)), true);

            // The new ModuleContext is not kept in a variable; the next line reads it back through
            // Instance, so construction must register it there.
            if (ModuleContext.Instance == null) new ModuleContext();
            ModuleContext context = ModuleContext.Instance;
            // The host is replaced on every fixture, while Init runs only once for the singleton,
            // which may already have been used by another class.
            context.Host = new Host(hostForm);
            if (!context.Inited) context.Init();
            // Projects are read first, so the list the tests search already holds the existing
            // projects when the new one is added.
            context.ProjectControl.ReadProjects();
            // a championship another test left open is closed as the program closes it
            if (ChampionshipControl.IsOpened) ChampionshipControl.Instance.ResetValues();
            context.ProjectControl.CreateNewProjectByName(hostForm, "Testmeisterschaft");
        }

        public void Dispose()
        {
            // Closing takes two steps, the silent exit flag and then Close, the same pair the
            // project-manager test uses before opening another championship.
            if (ChampionshipControl.IsOpened)
            {
                ChampionshipControl.Configurator.SilentExitMode = true;
                ChampionshipControl.Configurator.Close();
            }
            hostForm.Dispose();
            projects.Dispose();
        }

        /// <summary>
        /// Minimal module host: it has no status bar, no driver name and no message handling, and
        /// it shows an MDI child as an ordinary window.
        /// </summary>
        private sealed class Host : IModuleHost
        {
            public Host(Form form) { Form = form; }
            public Form Form { get; }
            public IModuleHostStatusBarWorker StatusBarWorker => null;
            public string OleDBDrivername => null;
            public object SendMessage(MessageType messageType, params object[] messages) => null;
            public void CreateMdiChild(Form form) { form.Show(); }
        }
    }

    /// <summary>
    /// The "Configurator" collection keeps these tests from running in parallel with other classes
    /// in it. That matters because ChampionshipControl and ModuleContext are static and shared.
    /// </summary>
    [Collection("Configurator")]
    public class ConfiguratorViewTests : IClassFixture<ChampionshipFixture>
    {
        [Fact]
        public void NewChampionshipOpensTheConfiguratorWithTheStepsOfItsModes()
        {
            Assert.True(ChampionshipControl.IsOpened);
            Assert.IsType<CommonInfoPanel>(ChampionshipControl.Configurator.GetStep(Steps.COMMON));
            Assert.Contains(ModuleContext.Instance.ProjectControl.Projects, p => p.Name == ChampionshipControl.Instance.ProjectInfo.Name);
            // The entry-fees step label must exist exactly when the project's entry-fees mode is
            // not OFF.
            bool entryfees = ChampionshipControl.Instance.ProjectConfig.EntryfeesMode != ProjectConfig.EntryfeesModes.OFF;
            Assert.Equal(entryfees, ChampionshipControl.Configurator.Controls.Find("l_5_entryfees", true).Any());
        }

        [Fact]
        public void LeavingTheCommonStepSavesTheTitle()
        {
            var panel = (CommonInfoPanel)ChampionshipControl.Configurator.GetStep(Steps.COMMON);
            panel.Controls.Find("tbTitle", true).Single().Text = "Kreismeisterschaft 2026";
            // Moving to another step is what saves the common panel: the title then appears both
            // in the CS_Title setting and in ProjectInfo.
            ChampionshipControl.Configurator.SetCurrentStepByIndex(Steps.DISCIPLINES_CONFIG);
            Assert.Equal("Kreismeisterschaft 2026", DBAccess.Settings.GetString("CS_Title"));
            Assert.Equal("Kreismeisterschaft 2026", ChampionshipControl.Instance.ProjectInfo.Title);
        }

        [Fact]
        public void ClubManagerAddsAClubAndReadsItBack()
        {
            // The manager is disposed before the club is read back, so the check sees only what
            // btSave stored.
            using (var manager = new ClubManager())
            {
                manager.Show();
                manager.Controls.Find("tbVID", true).Single().Text = "12345";
                manager.Controls.Find("tbName", true).Single().Text = "SV Testdorf";
                manager.Controls.Find("tbCity", true).Single().Text = "Testdorf";
                ((Button)manager.Controls.Find("btSave", true).Single()).PerformClick();
            }
            Assert.Equal("SV Testdorf", DB_Clubs.GetClubName("12345"));
            Assert.Equal("Testdorf", DB_Clubs.GetClubObject(12345).Adress.City);
        }
        [Fact]
        public void MemberManagerAddsAPersonWithMembershipAndReadsItBack()
        {
            // Club 54321 is inserted first. The WKP starts with those five digits, and the
            // membership line pairs the WKP with that club's name.
            Club("54321", "SV Neudorf");
            using (var manager = new MemberManager())
            {
                manager.Show();
                manager.Controls.Find("tbWKP", true).Single().Text = "54321000001";
                manager.Controls.Find("tbLastname", true).Single().Text = "Muster";
                manager.Controls.Find("tbFirstname", true).Single().Text = "Erika";
                ((Button)manager.Controls.Find("btSave", true).Single()).PerformClick();
                Assert.Equal(new[] { "54321000001  SV Neudorf" }, ((ListBox)manager.Controls.Find("lbMemberships", true).Single()).Items.Cast<string>());
            }
            Person person = DB_Members.GetPersonByWKP("54321000001");
            Assert.Equal("Muster", person.Lastname);
            Assert.Equal("Erika", person.Firstname);
        }

        [Fact]
        public void MemberInsertedAgainKeepsTheStoredMember()
        {
            var person = new Person { PID = 90001, Lastname = "Kurz", Firstname = "Eva", Birthdate = new DateTime(1990, 1, 1) };
            person.Memberships.Add(new Membership { PID = 90001, WKP = "54321000002", VID = 54321, IsHomeClub = true });
            // Inserting the same member a second time returns false, and the last name stored the
            // first time is unchanged.
            Assert.True(DB_Members.InsertNewMember(person, de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Editor.NONE));
            // the same member once more: refused, and the stored one stays
            Assert.False(DB_Members.InsertNewMember(person, de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Editor.NONE));
            Assert.Equal("Kurz", DB_Members.GetPersonByWKP("54321000002")?.Lastname);
        }

        [Fact]
        public void ClubManagerRefusesAClubNumberInUse()
        {
            // Club 22222 already exists, so saving another club with that number raises exactly
            // one modal alert. The stored name stays "SV Altdorf".
            Club("22222", "SV Altdorf");
            List<string> alerts = Answering(() =>
            {
                using (var manager = new ClubManager())
                {
                    manager.Show();
                    manager.Controls.Find("tbVID", true).Single().Text = "22222";
                    manager.Controls.Find("tbName", true).Single().Text = "Anderer Verein";
                    ((Button)manager.Controls.Find("btSave", true).Single()).PerformClick();
                }
            });
            Assert.Single(alerts);
            Assert.Equal("SV Altdorf", DB_Clubs.GetClubName("22222"));
        }

        [Fact]
        public void ProjectManagerCreatesAChampionshipThatAppearsInTheProjectList()
        {
            // The open configurator is closed silently first, so that the new championship becomes
            // the one ChampionshipControl holds.
            ChampionshipControl.Configurator.SilentExitMode = true;
            ChampionshipControl.Configurator.Close();
            Answering(() =>
            {
                var manager = new ProjectManager();
                manager.Show();
                ((Button)manager.Controls.Find("btNew", true).Single()).PerformClick();
            }, f =>
            {
                // Only the startup assistant is filled in and finished; any other modal form the
                // new-project path raises is closed.
                if (!(f is StartupAssistant)) { f.Close(); return; }
                f.Controls.Find("tbTitle", true).Single().Text = "Bezirksmeisterschaft";
                ((Button)f.Controls.Find("btFinish", true).Single()).PerformClick();
            });
            Assert.Equal("Bezirksmeisterschaft", ChampionshipControl.Instance.ProjectInfo.Title);
            Assert.Contains(ModuleContext.Instance.ProjectControl.Projects, p => p.Title == "Bezirksmeisterschaft");
        }

        [Fact]
        public void ManagersRefuseTheirHarmlessMistakes()
        {
            // Each of the three mistakes must raise exactly one modal form and leave the database
            // unchanged. The first is a WKP whose prefix 99999 has no club inserted here.
            Assert.Single(Answering(() =>
            {
                using (var manager = new MemberManager())
                {
                    manager.Show();
                    manager.Controls.Find("tbWKP", true).Single().Text = "99999000001";
                    manager.Controls.Find("tbLastname", true).Single().Text = "Ohneverein";
                    manager.Controls.Find("tbFirstname", true).Single().Text = "Max";
                    ((Button)manager.Controls.Find("btSave", true).Single()).PerformClick();
                }
            }));
            Assert.Null(DB_Members.GetPersonByWKP("99999000001"));

            Assert.Single(Answering(() =>
            {
                using (var manager = new LocationManager())
                {
                    manager.Show();
                    var table = (DataTable)((DataGridView)manager.Controls.Find("dgvLocations", true).Single()).DataSource;
                    // Two labels that differ only in case are saved together; the refusal leaves
                    // no "Halle Nord" location stored.
                    foreach (string label in new[] { "Halle Nord", "halle nord" })
                    {
                        DataRow row = table.NewRow();
                        row["label"] = label;
                        table.Rows.Add(row);
                    }
                    ((Button)manager.Controls.Find("btSave", true).Single()).PerformClick();
                }
            }));
            Assert.Null(DB_Locations.GetLocation("Halle Nord"));

            // The limit row read afterwards belongs to the first allowed contest, which is assumed
            // to be the one the manager shows first.
            int conId = ContestControl.GetAllowedContests().First().CON_ID;
            Assert.Single(Answering(() =>
            {
                using (var manager = new LimitManager())
                {
                    manager.Show();
                    manager.Controls.Find("tbSingleLimit", true).Single().Text = "zehn";
                    ((Button)manager.Controls.Find("btSave", true).Single()).PerformClick();
                }
            }));
            Assert.NotEqual("zehn", DBAccess.Connection.GetString("SELECT single_limit FROM CS_LIMIT WHERE CON_ID=" + conId));
        }

        private static void Club(string vid, string name)
        {
            // INSERT OR IGNORE makes a repeated call with the same number do nothing instead of
            // failing. This matters because the database persists across the tests of the class.
            // The parameters are positional: number as an integer, then the name, then an empty
            // third column.
            using (var cmd = DBAccess.Connection.CreateCommand("INSERT OR IGNORE INTO CS_CLUBS VALUES (?, ?, '')"))
            {
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter { Value = int.Parse(vid) });
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter { Value = name });
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the action; every modal form it opens is answered (default: closed) and counted.</summary>
        private static List<string> Answering(Action action, Action<Form> answer = null)
        {
            var opened = new List<string>();
            // A WinForms timer ticks on the UI thread through the message loop, which a modal
            // dialog keeps running. The tick therefore fires while action is blocked inside a
            // dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The timer stops during the tick, so answering a form, which may open or close
                // others, cannot re-enter the handler.
                timer.Stop();
                // Modal forms are copied to a list first because closing them changes
                // Application.OpenForms. Each title is recorded before its form is answered.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    opened.Add(f.Text);
                    (answer ?? (form => form.Close()))(f);
                }
                timer.Start();
            };
            timer.Start();
            // The timer is stopped and disposed even if the action throws, so it never closes
            // forms of a later test.
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return opened;
        }
    }
}
