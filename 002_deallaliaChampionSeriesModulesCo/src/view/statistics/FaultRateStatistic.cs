/*
 * Builds a form that lists fault statistics for the chosen evaluations in a grid and leaves
 * printing to a print helper. Show_Click passes the four checkbox states to faultRatePrint.Init,
 * refills the shared table from the DB_Statistics query of each checked evaluation, and enables
 * preview and print only when the helper reports at least one page. Preview and print go through a
 * StatisticPages object that the constructor builds from the helper's page-count and page-building
 * methods, so Show_Click has to run before either button can be used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data.statistics;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.FaultRateStatistic;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.statistics
{
    /// <summary>
    /// Ausfallstatistik: Starts ohne Ergebnis je Disziplin und je Verein, dazu die Starterlisten
    /// (DB_Statistics), mit Druck und Vorschau über FaultRateStatisticPrint.
    /// </summary>
    public class FaultRateStatistic : Form
    {
        private readonly FaultRateStatisticPrint faultRatePrint = new FaultRateStatisticPrint();
        private readonly StatisticPages pages;
        /// <summary>
        /// All six columns are strings, so counts are stored as text and the rate carries its
        /// percent sign; starter-list rows leave the last three cells empty.
        /// </summary>
        private readonly DataTable table = new DataTable("Ausfallstatistik");

        private GroupBox gbSelect;
        private CheckBox cbDisciplines;
        private CheckBox cbClubs;
        private CheckBox cbClubStarters;
        private CheckBox cbDisciplineStarters;
        private Button btShow;
        private Button btPreview;
        private Button btPrint;
        private Button btClose;
        private DataGridView dgFaults;

        public FaultRateStatistic()
        {
            InitializeComponent();

            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            btShow.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            table.Columns.Add("Auswertung", typeof(string));
            table.Columns.Add("Bezeichnung", typeof(string));
            table.Columns.Add("Starter", typeof(string));
            table.Columns.Add("angetreten", typeof(string));
            table.Columns.Add("nicht angetr.", typeof(string));
            table.Columns.Add("Ausfallquote", typeof(string));
            dgFaults.DataSource = table;

            // Method groups are passed rather than their results, so StatisticPages can call into
            // faultRatePrint later, after Show_Click has initialised it.
            pages = new StatisticPages("Ausfallstatistik", faultRatePrint.GetPageCount, faultRatePrint.BuildPrintPage);
        }

        /// <summary>
        /// Die angezeigten Zeilen der gewählten Auswertungen.
        /// </summary>
        public DataTable FaultData => table;

        public void Show_Click(object sender, EventArgs e)
        {
            faultRatePrint.Init(cbDisciplines.Checked, cbClubs.Checked, cbClubStarters.Checked, cbDisciplineStarters.Checked);

            // Clearing first makes repeated clicks replace the grid; sections are then appended in
            // the fixed order disciplines, clubs, club starters, discipline starters.
            table.Rows.Clear();
            if (cbDisciplines.Checked)
            {
                AddRows("Disziplin", DB_Statistics.GetFaultDisciplineStatistic());
            }
            if (cbClubs.Checked)
            {
                AddRows("Verein", DB_Statistics.GetFaultClubStatistic());
            }
            if (cbClubStarters.Checked)
            {
                AddRows("Starter nach Verein", DB_Statistics.GetFaultClubStarterList());
            }
            if (cbDisciplineStarters.Checked)
            {
                AddRows("Starter nach Disziplin", DB_Statistics.GetFaultDisciplineStarterList());
            }

            // Both buttons start disabled in InitializeComponent, and a later click whose
            // selection yields zero pages disables them again.
            bool hasPages = faultRatePrint.GetPageCount() > 0;
            btPreview.Enabled = hasPages;
            btPrint.Enabled = hasPages;
        }

        /// <summary>
        /// Example: an entry with TotalCount 10, PresentCount 8, FaultCount 2 and FaultRate 20
        /// becomes the cells "10", "8", "2", "20 %".
        /// </summary>
        private void AddRows(string valuation, List<FaultRateEntry> entries)
        {
            foreach (FaultRateEntry entry in entries)
            {
                table.Rows.Add(valuation, entry.Label, entry.TotalCount.ToString(), entry.PresentCount.ToString(), entry.FaultCount.ToString(), entry.FaultRate + " %");
            }
        }

        private void AddRows(string valuation, List<Starter2> starters)
        {
            foreach (Starter2 starter in starters)
            {
                // A starter without a contest gets an empty cell; in these rows the Starter column
                // holds contest code and label, not a count, and the club label follows the name
                // in brackets.
                string contest = starter.Contest != null ? starter.Contest.Code + " " + starter.Contest.Label : "";
                table.Rows.Add(valuation, starter.Name + " (" + starter.Club.Label + ")", contest, "", "", "");
            }
        }

        private void Preview_Click(object sender, EventArgs e)
        {
            pages.Preview(this);
        }

        private void Print_Click(object sender, EventArgs e)
        {
            pages.Print(this);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The StatisticPages object and the table belong to this form and are released only on an
        /// explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pages.Dispose();
                table.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gbSelect = new GroupBox();
            cbDisciplines = new CheckBox();
            cbClubs = new CheckBox();
            cbClubStarters = new CheckBox();
            cbDisciplineStarters = new CheckBox();
            btShow = new Button();
            btPreview = new Button();
            btPrint = new Button();
            btClose = new Button();
            dgFaults = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)dgFaults).BeginInit();
            SuspendLayout();
            // 
            // gbSelect
            // 
            gbSelect.Location = new Point(8, 8);
            gbSelect.Size = new Size(200, 124);
            gbSelect.Text = "Auswertungen";
            cbDisciplines.Checked = true;
            cbDisciplines.Location = new Point(10, 20);
            cbDisciplines.Size = new Size(180, 20);
            cbDisciplines.Text = "nach Disziplinen";
            cbClubs.Checked = true;
            cbClubs.Location = new Point(10, 44);
            cbClubs.Size = new Size(180, 20);
            cbClubs.Text = "nach Vereinen";
            cbClubStarters.Location = new Point(10, 68);
            cbClubStarters.Size = new Size(180, 20);
            cbClubStarters.Text = "Starterliste nach Vereinen";
            cbDisciplineStarters.Location = new Point(10, 92);
            cbDisciplineStarters.Size = new Size(180, 20);
            cbDisciplineStarters.Text = "Starterliste nach Disziplinen";
            gbSelect.Controls.Add(cbDisciplines);
            gbSelect.Controls.Add(cbClubs);
            gbSelect.Controls.Add(cbClubStarters);
            gbSelect.Controls.Add(cbDisciplineStarters);
            // 
            // Buttons
            // 
            SetButton(btShow, "&Anzeigen", 140, Show_Click);
            SetButton(btPreview, "&Vorschau", 170, Preview_Click);
            SetButton(btPrint, "&Drucken", 200, Print_Click);
            SetButton(btClose, "S&chließen", 230, Close_Click);
            btPreview.Enabled = false;
            btPrint.Enabled = false;
            // 
            // dgFaults
            // 
            dgFaults.AllowUserToAddRows = false;
            dgFaults.AllowUserToDeleteRows = false;
            dgFaults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgFaults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgFaults.BackgroundColor = Color.White;
            dgFaults.Location = new Point(216, 8);
            dgFaults.Name = "dgFaults";
            dgFaults.ReadOnly = true;
            dgFaults.RowHeadersVisible = false;
            dgFaults.Size = new Size(560, 420);
            // 
            // FaultRateStatistic
            // 
            ClientSize = new Size(784, 436);
            Controls.Add(gbSelect);
            Controls.Add(btShow);
            Controls.Add(btPreview);
            Controls.Add(btPrint);
            Controls.Add(btClose);
            Controls.Add(dgFaults);
            MinimizeBox = false;
            Name = "FaultRateStatistic";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ausfallstatistik";
            ((System.ComponentModel.ISupportInitialize)dgFaults).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Places every button in one column at x 8; callers pass y values 30 apart, which leaves 4
        /// pixels between the 26-pixel buttons.
        /// </summary>
        private void SetButton(Button button, string text, int y, EventHandler click)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.Location = new Point(8, y);
            button.Size = new Size(200, 26);
            button.Text = text;
            button.Click += click;
        }
    }
}
