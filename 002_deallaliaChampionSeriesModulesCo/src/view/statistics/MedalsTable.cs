/*
 * Shows a medal table per club for the selected rankings and offers preview and print through a
 * StatisticPages object built from the print helper's methods. Show_Click hands the three checkbox
 * states to medalsTablePrint.Init. It then reads the helper's single, team and youth lists into
 * the shared table, and enables preview and print only when the helper reports at least one page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.MedalsTable;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.statistics
{
    /// <summary>
    /// Medaillenspiegel (Einzel, Mannschaft, Jugend) nach Vereinen aus den Ergebnissen
    /// (DB_Statistics über MedalsTablePrint), mit Druck und Vorschau.
    /// </summary>
    public class MedalsTable : Form
    {
        private readonly MedalsTablePrint medalsTablePrint = new MedalsTablePrint();
        private readonly StatisticPages pages;
        private readonly DataTable table = new DataTable("Medaillenspiegel");

        private GroupBox gbSelect;
        private CheckBox cbSingle;
        private CheckBox cbTeam;
        private CheckBox cbYouth;
        private Button btShow;
        private Button btPreview;
        private Button btPrint;
        private Button btClose;
        private DataGridView dgMedals;

        public MedalsTable()
        {
            InitializeComponent();

            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            btShow.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            table.Columns.Add("Wertung", typeof(string));
            table.Columns.Add("Verein", typeof(string));
            table.Columns.Add("Gold", typeof(int));
            table.Columns.Add("Silber", typeof(int));
            table.Columns.Add("Bronze", typeof(int));
            table.Columns.Add("Gesamt", typeof(int));
            dgMedals.DataSource = table;

            // Method groups let StatisticPages call medalsTablePrint later, after Show_Click has
            // initialised it.
            pages = new StatisticPages("Medaillenspiegel", medalsTablePrint.GetPageCount, medalsTablePrint.BuildMedalStatisticPage);
        }

        /// <summary>
        /// Die angezeigte Wertung: je Verein und Wertung eine Zeile.
        /// </summary>
        public DataTable MedalData => table;

        /// <summary>
        /// Liest die gewählten Wertungen neu und zeigt sie an.
        /// </summary>
        public void Show_Click(object sender, EventArgs e)
        {
            medalsTablePrint.Init(cbSingle.Checked, cbTeam.Checked, cbYouth.Checked);

            // All three lists are added whatever the checkboxes say; the selection reaches them
            // only through Init. Each block is tagged with its ranking in the first column.
            table.Rows.Clear();
            AddRows("Einzel", medalsTablePrint.GetSingleList());
            AddRows("Mannschaft", medalsTablePrint.GetTeamList());
            AddRows("Jugend", medalsTablePrint.GetYouthList());

            // Preview and print start disabled and are enabled only once Show_Click yields pages;
            // a later click that yields none disables them again.
            bool hasPages = medalsTablePrint.GetPageCount() > 0;
            btPreview.Enabled = hasPages;
            btPrint.Enabled = hasPages;
        }

        private void AddRows(string valuation, List<MedalTableEntry> entries)
        {
            foreach (MedalTableEntry entry in entries)
            {
                // Gold, silver, bronze and the total are copied as given; MedalCount is not
                // recomputed here from the three medal counts.
                table.Rows.Add(valuation, entry.Clubname, entry.Gold, entry.Silver, entry.Bronze, entry.MedalCount);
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

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The StatisticPages object and the table belong to this form and are released
                // only on an explicit dispose.
                pages.Dispose();
                table.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gbSelect = new GroupBox();
            cbSingle = new CheckBox();
            cbTeam = new CheckBox();
            cbYouth = new CheckBox();
            btShow = new Button();
            btPreview = new Button();
            btPrint = new Button();
            btClose = new Button();
            dgMedals = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)dgMedals).BeginInit();
            SuspendLayout();
            // 
            // gbSelect
            // 
            gbSelect.Location = new Point(8, 8);
            gbSelect.Size = new Size(170, 100);
            gbSelect.Text = "Wertungen";
            cbSingle.Checked = true;
            cbSingle.Location = new Point(10, 20);
            cbSingle.Size = new Size(150, 20);
            cbSingle.Text = "Einzel";
            cbTeam.Checked = true;
            cbTeam.Location = new Point(10, 44);
            cbTeam.Size = new Size(150, 20);
            cbTeam.Text = "Mannschaft";
            cbYouth.Location = new Point(10, 68);
            cbYouth.Size = new Size(150, 20);
            cbYouth.Text = "Jugend";
            gbSelect.Controls.Add(cbSingle);
            gbSelect.Controls.Add(cbTeam);
            gbSelect.Controls.Add(cbYouth);
            // 
            // Buttons
            // 
            SetButton(btShow, "&Anzeigen", 116, Show_Click);
            SetButton(btPreview, "&Vorschau", 146, Preview_Click);
            SetButton(btPrint, "&Drucken", 176, Print_Click);
            SetButton(btClose, "S&chließen", 206, Close_Click);
            btPreview.Enabled = false;
            btPrint.Enabled = false;
            // 
            // dgMedals
            // 
            dgMedals.AllowUserToAddRows = false;
            dgMedals.AllowUserToDeleteRows = false;
            dgMedals.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgMedals.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgMedals.BackgroundColor = Color.White;
            dgMedals.Location = new Point(186, 8);
            dgMedals.Name = "dgMedals";
            dgMedals.ReadOnly = true;
            dgMedals.RowHeadersVisible = false;
            dgMedals.Size = new Size(490, 400);
            // 
            // MedalsTable
            // 
            ClientSize = new Size(684, 416);
            Controls.Add(gbSelect);
            Controls.Add(btShow);
            Controls.Add(btPreview);
            Controls.Add(btPrint);
            Controls.Add(btClose);
            Controls.Add(dgMedals);
            MinimizeBox = false;
            Name = "MedalsTable";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Medaillenspiegel";
            ((System.ComponentModel.ISupportInitialize)dgMedals).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Lines the buttons up under the 170-wide selection box at x 8; callers space the y values
        /// 30 apart.
        /// </summary>
        private void SetButton(Button button, string text, int y, EventHandler click)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.Location = new Point(8, y);
            button.Size = new Size(170, 26);
            button.Text = text;
            button.Click += click;
        }
    }
}
