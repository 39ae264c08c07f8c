/*
 * Hosts one layout item tree in a WinForms control: OnPaint applies the graphics settings and
 * paints it, and the mouse handlers hit-test the tree and forward events to the item found. An
 * item pressed with the mouse stays the target of moves and the release until the button comes up,
 * while clicks and double clicks always go to the item under the pointer. The cursor and tooltip
 * text are updated only when the target item changes, using the item's own cursor and any
 * IToolTipSource text it supplies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using TableLayout.Framework;
using GridItem = TableLayout.Framework.GridItem;
using Container = TableLayout.Framework.Container;

namespace C1.Win.C1SplitContainer
{
    /// <summary>
    /// Tooltip settings of a view; shown through a WinForms ToolTip for items that supply a text.
    /// </summary>
    internal class ViewToolTip
    {
        public TableLayout.Framework.ToolTipGradient Gradient { get; set; }

        public Color ToolTipColor { get; set; }

        public Font Font { get; set; }

        public bool ReversedText { get; set; }
    }

    /// <summary>
    /// Control that hosts a layout item tree (Element): lays it out and paints it on its surface,
    /// routes the mouse to the item under it (press, move, release, click, double click), shows
    /// the item's cursor and tooltip text.
    /// </summary>
    public class XView : Control
    {
        private readonly Container host = new Container();
        private readonly ViewToolTip toolTip = new ViewToolTip();
        private readonly System.Windows.Forms.ToolTip toolTipWindow = new System.Windows.Forms.ToolTip();
        private GridItem element;
        /// <summary>
        /// Item hit at the last mouse press, or null; while set it receives moves and the release
        /// even after the pointer leaves it.
        /// </summary>
        private GridItem captured;
        /// <summary>
        /// Item whose cursor and tooltip are shown now; compared with each move's target to avoid
        /// resetting them on every move.
        /// </summary>
        private GridItem hovered;
        private BorderStyle borderStyle = BorderStyle.None;
        private ScrollBars scrollBars = ScrollBars.None;
        private Point scrollPosition;
        private Size scrollSize;
        private bool scrollTrack;
        private TextRenderingHint textRenderingHint = TextRenderingHint.SystemDefault;
        private SmoothingMode smoothingMode = SmoothingMode.Default;

        public XView()
        {
            // The control paints everything itself in OnPaint and repaints fully on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        internal AutoSizeElement AutoSizeElement { get; set; }

        internal GridItem Element
        {
            get { return element; }
            set
            {
                element = value;
                // A null value is allowed and leaves the view blank; a non-null element is
                // attached to the private host container.
                if (element != null)
                    element.SetOwner(host);
                Invalidate();
            }
        }

        internal ViewToolTip ToolTip
        {
            get { return toolTip; }
        }

        internal bool ShowToolTips
        {
            get { return toolTipWindow.Active; }
            set { toolTipWindow.Active = value; }
        }

        public virtual BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; }
        }

        public virtual ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; }
        }

        public virtual Point ScrollPosition
        {
            get { return scrollPosition; }
            set { scrollPosition = value; }
        }

        public virtual Size ScrollSize
        {
            get { return scrollSize; }
            set { scrollSize = value; }
        }

        public virtual bool ScrollTrack
        {
            get { return scrollTrack; }
            set { scrollTrack = value; }
        }

        public TextRenderingHint TextRenderingHint
        {
            get { return textRenderingHint; }
            set { textRenderingHint = value; Invalidate(); }
        }

        public SmoothingMode SmoothingMode
        {
            get { return smoothingMode; }
            set { smoothingMode = value; Invalidate(); }
        }

        /// <summary>Rectangle of a layout item on this control.</summary>
        internal Rectangle GetItemBounds(LayoutItem item)
        {
            // Bounds are returned unchanged, so they are read as client coordinates of this
            // control, with no scroll offset applied.
            return item.Bounds;
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            // The host is updated before the base raises RightToLeftChanged, so handlers of that
            // event already see the new setting.
            host.RightToLeft = RightToLeft == RightToLeft.Yes;
            base.OnRightToLeftChanged(e);
        }

        /// <summary>Lays the element out when needed and paints it.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (element == null)
                return;
            e.Graphics.SmoothingMode = smoothingMode;
            e.Graphics.TextRenderingHint = textRenderingHint;
            LayoutBase layout = element as LayoutBase;
            // While the layout reports NeedsLayout, this pass paints only the splitter and skips
            // the cells.
            if (layout != null && layout.NeedsLayout)
                layout.PaintSplitter(e.Graphics);
            else
                element.PaintCells(e.Graphics, ClientRectangle);
        }

        private GridItem HitTest(Point p)
        {
            return element == null ? null : element.HitTest(p);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The capture is taken even for a disabled item, which then receives no events; a
            // press on empty space clears it.
            captured = HitTest(e.Location);
            if (captured != null && captured.Enabled)
                captured.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GridItem target = captured ?? HitTest(e.Location);
            if (target != hovered)
            {
                hovered = target;
                // Items without a cursor of their own show the default cursor.
                Cursor = hovered != null && hovered.ItemCursor != null ? hovered.ItemCursor : Cursors.Default;
                TableLayout.Framework.IToolTipSource tipSource = hovered as TableLayout.Framework.IToolTipSource;
                // A target that supplies no text sets a null tooltip, which clears the previous
                // item's text.
                toolTipWindow.SetToolTip(this, tipSource == null ? null : tipSource.GetToolTipText());
            }
            if (target != null && target.Enabled)
                target.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            GridItem target = captured ?? HitTest(e.Location);
            // The capture is cleared before dispatching, so the release still reaches the pressed
            // item, but later moves hit-test again.
            captured = null;
            if (target != null && target.Enabled)
                target.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks use a fresh hit test rather than the captured item, so a press on one item
            // and a release on another clicks the second.
            GridItem target = HitTest(e.Location);
            if (target != null && target.Enabled)
                target.OnClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GridItem target = HitTest(e.Location);
            if (target != null && target.Enabled)
                target.OnDoubleClick(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // While an item is captured, leaving the control keeps the hover state and cursor, so
            // a drag outside the control continues unchanged.
            if (captured == null)
            {
                hovered = null;
                Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTipWindow.Dispose();
            base.Dispose(disposing);
        }
    }
}
