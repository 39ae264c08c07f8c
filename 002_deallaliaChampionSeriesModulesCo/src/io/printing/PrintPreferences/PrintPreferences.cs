/*
 * Edits print settings for a championship project in a three-tab dialog: a title and three address
 * lines kept as settings, a logo image copied into the project folder, and print labels for
 * disciplines and for the classes of a chosen class set. The constructor loads the settings, the
 * logo and both grids. Picking another class set reloads the class grid and may first save pending
 * edits. Commit writes the text settings and then only the changed rows with a non-empty label,
 * copying each label onto in-memory disciplines, classes and contests. Logo changes and deletions
 * take effect at once, not on commit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Framework.Database;
using de.allalia.Libraries.Components.DataGrid;
using DataGrid = System.Windows.Forms.DataGrid;
using DBObjects = de.allalia.Framework.Database.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.PrintPreferences {
    public class PrintPreferences : Form {
        private TabControl _tabControl;
        private TabPage tabDisciplines;
        /// <summary>
        /// Bound to the discipline grid and edited in place; its pending row changes are what
        /// SaveDisciplines writes.
        /// </summary>
        readonly System.Data.DataTable dtDisciplines;
        /// <summary>
        /// Replaced each time another class set is selected, and null when there are no class sets,
        /// which is why Commit_Click uses a null-conditional on it.
        /// </summary>
        System.Data.DataTable dtClasses;
        private Panel pHelp2;
        private Label label1;
        private RichTextBox richTextBox1;
        private ScrollableDataGrid dgDisciplines;
        private TabPage tabClasses;
        private Panel pHelp3;
        private Label label2;
        private DataGrid dgClasses;
        private TabPage tabCommon;
        private RichTextBox richTextBox2;
        private Panel pHelp1;
        private Label label3;
        private Panel pControl1;
        private Button btAbortCommon;
        private Button btCommitCommon;
        private Panel commonPanel;
        private Label label4;
        private Label label5;
        private PictureBox logoPictureBox;
        private TextBox tbPrintTitle;
        private Button btChangeLogo;
        private Button btDelLogo;
        private TextBox tbAddress1;
        private Label label8;
        private Label label7;
        private Label label6;
        private TextBox tbAddress3;
        private TextBox tbAddress2;
        private Label label9;
        private RichTextBox richTextBox3;
        private ComboBox cbClassSets;
        private readonly Container components;
        /// <summary>
        /// The class set whose classes dtClasses holds; it stays null until the first selection, so
        /// that first change event asks no save question.
        /// </summary>
        private ClassSet currentSet;

        public PrintPreferences() {
            InitializeComponent();

            pControl1.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btCommitCommon.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btAbortCommon.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btChangeLogo.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btDelLogo.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // The logo is loaded only when the stored name is non-empty and the file exists;
            // otherwise the delete button starts disabled.
            var logoFilename = ChampionshipControl.Instance.ProjectInfo.Location + @"\" + DBAccess.Settings.GetString("PrintLogo", "");
            var logoFile = new FileInfo(logoFilename);
            if (logoFile.Exists && DBAccess.Settings.GetString("PrintLogo").Length > 0) {
                try {
                    // The image is copied into a new Bitmap so the stream can be closed, which
                    // keeps the file unlocked for later overwrite or deletion; any load error
                    // leaves the preview empty.
                    var reader = new FileStream(logoFilename, FileMode.Open);
                    Image img;
                    using (var src = Image.FromStream(reader)) img = new Bitmap(src);
                    reader.Close();
                    logoPictureBox.Image = img;
                } catch (Exception) { /* ignore errors, show no image */ }
            } else {
                btDelLogo.Enabled = false;
                btDelLogo.BackColor = ModuleContext.Instance.ColorControl.DeactivatedColor;
            }

            // The column names must match the ones SaveDisciplines reads (ID, Druckbezeichnung);
            // the ID column gets width 0.
            var table1 = new DataGridTableStyle();
            table1.GridColumnStyles.Add(LabelColumn.Get("ID", 0));
            table1.GridColumnStyles.Add(LabelColumn.Get("Disziplin", 70));
            table1.GridColumnStyles.Add(LabelColumn.Get("Bezeichnung", 250));
            table1.GridColumnStyles.Add(TextBoxColumnHelper.Get("Druckbezeichnung", "", 150));

            dgDisciplines.TableStyles.Add(table1);

            dtDisciplines = DB_Disciplines.GetDisciplinesPrintOptions();
            dgDisciplines.DataSource = dtDisciplines;
            // With adding and deleting off, the only changes the table can carry are edits to
            // existing rows.
            DisableNewDelete(dgDisciplines);

            var table2 = new DataGridTableStyle();
            table2.GridColumnStyles.Add(LabelColumn.Get("ID", 0));
            table2.GridColumnStyles.Add(LabelColumn.Get("Klasse", 70));
            table2.GridColumnStyles.Add(LabelColumn.Get("Bezeichnung", 250));
            table2.GridColumnStyles.Add(TextBoxColumnHelper.Get("Druckbezeichnung", "", 150));

            dgClasses.TableStyles.Add(table2);

            // Setting SelectedIndex raises ClassSets_SelectedIndexChanged, which loads dtClasses
            // and binds dgClasses.
            cbClassSets.Items.AddRange(ClassSetControl.SortedClassSets.ToArray());
            if (cbClassSets.Items.Count > 0)
                cbClassSets.SelectedIndex = 0;

            // Must run after the first set is selected, since the grid has no data source before
            // that; with no class sets it has none and is left as it is.
            if (dgClasses.DataSource != null)
                DisableNewDelete(dgClasses);

            tbPrintTitle.Text = DBAccess.Settings.GetString("startInfoPrintTitle", "");

            tbAddress1.Text = DBAccess.Settings.GetString("addressText1");
            tbAddress2.Text = DBAccess.Settings.GetString("addressText2");
            tbAddress3.Text = DBAccess.Settings.GetString("addressText3");

            // Only the tab is removed; the first class set's table is still loaded and its changes
            // are still saved on commit.
            if(ModuleContext.Instance.IsVMReport)
            {
                _tabControl.TabPages.Remove(tabClasses);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
                dtDisciplines?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The abort button is the form's CancelButton, so Escape also closes the dialog. The
        /// class-set combo box is docked above the class grid on the same tab.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(PrintPreferences));
            _tabControl = new TabControl();
            tabCommon = new TabPage();
            commonPanel = new Panel();
            label9 = new Label();
            tbAddress3 = new TextBox();
            tbAddress2 = new TextBox();
            tbAddress1 = new TextBox();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            btDelLogo = new Button();
            btChangeLogo = new Button();
            label5 = new Label();
            logoPictureBox = new PictureBox();
            tbPrintTitle = new TextBox();
            label4 = new Label();
            pHelp1 = new Panel();
            richTextBox3 = new RichTextBox();
            label3 = new Label();
            tabDisciplines = new TabPage();
            dgDisciplines = new ScrollableDataGrid();
            pHelp2 = new Panel();
            richTextBox1 = new RichTextBox();
            label1 = new Label();
            tabClasses = new TabPage();
            dgClasses = new DataGrid();
            pHelp3 = new Panel();
            richTextBox2 = new RichTextBox();
            label2 = new Label();
            pControl1 = new Panel();
            btAbortCommon = new Button();
            btCommitCommon = new Button();
            cbClassSets = new ComboBox();
            _tabControl.SuspendLayout();
            tabCommon.SuspendLayout();
            commonPanel.SuspendLayout();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            pHelp1.SuspendLayout();
            tabDisciplines.SuspendLayout();
            ((ISupportInitialize)dgDisciplines).BeginInit();
            pHelp2.SuspendLayout();
            tabClasses.SuspendLayout();
            ((ISupportInitialize)dgClasses).BeginInit();
            pHelp3.SuspendLayout();
            pControl1.SuspendLayout();
            SuspendLayout();
            // 
            // _tabControl
            // 
            _tabControl.Controls.Add(tabCommon);
            _tabControl.Controls.Add(tabDisciplines);
            _tabControl.Controls.Add(tabClasses);
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Location = new Point(0, 0);
            _tabControl.Name = "_tabControl";
            _tabControl.SelectedIndex = 0;
            _tabControl.Size = new Size(666, 455);
            _tabControl.TabIndex = 0;
            // 
            // tabCommon
            // 
            tabCommon.Controls.Add(commonPanel);
            tabCommon.Controls.Add(pHelp1);
            tabCommon.Location = new Point(4, 22);
            tabCommon.Name = "tabCommon";
            tabCommon.Size = new Size(658, 429);
            tabCommon.TabIndex = 3;
            tabCommon.Text = "Allgemein";
            tabCommon.UseVisualStyleBackColor = true;
            // 
            // commonPanel
            // 
            commonPanel.BackColor = Color.White;
            commonPanel.Controls.Add(label9);
            commonPanel.Controls.Add(tbAddress3);
            commonPanel.Controls.Add(tbAddress2);
            commonPanel.Controls.Add(tbAddress1);
            commonPanel.Controls.Add(label8);
            commonPanel.Controls.Add(label7);
            commonPanel.Controls.Add(label6);
            commonPanel.Controls.Add(btDelLogo);
            commonPanel.Controls.Add(btChangeLogo);
            commonPanel.Controls.Add(label5);
            commonPanel.Controls.Add(logoPictureBox);
            commonPanel.Controls.Add(tbPrintTitle);
            commonPanel.Controls.Add(label4);
            commonPanel.Dock = DockStyle.Fill;
            commonPanel.Location = new Point(0, 0);
            commonPanel.Name = "commonPanel";
            commonPanel.Size = new Size(491, 429);
            commonPanel.TabIndex = 3;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label9.Location = new Point(16, 75);
            label9.Name = "label9";
            label9.Size = new Size(129, 13);
            label9.TabIndex = 12;
            label9.Text = "Anschrift Veranstalter";
            // 
            // tbAddress3
            // 
            tbAddress3.Location = new Point(179, 150);
            tbAddress3.Name = "tbAddress3";
            tbAddress3.Size = new Size(260, 20);
            tbAddress3.TabIndex = 11;
            // 
            // tbAddress2
            // 
            tbAddress2.Location = new Point(179, 124);
            tbAddress2.Name = "tbAddress2";
            tbAddress2.Size = new Size(260, 20);
            tbAddress2.TabIndex = 10;
            // 
            // tbAddress1
            // 
            tbAddress1.Location = new Point(179, 98);
            tbAddress1.Name = "tbAddress1";
            tbAddress1.Size = new Size(260, 20);
            tbAddress1.TabIndex = 9;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(16, 153);
            label8.Name = "label8";
            label8.Size = new Size(49, 13);
            label8.TabIndex = 8;
            label8.Text = "PLZ/Ort:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(16, 127);
            label7.Name = "label7";
            label7.Size = new Size(45, 13);
            label7.TabIndex = 7;
            label7.Text = "Strasse:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(16, 101);
            label6.Name = "label6";
            label6.Size = new Size(38, 13);
            label6.TabIndex = 6;
            label6.Text = "Name:";
            // 
            // btDelLogo
            // 
            btDelLogo.BackColor = Color.FromArgb(192, 255, 192);
            btDelLogo.FlatStyle = FlatStyle.Flat;
            btDelLogo.Location = new Point(19, 284);
            btDelLogo.Name = "btDelLogo";
            btDelLogo.Size = new Size(83, 23);
            btDelLogo.TabIndex = 5;
            btDelLogo.Text = "Löschen";
            btDelLogo.UseVisualStyleBackColor = false;
            btDelLogo.Click += DelLogo_Click;
            // 
            // btChangeLogo
            // 
            btChangeLogo.BackColor = Color.FromArgb(192, 255, 192);
            btChangeLogo.FlatStyle = FlatStyle.Flat;
            btChangeLogo.Location = new Point(19, 255);
            btChangeLogo.Name = "btChangeLogo";
            btChangeLogo.Size = new Size(83, 23);
            btChangeLogo.TabIndex = 4;
            btChangeLogo.Text = "Ändern";
            btChangeLogo.UseVisualStyleBackColor = false;
            btChangeLogo.Click += ChangeLogo_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.Location = new Point(16, 222);
            label5.Name = "label5";
            label5.Size = new Size(100, 13);
            label5.TabIndex = 3;
            label5.Text = "Wappen / Logo:";
            // 
            // logoPictureBox
            // 
            logoPictureBox.BorderStyle = BorderStyle.FixedSingle;
            logoPictureBox.Location = new Point(179, 222);
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.Size = new Size(169, 152);
            logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            logoPictureBox.TabIndex = 2;
            logoPictureBox.TabStop = false;
            // 
            // tbPrintTitle
            // 
            tbPrintTitle.Location = new Point(179, 34);
            tbPrintTitle.Name = "tbPrintTitle";
            tbPrintTitle.Size = new Size(260, 20);
            tbPrintTitle.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(16, 37);
            label4.Name = "label4";
            label4.Size = new Size(157, 13);
            label4.TabIndex = 0;
            label4.Text = "Meisterschaftstitel / -überschrift:";
            // 
            // pHelp1
            // 
            pHelp1.BackColor = Color.White;
            pHelp1.Controls.Add(richTextBox3);
            pHelp1.Controls.Add(label3);
            pHelp1.Dock = DockStyle.Right;
            pHelp1.Location = new Point(491, 0);
            pHelp1.Name = "pHelp1";
            pHelp1.Size = new Size(167, 429);
            pHelp1.TabIndex = 0;
            // 
            // richTextBox3
            // 
            richTextBox3.BackColor = Color.White;
            richTextBox3.BorderStyle = BorderStyle.None;
            richTextBox3.Cursor = Cursors.Default;
            richTextBox3.Dock = DockStyle.Fill;
            richTextBox3.ForeColor = Color.Gray;
            richTextBox3.Location = new Point(0, 34);
            richTextBox3.Name = "richTextBox3";
            richTextBox3.ReadOnly = true;
            richTextBox3.Size = new Size(167, 395);
            richTextBox3.TabIndex = 8;
            richTextBox3.TabStop = false;
            richTextBox3.Text = resources.GetString("richTextBox3.Text");
            // 
            // label3
            // 
            label3.BackColor = Color.White;
            label3.Dock = DockStyle.Top;
            label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.FromArgb(128, 128, 255);
            label3.Image = Resources.xp_quest;
            label3.ImageAlign = ContentAlignment.TopLeft;
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(167, 34);
            label3.TabIndex = 7;
            label3.Text = "      Hinweise:";
            // 
            // tabDisciplines
            // 
            tabDisciplines.Controls.Add(dgDisciplines);
            tabDisciplines.Controls.Add(pHelp2);
            tabDisciplines.Location = new Point(4, 22);
            tabDisciplines.Name = "tabDisciplines";
            tabDisciplines.Size = new Size(658, 429);
            tabDisciplines.TabIndex = 1;
            tabDisciplines.Text = "Disziplin-Namen";
            tabDisciplines.UseVisualStyleBackColor = true;
            // 
            // dgDisciplines
            // 
            dgDisciplines.BackgroundColor = Color.White;
            dgDisciplines.CaptionVisible = false;
            dgDisciplines.DataMember = "";
            dgDisciplines.Dock = DockStyle.Fill;
            dgDisciplines.HeaderForeColor = SystemColors.ControlText;
            dgDisciplines.Location = new Point(0, 0);
            dgDisciplines.Name = "dgDisciplines";
            dgDisciplines.Size = new Size(491, 429);
            dgDisciplines.TabIndex = 4;
            // 
            // pHelp2
            // 
            pHelp2.BackColor = Color.White;
            pHelp2.Controls.Add(richTextBox1);
            pHelp2.Controls.Add(label1);
            pHelp2.Dock = DockStyle.Right;
            pHelp2.Location = new Point(491, 0);
            pHelp2.Name = "pHelp2";
            pHelp2.Size = new Size(167, 429);
            pHelp2.TabIndex = 0;
            // 
            // richTextBox1
            // 
            richTextBox1.BackColor = Color.White;
            richTextBox1.BorderStyle = BorderStyle.None;
            richTextBox1.Cursor = Cursors.Default;
            richTextBox1.Dock = DockStyle.Fill;
            richTextBox1.ForeColor = Color.Gray;
            richTextBox1.Location = new Point(0, 34);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.ReadOnly = true;
            richTextBox1.Size = new Size(167, 395);
            richTextBox1.TabIndex = 7;
            richTextBox1.TabStop = false;
            richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // label1
            // 
            label1.BackColor = Color.White;
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.FromArgb(128, 128, 255);
            label1.Image = (Image)resources.GetObject("label1.Image");
            label1.ImageAlign = ContentAlignment.TopLeft;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(167, 34);
            label1.TabIndex = 6;
            label1.Text = "      Hinweise:";
            // 
            // tabClasses
            // 
            tabClasses.Controls.Add(dgClasses);
            tabClasses.Controls.Add(cbClassSets);
            tabClasses.Controls.Add(pHelp3);
            tabClasses.Location = new Point(4, 22);
            tabClasses.Name = "tabClasses";
            tabClasses.Size = new Size(658, 429);
            tabClasses.TabIndex = 2;
            tabClasses.Text = "Klassen-Namen";
            tabClasses.UseVisualStyleBackColor = true;
            // 
            // dgClasses
            // 
            dgClasses.BackgroundColor = Color.White;
            dgClasses.CaptionVisible = false;
            dgClasses.DataMember = "";
            dgClasses.Dock = DockStyle.Fill;
            dgClasses.HeaderForeColor = SystemColors.ControlText;
            dgClasses.Location = new Point(0, 21);
            dgClasses.Name = "dgClasses";
            dgClasses.Size = new Size(491, 408);
            dgClasses.TabIndex = 5;
            // 
            // pHelp3
            // 
            pHelp3.BackColor = Color.White;
            pHelp3.Controls.Add(richTextBox2);
            pHelp3.Controls.Add(label2);
            pHelp3.Dock = DockStyle.Right;
            pHelp3.Location = new Point(491, 0);
            pHelp3.Name = "pHelp3";
            pHelp3.Size = new Size(167, 429);
            pHelp3.TabIndex = 0;
            // 
            // richTextBox2
            // 
            richTextBox2.BackColor = Color.White;
            richTextBox2.BorderStyle = BorderStyle.None;
            richTextBox2.Cursor = Cursors.Default;
            richTextBox2.Dock = DockStyle.Fill;
            richTextBox2.ForeColor = Color.Gray;
            richTextBox2.Location = new Point(0, 34);
            richTextBox2.Name = "richTextBox2";
            richTextBox2.ReadOnly = true;
            richTextBox2.Size = new Size(167, 395);
            richTextBox2.TabIndex = 8;
            richTextBox2.TabStop = false;
            richTextBox2.Text = resources.GetString("richTextBox2.Text");
            // 
            // label2
            // 
            label2.BackColor = Color.White;
            label2.Dock = DockStyle.Top;
            label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.FromArgb(128, 128, 255);
            label2.Image = (Image)resources.GetObject("label2.Image");
            label2.ImageAlign = ContentAlignment.TopLeft;
            label2.Location = new Point(0, 0);
            label2.Name = "label2";
            label2.Size = new Size(167, 34);
            label2.TabIndex = 7;
            label2.Text = "      Hinweise:";
            // 
            // pControl1
            // 
            pControl1.BackColor = Color.FromArgb(192, 255, 192);
            pControl1.Controls.Add(btAbortCommon);
            pControl1.Controls.Add(btCommitCommon);
            pControl1.Dock = DockStyle.Bottom;
            pControl1.Location = new Point(0, 455);
            pControl1.Name = "pControl1";
            pControl1.Size = new Size(666, 40);
            pControl1.TabIndex = 2;
            // 
            // btAbortCommon
            // 
            btAbortCommon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btAbortCommon.DialogResult = DialogResult.Cancel;
            btAbortCommon.FlatStyle = FlatStyle.Flat;
            btAbortCommon.Location = new Point(395, 10);
            btAbortCommon.Name = "btAbortCommon";
            btAbortCommon.Size = new Size(100, 21);
            btAbortCommon.TabIndex = 3;
            btAbortCommon.Text = "Abbrechen";
            btAbortCommon.Click += Abort_Click;
            // 
            // btCommitCommon
            // 
            btCommitCommon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCommitCommon.FlatStyle = FlatStyle.Flat;
            btCommitCommon.Location = new Point(289, 10);
            btCommitCommon.Name = "btCommitCommon";
            btCommitCommon.Size = new Size(100, 21);
            btCommitCommon.TabIndex = 2;
            btCommitCommon.Text = "Übernehmen";
            btCommitCommon.Click += Commit_Click;
            // 
            // cbClassSets
            // 
            cbClassSets.Dock = DockStyle.Top;
            cbClassSets.DropDownStyle = ComboBoxStyle.DropDownList;
            cbClassSets.FormattingEnabled = true;
            cbClassSets.Location = new Point(0, 0);
            cbClassSets.Name = "cbDisciplines";
            cbClassSets.Size = new Size(491, 21);
            cbClassSets.TabIndex = 18;
            cbClassSets.SelectedIndexChanged += ClassSets_SelectedIndexChanged;
            // 
            // PrintPreferences
            // 
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = btAbortCommon;
            ClientSize = new Size(666, 495);
            Controls.Add(_tabControl);
            Controls.Add(pControl1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PrintPreferences";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Druckeinstellungen";
            _tabControl.ResumeLayout(false);
            tabCommon.ResumeLayout(false);
            commonPanel.ResumeLayout(false);
            commonPanel.PerformLayout();
            ((ISupportInitialize)logoPictureBox).EndInit();
            pHelp1.ResumeLayout(false);
            tabDisciplines.ResumeLayout(false);
            ((ISupportInitialize)dgDisciplines).EndInit();
            pHelp2.ResumeLayout(false);
            tabClasses.ResumeLayout(false);
            ((ISupportInitialize)dgClasses).EndInit();
            pHelp3.ResumeLayout(false);
            pControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Only the changes of the class set shown now are saved here; edits to a set shown earlier
        /// survive only if they were saved at the switch prompt.
        /// </summary>
        private void Commit_Click(object sender, EventArgs e) {
            DBAccess.Settings.SetString("startInfoPrintTitle", tbPrintTitle.Text);
            DBAccess.Settings.SetString("addressText1", tbAddress1.Text);
            DBAccess.Settings.SetString("addressText2", tbAddress2.Text);
            DBAccess.Settings.SetString("addressText3", tbAddress3.Text);
            SaveDisciplines();
            SaveClasses(dtClasses?.GetChanges());
            Templates.RefreshLogo();
            // Closing ends the dialog; it is not reused after commit or abort.
            Close();
        }

        private void Abort_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Copies the chosen file into the project folder as "logo" plus its extension and
        /// overwrites any file of that name. Picking crest.png, for example, gives logo.png and
        /// PrintLogo = "logo.png". The preview is then loaded from the copy. Cancelling the file
        /// dialog changes nothing.
        /// </summary>
        private void ChangeLogo_Click(object sender, EventArgs e) {
            var dialog = new OpenFileDialog {
                Filter = "Bilddateien (*.jpg, *.gif, *.png)|*.jpg; *.png; *.gif",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };
            if (dialog.ShowDialog() == DialogResult.OK) {
                var sourceFile = new FileInfo(dialog.FileName);
                sourceFile.CopyTo(ChampionshipControl.Instance.ProjectInfo.Location + @"\logo" + sourceFile.Extension, true);
                DBAccess.Settings.SetString("PrintLogo", "logo" + sourceFile.Extension);
                // The default passed to GetString is the name just stored, so this path points at
                // the copy either way.
                var reader = new FileStream(ChampionshipControl.Instance.ProjectInfo.Location + @"\" + DBAccess.Settings.GetString("PrintLogo", "logo" + sourceFile.Extension), FileMode.Open, FileAccess.Read);
                using (var img = Image.FromStream(reader)) logoPictureBox.Image = new Bitmap(img);
                reader.Close();
                btDelLogo.Enabled = true;
                btDelLogo.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            }
        }

        /// <summary>
        /// An empty PrintLogo only shows the error. On success the setting is cleared and the
        /// button is disabled, the same state the constructor sets up when there is no logo. If
        /// Delete throws, the setting and the preview stay unchanged.
        /// </summary>
        private void DelLogo_Click(object sender, EventArgs e) {
            if (DBAccess.Settings.GetString("PrintLogo").Length == 0) {
                MessageBox.Show(this, "Datei konnte nicht gelöscht werden.", "Fehler beim Löschen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var logoFile = new FileInfo(ChampionshipControl.Instance.ProjectInfo.Location + @"\" + DBAccess.Settings.GetString("PrintLogo"));
            try {
                logoFile.Delete();
                DBAccess.Settings.SetString("PrintLogo", "");
                btDelLogo.Enabled = false;
                btDelLogo.BackColor = ModuleContext.Instance.ColorControl.DeactivatedColor;
                logoPictureBox.Image = null;
                logoPictureBox.Invalidate();
            } catch (Exception) {
                MessageBox.Show(this, "Datei konnte nicht gelöscht werden.", "Fehler beim Löschen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Gets the form's CurrencyManager for the grid's data source. For a bound DataTable its
        /// List is a DataView, so the casts need a table-backed source, as both callers bind one.
        /// </summary>
        private void DisableNewDelete(DataGrid source) {
            var manager = (CurrencyManager)BindingContext[source.DataSource];
            ((DataView)manager.List).AllowNew = false;
            ((DataView)manager.List).AllowDelete = false;
        }

        /// <summary>
        /// Switches to the disciplines tab and selects, makes current and scrolls to the row whose
        /// Disziplin matches exactly. The loop does not stop at a match, so with duplicates the
        /// last match ends up current. With no match only the tab changes.
        /// </summary>
        internal void ShowDiscipline(string discipline) {
            _tabControl.SelectedTab = tabDisciplines;
            var rowIndex = 0;
            foreach (DataRow row in dtDisciplines.Rows) {
                if (row["Disziplin"].ToString().Equals(discipline)) {
                    dgDisciplines.Select(rowIndex);
                    dgDisciplines.CurrentRowIndex = rowIndex;
                    dgDisciplines.ScrollToRow(rowIndex);
                }
                rowIndex++;
            }
        }

        /// <summary>
        /// GetChanges returns null when nothing was edited. Rows whose label was emptied are
        /// skipped, so an existing label cannot be cleared here. Each label goes to the database,
        /// to the in-memory discipline and to each of its contests. For example, "100m" with class
        /// label "M30" gives the contest label "100m M30".
        /// </summary>
        private void SaveDisciplines() {
            if (dtDisciplines.GetChanges() == null) {
                return;
            }
            foreach (DataRow row in dtDisciplines.GetChanges().Rows) {
                if (row["Druckbezeichnung"].ToString().Length > 0) {
                    var dis_id = DBObjects.GetInt(row["ID"]);
                    var printLabel = row["Druckbezeichnung"].ToString();
                    DB_Disciplines.UpdateDisciplineShortlabel(dis_id, printLabel);
                    DisciplineControl.Get(dis_id).PrintLabel = printLabel;
                    foreach (var contest in ContestControl.AllContests.Where(c => c.DIS_ID == dis_id).ToList()) {
                        contest.PrintLabel = printLabel + " " + contest.Class.PrintLabel;
                    }
                }
            }
        }

        /// <summary>
        /// Offers to save the previous set's pending edits before switching. Answering no discards
        /// them, because the table is replaced below. If the selected item is not a ClassSet, the
        /// grid keeps its old table.
        /// </summary>
        private void ClassSets_SelectedIndexChanged(object sender, EventArgs e) {
            if (currentSet != null) {
                var changes = dtClasses.GetChanges();
                if (changes != null && changes.Rows.Count > 0 && ModuleContext.Instance.MessageBoxes.ShowQuestion("Aktuelle Auswahl speichern?") == DialogResult.Yes) {
                    SaveClasses(changes);
                    dtClasses.AcceptChanges();
                }
            }
            var classSet = cbClassSets.SelectedItem as ClassSet;
            if (classSet != null) {
                currentSet = classSet;
                // The old table is emptied before its reference is replaced by the new set's
                // table.
                dtClasses?.Clear();
                dtClasses = DB_Classes.GetClassesPrintOptions(classSet.CLS_ID);
                dgClasses.DataSource = dtClasses;
                DisableNewDelete(dgClasses);
            }
        }

        /// <summary>
        /// Takes a change table rather than reading dtClasses, so the commit and the set switch can
        /// each pass theirs; null means nothing to save. Empty labels are skipped. Each label
        /// updates the database, every in-memory class with that ID and every contest of that
        /// class. For example, "Weitsprung" with the label "W40" gives "Weitsprung W40".
        /// </summary>
        private void SaveClasses(System.Data.DataTable dtChanges) {
            if (dtChanges == null) {
                return;
            }
            foreach (DataRow row in dtChanges.Rows) {
                if (row["Druckbezeichnung"].ToString().Length > 0) {
                    var cla_id = DBObjects.GetInt(row["ID"]);
                    var printLabel = row["Druckbezeichnung"].ToString();
                    DB_Classes.UpdatePrintLabel(cla_id, printLabel);
                    foreach (var csClass in ClassSetControl.AllClasses.Where(c => c.CLA_ID == cla_id).ToList()) {
                        csClass.PrintLabel = printLabel;
                    }
                    foreach (var contest in ContestControl.AllContests.Where(c => c.CLA_ID == cla_id).ToList()) {
                        contest.PrintLabel = contest.Discipline.PrintLabel + " " + printLabel;
                    }
                }
            }
        }
    }
}
