namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward {
	partial class ForwardPanel {
		
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btExport;
		private System.Windows.Forms.Label lDirectory;
		private System.Windows.Forms.Button btChooseDirectory;
		private System.Windows.Forms.TextBox tbWWettPath;
		private System.Windows.Forms.GroupBox gbContestChoice;
		private System.Windows.Forms.Button btChooseContests;
		private System.Windows.Forms.CheckedListBox lbContests;
		private System.Windows.Forms.CheckBox cbAllContests;
		private System.Windows.Forms.GroupBox gbLVMDirectory;
		private System.Windows.Forms.GroupBox gbFormat;
		private System.Windows.Forms.RadioButton rbFormatWWettLVM;
		private System.Windows.Forms.RadioButton rbFormatCS;
		private System.Windows.Forms.GroupBox gbCSFile;
		private System.Windows.Forms.Label lFile;
		private System.Windows.Forms.TextBox tbCSFile;
		private System.Windows.Forms.Button btChooseFile;
		private System.Windows.Forms.FolderBrowserDialog fbdChooseDirectory;
		private System.Windows.Forms.SaveFileDialog sfdChooseFilename;
		private System.Windows.Forms.ToolTip tooltip;
		private System.Windows.Forms.Button btPreview;
		private System.Windows.Forms.GroupBox gbOptions;
		private System.Windows.Forms.CheckBox cbPrintEmptyContests;
		private System.Windows.Forms.Button btPrint;
		private System.Windows.Forms.Label lPreset;
		private System.Windows.Forms.Label lForwardTo;
		private System.Windows.Forms.ComboBox cbForwardTo;
		private System.Windows.Forms.RadioButton rbFormatDavid21;
		private System.Windows.Forms.Label lblPreset;
		private global::de.allalia.Libraries.Components.Textbox.DigitTextBox dtbPreset;
		private System.Windows.Forms.ToolStripMenuItem KontoInhaberToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem KontoNrToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bankleitzahlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem banknameToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuDMAction;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDM;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContestmapping;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClassmapping;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdditionalStarts;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTeamForward;
		private System.Windows.Forms.RadioButton rbFormatWWett2012_K065;
		private global::de.allalia.Libraries.Components.Textbox.LetterTextBox ltbLVShort;
		private System.Windows.Forms.Label lblLVShort;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisciplineRename;
		private System.Windows.Forms.ComboBox cbPresets;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht 
		/// mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
            this.btExport = new System.Windows.Forms.Button();
            this.lDirectory = new System.Windows.Forms.Label();
            this.fbdChooseDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.btChooseDirectory = new System.Windows.Forms.Button();
            this.tbWWettPath = new System.Windows.Forms.TextBox();
            this.gbContestChoice = new System.Windows.Forms.GroupBox();
            this.lbContests = new System.Windows.Forms.CheckedListBox();
            this.lPreset = new System.Windows.Forms.Label();
            this.cbPresets = new System.Windows.Forms.ComboBox();
            this.btChooseContests = new System.Windows.Forms.Button();
            this.cbAllContests = new System.Windows.Forms.CheckBox();
            this.gbLVMDirectory = new System.Windows.Forms.GroupBox();
            this.gbFormat = new System.Windows.Forms.GroupBox();
            this.rbFormatDavid21 = new System.Windows.Forms.RadioButton();
            this.rbFormatWWett2012_K065 = new System.Windows.Forms.RadioButton();
            this.rbFormatWWettLVM = new System.Windows.Forms.RadioButton();
            this.rbFormatCS = new System.Windows.Forms.RadioButton();
            this.gbCSFile = new System.Windows.Forms.GroupBox();
            this.lFile = new System.Windows.Forms.Label();
            this.tbCSFile = new System.Windows.Forms.TextBox();
            this.btChooseFile = new System.Windows.Forms.Button();
            this.sfdChooseFilename = new System.Windows.Forms.SaveFileDialog();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.btPreview = new System.Windows.Forms.Button();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.ltbLVShort = new global::de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.lblLVShort = new System.Windows.Forms.Label();
            this.menuDMAction = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItemDM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDisciplineRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemContestmapping = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClassmapping = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTeamForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAdditionalStarts = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPreset = new System.Windows.Forms.Label();
            this.dtbPreset = new global::de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.lForwardTo = new System.Windows.Forms.Label();
            this.cbForwardTo = new System.Windows.Forms.ComboBox();
            this.cbPrintEmptyContests = new System.Windows.Forms.CheckBox();
            this.btPrint = new System.Windows.Forms.Button();
            this.KontoInhaberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.KontoNrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bankleitzahlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.banknameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbContestChoice.SuspendLayout();
            this.gbLVMDirectory.SuspendLayout();
            this.gbFormat.SuspendLayout();
            this.gbCSFile.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.menuDMAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExport
            // 
            this.btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExport.Location = new System.Drawing.Point(605, 453);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(137, 24);
            this.btExport.TabIndex = 6;
            this.btExport.Text = "Weitermeldung erstellen";
            this.btExport.UseVisualStyleBackColor = false;
            this.btExport.Click += new System.EventHandler(this.Export_Click);
            // 
            // lDirectory
            // 
            this.lDirectory.Location = new System.Drawing.Point(8, 20);
            this.lDirectory.Name = "lDirectory";
            this.lDirectory.Size = new System.Drawing.Size(78, 18);
            this.lDirectory.TabIndex = 0;
            this.lDirectory.Text = "Verzeichnis:";
            // 
            // fbdChooseDirectory
            // 
            this.fbdChooseDirectory.Description = "Wählen Sie ein Verzeichnis, in dem die Weitermeldung erstellt werden soll.";
            this.fbdChooseDirectory.ShowNewFolderButton = false;
            // 
            // btChooseDirectory
            // 
            this.btChooseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btChooseDirectory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btChooseDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChooseDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btChooseDirectory.Location = new System.Drawing.Point(680, 18);
            this.btChooseDirectory.Name = "btChooseDirectory";
            this.btChooseDirectory.Size = new System.Drawing.Size(28, 20);
            this.btChooseDirectory.TabIndex = 2;
            this.btChooseDirectory.Text = "...";
            this.btChooseDirectory.UseVisualStyleBackColor = false;
            this.btChooseDirectory.Click += new System.EventHandler(this.ChooseDirectory);
            // 
            // tbWWettPath
            // 
            this.tbWWettPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWWettPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbWWettPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWWettPath.Enabled = false;
            this.tbWWettPath.Location = new System.Drawing.Point(96, 18);
            this.tbWWettPath.Name = "tbWWettPath";
            this.tbWWettPath.Size = new System.Drawing.Size(578, 20);
            this.tbWWettPath.TabIndex = 1;
            // 
            // gbContestChoice
            // 
            this.gbContestChoice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContestChoice.Controls.Add(this.lbContests);
            this.gbContestChoice.Controls.Add(this.lPreset);
            this.gbContestChoice.Controls.Add(this.cbPresets);
            this.gbContestChoice.Controls.Add(this.btChooseContests);
            this.gbContestChoice.Controls.Add(this.cbAllContests);
            this.gbContestChoice.Location = new System.Drawing.Point(19, 158);
            this.gbContestChoice.Name = "gbContestChoice";
            this.gbContestChoice.Size = new System.Drawing.Size(723, 197);
            this.gbContestChoice.TabIndex = 2;
            this.gbContestChoice.TabStop = false;
            this.gbContestChoice.Text = "Auswahl";
            // 
            // lbContests
            // 
            this.lbContests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbContests.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbContests.CheckOnClick = true;
            this.lbContests.ColumnWidth = 80;
            this.lbContests.Location = new System.Drawing.Point(11, 19);
            this.lbContests.MultiColumn = true;
            this.lbContests.Name = "lbContests";
            this.lbContests.Size = new System.Drawing.Size(697, 120);
            this.lbContests.TabIndex = 0;
            this.lbContests.ThreeDCheckBoxes = true;
            // 
            // lPreset
            // 
            this.lPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lPreset.AutoSize = true;
            this.lPreset.Location = new System.Drawing.Point(116, 171);
            this.lPreset.Name = "lPreset";
            this.lPreset.Size = new System.Drawing.Size(76, 13);
            this.lPreset.TabIndex = 2;
            this.lPreset.Text = "Voreinstellung:";
            // 
            // cbPresets
            // 
            this.cbPresets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPresets.FormattingEnabled = true;
            this.cbPresets.Location = new System.Drawing.Point(196, 168);
            this.cbPresets.Name = "cbPresets";
            this.cbPresets.Size = new System.Drawing.Size(379, 21);
            this.cbPresets.TabIndex = 3;
            this.cbPresets.SelectedIndexChanged += new System.EventHandler(this.Presets_SelectedIndexChanged);
            // 
            // btChooseContests
            // 
            this.btChooseContests.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btChooseContests.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btChooseContests.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChooseContests.Location = new System.Drawing.Point(581, 165);
            this.btChooseContests.Name = "btChooseContests";
            this.btChooseContests.Size = new System.Drawing.Size(127, 24);
            this.btChooseContests.TabIndex = 4;
            this.btChooseContests.Text = "&Wettkampfauswahl";
            this.btChooseContests.UseVisualStyleBackColor = false;
            this.btChooseContests.Click += new System.EventHandler(this.ChooseContests);
            // 
            // cbAllContests
            // 
            this.cbAllContests.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbAllContests.AutoSize = true;
            this.cbAllContests.Location = new System.Drawing.Point(12, 170);
            this.cbAllContests.Name = "cbAllContests";
            this.cbAllContests.Size = new System.Drawing.Size(104, 17);
            this.cbAllContests.TabIndex = 1;
            this.cbAllContests.Text = "Alle Wettkämpfe";
            this.cbAllContests.CheckedChanged += new System.EventHandler(this.AllContests_CheckedChanged);
            // 
            // gbLVMDirectory
            // 
            this.gbLVMDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLVMDirectory.Controls.Add(this.lDirectory);
            this.gbLVMDirectory.Controls.Add(this.tbWWettPath);
            this.gbLVMDirectory.Controls.Add(this.btChooseDirectory);
            this.gbLVMDirectory.Location = new System.Drawing.Point(19, 95);
            this.gbLVMDirectory.Name = "gbLVMDirectory";
            this.gbLVMDirectory.Size = new System.Drawing.Size(723, 50);
            this.gbLVMDirectory.TabIndex = 1;
            this.gbLVMDirectory.TabStop = false;
            this.gbLVMDirectory.Text = "Verzeichnis für Weitermeldung";
            this.gbLVMDirectory.Visible = false;
            // 
            // gbFormat
            // 
            this.gbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFormat.Controls.Add(this.rbFormatDavid21);
            this.gbFormat.Controls.Add(this.rbFormatWWett2012_K065);
            this.gbFormat.Controls.Add(this.rbFormatWWettLVM);
            this.gbFormat.Controls.Add(this.rbFormatCS);
            this.gbFormat.Location = new System.Drawing.Point(19, 9);
            this.gbFormat.Name = "gbFormat";
            this.gbFormat.Size = new System.Drawing.Size(723, 76);
            this.gbFormat.TabIndex = 0;
            this.gbFormat.TabStop = false;
            this.gbFormat.Text = "Format";
            // 
            // rbFormatDavid21
            // 
            this.rbFormatDavid21.AutoSize = true;
            this.rbFormatDavid21.Location = new System.Drawing.Point(11, 42);
            this.rbFormatDavid21.Name = "rbFormatDavid21";
            this.rbFormatDavid21.Size = new System.Drawing.Size(82, 17);
            this.rbFormatDavid21.TabIndex = 1;
            this.rbFormatDavid21.Text = "BELTELIO-Format";
            this.rbFormatDavid21.UseVisualStyleBackColor = true;
            this.rbFormatDavid21.Visible = false;
            this.rbFormatDavid21.CheckedChanged += new System.EventHandler(this.FormatChanged);
            // 
            // rbFormatWWett2012_K065
            // 
            this.rbFormatWWett2012_K065.AutoSize = true;
            this.rbFormatWWett2012_K065.Location = new System.Drawing.Point(136, 42);
            this.rbFormatWWett2012_K065.Name = "rbFormatWWett2012_K065";
            this.rbFormatWWett2012_K065.Size = new System.Drawing.Size(141, 17);
            this.rbFormatWWett2012_K065.TabIndex = 3;
            this.rbFormatWWett2012_K065.Text = "txt-Format (WWett 2012)";
            this.rbFormatWWett2012_K065.UseVisualStyleBackColor = true;
            this.rbFormatWWett2012_K065.Visible = false;
            this.rbFormatWWett2012_K065.CheckedChanged += new System.EventHandler(this.FormatChanged);
            // 
            // rbFormatWWettLVM
            // 
            this.rbFormatWWettLVM.AutoSize = true;
            this.rbFormatWWettLVM.Location = new System.Drawing.Point(136, 19);
            this.rbFormatWWettLVM.Name = "rbFormatWWettLVM";
            this.rbFormatWWettLVM.Size = new System.Drawing.Size(114, 17);
            this.rbFormatWWettLVM.TabIndex = 2;
            this.rbFormatWWettLVM.Text = "txt-Format (WWett)";
            this.rbFormatWWettLVM.UseVisualStyleBackColor = true;
            this.rbFormatWWettLVM.Visible = false;
            this.rbFormatWWettLVM.CheckedChanged += new System.EventHandler(this.FormatChanged);
            // 
            // rbFormatCS
            // 
            this.rbFormatCS.AutoSize = true;
            this.rbFormatCS.Checked = true;
            this.rbFormatCS.Location = new System.Drawing.Point(11, 19);
            this.rbFormatCS.Name = "rbFormatCS";
            this.rbFormatCS.Size = new System.Drawing.Size(94, 17);
            this.rbFormatCS.TabIndex = 0;
            this.rbFormatCS.TabStop = true;
            this.rbFormatCS.Text = "ChampionShot";
            this.rbFormatCS.UseVisualStyleBackColor = true;
            this.rbFormatCS.CheckedChanged += new System.EventHandler(this.FormatChanged);
            // 
            // gbCSFile
            // 
            this.gbCSFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCSFile.Controls.Add(this.lFile);
            this.gbCSFile.Controls.Add(this.tbCSFile);
            this.gbCSFile.Controls.Add(this.btChooseFile);
            this.gbCSFile.Location = new System.Drawing.Point(19, 95);
            this.gbCSFile.Name = "gbCSFile";
            this.gbCSFile.Size = new System.Drawing.Size(723, 50);
            this.gbCSFile.TabIndex = 7;
            this.gbCSFile.TabStop = false;
            this.gbCSFile.Text = "Verzeichnis für Weitermeldung";
            // 
            // lFile
            // 
            this.lFile.Location = new System.Drawing.Point(8, 20);
            this.lFile.Name = "lFile";
            this.lFile.Size = new System.Drawing.Size(78, 18);
            this.lFile.TabIndex = 24;
            this.lFile.Text = "Verzeichnis:";
            // 
            // tbCSFile
            // 
            this.tbCSFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCSFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbCSFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCSFile.Enabled = false;
            this.tbCSFile.Location = new System.Drawing.Point(96, 18);
            this.tbCSFile.Name = "tbCSFile";
            this.tbCSFile.Size = new System.Drawing.Size(578, 20);
            this.tbCSFile.TabIndex = 29;
            // 
            // btChooseFile
            // 
            this.btChooseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btChooseFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btChooseFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChooseFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btChooseFile.Location = new System.Drawing.Point(680, 18);
            this.btChooseFile.Name = "btChooseFile";
            this.btChooseFile.Size = new System.Drawing.Size(28, 20);
            this.btChooseFile.TabIndex = 28;
            this.btChooseFile.Text = "...";
            this.btChooseFile.UseVisualStyleBackColor = false;
            this.btChooseFile.Click += new System.EventHandler(this.ChooseFilename);
            // 
            // sfdChooseFilename
            // 
            this.sfdChooseFilename.Filter = "Weitermeldungs-Dateien|*.cscom";
            this.sfdChooseFilename.Title = "Geben Sie einen Dateinamen an...";
            // 
            // btPreview
            // 
            this.btPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPreview.Location = new System.Drawing.Point(452, 453);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(147, 24);
            this.btPreview.TabIndex = 5;
            this.btPreview.Text = "Weitermeldungsvorschau";
            this.btPreview.UseVisualStyleBackColor = false;
            this.btPreview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.Controls.Add(this.ltbLVShort);
            this.gbOptions.Controls.Add(this.lblLVShort);
            this.gbOptions.Controls.Add(this.menuDMAction);
            this.gbOptions.Controls.Add(this.lblPreset);
            this.gbOptions.Controls.Add(this.dtbPreset);
            this.gbOptions.Controls.Add(this.lForwardTo);
            this.gbOptions.Controls.Add(this.cbForwardTo);
            this.gbOptions.Controls.Add(this.cbPrintEmptyContests);
            this.gbOptions.Location = new System.Drawing.Point(19, 361);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(723, 86);
            this.gbOptions.TabIndex = 3;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Optionen";
            // 
            // ltbLVShort
            // 
            this.ltbLVShort.Digits = 2;
            this.ltbLVShort.Location = new System.Drawing.Point(648, 50);
            this.ltbLVShort.Name = "ltbLVShort";
            this.ltbLVShort.Size = new System.Drawing.Size(44, 20);
            this.ltbLVShort.TabIndex = 6;
            this.ltbLVShort.Visible = false;
            // 
            // lblLVShort
            // 
            this.lblLVShort.AutoSize = true;
            this.lblLVShort.Location = new System.Drawing.Point(525, 53);
            this.lblLVShort.Name = "lblLVShort";
            this.lblLVShort.Size = new System.Drawing.Size(117, 13);
            this.lblLVShort.TabIndex = 5;
            this.lblLVShort.Text = "Landesverbandskürzel:";
            this.lblLVShort.Visible = false;
            // 
            // menuDMAction
            // 
            this.menuDMAction.BackColor = System.Drawing.Color.White;
            this.menuDMAction.Dock = System.Windows.Forms.DockStyle.None;
            this.menuDMAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDM});
            this.menuDMAction.Location = new System.Drawing.Point(13, 50);
            this.menuDMAction.Name = "menuDMAction";
            this.menuDMAction.Size = new System.Drawing.Size(173, 24);
            this.menuDMAction.TabIndex = 24;
            this.menuDMAction.Text = "menuStrip1";
            this.menuDMAction.Visible = false;
            // 
            // ToolStripMenuItemDM
            // 
            this.ToolStripMenuItemDM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDisciplineRename,
            this.toolStripMenuItemContestmapping,
            this.toolStripMenuItemClassmapping,
            this.toolStripMenuItemTeamForward,
            this.toolStripMenuItemAdditionalStarts});
            this.ToolStripMenuItemDM.Name = "ToolStripMenuItemDM";
            this.ToolStripMenuItemDM.Size = new System.Drawing.Size(165, 20);
            this.ToolStripMenuItemDM.Text = "Einstellungen DM-Meldung";
            // 
            // toolStripMenuItemDisciplineRename
            // 
            this.toolStripMenuItemDisciplineRename.Name = "toolStripMenuItemDisciplineRename";
            this.toolStripMenuItemDisciplineRename.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemDisciplineRename.Text = "Disziplin-Nr. ändern";
            this.toolStripMenuItemDisciplineRename.Click += new System.EventHandler(this.ToolStripMenuItemDisciplineRename_Click);
            // 
            // toolStripMenuItemContestmapping
            // 
            this.toolStripMenuItemContestmapping.Name = "toolStripMenuItemContestmapping";
            this.toolStripMenuItemContestmapping.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemContestmapping.Text = "Wettkampfzuordnungen";
            this.toolStripMenuItemContestmapping.Click += new System.EventHandler(this.ToolStripMenuItemContestMapping_Click);
            // 
            // toolStripMenuItemClassmapping
            // 
            this.toolStripMenuItemClassmapping.Name = "toolStripMenuItemClassmapping";
            this.toolStripMenuItemClassmapping.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemClassmapping.Text = "Klassenzuordnungen";
            this.toolStripMenuItemClassmapping.Click += new System.EventHandler(this.ToolStripMenuItemClassMapping_Click);
            // 
            // toolStripMenuItemTeamForward
            // 
            this.toolStripMenuItemTeamForward.Name = "toolStripMenuItemTeamForward";
            this.toolStripMenuItemTeamForward.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemTeamForward.Text = "Mannschaftsweitermeldung";
            this.toolStripMenuItemTeamForward.Click += new System.EventHandler(this.ToolStripMenuItemTeamForward_Click);
            // 
            // toolStripMenuItemAdditionalStarts
            // 
            this.toolStripMenuItemAdditionalStarts.Name = "toolStripMenuItemAdditionalStarts";
            this.toolStripMenuItemAdditionalStarts.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemAdditionalStarts.Text = "Zusätzliche DM-Starts";
            this.toolStripMenuItemAdditionalStarts.Click += new System.EventHandler(this.ToolStripMenuItemAdditionalStarts_Click);
            // 
            // lblPreset
            // 
            this.lblPreset.AutoSize = true;
            this.lblPreset.Location = new System.Drawing.Point(205, 53);
            this.lblPreset.Name = "lblPreset";
            this.lblPreset.Size = new System.Drawing.Size(232, 13);
            this.lblPreset.TabIndex = 3;
            this.lblPreset.Text = "Laufende Nr. für DM-Meldung (für Dateinamen):";
            this.lblPreset.Visible = false;
            // 
            // dtbPreset
            // 
            this.dtbPreset.Digit = 1;
            this.dtbPreset.Location = new System.Drawing.Point(457, 50);
            this.dtbPreset.Name = "dtbPreset";
            this.dtbPreset.Size = new System.Drawing.Size(44, 20);
            this.dtbPreset.TabIndex = 4;
            this.dtbPreset.Text = "1";
            this.dtbPreset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbPreset.Value = 1;
            this.dtbPreset.Visible = false;
            // 
            // lForwardTo
            // 
            this.lForwardTo.AutoSize = true;
            this.lForwardTo.Location = new System.Drawing.Point(10, 23);
            this.lForwardTo.Name = "lForwardTo";
            this.lForwardTo.Size = new System.Drawing.Size(96, 13);
            this.lForwardTo.TabIndex = 0;
            this.lForwardTo.Text = "Weitermeldung an:";
            this.lForwardTo.Visible = false;
            // 
            // cbForwardTo
            // 
            this.cbForwardTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbForwardTo.FormattingEnabled = true;
            this.cbForwardTo.Items.AddRange(new object[] {
            "[auswählen]",
            "LVM",
            "BM"});
            this.cbForwardTo.Location = new System.Drawing.Point(112, 17);
            this.cbForwardTo.Name = "cbForwardTo";
            this.cbForwardTo.Size = new System.Drawing.Size(78, 21);
            this.cbForwardTo.TabIndex = 1;
            this.cbForwardTo.Visible = false;
            this.cbForwardTo.SelectedIndexChanged += new System.EventHandler(this.Presets_SelectedIndexChanged);
            // 
            // cbPrintEmptyContests
            // 
            this.cbPrintEmptyContests.AutoSize = true;
            this.cbPrintEmptyContests.Location = new System.Drawing.Point(206, 22);
            this.cbPrintEmptyContests.Name = "cbPrintEmptyContests";
            this.cbPrintEmptyContests.Size = new System.Drawing.Size(231, 17);
            this.cbPrintEmptyContests.TabIndex = 2;
            this.cbPrintEmptyContests.Text = "auch Wettkämpfe ohne Starter ausdrucken";
            this.cbPrintEmptyContests.UseVisualStyleBackColor = true;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Location = new System.Drawing.Point(309, 453);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(137, 24);
            this.btPrint.TabIndex = 4;
            this.btPrint.Text = "Weitermeldung drucken";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Visible = false;
            // 
            // KontoInhaberToolStripMenuItem
            // 
            this.KontoInhaberToolStripMenuItem.Name = "KontoInhaberToolStripMenuItem";
            this.KontoInhaberToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.KontoInhaberToolStripMenuItem.Text = "Konto-Inhaber";
            // 
            // KontoNrToolStripMenuItem
            // 
            this.KontoNrToolStripMenuItem.Name = "KontoNrToolStripMenuItem";
            this.KontoNrToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.KontoNrToolStripMenuItem.Text = "Konto-Nummer";
            // 
            // bankleitzahlToolStripMenuItem
            // 
            this.bankleitzahlToolStripMenuItem.Name = "bankleitzahlToolStripMenuItem";
            this.bankleitzahlToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.bankleitzahlToolStripMenuItem.Text = "Bankleitzahl";
            // 
            // banknameToolStripMenuItem
            // 
            this.banknameToolStripMenuItem.Name = "banknameToolStripMenuItem";
            this.banknameToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.banknameToolStripMenuItem.Text = "Bankname";
            // 
            // ForwardPanel
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.gbLVMDirectory);
            this.Controls.Add(this.gbFormat);
            this.Controls.Add(this.gbCSFile);
            this.Controls.Add(this.gbContestChoice);
            this.Controls.Add(this.btExport);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ForwardPanel";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Size = new System.Drawing.Size(758, 485);
            this.gbContestChoice.ResumeLayout(false);
            this.gbContestChoice.PerformLayout();
            this.gbLVMDirectory.ResumeLayout(false);
            this.gbLVMDirectory.PerformLayout();
            this.gbFormat.ResumeLayout(false);
            this.gbFormat.PerformLayout();
            this.gbCSFile.ResumeLayout(false);
            this.gbCSFile.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.menuDMAction.ResumeLayout(false);
            this.menuDMAction.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
