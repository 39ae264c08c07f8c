using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.ChampionShot.Intro;
using de.allalia.ChampionSeries.Modules.Configurator;
using ModuleContext = de.allalia.ChampionSeries.Modules.Configurator.ModuleContext;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.XML;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;
using Xunit;
using CS_Settings = de.allalia.ChampionSeries.Modules.Configurator.db.Settings.CS_Settings;
using VMMainframe = de.allalia.ChampionSeries.VMReport.Mainframe;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// The main windows as Program and doStartup join them, behind the checks: two championships
    /// made from the shipped template in the project list, the Configurator initialised, the
    /// Mainframe as its host. doStartup itself stops at the licence check (every licence is
    /// refused here), so AfterLicenceCheck runs its later steps; the licence in force is an
    /// unsigned one set on the LicenceHost, as the licence dialog would leave it.
    /// </summary>
    [Collection("Configurator")]
    public class MainframeTests
    {
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        [Fact]
        public void ChampionShot_StartScreenListsTheChampionships_AndALinkOpensTheConfigurator()
        {
            Run(() => new Mainframe(), main =>
            {
                var grid = Find<DataGridView>(main.Startscreen, "_dgv_projects");
                Assert.Equal(new[] { "Kreismeisterschaft", "Vereinsmeisterschaft" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => ((CSProject)r.Cells[0].Value).Title).OrderBy(t => t));

                OpenFirst(main, grid);
            });
        }

        [Fact]
        public void ChampionShot_ModuleWarningLandsInTheStatusBar()
        {
            Run(() => new Mainframe(), main =>
            {
                // 002 sends its warnings with the text only
                ModuleContext.Instance.Host.SendMessage(MessageType.WARNING, "Kein passender Starter gefunden!");
                var bar = (StatusStrip)main.Controls.Find("statusBar", true)[0];
                Assert.Equal("Kein passender Starter gefunden!", bar.Items["ssBar_Info"].Text);
                Assert.True(bar.Items["ssBar_Warning"].Available);
            });
        }

        [Fact]
        public void ChampionShot_SupportFileIsWritten_AndTheIntroFlagIsStored()
        {
            Run(() => new Mainframe(), main =>
            {
                string temp = ApplicationProperties.GetPath(BehindChecks.P + "Application.Pathes.Temporary");
                File.WriteAllText(Path.Combine(ApplicationProperties.GetPath(BehindChecks.P + "Application.Pathes.Log"), "cs.log"), "Protokoll");
                using (RunningProgram.Answer(RunningProgram.IsMessageBox, box => box.Close()))
                {
                    RunningProgram.Click(main, "miHelp_Support");
                }
                string zip = Directory.GetFiles(temp, "Support_*.zip").Single();
                using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
                {
                    Assert.Contains(archive.Entries, e => e.Name == "cs.log");
                }
                File.Delete(zip);

                // "? › Erste Schritte": the choice in the intro is stored on closing (a missing flag reads false)
                foreach (bool show in new[] { true, false })
                {
                    RunningProgram.Click(main, "miHelp_StartUp");
                    var intro = Application.OpenForms.OfType<IntroFrame>().Single();
                    Find<CheckBox>(intro, "cbShowOnStartUp").Checked = show;
                    intro.Close();
                    Assert.Equal(show, CS_Settings.getBoolean(PublicConstants.Settings.Names.INTRO_ON_STARTUP));
                }
            });
        }

        [Fact]
        public void VMReport_StartScreenListsTheChampionships_AndOpensOneInItsConfiguratorForm()
        {
            BehindChecks.Start();
            const string name = BehindChecks.P + "Application.Name";
            object saved = ApplicationProperties.Get(name);
            ApplicationProperties.Set(name, "VMReport"); // as VMReport's own settings file has it
            try
            {
                Run(() => new VMMainframe(), main =>
                {
                    var grid = Find<DataGridView>(main.Startscreen, "_dgv_projects");
                    Assert.Equal(2, grid.Rows.Count);
                    ConfiguratorForm form = OpenFirst(main, grid);
                    // step 1 of VMReport's form only shows the rules
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Find<Label>(form, "l_1_teamconfig"), new object[] { EventArgs.Empty });
                    Assert.IsType<RuleViewerPanel>(form.GetStep(PublicConstants.Configurator.Steps.DISCIPLINES_CONFIG));
                });
            }
            finally
            {
                ApplicationProperties.Set(name, saved);
            }
        }

        /// <summary>
        /// Program's start behind the checks and doStartup's steps after the licence check, with the
        /// licence in force set on the LicenceHost; the job runs without the main window's loop.
        /// </summary>
        private static void Run<T>(Func<T> mainframe, Action<T> job) where T : Form
        {
            var module = ModuleContext.Instance;
            using (BehindChecks.NewProjectsFolder(out _))
            {
                T main = RunningProgram.Start(mainframe);
                try
                {
                    LicenceHost.CurrentLicence = new LicenceFile { Association = "RSB", LicenceType = LicenceType.CLUB, NumberString = "12345", Name = "Test", Licensee = "Verein" };
                    RunningProgram.AfterLicenceCheck(main, false);
                    job(main);
                }
                finally
                {
                    RunningProgram.End(main, module);
                }
            }
        }

        /// <summary>The start screen's link to the first championship.</summary>
        private static ConfiguratorForm OpenFirst(Form main, DataGridView grid)
        {
            // the championship has no licence number yet: the question to assign it is answered "Ja"
            using (RunningProgram.Answer(RunningProgram.IsMessageBox, box => box.Controls.OfType<Button>().First().PerformClick()))
            {
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
            }
            ConfiguratorForm form = ChampionshipControl.Configurator;
            Assert.NotNull(form);
            Assert.Same(main, form.MdiParent);
            Assert.Contains(form, main.MdiChildren);
            return form;
        }
    }
}
