/*
 * Defines the panel type with its supporting enums and event data, and the ordered panel
 * collection of a split container. A C1SplitterPanel keeps its layout settings in its own fields
 * and hides Control's Visible, Dock, Width and Height with new members. Every setter asks the
 * owning container to rebuild its layout, unless the panel has no container yet or the container
 * is initializing. PanelCollection ties panels to their owner: it keeps their order, sets each
 * panel's container, adds it to the owner's Controls and triggers a rebuild. Style changes are
 * passed on to split containers nested directly inside a panel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
    /// <summary>
    /// The edge a panel docks to; under right-to-left layout, EffectiveDock swaps Left and Right.
    /// </summary>
    public enum PanelDockStyle
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public enum PanelTextAlign
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Handed to DrawHeader handlers through OnDrawHeader, together with the graphics and the
    /// header rectangle.
    /// </summary>
    public class DrawHeaderEventArgs : EventArgs
    {
        public DrawHeaderEventArgs(Graphics graphics, Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        /// <summary>Set by a handler that drew the whole header itself.</summary>
        public bool Finished { get; set; }
    }

    public class DrawSplitterEventArgs : EventArgs
    {
        public DrawSplitterEventArgs(Graphics graphics, Rectangle bounds, bool vertical)
        {
            Graphics = graphics;
            Bounds = bounds;
            Vertical = vertical;
        }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        public bool Vertical { get; private set; }
    }

    public delegate void DrawHeaderEventHandler(object sender, DrawHeaderEventArgs e);

    public delegate void DrawSplitterEventHandler(object sender, DrawSplitterEventArgs e);

    /// <summary>
    /// One panel of a <see cref="C1SplitContainer"/>: a container control docked to an edge. Its
    /// Width/Height are the wanted sizes (used when SizeRatio is 0); with SizeRatio above 0 it
    /// takes that percentage of the space left. The container's layout sets its bounds.
    /// </summary>
    [ToolboxItem(false)]
    public class C1SplitterPanel : Panel
    {
        private C1SplitContainer splitContainer;
        /// <summary>
        /// Created on first use by PanelHost.
        /// </summary>
        private PanelLayout panelHost;
        /// <summary>
        /// Kept apart from base.Visible, whose getter also reads false while a parent is hidden;
        /// this field holds only the value that was set.
        /// </summary>
        private bool visible = true;
        private bool collapsible;
        private bool resizable = true;
        private PanelDockStyle dock = PanelDockStyle.Top;
        private double sizeRatio;
        /// <summary>
        /// Wanted sizes along each axis. The new Width and Height return these values, not the
        /// control's current bounds, which the layout sets.
        /// </summary>
        private int width = 100;
        private int height = 100;
        private int minWidth = 20;
        private int minHeight = 20;
        private int borderWidth;
        private PanelTextAlign headerTextAlign = PanelTextAlign.Left;
        /// <summary>
        /// An empty color means the container's color is used instead; see the Get...Color methods.
        /// </summary>
        private Color borderColor = Color.Empty;
        private Color headerForeColor = Color.Empty;
        private Color headerBackColor = Color.Empty;

        public event DrawHeaderEventHandler DrawHeader;

        public event DrawSplitterEventHandler DrawSplitter;

        public C1SplitterPanel()
        {
            // Repaints the whole panel on each resize, not only the newly exposed part.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #region Layout properties

        public C1SplitContainer SplitContainer
        {
            get { return splitContainer; }
        }

        internal void SetSplitContainer(C1SplitContainer container)
        {
            // Set by PanelCollection on Add and cleared on Remove and Clear; while it is null,
            // Relayout and Text changes reach no container.
            splitContainer = container;
        }

        /// <summary>Shown (expanded); false means hidden, or collapsed when Collapsible.</summary>
        public new bool Visible
        {
            get { return visible; }
            set
            {
                // Setting the current value again triggers no rebuild.
                if (visible != value)
                {
                    visible = value;
                    // base.Visible is kept in step, so a hidden panel stops painting and taking
                    // input.
                    base.Visible = value;
                    Relayout();
                }
            }
        }

        public bool Collapsible
        {
            get { return collapsible; }
            // Unlike Visible, this setter and the ones below rebuild the layout even when the
            // value does not change.
            set { collapsible = value; Relayout(); }
        }

        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value; Relayout(); }
        }

        public bool ResizeWhileDragging { get; set; }

        public new PanelDockStyle Dock
        {
            get { return dock; }
            set { dock = value; Relayout(); }
        }

        /// <summary>Share of the remaining space in percent (0 = use Width/Height).</summary>
        public double SizeRatio
        {
            get { return sizeRatio; }
            set
            {
                // Clamped to 0..100: 150 becomes 100 and -5 becomes 0, and 0 switches back to the
                // fixed Width/Height.
                if (value < 0)
                    value = 0;
                if (value > 100)
                    value = 100;
                sizeRatio = value;
                Relayout();
            }
        }

        public new int Width
        {
            get { return width; }
            // Negative values become 0, here and in the other size setters below.
            set { width = Math.Max(0, value); Relayout(); }
        }

        public new int Height
        {
            get { return height; }
            set { height = Math.Max(0, value); Relayout(); }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = Math.Max(0, value); Relayout(); }
        }

        public int MinHeight
        {
            get { return minHeight; }
            set { minHeight = Math.Max(0, value); Relayout(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = Math.Max(0, value); Relayout(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Relayout(); }
        }

        public Color HeaderForeColor
        {
            get { return headerForeColor; }
            set { headerForeColor = value; Relayout(); }
        }

        public Color HeaderBackColor
        {
            get { return headerBackColor; }
            set { headerBackColor = value; Relayout(); }
        }

        public PanelTextAlign HeaderTextAlign
        {
            get { return headerTextAlign; }
            set { headerTextAlign = value; Relayout(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // A caption change refreshes and repaints the container, since whether a header
                // shows depends on Text (see HasCaption). This is skipped when there is no
                // container or while it initializes.
                if (splitContainer != null && !splitContainer.Initializing)
                {
                    splitContainer.RefreshSurface();
                    splitContainer.Invalidate();
                }
            }
        }

        internal bool KeepRelativeSize
        {
            // True for any SizeRatio above 0, which selects the ratio over Width/Height.
            get { return sizeRatio > 0; }
        }

        internal bool Rtl
        {
            get { return splitContainer != null && splitContainer.Rtl; }
        }

        internal bool InDesignMode
        {
            get { return splitContainer != null ? splitContainer.InDesignMode : DesignMode; }
        }

        /// <summary>The dock edge after right-to-left mirroring.</summary>
        internal PanelDockStyle EffectiveDock
        {
            get
            {
                // For example, Left gives Right under right-to-left; Top and Bottom are returned
                // unchanged.
                if (Rtl)
                {
                    if (dock == PanelDockStyle.Left)
                        return PanelDockStyle.Right;
                    if (dock == PanelDockStyle.Right)
                        return PanelDockStyle.Left;
                }
                return dock;
            }
        }

        internal bool TopBottomDocked
        {
            // Uses dock, not EffectiveDock; mirroring only swaps Left and Right, so the axis stays
            // the same.
            get { return dock == PanelDockStyle.Top || dock == PanelDockStyle.Bottom; }
        }

        internal bool LeftRightDocked
        {
            get { return !TopBottomDocked; }
        }

        /// <summary>A header is shown for a panel with a caption while the header height is above 0.</summary>
        internal bool HasCaption
        {
            get { return splitContainer != null && splitContainer.HeaderHeight > 0 && !string.IsNullOrEmpty(Text); }
        }

        internal PanelLayout PanelHost
        {
            get
            {
                // One PanelLayout per panel, built on first access and then kept.
                if (panelHost == null)
                    panelHost = new PanelLayout(this);
                return panelHost;
            }
        }

        /// <summary>Size along the dock axis worked out by the layout.</summary>
        internal int InnerSize { get; set; }

        /// <summary>Largest size the panel could take in the last layout.</summary>
        internal int LastFullSize { get; set; }

        internal int FreeSpace { get; set; }

        internal int SizeDelta { get; set; }

        private void Relayout()
        {
            // Changes made before the panel is added, or while the container initializes, only
            // take effect at a later RebuildLayout.
            if (splitContainer != null && !splitContainer.Initializing)
                splitContainer.RebuildLayout();
        }

        #endregion

        #region Used by the layout

        /// <summary>Has a collapse bar.</summary>
        internal bool HasCollapseBar()
        {
            return collapsible;
        }

        /// <summary>Border color: the panel's, else the container's border or fixed line color.</summary>
        internal Color GetBorderColor()
        {
            if (!borderColor.IsEmpty)
                return borderColor;
            if (splitContainer == null)
                return SystemColors.ControlDark;
            // Fallback order: the panel's color, else the container's BorderColor, else its
            // FixedLineColor; with no container, SystemColors.ControlDark.
            return splitContainer.BorderColor.IsEmpty ? splitContainer.FixedLineColor : splitContainer.BorderColor;
        }

        /// <summary>Header text color: the panel's, else the container's (may be empty).</summary>
        internal Color GetHeaderForeColor()
        {
            // Without a container, the panel's own color is returned even if it is empty.
            if (!headerForeColor.IsEmpty || splitContainer == null)
                return headerForeColor;
            return splitContainer.HeaderForeColor;
        }

        /// <summary>Header background: the panel's, else the container's (may be empty).</summary>
        internal Color GetHeaderBackColor()
        {
            if (!headerBackColor.IsEmpty || splitContainer == null)
                return headerBackColor;
            return splitContainer.HeaderBackColor;
        }

        /// <summary>Color of the line below the header.</summary>
        internal Color GetHeaderLineColor()
        {
            return splitContainer == null ? SystemColors.ControlDark : splitContainer.FixedLineColor;
        }

        /// <summary>Header clicked.</summary>
        internal void OnHeaderClick()
        {
            OnClick(EventArgs.Empty);
        }

        /// <summary>Header double clicked: a collapsible panel collapses.</summary>
        internal void OnHeaderDoubleClick()
        {
            OnDoubleClick(EventArgs.Empty);
            // OnDoubleClick fires first. Collapsing goes through the Visible setter, which hides
            // the panel and rebuilds the layout.
            if (collapsible)
                Visible = false;
        }

        internal void OnDrawHeader(DrawHeaderEventArgs args)
        {
            // Without subscribers nothing is drawn here, and Finished stays false.
            if (DrawHeader != null)
                DrawHeader(this, args);
        }

        internal void OnDrawSplitter(DrawSplitterEventArgs args)
        {
            if (DrawSplitter != null)
                DrawSplitter(this, args);
        }

        #endregion

        #region Nested containers

        internal void ResetNestedVisualStyle()
        {
            // Only direct child controls that are split containers are reset.
            foreach (Control control in Controls)
            {
                C1SplitContainer nested = control as C1SplitContainer;
                if (nested != null)
                    nested.ResetVisualStyle();
            }
        }

        internal void SetNestedVisualStyleCustom()
        {
            foreach (Control control in Controls)
            {
                C1SplitContainer nested = control as C1SplitContainer;
                // Direct nested containers stop following the parent's visual style.
                if (nested != null)
                    nested.UseParentVisualStyle = false;
            }
        }

        /// <summary>A style change of the container is passed on to split containers inside the panel.</summary>
        internal void InvalidateForChange(RefreshKind kind)
        {
            foreach (Control control in Controls)
            {
                C1SplitContainer nested = control as C1SplitContainer;
                if (nested != null)
                    nested.InvalidateForChange(kind);
            }
            // The panel itself is repainted after its nested containers have been told.
            Invalidate();
        }

        #endregion
    }

    /// <summary>The panels of a split container, in layout order.</summary>
    public class PanelCollection : IEnumerable
    {
        /// <summary>
        /// List order is the order in which panels were added.
        /// </summary>
        private readonly ArrayList panels = new ArrayList();
        private readonly C1SplitContainer owner;

        internal PanelCollection(C1SplitContainer owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return panels.Count; }
        }

        public C1SplitterPanel this[int index]
        {
            get { return (C1SplitterPanel)panels[index]; }
        }

        public int IndexOf(C1SplitterPanel panel)
        {
            return panels.IndexOf(panel);
        }

        public int Add(C1SplitterPanel panel)
        {
            // Returns the panel's position in the list; adding the same panel twice puts it in the
            // list twice.
            int index = panels.Add(panel);
            panel.SetSplitContainer(owner);
            owner.Controls.Add(panel);
            Changed();
            return index;
        }

        public void Remove(C1SplitterPanel panel)
        {
            // A panel that is not in the list is still removed from Controls and detached from its
            // container before the rebuild.
            panels.Remove(panel);
            owner.Controls.Remove(panel);
            panel.SetSplitContainer(null);
            Changed();
        }

        /// <summary>Removes all panels; with dispose they are disposed as well.</summary>
        public void Clear(bool dispose)
        {
            // Walks a copy and detaches each panel, then clears the list and rebuilds once for all
            // of them.
            foreach (C1SplitterPanel panel in panels.ToArray())
            {
                owner.Controls.Remove(panel);
                panel.SetSplitContainer(null);
                if (dispose)
                    panel.Dispose();
            }
            panels.Clear();
            Changed();
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a snapshot, so Add and Remove during a foreach do not break the
            // enumerator.
            return panels.ToArray().GetEnumerator();
        }

        private void Changed()
        {
            // No rebuild while the owner initializes or after it is disposed.
            if (!owner.Initializing && !owner.IsDisposed)
                owner.RebuildLayout();
        }
    }
}
