using System;
using System.Linq;
using System.Text;
using de.allalia.Framework;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Modules;
using de.allalia.Libraries;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.IO.Output;
using de.allalia.Libraries.Utils;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.InterOp;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Settings;
using de.allalia.ChampionSeries.Modules.Settings.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager;
using de.allalia.Framework.Licence.Data;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Timers;
using System.IO;

namespace de.allalia.ChampionSeries.Modules.Configurator
{
    /// <summary>
    /// Module class for MOD_CNF with version 1.0.
    /// </summary>
    public class ModuleContext : IModule
    {
        #region constants

        /// <summary>
        /// Kept without the first dot; Version and ApplicationVersion insert one after the first
        /// character, so "6111.0" is shown as "6.111.0". Init writes this value to the settings
        /// whenever the stored one differs.
        /// </summary>
        private const string APPLICATION_VERSION = "6111.0";
        private const string DEVELOPMENT_PERIOD = "2027";
        private const string CC_NAME = "VM-Champion";

        #endregion

        #region attributes

        private string _version;

        #endregion

        #region version

        public string ApplicationDevPeriod
        {
            get
            {
                return ModuleContext.DEVELOPMENT_PERIOD;
            }
        }

        public string ApplicationVersion
        {
            get
            {
                // Read once and cached; an empty string counts as not loaded yet, so it is read
                // again.
                if (_version == null || _version == "")
                {
                    this._version = Settings.GetString(PublicConstants.Settings.Names.CS_VERSION, PublicConstants.Settings.DefaultValues.CS_VERSION);

                    // Insert(1, ".") throws on an empty string, so this needs a stored version of
                    // at least one character, which Init writes before this is read.
                    this._version = this._version.Insert(1, ".");
                }
                return this._version;
            }
        }

        public string ApplicationFullVersion
        {
            get
            {
                string a = null;
                try
                {
                    a = this.ApplicationVersion;

                    // Appends the database version only while a database connection exists, giving
                    // "6.111.0" plus "." plus the DBVersion setting.
                    a = a + ((DBAccess.Connection == null) ? "" : "." + DBAccess.Settings.GetString("DBVersion"));
                    return a;
                }
                catch
                {
                    // If the database lookup fails, the version read so far is returned; if
                    // nothing was read, ApplicationVersion is tried again and may throw from here.
                    if (String.IsNullOrEmpty(a))
                        return this.ApplicationVersion;
                    return a;
                }
            }
        }

        #endregion

        #region applicationname

        public string ApplicationName
        {
            get
            {
                // Checked in this order; "ERROR" is returned when the configured application name
                // matches none of the three.
                if (IsChampionClub)
                    return "ChampionClub";
                else if (IsChampionShot)
                    return "ChampionShot";
                else if (IsVMReport)
                    return "VMReport";
                else
                    return "ERROR";
            }
        }


        public bool IsChampionShot
        {
            get
            {
                // Case-insensitive compare of the configured name; ToString throws if the property
                // is missing.
                return ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString().ToLower().Equals("championshot");
            }
            
            
        }

        public bool IsChampionClub
        {
            get
            {
                return ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString().ToLower().Equals("championclub");
            }
        }

        public bool IsVMReport
        {
            get
            {
                string value = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
                // Both spellings of the name are accepted.
                return value.ToLower().Equals("vm-report") || value.ToLower().Equals("vmreport");
            }
        }

        public bool IsAssosiationVersion
        {
            get
            {
                // True only for the association licence type.
                return LicenceHost.CurrentLicence.LicenceType == LicenceType.ASSOCIATION;
            }
        }

        #endregion

        /// <summary>
        /// Host to which this module is loaded.
        /// </summary>
        public IModuleHost Host { get; set; }

        /// <summary>
        /// Gets the singleton instance of this module.
        /// </summary>
        public static ModuleContext Instance { get; private set; }

        /// <summary>
        /// Null until Init takes it from the Settings module.
        /// </summary>
        public SettingsDatabaseConnection Settings { get; private set; }

        public bool Inited { get; private set; }

        public ColorControl ColorControl { get; }

        /// <summary>
        /// Funktionen des Hauptprogramms (z.B. die Update-Prüfung), die der Host setzt.
        /// </summary>
        public ChampionShotFunctions ChampionShotFunctions { get; } = new ChampionShotFunctions();

