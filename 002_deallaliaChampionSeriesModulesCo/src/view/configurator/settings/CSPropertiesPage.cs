/*
 * Builds a settings dialog with a category list on the left and the chosen category's panel on the
 * right. Each ISettingsContentPanel passed to AddPanel gets one list entry at the same index, so a
 * list index is also an index into panels. Selecting an entry moves that panel into the content
 * area and calls its LoadSettings. OK calls SaveSettings on every registered panel, including ones
 * that were never shown. The dialog disposes all panels itself, because a panel that is not
 * currently shown is not in its control tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings
{
	/// <summary>
	/// Einstellungsdialog der Meisterschaft: links die Kategorien, rechts das Panel
	/// (ISettingsContentPanel) der gewählten Kategorie. "OK" speichert alle geladenen Panels.
	/// </summary>
	public class CSPropertiesPage : Form
	{
		/// <summary>
		/// Runs parallel to lbCategories.Items: entry i here is the panel for list entry i.
		/// Categories_SelectedIndexChanged relies on this.
		/// </summary>
		private readonly List<ISettingsContentPanel> panels = new List<ISettingsContentPanel>();
		private readonly ListBox lbCategories;
		private readonly Panel pContent;
		private readonly Button btOK;
		private readonly Button btCancel;

		public CSPropertiesPage()
		{
			this.lbCategories = new ListBox { Dock = DockStyle.Left, Width = 160, IntegralHeight = false };
			this.pContent = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
			Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			this.btOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(90, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
			this.btCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(90, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
			pButtons.Controls.Add(this.btOK);
			pButtons.Controls.Add(this.btCancel);
			// Buttons are placed relative to the strip's right edge at its current width and
			// anchored right, so once docking widens the strip they keep that distance to the
			// edge.
			this.btCancel.Location = new Point(pButtons.Width - 100, 7);
			this.btOK.Location = new Point(pButtons.Width - 196, 7);

			// Docking handles later-added controls first. pButtons takes the bottom strip, the
			// list box takes the left side of the remaining height, and pContent fills the rest.
			this.Controls.Add(this.pContent);
			this.Controls.Add(this.lbCategories);
			this.Controls.Add(pButtons);

			this.Text = "Einstellungen";
			this.Size = new Size(760, 480);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

			// Registration order is both the list order and the order in which OK_Click saves the
			// panels.
			this.AddPanel(new Contents.ConfigGeneral());
			this.AddPanel(new Contents.ConfigPathes());

			this.lbCategories.SelectedIndexChanged += this.Categories_SelectedIndexChanged;
			this.btOK.Click += this.OK_Click;
			// Setting index 0 after the handler is attached makes the first panel show and load at
			// once. Set earlier, the content area would start empty.
			if (this.lbCategories.Items.Count > 0)
			{
				this.lbCategories.SelectedIndex = 0;
			}
		}

		private void AddPanel(ISettingsContentPanel panel)
		{
			this.panels.Add(panel);
			this.lbCategories.Items.Add(panel.GetCategory());
		}

		private void Categories_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = this.lbCategories.SelectedIndex;
			if (index < 0) return;

			ISettingsContentPanel panel = this.panels[index];
			Control control = (Control)panel;
			// Clear detaches the previous panel without disposing it, so its controls and loaded
			// values survive for a later selection and for saving.
			this.pContent.Controls.Clear();
			control.Dock = DockStyle.Fill;
			this.pContent.Controls.Add(control);
			// Called on every selection of the panel, so a panel must tolerate repeated loads;
			// ConfigGeneral ignores all but the first.
			panel.LoadSettings();
		}

		private void OK_Click(object sender, EventArgs e)
		{
			// Runs before the dialog closes with OK. Panels whose LoadSettings never ran are still
			// called, and ConfigGeneral returns early in that case.
			foreach (ISettingsContentPanel panel in this.panels)
			{
				panel.SaveSettings();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Panels that are not currently inside pContent are not disposed with the form's
				// own controls, so every registered panel is disposed here.
				foreach (ISettingsContentPanel panel in this.panels)
				{
					((Control)panel).Dispose();
				}
				this.panels.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
