/*
 * Builds a dialog for printing result lists: the user picks contests, chooses single-starter
 * and/or team lists, and sets layout and sort options, which are saved as settings. The
 * constructor restores the saved choices through LoadSettings and then runs the linking handlers
 * so that dependent controls agree. Either output button runs Output_Click, which saves the
 * settings, checks the input, queries starters and teams for each checked contest, and packs them
 * into ResultListContest entries. It then passes those entries and the option flags to
 * ResultListPrint for preview or direct printing. The contests field is shared: the chooser button
 * replaces it, and CreateContestList rebuilds it from the checked list entries before each output.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using Starter2 = de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultList
{
    /// <summary>
    /// Zusammenfassung für ResultListOverview.
    /// </summary>
    public class ResultListOverview : System.Windows.Forms.Form
    {
        private Button bPreviewPrint;
        private GradientPanel pButtons;
        private Button bPrint;
        private Button bCancel;
        private Panel pHelp;
        private RichTextBox tbHelp;
        private Label lHelp;
        private GroupBox gbTeamSorting;
        private RadioButton rbTeamNo;
        private RadioButton rbTeamName;
        private RadioButton rbTeamResult;
        private GroupBox gbTeamOptions;
        private CheckBox cbPrintTeamBoxes;
        private CheckBox cbPrintTeamNr;
        private CheckBox cbPrintTeamPreresults;
        private CheckBox cbPrintTeamResult;
        private CheckBox cbPrintTeamExistingResults;
        private GroupBox groupBox3;
        private CheckBox cbSingle;
        private CheckBox cbTeams;
        private GroupBox gbSorting;
        private RadioButton rbSNr;
        private RadioButton rbName;
        private RadioButton rbPlace;
        private GroupBox gbOptions;
        private CheckBox cbPrintSNr;
        private CheckBox cbPrintExistingSeries;
        private CheckBox cbStarterResults;
        private CheckBox cbPrintExistingResults;
        private CheckBox cbPrintPreresults;
        private CheckBox cbPrintSeries;
        private GroupBox groupBox1;
        private CheckedListBox lbContests;
        private Button bChoose;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Supplies the contest selection that Commit_Click reads; it is created once, together
        /// with the form.
        /// </summary>
        private ContestChooser contestChooser = new ContestChooser(CurrentProjectModel.Instance, true);
        private CheckBox cbPrintTeamPlaces;
        private CheckBox cbPrintPlaces;
        private GroupBox groupBox2;
        private RadioButton rbSeparatePages;
        private RadioButton rbContinuingPages;
        private CheckBox cbPrintRetransmission;
        private Label lblEinspruchsfrist;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox dtbEinspruchsfrist;
        private CheckBox cbPrintEinspruchsfrist;
        /// <summary>
        /// Working contest list: Commit_Click replaces it and CreateContestList rebuilds it from
        /// the checked entries. SaveSettings stores the codes of whatever it holds at that moment.
        /// </summary>
        private List<Contest> contests = new List<Contest>();

        public ResultListOverview()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            Icon = Icon.FromHandle(Properties.Resources.printer.GetHicon());
            tbHelp.Text = 
@"Wählen Sie über die Schaltfläche ""Wettkampfauswahl"" die zudruckenden Wettkämpfe aus. Sie können außerdem wählen ob Einzel- und/oder Mannschaftslisten gedruckt werden sollen.

Über die darunterstehenden Optionen können Sie das Aussehen und die Sortierung der Einzel- und Mannschaftslisten bestimmen.";
            // Loading runs after InitializeComponent, so Checked assignments fire the wired
            // handlers. For example, a stored preresults value of true clears the series box that
            // was loaded just before it.
            LoadSettings();

            // CheckedChanged fires only when a value actually changes, so a loaded value equal to
            // the designer default leaves dependent controls untouched. These direct calls force
            // every link to match. For example, cbSingle starts unchecked and a stored false
            // raises no event, yet Single_CheckedChanged here still disables the single-list
            // groups.
            Place_CheckedChanged(null, null);
            TeamResult_CheckedChanged(null, null);
            PrintSeries_CheckedChanged(null, null);
            PrintPreresults_CheckedChanged(null, null);
            Teams_CheckedChanged(null, null);
            Single_CheckedChanged(null, null);
            PrintPreresults_CheckedChanged(null, null);
            // With this flag set the window is locked to one size, and the team-list checkbox and
            // both team groups are hidden.
            if (ModuleContext.Instance.IsChampionClub)
            {
                Size = new Size(384, 587);
                MinimumSize = new Size(384, 587);
                MaximumSize = new Size(384, 587);
                Size = new Size(384, 587);
                cbTeams.Visible = false;
                gbTeamOptions.Visible = false;
                gbTeamSorting.Visible = false;
            }
            // The buttons and the gradient panel take their colours from the shared colour
            // control, overriding the designer values.
            pButtons.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            pButtons.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            bCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            bPreviewPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            bPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            bChoose.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // The Einspruchsfrist controls stay hidden unless the licence association equals this
            // fixed code; CompareTo returns 0 only for equal strings.
            if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0)
            {
                cbPrintEinspruchsfrist.Visible = true;
                lblEinspruchsfrist.Visible = true;
                dtbEinspruchsfrist.Visible = true;
            }

        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Apart from layout, note the wiring here. Both output buttons share Output_Click, and
        /// cbPrintPreresults reacts to CheckStateChanged. cbPrintPlaces, cbPrintTeamPlaces and
        /// cbPrintExistingSeries start disabled because other controls drive their state.
        /// </summary>
        private void InitializeComponent()
        {
            pButtons = new GradientPanel();
            bCancel = new Button();
            bPreviewPrint = new Button();
            bPrint = new Button();
            pHelp = new Panel();
            tbHelp = new RichTextBox();
            lHelp = new Label();
            gbTeamSorting = new GroupBox();
            rbTeamNo = new RadioButton();
            rbTeamName = new RadioButton();
            rbTeamResult = new RadioButton();
            gbTeamOptions = new GroupBox();
            cbPrintTeamBoxes = new CheckBox();
            cbPrintTeamNr = new CheckBox();
            cbPrintTeamPreresults = new CheckBox();
            cbPrintTeamPlaces = new CheckBox();
            cbPrintTeamResult = new CheckBox();
            cbPrintTeamExistingResults = new CheckBox();
            groupBox3 = new GroupBox();
            cbSingle = new CheckBox();
            cbTeams = new CheckBox();
            gbSorting = new GroupBox();
            rbSNr = new RadioButton();
            rbName = new RadioButton();
            rbPlace = new RadioButton();
            gbOptions = new GroupBox();
            lblEinspruchsfrist = new Label();
            dtbEinspruchsfrist = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            cbPrintEinspruchsfrist = new CheckBox();
            cbPrintRetransmission = new CheckBox();
            cbPrintSNr = new CheckBox();
            cbPrintExistingSeries = new CheckBox();
            cbPrintPlaces = new CheckBox();
            cbStarterResults = new CheckBox();
            cbPrintExistingResults = new CheckBox();
            cbPrintPreresults = new CheckBox();
            cbPrintSeries = new CheckBox();
            groupBox1 = new GroupBox();
            lbContests = new CheckedListBox();
            bChoose = new Button();
            groupBox2 = new GroupBox();
            rbSeparatePages = new RadioButton();
            rbContinuingPages = new RadioButton();
            pButtons.SuspendLayout();
            pHelp.SuspendLayout();
            gbTeamSorting.SuspendLayout();
            gbTeamOptions.SuspendLayout();
            groupBox3.SuspendLayout();
            gbSorting.SuspendLayout();
            gbOptions.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // pButtons
            // 
            pButtons.BorderStyle = BorderStyle.FixedSingle;
            pButtons.Controls.Add(bCancel);
            pButtons.Controls.Add(bPreviewPrint);
            pButtons.Controls.Add(bPrint);
            pButtons.Dock = DockStyle.Bottom;
            pButtons.GradientColorTwo = Color.FromArgb(192, 255, 192);
            pButtons.Location = new Point(0, 608);
            pButtons.Name = "pButtons";
            pButtons.Size = new Size(735, 40);
            pButtons.TabIndex = 7;
            // 
            // bCancel
            // 
            bCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.FlatStyle = FlatStyle.Flat;
            bCancel.Location = new Point(614, 7);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(112, 24);
            bCancel.TabIndex = 2;
            bCancel.Text = "&Schließen";
            // 
            // bPreviewPrint
            // 
            bPreviewPrint.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            bPreviewPrint.FlatStyle = FlatStyle.Flat;
            bPreviewPrint.Location = new Point(375, 7);
            bPreviewPrint.Name = "bPreviewPrint";
            bPreviewPrint.Size = new Size(112, 24);
            bPreviewPrint.TabIndex = 0;
            bPreviewPrint.Text = "&Vorschau";
            bPreviewPrint.Click += Output_Click;
            // 
            // bPrint
            // 
            bPrint.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            bPrint.FlatStyle = FlatStyle.Flat;
            bPrint.Location = new Point(493, 7);
            bPrint.Name = "bPrint";
            bPrint.Size = new Size(112, 24);
            bPrint.TabIndex = 1;
            bPrint.Text = "&Drucken";
            bPrint.Click += Output_Click;
            // 
            // pHelp
            // 
            pHelp.BorderStyle = BorderStyle.FixedSingle;
            pHelp.Controls.Add(tbHelp);
            pHelp.Controls.Add(lHelp);
            pHelp.Dock = DockStyle.Right;
            pHelp.Location = new Point(599, 0);
            pHelp.Name = "pHelp";
            pHelp.Size = new Size(136, 608);
            pHelp.TabIndex = 8;
            // 
            // tbHelp
            // 
            tbHelp.BackColor = Color.White;
            tbHelp.BorderStyle = BorderStyle.None;
            tbHelp.Cursor = Cursors.Default;
            tbHelp.Dock = DockStyle.Fill;
            tbHelp.ForeColor = Color.Gray;
            tbHelp.Location = new Point(0, 27);
            tbHelp.Name = "tbHelp";
            tbHelp.ReadOnly = true;
            tbHelp.Size = new Size(134, 579);
            tbHelp.TabIndex = 1;
            tbHelp.TabStop = false;
            tbHelp.Text = "";
            // 
            // lHelp
            // 
            lHelp.BackColor = Color.White;
            lHelp.Dock = DockStyle.Top;
            lHelp.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            lHelp.ForeColor = Color.FromArgb(128, 128, 255);
            lHelp.Image = Properties.Resources.vista_help;
            lHelp.ImageAlign = ContentAlignment.TopLeft;
            lHelp.Location = new Point(0, 0);
            lHelp.Name = "lHelp";
            lHelp.Size = new Size(134, 27);
            lHelp.TabIndex = 0;
            lHelp.Text = "      Hinweise:";
            // 
            // gbTeamSorting
            // 
            gbTeamSorting.Controls.Add(rbTeamNo);
            gbTeamSorting.Controls.Add(rbTeamName);
            gbTeamSorting.Controls.Add(rbTeamResult);
            gbTeamSorting.Location = new Point(314, 464);
            gbTeamSorting.Name = "gbTeamSorting";
            gbTeamSorting.Size = new Size(270, 96);
            gbTeamSorting.TabIndex = 5;
            gbTeamSorting.TabStop = false;
            gbTeamSorting.Text = "Mannschaftslisten sortieren nach";
            // 
            // rbTeamNo
            // 
            rbTeamNo.Location = new Point(16, 68);
            rbTeamNo.Name = "rbTeamNo";
            rbTeamNo.Size = new Size(136, 24);
            rbTeamNo.TabIndex = 2;
            rbTeamNo.Text = "Startnummer";
            // 
            // rbTeamName
            // 
            rbTeamName.Location = new Point(16, 48);
            rbTeamName.Name = "rbTeamName";
            rbTeamName.Size = new Size(136, 16);
            rbTeamName.TabIndex = 1;
            rbTeamName.Text = "Vereinsname";
            // 
            // rbTeamResult
            // 
            rbTeamResult.Location = new Point(16, 24);
            rbTeamResult.Name = "rbTeamResult";
            rbTeamResult.Size = new Size(136, 18);
            rbTeamResult.TabIndex = 0;
            rbTeamResult.Text = "Ergebnis/Platzierung";
            rbTeamResult.CheckedChanged += TeamResult_CheckedChanged;
            // 
            // gbTeamOptions
            // 
            gbTeamOptions.Controls.Add(cbPrintTeamBoxes);
            gbTeamOptions.Controls.Add(cbPrintTeamNr);
            gbTeamOptions.Controls.Add(cbPrintTeamPreresults);
            gbTeamOptions.Controls.Add(cbPrintTeamPlaces);
            gbTeamOptions.Controls.Add(cbPrintTeamResult);
            gbTeamOptions.Controls.Add(cbPrintTeamExistingResults);
            gbTeamOptions.Location = new Point(314, 218);
            gbTeamOptions.Name = "gbTeamOptions";
            gbTeamOptions.Size = new Size(270, 240);
            gbTeamOptions.TabIndex = 3;
            gbTeamOptions.TabStop = false;
            gbTeamOptions.Text = " Optionen Mannschaftslisten";
            // 
            // cbPrintTeamBoxes
            // 
            cbPrintTeamBoxes.Checked = true;
            cbPrintTeamBoxes.CheckState = CheckState.Checked;
            cbPrintTeamBoxes.Location = new Point(16, 118);
            cbPrintTeamBoxes.Name = "cbPrintTeamBoxes";
            cbPrintTeamBoxes.Size = new Size(168, 16);
            cbPrintTeamBoxes.TabIndex = 4;
            cbPrintTeamBoxes.Text = "Felder für Ergebnis";
            // 
            // cbPrintTeamNr
            // 
            cbPrintTeamNr.Checked = true;
            cbPrintTeamNr.CheckState = CheckState.Checked;
            cbPrintTeamNr.Location = new Point(16, 71);
            cbPrintTeamNr.Name = "cbPrintTeamNr";
            cbPrintTeamNr.Size = new Size(176, 16);
            cbPrintTeamNr.TabIndex = 2;
            cbPrintTeamNr.Text = "Startnummer drucken";
            // 
            // cbPrintTeamPreresults
            // 
            cbPrintTeamPreresults.Checked = true;
            cbPrintTeamPreresults.CheckState = CheckState.Checked;
            cbPrintTeamPreresults.Location = new Point(16, 155);
            cbPrintTeamPreresults.Name = "cbPrintTeamPreresults";
            cbPrintTeamPreresults.Size = new Size(168, 22);
            cbPrintTeamPreresults.TabIndex = 5;
            cbPrintTeamPreresults.Text = "Vorergebnis drucken";
            // 
            // cbPrintTeamPlaces
            // 
            cbPrintTeamPlaces.Enabled = false;
            cbPrintTeamPlaces.Location = new Point(16, 49);
            cbPrintTeamPlaces.Name = "cbPrintTeamPlaces";
            cbPrintTeamPlaces.Size = new Size(184, 16);
            cbPrintTeamPlaces.TabIndex = 1;
            cbPrintTeamPlaces.Text = "Plazierung drucken";
            // 
            // cbPrintTeamResult
            // 
            cbPrintTeamResult.Checked = true;
            cbPrintTeamResult.CheckState = CheckState.Checked;
            cbPrintTeamResult.Location = new Point(16, 25);
            cbPrintTeamResult.Name = "cbPrintTeamResult";
            cbPrintTeamResult.Size = new Size(244, 23);
            cbPrintTeamResult.TabIndex = 0;
            cbPrintTeamResult.Text = "Nur Mannschaften mit Ergebnissen";
            // 
            // cbPrintTeamExistingResults
            // 
            cbPrintTeamExistingResults.Checked = true;
            cbPrintTeamExistingResults.CheckState = CheckState.Checked;
            cbPrintTeamExistingResults.Location = new Point(16, 95);
            cbPrintTeamExistingResults.Name = "cbPrintTeamExistingResults";
            cbPrintTeamExistingResults.Size = new Size(192, 16);
            cbPrintTeamExistingResults.TabIndex = 3;
            cbPrintTeamExistingResults.Text = "vorhandene Ergebnisse drucken";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(cbSingle);
            groupBox3.Controls.Add(cbTeams);
            groupBox3.Location = new Point(11, 170);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(573, 36);
            groupBox3.TabIndex = 1;
            groupBox3.TabStop = false;
            // 
            // cbSingle
            // 
            cbSingle.Location = new Point(16, 14);
            cbSingle.Name = "cbSingle";
            cbSingle.Size = new Size(160, 16);
            cbSingle.TabIndex = 0;
            cbSingle.Text = "Einzellisten drucken";
            cbSingle.CheckedChanged += Single_CheckedChanged;
            // 
            // cbTeams
            // 
            cbTeams.Location = new Point(319, 14);
            cbTeams.Name = "cbTeams";
            cbTeams.Size = new Size(190, 16);
            cbTeams.TabIndex = 1;
            cbTeams.Text = "Mannschaftslisten drucken";
            cbTeams.CheckedChanged += Teams_CheckedChanged;
            // 
            // gbSorting
            // 
            gbSorting.Controls.Add(rbSNr);
            gbSorting.Controls.Add(rbName);
            gbSorting.Controls.Add(rbPlace);
            gbSorting.Location = new Point(11, 464);
            gbSorting.Name = "gbSorting";
            gbSorting.Size = new Size(296, 96);
            gbSorting.TabIndex = 4;
            gbSorting.TabStop = false;
            gbSorting.Text = "Einzellisten sortieren nach";
            // 
            // rbSNr
            // 
            rbSNr.Location = new Point(16, 68);
            rbSNr.Name = "rbSNr";
            rbSNr.Size = new Size(136, 24);
            rbSNr.TabIndex = 2;
            rbSNr.Text = "Startnummer";
            // 
            // rbName
            // 
            rbName.Location = new Point(16, 48);
            rbName.Name = "rbName";
            rbName.Size = new Size(136, 16);
            rbName.TabIndex = 1;
            rbName.Text = "Name";
            // 
            // rbPlace
            // 
            rbPlace.Location = new Point(16, 24);
            rbPlace.Name = "rbPlace";
            rbPlace.Size = new Size(136, 18);
            rbPlace.TabIndex = 0;
            rbPlace.Text = "Ergebnis/Platzierung";
            rbPlace.CheckedChanged += Place_CheckedChanged;
            // 
            // gbOptions
            // 
            gbOptions.Controls.Add(lblEinspruchsfrist);
            gbOptions.Controls.Add(dtbEinspruchsfrist);
            gbOptions.Controls.Add(cbPrintEinspruchsfrist);
            gbOptions.Controls.Add(cbPrintRetransmission);
            gbOptions.Controls.Add(cbPrintSNr);
            gbOptions.Controls.Add(cbPrintExistingSeries);
            gbOptions.Controls.Add(cbPrintPlaces);
            gbOptions.Controls.Add(cbStarterResults);
            gbOptions.Controls.Add(cbPrintExistingResults);
            gbOptions.Controls.Add(cbPrintPreresults);
            gbOptions.Controls.Add(cbPrintSeries);
            gbOptions.Location = new Point(11, 218);
            gbOptions.Name = "gbOptions";
            gbOptions.Size = new Size(297, 240);
            gbOptions.TabIndex = 2;
            gbOptions.TabStop = false;
            gbOptions.Text = " Optionen Einzellisten";
            // 
            // lblEinspruchsfrist
            // 
            lblEinspruchsfrist.AutoSize = true;
            lblEinspruchsfrist.Location = new Point(70, 218);
            lblEinspruchsfrist.Name = "lblEinspruchsfrist";
            lblEinspruchsfrist.Size = new Size(147, 13);
            lblEinspruchsfrist.TabIndex = 10;
            lblEinspruchsfrist.Text = "Minuten nach Druckzeitpunkt";
            // 
            // dtbEinspruchsfrist
            // 
            dtbEinspruchsfrist.Digit = 30;
            dtbEinspruchsfrist.Enabled = false;
            dtbEinspruchsfrist.Location = new Point(34, 215);
            dtbEinspruchsfrist.Name = "dtbEinspruchsfrist";
            dtbEinspruchsfrist.Size = new Size(30, 20);
            dtbEinspruchsfrist.TabIndex = 9;
            dtbEinspruchsfrist.Text = "30";
            dtbEinspruchsfrist.TextAlign = HorizontalAlignment.Right;
            dtbEinspruchsfrist.Value = 30;
            // 
            // cbPrintEinspruchsfrist
            // 
            cbPrintEinspruchsfrist.AutoSize = true;
            cbPrintEinspruchsfrist.Location = new Point(16, 201);
            cbPrintEinspruchsfrist.Name = "cbPrintEinspruchsfrist";
            cbPrintEinspruchsfrist.Size = new Size(213, 17);
            cbPrintEinspruchsfrist.TabIndex = 8;
            cbPrintEinspruchsfrist.Text = "Einspruchsfrist am Seitenende drucken:";
            cbPrintEinspruchsfrist.UseVisualStyleBackColor = true;
            cbPrintEinspruchsfrist.CheckedChanged += PrintEinspruchsfrist_CheckedChanged;
            // 
            // cbPrintRetransmission
            // 
            cbPrintRetransmission.Location = new Point(16, 176);
            cbPrintRetransmission.Name = "cbPrintRetransmission";
            cbPrintRetransmission.Size = new Size(184, 24);
            cbPrintRetransmission.TabIndex = 7;
            cbPrintRetransmission.Text = "Weitermeldung drucken";
            // 
            // cbPrintSNr
            // 
            cbPrintSNr.Checked = true;
            cbPrintSNr.CheckState = CheckState.Checked;
            cbPrintSNr.Location = new Point(16, 71);
            cbPrintSNr.Name = "cbPrintSNr";
            cbPrintSNr.Size = new Size(176, 16);
            cbPrintSNr.TabIndex = 2;
            cbPrintSNr.Text = "Startnummer drucken";
            // 
            // cbPrintExistingSeries
            // 
            cbPrintExistingSeries.Enabled = false;
            cbPrintExistingSeries.Location = new Point(40, 138);
            cbPrintExistingSeries.Name = "cbPrintExistingSeries";
            cbPrintExistingSeries.Size = new Size(168, 16);
            cbPrintExistingSeries.TabIndex = 5;
            cbPrintExistingSeries.Text = "vorhandene Serien drucken";
            // 
            // cbPrintPlaces
            // 
            cbPrintPlaces.Enabled = false;
            cbPrintPlaces.Location = new Point(16, 49);
            cbPrintPlaces.Name = "cbPrintPlaces";
            cbPrintPlaces.Size = new Size(184, 16);
            cbPrintPlaces.TabIndex = 1;
            cbPrintPlaces.Text = "Plazierung drucken";
            // 
            // cbStarterResults
            // 
            cbStarterResults.Checked = true;
            cbStarterResults.CheckState = CheckState.Checked;
            cbStarterResults.Location = new Point(16, 24);
            cbStarterResults.Name = "cbStarterResults";
            cbStarterResults.Size = new Size(203, 24);
            cbStarterResults.TabIndex = 0;
            cbStarterResults.Text = "Nur Starter mit Ergebnissen";
            // 
            // cbPrintExistingResults
            // 
            cbPrintExistingResults.Checked = true;
            cbPrintExistingResults.CheckState = CheckState.Checked;
            cbPrintExistingResults.Location = new Point(16, 91);
            cbPrintExistingResults.Name = "cbPrintExistingResults";
            cbPrintExistingResults.Size = new Size(192, 24);
            cbPrintExistingResults.TabIndex = 3;
            cbPrintExistingResults.Text = "vorhandene Ergebnisse drucken";
            // 
            // cbPrintPreresults
            // 
            cbPrintPreresults.Checked = true;
            cbPrintPreresults.CheckState = CheckState.Checked;
            cbPrintPreresults.Location = new Point(16, 154);
            cbPrintPreresults.Name = "cbPrintPreresults";
            cbPrintPreresults.Size = new Size(184, 24);
            cbPrintPreresults.TabIndex = 6;
            cbPrintPreresults.Text = "Vorergebnis drucken";
            cbPrintPreresults.CheckStateChanged += PrintPreresults_CheckedChanged;
            // 
            // cbPrintSeries
            // 
            cbPrintSeries.Location = new Point(16, 116);
            cbPrintSeries.Name = "cbPrintSeries";
            cbPrintSeries.Size = new Size(184, 20);
            cbPrintSeries.TabIndex = 4;
            cbPrintSeries.Text = "Felder für 10er-Serien drucken";
            cbPrintSeries.CheckedChanged += PrintSeries_CheckedChanged;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(lbContests);
            groupBox1.Controls.Add(bChoose);
            groupBox1.Location = new Point(11, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(573, 152);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Wettkampf-Auswahl";
            // 
            // lbContests
            // 
            lbContests.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbContests.BorderStyle = BorderStyle.FixedSingle;
            lbContests.CheckOnClick = true;
            lbContests.ColumnWidth = 80;
            lbContests.Location = new Point(12, 19);
            lbContests.MultiColumn = true;
            lbContests.Name = "lbContests";
            lbContests.Size = new Size(551, 92);
            lbContests.TabIndex = 0;
            lbContests.ThreeDCheckBoxes = true;
            // 
            // bChoose
            // 
            bChoose.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            bChoose.BackColor = Color.FromArgb(192, 255, 192);
            bChoose.FlatStyle = FlatStyle.Flat;
            bChoose.Location = new Point(12, 117);
            bChoose.Name = "bChoose";
            bChoose.Size = new Size(551, 24);
            bChoose.TabIndex = 1;
            bChoose.Text = "&Wettkampfauswahl";
            bChoose.UseVisualStyleBackColor = false;
            bChoose.Click += Commit_Click;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(rbSeparatePages);
            groupBox2.Controls.Add(rbContinuingPages);
            groupBox2.Location = new System.Drawing.Point(11, 566);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(573, 36);
            groupBox2.TabIndex = 6;
            groupBox2.TabStop = false;
            // 
            // rbSeparatePages
            // 
            rbSeparatePages.AutoSize = true;
            rbSeparatePages.Location = new System.Drawing.Point(206, 13);
            rbSeparatePages.Name = "rbSeparatePages";
            rbSeparatePages.Size = new System.Drawing.Size(235, 17);
            rbSeparatePages.TabIndex = 1;
            rbSeparatePages.Text = "Wettkämpfe immer auf neuer Seite beginnen";
            rbSeparatePages.UseVisualStyleBackColor = true;
            // 
            // rbContinuingPages
            // 
            rbContinuingPages.AutoSize = true;
            rbContinuingPages.Location = new System.Drawing.Point(11, 13);
            rbContinuingPages.Name = "rbContinuingPages";
            rbContinuingPages.Size = new System.Drawing.Size(178, 17);
            rbContinuingPages.TabIndex = 0;
            rbContinuingPages.Text = "Wettkämpfe fortlaufend drucken";
            rbContinuingPages.UseVisualStyleBackColor = true;
            // 
            // ResultListOverview
            // 
            AcceptButton = bPreviewPrint;
            AutoScaleBaseSize = new Size(5, 13);
            AutoSize = true;
            BackColor = Color.White;
            CancelButton = bCancel;
            ClientSize = new Size(735, 648);
            Controls.Add(groupBox2);
            Controls.Add(gbTeamSorting);
            Controls.Add(gbTeamOptions);
            Controls.Add(groupBox3);
            Controls.Add(gbSorting);
            Controls.Add(gbOptions);
            Controls.Add(groupBox1);
            Controls.Add(pHelp);
            Controls.Add(pButtons);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResultListOverview";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = " Ergebnislisten-Ausdruck";
            pButtons.ResumeLayout(false);
            pHelp.ResumeLayout(false);
            gbTeamSorting.ResumeLayout(false);
            gbTeamOptions.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            gbSorting.ResumeLayout(false);
            gbOptions.ResumeLayout(false);
            gbOptions.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region chooser
        /// <summary>
        /// Liest die über Wettkampfauswahl gewählten Wettkämpfe aus und übergibt sie an die globale Datenliste
        /// </summary>
        private void Commit_Click(object sender, System.EventArgs e)
        {
            // Replaces the working list with the chooser's result. Every returned contest is then
            // shown checked, so all of them print until the user unticks some.
            this.contests = contestChooser.GetContests();

            // Clearing first keeps the box matched to the new list instead of appending to earlier
            // picks.
            lbContests.Items.Clear();
            foreach (Contest c in contests)
            {
                lbContests.Items.Add(c, true);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the working list from the checked entries only, so unticked contests are
        /// neither printed nor saved. Every list item must be a Contest for the loop's cast to
        /// succeed.
        /// </summary>
        private void CreateContestList()
        {
            contests.Clear();
            foreach (Contest c in lbContests.CheckedItems)
            {
                contests.Add(c);
            }
        }

        private void Output_Click(object sender, System.EventArgs e)
        {
            // Settings are saved before validation, so choices persist even when the checks below
            // reject the request. The contests field is rebuilt from the checked list entries
            // first, so the saved contest codes match the current checkbox state.
            CreateContestList();
            SaveSettings();

            // The minutes are checked only when the period is requested. For example, a ticked box
            // with 0 stops here before any data is queried.
            if (cbPrintEinspruchsfrist.Checked && dtbEinspruchsfrist.Value <= 0)
            {
                MessageBox.Show(this, "Geben Sie bei den Minuten der Einspruchsfrist eine Zahl größer als 0 ein.", "Fehlerhafte Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Tests the list box rather than the field; the two agree here because
            // CreateContestList has just run.
            if (lbContests.CheckedItems.Count <= 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!!");
                return;
            }
            if (!cbSingle.Checked && !cbTeams.Checked)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Listen-Typ (Einzel/Mannschaft) ausgewählt!!");
                return;
            }
            #region Start Data gathering
            // The progress monitor advances one step per contest, matching the contests.Count
            // passed to Init.
            Monitor dialog = new Monitor();
            dialog.Init("Druckinhalte werden erstellt...", contests.Count, this);
            dialog.Show();
            ResultListPrint output = new ResultListPrint();
            // The options are read once, before the loop, so every contest in this run is rendered
            // with the same settings.
            int printoption = GetSinglePrintOption();
            bool printPlaces = GetSinglePrintPlaces();
            bool printSNr = cbPrintSNr.Checked;
            bool printExistingResults = cbPrintExistingResults.Checked;
            bool separatePages = rbSeparatePages.Checked;
            bool printRetransmission = cbPrintRetransmission.Checked;
            bool printTeamBoxes = cbPrintTeamBoxes.Checked;
            bool printTeamPreresults = cbPrintTeamPreresults.Checked;
            bool printTeamExistingResults = cbPrintTeamExistingResults.Checked;
            bool printTeamPlaces = GetTeamPrintPlaces();
            bool printTeamNr = cbPrintTeamNr.Checked;
            List<ResultListContest> dataset = new List<ResultListContest>();
            // Each contest adds its single list before its team list, so the dataset interleaves
            // them: A single, A team, B single, B team. A query that returns null or no rows adds
            // no entry for that list type.
            foreach (Contest contest in contests)
            {
                if (cbSingle.Checked)
                {
                    // A null or empty clause means result sorting, which selects the
                    // result-ordered query instead of a custom ordering.
                    string clause = GetSingleOrder();
                    List<Starter2> starterDataset;
                    if (clause == null || clause.Length == 0)
                    {
                        starterDataset = db.DB_Starter.GetStartsOrderedByResult(contest.CON_ID, !cbStarterResults.Checked, true, true, true, false, false, false, false, false);
                    }
                    else
                    {
                        starterDataset = db.DB_Starter.GetStartsOrderedByClause(contest.CON_ID, !cbStarterResults.Checked, true, true, true, clause);
                    }
                    if (starterDataset != null && starterDataset.Count > 0)
                    {
                        ResultListContest resultContest = new ResultListContest();
                        // List_Type 0 marks a starter list; the team entries below use 1.
                        resultContest.List_Type = 0;
                        resultContest.StarterList = starterDataset;
                        // The heading joins code and label with one space; for example, code "A1"
                        // and label "Air rifle" give "A1 Air rifle".
                        resultContest.Contest = contest.Code + " " + contest.Label;
                        dataset.Add(resultContest);
                    }
                }
                if (cbTeams.Checked)
                {
                    // GetTeamOrder returns null for result sorting, which selects the
                    // result-ordered team query.
                    string clause = GetTeamOrder();
                    List<Team> teamDataset;
                    if (clause == null || clause.Length == 0)
                    {
                        teamDataset = db.DB_Teams.GetTeamsOrderedByResult(contest.CON_ID, false, cbPrintTeamResult.Checked, false, false, false, false);
                    }
                    else
                    {
                        teamDataset = db.DB_Teams.GetTeamsOrderedByClause(contest.CON_ID, !cbPrintTeamResult.Checked, false, clause);
                    }
                    if (teamDataset != null && teamDataset.Count > 0)
                    {
                        ResultListContest resultContest = new ResultListContest();
                        resultContest.List_Type = 1;
                        resultContest.TeamList = teamDataset;
                        resultContest.Contest = contest.Code + " " + contest.Label;
                        dataset.Add(resultContest);
                    }
                }
                dialog.PerformStep();
            }
            dialog.Finish();
            dialog.Dispose();
            // Reached when every contest returned no starters and no teams; the printer object is
            // disposed before leaving.
            if (dataset.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es konnten keine Daten zum drucken gefunden werden!");
                output.Dispose();
                return;
            }
            #endregion
            string printEinspruchsfrist = "";
            if (cbPrintEinspruchsfrist.Checked)
            {
                // The end time is the current time plus the entered minutes, shown as hours
                // without a leading zero and two-digit minutes. For example, 14:50 plus 30 gives
                // "15:20", and 23:45 plus 30 gives "0:15" with no date. The text stays empty when
                // the option is off.
                printEinspruchsfrist = "Die Einspruchsfrist endet um " + DateTime.Now.AddMinutes(dtbEinspruchsfrist.Value).ToString("H:mm") + " Uhr";
            }

            // Both output buttons share this handler, so the sender's control name decides between
            // preview and direct printing.
            if (((Button)sender).Name.CompareTo("bPreviewPrint") == 0)
            {
                output.PreviewWriteOut(dataset, printoption, printPlaces, printSNr, printExistingResults, printTeamPlaces, printTeamNr, printTeamExistingResults, printTeamPreresults, printTeamBoxes, separatePages, printRetransmission, printEinspruchsfrist);
            }
            else
            {
                output.WriteOut(dataset, printoption, printPlaces, printSNr, printExistingResults, printTeamPlaces, printTeamNr, printTeamExistingResults, printTeamPreresults, printTeamBoxes, separatePages, printRetransmission, printEinspruchsfrist);
            }
            // The list is cleared and the printer object disposed once output returns.
            dataset.Clear();
            output.Dispose();
        }

        /// <summary>
        /// Returns a raw ORDER BY fragment that is passed unchanged to GetStartsOrderedByClause.
        /// Null, returned for result sorting or when neither other button is checked, sends
        /// Output_Click to the result-ordered query.
        /// </summary>
        private string GetSingleOrder()
        {
            if (rbName.Checked)
            {
                return "ORDER BY p.name, p.firstname";
            }
            if (rbSNr.Checked)
            {
                return "ORDER BY s.SID";
            }
            return null;
        }

        /// <summary>
        /// Places print exactly when cbPrintPlaces is ticked. That box stays disabled and mirrors
        /// rbPlace, so places appear only with result sorting.
        /// </summary>
        private bool GetSinglePrintPlaces()
        {
            if (cbPrintPlaces.Checked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the checkboxes to a content code, with preresults taking priority: 0 preresults, 1
        /// series fields with existing series, 2 series fields, 3 results only. For example,
        /// preresults off with series and existing series on yields 1. The change handlers keep
        /// preresults and series from both being ticked.
        /// </summary>
        private int GetSinglePrintOption()
        {
            if (cbPrintPreresults.Checked)
            {
                //Vorergebnisse
                return 0;
            }
            if (cbPrintSeries.Checked && cbPrintExistingSeries.Checked)
            {
                //vorhandene Serien oder Ergebnisse
                return 1;
            }
            if (cbPrintSeries.Checked)
            {
                //Serien oder Ergebnisse
                return 2;
            }
            //Ergebnisse
            return 3;
        }

        /// <summary>
        /// Builds the team ORDER BY from DB_Teams column names: club then number for name sorting,
        /// team id otherwise. Null for result sorting selects the result-ordered query. rbTeamNo
        /// and the case with no button checked both reach the last line.
        /// </summary>
        private string GetTeamOrder()
        {
            if (rbTeamName.Checked)
            {
                return "ORDER BY " + DB_Teams.TeamColumn.CLUB + ", " + DB_Teams.TeamColumn.NUM;
            }
            if (rbTeamResult.Checked)
            {
                return null; 
            }
            return "ORDER BY " + DB_Teams.TeamColumn.TID;
        }

        /// <summary>
        /// The team counterpart of GetSinglePrintPlaces; cbPrintTeamPlaces is disabled and follows
        /// rbTeamResult.
        /// </summary>
        private bool GetTeamPrintPlaces()
        {
            if (cbPrintTeamPlaces.Checked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the disabled places box equal to the result-sort choice, so choosing name or
        /// number sorting turns place printing off.
        /// </summary>
        private void Place_CheckedChanged(object sender, System.EventArgs e)
        {
            cbPrintPlaces.Checked = rbPlace.Checked;
        }

        private void TeamResult_CheckedChanged(object sender, System.EventArgs e)
        {
            cbPrintTeamPlaces.Checked = rbTeamResult.Checked;
        }

        /// <summary>
        /// Existing series are offered only while series fields are on. Turning series off clears
        /// existing series, and turning series on clears preresults, so at most one content mode
        /// stays ticked.
        /// </summary>
        private void PrintSeries_CheckedChanged(object sender, System.EventArgs e)
        {
            cbPrintExistingSeries.Enabled = cbPrintSeries.Checked;
            if (cbPrintSeries.Checked == false)
            {
                cbPrintExistingSeries.Checked = false;
            }
            else
            {
                cbPrintPreresults.Checked = false;
            }
        }

        /// <summary>
        /// Reacts only to ticking. Clearing series then triggers PrintSeries_CheckedChanged, which
        /// disables and clears existing series. The constructor calls this twice; by the second
        /// call the state has already settled.
        /// </summary>
        private void PrintPreresults_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbPrintPreresults.Checked)
            {
                cbPrintSeries.Checked = false;
            }
        }


        /// <summary>
        /// Saves every option under a fixed key. The Einspruchsfrist minutes are stored as raw
        /// text, and each radio group as a code: 1 result, 2 name, 3 number. Only rbContinuingPages
        /// is stored; separate pages is derived from it on load.
        /// </summary>
        private void SaveSettings()
        {
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbSingle", cbSingle.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbTeams", cbTeams.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbStarterResults", cbStarterResults.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintPlaces", cbPrintPlaces.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintSNr", cbPrintSNr.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintExistingResults", cbPrintExistingResults.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintSeries", cbPrintSeries.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintExistingSeries", cbPrintExistingSeries.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintPreresults", cbPrintPreresults.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintRetransmission", cbPrintRetransmission.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintTeamResult", cbPrintTeamResult.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintTeamPlaces", cbPrintTeamPlaces.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintTeamNr", cbPrintTeamNr.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintTeamExistingResults", cbPrintTeamExistingResults.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintTeamBoxes", cbPrintTeamBoxes.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_cbPrintTeamPreresults", cbPrintTeamPreresults.Checked);
            db.DBAccess.Settings.SetBoolean("resultListPrint_rbContinuingPages", rbContinuingPages.Checked);
            db.DBAccess.Settings.SetString("ResultBookDialog_EinspruchsfristMinutes", dtbEinspruchsfrist.Text);
            db.DBAccess.Settings.SetBoolean("ResultBookDialog_Einspruchsfrist", cbPrintEinspruchsfrist.Checked);

            if (rbPlace.Checked)
            {
                db.DBAccess.Settings.SetInt("resultListPrint_singleSorting", 1);
            }
            else if (rbName.Checked)
            {
                db.DBAccess.Settings.SetInt("resultListPrint_singleSorting", 2);
            }
            else
            {
                db.DBAccess.Settings.SetInt("resultListPrint_singleSorting", 3);
            }
            if (rbTeamResult.Checked)
            {
                db.DBAccess.Settings.SetInt("resultListPrint_teamSorting", 1);
            }
            else if (rbTeamName.Checked)
            {
                db.DBAccess.Settings.SetInt("resultListPrint_teamSorting", 2);
            }
            else
            {
                db.DBAccess.Settings.SetInt("resultListPrint_teamSorting", 3);
            }
            // Contest codes are joined with '#', so codes A and B become "A#B"; an empty list
            // stores an empty string.
            db.DBAccess.Settings.SetString("resultListPrint_contests", String.Join("#", this.contests.Select(c => c.Code).ToList()));
        }

        /// <summary>
        /// Each assignment that changes a value fires its handler, so the order of these lines
        /// affects the final state. The explicit defaults apply when a key is absent.
        /// </summary>
        private void LoadSettings()
        {
            cbSingle.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbSingle", true);
            cbTeams.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbTeams");
            cbStarterResults.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbStarterResults");
            cbPrintPlaces.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintPlaces");
            cbPrintSNr.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintSNr", true);
            cbPrintExistingResults.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintExistingResults", true);
            cbPrintSeries.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintSeries");
            cbPrintExistingSeries.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintExistingSeries");
            cbPrintPreresults.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintPreresults", true);
            cbPrintRetransmission.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintRetransmission", true);
            cbPrintTeamResult.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintTeamResult");
            cbPrintTeamPlaces.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintTeamPlaces");
            cbPrintTeamNr.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintTeamNr", true);
            cbPrintTeamExistingResults.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintTeamExistingResults", true);
            cbPrintTeamBoxes.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintTeamBoxes", true);
            cbPrintTeamPreresults.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_cbPrintTeamPreresults", true);
            dtbEinspruchsfrist.Text = db.DBAccess.Settings.GetString("ResultBookDialog_EinspruchsfristMinutes", "30");
            cbPrintEinspruchsfrist.Checked = db.DBAccess.Settings.GetBoolean("ResultBookDialog_Einspruchsfrist");
            // Setting rbContinuingPages to false alone would leave neither radio button checked,
            // so separate pages is selected explicitly.
            rbContinuingPages.Checked = db.DBAccess.Settings.GetBoolean("resultListPrint_rbContinuingPages", true);
            if (rbContinuingPages.Checked == false)
            {
                rbSeparatePages.Checked = true;
            }
            // Unknown stored codes fall back to result sorting, the same choice as the default 1.
            int sorting = db.DBAccess.Settings.GetInt("resultListPrint_singleSorting", 1);
            switch (sorting)
            {
                case 1:
                    rbPlace.Checked = true;
                    break;
                case 2:
                    rbName.Checked = true;
                    break;
                case 3:
                    rbSNr.Checked = true;
                    break;
                default:
                    rbPlace.Checked = true;
                    break;
            }
            sorting = db.DBAccess.Settings.GetInt("resultListPrint_teamSorting", 1);
            switch (sorting)
            {
                case 1:
                    rbTeamResult.Checked = true;
                    break;
                case 2:
                    rbTeamName.Checked = true;
                    break;
                case 3:
                    rbTeamNo.Checked = true;
                    break;
                default:
                    rbTeamResult.Checked = true;
                    break;
            }
            // Restores the list from the '#'-joined codes. An empty setting splits into one empty
            // piece, which the length check skips. Restored entries are all checked, while the
            // contests field stays empty until CreateContestList or Commit_Click fills it.
            lbContests.Items.Clear();
            string[] contests = db.DBAccess.Settings.GetString("resultListPrint_contests", "").Split('#');
            foreach (string code in contests)
            {
                if (code.Length > 0)
                {
                    this.lbContests.Items.Add(controls.ContestControl.Get(code), true);
                }
            }
        }

        /// <summary>
        /// The minutes field is editable only while the Einspruchsfrist option is ticked.
        /// </summary>
        private void PrintEinspruchsfrist_CheckedChanged(object sender, EventArgs e)
        {
            if(cbPrintEinspruchsfrist.Checked)
            {
                dtbEinspruchsfrist.Enabled = true;
            }
            else
            {
                dtbEinspruchsfrist.Enabled = false;
            }
        }
        /// <summary>
        /// Disabling a group box disables every control inside it, so the single-list options and
        /// sorting are greyed out together.
        /// </summary>
        private void Single_CheckedChanged(object sender, EventArgs e)
        {
            if(cbSingle.Checked)
            {
                gbOptions.Enabled = true;
                gbSorting.Enabled = true;
            }
            else
            {
                gbOptions.Enabled = false;
                gbSorting.Enabled = false;
            }
        }
        /// <summary>
        /// Same as Single_CheckedChanged for the team options and team sorting groups.
        /// </summary>
        private void Teams_CheckedChanged(object sender, EventArgs e)
        {
            if(cbTeams.Checked)
            {
                gbTeamOptions.Enabled = true;
                gbTeamSorting.Enabled = true;
            }
            else
            {
                gbTeamSorting.Enabled = false;
                gbTeamOptions.Enabled = false;
            }
        }
    }
}
