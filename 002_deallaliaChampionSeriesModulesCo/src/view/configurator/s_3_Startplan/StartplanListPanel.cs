/*
 * Shows the start plan entries in a filterable grid, where entries that have child entries expand
 * into a details view built from the hidden child grid template. All data comes through the
 * delegates of the assigned StartplanInfoWorker, so that worker must be set before LoadStartplan
 * runs. The refresh methods then change the elements inside the bound list in place. Grid events
 * are turned into StartplanChanged: a selection raises it with false, while a double-click or the
 * context menu entry raises it with true. Cell styling marks missing location, date or start time,
 * and a custom draw adds row borders for entries without children.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{
    /// <summary>
    /// Stellt die Wettkampfpläne dar.
    /// </summary>
    public partial class StartplanListPanel : UserControl
    {
        /// <summary>
        /// Wird ausgelößt, wenn sich der selektierte Wettkampf geändert hat.
        /// </summary>
        public event StartplanEventHandler StartplanChanged;

        /// <summary>
        /// Holds the delegates that count, load and relate contests; LoadStartplan checks them,
        /// while the refresh methods call them without any check.
        /// </summary>
        private StartplanInfoWorker startplanInfoWorker;

        #region Eigenschaften

        /// <summary>
        /// <see cref="startplanInfoWorker"/>
        /// </summary>
        public StartplanInfoWorker StartplanInfoWorker
        {
            get { return this.startplanInfoWorker; }
            // Only stores the reference; the grid is not reloaded until LoadStartplan is called.
            set { this.startplanInfoWorker = value; }
        }

        /// <summary>
        /// Gibt eine Referenz auf die Grid-Komponente <see cref="sfDgStartplan"/> zurück.
        /// </summary>
        public FilterIconSfDataGrid DataGrid
        {
            get { return this.sfDgStartplan; }
        }

        #endregion Eigenschaften

        #region Init

        /// <summary>
        /// Ctor.
        /// </summary>
        public StartplanListPanel()
        {
            // Must run first, because the filter conditions below look up columns by MappingName,
            // and those columns exist only after the designer code has added them.
            InitializeComponent();

            // The menu opens on record rows; its single entry raises StartplanChanged with the
            // edit flag for the selected item.
            this.sfDgStartplan.RecordContextMenu = this.menuEdit;

            (this.sfDgStartplan.Columns["ContestDisplayString"] as GridColumnBase).FilterRowCondition = FilterRowCondition.BeginsWith;
            (this.sfDgStartplan.Columns["Location"] as GridColumnBase).FilterRowCondition = FilterRowCondition.BeginsWith;
            (this.sfDgStartplan.Columns["Startdate"] as GridColumnBase).FilterRowCondition = FilterRowCondition.Equals;
            (this.sfDgStartplan.Columns["Begin"] as GridColumnBase).FilterRowCondition = FilterRowCondition.BeginsWith;
            (this.sfDgStartplan.Columns["StarterCount"] as GridColumnBase).FilterRowCondition = FilterRowCondition.Equals;
            (this.sfDgStartplan.Columns["Break"] as GridColumnBase).FilterRowCondition = FilterRowCondition.Equals;
            (this.sfDgStartplan.Columns["Stands"] as GridColumnBase).FilterRowCondition = FilterRowCondition.Equals;
            (this.sfDgStartplan.Columns["UsedStands"] as GridColumnBase).FilterRowCondition = FilterRowCondition.Equals;
        }

        /// <summary>
        /// Behandelt das Load-Event des UserControl.
        /// </summary>
        private void StartplanListPanel_Load(object sender, EventArgs e)
        {
            // Skips the ModuleContext singleton while the control is hosted in the designer.
            if (!this.DesignMode)
            {
                this.sfDgStartplan.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            }
        }

        #endregion Init

        #region Public Methoden

        /// <summary>
        /// Lädt die Daten in die Datagrid Komponente.
        /// </summary>
        /// <param name="message">Nachricht zur Darstellung in der Progressbar.</param>
        public void LoadStartplan(string message)
        {
            // All eight delegates are checked up front, so a missing one fails here with an
            // ApplicationException instead of partway through a load or a later refresh.
            if (startplanInfoWorker == null ||
                startplanInfoWorker.GetStartplanElementCount == null ||
                startplanInfoWorker.GetStartplanElements == null ||
                startplanInfoWorker.IsLowerContest == null ||
                startplanInfoWorker.GetSuperContest == null ||
                startplanInfoWorker.GetLowerContests == null ||
                startplanInfoWorker.CountContestStarter == null ||
                startplanInfoWorker.CountContestStarterFromSuperContest == null)
            {
                throw new ApplicationException("StartplanInfoWorker has not been initialized properly");
            }

            // Cleared before the worker is queried, so if loading throws, the grid stays empty
            // instead of keeping the previous list.
            this.sfDgStartplan.DataSource = null;

            // Used only to size the progress monitor.
            int datarows = startplanInfoWorker.GetStartplanElementCount();

            // The monitor stays null when message is null or empty; the worker then receives null,
            // and the null-conditional calls below do nothing.
            Monitor monitor = null;
            if (!string.IsNullOrEmpty(message))
            {
                monitor = new Monitor();
                // The range is the element count plus two; with 10 elements that makes 12 steps,
                // one of which this method performs itself after the data source is set.
                monitor.Init(message, datarows + 2, ModuleContext.Instance.Host.Form);
                monitor.Show();
                monitor.Refresh();
            }

            // The refresh methods cast DataSource to List<StartplanElement>, so they depend on the
            // worker returning that type.
            this.sfDgStartplan.DataSource = startplanInfoWorker.GetStartplanElements(monitor);

            monitor?.PerformStep();
            monitor?.Finish();
        }

        /// <summary>
        /// Aktualisiert die Startzahlen in den Zeilen des Datagrids.
        /// </summary>
        /// <param name="_changedContests">Liste geänderter Wettkampfsatz-IDs.</param>
        public void RefreshStarts(List<int> _changedContests)
        {
            // Walks only the top-level rows. A row whose ID is listed is recounted, and parents
            // use the super-contest total. Children are recounted only when their own ID is
            // listed: for [7] with parent 5 holding child 7, child 7 is updated but parent 5 keeps
            // its total.
            foreach (StartplanElement _element in this.sfDgStartplan.DataSource as List<StartplanElement>)
            {
                if (_changedContests.Contains(_element.CON_ID))
                {
                    if (_element.Childs.Count > 0)
                    {
                        _element.StarterCount = startplanInfoWorker.CountContestStarterFromSuperContest(_element.CON_ID, true);
                    }
                    else
                    {
                        _element.StarterCount = startplanInfoWorker.CountContestStarter(_element.CON_ID, true);
                    }
                }

                if (_element.Childs.Count > 0)
                {
                    foreach (StartplanElement child in _element.Childs)
                    {
                        if (_changedContests.Contains(child.CON_ID))
                        {
                            child.StarterCount = startplanInfoWorker.CountContestStarter(child.CON_ID, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Starterzahlen des angegebenen Wettkampfsatzes.
        /// </summary>
        /// <param name="_changed_contest">ID des zu aktualisierenden Wettkampfsatzes.</param>
        public void RefreshContestStarts(int _changed_contest)
        {
            int con_id = _changed_contest;

            // A lowest-level contest is mapped to its super contest, so the whole group is
            // recounted; changing child 7 of parent 5 recounts 5 and all of its children.
            if (startplanInfoWorker.IsLowerContest(con_id)) //unterster Wettkampf
            {
                con_id = startplanInfoWorker.GetSuperContest(con_id);
            }

            // Find returns null when no top-level row has this ID, so the contest, or its super
            // contest, must be a row of the loaded list.
            StartplanElement current = (this.sfDgStartplan.DataSource as List<StartplanElement>).Find(
              new Predicate<StartplanElement>(e => e.CON_ID == con_id));

            // A row with children gets the aggregated super-contest count, and each child is
            // recounted individually.
            if (current.Childs.Count > 0)//kann auch CON_ID vom Oberwettkampf sein !
            {
                current.StarterCount = startplanInfoWorker.CountContestStarterFromSuperContest(current.CON_ID, true);

                foreach (StartplanElement child in current.Childs)
                {
                    child.StarterCount = startplanInfoWorker.CountContestStarter(child.CON_ID, true);
                }
            }
            else
            {
                current.StarterCount = startplanInfoWorker.CountContestStarter(current.CON_ID, true);
            }
        }

        /// <summary>
        /// Aktualisiert den Austragungsort in den Zeilen des Datagrids.
        /// </summary>
        /// <param name="oldLabel">Alter Name.</param>
        /// <param name="newLabel">Neuer Name.</param>
        public void RefreshLocation(string oldLabel, string newLabel)
        {
            foreach (StartplanElement _element in this.sfDgStartplan.DataSource as List<StartplanElement>)
            {
                // Rows whose location is null are skipped, and the match uses a culture-sensitive
                // CompareTo returning zero; child elements are not touched.
                if (_element.Location != null && _element.Location.CompareTo(oldLabel) == 0)
                {
                    _element.Location = newLabel;
                }
            }
        }

        #endregion Public Methoden

        #region Datagrid Events

        /// <summary>
        /// Behandelt das QueryCellStyle-Event.
        /// Setzt die Cell Formatierung.
        /// </summary>
        private void Startplan_QueryCellStyle(object sender, QueryCellStyleEventArgs e)
        {
            // The first column of parent rows turns light gray, and the return keeps the error
            // markup below from applying to that cell.
            if (e.ColumnIndex == 0)
            {
                StartplanElement element = e.DataRow.RowData as StartplanElement;

                if (element?.Childs.Count > 0)
                {
                    e.Style.BackColor = Color.LightGray;
                    return;
                }
            }

            // Columns are matched by HeaderText, so these strings must stay equal to the headers
            // set in the designer.
            if (e.DataRow.RowData is StartplanElement element2)
            {
                if (e.Column != null && e.Column.HeaderText == "Austragungsort" && string.IsNullOrEmpty(element2.Location))
                {
                    e.Style.BackColor = ModuleContext.Instance.ColorControl.ErrorMarkup;
                }
                else if (e.Column != null && e.Column.HeaderText == "Datum" && !element2.Startdate.HasValue)
                {
                    e.Style.BackColor = ModuleContext.Instance.ColorControl.ErrorMarkup;
                }
                else if (e.Column != null && e.Column.HeaderText == "Beginn" && string.IsNullOrEmpty(element2.Begin))
                {
                    e.Style.BackColor = ModuleContext.Instance.ColorControl.ErrorMarkup;
                }
            }
        }

        private void MenuEdit_EditClick(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, in which case no event is raised.
            StartplanElement current = this.sfDgStartplan.SelectedItem as StartplanElement;

            if (current != null)
            {
                // The true flag marks a request to edit, unlike the plain selection notification.
                this.OnStartplanChanged(new StartplanEventArgs(current, true));
            }
        }

        private void StartplanList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is reported.
            if (e.AddedItems.Count > 0 &&
                e.AddedItems[0] is StartplanElement item)
            {
                this.OnStartplanChanged(new StartplanEventArgs(item, false));
            }
        }

        private void StartplanList_CellClick(object sender, CellClickEventArgs e)
        {
            // A click on an unbound checkbox cell is cancelled for rows without children, so only
            // parent rows react to it.
            if (e.DataColumn.ColumnType == ColumnType.UnBoundCheckBox && e.DataRow.RowData is StartplanElement element)
            {
                if (element.Childs.Count == 0)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Behandelt das CellDoubleClick Event der Datagrid-Komponente.
        /// Öffnet einen Wettkampfsatz in einem Panel zum Bearbeiten.
        /// </summary>
        private void StartplanList_CellDoubleClick(object sender, CellClickEventArgs e)
        {
            if (e.DataRow.RowData is StartplanElement clickedElement)
            {
                // A double-click on the first column or on a checkbox cell opens no editor.
                if (e.DataColumn.ColumnIndex == 0 || e.DataColumn.ColumnType == ColumnType.UnBoundCheckBox)
                {
                    e.Cancel = true;

                    return;
                }

                this.OnStartplanChanged(new StartplanEventArgs(clickedElement, true));
            }
        }

        /// <summary>
        /// Behandelt das DrawCell Event der Datagrid-Komponente.
        /// Zeichnet obere und untere Linie der Zeilen.
        /// </summary>
        private void StartplanList_DrawCell(object sender, Syncfusion.WinForms.DataGrid.Events.DrawCellEventArgs e)
        {
            // A cell with no data column, starting at X = 0, is drawn here, and only for rows
            // without children.
            if (e.Column == null)
            {
                if (e.Bounds.X == 0) //1. Column
                {
                    StartplanElement element = e.DataRow.RowData as StartplanElement;

                    if (element?.Childs.Count == 0)
                    {
                        if (e.DataRow.RowIndex > 0)
                        {
                            // Gets the record one row above; rows that are not records fail the
                            // pattern match and get no top line. An expanded record above means a
                            // details view ends there, so a top border is drawn.
                            if (DataGridIndexResolver.GetRecordEntryAtRowIndex(this.sfDgStartplan, e.DataRow.RowIndex - 1) is Syncfusion.Data.RecordEntry previous && previous.IsExpanded)
                            {
                                e.Graphics.DrawLine(new Pen(Color.LightGray), new Point(e.Bounds.X, e.Bounds.Y), new Point(e.Bounds.X + e.Bounds.Width, e.Bounds.Y));
                            }
                        }

                        // Draws the bottom edge and then the right edge one pixel inside the
                        // bounds; Handled suppresses the default drawing of this cell.
                        e.Graphics.DrawLine(new Pen(Color.LightGray), new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1), new Point(e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1));
                        e.Graphics.DrawLine(new Pen(Color.LightGray), new Point(e.Bounds.X + e.Bounds.Width - 1, e.Bounds.Y), new Point(e.Bounds.X + e.Bounds.Width - 1, e.Bounds.Y + e.Bounds.Height));
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion Datagrid Events

        #region Event-Delegates

        /// <summary>
        /// Delegate für <see cref="StartplanChanged"/> Event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argumente.</param>
        public delegate void StartplanEventHandler(object sender, StartplanEventArgs e);

        /// <summary>
        /// Löst das Event <see cref="StartplanChanged"/> aus.
        /// </summary>
        protected virtual void OnStartplanChanged(StartplanEventArgs e)
        {
            // Raised with the panel as sender; with no subscribers nothing happens.
            StartplanChanged?.Invoke(this, e);
        }

        #endregion Event-Delegates
    }
}
