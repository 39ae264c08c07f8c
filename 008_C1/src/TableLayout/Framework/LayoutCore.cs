/*
 * Builds and paints a tree of layout items drawn onto a WinForms surface. Each GridItem holds its
 * bounds, bit flags, an optional style and a child list, and links upward through ParentItem to a
 * root whose Container supplies host settings. Changes to size, visibility, style or children mark
 * the item and its ancestors as needing layout. Arrange then hands an item its rectangle, and
 * LayoutCells runs ArrangeItems so each visible child is arranged in turn before the flag is
 * cleared. Painting walks the same tree, with DrawItem painting background and border (or text)
 * and DrawChildren recursing into visible children. DockPanel and StackPanel replace the default
 * arrangement by carving pieces off the content rectangle in child order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TableLayout.Framework
{
    // Base classes of the layout framework, written from their callers in this part: the item
    // tree (GridItem/LayoutItem, LayoutBase, ContentItem, ItemList), the host settings
    // (Container), styles (LayoutStyle/ItemStyle) and the item kinds the split container
    // builds on (DockPanel, StackPanel, DrawingItem, TextItem).

    internal enum AutoSizeElement
    {
        Disabled,
        Width,
        Height,
        Both
    }

    internal enum ToolTipGradient
    {
        None,
        Style1,
        Style2,
        Style3
    }

    /// <summary>
    /// Each value is a distinct power of two, so several states share one field per item and
    /// GetFlag/SetFlag test or change them independently.
    /// </summary>
    [Flags]
    internal enum ItemFlags
    {
        None = 0,
        HorizontalFlow = 1,
        AutoSizeWidth = 2,
        AutoSizeHeight = 4,
        NeedsLayout = 8,
        /// <summary>
        /// Hidden is changed through Visible, which triggers relayout, while SpanHidden is changed
        /// only through SetSpanVisible, which does not; either bit alone makes Visible false.
        /// </summary>
        Hidden = 16,
        SpanHidden = 32,
        Interactive = 64,
        /// <summary>
        /// Read by PreferredHeight, to take the maximum instead of the sum, and by
        /// StackPanel.ArrangeItems, to stack along X instead of Y.
        /// </summary>
        HorizontalStack = 128
    }

    /// <summary>Art der Trennlinien zwischen Zeilen bzw. Spalten.</summary>
    internal enum Alignment
    {
        /// <summary>
        /// These are the values of Container.RowLines and Container.ColumnLines.
        /// </summary>
        None = 0,
        Hidden,
        Solid
    }

    /// <summary>Ausrichtung eines Textes.</summary>
    internal enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    internal struct SpanInfo
    {
        public int Columns;
        public int Rows;
    }

    /// <summary>Rahmen- oder Innenabstand je Seite.</summary>
    internal class Thickness
    {
        /// <summary>
        /// The fields cannot change after construction, so LayoutStyle.Clone can let copies share
        /// one instance.
        /// </summary>
        public readonly int Left;
        public readonly int Top;
        public readonly int Right;
        public readonly int Bottom;

        public Thickness(int all)
            : this(all, all, all, all)
        {
        }

        public Thickness(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>
        /// Moves the origin in by Left/Top and shrinks the size by both opposite sides, clamped at
        /// zero; e.g. (0,0,10,10) with thickness 3 gives (3,3,4,4), and with thickness 6 gives
        /// (6,6,0,0) instead of a negative size.
        /// </summary>
        public Rectangle Deflate(Rectangle r)
        {
            return new Rectangle(r.X + Left, r.Y + Top, Math.Max(0, r.Width - Left - Right), Math.Max(0, r.Height - Top - Bottom));
        }
    }

    internal class StyleThickness : Thickness
    {
        public StyleThickness(int all)
            : base(all)
        {
        }

        public StyleThickness(int left, int top, int right, int bottom)
            : base(left, top, right, bottom)
        {
        }
    }

    /// <summary>Hält die Schrift eines Stils, die an abhängige Stile weitergegeben wird.</summary>
    internal class FontSlot
    {
        internal Font Font;

        internal void SetFont(Font font)
        {
            Font = font;
        }
    }

    /// <summary>Darstellung eines Elements: Farben, Schrift, Rahmen, Innenabstand, Ausrichtung, Cursor.</summary>
    internal class LayoutStyle
    {
        /// <summary>
        /// Color.Empty means unset: PaintBackground skips an empty back or border colour, and
        /// DrawText uses SystemColors.ControlText for an empty fore colour.
        /// </summary>
        protected Color backColor = Color.Empty;
        protected Color foreColor = Color.Empty;
        protected Color borderColor = Color.Empty;
        protected Font font;
        /// <summary>
        /// Both start at zero, and SetBorderThickness/SetPadding turn a null argument into a zero
        /// thickness, so ContentOf and PaintBackground can read the sides directly.
        /// </summary>
        protected Thickness border = new Thickness(0);
        protected Thickness padding = new Thickness(0);
        protected TextAlignment alignment = TextAlignment.Left;
        protected bool rightToLeft;
        protected Cursor cursor;
        /// <summary>
        /// Second font source that EffectiveFont consults after the style's own font; each clone
        /// gets its own slot.
        /// </summary>
        protected FontSlot fontSlot = new FontSlot();

        public virtual LayoutStyle Clone()
        {
            // MemberwiseClone keeps the runtime type and copies every field, so font, cursor and
            // the Thickness objects are shared with the original.
            LayoutStyle copy = (LayoutStyle)MemberwiseClone();
            // A fresh slot seeded with the original slot's current font, so later writes to either
            // slot affect only that style.
            copy.fontSlot = new FontSlot();
            copy.fontSlot.Font = fontSlot.Font;
            return copy;
        }

        public void SetFont(Font value) { font = value; }

        public void SetBackColor(Color value) { backColor = value; }

        public void SetBorderColor(Color value) { borderColor = value; }

        public void SetBorderThickness(Thickness value) { border = value ?? new Thickness(0); }

        internal Color BackColor { get { return backColor; } }

        internal Color ForeColor { get { return foreColor; } }

        internal Cursor Cursor { get { return cursor; } }

        internal Font EffectiveFont
        {
            // Lookup order is the style's own font, then the slot font, then the WinForms default
            // control font.
            get { return font ?? fontSlot.Font ?? Control.DefaultFont; }
        }

        /// <summary>Füllt den Hintergrund und zeichnet den Rahmen.</summary>
        internal void PaintBackground(Graphics g, Rectangle bounds)
        {
            // Nothing is painted for an empty or negative-size rectangle.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            // A colour with zero alpha counts as no background, so no brush is created for it.
            if (!backColor.IsEmpty && backColor.A > 0)
                using (SolidBrush brush = new SolidBrush(backColor))
                    g.FillRectangle(brush, bounds);
            // The border is four filled strips inside bounds, each as thick as its side; it is
            // skipped when no colour is set or every side is zero.
            if (!borderColor.IsEmpty && (border.Left > 0 || border.Top > 0 || border.Right > 0 || border.Bottom > 0))
                using (SolidBrush brush = new SolidBrush(borderColor))
                {
                    // Top and bottom strips span the full width and the side strips span the full
                    // height, so corners are filled twice; e.g. bounds (0,0,100,50) with border 2
                    // fill (0,0,100,2), (0,48,100,2), (0,0,2,50) and (98,0,2,50).
                    g.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, border.Top);
                    g.FillRectangle(brush, bounds.X, bounds.Bottom - border.Bottom, bounds.Width, border.Bottom);
                    g.FillRectangle(brush, bounds.X, bounds.Y, border.Left, bounds.Height);
                    g.FillRectangle(brush, bounds.Right - border.Right, bounds.Y, border.Right, bounds.Height);
                }
        }

        internal Rectangle ContentOf(Rectangle bounds)
        {
            // Border is removed first, then padding; e.g. bounds (0,0,100,50), border 1 and
            // padding 4 give (1,1,98,48) and then (5,5,90,40).
            return padding.Deflate(border.Deflate(bounds));
        }
    }

    /// <summary>
    /// The style type GridItem stores; on top of LayoutStyle it adds setters for fore colour,
    /// alignment, direction, padding and cursor, plus text measuring and drawing.
    /// </summary>
    internal class ItemStyle : LayoutStyle
    {
        /// <summary>
        /// The cast holds because Clone uses MemberwiseClone, which returns an object of the same
        /// runtime type.
        /// </summary>
        internal ItemStyle Copy() { return (ItemStyle)Clone(); }

        internal void SetForeColor(Color value) { foreColor = value; }

        internal Font GetFont() { return font; }

        internal FontSlot GetFontSlot() { return fontSlot; }

        internal void SetAlignment(TextAlignment value) { alignment = value; }

        internal void SetRightToLeft(bool value) { rightToLeft = value; }

        internal void SetPadding(StyleThickness value) { padding = value ?? new Thickness(0); }

        /// <summary>Setzt den Mauszeiger über dem Element (ein Cursor).</summary>
        internal void SetCursor(object value) { cursor = value as Cursor; }

        /// <summary>Größe des Textes samt Innenabstand und Rahmen.</summary>
        internal Size MeasureText(TextItem item, Graphics g, string text, int maxWidth)
        {
            // Measures a single line without TextRenderer's extra padding; a negative maxWidth
            // becomes int.MaxValue so the width is unlimited, and null text is measured as an
            // empty string.
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
            Size size = TextRenderer.MeasureText(g, text ?? string.Empty, EffectiveFont, new Size(maxWidth < 0 ? int.MaxValue : maxWidth, int.MaxValue), flags);
            return size;
        }

        /// <summary>Vergrößert ein Rechteck um Innenabstand und Rahmen.</summary>
        internal Rectangle AddBorderAndPadding(Rectangle r)
        {
            // Keeps the origin and grows each dimension by both sides of padding and border, the
            // size inverse of ContentOf; e.g. 50x14 with padding 2 and border 1 becomes 56x20.
            return new Rectangle(r.X, r.Y,
                r.Width + padding.Left + padding.Right + border.Left + border.Right,
                r.Height + padding.Top + padding.Bottom + border.Top + border.Bottom);
        }

        /// <summary>Zeichnet den Text ausgerichtet in das Rechteck.</summary>
        internal void DrawText(Graphics g, TextItem item, string text, Rectangle bounds)
        {
            // Text is drawn inside border and padding, on one line and vertically centred in that
            // area.
            Rectangle content = ContentOf(bounds);
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            // Left adds no flag because it is TextRenderer's default horizontal placement.
            switch (alignment)
            {
                case TextAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case TextAlignment.Right: flags |= TextFormatFlags.Right; break;
            }
            // The right-to-left flag is added on top of the alignment flag chosen above rather
            // than replacing it.
            if (rightToLeft)
                flags |= TextFormatFlags.RightToLeft;
            // An empty fore colour falls back to the system control text colour.
            TextRenderer.DrawText(g, text ?? string.Empty, EffectiveFont, content, foreColor.IsEmpty ? SystemColors.ControlText : foreColor, flags);
        }
    }

    /// <summary>Einstellungen des Gastgebers eines Elementbaums (Abstände, Linien, Ränder).</summary>
    internal class Container
    {
        public Size ItemSpacing { get; set; }

        public Alignment RowLines { get; set; }

        public Alignment ColumnLines { get; set; }

        public Padding Margins { get; set; }

        public bool RightToLeft { get; set; }

        /// <summary>
        /// Grows the rectangle outward by the margins, the inverse of GetClientArea; e.g.
        /// (10,10,80,40) with margins of 5 gives (5,5,90,50).
        /// </summary>
        public Rectangle AddMargins(Rectangle r)
        {
            return new Rectangle(r.X - Margins.Left, r.Y - Margins.Top, r.Width + Margins.Horizontal, r.Height + Margins.Vertical);
        }

        public Rectangle GetClientArea(Rectangle r)
        {
            // Shrinks by the margins with sizes clamped at zero; e.g. (0,0,100,60) with margins of
            // 5 gives (5,5,90,50), and a 6-pixel-wide rectangle gives width 0.
            return new Rectangle(r.X + Margins.Left, r.Y + Margins.Top, Math.Max(0, r.Width - Margins.Horizontal), Math.Max(0, r.Height - Margins.Vertical));
        }
    }

    /// <summary>Liste der Kindelemente; setzt beim Einfügen das Elternelement.</summary>
    internal class ItemList : IEnumerable
    {
        /// <summary>
        /// Untyped storage whose reads cast to GridItem; since every insert path takes a GridItem,
        /// entries are GridItems or null.
        /// </summary>
        private readonly ArrayList items = new ArrayList();
        /// <summary>
        /// Receives ParentItem on each insert and is invalidated on each change; when it is null,
        /// nothing is invalidated.
        /// </summary>
        private readonly GridItem owner;

        public ItemList(GridItem owner)
        {
            this.owner = owner;
        }

        public GridItem GetOwner()
        {
            return owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public GridItem this[int index]
        {
            get { return (GridItem)items[index]; }
            // Only the incoming item is reparented; the item previously at that index keeps its
            // ParentItem.
            set
            {
                items[index] = value;
                Attach(value);
            }
        }

        public int Add(GridItem item)
        {
            // ArrayList.Add returns the index of the new entry, which is passed through to the
            // caller.
            int index = items.Add(item);
            Attach(item);
            return index;
        }

        public void Remove(GridItem item)
        {
            // Removes only the first equal entry and does nothing if the item is absent; the
            // parent link is cleared only if it still points at this owner, so an item already
            // moved elsewhere keeps its new parent.
            items.Remove(item);
            if (item != null && item.ParentItem == owner)
                item.ParentItem = null;
            // The owner is invalidated even when nothing was removed.
            Changed();
        }

        public void Clear()
        {
            // Parent links are cleared before the entries go, and only where they still point at
            // this owner.
            foreach (GridItem item in items)
                if (item != null && item.ParentItem == owner)
                    item.ParentItem = null;
            items.Clear();
            Changed();
        }

        public GridItem GetLast()
        {
            // On an empty list the index is -1 and the ArrayList indexer throws
            // ArgumentOutOfRangeException.
            return (GridItem)items[items.Count - 1];
        }

        public IEnumerator GetEnumerator()
        {
            // Returns the ArrayList enumerator, so adding or removing entries during a foreach
            // over the list throws InvalidOperationException.
            return items.GetEnumerator();
        }

        private void Attach(GridItem item)
        {
            // Null entries are allowed and stay in the list, and the owner is still invalidated.
            if (item != null)
                item.ParentItem = owner;
            Changed();
        }

        private void Changed()
        {
            // Marks the owner and all of its ancestors as needing layout.
            if (owner != null)
                owner.OnDimensionsChanged();
        }
    }

    internal class LayoutItemCollection : ItemList
    {
        public LayoutItemCollection(GridItem owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Forwards to the base Add, so reparenting and invalidation are the same as for a plain
        /// GridItem.
        /// </summary>
        public int Add(LayoutItem item)
        {
            return base.Add(item);
        }

        public LayoutItem GetAt(int index)
        {
            // Throws InvalidCastException if the entry was inserted through the GridItem-typed
            // members and is not a LayoutItem; a null entry comes back as null.
            return (LayoutItem)this[index];
        }
    }

    /// <summary>
    /// Element des Layoutbaums: Lage und Größe (relativ zum Gastgeber-Steuerelement), Kinder,
    /// Stil und Zustand. Ableitungen ordnen ihre Kinder an und zeichnen sich.
    /// </summary>
    internal class GridItem
    {
        /// <summary>
        /// Set by ItemList on insert, cleared on removal and by Clone, and walked upward by Host,
        /// GetRootItem, OnDimensionsChanged and GetEffectiveStyle.
        /// </summary>
        internal GridItem ParentItem;
        /// <summary>
        /// Created lazily by Children or replaced by LayoutBase.GetItems; while it is null, layout,
        /// painting and hit testing treat the item as childless.
        /// </summary>
        protected ItemList ChildItems;
        /// <summary>
        /// Holds a container only on items given one through SetOwner; other items find theirs
        /// through Host.
        /// </summary>
        private Container owner;
        /// <summary>
        /// New items start dirty and auto-sized in both directions.
        /// </summary>
        private ItemFlags flags = ItemFlags.NeedsLayout | ItemFlags.AutoSizeWidth | ItemFlags.AutoSizeHeight;
        private Rectangle bounds;
        private ItemStyle style;
        /// <summary>
        /// -1 means auto-sized; set through SetFixedWidth/SetFixedHeight together with the matching
        /// AutoSize flag.
        /// </summary>
        private int fixedWidth = -1;
        private int fixedHeight = -1;

        #region Owner and tree

        protected internal void SetOwner(Container container)
        {
            owner = container;
        }

        public bool HasOwner
        {
            get { return owner != null || ParentItem != null; }
        }

        public Container Host
        {
            get
            {
                // Walks up to the first item with a container; a tree without any container gets
                // the one static DefaultHost, so settings changed on it apply to every such tree.
                GridItem item = this;
                while (item != null)
                {
                    if (item.owner != null)
                        return item.owner;
                    item = item.ParentItem;
                }
                return DefaultHost;
            }
        }

        private static readonly Container DefaultHost = new Container();

        public GridItem Parent
        {
            get { return ParentItem; }
        }

        public ItemList Children
        {
            get
            {
                if (ChildItems == null)
                    ChildItems = new ItemList(this);
                return ChildItems;
            }
        }

        public bool IsRightToLeft
        {
            get { return Host.RightToLeft; }
        }

        public GridItem GetRootItem()
        {
            GridItem item = this;
            // Returns this item itself when it has no parent.
            while (item.ParentItem != null)
                item = item.ParentItem;
            return item;
        }

        #endregion

        #region Flags

        public bool GetFlag(ItemFlags flag)
        {
            return (flags & flag) != 0;
        }

        /// <summary>Setzt oder löscht das Flag; true, wenn es sich geändert hat.</summary>
        public bool SetFlag(ItemFlags flag, bool value)
        {
            // Reports whether any bit changed, so Visible invalidates only on a real change; e.g.
            // setting Hidden when it is already set returns false.
            ItemFlags old = flags;
            flags = value ? flags | flag : flags & ~flag;
            return old != flags;
        }

        public bool Visible
        {
            get { return !GetFlag(ItemFlags.Hidden) && !GetFlag(ItemFlags.SpanHidden); }
            set
            {
                // Only Hidden is touched here, so an item hidden through SpanHidden stays
                // invisible after Visible is set to true.
                if (SetFlag(ItemFlags.Hidden, !value))
                    OnDimensionsChanged();
            }
        }

        public bool Enabled { get; set; } = true;

        public void SetSpanVisible(bool value)
        {
            SetFlag(ItemFlags.SpanHidden, !value);
        }

        public bool NeedsLayout
        {
            get { return GetFlag(ItemFlags.NeedsLayout); }
        }

        public void SetNeedsLayout(bool value)
        {
            SetFlag(ItemFlags.NeedsLayout, value);
        }

        public void InvalidateLayout()
        {
            OnDimensionsChanged();
        }

        /// <summary>Markiert das Element und alle Vorfahren zum neuen Anordnen.</summary>
        public void OnDimensionsChanged()
        {
            // Descendants are not marked here; a parent's relayout still reaches them because
            // Arrange forces each child dirty again.
            GridItem item = this;
            while (item != null)
            {
                item.SetFlag(ItemFlags.NeedsLayout, true);
                item = item.ParentItem;
            }
        }

        public void UpdateSize()
        {
            // Unlike OnDimensionsChanged, only this item is marked, so an ancestor that is already
            // clean will not re-arrange it.
            SetFlag(ItemFlags.NeedsLayout, true);
        }

        public bool AutoSizeWidth
        {
            get { return GetFlag(ItemFlags.AutoSizeWidth); }
        }

        public bool AutoSizeHeight
        {
            get { return GetFlag(ItemFlags.AutoSizeHeight); }
        }

        public bool HasContent
        {
            get { return ChildItems != null && ChildItems.Count > 0; }
        }

        #endregion

        #region Geometry

        public Rectangle Bounds
        {
            get { return bounds; }
        }

        public Point Location
        {
            get { return bounds.Location; }
        }

        public int Left
        {
            get { return bounds.X; }
        }

        public int Top
        {
            get { return bounds.Y; }
        }

        public int Width
        {
            get { return bounds.Width; }
        }

        public int Height
        {
            get { return bounds.Height; }
        }

        /// <summary>
        /// Inset applied on every side before the style's border and padding; 0 unless overridden.
        /// </summary>
        public virtual int Margin
        {
            get { return 0; }
        }

        public Rectangle ContentBounds
        {
            get
            {
                // Inflating by -Margin moves the origin in and shrinks both dimensions by twice
                // Margin; e.g. Margin 2 and no style turn (0,0,100,50) into (2,2,96,46).
                Rectangle r = bounds;
                r.Inflate(-Margin, -Margin);
                return style != null ? style.ContentOf(r) : r;
            }
        }

        public void SetLocation(Point location)
        {
            bounds.Location = location;
        }

        public void SetLeft(int left)
        {
            bounds.X = left;
        }

        /// <summary>
        /// Negative widths become 0, and unlike SetFixedWidth nothing is marked for layout.
        /// </summary>
        public void SetLayoutWidth(int width)
        {
            bounds.Width = Math.Max(0, width);
        }

        public void SetLayoutHeight(int height)
        {
            bounds.Height = Math.Max(0, height);
        }

        /// <summary>Feste Breite; -1 macht die Breite wieder automatisch.</summary>
        public void SetFixedWidth(int width)
        {
            // Any negative value switches back to auto width and leaves the current bounds width
            // as it is; a non-negative value is also written into bounds at once.
            fixedWidth = width;
            SetFlag(ItemFlags.AutoSizeWidth, width < 0);
            if (width >= 0)
                bounds.Width = width;
            OnDimensionsChanged();
        }

        public void SetFixedHeight(int height)
        {
            fixedHeight = height;
            SetFlag(ItemFlags.AutoSizeHeight, height < 0);
            if (height >= 0)
                bounds.Height = height;
            OnDimensionsChanged();
        }

        /// <summary>
        /// Only dimensions that are still auto-sized take the measured size; fixed ones keep their
        /// value.
        /// </summary>
        protected void SetContentSize(Size size)
        {
            if (AutoSizeWidth)
                bounds.Width = size.Width;
            if (AutoSizeHeight)
                bounds.Height = size.Height;
        }

        public void OnSizeChanged(int width, int height)
        {
            bounds.Size = new Size(width, height);
            OnDimensionsChanged();
        }

        public void OnSetSizeChanged(Size size)
        {
            bounds.Size = size;
            OnDimensionsChanged();
        }

        #endregion

        #region Layout and paint

        /// <summary>
        /// Uses the current bounds and does nothing when NeedsLayout is clear.
        /// </summary>
        public void Layout(Graphics g)
        {
            LayoutCells(g);
        }

        public void LayoutIn(Graphics g, Rectangle r)
        {
            Arrange(g, r);
        }

        /// <summary>Gibt dem Element seinen Platz und ordnet seine Kinder darin an.</summary>
        public void Arrange(Graphics g, Rectangle r)
        {
            // The item is forced dirty after its bounds are replaced, so a parent's arrange always
            // relays out each child even if it was clean.
            bounds = r;
            SetNeedsLayout(true);
            LayoutCells(g);
        }

        /// <summary>
        /// Children arranged during ArrangeItems clear their own flags, and this item clears its
        /// flag last.
        /// </summary>
        public virtual void LayoutCells(Graphics g)
        {
            if (NeedsLayout)
            {
                ArrangeItems(g);
                ArrangeGroups(g);
                SetNeedsLayout(false);
            }
        }

        /// <summary>Standard: jedes sichtbare Kind füllt den Inhaltsbereich.</summary>
        protected virtual void ArrangeItems(Graphics g)
        {
            if (ChildItems == null)
                return;
            // Every visible child gets the same whole content rectangle; because painting follows
            // list order, later children are drawn on top.
            Rectangle content = ContentBounds;
            foreach (GridItem child in ChildItems)
                if (child != null && child.Visible)
                    child.Arrange(g, content);
        }

        protected virtual void ArrangeGroups(Graphics g)
        {
        }

        public void Paint(Graphics g, Rectangle clip)
        {
            PaintCells(g, clip);
        }

        public virtual void PaintCells(Graphics g, Rectangle clip)
        {
            // Invisible or empty items skip themselves and all of their children.
            if (!Visible || bounds.Width <= 0 || bounds.Height <= 0)
                return;
            // Own background first, then children, so children paint over it.
            DrawItem(g, bounds);
            DrawChildren(g, bounds);
        }

        public virtual void PaintRow(Graphics g, Rectangle clip)
        {
            PaintCells(g, clip);
        }

        protected void PaintSelf(Graphics g, Rectangle clip)
        {
            if (style != null)
                style.PaintBackground(g, bounds);
        }

        /// <summary>Zeichnet den Hintergrund des Elements.</summary>
        public virtual void DrawItem(Graphics g, Rectangle r)
        {
            if (style != null)
                style.PaintBackground(g, r);
        }

        /// <summary>Zeichnet die Kinder des Elements.</summary>
        public virtual void DrawChildren(Graphics g, Rectangle r)
        {
            if (ChildItems == null)
                return;
            // Each child paints at its own Bounds from its last Arrange, not at r.
            foreach (GridItem child in ChildItems)
                if (child != null && child.Visible)
                    child.PaintCells(g, child.Bounds);
        }

        protected void DrawRowLines(Rectangle frame, Alignment lines, int first, int count)
        {
        }

        protected void DrawColumnLines(Rectangle frame, Alignment lines, int first, int count)
        {
        }

        public virtual object GetValue()
        {
            return null;
        }

        public virtual GridItem Clone()
        {
            // MemberwiseClone shares the child list, style and container with the original; only
            // the parent link is cleared, so the copy starts detached.
            GridItem clone = (GridItem)MemberwiseClone();
            clone.ParentItem = null;
            return clone;
        }

        #endregion

        #region Style, sizing and mouse

        /// <summary>Setzt den Stil.</summary>
        internal void SetItemStyle(ItemStyle value)
        {
            // Setting a style marks the item and its ancestors for layout, since border and
            // padding change the content area.
            style = value;
            OnDimensionsChanged();
        }

        /// <summary>Eigener Stil (oder null).</summary>
        internal ItemStyle GetItemStyle()
        {
            return style;
        }

        /// <summary>Wirksamer Stil: eigener oder der des nächsten Vorfahren.</summary>
        internal ItemStyle GetEffectiveStyle()
        {
            // Walks up to the nearest item with a style; if there is none, a new default ItemStyle
            // is created on each call and not kept, so changes made to it are lost.
            GridItem item = this;
            while (item != null)
            {
                if (item.style != null)
                    return item.style;
                item = item.ParentItem;
            }
            return new ItemStyle();
        }

        /// <summary>Nimmt Mausereignisse an.</summary>
        internal void SetInteractive(bool interactive)
        {
            // HitTest returns only items with this flag set.
            SetFlag(ItemFlags.Interactive, interactive);
        }

        /// <summary>Kinder nebeneinander (true) oder untereinander (false) stapeln.</summary>
        internal void SetHorizontalStack(bool horizontal)
        {
            SetFlag(ItemFlags.HorizontalStack, horizontal);
        }

        internal int GetActualHeight()
        {
            // Falls back to the fixed height only while the bounds height is zero; e.g. fixed 30
            // with bounds height 0 gives 30, and fixed 30 with bounds height 24 gives 24.
            return fixedHeight >= 0 && bounds.Height == 0 ? fixedHeight : bounds.Height;
        }

        internal int GetActualWidth()
        {
            return fixedWidth >= 0 && bounds.Width == 0 ? fixedWidth : bounds.Width;
        }

        /// <summary>Gewünschte Höhe: die feste Höhe, sonst die der Kinder (untereinander summiert).</summary>
        internal virtual int PreferredHeight
        {
            get
            {
                // Invisible children count as zero; e.g. visible children preferring 20 and 30
                // give 50 when stacked vertically, or 30 with HorizontalStack set.
                if (fixedHeight >= 0)
                    return fixedHeight;
                int result = 0;
                if (ChildItems != null)
                    foreach (GridItem child in ChildItems)
                        if (child != null && child.Visible)
                            result = GetFlag(ItemFlags.HorizontalStack) ? Math.Max(result, child.PreferredHeight) : result + child.PreferredHeight;
                return result;
            }
        }

        internal int PreferredWidth
        {
            // Only a fixed width counts; an auto-width item prefers 0, so DockPanel gives a
            // Left/Right-docked auto item no width, while StackPanel gives it all remaining width.
            get { return fixedWidth >= 0 ? fixedWidth : 0; }
        }

        internal Cursor ItemCursor
        {
            // Reads this item's own style only and is not inherited from ancestors.
            get { return style == null ? null : style.Cursor; }
        }

        /// <summary>Tiefstes sichtbares, mausfähiges Element unter dem Punkt.</summary>
        internal GridItem HitTest(Point p)
        {
            // All bounds share the host's coordinate space, so the point is passed down unchanged;
            // points outside this item are never tested against its children.
            if (!Visible || !bounds.Contains(p))
                return null;
            if (ChildItems != null)
                for (int i = ChildItems.Count - 1; i >= 0; i--)
                {
                    // Children are tested last to first, so the one painted on top wins.
                    GridItem child = ChildItems[i];
                    GridItem hit = child == null ? null : child.HitTest(p);
                    if (hit != null)
                        return hit;
                }
            // A non-interactive item returns null, so the hit falls through to the nearest
            // interactive ancestor in the calling chain.
            return GetFlag(ItemFlags.Interactive) ? this : null;
        }

        /// <summary>Maustaste losgelassen.</summary>
        public virtual void OnMouseUp(MouseEventArgs args)
        {
        }

        /// <summary>Maustaste gedrückt.</summary>
        public virtual void OnMouseDown(MouseEventArgs args)
        {
        }

        /// <summary>Maus bewegt.</summary>
        public virtual void OnMouseMove(MouseEventArgs args)
        {
        }

        /// <summary>Klick.</summary>
        public virtual void OnClick(EventArgs args)
        {
        }

        /// <summary>Doppelklick.</summary>
        public virtual void OnDoubleClick(EventArgs args)
        {
        }

        #endregion
    }

    internal class LayoutItem : GridItem
    {
    }

    /// <summary>Element mit Inhalt (Wert, Bild); ohne Kinder.</summary>
    internal class ContentItem : LayoutItem
    {
    }

    /// <summary>Element, das Kinder anordnet.</summary>
    internal class LayoutBase : LayoutItem
    {
        /// <summary>
        /// Typed child list created on first request.
        /// </summary>
        private LayoutItemCollection items;

        public LayoutItemCollection GetItems()
        {
            if (items == null)
            {
                // The typed collection becomes ChildItems, so layout and painting see this list;
                // an ItemList created earlier through Children is replaced along with its entries.
                items = new LayoutItemCollection(this);
                ChildItems = items;
            }
            return items;
        }

        public void SetStyle(LayoutStyle style)
        {
            // A LayoutStyle that is not an ItemStyle becomes null and clears the item's own style.
            SetItemStyle(style as ItemStyle);
        }

        /// <summary>Ordnet die Elemente an (wenn nötig) und zeichnet sie.</summary>
        public virtual void PaintSplitter(Graphics graphics)
        {
            // Layout runs through LayoutPanels with the current bounds, without ArrangeGroups, and
            // then the whole item paints using its bounds as the clip.
            if (NeedsLayout)
            {
                LayoutPanels(graphics);
                SetNeedsLayout(false);
            }
            PaintCells(graphics, Bounds);
        }

        protected virtual void LayoutPanels(Graphics graphics)
        {
            ArrangeItems(graphics);
        }
    }

    /// <summary>Dock-Panel: Kinder liegen an einer Kante (mit fester Breite/Höhe) oder füllen den Rest.</summary>
    internal class DockPanel : LayoutBase
    {
        /// <summary>
        /// Dock side per child, keyed by item reference; children without an entry fill.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<GridItem, DockStyle> docks = new System.Collections.Generic.Dictionary<GridItem, DockStyle>();

        internal void AddDocked(GridItem item, DockStyle dock)
        {
            // The indexer overwrites an earlier side for the same item, but Children.Add appends
            // again, so adding the item twice lists it twice.
            docks[item] = dock;
            Children.Add(item);
        }

        protected override void ArrangeItems(Graphics g)
        {
            // Children take space from the remaining rectangle in list order; each Top/Bottom
            // child takes its PreferredHeight and each Left/Right child its PreferredWidth, capped
            // by what is left.
            Rectangle rest = ContentBounds;
            foreach (GridItem child in Children)
            {
                if (child == null || !child.Visible)
                    continue;
                DockStyle dock;
                if (!docks.TryGetValue(child, out dock))
                    dock = DockStyle.Fill;
                // Fill, None and any side without a case get the whole remaining rectangle without
                // shrinking it, so later children overlap them.
                Rectangle r = rest;
                switch (dock)
                {
                    case DockStyle.Top:
                        r.Height = Math.Min(child.PreferredHeight, rest.Height);
                        rest.Y += r.Height;
                        rest.Height -= r.Height;
                        break;
                    // e.g. content (0,0,200,100): a Top child preferring 30 gets (0,0,200,30),
                    // leaving (0,30,200,70); a Bottom child preferring 20 gets (0,80,200,20),
                    // leaving (0,30,200,50) for a Fill child.
                    case DockStyle.Bottom:
                        r.Height = Math.Min(child.PreferredHeight, rest.Height);
                        r.Y = rest.Bottom - r.Height;
                        rest.Height -= r.Height;
                        break;
                    case DockStyle.Left:
                        r.Width = Math.Min(child.PreferredWidth, rest.Width);
                        rest.X += r.Width;
                        rest.Width -= r.Width;
                        break;
                    case DockStyle.Right:
                        r.Width = Math.Min(child.PreferredWidth, rest.Width);
                        r.X = rest.Right - r.Width;
                        rest.Width -= r.Width;
                        break;
                }
                child.Arrange(g, r);
            }
        }
    }

    /// <summary>Stapel: Kinder untereinander (bzw. nebeneinander) mit ihrer festen Größe.</summary>
    internal class StackPanel : DockPanel
    {
        /// <summary>
        /// The inherited dock table is ignored; each visible child takes its preferred size along
        /// the stack axis, or all remaining space when that is 0, capped by what is left; e.g.
        /// vertical height 100 with children preferring 30, 0 and 40 gives 30, 70 and 0.
        /// </summary>
        protected override void ArrangeItems(Graphics g)
        {
            Rectangle rest = ContentBounds;
            // Direction comes from this panel's own HorizontalStack flag, set through
            // SetHorizontalStack.
            bool horizontal = GetFlag(ItemFlags.HorizontalStack);
            foreach (GridItem child in Children)
            {
                if (child == null || !child.Visible)
                    continue;
                Rectangle r = rest;
                if (horizontal)
                {
                    r.Width = Math.Min(child.PreferredWidth > 0 ? child.PreferredWidth : rest.Width, rest.Width);
                    rest.X += r.Width;
                    rest.Width -= r.Width;
                }
                else
                {
                    r.Height = Math.Min(child.PreferredHeight > 0 ? child.PreferredHeight : rest.Height, rest.Height);
                    rest.Y += r.Height;
                    rest.Height -= r.Height;
                }
                child.Arrange(g, r);
            }
        }
    }

    /// <summary>Zeichenelement: Hintergrund, dann Inhalt (die Kinder füllen den Inhaltsbereich).</summary>
    internal class DrawingItem : LayoutItem
    {
        public DrawingItem()
        {
        }

        public DrawingItem(ItemStyle style)
        {
            // With a null style the item has no style of its own, so the base DrawItem paints no
            // background for it.
            if (style != null)
                SetItemStyle(style);
        }
    }

    /// <summary>Textelement: zeichnet seinen Text mit dem wirksamen Stil.</summary>
    internal class TextItem : LayoutItem
    {
        private string text = string.Empty;

        internal string GetText()
        {
            return text;
        }

        internal void SetText(string value)
        {
            // Null becomes empty text, and the item and its ancestors are marked for layout.
            text = value ?? string.Empty;
            OnDimensionsChanged();
        }

        public override void DrawItem(Graphics g, Rectangle r)
        {
            // Uses the nearest style up the tree, so a text item without its own style takes font,
            // colour and alignment from an ancestor; unlike the base DrawItem, no background or
            // border is painted.
            GetEffectiveStyle().DrawText(g, this, text, r);
        }
    }

    /// <summary>Liefert einen Hinweistext (z.B. den ungekürzten Titel).</summary>
    internal interface IToolTipSource
    {
        string GetToolTipText();
    }
}
