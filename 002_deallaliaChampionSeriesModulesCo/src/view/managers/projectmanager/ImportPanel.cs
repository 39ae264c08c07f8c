/*
 * Imports a championship export, a zip archive, as a new championship. Choosing a file unpacks the
 * archive into a fresh temporary folder only to read the suggested title from the first line of
 * exp.tmp, then deletes that folder. Importing unpacks it a second time and copies the database
 * and optional extra files into a new project folder. It then registers the project with
 * ProjectControl and always removes the temporary folder. The panel closes the form it sits on
 * when cancelled or after a successful import.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using Path = System.IO.Path;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager
{
    /// <summary>
    /// Importiert einen Meisterschafts-Export (ProjectControl.ExportProject: Zip mit exp.tmp =
    /// Titel und letzte Änderung, der Datenbank und ggf. Notizen und machinecom.db) als neue
    /// Meisterschaft in die Meisterschaftsliste.
    /// </summary>
    public class ImportPanel : UserControl
    {
        private readonly TextBox tbFile;
        private readonly Button btChoose;
        private readonly TextBox tbTitle;
        private readonly Button btImport;
        private readonly Button btCancel;

        /// <summary>
        /// A non-empty csexpFile is loaded right away, so the archive is unpacked, and an alert may
        /// appear, while the panel is still being built.
        /// </summary>
        public ImportPanel(string csexpFile)
        {
            this.tbFile = new TextBox { Name = "tbFile", Location = new Point(110, 12), Width = 300, ReadOnly = true };
            this.btChoose = new Button { Name = "btChoose", Text = "...", Location = new Point(416, 11), Size = new Size(30, 23) };
            this.tbTitle = new TextBox { Name = "tbTitle", Location = new Point(110, 44), Width = 336 };
            this.btImport = new Button { Name = "btImport", Text = "Importieren", Location = new Point(250, 80), Size = new Size(96, 26) };
            this.btCancel = new Button { Name = "btCancel", Text = "Abbrechen", Location = new Point(352, 80), Size = new Size(94, 26) };
            this.Controls.Add(new Label { Text = "Datei:", Location = new Point(8, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "Titel:", Location = new Point(8, 47), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.tbFile, this.btChoose, this.tbTitle, this.btImport, this.btCancel });
            this.Size = new Size(460, 118);

            this.btChoose.Click += this.Choose_Click;
            this.btImport.Click += this.Import_Click;
            // ParentForm is null while the panel sits on no form; the null-conditional call then
            // does nothing.
            this.btCancel.Click += (s, e) => this.ParentForm?.Close();

            if (!string.IsNullOrEmpty(csexpFile))
            {
                this.SetFile(csexpFile);
            }
        }

        private void Choose_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Meisterschaft importieren";
                dialog.Filter = "Meisterschafts-Export (*." + FileChooseDialog.EXTENSION + ")|*." + FileChooseDialog.EXTENSION + "|Alle Dateien (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.SetFile(dialog.FileName);
                }
            }
        }

        /// <summary> Übernimmt die Datei und zeigt den Titel aus ihrer Info-Datei an. </summary>
        private void SetFile(string file)
        {
            this.tbFile.Text = file;
            // Extract shows its own alert on failure and returns null. The path stays in the text
            // box, so Import_Click can still try it.
            string dir = this.Extract(file);
            if (dir == null) return;
            try
            {
                string info = Path.Combine(dir, "exp.tmp");
                if (File.Exists(info))
                {
                    string[] lines = File.ReadAllLines(info);
                    if (lines.Length > 0)
                    {
                        // Only the first line is the title; a second line, if present, is the
                        // last-change date that Import reads.
                        this.tbTitle.Text = lines[0];
                    }
                }
            }
            finally
            {
                // The temporary folder is removed even when reading exp.tmp throws.
                TryDelete(dir);
            }
        }

        /// <summary> Entpackt den Export in ein neues temporäres Verzeichnis; null, wenn das nicht geht. </summary>
        private string Extract(string file)
        {
            // The Guid in N format gives 32 hex digits without hyphens, so each call unpacks into
            // its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "csimport_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                ZipUtil.Unzip(dir, file);
                return dir;
            }
            catch (Exception ex)
            {
                // Any exception from unzipping ends here, not only I/O errors, and the partly
                // filled folder is removed before the alert.
                TryDelete(dir);
                ModuleContext.Instance.HostMessageBoxes.ShowAlert("Die Datei kann nicht gelesen werden:\n" + ex.Message);
                return null;
            }
        }

        private static void TryDelete(string dir)
        {
            // Only I/O and access errors are swallowed, so the folder may stay behind; other
            // exceptions propagate.
            try { Directory.Delete(dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        private void Import_Click(object sender, EventArgs e)
        {
            string title = this.tbTitle.Text.Trim();
            // The file is checked again because it may have been moved or deleted since it was
            // chosen.
            if (this.tbFile.Text.Length == 0 || !File.Exists(this.tbFile.Text))
            {
                ModuleContext.Instance.HostMessageBoxes.ShowAlert("Wählen Sie eine Export-Datei!");
                return;
            }
            if (title.Length == 0)
            {
                ModuleContext.Instance.HostMessageBoxes.ShowAlert("Geben Sie einen Titel an!");
                return;
            }

            // The form stays open when Import returns null, so the user can change the file or
            // title and try again.
            if (this.Import(this.tbFile.Text, title) != null)
            {
                this.ParentForm?.Close();
            }
        }

        /// <summary>
        /// Legt aus dem Export eine neue Meisterschaft an und nimmt sie in die Liste auf.
        /// Liefert die neue Meisterschaft, oder null, wenn der Export keine Datenbank enthält.
        /// </summary>
        public CSProject Import(string file, string title)
        {
            string dir = this.Extract(file);
            if (dir == null) return null;
            try
            {
                // The database is found by the configured project file extension, searching
                // subfolders of the archive as well.
                string extension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
                string[] databases = Directory.GetFiles(dir, "*." + extension, SearchOption.AllDirectories);
                if (databases.Length == 0)
                {
                    ModuleContext.Instance.HostMessageBoxes.ShowAlert("Die Datei enthält keine Meisterschaft!");
                    return null;
                }

                // Without a parsable second line in exp.tmp the project counts as changed now.
                // TryParse uses the current culture, so a date in another format also falls back
                // to now.
                DateTime lastChanged = DateTime.Now;
                string info = Path.Combine(dir, "exp.tmp");
                if (File.Exists(info))
                {
                    string[] lines = File.ReadAllLines(info);
                    if (lines.Length > 1 && DateTime.TryParse(lines[1], out DateTime changed))
                    {
                        lastChanged = changed;
                    }
                }

                CSProject project = new CSProject { Title = title, LastChanged = lastChanged };
                // The name is generated only after Title and LastChanged are set on the object.
                project.Name = project.GetNewProjectName();
                Directory.CreateDirectory(project.Location);
                // If several databases match, only the first entry GetFiles returns is used; an
                // existing file at DBFilename is overwritten.
                File.Copy(databases[0], project.DBFilename, true);
                // The optional files keep their names next to the database; missing ones are
                // skipped without a message.
                foreach (string extra in new[] { "noticed.csv", "machinecom.db" })
                {
                    string[] found = Directory.GetFiles(dir, extra, SearchOption.AllDirectories);
                    if (found.Length > 0)
                    {
                        File.Copy(found[0], Path.Combine(project.Location, extra), true);
                    }
                }
                // Exceptions from the copies are not caught, so they reach the caller before this
                // registration, once the finally block has removed the temporary folder.
                ModuleContext.Instance.ProjectControl.AddProject(project);
                return project;
            }
            finally
            {
                TryDelete(dir);
            }
        }
    }
}
