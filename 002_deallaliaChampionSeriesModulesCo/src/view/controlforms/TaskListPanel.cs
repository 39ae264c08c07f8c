/*
 * Keeps an ordered list of check findings (Task) alongside one ListView row for each; Add and
 * Clear always update both together. Each row shows an icon, picked by using Task.Icon as an image
 * index, followed by category and notice. A double-click, or releasing Enter, on the selected row
 * raises TaskClicked with that row's task. The list can be written to an .xlsx file with
 * SpreadsheetLight or copied to the clipboard as tab-separated text. In both exports the icon
 * becomes a status word.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using SpreadsheetLight;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Liste der Befunde der Kontrolle (data.Task): Symbol, Kategorie, Hinweis. Ein Doppelklick
    /// meldet die Aufgabe über TaskClicked; die Liste kann nach Excel oder in die Zwischenablage.
    /// </summary>
    public class TaskListPanel : UserControl
    {
        public delegate void TaskEventHandler(object sender, Task task);

        public event TaskEventHandler TaskClicked;

        private readonly ListView lvTasks;
        /// <summary>
        /// Same order as the rows in lvTasks; both exports read from this list, not from the view.
        /// </summary>
        private readonly List<Task> tasks = new List<Task>();

        public TaskListPanel()
        {
            // Image indexes are 0 warning, 1 error and 2 information. Add uses (int)task.Icon as
            // the index, so this order must match the numeric values of Task.TaskIcon.
            ImageList icons = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            icons.Images.Add(SystemIcons.Warning.ToBitmap());
            icons.Images.Add(SystemIcons.Error.ToBitmap());
            icons.Images.Add(SystemIcons.Information.ToBitmap());

            this.lvTasks = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false,
                SmallImageList = icons
            };
            // The first column holds only the icon.
            this.lvTasks.Columns.Add("", 24);
            this.lvTasks.Columns.Add("Kategorie", 160);
            this.lvTasks.Columns.Add("Hinweis", 480);
            this.lvTasks.DoubleClick += this.Tasks_DoubleClick;
            this.lvTasks.KeyUp += this.Tasks_KeyUp;
            this.Controls.Add(this.lvTasks);
        }

        /// <summary> Alle Aufgaben in der Reihenfolge, in der sie hinzugefügt wurden. </summary>
        public List<Task> TaskList
        {
            get { return this.tasks; }
        }

        public void Add(Task task)
        {
            this.tasks.Add(task);
            // The row text is empty and only the image index is set.
            ListViewItem item = new ListViewItem("", (int)task.Icon) { Tag = task };
            // A null category or notice is shown as empty text.
            item.SubItems.Add(task.Category ?? "");
            item.SubItems.Add(task.Notice ?? "");
            this.lvTasks.Items.Add(item);
        }

        public void Clear()
        {
            this.tasks.Clear();
            this.lvTasks.Items.Clear();
        }

        /// <summary> Passt Kategorie und Hinweis an ihren Inhalt an. </summary>
        public void ResizeColumns()
        {
            // With no rows, the column widths are left unchanged. The icon column keeps its width
            // of 24 in any case.
            if (this.lvTasks.Items.Count == 0) return;
            this.lvTasks.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
            this.lvTasks.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Only Error and Warning get their own word. Every other icon value, including
        /// information, is reported as "OK".
        /// </summary>
        private static string IconText(Task.TaskIcon icon)
        {
            switch (icon)
            {
                case Task.TaskIcon.Error: return "Fehler";
                case Task.TaskIcon.Warning: return "Warnung";
                default: return "OK";
            }
        }

        /// <summary> Schreibt die Liste in eine Excel-Datei, die der Benutzer wählt. </summary>
        public void ExportToExcel()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel-Dateien (*.xlsx)|*.xlsx", FileName = "Kontrolle.xlsx" })
            {
                // Cancelling the file dialog writes nothing.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                this.WriteExcel(dialog.FileName);
            }
        }

        /// <summary>
        /// Row 1 holds the headers and tasks start at row 2; for example, three tasks fill rows 2
        /// to 4.
        /// </summary>
        internal void WriteExcel(string fileName)
        {
            SLDocument doc = new SLDocument();
            doc.SetCellValue(1, 1, "Status");
            doc.SetCellValue(1, 2, "Kategorie");
            doc.SetCellValue(1, 3, "Hinweis");
            int row = 2;
            foreach (Task task in this.tasks)
            {
                doc.SetCellValue(row, 1, IconText(task.Icon));
                doc.SetCellValue(row, 2, task.Category ?? "");
                doc.SetCellValue(row, 3, task.Notice ?? "");
                row++;
            }
            doc.SaveAs(fileName);
        }

        /// <summary> Kopiert die Liste als Tabulator-getrennten Text in die Zwischenablage. </summary>
        public void ExportToClipboard()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Status\tKategorie\tHinweis");
            foreach (Task task in this.tasks)
            {
                // Here a null category or notice becomes empty through string concatenation, where
                // the Excel export uses ?? instead.
                sb.AppendLine(IconText(task.Icon) + "\t" + task.Category + "\t" + task.Notice);
            }
            // Clipboard.SetText rejects empty text, but the header line ensures this text is never
            // empty.
            Clipboard.SetText(sb.ToString());
        }

        private void Tasks_DoubleClick(object sender, EventArgs e)
        {
            this.RaiseTaskClicked();
        }

        private void Tasks_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter acts like a double-click on the selected row.
            if (e.KeyCode == Keys.Return)
            {
                this.RaiseTaskClicked();
            }
        }

        private void RaiseTaskClicked()
        {
            // The event is raised only for exactly one selected row whose Tag is a Task. The ?.
            // skips the call when nobody has subscribed.
            if (this.lvTasks.SelectedItems.Count == 1 && this.lvTasks.SelectedItems[0].Tag is Task task)
            {
                this.TaskClicked?.Invoke(this, task);
            }
        }
    }
}
