/*
 * Opens and closes one championship project in the configurator module. Connect attaches DBAccess
 * to the project's database file. OpenConfigurator then checks the connection and the stored
 * version, and can write an automatic backup. It stamps the current version, runs the database
 * updater, and loads configuration, contests, class sets, disciplines and paths before showing the
 * ConfiguratorForm as an MDI child. The static Instance and configurator fields are shared across
 * the module and mark the open championship. ResetValues closes the project and clears them, and
 * OpenConfigurator also calls it whenever it refuses to open.
 */
using System;
using System.Text;
using de.allalia.Libraries.Properties;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Settings;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using System.IO;





namespace de.allalia.ChampionSeries.Modules.Configurator.controls {
    public class ChampionshipControl {
        
        #region fields and properties

        /// <summary>
        /// Filled from DB_Config inside OpenConfigurator and stays null until that method gets past
        /// its version check.
        /// </summary>
        private ProjectConfig projectConfig = null;

        public ProjectConfig ProjectConfig {
            get { return projectConfig; }
        }

        /// <summary>
        /// Static so the rest of the module can reach the open form; IsOpened tests it against null
        /// and ResetValues clears it.
        /// </summary>
        private static ConfiguratorForm _configurator = null;
        /// <summary>
        /// The Configurator Window
        /// </summary>
        public static ConfiguratorForm Configurator {
            get { return _configurator; }
        }

        #endregion fields and properties


        #region Constructor

        /// <summary>
        /// initializes a new instance of ChampionshipControl
        /// </summary>
        public ChampionshipControl(CSProject projectInfo) {
            ProjectInfo = projectInfo;
        }

        #endregion Constructor

        /// <summary>
        /// Set only after the version check in OpenConfigurator passes and cleared again by
        /// ResetValues, so it is null whenever no championship is open.
        /// </summary>
        public static ChampionshipControl Instance { get; private set; }


        #region public methods