        private StatusBarWorker statusBarWorker;
        public StatusBarWorker StatusBarWorker
        {
            get
            {
                // Created on first access and kept for the lifetime of the module.
                if (statusBarWorker == null)
                {
                    statusBarWorker = new StatusBarWorker();
                }
                return statusBarWorker;
            }
        }



        public ProjectControl ProjectControl { get; private set; }

        private MessageBoxes messageBoxes;
        public MessageBoxes MessageBoxes
        {
            get
            {
                if (messageBoxes == null)
                {
                    // Created on first access with the configurator form as owner; the setter can
                    // replace or reset the instance.
                    messageBoxes = new MessageBoxes(ChampionshipControl.Configurator, ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString());
                }
                return messageBoxes;
            }
            set
            {
                messageBoxes = value;
            }
        }

        private MessageBoxes hostMessageBoxes;
        public MessageBoxes HostMessageBoxes
        {
            get
            {
                // Bound to Host.Form on first access, so Host must already be set by then.
                if (hostMessageBoxes == null)
                {
                    hostMessageBoxes = new MessageBoxes(Host.Form, ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString());
                }
                return hostMessageBoxes;
            }
        }

        private WaitingForm _waitingForm;
        public WaitingForm WaitingForm
        {
            get
            {
                // A closed form is disposed, so a new one is created instead of returning the dead
                // instance.
                if (_waitingForm == null || _waitingForm.IsDisposed)
                {
                    _waitingForm = new WaitingForm();
                }
                return _waitingForm;
            }
            set
            {
                _waitingForm = value;
            }
        }

        /// <summary>
        /// Prepares the settings, the licence file and the project list; GetNavLinks calls this
        /// until it succeeds.
        /// </summary>
        public bool Init()
        {
            // Must come first because every later step reads or writes these settings.
            this.Settings = global::de.allalia.ChampionSeries.Modules.Settings.ModuleContext.Instance.Settings;

            string licenceFolder = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Framework.Security.Licence.Path");
            string licence = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.UsedLicence").ToString();
            // Directory.GetFiles throws if the licence folder does not exist.
            string[] fileEntries = Directory.GetFiles(licenceFolder);
            // Only when the licence folder is empty: the licence in use is copied in under the
            // default DB_FILES name and that name is stored, so the copy cannot hit an existing
            // file.
            if (fileEntries.Length == 0)
            {

                string file = licenceFolder + "\\" + PublicConstants.Settings.DefaultValues.DB_FILES;

                if (File.Exists(licence))
                {
                    File.Copy(licence, file);
                    this.Settings.SetString(PublicConstants.Settings.Names.DB_FILES, PublicConstants.Settings.DefaultValues.DB_FILES);
                }
            }


            // Stores the current version when the stored one differs, so ApplicationVersion then
            // reads this build's version.
            if (!this.Settings.GetString(PublicConstants.Settings.Names.CS_VERSION, PublicConstants.Settings.DefaultValues.CS_VERSION).Equals(APPLICATION_VERSION))
            {
                this.Settings.SetString(PublicConstants.Settings.Names.CS_VERSION, ModuleContext.APPLICATION_VERSION);
                
                Out.WriteLine("##################################################");
                Out.WriteLine("##### Update CSVersion " + ModuleContext.APPLICATION_VERSION + "                  ##### ");
                Out.WriteLine("##################################################");
            }

            // Created only after the settings are set, which the project list depends on.
            ProjectControl = new ProjectControl();

            this.Inited = true;

            return this.Inited;
        }

        /// <summary>
        /// Creates a new instance of ModuleContext.
        /// </summary>
        public ModuleContext()
        {
            // Instance always points at the most recently constructed module.
            Instance = this;
            Inited = false;
            ColorControl = new ColorControl();
        }

        #region IModule members

        /// <summary>
        /// Gets the ID of the module. The string is supposed to have the format "MOD_XXX#Y.Z", 
        /// where XXX is an identifier consisting of uppercase chars and numbers, and Y.Z is the 
        /// version number of the module.
        /// </summary>
        public string ID
        {
            get { return "MOD_CNF#1.0"; }
        }

