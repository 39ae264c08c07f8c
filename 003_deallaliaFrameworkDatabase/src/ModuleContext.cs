/*
 * Plugs the database module into the host's module framework through IModule. It reports its
 * identity, group and icon, offers one navigation link that opens the database configuration
 * dialog, and answers host messages. The constructor stores itself as Instance, so Instance refers
 * to the most recently constructed module. On the connect-timer message it lazily creates one
 * SQLServerConnection, publishes it as an application property and returns the result of a
 * connection attempt.
 */
using de.allalia.Framework.Database.Properties;
using de.allalia.Framework.Database.SQLServer;
using de.allalia.Framework.Database.SQLServer.View;
using de.allalia.Framework.Modules;
using de.allalia.Framework.Modules.Group;
using de.allalia.Libraries.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Framework.Database
{
    public class ModuleContext : IModule
    {
        private const string APPLICATION_VERSION = "3.001";
        private static ModuleContext instance;
        private SQLServerConnection sqlConnection;
        private IModuleHost host;
        private readonly NavLinkItemList navLinkItemList = new NavLinkItemList();
        private const string NAV_LINK_CONFIG = "Datenbank-Konfiguration";

        public static ModuleContext Instance
        {
            get
            {
                return instance;
            }
        }

        public ModuleContext()
        {
            instance = this;
        }

        ~ModuleContext()
        {
        }

        public IModuleHost Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

        public string ID
        {
            get
            {
                return "FRM_2000_DATA";
            }
        }

        public string Version
        {
            get
            {
                return APPLICATION_VERSION;
            }
        }

        public string Name
        {
            get
            {
                return "JobbookTool - Datenbank";
            }
        }

        public string DisplayTitle
        {
            get
            {
                return "Datenbank";
            }
        }

        public string TooltipText
        {
            get
            {
                return "JobbookTool - Datenbank-Konfiguration";
            }
        }

        public Image Image
        {
            get
            {
                return Resources.database_gear_blue64;
            }
        }

        public ID Group
        {
            get
            {
                return de.allalia.Framework.Modules.Group.ID.DATABASE;
            }
        }

        /// <summary>
        /// For CONNECT_TIMER_ELAPSED, msg must be a ConnectionType or the cast throws; the
        /// connection object is created and published once and reused on later ticks.
        /// APPLICATION_CLOSING returns true, and any other message returns null.
        /// </summary>
        public object SendMsg(ModuleMsgType msgType, object msg)
        {
            switch (msgType)
            {
                case ModuleMsgType.CONNECT_TIMER_ELAPSED:
                    if (sqlConnection == null)
                    {
                        sqlConnection = new SQLServerConnection();
                        // This key matches PropertyNames.CONNECTION_OBJECT.
                        ApplicationProperties.Set("de.allalia.Framework.Database.ConnectionObject", sqlConnection);
                    }
                    return sqlConnection.TryConnect((ConnectionType)msg);
                case ModuleMsgType.APPLICATION_CLOSING:
                    return true;
            }
            return null;
        }

        /// <summary>
        /// Adds the configuration link only on the first call, so repeated calls return the same
        /// single-entry list.
        /// </summary>
        public NavLinkItemList GetNavLinks()
        {
            if (navLinkItemList.Count == 0)
            {
                navLinkItemList.AddItem(NAV_LINK_CONFIG);
            }
            return navLinkItemList;
        }

        public object LinkClicked(NavLinkItem item)
        {
            if (item.Text == NAV_LINK_CONFIG)
            {
                return GetConfigView();
            }
            return null;
        }

        public object DoubleClicked()
        {
            return GetConfigView();
        }

        public Form GetView()
        {
            return null;
        }

        /// <summary>
        /// Shows the configuration dialog modally over the host's form and returns null once it
        /// closes, so Host must be set before a click arrives.
        /// </summary>
        private object GetConfigView()
        {
            new DBConfigForm().ShowDialog(Host.Form);
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
