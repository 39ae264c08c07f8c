// Stand-in for PdfSharp 1.x (GDI+ build): XBrush, XSolidBrush and XBrushes; a System.Drawing
// SolidBrush converts to an XBrush of its colour.
using System.Drawing;

namespace PdfSharp.Drawing
{
    public abstract class XBrush
    {
        internal abstract XColor FillColor { get; }

        public static implicit operator XBrush(Brush brush) => new XSolidBrush(((SolidBrush)brush).Color);
    }

    public class XSolidBrush : XBrush
    {
        public XSolidBrush(XColor color)
        {
            Color = color;
        }

        public XColor Color { get; }

        internal override XColor FillColor => Color;
    }

    public static class XBrushes
    {
        public static XSolidBrush Black => new XSolidBrush(System.Drawing.Color.Black);
        public static XSolidBrush LightGray => new XSolidBrush(System.Drawing.Color.LightGray);
    }
}
