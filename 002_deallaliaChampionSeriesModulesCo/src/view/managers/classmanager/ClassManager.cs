/*
 * Lists the classes of the chosen class set in their stored order for sort column SORT_INDEX. The
 * user moves one row at a time and writes the order back. Choosing a set in the combo box reloads
 * the grid from DB_Sorting. The position column is renumbered after each load or move. Save hands
 * the grid rows for the currently chosen set to DB_Sorting.SetClassSort. Moves exist only in the
 * grid until saved; choosing another set reloads and discards them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.classmanager
{
    /// <summary>
    /// Klassenverwaltung: die Wettkampfklassen eines Klassensatzes in ihrer Reihenfolge
    /// (CS_CLASS_SORT, sort1). Die Reihenfolge wird mit Auf/Ab geändert und gespeichert.
    /// </summary>
    public class ClassManager : Form
    {
        /// <summary> Die Sortierspalte, die die Klassenverwaltung bearbeitet </summary>
        public const int SORT_INDEX = 1;

        private readonly ComboBox cbClassSets;
        private readonly DataGridView dgvClasses;
        private readonly Button btUp;
        private readonly Button btDown;
        private readonly Button btSave;
        private readonly Button btClose;

        public ClassManager()
        {
            this.cbClassSets = new ComboBox { Name = "cbClassSets", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            this.dgvClasses = new DataGridView
            {
                Name = "dgvClasses",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false
            };
            this.dgvClasses.Columns.Add("cPosition", "Pos.");
            this.dgvClasses.Columns.Add("cCode", "Klasse");
            this.dgvClasses.Columns.Add("cLabel", "Bezeichnung");
            // The positions are ints starting at 1, written by SetPositions.
            this.dgvClasses.Columns[0].ValueType = typeof(int);
            this.dgvClasses.Columns[0].Width = 50;
            this.dgvClasses.Columns[1].Width = 70;
            this.dgvClasses.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // With sorting off, a header click cannot reorder rows, so the displayed order is
            // always the order that gets saved.
            foreach (DataGridViewColumn column in this.dgvClasses.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            this.btUp = new Button { Name = "btUp", Text = "Auf", Size = new Size(70, 26), Location = new Point(6, 6) };
            this.btDown = new Button { Name = "btDown", Text = "Ab", Size = new Size(70, 26), Location = new Point(80, 6) };
            this.btSave = new Button { Name = "btSave", Text = "Speichern", Size = new Size(100, 26), Location = new Point(160, 6) };
            this.btClose = new Button { Name = "btClose", Text = "Schließen", DialogResult = DialogResult.Cancel, Size = new Size(100, 26), Location = new Point(264, 6) };
            pButtons.Controls.AddRange(new Control[] { this.btUp, this.btDown, this.btSave, this.btClose });

            // Controls dock in reverse order of adding: the buttons take the bottom, the combo box
            // the top, and the grid fills the rest.
            this.Controls.Add(this.dgvClasses);
            this.Controls.Add(this.cbClassSets);
            this.Controls.Add(pButtons);
            this.Text = "Klassenverwaltung";
            this.Size = new Size(480, 560);
            this.StartPosition = FormStartPosition.CenterParent;
            // Escape triggers btClose and closes the dialog.
            this.CancelButton = this.btClose;
            this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // The combo box is filled before the handler is attached. Setting SelectedIndex
            // afterwards raises the event once and loads the first set.
            foreach (ClassSet set in ClassSetControl.SortedClassSets)
            {
                this.cbClassSets.Items.Add(set);
            }
            this.cbClassSets.SelectedIndexChanged += this.ClassSets_SelectedIndexChanged;
            // Up moves the row one position toward the start and Down one position toward the end.
            this.btUp.Click += (s, e) => this.Move(-1);
            this.btDown.Click += (s, e) => this.Move(1);
            this.btSave.Click += this.Save_Click;
            this.btClose.Click += (s, e) => this.Close();
            if (this.cbClassSets.Items.Count > 0)
            {
                this.cbClassSets.SelectedIndex = 0;
            }
        }

        private ClassSet ClassSet
        {
            // This is null when nothing is chosen, for example when there are no class sets.
            get { return this.cbClassSets.SelectedItem as ClassSet; }
        }

        private void ClassSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows are cleared first so that, with no set chosen, the grid ends up empty.
            this.dgvClasses.Rows.Clear();
            if (this.ClassSet == null) return;
            DataTable dt = DB_Sorting.GetClassSort(this.ClassSet.CLS_ID, SORT_INDEX);
            foreach (DataRow row in dt.Rows)
            {
                // The position starts as 0 and is overwritten by SetPositions; rows keep the order
                // of the returned table.
                this.dgvClasses.Rows.Add(0, row["Code"], row["label"]);
            }
            // The table is released once its values are copied into the grid.
            dt.Dispose();
            this.SetPositions();
        }

        private void SetPositions()
        {
            for (int i = 0; i < this.dgvClasses.Rows.Count; i++)
            {
                this.dgvClasses.Rows[i].Cells[0].Value = i + 1;
            }
        }

        private void Move(int direction)
        {
            // MultiSelect is off, so this excludes only the case with no selection.
            if (this.dgvClasses.SelectedRows.Count != 1) return;
            DataGridViewRow row = this.dgvClasses.SelectedRows[0];
            int index = row.Index + direction;
            // The first row cannot move up and the last cannot move down. With 3 rows and index 2,
            // Down gives 3 and nothing happens.
            if (index < 0 || index >= this.dgvClasses.Rows.Count) return;
            // The target index is computed before removal. Moving B down in A, B, C gives index 2;
            // after removal A, C remain, and inserting at 2 yields A, C, B.
            this.dgvClasses.Rows.Remove(row);
            this.dgvClasses.Rows.Insert(index, row);
            this.SetPositions();
            // The moved row is selected again and made current, so repeated clicks keep moving the
            // same row and it stays in view.
            this.dgvClasses.ClearSelection();
            row.Selected = true;
            this.dgvClasses.CurrentCell = row.Cells[0];
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (this.ClassSet == null) return;
            // Saves the rows as displayed, in their current order, for SORT_INDEX.
            DB_Sorting.SetClassSort(this.ClassSet.CLS_ID, SORT_INDEX, this.dgvClasses.Rows);
        }
    }
}
