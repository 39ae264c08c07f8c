/*
 * Main MDI window of the application, hosting framework modules and routing their status messages,
 * progress and mode indicators to its status bar. The constructor registers the static instance
 * and driver manager, builds the controls, creates the licence host and opens the start screen.
 * When the form loads it is shown first, then doStartup verifies the licence, updates the settings
 * database, wires the project control and creates the timer that clears messages. Modules reach
 * the status bar through the IModuleHost members, and Dispose stops the log and deletes log files
 * older than one month.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Configuration.Assemblies;
using System.Diagnostics;
using System.Collections.Generic;

using System.Reflection;
using System.Resources;

using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.IO.err;

// FRAMEWORK
using de.allalia.Framework.Database;
using de.allalia.Framework.Modules;

using ChampionSeries = de.allalia.ChampionSeries;
using VMReport = de.allalia.ChampionSeries.VMReport;

using Launcher = de.allalia.Libraries.Components.Screen;
using de.allalia.ChampionSeries.Framework.Licence;
using System.Threading;
using de.allalia.ChampionSeries.Modules.Certification;

namespace de.allalia.ChampionSeries.VMReport
{
    /// <summary>
    /// Diese Klasse ist das Hauptfenster der Anwendung
    /// und dient zum Starten der Module des ChampionSeries Framework
    /// </summary>
    public class Mainframe : System.Windows.Forms.Form, IModuleHost, IModuleHostStatusBarWorker
    {
        /// <summary>
        /// Set by the constructor, so it holds the most recently constructed Mainframe and is null
        /// before any exists.
        /// </summary>
        private static Mainframe instance = null;
        /// <summary>
        /// Shared by all instances and read through the DriverManager and OleDBDrivername
        /// properties.
        /// </summary>
        private static DBFDriverManager driverManager = null;

        /// <summary>
        /// Native beep taking a frequency in hertz and a duration in milliseconds; showError and
        /// showWarning call it with 250 and 100.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool Beep(int frq, int dur);
        
        /// <summary>
        /// Created in doStartup rather than InitializeComponent, so showError, showWarning and
        /// showInfo rely on startup having reached that step; each message restarts it, and its
        /// tick clears the info panel after 6000 ms.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Text;
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Info;
        private System.Windows.Forms.ToolStripProgressBar ssBar_Progress;
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Presentation;
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Machine;
        private System.Windows.Forms.ToolStripStatusLabel lState_Space;
        /// <summary>
        /// May refer to a closed window; the Startscreen property and openStartscreen both treat a
        /// disposing or disposed form like null.
        /// </summary>
        private ChampionSeries.VMReport.view.Startscreen _startscreen;
        private System.Windows.Forms.MenuStrip _mi_main_menu;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripSeparator miHelp_Devider_1;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Info;
        private System.Windows.Forms.ToolStripSeparator miHelp_Devider_2;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Support;
        private System.Windows.Forms.ToolStripSeparator miFile_Devider_1;
        private System.Windows.Forms.ToolStripMenuItem miFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem miTools;
        private System.Windows.Forms.ToolStripMenuItem miWindow;
        private System.Windows.Forms.ToolStripMenuItem miTools_Miniatur;
        private System.Windows.Forms.ToolStripMenuItem miTools_Calc;
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Warning;
        private System.Windows.Forms.ToolStripMenuItem miHelp_StartUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Startpage;
        private ToolStripMenuItem miHelp_Licence;
        private ToolStripMenuItem miTools_UKD;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miFile_MAS;
        /// <summary>
        /// Created on the first click of the certificate designer menu item and reused on later
        /// clicks.
        /// </summary>
        private ChampionSeries.Modules.Certification.ModuleContext ukdModule;

        public static Mainframe Instance
        {
            get { return Mainframe.instance; }
        }

        public DBFDriverManager DriverManager
        {
            get { return Mainframe.driverManager; }
        }

        /// <summary>
        /// Returns null when the start screen is closed and also clears the field, so the next
        /// openStartscreen builds a new one.
        /// </summary>
        public ChampionSeries.VMReport.view.Startscreen Startscreen
        {
            get
            {
                if (this._startscreen == null || this._startscreen.Disposing || this._startscreen.IsDisposed)
                    this._startscreen = null;

                return this._startscreen;
            }
        }

        /// <summary>
        /// Rebuilt on each read from the configured name plus " V" and the version, for example
        /// name "A" and version "2.1" give "A V2.1".
        /// </summary>
        public string ApplicationTitle
        {
            get { return ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString() + " V" + Program.Configurator.ApplicationVersion; }
        }

        /// <summary>
        /// Refreshes the start screen's project list only while it is open; with no start screen
        /// the change is ignored.
        /// </summary>
        private void ProjectControl_OnProjectsChanged(object sender, EventArgs e)
        {
            if (Startscreen != null)
                Startscreen.refreshProjectSource();
        }

        /// <summary>
        /// The static instance is assigned before InitializeComponent and the rest of construction.
        /// The licence host is created here, but the licence is checked only later in doStartup.
        /// </summary>
        public Mainframe()
        {
            Mainframe.instance = this;
            Mainframe.driverManager = DBFDriverManager.Instance;

            InitializeComponent();
            this.Text = this.ApplicationTitle;

            LicenceHost.CreateInstance(this);
            openStartscreen();
        }

        /// <summary>
        /// Show runs before doStartup, so the window is visible while the licence check and
        /// database update run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Show();
            doStartup();
        }

        private void doStartup()
        {
            // Without a licence the application is asked to exit and the method returns, so
            // nothing below runs and the timer is never created.
            if (!LicenceHost.Instance.VerifyLicence())
            {
                Console.Error.WriteLine("No licenced product found!");
                System.Windows.Forms.Application.Exit();
                return;
            }

            // On a successful connection the settings database is updated and disconnected again.
            // If the connection fails, exit is requested but there is no return, so the remaining
            // steps still run.
            if (db.CS_Settings.ConnectSettingsDB())
            {
                db.CS_DB_Updater updater = new db.CS_DB_Updater();
                updater.setUp();
                db.CS_Settings.disconnect();
            }
            else
                System.Windows.Forms.Application.Exit();
                        
            // The handler is attached before readProjects and refreshList, so any
            // OnProjectsChanged they raise already reaches the start screen.
            Program.Configurator.Host = this;
            Program.Configurator.ProjectControl.OnProjectsChanged += new EventHandler(ProjectControl_OnProjectsChanged);
            Program.Configurator.ProjectControl.readProjects();
            Program.Configurator.ProjectControl.refreshList();

            // Only created and configured here; it starts when a message is shown.
            this._timer = new System.Windows.Forms.Timer();
            this._timer.Interval = 6000;
            this._timer.Tick += new EventHandler(_timer_Tick);
            this.resetInfoPanel();

            // Assigning through the properties sets the inactive icons and tooltips; the two
            // labels stay hidden until enableConfiguratorFunctions(true).
            this.MachineMode = false;
            this.PresentationMode = false;
            this.ssBar_Text.Text = this.ApplicationTitle;
        }

        /// <summary>
        /// Builds the menu and status bar. miWindow is the MdiWindowListItem, so open child windows
        /// are listed under it, and the MergeIndex values position items when child menus are
        /// merged. ssBar_Text springs to fill the free width of the status bar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mainframe));
            this._mi_main_menu = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_MAS = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Devider_1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools_UKD = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miTools_Calc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miTools_Miniatur = new System.Windows.Forms.ToolStripMenuItem();
            this.miWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_StartUp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_Startpage = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_Devider_1 = new System.Windows.Forms.ToolStripSeparator();
            this.miHelp_Licence = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_Devider_2 = new System.Windows.Forms.ToolStripSeparator();
            this.miHelp_Support = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.ssBar_Text = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssBar_Warning = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssBar_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssBar_Progress = new System.Windows.Forms.ToolStripProgressBar();
            this.ssBar_Presentation = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssBar_Machine = new System.Windows.Forms.ToolStripStatusLabel();
            this.lState_Space = new System.Windows.Forms.ToolStripStatusLabel();
            this._mi_main_menu.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mi_main_menu
            // 
            this._mi_main_menu.AllowItemReorder = true;
            this._mi_main_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miTools,
            this.miWindow,
            this.miHelp});
            this._mi_main_menu.Location = new System.Drawing.Point(0, 0);
            this._mi_main_menu.MdiWindowListItem = this.miWindow;
            this._mi_main_menu.Name = "_mi_main_menu";
            this._mi_main_menu.Size = new System.Drawing.Size(952, 24);
            this._mi_main_menu.TabIndex = 3;
            this._mi_main_menu.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile_MAS,
            this.miFile_Devider_1,
            this.miFile_Exit});
            this.miFile.MergeIndex = 0;
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(46, 20);
            this.miFile.Text = "&Datei";
            // 
            // miFile_MAS
            // 
            this.miFile_MAS.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.assist;
            this.miFile_MAS.MergeIndex = 0;
            this.miFile_MAS.Name = "miFile_MAS";
            this.miFile_MAS.Size = new System.Drawing.Size(195, 22);
            this.miFile_MAS.Text = "&Meisterschaftsassistent";
            this.miFile_MAS.Click += new System.EventHandler(this.miTools_MAS_Click);
            // 
            // miFile_Devider_1
            // 
            this.miFile_Devider_1.MergeIndex = 1;
            this.miFile_Devider_1.Name = "miFile_Devider_1";
            this.miFile_Devider_1.Size = new System.Drawing.Size(192, 6);
            // 
            // miFile_Exit
            // 
            this.miFile_Exit.MergeIndex = 21;
            this.miFile_Exit.Name = "miFile_Exit";
            this.miFile_Exit.Size = new System.Drawing.Size(195, 22);
            this.miFile_Exit.Text = "&Beenden";
            this.miFile_Exit.Click += new System.EventHandler(this.miFile_Exit_Click);
            // 
            // miTools
            // 
            this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTools_UKD,
            this.toolStripSeparator2,
            this.miTools_Calc,
            this.toolStripSeparator1,
            this.miTools_Miniatur});
            this.miTools.MergeIndex = 10;
            this.miTools.Name = "miTools";
            this.miTools.Size = new System.Drawing.Size(49, 20);
            this.miTools.Text = "E&xtras";
            // 
            // miTools_UKD
            // 
            this.miTools_UKD.Name = "miTools_UKD";
            this.miTools_UKD.Size = new System.Drawing.Size(177, 22);
            this.miTools_UKD.Text = "&Urkunden-Designer";
            this.miTools_UKD.Click += new System.EventHandler(this.miTools_UKD_Click_1);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(174, 6);
            // 
            // miTools_Calc
            // 
            this.miTools_Calc.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.vista_calc;
            this.miTools_Calc.Name = "miTools_Calc";
            this.miTools_Calc.Size = new System.Drawing.Size(177, 22);
            this.miTools_Calc.Text = "&Taschenrechner";
            this.miTools_Calc.Click += new System.EventHandler(this.miTools_Calc_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(174, 6);
            // 
            // miTools_Miniatur
            // 
            this.miTools_Miniatur.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.screen;
            this.miTools_Miniatur.Name = "miTools_Miniatur";
            this.miTools_Miniatur.Size = new System.Drawing.Size(177, 22);
            this.miTools_Miniatur.Text = "M&iniaturansicht";
            this.miTools_Miniatur.Click += new System.EventHandler(this.miTools_Miniatur_Click);
            // 
            // miWindow
            // 
            this.miWindow.MergeIndex = 11;
            this.miWindow.Name = "miWindow";
            this.miWindow.Size = new System.Drawing.Size(57, 20);
            this.miWindow.Text = "&Fenster";
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelp_StartUp,
            this.miHelp_Startpage,
            this.miHelp_Devider_1,
            this.miHelp_Licence,
            this.miHelp_Info,
            this.miHelp_Devider_2,
            this.miHelp_Support});
            this.miHelp.MergeIndex = 12;
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(24, 20);
            this.miHelp.Text = "&?";
            // 
            // miHelp_StartUp
            // 
            this.miHelp_StartUp.MergeIndex = 9;
            this.miHelp_StartUp.Name = "miHelp_StartUp";
            this.miHelp_StartUp.Size = new System.Drawing.Size(195, 22);
            this.miHelp_StartUp.Text = "Erste &Schritte";
            this.miHelp_StartUp.Visible = false;
            this.miHelp_StartUp.Click += new System.EventHandler(this.miHelp_StartUp_Click);
            // 
            // miHelp_Startpage
            // 
            this.miHelp_Startpage.Name = "miHelp_Startpage";
            this.miHelp_Startpage.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Startpage.Text = "Startseite &anzeigen";
            this.miHelp_Startpage.Click += new System.EventHandler(this.miHelp_Startpage_Click);
            // 
            // miHelp_Devider_1
            // 
            this.miHelp_Devider_1.MergeIndex = 10;
            this.miHelp_Devider_1.Name = "miHelp_Devider_1";
            this.miHelp_Devider_1.Size = new System.Drawing.Size(192, 6);
            // 
            // miHelp_Licence
            // 
            this.miHelp_Licence.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.vista_keys;
            this.miHelp_Licence.Name = "miHelp_Licence";
            this.miHelp_Licence.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Licence.Text = "&Lizenz-Manager";
            this.miHelp_Licence.Click += new System.EventHandler(this.miHelp_Licence_Click);
            // 
            // miHelp_Info
            // 
            this.miHelp_Info.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.vista_info;
            this.miHelp_Info.MergeIndex = 11;
            this.miHelp_Info.Name = "miHelp_Info";
            this.miHelp_Info.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Info.Text = "Inf&o";
            this.miHelp_Info.Click += new System.EventHandler(this.miHelp_Info_Click);
            // 
            // miHelp_Devider_2
            // 
            this.miHelp_Devider_2.MergeIndex = 12;
            this.miHelp_Devider_2.Name = "miHelp_Devider_2";
            this.miHelp_Devider_2.Size = new System.Drawing.Size(192, 6);
            // 
            // miHelp_Support
            // 
            this.miHelp_Support.MergeIndex = 13;
            this.miHelp_Support.Name = "miHelp_Support";
            this.miHelp_Support.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Support.Text = "&Support-Datei erstellen";
            this.miHelp_Support.Click += new System.EventHandler(this.miHelp_Support_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssBar_Text,
            this.ssBar_Warning,
            this.ssBar_Info,
            this.ssBar_Progress,
            this.ssBar_Presentation,
            this.ssBar_Machine,
            this.lState_Space});
            this.statusBar.Location = new System.Drawing.Point(0, 641);
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowItemToolTips = true;
            this.statusBar.Size = new System.Drawing.Size(952, 24);
            this.statusBar.TabIndex = 5;
            // 
            // ssBar_Text
            // 
            this.ssBar_Text.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Text.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.ssBar_Text.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ssBar_Text.MergeIndex = 0;
            this.ssBar_Text.Name = "ssBar_Text";
            this.ssBar_Text.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ssBar_Text.Size = new System.Drawing.Size(515, 19);
            this.ssBar_Text.Spring = true;
            this.ssBar_Text.Text = "ChampionShot";
            this.ssBar_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ssBar_Warning
            // 
            this.ssBar_Warning.AutoSize = false;
            this.ssBar_Warning.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Warning.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.ssBar_Warning.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ssBar_Warning.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.vista_caution;
            this.ssBar_Warning.MergeIndex = 12;
            this.ssBar_Warning.Name = "ssBar_Warning";
            this.ssBar_Warning.Size = new System.Drawing.Size(18, 19);
            this.ssBar_Warning.ToolTipText = "Klicken Sie hier um weitere Informationen zu erhalten";
            this.ssBar_Warning.Visible = false;
            this.ssBar_Warning.Click += new System.EventHandler(this.ssBar_Warning_Click);
            // 
            // ssBar_Info
            // 
            this.ssBar_Info.AutoSize = false;
            this.ssBar_Info.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Info.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.ssBar_Info.MergeIndex = 10;
            this.ssBar_Info.Name = "ssBar_Info";
            this.ssBar_Info.Size = new System.Drawing.Size(250, 19);
            this.ssBar_Info.Text = "NON";
            // 
            // ssBar_Progress
            // 
            this.ssBar_Progress.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Progress.MergeIndex = 11;
            this.ssBar_Progress.Name = "ssBar_Progress";
            this.ssBar_Progress.Size = new System.Drawing.Size(150, 18);
            // 
            // ssBar_Presentation
            // 
            this.ssBar_Presentation.AutoSize = false;
            this.ssBar_Presentation.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Presentation.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.ssBar_Presentation.MergeIndex = 12;
            this.ssBar_Presentation.Name = "ssBar_Presentation";
            this.ssBar_Presentation.Size = new System.Drawing.Size(18, 19);
            this.ssBar_Presentation.Visible = false;
            // 
            // ssBar_Machine
            // 
            this.ssBar_Machine.AutoSize = false;
            this.ssBar_Machine.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Machine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.ssBar_Machine.MergeIndex = 13;
            this.ssBar_Machine.Name = "ssBar_Machine";
            this.ssBar_Machine.Size = new System.Drawing.Size(18, 19);
            this.ssBar_Machine.Visible = false;
            // 
            // lState_Space
            // 
            this.lState_Space.AutoSize = false;
            this.lState_Space.BackColor = System.Drawing.SystemColors.Control;
            this.lState_Space.MergeIndex = 50;
            this.lState_Space.Name = "lState_Space";
            this.lState_Space.Size = new System.Drawing.Size(20, 19);
            // 
            // Mainframe
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(952, 665);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this._mi_main_menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = new System.Drawing.Point(10, 10);
            this.MainMenuStrip = this._mi_main_menu;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Mainframe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VMReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this._mi_main_menu.ResumeLayout(false);
            this._mi_main_menu.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Backing fields for the two mode properties; they are changed only through the setters,
        /// which also update the icons.
        /// </summary>
        private bool _presentaion = false;
        private bool _machine = false;

        /// <summary>
        /// The setter updates tooltip and icon on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool PresentationMode
        {
            get { return this._presentaion; }
            set
            {
                this._presentaion = value;
                if (value)
                {
                    ssBar_Presentation.ToolTipText = "Präsentation aktiv";
                    ssBar_Presentation.Image = ChampionSeries.VMReport.view.StatusBarIcons.PRESENTATION_ACTIVE;
                }
                else
                {
                    ssBar_Presentation.ToolTipText = "Präsentation nicht aktiv";
                    ssBar_Presentation.Image = ChampionSeries.VMReport.view.StatusBarIcons.PRESENTATION_INACTIVE;
                }
            }
        }

        /// <summary>
        /// Same pattern as PresentationMode, driving the machine icon in the status bar.
        /// </summary>
        public bool MachineMode
        {
            get { return this._machine; }
            set
            {
                this._machine = value;
                if (value)
                {
                    ssBar_Machine.ToolTipText = "Ringlese-Maschine angeschlossen";
                    ssBar_Machine.Image = ChampionSeries.VMReport.view.StatusBarIcons.MACHINE_ENABLED;
                }
                else
                {
                    ssBar_Machine.ToolTipText = "Ringlese-Maschine nicht angeschlossen";
                    ssBar_Machine.Image = ChampionSeries.VMReport.view.StatusBarIcons.MACHINE_DISABLED;
                }
            }
        }

        /// <summary>
        /// Restarts the bar at zero with the given range; for example maximum 100 and step 10 means
        /// ten forwardProgress calls fill it.
        /// </summary>
        public void initProgress(string text, int maximum, int step)
        {
            ssBar_Text.Text = text;
            ssBar_Progress.Minimum = 0;
            ssBar_Progress.Maximum = maximum;
            ssBar_Progress.Step = step;
            ssBar_Progress.Value = 0;
        }

        /// <summary>
        /// The value must lie between 0 and the maximum set by initProgress; the progress bar
        /// rejects values outside that range with an exception.
        /// </summary>
        public void setProgressValue(int value)
        {
            ssBar_Progress.Value = value;
        }

        /// <summary>
        /// Adds the step set in initProgress; the progress bar stops at its maximum.
        /// </summary>
        public void forwardProgress()
        {
            ssBar_Progress.PerformStep();
        }

        /// <summary>
        /// Restores the title text and empties the bar, while maximum and step stay as they were.
        /// </summary>
        public void resetProgress()
        {
            ssBar_Text.Text = ApplicationTitle;
            ssBar_Progress.Value = 0;
        }

        /// <summary>
        /// Red panel with a beep. Stopping before starting restarts the countdown, so the newest
        /// message always gets the full six seconds.
        /// </summary>
        public void showError(string text)
        {
            ssBar_Info.BackColor = Color.Red;   
            ssBar_Info.ForeColor = Color.White;
            ssBar_Info.Text = text;

            Beep(250, 100);
            _timer.Stop();            
            _timer.Start();
        }

        /// <summary>
        /// Yellow panel with a beep; the collection is kept in the warning icon's Tag so a click on
        /// the icon can show the details.
        /// </summary>
        public void showWarning(string text, ErrorObjectCollection _error_objects)
        {
            ssBar_Info.BackColor = Color.FromArgb(255, 255, 128);
            ssBar_Info.ForeColor = Color.Black;
            ssBar_Info.Text = text;
            this.ssBar_Warning.Visible = true;
            this.ssBar_Warning.Tag = _error_objects;

            Beep(250, 100);            
            _timer.Stop();            
            _timer.Start();
        }

        /// <summary>
        /// Dark blue panel without a beep, using the same timer restart as the other messages.
        /// </summary>
        public void showInfo(string text)
        {
            ssBar_Info.BackColor = Color.DarkBlue;
            ssBar_Info.ForeColor = Color.White;
            ssBar_Info.Text = text;

            _timer.Stop();            
            _timer.Start();
        }

        /// <summary>
        /// Called by the timer, by a click on the warning icon and through ResetStatusBar.
        /// </summary>
        public void resetInfoPanel()
        {
            ssBar_Info.BackColor = Color.FromName("Control");            
            ssBar_Info.ForeColor = Color.Black;
            ssBar_Info.Text = "";

            this.ssBar_Warning.Visible = false;

            // The collection stored by showWarning is cleared itself, so the object the caller
            // passed in is emptied as well before the reference is dropped.
            if (this.ssBar_Warning.Tag != null)
            {
                ((ErrorObjectCollection)this.ssBar_Warning.Tag).Clear();
                this.ssBar_Warning.Tag = null;
            }                        
        }

        /// <summary>
        /// Stopping after the reset makes each message trigger exactly one tick.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            resetInfoPanel();
            this._timer.Stop();
            
        }

        /// <summary>
        /// Shows or hides both mode icons together; their state is kept by the mode properties.
        /// </summary>
        public void enableConfiguratorFunctions(bool enable)
        {
            ssBar_Presentation.Visible = enable;
            ssBar_Machine.Visible = enable;
        }

        /// <summary>
        /// Runs during disposal of the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                Log.Out.WriteLine("Application exit");
                Log.Stop();


                // Files are compared by last access time against a cutoff one month back, for
                // example 15 March gives 15 February, and older files are deleted.
                string[] logfiles = Directory.GetFiles(ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log"));

                DateTime offsetTime = DateTime.Now;
                offsetTime = offsetTime.AddMonths(-1);
                Console.WriteLine(offsetTime.ToShortDateString());

                foreach (String file in logfiles)
                {
                    FileInfo info = new FileInfo(file);
                    if (info.LastAccessTime.CompareTo(offsetTime) < 0)
                    {
                        info.Delete();
                    }
                } 
            } catch (Exception) 
            {
            }

            // Any failure in logging or file cleanup is swallowed above, so the base dispose
            // always runs.
            base.Dispose(disposing);
            
            
        }

        private void miFile_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Öffnet den Startbildschirm
        /// </summary>
        public void openStartscreen()
        {
            // A new start screen is created only when none is usable; otherwise the existing one
            // is brought forward.
            if (this._startscreen == null || this._startscreen.Disposing || this._startscreen.IsDisposed)
            {
                this._startscreen = new ChampionSeries.VMReport.view.Startscreen();
                this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
                this._startscreen.MdiParent = this;
                this._startscreen.Show();

                // The state is set to Minimized and then to Maximized, so the new child ends up
                // maximized in the MDI area; the certificate designer uses the same pair.
                _startscreen.WindowState = FormWindowState.Minimized;
                _startscreen.WindowState = FormWindowState.Maximized;
            }
            else
                this._startscreen.BringToFront();
        }

        /// <summary>
        /// Klick im "Hilfe -> Startseite anzeigen" Menü
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miHelp_Startpage_Click(object sender, EventArgs e)
        {
            openStartscreen();
        }

        /// <summary>
        /// Passes a link item whose text is "Meisterschaftsassistent" to the configurator's
        /// LinkClicked, which picks its action from that text.
        /// </summary>
        public void openMAS()
        {
            NavLinkItem item = new NavLinkItem();
            item.Text = "Meisterschaftsassistent";
            VMReport.Program.Configurator.LinkClicked(item);
        }

        private void miTools_MAS_Click(object sender, EventArgs e)
        {
            openMAS();
        }


        #region UKD

        private void miTools_UKD_Click(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Opens a new modeless screen configuration window on each click.
        /// </summary>
        private void miTools_Miniatur_Click(object sender, EventArgs e)
        {
            Launcher.ScreenConfig miniScreen = new Launcher.ScreenConfig();
            miniScreen.Show();
        }

        /// <summary>
        /// Any exception from starting the process is reported in a message box instead of
        /// propagating.
        /// </summary>
        private void miTools_Calc_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "Der Taschenrechner Ihres Windows-Systems konnte nicht gestartet werden!", "ChampionShot", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miHelp_StartUp_Click(object sender, EventArgs e)
        {
            this.openIntro();
        }

        /// <summary>
        /// Creates a fresh licence module on each click; Host is set before LinkClicked so the
        /// module can use this window.
        /// </summary>
        private void miHelp_Licence_Click(object sender, EventArgs e)
        {
            ChampionSeries.Framework.Licence.ModuleContext module = new ChampionSeries.Framework.Licence.ModuleContext();
            module.Host = this;

            NavLinkItem item = new NavLinkItem();
            item.Text = "Lizenz-Manager";

            module.LinkClicked(item);
            
        }
                
        /// <summary>
        /// Shown modally with this window as owner.
        /// </summary>
        private void miHelp_Info_Click(object sender, EventArgs e)
        {
            
            ChampionSeries.Modules.Configurator.help.InfoDialog info = new ChampionSeries.Modules.Configurator.help.InfoDialog();
            info.ShowDialog(this);
        }

        private void miHelp_Support_Click(object sender, EventArgs e)
        {
            

            // The log is stopped before the support file is built and restarted afterwards,
            // through the two handlers below; the temporary and log paths are passed in.
            SupportFile sf = new SupportFile();
            sf.BeforeFileCreation +=new EventHandler(BeforeSupportFileCreation);
            sf.AfterFileCreation +=new EventHandler(AfterSupportFileCreation);
            sf.Create(this, ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary"), ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log"));
        }

        private void BeforeSupportFileCreation(object sender, EventArgs e)
        {
            Log.Stop();
        }

        private void AfterSupportFileCreation(object sender, EventArgs e)
        {
            Log.Restart();
        }

        /// <summary>
        /// The timer is stopped first so the panel is not reset while the dialog is open.
        /// </summary>
        private void ssBar_Warning_Click(object sender, EventArgs e)
        {
            this._timer.Stop();

            if (this.ssBar_Warning.Tag != null)
            {
                ((Form)new ErrorDialog() { ErrorObjects = this.ssBar_Warning.Tag as ErrorObjectCollection }).ShowDialog();
            }

            // Resetting afterwards hides the icon and clears the shown collection.
            resetInfoPanel();
        }

        #region -- INTRO --

        /// <summary>
        /// Reads the startup setting after the window is shown and calls openIntro, whose body is
        /// empty.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {

            base.OnShown(e);

            if (ChampionSeries.Modules.Configurator.db.Settings.CS_Settings.getBoolean(ChampionSeries.Modules.Configurator.PublicConstants.Settings.Names.INTRO_ON_STARTUP))
                this.openIntro();
        }

        private void openIntro()
        {
            // DO NOTHING !!!
            
   
        }

        private void _intro_frame_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
           
        }

        #endregion
        
        #region ModuleHost (IModuleHost)

        /// <summary>
        /// Gibt das aktuelle <see cref="Form">Formular</see> für das Framework zurück
        /// </summary>
        public Form Form { get { return this; } }

        /// <summary>
        /// Gibt den Statusbar übergreifenden Ausgabenarbeiter zurück
        /// </summary>
        public IModuleHostStatusBarWorker StatusBarWorker { get { return this; } }

        /// <summary>
        /// Gibt den Datenbanktreiber zurück
        /// </summary>
        public string OleDBDrivername { get { return DriverManager.DriverName; } }

        /// <summary>
        /// Methode zur Benachrichtigung der Hostanwendung, z.B. über den Fortschritt in einem Arbeitsvorgang, Fehler, etc
        /// </summary>
        /// <param name="messageType">Die Art der Nachricht</param>
        /// <param name="messages">Das eigentliche Objekt der Nachricht (Zeichenkette, Fehlerobjekte)</param>
        /// <returns>Gibt ein Objekt zurück, sofern ein Ereignis der Nachricht entspricht, alle anderen liefern NULL</returns>
        public object SendMessage(MessageType messageType, params object[] messages)
        {
            // messages[0] must be present for each handled type. Warning also needs messages[1] to
            // be an ErrorObjectCollection, or the cast throws. Other types are ignored and the
            // result is null in every case.
            switch (messageType)
            {
                case MessageType.Error: showError(messages[0].ToString()); break;
                case MessageType.Warning: showWarning(messages[0].ToString(), (ErrorObjectCollection)messages[1]); break;
                case MessageType.Info: showInfo(messages[0].ToString()); break;
            }
            return null;
        }

        /// <summary>
        /// Erstellt ein neues [kindlichen] Formular im MDI-Container
        /// </summary>
        /// <param name="form">Das abhängige Formular</param>
        public void CreateMdiChild(Form form)
        {
            // The form is attached to this container, shown and moved to the front, in that order.
            form.MdiParent = this;
            form.Show();            
            form.BringToFront();
        }

        /// <summary>
        /// Setzt den Statusbalken bzw. -text auf den Standardwert zurück
        /// </summary>
        public void ResetStatusBar()
        {
            resetInfoPanel();
        }

        /// <summary>
        /// Initiert den Fortschrittsbalken zur Anzeige
        /// </summary>
        /// <param name="text">Der Text der im Status angezeigt wird</param>
        /// <param name="maximum">Der höchste Fortschrittswert</param>
        /// <param name="step">Gibt die Schrittweite für den Fortschritt an</param>
        public void InitProgressBar(string text, int maximum, int step)
        {
            this.initProgress(text, maximum, step);
        }

        /// <summary>
        /// Setzt den Fortschrittsbalken um einen Schritt weiter
        /// </summary>
        public void ForwardProgressBar()
        {
            this.forwardProgress();
        }

        /// <summary>
        /// Setzt den Fortschritsbalken im Status auf den Standardwert zurück und entfernt ihn aus der Sicht
        /// </summary>
        public void ResetProgressBar()
        {
            this.resetProgress();
        }

        /// <summary>
        /// Methode zum Aktivieren/Deaktivieren erweiterter Einstellungen (Extension). Die einzelnen
        /// Module teilen der Host diese Einstellungen durch unterschiedliche Bezeichnungen und Zielorte
        /// (Statusleiste) mit.
        /// </summary>
        /// <param name="moduleId">Der eindeutige Bezeichner eines Moduls (optional)</param>        
        /// <param name="statusBarPart">Die Bezeichnung des jeweiligen Lampensymboles (optional)</param>
        /// <param name="enable">Gibt on die Extension aktiviert werden soll</param>
        public void EnableAdvancedOptions(string moduleId, string statusBarPart, bool enable)
        {
            // A null or empty part toggles both mode icons using enable. "MACHINE" sets
            // MachineMode to true whatever enable is. Any other value does nothing.
            if (string.IsNullOrEmpty(statusBarPart) || statusBarPart.Equals(string.Empty))
                this.enableConfiguratorFunctions(enable);
            else if (!string.IsNullOrEmpty(statusBarPart) && statusBarPart.Equals("MACHINE"))
            {
                this.MachineMode = true;
            }
        }

        #endregion

        private void miTools_UKD_Click_1(object sender, EventArgs e)
        {
            // Built once with ReducedVersion set, then reused for later clicks.
            if (ukdModule == null)
            {
                ukdModule = new ChampionSeries.Modules.Certification.ModuleContext();
                ukdModule.Host = this;
                ukdModule.ReducedVersion = true;
            }

            NavLinkItem item = new NavLinkItem();
            item.Text = "Urkunden-Designer starten";
            // The object returned by LinkClicked is taken as the designer window and attached to
            // this container like the start screen.
            Form ukdForm = ukdModule.LinkClicked(item) as Form;
            ukdForm.MdiParent = this;
            ukdForm.Show();
                       
            ukdForm.WindowState = FormWindowState.Minimized;
            ukdForm.WindowState = FormWindowState.Maximized;

            ukdForm.BringToFront();
        }
    }
}
