/*
 * Collects start notices for members and sends them to the printer, a print preview, one PDF file,
 * or one PDF file per club. The first tab works from the clubs selected in the grid and the
 * contests checked in clbContests. The second tab works from one member found by name or number
 * and the contests checked in clbContests2. The constructor restores the info texts, the club
 * selection and the one-per-page flag from DBAccess.Settings, and each output action writes them
 * back before it runs. RefreshSelectedClubs must run before SaveSettings or GetPrintPages, because
 * both read the club list and ID string it rebuilds. Every path runs DB_Start_Plan.CreateStartPlan
 * before it reads starts, then hands StartInfoPage lists to StartInfoPrint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo
{
    public class StarterStartInfoDialog : Form
    {
        private Button btPrint;
        private Button btClose;
        private Button btPreview;
        private GradientPanel pNav;
        private TabControl tcPrintOption;
        private GroupBox groupBox3;
        private Label letterCountLabel4;
        private Label letterCountLabel3;
        private Label letterCountLabel2;
        private Label letterCountLabel1;
        private TextBox tbInfoText2;
        private TextBox tbInfoText1;
        private TextBox tbInfoText3;
        private TextBox tbInfoText4;
        private Label label3;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label lTitle;
        private CheckedListBox clbContests;
        private Label label2;
        private Label label4;
        private RadioButton rbWKP;
        private RadioButton rbName;
        private TextBox tbWKP;
        private de.allalia.Libraries.Components.Textbox.LetterTextBox tbName;
        private de.allalia.Libraries.Components.Textbox.LetterTextBox tbFirstName;
        /// <summary>
        /// Holds the number of the member chosen by Search_Click. The output handlers treat an
        /// empty text as "no member selected" and pass the text on as the member key.
        /// </summary>
        private Label wkpLabel;
        private Label nameLabel;
        private Button btSearchMember;
        private CheckedListBox clbContests2;
        private Button bSelectAllClubs;
        private Button btDisziChooser;
        private Button btDisziChooserSingle;
        private Label letterCountLabel5;
        private TextBox tbInfoText5;
        private Button btPdfPrint;
        /// <summary>
        /// Its checked state is read when a StartInfoPrint is created and again by both PDF layout
        /// loops, which place one notice per A4 sheet when it is set and two when it is not.
        /// </summary>
        private CheckBox cbPrintOnePerPage;
        private Label label1;
        private Button btMultiPdfPrint;
        private Button bSelectNoneClubs;
        private CsSfDataGrid csSfDgClubs;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly Container components;

        /// <summary>
        /// Sets up the controls, then restores the last used settings. Because the info texts are
        /// assigned after InitializeComponent has hooked their TextChanged handlers, the character
        /// counters update to match the restored text.
        /// </summary>
        public StarterStartInfoDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The form icon is built from a GDI icon handle taken from the bitmap resource.
            this.Icon = Icon.FromHandle(Resources.vista_pass.GetHicon());

            // The stored selection is a '#'-joined list of club VIDs, as written by
            // RefreshSelectedClubs. For example, "3#17" preselects the clubs whose VID is 3 or 17.
            selectedClubIDs = DBAccess.Settings.GetString("startInfoPrintSelectedClubs");
            var ids = selectedClubIDs.Split('#');
            // Fills the grid with every club of the championship. Rows whose VID text appears in
            // the stored list become the initial selection; stored IDs that match no club are
            // ignored.
            var allClubs = DB_Clubs.GetAllFromChampionship();
            csSfDgClubs.DataSource = allClubs;
            csSfDgClubs.SelectedItems = new ObservableCollection<object>(allClubs.Where(c => ids.Contains(c.VID.ToString())).ToList());

            tbInfoText1.Text = DBAccess.Settings.GetString("startInfoPrintInfoText1");
            tbInfoText2.Text = DBAccess.Settings.GetString("startInfoPrintInfoText2");
            tbInfoText3.Text = DBAccess.Settings.GetString("startInfoPrintInfoText3");
            tbInfoText4.Text = DBAccess.Settings.GetString("startInfoPrintInfoText4");
            tbInfoText5.Text = DBAccess.Settings.GetString("startInfoPrintInfoText5");
            // The one-per-page flag defaults to false when nothing has been stored yet.
            cbPrintOnePerPage.Checked = DBAccess.Settings.GetBoolean("startInfoPrint_PrintOnePerPage", false);

            //Color
            pNav.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            pNav.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

            // The buttons take the module's back colour at runtime, which overrides the colour set
            // in the designer.
            btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPdfPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            bSelectAllClubs.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btDisziChooser.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btDisziChooserSingle.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            btMultiPdfPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            bSelectNoneClubs.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // The radio button caption depends on the licence association, so the same number
            // field is labelled either as a membership number or as a WKP number.
            rbWKP.Text = LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0 ? "Mitgliedsnr.:" : "WKP-Nr:";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.WinForms.DataGrid.GridCheckBoxSelectorColumn gridCheckBoxSelectorColumn1 = new Syncfusion.WinForms.DataGrid.GridCheckBoxSelectorColumn();
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn1 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn1 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            this.tcPrintOption = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.csSfDgClubs = new de.allalia.ChampionSeries.Modules.Configurator.view.elements.CsSfDataGrid();
            this.bSelectNoneClubs = new System.Windows.Forms.Button();
            this.btDisziChooser = new System.Windows.Forms.Button();
            this.bSelectAllClubs = new System.Windows.Forms.Button();
            this.lTitle = new System.Windows.Forms.Label();
            this.clbContests = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btDisziChooserSingle = new System.Windows.Forms.Button();
            this.btSearchMember = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.wkpLabel = new System.Windows.Forms.Label();
            this.rbWKP = new System.Windows.Forms.RadioButton();
            this.rbName = new System.Windows.Forms.RadioButton();
            this.tbWKP = new System.Windows.Forms.TextBox();
            this.tbName = new de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.tbFirstName = new de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.clbContests2 = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPrintOnePerPage = new System.Windows.Forms.CheckBox();
            this.letterCountLabel5 = new System.Windows.Forms.Label();
            this.tbInfoText5 = new System.Windows.Forms.TextBox();
            this.letterCountLabel4 = new System.Windows.Forms.Label();
            this.letterCountLabel3 = new System.Windows.Forms.Label();
            this.letterCountLabel2 = new System.Windows.Forms.Label();
            this.letterCountLabel1 = new System.Windows.Forms.Label();
            this.tbInfoText2 = new System.Windows.Forms.TextBox();
            this.tbInfoText1 = new System.Windows.Forms.TextBox();
            this.tbInfoText3 = new System.Windows.Forms.TextBox();
            this.tbInfoText4 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.pNav = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btMultiPdfPrint = new System.Windows.Forms.Button();
            this.btPdfPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.tcPrintOption.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgClubs)).BeginInit();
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
            this.tcPrintOption.Size = new System.Drawing.Size(493, 557);
            this.tcPrintOption.TabIndex = 0;
            this.tcPrintOption.SelectedIndexChanged += new System.EventHandler(this.PrintOption_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.csSfDgClubs);
            this.tabPage1.Controls.Add(this.bSelectNoneClubs);
            this.tabPage1.Controls.Add(this.btDisziChooser);
            this.tabPage1.Controls.Add(this.bSelectAllClubs);
            this.tabPage1.Controls.Add(this.lTitle);
            this.tabPage1.Controls.Add(this.clbContests);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(485, 528);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ausdruck";
            // 
            // csSfDgClubs
            // 
            this.csSfDgClubs.AccessibleName = "Table";
            this.csSfDgClubs.AllowEditing = false;
            this.csSfDgClubs.AllowGrouping = false;
            this.csSfDgClubs.AllowResizingColumns = true;
            this.csSfDgClubs.AllowTriStateSorting = true;
            this.csSfDgClubs.AlternateBackgroudColor = true;
            this.csSfDgClubs.AutoGenerateColumns = false;
            this.csSfDgClubs.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCells;
            gridCheckBoxSelectorColumn1.AllowCheckBoxOnHeader = true;
            gridCheckBoxSelectorColumn1.AllowEditing = false;
            gridCheckBoxSelectorColumn1.AllowGrouping = false;
            gridCheckBoxSelectorColumn1.AllowResizing = true;
            gridCheckBoxSelectorColumn1.CheckBoxSize = new System.Drawing.Size(14, 14);
            gridCheckBoxSelectorColumn1.HeaderText = "SelectorColumn";
            gridCheckBoxSelectorColumn1.MappingName = "SelectorColumn";
            gridCheckBoxSelectorColumn1.Width = 34D;
            gridNumericColumn1.AllowEditing = false;
            gridNumericColumn1.AllowGrouping = false;
            gridNumericColumn1.AllowResizing = true;
            gridNumericColumn1.Format = "0";
            gridNumericColumn1.HeaderText = "Vereinsnr.";
            gridNumericColumn1.MappingName = "VID";
            gridTextColumn1.AllowEditing = false;
            gridTextColumn1.AllowGrouping = false;
            gridTextColumn1.AllowResizing = true;
            gridTextColumn1.HeaderText = "Vereinsname";
            gridTextColumn1.MappingName = "Label";
            this.csSfDgClubs.Columns.Add(gridCheckBoxSelectorColumn1);
            this.csSfDgClubs.Columns.Add(gridNumericColumn1);
            this.csSfDgClubs.Columns.Add(gridTextColumn1);
            this.csSfDgClubs.EditMode = Syncfusion.WinForms.DataGrid.Enums.EditMode.SingleClick;
            this.csSfDgClubs.FilterRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.FixedTop;
            this.csSfDgClubs.HeaderRowHeight = 25;
            this.csSfDgClubs.Location = new System.Drawing.Point(10, 51);
            this.csSfDgClubs.Name = "csSfDgClubs";
            this.csSfDgClubs.NavigationMode = Syncfusion.WinForms.DataGrid.Enums.NavigationMode.Row;
            this.csSfDgClubs.PreviewRowHeight = 25;
            this.csSfDgClubs.RowHeight = 22;
            this.csSfDgClubs.SelectionMode = Syncfusion.WinForms.DataGrid.Enums.GridSelectionMode.Extended;
            this.csSfDgClubs.Size = new System.Drawing.Size(459, 182);
            this.csSfDgClubs.TabIndex = 3;
            this.csSfDgClubs.Text = "csSfDataGrid1";
            // 
            // bSelectNoneClubs
            // 
            this.bSelectNoneClubs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bSelectNoneClubs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSelectNoneClubs.Location = new System.Drawing.Point(248, 241);
            this.bSelectNoneClubs.Name = "bSelectNoneClubs";
            this.bSelectNoneClubs.Size = new System.Drawing.Size(221, 27);
            this.bSelectNoneClubs.TabIndex = 3;
            this.bSelectNoneClubs.Text = "Keinen Verein auswählen";
            this.bSelectNoneClubs.UseVisualStyleBackColor = false;
            this.bSelectNoneClubs.Click += new System.EventHandler(this.UnselectAllClubs_Click);
            // 
            // btDisziChooser
            // 
            this.btDisziChooser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btDisziChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooser.Location = new System.Drawing.Point(16, 470);
            this.btDisziChooser.Name = "btDisziChooser";
            this.btDisziChooser.Size = new System.Drawing.Size(453, 26);
            this.btDisziChooser.TabIndex = 6;
            this.btDisziChooser.Text = "Wettkampfauswahl";
            this.btDisziChooser.UseVisualStyleBackColor = false;
            this.btDisziChooser.Click += new System.EventHandler(this.ContestChooser_Click);
            // 
            // bSelectAllClubs
            // 
            this.bSelectAllClubs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bSelectAllClubs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSelectAllClubs.Location = new System.Drawing.Point(10, 241);
            this.bSelectAllClubs.Name = "bSelectAllClubs";
            this.bSelectAllClubs.Size = new System.Drawing.Size(220, 27);
            this.bSelectAllClubs.TabIndex = 2;
            this.bSelectAllClubs.Text = "Alle Vereine auswählen";
            this.bSelectAllClubs.UseVisualStyleBackColor = false;
            this.bSelectAllClubs.Click += new System.EventHandler(this.SelectAllClubs_Click);
            // 
            // lTitle
            // 
            this.lTitle.Location = new System.Drawing.Point(10, 16);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(459, 32);
            this.lTitle.TabIndex = 0;
            this.lTitle.Text = "Wählen Sie die Vereine aus, für die Startbenachrichtigungen gedruckt werden sollen" +
    ":";
            // 
            // clbContests
            // 
            this.clbContests.CheckOnClick = true;
            this.clbContests.Location = new System.Drawing.Point(16, 310);
            this.clbContests.Name = "clbContests";
            this.clbContests.Size = new System.Drawing.Size(453, 140);
            this.clbContests.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 293);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Folgende Disziplinen drucken:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(485, 528);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Einzelausdruck";
            // 
            // btDisziChooserSingle
            // 
            this.btDisziChooserSingle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btDisziChooserSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDisziChooserSingle.Location = new System.Drawing.Point(16, 388);
            this.btDisziChooserSingle.Name = "btDisziChooserSingle";
            this.btDisziChooserSingle.Size = new System.Drawing.Size(288, 26);
            this.btDisziChooserSingle.TabIndex = 10;
            this.btDisziChooserSingle.Text = "Wettkampfauswahl";
            this.btDisziChooserSingle.UseVisualStyleBackColor = false;
            this.btDisziChooserSingle.Click += new System.EventHandler(this.ContestChooserSingle_Click);
            // 
            // btSearchMember
            // 
            this.btSearchMember.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btSearchMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSearchMember.Location = new System.Drawing.Point(16, 128);
            this.btSearchMember.Name = "btSearchMember";
            this.btSearchMember.Size = new System.Drawing.Size(280, 24);
            this.btSearchMember.TabIndex = 5;
            this.btSearchMember.Text = "&Suchen";
            this.btSearchMember.UseVisualStyleBackColor = false;
            this.btSearchMember.Click += new System.EventHandler(this.Search_Click);
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.Location = new System.Drawing.Point(16, 182);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(288, 25);
            this.nameLabel.TabIndex = 7;
            // 
            // wkpLabel
            // 
            this.wkpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wkpLabel.Location = new System.Drawing.Point(16, 156);
            this.wkpLabel.Name = "wkpLabel";
            this.wkpLabel.Size = new System.Drawing.Size(288, 23);
            this.wkpLabel.TabIndex = 6;
            // 
            // rbWKP
            // 
            this.rbWKP.Location = new System.Drawing.Point(16, 72);
            this.rbWKP.Name = "rbWKP";
            this.rbWKP.Size = new System.Drawing.Size(104, 24);
            this.rbWKP.TabIndex = 3;
            this.rbWKP.Text = "WKP-Nr:";
            this.rbWKP.CheckedChanged += new System.EventHandler(this.WKP_CheckedChanged);
            // 
            // rbName
            // 
            this.rbName.Checked = true;
            this.rbName.Location = new System.Drawing.Point(16, 16);
            this.rbName.Name = "rbName";
            this.rbName.Size = new System.Drawing.Size(282, 24);
            this.rbName.TabIndex = 0;
            this.rbName.TabStop = true;
            this.rbName.Text = "Name, Vorname:";
            this.rbName.CheckedChanged += new System.EventHandler(this.Name_CheckedChanged);
            // 
            // tbWKP
            // 
            this.tbWKP.Enabled = false;
            this.tbWKP.Location = new System.Drawing.Point(16, 96);
            this.tbWKP.Name = "tbWKP";
            this.tbWKP.Size = new System.Drawing.Size(136, 22);
            this.tbWKP.TabIndex = 4;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(16, 40);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(136, 22);
            this.tbName.TabIndex = 1;
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(160, 40);
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(136, 22);
            this.tbFirstName.TabIndex = 2;
            // 
            // clbContests2
            // 
            this.clbContests2.CheckOnClick = true;
            this.clbContests2.Location = new System.Drawing.Point(16, 254);
            this.clbContests2.Name = "clbContests2";
            this.clbContests2.Size = new System.Drawing.Size(288, 106);
            this.clbContests2.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(192, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Folgende Disziplinen drucken:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbPrintOnePerPage);
            this.groupBox3.Controls.Add(this.letterCountLabel5);
            this.groupBox3.Controls.Add(this.tbInfoText5);
            this.groupBox3.Controls.Add(this.letterCountLabel4);
            this.groupBox3.Controls.Add(this.letterCountLabel3);
            this.groupBox3.Controls.Add(this.letterCountLabel2);
            this.groupBox3.Controls.Add(this.letterCountLabel1);
            this.groupBox3.Controls.Add(this.tbInfoText2);
            this.groupBox3.Controls.Add(this.tbInfoText1);
            this.groupBox3.Controls.Add(this.tbInfoText3);
            this.groupBox3.Controls.Add(this.tbInfoText4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(515, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(444, 524);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Optionen";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(37, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(378, 30);
            this.label1.TabIndex = 1;
            this.label1.Text = "(muss für DIN A5-Druck aktiviert werden, kann für DIN A4-Druck aktiviert werden)";
            // 
            // cbPrintOnePerPage
            // 
            this.cbPrintOnePerPage.AutoSize = true;
            this.cbPrintOnePerPage.Location = new System.Drawing.Point(16, 27);
            this.cbPrintOnePerPage.Name = "cbPrintOnePerPage";
            this.cbPrintOnePerPage.Size = new System.Drawing.Size(273, 20);
            this.cbPrintOnePerPage.TabIndex = 0;
            this.cbPrintOnePerPage.Text = "Eine Benachrichtigung pro Seite drucken ";
            this.cbPrintOnePerPage.UseVisualStyleBackColor = true;
            // 
            // letterCountLabel5
            // 
            this.letterCountLabel5.Location = new System.Drawing.Point(16, 448);
            this.letterCountLabel5.Name = "letterCountLabel5";
            this.letterCountLabel5.Size = new System.Drawing.Size(376, 16);
            this.letterCountLabel5.TabIndex = 11;
            this.letterCountLabel5.Text = "Zeile 5,  0/150";
            this.letterCountLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbInfoText5
            // 
            this.tbInfoText5.Location = new System.Drawing.Point(16, 467);
            this.tbInfoText5.MaxLength = 150;
            this.tbInfoText5.Multiline = true;
            this.tbInfoText5.Name = "tbInfoText5";
            this.tbInfoText5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbInfoText5.Size = new System.Drawing.Size(384, 51);
            this.tbInfoText5.TabIndex = 12;
            this.tbInfoText5.TextChanged += new System.EventHandler(this.InfoText5_TextChanged);
            // 
            // letterCountLabel4
            // 
            this.letterCountLabel4.Location = new System.Drawing.Point(16, 373);
            this.letterCountLabel4.Name = "letterCountLabel4";
            this.letterCountLabel4.Size = new System.Drawing.Size(376, 16);
            this.letterCountLabel4.TabIndex = 9;
            this.letterCountLabel4.Text = "Zeile 4,  0/150";
            this.letterCountLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // letterCountLabel3
            // 
            this.letterCountLabel3.Location = new System.Drawing.Point(16, 300);
            this.letterCountLabel3.Name = "letterCountLabel3";
            this.letterCountLabel3.Size = new System.Drawing.Size(376, 16);
            this.letterCountLabel3.TabIndex = 7;
            this.letterCountLabel3.Text = "Zeile 3,  0/150";
            this.letterCountLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // letterCountLabel2
            // 
            this.letterCountLabel2.Location = new System.Drawing.Point(20, 226);
            this.letterCountLabel2.Name = "letterCountLabel2";
            this.letterCountLabel2.Size = new System.Drawing.Size(376, 16);
            this.letterCountLabel2.TabIndex = 5;
            this.letterCountLabel2.Text = "Zeile 2,  0/150";
            this.letterCountLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // letterCountLabel1
            // 
            this.letterCountLabel1.Location = new System.Drawing.Point(16, 153);
            this.letterCountLabel1.Name = "letterCountLabel1";
            this.letterCountLabel1.Size = new System.Drawing.Size(376, 17);
            this.letterCountLabel1.TabIndex = 3;
            this.letterCountLabel1.Text = "Zeile 1,  0/150";
            this.letterCountLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbInfoText2
            // 
            this.tbInfoText2.Location = new System.Drawing.Point(16, 242);
            this.tbInfoText2.MaxLength = 150;
            this.tbInfoText2.Multiline = true;
            this.tbInfoText2.Name = "tbInfoText2";
            this.tbInfoText2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbInfoText2.Size = new System.Drawing.Size(384, 51);
            this.tbInfoText2.TabIndex = 6;
            this.tbInfoText2.TextChanged += new System.EventHandler(this.InfoText2_TextChanged);
            // 
            // tbInfoText1
            // 
            this.tbInfoText1.Location = new System.Drawing.Point(16, 170);
            this.tbInfoText1.MaxLength = 150;
            this.tbInfoText1.Multiline = true;
            this.tbInfoText1.Name = "tbInfoText1";
            this.tbInfoText1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbInfoText1.Size = new System.Drawing.Size(384, 50);
            this.tbInfoText1.TabIndex = 4;
            this.tbInfoText1.TextChanged += new System.EventHandler(this.InfoText1_TextChanged);
            // 
            // tbInfoText3
            // 
            this.tbInfoText3.Location = new System.Drawing.Point(16, 316);
            this.tbInfoText3.MaxLength = 150;
            this.tbInfoText3.Multiline = true;
            this.tbInfoText3.Name = "tbInfoText3";
            this.tbInfoText3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbInfoText3.Size = new System.Drawing.Size(384, 51);
            this.tbInfoText3.TabIndex = 8;
            this.tbInfoText3.TextChanged += new System.EventHandler(this.InfoText3_TextChanged);
            // 
            // tbInfoText4
            // 
            this.tbInfoText4.Location = new System.Drawing.Point(16, 392);
            this.tbInfoText4.MaxLength = 150;
            this.tbInfoText4.Multiline = true;
            this.tbInfoText4.Name = "tbInfoText4";
            this.tbInfoText4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbInfoText4.Size = new System.Drawing.Size(384, 51);
            this.tbInfoText4.TabIndex = 10;
            this.tbInfoText4.TextChanged += new System.EventHandler(this.InfoText4_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(384, 38);
            this.label3.TabIndex = 2;
            this.label3.Text = "Hinweistext, der auf die Startbenachrichtigungen gedruckt werden soll (5 Zeilen m" +
    "it je max 150 Zeichen):";
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Location = new System.Drawing.Point(814, 9);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(134, 35);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "&Schließen";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // pNav
            // 
            this.pNav.Controls.Add(this.btMultiPdfPrint);
            this.pNav.Controls.Add(this.btPdfPrint);
            this.pNav.Controls.Add(this.btPreview);
            this.pNav.Controls.Add(this.btPrint);
            this.pNav.Controls.Add(this.btClose);
            this.pNav.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNav.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pNav.Location = new System.Drawing.Point(0, 557);
            this.pNav.Name = "pNav";
            this.pNav.Size = new System.Drawing.Size(959, 53);
            this.pNav.TabIndex = 2;
            // 
            // btMultiPdfPrint
            // 
            this.btMultiPdfPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btMultiPdfPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btMultiPdfPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btMultiPdfPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMultiPdfPrint.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.pdf;
            this.btMultiPdfPrint.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btMultiPdfPrint.Location = new System.Drawing.Point(480, 9);
            this.btMultiPdfPrint.Name = "btMultiPdfPrint";
            this.btMultiPdfPrint.Size = new System.Drawing.Size(165, 35);
            this.btMultiPdfPrint.TabIndex = 2;
            this.btMultiPdfPrint.Text = " &Multi-PDF-Ausdruck";
            this.btMultiPdfPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMultiPdfPrint.UseVisualStyleBackColor = false;
            this.btMultiPdfPrint.Click += new System.EventHandler(this.MultiPdfPrint_Click);
            // 
            // btPdfPrint
            // 
            this.btPdfPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPdfPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPdfPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btPdfPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPdfPrint.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.pdf;
            this.btPdfPrint.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btPdfPrint.Location = new System.Drawing.Point(652, 9);
            this.btPdfPrint.Name = "btPdfPrint";
            this.btPdfPrint.Size = new System.Drawing.Size(134, 35);
            this.btPdfPrint.TabIndex = 3;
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
            this.btPreview.Location = new System.Drawing.Point(182, 9);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(133, 35);
            this.btPreview.TabIndex = 0;
            this.btPreview.Text = "&Vorschau";
            this.btPreview.UseVisualStyleBackColor = false;
            this.btPreview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Location = new System.Drawing.Point(326, 9);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(134, 35);
            this.btPrint.TabIndex = 1;
            this.btPrint.Text = "&Drucken";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.Print_Click);
            // 
            // StarterStartInfoDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(959, 610);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.tcPrintOption);
            this.Controls.Add(this.pNav);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StarterStartInfoDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Startbenachrichtigungen";
            this.tcPrintOption.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgClubs)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pNav.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Persists the five info texts, the club ID string and the one-per-page flag. The club IDs
        /// come from the field, so RefreshSelectedClubs has to run first or the previous selection
        /// is written.
        /// </summary>
        private void SaveSettings()
        {
            DBAccess.Settings.SetString("startInfoPrintInfoText1", tbInfoText1.Text);
            DBAccess.Settings.SetString("startInfoPrintInfoText2", tbInfoText2.Text);
            DBAccess.Settings.SetString("startInfoPrintInfoText3", tbInfoText3.Text);
            DBAccess.Settings.SetString("startInfoPrintInfoText4", tbInfoText4.Text);
            DBAccess.Settings.SetString("startInfoPrintInfoText5", tbInfoText5.Text);
            DBAccess.Settings.SetString("startInfoPrintSelectedClubs", selectedClubIDs);
            DBAccess.Settings.SetBoolean("startInfoPrint_PrintOnePerPage", cbPrintOnePerPage.Checked);
        }
        /// <summary>
        /// Sends the notices straight to the printer. The selected tab decides the mode: tab 0 is a
        /// club print, any other tab is a single-member print.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            // Refreshes and saves before validating, so the settings are stored even when a check
            // below stops the print.
            RefreshSelectedClubs();
            SaveSettings();
            if (tcPrintOption.SelectedIndex == 0)
            {
                // Club mode needs at least one selected club and at least one checked contest.
                // Each check shows a hint and returns without printing.
                if (this.selectedClubsList.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                    return;
                }

                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                CreatePrint(this.selectedClubsList, clbContests.CheckedItems.Cast<Contest>().ToList());
            }
            else
            {
                // Single mode needs a member already found with Search_Click, because wkpLabel
                // stays empty until then.
                if (wkpLabel.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie zuerst ein Mitglied aus.");
                    return;
                }

                if (clbContests2.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                // The contests passed are only the checked ones. Items added by the contest
                // chooser start checked, but the user can uncheck them.
                CreatePrintSingle(wkpLabel.Text, clbContests2.CheckedItems.Cast<Contest>().ToList());
            }
        }
        /// <summary>
        /// Same validation and tab-based branching as Print_Click. The built pages are shown in a
        /// preview instead of being printed.
        /// </summary>
        private void Preview_Click(object sender, EventArgs e)
        {
            RefreshSelectedClubs();
            SaveSettings();
            if (tcPrintOption.SelectedIndex == 0)
            {
                if (this.selectedClubsList.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                    return;
                }

                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                CreatePreview(this.selectedClubsList, clbContests.CheckedItems.Cast<Contest>().ToList());
            }
            else
            {
                if (wkpLabel.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie zuerst ein Mitglied aus.");
                    return;
                }

                if (clbContests2.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                CreatePreviewSingle(wkpLabel.Text, clbContests2.CheckedItems.Cast<Contest>().ToList());
            }
        }
        /// <summary>
        /// Saves the current selection and texts before closing, so they are restored the next time
        /// the dialog opens.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            RefreshSelectedClubs();
            SaveSettings();
            this.Dispose();
        }

        /// <summary>
        /// Writes the notices into one PDF file chosen by the user, then opens that file. Club mode
        /// builds the pages with GetPrintPages. Single mode builds exactly one page for the member
        /// in wkpLabel.
        /// </summary>
        private void PdfPrint_Click(object sender, EventArgs e)
        {
            RefreshSelectedClubs();
            SaveSettings();
            List<StartInfoPage> printPages;

            if (tcPrintOption.SelectedIndex == 0)
            {
                if (this.selectedClubsList.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                    return;
                }

                if (clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                // The waiting form is shown and repainted before the database work so it is
                // visible while the pages are built on the UI thread.
                WaitingForm waitingForm = new WaitingForm();
                waitingForm.Show("Druckinhalte werden erstellt...");
                waitingForm.Refresh();
                var lContests = clbContests.CheckedItems.Cast<Contest>().ToList();
                printPages = GetPrintPages(this.selectedClubsList, lContests, true);
                waitingForm.Finish();

                // Members without starts in the chosen contests are dropped by GetPrintPages, so
                // an empty result means nobody from the selected clubs starts in those contests.
                if (printPages.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es gibt keine Starter in Ihrer Auswahl!");
                    return;
                }
            }
            else
            {
                if (wkpLabel.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie zuerst ein Mitglied aus.");
                    return;
                }

                if (clbContests2.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                printPages = new List<StartInfoPage>();
                StartInfoPage spage = new StartInfoPage();
                var lContests = clbContests2.CheckedItems.Cast<Contest>().ToList();
                // Like CreatePrintSingle, this path rebuilds the start plan before reading the
                // member's starts.
                DB_Start_Plan.CreateStartPlan(lContests);
                spage.Member = DB_Members.GetMemberByWKP(wkpLabel.Text);
                spage.Starts = DB_Starter.GetStartsByMember(spage.Member.WKP, lContests.Select(c => c.CON_ID).ToList(), false);
                printPages.Add(spage);
            }

            StartInfoPrint startInfoPrint = new StartInfoPrint(cbPrintOnePerPage.Checked);
            bool printOnePerPage = cbPrintOnePerPage.Checked;

            // The save dialog suggests a fixed file name on the desktop. Cancelling it skips all
            // PDF output, but the settings have already been saved above.
            SaveFileDialog sdlg = new SaveFileDialog();
            sdlg.FileName = "Startbenachrichtigungen";
            sdlg.DefaultExt = "pdf";
            sdlg.Filter = "PDF-Dateien (*.pdf)|*.pdf";
            sdlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            PdfSharp.Pdf.PdfDocument document;
            if (sdlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The PdfSharp document is bound to the chosen path here. A locked or invalid
                    // path throws, which is reported and ends the export.
                    document = new PdfSharp.Pdf.PdfDocument(sdlg.FileName);
                    document.Info.Creator = "ChampionShot, www.scoring-suite.example";
                    document.Info.CreationDate = DateTime.Now;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Datei konnte nicht erstellt werden: " + ex.Message, "Dateifehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // aPage counts PDF sheets. In one-per-page mode sheet n holds notice n. Otherwise
                // it holds notices 2n and 2n+1. For example, with 5 notices and two per sheet,
                // sheets 0 and 1 get notices 0–1 and 2–3, sheet 2 gets notice 4, and the loop then
                // stops at index 5, giving 3 sheets.
                int aPage = 0;
                while (true)
                {
                    int printIndex = printOnePerPage ? aPage : aPage * 2;
                    // This is the exit check: a sheet is added only while its first notice exists,
                    // so no blank trailing sheet is created.
                    if (printIndex >= printPages.Count) break;
                    var page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    StartInfoPage sipage;
                    // halfPage is half the A4 height in PDF points. It is passed as the last
                    // PrintPage argument for the first notice on a sheet.
                    int pageHeight = (int)gfx.PageSize.Height;
                    int halfPage = pageHeight / 2;
                    int X_Margin_Left = 20;
                    if (printOnePerPage)
                    {
                        sipage = printPages[(aPage)];
                        startInfoPrint.PrintPage(sipage, gfx, X_Margin_Left, halfPage);
                    }
                    else
                    {
                        sipage = printPages[(aPage * 2)];
                        startInfoPrint.PrintPage(sipage, gfx, X_Margin_Left, halfPage);
                    }
                    if (!printOnePerPage)
                    {
                        printIndex = (aPage * 2) + 1;
                        // When the sheet's first notice was the last one, the loop leaves here
                        // before aPage++, which is what ends the export after an odd count.
                        if (printIndex >= printPages.Count) break;

                        int sect1 = (aPage * 2) + 1;
                        if (sect1 < printPages.Count)
                        {
                            // The second notice of a sheet is drawn with the left value moved by
                            // halfPage and with the full page height as the last argument, which
                            // places it in the other half of the sheet.
                            X_Margin_Left += (halfPage);
                            sipage = printPages[(sect1)];
                            startInfoPrint.PrintPage(sipage, gfx, X_Margin_Left, pageHeight);
                        }
                    }
                    aPage++;
                }
                // After writing, the file is closed and handed to Process.Start so the system
                // opens the saved PDF.
                if (printPages.Count != 0)
                {
                    document.Close();
                    System.Diagnostics.Process.Start(sdlg.FileName);

                }
                else
                {
                    document.AddPage().Size = PdfSharp.PageSize.A4;
                    document.Close();
                    MessageBox.Show(this, "Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void InfoText1_TextChanged(object sender, EventArgs e)
        {
            letterCountLabel1.Text = "Zeile1,  " + tbInfoText1.Text.Length.ToString() + "/150";
        }

        private void InfoText2_TextChanged(object sender, EventArgs e)
        {
            letterCountLabel2.Text = "Zeile2,  " + tbInfoText2.Text.Length.ToString() + "/150";
        }

        private void InfoText3_TextChanged(object sender, EventArgs e)
        {
            letterCountLabel3.Text = "Zeile3,  " + tbInfoText3.Text.Length.ToString() + "/150";
        }

        private void InfoText4_TextChanged(object sender, EventArgs e)
        {
            letterCountLabel4.Text = "Zeile4,  " + tbInfoText4.Text.Length.ToString() + "/150";
        }

        private void InfoText5_TextChanged(object sender, EventArgs e)
        {
            letterCountLabel5.Text = "Zeile5,  " + tbInfoText5.Text.Length.ToString() + "/150";
        }

        /// <summary>
        /// Open preview dialog with start info pages
        /// </summary>
        public void CreatePreview(List<Club> clubList, List<Contest> contestList)
        {
            // Builds all pages for the given clubs before the preview opens, with the start plan
            // recreated for the given contests.
            WaitingForm waitingForm = new WaitingForm();
            waitingForm.Show("Druckinhalte werden erstellt...");
            waitingForm.Refresh();
            List<StartInfoPage> printPages = GetPrintPages(clubList, contestList, true);
            waitingForm.Finish();

            // An empty result shows a hint and no preview window.
            if (printPages.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Es sind keine Starter für Ihre Auswahl vorhanden!");
                return;
            }

            // The print object receives the one-per-page flag. It is disposed once the preview
            // returns.
            StartInfoPrint startInfoPrint = new StartInfoPrint(cbPrintOnePerPage.Checked);
            startInfoPrint.Preview(printPages);
            startInfoPrint.Dispose();
        }

        /// <summary>
        /// Open preview dialog with start info pages
        /// </summary>
        public void CreatePreviewSingle(string wkp, List<Contest> contestList)
        {
            // Builds a single page for the member with number wkp, without the club filtering of
            // GetPrintPages.
            var printPages = new List<StartInfoPage>();
            StartInfoPage sipage = new StartInfoPage();

            Monitor monitor = new Monitor();
            // The monitor is initialised with 5 steps and this method performs exactly 5: two
            // after the start plan, one after the member lookup, one after the starts query and
            // one after creating the print object.
            monitor.Init("Druckinhalte werden erstellt", 5, this);
            monitor.Show();
            monitor.Refresh();

            // The start plan is rebuilt for the chosen contests before the member's starts are
            // read, as in every output path.
            DB_Start_Plan.CreateStartPlan(contestList);
            monitor.PerformStep();
            monitor.PerformStep();

            sipage.Member = DB_Members.GetMemberByWKP(wkp);
            monitor.PerformStep();
            // Starts are limited to the CON_IDs of the chosen contests. An empty start list still
            // produces a page, unlike in GetPrintPages.
            sipage.Starts = DB_Starter.GetStartsByMember(sipage.Member.WKP,
                                                         contestList.Select(c => c.CON_ID).ToList(), false);
            monitor.PerformStep();
            printPages.Add(sipage);

            StartInfoPrint startInfoPrint = new StartInfoPrint(cbPrintOnePerPage.Checked);
            monitor.PerformStep();
            monitor.Finish();

            startInfoPrint.Preview(printPages);
            startInfoPrint.Dispose();
        }

        /// <summary>
        /// Print start info pages
        /// </summary>
        public void CreatePrint(List<Club> clubList, List<Contest> contestList)
        {
            // Same page building as CreatePreview, but the pages go to the printer.
            WaitingForm waitingForm = new WaitingForm();
            waitingForm.Show("Druckinhalte werden erstellt...");
            waitingForm.Refresh();
            List<StartInfoPage> printPages = GetPrintPages(clubList, contestList, true);
            waitingForm.Finish();

            // When nobody has a start, this only logs a hint and nothing is printed.
            if (printPages.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.LogInfo(this, "Es gibt keine Starter in Ihrer Auswahl!");
                return;
            }

            StartInfoPrint startInfoPrint = new StartInfoPrint(cbPrintOnePerPage.Checked);
            startInfoPrint.Print(printPages);
            startInfoPrint.Dispose();
        }
        /// <summary>
        /// Print start info page of a single member
        /// </summary>
        public void CreatePrintSingle(string wkp, List<Contest> contestList)
        {
            // Single-member printing. Its monitor is set to 4 steps and gets 4: two in the loop
            // after the start plan, one after the member lookup and one after the starts query.
            var printPages = new List<StartInfoPage>();
            StartInfoPage sipage = new StartInfoPage();

            Monitor monitor = new Monitor();
            monitor.Init("Druckinhalte werden erstellt", 4, this);
            monitor.Show();
            monitor.Refresh();

            DB_Start_Plan.CreateStartPlan(contestList);
            for (int i = 0; i < 2; i++)
                monitor.PerformStep();

            sipage.Member = DB_Members.GetMemberByWKP(wkp);
            monitor.PerformStep();
            sipage.Starts = DB_Starter.GetStartsByMember(sipage.Member.WKP,
                                                         contestList.Select(c => c.CON_ID).ToList(), false);
            monitor.PerformStep();
            printPages.Add(sipage);

            StartInfoPrint startInfoPrint = new StartInfoPrint(cbPrintOnePerPage.Checked);
            monitor.Finish();
            startInfoPrint.Print(printPages);
            startInfoPrint.Dispose();
        }

        /// <summary>
        /// Returns one page per member of each given club, with the starts limited to the given
        /// contests. Pages appear in club order, then in the order DB_Clubs returns the members.
        /// bCreateStartplan lets a caller that loops over clubs rebuild the start plan only once.
        /// </summary>
        private List<StartInfoPage> GetPrintPages(List<Club> clubList, List<Contest> contestList, bool bCreateStartplan)
        {
            if (bCreateStartplan)
                DB_Start_Plan.CreateStartPlan(contestList);
            var printPages = new List<StartInfoPage>();

            foreach (Club aClub in clubList)
            {
                // The contest ID list is rebuilt for every member. The start plan must already
                // exist, either from the call above or from an earlier call, because the starts
                // are read from it.
                foreach (Member mbr in DB_Clubs.GetMembersWithStartsByClub(aClub.VID))
                {
                    StartInfoPage sipage = new StartInfoPage()
                    {
                        Member = mbr,
                        Starts = DB_Starter.GetStartsByMember(mbr.WKP, contestList.Select(c => c.CON_ID).ToList(), false)
                    };
                    // Members whose starts all lie outside the chosen contests get no page. A club
                    // can therefore produce zero pages.
                    if (sipage.Starts.Count != 0)
                        printPages.Add(sipage);
                }
            }
            return printPages;
        }

        /// <summary>
        /// Selects every grid row. The selection is read back only when RefreshSelectedClubs runs
        /// at the start of an output action.
        /// </summary>
        private void SelectAllClubs_Click(object sender, EventArgs e)
        {
            csSfDgClubs.SelectAll();
        }

        /// <summary>
        /// Alle Vereine abwählen
        /// </summary>
        private void UnselectAllClubs_Click(object sender, EventArgs e)
        {
            // Clears the grid selection. A print started right after this fails the "at least one
            // club" check.
            csSfDgClubs.ClearSelection();
        }

        /// <summary>
        /// Copies the grid's selected Club rows into selectedClubsList and rebuilds the '#'-joined
        /// VID string. For example, clubs 3 and 17 give "3#17", and an empty selection gives an
        /// empty string. The list is cleared first, so rows deselected since the last call drop
        /// out.
        /// </summary>
        private void RefreshSelectedClubs()
        {
            selectedClubsList.Clear();
            selectedClubsList.AddRange(csSfDgClubs.SelectedItems.OfType<Club>());
            selectedClubIDs = String.Join("#",
                selectedClubsList.Select(club => club.VID.ToString()).ToArray());
        }

        /// <summary>
        /// Looks up one member by name and first name, or by number, depending on the radio
        /// buttons. MemberChoice.GetWKP returns the number, "CANCEL" when the user aborts, or
        /// "NONE" when nothing matches.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            string wkp;

            if (rbName.Checked)
            {
                var searchMember = new MemberChoice();

                wkp = searchMember.GetWKP(tbName.Text, tbFirstName.Text);
                // On cancel the input is selected and focused again so the user can retype. The
                // previous member shown in the labels is kept.
                if (wkp == "CANCEL")
                {
                    tbName.SelectAll();
                    tbName.Focus();
                    return;
                }
                if (wkp == "NONE")
                {
                    tbName.SelectAll();
                    tbName.Focus();
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Keine passenden Mitglieder gefunden.");
                    return;
                }
            }
            else
            {
                var searchMember = new MemberChoice();
                wkp = searchMember.GetWKP(tbWKP.Text);
                if (wkp == "CANCEL")
                {
                    tbWKP.SelectAll();
                    tbWKP.Focus();
                    return;
                }
                if (wkp == "NONE")
                {
                    tbWKP.SelectAll();
                    tbWKP.Focus();
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Keine passenden Mitglieder gefunden.");
                    return;
                }
            }
            // Reloads the member to show its name and to store its number in wkpLabel, which the
            // output actions read as the current selection.
            var mbr = DB_Members.GetMemberByWKP(wkp);
            this.nameLabel.Text = mbr.Name;
            this.wkpLabel.Text = mbr.WKP;
        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice switches. This handler and
        /// WKP_CheckedChanged set the same enabled states, so whichever runs last leaves the same
        /// result and only the focus differs.
        /// </summary>
        private void Name_CheckedChanged(object sender, EventArgs e)
        {
            if (rbName.Checked)
            {
                this.tbWKP.Enabled = false;
                this.tbName.Enabled = true;
                this.tbFirstName.Enabled = true;
                this.tbName.Focus();
                this.tbName.SelectAll();
            }
            else
            {
                this.tbWKP.Enabled = true;
                this.tbWKP.Focus();
                this.tbWKP.SelectAll();
                this.tbName.Enabled = false;
                this.tbFirstName.Enabled = false;
            }
        }

        private void WKP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbWKP.Checked)
            {
                this.tbWKP.Enabled = true;
                this.tbWKP.Focus();
                this.tbWKP.SelectAll();
                this.tbName.Enabled = false;
                this.tbFirstName.Enabled = false;
            }
            else
            {
                this.tbWKP.Enabled = false;
                this.tbName.Enabled = true;
                this.tbFirstName.Enabled = true;
                this.tbName.Focus();
                this.tbName.SelectAll();
            }
        }

        /// <summary>
        /// Replaces the club tab's contest list with the contests returned by the chooser, all
        /// checked. Any previous checks are discarded.
        /// </summary>
        private void ContestChooser_Click(object sender, EventArgs e)
        {
            ContestChooser chooser = new ContestChooser(CurrentProjectModel.Instance, true);
            var alleDisziplinen = chooser.GetContests();
            clbContests.Items.Clear();
            foreach (Contest disz in alleDisziplinen)
                clbContests.Items.Add(disz, true);
        }

        /// <summary>
        /// Same as ContestChooser_Click but fills the single-member tab's list, so the two tabs
        /// keep separate contest choices.
        /// </summary>
        private void ContestChooserSingle_Click(object sender, EventArgs e)
        {
            ContestChooser chooser = new ContestChooser(CurrentProjectModel.Instance, true);
            var alleDisziplinen = chooser.GetContests();
            clbContests2.Items.Clear();
            foreach (Contest disz in alleDisziplinen)
                clbContests2.Items.Add(disz, true);
        }

        /// <summary>
        /// Filled by RefreshSelectedClubs. Between output actions it can lag behind the grid's
        /// current selection.
        /// </summary>
        private readonly List<Club> selectedClubsList = new List<Club>();
        /// <summary>
        /// '#'-joined club VIDs. The constructor loads it from the settings, RefreshSelectedClubs
        /// rebuilds it and SaveSettings writes it back.
        /// </summary>
        private string selectedClubIDs = "";
        

        /// <summary>
        /// Writes one PDF per selected club into the folder stored under MultiPdfPath-Startinfo.
        /// The file name comes from the pattern stored under MultiPdfFormat-Startinfo, and the
        /// dialog receives these keys plus the default pattern. The settings are saved only after
        /// the dialog is confirmed. Unlike SaveSettings, the one-per-page flag is not stored here.
        /// </summary>
        private void MultiPdfPrint_Click(object sender, EventArgs e)
        {
            MultiPDFSaveDialog savedialog = new MultiPDFSaveDialog("MultiPdfFormat-Startinfo", "Startbenachrichtigungen %i - %n", "MultiPdfPath-Startinfo", MultiPDFSaveDialog.MultiType.Club);
            if (savedialog.ShowDialog() == DialogResult.OK)
            {
                RefreshSelectedClubs();
                //------Speicher_Einstellung--------
                DBAccess.Settings.SetString("startInfoPrintInfoText1", tbInfoText1.Text);
                DBAccess.Settings.SetString("startInfoPrintInfoText2", tbInfoText2.Text);
                DBAccess.Settings.SetString("startInfoPrintInfoText3", tbInfoText3.Text);
                DBAccess.Settings.SetString("startInfoPrintInfoText4", tbInfoText4.Text);
                DBAccess.Settings.SetString("startInfoPrintInfoText5", tbInfoText5.Text);
                DBAccess.Settings.SetString("startInfoPrintSelectedClubs", selectedClubIDs);

                List<List<StartInfoPage>> printPages = new List<List<StartInfoPage>>();

                // Only the club tab fills printPages. PrintOption_SelectedIndexChanged disables
                // this button on any other tab.
                if (tcPrintOption.SelectedIndex == 0)
                {
                    if (this.selectedClubsList.Count == 0)
                    {
                        ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                        return;
                    }

                    if (clbContests.CheckedItems.Count == 0)
                    {
                        ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                        return;
                    }

                    WaitingForm waitingForm = new WaitingForm();
                    waitingForm.Show("Druckinhalte werden erstellt...");
                    waitingForm.Refresh();
                    var lContests = clbContests.CheckedItems.Cast<Contest>().ToList();

                    // Every club uses the same contests, so the start plan is rebuilt only on the
                    // first GetPrintPages call and reused for the remaining clubs.
                    bool bStartplanCreated = false;
                    foreach (Club aClub in this.selectedClubsList)
                    {
                        var lClubs = new List<Club>() { aClub };
                        var printPage = GetPrintPages(lClubs, lContests, !bStartplanCreated);
                        bStartplanCreated = true;
                        // Clubs without any starter get no file. Each kept list has at least one
                        // page, so LPrintPage[0] below always exists.
                        if (printPage.Count > 0)
                            printPages.Add(printPage);
                    }
                    waitingForm.Finish();
                }

                StartInfoPrint startInfoPrint = new StartInfoPrint(cbPrintOnePerPage.Checked);
                bool printOnePerPage = cbPrintOnePerPage.Checked;
                // The stored folder gets a backslash appended, so it is expected without a
                // trailing separator.
                string sPath = DBAccess.Settings.GetString("MultiPdfPath-Startinfo", "") + "\\";
                foreach (var LPrintPage in printPages)
                {
                    //--------Dateiname für PDF--
                    string sFilename = DBAccess.Settings.GetString("MultiPdfFormat-Startinfo").Replace("%n", LPrintPage[0].Member.Club.Label.Replace("\\", "-").Replace("/", "-")).Replace("%i", LPrintPage[0].Member.Club.VID.ToString());
                    // The pattern's %n becomes the club label with '\' and '/' turned into '-',
                    // and %i becomes the club VID. For example, with the pattern
                    // "Startbenachrichtigungen %i - %n", club 12 labelled "A/B" becomes
                    // "Startbenachrichtigungen 12 - A-B". If that file exists, "(2)", then "(3)"
                    // and so on are appended until the name is free.
                    string sFullFilename = sFilename;
                    int i = 2;
                    while (File.Exists(sPath + sFullFilename + ".pdf"))
                    {
                        sFullFilename = sFilename + "(" + i.ToString() + ")";
                        i++;
                    }

                    PdfSharp.Pdf.PdfDocument document;
                    try
                    {
                        document = new PdfSharp.Pdf.PdfDocument(sPath + sFullFilename + ".pdf");
                        document.Info.Creator = "ChampionShot, www.scoring-suite.example";
                        document.Info.CreationDate = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Datei konnte nicht erstellt werden: " + ex.Message, "Dateifehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A file that cannot be created is reported, and the export moves on to
                        // the next club instead of stopping.
                        continue;
                    }
                    // Same sheet layout as PdfPrint_Click: one notice per A4 sheet, or two per
                    // sheet with the second drawn in the other half. The loop runs once per club
                    // file.
                    int aPage = 0;
                    {
                        while (true)
                        {
                            int printIndex = printOnePerPage ? aPage : aPage * 2;
                            if (printIndex >= LPrintPage.Count) break;
                            var page = document.AddPage();
                            page.Size = PdfSharp.PageSize.A4;
                            var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                            StartInfoPage sipage;
                            int pageHeight = (int)gfx.PageSize.Height;
                            int halfPage = pageHeight / 2;
                            int X_Margin_Left = 20;
                            if (printOnePerPage)
                            {
                                sipage = LPrintPage[(aPage)];
                                startInfoPrint.PrintPage(sipage, gfx, X_Margin_Left, halfPage);
                            }
                            else
                            {
                                sipage = LPrintPage[(aPage * 2)];
                                startInfoPrint.PrintPage(sipage, gfx, X_Margin_Left, halfPage);
                            }
                            if (!printOnePerPage)
                            {
                                printIndex = (aPage * 2) + 1;
                                if (printIndex >= LPrintPage.Count) break;

                                int sect1 = (aPage * 2) + 1;
                                if (sect1 < LPrintPage.Count)
                                {
                                    X_Margin_Left += (halfPage);
                                    sipage = LPrintPage[(sect1)];
                                    startInfoPrint.PrintPage(sipage, gfx, X_Margin_Left, pageHeight);
                                }
                            }
                            aPage++;
                        }
                        // Closing the document writes the club's file. Unlike PdfPrint_Click, the
                        // files are not opened afterwards.
                        document.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Multi-PDF export needs a club selection, so its button is enabled only while the club
        /// tab (index 0) is shown.
        /// </summary>
        private void PrintOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcPrintOption.SelectedIndex == 0)
            {
                btMultiPdfPrint.Enabled = true;
            }
            else
            {
                btMultiPdfPrint.Enabled = false;
            }
        }
    }
}
