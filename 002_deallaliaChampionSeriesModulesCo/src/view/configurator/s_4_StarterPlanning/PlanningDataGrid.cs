/*
 * A WinForms DataGrid over a start-plan DataTable that lets the user reorder starters by dragging,
 * by double-click selection plus Ctrl+T swapping, and by Ctrl+D run assignment, and that
 * recomputes the run, stand, time, day and sequence columns after every move. The mouse handlers
 * share drag state. OnMouseDown decides whether a drag may start and records the source row.
 * OnMouseMove tracks the target row, draws a translucent drop band through SetLine, and starts
 * timed auto-scrolling when the pointer leaves the rows. OnMouseUp performs the move through
 * MoveRowFromTo. Contest, DataTable and PlanningPanel must be assigned before use, and RecalcPlan
 * raises UnsavedData whenever a computed cell changed.
 */
using de.allalia.Framework.Components.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
    public class PlanningDataGrid : de.allalia.Libraries.Components.DataGrid.UnsortableDataGrid
    {
        /// <summary>
        /// Receives SelectTeam after a cell is clicked and CheckDpDiff after a drag move, so it
        /// must be set before the grid gets mouse input.
        /// </summary>
        private IPlanningPanel planningPanel;
        private DataTable dataTable = null;
        /// <summary>
        /// When false, OnMouseDown never enters drag mode and OnMouseUp never moves rows.
        /// </summary>
        private bool rowMovingEnabled = true;
        /// <summary>
        /// Row under the pointer during a drag; OnMouseUp uses it as the move target.
        /// </summary>
        private int currentMouseRow;
        /// <summary>
        /// Row where the drag began; OnMouseUp uses it as the move source.
        /// </summary>
        private int mouseDownRow;
        /// <summary>
        /// True from a mouse down on an unpinned cell until mouse up or any key release; while set,
        /// OnMouseMove does drag tracking instead of the base handling.
        /// </summary>
        private bool okToDrag = false;
        /// <summary>
        /// Keeps an auto-scroll timer from being restarted on every mouse move while the pointer
        /// stays outside the rows.
        /// </summary>
        private bool scrolling;
        /// <summary>
        /// Both timers tick every 500 ms, so auto-scrolling moves one row per half second.
        /// </summary>
        private readonly Timer scrollUpTimer = new Timer();
        private readonly Timer scrollDownTimer = new Timer();
        /// <summary>
        /// Last real row the pointer was over; the auto-scroll ticks step from it. It stays -1
        /// until the first drag move.
        /// </summary>
        private int lastRow = -1;
        /// <summary>
        /// Pixel step used to snap the drop band to row boundaries; it is fixed at construction, so
        /// later PreferredRowHeight changes are not picked up.
        /// </summary>
        readonly int rowHeight = -1;
        /// <summary>
        /// Top pixel of the drop band; -1 means no band is drawn. SetScrollOffset shifts it when
        /// the grid scrolls.
        /// </summary>
        private int lastDrawnY = -1;
        /// <summary>
        /// Translucent gray fill (alpha 155), so the row under the drop band stays readable.
        /// </summary>
        private readonly Brush b = new SolidBrush(Color.FromArgb(155, 192, 192, 192));
        readonly Pen pen = new Pen(Color.DarkBlue, 1);
        /// <summary>
        /// Set after a Ctrl+T swap so the next mouse down clears the two-row selection.
        /// </summary>
        private bool hasSwitched;
        /// <summary>
        /// Raised by RecalcPlan and DeletePins only when a cell value actually changed.
        /// </summary>
        public event UnsavedDataEvent UnsavedData;

        public delegate void UnsavedDataEvent(object sender, EventArgs e);

        public IPlanningPanel PlanningPanel { get => planningPanel; set => planningPanel = value; }
        public DataTable DataTable { get => dataTable; set => dataTable = value; }
        public bool RowMovingEnabled { get => rowMovingEnabled; set => rowMovingEnabled = value; }
        public int CurrentMouseRow { get => currentMouseRow; }
        public Color BackSelectedRowsColor { get => SelectionBackColor; }

        /// <summary>
        /// Saves if drag action shall be executed. If set to true, mouse down row, current mouse row and current row are set to 1.
        /// </summary>
        public bool DragMode
        {
            get => okToDrag;
            set
            {
                okToDrag = value;
                if (value)
                {
                    mouseDownRow = 1;
                    currentMouseRow = 1;
                    CurrentRowIndex = 1;
                }
            }
        }
        private de.allalia.ChampionSeries.Modules.Configurator.data.ContestStartplan contest;
        public de.allalia.ChampionSeries.Modules.Configurator.data.ContestStartplan Contest
        {
            get { return contest; }
            // A null assignment is ignored and keeps the previous contest and stand list. Each
            // non-null assignment regenerates the stand list that RecalcPlan cycles through.
            set { if (value != null) { contest = value; standsList = contest.GenerateStandList(); } }
        }
        /// <summary>
        /// Stands assigned in turn within one run; its count is the number of starters per run.
        /// </summary>
        private List<string> standsList;
        public int SelectedTeamID { get; set; } = -1;
        /// <summary>
        /// Set by OnMouseDoubleClick so the mouse up that ends a double click skips Select.
        /// WinForms raises MouseDoubleClick before that MouseUp.
        /// </summary>
        private bool doubleclick = false;
        /// <summary>
        /// Vertical scrollbar value at the last mouse down or offset update; SetScrollOffset
        /// measures scrolling from it.
        /// </summary>
        private int lastScrollPos;

        // Constructor
        public PlanningDataGrid() : base()
        {
            rowHeight = PreferredRowHeight + 1;
            ReadOnly = true;
            // Timers are only started and stopped by drag handling and are never started here.
            scrollUpTimer.Interval = 500;
            scrollUpTimer.Tick += ScrollUpTimer_Tick;
            scrollDownTimer.Interval = 500;
            scrollDownTimer.Tick += ScrollDownTimer_Tick;
        }
        /// <summary>
        /// Unhooks and releases the timers, pen and brush only when disposing is true; the
        /// finalizer path goes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                standsList?.Clear();
                scrollUpTimer.Tick -= ScrollUpTimer_Tick;
                scrollDownTimer.Tick -= ScrollDownTimer_Tick;
                scrollUpTimer.Dispose();
                scrollDownTimer.Dispose();
                pen.Dispose();
                b.Dispose();
            }
            base.Dispose(disposing);
        }

        #region publics

        /// <summary>
        /// DBNull equals only DBNull. Otherwise both values are unboxed to int, so any other boxed
        /// type throws InvalidCastException.
        /// </summary>
        private bool CompareInt(object int1, object int2)
        {
            if (int1 == DBNull.Value && int2 == DBNull.Value)
            {
                return true;
            }

            if (int1 == DBNull.Value || int2 == DBNull.Value)
            {
                return false;
            }

            return (int)int1 == (int)int2;
        }
        /// <summary>
        /// Walks all rows in order, keeping a running clock t, a run counter and a slot counter
        /// into the stand list. Example: stands [A,B], Begin 08:00, Duration 10, Break 5. Rows 0
        /// and 1 get run 1, stands A and B, at 08:00, then t becomes 08:15 and run becomes 2. A
        /// following break row named "30" moves t to 08:45, and the next starter gets run 2, stand
        /// A, at 08:45. Requires Contest and DataTable to be set.
        /// </summary>
        public void RecalcPlan()
        {
            bool hasChanged = false;
            // An empty Begin starts the plan at midnight of StartDate.
            string starttime = string.IsNullOrEmpty(contest.Begin) ? "00:00" : contest.Begin;
            DateTime t = DateTime.Parse(contest.StartDate.ToShortDateString() + " " + starttime);
            int run = 1;
            int standcount = 0;
            for (int row = 0; row < dataTable.Rows.Count; row++)
            {
                bool rowIsSpecArranged = false;
                int dummyType = de.allalia.Framework.Database.DBObjects.GetInt(dataTable.Rows[row]["dummy_type"]);
                if (PublicConstants.DB.StartPlanExtraExists(dummyType))
                {
                    PublicConstants.DB.StartPlanExtra dummyMode = (PublicConstants.DB.StartPlanExtra)dummyType;
                    if (dummyMode == PublicConstants.DB.StartPlanExtra.BREAK)
                    {
                        string dummyName = dataTable.Rows[row]["Name"].ToString();
                        // A break named only by its minutes, such as "15", is rewritten to "15
                        // Minuten Pause". The text before the first space is then parsed as
                        // minutes, and int.Parse throws FormatException if that text is not a
                        // number.
                        if (!dummyName.Contains(" "))
                        {
                            dummyName += " Minuten Pause";
                        }
                        int minuteIndex = dummyName.IndexOf(" ");
                        minuteIndex = minuteIndex > 0 ? minuteIndex : dummyName.Length;
                        t = t.AddMinutes(int.Parse(dummyName.Substring(0, minuteIndex)));
                        dataTable.Rows[row]["Name"] = dummyName;
                        // A break inside a partly filled run closes that run. With 2 stands and 1
                        // starter placed, t also advances by Duration+Break and the run
                        // increments, so the next starter opens a new run.
                        if (standcount > 0 && standsList.Count > 0 && standcount < standsList.Count)
                        {
                            t = t.AddMinutes(contest.Duration + contest.Break);
                            run++;
                        }
                    }
                    else if (dummyMode == PublicConstants.DB.StartPlanExtra.DAYSWITCH)
                    {
                        dataTable.Rows[row]["Name"] = "Tagesumbruch";
                        // A day switch resets the clock to Begin on the following day. The run
                        // increments only if the current run already holds starters.
                        t = DateTime.Parse(t.ToShortDateString() + " " + starttime);
                        t = t.AddDays(1);
                        if (standcount != 0)
                        {
                            run++;
                        }
                    }
                    // Extras whose enum value is non-zero get empty schedule cells and restart
                    // stand counting, so they occupy no stand slot.
                    if (dummyMode != 0)
                    {
                        dataTable.Rows[row]["Tag"] = DBNull.Value;
                        dataTable.Rows[row]["Uhrzeit"] = DBNull.Value;
                        dataTable.Rows[row]["Stand"] = DBNull.Value;
                        dataTable.Rows[row]["Durchgang"] = DBNull.Value;
                        standcount = 0;
                        rowIsSpecArranged = true;
                    }
                }
                if (!rowIsSpecArranged)
                {
                    // Every schedule cell is compared before it is written, so hasChanged is true
                    // only if some value differs.
                    hasChanged = hasChanged || !CompareInt(dataTable.Rows[row]["Durchgang"], run);
                    dataTable.Rows[row]["Durchgang"] = run;
                    string stand;
                    // With an empty stand list every starter gets stand "0". Because the full-run
                    // check needs a non-zero count, run and time then never advance except at
                    // breaks and day switches.
                    if (standsList.Count == 0)
                    {
                        stand = "0";
                    }
                    else
                    {
                        stand = standsList[standcount % standsList.Count];
                    }
                    hasChanged = hasChanged || !dataTable.Rows[row]["Stand"].Equals(stand);
                    dataTable.Rows[row]["Stand"] = stand;
                    hasChanged = hasChanged || !dataTable.Rows[row]["Uhrzeit"].Equals(t.ToShortTimeString());
                    dataTable.Rows[row]["Uhrzeit"] = t.ToShortTimeString();
                    hasChanged = hasChanged || !dataTable.Rows[row]["Tag"].Equals(t.ToShortDateString());
                    dataTable.Rows[row]["Tag"] = t.ToShortDateString();
                    standcount++;
                    // Once every stand of the run is filled, the clock advances by Duration+Break
                    // and a new run begins at the first stand.
                    if (standsList.Count != 0 && standcount != 0 && standcount == standsList.Count)
                    {
                        t = t.AddMinutes(contest.Duration + contest.Break);
                        run++;
                        standcount = 0;
                    }
                }
                // LfdNr numbers all rows from 1, including break and day-switch rows.
                hasChanged = hasChanged || !CompareInt(dataTable.Rows[row]["LfdNr"], row + 1);
                dataTable.Rows[row]["LfdNr"] = row+1;
            }
            // AcceptChanges marks all rows unchanged, so the DataTable row state does not record
            // these edits; UnsavedData is the only signal.
            dataTable.AcceptChanges();
            if (hasChanged)
            {
                OnUnsavedData();
            }
        }
        protected virtual void OnUnsavedData()
        {
            UnsavedData?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Clears the pinned flag on every row and raises UnsavedData only if at least one row was
        /// pinned.
        /// </summary>
        public void DeletePins()
        {
            bool hadPins = false;
            foreach (DataRow row in dataTable.Rows)
            {
                hadPins |= (bool)row["pinned"];
                row["pinned"] = false;
            }
            if (hadPins)
            {
                OnUnsavedData();
            }
        }

        #endregion

        #region Helper methods
        /// <summary>
        /// A drop is allowed only over a real row (header and empty space give a negative Row) that
        /// is not pinned.
        /// </summary>
        public bool IsValidDrop(MouseEventArgs e)
        {
            DataGrid.HitTestInfo part = HitTest(e.X, e.Y);
            if (part.Row >= 0 && !(bool)dataTable.Rows[part.Row]["pinned"])
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Keeps the drop band on the same row after scrolling. Example: the scrollbar moves from 3
        /// to 5 with rowHeight 20, so lastDrawnY drops by 40 pixels.
        /// </summary>
        private void SetScrollOffset()
        {
            var vs = Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vs != null)
            {
                int diff = vs.Value - lastScrollPos;
                lastDrawnY -= diff * rowHeight;
                lastScrollPos = vs.Value;
            }
        }
        /// <summary>
        /// Each tick moves lastRow one row up and scrolls the grid there until row 0 is reached,
        /// then stops the timer. The band is redrawn on every tick.
        /// </summary>
        private void ScrollUpTimer_Tick(object sender, EventArgs e)
        {
            if (lastRow >= 1)
            {
                lastRow -= 1;
                this.GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, lastRow));
                SetScrollOffset();
            }
            else
            {
                scrollUpTimer.Stop();
            }
            SetLine(lastDrawnY);
        }
        /// <summary>
        /// Each tick scrolls and moves lastRow one row down until the last row is reached, then
        /// stops the timer.
        /// </summary>
        private void ScrollDownTimer_Tick(object sender, EventArgs e)
        {
            if (lastRow < dataTable.Rows.Count - 1)
            {
                this.GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, lastRow - 1));
                lastRow += 1;
                SetScrollOffset();
            }
            else
            {
                scrollDownTimer.Stop();
            }
            SetLine(lastDrawnY);
        }
        private void StopScroller()
        {
            scrolling = false;
            scrollUpTimer.Stop();
            scrollDownTimer.Stop();
        }
        /// <summary>
        /// Releasing any key ends drag mode.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            okToDrag = false;
            base.OnKeyUp(e);
        }
        /// <summary>
        /// Invalidates the old band, then snaps y down to a row boundary and invalidates the new
        /// band, which OnPaint draws. Example: rowHeight 20 and y 55 step x to 0, 20, 40, then add
        /// 1, so the band starts at 41. Passing a negative y only erases the old band.
        /// </summary>
        private void SetLine(int y)
        {
            int x = 0;
            if (lastDrawnY >= 0)
            {
                while (x < (lastDrawnY < 0 ? 18 : (int)lastDrawnY) - (int)rowHeight)
                {
                    x += (int)rowHeight;
                }
                x += 1;
                Invalidate(new Rectangle(0, x, Width, rowHeight + 1));
            }
            if (y >= 0)
            {
                x = 0;
                while (x < y - (int)rowHeight - 1)
                {
                    x += (int)rowHeight;
                }
                x += 1;
                lastDrawnY = x;
                Invalidate(new Rectangle(0, x, Width, rowHeight + 1));
            }
        }
        /// <summary>
        /// Drawing only happens when lastDrawnY exceeds 17, so -1 (no band) and positions in the
        /// top 17 pixels draw nothing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (lastDrawnY > 17)
            {
                e.Graphics.FillRectangle(b, 0, lastDrawnY, Width, rowHeight);
                e.Graphics.DrawRectangle(pen, 0, lastDrawnY, Width, rowHeight);
            }
        }

        #endregion
        // Implemented shortcuts
        public void SwitchRows()
        {
            // Acts only when exactly two rows are selected through double clicks. It swaps their
            // full contents, including the pinned flags, then recalculates the plan.
            if (SelectedRows.Count == 2)
            {
                ChangeRow(SelectedRows[0], SelectedRows[1]);
                RecalcPlan();
                hasSwitched = true;
            }
        }
        /// <summary>
        /// Carries the moved row step by step toward toRow by swapping it with each unpinned row on
        /// the way, so pinned rows keep their index. Example: rows A,B,P,D with P pinned and a move
        /// from 0 to 3 give B,A,P,D and then B,D,P,A, and the method returns 3, the index where A
        /// landed.
        /// </summary>
        public int MoveRowFromTo(int fromRow, int toRow)
        {
            // A negative target leaves the table untouched, skips recalculation and returns the
            // source row.
            if (toRow < 0)
            {
                return fromRow;
            }
            int lastChangedRow = 0;

            if (fromRow < toRow)
            {
                lastChangedRow = fromRow;

                for (int i = fromRow + 1; i <= toRow; ++i)
                {
                    if (!(bool)dataTable.Rows[i]["pinned"])
                    {
                        ChangeRow(lastChangedRow, i);
                        lastChangedRow = i;
                    }
                }
            }
            else if (fromRow > toRow)
            {
                lastChangedRow = fromRow;

                for (int i = fromRow - 1; i >= toRow; --i)
                {
                    if (!(bool)dataTable.Rows[i]["pinned"])
                    {
                        ChangeRow(lastChangedRow, i);
                        lastChangedRow = i;
                    }
                }
            }

            RecalcPlan();

            return lastChangedRow;
        }
        /// <summary>
        /// Swaps every column value between the two rows, including LfdNr and pinned; RecalcPlan
        /// renumbers afterwards.
        /// </summary>
        private void ChangeRow(int row1, int row2)
        {
            object[] row1_cells = (object[])dataTable.Rows[row1].ItemArray.Clone();
            dataTable.Rows[row1].ItemArray = (object[])dataTable.Rows[row2].ItemArray.Clone();
            dataTable.Rows[row2].ItemArray = row1_cells;
        }
        /// <summary>
        /// While the left button is held during a drag, wheel scrolling shifts the drop band along
        /// with the rows.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (MouseButtons == MouseButtons.Left)
            {
                SetScrollOffset();
            }
        }
        /// <summary>
        /// Lets code outside the grid feed pointer positions into the drag tracking.
        /// </summary>
        public void RaiseMouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }
        /// <summary>
        /// During a drag this only does work when the row under the pointer changes. Outside the
        /// rows HitTest gives a negative row, so moves there keep re-entering the outside branch
        /// and drive auto-scrolling.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            DataGrid.HitTestInfo part = HitTest(e.X, e.Y);

            // Allow column resizing
            if (part.Type == HitTestType.ColumnResize)
            {
                base.OnMouseMove(e);
                return;
            }

            if (okToDrag)
            {
                // Row has changed or mouse pointer has been out of grid
                if (part.Row != currentMouseRow)
                {
                    // Row is inside grid
                    if (part.Row >= 0) 
                        {  
                        // Only real rows update lastRow, so auto-scrolling starts from the last
                        // row the pointer was over.
                        lastRow = part.Row;
                        }

                    // Mouse pointer is inside grid
                    if (part.Type == HitTestType.Cell 
                        && (part.Row >= 0 && part.Row < dataTable.Rows.Count))
                    {
                        // Stop auto scrolling
                        StopScroller();
                        // Update current row
                        currentMouseRow = part.Row;
                        // Allow drop if current row is not pinned
                        if (!(bool)dataTable.Rows[part.Row]["pinned"])
                        {
                            // Allow drop at this row
                            Cursor.Current = Cursors.Default;
                            // Snaps the drop band to the row under the pointer.
                            SetLine(e.Y);
                        }
                        else
                        {
                            // Force NoDrop-Cursor
                            Cursor.Current = Cursors.No;
                        }
                    }
                    // Mouse pointer is outside grid
                    else
                    {
                        // Scroll grid upwards if mouse pointer is above grid
                        if (e.Y < 17)
                        {
                            // The scrolling flag keeps the timer from being restarted on every
                            // move above the rows.
                            if (!scrolling)
                            {
                                scrolling = true;
                                scrollUpTimer.Start();
                            }
                        }
                        // Scroll grid downwards if mouse pointer is below grid
                        else if (e.Y > this.VertScrollBar.Size.Height)
                        {
                            // Below the rows is judged against the height of the vertical
                            // scrollbar.
                            if (!scrolling)
                            {
                                scrolling = true;
                                scrollDownTimer.Start();
                            }
                        }
                        // Stop scroller and force NoDrop-Cursor if mouse pointer is neither above nor below grid
                        else
                        {
                            // Pointer is beside the rows, neither above nor below them, so
                            // scrolling stops.
                            StopScroller();
                        }
                        Cursor.Current = Cursors.No;
                    }
                }
                // Row has not changed or mouse pointer has been above/below grid
                else
                {
                    // Returning to the current row stops any running auto-scroll.
                    StopScroller();
                }
            }
            else
            {
                base.OnMouseMove(e);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A mouse down after a Ctrl+T swap clears the selection, so the next swap needs two
            // new double clicks.
            if (hasSwitched) { hasSwitched = false; SelectedRows.Clear(); }


            var vs = Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vs != null)
            {
                // Baseline for SetScrollOffset while this press lasts.
                lastScrollPos = vs.Value;
            }
            DataGrid.HitTestInfo part = HitTest(e.X, e.Y);

            if (part.Type == HitTestType.None)
            {
                return;
            }

            // Do nothing if a row is being resized
            if (part.Type == HitTestType.RowResize)
            {
                okToDrag = false;
                return;
            }

            // Resize columns, except column 12
            if (part.Type == HitTestType.ColumnResize)
            {
                if (part.Column != 12)
                {
                    base.OnMouseDown(e);
                }
                return;
            }

            // Process if not on the header
            if (part.Row >= 0)
            {
                // A drag starts only with a left click on an unpinned data cell while moving is
                // enabled.
                Boolean isDragCell = rowMovingEnabled && e.Button == MouseButtons.Left && part.Type == HitTestType.Cell && !(bool)dataTable.Rows[part.Row]["pinned"];
                if (isDragCell)
                {
                    // Enter temporary drag mode
                    okToDrag = true; 
                }
                else
                {
                    // Ignore MouseDown
                    okToDrag = false;
                }
                    
                
            }
            else
            {
                okToDrag = false;
            }            
            
            // Set NoDrop-Cursor if Row is pinned
            if (rowMovingEnabled && !okToDrag && part.Type == HitTestType.Cell)
            {
                Cursor.Current = Cursors.No;
            }
            
            // Updates which row is chosen and updates planning panel.
            if (part.Type == HitTestType.Cell)
            {
                mouseDownRow = part.Row;
                currentMouseRow = part.Row;
                CurrentRowIndex = part.Row;
                // PlanningPanel must be set; every cell click notifies it.
                planningPanel.SelectTeam();
            }

            // Set selection and current cell
            base.OnMouseDown(e);
            // Base handling runs first, then Select re-marks the current row.
            base.Select(CurrentRowIndex);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Reset cursor to default
            Cursor.Current = Cursors.Default;
            DataGrid.HitTestInfo part = HitTest(e.X, e.Y);
            // Leave method if ColumnResize has been performed
            if (part.Type == HitTestType.ColumnResize)
            {
                base.OnMouseUp(e);
                return;
            }
            // Do nothing if HitTest is None
            if (part.Type == HitTestType.None)
            {
                // Releasing outside any grid part cancels the drag without moving a row.
                okToDrag = false;
                lastDrawnY = -1;
                return;
            }

            // Do nothing if row is pinned or process row move
            if (rowMovingEnabled && okToDrag && part.Row >= 0 && mouseDownRow != currentMouseRow && !(bool)dataTable.Rows[part.Row]["pinned"])
			{
                // The current row becomes the index where the moved row landed, which can stop
                // short of the target when pinned rows lie on the way.
                CurrentRowIndex = MoveRowFromTo(mouseDownRow, currentMouseRow);
                planningPanel.CheckDpDiff();
            }
            else if (part.Type == HitTestType.Cell)
			{
                // Without a move, the band is erased and the row last under the pointer becomes
                // current.
                SetLine(-1);
                CurrentRowIndex =  currentMouseRow;
			}

            lastDrawnY = -1;
            okToDrag = false;
            // Skipped after a double click so Select does not overwrite the selection that
            // OnMouseDoubleClick toggled.
            if (!doubleclick)
            {
                Select(CurrentRowIndex);
            }
            doubleclick = false;
            base.OnMouseUp(e);
        }
        /// <summary>
        /// Toggles the clicked row in SelectedRows and caps the selection at two rows, the exact
        /// count SwitchRows needs.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            doubleclick = true;
            base.OnMouseDoubleClick(e);
            DataGrid.HitTestInfo part = HitTest(e.Location.X, e.Location.Y);
            if (part.Row < 0)
            {
                return;
            }

            if (SelectedRows.Contains(part.Row))
            {
                SelectedRows.Remove(part.Row);
            } else
            {
                if (SelectedRows.Count < 2)
                {
                    SelectedRows.Add(part.Row);
                }

            }

        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.D:
                        SetRun();
                        break;
                    case Keys.T:
                        SwitchRows();
                        break;
                    case Keys.P:
                        if (CurrentRowIndex >= 0)
                        {
                            // Ctrl+P flips the pin of the current row; pinned rows are then
                            // skipped by moves and drops.
                            DataTable.Rows[CurrentRowIndex]["pinned"] = !(bool)DataTable.Rows[CurrentRowIndex]["pinned"];
                        }
                        break;
                }
            }
        }

        #region startlist functions

        /// <summary>
        /// Makes the first row whose StartNr string equals sid the current row; it returns false
        /// and leaves the current row unchanged if none match.
        /// </summary>
        public bool FindStarterID(string sid)
        {
            for (var i = 0; i < dataTable.Rows.Count; i++)
            {
                if (dataTable.Rows[i]["StartNr"].ToString().CompareTo(sid) == 0)
                {
                    CurrentRowIndex = i;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Case-insensitive substring search on Name. It starts at the row after the current one
        /// and wraps to the top. Example: with 10 rows and current row 3, rows 4 to 9 are searched,
        /// then rows 0 to 3.
        /// </summary>
        public bool FindStarterName(string sName)
        {
            bool reset = true;

            int foundRow;
            int currRow = CurrentRowIndex;
            CurrentRowIndex = currRow + 1;
            if (currRow < dataTable.Rows.Count)
            {
                currRow = CurrentRowIndex;
                CurrentRowIndex = currRow + 1;

                foundRow = currRow;
            }
            else
            {
                foundRow = dataTable.Rows.Count - 1;
            }
            for (int i = foundRow; i < dataTable.Rows.Count; i++)
            {
                // When the search starts at row 0 it already covers the whole table, so the
                // wrap-around pass is skipped.
                if (foundRow == 0)
                {
                    reset = false;
                }
                if (dataTable.Rows[i]["Name"].ToString().ToUpper().Contains(sName.ToUpper()))
                {
                    CurrentRowIndex = i;
                    return true;
                }
            }
            if (reset)
            {
                for (int i = 0; i < foundRow; i++)
                {
                    if (dataTable.Rows[i]["Name"].ToString().ToUpper().Contains(sName.ToUpper()))
                    {
                        CurrentRowIndex = i;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Asks for a run number and moves the current unpinned row to the first unpinned row of
        /// that run. Only an Abort dialog result cancels.
        /// </summary>
        public void SetRun()
        {
            DigitInputForm runDialog = new DigitInputForm { HeaderText = "Durchgang für Starter festlegen:", Value = 1, DesktopColor = ModuleContext.Instance.ColorControl.DesktopColor, ButtonColor = ModuleContext.Instance.ColorControl.BackColor };
            DialogResult dlg = runDialog.ShowDialog(controls.ChampionshipControl.Configurator);
            int desired_run = runDialog.Value;
            runDialog.Dispose();
            if (dlg == DialogResult.Abort) { return; }

            Cursor.Current = Cursors.WaitCursor;
            int firstRun = -1;
            bool found = false;
            // firstRun starts at -1 and is incremented before each check, so it ends as the index
            // of the first row in the wanted run.
            foreach (DataRow startplan_dr in DataTable.Rows)
            {
                firstRun++;
                int current_run = de.allalia.Framework.Database.DBObjects.GetInt(startplan_dr["Durchgang"]);
                if (current_run == desired_run)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Durchgang " + desired_run.ToString() + " wurde nicht gefunden!");
                Cursor.Current = Cursors.Default;
                return;
            }
            found = false;
            int current_run_int = desired_run;
            // Scans forward past pinned rows and stops at the first unpinned row; if that row
            // belongs to another run, or the run runs out of rows, the alert below is shown.
            while (firstRun >= 0 && firstRun < DataTable.Rows.Count && current_run_int == desired_run)
            {
                current_run_int = de.allalia.Framework.Database.DBObjects.GetInt(DataTable.Rows[firstRun]["Durchgang"]);
                if (!db.DBObjects.GetBoolean(DataTable.Rows[firstRun]["pinned"]))
                {
                    if (current_run_int == desired_run) {
                        found = true;
                        break;
                    } else { 
                        firstRun++;
                    }
                }
                else
                {
                    firstRun++;
                }
            }
            if (!found)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Durchgang " + desired_run.ToString() + " hat keinen Stand, der nicht festgepinnt wurde!");
                Cursor.Current = Cursors.Default;
                return;
            }

            int foundRow = firstRun;

            int currentRow = CurrentRowIndex;
            // A pinned current row is never moved, and no alert is shown in that case.
            if (!(bool)DataTable.Rows[currentRow]["pinned"])
            {
                MoveRowFromTo(currentRow, foundRow);
            }
            Cursor.Current = Cursors.Default;
        }
        
        #endregion

    }
}
