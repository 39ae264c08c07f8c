// Stand-in for SpreadsheetLight: SLStyle (font, fill, alignment, borders, wrapping of a cell)
// with the members the program sets.
using System;
using Color = System.Drawing.Color;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
    public class SLStyle
    {
        public SLStyle()
        {
            Font = new SLFont();
            Fill = new SLFill();
            Alignment = new SLAlignment();
            Border = new SLBorder();
        }

        public SLFont Font { get; private set; }
        public SLFill Fill { get; private set; }
        public SLAlignment Alignment { get; private set; }
        /// <summary>
        /// Border is internal in this stub, so borders can only be set through the four
        /// Set...Border methods. SpreadsheetLight's SLStyle exposes a public Border. FormatCode
        /// below is internal here too, while SpreadsheetLight lets callers set a number format
        /// through a public FormatCode.
        /// </summary>
        internal SLBorder Border { get; private set; }
        internal bool? WrapText { get; private set; }

        /// <summary>Number format code of the cell (e.g. a date format), null for General.</summary>
        internal string FormatCode { get; set; }

        public void SetWrapText(bool wrap)
        {
            WrapText = wrap;
        }

        public void SetLeftBorder(BorderStyleValues style, Color color) => Border.Left = new SLBorderEdge(style, color);
        public void SetRightBorder(BorderStyleValues style, Color color) => Border.Right = new SLBorderEdge(style, color);
        public void SetTopBorder(BorderStyleValues style, Color color) => Border.Top = new SLBorderEdge(style, color);
        public void SetBottomBorder(BorderStyleValues style, Color color) => Border.Bottom = new SLBorderEdge(style, color);

        internal SLStyle Clone()
        {
            SLStyle s = (SLStyle)MemberwiseClone();
            s.Font = (SLFont)Font.MemberwiseCopy();
            s.Fill = (SLFill)Fill.MemberwiseCopy();
            s.Alignment = (SLAlignment)Alignment.MemberwiseCopy();
            s.Border = (SLBorder)Border.MemberwiseCopy();
            return s;
        }

        /// <summary>A text naming every setting, so equal styles share one cell format.</summary>
        internal string Key => string.Join("|", Font.Key, Fill.Key, Alignment.Key, Border.Key, WrapText, FormatCode);
    }

    public abstract class SLStylePart
    {
        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class SLFont : SLStylePart
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public string FontName { get; set; } = "Calibri";
        public double FontSize { get; set; } = 11;

        internal string Key => string.Join(",", Bold, Italic, FontName, FontSize);
    }

    public class SLFill : SLStylePart
    {
        internal PatternValues? Pattern { get; private set; }
        internal Color ForegroundColor { get; private set; }
        internal Color BackgroundColor { get; private set; }

        public void SetPattern(PatternValues pattern, Color foregroundColor, Color backgroundColor)
        {
            Pattern = pattern;
            ForegroundColor = foregroundColor;
            BackgroundColor = backgroundColor;
        }

        internal string Key => Pattern == null ? "" : string.Join(",", Pattern, ForegroundColor.ToArgb(), BackgroundColor.ToArgb());
    }

    public class SLAlignment : SLStylePart
    {
        public HorizontalAlignmentValues? Horizontal { get; set; }
        public VerticalAlignmentValues? Vertical { get; set; }

        internal string Key => string.Join(",", Horizontal, Vertical);
    }

    internal class SLBorderEdge
    {
        internal SLBorderEdge(BorderStyleValues style, Color color)
        {
            Style = style;
            Color = color;
        }

        internal BorderStyleValues Style { get; }
        internal Color Color { get; }

        public override string ToString() => Style + "/" + Color.ToArgb();
    }

    internal class SLBorder : SLStylePart
    {
        internal SLBorderEdge Left { get; set; }
        internal SLBorderEdge Right { get; set; }
        internal SLBorderEdge Top { get; set; }
        internal SLBorderEdge Bottom { get; set; }

        internal bool IsEmpty => Left == null && Right == null && Top == null && Bottom == null;

        internal string Key => string.Join(",", Left, Right, Top, Bottom);
    }
}
