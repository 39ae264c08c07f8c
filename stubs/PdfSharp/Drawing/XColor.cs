// Stand-in for PdfSharp 1.x (GDI+ build): XColor, an ARGB colour.
using System.Drawing;

namespace PdfSharp.Drawing
{
    public struct XColor
    {
        private XColor(Color color)
        {
            A = color.A;
            R = color.R;
            G = color.G;
            B = color.B;
        }

        /// <summary>
        /// Alpha is a byte from 0 to 255 here; PdfSharp's XColor.A is a double from 0 to 1.
        /// </summary>
        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static XColor FromKnownColor(KnownColor color) => new XColor(Color.FromKnownColor(color));

        public static implicit operator XColor(Color color) => new XColor(color);

        internal Color ToGdiColor() => Color.FromArgb(A, R, G, B);
    }
}
