/*
 * Opens a maximized window themed from the shared module colors, with a person icon, whose whole
 * client area is one starter overview control; InitializeComponent runs first so the theme and
 * child control are applied on top of the designer setup.
 */
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.startermanager
{
    public class StarterManager : Form
    {
        private System.ComponentModel.IContainer components;

        public StarterManager()
        {
            InitializeComponent();
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;

            Icon = System.Drawing.Icon.FromHandle((Resources.vista_person).GetHicon());
            // Fill docking keeps the overview sized to the form, including when it opens
            // maximized.
            var StarterOverview = new StarterOverview() { Dock = DockStyle.Fill };
            this.Controls.Add(StarterOverview);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 600);
            this.Name = "StarterManager";
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Starterverwaltung";
            WindowState = FormWindowState.Maximized;
        }
    }
}
