// Stand-in for PdfSharp 1.x (GDI+ build): PdfSharp.PageSize and PdfSharp.PageSizeConverter,
// the paper sizes the program prints on, in points (1/72 inch).
using PdfSharp.Drawing;

namespace PdfSharp
{
    public enum PageSize
    {
        A4,
        A5
    }

    public static class PageSizeConverter
    {
        /// <summary>Size of the paper in points (portrait).</summary>
        public static XSize ToSize(PageSize value)
        {
            switch (value)
            {
                case PageSize.A5:
                    return new XSize(420, 595);
                default:
                    return new XSize(595, 842);
            }
        }
    }
}
