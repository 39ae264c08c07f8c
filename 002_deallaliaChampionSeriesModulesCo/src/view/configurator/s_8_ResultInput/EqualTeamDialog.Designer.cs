using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput {
    /// <summary>
    /// Dialog zum Festlegen der Platzierung bei gleichem Ergebnis innerhalb einer Mannschaft.
    /// </summary>
    public class EqualTeamDialog : Form {
        private Button bUp;
        private Button bDown;
        private Button commitButton;
        private Panel pControls;
        private Button bAbort;
        private ListView lvTeams;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private readonly System.ComponentModel.Container components;

        public EqualTeamDialog(List<Team> teamList) {
            InitializeComponent();

            Icon = Icon.FromHandle(Resources.vista_refresh.GetHicon());

            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            pControls.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            foreach (Team team in teamList) {
                lvTeams.Items.Add(new ListViewItem(new [] {
                    team.TID.ToString(),
                    team.Club.Label,
                    team.GetAllNames(","),
                    team.SeriesString,
                    team.TotalResult.ToString() }));
            }

            lvTeams.Items[0].Selected = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.bUp = new System.Windows.Forms.Button();
            this.bDown = new System.Windows.Forms.Button();
            this.commitButton = new System.Windows.Forms.Button();
            this.pControls = new System.Windows.Forms.Panel();
            this.bAbort = new System.Windows.Forms.Button();
            this.lvTeams = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.pControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // bUp
            // 
            this.bUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bUp.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_up;
            this.bUp.Location = new System.Drawing.Point(780, 40);
            this.bUp.Name = "bUp";
            this.bUp.Size = new System.Drawing.Size(24, 23);
            this.bUp.TabIndex = 6;
            this.bUp.UseVisualStyleBackColor = false;
            this.bUp.Click += new System.EventHandler(this.Up_Click);
            // 
            // bDown
            // 
            this.bDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bDown.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_down;
            this.bDown.Location = new System.Drawing.Point(780, 114);
            this.bDown.Name = "bDown";
            this.bDown.Size = new System.Drawing.Size(24, 24);
            this.bDown.TabIndex = 7;
            this.bDown.UseVisualStyleBackColor = false;
            this.bDown.Click += new System.EventHandler(this.Down_Click);
            // 
            // commitButton
            // 
            this.commitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.commitButton.Location = new System.Drawing.Point(398, 8);
            this.commitButton.Name = "commitButton";
            this.commitButton.Size = new System.Drawing.Size(140, 28);
            this.commitButton.TabIndex = 8;
            this.commitButton.Text = "&Übernehmen";
            this.commitButton.UseVisualStyleBackColor = false;
            this.commitButton.Click += new System.EventHandler(this.CommitButton_Click);
            // 
            // pControls
            // 
            this.pControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pControls.Controls.Add(this.bAbort);
            this.pControls.Controls.Add(this.commitButton);
            this.pControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pControls.Location = new System.Drawing.Point(0, 166);
            this.pControls.Name = "pControls";
            this.pControls.Size = new System.Drawing.Size(816, 45);
            this.pControls.TabIndex = 9;
            // 
            // bAbort
            // 
            this.bAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAbort.Location = new System.Drawing.Point(544, 8);
            this.bAbort.Name = "bAbort";
            this.bAbort.Size = new System.Drawing.Size(140, 28);
            this.bAbort.TabIndex = 9;
            this.bAbort.Text = "&Abbrechen";
            this.bAbort.UseVisualStyleBackColor = false;
            this.bAbort.Click += new System.EventHandler(this.Abort_Click);
            // 
            // lvTeams
            // 
            this.lvTeams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader5});
            this.lvTeams.FullRowSelect = true;
            this.lvTeams.Location = new System.Drawing.Point(13, 14);
            this.lvTeams.MultiSelect = false;
            this.lvTeams.Name = "lvTeams";
            this.lvTeams.Size = new System.Drawing.Size(761, 143);
            this.lvTeams.TabIndex = 10;
            this.lvTeams.UseCompatibleStateImageBehavior = false;
            this.lvTeams.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "M.-Nr";
            this.columnHeader1.Width = 66;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Verein";
            this.columnHeader3.Width = 174;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Schützen";
            this.columnHeader2.Width = 231;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Serien";
            this.columnHeader4.Width = 172;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Ergebnis";
            this.columnHeader5.Width = 143;
            // 
            // EqualTeamDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(816, 211);
            this.Controls.Add(this.lvTeams);
            this.Controls.Add(this.pControls);
            this.Controls.Add(this.bDown);
            this.Controls.Add(this.bUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EqualTeamDialog";
            this.ShowInTaskbar = false;
            this.Text = "Ergebnisgleichheit";
            this.pControls.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        // Ende des Dialogs
        private void Abort_Click(object sender, EventArgs e) {
            Close();
        }

        // Platzierungsreihenfolge einen Platz nach oben ziehen
        private void Up_Click(object sender, EventArgs e) {
            if (lvTeams.SelectedItems.Count == 0) {
                return;
            }

            int index = lvTeams.SelectedItems[0].Index;
            int newIdx = index - 1;
            if (newIdx >= 0) {
                ListViewItem svi = lvTeams.Items[index];

                lvTeams.Items.RemoveAt(index);
                lvTeams.Items.Insert(newIdx, svi);
                lvTeams.Items[newIdx].Selected = true;
            }
        }

        // Platzierungsreihenfolge einen Platz nach unten ziehen
        private void Down_Click(object sender, EventArgs e) {
            if (lvTeams.SelectedItems.Count == 0) {
                return;
            }

            int index = lvTeams.SelectedItems[0].Index;
            int newIdx = index + 1;
            if (newIdx >= 0 && newIdx < lvTeams.Items.Count) {
                ListViewItem svi = lvTeams.Items[index];

                lvTeams.Items.RemoveAt(index);
                lvTeams.Items.Insert(newIdx, svi);
                lvTeams.Items[newIdx].Selected = true;
            }
        }

        private void CommitButton_Click(object sender, EventArgs e) {
            for (int i = 1; i <= lvTeams.Items.Count; i++) {
                DB_Teams.SetTeamEqualPlace(lvTeams.Items[i-1].SubItems[0].Text, i.ToString());
            }

            Close();
        }
    }
}
