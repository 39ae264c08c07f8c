/*
 * Edits all shooting locations in one grid bound to a DataTable from DB_Locations. The table
 * always ends with one blank row, tracked in newRow; the first edit in it turns it into a real
 * added row and appends a fresh blank one. Save checks the labels of all rows except the blank
 * one, inserts added rows, updates modified ones, and reloads the table. Delete removes rows that
 * were never stored from the table only. A stored location is deleted in the database right away
 * after a confirmation that names the contests using it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.locationmanager
{
    /// <summary>
    /// Standortverwaltung: die Schießstätten (CS_LOCATIONS) mit ihren Standzahlen je Distanz.
    /// Neue, geänderte und gelöschte Zeilen werden beim Speichern über DB_Locations geschrieben.
    /// Jeder Standort braucht eine eigene Bezeichnung.
    /// </summary>
    public class LocationManager : Form
    {
        private readonly DataGridView dgvLocations;
        private readonly Button btSave;
        private readonly Button btDelete;
        private readonly Button btClose;
        /// <summary>
        /// The loaded table. It is replaced on every reload, so row states always count from the
        /// last load.
        /// </summary>
        private DataTable dtLocations;
        /// <summary>
        /// The trailing blank row; it is never validated, saved or deletable.
        /// </summary>
        private DataRow newRow;

        public LocationManager()
        {
            this.dgvLocations = new DataGridView
            {
                Name = "dgvLocations",
                Dock = DockStyle.Fill,
                // Mono's DataGridView cannot commit its own new row into a DataTable (it cancels it again):
                // a blank row of the table (newRow) is the row to type a new location into
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            this.btSave = new Button { Name = "btSave", Text = "Speichern", Size = new Size(100, 26), Location = new Point(6, 6) };
            this.btDelete = new Button { Name = "btDelete", Text = "Löschen", Size = new Size(100, 26), Location = new Point(112, 6) };
            this.btClose = new Button { Name = "btClose", Text = "Schließen", DialogResult = DialogResult.Cancel, Size = new Size(100, 26), Location = new Point(218, 6) };
            pButtons.Controls.AddRange(new Control[] { this.btSave, this.btDelete, this.btClose });
            this.Controls.Add(this.dgvLocations);
            this.Controls.Add(pButtons);

            this.Text = "Standortverwaltung";
            this.Size = new Size(1000, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.btClose;
            this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            this.btSave.Click += this.Save_Click;
            this.btDelete.Click += this.Delete_Click;
            this.btClose.Click += (s, e) => this.Close();
            this.dgvLocations.DataError += (s, e) => e.ThrowException = false;

            this.LoadLocations();
        }

        private void LoadLocations()
        {
            this.dtLocations = DB_Locations.GetLocations();
            foreach (DataColumn column in this.dtLocations.Columns)
            {
                // Columns whose names start with "sk", in any case, default to 0, so a new
                // location starts with a count of 0 in every such column.
                if (column.ColumnName.StartsWith("sk", StringComparison.OrdinalIgnoreCase))
                {
                    column.DefaultValue = 0;
                }
            }
            // New rows get data.Location.NEW_LABEL as their label. Save rejects that label, so a
            // new row must be renamed before it can be stored.
            this.dtLocations.Columns["label"].DefaultValue = data.Location.NEW_LABEL;
            // The blank row is appended before binding, so the grid shows it as its last row.
            this.newRow = this.dtLocations.Rows.Add();
            // The first change to any column of the blank row makes it an ordinary added row.
            // newRow then moves to a freshly appended blank row, so exactly one blank row remains
            // at the end.
            this.dtLocations.ColumnChanged += (s, e) => { if (e.Row == this.newRow) this.newRow = this.dtLocations.Rows.Add(); };
            this.dgvLocations.DataSource = this.dtLocations;
            this.dgvLocations.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            if (this.dgvLocations.Columns.Contains("LID"))
            {
                // LID is read-only in the grid; rows typed into it carry no LID until they are
                // saved and reloaded.
                this.dgvLocations.Columns["LID"].ReadOnly = true;
            }
        }

        private static int GetInt(DataRow row, string column)
        {
            object value = row[column];
            // DBNull and null both read as 0, so an empty count is written as 0.
            return value == DBNull.Value || value == null ? 0 : Convert.ToInt32(value);
        }

        private static string GetString(DataRow row, string column)
        {
            object value = row[column];
            // DBNull yields null rather than an empty string, and that null is passed on to the
            // Location.
            return value == DBNull.Value ? null : value?.ToString();
        }

        /// <summary>
        /// Maps one row to a Location. A missing LID becomes 0, the label is trimmed, and every
        /// other text column is passed through, null included.
        /// </summary>
        private static Location ToLocation(DataRow row)
        {
            return new Location
            {
                LID = row["LID"] == DBNull.Value ? 0 : Convert.ToInt32(row["LID"]),
                Label = GetString(row, "label")?.Trim(),
                Address = GetString(row, "address"),
                Phone = GetString(row, "phone"),
                GeoCoord = GetString(row, "geo_coord"),
                Sk10 = GetInt(row, "sk10"),
                Sk15 = GetInt(row, "sk15"),
                Sk25 = GetInt(row, "sk25"),
                Sk30 = GetInt(row, "sk30"),
                Sk50 = GetInt(row, "sk50"),
                Sk100 = GetInt(row, "sk100"),
                Sk300 = GetInt(row, "sk300"),
                SK10mlfd = GetInt(row, "sk10mlfd"),
                SK50mlfd = GetInt(row, "sk50mlfd"),
                SKWurfscheibe = GetInt(row, "skWurfscheibe"),
                SkFITAFrei = GetInt(row, "skFITAFrei"),
                SkFITAHalle = GetInt(row, "skFITAHalle"),
                SkFITAFeld = GetInt(row, "skFITAFeld"),
                SkLichtgewehr = GetInt(row, "skLichtgewehr"),
                SkBlasrohr = GetInt(row, "skBlasrohr")
            };
        }

        private void Save_Click(object sender, EventArgs e)
        {
            // Together with the next line, this pushes a cell still being edited into the
            // DataTable, so RowState and values are current for the checks below.
            this.dgvLocations.EndEdit();
            this.BindingContext[this.dtLocations].EndCurrentEdit();

            // Bezeichnungen prüfen: nicht leer, nicht doppelt
            HashSet<string> labels = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            // Labels are trimmed and compared ignoring case in the current culture, so "Halle A"
            // and " halle a" count as duplicates. The first empty, default or repeated label stops
            // the save with nothing written.
            foreach (DataRow row in this.dtLocations.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row == this.newRow) continue;
                string label = GetString(row, "label")?.Trim();
                if (string.IsNullOrEmpty(label) || label == data.Location.NEW_LABEL)
                {
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Jeder Standort braucht eine Bezeichnung!");
                    return;
                }
                if (!labels.Add(label))
                {
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Der Standort '" + label + "' ist doppelt vorhanden!");
                    return;
                }
            }

            foreach (DataRow row in this.dtLocations.Rows)
            {
                // Only added and modified rows are written; unchanged rows are skipped. The blank
                // row is also in the Added state and is excluded by the guard.
                switch (row.RowState)
                {
                    case DataRowState.Added when row != this.newRow:
                        DB_Locations.Insert(ToLocation(row));
                        break;
                    case DataRowState.Modified:
                        DB_Locations.Update(ToLocation(row));
                        break;
                }
            }
            // The reload replaces the table, so the written rows come back unchanged with their
            // database values, and a new blank row is added.
            this.LoadLocations();
        }

        /// <summary> Löscht den gewählten Standort; wird er im Startplan verwendet, wird vorher gefragt. </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            // Nothing happens without a current row or when the current row is the blank one.
            if (this.dgvLocations.CurrentRow == null || !(this.dgvLocations.CurrentRow.DataBoundItem is DataRowView view) || view.Row == this.newRow) return;
            DataRow row = view.Row;
            // A row never stored, either added in the table or without a LID, is only removed from
            // the table. An Added row disappears from it completely, so Save never sees it.
            if (row.RowState == DataRowState.Added || row["LID"] == DBNull.Value)
            {
                row.Delete();
                return;
            }

            // A stored location is deleted in the database immediately after confirmation,
            // independent of Save. The reload that follows replaces the table, which also discards
            // other unsaved edits in the grid.
            int lid = Convert.ToInt32(row["LID"]);
            List<string> contests = DB_Locations.GetLocationContestCodes(lid);
            string question = "Soll der Standort '" + GetString(row, "label") + "' gelöscht werden?";
            // When contests use this location, their codes are appended to the question, but
            // deletion is still allowed after a Yes.
            if (contests.Count > 0)
            {
                question += "\nEr ist im Startplan eingetragen für: " + string.Join(", ", contests);
            }
            if (ModuleContext.Instance.MessageBoxes.ShowQuestion(this, question) == DialogResult.Yes)
            {
                DB_Locations.Delete(lid);
                this.LoadLocations();
            }
        }
    }
}
