/*
 * Shows the projects as a two-column list of last-change text and title, with each row carrying
 * its CSProject in Tag. A click on the action button or a double-click on a row passes the
 * selected project to the subclass's DoAction; with no selection, nothing happens. Subclasses can
 * call FillList again to rebuild the list, which replaces all existing rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Liste der Meisterschaften (Datum, Titel) mit einer Aktionsschaltfläche; Grundlage von
    /// OpenForm und DeleteForm.
    /// </summary>
    public abstract class ProjectListForm : Form
    {
        private readonly ListView lvProjects;
        private readonly Button btAction;
        private readonly Button btCancel;

        protected ProjectListForm(List<CSProject> projects, string title, string actionText)
        {
            // MultiSelect is off, so at most one row is selected, which SelectedProject relies on.
            this.lvProjects = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false
            };
            this.lvProjects.Columns.Add("Datum", 90);
            this.lvProjects.Columns.Add("Meisterschaft", 360);
            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            this.btAction = new Button { Text = actionText, Size = new Size(110, 26), Location = new Point(6, 6) };
            // Only Cancel carries a DialogResult. The action button leaves the form open unless
            // DoAction closes it.
            this.btCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(90, 26), Location = new Point(122, 6) };
            pButtons.Controls.Add(this.btAction);
            pButtons.Controls.Add(this.btCancel);
            this.Controls.Add(this.lvProjects);
            this.Controls.Add(pButtons);

            this.Text = title;
            this.Size = new Size(500, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            // No AcceptButton is set, so Enter does not trigger the action.
            this.CancelButton = this.btCancel;

            this.FillList(projects);

            this.btAction.Click += this.Action_Click;
            this.lvProjects.DoubleClick += this.Action_Click;
        }

        protected void FillList(List<CSProject> projects)
        {
            this.lvProjects.Items.Clear();
            // A null list leaves the view empty rather than failing.
            if (projects == null) return;
            foreach (CSProject project in projects)
            {
                ListViewItem item = new ListViewItem(project.LastChangedString) { Tag = project };
                item.SubItems.Add(project.Title);
                this.lvProjects.Items.Add(item);
            }
        }

        /// <summary> Die gewählte Meisterschaft oder null. </summary>
        public CSProject SelectedProject
        {
            get
            {
                // Returns null when no row is selected. The as-cast also gives null for a Tag that
                // is not a CSProject, although FillList always stores one.
                return this.lvProjects.SelectedItems.Count == 1 ? this.lvProjects.SelectedItems[0].Tag as CSProject : null;
            }
        }

        private void Action_Click(object sender, EventArgs e)
        {
            CSProject project = this.SelectedProject;
            if (project == null) return;
            this.DoAction(project);
        }

        /// <summary> Führt die Aktion für die gewählte Meisterschaft aus. </summary>
        protected abstract void DoAction(CSProject project);
    }
}
