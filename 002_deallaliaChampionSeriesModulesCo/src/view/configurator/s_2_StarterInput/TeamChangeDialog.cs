/*
 * A dialog for re-registering one team's starters: the user swaps starters between the team and a
 * list of fitting candidates, saves the differences to the database and prints a receipt in two
 * copies. The constructor loads the team by its id, copies its starters into teamStarterList
 * (padded with blank rows up to the team's maximum size) and loads possible members plus
 * alternative starts into starterlist. Change_Click swaps only these in-memory lists, and nothing
 * is written until Commit_Click compares teamStarterList with originalTeam.Starter by SID.
 * Print_Click stores the receipt amount in the settings first, because Doc_PrintPage reads the
 * amount from there and not from the text box.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Framework.Licence;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput
{
    public class TeamChangeDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel pControl;
        private System.Windows.Forms.Button btCommit;
        private System.Windows.Forms.DataGridView dgvTeam;
        private readonly System.ComponentModel.Container components;
        private System.Windows.Forms.DataGridView dgvStarts;
        private Button btChange;
        private Button btCancel;
        private Button btPrint;
        private GroupBox groupBox1;
        private TextBox tbBill;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label2;

        /// <summary>
        /// Bound to dgvTeam, so a grid row index is also an index into this list, which
        /// Change_Click relies on; it holds copies of the team's starters plus blank placeholder
        /// rows.
        /// </summary>
        private readonly List<Starter2> teamStarterList;
        /// <summary>
        /// Bound to dgvStarts; team starters swapped out of the team land here in place of the
        /// candidate taken.
        /// </summary>
        private readonly List<Starter2> starterlist;
        /// <summary>
        /// Loaded once in the constructor and never changed in this class, so it stays the baseline
        /// for the SID comparison in Commit_Click.
        /// </summary>
        private readonly data.Team originalTeam;
        /// <summary>
        /// Header for the WKPNr column in both grids; CompareTo returning 0 means the licence
        /// association string equals the literal.
        /// </summary>
        private readonly string wkpCaption = LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0 ? "Mitgliedsnr" : "WKP";
        private readonly PrintDialog pdPrint;
        private readonly PrintDocument pdDoc;

        // Print formatating
        private readonly Font titleFont = new Font("Arial", 14, FontStyle.Bold);
        private readonly Font italicTitleFont = new Font("Arial", 12, FontStyle.Italic);
        private readonly Font boldFont = new Font("Arial", 11.5f, FontStyle.Regular);
        private readonly Font normalFont = new Font("Arial", 10, FontStyle.Regular);
        /// <summary>
        /// Takes the team id used to load originalTeam; both grids must have their columns set up
        /// before their DataSource is assigned.
        /// </summary>
        public TeamChangeDialog(int tid)
        {
            this.InitializeComponent();

            // initialize datagrids

            dgvTeam.AutoGenerateColumns = false;
            // AutoGenerateColumns is off, so only these five columns appear, each bound to the
            // Starter2 property named in DataPropertyName.
            dgvTeam.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "SID", HeaderText = "StartNr" });
            dgvTeam.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "WKPNr", HeaderText = wkpCaption });
            dgvTeam.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Name", HeaderText = "Name" });
            dgvTeam.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "ClasscodeString", HeaderText = "Klasse" });
            dgvTeam.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Preresult", HeaderText = "Vorergebnis" });

            dgvTeam.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            dgvTeam.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvTeam.MultiSelect = false;
            dgvTeam.RowHeadersVisible = false;
            dgvTeam.ColumnHeadersDefaultCellStyle.SelectionBackColor = dgvTeam.ColumnHeadersDefaultCellStyle.BackColor;
            dgvTeam.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvTeam.CellFormatting += DgvTeam_CellFormatting;

            dgvStarts.AutoGenerateColumns = false;
            dgvStarts.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "SID", HeaderText = "StartNr" });
            dgvStarts.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "WKPNr", HeaderText = wkpCaption });
            dgvStarts.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Name", HeaderText = "Name" });
            dgvStarts.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "ClasscodeString", HeaderText = "Klasse" });
            dgvStarts.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Preresult", HeaderText = "Vorergebnis" });

            dgvStarts.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            dgvStarts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvStarts.MultiSelect = false;
            dgvStarts.RowHeadersVisible = false;
            dgvStarts.ColumnHeadersDefaultCellStyle.SelectionBackColor = dgvTeam.ColumnHeadersDefaultCellStyle.BackColor;
            dgvStarts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvStarts.CellFormatting += DgvStarts_CellFormatting;

            this.originalTeam = DB_Teams.GetTeamByTID(tid);

            // Copies the listed properties into new Starter2 objects, so later swaps and SID
            // assignments in Commit_Click never touch the objects in originalTeam.Starter.
            teamStarterList = originalTeam.Starter.Select(origstarter => new Starter2
            {
                SID = origstarter.SID,
                Name = origstarter.Name,
                WKPNr = origstarter.WKPNr,
                Preresult = origstarter.Preresult,
                IsAlternativeStart = origstarter.IsAlternativeStart,
                Contest = origstarter.Contest
            }
            ).ToList();

            // Post-increment pads up to MaxSize: with 3 starters and MaxSize 5 the test runs 3<5
            // and 4<5 and then stops at 5<5, adding 2 blank rows; a team already at or above
            // MaxSize gets none. Blank rows count as empty in the SID 0 checks further down.
            int count = originalTeam.Starter.Count;
            while (count++ < originalTeam.MaxSize)
            {
                // fills empty rows
                teamStarterList.Add(new Starter2());
            }

            this.dgvTeam.DataSource = teamStarterList;
            dgvTeam.Refresh();

            starterlist = new List<Starter2>();
            starterlist = DB_Teams.GetPossibleTeamMembers(originalTeam);
            // add alternative starters to starterlist
            starterlist.AddRange(DB_Starter.GetAlternativeStartsForTeam(originalTeam));

            this.dgvStarts.DataSource = starterlist;
            this.Icon = System.Drawing.Icon.FromHandle(Resources.vista_people.GetHicon());

            // The amount is kept as free text and never parsed; the second argument is used when
            // the setting is missing.
            tbBill.Text = DBAccess.Settings.GetString("TeamChangedBill", "5,00");
            pControl.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btChange.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            pdPrint = new PrintDialog();
            pdDoc = new PrintDocument();
            pdPrint.Document = pdDoc;
            pdDoc.PrintPage += Doc_PrintPage;

        }

        /// <summary>
        /// Changes only the displayed text: SID -1 shows as "Ersatz" and 0, which blank rows carry,
        /// shows as empty. The column is found by header text, so renaming the header turns this
        /// formatting off.
        /// </summary>
        private void DgvTeam_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvTeam.Columns[e.ColumnIndex].HeaderText == "StartNr")
            {
                if (e.Value != null && e.Value.ToString() == "-1")
                {
                    e.Value = "Ersatz";
                }
                else if (e.Value != null && e.Value.ToString() == "0")
                {
                    e.Value = "";
                }
            }
        }

        /// <summary>
        /// Same display rule as DgvTeam_CellFormatting, applied to the candidate grid.
        /// </summary>
        private void DgvStarts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvStarts.Columns[e.ColumnIndex].HeaderText == "StartNr")
            {
                if (e.Value != null && e.Value.ToString() == "-1")
                {
                    e.Value = "Ersatz";
                }
                else if (e.Value != null && e.Value.ToString() == "0")
                {
                    e.Value = "";
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pControl = new Panel();
            this.btCancel = new Button();
            this.btCommit = new Button();
            this.dgvTeam = new DataGridView();
            this.dgvStarts = new DataGridView();
            this.btChange = new Button();
            this.btPrint = new Button();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.tbBill = new TextBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.pControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStarts)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pControl
            // 
            this.pControl.BackColor = Color.FromArgb(192, 255, 192);
            this.pControl.Controls.Add(this.btCancel);
            this.pControl.Controls.Add(this.btCommit);
            this.pControl.Dock = DockStyle.Bottom;
            this.pControl.Location = new Point(0, 399);
            this.pControl.Name = "pControl";
            this.pControl.Size = new Size(479, 40);
            this.pControl.TabIndex = 0;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.FlatStyle = FlatStyle.Flat;
            this.btCancel.Location = new Point(257, 7);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(96, 24);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Abbrechen";
            this.btCancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // btCommit
            // 
            this.btCommit.FlatStyle = FlatStyle.Flat;
            this.btCommit.Location = new Point(372, 7);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new Size(95, 24);
            this.btCommit.TabIndex = 0;
            this.btCommit.Text = "Übernehmen";
            this.btCommit.Click += new EventHandler(this.Commit_Click);
            // 
            // dgvTeam
            // 
            this.dgvTeam.AccessibleRole = AccessibleRole.None;
            this.dgvTeam.BackgroundColor = Color.White;
            this.dgvTeam.Location = new Point(11, 25);
            this.dgvTeam.Name = "dgvTeam";
            this.dgvTeam.ReadOnly = true;
            this.dgvTeam.Size = new Size(456, 93);
            this.dgvTeam.TabIndex = 1;
            // 
            // dgvStarts
            // 
            this.dgvStarts.BackgroundColor = Color.White;
            this.dgvStarts.Location = new Point(12, 181);
            this.dgvStarts.Name = "dgvStarts";
            this.dgvStarts.ReadOnly = true;
            this.dgvStarts.Size = new Size(456, 139);
            this.dgvStarts.TabIndex = 2;
            // 
            // btChange
            // 
            this.btChange.BackColor = Color.FromArgb(192, 255, 192);
            this.btChange.FlatStyle = FlatStyle.Flat;
            this.btChange.Image = Resources.vista_refresh;
            this.btChange.ImageAlign = ContentAlignment.MiddleLeft;
            this.btChange.Location = new Point(114, 126);
            this.btChange.Name = "btChange";
            this.btChange.Size = new Size(239, 24);
            this.btChange.TabIndex = 3;
            this.btChange.Text = "Markierte Starter ummelden";
            this.btChange.UseVisualStyleBackColor = false;
            this.btChange.Click += new EventHandler(this.Change_Click);
            // 
            // btPrint
            // 
            this.btPrint.BackColor = Color.FromArgb(192, 255, 192);
            this.btPrint.FlatStyle = FlatStyle.Flat;
            this.btPrint.Location = new Point(229, 19);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(112, 24);
            this.btPrint.TabIndex = 2;
            this.btPrint.Text = "Quittungsdruck";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new EventHandler(this.Print_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbBill);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btPrint);
            this.groupBox1.Location = new Point(12, 333);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(455, 54);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quittungsdruck";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(176, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(13, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "€";
            // 
            // tbBill
            // 
            this.tbBill.Location = new Point(102, 22);
            this.tbBill.Name = "tbBill";
            this.tbBill.Size = new Size(68, 20);
            this.tbBill.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Quittungsbetrag:";
            // 
            // label3
            // 
            this.label3.BackColor = Color.LightSteelBlue;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(12, 2);
            this.label3.Name = "label3";
            this.label3.Size = new Size(455, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Mannschaftsstarter";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = Color.LightSteelBlue;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(13, 158);
            this.label4.Name = "label4";
            this.label4.Size = new Size(455, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Passende Mannschaftsstarter";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TeamChangeDialog
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.White;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(479, 439);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btChange);
            this.Controls.Add(this.dgvStarts);
            this.Controls.Add(this.dgvTeam);
            this.Controls.Add(this.pControl);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TeamChangeDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = " Mannschaftsummeldung";
            this.pControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStarts)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the form directly instead of waiting for the caller to close it.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        /// <summary>
        /// Works only when one row is selected in each grid. Example: if team row 2 is blank and
        /// candidate row 1 is chosen, the candidate moves into the team and its row is removed from
        /// starterlist. If team row 2 holds starter 101, the two entries trade places and both
        /// lists keep their length.
        /// </summary>
        private void Change_Click(object sender, EventArgs e)
        {
            if (dgvTeam.SelectedRows.Count > 0 && dgvStarts.SelectedRows.Count > 0)
            {
                int teamIndex = dgvTeam.SelectedRows[0].Index;
                int startsIndex = dgvStarts.SelectedRows[0].Index;
                Starter2 tempStarter = teamStarterList[teamIndex];

                teamStarterList[teamIndex] = starterlist[startsIndex];

                if (tempStarter.SID != 0) // if old starter was not empty
                {
                    // subsitute starter
                    starterlist[startsIndex] = tempStarter;
                }
                else
                {
                    // empty row: row is just deleted from list and left out
                    starterlist.RemoveAt(startsIndex);
                    // Rebinding is needed because the list got shorter and a plain List raises no
                    // change notifications, so the grid would otherwise keep a stale row count.
                    dgvStarts.DataSource = null;
                    dgvStarts.DataSource = starterlist;
                }

                //set change alternative starters
                if (teamStarterList[teamIndex].IsAlternativeStart && tempStarter.SID != 0)
                {
                    teamStarterList[teamIndex].ChangedSID = tempStarter.SID;
                }
                // Refresh redraws rows whose objects were swapped in place, which the bound grids
                // would not notice on their own.
                dgvTeam.Refresh();
                dgvStarts.Refresh();
            }
        }

        /// <summary>
        /// Example: original starters {101, 102} and team rows {101, 205, blank} give
        /// starterToDelete = {102} and starterToAdd = {205, blank}; the blank row is then skipped
        /// by the SID != 0 test in the loop.
        /// </summary>
        private void Commit_Click(object sender, System.EventArgs e)
        {
            // see which starters were deleted to team
            var starterToDelete = originalTeam.Starter
                 .Where(origStarter => teamStarterList != null && !teamStarterList.Any(currentStarter => currentStarter.SID == origStarter.SID))
                 .ToList();

            // see which starters were added to team and have to be insert to database
            var starterToAdd = teamStarterList
                .Where(newStarter => originalTeam.Starter != null && !originalTeam.Starter.Any(origStarter => origStarter.SID == newStarter.SID))
                .ToList();

            //get new starters from alternative 
            if (starterToAdd.Any(s => s.IsAlternativeStart && s.ChangedSID != 0)
                && MessageBox.Show(this, "Möchten Sie den vorhandenen Starter durch den Ersatzstarter in der Meisterschaft ersetzen? Dabei wird der bisherige Starter gelöscht und dessen Startnummer, Startereinplanung etc. durch den Ersatzstarter übernommen.", "Ersatzstarter einfügen", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                // Cancelling the question returns before any database change, and the dialog stays
                // open.
                return;
            }

            // Deletions run before any additions.
            foreach (Starter2 del in starterToDelete)
            {
                DB_Teams.DeleteStarter(del.SID);
            }

            foreach (Starter2 newStarter in starterToAdd)
            {

                // Regular starters already exist in the database and are only linked to the team
                // by their SID.
                if (newStarter.SID != 0 && !newStarter.IsAlternativeStart)
                {
                    DB_Teams.AddStarter(originalTeam.TID, newStarter.SID);
                }
                //set new starter to old place
                if (newStarter.ChangedSID == 0 && newStarter.IsAlternativeStart)
                {
                    //create new starter and add to team in teamedit
                    newStarter.SID = DB_Starter.GetNextStartNumberObject(originalTeam.Contest.Discipline.DIS_ID).StartnumberInt;
                    // An alternative start with no replaced starter first gets the next start
                    // number of the contest's discipline as its SID. It is then inserted as a new
                    // start, linked to the team, and its alternative record is deleted.
                    DB_Starter.InsertStart(newStarter);
                    DB_Teams.AddStarter(originalTeam.TID, newStarter.SID);

                    DB_Starter.DeleteAlternativeStarter(newStarter); //delete alternative starter
                }
                // Setting SID to ChangedSID makes the FirstOrDefault below find the replaced
                // starter in originalTeam.Starter, which this class never changes, so the lookup
                // still works after the delete loop.
                if (newStarter.ChangedSID != 0 && newStarter.IsAlternativeStart)
                {
                    //new starter has to be the one substituted
                    newStarter.SID = newStarter.ChangedSID;
                    DB_Starter.ReplaceWithAlternativeStarter(newStarter, originalTeam.Starter.FirstOrDefault(s => s.SID == newStarter.SID));
                    DB_Starter.DeleteAlternativeStarter(newStarter); //delete alternative starter
                    DB_Teams.AddStarter(originalTeam.TID, newStarter.SID);
                }
            }

            // OK tells the caller that changes were written; the form disposes itself as in
            // Cancel_Click.
            DialogResult = DialogResult.OK;
            this.Dispose();
        }


        #region Receipt printing
        /// <summary>
        /// The amount is saved before printing because Doc_PrintPage reads it from the settings;
        /// the print dialog is owned by the host form.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            DBAccess.Settings.SetString("TeamChangedBill", tbBill.Text);
            if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                pdDoc.Print();
            }
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            // Mono's printer page (libgdiplus) places text in points whatever the page unit: all in points, scaled to Display's 1/100 inch
            if (g.VisibleClipBounds.IsEmpty) { g.PageUnit = GraphicsUnit.Point; g.ScaleTransform(0.72f, 0.72f); }

            // Page size sets the right end of the drawn lines (width - 70) and where the second
            // copy starts (half the height).
            int height = e.PageBounds.Height;
            int width = e.PageBounds.Width;

            int top = 65;
            int left = 50;

            // Falls back to today's date. If the team has starters, the first starter's contest
            // and WKP number are used to look up starts; when one is found, its location and start
            // date are used instead.
            string location = DateTime.Now.ToShortDateString();
            if (this.originalTeam.Starter.Count > 0)
            {
                var startinfo = DB_Starter.GetStartsByContests_WKP(new List<int> { originalTeam.Starter[0].Contest.CON_ID }, originalTeam.Starter[0].WKPNr);
                if (startinfo.Count > 0)
                {
                    location = startinfo[0].Location + ", " + startinfo[0].StartDate.ToShortDateString();
                }
            }

            // The first copy starts at (50, 65), and each row moves top down by a fixed step.
            g.DrawString(DBAccess.Settings.GetString("startInfoPrintTitle"), titleFont, System.Drawing.Brushes.Black, left, top);
            top += 25;
            g.DrawString("Quittung Mannschaftsummeldung", titleFont, System.Drawing.Brushes.Black, left, top);
            top += 35;
            g.DrawLine(Pens.Black, left, top, width - 70, top);
            top += 15;
            g.DrawString(originalTeam.TID.ToString(), normalFont, System.Drawing.Brushes.Black, left, top);
            // Items in a row are placed by measuring the text already drawn: 30 units after the
            // TID comes the club label, and the team number follows the label with no gap.
            left += (int)g.MeasureString(originalTeam.TID.ToString(), normalFont).Width + 30;
            g.DrawString(originalTeam.Club.Label, normalFont, System.Drawing.Brushes.Black, left, top);
            left += (int)g.MeasureString(originalTeam.Club.Label, normalFont).Width;
            g.DrawString(originalTeam.TeamNo.ToString(), normalFont, System.Drawing.Brushes.Black, left, top);

            left = 50;

            top += 25;
            g.DrawString(originalTeam.Contest.Code, normalFont, System.Drawing.Brushes.Black, left, top);
            left += (int)g.MeasureString(originalTeam.Contest.Code, normalFont).Width + 10;
            g.DrawString(originalTeam.Contest.Label, normalFont, System.Drawing.Brushes.Black, left, top);

            left = 50;

            top += 40;
            g.DrawString(DBAccess.Settings.GetString("TeamChangedBill") + " €", boldFont, System.Drawing.Brushes.Black, left, top);
            top += 30;
            g.DrawString("Betrag dankend erhalten", normalFont, System.Drawing.Brushes.Black, left, top);
            top += 40;
            g.DrawString(location, normalFont, System.Drawing.Brushes.Black, left, top);
            top += 25;
            g.DrawLine(Pens.Black, left, top, width - 70, top);
            top += 5;
            g.DrawString("Unterschrift", normalFont, System.Drawing.Brushes.Black, left + 100, top);

            // The second copy repeats the first at the same offset from the middle of the page;
            // for a page height of 1100 it starts at 615.
            top = height / 2 + 65;
            left = 50;
            g.DrawString(DBAccess.Settings.GetString("startInfoPrintTitle"), titleFont, System.Drawing.Brushes.Black, left, top);
            top += 25;
            g.DrawString("Quittung Mannschaftsummeldung", titleFont, System.Drawing.Brushes.Black, left, top);
            // "Duplikat" goes 10 units after the measured title, drawn 6 units lower in its
            // smaller italic font.
            left += (int)g.MeasureString("Quittung Mannschaftsummeldung", titleFont).Width + 10;
            g.DrawString("Duplikat", italicTitleFont, System.Drawing.Brushes.Black, left, top + 6);
            top += 35;
            left = 50;

            g.DrawLine(Pens.Black, left, top, width - 70, top);
            top += 15;
            g.DrawString(originalTeam.TID.ToString(), normalFont, System.Drawing.Brushes.Black, left, top);
            left += (int)g.MeasureString(originalTeam.TID.ToString(), normalFont).Width + 30;
            g.DrawString(originalTeam.Club.Label, normalFont, System.Drawing.Brushes.Black, left, top);
            left += (int)g.MeasureString(originalTeam.Club.Label, normalFont).Width;
            g.DrawString(originalTeam.TeamNo.ToString(), normalFont, System.Drawing.Brushes.Black, left, top);

            left = 50;

            top += 25;
            g.DrawString(originalTeam.Contest.Code, normalFont, System.Drawing.Brushes.Black, left, top);
            left += (int)g.MeasureString(originalTeam.Contest.Code, normalFont).Width + 10;
            g.DrawString(originalTeam.Contest.Label, normalFont, System.Drawing.Brushes.Black, left, top);
            left = 50;

            top += 40;
            g.DrawString(DBAccess.Settings.GetString("TeamChangedBill") + " €", boldFont, System.Drawing.Brushes.Black, left, top);
            top += 30;
            g.DrawString("Betrag dankend erhalten", normalFont, System.Drawing.Brushes.Black, left, top);
            top += 40;
            g.DrawString(location, normalFont, System.Drawing.Brushes.Black, left, top);
            top += 25;
            g.DrawLine(Pens.Black, left, top, width - 70, top);
            top += 5;
            g.DrawString("Unterschrift", normalFont, System.Drawing.Brushes.Black, left + 100, top);
        }
        #endregion
    }

}
