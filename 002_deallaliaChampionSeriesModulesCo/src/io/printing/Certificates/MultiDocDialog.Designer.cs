namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates
{
    partial class MultiDocDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btPrint = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbPrintClass = new System.Windows.Forms.CheckBox();
            this.cbMulti = new System.Windows.Forms.CheckBox();
            this.cbFinal = new System.Windows.Forms.CheckBox();
            this.btChooseSingleDoc = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tfSinglePlaces = new System.Windows.Forms.TextBox();
            this.btDisziChooserSingle = new System.Windows.Forms.Button();
            this.btSearchMember = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.rbWKP = new System.Windows.Forms.RadioButton();
            this.wkpLabel = new System.Windows.Forms.Label();
            this.btDisziChooser = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.rbName = new System.Windows.Forms.RadioButton();
            this.tbWKP = new System.Windows.Forms.TextBox();
            this.tbName = new de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.tbFirstName = new de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.clbContests2 = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.bSelectAllClubs = new System.Windows.Forms.Button();
            this.lTitle = new System.Windows.Forms.Label();
            this.clbClubs = new System.Windows.Forms.CheckedListBox();
            this.clbContests = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tcPrintOption = new System.Windows.Forms.TabControl();
            this.pNav = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btPreview = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.gbSinglePreview = new System.Windows.Forms.GroupBox();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tcPrintOption.SuspendLayout();
            this.pNav.SuspendLayout();
            this.gbSinglePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrint.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Location = new System.Drawing.Point(244, 10);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(112, 23);
            this.btPrint.TabIndex = 6;
            this.btPrint.Text = "&Drucken";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.Print_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.cbPrintClass);
            this.groupBox3.Controls.Add(this.cbMulti);
            this.groupBox3.Controls.Add(this.cbFinal);
            this.groupBox3.Controls.Add(this.btChooseSingleDoc);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.tfSinglePlaces);
            this.groupBox3.Location = new System.Drawing.Point(281, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(193, 172);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Optionen";
            // 
            // cbPrintClass
            // 
            this.cbPrintClass.Location = new System.Drawing.Point(15, 99);
            this.cbPrintClass.Name = "cbPrintClass";
            this.cbPrintClass.Size = new System.Drawing.Size(164, 24);
            this.cbPrintClass.TabIndex = 5;
            this.cbPrintClass.Text = "Klassenname drucken";
            // 
            // cbMulti
            // 
            this.cbMulti.Checked = true;
            this.cbMulti.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMulti.Location = new System.Drawing.Point(15, 129);
            this.cbMulti.Name = "cbMulti";
            this.cbMulti.Size = new System.Drawing.Size(120, 24);
            this.cbMulti.TabIndex = 4;
            this.cbMulti.Text = "Multi-Urkunde";
            this.cbMulti.Visible = false;
            // 
            // cbFinal
            // 
            this.cbFinal.Location = new System.Drawing.Point(15, 73);
            this.cbFinal.Name = "cbFinal";
            this.cbFinal.Size = new System.Drawing.Size(120, 24);
            this.cbFinal.TabIndex = 4;
            this.cbFinal.Text = "Finale aktivieren";
            // 
            // btChooseSingleDoc
            // 
            this.btChooseSingleDoc.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btChooseSingleDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChooseSingleDoc.Location = new System.Drawing.Point(139, 44);
            this.btChooseSingleDoc.Name = "btChooseSingleDoc";
            this.btChooseSingleDoc.Size = new System.Drawing.Size(40, 22);
            this.btChooseSingleDoc.TabIndex = 3;
            this.btChooseSingleDoc.Text = "...";
            this.btChooseSingleDoc.UseVisualStyleBackColor = false;
            this.btChooseSingleDoc.Click += new System.EventHandler(this.ChooseSingleDoc_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 24);
            this.label3.TabIndex = 0;
            this.label3.Text = "Plazierungen drucken:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Urkunden-Vorlage:";
            // 
            // tfSinglePlaces
            // 
            this.tfSinglePlaces.Location = new System.Drawing.Point(139, 17);
            this.tfSinglePlaces.Name = "tfSinglePlaces";
            this.tfSinglePlaces.Size = new System.Drawing.Size(40, 20);
            this.tfSinglePlaces.TabIndex = 1;
            this.tfSinglePlaces.Text = "3";
            this.tfSinglePlaces.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btDisziChooserSingle
            // 
            this.btDisziChooserSingle.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btDisziChooserSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooserSingle.Location = new System.Drawing.Point(13, 336);
            this.btDisziChooserSingle.Name = "btDisziChooserSingle";
            this.btDisziChooserSingle.Size = new System.Drawing.Size(240, 23);
            this.btDisziChooserSingle.TabIndex = 23;
            this.btDisziChooserSingle.Text = "Wettkampfauswahl";
            this.btDisziChooserSingle.UseVisualStyleBackColor = false;
            this.btDisziChooserSingle.Click += new System.EventHandler(this.DisziChooserSingle_Click);
            // 
            // btSearchMember
            // 
            this.btSearchMember.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btSearchMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSearchMember.Location = new System.Drawing.Point(13, 111);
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
            // rbWKP
            // 
            this.rbWKP.Location = new System.Drawing.Point(13, 62);
            this.rbWKP.Name = "rbWKP";
            this.rbWKP.Size = new System.Drawing.Size(87, 21);
            this.rbWKP.TabIndex = 19;
            this.rbWKP.Text = "WKP-Nr:";
            this.rbWKP.CheckedChanged += new System.EventHandler(this.WKP_CheckedChanged);
            // 
            // wkpLabel
            // 
            this.wkpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wkpLabel.Location = new System.Drawing.Point(13, 135);
            this.wkpLabel.Name = "wkpLabel";
            this.wkpLabel.Size = new System.Drawing.Size(240, 20);
            this.wkpLabel.TabIndex = 20;
            // 
            // btDisziChooser
            // 
            this.btDisziChooser.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btDisziChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooser.Location = new System.Drawing.Point(13, 336);
            this.btDisziChooser.Name = "btDisziChooser";
            this.btDisziChooser.Size = new System.Drawing.Size(240, 23);
            this.btDisziChooser.TabIndex = 15;
            this.btDisziChooser.Text = "Wettkampfauswahl";
            this.btDisziChooser.UseVisualStyleBackColor = false;
            this.btDisziChooser.Click += new System.EventHandler(this.DisziChooser_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.btDisziChooserSingle);
            this.tabPage2.Controls.Add(this.btSearchMember);
            this.tabPage2.Controls.Add(this.nameLabel);
            this.tabPage2.Controls.Add(this.wkpLabel);
            this.tabPage2.Controls.Add(this.rbWKP);
            this.tabPage2.Controls.Add(this.rbName);
            this.tabPage2.Controls.Add(this.tbWKP);
            this.tabPage2.Controls.Add(this.tbName);
            this.tabPage2.Controls.Add(this.tbFirstName);
            this.tabPage2.Controls.Add(this.clbContests2);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(265, 378);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Einzelausdruck";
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
            this.rbName.CheckedChanged += new System.EventHandler(this.Name_CheckedChanged);
            // 
            // tbWKP
            // 
            this.tbWKP.Enabled = false;
            this.tbWKP.Location = new System.Drawing.Point(13, 83);
            this.tbWKP.Name = "tbWKP";
            this.tbWKP.Size = new System.Drawing.Size(114, 20);
            this.tbWKP.TabIndex = 17;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(13, 35);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(114, 20);
            this.tbName.TabIndex = 15;
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(133, 35);
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(114, 20);
            this.tbFirstName.TabIndex = 16;
            // 
            // clbContests2
            // 
            this.clbContests2.CheckOnClick = true;
            this.clbContests2.Location = new System.Drawing.Point(13, 220);
            this.clbContests2.Name = "clbContestsSinglePrint";
            this.clbContests2.Size = new System.Drawing.Size(240, 109);
            this.clbContests2.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "Folgende Disziplinen drucken:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.btDisziChooser);
            this.tabPage1.Controls.Add(this.bSelectAllClubs);
            this.tabPage1.Controls.Add(this.lTitle);
            this.tabPage1.Controls.Add(this.clbClubs);
            this.tabPage1.Controls.Add(this.clbContests);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(265, 378);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ausdruck";
            // 
            // bSelectAllClubs
            // 
            this.bSelectAllClubs.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.bSelectAllClubs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSelectAllClubs.Location = new System.Drawing.Point(13, 149);
            this.bSelectAllClubs.Name = "bSelectAllClubs";
            this.bSelectAllClubs.Size = new System.Drawing.Size(240, 23);
            this.bSelectAllClubs.TabIndex = 14;
            this.bSelectAllClubs.Text = "Alle Auswählen";
            this.bSelectAllClubs.UseVisualStyleBackColor = false;
            this.bSelectAllClubs.Click += new System.EventHandler(this.SelectAllClubs_Click);
            // 
            // lTitle
            // 
            this.lTitle.Location = new System.Drawing.Point(13, 18);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(240, 28);
            this.lTitle.TabIndex = 9;
            this.lTitle.Text = "Wählen Sie die Vereine aus, für die Urkunden gedruckt werden sollen:";
            // 
            // clbClubs
            // 
            this.clbClubs.CheckOnClick = true;
            this.clbClubs.Location = new System.Drawing.Point(13, 49);
            this.clbClubs.Name = "clbClubs";
            this.clbClubs.Size = new System.Drawing.Size(240, 94);
            this.clbClubs.TabIndex = 12;
            // 
            // clbContests
            // 
            this.clbContests.CheckOnClick = true;
            this.clbContests.Location = new System.Drawing.Point(13, 220);
            this.clbContests.Name = "clbContests";
            this.clbContests.Size = new System.Drawing.Size(240, 109);
            this.clbContests.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "Folgende Disziplinen drucken:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tcPrintOption
            // 
            this.tcPrintOption.Controls.Add(this.tabPage1);
            this.tcPrintOption.Controls.Add(this.tabPage2);
            this.tcPrintOption.Dock = System.Windows.Forms.DockStyle.Left;
            this.tcPrintOption.Location = new System.Drawing.Point(0, 0);
            this.tcPrintOption.Name = "tcPrintOption";
            this.tcPrintOption.SelectedIndex = 0;
            this.tcPrintOption.Size = new System.Drawing.Size(273, 404);
            this.tcPrintOption.TabIndex = 20;
            // 
            // pNav
            // 
            this.pNav.Controls.Add(this.btPreview);
            this.pNav.Controls.Add(this.btPrint);
            this.pNav.Controls.Add(this.btClose);
            this.pNav.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNav.GradientColorTwo = System.Drawing.Color.FromArgb(192, 255, 192);
            this.pNav.Location = new System.Drawing.Point(0, 404);
            this.pNav.Name = "pNav";
            this.pNav.Size = new System.Drawing.Size(486, 41);
            this.pNav.TabIndex = 19;
            // 
            // btPreview
            // 
            this.btPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPreview.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPreview.Location = new System.Drawing.Point(124, 10);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(111, 23);
            this.btPreview.TabIndex = 10;
            this.btPreview.Text = "&Vorschau";
            this.btPreview.UseVisualStyleBackColor = false;
            this.btPreview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Location = new System.Drawing.Point(365, 10);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(112, 23);
            this.btClose.TabIndex = 9;
            this.btClose.Text = "&Schließen";
            this.btClose.UseVisualStyleBackColor = false;
            // 
            // gbSinglePreview
            // 
            this.gbSinglePreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSinglePreview.Controls.Add(this.pbPreview);
            this.gbSinglePreview.Location = new System.Drawing.Point(281, 190);
            this.gbSinglePreview.Name = "gbSinglePreview";
            this.gbSinglePreview.Size = new System.Drawing.Size(193, 208);
            this.gbSinglePreview.TabIndex = 5;
            this.gbSinglePreview.TabStop = false;
            this.gbSinglePreview.Text = "Vorschau";
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Location = new System.Drawing.Point(8, 16);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(136, 184);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPreview.TabIndex = 0;
            this.pbPreview.TabStop = false;
            // 
            // MultiDocDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(486, 445);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbSinglePreview);
            this.Controls.Add(this.tcPrintOption);
            this.Controls.Add(this.pNav);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiDocDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multi-Urkunden-Ausdruck";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tcPrintOption.ResumeLayout(false);
            this.pNav.ResumeLayout(false);
            this.gbSinglePreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btDisziChooserSingle;
        private System.Windows.Forms.Button btSearchMember;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.RadioButton rbWKP;
        private System.Windows.Forms.Label wkpLabel;
        private System.Windows.Forms.Button btDisziChooser;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton rbName;
        private System.Windows.Forms.TextBox tbWKP;
        private de.allalia.Libraries.Components.Textbox.LetterTextBox tbName;
        private de.allalia.Libraries.Components.Textbox.LetterTextBox tbFirstName;
        private System.Windows.Forms.CheckedListBox clbContests2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button bSelectAllClubs;
        private System.Windows.Forms.Label lTitle;
        private System.Windows.Forms.CheckedListBox clbClubs;
        private System.Windows.Forms.CheckedListBox clbContests;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tcPrintOption;
        private de.allalia.Libraries.Components.Gradient.GradientPanel pNav;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.CheckBox cbMulti;
        private System.Windows.Forms.CheckBox cbFinal;
        private System.Windows.Forms.Button btChooseSingleDoc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tfSinglePlaces;
        private System.Windows.Forms.GroupBox gbSinglePreview;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.CheckBox cbPrintClass;
    }
}
