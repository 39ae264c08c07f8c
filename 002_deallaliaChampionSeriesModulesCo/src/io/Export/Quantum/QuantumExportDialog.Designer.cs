namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Quantum
{
   public partial class QuantumExportDialog : System.Windows.Forms.Form
   {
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

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuantumExportDialog));
         folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
         ContestChoosePanel = new System.Windows.Forms.Panel();
         pNavigation = new de.allalia.Libraries.Components.Gradient.GradientPanel();
         btExport = new System.Windows.Forms.Button();
         btCancel = new System.Windows.Forms.Button();
         panel1 = new System.Windows.Forms.Panel();
         multiContestSelection1 = new de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.MultiContestSelection();
         gbOptions = new System.Windows.Forms.GroupBox();
         cbAllInOneFile = new System.Windows.Forms.CheckBox();
         cbTeamExport = new System.Windows.Forms.CheckBox();
         cbClubExport = new System.Windows.Forms.CheckBox();
         gbHelp = new System.Windows.Forms.GroupBox();
         tbHelp = new System.Windows.Forms.RichTextBox();
         lHelpInfo = new System.Windows.Forms.Label();
         ContestChoosePanel.SuspendLayout();
         pNavigation.SuspendLayout();
         panel1.SuspendLayout();
         gbOptions.SuspendLayout();
         gbHelp.SuspendLayout();
         SuspendLayout();
         // 
         // ContestChoosePanel
         // 
         ContestChoosePanel.BackColor = System.Drawing.Color.White;
         ContestChoosePanel.Controls.Add(multiContestSelection1);
         ContestChoosePanel.Controls.Add(pNavigation);
         ContestChoosePanel.Dock = System.Windows.Forms.DockStyle.Fill;
         ContestChoosePanel.Location = new System.Drawing.Point(0, 144);
         ContestChoosePanel.Name = "ContestChoosePanel";
         ContestChoosePanel.Size = new System.Drawing.Size(886, 541);
         ContestChoosePanel.TabIndex = 22;
         // 
         // pNavigation
         // 
         pNavigation.Controls.Add(btExport);
         pNavigation.Controls.Add(btCancel);
         pNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
         pNavigation.GradientColorTwo = System.Drawing.Color.FromArgb(192, 255, 192);
         pNavigation.Location = new System.Drawing.Point(0, 500);
         pNavigation.Name = "pNavigation";
         pNavigation.Size = new System.Drawing.Size(886, 41);
         pNavigation.TabIndex = 27;
         // 
         // btExport
         // 
         btExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         btExport.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
         btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         btExport.Location = new System.Drawing.Point(554, 10);
         btExport.Name = "btExport";
         btExport.Size = new System.Drawing.Size(112, 23);
         btExport.TabIndex = 6;
         btExport.Text = "&Exportieren";
         btExport.UseVisualStyleBackColor = false;
         btExport.Click += Export;
         // 
         // btCancel
         // 
         btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         btCancel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
         btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         btCancel.Location = new System.Drawing.Point(672, 10);
         btCancel.Name = "btCancel";
         btCancel.Size = new System.Drawing.Size(111, 23);
         btCancel.TabIndex = 9;
         btCancel.Text = "&Schließen";
         btCancel.UseVisualStyleBackColor = false;
         // 
         // panel1
         // 
         panel1.BackColor = System.Drawing.Color.White;
         panel1.Controls.Add(gbOptions);
         panel1.Controls.Add(gbHelp);
         panel1.Dock = System.Windows.Forms.DockStyle.Top;
         panel1.Location = new System.Drawing.Point(0, 0);
         panel1.Name = "panel1";
         panel1.Size = new System.Drawing.Size(886, 144);
         panel1.TabIndex = 10;
         // 
         // multiContestSelection1
         // 
         multiContestSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
         multiContestSelection1.Location = new System.Drawing.Point(0, 0);
         multiContestSelection1.Name = "multiContestSelection1";
         multiContestSelection1.Size = new System.Drawing.Size(886, 500);
         multiContestSelection1.TabIndex = 28;
         // 
         // gbOptions
         // 
         gbOptions.Controls.Add(cbAllInOneFile);
         gbOptions.Controls.Add(cbTeamExport);
         gbOptions.Controls.Add(cbClubExport);
         gbOptions.Location = new System.Drawing.Point(12, 12);
         gbOptions.Name = "gbOptions";
         gbOptions.Size = new System.Drawing.Size(561, 118);
         gbOptions.TabIndex = 17;
         gbOptions.TabStop = false;
         gbOptions.Text = "Export-Optionen";
         // 
         // cbAllInOneFile
         // 
         cbAllInOneFile.AutoSize = true;
         cbAllInOneFile.Location = new System.Drawing.Point(10, 24);
         cbAllInOneFile.Name = "cbAllInOneFile";
         cbAllInOneFile.Size = new System.Drawing.Size(222, 17);
         cbAllInOneFile.TabIndex = 30;
         cbAllInOneFile.Text = "Alle Durchgänge in eine Datei exportieren";
         cbAllInOneFile.UseVisualStyleBackColor = true;
         // 
         // cbTeamExport
         // 
         cbTeamExport.AutoSize = true;
         cbTeamExport.Checked = true;
         cbTeamExport.CheckState = System.Windows.Forms.CheckState.Checked;
         cbTeamExport.Location = new System.Drawing.Point(168, 162);
         cbTeamExport.Name = "cbTeamExport";
         cbTeamExport.Size = new System.Drawing.Size(137, 17);
         cbTeamExport.TabIndex = 26;
         cbTeamExport.Text = "Mannschaft exportieren";
         cbTeamExport.UseVisualStyleBackColor = true;
         // 
         // cbClubExport
         // 
         cbClubExport.AutoSize = true;
         cbClubExport.Checked = true;
         cbClubExport.CheckState = System.Windows.Forms.CheckState.Checked;
         cbClubExport.Location = new System.Drawing.Point(20, 162);
         cbClubExport.Name = "cbClubExport";
         cbClubExport.Size = new System.Drawing.Size(142, 17);
         cbClubExport.TabIndex = 13;
         cbClubExport.Text = "Vereinsname exportieren";
         cbClubExport.UseVisualStyleBackColor = true;
         // 
         // gbHelp
         // 
         gbHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         gbHelp.Controls.Add(tbHelp);
         gbHelp.Controls.Add(lHelpInfo);
         gbHelp.Location = new System.Drawing.Point(589, 12);
         gbHelp.Name = "gbHelp";
         gbHelp.Size = new System.Drawing.Size(285, 118);
         gbHelp.TabIndex = 16;
         gbHelp.TabStop = false;
         // 
         // tbHelp
         // 
         tbHelp.BackColor = System.Drawing.Color.White;
         tbHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
         tbHelp.Cursor = System.Windows.Forms.Cursors.Default;
         tbHelp.ForeColor = System.Drawing.Color.Gray;
         tbHelp.Location = new System.Drawing.Point(7, 37);
         tbHelp.Name = "tbHelp";
         tbHelp.ReadOnly = true;
         tbHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
         tbHelp.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
         tbHelp.Size = new System.Drawing.Size(272, 63);
         tbHelp.TabIndex = 12;
         tbHelp.TabStop = false;
         tbHelp.Text = resources.GetString("tbHelp.Text");
         // 
         // lHelpInfo
         // 
         lHelpInfo.BackColor = System.Drawing.Color.White;
         lHelpInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
         lHelpInfo.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
         lHelpInfo.Image = Properties.Resources.vista_help;
         lHelpInfo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
         lHelpInfo.Location = new System.Drawing.Point(9, 14);
         lHelpInfo.Name = "lHelpInfo";
         lHelpInfo.Size = new System.Drawing.Size(100, 21);
         lHelpInfo.TabIndex = 6;
         lHelpInfo.Text = "      Hinweise:";
         // 
         // QuantumExportDialog
         // 
         AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         AutoSize = true;
         CancelButton = btCancel;
         ClientSize = new System.Drawing.Size(886, 685);
         Controls.Add(ContestChoosePanel);
         Controls.Add(panel1);
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "QuantumExportDialog";
         ShowInTaskbar = false;
         StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         Text = "SportQuantum-Export";
         ContestChoosePanel.ResumeLayout(false);
         pNavigation.ResumeLayout(false);
         panel1.ResumeLayout(false);
         gbOptions.ResumeLayout(false);
         gbOptions.PerformLayout();
         gbHelp.ResumeLayout(false);
         ResumeLayout(false);
      }
   }
}
