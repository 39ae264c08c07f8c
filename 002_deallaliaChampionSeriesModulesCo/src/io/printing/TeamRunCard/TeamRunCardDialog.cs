/*
 * Builds team run cards, one TeamRunCardPage per team, and sends them to a print preview, a
 * printer or a PDF file. The open tab decides the selection when a button is pressed: the first
 * tab uses the checked contests, the second uses the single team number that Search_Click has
 * looked up. GetPrintPages turns the selection into the page list and shows a progress monitor
 * while it reads the team and discipline tables. Preview and print hand that list to
 * TeamRunCardPrint. The PDF export lays the cards out itself, one or two per A4 sheet, and calls
 * TeamRunCardPrint.PrintPage for each card.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamRunCard
{
    public class TeamRunCardDialog : Form
    {
        /// <summary>
        /// Counts the cards that filled a whole sheet alone in the two-per-sheet PDF layout.
        /// Subtracting it from x*2 shifts the later cards back by one so that no card is skipped.
        /// It is reset to 0 at the start of each export.
        /// </summary>
        private int iCorrectureIndex = 0;
        private Button btPrint;
        private Button btClose;
        private Button btPreview;
        private de.allalia.Libraries.Components.Gradient.GradientPanel pNav;
        private TabControl tcPrintOption;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CheckedListBox clbContests;
        private Label label2;
        private TextBox tbTID;
        private Label lblTeam;
        private Label nameLabel;
        private Button btSearchMember;
        private Button btDisziChooser;
        private Button btPdfPrint;
        private CheckBox cbPrintOnePerPage;
        private Label label1;
        private GroupBox groupBox3;
        private RadioButton rbShots;
        private Label label3;
        private RadioButton rbSeries;
        private CheckBox cbPrintSignature;
        private Label label5;
        private Label label6;
        private Label lblTeamInfo;

        public TeamRunCardDialog()
        {
            InitializeComponent();
            // The window icon is built from a bitmap resource through its icon handle.
            Icon = System.Drawing.Icon.FromHandle(Properties.Resources.vista_pass.GetHicon());
            // Theme colours from the module context replace the fixed green set in
            // InitializeComponent, so the gradient panel and the buttons follow the current colour
            // scheme.
            pNav.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            pNav.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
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
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;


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
            this.label6 = new System.Windows.Forms.Label();
            this.btSearchMember = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.lblTeam = new System.Windows.Forms.Label();
            this.tbTID = new System.Windows.Forms.TextBox();
            this.cbPrintOnePerPage = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbPrintSignature = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbShots = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rbSeries = new System.Windows.Forms.RadioButton();
            this.btClose = new System.Windows.Forms.Button();
            this.pNav = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btPdfPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.lblTeamInfo = new System.Windows.Forms.Label();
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
            // 
            // cbPrintOnePerPage
            // 
            this.cbPrintOnePerPage.AutoSize = true;
            this.cbPrintOnePerPage.Location = new System.Drawing.Point(13, 23);
            this.cbPrintOnePerPage.Name = "cbPrintOnePerPage";
            this.cbPrintOnePerPage.Size = new System.Drawing.Size(192, 17);
            this.cbPrintOnePerPage.TabIndex = 17;
            this.cbPrintOnePerPage.Text = "Einen Laufzettel pro Seite drucken ";
            this.cbPrintOnePerPage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 26);
            this.label1.TabIndex = 18;
            this.label1.Text = "(muss für DIN A5-Druck aktiviert werden, kann für DIN A4-Druck aktiviert werden)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbPrintSignature);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.rbShots);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.rbSeries);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbPrintOnePerPage);
            this.groupBox3.Location = new System.Drawing.Point(281, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(350, 425);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Optionen";
            // 
            // cbPrintSignature
            // 
            this.cbPrintSignature.AutoSize = true;
            this.cbPrintSignature.Checked = true;
            this.cbPrintSignature.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPrintSignature.Location = new System.Drawing.Point(13, 252);
            this.cbPrintSignature.Name = "cbPrintSignature";
            this.cbPrintSignature.Size = new System.Drawing.Size(255, 17);
            this.cbPrintSignature.TabIndex = 24;
            this.cbPrintSignature.Text = "Weitermeldungserklärung auf Laufzettel drucken";
            this.cbPrintSignature.UseVisualStyleBackColor = true;
            this.cbPrintSignature.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 227);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Weitermeldungserklärung:";
            this.label5.Visible = false;
            // 
            // rbShots
            // 
            this.rbShots.AutoSize = true;
            this.rbShots.Location = new System.Drawing.Point(85, 150);
            this.rbShots.Name = "rbShots";
            this.rbShots.Size = new System.Drawing.Size(66, 17);
            this.rbShots.TabIndex = 21;
            this.rbShots.Text = "Schüsse";
            this.rbShots.UseVisualStyleBackColor = true;
            this.rbShots.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(214, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Felder für Serien oder Schüsse ausdrucken:";
            this.label3.Visible = false;
            // 
            // rbSeries
            // 
            this.rbSeries.AutoSize = true;
            this.rbSeries.Checked = true;
            this.rbSeries.Location = new System.Drawing.Point(13, 150);
            this.rbSeries.Name = "rbSeries";
            this.rbSeries.Size = new System.Drawing.Size(55, 17);
            this.rbSeries.TabIndex = 19;
            this.rbSeries.TabStop = true;
            this.rbSeries.Text = "Serien";
            this.rbSeries.UseVisualStyleBackColor = true;
            this.rbSeries.Visible = false;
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
            // lblTeamInfo
            // 
            this.lblTeamInfo.Location = new System.Drawing.Point(13, 104);
            this.lblTeamInfo.Name = "lblTeamInfo";
            this.lblTeamInfo.Size = new System.Drawing.Size(234, 75);
            this.lblTeamInfo.TabIndex = 26;
            // 
            // TeamRunCardDialog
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
            this.Name = "TeamRunCardDialog";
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

        private void Print_Click(object sender, EventArgs e)
        {
            // Tab index 0 is the contest list; any other tab is the single-team tab.
            if (tcPrintOption.SelectedIndex == 0)
            {
                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<Contest> contList = new List<Contest>();
                // The foreach casts each checked item to Contest, which holds because
                // DisziChooser_Click fills the list only with Contest objects.
                foreach (Contest cont in clbContests.CheckedItems)
                {
                    contList.Add(cont);
                }
                CreatePrint(contList);
            }

            else
                if (lblTeam.Text.Length == 0)
            {
                // lblTeam is only filled by a successful Search_Click, so empty text means no team
                // has been looked up yet. Its text is the team number, which GetPrintPages parses
                // again.
                ModuleContext.Instance.MessageBoxes.ShowInfo("Suchen Sie zuerst eine Mannschaft aus.");
                return;
            }
            else
                CreatePrintSingle(lblTeam.Text);


        }

        private void Preview_Click(object sender, EventArgs e)
        {
            if (tcPrintOption.SelectedIndex == 0)
            {
                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<Contest> contList = new List<Contest>();
                foreach (Contest cont in clbContests.CheckedItems)
                {
                    contList.Add(cont);
                }
                CreatePreview(contList);
            }
            else
                if (lblTeam.Text.Length == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowInfo("Suchen Sie zuerst eine Mannschaft aus.");
                return;
            }
            else
                CreatePreviewSingle(lblTeam.Text);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Disposing closes the dialog. btClose is also the form's CancelButton, so pressing
            // Escape ends here as well.
            Dispose();
        }

        /// <summary>
        /// Contest-mode preview. An empty page list stops with a visible message before any
        /// TeamRunCardPrint is created.
        /// </summary>
        public void CreatePreview(List<Contest> contestList)
        {
            List<TeamRunCardPage> pPages = this.GetPrintPages(contestList, null);

            if (pPages.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }

            // The one-per-page choice is passed to the printer object, which is disposed as soon
            // as the preview returns.
            TeamRunCardPrint crRunCard = new TeamRunCardPrint(cbPrintOnePerPage.Checked);
            crRunCard.Preview(pPages);
            crRunCard.Dispose();
        }

        /// <summary>
        /// Single-team preview. sTeamDesc must be non-empty, because GetPrintPages enumerates the
        /// null contest list otherwise.
        /// </summary>
        public void CreatePreviewSingle(string sTeamDesc)
        {
            List<TeamRunCardPage> pPages = GetPrintPages(null, sTeamDesc);

            if (pPages.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }

            TeamRunCardPrint crRunCard = new TeamRunCardPrint(cbPrintOnePerPage.Checked);
            crRunCard.Preview(pPages);
            crRunCard.Dispose();
        }

        /// <summary>
        /// Follows the same steps as CreatePreview but sends the pages to the printer. Here an
        /// empty list is passed to LogInfo instead of ShowInfo.
        /// </summary>
        public void CreatePrint(List<Contest> contestList)
        {
            List<TeamRunCardPage> pPages = GetPrintPages(contestList, null);

            if (pPages.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }

            TeamRunCardPrint crRunCard = new TeamRunCardPrint(cbPrintOnePerPage.Checked);
            crRunCard.Print(pPages);
            crRunCard.Dispose();
        }

        public void CreatePrintSingle(string sTeamDesc)
        {
            List<TeamRunCardPage> pPages = GetPrintPages(null, sTeamDesc);

            if (pPages.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es sind keine Mannschaften für Ihre Auswahl vorhanden!");
                return;
            }

            TeamRunCardPrint crRunCard = new TeamRunCardPrint(cbPrintOnePerPage.Checked);
            crRunCard.Print(pPages);
            crRunCard.Dispose();
        }

        /// <summary>
        /// Collects the pages the same way as Print_Click, asks for a target file, then draws the
        /// cards onto A4 PDF pages. In one-per-page mode each card gets its own sheet; otherwise a
        /// sheet holds one card in its upper half and the next card in its lower half.
        /// </summary>
        private void PdfPrint_Click(object sender, EventArgs e)
        {
            List<TeamRunCardPage> pPages;

            if (tcPrintOption.SelectedIndex == 0)
            {
                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<Contest> contList = new List<Contest>();
                foreach (Contest cont in clbContests.CheckedItems)
                {
                    contList.Add(cont);
                }
                pPages = GetPrintPages(contList, null);

                if (pPages.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es gibt keine Starter in Ihrer Auswahl!");
                    return;
                }
            }
            else
            {
                // In single-team mode no empty check follows, so an empty page list only reaches
                // the no-data branch after the layout loop.
                if (lblTeam.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Suchen Sie zuerst eine Mannschaft aus.");
                    return;
                }
                else
                    pPages = GetPrintPages(null, lblTeam.Text);

            }



            TeamRunCardPrint crRunCard = new TeamRunCardPrint(cbPrintOnePerPage.Checked);

            bool bOnePerPage = cbPrintOnePerPage.Checked;

            // The suggested file is named for team run cards, has the .pdf extension and lies on
            // the user's desktop.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "Mannschaftslaufzettel";
            sfd.DefaultExt = "pdf";
            sfd.Filter = "PDF-Dateien (*.pdf)|*.pdf";
            sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                String filename = sfd.FileName;
                PdfDocument document;
                // Any exception while creating the document is shown to the user and ends the
                // export before any page is drawn. Close later writes the document to the chosen
                // path.
                try
                {
                    // PDF-Dokument erstellen
                    document = new PdfDocument(filename);
                    document.Info.Creator = "ChampionShot, www.runcard-publisher.example";
                    document.Info.CreationDate = System.DateTime.Now;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Datei konnte nicht erstellt werden: " + ex.Message, "Dateifehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                XGraphics gfx2;
                // Reset so that corrections counted in an earlier export do not shift this one.
                iCorrectureIndex = 0;
                int x = 0;
                // Seiten abarbeiten
                for (int i = 0; i < pPages.Count; x++)
                {
                    // i is the index of the card for the top of this sheet: x in one-per-page
                    // mode, otherwise 2x minus the correction. The for condition only sees i from
                    // the pass before, so this check is what ends the loop once the next top card
                    // would lie past the list.
                    i = bOnePerPage ? x : x * 2 - iCorrectureIndex;

                    //i ist außerhalb der Liste
                    if (i >= pPages.Count)
                        break;

                    PdfPage page = document.AddPage();
                    page.Size = PageSize.A4;
                    gfx2 = XGraphics.FromPdfPage(page);

                    // Page height in points. For A4 this is about 841, so iMittelY is 420, the
                    // boundary between the upper and the lower card.
                    int iYPage = (int)gfx2.PageSize.Height;
                    int iMittelY = iYPage / 2;
                    TeamRunCardPage aktPage;

                    int iYOffset = 20;

                    if (bOnePerPage)
                    {
                        aktPage = pPages[x];
                        crRunCard.PrintPage(aktPage, gfx2, iYOffset, iMittelY);
                    }
                    else
                    {
                        // When PrintPage returns true, this sheet keeps the top card alone: the
                        // correction grows and the next sheet starts with the following card.
                        // Example with cards A, B, C: if A returns true, sheet 1 holds only A.
                        // Then x=1 gives index 2-1=1, so B goes on top of sheet 2 and C (index 2)
                        // below it.
                        aktPage = pPages[x * 2 - iCorrectureIndex];
                        if (crRunCard.PrintPage(aktPage, gfx2, iYOffset, iMittelY))
                        {
                            iCorrectureIndex++;
                            continue;
                        }
                    }

                    if (!bOnePerPage)
                    {
                        // The lower card is the one after the top card. It starts 20 points below
                        // the middle and may use the space down to the page bottom.
                        i = bOnePerPage ? x : x * 2 + 1 - iCorrectureIndex;

                        if (i < pPages.Count)
                        {
                            int iAktIndex = x * 2 + 1 - iCorrectureIndex;

                            if (iAktIndex < pPages.Count)
                            {
                                iYOffset = iYOffset + iMittelY;
                                aktPage = pPages[iAktIndex];
                                crRunCard.PrintPage(aktPage, gfx2, iYOffset, iYPage);
                            }
                        }
                    }
                }

                // PdfSharp refuses to save a document that has no pages. The empty case therefore
                // adds a blank A4 sheet before Close and reports that no data was found, instead
                // of opening the file.
                if (document.PageCount != 0)
                {
                    document.Close();
                    // Opens the written file with the program the shell associates with PDF files.
                    System.Diagnostics.Process.Start(filename);
                }
                else
                {
                    PdfPage page = document.AddPage();
                    page.Size = PageSize.A4;


                    document.Close();
                    MessageBox.Show(this, "Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Builds one TeamRunCardPage per team. A non-empty team_desc builds at most one page;
        /// otherwise contestList must not be null, because the else branch enumerates it. The
        /// monitor's step count is the number of contests, or 2 in single mode, where Finish
        /// follows without any step.
        /// </summary>
        private List<TeamRunCardPage> GetPrintPages(List<Contest> contestList, string team_desc)
        {
            Monitor monitor = new Monitor();
            if (contestList != null)
                monitor.Init("Druckinhalte werden erstellt", contestList.Count, this);
            else
                monitor.Init("Druckinhalte werden erstellt", 2, this);

            monitor.Show();
            monitor.Refresh();
           
            int iAktConID = 0;
            int iIndex = 1;
            int iSerienCount = 0;
            string sError = "";

            List<TeamRunCardPage> PrintPages = new List<TeamRunCardPage>();

            // Any non-empty team_desc selects single-team mode. The team number itself is parsed
            // from team_desc, and an unparsable number shows an alert and yields an empty list. No
            // Series value is set for this page.
            if (team_desc != null && team_desc.Length > 0)
            {
                int teamId = 0;
                if (!int.TryParse(team_desc, out teamId))
                {
                    ModuleContext.Instance.MessageBoxes.ShowAlert("Keine gültige Mannschaftsnummer.");
                }
                else
                {
                    TeamRunCardPage page = new TeamRunCardPage();
                    // Search_Click has already checked this number against the team table before
                    // writing it into lblTeam.
                    Team t = DB_Teams.GetTeamByTID((teamId));
                    page.Team = t;
                    PrintPages.Add(page);
                }
            }
            else
            {
                foreach (Contest cont in contestList)
                {
                    // The series count is read again when this contest's id differs from the
                    // one before or no count is loaded yet. Consecutive entries with the same
                    // CON_ID reuse a loaded count. iIndex starts at 1.
                    iAktConID = cont.CON_ID;
                    if (iAktConID != iIndex || iSerienCount == 0)
                        iSerienCount = DB_Disciplines.GetSeriesCount(cont.CON_ID);

                    // Teams are taken in the order GetContestTeamListRunCard returns them. Every
                    // team of a contest gets that contest's series count.
                    foreach (Team team in DB_Teams.GetContestTeamListRunCard(cont.CON_ID))
                    {
                        TeamRunCardPage page = new TeamRunCardPage();
                        page.Team = team;
                        page.Series = iSerienCount;
                        PrintPages.Add(page);
                    }
                    // Remembers this contest id for the comparison on the next pass.
                    iIndex = iAktConID;


                    monitor.PerformStep();
                }
            }

            monitor.Finish();
            if (sError.Length > 1)
            {
                if (sError.EndsWith(", "))
                    sError = sError.Remove(sError.Length - 2);

                MessageBox.Show(this,
                    "Die folgenden Wettkämpfe konnten nicht gedruckt werden. Mögliche Ursachen können sein:" + Environment.NewLine +
                    "- keine Angabe der Serien- oder Schussanzahl" + Environment.NewLine + "- Serienanzahl passt nicht zur Schussanzahl" + Environment.NewLine +
                    "Bitte überprüfen Sie die Einstellungen für die folgenden Wettkämpfe in der Disziplinverwaltung (Menü->Verwaltung->Disziplinen):" + Environment.NewLine + sError,
                    "Fehler beim Drucken", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return PrintPages;
        }

        /// <summary>
        /// Parses the typed team number and looks the team up. On success lblTeam holds the number,
        /// which the print paths use as the selection, and lblTeamInfo shows the club label and
        /// team number. A bad number clears both labels. A valid number that matches no team only
        /// shows an alert and leaves the previous selection in place.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            int teamId = 0;
            if (tbTID.Text.Length == 0 || !int.TryParse(tbTID.Text, out teamId))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Keine gültige Mannschaftsnummer.");
                lblTeam.Text = "";
                lblTeamInfo.Text = "";
                return;
            }

            Team t = DB_Teams.GetTeamByTID((teamId));
            if (t == null)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Keine passende Mannschaft gefunden.");
                return;
            }

            lblTeam.Text = t.TID.ToString();
            lblTeamInfo.Text = t.Club.Label + " " + t.TeamNo.ToString();
        }

        private void DisziChooser_Click(object sender, EventArgs e)
        {
            // The chooser's result replaces the whole list, and every chosen contest is added
            // already checked.
            ContestChooser chooser = new ContestChooser(CurrentProjectModel.Instance, true);
            
            List<Contest> lConList = chooser.GetContests();

            clbContests.Items.Clear();

            foreach (Contest cont in lConList)
            {
                clbContests.Items.Add(cont, true);
            }

        }


    }

}
