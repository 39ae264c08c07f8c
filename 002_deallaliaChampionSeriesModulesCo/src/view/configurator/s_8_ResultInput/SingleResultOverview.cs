/*
 * Shows per-starter results for one discipline at a time. A tree on the left lists the allowed
 * disciplines. Picking a discipline node fills the class filter and loads a starter table from
 * DB_Starter into the grid. The quicksearch box and LoadCurrentNode both go through NavigateTo to
 * the tree, whose selection then drives Navigation_AfterSelect. Double-clicking a row hands its
 * StartNr to the delegate given to the constructor. After Init(true), each tree selection is also
 * stored in ChampionshipControl.Configurator.SelectedItem, so a later Init(true) can reopen the
 * same node.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.ChampionSeries.Modules.Configurator.io.serialize;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.Framework.Database;
using de.allalia.Libraries.Components.Gradient;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBObjects = de.allalia.ChampionSeries.Modules.Configurator.db.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput {

    public class SingleResultOverview : System.Windows.Forms.UserControl {
        /// <summary>
        /// The tree is filled before any selection is made, so ExpandToFirstNode below has nodes to
        /// pick from.
        /// </summary>
        public SingleResultOverview(EditStarterDelegate editStarterDelegate) {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.editStarterDelegate = editStarterDelegate;
            RefreshTree();
            // The handler is on KeyUp rather than TextChanged, so setting Text in code (here and
            // in Navigation_AfterSelect) does not call NavigateTo again.
            this.tbQuicksearch.KeyUp += new KeyEventHandler(this.Quicksearch_KeyUp);
            this.tbQuicksearch.Text = "";
            // DropDownList allows only listed entries, so SelectedItem is either the "<alle>"
            // string or a CSClass added in Navigation_AfterSelect, which is what FilterView tests
            // for.
            cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // SelectionChangeCommitted is raised by user choices, not by setting SelectedIndex in
            // code, so the index resets in Navigation_AfterSelect do not trigger an extra reload.
            this.cbFilter.SelectionChangeCommitted += new System.EventHandler(this.ComboBox_FilterEvent);

            //Den 1. Knoten selektieren - sonst ist dgSingleResults editierbar bei existierenden Daten, bei leeren nicht
            tvNavigation.ExpandToFirstNode();
            // When the tree is empty no node is selected and FilterView is skipped, so the grid
            // keeps its null DataTable.
            if (this.tvNavigation.SelectedNode != null) {
                FilterView();
            }

            //Colors
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            this.btShotPic.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.lHeader.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.lHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            this.pOptions.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.pOptions.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pNavigation = new System.Windows.Forms.Panel();
            this.tvNavigation = new de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView();
            this.tbQuicksearch = new System.Windows.Forms.TextBox();
            this.pBorder = new System.Windows.Forms.Panel();
            this.pOverview = new System.Windows.Forms.Panel();
            this.dgSingleResults = new de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.SingleResultDataGrid();
            this.pOptions = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btShotPic = new System.Windows.Forms.Button();
            this.lFilter = new System.Windows.Forms.Label();
            this.cbFilter = new System.Windows.Forms.ComboBox();
            this.lHeader = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pNavigation.SuspendLayout();
            this.pOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSingleResults)).BeginInit();
            this.pOptions.SuspendLayout();
            this.SuspendLayout();
            //
            // pNavigation
            //
            this.pNavigation.Controls.Add(this.tvNavigation);
            this.pNavigation.Controls.Add(this.tbQuicksearch);
            this.pNavigation.Controls.Add(this.pBorder);
            this.pNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pNavigation.Location = new System.Drawing.Point(0, 0);
            this.pNavigation.Name = "pNavigation";
            this.pNavigation.Size = new System.Drawing.Size(150, 368);
            this.pNavigation.TabIndex = 3;
            //
            // tvNavigation
            //
            this.tvNavigation.BackColor = System.Drawing.Color.White;
            this.tvNavigation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNavigation.Location = new System.Drawing.Point(0, 20);
            this.tvNavigation.Name = "tvNavigation";
            this.tvNavigation.Size = new System.Drawing.Size(149, 348);
            this.tvNavigation.TabIndex = 0;
            this.tvNavigation.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Navigation_AfterSelect);
            //
            // tbQuicksearch
            //
            this.tbQuicksearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbQuicksearch.Location = new System.Drawing.Point(0, 0);
            this.tbQuicksearch.Name = "tbQuicksearch";
            this.tbQuicksearch.Size = new System.Drawing.Size(149, 20);
            this.tbQuicksearch.TabIndex = 0;
            //
            // pBorder
            //
            this.pBorder.BackColor = System.Drawing.Color.White;
            this.pBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBorder.Location = new System.Drawing.Point(149, 0);
            this.pBorder.Name = "pBorder";
            this.pBorder.Size = new System.Drawing.Size(1, 368);
            this.pBorder.TabIndex = 0;
            //
            // pOverview
            //
            this.pOverview.Controls.Add(this.dgSingleResults);
            this.pOverview.Controls.Add(this.pOptions);
            this.pOverview.Controls.Add(this.lHeader);
            this.pOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pOverview.Location = new System.Drawing.Point(150, 0);
            this.pOverview.Name = "pOverview";
            this.pOverview.Size = new System.Drawing.Size(474, 368);
            this.pOverview.TabIndex = 4;
            //
            // dgSingleResults
            //
            this.dgSingleResults.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgSingleResults.BackgroundColor = System.Drawing.Color.White;
            this.dgSingleResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSingleResults.CaptionVisible = false;
            this.dgSingleResults.DataMember = "";
            this.dgSingleResults.DataTable = null;
            this.dgSingleResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSingleResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSingleResults.Location = new System.Drawing.Point(0, 38);
            this.dgSingleResults.Name = "dgSingleResults";
            this.dgSingleResults.ReadOnly = true;
            this.dgSingleResults.Size = new System.Drawing.Size(474, 282);
            this.dgSingleResults.TabIndex = 0;
            this.dgSingleResults.CurrentCellChanged += new System.EventHandler(this.CurrentCellChanged);
            this.dgSingleResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SingleResults_MouseDoubleClick);
            //
            // pOptions
            //
            this.pOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pOptions.Controls.Add(this.btShotPic);
            this.pOptions.Controls.Add(this.lFilter);
            this.pOptions.Controls.Add(this.cbFilter);
            this.pOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pOptions.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pOptions.Location = new System.Drawing.Point(0, 320);
            this.pOptions.Name = "pOptions";
            this.pOptions.Size = new System.Drawing.Size(474, 48);
            this.pOptions.TabIndex = 7;
            //
            // btShotPic
            //
            this.btShotPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btShotPic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btShotPic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btShotPic.Location = new System.Drawing.Point(390, 10);
            this.btShotPic.Name = "btShotPic";
            this.btShotPic.Size = new System.Drawing.Size(70, 24);
            this.btShotPic.TabIndex = 2;
            this.btShotPic.Text = "Schussbild";
            this.btShotPic.UseVisualStyleBackColor = false;
            this.btShotPic.Click += new System.EventHandler(this.ShotPic_Click);
            //
            // lFilter
            //
            this.lFilter.AutoSize = true;
            this.lFilter.BackColor = System.Drawing.Color.Transparent;
            this.lFilter.Location = new System.Drawing.Point(2, 16);
            this.lFilter.Name = "lFilter";
            this.lFilter.Size = new System.Drawing.Size(99, 13);
            this.lFilter.TabIndex = 1;
            this.lFilter.Text = "Filtern nach Klasse:";
            this.lFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // cbFilter
            //
            this.cbFilter.Items.AddRange(new object[] {
            "<alle>"});
            this.cbFilter.Location = new System.Drawing.Point(123, 12);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(64, 21);
            this.cbFilter.TabIndex = 0;
            this.cbFilter.Text = "<alle>";
            //
            // lHeader
            //
            this.lHeader.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader.ForeColor = System.Drawing.Color.Black;
            this.lHeader.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lHeader.GradientColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lHeader.GradientColorTwo = System.Drawing.Color.White;
            this.lHeader.Hover = false;
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(474, 38);
            this.lHeader.TabIndex = 6;
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // SingleResultOverview
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pOverview);
            this.Controls.Add(this.pNavigation);
            this.Name = "SingleResultOverview";
            this.Size = new System.Drawing.Size(624, 368);
            this.pNavigation.ResumeLayout(false);
            this.pNavigation.PerformLayout();
            this.pOverview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSingleResults)).EndInit();
            this.pOptions.ResumeLayout(false);
            this.pOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        /// <summary>
        /// Called with the StartNr text of a double-clicked grid row.
        /// </summary>
        private readonly EditStarterDelegate editStarterDelegate;
        /// <summary>
        /// Set only when a discipline node is selected, and used for the header text and the class
        /// list.
        /// </summary>
        private Discipline discipline;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pNavigation;
        private System.Windows.Forms.TextBox tbQuicksearch;
        private de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView tvNavigation;
        private System.Windows.Forms.Panel pBorder;
        private de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.SingleResultDataGrid dgSingleResults;
        private System.Windows.Forms.Panel pOverview;
        private GradientLabel lHeader;
        private GradientPanel pOptions;
        private System.Windows.Forms.Label lFilter;
        private System.Windows.Forms.ComboBox cbFilter;
        private Button btShotPic;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Set by Init; when true, every selected node that has a Tag is written back to the
        /// configurator's SelectedItem.
        /// </summary>
        private bool restore_discipline = false;

        /// <summary>
        /// With true, takes the Code of the stored Discipline, or else of the stored Contest, and
        /// navigates the tree to it. With false, replays the selection event for the current node
        /// so the header, filter and grid match it.
        /// </summary>
        public void Init(bool restore_discipline) {
            this.restore_discipline = restore_discipline;

            // Restore last opened discipline node
            if (restore_discipline) {
                string selectedItemCode = null;

                Discipline dsc = ChampionshipControl.Configurator.SelectedItem as Discipline;
                if (dsc != null) {
                    selectedItemCode = dsc.Code;
                } else {
                    Contest cnt = ChampionshipControl.Configurator.SelectedItem as Contest;
                    if (cnt != null) {
                        selectedItemCode = cnt.Code;
                    }
                }

                // A null or empty code skips navigation and leaves the tree as it is.
                if (!string.IsNullOrEmpty(selectedItemCode)) {
                    // Liste vom letzten Mal öffen
                    NavigateTo(selectedItemCode);
                }
            } else {
                // Calling the handler directly refreshes the view even though the selection has
                // not changed.
                if (this.tvNavigation.SelectedNode != null) {
                    // Den 1. Knoten selektieren - sonst ist dgSingleResults editierbar bei existierenden Daten, bei leeren nicht
                    Navigation_AfterSelect(this.tvNavigation, new System.Windows.Forms.TreeViewEventArgs(this.tvNavigation.SelectedNode));
                }
            }
        }

        /// <summary>
        /// Clears the grid and header, hides the options and rebuilds the tree; nothing is
        /// reselected, so the grid stays empty until a node is picked.
        /// </summary>
        public void DisciplineChanged() {
            this.dgSingleResults.DataTable?.Clear();
            this.pOptions.Visible = false;
            this.lHeader.Text = "";
            RefreshTree();
        }

        /// <summary>
        /// Existing group nodes are removed first, so repeated calls do not duplicate entries.
        /// </summary>
        public void RefreshTree() {
            tvNavigation.ClearGroupNodes();
            tvNavigation.AddDisciplines(DisciplineControl.GetAllowedDiszWithoutForwarded());
        }

        private void Navigation_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            this.tbQuicksearch.Text = e.Node.Text;
            this.CurrentNode = e.Node.Text;

            // Only the node's Tag object is stored, and only when Init was called with true.
            if (restore_discipline &&
                e.Node.Tag != null) {
                // Last node for navigation
                ChampionshipControl.Configurator.SelectedItem = e.Node.Tag;
            }

            // The team view is kept on the same node text when one has been attached.
            if (this.TeamPanel != null) {
                this.TeamPanel.CurrentNode = e.Node.Text;
            }

            // Discipline nodes load results; any other node clears the view and hides the options.
            if (e.Node.Tag is Discipline discipline) {
                this.pOptions.Visible = true;
                this.cbFilter.SelectedIndex = 0;
                this.dgSingleResults.DataTable?.Clear();
                this.discipline = discipline;
                this.lHeader.Text = " " + this.discipline.Code + " (" + this.discipline.Label + ")";
                // The handler is detached while the items are rebuilt and reattached after index 0
                // is set. Removing it with a new delegate works because delegates compare by
                // target and method.
                this.cbFilter.SelectionChangeCommitted -= new System.EventHandler(this.ComboBox_FilterEvent);

                //Combobox befüllen
                this.cbFilter.Items.Clear();
                // Index 0 is always "<alle>", which FilterView turns into a class id of -1,
                // meaning all classes.
                this.cbFilter.Items.Add("<alle>");
                foreach (CSClass csClass in this.discipline.GetClassSet().Classes.Values) {
                    this.cbFilter.Items.Add(csClass);
                }
                cbFilter.SelectedIndex = 0;
                this.cbFilter.SelectionChangeCommitted += new System.EventHandler(this.ComboBox_FilterEvent);

                //TableView
                FilterView();
            } else {
                this.pOptions.Visible = false;
                this.dgSingleResults.DataTable?.Clear();
                this.lHeader.Text = "";
            }
        }

        private void SingleResults_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            System.Windows.Forms.DataGrid.HitTestInfo hit;
            DataRow dataRow;

            hit = dgSingleResults.HitTest(e.X, e.Y);
            // A double-click on a column header does not open the editor.
            if (hit.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader) {
                return;
            }

            //Editieren
            if (this.dgSingleResults.CurrentRowIndex > -1) {
                // The row is read through the binding manager, so it follows the grid's current
                // sort order rather than the table's row order.
                dataRow = ((DataRowView)this.dgSingleResults.BindingManagerBase.Current).Row;
                editStarterDelegate.Invoke(dataRow["StartNr"].ToString());
            }
        }

        /// <summary>
        /// Remembers the current sort string, clears and disposes the old table, loads a new one
        /// for DIS_ID and the chosen CLA_ID (or -1), then reapplies the sort. For example, "StartNr
        /// DESC" survives a change of filter.
        /// </summary>
        public void FilterView() {
            if (this.tvNavigation.SelectedNode == null) {
                return;
            }

            string tableSort = "";
            if (this.dgSingleResults.DataTable != null) {
                tableSort = this.dgSingleResults.DataView.Sort;
                this.dgSingleResults.DataTable.Clear();
                this.dgSingleResults.DataTable.Dispose();
            }

            if (this.tvNavigation.SelectedNode.Tag is Discipline discipline) {
                if (this.cbFilter.SelectedItem is CSClass csClass) {
                    //Eine bestimmte Klasse (hat Einzelergebnisse)
                    this.dgSingleResults.DataTable = DB_Starter.GetFilteredStarterForResultOverview(discipline.DIS_ID, csClass.CLA_ID);
                } else {
                    //Alle Klassen (hat Einzelergebnisse)
                    this.dgSingleResults.DataTable = DB_Starter.GetFilteredStarterForResultOverview(discipline.DIS_ID, -1);
                }

                // Sets the button from the row count before any row is current; CurrentCellChanged
                // then refines it for each row.
                EnableOptions();
                this.dgSingleResults.DataView.Sort = tableSort;
            }
        }

        private void ComboBox_FilterEvent(object sender, System.EventArgs e) {
            FilterView();
        }

        private void Quicksearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Runs on every key release with the full text, so the tree follows the typing as it
            // goes.
            NavigateTo(tbQuicksearch.Text);
        }

        private void ShotPic_Click(object sender, EventArgs e) {
            if (this.dgSingleResults.CurrentRowIndex > -1) {
                // The row's StartNr is turned into an int and checked for a stored shot picture.
                if (ShotTool.ExistsShotPicture(DBObjects.GetInt(((DataRowView)this.dgSingleResults.BindingManagerBase.Current).Row["StartNr"]))) {
                    MessageBox.Show("Error: ShotPicOverview_old is obsolet");
                } else {
                    ModuleContext.Instance.MessageBoxes.ShowAlert("Für diesen Starter existiert kein gespeichertes Schussbild!");
                }
            } else {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Kein Starter ausgewählt!");
            }
        }

        /// <summary>
        /// Enables the button and swaps its tooltip depending on whether the current row's starter
        /// has a shot picture. With no rows, the state set by EnableOptions stays.
        /// </summary>
        private void CurrentCellChanged(object sender, EventArgs e) {
            if (dgSingleResults.DataTable.Rows.Count > 0 && dgSingleResults.CurrentRowIndex != -1) {
                string startnr = ((DataRowView)this.dgSingleResults.BindingManagerBase.Current).Row["StartNr"].ToString();
                if (ShotTool.ExistsShotPicture(int.Parse(startnr))) {
                    btShotPic.Enabled = true;

                    // RemoveAll keeps only one tooltip on the button.
                    this.toolTip.RemoveAll();
                    this.toolTip.SetToolTip(btShotPic, "Schussbild verfügbar");
                } else {
                    btShotPic.Enabled = false;

                    this.toolTip.RemoveAll();
                    this.toolTip.SetToolTip(btShotPic, "Kein Schussbild verfügbar");
                }
            }
        }

        /// <summary>
        /// Enables the button whenever the loaded table has at least one row.
        /// </summary>
        private void EnableOptions() {
            if (this.dgSingleResults.DataTable != null && this.dgSingleResults.DataTable.Rows.Count > 0) {
                this.btShotPic.Enabled = true;
            } else {
                this.btShotPic.Enabled = false;
            }
        }

        /// <summary>
        /// Optional companion view; while set, it receives each selected node's text.
        /// </summary>
        public TeamResultOverview TeamPanel {
            get; set;
        }

        /// <summary>
        /// Text of the last selected node; LoadCurrentNode navigates back to it.
        /// </summary>
        public string CurrentNode { get; set; }

        public void LoadCurrentNode() {
            this.NavigateTo(CurrentNode);
        }

        /// <summary>
        /// Matching the text to a node is done by DisciplineTreeView.NavigateTo.
        /// </summary>
        private void NavigateTo(string txt) {
            this.tvNavigation.NavigateTo(txt);
        }
    }
}
