/*
 * Windows Forms dialog that exports start notifications: the user picks a .docx template, a set of
 * clubs and a set of contests, and the dialog builds one StartInfoPage per member who has starts
 * in those contests, then passes the pages to StartInfoExport. The constructor loads the clubs and
 * themes the buttons. It also removes the single-print tab, so only the bulk tab is shown.
 * Print_Click first shows MultiPDFSaveDialog, then checks the template path, clubs and contests
 * before GetPrintPages rebuilds the start plan and collects pages behind a Monitor progress
 * window. The contest list is filled only through ContestChooser_Click, and the template path only
 * through ChooseSource_Click, because its text box is disabled.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.OpenOffice {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using de.allalia.ChampionSeries.Modules.Configurator.db;
    using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;
    using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
    using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
    using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
    using System.ComponentModel;
    using System.Drawing;
    using de.allalia.Libraries.Components.Gradient;
    using de.allalia.ChampionSeries.Modules.Configurator.data;
    using de.allalia.ChampionSeries.Modules.Configurator.io.printing;
    using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo;
    using de.allalia.ChampionSeries.Modules.Configurator.Properties;
    using de.allalia.Libraries.Components.Textbox;
    using ChampionSeries.Framework.Objects.StaticData;

    public class StartInfoDialog : System.Windows.Forms.Form {
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Button btClose;
        private GradientPanel pNav;
        private System.Windows.Forms.TabControl tcPrintOption;
        private System.Windows.Forms.TabPage tpPrint;
        private System.Windows.Forms.TabPage tpPrintSingle;
        private System.Windows.Forms.Label lTitle;
        private CheckedListBox clbClubs;
        private CheckedListBox clbContests;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbWKP;
        private System.Windows.Forms.RadioButton rbName;
        private System.Windows.Forms.TextBox tbWKP;
        private LetterTextBox tbName;
        private LetterTextBox tbFirstName;
        private System.Windows.Forms.Label wkpLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button btSearchMember;
        private CheckedListBox clbContestsSinglePrint;
        private System.Windows.Forms.Button bSelectAllClubs;
        private Button btDisziChooser;
        private Button btDisziChooserSingle;
        private Button btChooseSource;
        private TextBox tbSourcePath;
        private Label label1;
        private OpenFileDialog openDocxFileDialog;
        private readonly Container components;

        public StartInfoDialog() {
            this.InitializeComponent();
            this.Icon = Icon.FromHandle(Resources.vista_pass.GetHicon());
            // Clubs are added unchecked and loaded once, when the dialog is constructed; clubs
            // added later appear only in a newly created dialog.
            foreach (Club club in DB_Clubs.GetAllFromChampionship()) {
                this.clbClubs.Items.Add(club, false);
            }     
            this.pNav.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.pNav.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.bSelectAllClubs.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btDisziChooser.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btDisziChooserSingle.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // With this page removed, tpPrint is the only tab, so Print_Click always takes its
            // SelectedIndex == 0 branch. The name and WKP search controls on the removed page are
            // never shown.
            this.tcPrintOption.TabPages.Remove(this.tpPrintSingle);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Base Dispose runs even when components is null, so the form's own controls are still
            // released.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tcPrintOption = new System.Windows.Forms.TabControl();
            this.tpPrint = new System.Windows.Forms.TabPage();
            this.btChooseSource = new System.Windows.Forms.Button();
            this.tbSourcePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btDisziChooser = new System.Windows.Forms.Button();
            this.bSelectAllClubs = new System.Windows.Forms.Button();
            this.lTitle = new System.Windows.Forms.Label();
            this.clbClubs = new System.Windows.Forms.CheckedListBox();
            this.clbContests = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpPrintSingle = new System.Windows.Forms.TabPage();
            this.btDisziChooserSingle = new System.Windows.Forms.Button();
            this.btSearchMember = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.wkpLabel = new System.Windows.Forms.Label();
            this.rbWKP = new System.Windows.Forms.RadioButton();
            this.rbName = new System.Windows.Forms.RadioButton();
            this.tbWKP = new System.Windows.Forms.TextBox();
            this.tbName = new LetterTextBox();
            this.tbFirstName = new LetterTextBox();
            this.clbContestsSinglePrint = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.pNav = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btExport = new System.Windows.Forms.Button();
            this.openDocxFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tcPrintOption.SuspendLayout();
            this.tpPrint.SuspendLayout();
            this.tpPrintSingle.SuspendLayout();
            this.pNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcPrintOption
            // 
            this.tcPrintOption.Controls.Add(this.tpPrint);
            this.tcPrintOption.Controls.Add(this.tpPrintSingle);
            this.tcPrintOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPrintOption.Location = new System.Drawing.Point(0, 0);
            this.tcPrintOption.Name = "tcPrintOption";
            this.tcPrintOption.SelectedIndex = 0;
            this.tcPrintOption.Size = new System.Drawing.Size(643, 482);
            this.tcPrintOption.TabIndex = 12;
            // 
            // tpPrint
            // 
            this.tpPrint.BackColor = System.Drawing.Color.White;
            this.tpPrint.Controls.Add(this.btChooseSource);
            this.tpPrint.Controls.Add(this.tbSourcePath);
            this.tpPrint.Controls.Add(this.label1);
            this.tpPrint.Controls.Add(this.btDisziChooser);
            this.tpPrint.Controls.Add(this.bSelectAllClubs);
            this.tpPrint.Controls.Add(this.lTitle);
            this.tpPrint.Controls.Add(this.clbClubs);
            this.tpPrint.Controls.Add(this.clbContests);
            this.tpPrint.Controls.Add(this.label2);
            this.tpPrint.Location = new System.Drawing.Point(4, 22);
            this.tpPrint.Name = "tpPrint";
            this.tpPrint.Size = new System.Drawing.Size(635, 456);
            this.tpPrint.TabIndex = 0;
            this.tpPrint.Text = "Ausdruck";
            // 
            // btChooseSource
            // 
            this.btChooseSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChooseSource.Location = new System.Drawing.Point(584, 11);
            this.btChooseSource.Name = "btChooseSource";
            this.btChooseSource.Size = new System.Drawing.Size(43, 24);
            this.btChooseSource.TabIndex = 18;
            this.btChooseSource.Text = "...";
            this.btChooseSource.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btChooseSource.UseVisualStyleBackColor = true;
            this.btChooseSource.Click += new System.EventHandler(this.ChooseSource_Click);
            // 
            // tbSourcePath
            // 
            this.tbSourcePath.Enabled = false;
            this.tbSourcePath.Location = new System.Drawing.Point(170, 13);
            this.tbSourcePath.Name = "tbSourcePath";
            this.tbSourcePath.Size = new System.Drawing.Size(408, 20);
            this.tbSourcePath.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(158, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Wählen Sie Vorlagen-Datei aus:";
            // 
            // btDisziChooser
            // 
            this.btDisziChooser.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btDisziChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooser.Location = new System.Drawing.Point(386, 424);
            this.btDisziChooser.Name = "btDisziChooser";
            this.btDisziChooser.Size = new System.Drawing.Size(241, 23);
            this.btDisziChooser.TabIndex = 15;
            this.btDisziChooser.Text = "Wettkampfauswahl";
            this.btDisziChooser.UseVisualStyleBackColor = false;
            this.btDisziChooser.Click += new System.EventHandler(this.ContestChooser_Click);
            // 
            // bSelectAllClubs
            // 
            this.bSelectAllClubs.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.bSelectAllClubs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSelectAllClubs.Location = new System.Drawing.Point(13, 424);
            this.bSelectAllClubs.Name = "bSelectAllClubs";
            this.bSelectAllClubs.Size = new System.Drawing.Size(367, 23);
            this.bSelectAllClubs.TabIndex = 14;
            this.bSelectAllClubs.Text = "Alle auswählen";
            this.bSelectAllClubs.UseVisualStyleBackColor = false;
            this.bSelectAllClubs.Click += new System.EventHandler(this.SelectAll_Click);
            // 
            // lTitle
            // 
            this.lTitle.Location = new System.Drawing.Point(10, 90);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(240, 28);
            this.lTitle.TabIndex = 9;
            this.lTitle.Text = "Wählen Sie die Vereine aus, für die Start-" +
    " benachrichtigungen gedruckt werden sollen:";
            // 
            // clbClubs
            // 
            this.clbClubs.CheckOnClick = true;
            this.clbClubs.Location = new System.Drawing.Point(13, 121);
            this.clbClubs.Name = "clbClubs";
            this.clbClubs.Size = new System.Drawing.Size(367, 304);
            this.clbClubs.TabIndex = 12;
            // 
            // clbContests
            // 
            this.clbContests.CheckOnClick = true;
            this.clbContests.Location = new System.Drawing.Point(386, 121);
            this.clbContests.Name = "clbContests";
            this.clbContests.Size = new System.Drawing.Size(241, 304);
            this.clbContests.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(383, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "Folgende Disziplinen drucken:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpPrintSingle
            // 
            this.tpPrintSingle.BackColor = System.Drawing.Color.White;
            this.tpPrintSingle.Controls.Add(this.btDisziChooserSingle);
            this.tpPrintSingle.Controls.Add(this.btSearchMember);
            this.tpPrintSingle.Controls.Add(this.nameLabel);
            this.tpPrintSingle.Controls.Add(this.wkpLabel);
            this.tpPrintSingle.Controls.Add(this.rbWKP);
            this.tpPrintSingle.Controls.Add(this.rbName);
            this.tpPrintSingle.Controls.Add(this.tbWKP);
            this.tpPrintSingle.Controls.Add(this.tbName);
            this.tpPrintSingle.Controls.Add(this.tbFirstName);
            this.tpPrintSingle.Controls.Add(this.clbContestsSinglePrint);
            this.tpPrintSingle.Controls.Add(this.label4);
            this.tpPrintSingle.Location = new System.Drawing.Point(4, 22);
            this.tpPrintSingle.Name = "tpPrintSingle";
            this.tpPrintSingle.Size = new System.Drawing.Size(635, 456);
            this.tpPrintSingle.TabIndex = 1;
            this.tpPrintSingle.Text = "Einzelausdruck";
            // 
            // btDisziChooserSingle
            // 
            this.btDisziChooserSingle.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btDisziChooserSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooserSingle.Location = new System.Drawing.Point(13, 336);
            this.btDisziChooserSingle.Name = "btDisziChooserSingle";
            this.btDisziChooserSingle.Size = new System.Drawing.Size(240, 23);
            this.btDisziChooserSingle.TabIndex = 23;
            this.btDisziChooserSingle.Text = "Wettkampfauswahl";
            this.btDisziChooserSingle.UseVisualStyleBackColor = false;
            this.btDisziChooserSingle.Visible = false;
            this.btDisziChooserSingle.Click += new System.EventHandler(this.ContestChooserSingle_Click);
            // 
            // btSearchMember
            // 
            this.btSearchMember.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btSearchMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSearchMember.Location = new System.Drawing.Point(13, 111);
            this.btSearchMember.Name = "btSearchMember";
            this.btSearchMember.Size = new System.Drawing.Size(234, 21);
            this.btSearchMember.TabIndex = 22;
            this.btSearchMember.Text = "&Suchen";
            this.btSearchMember.UseVisualStyleBackColor = false;
            this.btSearchMember.Visible = false;
            this.btSearchMember.Click += new System.EventHandler(this.Search_Click);
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.nameLabel.Location = new System.Drawing.Point(13, 158);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(240, 21);
            this.nameLabel.TabIndex = 21;
            this.nameLabel.Visible = false;
            // 
            // wkpLabel
            // 
            this.wkpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.wkpLabel.Location = new System.Drawing.Point(13, 135);
            this.wkpLabel.Name = "wkpLabel";
            this.wkpLabel.Size = new System.Drawing.Size(240, 20);
            this.wkpLabel.TabIndex = 20;
            this.wkpLabel.Visible = false;
            // 
            // rbWKP
            // 
            this.rbWKP.Location = new System.Drawing.Point(13, 62);
            this.rbWKP.Name = "rbWKP";
            this.rbWKP.Size = new System.Drawing.Size(87, 21);
            this.rbWKP.TabIndex = 19;
            this.rbWKP.Text = "WKP-Nr:";
            this.rbWKP.Visible = false;
            this.rbWKP.CheckedChanged += new System.EventHandler(this.WKP_CheckedChanged);
            // 
            // rbName
            // 
            this.rbName.Checked = true;
            this.rbName.Location = new System.Drawing.Point(13, 14);
            this.rbName.Name = "rbName";
            this.rbName.Size = new System.Drawing.Size(235, 21);
            this.rbName.TabIndex = 18;
            this.rbName.TabStop = true;
            this.rbName.Text = "Name, Vorname:";
            this.rbName.Visible = false;
            this.rbName.CheckedChanged += new System.EventHandler(this.Name_CheckedChanged);
            // 
            // tbWKP
            // 
            this.tbWKP.Enabled = false;
            this.tbWKP.Location = new System.Drawing.Point(13, 83);
            this.tbWKP.Name = "tbWKP";
            this.tbWKP.Size = new System.Drawing.Size(114, 20);
            this.tbWKP.TabIndex = 17;
            this.tbWKP.Visible = false;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(13, 35);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(114, 20);
            this.tbName.TabIndex = 15;
            this.tbName.Visible = false;
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(133, 35);
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(114, 20);
            this.tbFirstName.TabIndex = 16;
            this.tbFirstName.Visible = false;
            // 
            // clbContestsSinglePrint
            // 
            this.clbContestsSinglePrint.CheckOnClick = true;
            this.clbContestsSinglePrint.Location = new System.Drawing.Point(13, 220);
            this.clbContestsSinglePrint.Name = "clbContestsSinglePrint";
            this.clbContestsSinglePrint.Size = new System.Drawing.Size(240, 109);
            this.clbContestsSinglePrint.TabIndex = 12;
            this.clbContestsSinglePrint.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "Folgende Disziplinen drucken:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Visible = false;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Location = new System.Drawing.Point(522, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(112, 30);
            this.btClose.TabIndex = 9;
            this.btClose.Text = "&Schließen";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // pNav
            // 
            this.pNav.Controls.Add(this.btExport);
            this.pNav.Controls.Add(this.btClose);
            this.pNav.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNav.GradientColorTwo = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.pNav.Location = new System.Drawing.Point(0, 482);
            this.pNav.Name = "pNav";
            this.pNav.Size = new System.Drawing.Size(643, 46);
            this.pNav.TabIndex = 11;
            // 
            // btExport
            // 
            this.btExport.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btExport.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExport.Location = new System.Drawing.Point(404, 8);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(112, 30);
            this.btExport.TabIndex = 6;
            this.btExport.UseVisualStyleBackColor = false;
            this.btExport.Text = "&Exportieren";
            this.btExport.Click += new System.EventHandler(this.Print_Click);
            // 
            // openDocxFileDialog
            // 
            this.openDocxFileDialog.Filter = "Open Document Dateien|*.docx";
            // 
            // StartInfoDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(643, 528);
            this.Controls.Add(this.tcPrintOption);
            this.Controls.Add(this.pNav);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartInfoDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Startbenachrichtigungen";
            this.tcPrintOption.ResumeLayout(false);
            this.tpPrint.ResumeLayout(false);
            this.tpPrint.PerformLayout();
            this.tpPrintSingle.ResumeLayout(false);
            this.tpPrintSingle.PerformLayout();
            this.pNav.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Nothing happens unless the save-format dialog returns OK. The template and selection
        /// checks run only after that dialog, and each failed check returns before anything is
        /// exported.
        /// </summary>
        private void Print_Click(object sender, EventArgs e) {
            MultiPDFSaveDialog dialog = new MultiPDFSaveDialog("MultiPdfFormat-StartinfoExport", "Startbenachrichtigungen %i - %n", "MultiPdfPath-StartinfoExport", MultiPDFSaveDialog.MultiType.Club);
            if (dialog.ShowDialog() == DialogResult.OK) {
                if (this.tbSourcePath.Text.Length == 0) {
                    ModuleContext.Instance.MessageBoxes.ShowWarning("Bitte geben Sie eine Vorlagen-Datei an.");
                    return;
                }
                List<StartInfoPage> pages = new List<StartInfoPage>();
                // If any other tab were selected, pages would stay empty and CreateStartInfo would
                // receive an empty list.
                if (this.tcPrintOption.SelectedIndex == 0) {
                    if (this.clbClubs.CheckedItems.Count == 0) {
                        ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                        return;
                    }
                    if (this.clbContests.CheckedItems.Count == 0) {
                        ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                        return;
                    }
                    // The typed range variables cast each checked item. This works because
                    // ContestChooser_Click and the constructor add only Contest and Club objects
                    // to these lists.
                    List<Contest> contestList = (from Contest c in this.clbContests.CheckedItems select c).ToList<Contest>();
                    List<Club> clubList = (from Club c in this.clbClubs.CheckedItems select c).ToList<Club>();
                    pages = this.GetPrintPages(clubList, contestList);
                    if (pages.Count == 0) {
                        ModuleContext.Instance.MessageBoxes.ShowInfo("Es sind keine Starter in Ihrer Auswahl enthalten!");
                        return;
                    }
                }     
                // The returned count is shown as the number of files created.
                int result = StartInfoExport.CreateStartInfo(this.tbSourcePath.Text, pages);
                ModuleContext.Instance.MessageBoxes.ShowInfo("Es wurde(n) " + result + " Datei(en) erstellt.");
            }
        }

        /// <summary>
        /// Dispose closes and frees the form directly. btClose is also the CancelButton, so
        /// pressing Escape runs this handler too.
        /// </summary>
        private void Close_Click(object sender, EventArgs e) {
            this.Dispose();
        }

        /// <summary>
        /// The progress maximum is clubs * 2 + 5: five steps cover the start-plan build and two
        /// steps cover each club. For example, 3 clubs give 11 steps: 5 after CreateStartPlan and 6
        /// across the loop, ending full before Finish.
        /// </summary>
        private List<StartInfoPage> GetPrintPages(List<Club> clubList, List<Contest> contestList) {
            Monitor monitor = new Monitor();
            monitor.Init("Druckinhalte werden erstellt", (clubList.Count * 2) + 5, this);
            monitor.Show();
            monitor.Refresh();
            // Builds the start plan for the chosen contests before any member's starts are read
            // below.
            DB_Start_Plan.CreateStartPlan(contestList);
            for (int i = 0; i < 5; i++) {
                monitor.PerformStep();
            }
            List<StartInfoPage> pages = new List<StartInfoPage>();
            foreach (Club c in clubList) {
                int pagesAdded = 0;
                foreach (Member m in DB_Clubs.GetMembersWithStartsByClub(c.VID)) {
                    StartInfoPage page = new StartInfoPage();
                    page.Member = m;
                    // Only starts in the selected contests are requested, using the contests'
                    // CON_ID values.
                    page.Starts = DB_Starter.GetStartsByMember(m.WKP, contestList.Select(contest => contest.CON_ID).ToList(), true);
                    // Members with no start in the selected contests get no page. If no member
                    // qualifies, Print_Click reports that the selection has no starters.
                    if (page.Starts.Count > 0) {
                        pages.Add(page);
                        pagesAdded++;
                    }
                }
                monitor.PerformStep();
                monitor.PerformStep();
            }
            monitor.Finish();
            return pages;
        }

        /// <summary>
        /// Only checks items and never clears any; unchecking is still done one item at a time.
        /// </summary>
        private void SelectAll_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.clbClubs.Items.Count; i++) {
                this.clbClubs.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// In name mode, MemberChoice returns either a WKP or one of the marker strings "CANCEL" or
        /// "NONE". For both markers the name box is selected again so the user can retry. In WKP
        /// mode the typed text is used as is.
        /// </summary>
        private void Search_Click(object sender, EventArgs e) {
            string wkp;
            if (this.rbName.Checked) {
                MemberChoice memberChoice = new MemberChoice();
                wkp = memberChoice.GetWKP(this.tbName.Text, this.tbFirstName.Text);
                if (wkp == "CANCEL") {
                    this.tbName.SelectAll();
                    this.tbName.Focus();
                    return;
                }
                if (wkp == "NONE") {
                    this.tbName.SelectAll();
                    this.tbName.Focus();
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Keine passenden Mitglieder gefunden.");
                    return;
                }
            } else {
                wkp = this.tbWKP.Text;
            }
            // The found member's name and WKP are written into the two bold labels.
            Member member = DB_Members.GetMemberByWKP(wkp);
            this.nameLabel.Text = member.Name;
            this.wkpLabel.Text = member.WKP;
        }

        /// <summary>
        /// This handler and WKP_CheckedChanged mirror each other. Switching radios fires both of
        /// them, and both leave the same state: only the chosen mode's text boxes are enabled and
        /// focused.
        /// </summary>
        private void Name_CheckedChanged(object sender, EventArgs e) {
            if (this.rbName.Checked) {
                this.tbWKP.Enabled = false;
                this.tbName.Enabled = true;
                this.tbFirstName.Enabled = true;
                this.tbName.Focus();
                this.tbName.SelectAll();
            } else {
                this.tbWKP.Enabled = true;
                this.tbWKP.Focus();
                this.tbWKP.SelectAll();
                this.tbName.Enabled = false;
                this.tbFirstName.Enabled = false;
            }
        }

        private void WKP_CheckedChanged(object sender, EventArgs e) {
            if (this.rbWKP.Checked) {
                this.tbWKP.Enabled = true;
                this.tbWKP.Focus();
                this.tbWKP.SelectAll();
                this.tbName.Enabled = false;
                this.tbFirstName.Enabled = false;
            } else {
                this.tbWKP.Enabled = false;
                this.tbName.Enabled = true;
                this.tbFirstName.Enabled = true;
                this.tbName.Focus();
                this.tbName.SelectAll();
            }
        }

        /// <summary>
        /// Each click replaces the whole contest list, and every returned contest is added checked,
        /// so earlier unchecks are lost.
        /// </summary>
        private void ContestChooser_Click(object sender, EventArgs e) {
            ContestChooser contestChooser = new ContestChooser(CurrentProjectModel.Instance, true);
            this.clbContests.Items.Clear();
            foreach (Contest c in contestChooser.GetContests()) {
                this.clbContests.Items.Add(c, true);
            }
        }

        /// <summary>
        /// Same as ContestChooser_Click, but fills the single-print contest list.
        /// </summary>
        private void ContestChooserSingle_Click(object sender, EventArgs e) {
            ContestChooser contestChooser = new ContestChooser(CurrentProjectModel.Instance, true);
            this.clbContestsSinglePrint.Items.Clear();
            foreach (Contest c in contestChooser.GetContests()) {
                this.clbContestsSinglePrint.Items.Add(c, true);
            }
        }

        /// <summary>
        /// Because tbSourcePath is disabled, this is the only way to set the template path; the
        /// dialog filter allows only *.docx files.
        /// </summary>
        private void ChooseSource_Click(object sender, EventArgs e) {
            if (this.openDocxFileDialog.ShowDialog(this) == DialogResult.OK) {
                this.tbSourcePath.Text = this.openDocxFileDialog.FileName;
            }
        }
    }
}
