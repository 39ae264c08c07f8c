/*
 * Keeps the program's list of championship projects in memory, loaded and saved through a
 * ProjectReader and a ProjectWriter. Every saving change raises OnProjectsChanged. Opening a
 * project compares three licence numbers: the project list entry, the number stored encrypted in
 * the project's database settings, and the current licence. The database number is written back
 * into the list entry, and the configurator only opens when it equals the current licence. The
 * class also creates, renames, copies, deletes, imports, exports and backs up projects. The static
 * ChampionshipControl state tells most operations whether, and which, championship is open.
 * ReadProjects must run first, because the modifying methods index the projects array directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.Configurator.io.XML;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using de.allalia.Framework.Licence;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.project;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    /// <summary>
    /// Registers itself as a property listener in its constructor so the auto-backup fields stay
    /// current after start-up.
    /// </summary>
    public class ProjectControl : IPropertyListener
    {

        #region Working mode

        /// <summary>
        /// Selects how ExportProject names the archive and whether an open project blocks the
        /// export: only Export is refused for the open project, so Auto and Manual backups can run
        /// while it is open.
        /// </summary>
        public enum BackupMode
        {
            Auto,
            Manual,
            Export,
        }

        /// <summary>
        /// Selects the message shown after a successful export; Silent (or any unlisted value)
        /// shows none.
        /// </summary>
        public enum InfoMode
        {
            Full,
            Export,
            DoneOnly,
            Silent,
        }

        #endregion

        /// <summary>
        /// Reader and writer are created once in the constructor and reused for every read and
        /// save.
        /// </summary>
        private readonly ProjectReader _reader;
        private readonly ProjectWriter _writer;
        /// <summary>
        /// Holds every project read from storage, including those that do not match the current
        /// licence; the Projects and IProjects properties filter it, while the modifying methods
        /// work on this full array.
        /// </summary>
        private CSProject[] projects;

#region Reading/Saving Projects

        /// <summary>
        /// Private backing event, raised only by RefreshList.
        /// </summary>
        private event EventHandler ProjectsChangedEvent;
        public event EventHandler OnProjectsChanged
        {
            add
            {
                this.ProjectsChangedEvent += value;
            }
            remove
            {
                this.ProjectsChangedEvent -= value;
            }
        }


        /// <summary>
        /// Casts value directly, so a value of the wrong type for either property throws an
        /// InvalidCastException; other properties are ignored.
        /// </summary>
        public void PropertyChanged(CSProperties.Property property, object value)
        {
            switch (property)
            {
                case CSProperties.Property.AUTO_BACKUP_ENABLED:
                    autoBackup = (bool)value;
                    break;

                case CSProperties.Property.AUTO_BACKUP_COUNT:
                    autoBackupCount = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Names the two properties that PropertyChanged handles.
        /// </summary>
        public List<CSProperties.Property> GetProperties()
        {
            return new List<CSProperties.Property>(){
                CSProperties.Property.AUTO_BACKUP_ENABLED,
                CSProperties.Property.AUTO_BACKUP_COUNT
            };
        }

        /// <summary>
        /// Reads the starting values from the module settings, falling back to the published
        /// defaults when a setting is missing.
        /// </summary>
        private void LoadSettings()
        {
            this.autoBackup = de.allalia.ChampionSeries.Modules.Settings.ModuleContext.Instance.Settings.GetBoolean(
                PublicConstants.Settings.Names.AUTO_BACKUP_ENABLED,
                PublicConstants.Settings.DefaultValues.AUTO_BACKUP_ENABLED
            );
            this.autoBackupCount = de.allalia.ChampionSeries.Modules.Settings.ModuleContext.Instance.Settings.GetInt(
                PublicConstants.Settings.Names.AUTO_BACKUP_COUNT,
                PublicConstants.Settings.DefaultValues.AUTO_BACKUP_COUNT
            );
        }

        /// <summary>
        /// Auto-backup flag and count, read by Backup when the mode is Auto.
        /// </summary>
        private bool autoBackup;
        private int autoBackupCount;

        #region Properties

        /// <summary>
        /// Returns a new list on each call, so callers cannot change the stored array through it;
        /// before ReadProjects, it returns an empty list.
        /// </summary>
        public List<CSProject> Projects
        {
            get
            {
                if (!Inited || projects == null) return new List<CSProject>();

                return projects.Where(project =>
                    project.MatchesLicence()
                ).ToList();

            }
        }

        /// <summary>
        /// Same filter as Projects, plus an explicit check that a current licence exists before
        /// MatchesLicence is called.
        /// </summary>
        public List<IProject> IProjects
        {
            get
            {
                if (!Inited || projects == null) return new List<IProject>();

                return projects.Where(project =>
                    LicenceHost.CurrentLicence != null &&
                    project.MatchesLicence()
                ).Cast<IProject>().ToList();
            }
        }


        #endregion



        /// <summary>
        /// LoadSettings runs before the listener is registered, so the fields hold the stored
        /// values even if no change notification ever arrives.
        /// </summary>
        public ProjectControl()
        {
            this._reader = new ProjectReader();
            this._writer = new ProjectWriter();
            LoadSettings();
            CSProperties.AddListener(this);
        }

        /// <summary>
        /// Set by ReadProjects; while false, both project properties return empty lists and
        /// RefreshList raises nothing.
        /// </summary>
        public bool Inited { get; private set; }

        /// <summary>
        /// Reads the projects.
        /// </summary>
        public void ReadProjects()
        {
            // Inited is set before reading, so it stays true even if the reader throws.
            Inited = true;
            projects = null;
            projects = _reader.ReadProjects();
            //break down numbers:
            if (_reader.CorrectionNeeded)
            {
                // When the reader reports that entries needed correcting, the corrected array is
                // saved at once, so the file matches memory without waiting for another change.
                _writer.WriteOut(projects);
            }

        }

        /// <summary>
        /// Writes the projects out.
        /// </summary>
        public void WriteProjects()
        {
            // Each save is followed by the change event, so list views refresh after every
            // modification that goes through here.
            _writer.WriteOut(projects);
            RefreshList();
        }

        /// <summary>
        /// Opens a project without any licence-number comparison, unlike OpenProject.
        /// </summary>
        public static void LoadProject(CSProject _pi)
        {
            var cc = new ChampionshipControl(_pi);
            cc.Connect();
            cc.OpenConfigurator();
            ChampionshipControl.Configurator.BringToFront();
        }

        /// <summary>
        /// Refreshes the list.
        /// </summary>
        public void RefreshList()
        {
            // The event fires only after ReadProjects has run; earlier calls are silently skipped.
            if (ProjectsChangedEvent != null && Inited)
            {
                ProjectsChangedEvent(this, new EventArgs());
            }
        }
        #endregion


        #region Project modification

        /// <summary>
        /// Adds a new project to the collection and saves the file
        /// </summary>
        /// <param name="_projectInfo">The project info.</param>
        public void AddProject(CSProject _projectInfo)
        {
            // Grows the array by one and appends the new project: for example, with 3 stored
            // projects the new array has length 4 and the new one sits at index 3. A null projects
            // array (ReadProjects not yet called) throws here.
            CSProject[] _array = new CSProject[projects.Length + 1];
            for (int i = 0; i < projects.Length; i++)
            {
                _array[i] = projects[i];
            }
            _array[projects.Length] = _projectInfo;
            projects = _array;
            WriteProjects();
        }

        /// <summary>
        /// Set the closed date on the project.
        /// </summary>
        /// <param name="_projectInfo">The project info.</param>
        public void CloseProject(CSProject _projectInfo)
        {
            // Matches by Name, not by reference, and stamps both the stored entry and the passed
            // object; the list is saved even when no entry matches.
            foreach (CSProject _p in projects)
            {
                if (_p.Name.Equals(_projectInfo.Name))
                {
                    _projectInfo.LastChanged = DateTime.Now;
                    _p.LastChanged = DateTime.Now;
                }
            }
            WriteProjects();
        }

        #endregion

        #region Project opening
        
        /// <summary>
        /// a) Starte Projekt aus Manager heraus
        /// </summary>
        /// <param name="_pi">The _pi.</param>
        public static void OpenProject(CSProject _pi)
        {
            //d.h. CS wird gerade gestartet:
            if (!ChampionshipControl.IsOpened)
            {
                // Connects before reading the licence data, because the database number is read
                // through DBAccess.Settings from this project's database.
                ChampionshipControl cc = new ChampionshipControl(_pi);
                cc.Connect();
                
                // Three numbers are compared: _xml_num comes from the project list entry, _db_num
                // is decrypted from the database setting stored under DB_DRIVER, and _this_num
                // comes from the running licence.
                string _xml_num = _pi.Numbers;
                string _db_num = DBAccess.Settings.CheckString(PublicConstants.Settings.Names.DB_DRIVER);
                _db_num = CryptUtil.DecryptMessage(_db_num);

                LicenceFile _this_licence = LicenceHost.CurrentLicence;
                string _this_num = _this_licence.NumberString;

                // With no list entry, a database without a number gets the current licence
                // assigned after asking; otherwise the database number is copied into the list
                // entry, and the project opens only if it equals the current licence.
                if (String.IsNullOrEmpty(_xml_num))
                {
                    if (_db_num == null)
                    {
                        Assign(cc, _this_licence, _pi, "NO_XML_ENTRY");
                    }
                    else
                    {
                        // Correct also saves the whole project list through the shared
                        // ProjectControl instance.
                        Correct(_db_num, _pi);
                        if (_db_num.Equals(_this_num))
                        {
                            Go(cc);
                        }
                        else
                        {
                            Alert(cc, _pi, _db_num);
                        }
                    }
                }
                else
                {
                    if (_db_num == null)
                    {
                        Assign(cc, _this_licence, _pi, "WRONG_XML_ENTRY");
                    }
                    else
                    {
                        // When the list entry and the database agree, nothing is rewritten here,
                        // and only the comparison with the current licence decides between opening
                        // and Alert.
                        if (_db_num.Equals(_xml_num))
                        {
                            if(_this_num.Equals(_db_num))
                            {
                                Go(cc);
                            }
                            else
                            {
                                Alert(cc, _pi, _db_num);
                            }
                        }  
                        else
                        {
                            // The database number takes precedence over a differing list entry:
                            // the entry is overwritten before the current licence is checked.
                            Correct(_db_num, _pi);
                            if (_db_num.Equals(_this_num))
                            {
                                Go(cc);
                            }
                            else
                            {
                                Alert(cc, _pi, _db_num);
                            }
                        }
                        
                    }
                }
            }
            else
            {
                // The same project counts as already open only when both Title and Name match; it
                // is then brought to the front instead of being opened twice.
                if (ChampionshipControl.Instance.ProjectInfo.Title.Equals(_pi.Title) && ChampionshipControl.Instance.ProjectInfo.Name.Equals(_pi.Name))
                {
                    ModuleContext.Instance.MessageBoxes.ShowWarning(_pi.Title + " ist bereits geöffnet!");
                    ChampionshipControl.Configurator.BringToFront();
                }
                else
                {
                    // On Yes, the running configurator is closed in silent mode and the requested
                    // project opens without the licence comparison done above.
                    if (ModuleContext.Instance.MessageBoxes.ShowQuestion("Es ist bereits eine Meisterschaft geöffnet." + "\n" + ChampionshipControl.Instance.ProjectInfo.Title + " schließen?") == DialogResult.Yes)
                    {
                        ChampionshipControl.Configurator.SilentExitMode = true;
                        ChampionshipControl.Configurator.Close();
                        ChampionshipControl cc = new ChampionshipControl(_pi);
                        cc.Connect();
                        Go(cc);
                    }
                    
                    // Runs after either answer, so whichever configurator is current ends up in
                    // front.
                    ChampionshipControl.Configurator.BringToFront();
                }
            }
        }
        
        #region Licence assignment

        /// <summary>
        /// Only a No answer stops the opening; on any other answer the licence is logged, written
        /// into the list entry and into the database, and the configurator opens.
        /// </summary>
        private static void Assign(ChampionshipControl cc, LicenceFile _licence, CSProject _pi, string _message_type)
        {
            if (ModuleContext.Instance.HostMessageBoxes.ShowQuestion("Soll die Meisterschaft " + _pi.Title + " der Lizenz " + _licence.Name + " zugeordnet werden?") == DialogResult.No)
            {
                Stop(cc);
                return;
            }
            // The protocol entry carries _message_type, which tells whether the list entry was
            // empty or held a number the database did not confirm.
            LicenceHost.Instance.Protocoll.WriteLine("ProjectControl:ASSIGN[" + _message_type + "]", _pi.Name + "|" + _pi.Title + " -> " + LicenceHost.CurrentLicence.ToString());
            AssignXml(_licence, _pi);
            AssignDb(_licence);
            Go(cc);
        }

        /// <summary>
        /// The list entry gets the licence number and the project list is saved through Correct.
        /// </summary>
        private static void AssignXml(LicenceFile _licence, CSProject _pi)
        {
            Correct(_licence.NumberString, _pi);
        }

        /// <summary>
        /// Stores the licence number, type, name and licensee encrypted in the project's database
        /// settings; Alert later reads the same four settings back.
        /// </summary>
        private static void AssignDb(LicenceFile _licence)
        {
            DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_DRIVER, CryptUtil.EncryptMessage(_licence.NumberString));
            DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_TYPE, CryptUtil.EncryptMessage(_licence.LicenceType.ToString()));
            DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_NAME, CryptUtil.EncryptMessage(_licence.Name));
            DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_USER, CryptUtil.EncryptMessage(_licence.Licensee));
        }

        /// <summary>
        /// Writes through ModuleContext.Instance.ProjectControl, not through a specific instance,
        /// so the shared instance's projects array is what gets saved.
        /// </summary>
        private static void Correct(string _db, CSProject _pi)
        {
            _pi.Numbers = _db;
            ModuleContext.Instance.ProjectControl.WriteProjects();
        }

        #endregion

        /// <summary>
        /// Final step of every successful opening path.
        /// </summary>
        private static void Go(ChampionshipControl cc)
        {
            cc.OpenConfigurator();
        }

        /// <summary>
        /// Rebuilds the licence the database belongs to from its stored settings so the user can be
        /// told which licence the championship needs.
        /// </summary>
        private static void Alert(ChampionshipControl cc, CSProject _pi, string _db)
        {
            LicenceFile _alt_licence = new LicenceFile
            {
                Name = CryptUtil.DecryptMessage(DBAccess.Settings.GetString(PublicConstants.Settings.Names.DB_NAME)),
                NumberString = _db,
                Licensee = CryptUtil.DecryptMessage(DBAccess.Settings.GetString(PublicConstants.Settings.Names.DB_USER))
            };
            int _licence_type;
            // If the decrypted type does not parse, TryParse leaves 0, so the cast yields
            // LicenceType value 0.
            int.TryParse(CryptUtil.DecryptMessage(DBAccess.Settings.GetString(PublicConstants.Settings.Names.DB_TYPE)), out _licence_type );
            _alt_licence.LicenceType = (LicenceType) _licence_type;

            // The connection is closed before the alert, so no configurator opens for a project
            // bound to another licence; the list entry still receives the database number.
            Stop(cc);
            Correct(_db, _pi);
            ModuleContext.Instance.HostMessageBoxes.LogAlert("LICENCE", "Diese Meisterschaft ist nur gültig für folgende Lizenz:" + "\n" + "\n" + _alt_licence.Name + "\n" + _alt_licence.Licensee + "\n" + _alt_licence.LicenceTypeName);
            LicenceHost.Instance.Protocoll.WriteLine("ProjectControl:OPEN", "WRONG CHAMPIONSHIP (FOUND|LIC): " + _alt_licence.ToString() + "|" + LicenceHost.CurrentLicence.ToString());
        }

        /// <summary>
        /// Disconnects and then forces a garbage collection right after releasing the connection.
        /// </summary>
        private static void Stop(ChampionshipControl cc)
        {
            cc.Disconnect();
#pragma warning disable S1215
            GC.Collect();
#pragma warning restore S1215
        }

        #endregion


        #region Creating new CSProjects

        /// <summary>
        /// New CSProject - Start via StartupAssistant (multiple passages)
        /// </summary>
        /// <param name="parent">The parent window.</param>
        public void CreateNewProject(Form parent, string title = null)
        {
            
            
            
            // Any open championship blocks creation, because no project is passed to
            // IsConfiguratorOpen.
            if(IsConfiguratorOpen(parent))
            {
                return;
            }
            
            // The assistant runs modally and is disposed when it closes; a null title is passed on
            // as an empty string.
            using (var createu = new StartupAssistant())
            {
                createu.NewTitleName = title ?? "";
                createu.ShowDialog(parent);
            }
        }

        
        /// <summary>
        /// New CSProject (new name) - Start via new GEW passage.
        /// </summary>
        /// <param name="parent">The parent window.</param>
        /// <param name="newName"></param>
        public void CreateNewProjectByName(Form parent, string newName = null)
        {
            // Any open championship blocks creation by name.
            if (IsConfiguratorOpen(parent))
            {
                return;
            }

            // A null newName means the user is asked; a null answer from the dialog ends the
            // method with no side effects.
            if (newName == null)
            {
                newName = new NameInputDialog().GetName(parent, "Neue Meisterschaft anlegen", null);
            }
            

            if (newName == null) return;
            newName = newName.Trim();

            if (!IsTitleOK(parent, newName)) return;

            // erstelle nun eine Monitorleiste
            Monitor monitor = new Monitor();
            // The monitor's step count is given here, and each PerformStep below advances it after
            // one stage of creation.
            monitor.Init( newName + " wird erstellt...", 8, ModuleContext.Instance.Host.Form);
            monitor.Show();
            monitor.Refresh();

            // The new project is bound to the current licence from the start, so OpenProject later
            // finds matching numbers.
            CSProject pi = new CSProject
            {
                LastChanged = DateTime.Now,
                Title = newName,
                Numbers = LicenceHost.CurrentLicence.NumberString
            };
            // Name must be set before Location and DBFilename are used below, since the directory
            // and database path are taken from the project.
            pi.Name = pi.GetNewProjectName();

            monitor.PerformStep();
            ChampionshipControl cc = new ChampionshipControl(pi);

            monitor.PerformStep();
            try
            {
                // Creates the project folder and copies the licence-dependent template database
                // into it, overwriting any file already at that path.
                Directory.CreateDirectory(pi.Location);

                monitor.PerformStep();
                File.Copy(DbTemplates.GetTemplateNameByLicence(), pi.DBFilename, true);

                monitor.PerformStep();
                // Adds the project through the shared ProjectControl instance, which also saves
                // the list and raises the change event.
                ModuleContext.Instance.ProjectControl.AddProject(cc.ProjectInfo);

                monitor.PerformStep();
                cc.Connect();

                #region Lizenzinformationen in Datenbank eintragen
                // Writes the same four encrypted licence settings as AssignDb, so the first
                // OpenProject on this project finds the current licence number.
                LicenceFile _licence = LicenceHost.CurrentLicence;

                DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_DRIVER, CryptUtil.EncryptMessage(_licence.NumberString));
                DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_TYPE, CryptUtil.EncryptMessage(_licence.LicenceType.ToString()));
                DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_NAME, CryptUtil.EncryptMessage(_licence.Name));
                DBAccess.Settings.SetString(PublicConstants.Settings.Names.DB_USER, CryptUtil.EncryptMessage(_licence.Licensee));
                #endregion

                #region CSC: AUTO-UPDATE standardmäßig AUS + Mannschaften: NZL eintragen
                // For the Champion Club variant, the new database starts with automatic update
                // checks off and the team setting named TEAMS_NZQ_MANUAL switched on.
                if(ModuleContext.Instance.IsChampionClub)
                {
                    DBAccess.Settings.SetBoolean(PublicConstants.Settings.Names.AUTO_UPDATE_CHECK, false);
                    DBAccess.Settings.SetBoolean(PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL, true);
                }
                #endregion

                monitor.PerformStep();
                monitor.PerformStep();
                monitor.Finish();
                // Opens the configurator on the already connected control; no licence comparison
                // is needed because the numbers were just written.
                cc.OpenConfigurator();

                // Only a project manager window is ended (from within its ShowDialog: Mono never ends
                // the modal loop of a form disposed there). Other parents stay open.
                if (parent is ProjectManager)
                    parent.DialogResult = DialogResult.Cancel;

                ChampionshipControl.Configurator.Focus();

            }
            catch (Exception ex)
            {
                // Removes the progress window before the error message is shown.
                monitor.Visible = false;
                monitor.Close();
                monitor.Finish();
                ModuleContext.Instance.HostMessageBoxes.LogAlert(this, "Meisterschaft kann nicht erstellt werden!" + "\n" + ex.Message);
                // Disconnecting and deleting the folder are each attempted, and their own errors
                // are swallowed so one failed cleanup step does not skip the other.
                try
                {
                    cc.Disconnect();
                }
                catch
                {
                }
                try
                {
                    Directory.Delete(pi.Location, true);
                }
                catch
                {
                }
                // Reloads the list from storage so memory matches what was saved; ReadProjects
                // raises no event, so RefreshList is called separately.
                ModuleContext.Instance.ProjectControl.ReadProjects();
                ModuleContext.Instance.ProjectControl.RefreshList();
            }
        }

        #endregion

        #region Projekt-Änderungen

        /// <summary>
        /// With checkConfigurator set, only the same project being open (compared by Name) blocks
        /// renaming; other open championships do not.
        /// </summary>
        public void EditProjectTitle(Form parent, CSProject project, string newTitle, bool checkConfigurator)
        {
            if (checkConfigurator && IsConfiguratorOpen(parent, project))
            {
                return;
            }

            // The dialog is preset with the current title; a null answer cancels without changes.
            if (newTitle == null)
            {
                newTitle = new NameInputDialog().GetName(parent, "Meisterschaft umbenennen", project.Title);
            }
            if (newTitle == null) return;
            newTitle = newTitle.Trim();

            if (!IsTitleOK(parent, newTitle)) return;

            // Looks up the stored entry by Name and updates both it and the caller's object, so
            // views holding either see the new title.
            CSProject onCollection = projects.Where(_pi => _pi.Name.Equals(project.Name)).FirstOrDefault();
            if (onCollection != null)
            {
                onCollection.Title = newTitle;
                project.Title = newTitle;
            }
            // Saves and raises the change event even when no stored entry matched.
            WriteProjects();
        }

        /// <summary>
        /// Deletes the project.
        /// </summary>
        /// <param name="project">The project info.</param>
        public bool DeleteProject(CSProject project)
        {
            // Deleting the open project is refused; the match needs both Title and Name.
            if (ChampionshipControl.IsOpened &&
                    ChampionshipControl.Instance.ProjectInfo.Title.Equals(project.Title) &&
                    ChampionshipControl.Instance.ProjectInfo.Name.Equals(project.Name))
            {
                ModuleContext.Instance.HostMessageBoxes.ShowAlert("Meisterschaft ist geöffnet und kann nicht gelöscht werden!");
                return false;
            }

            else
            {
                // Deletion happens only on an explicit Yes.
                if (ModuleContext.Instance.HostMessageBoxes.ShowQuestion("Soll '" + project.Title + "'" + "\n" + "unwiderruflich gelöscht werden?", MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    try
                    {
                        // Removes the folder named after the project, with everything in it, under
                        // the configured projects path.
                        Directory.Delete(ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects") + @"\" + project.Name, true);
                    }
                    catch (Exception ex)
                    {
                        ModuleContext.Instance.HostMessageBoxes.LogAlert(this, "Unbekannter Fehler beim Löschen der Meisterschaft:" + "\n" + ex.Message);
                        return false;
                    }
                    finally
                    {
                        // The finally block runs whether or not the folder was deleted, so the
                        // entry is removed from the list and saved in both cases before false or
                        // true is returned.
                        projects = projects.Where(_pi => !_pi.Name.Equals(project.Name)).ToArray();
                        WriteProjects();
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Copies the project with all related files.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="project">The project info.</param>
        /// <param name="newTitle"></param>
        public bool CopyProject(Form parent, CSProject project, string newTitle = null)
        {
            // Proposes the source title with " (Kopie)" appended; cancelling the dialog returns
            // false.
            if (newTitle == null)
            {
                newTitle = new NameInputDialog().GetName(parent,
                    "Neuer Meisterschaftsname",
                    project.Title + " (Kopie)"
                    );
            }

            if (newTitle == null) return false;
            newTitle = newTitle.Trim();

            if (!IsTitleOK(parent, newTitle)) return false;

            // erstelle nun eine Monitorleiste
            Monitor monitor = new Monitor();
            // Four stages (naming, folder, database copy, list entry), each followed by one
            // PerformStep.
            int cnt =4;
            monitor.Init(newTitle + " wird erstellt...", cnt, parent);
            monitor.Show();
            monitor.Refresh();

            // Unlike creation, the copy sets no licence number on its list entry; the copied
            // database keeps the source's stored licence settings.
            CSProject pi = new CSProject
            {
                LastChanged = DateTime.Now,
                Title = newTitle
            };
            pi.Name = pi.GetNewProjectName();

            monitor.PerformStep();

            string base_path = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
            string project_extension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();

            // Paths follow the pattern base\name\name.extension. For example, copying project abc
            // to new name xyz copies base\abc\abc.ext to base\xyz\xyz.ext; only this database file
            // is copied.
            string target_new_path = base_path + "\\" + pi.Name;
            
            Directory.CreateDirectory(target_new_path);
            monitor.PerformStep();

            string base_project_name = project.Name;
            string base_project_path = base_path + "\\" + base_project_name;
            string base_project_db_path = base_project_path + "\\" + base_project_name + "." + project_extension;
            string target_new_db_path = target_new_path + "\\" + pi.Name + "." + project_extension;

            // No try block surrounds these steps, so a failed copy throws to the caller with the
            // new folder already created and the list unchanged.
            File.Copy(base_project_db_path, target_new_db_path, true);
            monitor.PerformStep();

            // The list is saved and the change event raised only after the database file is in
            // place.
            AddProject(pi);
            monitor.PerformStep();
            monitor.Finish();

            return true;
        }


        #endregion

        #region Import and Export

        /// <summary>
        /// The file argument, if any, is passed to the import panel, which is shown inside a
        /// generic panel dialog.
        /// </summary>
        public void ImportProject(string csexpFile = null)
        {
            PanelDialog panel_dialog = new PanelDialog();
            var ipanel = new ImportPanel(csexpFile);
            panel_dialog.ShowPanel(ipanel, "Meisterschaft importieren");
        }

        /// <summary>
        /// Packs the project's database and side files into one archive at targetFile; returns true
        /// only if the archive was written.
        /// </summary>
        public bool ExportProject(CSProject project, string targetFile, bool overwrite, InfoMode infoMode, BackupMode backupMode)
        {
            // Only a plain export of the open project is refused; Auto and Manual backups go ahead
            // while it is open.
            if (ChampionshipControl.IsOpened &&
                    ChampionshipControl.Instance.ProjectInfo.Title.Equals(project.Title) &&
                    ChampionshipControl.Instance.ProjectInfo.Name.Equals(project.Name) &&
                    backupMode == BackupMode.Export)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Meisterschaft ist geöffnet und\nkann nicht exportiert werden!");
                return false;
            }

            // An empty target triggers a file dialog; if it still yields nothing, the export stops
            // with a message.
            if (string.IsNullOrEmpty(targetFile))
            {
                targetFile = new FileChooseDialog().GetFilename(ModuleContext.Instance.Host.Form, "Meisterschaft exportieren", null);
            }

            if (string.IsNullOrEmpty(targetFile))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Kein Dateiname ausgewählt!");
                return false;
            }

            // Full and Export show the same message with the target path, DoneOnly a short
            // confirmation, and Silent nothing.
            string infoMessage;
            switch (infoMode)
            {
                case InfoMode.Full: infoMessage = "Der Export wurde erfolgreich erstellt.\nSie finden die Datei unter\n" + targetFile; break;
                case InfoMode.Export: infoMessage = "Der Export wurde erfolgreich erstellt.\nSie finden die Datei unter\n" + targetFile; break;
                case InfoMode.DoneOnly: infoMessage = "Die Sicherung wurde erfolgreich erstellt"; break;
                default: infoMessage = null; break;
            }

            // Backups get a title with a dd.MM.yyyy HH:mm:ss timestamp so repeated backups stay
            // distinguishable; an export uses the plain title. The name goes into the info file,
            // not into the archive's file name.
            string zipName;
            switch (backupMode)
            {
                case BackupMode.Auto: zipName = String.Format("{0} (Sicherung {1:dd.MM.yyyy HH:mm:ss})", project.Title, DateTime.Now); break;
                case BackupMode.Manual: zipName = String.Format("{0} (Manuelle Sicherung {1:dd.MM.yyyy HH:mm:ss})", project.Title, DateTime.Now); break;
                default: zipName = project.Title; break;
            }

            string monthPath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
            string projectExtension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();

            string projectName = project.Name;
            string projectPath = monthPath + "\\" + projectName;
            string projectSource = projectPath + "\\" + projectName + "." + projectExtension;
            string noticedSource = projectPath + "\\noticed.csv";
            string tempDirectory = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary");
            // The info file and the database copy are staged in the temporary folder and deleted
            // only after a successful zip.
            string infoSource = tempDirectory + @"\exp.tmp";
            string dbTarget = tempDirectory + "\\" + projectName + "." + projectExtension;

            // When overwrite is false and the target exists, the user decides; a No returns false
            // without touching any file.
            bool doExport = true;
            if (!overwrite && File.Exists(targetFile))
            {
                doExport = ModuleContext.Instance.MessageBoxes.ShowQuestion("Möchten Sie die gewählte Datei überschreiben?") == DialogResult.Yes;
            }
            if (doExport)
            {
                // The database is copied before zipping, so the archive is built from a copy and
                // not from the live file.
                File.Copy(projectSource, dbTarget, true);

                // The info file holds two lines: the archive title and the project's last-changed
                // string.
                FileStream fs = new FileStream(infoSource, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(zipName);
                sw.WriteLine(project.LastChangedString);
                sw.Close();
                fs.Close();

                List<string> sources = new List<string>() { infoSource, dbTarget };

                // noticed.csv is included only when it exists and is not empty; machinecom.db only
                // when it exists.
                FileInfo noticedInfo = new FileInfo(noticedSource);
                if (noticedInfo.Exists && noticedInfo.Length > 0)
                {
                    sources.Add(noticedSource);
                }

                string machineCopy = monthPath + "\\" + projectName + "\\" + "machinecom.db";
                if (File.Exists(machineCopy))
                {
                    sources.Add(machineCopy);
                }


                string[] ssource = sources.ToArray();
                string ttarget = targetFile;

                // erstelle nun eine Monitorleiste
                Monitor monitor = new Monitor();
                // The monitor maximum grows by six per file plus three; for example, four sources
                // give 3 + 6 × 4 = 27 steps.
                monitor.Init("Datei wird erstellt: " + ttarget, 3 + 6 * ssource.Length, ModuleContext.Instance.Host.Form);
                // If zipping fails, the method returns false and the staged temporary files are
                // left in place.
                if (ZipUtil.ZipFilesMonitored(monitor, ttarget, ssource))
                {
                    File.Delete(infoSource);
                    File.Delete(dbTarget);
                    Out.WriteLine("PorjectControl.Export", "Backup for " + project.Name + " created: " + targetFile);

                    if (infoMessage != null)
                    {
                        ModuleContext.Instance.MessageBoxes.LogInfo(this, infoMessage);
                    }
                    return true;
                }
            }
            // Reached when the user refused to overwrite or zipping failed.
            return false;
        }

        #endregion

        #region Backup

        /// <summary>
        /// Always overwrites the target and shows only the short confirmation message.
        /// </summary>
        public void Backup(CSProject project, BackupMode mode)
        {
            string targetFile = null;

            switch (mode)
            {
                // Auto produces a target only when auto-backup is enabled and passes the
                // configured count; Manual passes -1. Export and any other mode produce no target,
                // so nothing is written.
                case BackupMode.Auto: if (autoBackup) targetFile = project.GetNextBackupName(false, autoBackupCount); break;
                case BackupMode.Manual: targetFile = project.GetNextBackupName(false, -1); break;
                default: targetFile = null; break;
            }

            // With no target, ExportProject is never reached, so disabled auto-backup opens no
            // file dialog.
            if (targetFile != null)
            {
                ExportProject(project, targetFile, true, InfoMode.DoneOnly, mode);
            }

        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Check if configurátor is open
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        private bool IsConfiguratorOpen(Form parent, CSProject project = null, bool forceClose = false)
        {
            // Returns true when the caller must stop. With no project given, any open championship
            // counts; with a project, only one with the same Name.
            if (ChampionshipControl.IsOpened)
            {
                if (project == null || project.Name == ChampionshipControl.Instance.ProjectInfo.Name)
                {
                    // With forceClose, the user may close the open championship; after the silent
                    // close and a garbage collection, the result is true if a configurator still
                    // exists.
                    if (forceClose)
                    {
                        if (ModuleContext.Instance.MessageBoxes.ShowQuestionCancelOption(parent,
                            project == null ? "Es ist bereits eine Meisterschaft geöffnet." + "\n" + ChampionshipControl.Instance.ProjectInfo.Title + " schließen?" :
                            "Die Meisterschaft ist bereit geöffnet. Soll diese geschlossen werden?"
                        ) == DialogResult.Yes)
                        {
                            ChampionshipControl.Configurator.SilentExitMode = true;
                            ChampionshipControl.Configurator.Close();
                            GC.Collect();
                            // A non-null Configurator after Close means it did not go away, so the
                            // caller is still blocked.
                            return ChampionshipControl.Configurator != null;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    // Without forceClose, the user is only warned and the caller is blocked.
                    ModuleContext.Instance.MessageBoxes.ShowWarning(parent,
                        project == null ? "Es ist bereits eine Meisterschaft geöffnet:" + "\n" + "   " + ChampionshipControl.Instance.ProjectInfo.Title + "\n" + "Bitte schließen Sie zuerst die offene Meisterschaft." :
                        "Die Meisterschaft ist bereits geöffnet, bitte schließen Sie diese zuerst.");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Callers trim before this check, so a title of only whitespace becomes empty and is
        /// rejected; duplicate titles are not checked.
        /// </summary>
        private bool IsTitleOK(Form parent, string text)
        {
            if (text.Equals(String.Empty))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(parent, "Geben Sie einen Titel an!");
                return false;
            }
            return true;
        }

        #endregion
    }
}
