/*
 * Start window showing the module image and title above a list of all championships.
 * Double-clicking a championship closes the window and opens it. The assistant button closes the
 * window and shows the ProjectManager modally over the host form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager
{
    /// <summary>
    /// Vorschau des Startbildschirms (Doppelklick auf das Modul): das Modulbild und die
    /// Meisterschaften der Lizenz; ein Doppelklick öffnet die Meisterschaft, "Neu" startet den
    /// Meisterschaftsassistenten.
    /// </summary>
    public class StartscreenPreview : Form
    {
        private readonly ListBox lbProjects;

        public StartscreenPreview()
        {
            PictureBox pbImage = new PictureBox { Dock = DockStyle.Top, Height = 96, SizeMode = PictureBoxSizeMode.Zoom, Image = ModuleContext.Instance.Image };
            Label lTitle = new Label
            {
                Dock = DockStyle.Top,
                Height = 30,
                Text = ModuleContext.Instance.DisplayTitle,
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter
            };
            this.lbProjects = new ListBox { Name = "lbProjects", Dock = DockStyle.Fill, IntegralHeight = false };
            Button btNew = new Button { Name = "btNew", Dock = DockStyle.Bottom, Height = 28, Text = "Meisterschaftsassistent..." };
            Button btClose = new Button { Name = "btClose", Dock = DockStyle.Bottom, Height = 28, Text = "Schließen", DialogResult = DialogResult.Cancel };

            // Docking runs in reverse order of adding. The Close button goes to the very bottom
            // with the assistant button above it, and the image to the top with the title beneath
            // it. The list fills the rest.
            this.Controls.Add(this.lbProjects);
            this.Controls.Add(lTitle);
            this.Controls.Add(pbImage);
            this.Controls.Add(btNew);
            this.Controls.Add(btClose);

            this.Text = ModuleContext.Instance.ApplicationName + " " + ModuleContext.Instance.ApplicationVersion;
            this.Size = new Size(420, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.CancelButton = btClose;

            foreach (CSProject project in ModuleContext.Instance.ProjectControl.Projects)
            {
                // The items are the CSProject objects themselves, so the list shows their ToString
                // and the double-click handler gets the project back directly.
                this.lbProjects.Items.Add(project);
            }
            this.lbProjects.DoubleClick += this.Projects_DoubleClick;
            btNew.Click += (s, e) =>
            {
                // This window closes first; the ProjectManager then runs as a separate modal
                // dialog.
                this.Close();
                new ProjectManager().ShowDialog(ModuleContext.Instance.Host.Form);
            };
            btClose.Click += (s, e) => this.Close();
        }

        private void Projects_DoubleClick(object sender, EventArgs e)
        {
            // The type test also covers a double-click with nothing selected, where SelectedItem
            // is null.
            if (this.lbProjects.SelectedItem is CSProject project)
            {
                this.Close();
                ProjectControl.OpenProject(project);
            }
        }
    }
}
