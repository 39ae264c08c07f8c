using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Settings {
    using de.allalia.Framework.Modules;
    using db;

    /// <summary>
    /// The module manager.
    /// </summary>
    public class ModuleContext : IModule {

        /// <summary>
        /// Kept separate from the database version; this is what the Version property reports to
        /// the host.
        /// </summary>
        private const string APPLICATION_VERSION = "1.000";

        /// <summary>
        /// The newest version of the CS database.
        /// </summary>
        public const int NEWEST_SETTINGS_DB_VERSION = 2003;

        /// <summary>
        /// Stays null until Connect runs, so Settings returns null before that.
        /// </summary>
        private SettingsDatabaseConnection settingsConnection;

        /// <summary>
        /// Stores the ISW module host instance.
        /// </summary>
        private IModuleHost host;

        /// <summary>
        /// The one and only instance of the settings module
        /// </summary>
        private static ModuleContext instance;

        /// <summary>
        /// Created once and reused, so callers of GetNavLinks hold the same list instance that gets
        /// cleared on each call.
        /// </summary>
        private NavLinkItemList links;

        /// <summary>
        /// Returns the database connection to the settings database.
        /// </summary>
        public SettingsDatabaseConnection Settings => settingsConnection;


        /// <summary>
        /// Returns the ISW module host instance based on the defined interface.
        /// </summary>
        public IModuleHost Host {
            get => host;
            set {
                // The setter dereferences value.Form, so assigning null throws here and not later.
                host = value;
                // Message boxes are rebuilt on each assignment so they always parent to the
                // current host form.
                hostMessageBoxes = new de.allalia.Libraries.IO.Output.MessageBoxes(host.Form, de.allalia.Libraries.Properties.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString());
            }
        }



        /// <summary>
        /// The constructor of the module manager.
        /// </summary>
        public ModuleContext() {
            // Each construction overwrites the static instance, so Instance returns the most
            // recently created module.
            instance = this;
        }

        /// <summary>
        /// The ID of the module.
        /// </summary>
        public string ID => "MOD_SET#1.0";

        /// <summary>
        /// The version of the module.
        /// </summary>
        public string Version => APPLICATION_VERSION;

        /// <summary>
        /// The name of the module.
        /// </summary>
        public string Name => "Einstellungen";

        /// <summary>
        /// The title of the module to be displayed in the Host application.
        /// </summary>
        public string DisplayTitle => "Einstellungen";

        /// <summary>
        /// The tooltip text of the module.
        /// </summary>
        public string TooltipText => "Einstellungen";

        /// <summary>
        /// The icon of the module
        /// </summary>
        public Image Image => SystemIcons.Application.ToBitmap();

        /// <summary>
        /// The group in which the module is embedded.
        /// </summary>
        public de.allalia.Framework.Modules.Group.ID Group => de.allalia.Framework.Modules.Group.ID.TOOLS;

        /// <summary>
        /// Sends a message to the module.
        /// </summary>
        public object SendMsg(ModuleMsgType msgtype, object msg) {
            return (null);
        }

        /// <summary>
        /// Getter for the one and only instance of this module.
        /// </summary>
        public static ModuleContext Instance => instance;


        /// <summary>
        /// Internal: Creates the module links.
        /// </summary>
        /// <returns>
        /// The (emptied) list of links.
        /// </returns>
        private NavLinkItemList GetLinks() {
            // Lazily created on first use; later calls clear the same list instead of allocating a
            // new one.
            if (links == null) {
                links = new NavLinkItemList();
            } else {            
                links.Clear();
            }
            return links;
        }

        /// <summary>
        /// "Getter" method for the links provided by the module.
        /// </summary>
        /// <seealso cref="NavLinkItem"/>
        public NavLinkItemList GetNavLinks() {
            return GetLinks();
        }

        /// <summary>
        /// "Getter" method for the view of the module.
        /// </summary>
        public Form GetView() {
            // Callers must not request a view from this module; this always throws.
            throw new System.Exception("The method or operation is not implemented.");
        }    

        /// <summary>
        /// Method to inform the module about links hapening.
        /// </summary>
        public object LinkClicked(NavLinkItem item) {
            return (null);
        }

        /// <summary>
        /// Method to inform the module about a double click.
        /// </summary>
        public object DoubleClicked() {
            return (null);
        }

        /// <summary>
        /// The display name of the module.
        /// </summary>
        public override string ToString() {
            return (Name);
        }

        /// <summary>
        /// Stays null until Host is assigned; HostMessageBoxes falls back to an unparented instance
        /// in the meantime.
        /// </summary>
        private de.allalia.Libraries.IO.Output.MessageBoxes hostMessageBoxes;

        /// <summary>
        /// Returns the <see cref="de.allalia.Libraries.IO.Output.MessageBoxes"/> for more interactive user dialogs.
        /// </summary>
        public de.allalia.Libraries.IO.Output.MessageBoxes HostMessageBoxes =>
            hostMessageBoxes ?? new de.allalia.Libraries.IO.Output.MessageBoxes(null, de.allalia.Libraries.Properties.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString());

        /// <summary>
        /// connects the database of the settings module.
        /// </summary>
        /// <returns></returns>
        public bool Connect() {
            // A fresh connection object replaces any earlier one on each Connect call.
            settingsConnection = new SettingsDatabaseConnection(this);
            if (settingsConnection.Connect()) {
                // Schema upgrades run only after a successful connection, and before Connect
                // reports success.
                SettingsDatabaseUpdater sdu = new SettingsDatabaseUpdater(settingsConnection);
                sdu.SetUp();
            } else {
                // On failure settingsConnection is still set but has no open Connection, so
                // Settings is not usable.
                return false;
            }

            return true;
        }

        /// <summary>
        /// disconnects the database of the settings module.
        /// </summary>
        public void Disconnect() {
            settingsConnection?.Disconnect();
        }
    }
}
