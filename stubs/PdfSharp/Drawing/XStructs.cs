// Stand-in for PdfSharp 1.x (GDI+ build): XPoint, XSize and XRect, with the implicit conversions
// from the System.Drawing structures that the program hands to XGraphics.
using System.Drawing;

namespace PdfSharp.Drawing
{
    public struct XPoint
    {
        public XPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public static implicit operator XPoint(Point point) => new XPoint(point.X, point.Y);
        public static implicit operator XPoint(PointF point) => new XPoint(point.X, point.Y);
    }

    public struct XSize
    {
        public XSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }

    }

    public struct XRect
    {
        /// <summary>
        /// Negative width or height is kept in this stub; PDFsharp's XRect throws an
        /// ArgumentException for it.
        /// </summary>
        public XRect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public static implicit operator XRect(Rectangle rect) => new XRect(rect.X, rect.Y, rect.Width, rect.Height);
    }
}
