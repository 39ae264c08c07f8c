/*
 * Shows any control as a fixed modal dialog sized to that control and owned by the host form when
 * one is available.
 */
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager
{
    /// <summary> Zeigt ein Panel (z.B. das ImportPanel) als eigenen Dialog. </summary>
    public class PanelDialog : Form
    {
        public PanelDialog()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        public DialogResult ShowPanel(Control panel, string title)
        {
            this.Text = title;
            // The client area takes the panel's size before Fill docking, so a 460 by 118
            // ImportPanel gives a 460 by 118 client area.
            this.ClientSize = new Size(panel.Width, panel.Height);
            panel.Dock = DockStyle.Fill;
            this.Controls.Add(panel);
            IWin32Window owner = ModuleContext.Instance?.Host?.Form;
            return this.ShowDialog(owner);
        }
    }
}
