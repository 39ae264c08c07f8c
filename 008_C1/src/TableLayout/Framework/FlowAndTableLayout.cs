/*
 * Arranges child items in two ways: a panel that flows children along lines and wraps them, and a
 * grid of rows and columns whose cells may span several of each. FlowPanel moves a cursor through
 * its visible children in list order, starts a new line when the next child would pass the content
 * edge, and later groups children that share a line to draw separator lines. TableLayout2 keeps
 * its rows as its child list and its columns in a separate list. LayoutCells sizes columns, then
 * rows, then assigns positions, and only then places each cell and hides cells covered by a span.
 * PaintCells lays out first when needed and paints rows starting from the first one that can reach
 * the clip area.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TableLayout.Framework
{
    #region FlowPanel

    /// <summary>
    /// Places its visible children one after another along a line, horizontally or vertically as
    /// held in the HorizontalFlow flag, and wraps onto a new line when the next child does not fit.
    /// </summary>
    internal class FlowPanel : LayoutBase
    {
        #region Construction

        /// <summary>
        /// Sets the direction flag directly; unlike the Orientation setter, construction does not
        /// call OnDimensionsChanged.
        /// </summary>
        public FlowPanel(Container host, bool horizontal)
        {
            SetOwner(host);
            SetFlag(ItemFlags.HorizontalFlow, horizontal);
        }

        public FlowPanel(Container host)
            : this(host, false)
        {
        }

        public FlowPanel(bool horizontal)
            : this(null, horizontal)
        {
        }

        public FlowPanel()
            : this(null, false)
        {
        }

        #endregion

        #region Properties

        public Orientation Orientation
        {
            get
            {
                return GetFlag(ItemFlags.HorizontalFlow) ? Orientation.Horizontal : Orientation.Vertical;
            }
            set
            {
                // The getter reads the same flag, so Horizontal maps to true and Vertical to
                // false; a new layout is requested only when SetFlag returns true.
                if (SetFlag(ItemFlags.HorizontalFlow, value == Orientation.Horizontal))
                    OnDimensionsChanged();
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Does nothing unless NeedsLayout is set. The cursor in location starts at the content
        /// origin and moves along the line. currentLineDepth holds the largest cross-axis size seen
        /// on the current line, so the next line starts past that depth plus the spacing.
        /// </summary>
        protected override void ArrangeItems(Graphics g)
        {
            if (NeedsLayout)
            {
                // Rectangle is a value type, so later changes to rcContent stay local and never
                // alter ContentBounds.
                Rectangle rcContent = ContentBounds;
                Point location = rcContent.Location;

                bool horizontalLayout = GetFlag(ItemFlags.HorizontalFlow);
                Container host = Host;
                int cellSpacingX;
                int cellSpacingY;
                bool rightToLeft;
                bool currentLineEmpty;
                int currentLineDepth;
                {
                    Size cellSpacing = host.ItemSpacing;
                    cellSpacingX = cellSpacing.Width;
                    cellSpacingY = host.ItemSpacing.Height;
                    rightToLeft = IsRightToLeft;
                    currentLineDepth = 0;
                    currentLineEmpty = true;
                }

                // In right-to-left mode the cursor starts at the right edge and moves left. For
                // vertical flow the local width is first made very large, which puts the start far
                // to the right; the block after the loop then shifts every child back so the
                // leftmost column begins at the content's left edge.
                if (rightToLeft)
                {
                    if (!horizontalLayout)
                        rcContent.Width = 1000000; // an arbitrarily large value
                    location.X += rcContent.Width;
                }

                foreach (GridItem item in Children)
                    if (item.Visible)
                    {
                        // The child is laid out before its size is read, because the wrap test and
                        // the line depth both use its current Width and Height.
                        if (item.NeedsLayout)
                            item.Layout(g);

                        if (!rightToLeft)
                        {
                            if (horizontalLayout)
                            {
                                // A wrap happens only when the line already holds a child, so a
                                // child wider than the area is still placed on an empty line.
                                // Example: content X 0, width 100, spacing 5, children 40 wide:
                                // they go to 0 and 45, and the third wraps because 90 + 40 > 100.
                                if (!currentLineEmpty && (location.X + item.Width > rcContent.Width))
                                {
                                    currentLineEmpty = true;
                                    location.Y += currentLineDepth + cellSpacingY;
                                    location.X = rcContent.X;
                                    currentLineDepth = 0;
                                }
                                item.SetLocation(location);
                                // A zero-width child is placed at the cursor but takes no space,
                                // does not mark the line as used, and adds nothing to the line's
                                // depth.
                                if (item.Width > 0)
                                {
                                    currentLineEmpty = false;
                                    currentLineDepth = System.Math.Max(currentLineDepth, item.Height);
                                    location.X += item.Width + cellSpacingX;
                                }
                            }
                            else
                            {
                                // In a vertical flow a new column starts to the right of the
                                // widest child in the current column, plus the horizontal spacing.
                                if (!currentLineEmpty && (location.Y + item.Height > rcContent.Height))
                                {
                                    currentLineEmpty = true;
                                    location.X += currentLineDepth + cellSpacingX;
                                    location.Y = rcContent.Y;
                                    currentLineDepth = 0;
                                }
                                item.SetLocation(location);
                                if (item.Height > 0)
                                {
                                    currentLineEmpty = false;
                                    currentLineDepth = System.Math.Max(currentLineDepth, item.Width);
                                    location.Y += item.Height + cellSpacingY;
                                }
                            }
                        }
                        else if (horizontalLayout)
                        {
                            // The cursor marks the right edge of the next child. A row wraps when
                            // the child would cross the content's left edge, and the new row
                            // starts again at rcContent.Right.
                            if (!currentLineEmpty && (location.X - item.Width < rcContent.X))
                            {
                                currentLineEmpty = true;
                                location.Y += currentLineDepth + cellSpacingY;
                                location.X = rcContent.Right;
                                currentLineDepth = 0;
                            }
                            // The child's right edge is aligned to the cursor, so its X is the
                            // cursor minus its width.
                            item.SetLocation(new Point(location.X - item.Width, location.Y));
                            if (item.Width > 0)
                            {
                                currentLineEmpty = false;
                                currentLineDepth = System.Math.Max(currentLineDepth, item.Height);
                                location.X -= item.Width + cellSpacingX;
                            }
                        }
                        else
                        {
                            // Each column is filled top to bottom with its children's right edges
                            // on the cursor, and the next column moves the cursor left by the
                            // column's depth plus the spacing.
                            if (!currentLineEmpty && (location.Y + item.Height > rcContent.Height))
                            {
                                currentLineEmpty = true;
                                location.X -= currentLineDepth + cellSpacingX;
                                location.Y = rcContent.Y;
                                currentLineDepth = 0;
                            }
                            item.SetLocation(new Point(location.X - item.Width, location.Y));
                            if (item.Height > 0)
                            {
                                currentLineEmpty = false;
                                currentLineDepth = System.Math.Max(currentLineDepth, item.Width);
                                location.Y += item.Height + cellSpacingY;
                            }
                        }
                    }

                // Final adjustment required in right-to-left vertical layout.
                if (rightToLeft && !horizontalLayout)
                {
                    // This turns location.X into the left edge of the last column. A non-empty
                    // last line subtracts its depth. An empty one has already moved the cursor
                    // past a column gap, so that spacing is added back.
                    if (currentLineEmpty)
                        location.X += cellSpacingX;
                    else
                        location.X -= currentLineDepth;

                    // Example: content X 10, one column 30 wide. The cursor starts at 1000010, the
                    // child is placed at 999980, the final X is 999980, the adjustment is 999970,
                    // and the child moves to 10.
                    int frameWidthAdjustment = location.X - rcContent.X;
                    foreach (GridItem item in Children)
                        if (item.Visible)
                        {
                            Point newLocation = item.Location;
                            newLocation.X -= frameWidthAdjustment;
                            item.SetLocation(newLocation);
                        }
                }
            }
        }

        /// <summary>
        /// Draws separator lines between groups of children that ArrangeItems put on the same line.
        /// Each finished group is passed to DrawRowLines or DrawColumnLines as a start index and a
        /// count. The count covers the whole index range, hidden children included, and the last
        /// group is drawn after the scan.
        /// </summary>
        protected override void ArrangeGroups(Graphics g)
        {
            if (HasContent)
            {
                Container host = Host;
                Rectangle rcFrame = ContentBounds;
                int firstChildIndex = 0;
                // Skips leading hidden children; if every child is hidden, nothing is drawn.
                while ((firstChildIndex < Children.Count) && !(Children[firstChildIndex].Visible))
                    ++firstChildIndex;
                if (firstChildIndex < Children.Count)
                {
                    bool horizontalLayout = GetFlag(ItemFlags.HorizontalFlow);
                    if (horizontalLayout)
                    {
                        Alignment rowLines = host.RowLines;
                        // Both zero and Hidden mean that no lines are drawn.
                        if ((rowLines != 0) && (rowLines != Alignment.Hidden))
                        {
                            // ArrangeItems places children in list order, so a visible child whose
                            // Top is larger than the current line's top begins the next line and
                            // closes the group before it.
                            int lineTop = Children[firstChildIndex].Top;
                            for (int i = firstChildIndex + 1; i < Children.Count; ++i)
                            {
                                GridItem item = Children[i];
                                if (item.Visible && (item.Top > lineTop))
                                {
                                    DrawRowLines(rcFrame, rowLines, firstChildIndex, i - firstChildIndex);
                                    firstChildIndex = i;
                                    lineTop = item.Top;
                                }
                            }
                            DrawRowLines(rcFrame, rowLines, firstChildIndex, Children.Count - firstChildIndex);
                        }
                    }
                    else
                    {
                        Alignment columnLines = host.ColumnLines;
                        // For a vertical flow the groups are columns. A visible child further
                        // right, or further left in right-to-left mode, starts the next column.
                        if ((columnLines != 0) && (columnLines != Alignment.Hidden))
                        {
                            GridItem child = Children[firstChildIndex];
                            int childLeft = child.Left;

                            if (!IsRightToLeft)
                            {
                                // For each child lying on another column, draw border for previous column's cells.
                                for (int i = firstChildIndex + 1; i < Children.Count; ++i)
                                {
                                    child = Children[i];
                                    if (child.Visible && (child.Left > childLeft))
                                    {
                                        DrawColumnLines(rcFrame, columnLines, firstChildIndex, i - firstChildIndex);
                                        firstChildIndex = i;
                                        childLeft = child.Left;
                                    }
                                }
                            }
                            else
                            {
                                // In right-to-left mode columns are compared by their right edge,
                                // because ArrangeItems aligns each child's right side to the
                                // column cursor. A new column lies further left, so its right edge
                                // is smaller.
                                childLeft += child.Width;

                                // For each child lying on another column, draw border for previous column's cells.
                                for (int i = firstChildIndex + 1; i < Children.Count; ++i)
                                {
                                    child = Children[i];
                                    if (child.Visible && ((child.Left + child.Width) < childLeft))
                                    {
                                        DrawColumnLines(rcFrame, columnLines, firstChildIndex, i - firstChildIndex);
                                        firstChildIndex = i;
                                        childLeft = child.Left + child.Width;
                                    }
                                }
                            }

                            // The last column never meets a following child, so it is closed here
                            // with the remaining count.
                            DrawColumnLines(rcFrame, columnLines, firstChildIndex, Children.Count - firstChildIndex);
                        }
                    }
                }
            }
        }

        #endregion
    }

    #endregion

    #region GridCell

    /// <summary>
    /// Refers to one cell through a Row and an index into that row's children, not through the item
    /// itself, so every read returns the row's current content at that index.
    /// </summary>
    internal class GridCell
    {
        #region Members

        private Row m_Line;
        private int m_CellIndex;

        #endregion

        #region Construction

        ///<summary>Constructs a <see cref="GridCell"/> instance, which
        ///references a cell in a container's drawing grid, located by
        ///its row and column index.</summary>
        ///<param name="container">Container to which the cell
        ///belongs.</param>
        ///<param name="rowIndex">Row index of cell.</param>
        ///<param name="colIndex">Column index of cell.</param>
        ///<exception cref="ArgumentOutOfRangeException">Row or column
        ///was given a negative value, or was larger than the number of
        ///available rows or columns, respectively.</exception>
        public GridCell(TableLayout2 container, int rowIndex, int colIndex)
        {
            // Only this constructor checks the index against the table's row and column counts;
            // the Row-based one accepts any index. The table indexer grows the table first, so its
            // calls pass this check.
            if ((rowIndex < 0) || (rowIndex >= container.Rows.Count) ||
                (colIndex < 0) || (colIndex >= container.Columns.Count))
                throw new ArgumentOutOfRangeException("Invalid cell coordinates.");
            m_Line = container.Rows[rowIndex];
            m_CellIndex = colIndex;
        }

        ///<summary>Constructs a <see cref="GridCell"/> instance, which
        ///references the cell at the given index of a <see
        ///cref="Row"/>.</summary>
        ///<param name="line">Line from which the cell is
        ///referenced.</param>
        ///<param name="columnIndex">Column index of cell within the
        ///line.</param>
        public GridCell(Row line, int columnIndex)
        {
            m_Line = line;
            m_CellIndex = columnIndex;
        }

        #endregion

        #region Properties

        ///<summary>Gets or sets the child item referenced by the cell.</summary>
        public GridItem Content
        {
            get
            {
                // An index past the end of the row's children reads as an empty cell (null)
                // instead of throwing.
                return (m_CellIndex >= m_Line.Children.Count) ? null : m_Line.Children[m_CellIndex];
            }
            set
            {
                // Setting a value pads the row with null entries. Example: for index 3 in a row
                // with one child, nulls are added at 1, 2 and 3, and the one at 3 is then
                // replaced.
                while (m_CellIndex >= m_Line.Children.Count)
                    m_Line.Children.Add(null);
                m_Line.Children[m_CellIndex] = value;
            }
        }

        ///<summary>Gets or sets a span of the cell. This is a pass-through to the
        ///corresponding value in the owning <see cref="Row"/> object.</summary>
        public int ColumnSpan
        {
            get
            {
                // Spans are stored on the Row under this index, not on the cell item; GetSpan
                // never returns less than 1.
                return m_Line.GetSpan(m_CellIndex, true);
            }
            set
            {
                m_Line.SetSpan(m_CellIndex, true, value);
            }
        }

        ///<summary>Gets or sets a span of the cell. This is a pass-through to the
        ///corresponding value in the owning <see cref="Row"/> object.</summary>
        public int RowSpan
        {
            get
            {
                return m_Line.GetSpan(m_CellIndex, false);
            }
            set
            {
                m_Line.SetSpan(m_CellIndex, false, value);
            }
        }

        #endregion
    }

    #endregion

    #region ValueCell

    /// <summary>
    /// Holds an arbitrary value object. When the value changes, the cell is resized through
    /// OnDimensionsChanged if it has an owner, and through UpdateSize otherwise.
    /// </summary>
    internal class ValueCell : ContentItem
    {
        #region Members

        protected object CurrentValue;

        #endregion

        #region Construction

        /// <summary>
        /// SetOwner runs first, so the Value setter's HasOwner check already sees the host passed
        /// here.
        /// </summary>
        public ValueCell(Container host, object content)
        {
            SetOwner(host);
            Value = content;
        }

        public ValueCell(object content)
            : this(null, content)
        {
        }

        public ValueCell()
            : this(null, null)
        {
        }

        #endregion

        #region Properties

        public object Value
        {
            get
            {
                return CurrentValue;
            }
            set
            {
                // For object operands != compares references, so assigning a separately boxed copy
                // of an equal value still counts as a change and triggers a resize.
                if (CurrentValue != value)
                {
                    CurrentValue = value;

                    if (HasOwner)
                        OnDimensionsChanged();
                    else
                        UpdateSize();
                }
            }
        }

        public override object GetValue()
        {
            return Value;
        }

        #endregion
    }

    #endregion

    #region Column

    /// <summary>
    /// The layout uses a column's Left, Width, Visible and AutoSizeWidth. The implicit base call
    /// runs ValueCell() with a null value, which matches the current null, so no size update
    /// happens.
    /// </summary>
    internal class Column : ValueCell
    {
        #region Construction

        ///<summary>Constructor.</summary>
        public Column()
        {
        }

        #endregion
    }

    #endregion

    #region ColumnCollection

    /// <summary>
    /// A typed list of the columns of a TableLayout2. The typed indexer casts each base entry to
    /// Column, so a non-Column entry stored through the base list throws InvalidCastException when
    /// read here.
    /// </summary>
    internal class ColumnCollection : ItemList
    {
        #region Construction

        public ColumnCollection(TableLayout2 container)
            : base(container)
        {
        }

        #endregion

        #region Properties

        public TableLayout2 Owner
        {
            get
            {
                return (TableLayout2)GetOwner();
            }
        }

        /// <summary>
        /// This hides the base indexer; code that holds the collection as an ItemList still gets
        /// the untyped base indexer.
        /// </summary>
        public new Column this[int index]
        {
            get
            {
                return (Column)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        #endregion

        #region Methods

        public int AddColumn(Column column)
        {
            return base.Add(column);
        }

        ///<summary>Appends a new item to the collection.</summary>
        ///<returns>The index of the newly added item.</returns>
        public int AddNewColumn()
        {
            return AddColumn(new Column());
        }

        #endregion
    }

    #endregion

    #region TableLayout2

    /// <summary>
    /// A grid whose rows are its child items and whose columns are a separate list of sized items.
    /// A cell is a child of its row at the column's index, and spans are kept per row.
    /// </summary>
    internal class TableLayout2 : LayoutBase
    {
        #region Members

        /// <summary>
        /// RowItems is also installed as ChildItems, so the base class sees the rows as children.
        /// Columns are not children.
        /// </summary>
        protected RowCollection RowItems;
        protected ColumnCollection ColumnItems;

        /// <summary>
        /// Spacing is added before each column and row and once after the last one; see
        /// UpdatePositions and LayoutCells.
        /// </summary>
        protected int SpacingValue;
        /// <summary>
        /// The largest row span found by the last LayoutCells. FindFirstRow moves back by this many
        /// rows so that spanning cells above the clip area are still painted.
        /// </summary>
        protected int MaxSpan;

        /// <summary>
        /// Set during LayoutCells when any cell spans more than one row or column. When it is
        /// false, UpdateSpanVisibility only resets visibility and skips the hiding pass.
        /// </summary>
        protected bool HasSpans;
        /// <summary>
        /// When true, SizeRows equalizes the auto-height rows, and AutoWidthEnabled does the same
        /// for columns through SizeColumns; when false they are shrunk or scaled to fit.
        /// </summary>
        protected bool AutoHeightEnabled;
        protected bool AutoWidthEnabled;

        #endregion

        #region Construction

        /// <summary>
        /// Each added row and column starts empty. Negative counts add nothing, because the loops
        /// do not run.
        /// </summary>
        public TableLayout2(Container host, int rows, int columns)
        {
            SetOwner(host);
            RowItems = new RowCollection(this);
            ColumnItems = new ColumnCollection(this);
            for (int i = 0; i < rows; ++i)
                RowItems.AddNewRow();
            for (int i = 0; i < columns; ++i)
                ColumnItems.AddNewColumn();
            // From here on the base class's child list and Rows are the same collection.
            ChildItems = RowItems;
        }

        public TableLayout2(Container host)
            : this(host, 0, 0)
        {
        }

        public TableLayout2(int rows, int columns)
            : this(null, rows, columns)
        {
        }

        public TableLayout2()
            : this(null, 0, 0)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The table grows as needed. Example: reading (5, 2) on a table with 3 rows and 2 columns
        /// adds rows 3, 4 and 5 and column 2, so GridCell's range check passes. A negative index
        /// adds nothing and GridCell throws ArgumentOutOfRangeException.
        /// </summary>
        public GridCell this[int row, int column]
        {
            get
            {
                while (row >= this.Rows.Count)
                    this.Rows.AddNewRow();
                while (column >= this.Columns.Count)
                    this.Columns.AddNewColumn();

                return new GridCell(this, row, column);
            }
        }

        public RowCollection Rows
        {
            get
            {
                return RowItems;
            }
        }

        public ColumnCollection Columns
        {
            get
            {
                return ColumnItems;
            }
        }

        public int Spacing
        {
            get
            {
                return SpacingValue;
            }
            set
            {
                if (value != SpacingValue)
                {
                    SpacingValue = value;
                    OnDimensionsChanged();
                }
            }
        }

        /// <summary>
        /// Chooses between EqualizeColumns (true) and ShrinkColumns (false) once SizeColumns has
        /// measured the columns.
        /// </summary>
        public bool AutoWidth
        {
            get
            {
                return AutoWidthEnabled;
            }
            set
            {
                if (AutoWidthEnabled != value)
                {
                    AutoWidthEnabled = value;
                    OnDimensionsChanged();
                }
            }
        }

        public bool AutoHeight
        {
            get
            {
                return AutoHeightEnabled;
            }
            set
            {
                if (AutoHeightEnabled != value)
                {
                    AutoHeightEnabled = value;
                    OnDimensionsChanged();
                }
            }
        }

        #endregion

        #region Methods

        #region General

        /// <summary>
        /// Runs only when NeedsLayout is set. Sizing must come before UpdatePositions, because
        /// positions are summed from widths and heights. The content size is then read from the
        /// last row, and cells are placed last because they read the final column and row bounds.
        /// </summary>
        public override void LayoutCells(Graphics g)
        {
            if (NeedsLayout)
            {
                bool rightToLeft = IsRightToLeft;
                SizeColumns(g);
                SizeRows(g);
                UpdatePositions();
                // The extent starts at the content origin with zero size, which is what remains
                // when there are no rows.
                Rectangle rcExtent = ContentBounds;
                rcExtent.Size = System.Drawing.Size.Empty;

                #region Update current physical size based on row contents

                if (Rows.Count > 0)
                {
                    Rectangle rcLine = Rows.GetLast().Bounds;
                    // Example: if the last row's Bottom is 120, the content Y is 10 and Spacing is
                    // 4, the height is 114. The trailing gap is added here because UpdatePositions
                    // only adds spacing above each row.
                    rcExtent.Height = rcLine.Bottom - rcExtent.Y + Spacing;
                }

                #endregion

                #region Update current physical size based on column contents

                if ((Columns.Count > 0) && (Rows.Count > 0))
                {
                    // Width comes from the last row because every row is given the full row width
                    // in UpdatePositions; with no rows the width stays empty.
                    Rectangle rcLine = Rows.GetLast().Bounds;
                    rcExtent.Width = rcLine.Right - rcExtent.X;
                }

                #endregion

                // The measured extent passes through Host.AddMargins before it becomes the content
                // size.
                rcExtent = Host.AddMargins(rcExtent);
                base.SetContentSize(rcExtent.Size);

                #region Lay out cells

                // Reset on every pass, so spans removed since the last layout no longer count.
                HasSpans = false;
                MaxSpan = 1;
                for (int i = 0; i < Rows.Count; ++i)
                {
                    Row row = Rows[i];
                    // -1 means no override. PaintRow uses a larger value to extend its paint area
                    // down over the rows that this row's cells span.
                    row.HeightOverride = -1;

                    if (row.Visible)
                    {
                        for (int j = 0; (j < row.Children.Count) && (j < Columns.Count); ++j)
                        {
                            GridItem cell = row.Children[j];
                            // Indexes Columns with the cell index; cells beyond the last column
                            // are skipped.
                            Column col = Columns[j];
                            if ((cell != null) && col.Visible)
                            {
                                // A cell's Y is 0 because cell positions are relative to their
                                // row; PaintRow offsets cell bounds by the row's drawing location.
                                cell.SetLocation(new Point(col.Left, 0));
                                Rectangle rcCell = new Rectangle(col.Left, 0, col.Width, row.Height);
                                // The value read with flag false is treated as the number of rows
                                // the cell covers.
                                int rowSpan = row.GetSpan(j, false);
                                if (rowSpan > 1)
                                {
                                    // The span's end is clamped to the last row, then moved up
                                    // past hidden rows. It stops at row i at worst, since row i is
                                    // visible. Example: in rows 0 to 3, row 2 with span 3 targets
                                    // row 4, is clamped to 3, and if row 3 is hidden the cell
                                    // height is simply row 2's height.
                                    int lastLineIndexThisSpan = Math.Min(i + rowSpan - 1, Rows.Count - 1);
                                    while (!Rows[lastLineIndexThisSpan].Visible)
                                        --lastLineIndexThisSpan;
                                    Rectangle rcLine = Rows[lastLineIndexThisSpan].Bounds;
                                    rcCell.Height = rcLine.Bottom - row.Top;
                                    HasSpans = true;
                                    // MaxSpan tracks row spans only, because FindFirstRow moves
                                    // back by rows.
                                    MaxSpan = Math.Max(MaxSpan, rowSpan);
                                    row.HeightOverride = Math.Max(row.HeightOverride, rcCell.Height);
                                }

                                int colSpan = row.GetSpan(j, true);
                                if (colSpan > 1)
                                {
                                    // Column j is visible, so moving left past hidden columns
                                    // stops at j at worst.
                                    int lastColIndexThisSpan = Math.Min(j + colSpan - 1, Columns.Count - 1);
                                    while (!Columns[lastColIndexThisSpan].Visible)
                                        --lastColIndexThisSpan;
                                    // Left to right, the cell runs from its own column's Left to
                                    // the last spanned column's Right.
                                    if (!rightToLeft)
                                    {
                                        Rectangle rcCol = Columns[lastColIndexThisSpan].Bounds;
                                        rcCell.Width = rcCol.Right - col.Left;
                                    }
                                    else
                                    {
                                        // In right-to-left mode later columns lie further left, so
                                        // the cell keeps its right edge and extends left. Example:
                                        // column j at Left 200, width 50, last spanned Left 100:
                                        // the right edge stays at 250, the width becomes 150 and X
                                        // becomes 100.
                                        int cellLeft = Columns[lastColIndexThisSpan].Bounds.Left;
                                        rcCell.Width = rcCell.Right - cellLeft;
                                        rcCell.X = cellLeft;
                                    }
                                    HasSpans = true;
                                }

                                cell.LayoutIn(g, rcCell);
                            }
                        }
                        // Only visible rows are marked as laid out here; hidden rows keep their
                        // flag.
                        row.SetNeedsLayout(false);
                    }
                }
                // This runs after every cell is placed, so the hiding uses the spans of this pass.
                UpdateSpanVisibility();
                SetNeedsLayout(false);

                #endregion
            }
        }

        /// <summary>
        /// clipRectangle's location is the table's drawing origin. Row bounds are offset by it and
        /// trimmed to the host's client area. The method returns early on an empty or invisible
        /// rectangle and lays out first if needed.
        /// </summary>
        public override void PaintCells(Graphics g, Rectangle clipRectangle)
        {
            if ((clipRectangle.Width <= 0) || (clipRectangle.Height <= 0) ||
                !Visible || !g.IsVisible(clipRectangle))
                return;

            if (NeedsLayout)
                LayoutCells(g);
            PaintSelf(g, clipRectangle);

            if (!HasContent)
                return;

            Rectangle rcOverallMargin = Host.GetClientArea(clipRectangle);
            if (!g.IsVisible(rcOverallMargin))
                return;

            // Use ClipBounds to determine the first row to draw and cull everything above it.
            Rectangle clipBounds = Rectangle.Ceiling(g.ClipBounds);
            // The graphics clip top minus the drawing origin converts the visible top into table
            // coordinates for the binary search.
            int firstRowToDraw = FindFirstRow(clipBounds.Top - clipRectangle.Y);
            for (int i = firstRowToDraw; i < Rows.Count; ++i)
            {
                Row row = Rows[i];
                if (row.Visible)
                {
                    // Clip the line.
                    Rectangle rcLine = row.Bounds;
                    // Rows are stored in top-down order, as UpdatePositions gives them increasing
                    // Y, so once one starts below the clip the rest do too.
                    rcLine.Offset(clipRectangle.Location);
                    rcLine.Intersect(rcOverallMargin);

                    // Quit if drawing area is exceeded.
                    if (rcLine.Top > clipBounds.Bottom)
                        return;

                    // Draw the line.
                    row.PaintRow(g, rcLine);
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies the row and column collection references, so new collections
        /// owned by the clone are built and filled with clones of each row and column. ChildItems
        /// is pointed again at the new row list, and the clone starts with no parent.
        /// </summary>
        public override GridItem Clone()
        {
            TableLayout2 clone = (TableLayout2)MemberwiseClone();
            clone.ParentItem = null;

            clone.RowItems = new RowCollection(clone);
            clone.ChildItems = clone.RowItems;
            foreach (Row line in Rows)
                clone.RowItems.Add(line.Clone());

            clone.ColumnItems = new ColumnCollection(clone);
            foreach (Column column in Columns)
                clone.ColumnItems.Add(column.Clone());

            return clone;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// First marks every non-null cell as shown. If any span exists, it then hides each cell
        /// inside a span's rectangle except the top-left one. Example: cell (1,1) with row span 2
        /// and column span 3 in a 4x4 grid hides (1,2), (1,3), (2,1), (2,2) and (2,3).
        /// </summary>
        private void UpdateSpanVisibility()
        {
            for (int i = 0; i < Rows.Count; ++i)
                foreach (GridItem child in Rows[i].Children)
                    if (child != null)
                        child.SetSpanVisible(true);

            if (!HasSpans)
                return;

            for (int lineIndex = 0; lineIndex < Rows.Count; ++lineIndex)
            {
                Row row = Rows[lineIndex];
                if (row.HasSpans)
                {
                    for (int cellIndex = 0; cellIndex < Columns.Count; ++cellIndex)
                    {
                        int verticalSpan = row.GetSpan(cellIndex, false);
                        int horizontalSpan = row.GetSpan(cellIndex, true);
                        if ((verticalSpan > 1) || (horizontalSpan > 1))
                        {
                            int lastLineThisSpan = Math.Min(lineIndex + verticalSpan - 1, Rows.Count - 1);
                            int lastColThisSpan = Math.Min(cellIndex + horizontalSpan - 1, Columns.Count - 1);

                            // After clamping, a span that reaches only past the grid's edge, such
                            // as column span 2 in the last column, hides nothing.
                            if ((lastLineThisSpan > lineIndex) || (lastColThisSpan > cellIndex))
                            {
                                // Hide the cells covered by this span.
                                for (int lineIndex2 = lineIndex; lineIndex2 <= lastLineThisSpan; ++lineIndex2)
                                {
                                    ItemList cellsLine = Rows[lineIndex2].Children;
                                    // Rows shorter than the span simply have fewer cells to hide.
                                    for (int cellIndex2 = cellIndex; (cellIndex2 <= lastColThisSpan) && (cellIndex2 < cellsLine.Count); ++cellIndex2)
                                    {
                                        if ((lineIndex != lineIndex2) || (cellIndex != cellIndex2))
                                        {
                                            GridItem cell = cellsLine[cellIndex2];
                                            if (cell != null)
                                                cell.SetSpanVisible(false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears fixed row widths, then sizes each auto-width column to its widest visible cell. A
        /// cell's width is divided by the span read through ColumnSpan, sharing a spanning cell among
        /// the columns. The columns are then equalized or shrunk to fit.
        /// </summary>
        private void SizeColumns(Graphics g)
        {
            // Every visible row that has an owner gets SetFixedWidth(-1) before measuring;
            // UpdatePositions later gives each row the computed width through SetLayoutWidth.
            foreach (Row row in Rows)
                if (row.Visible && row.HasOwner)
                    row.SetFixedWidth(-1);

            bool visibleExpandingColumn = false;
            for (int columnIndex = 0; columnIndex < Columns.Count; ++columnIndex)
            {
                Column column = Columns[columnIndex];
                if (column.Visible && column.AutoSizeWidth)
                {
                    int maxCellWidthThisColumn = 0;
                    for (int rowIndex = 0; rowIndex < Rows.Count; ++rowIndex)
                    {
                        GridCell cellRef = this[rowIndex, columnIndex];
                        GridItem cell = cellRef.Content;
                        if ((cell != null) && cell.Visible)
                        {
                            // Auto-width cells are laid out first so that their Width reflects
                            // their content.
                            if (cell.AutoSizeWidth)
                                cell.Layout(g);

                            // Example: a cell 90 wide with ColumnSpan 3 adds 30 to this column's
                            // measure. The division is integer, so 100 over 3 gives 33.
                            maxCellWidthThisColumn = Math.Max(maxCellWidthThisColumn, cell.Width / cellRef.ColumnSpan);
                        }
                    }
                    // Columns that are not auto-width keep their width. The flag records that at
                    // least one visible column was measured, so fitting is needed.
                    column.SetLayoutWidth(maxCellWidthThisColumn);
                    visibleExpandingColumn = true;
                }
            }

            if (visibleExpandingColumn)
            {
                if (AutoWidth)
                    EqualizeColumns();
                else
                    ShrinkColumns();
            }
        }

        /// <summary>
        /// When the table itself sizes its width, every visible auto-width column gets the widest
        /// one's width. Otherwise the remaining content width is split evenly among the auto-width
        /// columns.
        /// </summary>
        private void EqualizeColumns()
        {
            if (AutoSizeWidth)
            {
                int maxWidth = 0;
                foreach (Column column in Columns)
                    if (column.Visible && column.AutoSizeWidth && (column.Width > maxWidth))
                        maxWidth = column.Width;

                foreach (Column column in Columns)
                    if (column.Visible && column.AutoSizeWidth)
                        column.SetFixedWidth(maxWidth);
            }
            else
            {
                // Example: width 300, spacing 5, three visible columns with one fixed at 60. That
                // gives 300 minus 20 minus 60, so 220, and each of the two auto columns gets 110;
                // any remainder is dropped by the integer division.
                int totalVisibleColumns = 0;
                foreach (Column column in Columns)
                    if (column.Visible)
                        ++totalVisibleColumns;

                int totalOccurrences = totalVisibleColumns;
                int freeSpace = ContentBounds.Width;
                freeSpace -= (totalVisibleColumns + 1) * Spacing;
                foreach (Column column in Columns)
                    if (column.Visible && !column.AutoSizeWidth)
                    {
                        freeSpace -= column.Width;
                        --totalOccurrences;
                    }

                if (totalOccurrences > 0)
                {
                    freeSpace /= totalOccurrences;
                    foreach (Column column in Columns)
                        if (column.Visible && column.AutoSizeWidth)
                            column.SetFixedWidth(freeSpace);
                }
            }
        }

        /// <summary>
        /// Fits the auto-width columns to the space available. The rules differ depending on
        /// whether the table sizes its own width.
        /// </summary>
        private void ShrinkColumns()
        {
            int totalVisibleColumns = 0;
            foreach (Column column in Columns)
                if (column.Visible)
                    ++totalVisibleColumns;

            if (AutoSizeWidth)
            {
                // When the table sizes its own width, the space comes from the parent's content
                // width, less spacing and the host's horizontal margins; with no parent nothing
                // changes.
                if (Parent != null)
                {
                    int columnFixedWidth = Parent.ContentBounds.Width;
                    columnFixedWidth -= (totalVisibleColumns + 1) * Spacing;
                    columnFixedWidth -= Host.Margins.Horizontal;
                    int averageWidth = columnFixedWidth / totalVisibleColumns;

                    int totalExpand = 0, totalShrink = 0;
                    foreach (Column col in Columns)
                        if (col.Visible)
                        {
                            if (col.AutoSizeWidth && (col.Width >= averageWidth))
                                totalExpand += col.Width;
                            else
                                totalShrink += col.Width;
                        }

                    if (columnFixedWidth > 0 && totalExpand > 0)
                    {
                        // Only auto-width columns at or above the average are scaled, and only
                        // downward. Example: 200 available, two columns, average 100, A auto 250
                        // and B 50: the factor is (200 − 50) / 250 = 0.6, so A becomes 150.
                        float relative = (float)(columnFixedWidth - totalShrink) / (float)totalExpand;
                        if (relative < 1f)
                            foreach (Column col in Columns)
                                if (col.Visible && col.AutoSizeWidth && (col.Width >= averageWidth))
                                    col.SetLayoutWidth((int)(col.Width * relative));
                    }
                }
            }
            else
            {
                // When the table has a fixed width, every visible auto-width column is scaled by
                // the same factor, which may be above 1 and then grows the columns to fill.
                int divideAmongColumns = ContentBounds.Width;
                divideAmongColumns -= (totalVisibleColumns + 1) * Spacing;

                int totalExpand = 0, totalShrink = 0;
                foreach (Column col in Columns)
                    if (col.Visible)
                    {
                        if (col.AutoSizeWidth)
                            totalExpand += col.Width;
                        else
                            totalShrink += col.Width;
                    }

                if (divideAmongColumns > 0 && totalExpand > 0)
                {
                    // Example: 320 wide, spacing 5, three visible columns gives 300. With one
                    // fixed column of 100 and two auto columns of 50, the factor is (300 − 100) /
                    // 100 = 2, so each becomes 100. The int cast truncates.
                    float relative = (float)(divideAmongColumns - totalShrink) / (float)totalExpand;
                    foreach (Column col in Columns)
                        if (col.Visible && col.AutoSizeWidth)
                            col.SetLayoutWidth((int)(col.Width * relative));
                }
            }
        }

        /// <summary>
        /// Sets each visible auto-height row to the tallest height share among its visible cells in
        /// visible columns, then equalizes or scales the rows to fit.
        /// </summary>
        private void SizeRows(Graphics g)
        {
            bool growToHeight = false;
            int cellSpacing = Spacing;
            for (int lineIndex = 0; lineIndex < Rows.Count; ++lineIndex)
            {
                Row row = Rows[lineIndex];
                if (row.Visible && row.AutoSizeHeight)
                {
                    int maxScaledCellHeight = 0;
                    for (int cellIndex = 0; cellIndex < Columns.Count; ++cellIndex)
                    {
                        GridCell cellRef = this[lineIndex, cellIndex];
                        GridItem cell = cellRef.Content;
                        if (cell != null && cell.Visible && Columns[cellIndex].Visible)
                        {
                            int cellWidth = Columns[cellIndex].Width;
                            // An auto-height cell is measured at the width it will actually
                            // occupy, so wrapped content reports the right height. Cells in
                            // zero-width columns keep their current height.
                            if (cell.AutoSizeHeight && cellWidth > 0)
                            {
                                // Determine the width available to the cell across the columns it spans.
                                int spannedColumn;
                                // Example: a column of 80 with ColumnSpan 3 over visible columns
                                // of 60 and 40, spacing 5, gives 190; if the middle column is
                                // hidden, 125.
                                for (spannedColumn = cellIndex + 1;
                                     spannedColumn < cellIndex + cellRef.ColumnSpan && spannedColumn < Columns.Count; ++spannedColumn)
                                {
                                    if (Columns[spannedColumn].Visible)
                                    {
                                        cellWidth += cellSpacing;
                                        cellWidth += Columns[spannedColumn].Width;
                                    }
                                }

                                // Width and the saved AutoSizeWidth flag are restored after the
                                // measuring layout, so only the resulting Height carries over into
                                // row sizing.
                                bool cellAutoSizeWidth = cell.AutoSizeWidth;
                                int previousWidth = cell.Width;
                                cell.SetFixedWidth(cellWidth);
                                cell.Layout(g);
                                cell.SetFixedWidth(previousWidth);
                                cell.SetFlag(ItemFlags.AutoSizeWidth, cellAutoSizeWidth);
                            }
                            // Cell height is shared by dividing by the span read through
                            // RowSpan, as a row-spanning share.
                            maxScaledCellHeight = Math.Max(maxScaledCellHeight, cell.Height / cellRef.RowSpan);
                        }
                    }
                    // A row with no visible cells gets height 0.
                    row.SetLayoutHeight(maxScaledCellHeight);
                    growToHeight = true;
                }
            }
            if (growToHeight)
            {
                if (AutoHeight)
                    EqualizeRows();
                else
                    ShrinkRows();
            }
        }

        /// <summary>
        /// Mirrors EqualizeColumns for heights. It gives every auto-height row the tallest one's
        /// height when the table sizes its own height, and otherwise splits the free height evenly
        /// among them.
        /// </summary>
        private void EqualizeRows()
        {
            if (AutoSizeHeight)
            {
                int maxHeight = 0;
                foreach (Row row in Rows)
                    if (row.Visible && row.AutoSizeHeight && (row.Height > maxHeight))
                        maxHeight = row.Height;

                foreach (Row row in Rows)
                    if (row.Visible && row.AutoSizeHeight)
                        row.SetFixedHeight(maxHeight);
            }
            else
            {
                // The free height is the content height less one gap per visible row plus one,
                // less the fixed rows; integer division drops the remainder.
                int totalRows = 0;
                foreach (Row row in Rows)
                    if (row.Visible)
                        ++totalRows;

                int totalOccurrences = totalRows;
                int freeSpace = ContentBounds.Height;
                freeSpace -= (totalRows + 1) * Spacing;
                foreach (Row row in Rows)
                    if (row.Visible && !row.AutoSizeHeight)
                    {
                        freeSpace -= row.Height;
                        --totalOccurrences;
                    }

                if (totalOccurrences > 0)
                {
                    freeSpace /= totalOccurrences;
                    foreach (Row row in Rows)
                        if (row.Visible && row.AutoSizeHeight)
                            row.SetFixedHeight(freeSpace);
                }
            }
        }

        /// <summary>
        /// Scales the auto-height rows to fill the content height. It does nothing when the table
        /// sizes its own height.
        /// </summary>
        private void ShrinkRows()
        {
            if (!AutoSizeHeight)
            {
                int freeSpace = ContentBounds.Height;
                int cellSpacing = Spacing;
                // Spacing is first taken for every row, and the loop gives one gap back for each
                // hidden row.
                freeSpace -= (Rows.Count + 1) * cellSpacing;

                int totalExpand = 0;
                int totalShrink = 0;
                foreach (Row row in Rows)
                {
                    if (row.Visible)
                    {
                        if (row.AutoSizeHeight)
                            totalExpand += row.Height;
                        else
                            totalShrink += row.Height;
                    }
                    else
                        freeSpace += cellSpacing;
                }

                if (freeSpace > 0 && totalExpand > 0)
                {
                    // Example: height 200, spacing 5, three rows with one hidden, giving 185. With
                    // a fixed row of 45 and an auto row of 70, the factor is (185 − 45) / 70 = 2,
                    // so the auto row becomes 140.
                    float rowExpandScale = (float)(freeSpace - totalShrink) / (float)totalExpand;
                    foreach (Row row in Rows)
                        if (row.Visible && row.AutoSizeHeight)
                            row.SetLayoutHeight((int)(row.Height * rowExpandScale));
                }
            }
        }

        /// <summary>
        /// Assigns column positions and a shared row width, then stacks the rows. Column X values
        /// start from 0, while rows start at ContentBounds.Location.
        /// </summary>
        private void UpdatePositions()
        {
            int cellSpacing = Spacing;
            Point location = Point.Empty;
            int rowWidth = 0;
            if (!IsRightToLeft)
            {
                foreach (Column column in Columns)
                {
                    // Spacing is added for every column, hidden ones included, but width only for
                    // visible ones. Example: spacing 4, widths 50 and 30 give X values 4 and 58
                    // and a row width of 92.
                    location.X += cellSpacing;
                    if (column.Visible)
                    {
                        column.SetLocation(location);
                        location.X += column.Width;
                    }
                }
                rowWidth = location.X + cellSpacing;
            }
            else
            {
                // Columns are walked leftward from a large start, so the first column ends up
                // rightmost.
                location.X = 1000000; // an arbitrarily large value
                foreach (Column column in Columns)
                {
                    location.X -= cellSpacing;
                    if (column.Visible)
                    {
                        location.X -= column.Width;
                        column.SetLocation(location);
                    }
                }
                location.X -= cellSpacing;
                rowWidth = 1000000 - location.X;
                // This shifts all columns so the leftmost gap starts at 0. With the same widths,
                // column 0 lands at 38 and column 1 at 4, and the row width is again 92.
                foreach (Column column in Columns)
                    if (column.Visible)
                        column.SetLeft(column.Left - location.X);
            }

            // Every row, hidden or not, gets a location, the spacing above it and the full row
            // width. LayoutCells relies on that width from the last row.
            location = ContentBounds.Location;
            foreach (Row line in Rows)
            {
                location.Y += cellSpacing;
                line.SetLocation(location);
                line.SetLayoutWidth(rowWidth);
                // A hidden row adds no height, so it shares its Y position with the next row.
                if (line.Visible)
                    location.Offset(0, line.Height);
            }
        }

        /// <summary>
        /// Binary search over rows ordered by Top for the row that contains top. Low keeps a row
        /// starting above top and high keeps one at or below it. Example: tops 4, 30, 56 and 82
        /// with top 40 return row 1. A single row returns 0.
        /// </summary>
        private int FindFirstRow(int top)
        {
            int low = 0;
            int high = Rows.Count - 1;
            do
            {
                int middle = (low + high) / 2;
                int rowTop = Rows[middle].Top;
                if (rowTop < top)
                    low = middle;
                else
                    high = middle;
            } while (high - low > 1);

            // Rows above may still reach into the visible area through their spans.
            if (MaxSpan > 1)
            {
                // Moves back by MaxSpan, floored at 0, so that cells spanning down from rows above
                // are painted.
                low -= MaxSpan;
                if (low < 0)
                    low = 0;
            }
            return low;
        }

        #endregion

        #endregion
    }

    #endregion

    #region Row

    /// <summary>
    /// Its children are the cells, indexed by column. Each cell's spans are kept here in a list
    /// with matching indexes, not on the cell.
    /// </summary>
    internal class Row : LayoutBase
    {
        #region Members

        /// <summary>
        /// Cached position in the parent's row list; it is checked and rebuilt when Index is read.
        /// </summary>
        private int m_RowIndex;

        /// <summary>
        /// Set by LayoutCells to the tallest row-spanning cell height, or -1 when there is none.
        /// </summary>
        private int m_HeightOverride;

        /// <summary>
        /// Created on the first SetSpan. Entries are SpanInfo values indexed by column.
        /// </summary>
        private System.Collections.ArrayList m_Spans;

        #endregion

        #region Properties

        public TableLayout2 Table
        {
            get
            {
                return (TableLayout2)Parent;
            }
        }

        public GridCell this[int column]
        {
            get
            {
                return new GridCell(this, column);
            }
        }

        public int Index
        {
            get
            {
                ItemList lines = Parent.Children;
                // When the cache no longer matches, every row in the parent's list is renumbered
                // in one pass. Example: after a row is inserted at 0, the next Index read
                // renumbers them all.
                if ((m_RowIndex < 0) || (m_RowIndex >= lines.Count) || (lines[m_RowIndex] != this))
                {
                    int i = 0;
                    foreach (Row line in lines)
                        line.m_RowIndex = i++;
                }
                return m_RowIndex;
            }
        }

        internal int HeightOverride
        {
            get
            {
                return m_HeightOverride;
            }
            set
            {
                m_HeightOverride = value;
            }
        }

        internal bool HasSpans
        {
            get
            {
                return (m_Spans != null) && (m_Spans.Count > 0);
            }
        }

        #endregion

        #region Methods

        #region Span

        internal int GetSpan(int cellIndex, bool isColumns)
        {
            if (m_Spans == null || cellIndex >= m_Spans.Count)
                return 1;
            SpanInfo span = (SpanInfo)m_Spans[cellIndex];
            int result = isColumns ? span.Columns : span.Rows;
            // A missing entry, or any stored value below 1, reads as a span of 1.
            return System.Math.Max(1, result);
        }

        internal void SetSpan(int cellIndex, bool isColumns, int value)
        {
            if (m_Spans == null)
                m_Spans = new System.Collections.ArrayList();

            // The list is padded up to the index. Example: setting index 2 on an empty list adds
            // three entries. HasSpans then reports true even if the value set is 1.
            while (cellIndex >= m_Spans.Count)
                m_Spans.Add(new SpanInfo());
            SpanInfo span = (SpanInfo)m_Spans[cellIndex];
            if (isColumns)
                span.Columns = value;
            else
                span.Rows = value;
            // The entry is stored back because, if SpanInfo is a value type, the cast out of the
            // ArrayList gives a copy.
            m_Spans[cellIndex] = span;

            // A change in span needs a new layout, since LayoutCells reads the spans to size
            // cells.
            OnDimensionsChanged();
        }

        #endregion

        /// <summary>
        /// clipRectangle is the row's bounds, already offset into drawing coordinates and trimmed.
        /// HeightOverride stretches the area down so that cells spanning lower rows are not cut at
        /// this row's bottom.
        /// </summary>
        public override void PaintRow(Graphics g, Rectangle clipRectangle)
        {
            Rectangle rcDisplayArea = Host.GetClientArea(clipRectangle);
            if (HeightOverride > -1)
                rcDisplayArea.Height = HeightOverride;

            if (!g.IsVisible(rcDisplayArea))
                return;

            PaintSelf(g, clipRectangle);

            // Cells at indexes without a matching column are not painted.
            int totalCells = System.Math.Min(this.Table.Columns.Count, Children.Count);
            for (int i = 0; i < totalCells; ++i)
            {
                GridItem cell = Children[i];
                if (cell != null && cell.Visible && Table.Columns[i].Visible)
                {
                    Rectangle rcCell = cell.Bounds;
                    // The cell bounds are relative to the row, so they are offset by the row's
                    // drawing location before being trimmed to the paint area.
                    rcCell.Offset(clipRectangle.Location);
                    rcCell.Intersect(rcDisplayArea);
                    if (g.IsVisible(rcCell))
                        cell.Paint(g, rcCell);
                }
            }
        }

        #endregion

        #region Construction

        public Row()
        {
        }

        #endregion
    }

    #endregion
}
