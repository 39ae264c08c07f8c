/*
 * A modal dialog that builds team change cards and sends them to a printer, to a print preview or
 * to a PDF file. The cards cover either every team of a chosen set of contests or one team found
 * by its number. The first tab holds a checked list filled by the contest chooser. On the second
 * tab, a search stores the found team's number in lblTeam, and the active tab decides which source
 * each output button uses. All three outputs turn the selection into TeamChangeCardPage objects
 * through GetPrintPages and honour the one-per-page option. The PDF path lays the cards out
 * itself, using iCorrectureIndex to shift card indices when a card fills a whole sheet.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard
{
	public class TeamChangeCardDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// Number of cards so far in the current PDF export that took a whole sheet. Each one
        /// shifts the index of every later card down by one slot in the two-per-page layout.
        /// PdfPrint_Click resets it to 0 before each export.
        /// </summary>
        private int iCorrectureIndex = 0;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btPreview;
        private de.allalia.Libraries.Components.Gradient.GradientPanel pNav;
        private System.Windows.Forms.TabControl tcPrintOption;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckedListBox clbContests;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTID;
        private System.Windows.Forms.Label lblTeam;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button btSearchMember;
        private System.Windows.Forms.Button btDisziChooser;
        private System.Windows.Forms.Button btPdfPrint;
        private System.Windows.Forms.CheckBox cbPrintOnePerPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblTeamInfo;
        
        /// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TeamChangeCardDialog()
		{
			//
			// Erforderlich für die Designerunterstützung
			//
			InitializeComponent();
			// The theme colours below replace the fixed light green set in InitializeComponent, so
			// they must be applied after it has created the controls.
			this.Icon = System.Drawing.Icon.FromHandle(de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_pass.GetHicon());
            this.pNav.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor; 
            this.pNav.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btPdfPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btDisziChooser.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on an explicit dispose are the designer components released; the base class
			// always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
        {
            this.tcPrintOption = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btDisziChooser = new System.Windows.Forms.Button();
            this.clbContests = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblTeamInfo = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btSearchMember = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.lblTeam = new System.Windows.Forms.Label();
            this.tbTID = new System.Windows.Forms.TextBox();
            this.cbPrintOnePerPage = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btClose = new System.Windows.Forms.Button();
            this.pNav = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btPdfPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.tcPrintOption.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcPrintOption
            // 
            this.tcPrintOption.Controls.Add(this.tabPage1);
            this.tcPrintOption.Controls.Add(this.tabPage2);
            this.tcPrintOption.Dock = System.Windows.Forms.DockStyle.Left;
            this.tcPrintOption.Location = new System.Drawing.Point(0, 0);
            this.tcPrintOption.Name = "tcPrintOption";
            this.tcPrintOption.SelectedIndex = 0;
            this.tcPrintOption.Size = new System.Drawing.Size(273, 443);
            this.tcPrintOption.TabIndex = 12;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.btDisziChooser);
            this.tabPage1.Controls.Add(this.clbContests);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(265, 417);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ausdruck";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btDisziChooser
            // 
            this.btDisziChooser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btDisziChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooser.Location = new System.Drawing.Point(13, 382);
            this.btDisziChooser.Name = "btDisziChooser";
            this.btDisziChooser.Size = new System.Drawing.Size(240, 23);
            this.btDisziChooser.TabIndex = 15;
            this.btDisziChooser.Text = "Wettkampfauswahl";
            this.btDisziChooser.UseVisualStyleBackColor = false;
            this.btDisziChooser.Click += new System.EventHandler(this.DisziChooser_Click);
            // 
            // clbContests
            // 
            this.clbContests.CheckOnClick = true;
            this.clbContests.Location = new System.Drawing.Point(13, 34);
            this.clbContests.Name = "clbContests";
            this.clbContests.Size = new System.Drawing.Size(240, 349);
            this.clbContests.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "Folgende Wettkämpfe drucken:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.lblTeamInfo);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.btSearchMember);
            this.tabPage2.Controls.Add(this.nameLabel);
            this.tabPage2.Controls.Add(this.lblTeam);
            this.tabPage2.Controls.Add(this.tbTID);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(265, 417);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Einzelausdruck";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblTeamInfo
            // 
            this.lblTeamInfo.Location = new System.Drawing.Point(13, 104);
            this.lblTeamInfo.Name = "lblTeamInfo";
            this.lblTeamInfo.Size = new System.Drawing.Size(234, 75);
            this.lblTeamInfo.TabIndex = 26;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "Mannschaftsnummer:";
            // 
            // btSearchMember
            // 
            this.btSearchMember.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btSearchMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSearchMember.Location = new System.Drawing.Point(13, 46);
            this.btSearchMember.Name = "btSearchMember";
            this.btSearchMember.Size = new System.Drawing.Size(234, 21);
            this.btSearchMember.TabIndex = 22;
            this.btSearchMember.Text = "&Suchen";
            this.btSearchMember.UseVisualStyleBackColor = false;
            this.btSearchMember.Click += new System.EventHandler(this.Search_Click);
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.Location = new System.Drawing.Point(13, 158);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(240, 21);
            this.nameLabel.TabIndex = 21;
            // 
            // lblTeam
            // 
            this.lblTeam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTeam.Location = new System.Drawing.Point(13, 78);
            this.lblTeam.Name = "lblTeam";
            this.lblTeam.Size = new System.Drawing.Size(240, 20);
            this.lblTeam.TabIndex = 20;
            // 
            // tbTID
            // 
            this.tbTID.Location = new System.Drawing.Point(158, 10);
            this.tbTID.Name = "tbTID";
            this.tbTID.Size = new System.Drawing.Size(89, 20);
            this.tbTID.TabIndex = 17;
            this.tbTID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TID_KeyDown);
            // 
            // cbPrintOnePerPage
            // 
            this.cbPrintOnePerPage.AutoSize = true;
            this.cbPrintOnePerPage.Location = new System.Drawing.Point(13, 23);
            this.cbPrintOnePerPage.Name = "cbPrintOnePerPage";
            this.cbPrintOnePerPage.Size = new System.Drawing.Size(202, 17);
            this.cbPrintOnePerPage.TabIndex = 17;
            this.cbPrintOnePerPage.Text = "Einen Ummeldung pro Seite drucken ";
            this.cbPrintOnePerPage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 26);
            this.label1.TabIndex = 18;
            this.label1.Text = "(muss für DIN A5-Druck aktiviert werden, kann für DIN A4-Druck aktiviert werden)" +
    "";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbPrintOnePerPage);
            this.groupBox3.Location = new System.Drawing.Point(281, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(350, 425);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Optionen";
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Location = new System.Drawing.Point(522, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(112, 30);
            this.btClose.TabIndex = 9;
            this.btClose.Text = "&Schließen";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // pNav
            // 
            this.pNav.Controls.Add(this.btPdfPrint);
            this.pNav.Controls.Add(this.btPreview);
            this.pNav.Controls.Add(this.btPrint);
            this.pNav.Controls.Add(this.btClose);
            this.pNav.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNav.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pNav.Location = new System.Drawing.Point(0, 443);
            this.pNav.Name = "pNav";
            this.pNav.Size = new System.Drawing.Size(643, 46);
            this.pNav.TabIndex = 11;
            // 
            // btPdfPrint
            // 
            this.btPdfPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPdfPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPdfPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btPdfPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPdfPrint.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.pdf;
            this.btPdfPrint.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btPdfPrint.Location = new System.Drawing.Point(387, 8);
            this.btPdfPrint.Name = "btPdfPrint";
            this.btPdfPrint.Size = new System.Drawing.Size(112, 30);
            this.btPdfPrint.TabIndex = 11;
            this.btPdfPrint.Text = " &PDF-Ausdruck";
            this.btPdfPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btPdfPrint.UseVisualStyleBackColor = false;
            this.btPdfPrint.Click += new System.EventHandler(this.PdfPrint_Click);
            // 
            // btPreview
            // 
            this.btPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPreview.Location = new System.Drawing.Point(132, 8);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(111, 30);
            this.btPreview.TabIndex = 10;
            this.btPreview.Text = "&Vorschau";
            this.btPreview.UseVisualStyleBackColor = false;
            this.btPreview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Location = new System.Drawing.Point(252, 8);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(112, 30);
            this.btPrint.TabIndex = 6;
            this.btPrint.Text = "&Drucken";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.Print_Click);
            // 
            // TeamChangeCardDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(643, 489);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.tcPrintOption);
            this.Controls.Add(this.pNav);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TeamChangeCardDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Mannschafts-Laufzettel";
            this.tcPrintOption.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pNav.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

        /// <summary>
        /// The selected tab picks the source: tab 0 prints the checked contests, any other tab
        /// prints the single team whose number the last search put into lblTeam.
        /// </summary>
        private void Print_Click(object sender, System.EventArgs e)
        {
            if (tcPrintOption.SelectedIndex == 0)
            {
                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }
                List<Contest> contestList = new List<Contest>();
                foreach (Object o in clbContests.CheckedItems)
                {
                    // The cast holds because DisziChooser_Click fills the list only with Contest
                    // objects.
                    contestList.Add((Contest)o);
                }
                this.CreatePrint(contestList);
            }
            else
            {
                // An empty lblTeam means no successful search yet; typing a number without
                // searching is not enough.
                if (lblTeam.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Suchen Sie zuerst eine Mannschaft aus.");
                    return;
                }
                this.CreatePrintSingle(lblTeam.Text);
            }
        }

        /// <summary>
        /// Same checks as Print_Click, but the result goes to the preview instead of the printer.
        /// </summary>
        private void Preview_Click(object sender, System.EventArgs e)
        {
            if (tcPrintOption.SelectedIndex == 0)
            {
                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }
                List<Contest> contestList = new List<Contest>();
                foreach (Object o in clbContests.CheckedItems)
                {
                    contestList.Add((Contest)o);
                }
                this.CreatePreview(contestList);
            }
            else
            {
                if (lblTeam.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Suchen Sie zuerst eine Mannschaft aus.");
                    return;
                }
                this.CreatePreviewSingle(lblTeam.Text);
            }
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // Disposes the form itself, which also closes it; btClose is the CancelButton, so
            // Escape takes this path too.
            base.Dispose();
        }

        /// <summary>
        /// Shows a message and stops if the selected contests have no teams. Otherwise it creates a
        /// printer with the current one-per-page setting, shows the preview and disposes the
        /// printer afterwards.
        /// </summary>
        public void CreatePreview(List<Contest> contestList)
        {
            List<TeamChangeCardPage> teamChangeCardPageData = this.GetPrintPages(contestList, null);
            if (teamChangeCardPageData.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }
            de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint TeamChangeCardPrint = new de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint(cbPrintOnePerPage.Checked);
            TeamChangeCardPrint.Preview(teamChangeCardPageData);
            TeamChangeCardPrint.Dispose(); 
        }

        /// <summary>
        /// As CreatePreview, but for the one team whose number is given as text.
        /// </summary>
        public void CreatePreviewSingle(string sTeamID)
        {
            List<TeamChangeCardPage> teamChangeCardPageData = this.GetPrintPages(null, sTeamID);
            if (teamChangeCardPageData.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }
            de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint TeamChangeCardPrint = new de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint(cbPrintOnePerPage.Checked);
            TeamChangeCardPrint.Preview(teamChangeCardPageData);
            TeamChangeCardPrint.Dispose(); 
        }
        
        /// <summary>
        /// As CreatePreview, but prints directly, and an empty result is passed to LogInfo instead
        /// of ShowInfo.
        /// </summary>
        public void CreatePrint(List<Contest> contestList)
        {
            // Printer erzeugen und drucken
            List<TeamChangeCardPage> teamChangeCardPageData = this.GetPrintPages(contestList, null);
            if (teamChangeCardPageData.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }
            de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint TeamChangeCardPrint = new de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint(cbPrintOnePerPage.Checked);
            TeamChangeCardPrint.Print(teamChangeCardPageData);
            TeamChangeCardPrint.Dispose(); 
        }
        
        public void CreatePrintSingle(string sTeamID)
        {
            List<TeamChangeCardPage> teamChangeCardPageData = this.GetPrintPages(null, sTeamID);
            if (teamChangeCardPageData.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }
            de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint TeamChangeCardPrint = new de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint(cbPrintOnePerPage.Checked);
            TeamChangeCardPrint.Print(teamChangeCardPageData);
            TeamChangeCardPrint.Dispose(); 
        }

		private List<TeamChangeCardPage> GetPrintPages(List<Contest> contestList, string sTeamID)
		{
			// Builds one card per team, either for every team of the given contests or for the
			// team whose number is sTeamID. contestList may be null only when sTeamID is
			// non-empty.
			Monitor monitor = new Monitor();
			if (contestList != null) {
                // The progress monitor gets one step per contest; in single-team mode it is given
                // 2 steps, and none are performed.
                monitor.Init("Druckinhalte werden erstellt", contestList.Count, this);
            }
            else
            {
                monitor.Init("Druckinhalte werden erstellt", 2, this);
            }
            monitor.Show();
            monitor.Refresh();

            int lastContestID = -1;
            int iSeries = 0;

            string sSkippedDisciplines = "";

			List<TeamChangeCardPage> teamChangeCardPageData = new List<TeamChangeCardPage>();

            // A non-empty sTeamID selects single-team mode even if a contest list is also passed.
            if (sTeamID != null && sTeamID.Length > 0)
            {
                int iTeamID;
                // The id is parsed from the sTeamID argument.
                if (!int.TryParse(sTeamID, out iTeamID))
                {
                    // On a non-numeric number the list stays empty, and the callers then report
                    // that nothing is available.
                    ModuleContext.Instance.MessageBoxes.ShowAlert("Keine gültige Mannschaftsnummer.");
                }
                else
                {
                    TeamChangeCardPage teamChangeCardPage = new TeamChangeCardPage();
                    // Single-team cards keep Series at its default of 0, because the series count
                    // is only looked up per contest.
                    Team team = DB_Teams.GetTeamByTID(iTeamID);
                    teamChangeCardPage.Team = team;
                    teamChangeCardPageData.Add(teamChangeCardPage);
                }
            }
            else
            {
                foreach (Contest contest in contestList)
                {
                    // The series count is fetched again only when the contest ID changes. A run of
                    // consecutive entries with the same ID, e.g. 7, 7, 9, queries the database
                    // twice and reuses the count for the second 7.
                    if (contest.CON_ID != lastContestID)
                    {
                        iSeries = DB_Disciplines.GetSeriesCount(contest.CON_ID);
                    }

                    // Every team of the contest becomes one card, in the order returned by the
                    // database.
                    List<Team> teams = DB_Teams.GetContestTeamListRunCard(contest.CON_ID);

                    foreach (Team team in teams)
                    {
                        TeamChangeCardPage teamChangeCardPage = new TeamChangeCardPage();
                        teamChangeCardPage.Team = team;
                        teamChangeCardPage.Series = iSeries;
                        teamChangeCardPageData.Add(teamChangeCardPage);
                    }
                    lastContestID = contest.CON_ID;
                    monitor.PerformStep();
                }
            }

            monitor.Finish();

            if (sSkippedDisciplines.Length > 1)
            {
                if (sSkippedDisciplines.EndsWith(", "))
                {
                    sSkippedDisciplines = sSkippedDisciplines.Remove(sSkippedDisciplines.Length - 2);
                }
                MessageBox.Show(this, "Die folgenden Wettkämpfe konnten nicht gedruckt werden. Mögliche Ursachen können sein:" +
                    System.Environment.NewLine + "- keine Angabe der Serien- oder Schussanzahl" +
                    System.Environment.NewLine + "- Serienanzahl passt nicht zur Schussanzahl" +
                    System.Environment.NewLine + "Bitte überprüfen Sie die Einstellungen für die folgenden Wettkämpfe in der Disziplinverwaltung (Menü->Verwaltung->Disziplinen):" +
                    System.Environment.NewLine + sSkippedDisciplines, "Fehler beim Drucken", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

			return teamChangeCardPageData;
		}

        /// <summary>
        /// Checks the typed number and looks up the team. On success, lblTeam gets the team's TID
        /// and lblTeamInfo gets its club label and team number. An invalid number clears both
        /// labels, while an unknown team leaves them as they were.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            int iTeamNoTID;
            if (this.tbTID.Text.Length == 0 || !int.TryParse(tbTID.Text, out iTeamNoTID))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Keine gültige Mannschaftsnummer.");
                lblTeam.Text = "";
                lblTeamInfo.Text = "";
                return;
            }
            Team team = DB_Teams.GetTeamByTID(iTeamNoTID);
            if (team == null)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Keine passende Mannschaft gefunden.");
                return;
            }
            lblTeam.Text = team.TID.ToString();
            lblTeamInfo.Text = team.Club.Label + " " + team.TeamNo.ToString();
        }

        #region Helfer für Eingabefelder
        /// <summary>
        /// Return in the number box triggers the search; Handled stops further handling of that
        /// key.
        /// </summary>
        private void TID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btSearchMember.PerformClick();
                e.Handled = true;
            }
        }
        #endregion

        #region Wettkampfauswahl
        /// <summary>
        /// Replaces the whole list with the contests returned by the chooser and checks each one,
        /// so a new choice discards the previous checks.
        /// </summary>
        private void DisziChooser_Click(object sender, System.EventArgs e)
        {
            ContestChooser contestChooser = new ContestChooser(CurrentProjectModel.Instance, true);
            List<Contest> list = contestChooser.GetContests();
            this.clbContests.Items.Clear();
            foreach (Contest contest in list)
            {
                this.clbContests.Items.Add(contest, true);
            }
        }
        #endregion

        /// <summary>
        /// Builds the cards like Print_Click, then asks for a target file and draws the cards into
        /// a PDF on A4 sheets. With one per page, card n goes on sheet n; otherwise two cards share
        /// a sheet.
        /// </summary>
        private void PdfPrint_Click(object sender, EventArgs e)
        {
            List<TeamChangeCardPage> teamChangeCardPageData;
            if (tcPrintOption.SelectedIndex == 0)
            {
                if (this.clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<Contest> contestList = new List<Contest>();
                foreach (Object o in this.clbContests.CheckedItems)
                {
                    contestList.Add((Contest)o);
                }
                // Only contest mode stops here on an empty result. In single-team mode an empty
                // list runs into the empty-document branch further below.
                teamChangeCardPageData = this.GetPrintPages(contestList, null);
                if (teamChangeCardPageData.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es gibt keine Starter in Ihrer Auswahl!");
                    return;
                }
            }
            else
            {
                if (lblTeam.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Suchen Sie zuerst eine Mannschaft aus.");
                    return;
                }
                // Passes the searched team shown in lblTeam, not the raw text box content.
                teamChangeCardPageData = this.GetPrintPages(null, lblTeam.Text);
            }

            // The printer object is used only for its PrintPage method; the layout loop below
            // handles the page handling itself.
            de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint TeamChangeCardPrint = new de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard.TeamChangeCardPrint(cbPrintOnePerPage.Checked);
            Boolean bOnePerPage = cbPrintOnePerPage.Checked;

            // Selektieren einer PDF-Datei
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = "Mannschaftsummeldung",
                DefaultExt = "pdf",
                Filter = "PDF-Dateien (*.pdf)|*.pdf",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string filename = sfd.FileName;
                // Daten in PDF-Datei drucken
                PdfDocument document = new PdfDocument(filename);
                document.Info.Creator = "ChampionShot, www.shooting-scores.example";
                document.Info.CreationDate = DateTime.Now;

                // Reset per export, because the field survives between clicks.
                iCorrectureIndex = 0;

                int iPage = 0;
                // i only tracks the next card index for the loop test; iPage counts sheets. A new
                // sheet is added before the index check, so the break can leave a final sheet
                // without a card.
                for (int i = 0; i < teamChangeCardPageData.Count; iPage++)
                {
                    PdfPage page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    XGraphics gfx = XGraphics.FromPdfPage(page);
                    int yTop = 20;
                    // Half the sheet height is the boundary between the top and bottom card; the
                    // bottom card is drawn from 20 plus this value down to the full height.
                    int yBottom = ((int)gfx.PageSize.Height / 2);
                    // In two-per-page mode the top card of sheet p is 2p minus the corrections so
                    // far. Take 3 cards where card 0 returns true: sheet 0 holds card 0 alone and
                    // the index becomes 1. Sheet 1 then uses index 2-1=1 for the top and 3-1=2 for
                    // the bottom.
                    i = (bOnePerPage ? iPage : iPage * 2 - iCorrectureIndex);
                    if (i >= teamChangeCardPageData.Count) break;
                    TeamChangeCardPage teamChangeCardPage;
                    if (bOnePerPage)
                    {
                        teamChangeCardPage = teamChangeCardPageData[iPage];
                        TeamChangeCardPrint.PrintPage(teamChangeCardPage, gfx, yTop, yBottom);
                        continue;
                    }
                    else 
                    {
                        teamChangeCardPage = teamChangeCardPageData[iPage * 2 - iCorrectureIndex];
                        // When PrintPage returns true, this sheet keeps its single card and the
                        // next card moves to the top of the following sheet.
                        if (TeamChangeCardPrint.PrintPage(teamChangeCardPage, gfx, yTop, yBottom)) 
                        {
                            iCorrectureIndex++;
                            continue;
                        }
                    }
                    if (!bOnePerPage)
                    {
                        i = (bOnePerPage ? iPage : iPage * 2 + 1 - iCorrectureIndex);
                        if (i < teamChangeCardPageData.Count)
                        {
                            // The bottom slot is skipped when the list has an odd length, leaving
                            // the lower half of the last sheet empty.
                            int iOfferIndex = iPage * 2 + 1 - iCorrectureIndex;
                            if (iOfferIndex < teamChangeCardPageData.Count)
                            {
                                yTop += yBottom;
                                teamChangeCardPage = teamChangeCardPageData[iOfferIndex];
                                TeamChangeCardPrint.PrintPage(teamChangeCardPage, gfx, yTop, (int)gfx.PageSize.Height);
                            }
                        }
                    }

                }
                // The file is opened with the program associated with it in the shell only when at
                // least one sheet was written.
                if (document.PageCount != 0)
                {
                    document.Close();
                    System.Diagnostics.Process.Start(filename);
                }
                else
                {
                    // Adds a blank A4 sheet so that the closed document has a page, then reports
                    // that no data was found.
                    PdfPage page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    document.Close();
                    MessageBox.Show(this, "Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
	}
}
