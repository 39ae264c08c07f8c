/*
 * Lets the user pick one or more contests and a target folder, then hands them to DisagCsvExport
 * to write DISAG starter CSV files. InitializeComponent builds the form, and the constructor then
 * restyles the navigation bar and buttons with the module's shared colours. Export is bound to the
 * export button's Click event. It checks the selection, asks for a folder, creates that folder if
 * needed and passes the all-in-one-file option along.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.io.export.DISAG;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.DISAG {
    public class DISAGExportDialog : Form {
        /// <summary>
        /// Folder chooser kept for the dialog's lifetime; its SelectedPath becomes the output
        /// directory for every export.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;

        private System.Windows.Forms.Panel ContestChoosePanel;
        private de.allalia.Libraries.Components.Gradient.GradientPanel pNavigation;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Panel panel1;
        private view.controlforms.MultiContestSelection multiContestSelection1;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox cbAllInOneFile;
        private System.Windows.Forms.CheckBox cbTeamExport;
        private System.Windows.Forms.CheckBox cbClubExport;
        private System.Windows.Forms.GroupBox gbHelp;
        private System.Windows.Forms.RichTextBox tbHelp;
        private System.Windows.Forms.Label lHelpInfo;

        public DISAGExportDialog() {
            InitializeComponent();
            // Replaces the icon that InitializeComponent loaded from the form resources with one
            // built from the machine bitmap.
            Icon = System.Drawing.Icon.FromHandle(Properties.Resources.machine.GetHicon());
            // Runs after InitializeComponent, so these shared colours override the fixed
            // light-green values set there.
            this.pNavigation.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.pNavigation.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DISAGExportDialog));
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.ContestChoosePanel = new System.Windows.Forms.Panel();
            this.pNavigation = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btExport = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.multiContestSelection1 = new de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.MultiContestSelection();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cbAllInOneFile = new System.Windows.Forms.CheckBox();
            this.cbTeamExport = new System.Windows.Forms.CheckBox();
            this.cbClubExport = new System.Windows.Forms.CheckBox();
            this.gbHelp = new System.Windows.Forms.GroupBox();
            this.tbHelp = new System.Windows.Forms.RichTextBox();
            this.lHelpInfo = new System.Windows.Forms.Label();
            this.ContestChoosePanel.SuspendLayout();
            this.pNavigation.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.gbHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContestChoosePanel
            // 
            this.ContestChoosePanel.BackColor = System.Drawing.Color.White;
            this.ContestChoosePanel.Controls.Add(this.multiContestSelection1);
            this.ContestChoosePanel.Controls.Add(this.pNavigation);
            this.ContestChoosePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContestChoosePanel.Location = new System.Drawing.Point(0, 144);
            this.ContestChoosePanel.Name = "ContestChoosePanel";
            this.ContestChoosePanel.Size = new System.Drawing.Size(886, 541);
            this.ContestChoosePanel.TabIndex = 22;
            // 
            // pNavigation
            // 
            this.pNavigation.Controls.Add(this.btExport);
            this.pNavigation.Controls.Add(this.btCancel);
            this.pNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNavigation.GradientColorTwo = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.pNavigation.Location = new System.Drawing.Point(0, 500);
            this.pNavigation.Name = "pNavigation";
            this.pNavigation.Size = new System.Drawing.Size(886, 41);
            this.pNavigation.TabIndex = 27;
            // 
            // btExport
            // 
            this.btExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btExport.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExport.Location = new System.Drawing.Point(554, 10);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(112, 23);
            this.btExport.TabIndex = 6;
            this.btExport.Text = "&Exportieren";
            this.btExport.UseVisualStyleBackColor = false;
            this.btExport.Click += new System.EventHandler(this.Export);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(672, 10);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(111, 23);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "&Schließen";
            this.btCancel.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.gbOptions);
            this.panel1.Controls.Add(this.gbHelp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(886, 144);
            this.panel1.TabIndex = 10;
            // 
            // multiContestSelection1
            // 
            this.multiContestSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiContestSelection1.Location = new System.Drawing.Point(0, 0);
            this.multiContestSelection1.Name = "multiContestSelection1";
            this.multiContestSelection1.Size = new System.Drawing.Size(886, 500);
            this.multiContestSelection1.TabIndex = 28;
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.cbAllInOneFile);
            this.gbOptions.Controls.Add(this.cbTeamExport);
            this.gbOptions.Controls.Add(this.cbClubExport);
            this.gbOptions.Location = new System.Drawing.Point(12, 12);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(561, 118);
            this.gbOptions.TabIndex = 17;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Export-Optionen";
            // 
            // cbAllInOneFile
            // 
            this.cbAllInOneFile.AutoSize = true;
            this.cbAllInOneFile.Location = new System.Drawing.Point(10, 24);
            this.cbAllInOneFile.Name = "cbAllInOneFile";
            this.cbAllInOneFile.Size = new System.Drawing.Size(222, 17);
            this.cbAllInOneFile.TabIndex = 30;
            this.cbAllInOneFile.Text = "Alle Durchgänge in eine Datei exportieren";
            this.cbAllInOneFile.UseVisualStyleBackColor = true;
            // 
            // cbTeamExport
            // 
            this.cbTeamExport.AutoSize = true;
            this.cbTeamExport.Checked = true;
            this.cbTeamExport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTeamExport.Location = new System.Drawing.Point(168, 162);
            this.cbTeamExport.Name = "cbTeamExport";
            this.cbTeamExport.Size = new System.Drawing.Size(137, 17);
            this.cbTeamExport.TabIndex = 26;
            this.cbTeamExport.Text = "Mannschaft exportieren";
            this.cbTeamExport.UseVisualStyleBackColor = true;
            // 
            // cbClubExport
            // 
            this.cbClubExport.AutoSize = true;
            this.cbClubExport.Checked = true;
            this.cbClubExport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbClubExport.Location = new System.Drawing.Point(20, 162);
            this.cbClubExport.Name = "cbClubExport";
            this.cbClubExport.Size = new System.Drawing.Size(142, 17);
            this.cbClubExport.TabIndex = 13;
            this.cbClubExport.Text = "Vereinsname exportieren";
            this.cbClubExport.UseVisualStyleBackColor = true;
            // 
            // gbHelp
            // 
            this.gbHelp.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.gbHelp.Controls.Add(this.tbHelp);
            this.gbHelp.Controls.Add(this.lHelpInfo);
            this.gbHelp.Location = new System.Drawing.Point(589, 12);
            this.gbHelp.Name = "gbHelp";
            this.gbHelp.Size = new System.Drawing.Size(285, 118);
            this.gbHelp.TabIndex = 16;
            this.gbHelp.TabStop = false;
            // 
            // tbHelp
            // 
            this.tbHelp.BackColor = System.Drawing.Color.White;
            this.tbHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbHelp.ForeColor = System.Drawing.Color.Gray;
            this.tbHelp.Location = new System.Drawing.Point(7, 37);
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.ReadOnly = true;
            this.tbHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbHelp.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tbHelp.Size = new System.Drawing.Size(272, 63);
            this.tbHelp.TabIndex = 12;
            this.tbHelp.TabStop = false;
            this.tbHelp.Text = resources.GetString("tbHelp.Text");
            // 
            // lHelpInfo
            // 
            this.lHelpInfo.BackColor = System.Drawing.Color.White;
            this.lHelpInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lHelpInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.lHelpInfo.Image = ((System.Drawing.Image)(Properties.Resources.vista_help));
            this.lHelpInfo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lHelpInfo.Location = new System.Drawing.Point(9, 14);
            this.lHelpInfo.Name = "lHelpInfo";
            this.lHelpInfo.Size = new System.Drawing.Size(100, 21);
            this.lHelpInfo.TabIndex = 6;
            this.lHelpInfo.Text = "      Hinweise:";
            // 
            // DISAGExportDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(886, 685);
            this.Controls.Add(this.ContestChoosePanel);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DISAGExportDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DISAG-Export";
            this.ContestChoosePanel.ResumeLayout(false);
            this.pNavigation.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void Cancel_Click(object sender, EventArgs e) {
            Dispose();
        }

        public void Export(object sender, EventArgs e) {
            List<int> contests = this.multiContestSelection1.GetSelectedContests();

            // Abbruch wenn keine Wettkämpfe ausgewählt
            if (contests.Count == 0) {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!");
                return;
            }

            // Cancelling the folder dialog ends the export before any file is written.
            if (folderBrowser.ShowDialog(this) != DialogResult.OK) {
                return;
            }

            // A path that does not exist yet is created so the exporter can open files in it.
            if (!Directory.Exists(folderBrowser.SelectedPath)) {
                Directory.CreateDirectory(folderBrowser.SelectedPath);
            }
            // Runs synchronously, and the dialog stays open afterwards so another export can be
            // started.
            new DisagCsvExport().Export(contests, this, this.folderBrowser.SelectedPath, this.cbAllInOneFile.Checked);

            contests?.Clear();
        }
    }
}