        /// <summary>
        /// Gets the version of the module.
        /// </summary>
        public string Version
        {
            // Same dotted form as ApplicationVersion, but taken from the constant rather than from
            // the settings.
            get { return APPLICATION_VERSION.Insert(1, "."); }
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        public string Name
        {
            get 
            { 
                if(IsChampionClub)
                    return CC_NAME;
                return "Meisterschaftsverwaltung";
            }
        }


        public string DisplayTitle
        {
            get 
            {
                if (IsChampionClub)
                    return CC_NAME;
                return "Meisterschafts- verwaltung"; 
            }
        }

        /// <summary>
        /// Gets the tooltip text of the module.
        /// </summary>
        public string TooltipText
        {
            get 
            {
                if (IsChampionClub)
                    return "Startet VM-Champion";
                return "Startet die Meisterschaftsverwaltung"; 
            }
        }

        /// <summary>
        /// Gets the image of the module.
        /// </summary>
        public Image Image
        {
            get
            { 
                object logoObj = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Logo");
                if(logoObj == null)
                    return Properties.Resources.assist;
                return (Image)logoObj;
            }
         }

        /// <summary>
        /// Gets the display group of this module. The module will appear in the module navigator in the section
        /// of its display group.
        /// </summary>
        public Group.ID Group
        {
            get { return de.allalia.Framework.Modules.Group.ID.PROJECTMANAGEMENT; }
        }

        /// <summary>
        /// Module message response. The host calls this method to send a message to the module. 
        /// The module can respond with a return value of any type. The content of the message, 
        /// i.e. the parameters of the method must be defined so that the sender and receiver know.
        /// </summary>
        /// <param name="msgtype">Message type. This can be a general type defined in the MessageType 
        /// enum, or a specific message as defined by the module.</param>
        /// <param name="msg">User message. Can be of any type and can be null, the content 
        /// and which type it is are defined by the module. Since this module does not respond to 
        /// messages, the value of this parameter does not matter in the first place.</param>
        /// <returns>Message response. The response of the module to the event received from the host,
        /// or null. The type and the semantics are defined by the module.</returns>
        public object SendMsg(ModuleMsgType msgtype, object msg)
        {
            // This module does not process any messages.
            return null;
        }

        private NavLinkItemList links;
        private const string LINK_MAS = "Meisterschaftsassistent";

        /// <summary>
        /// Gets the links contributed by this module.
        /// </summary>
        /// <returns>Link list</returns>
        public NavLinkItemList GetNavLinks()
        {
            // Initialises lazily; null is returned when Init fails.
            if (!Inited)
                if (!Init())
                    return null;

            // The list is reused and cleared on every call, so repeated calls do not pile up
            // entries.
            if (links == null)
                links = new NavLinkItemList();
            else
                links.Clear();

            // LinkClicked recognises this entry by its text; project entries start with a date, so
            // their text never equals it.
            links.AddItem(LINK_MAS);

            // Separator between the assistant link and the projects.
            links.AddDummy();

            // Projects are read from disk only once; later calls reuse the list.
            if(!ProjectControl.Inited)
                ProjectControl.ReadProjects();

            foreach (CSProject project in ProjectControl.Projects)
            {
                // Only projects that fit the current licence are listed.
                if (project.MatchesLicence())
                {
                    NavLinkItem item = new NavLinkItem()
                    {
                        Text = project.LastChanged.ToShortDateString() + "  " + project.Title,
                        ToolTipText = project.Title,
                        Tag = project
                    };
                    links.Add(item);
                }
            }
            
            return links;
        }

        /// <summary>
        /// Called when a link from this module was clicked on the NavLinkList
        /// </summary>
        /// <param name="item">Clicked link</param>
        /// <returns></returns>
        public object LinkClicked(NavLinkItem item)
        {
            // Compared by text, which has to stay identical to the text added in GetNavLinks.
            if (item.Text.Equals(LINK_MAS))
            {
                ProjectManager win = new ProjectManager();
                win.ShowDialog(Host.Form);
            }
            else
            {
                // Entries without a project in Tag, such as the separator, are ignored.
                CSProject project = item.Tag as CSProject;
                if (project == null)
                    return null;
                ProjectControl.OpenProject(project);
            }
            return null; // no error
        }

        public object DoubleClicked()
        {
            // The start screen preview is never shown in demo mode.
            if (LicenceHost.Instance.DemoHandler.IsEnabled())
                return null;

            StartscreenPreview win = new StartscreenPreview();
            win.ShowDialog(Host.Form);

            return null; // no error
        }

        /// <summary>
        /// Gets the view to display when the module is shown.
        /// </summary>
        /// <returns>The view of this module.</returns>
        public Form GetView()
        {
            // This module has no view of its own; every call throws.
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }
    }
}
