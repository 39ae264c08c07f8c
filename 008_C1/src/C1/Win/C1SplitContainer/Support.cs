/*
 * Supplies the helper types the split container builds on: style enums, a visual style kept per
 * control in a weak table, default colors and tooltip formats, generated arrow images, bitmap
 * utilities, guarded user32 calls, a shared base style sheet and the collapse bar item.
 * DefaultColors.MakeSet draws four-frame arrow strips; ScUtil.ExtractImageH or ExtractImageV can
 * cut such a strip into single frames, and Replace2Colors can recolor one. StyleSheet.Current
 * holds one ItemStyle per ScStyles value, and SplitterBar copies the Splitter style before
 * changing it. SplitterBar reaches the container's settings and images through its panel and
 * toggles the panel's visibility when clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TableLayout.Framework;

namespace C1.Win.C1SplitContainer
{
    // Helper types of the split container, written from their callers in this part.

    public enum VisualStyle
    {
        Custom,
        System,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue,
        Office2010Silver,
        Office2010Black
    }

    public enum ToolTipGradient
    {
        None,
        Style1,
        Style2,
        Style3
    }

    /// <summary>Which setting changed; passed on to nested containers.</summary>
    internal enum RefreshKind
    {
        BackColor,
        BoldHeaderFont,
        BorderColor,
        CollapsedToolTip,
        CollapsingAreaColor,
        CollapsingCueColor,
        CollapsingToolTip,
        EnlargeCollapsingHandle,
        FixedLineColor,
        FixedLineWidth,
        Font,
        ForeColor,
        HeaderBackColor,
        HeaderForeColor,
        HeaderHeight,
        HeaderLineWidth,
        HeaderTextOffset,
        LineBelowHeader,
        SplitterColor,
        SplitterMovingColor,
        SplitterMovingOpacity,
        SplitterWidth,
        ToolTipGradient,
        UseSizingCursor,
        VisualStyle
    }

    /// <summary>Keeps the visual style of each split container.</summary>
    internal static class VisualStyleStore
    {
        private class Holder
        {
            public VisualStyle Style = VisualStyle.Custom;
        }

        /// <summary>
        /// ConditionalWeakTable keys are held weakly, so a stored style does not keep a disposed
        /// control alive, and its entry goes away with the control.
        /// </summary>
        private static readonly ConditionalWeakTable<Control, Holder> styles = new ConditionalWeakTable<Control, Holder>();

        public static VisualStyle GetVisualStyle(Control control)
        {
            // GetOrCreateValue adds a Holder on the first lookup, so reading the style of a
            // control that was never set returns Custom and also creates an entry.
            return styles.GetOrCreateValue(control).Style;
        }

        public static void SetVisualStyle(Control control, VisualStyle style)
        {
            styles.GetOrCreateValue(control).Style = style;
        }
    }

    internal static class DefaultTooltips
    {
        /// <summary>
        /// The {0} placeholder receives the panel text when SplitterBar formats the tooltip.
        /// </summary>
        public const string CollapsedToolTip = "Expand {0}";
        public const string CollapsingToolTip = "Collapse {0}";
    }

    /// <summary>Default colors and the collapse handle images (4 frames each, drawn in FixedLineColor).</summary>
    internal static class DefaultColors
    {
        public static readonly Color CollapsingAreaColor = Color.FromArgb(240, 240, 240);
        public static readonly Color SplitterColor = SystemColors.Control;
        public static readonly Color SplitterMovingColor = Color.Black;
        public static readonly Color FixedLineColor = Color.FromArgb(145, 145, 145);

        /// <summary>Frames left to right: left collapsed, left expanded, right expanded, right collapsed.</summary>
        public static Image VCollapsedHandlesSet
        {
            get { return MakeSet(5, 9, true); }
        }

        public static Image BigVCollapsedHandlesSet
        {
            get { return MakeSet(9, 17, true); }
        }

        /// <summary>Frames top to bottom: top collapsed, top expanded, bottom expanded, bottom collapsed.</summary>
        public static Image HCollapsedHandlesSet
        {
            get { return MakeSet(9, 5, false); }
        }

        public static Image BigHCollapsedHandlesSet
        {
            get { return MakeSet(17, 9, false); }
        }

        /// <summary>Four triangles (right, left, right, left / down, up, down, up) in FixedLineColor.</summary>
        private static Image MakeSet(int width, int height, bool horizontalStrip)
        {
            // A horizontal strip is four frames wide and one frame high; a vertical strip is one
            // frame wide and four frames high.
            Bitmap set = horizontalStrip ? new Bitmap(width * 4, height, PixelFormat.Format32bppArgb) : new Bitmap(width, height * 4, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(set))
            using (SolidBrush brush = new SolidBrush(FixedLineColor))
            {
                for (int frame = 0; frame < 4; frame++)
                {
                    // Frames 0 and 2 point right (or down in a vertical strip), and frames 1 and 3
                    // point the opposite way.
                    bool forward = frame == 0 || frame == 2;
                    Point[] triangle;
                    if (horizontalStrip)
                    {
                        // Example for MakeSet(5, 9, true): the bitmap is 20x9. Frame 0 at x = 0
                        // fills (1,0), (4,4), (1,8), pointing right; frame 1 at x = 5 fills (9,0),
                        // (6,4), (9,8), pointing left.
                        int x = frame * width;
                        triangle = forward
                            ? new[] { new Point(x + 1, 0), new Point(x + width - 1, height / 2), new Point(x + 1, height - 1) }
                            : new[] { new Point(x + width - 1, 0), new Point(x + 1, height / 2), new Point(x + width - 1, height - 1) };
                    }
                    else
                    {
                        // Example for MakeSet(9, 5, false): the bitmap is 9x20. Frame 0 fills
                        // (0,1), (4,4), (8,1), pointing down; frame 1 at y = 5 fills (0,9), (4,6),
                        // (8,9), pointing up.
                        int y = frame * height;
                        triangle = forward
                            ? new[] { new Point(0, y + 1), new Point(width / 2, y + height - 1), new Point(width - 1, y + 1) }
                            : new[] { new Point(0, y + height - 1), new Point(width / 2, y + 1), new Point(width - 1, y + height - 1) };
                    }
                    g.FillPolygon(brush, triangle);
                }
            }
            // The caller owns the returned bitmap, and each property read builds a new one.
            return set;
        }
    }

    internal static class ScUtil
    {
        /// <summary>Screen resolution (dots per inch) the program runs with.</summary>
        public static SizeF DpiScaleDimensions
        {
            get
            {
                // Each read creates a 1x1 bitmap only to obtain a Graphics, and reads the DPI from
                // that Graphics.
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                    return new SizeF(g.DpiX, g.DpiY);
            }
        }

        /// <summary>Copy of the image in which every pixel of color 'from' becomes color 'to'.</summary>
        public static Image Replace2Colors(Image image, Color from, Color to)
        {
            Bitmap result = new Bitmap(image);
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                {
                    Color pixel = result.GetPixel(x, y);
                    // Only RGB is compared, so 'from' matches at any alpha; fully transparent
                    // pixels are skipped. A matched pixel keeps its own alpha, so (128, 145, 145,
                    // 145) with 'to' red becomes (128, 255, 0, 0).
                    if (pixel.A != 0 && pixel.R == from.R && pixel.G == from.G && pixel.B == from.B)
                        result.SetPixel(x, y, Color.FromArgb(pixel.A, to.R, to.G, to.B));
                }
            // The input image is disposed, so callers must use the returned copy and must not
            // touch the original afterwards.
            image.Dispose();
            return result;
        }

        /// <summary>Frame 'index' of 'count' frames laid side by side.</summary>
        public static Image ExtractImageH(Image image, int index, int count)
        {
            // The frame width uses integer division: a 20-pixel-wide strip with count 4 gives
            // width 5, so index 2 starts at x = 10. Any remainder pixels at the right edge are
            // never returned, and the image must be a Bitmap or the cast throws.
            int width = image.Width / count;
            return ((Bitmap)image).Clone(new Rectangle(index * width, 0, width, image.Height), PixelFormat.Format32bppArgb);
        }

        /// <summary>Frame 'index' of 'count' frames laid one below the other.</summary>
        public static Image ExtractImageV(Image image, int index, int count)
        {
            int height = image.Height / count;
            return ((Bitmap)image).Clone(new Rectangle(0, index * height, image.Width, height), PixelFormat.Format32bppArgb);
        }
    }

    /// <summary>Windows calls; where user32 is missing (Mono on Linux) they do nothing.</summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "ValidateRect")]
        private static extern bool ValidateRectNative(IntPtr hWnd, IntPtr rect);

        [DllImport("user32.dll", EntryPoint = "SetLayeredWindowAttributes")]
        private static extern bool SetLayeredWindowAttributesNative(IntPtr hWnd, int crKey, byte alpha, int flags);

        /// <summary>
        /// One flag serves both calls: if either native call fails to load, later calls to both
        /// methods return false without trying the native call again.
        /// </summary>
        private static bool unavailable;

        public static bool ValidateRect(IntPtr hWnd, IntPtr rect)
        {
            if (unavailable)
                return false;
            try
            {
                // Only a missing DLL or a missing entry point is caught; any other exception
                // reaches the caller.
                return ValidateRectNative(hWnd, rect);
            }
            catch (DllNotFoundException)
            {
                unavailable = true;
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                unavailable = true;
                return false;
            }
        }

        public static bool SetLayeredWindowAttributes(IntPtr hWnd, int crKey, byte alpha, int flags)
        {
            if (unavailable)
                return false;
            try
            {
                return SetLayeredWindowAttributesNative(hWnd, crKey, alpha, flags);
            }
            catch (DllNotFoundException)
            {
                unavailable = true;
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                unavailable = true;
                return false;
            }
        }
    }

    /// <summary>Type description provider registered for all objects; hands everything to the previous provider.</summary>
    internal class ObjectDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// It overrides nothing, so every query falls through to the parent provider passed in.
        /// </summary>
        public ObjectDescriptionProvider(TypeDescriptionProvider parent)
            : base(parent)
        {
        }
    }

    /// <summary>Designer of a container control hosting the split container at design time.</summary>
    internal class ContainerDesigner : ParentControlDesigner
    {
        internal bool IsInheritedComponent()
        {
            // Returns false when the attribute is absent or equals NotInherited, and true for any
            // other inheritance level.
            return InheritanceAttribute != null && !InheritanceAttribute.Equals(InheritanceAttribute.NotInherited);
        }
    }

    internal enum ScStyles
    {
        ViewPanel,
        PanelHost,
        OuterPanel,
        FixedLine,
        PanelHeader,
        PanelHeaderText,
        PanelTextCell,
        Splitter
    }

    /// <summary>Shared base styles of the split container items.</summary>
    internal class StyleSheet
    {
        /// <summary>
        /// One instance serves the whole process, and the private constructor prevents others.
        /// </summary>
        private static readonly StyleSheet current = new StyleSheet();
        private readonly Dictionary<ScStyles, ItemStyle> styles = new Dictionary<ScStyles, ItemStyle>();

        private StyleSheet()
        {
            // Every ScStyles value gets an entry, so the lookups below find a style for each
            // defined name; only four of the styles get a back color.
            foreach (ScStyles name in Enum.GetValues(typeof(ScStyles)))
                styles[name] = new ItemStyle();
            styles[ScStyles.ViewPanel].SetBackColor(SystemColors.Control);
            styles[ScStyles.PanelHeader].SetBackColor(SystemColors.Control);
            styles[ScStyles.FixedLine].SetBackColor(DefaultColors.FixedLineColor);
            styles[ScStyles.Splitter].SetBackColor(DefaultColors.SplitterColor);
        }

        public static StyleSheet Current
        {
            get { return current; }
        }

        public LayoutStyle GetStyle(ScStyles name)
        {
            return styles[name];
        }

        internal ItemStyle GetItemStyle(ScStyles name)
        {
            // Returns the shared instance, not a copy, so changing it affects every item built
            // from it; SplitterBar copies it first for that reason.
            return styles[name];
        }
    }

    /// <summary>Host of a header text: may the text be cut, and the full text when it is.</summary>
    internal interface IHeaderTextHost
    {
        bool CanTrimText();

        void SetFullText(string text);
    }

    /// <summary>
    /// Collapse bar of a collapsible panel: a strip on the side facing the rest of the container
    /// with an arrow; a click collapses or expands the panel.
    /// </summary>
    internal class SplitterBar : DrawingItem, TableLayout.Framework.IToolTipSource
    {
        private readonly C1SplitterPanel panel;

        internal SplitterBar(C1SplitterPanel panel)
        {
            this.panel = panel;
            this.SetInteractive(true);
        }

        internal void ApplyStyle(StyleSheet styles)
        {
            C1SplitContainer container = panel.SplitContainer;
            // The Splitter base style is copied so that the collapsing area color and hand cursor
            // apply to this bar only.
            ItemStyle style = styles.GetItemStyle(ScStyles.Splitter).Copy();
            style.SetBackColor(container.CollapsingAreaColor);
            style.SetCursor(Cursors.Hand);
            // With a top or bottom panel the bar runs across the container, so its thickness is a
            // fixed height; with a left or right panel it is a fixed width.
            int size = container.EnlargeCollapsingHandle ? 11 : 7;
            if (panel.TopBottomDocked)
                this.SetFixedHeight(size);
            else
                this.SetFixedWidth(size);
            this.SetItemStyle(style);
        }

        string TableLayout.Framework.IToolTipSource.GetToolTipText()
        {
            C1SplitContainer container = panel.SplitContainer;
            if (container == null)
                return null;
            // A visible panel shows the collapse text and a hidden one shows the expand text; for
            // example, the format "Collapse {0}" with panel text "Nav" gives "Collapse Nav".
            string format = panel.Visible ? container.CollapsingToolTip : container.CollapsedToolTip;
            return string.Format(format, panel.Text);
        }

        public override void OnClick(EventArgs args)
        {
            base.OnClick(args);
            // In design mode the click is still passed to the base, but the panel is not collapsed
            // or expanded.
            if (!panel.InDesignMode)
                panel.Visible = !panel.Visible;
        }

        public override void DrawChildren(Graphics graphics, Rectangle bounds)
        {
            base.DrawChildren(graphics, bounds);
            C1SplitContainer container = panel.SplitContainer;
            if (container == null)
                return;
            Image image;
            switch (panel.EffectiveDock)
            {
                case PanelDockStyle.Top:
                    image = panel.Visible ? container.TopExpanded : container.TopCollapsed;
                    break;
                case PanelDockStyle.Bottom:
                    image = panel.Visible ? container.BottomExpanded : container.BottomCollapsed;
                    break;
                case PanelDockStyle.Left:
                    image = panel.Visible ? container.LeftExpanded : container.LeftCollapsed;
                    break;
                // The default branch covers Right and any other dock value.
                default:
                    image = panel.Visible ? container.RightExpanded : container.RightCollapsed;
                    break;
            }
            if (image != null)
                graphics.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
