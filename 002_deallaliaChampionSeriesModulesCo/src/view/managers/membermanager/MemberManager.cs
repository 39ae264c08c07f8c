/*
 * Lists all members in a filterable grid and edits one person at a time in the panel on the right.
 * currentPID links the two: -1 means the panel holds a new person, whose typed WKP becomes the
 * home-club membership on save. Otherwise currentPID is the PID of the person that ShowPerson
 * loaded, from a grid selection or from Activate. Saving and adding a membership both reload the
 * whole member list and reselect the person through Activate. New WKPs are checked by CheckNewWKP
 * and are mapped to a club through their first five characters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using Sex = de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Sex;
using Editor = de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Editor;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.membermanager
{
    /// <summary>
    /// Mitgliederverwaltung: Personen (CS_PERSONS) und ihre Mitgliedschaften (CS_MEMBERSHIPS).
    /// Die ersten fünf Ziffern einer WKP sind die Vereinsnummer; eine Mitgliedschaft wird nur
    /// für einen vorhandenen Verein angelegt.
    /// </summary>
    public class MemberManager : Form
    {
        private readonly TextBox tbFilter;
        private readonly DataGridView dgvMembers;
        private readonly TextBox tbWKP;
        private readonly TextBox tbLastname;
        private readonly TextBox tbFirstname;
        private readonly DateTimePicker dtpBirth;
        private readonly ComboBox cbSex;
        private readonly Label lClub;
        private readonly ListBox lbMemberships;
        private readonly TextBox tbNewMembership;
        private readonly Button btNew;
        private readonly Button btSave;
        private readonly Button btAddMembership;
        private readonly Button btClose;

        /// <summary>
        /// Grid rows from DB_Members.GetAllMembers. The list is replaced on every reload;
        /// ApplyFilter hands it the current filter and rebinds the grid.
        /// </summary>
        private MemberManagerGridrowList members;
        /// <summary> PID der bearbeiteten Person; -1 bei einer neuen Person </summary>
        private int currentPID = -1;

        public MemberManager()
        {
            this.tbFilter = new TextBox { Name = "tbFilter", Dock = DockStyle.Top };
            this.dgvMembers = new DataGridView
            {
                Name = "dgvMembers",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false
            };
            Panel pList = new Panel { Dock = DockStyle.Fill };
            pList.Controls.Add(this.dgvMembers);
            pList.Controls.Add(this.tbFilter);
            pList.Controls.Add(new Label { Dock = DockStyle.Top, Text = "Suche (WKP oder Name):", Height = 18 });

            this.tbWKP = new TextBox { Name = "tbWKP", Width = 160 };
            this.tbLastname = new TextBox { Name = "tbLastname", Width = 200 };
            this.tbFirstname = new TextBox { Name = "tbFirstname", Width = 200 };
            this.dtpBirth = new DateTimePicker { Name = "dtpBirth", Format = DateTimePickerFormat.Short, Width = 120 };
            this.cbSex = new ComboBox { Name = "cbSex", DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            this.cbSex.Items.AddRange(new object[] { "männlich", "weiblich" });
            // Index 0 is männlich and index 1 is weiblich; ShowPerson and SelectedSex depend on
            // this order.
            this.cbSex.SelectedIndex = 0;
            this.lClub = new Label { Name = "lClub", AutoSize = true };
            this.lbMemberships = new ListBox { Name = "lbMemberships", Width = 260, Height = 80 };
            this.tbNewMembership = new TextBox { Name = "tbNewMembership", Width = 160 };
            this.btNew = new Button { Name = "btNew", Text = "Neue Person", Width = 110 };
            this.btSave = new Button { Name = "btSave", Text = "Speichern", Width = 110 };
            this.btAddMembership = new Button { Name = "btAddMembership", Text = "Mitgliedschaft hinzufügen", Width = 170 };
            this.btClose = new Button { Name = "btClose", Text = "Schließen", Width = 110, DialogResult = DialogResult.Cancel };

            TableLayoutPanel details = new TableLayoutPanel { Dock = DockStyle.Right, Width = 420, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            AddRow(details, "WKP:", this.tbWKP);
            AddRow(details, "Name:", this.tbLastname);
            AddRow(details, "Vorname:", this.tbFirstname);
            AddRow(details, "Geburtsdatum:", this.dtpBirth);
            AddRow(details, "Geschlecht:", this.cbSex);
            AddRow(details, "Verein:", this.lClub);
            AddRow(details, "", this.btSave);
            AddRow(details, "", this.btNew);
            AddRow(details, "Mitgliedschaften:", this.lbMemberships);
            AddRow(details, "weitere WKP:", this.tbNewMembership);
            AddRow(details, "", this.btAddMembership);
            AddRow(details, "", this.btClose);

            this.Controls.Add(pList);
            this.Controls.Add(details);

            this.Text = "Mitgliederverwaltung";
            this.Size = new Size(1000, 600);
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.btClose;
            this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            this.tbFilter.TextChanged += this.Filter_TextChanged;
            this.dgvMembers.SelectionChanged += this.Members_SelectionChanged;
            this.tbWKP.TextChanged += this.WKP_TextChanged;
            this.btNew.Click += this.New_Click;
            this.btSave.Click += this.Save_Click;
            this.btAddMembership.Click += this.AddMembership_Click;
            this.btClose.Click += (s, e) => this.Close();

            this.LoadMembers();
            this.New_Click(this, EventArgs.Empty);
        }

        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            // Each call fills both columns of one table row, first the label and then the control.
            table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 7, 8, 3) });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Die Tabelle wählt beim Anzeigen ihre erste Zeile von selbst; der Dialog beginnt aber
        /// mit einer neuen Person.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.dgvMembers.ClearSelection();
            this.New_Click(this, EventArgs.Empty);
        }

        private void LoadMembers()
        {
            this.members = new MemberManagerGridrowList(DB_Members.GetAllMembers());
            this.dgvMembers.DataSource = null;
            this.dgvMembers.DataSource = this.members;
            // Applying the filter right after loading keeps the current search text across
            // reloads.
            this.ApplyFilter();
        }

        private void ApplyFilter()
        {
            Hashtable filter = new Hashtable();
            string text = this.tbFilter.Text.Trim();
            if (text.Length > 0)
            {
                // Text made only of digits filters on WKP and anything else on Lastname: "01234"
                // searches WKPs and "Mei" searches last names. An empty box passes an empty
                // filter.
                filter.Add(text.All(char.IsDigit) ? "WKP" : "Lastname", text);
            }
            this.members.Filter(filter);
            // Setting DataSource to null first makes the grid rebind, even though the list object
            // is the same one.
            this.dgvMembers.DataSource = null;
            this.dgvMembers.DataSource = this.members;
            this.dgvMembers.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        private void Filter_TextChanged(object sender, EventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary> Zeigt die Person mit dieser WKP (aus der Schnellsuche oder der Starter-Eingabe). </summary>
        public void Activate(string wkp)
        {
            // Clearing the text triggers ApplyFilter, so the search runs over all members. A WKP
            // that is not in the grid leaves the panel unchanged.
            this.tbFilter.Text = "";
            foreach (DataGridViewRow row in this.dgvMembers.Rows)
            {
                if (row.DataBoundItem is MemberManagerGridrowObject member && member.WKP == wkp)
                {
                    row.Selected = true;
                    this.dgvMembers.CurrentCell = row.Cells[0];
                    // ShowPerson is called directly rather than relying on the selection event.
                    this.ShowPerson(wkp);
                    break;
                }
            }
            // Form.Activate brings the dialog to the front, whether the WKP was found or not.
            base.Activate();
        }

        private void Members_SelectionChanged(object sender, EventArgs e)
        {
            // Only a single selected row loads a person; a cleared selection leaves the panel as
            // it was.
            if (this.dgvMembers.SelectedRows.Count == 1 && this.dgvMembers.SelectedRows[0].DataBoundItem is MemberManagerGridrowObject member)
            {
                this.ShowPerson(member.WKP);
            }
        }

        private void ShowPerson(string wkp)
        {
            Person person = DB_Members.GetPersonByWKP(wkp);
            if (person == null) return;

            this.currentPID = person.PID;
            this.tbWKP.Text = wkp;
            // A stored person's WKP is read-only; further WKPs can only be added as memberships.
            this.tbWKP.ReadOnly = true;
            this.tbLastname.Text = person.Lastname;
            this.tbFirstname.Text = person.Firstname;
            // A birthdate outside the picker's range is not assigned, because setting Value would
            // throw; the picker keeps its previous value.
            if (person.Birthdate >= this.dtpBirth.MinDate && person.Birthdate <= this.dtpBirth.MaxDate)
            {
                this.dtpBirth.Value = person.Birthdate;
            }
            this.cbSex.SelectedIndex = person.Sex == Sex.FEMALE ? 1 : 0;
            this.FillMemberships(person.PID);
        }

        private void FillMemberships(int pid)
        {
            this.lbMemberships.Items.Clear();
            // Memberships come ordered by WKP with left-joined club names, so a VID without a club
            // shows an empty name.
            System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(
                "SELECT m.WKP, c.Name FROM CS_MEMBERSHIPS m LEFT JOIN CS_CLUBS c ON m.VID = c.VID WHERE m.PID = @pid ORDER BY m.WKP");
            ((System.Data.SQLite.SQLiteCommand)cmd).Parameters.AddWithValue("@pid", pid);
            using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    this.lbMemberships.Items.Add(reader["WKP"] + "  " + reader["Name"]);
                }
            }
            cmd.Dispose();
        }

        private void WKP_TextChanged(object sender, EventArgs e)
        {
            // The club label follows every change of the WKP text, including the changes made by
            // ShowPerson and New_Click.
            this.lClub.Text = GetClubName(this.tbWKP.Text.Trim()) ?? "(kein Verein zu dieser WKP)";
        }

        /// <summary> Der Verein einer WKP (ihre ersten fünf Ziffern), null wenn es ihn nicht gibt. </summary>
        private static string GetClubName(string wkp)
        {
            // The first five characters must form a valid VID; shorter texts give null.
            if (wkp.Length < 5 || !DB_Clubs.IsValidVID(wkp.Substring(0, 5))) return null;
            // The VID loses its leading zeros before the lookup: "01234567" gives "01234", then
            // 1234, then "1234".
            return DB_Clubs.GetClubName(int.Parse(wkp.Substring(0, 5)).ToString());
        }

        private void New_Click(object sender, EventArgs e)
        {
            this.currentPID = -1;
            this.tbWKP.ReadOnly = false;
            this.tbWKP.Text = "";
            this.tbLastname.Text = "";
            this.tbFirstname.Text = "";
            // A new person starts with a birthdate 20 years before today.
            this.dtpBirth.Value = DateTime.Today.AddYears(-20);
            this.cbSex.SelectedIndex = 0;
            this.lbMemberships.Items.Clear();
        }

        private Sex SelectedSex
        {
            // Index 1 maps to FEMALE and every other index to MALE.
            get { return this.cbSex.SelectedIndex == 1 ? Sex.FEMALE : Sex.MALE; }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            string wkp = this.tbWKP.Text.Trim();
            string lastname = this.tbLastname.Text.Trim();
            string firstname = this.tbFirstname.Text.Trim();

            // Names are required for every person. The WKP is checked later, and only for a new
            // person.
            if (lastname.Length == 0 || firstname.Length == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Geben Sie Name und Vorname an!");
                return;
            }

            // A stored person is reloaded through the read-only WKP in the box, so the edits are
            // applied to fresh database values.
            Person person = this.currentPID >= 0 ? DB_Members.GetPersonByWKP(wkp) : new Person();
            person.Lastname = lastname;
            person.Firstname = firstname;
            person.Birthdate = this.dtpBirth.Value.Date;
            person.Sex = this.SelectedSex;
            // The class code follows the new birthdate and sex when the default class set yields
            // one. Otherwise the previous code is kept, and a person without one gets an empty
            // string.
            person.ClassCodeByBirth = GetClassCodeByBirth(person.Birthdate, person.Sex) ?? person.ClassCodeByBirth ?? "";

            bool ok;
            if (this.currentPID < 0)
            {
                // CheckNewWKP shows its own alert and ends the save with nothing written.
                if (!this.CheckNewWKP(wkp)) return;
                // The new PID is one above the highest stored PID, for example 57 when the maximum
                // is 56.
                person.PID = DBAccess.Connection.GetInt("SELECT max(PID) FROM CS_PERSONS", 0) + 1;
                // The VID is the first five digits read as a number, so WKP 01234567 gives 1234;
                // the typed WKP becomes the home-club membership.
                int vid = int.Parse(wkp.Substring(0, 5));
                person.Memberships.Add(new Membership { PID = person.PID, WKP = wkp, VID = vid, IsHomeClub = true });
                ok = DB_Members.InsertNewMember(person, Editor.NONE);
            }
            else
            {
                ok = DB_Members.UpdateMember(person, Editor.NONE);
            }

            if (!ok)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die Person konnte nicht gespeichert werden!");
                return;
            }

            // Reloading and then reselecting by WKP makes the grid and the panel show the saved
            // state.
            this.LoadMembers();
            this.Activate(wkp);
            // With a championship open, its configurator's master-data options are switched
            // according to IsStammDataEntered.
            if (ChampionshipControl.IsOpened)
            {
                ChampionshipControl.Configurator.EnableStammdataOptions(DB_Members.IsStammDataEntered());
            }
        }

        /// <summary> Eine neue WKP muss mit der Nummer eines vorhandenen Vereins beginnen und darf noch nicht vergeben sein. </summary>
        private bool CheckNewWKP(string wkp)
        {
            // A WKP needs at least six digits, five for the club and at least one for the member;
            // "12345" and "12345a" are rejected.
            if (wkp.Length < 6 || !wkp.All(char.IsDigit))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die WKP besteht aus der fünfstelligen Vereinsnummer und der Mitgliedsnummer!");
                return false;
            }
            if (GetClubName(wkp) == null)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Zur WKP " + wkp + " gibt es keinen Verein " + wkp.Substring(0, 5) + "!");
                return false;
            }
            // A WKP that already exists is rejected, whichever person holds it.
            if (DB_Members.Exists(wkp))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die WKP " + wkp + " ist bereits vergeben!");
                return false;
            }
            return true;
        }

        private static string GetClassCodeByBirth(DateTime birth, Sex sex)
        {
            // Without a default class set no code is derived. Lookup errors are also turned into
            // null, which leaves the decision to the caller's fallback.
            if (ClassSetControl.DefaultSet == null) return null;
            try
            {
                CSClass c = DB_Classes.GetClassByAge(ClassSetControl.DefaultSet.CLS_ID, birth, sex);
                return c?.Code;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void AddMembership_Click(object sender, EventArgs e)
        {
            // A membership can only be added to a stored person, so a new person must be saved
            // first.
            if (this.currentPID < 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Speichern oder wählen Sie zuerst eine Person!");
                return;
            }
            string wkp = this.tbNewMembership.Text.Trim();
            if (!this.CheckNewWKP(wkp)) return;

            // If the insert fails, nothing changes, and the typed WKP stays in the box.
            if (DB_Members.InsertNewMembership(this.currentPID, wkp, Editor.NONE))
            {
                this.tbNewMembership.Text = "";
                this.FillMemberships(this.currentPID);
                // The displayed WKP is kept before LoadMembers rebinds the grid and is then used
                // to reselect the person.
                string current = this.tbWKP.Text;
                this.LoadMembers();
                this.Activate(current);
            }
        }
    }
}
