/*
 * Edits the single and team limit of one contest at a time and shows that contest's starters.
 * Selecting a contest in the left list stores it in the contest field and loads both limits and
 * the starter table through DB_Limit. The save button and the cell formatter both read that field.
 * Saving validates both texts, stores an empty box as "-", and then reloads the selection. A
 * starter row is coloured red when the contest has a positive single limit and the row's parsable
 * Vorergebnis lies below it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.limitmanager
{
    /// <summary>
    /// Limitverwaltung: Einzel- und Mannschaftslimit je Wettbewerb (CS_LIMIT) und die Starter des
    /// Wettbewerbs mit ihrem Vorergebnis; wer unter dem Einzellimit liegt, ist rot markiert.
    /// Ein Limit ist leer, "-" oder eine Zahl.
    /// </summary>
    public class LimitManager : Form
    {
        private readonly ListBox lbContests;
        private readonly TextBox tbSingleLimit;
        private readonly TextBox tbTeamLimit;
        private readonly DataGridView dgvStarter;
        private readonly Button btSave;
        private readonly Button btClose;
        /// <summary>
        /// The contest currently shown. It stays null until a list entry is selected, and while it
        /// is null, saving and cell colouring do nothing.
        /// </summary>
        private Contest contest;

        public LimitManager()
        {
            this.lbContests = new ListBox { Name = "lbContests", Dock = DockStyle.Left, Width = 200, IntegralHeight = false };
            this.tbSingleLimit = new TextBox { Name = "tbSingleLimit", Width = 80, Location = new Point(110, 8) };
            this.tbTeamLimit = new TextBox { Name = "tbTeamLimit", Width = 80, Location = new Point(330, 8) };
            this.btSave = new Button { Name = "btSave", Text = "Speichern", Size = new Size(100, 24), Location = new Point(430, 6) };
            this.btClose = new Button { Name = "btClose", Text = "Schließen", DialogResult = DialogResult.Cancel, Size = new Size(100, 24), Location = new Point(540, 6) };
            Panel pTop = new Panel { Dock = DockStyle.Top, Height = 38 };
            pTop.Controls.Add(new Label { Text = "Einzel-Limit:", AutoSize = true, Location = new Point(6, 11) });
            pTop.Controls.Add(this.tbSingleLimit);
            pTop.Controls.Add(new Label { Text = "Mannschafts-Limit:", AutoSize = true, Location = new Point(205, 11) });
            pTop.Controls.AddRange(new Control[] { this.tbTeamLimit, this.btSave, this.btClose });
            this.dgvStarter = new DataGridView
            {
                Name = "dgvStarter",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false
            };
            Panel pRight = new Panel { Dock = DockStyle.Fill };
            pRight.Controls.Add(this.dgvStarter);
            pRight.Controls.Add(pTop);
            this.Controls.Add(pRight);
            this.Controls.Add(this.lbContests);

            this.Text = "Limitverwaltung";
            this.Size = new Size(900, 520);
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.btClose;
            this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            foreach (Contest c in ContestControl.GetAllowedContests())
            {
                this.lbContests.Items.Add(c);
            }
            this.lbContests.SelectedIndexChanged += this.Contests_SelectedIndexChanged;
            this.dgvStarter.CellFormatting += this.Starter_CellFormatting;
            this.btSave.Click += this.Save_Click;
            this.btClose.Click += (s, e) => this.Close();
            // Selecting the first entry fires SelectedIndexChanged, so the dialog opens with data
            // loaded. With no allowed contests, every control stays empty.
            if (this.lbContests.Items.Count > 0)
            {
                this.lbContests.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A limit of 0 is shown as an empty box, so a stored 0 and a missing limit look the same.
        /// A value of 12.5 is shown with the current culture's separator, for example "12,5" under
        /// a German culture.
        /// </summary>
        private static string Format(decimal limit)
        {
            return limit == 0.0M ? "" : limit.ToString(CultureInfo.CurrentCulture);
        }

        private void Contests_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.contest = this.lbContests.SelectedItem as Contest;
            if (this.contest == null) return;
            this.tbSingleLimit.Text = Format(DB_Limit.GetSingleLimit(this.contest.CON_ID));
            this.tbTeamLimit.Text = Format(DB_Limit.GetTeamLimit(this.contest.CON_ID));
            // Assigning a new DataSource rebinds the grid to the starter table of the selected
            // contest.
            this.dgvStarter.DataSource = DB_Limit.GetLimitStarter(this.contest.CON_ID);
            this.dgvStarter.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        private void Starter_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The rule is applied to every cell of a row, so a whole starter line turns red. Rows
            // not bound to a DataRowView are left unformatted.
            if (this.contest == null || !(this.dgvStarter.Rows[e.RowIndex].DataBoundItem is DataRowView row)) return;
            // The limit is read from DB_Limit for each formatted cell rather than from the text
            // box, so unsaved edits do not change the marking.
            decimal limit = DB_Limit.GetSingleLimit(this.contest.CON_ID);
            // Vorergebnis is parsed with the invariant culture. "95.5" against a limit of 96 is
            // marked red; a DBNull value, an unparsable value or a limit of 0 leaves the row
            // unmarked.
            if (limit > 0 && row["Vorergebnis"] != DBNull.Value
                && decimal.TryParse(row["Vorergebnis"].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal preresult)
                && preresult < limit)
            {
                e.CellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary> Ein Limit ist leer, "-" oder eine nicht negative Zahl. </summary>
        private static bool IsValidLimit(string text)
        {
            // Empty and "-" both mean no limit. Any other text must parse, and a comma is accepted
            // as the decimal separator: "12,5" passes as 12.5, while "-3" parses but is negative,
            // and "abc" does not parse.
            if (text.Length == 0 || text == "-") return true;
            return decimal.TryParse(text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) && value >= 0;
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (this.contest == null) return;
            string single = this.tbSingleLimit.Text.Trim();
            string team = this.tbTeamLimit.Text.Trim();
            if (!IsValidLimit(single) || !IsValidLimit(team))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Ein Limit muss eine Zahl sein (oder leer bleiben)!");
                return;
            }
            // An empty box is saved as "-". Otherwise the trimmed text is passed exactly as typed,
            // so a comma stays a comma in what DB_Limit receives.
            DB_Limit.SetLimits(this.contest.CON_ID, single.Length == 0 ? "-" : single, team.Length == 0 ? "-" : team);
            // Reloading the current contest shows the limits as DB_Limit now returns them and
            // recomputes the red marking.
            this.Contests_SelectedIndexChanged(this, EventArgs.Empty);
        }
    }
}
