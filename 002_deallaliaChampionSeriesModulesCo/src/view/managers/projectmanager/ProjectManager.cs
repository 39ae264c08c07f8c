/*
 * Modal list of all championships whose buttons each hand one action to ProjectControl. Each row
 * stores its CSProject in Tag. Actions that need a project read it through SelectedProject and do
 * nothing when no single row is selected. The list is refilled after each action and whenever
 * ProjectControl raises OnProjectsChanged. The handler is added in the constructor and removed in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager
{
    /// <summary>
    /// Der Meisterschaftsassistent: Liste der Meisterschaften mit Neu (Assistent), Öffnen,
    /// Kopieren, Umbenennen, Löschen, Importieren und Exportieren; die Arbeit macht ProjectControl.
    /// </summary>
    public class ProjectManager : Form
    {
        private readonly ListView lvProjects;
        private readonly Button btNew;
        private readonly Button btOpen;
        private readonly Button btCopy;
        private readonly Button btRename;
        private readonly Button btDelete;
        private readonly Button btImport;
        private readonly Button btExport;
        private readonly Button btClose;

        public ProjectManager()
        {
            this.lvProjects = new ListView
            {
                Name = "lvProjects",
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false
            };
            // The columns match the two texts FillList adds per row: the last-change text, then
            // the project's ToString.
            this.lvProjects.Columns.Add("Datum", 90);
            this.lvProjects.Columns.Add("Meisterschaft", 380);

            FlowLayoutPanel pButtons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 170, FlowDirection = FlowDirection.TopDown, Padding = new Padding(6) };
            this.btNew = AddButton(pButtons, "btNew", "Neue Meisterschaft...");
            this.btOpen = AddButton(pButtons, "btOpen", "Öffnen");
            this.btCopy = AddButton(pButtons, "btCopy", "Kopieren...");
            this.btRename = AddButton(pButtons, "btRename", "Umbenennen...");
            this.btDelete = AddButton(pButtons, "btDelete", "Löschen");
            this.btImport = AddButton(pButtons, "btImport", "Importieren...");
            this.btExport = AddButton(pButtons, "btExport", "Exportieren...");
            this.btClose = AddButton(pButtons, "btClose", "Schließen");
            // With this result and CancelButton, Escape closes the form just as the button does.
            this.btClose.DialogResult = DialogResult.Cancel;

            // The list is added before the button panel, so it is docked last and Fill takes only
            // the space left of the 170-pixel panel.
            this.Controls.Add(this.lvProjects);
            this.Controls.Add(pButtons);
            this.Text = "Meisterschaftsassistent";
            this.Size = new Size(700, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.CancelButton = this.btClose;
            // The icon is built from a bitmap resource through a native icon handle.
            this.Icon = Icon.FromHandle(Properties.Resources.assist.GetHicon());

            this.btNew.Click += this.New_Click;
            this.btOpen.Click += this.Open_Click;
            this.lvProjects.DoubleClick += this.Open_Click;
            this.btCopy.Click += this.Copy_Click;
            this.btRename.Click += this.Rename_Click;
            this.btDelete.Click += this.Delete_Click;
            this.btImport.Click += this.Import_Click;
            this.btExport.Click += this.Export_Click;
            this.btClose.Click += (s, e) => this.Close();

            // ProjectControl lives in the shared ModuleContext and outlives this form, which is
            // why Dispose removes this handler again.
            ModuleContext.Instance.ProjectControl.OnProjectsChanged += this.ProjectControl_ProjectsChanged;
            this.FillList();
        }

        private static Button AddButton(Control parent, string name, string text)
        {
            Button button = new Button { Name = name, Text = text, Width = 150, Height = 28 };
            parent.Controls.Add(button);
            return button;
        }

        protected override void Dispose(bool disposing)
        {
            // The null checks let disposal succeed when the module context or its ProjectControl
            // is already gone.
            if (disposing && ModuleContext.Instance?.ProjectControl != null)
            {
                ModuleContext.Instance.ProjectControl.OnProjectsChanged -= this.ProjectControl_ProjectsChanged;
            }
            base.Dispose(disposing);
        }

        private void ProjectControl_ProjectsChanged(object sender, EventArgs e)
        {
            // An event arriving after disposal must not touch the disposed list view.
            if (!this.IsDisposed)
            {
                this.FillList();
            }
        }

        private void FillList()
        {
            // The list is rebuilt from scratch, so the selection is lost after every refill.
            this.lvProjects.Items.Clear();
            foreach (CSProject project in ModuleContext.Instance.ProjectControl.Projects)
            {
                ListViewItem item = new ListViewItem(project.LastChangedString) { Tag = project };
                item.SubItems.Add(project.ToString());
                this.lvProjects.Items.Add(item);
            }
        }

        private CSProject SelectedProject
        {
            // MultiSelect is off, so the count is zero or one; a Tag that is not a CSProject also
            // gives null.
            get { return this.lvProjects.SelectedItems.Count == 1 ? this.lvProjects.SelectedItems[0].Tag as CSProject : null; }
        }

        private void New_Click(object sender, EventArgs e)
        {
            ModuleContext.Instance.ProjectControl.CreateNewProject(this);
            // The list is refilled directly, in addition to any OnProjectsChanged notification.
            this.FillList();
        }

        private void Open_Click(object sender, EventArgs e)
        {
            CSProject project = this.SelectedProject;
            if (project == null) return;
            // The manager closes first, then the project opens through the static OpenProject.
            this.Close();
            ProjectControl.OpenProject(project);
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            CSProject project = this.SelectedProject;
            if (project == null) return;
            ModuleContext.Instance.ProjectControl.CopyProject(this, project);
            this.FillList();
        }

        private void Rename_Click(object sender, EventArgs e)
        {
            CSProject project = this.SelectedProject;
            if (project == null) return;
            ModuleContext.Instance.ProjectControl.EditProjectTitle(this, project, null, true);
            this.FillList();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            CSProject project = this.SelectedProject;
            if (project == null) return;
            // This form asks for no confirmation before DeleteProject is called.
            ModuleContext.Instance.ProjectControl.DeleteProject(project);
            this.FillList();
        }

        private void Import_Click(object sender, EventArgs e)
        {
            // Importing needs no selection; the new project appears after the refill.
            ModuleContext.Instance.ProjectControl.ImportProject();
            this.FillList();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            CSProject project = this.SelectedProject;
            if (project == null) return;
            // Exporting leaves the project list unchanged, so no refill follows.
            ModuleContext.Instance.ProjectControl.ExportProject(project, null, false, ProjectControl.InfoMode.Export, ProjectControl.BackupMode.Export);
        }
    }
}
