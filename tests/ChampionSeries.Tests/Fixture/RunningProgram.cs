using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.XML;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;
using Xunit;
using CS_Settings = de.allalia.ChampionSeries.Modules.Configurator.db.Settings.CS_Settings;
using ModuleContext = de.allalia.ChampionSeries.Modules.Configurator.ModuleContext;
using Timer = System.Windows.Forms.Timer;

namespace ChampionSeries.Tests.Fixture
{
    /// <summary>
    /// The program as a user has it: Program's start behind the checks (Settings module, Configurator
    /// with Init, its settings database, a project list of two championships made from the shipped
    /// template), then <c>Application.Run</c> of the Mainframe. Its OnLoad runs doStartup, whose licence
    /// dialog is cancelled (every licence is refused here); an unsigned licence is then set on the
    /// LicenceHost and doStartup's later steps run, and the test's job runs inside the main window's
    /// message loop. An exception that reaches that loop fails the test, as it would end the program.
    /// </summary>
    public static class RunningProgram
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>The championships in the project list, first the one the start screen lists first.</summary>
        public static readonly string[] Titles = { "Kreismeisterschaft", "Vereinsmeisterschaft" };

        /// <summary>
        /// Runs <paramref name="job"/> in the shown main window's message loop. <paramref name="prepare"/>
        /// may fill the championships' files before the program starts. <paramref name="onLoopFault"/>,
        /// when given, takes an exception that reaches the loop instead of failing the test (the
        /// program's own handler, as Program.Main sets it up).
        /// </summary>
        public static void Run<T>(Func<T> mainframe, Action<T> job, Action<CSProject[]> prepare = null, ThreadExceptionEventHandler onLoopFault = null) where T : Form
        {
            var module = ModuleContext.Instance;
            var loopFaults = new List<Exception>();
            Exception jobFault = null;
            ThreadExceptionEventHandler onFault = onLoopFault ?? ((s, e) => loopFaults.Add(e.Exception));
            using (BehindChecks.NewProjectsFolder(out _))
            {
                T main = Start(mainframe, prepare);
                bool past = false;
                // VMReport's DoStartup ends the program when the licence check refuses: the test stays behind it
                main.FormClosing += (s, e) => e.Cancel |= !past && e.CloseReason == CloseReason.ApplicationExitCall;
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    Form licence = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != main && f.Modal);
                    if (licence != null && !past)
                    {
                        licence.DialogResult = DialogResult.Cancel;
                        licence.Close();
                        return;
                    }
                    if (!main.Visible) return;
                    timer.Stop();
                    past = true;
                    try
                    {
                        LicenceHost.CurrentLicence = new LicenceFile { Association = "RSB", LicenceType = LicenceType.CLUB, NumberString = "12345", Name = "Test", Licensee = "Verein" };
                        AfterLicenceCheck(main, true);
                        Wait(200);
                        job(main);
                    }
                    catch (Exception ex)
                    {
                        jobFault = ex;
                    }
                    finally
                    {
                        CloseChampionship();
                        // a window that a faulty dialog left disabled ignores Close on Mono: the test fails instead of hanging
                        main.Enabled = true;
                        main.Close();
                    }
                };
                Application.ThreadException += onFault;
                try
                {
                    timer.Start();
                    Application.Run(main);
                }
                finally
                {
                    Application.ThreadException -= onFault;
                    timer.Dispose();
                    End(main, module);
                }
            }
            if (jobFault != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(jobFault).Throw();
            Assert.True(loopFaults.Count == 0, "reached the message loop: " + string.Join("\n", loopFaults));
        }

        /// <summary>
        /// Program's start after LoadConfig: the Settings module, the Configurator with Init and its
        /// settings database, the project list with the two championships, then the Mainframe.
        /// </summary>
        internal static T Start<T>(Func<T> mainframe, Action<CSProject[]> prepare = null) where T : Form
        {
            de.allalia.ChampionSeries.VMReport.Program.Settings = BehindChecks.Settings;
            Directory.CreateDirectory(ApplicationProperties.GetPath(BehindChecks.P + "Framework.Security.Licence.Path"));
            var configurator = Program.Configurator = de.allalia.ChampionSeries.VMReport.Program.Configurator = new ModuleContext();
            configurator.Init();
            Assert.True(CS_Settings.ConnectSettingsDB());

            // the templates the build ships beside the program, for new championships
            string templates = Path.Combine(BehindChecks.StartFolder, "templates");
            Directory.CreateDirectory(templates);
            foreach (string file in Directory.GetFiles(Path.Combine(BehindChecks.Output, "templates")))
                File.Copy(file, Path.Combine(templates, Path.GetFileName(file)), true);

            CSProject[] projects = { Championship("ms2026_01", Titles[0]), Championship("ms2026_02", Titles[1]) };
            prepare?.Invoke(projects);
            new ProjectWriter().WriteOut(projects);
            return mainframe();
        }

        /// <summary>doStartup (001) / DoStartup (020) after VerifyLicence, through the main window's own members.</summary>
        internal static void AfterLicenceCheck(Form main, bool shown)
        {
            if (main is Mainframe && de.allalia.ChampionSeries.ChampionShot.db.CS_Settings.ConnectSettingsDB())
            {
                new de.allalia.ChampionSeries.ChampionShot.db.CS_DB_Updater().setUp();
                de.allalia.ChampionSeries.ChampionShot.db.CS_Settings.disconnect();
            }
            var configurator = Program.Configurator;
            configurator.Host = (IModuleHost)main;
            if (main is Mainframe) configurator.ChampionShotFunctions.UpdateCheck = new de.allalia.ChampionSeries.ChampionShot.controls.UpdateCheck();
            configurator.ProjectControl.OnProjectsChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main,
                main.GetType().GetMethod("ProjectControl_OnProjectsChanged", Own));
            configurator.ProjectControl.ReadProjects();
            configurator.ProjectControl.RefreshList();
            var timer = new Timer { Interval = 6000 };
            main.GetType().GetField("_timer", Own).SetValue(main, timer);
            if (!shown) return;
            var tick = main.GetType().GetMethod("_timer_Tick", Own);
            if (tick != null) timer.Tick += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, tick);
            foreach (var name in new[] { "resetInfoPanel", "ResetInfoPanel" })
                main.GetType().GetMethod(name, Own, null, Type.EmptyTypes, null)?.Invoke(main, null);
            foreach (var name in new[] { "MachineMode", "PresentationMode" })
                main.GetType().GetProperty(name, Own)?.SetValue(main, main is Mainframe ? (object)false : de.allalia.Framework.Components.Forms.ControlState.None);
        }

        /// <summary>The open championship's silent close (Close alone raises no Closing while the host is hidden).</summary>
        internal static void CloseChampionship()
        {
            if (!ChampionshipControl.IsOpened) return;
            ChampionshipControl.Configurator.SilentExitMode = true;
            typeof(Form).GetMethod("OnClosing", Own).Invoke(ChampionshipControl.Configurator, new object[] { new System.ComponentModel.CancelEventArgs() });
        }

        /// <summary>As at the program's exit; the next test starts the modules again.</summary>
        internal static void End(Form main, ModuleContext module)
        {
            CloseChampionship();
            // Dispose ends the log, which the next test needs again; the licence log is left to the next Mainframe's licence host
            main.Dispose();
            (typeof(LicenceHost).GetField("protocoll", Own).GetValue(LicenceHost.Instance) as de.allalia.Libraries.IO.Output.LogProtocoll)?.Stop();
            Log.Restart();
            CS_Settings.disconnect();
            // the Configurator module other tests share, as it was before
            typeof(ModuleContext).GetProperty("Instance").SetValue(null, module);
        }

        /// <summary>The start screen's link to the first championship, as a user clicks it; the question to assign the licence number is answered "Ja".</summary>
        public static ConfiguratorForm OpenFromStartScreen(Form main)
        {
            var grid = (DataGridView)main.Controls.Find("_dgv_projects", true)[0];
            using (Answer(IsMessageBox, box => box.Controls.OfType<Button>().First().PerformClick()))
            {
                typeof(DataGridView).GetMethod("OnCellContentClick", Own).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                Wait(500);
            }
            ConfiguratorForm form = ChampionshipControl.Configurator;
            Assert.NotNull(form);
            Assert.Same(main, form.MdiParent);
            return form;
        }

        /// <summary>A step of the championship's window opened by its label, as a user clicks it.</summary>
        public static void ClickStep(Form form, string label)
        {
            typeof(Control).GetMethod("OnClick", Own).Invoke(form.Controls.Find(label, true)[0], new object[] { EventArgs.Empty });
            Wait(300);
        }

        /// <summary>Datei › Meisterschaftsassistent › Neue Meisterschaft…, the title typed, Fertig stellen.</summary>
        public static void NewFromAssistant(Form main, string title)
        {
            using (Answer(f => f is ProjectManager, pm => ((Button)pm.Controls.Find("btNew", true)[0]).PerformClick()))
            using (Answer(f => f is StartupAssistant, a =>
            {
                a.Controls.Find("tbTitle", true)[0].Text = title;
                ((Button)a.Controls.Find("btFinish", true)[0]).PerformClick();
            }))
            {
                Click(main, "miFile_MAS");
            }
        }

        internal static CSProject Championship(string name, string title)
        {
            var p = new CSProject(name, title, DateTime.Today, "");
            Directory.CreateDirectory(p.Location);
            File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), p.DBFilename, true);
            return p;
        }

        public static bool IsMessageBox(Form f) => f.GetType().Name.Contains("MessageBox");

        /// <summary>Handles the next modal window that <paramref name="which"/> picks by a timer, as a person would.</summary>
        public static IDisposable Answer(Func<Form, bool> which, Action<Form> act)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>A main menu item of the form, clicked.</summary>
        public static void Click(Form form, string item)
            => form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => Items(m)).Single(i => i.Name == item).PerformClick();

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripMenuItem m)
            => m.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i)));

        /// <summary>A field of a window or control of the program, which the tests read as a person sees it.</summary>
        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>A control and all controls within it.</summary>
        public static IEnumerable<Control> Walk(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Walk));

        /// <summary>Lets the message loop run for a while (layout, idle, timers, dialogs).</summary>
        public static void Wait(int ms)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