        public void OpenConfigurator()
        {
            // Checks if a connection has been achieved to displays a corresponding message
            if (DBAccess.Connection.Connected)
            {
                string dbVersionString = DBAccess.Settings.GetString(PublicConstants.Settings.Names.CS_VERSION);
                // A stored version of exactly four characters is parsed as it is; any other value
                // is cut to its first five characters with dots removed, e.g. "12.34.5" becomes
                // "12.34" and then 1234.
                int dbVersion = int.Parse(dbVersionString.Length == 4 ? dbVersionString : dbVersionString.Substring(0, 5).Replace(".", ""));

                // The running application's version string is reduced the same way, so both
                // numbers can be compared directly.
                int csVersion = int.Parse(ModuleContext.Instance.ApplicationVersion.Substring(0, 5).Replace(".", ""));

                // A database stamped below 6000 is refused by an application at 6000 or later; the
                // user is alerted and the project is closed through ResetValues before anything is
                // loaded.
                if (dbVersion < 6000 && csVersion >= 6000)
                {
                    ModuleContext.Instance.HostMessageBoxes.LogAlert(
                        this,
                        "Meisterschaften älterer Versionen können mit " + ModuleContext.Instance.ApplicationName + " 6 nicht mehr geöffnet werden!");
                    this.ResetValues();

                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                Instance = this;

                //Create a monitor window to display feedback on starting the program
                Monitor loading = new Monitor();
                // The monitor is parented to the host form and is later handed to the
                // ConfiguratorForm constructor, before Finish ends the loading sequence.
                loading.Init(ProjectInfo.Title + " wird geladen...", 1, ModuleContext.Instance.Host.Form);
                loading.Show();
                loading.Refresh();

                //Check if autobackup before open.
                bool autobackup = Settings.ModuleContext.Instance.Settings.GetBoolean(PublicConstants.Settings.Names.AUTO_BACKUP_ENABLED, PublicConstants.Settings.DefaultValues.AUTO_BACKUP_ENABLED);
                int backups = Settings.ModuleContext.Instance.Settings.GetInt(PublicConstants.Settings.Names.AUTO_BACKUP_COUNT, PublicConstants.Settings.DefaultValues.AUTO_BACKUP_COUNT);
                // A backup is written only when auto backup is enabled and the configured count is
                // positive; a null name from GetNextBackupName skips the export.
                if (autobackup && backups > 0)
                {
                    string backupfile = ProjectInfo.GetNextBackupName(true, backups);
                    if (backupfile != null)
                    {
                        // The backup is produced by the project export, using the Silent info mode
                        // and the Auto backup mode.
                        ModuleContext.Instance.ProjectControl.ExportProject(ProjectInfo, backupfile, true, ProjectControl.InfoMode.Silent, ProjectControl.BackupMode.Auto);
                    }
                }

                loading.PerformStep();
                // The current application version is stored in the same dot-stripped
                // five-character form before the updater runs, so the next open compares against
                // this version.
                DBAccess.Settings.SetString(PublicConstants.Settings.Names.CS_VERSION, ModuleContext.Instance.ApplicationVersion.Substring(0, 5).Replace(".", ""));
                //Trys to update the database
                DBAccess.CreateUpdater().SetUp();
                loading.PerformStep();

                // loads the config-values in RAM
                projectConfig = DB_Config.GetConfig();
               
                // loads the contests
                ContestControl.Init();
                // loads the classsets
                ClassSetControl.Init();
                // loads the disciplines
                DisciplineControl.Init();
                
                // loads the pathes in database
                DBAccess.Settings.LoadPathes();
                loading.PerformStep();
                
                //starts the Configurator and sets its title to the projects title
                _configurator = new ConfiguratorForm(loading);
                _configurator.Text = ProjectInfo.Title;

                // The form is registered as an MDI child of the host before its info panels are
                // preloaded and the monitor is finished.
                ModuleContext.Instance.Host.CreateMdiChild(_configurator);
                _configurator.PreloadInfoPanels();
                loading.Finish();
                
                // The window state is captured, the form is briefly set to Minimized, and then it
                // is set back to the captured state.
                FormWindowState cstate = _configurator.WindowState;
                
                _configurator.WindowState = FormWindowState.Minimized;
                _configurator.WindowState = cstate;
                return;
            }
            
                        
            // the program can't open the championship because the connection failed
            ModuleContext.Instance.HostMessageBoxes.LogAlert(this, "Keine Verbindung zur Datenbank!\nVorgang abgebrochen.");


            // the ChampionshipControl-Instance here will be closed and set to null.
            ResetValues();
        }


        /// <summary>
        /// closes the Configurator and resets the values
        /// </summary>
        public void CloseConfigurator() {
            // Delegates entirely to ResetValues, which closes the project and clears the shared
            // fields; the form object itself is only dereferenced.
            ResetValues();
        }


        #endregion public methods
        

        public CSProject ProjectInfo {
            get;
            set;
        }

        public void Connect()
        {
            // Existence is checked through DBFilename, while the connection is built from
            // Location, Name and the configured extension; a missing file alerts the user and
            // leaves DBAccess unconnected.
            if (!File.Exists(ProjectInfo.DBFilename))
            {
                ModuleContext.Instance.HostMessageBoxes.LogAlert(this, "Meiserschaft " + ProjectInfo.Title + " existiert nicht am angegeben Ort:\n" + ProjectInfo.Location);
                return;
            }
                

            // The project file extension is read from the application properties rather than being
            // fixed here.
            string extension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
            DBAccess.Connect(ProjectInfo.Location, ProjectInfo.Name + "." + extension);
        }

        public void ResetValues()
        {
            // CloseProject receives ProjectInfo, so it has to run before that property is cleared;
            // clearing _configurator makes IsOpened return false.
            ModuleContext.Instance.ProjectControl.CloseProject(ProjectInfo);
            ProjectInfo = null;
            _configurator = null;
            Instance = null;
        }

        public void Disconnect()
        {
            DBAccess.Disconnect();
        }

        public static bool IsOpened
        {
            get { return ChampionshipControl._configurator != null; }
        }

        public string Leader
        {
            get
            {
                // Kept in the project database's settings under the key "leader" rather than in a
                // field, so the value follows the connected database.
                var leader = DBAccess.Settings.GetString("leader");
                return leader;
            }
            set
            {
                DBAccess.Settings.SetString("leader", value);
            }
        }

        /// <summary>
        /// Held only in memory on this instance; unlike Leader, it is never written to the database
        /// settings.
        /// </summary>
        private bool _team_nzq_manual;

        public bool TeamNZQManual
        {
            get { return _team_nzq_manual; }
            set { _team_nzq_manual = value; }
        }
    }
}
