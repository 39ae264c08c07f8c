/*
 * Registers the record-list module with a module host and opens its editing window on demand. The
 * constructor creates a data source from the licence number, connects it, and stores the instance
 * in ApplicationProperties under APPLICATION_ID. GetInstance reads that entry back, so later calls
 * reuse the stored module instead of building a new one. The host shows the single link from
 * GetNavLinks; clicking it, or double-clicking the module, leads through LinkClicked to GetView.
 * GetView and GetWindow keep one cached ListEdit form built over the shared data source and
 * rebuild it once it has been disposed.
 */
using de.allalia.ChampionSeries.Modules.RecordList.Control;
using de.allalia.ChampionSeries.Modules.RecordList.View;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.RecordList
{
    public class ModuleContext : IModule
    {
        #region constanten
        // -----------------------------------------------------------------
        // constanten
        // -----------------------------------------------------------------

        private const string APPLICATION_VERSION = "1.000";
        /// <summary>
        /// Key for the ApplicationProperties entry and the value returned by ID, so changing it
        /// also changes which stored instance GetInstance finds.
        /// </summary>
        public const string APPLICATION_ID = "MOD_HVAL#1.0";
        public const string APPLICATION_NAME = "Rekordliste";
        #endregion

        #region fields
        // -----------------------------------------------------------------
        // member variables
        // -----------------------------------------------------------------
        private IModuleHost host;
        /// <summary>
        /// Cached window, shared by GetView and GetWindow; it is replaced only when null or
        /// disposed.
        /// </summary>
        private ListEdit listEditForm;
        /// <summary>
        /// Created and connected once in the constructor; every ListEdit built by GetWindow
        /// receives this same instance.
        /// </summary>
        private readonly HighValDataSource dataSource;
        #endregion


        public IModuleHost Host { get => host; set => host = value; }

        public HighValDataSource DataSouce { get => dataSource; }


        // -----------------------------------------------------------------
        // Konstruktor
        // -----------------------------------------------------------------
        public ModuleContext(string sLicenceNumber)
        {
            dataSource = new HighValDataSource(sLicenceNumber);

            // Connect runs before the instance is stored, so if it throws, the constructor aborts
            // and nothing is registered under APPLICATION_ID.
            dataSource.Connect();

            ApplicationProperties.Set(APPLICATION_ID, this);
        }

        // ->MOD<-
        // -----------------------------------------------------------------
        public static ModuleContext GetInstance(IModuleHost host,
                                                string sLicenceNumber)
        {
            // The 'as' cast yields null both when nothing is stored and when the stored object is
            // not a ModuleContext; either case creates a new module.
            ModuleContext instance = ApplicationProperties.Get(APPLICATION_ID) as ModuleContext;
            if (instance == null)
            {
                // Host is assigned only here, so a later call with a different host still returns
                // the first instance with its original host.
                instance = new ModuleContext(sLicenceNumber)
                {
                    Host = host
                };

                ApplicationProperties.Set(APPLICATION_ID, instance);
            }

            return instance;
        }

        #region IModule
        // -----------------------------------------------------------------
        // Properties
        // -----------------------------------------------------------------

        /// <summary>
        /// siehe IModule
        /// </summary>
        public string ID
        {
            get
            {
                return APPLICATION_ID;
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public string Version
        {
            get
            {
                return APPLICATION_VERSION;
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public string Name
        {
            get
            {
                return APPLICATION_NAME;
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                return "Rekordliste";
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public string TooltipText
        {
            get
            {
                return "Startet die Verwaltung der Rekordliste";
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public Image Image
        {
            get
            {
                // The module supplies no image.
                return null;
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public de.allalia.Framework.Modules.Group.ID Group
        {
            get
            {
                return de.allalia.Framework.Modules.Group.ID.Lists;
            }
        }

        // -----------------------------------------------------------------
        // Methods
        // -----------------------------------------------------------------

        /// <summary>
        /// siehe IModule
        /// </summary>
        public object SendMsg(ModuleMsgType msgType,
                              object        msg)
        {
            // Every message type is ignored and null is returned.
            return null;
        }



        // ->MOD<-
        // -----------------------------------------------------------------
        private const string LINK_HIGH_VAL = "Rekordliste";
        private NavLinkItemList links;


        // ->MOD<-
        // -----------------------------------------------------------------
        public NavLinkItemList GetNavLinks()
        {
            // The list is created on the first call and filled only while empty, so repeated calls
            // return the same list without duplicate links.
            if (links == null)
            {
                links = new NavLinkItemList();
            }

            if (links.Count == 0)
            {
                links.AddItem(LINK_HIGH_VAL);
            }

            return links;
        }

        // ->MOD<-
        // -----------------------------------------------------------------
        public Form GetView()
        {
            // Unlike GetWindow, this also checks Disposing before handing off to GetWindow.
            if (listEditForm == null || listEditForm.Disposing || listEditForm.IsDisposed)
            {
                listEditForm = GetWindow();
            }
            return listEditForm;
        }


        // ->MOD<-
        // -----------------------------------------------------------------
        public object LinkClicked(NavLinkItem item)
        {
            // click on our left hand file link?
            if (item.Text.Equals(LINK_HIGH_VAL))
            {
                // The link text must equal LINK_HIGH_VAL exactly; any other link is ignored, and
                // null is returned in both cases.
                GetView();
            }
            return null;
        }


        // ->MOD<-
        // -----------------------------------------------------------------
        public object DoubleClicked()
        {
            // A synthetic link with the module's own text, so a double click follows the same path
            // as clicking the nav link.
            NavLinkItem item = new NavLinkItem
            {
                Text = LINK_HIGH_VAL
            };

            return LinkClicked(item);
        }

        // ->MOD<-
        /// <summary>
        /// einfach nur die Bezeichnung liefern
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion IModule


        /// <summary>
        /// Builds a new ListEdit over the shared data source only when no form exists or the cached
        /// one is disposed; otherwise it returns the cached form.
        /// </summary>
        public ListEdit GetWindow()
        {
            if (listEditForm == null || listEditForm.IsDisposed)
            {
                listEditForm = new ListEdit(dataSource);
            }
            return listEditForm;
        }


    }
}
