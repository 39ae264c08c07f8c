using de.allalia.Framework.Modules;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Certification
{
    /// <summary>
    /// Modul Urkunden-Designer: der Link "Urkunden-Designer starten" liefert das Designer-Fenster,
    /// das der Host als MDI-Child anzeigt.
    /// </summary>
    public class ModuleContext : IModule
    {
        #region constanten
        // -----------------------------------------------------------------
        // constanten
        // -----------------------------------------------------------------

        private const string APPLICATION_VERSION = "1.000";
        public const string APPLICATION_ID = "MOD_UKD#1.0";
        public const string APPLICATION_NAME = "Urkunden-Designer";
        public const string LINK_DESIGNER = "Urkunden-Designer starten";
        #endregion

        #region fields
        // -----------------------------------------------------------------
        // member variables
        // -----------------------------------------------------------------
        private IModuleHost host;
        private DesignerForm designerForm;
        private NavLinkItemList links;
        #endregion

        public IModuleHost Host { get => host; set => host = value; }

        /// <summary>
        /// Reduzierte Fassung (VMReport): nur die Felder der Einzelurkunden.
        /// </summary>
        public bool ReducedVersion { get; set; }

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
                return APPLICATION_NAME;
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public string TooltipText
        {
            get
            {
                return "Startet den Designer für Urkunden-Vorlagen";
            }
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public Image Image
        {
            get
            {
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
                return de.allalia.Framework.Modules.Group.ID.TOOLS;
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
            return null;
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public NavLinkItemList GetNavLinks()
        {
            if (links == null)
            {
                links = new NavLinkItemList();
                links.AddItem(LINK_DESIGNER);
            }
            return links;
        }

        /// <summary>
        /// Das Designer-Fenster; ein geschlossenes wird neu angelegt.
        /// </summary>
        public Form GetView()
        {
            if (designerForm == null || designerForm.IsDisposed)
            {
                designerForm = new DesignerForm(ReducedVersion);
            }
            return designerForm;
        }

        /// <summary>
        /// "Urkunden-Designer starten" liefert das Designer-Fenster, andere Links null.
        /// </summary>
        public object LinkClicked(NavLinkItem item)
        {
            if (item.Text == LINK_DESIGNER)
            {
                return GetView();
            }
            return null;
        }

        /// <summary>
        /// siehe IModule
        /// </summary>
        public object DoubleClicked()
        {
            NavLinkItem item = new NavLinkItem
            {
                Text = LINK_DESIGNER
            };

            return LinkClicked(item);
        }

        /// <summary>
        /// einfach nur die Bezeichnung liefern
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion IModule
    }
}
