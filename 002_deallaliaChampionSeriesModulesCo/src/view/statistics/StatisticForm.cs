/*
 * A dialog that shows start statistics as a table above a chart and can print them and save, load
 * or delete named filter presets. The radio buttons set the integer mode through their Tag, Choose
 * fills the filter list for that mode from a chooser dialog, and Show_Click passes mode, that
 * list, a type code built from the checkboxes and the hide flag to StartsStatistic.LoadStatistic.
 * The chart then draws the same DataSource. Presets are cached in savedSettings, read from
 * Settings.CS_Statistics at construction and re-read after each insert or delete, and the name
 * check and both pickers read that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Linq;

using de.allalia.ChampionSeries.Libraries;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using de.allalia.Framework.Components.Forms;
using de.allalia.Libraries.Components.Charts;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.statistics
{
    using Settings = de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
	/// <summary>
	/// Zusammenfassung für StatisticForm.
	/// </summary>
	public class StatisticForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds null as assigned here, so the null check in Dispose skips it.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        private GroupBox gbSearch;
        private CheckBox cbStarter;
        private CheckBox cbTeams;
        private GroupBox gbFilter;
        private RadioButton rbDisz;
        private RadioButton rbClasses;
        private RadioButton rbContest;
        private RadioButton rbTotal;
        private Button btChoose;
        private Button btShowStatistics;
        private Button btClose;
        private Panel pControl;
        private Panel pRight;
        private Panel pChart;
        private Panel pContent;
        private GroupBox gbPrint;
        private Button btPrint;
        private Button btPrintPreview;
        private CheckBox cbChart;
        private CheckBox cbHide;

        /// <summary>
        /// Builds the statistic table; its DataSource feeds the chart, the printed table and the
        /// column count used when printing.
        /// </summary>
        private readonly StartsStatistic _starts_stat = new StartsStatistic();
        /// <summary>
        /// Draws the chart from the statistic's DataSource on screen, and PrintDocument_PrintPage
        /// also paints it onto the printed page.
        /// </summary>
        private readonly ChartControl _chart_control = new ChartControl();
        private Button btLoadStatistics;
        private Button btSaveStatistics;
        private Button btDeleteStatistics;
        private GroupBox gbManageStatistics;


        /// <summary>
        /// Grouping code read by Show_Click: 0 disciplines, 1 classes, 2 contests, 3 total. It
        /// starts at 3 to match rbTotal, which the designer checks.
        /// </summary>
        private int mode = 3;
        /// <summary>
        /// Cached presets; the duplicate-name check and the load and delete pickers all read this
        /// list, so it is reloaded after each database change.
        /// </summary>
        private List<StatisticSetting> savedSettings;
        /// <summary>
        /// Each mode keeps its own filter list, and the lists survive mode switches; Show_Click and
        /// SaveStatistics use only the list for the current mode.
        /// </summary>
        private List<Discipline> filteredDisciplines = new List<Discipline>();
        /// <summary>
        /// Typed as object because LoadStatistics fills it with the stored code strings.
        /// </summary>
        private List<object> filteredClasses = new List<object>();
        private List<Contest>filteredContests = new List<Contest>();

        public StatisticForm()
        {
            InitializeComponent();

            //
            // Farben
            //
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            // Liste
            btChoose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            // Print
            btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btPrintPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            // Buttons
            btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btShowStatistics.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btSaveStatistics.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btLoadStatistics.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btDeleteStatistics.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // Both child controls fill their panels, so pContent shows the table and pChart shows
            // the chart.
            _starts_stat.Dock = DockStyle.Fill;
            pContent.Controls.Add(_starts_stat);
            _chart_control.Dock = DockStyle.Fill;
            pChart.Controls.Add(_chart_control);
            _chart_control.Size = pChart.Size;

            // Rb_CheckedChanged casts Tag back to int to get the mode, so these values must match
            // the cases in Show_Click.
            rbDisz.Tag		= 0;
            rbClasses.Tag	= 1;
            rbContest.Tag	= 2;
            rbTotal.Tag		= 3;

            // Presets are read once here and cached; later changes reload them.
            savedSettings = Settings.CS_Statistics.GetSettings();

            // Calls the handlers directly with a null sender, which neither reads. This disables
            // Choose because rbTotal starts checked, then shows the total statistic at once.
            Total_CheckedChanged(null, null);
            Show_Click(null, null);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatisticForm));
            this.btShowStatistics = new System.Windows.Forms.Button();
            this.pControl = new System.Windows.Forms.Panel();
            this.gbManageStatistics = new System.Windows.Forms.GroupBox();
            this.btSaveStatistics = new System.Windows.Forms.Button();
            this.btLoadStatistics = new System.Windows.Forms.Button();
            this.btDeleteStatistics = new System.Windows.Forms.Button();
            this.gbPrint = new System.Windows.Forms.GroupBox();
            this.cbChart = new System.Windows.Forms.CheckBox();
            this.btPrintPreview = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.rbTotal = new System.Windows.Forms.RadioButton();
            this.rbContest = new System.Windows.Forms.RadioButton();
            this.rbClasses = new System.Windows.Forms.RadioButton();
            this.btChoose = new System.Windows.Forms.Button();
            this.rbDisz = new System.Windows.Forms.RadioButton();
            this.gbSearch = new System.Windows.Forms.GroupBox();
            this.cbHide = new System.Windows.Forms.CheckBox();
            this.cbTeams = new System.Windows.Forms.CheckBox();
            this.cbStarter = new System.Windows.Forms.CheckBox();
            this.pContent = new System.Windows.Forms.Panel();
            this.pChart = new System.Windows.Forms.Panel();
            this.pRight = new System.Windows.Forms.Panel();
            this.pControl.SuspendLayout();
            this.gbManageStatistics.SuspendLayout();
            this.gbPrint.SuspendLayout();
            this.gbFilter.SuspendLayout();
            this.gbSearch.SuspendLayout();
            this.pRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // btShowStatistics
            // 
            this.btShowStatistics.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btShowStatistics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btShowStatistics.Location = new System.Drawing.Point(16, 262);
            this.btShowStatistics.Name = "btShowStatistics";
            this.btShowStatistics.Size = new System.Drawing.Size(185, 24);
            this.btShowStatistics.TabIndex = 0;
            this.btShowStatistics.Text = "Statistik &anzeigen";
            this.btShowStatistics.UseVisualStyleBackColor = false;
            this.btShowStatistics.Click += new System.EventHandler(this.Show_Click);
            // 
            // pControl
            // 
            this.pControl.BackColor = System.Drawing.Color.White;
            this.pControl.Controls.Add(this.gbManageStatistics);
            this.pControl.Controls.Add(this.gbPrint);
            this.pControl.Controls.Add(this.btClose);
            this.pControl.Controls.Add(this.gbFilter);
            this.pControl.Controls.Add(this.gbSearch);
            this.pControl.Controls.Add(this.btShowStatistics);
            this.pControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.pControl.Location = new System.Drawing.Point(0, 0);
            this.pControl.Name = "pControl";
            this.pControl.Size = new System.Drawing.Size(216, 539);
            this.pControl.TabIndex = 1;
            //
            // btLoadStatistics
            //
            this.btLoadStatistics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btLoadStatistics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLoadStatistics.Location = new System.Drawing.Point(103, 19);
            this.btLoadStatistics.Name = "btLoadStatistics";
            this.btLoadStatistics.Size = new System.Drawing.Size(90, 24);
            this.btLoadStatistics.TabIndex = 0;
            this.btLoadStatistics.Text = "&Laden";
            this.btLoadStatistics.UseVisualStyleBackColor = false;
            this.btLoadStatistics.Click += new System.EventHandler(this.LoadStatistics);
            //
            // btSaveStatistics
            //
            this.btSaveStatistics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btSaveStatistics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSaveStatistics.Location = new System.Drawing.Point(8, 19);
            this.btSaveStatistics.Name = "btSaveStatistics";
            this.btSaveStatistics.Size = new System.Drawing.Size(90, 24);
            this.btSaveStatistics.TabIndex = 0;
            this.btSaveStatistics.Text = "&Speichern";
            this.btSaveStatistics.UseVisualStyleBackColor = false;
            this.btSaveStatistics.Click += new System.EventHandler(this.SaveStatistics);
            //
            // btDeleteStatistics
            //
            this.btDeleteStatistics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btDeleteStatistics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteStatistics.Location = new System.Drawing.Point(8, 49);
            this.btDeleteStatistics.Name = "btDeleteStatistics";
            this.btDeleteStatistics.Size = new System.Drawing.Size(90, 24);
            this.btDeleteStatistics.TabIndex = 0;
            this.btDeleteStatistics.Text = "Lösc&hen";
            this.btDeleteStatistics.UseVisualStyleBackColor = false;
            this.btDeleteStatistics.Click += new System.EventHandler(this.DeleteStatistics);
            //
            // gbPrint
            //
            this.gbPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPrint.Controls.Add(this.cbChart);
            this.gbPrint.Controls.Add(this.btPrintPreview);
            this.gbPrint.Controls.Add(this.btPrint);
            this.gbPrint.Location = new System.Drawing.Point(8, 325);
            this.gbPrint.Name = "gbPrint";
            this.gbPrint.Size = new System.Drawing.Size(200, 80);
            this.gbPrint.TabIndex = 4;
            this.gbPrint.TabStop = false;
            this.gbPrint.Text = "Drucken";
            // 
            // cbChart
            // 
            this.cbChart.Enabled = false;
            this.cbChart.Location = new System.Drawing.Point(16, 24);
            this.cbChart.Name = "cbChart";
            this.cbChart.Size = new System.Drawing.Size(136, 16);
            this.cbChart.TabIndex = 17;
            this.cbChart.Text = "Extra Seite für Grafik";
            // 
            // btPrintPreview
            // 
            this.btPrintPreview.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btPrintPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintPreview.Location = new System.Drawing.Point(8, 48);
            this.btPrintPreview.Name = "btPrintPreview";
            this.btPrintPreview.Size = new System.Drawing.Size(90, 24);
            this.btPrintPreview.TabIndex = 16;
            this.btPrintPreview.Text = "&Vorschau";
            this.btPrintPreview.UseVisualStyleBackColor = false;
            this.btPrintPreview.Click += new System.EventHandler(this.PrintPreview_Click);
            // 
            // btPrint
            // 
            this.btPrint.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Location = new System.Drawing.Point(103, 48);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(90, 24);
            this.btPrint.TabIndex = 15;
            this.btPrint.Text = "&Drucken";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.Print_Click);
            //
            // btClose
            //
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Location = new System.Drawing.Point(16, 503);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(185, 24);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "&Beenden";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.Quit_Click);
            //
            //gbManageStatistics
            //
            this.gbManageStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbManageStatistics.Controls.Add(this.btSaveStatistics);
            this.gbManageStatistics.Controls.Add(this.btLoadStatistics);
            this.gbManageStatistics.Controls.Add(this.btDeleteStatistics);
            this.gbManageStatistics.Location = new System.Drawing.Point(8, 411);
            this.gbManageStatistics.Name = "gbManageStatistics";
            this.gbManageStatistics.Size = new System.Drawing.Size(200, 86);
            this.gbManageStatistics.TabIndex = 4;
            this.gbManageStatistics.TabStop = false;
            this.gbManageStatistics.Text = "Statistiken verwalten";
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.rbTotal);
            this.gbFilter.Controls.Add(this.rbContest);
            this.gbFilter.Controls.Add(this.rbClasses);
            this.gbFilter.Controls.Add(this.btChoose);
            this.gbFilter.Controls.Add(this.rbDisz);
            this.gbFilter.Location = new System.Drawing.Point(8, 104);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(200, 152);
            this.gbFilter.TabIndex = 2;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Optionen / Filter";
            // 
            // rbTotal
            // 
            this.rbTotal.Checked = true;
            this.rbTotal.Location = new System.Drawing.Point(16, 96);
            this.rbTotal.Name = "rbTotal";
            this.rbTotal.Size = new System.Drawing.Size(104, 16);
            this.rbTotal.TabIndex = 15;
            this.rbTotal.TabStop = true;
            this.rbTotal.Text = "Gesamtanzahl";
            this.rbTotal.CheckedChanged += new System.EventHandler(this.Total_CheckedChanged);
            // 
            // rbContest
            // 
            this.rbContest.Location = new System.Drawing.Point(16, 72);
            this.rbContest.Name = "rbContest";
            this.rbContest.Size = new System.Drawing.Size(88, 16);
            this.rbContest.TabIndex = 13;
            this.rbContest.Text = "Wettkämpfe";
            this.rbContest.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // rbClasses
            // 
            this.rbClasses.Location = new System.Drawing.Point(16, 48);
            this.rbClasses.Name = "rbClasses";
            this.rbClasses.Size = new System.Drawing.Size(88, 16);
            this.rbClasses.TabIndex = 12;
            this.rbClasses.Text = "Klassen";
            this.rbClasses.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // btChoose
            // 
            this.btChoose.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btChoose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChoose.Location = new System.Drawing.Point(8, 120);
            this.btChoose.Name = "btChoose";
            this.btChoose.Size = new System.Drawing.Size(90, 24);
            this.btChoose.TabIndex = 14;
            this.btChoose.Text = "&Wählen";
            this.btChoose.UseVisualStyleBackColor = false;
            this.btChoose.Click += new System.EventHandler(this.Choose_Click);
            // 
            // rbDisz
            // 
            this.rbDisz.Location = new System.Drawing.Point(16, 24);
            this.rbDisz.Name = "rbDisz";
            this.rbDisz.Size = new System.Drawing.Size(104, 16);
            this.rbDisz.TabIndex = 11;
            this.rbDisz.Text = "Disziplinen";
            this.rbDisz.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // gbSearch
            // 
            this.gbSearch.Controls.Add(this.cbHide);
            this.gbSearch.Controls.Add(this.cbTeams);
            this.gbSearch.Controls.Add(this.cbStarter);
            this.gbSearch.Location = new System.Drawing.Point(8, 8);
            this.gbSearch.Name = "gbSearch";
            this.gbSearch.Size = new System.Drawing.Size(200, 88);
            this.gbSearch.TabIndex = 1;
            this.gbSearch.TabStop = false;
            this.gbSearch.Text = "Statisktik anzeigen für...";
            // 
            // cbHide
            // 
            this.cbHide.Location = new System.Drawing.Point(16, 66);
            this.cbHide.Name = "cbHide";
            this.cbHide.Size = new System.Drawing.Size(168, 16);
            this.cbHide.TabIndex = 11;
            this.cbHide.Text = "Ohne Starts ausblenden";
            // 
            // cbTeams
            // 
            this.cbTeams.Checked = true;
            this.cbTeams.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTeams.Location = new System.Drawing.Point(16, 38);
            this.cbTeams.Name = "cbTeams";
            this.cbTeams.Size = new System.Drawing.Size(96, 24);
            this.cbTeams.TabIndex = 10;
            this.cbTeams.Text = "Mannschaften";
            // 
            // cbStarter
            // 
            this.cbStarter.Checked = true;
            this.cbStarter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbStarter.Location = new System.Drawing.Point(16, 16);
            this.cbStarter.Name = "cbStarter";
            this.cbStarter.Size = new System.Drawing.Size(64, 24);
            this.cbStarter.TabIndex = 9;
            this.cbStarter.Text = "Starter";
            // 
            // pContent
            // 
            this.pContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pContent.Location = new System.Drawing.Point(0, 0);
            this.pContent.Name = "pContent";
            this.pContent.Size = new System.Drawing.Size(489, 192);
            this.pContent.TabIndex = 0;
            // 
            // pChart
            // 
            this.pChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pChart.Location = new System.Drawing.Point(0, 192);
            this.pChart.Name = "pChart";
            this.pChart.Size = new System.Drawing.Size(489, 345);
            this.pChart.TabIndex = 0;
            // 
            // pRight
            // 
            this.pRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pRight.Controls.Add(this.pContent);
            this.pRight.Controls.Add(this.pChart);
            this.pRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pRight.Location = new System.Drawing.Point(216, 0);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(493, 539);
            this.pRight.TabIndex = 2;
            // 
            // StatisticForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(709, 539);
            this.Controls.Add(this.pRight);
            this.Controls.Add(this.pControl);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(725, 575);
            this.Name = "StatisticForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Start-Statistiken";
            this.pControl.ResumeLayout(false);
            this.gbPrint.ResumeLayout(false);
            this.gbFilter.ResumeLayout(false);
            this.gbSearch.ResumeLayout(false);
            this.pRight.ResumeLayout(false);
            this.gbManageStatistics.ResumeLayout(false);
            this.ResumeLayout(false);
        }


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Events

		private void Quit_Click(object sender, System.EventArgs e)
		{
			// Disposing the form closes it. Because btClose is the CancelButton, Escape also ends
			// up here.
			base.Dispose();
		}


		private void Show_Click(object sender, System.EventArgs e)
		{
			// Sammle die benötigten Daten zusammen
            List<object> filter;
            // Converts the list for the current mode to a list of objects. For example, mode 2
            // copies filteredContests, while mode 3 yields an empty list, meaning no filter.
            switch (mode)
            {
                case 0:
                    filter = filteredDisciplines.Cast<object>().ToList();
                    break;
                case 1:
                    filter = filteredClasses.Cast<object>().ToList();
                    break;
                case 2:
                    filter = filteredContests.Cast<object>().ToList();
                    break;
                default:
                    filter = new List<object>();
                    break;
            }

            // Type code: starters and teams give 6, only starters give 4, only teams give 5. With
            // neither checked, a warning is shown and the table and chart stay unchanged.
            int types;
            if (cbStarter.Checked && cbTeams.Checked) {
                types = 6;
            } else if (cbStarter.Checked) {
                types = 4;
            } else if (cbTeams.Checked) {
                types = 5;
            } else {
                ModuleContext.Instance.MessageBoxes.ShowWarning(this, "Keine Daten zum anzeigen!\nWählen Sie bitte Starter und/oder Mannschaften aus.");
                return;
            }

            // LoadStatistic refreshes _starts_stat.DataSource. The chart is then pointed at it,
            // and Invalidate forces a repaint.
            _starts_stat.LoadStatistic(mode, types, filter, cbHide.Checked);
            _chart_control.DataSource = _starts_stat.DataSource;
            _chart_control.Invalidate();
        }

        /// <summary>
        /// Ruft einen passenden Choose-Dialog für die aktuelle Auswahl auf.
        /// </summary>
        [Obsolete("TODO CLASSSET", false)]
		private void Choose_Click(object sender, System.EventArgs e)
		{
            // The chooser gets the current list as its starting selection, and its result replaces
            // that list with a new copy.
            if (rbDisz.Checked)
            {
                DisciplineChooser dc = new DisciplineChooser(filteredDisciplines);
                filteredDisciplines = new List<Discipline>(dc.GetDisciplines());
                dc.Dispose();
            }
            else if (rbClasses.Checked)
            {}
            else {
                // The remaining branch opens the contest chooser, again starting from the current
                // contest list.
                ContestChooser cc = new ContestChooser(CurrentProjectModel.Instance, 
                    filteredContests, false);
                filteredContests = new List<Contest>(cc.GetContests());
                cc.Dispose();
            }
		}


        private void Total_CheckedChanged(object sender, System.EventArgs e) {
            mode = 3;
            // This handler runs when rbTotal is checked and again when it is cleared, so Choose is
            // enabled only while another grouping is selected.
            btChoose.Enabled = !rbTotal.Checked;
        }


        private void Rb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Also fires for the button being cleared, and both calls write the mode.
            mode = (int)((RadioButton)sender).Tag;
        }


        private void PrintPreview_Click(object sender, EventArgs e) {
            // A new document is created for each preview and wired to the shared page handler; the
            // document and the dialog are disposed once the modal preview closes.
            PrintDocument doc = new PrintDocument();
			doc.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
			PrintPreviewDialog preview = new PrintPreviewDialog();
            preview.Document = doc;
			preview.ShowDialog(this);
			preview.Dispose();
			doc.Dispose();
        }


        /// <summary>
        /// HasMorePages is never set, so each job is a single page: the chart fills the top half
        /// and the table is drawn below it.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
			Graphics g = e.Graphics;
			// Mono's printer page (libgdiplus) places text in points whatever the page unit: all in points, scaled to Display's 1/100 inch
			if(g.VisibleClipBounds.IsEmpty) { g.PageUnit = GraphicsUnit.Point; g.ScaleTransform(0.72f, 0.72f); }
            Font f = this.Font;
            int height = e.PageBounds.Height;
            int width = e.PageBounds.Width;
            // Top and left offsets of the table in page units.
            int yy = 75;
            int xx = 60;
            // Measuring "Ag" covers both ascender and descender height, giving one row's height.
            int lineHeight = (int)e.Graphics.MeasureString("Ag", f).Height;
            int lineSpace = 3;
            // Filled as each column finishes, so a column's x position depends only on the columns
            // to its left.
            int[] columnWidths = new int[_starts_stat.DataSource.Columns.Count];
            
            // Chart
            Rectangle rc = new Rectangle();
            rc.X = 0;
            rc.Y = 0;
            rc.Width = width;
            // The chart takes the full width and the top half of the page bounds.
            rc.Height = height/2;
            _chart_control.PaintChart(g, rc, _chart_control.PAINT_SPACING);

            // Daten
            yy += height/2;
            // For example, with a page 1100 high the header row sits at 75 + 550 + 20 = 645, and
            // row n at 645 + n*(lineHeight + 3).
            yy += 20;

			// calculate width for each column
			for(int i = 0; i < _starts_stat.DataSource.Columns.Count; i++) {
				// check column header
				string s = _starts_stat.DataSource.Columns[i].Caption;
				int measurement = (int)g.MeasureString(s, f).Width;
				// Adds the widths of earlier columns plus a 5-unit gap each. With widths 40 and
				// 60, the third column starts at xx + 105 = 165.
				int xpos = 0;
				for(int j = 0; j < i; j++) {
					xpos += columnWidths[j] + 5;
				}
				g.DrawString(s, f, Brushes.Black, xx + xpos, yy);
				// Data rows start one line below the header.
				int lineNumber = 1;
				foreach(DataRow dr in _starts_stat.DataSource.Rows) {
					int ii = (int)g.MeasureString(dr[i].ToString(), f).Width;
					// The column width is the largest of the header width and every cell width.
					measurement = ii > measurement ? ii : measurement;
					g.DrawString(dr[i].ToString(), f, Brushes.Black, xx + xpos, yy + lineNumber * (lineHeight + lineSpace));
					lineNumber++;
				}
				// The width is stored after the column is drawn, so it only shifts the columns
				// that follow.
				columnWidths[i] = measurement;
			}
        }


        private void Print_Click(object sender, EventArgs e)
        {
			PrintDocument doc = new PrintDocument();
			doc.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);

			PrintDialog dialog = new PrintDialog();
            dialog.Document = doc;
			// The document prints only if the user confirms the print dialog.
			if(dialog.ShowDialog(this) == DialogResult.OK) {
				doc.Print();
			}
			dialog.Dispose();
			doc.Dispose();
        }


        private void SaveStatistics(object sender, EventArgs e)
        {
            StringInputForm sif = new StringInputForm();
            sif.ButtonColor = ModuleContext.Instance.ColorControl.BackColor;
            sif.Text = "Geben Sie einen Namen für die Statistik an";
            // The delegate rejects names already in savedSettings.
            sif.CheckStringDelegate = CheckStatistikDescription;
            sif.Value = "[Statistik]";

            DialogResult dr = DialogResult.No;
            // The input dialog reappears as long as it returns No. Only OK saves; any other result
            // leaves without saving.
            while(dr == DialogResult.No)
            {
                dr = sif.GetString(ChampionshipControl.Configurator);
            }

            if(dr == DialogResult.OK)
            {
                // New Settings
                StatisticSetting settings = new StatisticSetting();
                settings.Description = sif.Value;
                settings.ViewStarts = cbStarter.Checked;
                settings.ViewTeams = cbTeams.Checked;
                settings.HideWithoutStart = cbHide.Checked;

                // FilterType follows the checked radio button, and 0 is used if none is checked.
                settings.FilterType = rbTotal.Checked ? Settings.CS_Statistics.FilterType.OVERVIEW :
                    rbDisz.Checked ? Settings.CS_Statistics.FilterType.DISCIPLINES :
                    rbClasses.Checked ? Settings.CS_Statistics.FilterType.CLASSES :
                    rbContest.Checked ? Settings.CS_Statistics.FilterType.CONTESTS : 0;

                settings.Filter = new List<string>();
                // Under rbTotal the filter is null, so the stored Filter stays an empty list.
                List<object> filter = rbTotal.Checked ? null :
                    rbDisz.Checked ? filteredDisciplines.Cast<object>().ToList() :
                    rbClasses.Checked ? filteredClasses.Cast<object>().ToList() :
                    rbContest.Checked ? filteredContests.Cast<object>().ToList() : null;
                
                if(filter != null) {
                    // Each item is stored as a code: a discipline's Code, a contest's BaseContest
                    // Code, or a class's Code. Anything else is stored as its ToString, which
                    // covers the string codes that LoadStatistics puts into filteredClasses.
                    foreach(object o in filter) {
                        Discipline disz = o as Discipline;
                        if(disz != null) {
                            settings.Filter.Add(disz.Code);
                            continue;
                        }
                        Contest contest = o as Contest;
                        if(contest != null) {
                            settings.Filter.Add(((Framework.Objects.Rules.BaseContest)contest).Code);
                            continue;
                        }
                        Framework.Objects.Rules.CSClass csClass = o as Framework.Objects.Rules.CSClass;
                        if(csClass != null) {
                            settings.Filter.Add(csClass.Code);
                            continue;
                        }

                        settings.Filter.Add(o.ToString());
                    }
                }

                Settings.CS_Statistics.InsertSetting(settings);
                // Reloading after the insert lets the name check see the new preset.
                savedSettings = Settings.CS_Statistics.GetSettings();
            }
        }

        private string CheckStatistikDescription(string input)
        {
            // The comparison is exact and case-sensitive. A message rejects the name, and null
            // accepts it.
            foreach(StatisticSetting ss in savedSettings)
            {
                if(ss.Description.Equals(input))
                {
                    return "Unter diesem Namen existiert bereits eine gespeicherte Statistik!";
                }
            }
            return null;
        }

        private void LoadStatistics(object sender, EventArgs e)
        {
            if(savedSettings.Count > 0)
            {
                ComboBoxForm cbf = new ComboBoxForm();
                cbf.ButtonColor = ModuleContext.Instance.ColorControl.BackColor;
                cbf.Text = "Wählen Sie eine Statistik";
                cbf.CheckValueDelegate = CheckLoadStatistik;

                // Copies the presets into an object array for the picker and preselects the first
                // one.
                object[] o = new object[savedSettings.Count];
                for(int i = 0; i < savedSettings.Count; ++i)
                {
                    o[i] = savedSettings[i];
                }
                cbf.Values = o;
                cbf.Value = savedSettings[0];

                DialogResult dr = DialogResult.No;
                while(dr == DialogResult.No)
                {
                    dr = cbf.GetValue(ChampionshipControl.Configurator);
                }
                if(dr == DialogResult.OK)
                {
                    StatisticSetting ss = cbf.Value as StatisticSetting;
                    cbStarter.Checked = ss.ViewStarts;
                    cbTeams.Checked = ss.ViewTeams;
                    cbHide.Checked = ss.HideWithoutStart;
                    // Any FilterType not listed falls to OVERVIEW and restores the total view.
                    switch(ss.FilterType) {
                        default:
                        case Settings.CS_Statistics.FilterType.OVERVIEW:
                            rbTotal.Checked = true;
                            break;
                        case Settings.CS_Statistics.FilterType.DISCIPLINES:
                            // Rebuilt by matching stored codes against SortedDisciplines. Codes no
                            // longer present are dropped, and the order follows SortedDisciplines.
                            filteredDisciplines = DisciplineControl.SortedDisciplines
                                .Where(d => ss.Filter.Contains(d.Code)).ToList();
                            rbDisz.Checked = true;
                            break;
                        case Settings.CS_Statistics.FilterType.CLASSES:
                            // Class filters are restored as the stored code strings themselves.
                            filteredClasses = new List<object>(ss.Filter);
                            rbClasses.Checked = true;
                            break;
                        case Settings.CS_Statistics.FilterType.CONTESTS:
                            // Contests are matched by their BaseContest Code.
                            filteredContests = ContestControl.Contests.Values.Where(
                                c => ss.Filter.Contains(((Framework.Objects.Rules.BaseContest)c).Code)).ToList();
                            rbContest.Checked = true;
                            break;
                    }
                    
                    // Clicking Show here redraws the table and chart from the restored checkboxes,
                    // mode and filter list.
                    btShowStatistics.PerformClick();
                }
            }
            else
            {
                ModuleContext.Instance.MessageBoxes.ShowWarning("Keine gespeicherte Statistik gefunden!");
            }
        }

        private string CheckLoadStatistik(object input)
        {
            // Any non-null selection is accepted; this check is shared by the load and delete
            // pickers.
            if(input == null)
            {
                return "Wählen Sie eine Statistik!";
            }
            return null;
        }

        private void DeleteStatistics(object sender, EventArgs e)
        {
            if(savedSettings.Count > 0)
            {
                // Uses the same picker pattern and validator as LoadStatistics, but deletes the
                // chosen preset instead of applying it.
                ComboBoxForm cbf = new ComboBoxForm();
                cbf.ButtonColor = ModuleContext.Instance.ColorControl.BackColor;
                cbf.Text = "Wählen Sie eine Statistik zum Löschen";
                cbf.CheckValueDelegate = CheckLoadStatistik;

                object[] o = new object[savedSettings.Count];
                for(int i = 0; i < savedSettings.Count; ++i)
                {
                    o[i] = savedSettings[i];
                }
                cbf.Values = o;
                cbf.Value = savedSettings[0];

                DialogResult dr = DialogResult.No;
                while(dr == DialogResult.No)
                {
                    dr = cbf.GetValue(ChampionshipControl.Configurator);
                }
                if(dr == DialogResult.OK)
                {
                    Settings.CS_Statistics.DeleteSetting(cbf.Value as StatisticSetting);
                }
            }
            else
            {
                ModuleContext.Instance.MessageBoxes.ShowWarning("Keine gespeicherte Statistik gefunden!");
            }

            // Runs on every path, including cancel and the empty-list warning, so the cache always
            // matches the database afterward.
            savedSettings = Settings.CS_Statistics.GetSettings();
        }

		#endregion


    }
}
