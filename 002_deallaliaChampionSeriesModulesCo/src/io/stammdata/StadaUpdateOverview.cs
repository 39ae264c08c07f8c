/*
 * Shows a list of PersonChange entries in a grid, one row each in list order, and lets the user
 * tick which ones to apply. The constructor sets the ticks from Commit and IsChangeable. The OK
 * button's Click handler writes the ticks back into Commit of the same objects before the form
 * closes with OK. Cancel leaves every Commit flag as it was.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.stammdata
{
    /// <summary>
    /// Zeigt die beim Abgleich mit den Stammdaten gefundenen Änderungen; der Anwender wählt die
    /// zu übernehmenden (Commit), nur übernehmbare (IsChangeable) sind wählbar. Mit OK gibt
    /// personChangeList die Liste mit der Auswahl zurück.
    /// </summary>
    public class StadaUpdateOverview : Form
    {
        /// <summary>
        /// The list passed in; TakeSelection changes its entries in place.
        /// </summary>
        public List<PersonChange> personChangeList;
        private readonly DataGridView grid;

        public StadaUpdateOverview(List<PersonChange> personChangeList)
        {
            this.personChangeList = personChangeList;

            Text = "Stammdaten aktualisieren";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 500);

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            // Only this column can be edited; all other columns are read-only.
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Übernehmen", FillWeight = 40 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Änderung", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Bisher", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Neu", ReadOnly = true });
            foreach (PersonChange pc in personChangeList)
            {
                // Rows.Add returns the new row index, and rows are added in list order, so row i
                // stands for personChangeList[i], which TakeSelection depends on. An entry that is
                // not changeable starts unticked even when Commit is set.
                int row = grid.Rows.Add(pc.Commit && pc.IsChangeable, pc.FullName, pc.ChangeTypeText, pc.OriginalValue, pc.ChangedValue);
                // Locked and grayed so an entry that cannot be applied cannot be ticked.
                grid.Rows[row].Cells[0].ReadOnly = !pc.IsChangeable;
                if (!pc.IsChangeable)
                    grid.Rows[row].DefaultCellStyle.ForeColor = Color.Gray;
            }

            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 40, Width = ClientSize.Width };
            Button btOk = new Button { Text = "Übernehmen", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right, Width = 100, Location = new Point(ClientSize.Width - 220, 8) };
            Button btCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Width = 100, Location = new Point(ClientSize.Width - 110, 8) };
            btOk.Click += (s, e) => TakeSelection();
            pButtons.Controls.Add(btOk);
            pButtons.Controls.Add(btCancel);

            // The Fill grid is added before the bottom panel, so the panel takes its strip first
            // and the grid fills the space above it.
            Controls.Add(grid);
            Controls.Add(pButtons);
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary> Überträgt die Häkchen in Commit. </summary>
        private void TakeSelection()
        {
            // Ends a pending checkbox edit, so a tick that was just clicked is in the cell value
            // before it is read.
            grid.EndEdit();
            // IsChangeable is checked again, so an entry that is not changeable always ends with
            // Commit false; the cell values are the bools set in the constructor.
            for (int i = 0; i < personChangeList.Count; i++)
                personChangeList[i].Commit = personChangeList[i].IsChangeable && (bool)grid.Rows[i].Cells[0].Value;
        }
    }
}
