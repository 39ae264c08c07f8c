/*
 * Shows the team results of one discipline in a read-only grid, with a tree of the allowed
 * disciplines on the left for picking it. Selecting a Discipline node clears the shared DataTable
 * dt and refills it through DB_Teams.SetTeamsByFilter. The fill is filtered by the discipline and
 * an optional class, and sorted by whichever header was last clicked. The grid's column styles are
 * built once from dt's columns, so every reload must keep that same column set, and the optional
 * NZQ column depends on TeamNZQManual at construction time. The two option buttons act on the
 * current grid row. Init and LoadCurrentNode move the tree back to an earlier code or node text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.DataGrid;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.Components;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Framework.Licence;
using Newtonsoft.Json.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput
{
    public class TeamResultOverview : UserControl
    {
        #region private members

        /// <summary>
        /// Set by Init; while true, every selected node that has a tag is written back to
        /// ChampionshipControl.Configurator.SelectedItem.
        /// </summary>
        private bool restore_discipline = false;
        /// <summary>
        /// The single table bound to the grid for the control's whole life; its name "CountTeams"
        /// must equal the table style's MappingName, or the grid ignores the styles built in
        /// SetTableStyle.
        /// </summary>
        private readonly DataTable dt;
        private Discipline discipline;
        /// <summary>
        /// Text of the filter's first item; Filter treats any selected item that is not a CSClass,
        /// this string included, as no class restriction.
        /// </summary>
        private const string ALL_CALSSES_STR = "<alle>";
        private readonly Container components;

        #endregion


        #region UI declaration

        private Panel pNavigation;
        private TextBox tbQuicksearch;
        private Panel pBorder;
        private Panel pOverview;
        private DataGrid dgOverview;
        private GradientLabel lHeader;
        private GradientPanel pOptions;
        private Label lFilter;
        private ComboBox cbFilter;
        private Button btReverseNZQ;
        private Button btEqualResult;
        private de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView tvNavigation;

        /// <summary>
        /// Grid column index of the active sort; it is passed to
        /// DB_Teams.TeamColumn.GetColumnResult for the ORDER BY and also indexes GridColumnStyles
        /// to mark the header, so both must follow the same column order.
        /// </summary>
        private int currentTeamSortedColumnNumber = 0;
        private SortOrder currentTeamSortType = SortOrder.Ascending;
        /// <summary>
        /// Header indices that react to clicks: marker, M-Nr, Verein, Nr, Ergebnis and NZQ (8,
        /// present only when TeamNZQManual); clicks on Start-Nr, WKPNr and Name (4–6) are ignored.
        /// </summary>
        private readonly List<int> validSortColumns = new List<int>() { 0, 1, 2, 3, 7, 8 };

        #endregion

        #region constructor/destructor

        public TeamResultOverview()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            RefreshTree();

            this.tbQuicksearch.KeyUp += new KeyEventHandler(Quicksearch_KeyUp);
            this.tbQuicksearch.Text = string.Empty;

            this.cbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFilter.SelectedIndex = 0;
            // SelectionChangeCommitted is raised by WinForms only for choices made by the user, so
            // the programmatic SelectedIndex and SelectedItem assignments here and in
            // Navigation_AfterSelect do not reload the grid.
            this.cbFilter.SelectionChangeCommitted += new EventHandler(Filter);

            // The NZQ button is dropped under the same condition that leaves out the bool "NZQ"
            // column below, so ReverseNZQ_Click is only reachable when that column exists.
            if (!ChampionshipControl.Instance.TeamNZQManual)
            {
                this.btReverseNZQ.Visible = false;
                this.btReverseNZQ.Dispose();
            }

            dt = new DataTable("CountTeams");
            dt.Columns.Add(" ");
            dt.Columns.Add("M-Nr");
            dt.Columns.Add("Verein");
            dt.Columns.Add("Nr");
            dt.Columns.Add("Start-Nr");
            dt.Columns.Add("WKPNr");
            dt.Columns.Add("Name");
            dt.Columns.Add("Ergebnis");

            if (ChampionshipControl.Instance.TeamNZQManual)
            {
                // Typed as bool so TeamMarkedBoolColumn can render it and ReverseNZQ_Click can
                // cast the cell directly.
                dt.Columns.Add("NZQ").DataType = typeof(bool);
            }

            // Must run after all columns are added, because SetTableStyle creates styles only for
            // the columns that exist at that moment.
            this.SetTableStyle();
            this.dgOverview.DataSource = this.dt;

            this.tvNavigation.ExpandToFirstNode();

            // If the expanded tree already has a Discipline selected, rows are loaded directly;
            // the header text and the class list are filled only by Navigation_AfterSelect.
            if (this.tvNavigation.SelectedNode != null)
            {
                Discipline selDiszTag = this.tvNavigation.SelectedNode.Tag as Discipline;
                if (selDiszTag != null)
                {
                    this.LoadTeams(selDiszTag, null);
                }
            }

            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            this.btReverseNZQ.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            this.lHeader.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.lHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;

            this.pOptions.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.pOptions.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

            this.btEqualResult.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                this.btEqualResult.Visible = false;
            }
        }

        /// <summary> Die verwendeten Ressourcen bereinigen. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            pNavigation = new Panel();
            tvNavigation = new elements.DisciplineTreeView();
            tbQuicksearch = new TextBox();
            pBorder = new Panel();
            pOverview = new Panel();
            dgOverview = new DataGrid();
            pOptions = new GradientPanel();
            btEqualResult = new Button();
            btReverseNZQ = new Button();
            lFilter = new Label();
            cbFilter = new ComboBox();
            lHeader = new GradientLabel();
            pNavigation.SuspendLayout();
            pOverview.SuspendLayout();
            ((ISupportInitialize)dgOverview).BeginInit();
            pOptions.SuspendLayout();
            SuspendLayout();
            // 
            // pNavigation
            // 
            pNavigation.Controls.Add(tvNavigation);
            pNavigation.Controls.Add(tbQuicksearch);
            pNavigation.Controls.Add(pBorder);
            pNavigation.Dock = DockStyle.Left;
            pNavigation.Location = new Point(0, 0);
            pNavigation.Name = "pNavigation";
            pNavigation.Size = new Size(150, 368);
            pNavigation.TabIndex = 3;
            // 
            // tvNavigation
            // 
            tvNavigation.BackColor = Color.White;
            tvNavigation.BorderStyle = BorderStyle.None;
            tvNavigation.Dock = DockStyle.Fill;
            tvNavigation.Location = new Point(0, 20);
            tvNavigation.Name = "tvNavigation";
            tvNavigation.Size = new Size(149, 348);
            tvNavigation.TabIndex = 0;
            tvNavigation.AfterSelect += Navigation_AfterSelect;
            // 
            // tbQuicksearch
            // 
            tbQuicksearch.Dock = DockStyle.Top;
            tbQuicksearch.Location = new Point(0, 0);
            tbQuicksearch.Name = "tbQuicksearch";
            tbQuicksearch.Size = new Size(149, 20);
            tbQuicksearch.TabIndex = 0;
            // 
            // pBorder
            // 
            pBorder.BackColor = Color.White;
            pBorder.BorderStyle = BorderStyle.FixedSingle;
            pBorder.Dock = DockStyle.Right;
            pBorder.Location = new Point(149, 0);
            pBorder.Name = "pBorder";
            pBorder.Size = new Size(1, 368);
            pBorder.TabIndex = 0;
            // 
            // pOverview
            // 
            pOverview.Controls.Add(dgOverview);
            pOverview.Controls.Add(pOptions);
            pOverview.Controls.Add(lHeader);
            pOverview.Dock = DockStyle.Fill;
            pOverview.Location = new Point(150, 0);
            pOverview.Name = "pOverview";
            pOverview.Size = new Size(583, 368);
            pOverview.TabIndex = 4;
            // 
            // dgOverview
            // 
            dgOverview.AlternatingBackColor = Color.FromArgb(192, 255, 192);
            dgOverview.BackgroundColor = Color.White;
            dgOverview.BorderStyle = BorderStyle.None;
            dgOverview.CaptionVisible = false;
            dgOverview.DataMember = "";
            dgOverview.Dock = DockStyle.Fill;
            dgOverview.HeaderForeColor = SystemColors.ControlText;
            dgOverview.Location = new Point(0, 38);
            dgOverview.Name = "dgOverview";
            dgOverview.ReadOnly = true;
            dgOverview.Size = new Size(583, 282);
            dgOverview.TabIndex = 0;
            dgOverview.MouseClick += Overview_MouseClick;
            dgOverview.MouseUp += Overview_MouseUp;
            // 
            // pOptions
            // 
            pOptions.BorderStyle = BorderStyle.FixedSingle;
            pOptions.Controls.Add(btEqualResult);
            pOptions.Controls.Add(btReverseNZQ);
            pOptions.Controls.Add(lFilter);
            pOptions.Controls.Add(cbFilter);
            pOptions.Dock = DockStyle.Bottom;
            pOptions.GradientColorTwo = Color.FromArgb(192, 255, 192);
            pOptions.Location = new Point(0, 320);
            pOptions.Name = "pOptions";
            pOptions.Size = new Size(583, 48);
            pOptions.TabIndex = 7;
            // 
            // btEqualResult
            // 
            btEqualResult.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btEqualResult.BackColor = Color.FromArgb(192, 255, 192);
            btEqualResult.FlatStyle = FlatStyle.Flat;
            btEqualResult.Location = new Point(345, 10);
            btEqualResult.Name = "btEqualResult";
            btEqualResult.Size = new Size(123, 24);
            btEqualResult.TabIndex = 4;
            btEqualResult.Text = "Ergebnisgleichheit";
            btEqualResult.UseVisualStyleBackColor = false;
            btEqualResult.Click += EqualResult_Click;
            // 
            // btReverseNZQ
            // 
            btReverseNZQ.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btReverseNZQ.BackColor = Color.FromArgb(192, 255, 192);
            btReverseNZQ.FlatStyle = FlatStyle.Flat;
            btReverseNZQ.Location = new Point(474, 10);
            btReverseNZQ.Name = "btReverseNZQ";
            btReverseNZQ.Size = new Size(99, 24);
            btReverseNZQ.TabIndex = 3;
            btReverseNZQ.Text = "NZQ umkehren";
            btReverseNZQ.UseVisualStyleBackColor = false;
            btReverseNZQ.Click += ReverseNZQ_Click;
            // 
            // lFilter
            // 
            lFilter.AutoSize = true;
            lFilter.BackColor = Color.Transparent;
            lFilter.Location = new Point(2, 16);
            lFilter.Name = "lFilter";
            lFilter.Size = new Size(99, 13);
            lFilter.TabIndex = 1;
            lFilter.Text = "Filtern nach Klasse:";
            lFilter.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbFilter
            // 
            cbFilter.Items.AddRange(new object[] { ALL_CALSSES_STR });
            cbFilter.Location = new Point(107, 13);
            cbFilter.Name = "cbFilter";
            cbFilter.Size = new Size(64, 21);
            cbFilter.TabIndex = 0;
            cbFilter.Text = ALL_CALSSES_STR;
            // 
            // lHeader
            // 
            lHeader.BorderStyle = Border3DStyle.RaisedOuter;
            lHeader.Dock = DockStyle.Top;
            lHeader.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lHeader.ForeColor = Color.Black;
            lHeader.GradientColorActive = Color.FromArgb(192, 255, 192);
            lHeader.GradientColorOne = Color.FromArgb(192, 255, 192);
            lHeader.GradientColorTwo = Color.White;
            lHeader.Hover = false;
            lHeader.Location = new Point(0, 0);
            lHeader.Name = "lHeader";
            lHeader.Size = new Size(583, 38);
            lHeader.TabIndex = 6;
            lHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TeamResultOverview
            // 
            BackColor = Color.White;
            Controls.Add(pOverview);
            Controls.Add(pNavigation);
            Name = "TeamResultOverview";
            Size = new Size(733, 368);
            pNavigation.ResumeLayout(false);
            pNavigation.PerformLayout();
            pOverview.ResumeLayout(false);
            ((ISupportInitialize)dgOverview).EndInit();
            pOptions.ResumeLayout(false);
            pOptions.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #endregion

        #region SingleResultOverview

        private SingleResultOverview singlePanel;

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the view after the disciplines have changed: rows, options panel and header are
        /// cleared and the tree is rebuilt, so rows reappear only once a node is selected again.
        /// </summary>
        public void Diszchanged()
        {
            this.dt.Clear();
            this.pOptions.Visible = false;
            lHeader.Text = string.Empty;
            RefreshTree();
        }
        public void RefreshTree()
        {
            // Treeview clear und erstellen
            tvNavigation.ClearGroupNodes();
            tvNavigation.AddDisciplines(DisciplineControl.GetAllowedDiszWithoutForwarded(null), null);
        }

        #endregion

        #region private events

        /// <summary>
        /// Highlights the whole current row on mouse release; CurrentRowIndex is -1 when there is
        /// no current row.
        /// </summary>
        private void Overview_MouseUp(object sender, MouseEventArgs e)
        {
            DataGrid grd = sender as DataGrid;
            if (grd != null && grd.CurrentRowIndex > -1)
            {
                grd.Select(grd.CurrentRowIndex);
            }
        }

        private void Navigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Node text goes into the quick-search box and CurrentNode so LoadCurrentNode can
            // return here later; the linked SingleResultOverview receives the same text.
            tbQuicksearch.Text = e.Node.Text;
            CurrentNode = e.Node.Text;

            if (this.restore_discipline && e.Node.Tag != null)
            {
                ChampionshipControl.Configurator.SelectedItem = e.Node.Tag;
            }

            if (this.singlePanel != null)
            {
                this.singlePanel.CurrentNode = e.Node.Text;
            }

            Discipline dis = e.Node.Tag as Discipline;
            if (dis != null)
            {
                this.pOptions.Visible = true;
                // The filter is reset to its first item because the reload below runs without a
                // class.
                this.cbFilter.SelectedIndex = 0;

                this.dt.Clear();
                this.discipline = dis;

                this.lHeader.Text = " " + this.discipline.Code + " (" + this.discipline.Label + ")";
                this.LoadTeams(this.discipline, null);

                // Column widths are fitted only when rows were loaded; an empty table skips the
                // call.
                if (this.dt.Rows.Count > 0)
                {
                    Utils.ResizeColumnsToMinWidth(this.dgOverview, true);
                }

                // The class list is rebuilt for each discipline from its class set, with
                // ALL_CALSSES_STR first, so index 0 always means all classes.
                this.cbFilter.Items.Clear();
                this.cbFilter.Items.Add(ALL_CALSSES_STR);
                foreach (CSClass clazz in discipline.GetClassSet().Classes.Values)
                {
                    this.cbFilter.Items.Add(clazz);
                }
                this.cbFilter.SelectedItem = ALL_CALSSES_STR;
            }
            else
            {
                this.pOptions.Visible = false;
                this.dt.Clear();
                this.dgOverview.DataSource = this.dt;
                this.lHeader.Text = string.Empty;
            }
        }

        /// <summary> Ergebnisübersicht für Mannschaften aktualisieren. </summary>
        private void LoadTeams(Discipline dis, CSClass cla)
        {
            // Builds the filter from the discipline id and, when given, the class id; e.g. DIS_ID
            // 5 with CLA_ID 3 gives "<DIS_ID column> = 5 AND <CLA_ID column>=3". The sort clause
            // comes from the current header state, and the TeamNZQManual flag is passed along so
            // the fill matches dt's columns.
            bool teamNZQManual = ChampionshipControl.Instance.TeamNZQManual;

            // Rows are removed first so repeated loads do not pile up results.
            this.dt.Rows.Clear();

            string defaultFilter = DB_Teams.TeamColumn.DIS_ID + " = " + dis.DIS_ID;
            if (cla != null)
            {
                defaultFilter += " AND " + DB_Teams.TeamColumn.CLA_ID + "=" + cla.CLA_ID;
            }

            DB_Teams.SetTeamsByFilter(this.dt, DB_Teams.TeamsTargetModel.ResultOverview, -1, defaultFilter, this.CreateTeamSortingString(), null, teamNZQManual);
        }

        /// <summary> Tabellenstruktur (Master) und Anzeige (Slave) bereitstellen. </summary>
        private void SetTableStyle()
        {
            // Creates one column style per dt column, in column order, with header text and
            // mapping both set to the column name. Overview_MouseClick later restores header text
            // from MappingName to strip the sort arrows. The NZQ column gets a bool style only
            // when TeamNZQManual is set.
            var tableStyle = new DataGridTableStyle();
            foreach (DataColumn column in this.dt.Columns)
            {
                DataGridColumnStyle columnStyle;
                if (ChampionshipControl.Instance.TeamNZQManual && column.Caption.Equals("NZQ"))
                {
                    columnStyle = new TeamMarkedBoolColumn
                    (
                        true
                    )
                    {
                        TeamBackColor = ModuleContext.Instance.ColorControl.BackColor,
                        TeamForeColor = ModuleContext.Instance.ColorControl.FontColor,
                        TeamSelectionBackColor = ModuleContext.Instance.ColorControl.HighlightBackColor,
                        TeamSelectionForeColor = ModuleContext.Instance.ColorControl.HighlightForeColor
                    };
                }
                else
                {
                    columnStyle = new TeamMarkedTextColumn()
                    {
                        TeamBackColor = ModuleContext.Instance.ColorControl.BackColor,
                        TeamForeColor = ModuleContext.Instance.ColorControl.FontColor,
                        TeamSelectionBackColor = ModuleContext.Instance.ColorControl.HighlightBackColor,
                        TeamSelectionForeColor = ModuleContext.Instance.ColorControl.HighlightForeColor
                    };
                }

                columnStyle.HeaderText = column.ColumnName;
                columnStyle.MappingName = column.ColumnName;
                tableStyle.GridColumnStyles.Add(columnStyle);
            }
            // Must equal dt's TableName "CountTeams" for the grid to apply this style.
            tableStyle.MappingName = "CountTeams";
            tableStyle.ReadOnly = true;
            // The grid's built-in sorting is off; header clicks are handled by
            // Overview_MouseClick, which queries again with a new ORDER BY.
            tableStyle.AllowSorting = false;
            tableStyle.RowHeadersVisible = false;
            this.dgOverview.TableStyles.Add(tableStyle);
        }

        public void Filter(object sender, EventArgs e)
        {
            // Reloads the selected discipline, restricted to the chosen class when the selected
            // item is a CSClass. Header-click sorting also calls this, so the class filter
            // survives a sort change.
            if (this.tvNavigation.SelectedNode == null)
            {
                return; // kann beim init passieren
            }
            object clasObj = this.cbFilter.SelectedItem;
            Discipline node = this.tvNavigation.SelectedNode.Tag as Discipline;
            if (node != null)
            {
                this.dt.Clear();
                CSClass clazz = clasObj as CSClass;
                if (clazz != null)
                {
                    this.LoadTeams(node, clazz);
                }
                else
                {
                    this.LoadTeams(node, null);
                }
            }
        }

        private void Overview_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks on a column header sort. Clicking the same allowed column toggles the
            // direction: e.g. column 7 first goes ascending, a second click makes it descending.
            // Clicking a different column, say 2, switches to it ascending.
            DataGrid.HitTestInfo hti = this.dgOverview.HitTest(e.X, e.Y);
            if (hti.Type == DataGrid.HitTestType.ColumnHeader)
            {
                int x = int.Parse(hti.Column.ToString());
                if (!this.validSortColumns.Contains(x)) return;

                if (this.currentTeamSortedColumnNumber == x)
                {
                    if (this.currentTeamSortType == SortOrder.Ascending)
                    {
                        this.currentTeamSortType = SortOrder.Descending;
                    }
                    else
                    {
                        this.currentTeamSortType = SortOrder.Ascending;
                    }
                }
                else
                {
                    this.currentTeamSortedColumnNumber = x;
                    this.currentTeamSortType = SortOrder.Ascending;
                }

                this.Filter(sender, null);

                // Every header is first reset from its MappingName, so only the sorted column
                // carries an arrow afterwards.
                foreach (DataGridColumnStyle column in this.dgOverview.TableStyles[0].GridColumnStyles)
                {
                    column.HeaderText = column.MappingName;
                }
                this.dgOverview.TableStyles[0].GridColumnStyles[this.currentTeamSortedColumnNumber].HeaderText += (this.currentTeamSortType == SortOrder.Ascending) ? " ᐃ" : " ᐁ";
            }
        }

        private string CreateTeamSortingString()
        {
            // e.g. column 7 descending yields "ORDER BY " + GetColumnResult(7) + " DESC". The
            // click handler only ever stores Ascending or Descending, so one of the two cases
            // always appends a direction.
            string orderBy = "ORDER BY " + DB_Teams.TeamColumn.GetColumnResult(this.currentTeamSortedColumnNumber);
            orderBy += " ";
            switch (this.currentTeamSortType)
            {
                case SortOrder.Ascending:
                    orderBy += "ASC";
                    break;

                case SortOrder.Descending:
                    orderBy += "DESC";
                    break;
            }
            return orderBy;
        }

        private void Quicksearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Each key release moves the tree to the typed text; if that selects a node,
            // Navigation_AfterSelect then overwrites the box with the node's text.
            this.NavigateTo(this.tbQuicksearch.Text);
        }

        #endregion

        #region private methods

        public void Init(bool restore_discipline)
        {
            // With restore set, the code of the configurator's selected Discipline, or else of its
            // selected Contest, is looked up and navigated to. Otherwise AfterSelect is replayed
            // for the current node, which refreshes rows, header and class list.
            this.restore_discipline = restore_discipline;
            if (restore_discipline)
            {
                string code = null;

                Discipline discipline = ChampionshipControl.Configurator.SelectedItem as Discipline;
                if (discipline != null)
                {
                    code = discipline.Code;
                }
                else
                {
                    Contest con = ChampionshipControl.Configurator.SelectedItem as Contest;
                    if (con != null)
                    {
                        code = con.Code;
                    }
                }

                if (!string.IsNullOrEmpty(code))
                {
                    this.NavigateTo(code);
                }

            }else if (this.tvNavigation.SelectedNode != null)
            {
                this.Navigation_AfterSelect(this.tvNavigation, new TreeViewEventArgs(this.tvNavigation.SelectedNode));
            }
        }

        public SingleResultOverview SinglePanel { get => singlePanel; set => singlePanel = value; }
        public string CurrentNode { get => currentNode; set => currentNode = value; }
        private string currentNode;

        /// <summary>
        /// Goes back to the node text last stored by Navigation_AfterSelect or set through
        /// CurrentNode.
        /// </summary>
        public void LoadCurrentNode()
        {
            this.NavigateTo(this.CurrentNode);
        }

        private void NavigateTo(string txt)
        {
            tvNavigation.NavigateTo(txt);
        }

        private void ReverseNZQ_Click(object sender, EventArgs e)
        {
            // The index walks upward past rows whose first cell is empty, to the nearest row that
            // has one, which is read for M-Nr and NZQ. E.g. current row 4 with empty first cells
            // in rows 3 and 4 ends on row 2.
            int selId = this.dgOverview.CurrentRowIndex;
            if (selId < 0) return;

            while(string.IsNullOrEmpty(this.dt.Rows[selId][0].ToString()))
            {
                selId--;
            }

            DataRow selRow = this.dt.Rows[selId];
            int TID = int.Parse(selRow["M-Nr"].ToString());
            bool trueNZQ = (bool)selRow["NZQ"];

            // The database gets the old value, and only then is the cell flipped, so the grid
            // shows the new state without a reload.
            DB_Teams.ReverseNZQ(TID, trueNZQ);
            selRow["NZQ"] = !trueNZQ;
        }

        private void EqualResult_Click(object sender, EventArgs e)
        {
            // Uses the same upward walk as ReverseNZQ_Click to reach the row with a non-empty
            // first cell.
            int selId = this.dgOverview.CurrentRowIndex;
            if (selId < 0) return;

            while (string.IsNullOrEmpty(this.dt.Rows[selId][0].ToString()))
            {
                selId--;
            }

            DataRow selRow = this.dt.Rows[selId];

            // An "Ergebnis" text of exactly "0" counts as no result, and the user gets an error
            // instead of a lookup.
            if (selRow["Ergebnis"].ToString().CompareTo("0") == 0)
            {
                MessageBox.Show(this, "Kein Ergebnis für Mannschaft " + selRow["M-Nr"] + " \"" + selRow["Verein"] + selRow["Nr"] + "\" vorhanden!", "Kein Ergebnis vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // The first cell serves as the contest code; teams with the same result text in that
            // contest are fetched.
            Contest selContest = ContestControl.Get(selRow[0].ToString());
            List<Team> teams = DB_Teams.GetEqualResultTeams(selRow["Ergebnis"].ToString(),selContest.CON_ID);

            List<Team> fullEqualTeams = new List<Team>();

            string selTeamTID = selRow["M-Nr"].ToString();

            // The selected team is found by comparing TID text with M-Nr. If it has entries in
            // FullEqualTIDs, the dialog lists it first, then each fetched team whose TID appears
            // there; if it has none, a message is shown. If it is not among the fetched teams,
            // nothing is shown.
            foreach (Team myTeam in teams)
            {
                if (myTeam.TID.ToString().CompareTo(selTeamTID) == 0)
                {
                    if (myTeam.FullEqualTIDs.Count > 0)
                    {
                        fullEqualTeams.Add(myTeam);
                        foreach(Team t in teams)
                        {
                            foreach(int i in myTeam.FullEqualTIDs)
                            {
                                // The break stops after the first matching id, so each fetched
                                // team is added at most once by this loop.
                                if (t.TID == i) { fullEqualTeams.Add(t); break; }
                            }
                        }



                        EqualTeamDialog etd = new EqualTeamDialog(fullEqualTeams);
                        etd.ShowDialog(this);
                        return;
                    }
                    else
                    {
                        MessageBox.Show(this, "Keine ergebnisgleichen Mannschaften (nach Berücksichtigung von Mannschaftsergebnis und Serien) gefunden.", "Keine Ergebnisgleichheit vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        #endregion
    }
}
