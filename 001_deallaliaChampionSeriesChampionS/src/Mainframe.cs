/*
 * Builds the MDI main window of the application and acts as the host that modules use to reach it.
 * The constructor stores a static instance, fetches the DBF driver manager, builds the menus and
 * status bar, creates the licence host and opens the start screen. OnLoad then verifies the
 * licence, updates the settings database, wires up the project control and loads the projects.
 * Modules report through SendMessage, CreateMdiChild and the progress-bar methods, which all write
 * to the shared status-bar labels. A one-shot timer created at start-up clears the message panel
 * six seconds after each error, warning or info. Disposal stops the log and deletes log files that
 * have not been accessed for over a month.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using de.allalia.Framework.Modules;
using de.allalia.Framework.Components.Forms;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.ChampionSeries.ChampionShot.db;
using System.Drawing;
using de.allalia.ChampionSeries.ChampionShot.view;
using de.allalia.ChampionSeries.ChampionShot.controls;
using de.allalia.Libraries.IO.err;
using de.allalia.ChampionSeries.Modules.Configurator;
using System.Runtime.InteropServices;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Components.Screen;
using de.allalia.Libraries.Properties;
using de.allalia.ChampionSeries.Modules.RecordList;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using de.allalia.ChampionSeries.ChampionShot.Intro;
using de.allalia.ChampionSeries.Modules.Configurator.help;

namespace de.allalia.ChampionSeries.ChampionShot
{
    /// <summary>
    /// Leitet das Hauptfenster ein und wird die zentrale Datenhaltung realisieren, die von allen Fenstern verwendet werden kann.
    /// </summary>
    public class Mainframe   : Form , IModuleHost , IModuleHostStatusBarWorker
    {

        /// <summary>
        /// Halten der Instanz.
        /// </summary>
        private static Mainframe instance;

        /// <summary>
        /// Hält den DBF-Treibermanager.
        /// </summary>
        private static DBFDriverManager driverManager;

        /// <summary>
        /// Startfenster.
        /// </summary>
        private Startscreen _startscreen;

        /// <summary>
        /// MenuStrip des MDIParents.
        /// </summary>
        private System.Windows.Forms.MenuStrip _mi_main_menu;

        /// <summary>
        /// StatusBar des MDIParents.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusBar;


        /// <summary>
        /// Main status text. Spring lets it fill the free width. It holds the application title,
        /// which initProgress replaces with progress text until resetProgress restores it.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Text;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        /// <summary>
        /// Coloured message panel. showError, showWarning and showInfo fill it, and resetInfoPanel
        /// clears it. Its designer text "NON" is wiped by the first resetInfoPanel call in
        /// doStartup.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Info;
        /// <summary>
        /// Progress bar driven by initProgress, setProgressValue, forwardProgress and
        /// resetProgress, and through them by the IModuleHostStatusBarWorker wrappers.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar ssBar_Progress;
        /// <summary>
        /// Presentation indicator. It starts hidden and becomes visible only through
        /// enableConfiguratorFunctions.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Presentation;
        /// <summary>
        /// Ring-reader machine indicator. Like the presentation indicator, it starts hidden and its
        /// visibility is set by enableConfiguratorFunctions.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Machine;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripSeparator miHelp_Devider_1;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Info;
        private System.Windows.Forms.ToolStripSeparator miHelp_Devider_2;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Support;
        /// <summary>
        /// Created in doStartup, not in InitializeComponent, so it stays null until OnLoad has
        /// passed the licence check.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.ToolStripStatusLabel lState_Space;
        private System.Windows.Forms.ToolStripSeparator miFile_Devider_1;
        
        private System.Windows.Forms.ToolStripMenuItem miFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem miTools;
        private System.Windows.Forms.ToolStripMenuItem miWindow;
        private System.Windows.Forms.ToolStripMenuItem miTools_UKD;
        private System.Windows.Forms.ToolStripMenuItem miTools_Miniatur;
        private System.Windows.Forms.ToolStripMenuItem miTools_Calc;
        /// <summary>
        /// Image-only label that a warning makes visible. Its Tag holds the ErrorObjectCollection
        /// of the latest warning until resetInfoPanel clears it.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel ssBar_Warning;
        private System.Windows.Forms.ToolStripMenuItem miHelp_StartUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Startpage;
       
        private System.Windows.Forms.ToolStripMenuItem miHelp_Licence;
        /// <summary>
        /// Record-list menu item. The designer sets it invisible, and nothing in this class shows
        /// it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem miTools_HighVal;
        /// <summary>
        /// Opens the championship assistant through miTools_MAS_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem miFile_MAS;

        /// <summary>
        /// Native beep used by showError and showWarning, both with 250 Hz for 100 ms. showInfo
        /// makes no sound.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        private static extern bool Beep(
        int frq, //Frequenz in Hz
        int dur //Dauer in Ms
        );    

        /// <summary>
        /// Liefert die Instanz der Mainform.
        /// </summary>
        public static Mainframe Instance
        {
            // Set by the constructor. It is null before the first Mainframe exists, and each new
            // Mainframe overwrites it.
            get { return instance; }
        }

        /// <summary>
        /// Liefert die Instanz des DBF-Treibermanagers.
        /// </summary>
        public DBFDriverManager DriverManager
        {
            // Reads the static field, so every Mainframe returns the same driver manager.
            get { return driverManager; }
        }

        /// <summary>
        /// Liefert das Startscreen-Fenster.
        /// </summary>
        public Startscreen Startscreen
        {
            get
            {
                // A start screen that is closing or already disposed counts as absent. Callers
                // such as ProjectControl_OnProjectsChanged then get null instead of a dead form.
                if (_startscreen != null && (_startscreen.Disposing || _startscreen.IsDisposed))
                {
                    _startscreen = null;
                }
                return _startscreen;
            }
        }

        /// <summary>
        /// Liefert den Titel der Anwendung.
        /// </summary>
        public string ApplicationTitle
        {
            // The version is appended after " V". For example, a name "Shot" with version "2.1"
            // gives "Shot V2.1".
            get { return de.allalia.Libraries.Properties.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name") + " V" + Program.Configurator.ApplicationVersion; }
        }

        /// <summary>
        /// Behandelt die Änderung der Projekte.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProjectControl_OnProjectsChanged(object sender, EventArgs e)
        {
            // Subscribed in doStartup. Using the property means a start screen the user has closed
            // is skipped rather than refreshed.
            if (Startscreen != null)
            {
                Startscreen.refreshProjectSource();
            }
        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Mainframe()
        {
            // Merken
            instance = this;
            // Initialisieren
            driverManager = DBFDriverManager.Instance;

            // Init
            InitializeComponent();
            // Titel setzen
            Text = ApplicationTitle;
            // Lizenz einlesen
            LicenceHost.CreateInstance(this);
            // Startbildschirm öffnen
            openStartscreen();
        }

        /// <summary>
        /// Behandelt das Laden.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first. The explicit Show then displays the window,
            // maximized by the designer settings, before the slow start-up work begins.
            base.OnLoad(e);
            Show(); // nur so wird das Aufklappen definiert gestaltet (statt Form_Load)
            // Etwas länger dauernde Aktionen sollten besser hier eingebunden werden.
            doStartup();
        }

        /// <summary>
        /// Führt die Startaktionen aus.
        /// </summary>
        private void doStartup()
        {
            // Verifizieren
            if (!LicenceHost.Instance.VerifyLicence())
            {
                // When verification fails, all later start-up steps are skipped. No projects are
                // loaded, the timer is never created and the status bar keeps its designer state.
                Console.Error.WriteLine("No licenced product found!");
                return;
            }

            // Datenbaumaschinierung ...
            if (db.CS_Settings.ConnectSettingsDB()) 
            {
                // The database updater runs only while the settings database is connected, and the
                // connection is closed right after setUp.
                CS_DB_Updater updater = new CS_DB_Updater();
                updater.setUp();
                db.CS_Settings.disconnect();
            } else 
            {
                System.Windows.Forms.Application.Exit();
            }

            // Diverse Einstellungen
            Program.Configurator.Host = this;
            // Host is assigned before the project control is used, so configurator code triggered
            // below can already reach this window.
            Program.Configurator.ChampionShotFunctions.UpdateCheck = new UpdateCheck();
            // Subscribing before ReadProjects and RefreshList means any OnProjectsChanged raised
            // by them already refreshes the start screen.
            Program.Configurator.ProjectControl.OnProjectsChanged += ProjectControl_OnProjectsChanged;

            // Projekte laden.
            Program.Configurator.ProjectControl.ReadProjects();
            Program.Configurator.ProjectControl.RefreshList();

            // Timer für Statusleiste erzeugen
            _timer = new Timer();
            // 6000 ms is how long a message stays in the info panel before _timer_Tick resets it.
            _timer.Interval = 6000;
            _timer.Tick += new EventHandler(_timer_Tick);

            // Clears the designer placeholder from the info panel and hides the warning icon.
            resetInfoPanel();
            // Defaultwerte für Hardware-Features
            MachineMode = false;
            // Assigning both modes also sets their tooltips and icons. The indicators stay hidden
            // until enableConfiguratorFunctions(true).
            PresentationMode = false;
            // Titel setzen
            ssBar_Text.Text = ApplicationTitle;
        }


        #region InitializationMethodes
        /// <summary>
        /// Initialisiert die Komponenten.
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
            this.miTools_HighVal = new System.Windows.Forms.ToolStripMenuItem();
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
            this._mi_main_menu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this._mi_main_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miTools,
            this.miWindow,
            this.miHelp});
            this._mi_main_menu.Location = new System.Drawing.Point(0, 0);
            this._mi_main_menu.MdiWindowListItem = this.miWindow;
            this._mi_main_menu.Name = "_mi_main_menu";
            this._mi_main_menu.Size = new System.Drawing.Size(1264, 24);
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
            this.miFile_MAS.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.assist;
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
            this.miTools_HighVal,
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
            this.miTools_UKD.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.ukd;
            this.miTools_UKD.Name = "miTools_UKD";
            this.miTools_UKD.Size = new System.Drawing.Size(177, 22);
            this.miTools_UKD.Text = "&Urkunden-Designer";
            this.miTools_UKD.Click += new System.EventHandler(this.miTools_UKD_Click);
            // 
            // miTools_HighVal
            // 
            this.miTools_HighVal.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.pokal;
            this.miTools_HighVal.Name = "miTools_HighVal";
            this.miTools_HighVal.Size = new System.Drawing.Size(177, 22);
            this.miTools_HighVal.Text = "Rekordliste";
            this.miTools_HighVal.Visible = false;
            this.miTools_HighVal.Click += new System.EventHandler(this.miTools_HighVal_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(174, 6);
            // 
            // miTools_Calc
            // 
            this.miTools_Calc.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.vista_calc;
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
            this.miTools_Miniatur.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.screen;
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
            this.miHelp_Licence.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.vista_keys;
            this.miHelp_Licence.Name = "miHelp_Licence";
            this.miHelp_Licence.Size = new System.Drawing.Size(195, 22);
            this.miHelp_Licence.Text = "&Lizenz-Manager";
            this.miHelp_Licence.Click += new System.EventHandler(this.miHelp_Licence_Click);
            // 
            // miHelp_Info
            // 
            this.miHelp_Info.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.vista_info;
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
            this.statusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssBar_Text,
            this.ssBar_Warning,
            this.ssBar_Info,
            this.ssBar_Progress,
            this.ssBar_Presentation,
            this.ssBar_Machine,
            this.lState_Space});
            this.statusBar.Location = new System.Drawing.Point(0, 698);
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowItemToolTips = true;
            this.statusBar.Size = new System.Drawing.Size(1264, 31);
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
            this.ssBar_Text.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.ssBar_Text.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ssBar_Text.Size = new System.Drawing.Size(827, 26);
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
            this.ssBar_Warning.Image = global::de.allalia.ChampionSeries.ChampionShot.Properties.Resources.vista_caution;
            this.ssBar_Warning.MergeIndex = 12;
            this.ssBar_Warning.Name = "ssBar_Warning";
            this.ssBar_Warning.Size = new System.Drawing.Size(18, 26);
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
            this.ssBar_Info.Size = new System.Drawing.Size(250, 26);
            this.ssBar_Info.Text = "NON";
            // 
            // ssBar_Progress
            // 
            this.ssBar_Progress.BackColor = System.Drawing.SystemColors.Control;
            this.ssBar_Progress.MergeIndex = 11;
            this.ssBar_Progress.Name = "ssBar_Progress";
            this.ssBar_Progress.Size = new System.Drawing.Size(150, 25);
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
            this.ssBar_Presentation.Size = new System.Drawing.Size(18, 26);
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
            this.ssBar_Machine.Size = new System.Drawing.Size(18, 26);
            this.ssBar_Machine.Visible = false;
            // 
            // lState_Space
            // 
            this.lState_Space.AutoSize = false;
            this.lState_Space.BackColor = System.Drawing.SystemColors.Control;
            this.lState_Space.MergeIndex = 50;
            this.lState_Space.Name = "lState_Space";
            this.lState_Space.Size = new System.Drawing.Size(20, 26);
            // 
            // Mainframe
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1264, 729);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this._mi_main_menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = new System.Drawing.Point(10, 10);
            this.MainMenuStrip = this._mi_main_menu;
            this.MinimumSize = new System.Drawing.Size(1280, 768);
            this.Name = "Mainframe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ChampionShot";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this._mi_main_menu.ResumeLayout(false);
            this._mi_main_menu.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Status Information methodes

        

        /// <summary>
        /// Backing field for PresentationMode.
        /// </summary>
        private bool _presentaion;
        /// <summary>
        /// Liefert und setzt den Zustand des Präsentations-Indikators für die Statusleiste.
        /// </summary>
        public bool PresentationMode {
            get { return _presentaion;  }
            set {
                // The field, tooltip and icon are updated together. Visibility is left to
                // enableConfiguratorFunctions.
                _presentaion = value;
                if (value)
                {
                    ssBar_Presentation.ToolTipText = "Präsentation aktiv";
                    ssBar_Presentation.Image = StatusBarIcons.PRESENTATION_ACTIVE;
                } else {
                    ssBar_Presentation.ToolTipText = "Präsentation nicht aktiv";
                    ssBar_Presentation.Image = StatusBarIcons.PRESENTATION_INACTIVE;
                }
            }
        }

        private bool _machine;
        /// <summary>
        /// Liefert und setzt den Zustand des Ringleseindikators für die Statusleiste.
        /// </summary>
        public bool MachineMode
        {
            get { return _machine; }
            set
            {
                // Same pattern as PresentationMode: the field, tooltip and machine icon change
                // together, and visibility is not touched.
                _machine = value;
                if (value)
                {
                    ssBar_Machine.ToolTipText = "Ringlese-Maschine angeschlossen";
                    ssBar_Machine.Image = StatusBarIcons.MACHINE_ENABLED;
                }
                else
                {
                    ssBar_Machine.ToolTipText = "Ringlese-Maschine nicht angeschlossen";
                    ssBar_Machine.Image = StatusBarIcons.MACHINE_DISABLED;
                }
            }
        }
       
        /// <summary>
        /// Initialisiert den Fortschrittsbalken.
        /// </summary>
        /// <param name="text">Infotext der angezeigt wird</param>
        /// <param name="maximum">Maximalwertzum Messen des Fortschritts</param>
        /// <param name="step">Schrittgröße</param>
        public void initProgress(string text, int maximum, int step)
        {
            // Anzeigen
            ssBar_Text.Text = text;
            // Parameter einstellen
            ssBar_Progress.Minimum = 0;
            // The range is 0 to maximum. For example, maximum 10 with step 2 reaches the end after
            // five forwardProgress calls.
            ssBar_Progress.Maximum = maximum;
            ssBar_Progress.Step = step;
            ssBar_Progress.Value = 0;
        }

        /// <summary>
        /// Setzt den angezeigten Wert.
        /// </summary>
        /// <param name="value"></param>
        public void setProgressValue(int value)
        {
            // The value must lie between Minimum and Maximum, or the underlying ProgressBar throws
            // ArgumentOutOfRangeException.
            ssBar_Progress.Value = value;
        }
        

        /// <summary>
        /// Setzt den angezeigten Wert um einen Schritt weiter.
        /// </summary>
        public void forwardProgress()
        {
            // PerformStep adds Step to Value and stops at Maximum, so extra calls past the end
            // leave the bar full.
            ssBar_Progress.PerformStep();
        }

        /// <summary>
        /// Setzt den Fortschrittsbalken zurück.
        /// </summary>
        public void resetProgress()
        {
            // Restores the title that initProgress replaced. The null check lets this run even if
            // the status bar has not been built.
            ssBar_Text.Text = ApplicationTitle;
            if (ssBar_Progress != null) ssBar_Progress.Value = 0;
        }


        /// <summary>
        /// Zeigt eine Fehlermeldung in der Statusleiste an.
        /// </summary>
        public void showError(string text)
        {
            // Setzen
            ssBar_Info.BackColor = Color.Red;
            // White on red marks an error. A beep follows, and the panel clears after the timer
            // interval.
            ssBar_Info.ForeColor = Color.White;
            ssBar_Info.Text = text;
            // Warnhinweis anzeigen
            Beep(250, 100);
            // Timer einschalten
            _timer.Stop();
            // Stopping before starting restarts the full six-second countdown, so a new message
            // never inherits the remainder of an older one. _timer_Tick stops the timer again,
            // making each message a one-shot display.
            _timer.Start();

        }

        /// <summary>
        /// Shows a yellow panel, makes the warning icon visible and keeps the error objects in its
        /// Tag for ssBar_Warning_Click. Any collection stored by an earlier warning is replaced
        /// without being cleared.
        /// </summary>
        public void showWarning(string text, ErrorObjectCollection _error_objects)
        {
            // Setzen
            ssBar_Info.BackColor = Color.FromArgb(255, 255, 128);
            ssBar_Info.ForeColor = Color.Black;
            ssBar_Info.Text = text;
            ssBar_Warning.Visible = true;
            ssBar_Warning.Tag = _error_objects;
            // Warnhinweis anzeigen
            Beep(250, 100);
            // Timer einschalten
            _timer.Stop();
            _timer.Start();
        }

        /// <summary>
        /// Zeigt eine Information in der Statusleiste an.
        /// </summary>
        public void showInfo(string text)
        {
            // Setzen
            ssBar_Info.BackColor = Color.DarkBlue;
            // Dark blue panel without a beep. It uses the same timer restart as errors and
            // warnings.
            ssBar_Info.ForeColor = Color.White;
            ssBar_Info.Text = text;
            // Timer einschalten
            _timer.Stop();
            _timer.Start();
        }

        /// <summary>
        /// Returns the panel to its neutral look and hides the warning icon. It is called by
        /// doStartup, the timer, the warning click and ResetStatusBar.
        /// </summary>
        public void resetInfoPanel()
        {
            // Setzen
            ssBar_Info.BackColor = Color.FromName("Control");
            ssBar_Info.ForeColor = Color.Black;
            ssBar_Info.Text = "";
            ssBar_Warning.Visible = false;
            if (ssBar_Warning.Tag != null)
            {
                ((ErrorObjectCollection)ssBar_Warning.Tag).Clear();
                ssBar_Warning.Tag = null;
            }
        }

        /// <summary>
        /// Behandelt das Timer-Ereignis.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Anzeige zurücksetzen
            resetInfoPanel();
            // Zeitgeber anhalten
            _timer.Stop();
        }

        /// <summary>
        /// Setzt die Sichtbarkeit der Konfiguratorfunktionen in der Statusleiste.
        /// </summary>
        /// <param name="enable"></param>
        public void enableConfiguratorFunctions(bool enable)
        {
            // Sichtbarkeit einstellen
            ssBar_Presentation.Visible = enable;
            // Both indicators are always shown or hidden together.
            ssBar_Machine.Visible = enable;
        }

        #endregion

        /// <summary>
        /// Before base disposal, writes a final log line, stops the log and deletes old files in
        /// the configured log folder. Any exception is swallowed, so base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Logfiles löschen
            try
            {
                // Log-Datei beenden
                Log.Out.WriteLine("Application exit");
                // Logging is stopped before the folder is scanned. Nothing is written to the log
                // after this point.
                Log.Stop(); 

                // Datei-Verzeichnis holen
                string[] files = System.IO.Directory.GetFiles(ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log"));
                DateTime now = DateTime.Now;
                // The cut-off is one calendar month before now. AddMonths clamps the day, so the
                // 31st becomes the last day of a shorter month.
                now = now.AddMonths(-1);  // Ein Monat zurück
                // Prints the cut-off date to the console only. It plays no part in the deletion.
                Console.WriteLine(now.ToShortDateString());
                foreach(string file in files)
                {
                    System.IO.FileInfo f = new System.IO.FileInfo(file);
                    // Only files whose last access time is strictly older than the cut-off are
                    // deleted. An exception on one file ends the loop through the outer catch, and
                    // the remaining files stay.
                    if(f.LastAccessTime.CompareTo(now) < 0)
                    {
                        f.Delete();
                    }
                }
            }
            catch(Exception) {}
            // Dispose
            base.Dispose(disposing);
        }

        /// <summary>
        /// Behandelt das Schließen des Hauptfensters.
        /// </summary>
        private void miFile_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region OpenMethodes
        /// <summary>
        /// Reuses a living start screen or creates a new one. It is called by the constructor
        /// before the window is shown, and later from the Help menu.
        /// </summary>
        public void openStartscreen()
        {
            if (_startscreen != null && (_startscreen.Disposing || _startscreen.IsDisposed))
            {
                _startscreen = null;
            }
            if (_startscreen == null)
            {
                _startscreen = new Startscreen();
                // Cascades the existing MDI children before the new start screen joins them.
                LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
                _startscreen.MdiParent = this;
                _startscreen.Show();
                // After Show, the state is set to Minimized and then Maximized, so the start
                // screen ends maximized inside the MDI area.
                _startscreen.WindowState = FormWindowState.Minimized;
                _startscreen.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // An existing start screen is only brought to the front. Its window state is not
                // changed.
                _startscreen.BringToFront();
            }
        }
        #endregion

        /// <summary>
        /// Zeigt den Willkommensbildschirm an.
        /// </summary>
        private void miHelp_Startpage_Click(object sender, EventArgs e)
        {
            openStartscreen();
        }

        /// <summary>
        /// Öffnet den Meisterschaftsassistenten.
        /// </summary>
        
        public void openMAS()
        {
            // Navlink-Objekt aufbauen
            NavLinkItem item = new NavLinkItem();
            // Only Text is set. The configurator receives the item as if its navigation link had
            // been clicked.
            item.Text = "Meisterschaftsassistent";
            // "klicken"
            Program.Configurator.LinkClicked(item);           
        }

        private void miTools_MAS_Click(object sender, EventArgs e)
        {
            openMAS();
        }

        /// <summary>
        /// Öffnet den Urkundendesigner.
        /// </summary>
        private de.allalia.ChampionSeries.Modules.Certification.ModuleContext ukdModule;
        /// <summary>
        /// The certification module context is created once and cached in ukdModule. Each click
        /// asks it for a form and shows that form as a maximized MDI child.
        /// </summary>
        private void miTools_UKD_Click(object sender, EventArgs e)
        {
            if(ukdModule == null) 
            {
                ukdModule = new de.allalia.ChampionSeries.Modules.Certification.ModuleContext();
                ukdModule.Host = this;
            }
            // Navlink-Objekt aufbauen
            NavLinkItem item = new NavLinkItem();
            item.Text = "Urkunden-Designer starten";
            // Form erhalten
            Form designer = ukdModule.LinkClicked(item) as Form;
            // Anzeigen
            designer.MdiParent = this;
            designer.Show();
            designer.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            designer.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            designer.BringToFront();
        }

        /// <summary>
        /// Öffnet die Rekordliste.
        /// </summary>
        private de.allalia.ChampionSeries.Modules.RecordList.ModuleContext highValModule;
        private void miTools_HighVal_Click(object sender, EventArgs e)
        {
            // Looks up the module stored under "MOD_HVAL#1.0", so an instance created here or by
            // miHelp_Licence_Click is reused. If none exists, one is created with the current
            // licence number and stored.
            highValModule = ApplicationProperties.Get("MOD_HVAL#1.0") as de.allalia.ChampionSeries.Modules.RecordList.ModuleContext;
            if(highValModule == null) 
            {
                highValModule = new de.allalia.ChampionSeries.Modules.RecordList.ModuleContext(LicenceHost.CurrentLicence.NumberString);
                highValModule.Host = this;
                ApplicationProperties.Set("MOD_HVAL#1.0", highValModule);
            }
            // The view is shown only if GetView returns a Form. This method sets no MdiParent on
            // it.
            Form form = highValModule.GetView() as Form;
            if(form != null) 
            {
                form.Show();
                form.BringToFront();
            }
        }

        /// <summary>
        /// Öffnet das Miniaturansicht-Einstellungsdialog.
        /// </summary>
        private void miTools_Miniatur_Click(object sender, EventArgs e)
        {
            // Dialog öffnen
            new ScreenConfig().Show();
        }

        /// <summary>
        /// Behandelt das Öffnen eines Taschenrechners (calc.exe).
        /// </summary>
        private void miTools_Calc_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the process is caught and reported to the user in an error
                // message box.
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                // Fehlerdialog öffnen ...
                MessageBox.Show(this, "Der Taschenrechner Ihres Windows-Systems konnte nicht gestartet werden!", "ChampionShot", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Öffnet die Startseite (Intro).
        /// </summary>
        private void miHelp_StartUp_Click(object sender, EventArgs e)
        {
            openIntro();
        }

        /// <summary>
        /// Öffnet den Lizenzmanager.
        /// </summary>
        private void miHelp_Licence_Click(object sender, EventArgs e)
        {
            // Opens the licence manager through its own module context, with this window as host.
            de.allalia.Framework.Licence.ModuleContext context = new de.allalia.Framework.Licence.ModuleContext();
            context.Host = this;
            NavLinkItem item = new NavLinkItem();
            item.Text = "Lizenz-Manager";
            context.LinkClicked(item);

            // Rekorde erstellen (immer)
            highValModule = new de.allalia.ChampionSeries.Modules.RecordList.ModuleContext(LicenceHost.CurrentLicence.NumberString);
            highValModule.Host = this;
            ApplicationProperties.Set("MOD_HVAL#1.0", highValModule);
        }

        /// <summary>
        /// Öffnet den Infodialog.
        /// </summary>
        private void miHelp_Info_Click(object sender, EventArgs e)
        {
            // Dialog öffnen
            new InfoDialog().ShowDialog(this);
        }

        /// <summary>
        /// Erstellt eine Support-Datei.
        /// </summary>
        private void miHelp_Support_Click(object sender, EventArgs e)
        {
            // Support-Datei erstellen
            SupportFile support_file = new SupportFile();
            // Logeventhandler anbinden
            support_file.BeforeFileCreation += this.BeforeSupportFileCreation;
            // Through these two handlers, logging is paused while the support file is built from
            // the temporary and log folders, and resumed afterwards.
            support_file.AfterFileCreation += this.AfterSupportFileCreation;

            // Support-Datei erstellen
            support_file.Create(this, ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary"), ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log"));
        }

        /// <summary>
        /// Behandelt das vorher-Ereignis der Support-Datei-Erstellung. Loggt ab dann nicht mehr.
        /// </summary>
        private void BeforeSupportFileCreation(object sender, EventArgs e)
        {
            // Stops logging before the support file is created.
            Log.Stop();
        }

        /// <summary>
        /// Behandelt das nachher-Ereignis der Support-Datei-Erstellung. Loggt ab da wieder.
        /// </summary>
        private void AfterSupportFileCreation(object sender, EventArgs e)
        {
            // Resumes the logging that BeforeSupportFileCreation stopped.
            Log.Restart();
        }

        /// <summary>
        /// Statusleiste Warnung gedrückt.
        /// </summary>
        private void ssBar_Warning_Click(object sender, EventArgs e)
        {
            // Stopping the timer keeps the panel from resetting while the dialog is open. The
            // reset happens once the modal dialog closes.
            _timer.Stop();
            // Warnungs-Fehlerdisplay starten
            if(ssBar_Warning.Tag != null) 
            {
                // The modal dialog receives the stored collection. resetInfoPanel then clears that
                // collection and hides the icon.
                new ErrorDialog() { ErrorObjects = ssBar_Warning.Tag as ErrorObjectCollection }.ShowDialog();
            }
            // Statusbar reseten
            resetInfoPanel();
        }

        protected override void OnShown(EventArgs e)
        {
            // OnShown runs after OnLoad, so the intro appears over a window that has finished
            // start-up when the stored setting is true.
            base.OnShown(e);
            // Check if get start page
            if (de.allalia.ChampionSeries.Modules.Configurator.db.Settings.CS_Settings.getBoolean(PublicConstants.Settings.Names.INTRO_ON_STARTUP)) openIntro();
        }

        private void openIntro()
        {
            // Each call creates a new owned, non-modal intro window. It is not cached.
            IntroFrame _intro_frame = new IntroFrame();
            _intro_frame.FormClosing += this._intro_frame_FormClosing;
            _intro_frame.Show(this);
            _intro_frame.BringToFront();
        }

        private void _intro_frame_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // On closing, the intro's show-on-start-up choice is written back to the same setting
            // OnShown reads, and the frame is then disposed.
            IntroFrame _intro_frame = (IntroFrame)sender;
            de.allalia.ChampionSeries.Modules.Configurator.db.Settings.CS_Settings.setBoolean(PublicConstants.Settings.Names.INTRO_ON_STARTUP, _intro_frame.ShowIntroOnStartUp);
            _intro_frame.Dispose();
        }

        #region IModuleHost-Implementierung

        /// <summary>
        /// Liefert das mit dem Host verbundene Windows.Forms.Form.
        /// </summary>
        public System.Windows.Forms.Form Form
        {
            // The host hands out this window itself as its form.
            get { return this; }
        }

        /// <summary>
        /// Liefert die Instanz des ModuleHostStatusBarWorkers.
        /// </summary>
        public IModuleHostStatusBarWorker StatusBarWorker
        {
            // The status-bar worker is this same object, since Mainframe implements both
            // interfaces.
            get { return this; }
        }

        /// <summary>
        /// Liefert den verwendeten OleDb-Provider.
        /// </summary>
        public string OleDBDrivername
        {
            // Reads the provider name from the shared static driver manager.
            get { return this.DriverManager.DriverName; }
        }

        /// <summary>
        /// Behandelt Nachrichten an den Host.
        /// </summary>
        /// <param name="messageType">Typ der Nachricht</param>
        /// <param name="messages">Nachrichtenobjekte</param>
        /// <returns>Optionales Ergebnis</returns>
        public object SendMessage(
            MessageType messageType,
            params object[] messages
            )
        {
            // Fallunterscheidung
            switch(messageType)
            {
                // messages must contain at least one element, or messages[0] throws. The first
                // element's ToString becomes the panel text.
                case MessageType.ErrorMessage:
                    showError(messages[0].ToString());
                    break;
                case MessageType.WarningMessage:
                    // messages[1], if given, must be an ErrorObjectCollection or null, or the cast throws.
                    // With null the warning icon still shows, but clicking it opens no dialog.
                    showWarning(messages[0].ToString(), messages.Length > 1 ? (ErrorObjectCollection)messages[1] : null);
                    break;
                // Any other MessageType does nothing, and every call returns null.
                case MessageType.InfoMessage:
                    showInfo(messages[0].ToString());
                    break;
            }

            // Standardmäßig nichts liefern
            return null;
        }

        /// <summary>
        /// Erstellt ein neues MDI-Child im Host.
        /// </summary>
        /// <param name="form">Child-Fenster</param>
        public void CreateMdiChild(
            System.Windows.Forms.Form form
            )
        {
            // Unser MDI-Parent setzen
            form.MdiParent = this;
            // Anzeigen
            form.Show();
            // Vorne
            form.BringToFront();
        }

        /// <summary>
        /// Setzt den StatusBarWorker zurück.
        /// </summary>
        public void ResetStatusBar()
        {
            // Clears only the info panel and warning icon. Progress text and value are left as
            // they are.
            this.resetInfoPanel();
        }

        /// <summary>
        /// Wird für die Verwendung der Progress-Bar verwendet.
        /// </summary>
        /// <param name="text">Anzuzeigender Text</param>
        /// <param name="maximum">Maximalwert</param>
        /// <param name="step">Schrittweite</param>
        public void InitProgressBar(
            string text,
            int maximum,
            int step
            )
        {
            // Forwards to initProgress, which overwrites the main status text and zeroes the bar.
            this.initProgress(text, maximum, step);
        }

        /// <summary>
        /// Springt um einen Schritt auf der Fortschrittsanzeige weiter.
        /// </summary>
        public void ForwardProgressBar()
        {
            // Advances by the step given to InitProgressBar.
            this.forwardProgress();
        }

        /// <summary>
        /// Setzt der Fortschrittsanzeige zurück auf ihren Anfangszustand.
        /// </summary>
        public void ResetProgressBar()
        {
            // Restores the title text and sets the bar back to 0.
            this.resetProgress();
        }

        /// <summary>
        /// Behandelt die Option Advanced Options im Konfigurator.
        /// </summary>
        /// <param name="moduleId">ID des anzuzeigenden Moduls</param>
        /// <param name="statusBarPart">Optionaler Wert für den StatusBar-Bereich</param> 
        /// <param name="state">Option an=Enable oder aus=Disable/None</param>
        public void EnableAdvancedOptions(
            string moduleId,
            string statusBarPart,
            ControlState state
            )
        {
            // A null or empty statusBarPart shows both indicators when state is Enable, and hides
            // them for any other state.
            if(string.IsNullOrEmpty(statusBarPart) || statusBarPart.Equals(string.Empty))
            {
                this.enableConfiguratorFunctions(state == ControlState.Enable);
            }
            else if(!string.IsNullOrEmpty(statusBarPart) && statusBarPart.Equals("MACHINE"))
            {
                // For "MACHINE" the indicator is switched on whatever state says. Any other
                // non-empty statusBarPart changes nothing.
                this.MachineMode = true;
            }
        }

        #endregion
    }
}
