/*
 * Exposes licence management as a host module, with fixed identity properties, a navigation list,
 * and click handling that opens UI.LicenceManager. Host must be set before any link is clicked,
 * because both the checks and the dialogs use Host.Form. Both links pass the same gate: the host's
 * MDI area may hold nothing but a start page. DoubleClicked sends a manager click through the same
 * path.
 */
using de.allalia.Framework.Modules;

namespace de.allalia.Framework.Licence
{

	/// <summary>
	/// Modul-Klasse
	/// </summary>
    public class ModuleContext : IModule
	{
		/// <summary>
		/// Returned by the Version property.
		/// </summary>
		private const string APPLICATION_VERSION = "3.000";

		/// <summary>
		/// Meldungsserver
		/// </summary>
		public Modules.IModuleHost Host { set; get; }

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ModuleContext()
		{
		}
		/// <summary>
		/// ID
		/// </summary>
		public string ID { get { return "MOD_1020_LIC"; } }
		/// <summary>
		/// Versionsnummer
		/// </summary>
		public string Version { get { return APPLICATION_VERSION; } }
		/// <summary>
		/// Name des Moduls
		/// </summary>
		public string Name { get { return "Lizenzverwaltung"; } }
		/// <summary>
		/// Fenstertitel
		/// </summary>
        public string DisplayTitle { get { return "Lizenz- verwaltung"; } }
		/// <summary>
		/// Tooltip-Text
		/// </summary>
		public string TooltipText { get { return "Startet die Lizenzverwaltung"; } }
		/// <summary>
		/// NavLink Image
		/// </summary>
        public System.Drawing.Image Image { get { return Properties.Resources.licence; } }
		/// <summary>
		/// Group ID
		/// </summary>
		public Modules.Group.ID Group { get { return Modules.Group.ID.Application; } }

		/// <summary>
		/// Takes no messages and returns null for every type.
		/// </summary>
		public object SendMsg(ModuleMsgType msgType, object msg)
		{
			return null;
		}

		public NavLinkItemList GetNavLinks()
		{
            // The list is created once and filled only while it is empty, so repeated calls return
            // the same three entries without adding duplicates.
            if (links == null)
			{
                links = new NavLinkItemList();
			}

            if (links.Count == 0)
			{
                links.AddItem(LINK_LIC_MGR);
                // The dummy entry goes between the manager link and the add link.
                links.AddDummy();
                links.AddItem(LINK_LIC_ADD);
			}

			return links;
		}

        public System.Windows.Forms.Form GetView()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public object LinkClicked(NavLinkItem item)
		{
			if (item != null)
			{
				// Links are matched by their text against the two constants, and other items are
				// ignored.
				if (item.Text.Equals(LINK_LIC_MGR) || item.Text.Equals(LINK_LIC_ADD))
				{
					// Opening is allowed only with at most one MDI child, that child titled
					// "Startseite", and no child whose Tag is an IModule. For example, two open
					// children are blocked, and a single "Startseite" tagged with an IModule is
					// blocked as well.
					bool enable = (Host.Form.MdiChildren.Length <= 1);

					if (enable && Host.Form.MdiChildren.Length == 1)
						enable = (Host.Form.MdiChildren[0].Text == "Startseite");

					if (enable)
					{
						foreach (System.Windows.Forms.Form child in Host.Form.MdiChildren)
						{
							if (child.Tag is IModule)
							{
								enable = false;
								break;
							}
						}
					}

					if (enable)
					{
						if (item.Text.Equals(LINK_LIC_MGR))
							Start();
						else if (item.Text.Equals(LINK_LIC_ADD))
							AddLicence();
					}
					else
					{
						// The refusal is shown over the host form, with the manager link text as
						// its caption.
						System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)Host.Form, "Schließen Sie bitte alle Fenster\nbevor Sie den Lizenz-Manager öffnen.", LINK_LIC_MGR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					}
				}
			}

			return null;
		}

		public object DoubleClicked()
		{
			// A made-up item carrying the manager text sends the double-click through the same
			// window checks.
			NavLinkItem item = new NavLinkItem();
			item.Text = LINK_LIC_MGR;
			LinkClicked(item);

			return null;
		}

		private const string LINK_LIC_MGR = "Lizenz-Manager";
		private const string LINK_LIC_ADD = "Lizenz hinzufügen";

		private NavLinkItemList links;

		private void Start()
		{
			// The manager is disposed when the dialog closes.
			using (var lm = new UI.LicenceManager())
			{
				lm.ShowDialog(Host.Form);
			}
		}

		private void AddLicence()
		{
			using (var lm = new UI.LicenceManager())
			{
				// The host form is passed as the owner, and the manager is disposed afterwards.
				lm.AddLicence(this.Host.Form);
			}
		}

		public override string ToString()
		{
			return Name;
		}

	}
}
