/*
 * Main MDI window of the application. It exposes itself through a static instance, holds the DBF
 * driver manager, and acts as the module host whose status bar modules drive through SendMessage
 * and the progress methods. The constructor builds the form, creates the licence host and opens
 * the start screen. OnLoad shows the window and then runs DoStartup, which checks the licence,
 * registers with Program.Configurator, loads projects and creates the timer. Because _timer exists
 * only after DoStartup, the ShowError, ShowWarning and ShowInfo calls need DoStartup to have
 * completed first. Each message stays in the info panel until six seconds pass without a newer
 * one. Dispose stops the log and deletes log files not accessed within the last month.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.IO.err;
using de.allalia.Framework.Components.Forms;
using de.allalia.Framework.Modules;
using de.allalia.Framework.Database;
using System.Runtime.InteropServices;
using de.allalia.ChampionSeries.VMReport;
using de.allalia.ChampionSeries.VMReport.view;

namespace de.allalia.ChampionSeries.VMReport
{
	/// <summary>
	/// The form hands itself to modules both as the host and as the status-bar worker, so every
	/// status-bar call from a module lands on the members below.
	/// </summary>
	public class Mainframe : System.Windows.Forms.Form, IModuleHost, IModuleHostStatusBarWorker
	{
		#region Instance and DBFDriverManager init...

		// Call for the Win32 Beep() API
		[DllImport("kernel32.dll")]
		private static extern bool Beep(int frq, int dur);

		// Window instance
		private static Mainframe instance = null;
		/// <summary>
		/// Window instance
		/// </summary>
		public static Mainframe Instance
		{
			get
			{
				// Null until a Mainframe constructor runs; a later construction replaces it.
				return instance;
			}
		}

		// driver manager for scanning gemini files
		private static DBFDriverManager driverManager;
		/// <summary>
		/// driver manager for scanning gemini files
		/// </summary>
		public DBFDriverManager DriverManager
		{
			get
			{
				// The backing field is static and is reassigned from DBFDriverManager.Instance on
				// every construction.
				return driverManager;
			}
		}

		#endregion

		#region Form management implementation
		/// <summary>
		/// Created in DoStartup rather than in the constructor; each Show* method restarts it, and
		/// Timer_Tick stops it after one tick.
		/// </summary>
		private Timer _timer;
		private StatusStrip statusBar;
		private ToolStripStatusLabel ssBar_Text;
		private ToolStripStatusLabel ssBar_Info;
		private ToolStripProgressBar ssBar_Progress;
		private ToolStripStatusLabel ssBar_Presentation;
		private ToolStripStatusLabel ssBar_Machine;
		private ToolStripStatusLabel lState_Space;

		private Startscreen _startscreen = null;
		/// <summary>
		/// Instance of Startscreen
		/// </summary>
		public Startscreen Startscreen
		{
			get
			{
				// A start screen that is being disposed or already is disposed is forgotten, so
				// callers get null instead of a dead form; ProjectControl_OnProjectsChanged relies
				// on that null.
				if (this._startscreen != null && (_startscreen.Disposing || _startscreen.IsDisposed))
				{
					this._startscreen = null;
				}
				return this._startscreen;
			}
		}

        private MenuStrip _mi_main_menu;
		private ToolStripMenuItem miFile;
        private ToolStripMenuItem miHelp;

		private ToolStripSeparator miHelp_Devider_1;

        private ToolStripMenuItem miHelp_Info;

		private ToolStripSeparator miHelp_Devider_2;
		private ToolStripMenuItem miHelp_Support;
		private ToolStripSeparator miFile_Devider_1;
		private ToolStripMenuItem miFile_Exit;
		private ToolStripMenuItem miTools;
		private ToolStripMenuItem miWindow;
		private ToolStripMenuItem miTools_Miniatur;

		private ToolStripMenuItem miTools_Calc;
		private ToolStripStatusLabel ssBar_Warning;
		private ToolStripMenuItem miHelp_StartUp;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem miHelp_Startpage;
		private ToolStripMenuItem miHelp_Licence;
		private ToolStripMenuItem miTools_UKD;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem miFile_MAS;
		/// <summary>
		/// Created lazily on the first designer menu click and reused afterwards.
		/// </summary>
		private de.allalia.ChampionSeries.Modules.Certification.ModuleContext ukdModule;
		#endregion

		#region Constructor
		public Mainframe()
		{
			// Set before the licence host and start screen are created, so Mainframe.Instance
			// already returns this window while they are being built.
			instance = this;
			driverManager = DBFDriverManager.Instance;
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Replaces the designer text "VMReport" with the name and version read from the
			// application properties.
			this.Text = ApplicationTitle;

			// create the license host
			de.allalia.Framework.Licence.LicenceHost.CreateInstance(this);

			// The start screen becomes an MDI child here, before the form is shown;
			// OpenStartscreen sets its MdiParent to this window.
			OpenStartscreen();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
			// The window becomes visible before the licence check and project loading in DoStartup
			// run.
			this.Show();
			DoStartup();
		}

		private void DoStartup()
		{
			// On a failed check the method returns before the configurator, timer and status modes
			// are set up, so _timer stays null.
			if (!de.allalia.Framework.Licence.LicenceHost.Instance.VerifyLicence())
			{
				Console.Error.WriteLine("No licenced product found!");
				Application.Exit();
				return;
			}

			Program.Configurator.Host = this;

			// The handler is subscribed before ReadProjects so project changes raised while
			// reading already refresh the start screen.
			Program.Configurator.ProjectControl.OnProjectsChanged += new EventHandler(ProjectControl_OnProjectsChanged);
			Program.Configurator.ProjectControl.ReadProjects();
			Program.Configurator.ProjectControl.RefreshList();
			
			//timer initialisieren
			_timer = new Timer();
			// 6000 ms, so a message disappears six seconds after the last Show* call.
			_timer.Interval = 6000;
			_timer.Tick += new EventHandler(Timer_Tick);
			// Replaces the designer placeholder "NON" with an empty, neutral panel.
			ResetInfoPanel();
			
			// None hides both icons; only EnableConfiguratorFunctions makes them visible again.
			MachineMode = ControlState.None;
			PresentationMode = ControlState.None;

			this.ssBar_Text.Text = this.ApplicationTitle;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            this.miFile_MAS.Click += new System.EventHandler(this.MenuTools_MAS_Click);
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
            this.miFile_Exit.Click += new System.EventHandler(this.MenuFile_Exit_Click);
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
            this.miTools.Size = new System.Drawing.Size(50, 20);
            this.miTools.Text = "E&xtras";
            // 
            // miTools_UKD
            // 
            this.miTools_UKD.Name = "miTools_UKD";
            this.miTools_UKD.Size = new System.Drawing.Size(177, 22);
            this.miTools_UKD.Text = "&Urkunden-Designer";
            this.miTools_UKD.Click += new System.EventHandler(this.MenuTools_UKD_Click);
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
            this.miTools_Calc.Click += new System.EventHandler(this.MenuTools_Calc_Click);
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
            this.miTools_Miniatur.Click += new System.EventHandler(this.MenuTools_Miniatur_Click);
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
            this.miHelp_StartUp.Click += new System.EventHandler(this.MenuHelp_StartUp_Click);
            // 
            // miHelp_Startpage
            // 
            this.miHelp_Startpage.Name = "miHelp_Startpage";
            this.miHelp_Startpage.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Startpage.Text = "Startseite &anzeigen";
            this.miHelp_Startpage.Click += new System.EventHandler(this.MenuHelp_Startpage_Click);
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
            this.miHelp_Licence.Click += new System.EventHandler(this.MenuHelp_Licence_Click);
            // 
            // miHelp_Info
            // 
            this.miHelp_Info.Image = global::de.allalia.ChampionSeries.VMReport.Properties.Resources.vista_info;
            this.miHelp_Info.MergeIndex = 11;
            this.miHelp_Info.Name = "miHelp_Info";
            this.miHelp_Info.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Info.Text = "Inf&o";
            this.miHelp_Info.Click += new System.EventHandler(this.MenuHelp_Info_Click);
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
            this.miHelp_Support.Click += new System.EventHandler(this.MenuHelp_Support_Click);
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
            this.ssBar_Warning.Click += new System.EventHandler(this.StatusBar_Warning_Click);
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
		#endregion

		#region StatusBarListener Member
		/// <summary>
		/// The initial Disable is overwritten with None in DoStartup.
		/// </summary>
		private de.allalia.Framework.Components.Forms.ControlState _presentaion = ControlState.Disable;
		/// <summary>
		/// Get the current state of the prsentation mode
		/// </summary>
		public ControlState PresentationMode
		{
			get
			{
				return _presentaion;
			}
			set
			{
				_presentaion = value;
				// Enable and Disable change only the icon and tooltip, not visibility; only None
				// hides the label, so a hidden icon stays hidden until
				// EnableConfiguratorFunctions(true).
				switch (value)
				{
					case ControlState.Enable:
						ssBar_Presentation.ToolTipText = "Präsentation aktiv";
						ssBar_Presentation.Image = StatusBarIcons.PRESENTATION_ACTIVE;
						break;
					case ControlState.Disable:
						ssBar_Presentation.ToolTipText = "Präsentation nicht aktiv";
						ssBar_Presentation.Image = StatusBarIcons.PRESENTATION_INACTIVE;
						break;
					case ControlState.None:
						ssBar_Presentation.ToolTipText = "";
						ssBar_Presentation.Image = null;
						ssBar_Presentation.Visible = false;
						break;
				}
			}
		}
		
		private ControlState _machine = ControlState.Disable;
		/// <summary>
		/// Get the current state of the machine mode
		/// </summary>
		public ControlState MachineMode
		{
			get
			{
				return _machine;
			}
			set
			{
				_machine = value;
				// Same scheme as PresentationMode: only None changes visibility.
				switch (value)
				{
					case ControlState.Enable:
						ssBar_Machine.ToolTipText = "Ringlese-Maschine angeschlossen";
						ssBar_Machine.Image = StatusBarIcons.MACHINE_ENABLED;
						break;
					case ControlState.Disable:
						ssBar_Machine.ToolTipText = "Ringlese-Maschine nicht angeschlossen";
						ssBar_Machine.Image = StatusBarIcons.MACHINE_DISABLED;
						break;
					case ControlState.None:
						ssBar_Machine.ToolTipText = "";
						ssBar_Machine.Image = null;
						ssBar_Machine.Visible = false;
						break;
				}
			}
		}


		/// <summary>
		/// Initializes the progress control
		/// </summary>
		/// <param name="text">The statusbar text</param>
		/// <param name="maximum">The maximum of the progessbar</param>
		/// <param name="step">The step value</param>
		public void InitProgress(string text, int maximum, int step)
		{
			// Value is reset after Maximum and Step are set; for example maximum 50 with step 5
			// fills the bar after ten ForwardProgress calls.
			ssBar_Text.Text = text;
			ssBar_Progress.Minimum = 0;
			ssBar_Progress.Maximum = maximum;
			ssBar_Progress.Step = step;
			ssBar_Progress.Value = 0;
		}
		
		/// <summary>
		/// Set the progressbar value
		/// </summary>
		/// <param name="value">The new value</param>
		public void SetProgressValue(int value)
		{
			// The value must lie between 0 and the Maximum given to InitProgress, or the progress
			// bar throws ArgumentOutOfRangeException.
			ssBar_Progress.Value = value;
		}
		
		/// <summary>
		/// Performs one progressbar step
		/// </summary>
		public void ForwardProgress()
		{
			// Adds Step to Value; the progress bar stops at Maximum instead of going past it.
			ssBar_Progress.PerformStep();
		}

		/// <summary>
		/// Resets the progressbar
		/// </summary>
		public void ResetProgress()
		{
			// Restores the title text and empties the bar, but keeps Maximum and Step from the
			// last InitProgress.
			ssBar_Text.Text = ApplicationTitle;
			ssBar_Progress.Value = 0;
		}

		/// <summary>
		/// Reads the offical application title
		/// </summary>
		public string ApplicationTitle
		{
			get
			{
				// Read on every access, so a changed name or version shows up the next time the
				// title is used; with name "X" and version "2.1" the result is "X V2.1".
				return de.allalia.Libraries.Properties.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString() + " V" + Program.Configurator.ApplicationVersion;
			}
		}

		/// <summary>
		/// Displays an error
		/// </summary>
		/// <param name="text">Error text</param>
		public void ShowError(string text)
		{
			ssBar_Info.BackColor = Color.Red;
			ssBar_Info.ForeColor = Color.White;
			ssBar_Info.Text = text;

			// A 250 Hz tone for 100 ms through the Win32 Beep call; ShowInfo stays silent.
			Beep(250, 100);
			// Stop then Start restarts the countdown, so each new message gets the full six
			// seconds even if an older one was still showing.
			_timer.Stop();
			_timer.Start();
		}

		/// <summary>
		/// Displays a warning
		/// </summary>
		/// <param name="text">Warning text</param>
		/// <param name="_error_objects">Collection of details</param>
		public void ShowWarning(string text, ErrorObjectCollection _error_objects)
		{
			ssBar_Info.BackColor = Color.FromArgb(255, 255, 128);
			ssBar_Info.ForeColor = Color.Black;
			ssBar_Info.Text = text;

			ssBar_Warning.Visible = true;
			// The collection is kept on the warning icon for StatusBar_Warning_Click; a later
			// warning replaces it.
			ssBar_Warning.Tag = _error_objects;

			Beep(250, 100);
			_timer.Stop();
			_timer.Start();
		}

		/// <summary>
		/// Displays an information
		/// </summary>
		/// <param name="text">The information</param>
		public void ShowInfo(string text)
		{
			ssBar_Info.BackColor = Color.DarkBlue;
			ssBar_Info.ForeColor = Color.White;
			ssBar_Info.Text = text;

			_timer.Stop();
			_timer.Start();
		}

		/// <summary>
		/// Clears the info panel
		/// </summary>
		public void ResetInfoPanel()
		{
			// Color.FromName resolves "Control" to the system control colour, matching the other
			// status labels.
			ssBar_Info.BackColor = Color.FromName("Control");
			ssBar_Info.ForeColor = Color.Black;
			ssBar_Info.Text = "";

			ssBar_Warning.Visible = false;
			// The stored collection is cleared, so the object the caller passed to ShowWarning is
			// emptied when the panel resets.
			if (ssBar_Warning.Tag != null)
			{
				(ssBar_Warning.Tag as ErrorObjectCollection).Clear();
				ssBar_Warning.Tag = null;
			}
		}

		/// <summary>
		/// Eraces the info message
		/// </summary>
		private void Timer_Tick(object sender, System.EventArgs e)
		{
			// Reset comes first, then Stop, so the timer fires once per message instead of
			// repeating.
			ResetInfoPanel();
			_timer.Stop();
		}

		/// <summary>
		/// The only member here that makes the presentation and machine icons visible again after a
		/// None mode.
		/// </summary>
		public void EnableConfiguratorFunctions(bool enable)
		{
			ssBar_Presentation.Visible = enable;
			ssBar_Machine.Visible = enable;
		}

		#endregion

		#region Miscellaneous code....

		private void MenuHelp_StartUp_Click(object sender, EventArgs e)
		{
			OpenIntro();
		}


		public void OpenStartscreen()
		{
			// A new start screen is built only when none exists or the old one is disposed;
			// otherwise the existing one is raised.
			if (this._startscreen == null || _startscreen.Disposing || _startscreen.IsDisposed)
			{
				this._startscreen = new Startscreen();
				// Cascading runs before the new child is attached, so it arranges only the
				// children already open.
				this.LayoutMdi(MdiLayout.Cascade);
				_startscreen.MdiParent = this;
				_startscreen.Show();
				_startscreen.WindowState = FormWindowState.Minimized;
				_startscreen.WindowState = FormWindowState.Maximized;
			}
			else
			{
				_startscreen.BringToFront();
			}
		}
		private void MenuHelp_Startpage_Click(object sender, EventArgs e)
		{
			this.OpenStartscreen();
		}

		public void OpenMAS()
		{
			// The configurator picks the action from the link text, so this string has to match
			// what Program.Configurator.LinkClicked handles.
			NavLinkItem n = new NavLinkItem();
			n.Text = "Meisterschaftsassistent";
			Program.Configurator.LinkClicked(n);
		}

		private void MenuTools_MAS_Click(object sender, EventArgs e)
		{
			OpenMAS();
		}

		private void MenuTools_UKD_Click(object sender, EventArgs e)
		{
			// The module is set up once, as a reduced version hosted by this window; later clicks
			// reuse it.
			if (null == ukdModule)
			{
				ukdModule = new de.allalia.ChampionSeries.Modules.Certification.ModuleContext();
				ukdModule.Host = this;
				ukdModule.ReducedVersion = true;
			}
			NavLinkItem n = new NavLinkItem();
			n.Text = "Urkunden-Designer starten";
			// Each click asks the module for a form through a link whose text selects the
			// designer, then shows that form as a maximised MDI child.
			Form ukdForm = ukdModule.LinkClicked(n) as Form;
			ukdForm.MdiParent = this;
			ukdForm.Show();
			ukdForm.WindowState = FormWindowState.Minimized;
			ukdForm.WindowState = FormWindowState.Maximized;
			ukdForm.BringToFront();
		}


		/// <summary>
		/// Opens Miniatur configuration dialog
		/// </summary>
		private void MenuTools_Miniatur_Click(object sender, EventArgs e)
		{
			de.allalia.Libraries.Components.Screen.ScreenConfig sc = new de.allalia.Libraries.Components.Screen.ScreenConfig();
			sc.Show();
		}

		/// <summary>
		/// Opens the Windows Calculator
		/// </summary>
		private void MenuTools_Calc_Click(object sender, EventArgs e)
		{
			try
			{
				// Any failure to start the calculator, whatever the exception, ends in the error
				// message box below.
				System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(
					this,
					"Der Taschenrechner Ihres Windows-Systems konnte nicht gestartet werden!",
					"ChampionShot",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Handles the licence dialog
		/// </summary>
		private void MenuHelp_Licence_Click(object sender, EventArgs e)
		{
			// A new licence module context is created on each click, with this window as its host.
			de.allalia.Framework.Licence.ModuleContext m = new de.allalia.Framework.Licence.ModuleContext();
			m.Host = this;
			NavLinkItem n = new NavLinkItem();
			n.Text = "Lizenz-Manager";
			m.LinkClicked(n);
		}

		/// <summary>
		/// Handles the info dialog
		/// </summary>
		private void MenuHelp_Info_Click(object sender, EventArgs e)
		{
			de.allalia.ChampionSeries.Modules.Configurator.help.InfoDialog d = new de.allalia.ChampionSeries.Modules.Configurator.help.InfoDialog();
			(d as Form).ShowDialog(this);
		}

		/// <summary>
		/// Handles the support file creation
		/// </summary>
		private void MenuHelp_Support_Click(object sender, EventArgs e)
		{
			SupportFile sf = new SupportFile();
			sf.BeforeFileCreation += new EventHandler(BeforeSupportFileCreation);
			sf.AfterFileCreation += new EventHandler(AfterSupportFileCreation);
			// The handlers wired above stop the log before the support file is built and restart
			// it afterwards; the temporary and log folders come from the application properties.
			sf.Create(
				this,
				de.allalia.Libraries.Properties.ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary"),
				de.allalia.Libraries.Properties.ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log"));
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
		/// Handles application exit
		/// </summary>
		private void MenuFile_Exit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Disposes Mainframe
		/// </summary>
		/// <param name="disposing">Resource indication flag</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				Log.Out.WriteLine("Application exit");
				Log.Stop();

				// clean up logfiles
				FileInfo f;
				// Every file in the log folder is checked, not only files with a particular
				// extension.
				string[] logFiles = System.IO.Directory.GetFiles(de.allalia.Libraries.Properties.ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log"));
				DateTime da = DateTime.Now;
				// The cut-off is one calendar month before now: a file last accessed 40 days ago
				// is deleted, while one accessed 20 days ago is kept.
				da = da.AddMonths(-1);
				Console.WriteLine(da.ToShortDateString());
				foreach (string file in logFiles)
				{
					f = new FileInfo(file);
					// The test uses the last access time, not the write time, so a file read
					// recently survives even if it is old.
					if (f.LastAccessTime.CompareTo(da) < 0)
					{
						f.Delete();
					}
				}
			}
			catch (Exception) { }
			// Any exception from logging or cleanup is swallowed above, so base.Dispose always
			// runs.
			base.Dispose(disposing);
		}
		#endregion

		#region IntroFrame

		private void StatusBar_Warning_Click(object sender, EventArgs e)
		{
			// Stopping the timer keeps the panel from being cleared while the dialog is open;
			// afterwards the panel reset also clears the shown collection.
			_timer.Stop();
			if (ssBar_Warning.Tag != null)
			{
				(new ErrorDialog() { ErrorObjects = (ssBar_Warning.Tag as ErrorObjectCollection) }).ShowDialog();
			}
			ResetInfoPanel();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// When the setting is missing it counts as true.
			if (Program.Settings.Settings.GetBoolean(de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Settings.Names.INTRO_ON_STARTUP, true))
			{
				OpenIntro();
			}
		}

		private void OpenIntro()
		{
		}

		private void IntroFrame_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		#endregion

		private void ProjectControl_OnProjectsChanged(object sender, EventArgs e)
		{
			// Goes through the Startscreen property, which yields null for a disposed start
			// screen, so a closed screen is skipped.
			if (Startscreen != null)
			{
				Startscreen.RefreshProjectSource();
			}
		}

		#region Host

		public System.Windows.Forms.Form Form
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns the statusbar worker
		/// </summary>
		public IModuleHostStatusBarWorker StatusBarWorker
		{
			get
			{
				// The form itself serves as the status-bar worker, so module calls reach the
				// ssBar_* controls directly.
				return this;
			}
		}


		/// <summary>
		/// The OleDB driver name
		/// </summary>
		public string OleDBDrivername
		{
			get
			{
				// Reads the name from the static driver manager set in the constructor.
				return this.DriverManager.DriverName;
			}
		}

		/// <summary>
		/// Sends a message to the host control
		/// </summary>
		/// <param name="messageType">The message type</param>
		/// <param name="messages">Message data</param>
		/// <returns>The result of the message or null</returns>
		public object SendMessage(MessageType messageType, params object[] messages)
		{
			switch (messageType)
			{
				case MessageType.Error:
					// Error and Message need messages[0]. Warning's messages[1], if given, must be an
					// ErrorObjectCollection or null, otherwise the cast throws. The result is
					// always null.
					this.ShowError(messages[0].ToString());
					break;
				case MessageType.Warning:
					this.ShowWarning(messages[0].ToString(), messages.Length > 1 ? (ErrorObjectCollection)messages[1] : null);
					break;
				case MessageType.Message:
					this.ShowInfo(messages[0].ToString());
					break;
				default:
					break;
			}
			return null;
		}
		#endregion

		#region De.allalia.champion.vmreport.IModuleHostStatusBarWorker

		/// <summary>
		/// Creates a distinct mdi window as a child from the host window
		/// </summary>
		/// <param name="form"></param>
		public void CreateMdiChild(Form form)
		{
			// Unlike the start screen and the designer form, the child is not maximised here; it
			// keeps its own window state.
			form.MdiParent = this;
			form.Show();
			form.BringToFront();
		}

		/// <summary>
		/// Clears the statusbar info window
		/// </summary>
		public void ResetStatusBar()
		{
			this.ResetInfoPanel();
		}

		/// <summary>
		/// Initializes the progressbar of the statusbar
		/// </summary>
		/// <param name="text">Text of the statusbar</param>
		/// <param name="maximum">Maximum value of the progressbar</param>
		/// <param name="step">Step value of the progressbar</param>
		public void InitProgressBar(string text, int maximum, int step)
		{
			// Same effect as InitProgress; the worker-interface names simply forward to the form's
			// own progress methods.
			this.InitProgress(text, maximum, step);
		}

		/// <summary>
		/// Executes one step on the progressbar
		/// </summary>
		public void ForwardProgressBar()
		{
			this.ForwardProgress();
		}

		/// <summary>
		/// Resets the progressbar
		/// </summary>
		public void ResetProgressBar()
		{
			this.ResetProgress();
		}
		#endregion

		#region De.allalia.ChampionSeries.VMReport.IModuleHostStatusBarWorker Members

		/// <summary>
		/// Hides the presentation and machine parts of the statusbar
		/// </summary>
		public void EnableAdvancedOptions(string moduleId, string statusBarPart, ControlState state)
		{
			// Whatever moduleId, statusBarPart and state are passed, both modes are set to None,
			// which hides both icons.
			this.PresentationMode = ControlState.None ;
			this.MachineMode = ControlState.None ;
		}
		#endregion
	}
}
