/*
 * Lists all clubs from DB_Clubs in a grid and shows the selected club in detail fields on the
 * right. Save either creates a club or updates the one shown. isNew switches between the two
 * modes: New_Click clears the fields and unlocks the club number, while selecting a row loads that
 * club and locks its number. Saving checks the number and the name and, for a new club, that the
 * number is free before inserting it. It then writes name, location and address, reloads the grid
 * and selects the saved club.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.clubmanager
{
    /// <summary>
    /// Vereinsverwaltung: Vereine (CS_CLUBS) mit Ort und Anschrift (CS_ADDRESSES). Ein neuer
    /// Verein braucht eine noch freie, positive Vereinsnummer und einen Namen.
    /// </summary>
    public class ClubManager : Form
    {
        private readonly DataGridView dgvClubs;
        private readonly TextBox tbVID;
        private readonly TextBox tbName;
        private readonly TextBox tbLocation;
        private readonly TextBox tbContactName;
        private readonly TextBox tbContactFirstname;
        private readonly TextBox tbStreet;
        private readonly TextBox tbZipCode;
        private readonly TextBox tbCity;
        private readonly TextBox tbTelefone;
        private readonly TextBox tbEMail;
        private readonly Button btNew;
        private readonly Button btSave;
        private readonly Button btClose;
        /// <summary>
        /// True means the next Save inserts a club; false means it updates the club whose number is
        /// in tbVID.
        /// </summary>
        private bool isNew = true;

        public ClubManager()
        {
            this.dgvClubs = new DataGridView
            {
                Name = "dgvClubs",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false
            };
            this.tbVID = new TextBox { Name = "tbVID", Width = 100 };
            this.tbName = new TextBox { Name = "tbName", Width = 240 };
            this.tbLocation = new TextBox { Name = "tbLocation", Width = 240 };
            this.tbContactName = new TextBox { Name = "tbContactName", Width = 240 };
            this.tbContactFirstname = new TextBox { Name = "tbContactFirstname", Width = 240 };
            this.tbStreet = new TextBox { Name = "tbStreet", Width = 240 };
            this.tbZipCode = new TextBox { Name = "tbZipCode", Width = 80 };
            this.tbCity = new TextBox { Name = "tbCity", Width = 240 };
            this.tbTelefone = new TextBox { Name = "tbTelefone", Width = 240 };
            this.tbEMail = new TextBox { Name = "tbEMail", Width = 240 };
            this.btNew = new Button { Name = "btNew", Text = "Neuer Verein", Width = 110 };
            this.btSave = new Button { Name = "btSave", Text = "Speichern", Width = 110 };
            this.btClose = new Button { Name = "btClose", Text = "Schließen", Width = 110, DialogResult = DialogResult.Cancel };

            // With two columns, each AddRow call fills one row: the label on the left and the
            // control on the right.
            TableLayoutPanel details = new TableLayoutPanel { Dock = DockStyle.Right, Width = 400, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            AddRow(details, "Vereinsnummer:", this.tbVID);
            AddRow(details, "Name:", this.tbName);
            AddRow(details, "Ort des Vereins:", this.tbLocation);
            AddRow(details, "Ansprechpartner Name:", this.tbContactName);
            AddRow(details, "Vorname:", this.tbContactFirstname);
            AddRow(details, "Straße:", this.tbStreet);
            AddRow(details, "PLZ:", this.tbZipCode);
            AddRow(details, "Ort:", this.tbCity);
            AddRow(details, "Telefon:", this.tbTelefone);
            AddRow(details, "E-Mail:", this.tbEMail);
            // An empty label keeps each button in the right-hand column.
            AddRow(details, "", this.btSave);
            AddRow(details, "", this.btNew);
            AddRow(details, "", this.btClose);

            // The detail panel, added last, docks to the right first, and the grid fills the
            // remaining space.
            this.Controls.Add(this.dgvClubs);
            this.Controls.Add(details);
            this.Text = "Vereinsverwaltung";
            this.Size = new Size(900, 520);
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.btClose;
            this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            this.dgvClubs.SelectionChanged += this.Clubs_SelectionChanged;
            this.btNew.Click += this.New_Click;
            this.btSave.Click += this.Save_Click;
            this.btClose.Click += (s, e) => this.Close();

            // The form starts in new-club mode; OnShown repeats this once the grid has been shown.
            this.LoadClubs();
            this.New_Click(this, EventArgs.Empty);
        }

        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 7, 8, 3) });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Die Tabelle wählt beim Anzeigen ihre erste Zeile von selbst; der Dialog beginnt aber
        /// mit einem neuen Verein.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Clearing the selection raises SelectionChanged with no selected row, which leaves
            // the fields alone; New_Click then resets them.
            this.dgvClubs.ClearSelection();
            this.New_Click(this, EventArgs.Empty);
        }

        private void LoadClubs()
        {
            // Each call binds a fresh table, so any earlier selection is lost; Save therefore
            // selects the saved club again afterwards.
            this.dgvClubs.DataSource = DB_Clubs.GetAllClubs();
            this.dgvClubs.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        private void Clubs_SelectionChanged(object sender, EventArgs e)
        {
            // Only a single bound row loads a club. With no selection, the fields and mode stay as
            // they are.
            if (this.dgvClubs.SelectedRows.Count != 1 || !(this.dgvClubs.SelectedRows[0].DataBoundItem is DataRowView row)) return;

            int vid = Convert.ToInt32(row["VID"]);
            // If the number is not found, nothing changes and the previous mode remains.
            Club club = DB_Clubs.GetClubObject(vid);
            if (club == null) return;

            this.isNew = false;
            this.tbVID.Text = vid.ToString();
            // The number identifies the club being updated, so it cannot be edited in this mode.
            this.tbVID.ReadOnly = true;
            this.tbName.Text = club.Label;
            // The location comes from the grid row, not from the club object, and is empty for a
            // database null.
            this.tbLocation.Text = row["location"] == DBNull.Value ? "" : row["location"].ToString();
            this.tbContactName.Text = club.Adress.Name;
            this.tbContactFirstname.Text = club.Adress.Firstname;
            this.tbStreet.Text = club.Adress.Street;
            this.tbZipCode.Text = club.Adress.ZipCode;
            this.tbCity.Text = club.Adress.City;
            this.tbTelefone.Text = club.Adress.Telefone;
            this.tbEMail.Text = club.Adress.EMail;
        }

        private void New_Click(object sender, EventArgs e)
        {
            this.isNew = true;
            this.tbVID.ReadOnly = false;
            // All ten fields are emptied, and the number becomes editable again.
            foreach (TextBox tb in new[] { this.tbVID, this.tbName, this.tbLocation, this.tbContactName, this.tbContactFirstname, this.tbStreet, this.tbZipCode, this.tbCity, this.tbTelefone, this.tbEMail })
            {
                tb.Text = "";
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            string name = this.tbName.Text.Trim();
            // The trimmed number must parse as an int greater than 0, so "0", "-3" and "abc" are
            // rejected. The number is checked before the name.
            if (!int.TryParse(this.tbVID.Text.Trim(), out int vid) || vid <= 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die Vereinsnummer muss eine positive Zahl sein!");
                return;
            }
            if (name.Length == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Geben Sie den Namen des Vereins an!");
                return;
            }

            // An existing club is loaded from the database so that properties this form does not
            // show keep their values.
            Club club = this.isNew ? new Club(vid, name) : (DB_Clubs.GetClubObject(vid) ?? new Club(vid, name));
            if (this.isNew)
            {
                // A result of true here is treated as the number already being taken.
                if (DB_Clubs.IsValidVID(vid.ToString()))
                {
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die Vereinsnummer " + vid + " ist bereits vergeben!");
                    return;
                }
                // A new club is inserted first; the address and other details are written below by
                // the same path used for updates.
                DB_Clubs.InsertClub(club, false);
            }

            // Every field is trimmed and copied onto the club before a single SaveAdditionalInfos
            // call.
            club.Label = name;
            club.Location = this.tbLocation.Text.Trim();
            club.Adress.Name = this.tbContactName.Text.Trim();
            club.Adress.Firstname = this.tbContactFirstname.Text.Trim();
            club.Adress.Street = this.tbStreet.Text.Trim();
            club.Adress.ZipCode = this.tbZipCode.Text.Trim();
            club.Adress.City = this.tbCity.Text.Trim();
            club.Adress.Telefone = this.tbTelefone.Text.Trim();
            club.Adress.EMail = this.tbEMail.Text.Trim();
            DB_Clubs.SaveAdditionalInfos(club);

            // After the reload, selecting the saved row lets Clubs_SelectionChanged load it for
            // editing.
            this.LoadClubs();
            this.Select(vid);
        }

        private void Select(int vid)
        {
            // Searches rows by VID and selects the first match. CurrentCell is set so the grid
            // scrolls to it; without a match the selection is left as it is.
            foreach (DataGridViewRow row in this.dgvClubs.Rows)
            {
                if (row.DataBoundItem is DataRowView view && Convert.ToInt32(view["VID"]) == vid)
                {
                    row.Selected = true;
                    this.dgvClubs.CurrentCell = row.Cells[0];
                    return;
                }
            }
        }
    }
}
