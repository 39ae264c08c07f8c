using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput {
    /// <summary>
    /// Dialog zum Festlegen der Platzierungsfolge bei EINzel-Events.
    /// </summary>
    public class FinalEqualDialog : Form {
        private Button bUp;
        private Button bDown;
        private Button commitButton;

        private ListView listBox;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        private Button bAbort;
        private Panel pControls;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private readonly System.ComponentModel.Container components;

        public FinalEqualDialog(DataTable dt) {
            InitializeComponent();

            Icon = Icon.FromHandle(Resources.vista_refresh.GetHicon());

            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            pControls.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            foreach (DataRow dr in dt.Rows) {
                listBox.Items.Add(new ListViewItem(new [] {dr["startnr"].ToString(), dr["name"].ToString(), dr["fullResult"].ToString() }));
            }

            dt.Clear();
            dt.Dispose();
            if (listBox.Items.Count > 0) {
                listBox.Items[0].Selected = true;
            }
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
            this.commitButton = new System.Windows.Forms.Button();
            this.listBox = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.bAbort = new System.Windows.Forms.Button();
            this.pControls = new System.Windows.Forms.Panel();
            this.bDown = new System.Windows.Forms.Button();
            this.bUp = new System.Windows.Forms.Button();
            this.pControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // commitButton
            // 
            this.commitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.commitButton.Location = new System.Drawing.Point(323, 9);
            this.commitButton.Name = "commitButton";
            this.commitButton.Size = new System.Drawing.Size(140, 24);
            this.commitButton.TabIndex = 8;
            this.commitButton.Text = "&Übernehmen";
            this.commitButton.UseVisualStyleBackColor = false;
            this.commitButton.Click += new System.EventHandler(this.CommitButton_Click);
            // 
            // listBox
            // 
            this.listBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4});
            this.listBox.FullRowSelect = true;
            this.listBox.Location = new System.Drawing.Point(13, 14);
            this.listBox.MultiSelect = false;
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(417, 218);
            this.listBox.TabIndex = 9;
            this.listBox.UseCompatibleStateImageBehavior = false;
            this.listBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Start-Nr";
            this.columnHeader1.Width = 56;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Gesamt-Ergebnis";
            this.columnHeader4.Width = 115;
            // 
            // bAbort
            // 
            this.bAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAbort.Location = new System.Drawing.Point(177, 9);
            this.bAbort.Name = "bAbort";
            this.bAbort.Size = new System.Drawing.Size(140, 24);
            this.bAbort.TabIndex = 10;
            this.bAbort.Text = "&Abbrechen";
            this.bAbort.UseVisualStyleBackColor = false;
            this.bAbort.Click += new System.EventHandler(this.Abort_Click);
            // 
            // pControls
            // 
            this.pControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pControls.Controls.Add(this.bAbort);
            this.pControls.Controls.Add(this.commitButton);
            this.pControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pControls.Location = new System.Drawing.Point(0, 243);
            this.pControls.Name = "pControls";
            this.pControls.Size = new System.Drawing.Size(475, 42);
            this.pControls.TabIndex = 11;
            // 
            // bDown
            // 
            this.bDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bDown.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_down;
            this.bDown.Location = new System.Drawing.Point(439, 153);
            this.bDown.Name = "bDown";
            this.bDown.Size = new System.Drawing.Size(24, 24);
            this.bDown.TabIndex = 7;
            this.bDown.UseVisualStyleBackColor = false;
            this.bDown.Click += new System.EventHandler(this.Down_Click);
            // 
            // bUp
            // 
            this.bUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bUp.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_up;
            this.bUp.Location = new System.Drawing.Point(439, 83);
            this.bUp.Name = "bUp";
            this.bUp.Size = new System.Drawing.Size(24, 23);
            this.bUp.TabIndex = 6;
            this.bUp.UseVisualStyleBackColor = false;
            this.bUp.Click += new System.EventHandler(this.Up_Click);
            // 
            // FinalEqualDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(475, 285);
            this.Controls.Add(this.pControls);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.bDown);
            this.Controls.Add(this.bUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FinalEqualDialog";
            this.ShowInTaskbar = false;
            this.Text = "Ergebnisgleichheit";
            this.pControls.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        // Platzierungsreihenfolge einen Platz nach oben ziehen
        private void Up_Click(object sender, EventArgs e) {
            if (listBox.SelectedItems.Count == 0) { return; }

            int index = listBox.SelectedItems[0].Index;
            int newIdx = index - 1;
            if (newIdx >= 0) {
                ListViewItem svi = listBox.Items[index];
                
                listBox.Items.RemoveAt(index);
                listBox.Items.Insert(newIdx, svi);
                listBox.Focus();
                listBox.Items[newIdx].Selected = true;
            }
        }

        // Platzierungsreihenfolge einen Platz nach unten ziehen
        private void Down_Click(object sender, EventArgs e) {
            if (listBox.SelectedItems.Count == 0) { return; }

            int index = listBox.SelectedItems[0].Index;
            int newIdx = index + 1;
            if (newIdx >= 0 && newIdx < listBox.Items.Count){
                ListViewItem svi = listBox.Items[index];

                listBox.Items.RemoveAt(index);
                listBox.Items.Insert(newIdx, svi);
                listBox.Focus();
                listBox.Items[newIdx].Selected = true;
            }
        }

        private void CommitButton_Click(object sender, EventArgs e) {
            int index = 1;
            foreach (object o in listBox.Items) {
                DB_Final.SetEqualPlace(int.Parse(((ListViewItem)o).SubItems[0].Text), index.ToString());
                index++;
            }
            Close();
        }

        // Ende des Dialogs
        private void Abort_Click(object sender, System.EventArgs e) {
            Close();
        }
    }
}
