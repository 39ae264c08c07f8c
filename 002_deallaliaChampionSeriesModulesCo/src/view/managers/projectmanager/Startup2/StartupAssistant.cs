/*
 * Dialog that creates a new championship, either as a copy of the licence template or mixed with
 * data from an existing championship. The source combo lists a fixed template entry followed by
 * every known project. GetDataProvider answers ProjectBuilder's per-category question from the
 * chosen source and the checked categories. Finishing hides the dialog and either delegates to
 * ProjectControl or builds the project itself. In that case it copies the template, clears the
 * builder tables and lets ProjectBuilder refill them under a progress monitor, then registers and
 * opens the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.contents;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Properties;
using DbType = de.allalia.Framework.Database.Constants.DbType;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2
{
    /// <summary>
    /// Assistent für eine neue Meisterschaft: Titel und, je Datenkategorie, ob ihre Daten aus
    /// der Standardvorlage oder aus einer vorhandenen Meisterschaft kommen. Kommt alles aus der
    /// Vorlage, legt ProjectControl die Meisterschaft an; sonst füllt der ProjectBuilder eine
    /// Kopie der Vorlage aus den gewählten Quellen.
    /// </summary>
    public class StartupAssistant : Form, IProjectDataProvider
    {
        /// <summary> Tabellen, die der ProjectBuilder füllt; sie werden in der Kopie vorher geleert. </summary>
        private static readonly string[] BUILDER_TABLES =
        {
            "CS_CLASS_SETS", "CS_CLASSES", "CS_CLASS_SORT", "CS_DISCIPLINES", "CS_DFLT_DISC_CLS",
            "CS_RESULT_CRITERIA", "CS_NZQ", "CS_DISCIPLINE_RESULT_CRITERIA", "CS_SORTING_TMP",
            "CS_SORTING_DYNAMIC", "CS_LOCATIONS", "CS_CLUBS_PRINT_OPTIONS", "CS_ADDRESSES_SAVED_BANK_DATA"
        };

        private readonly TextBox tbTitle;
        private readonly ComboBox cbSource;
        private readonly CheckedListBox clbCategories;
        private readonly Button btFinish;
        private readonly Button btCancel;

        public StartupAssistant()
        {
            this.tbTitle = new TextBox { Name = "tbTitle", Location = new Point(180, 12), Width = 300 };
            this.cbSource = new ComboBox { Name = "cbSource", Location = new Point(180, 44), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
            this.clbCategories = new CheckedListBox { Name = "clbCategories", Location = new Point(180, 76), Size = new Size(300, 150), CheckOnClick = true, Enabled = false };
            this.btFinish = new Button { Name = "btFinish", Text = "Fertig stellen", Location = new Point(280, 240), Size = new Size(100, 26) };
            this.btCancel = new Button { Name = "btCancel", Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(386, 240), Size = new Size(94, 26) };
            this.Controls.Add(new Label { Text = "Titel der Meisterschaft:", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "Daten übernehmen aus:", Location = new Point(12, 47), AutoSize = true });
            this.Controls.Add(new Label { Text = "übernommen werden:", Location = new Point(12, 79), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.tbTitle, this.cbSource, this.clbCategories, this.btFinish, this.btCancel });

            // Index 0 is a plain string, so SourceProject returns null for it and the template
            // path is taken.
            this.cbSource.Items.Add("Standardvorlage");
            foreach (CSProject project in ModuleContext.Instance.ProjectControl.Projects)
            {
                this.cbSource.Items.Add(project);
            }
            this.cbSource.SelectedIndex = 0;
            foreach (DataCategory category in Enum.GetValues(typeof(DataCategory)))
            {
                // Every category starts checked; the list stays disabled until a project is
                // chosen.
                this.clbCategories.Items.Add(category, true);
            }

            this.Text = "Neue Meisterschaft";
            this.ClientSize = new Size(494, 280);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btFinish;
            this.CancelButton = this.btCancel;

            // Only Enabled changes, so checks made while one project is selected carry over to
            // another.
            this.cbSource.SelectedIndexChanged += (s, e) => this.clbCategories.Enabled = this.SourceProject != null;
            this.btFinish.Click += this.Finish_Click;
        }

        /// <summary> Vorgabe für den Titel </summary>
        public string NewTitleName
        {
            get { return this.tbTitle.Text; }
            set { this.tbTitle.Text = value ?? ""; }
        }

        private CSProject SourceProject
        {
            // The as cast yields null both for the template entry and when nothing is selected.
            get { return this.cbSource.SelectedItem as CSProject; }
        }

        /// <summary> Woher die Daten einer Kategorie kommen (IProjectDataProvider). </summary>
        public DataProvider GetDataProvider(DataCategory dataCategory)
        {
            // A category comes from the chosen championship only while it is checked; with the
            // template selected every category reports Standard.
            if (this.SourceProject != null && this.clbCategories.CheckedItems.Contains(dataCategory))
            {
                return DataProvider.ChampionShip;
            }
            return DataProvider.Standard;
        }

        private void Finish_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are removed before the title is checked and used.
            string title = this.tbTitle.Text.Trim();
            if (title.Length == 0)
            {
                ModuleContext.Instance.HostMessageBoxes.ShowAlert(this, "Geben Sie einen Titel an!");
                return;
            }

            // The owner is read before hiding. The hidden form keeps serving as
            // IProjectDataProvider while the project is built.
            Form parent = this.Owner;
            // The result is set before any work, so the caller sees OK even when the build fails
            // later.
            this.DialogResult = DialogResult.OK;
            this.Hide();
            // With no project chosen, or with every category unchecked, nothing comes from a
            // championship and ProjectControl creates the project from the title alone.
            if (this.SourceProject == null || this.clbCategories.CheckedItems.Count == 0)
            {
                ModuleContext.Instance.ProjectControl.CreateNewProjectByName(parent, title);
            }
            else
            {
                this.CreateFromChampionship(parent, title, this.SourceProject);
            }
            this.Close();
        }

        /// <summary>
        /// Kopiert die Vorlage, leert die Tabellen, die der ProjectBuilder füllt, und lässt ihn die
        /// Kategorien aus ihrer Quelle übernehmen. Danach wird die Meisterschaft geöffnet.
        /// </summary>
        private void CreateFromChampionship(Form parent, string title, CSProject source)
        {
            // The template name depends on the licence; GetFile joins it to the projects folder
            // unless it already carries a path.
            StartUpConfig config = new StartUpConfig
            {
                StandardFile = DbTemplates.GetTemplateNameByLicence(),
                DBFolderPath = ApplicationProperties.GetPath(PublicConstants.Settings.Pathes.PROJECTS),
                DBExtension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString()
            };

            CSProject pi = new CSProject
            {
                LastChanged = DateTime.Now,
                Title = title,
                Numbers = LicenceHost.CurrentLicence.NumberString
            };
            pi.Name = pi.GetNewProjectName();

            DataSource dataSource = new DataSource(config);
            // The source championship is opened before the builder is created, and this form is
            // passed in to answer the per-category choice.
            dataSource.OpenChampionShip(source);
            ProjectBuilder builder = new ProjectBuilder(this, dataSource);

            Monitor monitor = new Monitor();
            // Two steps are added to the builder's count, one for copying the template and one
            // after closing the connection; a builder reporting 5 steps gives 7.
            monitor.Init(title + " wird erstellt...", builder.GetWorkerSteps() + 2, ModuleContext.Instance.Host.Form);
            monitor.Show();
            monitor.Refresh();

            DataAdapter adapter = new DataAdapter();
            Connection connection = null;
            try
            {
                Directory.CreateDirectory(pi.Location);
                // The template is copied, overwriting any existing file, and then edited in place.
                File.Copy(config.GetFile(), pi.DBFilename, true);
                monitor.PerformStep();

                connection = adapter.Open(DbType.SQLITE, pi.DBFilename);
                foreach (string table in BUILDER_TABLES)
                {
                    // The table names are fixed constants; only these tables are emptied, and the
                    // rest of the template stays as it is.
                    connection.Execute("DELETE FROM " + table);
                }
                builder.LoadProjectData(connection, monitor, pi);
                connection.Close();
                // Setting the variable to null keeps the catch block from closing the connection a
                // second time.
                connection = null;
                monitor.PerformStep();
                monitor.Finish();

                ModuleContext.Instance.ProjectControl.AddProject(pi);
                ProjectControl.OpenProject(pi);
                // Setting DialogResult on the modal ProjectManager makes it close once control
                // returns to it.
                if (parent is ProjectManager)
                {
                    parent.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                connection?.Close();
                monitor.Finish();
                ModuleContext.Instance.HostMessageBoxes.LogAlert(this, "Meisterschaft kann nicht erstellt werden!\n" + ex.Message);
                // The new project folder is removed on failure; only an IOException during that
                // deletion is swallowed.
                try { Directory.Delete(pi.Location, true); } catch (IOException) { }
            }
        }
    }
}
