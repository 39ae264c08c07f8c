// Stand-in for PdfSharp 1.x (GDI+ build): XFont, XFontStyle and XFontFamily. A font keeps its
// family name, size (points) and style; it is turned into a System.Drawing font for paper and into
// a PDFsharp 6 font (read from Debian's font files, see DebianFontResolver) for PDF pages.
extern alias P6;
using System;
using System.Drawing;

namespace PdfSharp.Drawing
{
    [Flags]
    public enum XFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class XFontFamily
    {
        internal XFontFamily(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }

    public class XFont
    {
        private P6::PdfSharp.Drawing.XFont pdfFont;

        public XFont(string familyName, double emSize)
            : this(familyName, emSize, XFontStyle.Regular)
        {
        }

        public XFont(string familyName, double emSize, XFontStyle style)
        {
            FontFamily = new XFontFamily(familyName);
            Size = emSize;
            Style = style;
        }

        public XFontFamily FontFamily { get; }
        public double Size { get; }
        public XFontStyle Style { get; }

        /// <summary>Line spacing in points, rounded up to whole points.</summary>
        public int Height => (int)Math.Ceiling(PdfFont.GetHeight());

        internal P6::PdfSharp.Drawing.XFont PdfFont
        {
            get
            {
                if (pdfFont == null)
                {
                    DebianFontResolver.Register();
                    pdfFont = new P6::PdfSharp.Drawing.XFont(FontFamily.Name, Size, (P6::PdfSharp.Drawing.XFontStyleEx)(int)Style);
                }
                return pdfFont;
            }
        }

        /// <summary>A System.Drawing font of the same family, size (points) and style.</summary>
        internal Font CreateGdiFont()
        {
            FontStyle fs = FontStyle.Regular;
            if ((Style & XFontStyle.Bold) != 0) fs |= FontStyle.Bold;
            if ((Style & XFontStyle.Italic) != 0) fs |= FontStyle.Italic;
            return new Font(FontFamily.Name, (float)Size, fs, GraphicsUnit.Point);
        }
    }
}
