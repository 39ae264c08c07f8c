// Stand-in for PdfSharp 1.x (GDI+ build): XPen and XPens, a line colour and width in points.
using System.Drawing;

namespace PdfSharp.Drawing
{
    public class XPen
    {
        public XPen(XColor color, double width)
        {
            Color = color;
            Width = width;
        }

        public XColor Color { get; }
        public double Width { get; }

        public static implicit operator XPen(Pen pen) => new XPen(pen.Color, pen.Width);
    }

    public static class XPens
    {
        public static XPen Black => new XPen(System.Drawing.Color.Black, 1);
    }
}
