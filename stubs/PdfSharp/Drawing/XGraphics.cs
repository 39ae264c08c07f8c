// Stand-in for PdfSharp 1.x (GDI+ build): XGraphics. FromGraphics draws on a System.Drawing
// Graphics (print and preview pages) in points; FromPdfPage draws on a PDF page through PDFsharp 6.
// As in PdfSharp, the y of DrawString is the text's base line.
extern alias P6;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using PdfSharp.Pdf;
using P6D = P6::PdfSharp.Drawing;

namespace PdfSharp.Drawing
{
    public sealed class XGraphics : IDisposable
    {
        private readonly Graphics gdi;
        private bool printer;
        private P6D.XGraphics pdf;

        private XGraphics(Graphics gdi, XSize pageSize)
        {
            this.gdi = gdi;
            PageSize = pageSize;
        }

        private XGraphics(P6D.XGraphics pdf)
        {
            this.pdf = pdf;
            PageSize = new XSize(pdf.PageSize.Width, pdf.PageSize.Height);
        }

        /// <summary>Size of the page drawn on, in points.</summary>
        public XSize PageSize { get; }

        /// <summary>Draws on the given Graphics (print or preview page) in points.</summary>
        public static XGraphics FromGraphics(Graphics graphics, XSize size)
        {
            // A printer's page is libgdiplus' PostScript surface, the one without bounds.
            bool printer = graphics.VisibleClipBounds.IsEmpty;
            graphics.PageUnit = GraphicsUnit.Point;
            return new XGraphics(graphics, size) { printer = printer };
        }

        /// <summary>Draws on a PDF page; an earlier XGraphics of that page is finished first.</summary>
        public static XGraphics FromPdfPage(PdfPage page)
        {
            page.Graphics?.Dispose();
            DebianFontResolver.Register();
            XGraphics gfx = new XGraphics(P6D.XGraphics.FromPdfPage(page.Page));
            page.Graphics = gfx;
            return gfx;
        }

        public void DrawString(string s, XFont font, XBrush brush, double x, double y)
        {
            if (string.IsNullOrEmpty(s)) return;
            if (pdf != null)
            {
                pdf.DrawString(s, font.PdfFont, ToPdf(brush), x, y, P6D.XStringFormats.BaseLineLeft);
                return;
            }
            // The text goes through a path, which follows the points page unit (libgdiplus'
            // DrawString places text in device pixels whatever the page unit). On a printer's page
            // DrawString follows it and the text stays text; there libgdiplus draws a font given in
            // pixels at that many points.
            using (Font f = font.CreateGdiFont())
            using (Brush b = new SolidBrush(brush.FillColor.ToGdiColor()))
            using (GraphicsPath path = new GraphicsPath())
            {
                if (printer)
                {
                    using (Font p = new Font(f.FontFamily, f.SizeInPoints, f.Style, GraphicsUnit.Pixel))
                        gdi.DrawString(s, p, b, (float)x, (float)(y - Ascent(f)), StringFormat.GenericTypographic);
                    return;
                }
                path.AddString(s, f.FontFamily, (int)f.Style, f.SizeInPoints, new PointF((float)x, (float)(y - Ascent(f))), StringFormat.GenericTypographic);
                gdi.FillPath(b, path);
            }
        }

        public void DrawString(string s, XFont font, XBrush brush, XPoint point)
        {
            DrawString(s, font, brush, point.X, point.Y);
        }

        /// <summary>
        /// Width and line height of the text in points. Paper pages are measured with the same
        /// font files as PDF pages (libgdiplus' MeasureString ignores the points page unit).
        /// </summary>
        public XSize MeasureString(string text, XFont font)
        {
            P6D.XSize size = (pdf ?? Measurer).MeasureString(text ?? "", font.PdfFont);
            return new XSize(size.Width, size.Height);
        }

        private static P6D.XGraphics measurer;

        private static P6D.XGraphics Measurer
        {
            get
            {
                if (measurer == null)
                {
                    DebianFontResolver.Register();
                    measurer = P6D.XGraphics.FromPdfPage(new P6::PdfSharp.Pdf.PdfDocument().AddPage());
                }
                return measurer;
            }
        }

        public void DrawLine(XPen pen, double x1, double y1, double x2, double y2)
        {
            if (pdf != null)
            {
                pdf.DrawLine(ToPdf(pen), x1, y1, x2, y2);
                return;
            }
            using (Pen p = ToGdi(pen))
                gdi.DrawLine(p, (float)x1, (float)y1, (float)x2, (float)y2);
        }

        public void DrawLine(XPen pen, XPoint pt1, XPoint pt2)
        {
            DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        /// <summary>Outline of a rectangle.</summary>
        public void DrawRectangle(XPen pen, double x, double y, double width, double height)
        {
            if (pdf != null)
            {
                pdf.DrawRectangle(ToPdf(pen), x, y, width, height);
                return;
            }
            using (Pen p = ToGdi(pen))
                gdi.DrawRectangle(p, (float)x, (float)y, (float)width, (float)height);
        }

        public void DrawRectangle(XPen pen, XRect rect)
        {
            DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>Filled rectangle.</summary>
        public void DrawRectangle(XBrush brush, double x, double y, double width, double height)
        {
            if (pdf != null)
            {
                pdf.DrawRectangle(ToPdf(brush), x, y, width, height);
                return;
            }
            using (Brush b = new SolidBrush(brush.FillColor.ToGdiColor()))
                gdi.FillRectangle(b, (float)x, (float)y, (float)width, (float)height);
        }

        public void DrawRectangle(XBrush brush, XRect rect)
        {
            DrawRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void DrawImage(XImage image, double x, double y, double width, double height)
        {
            if (pdf != null)
            {
                pdf.DrawImage(image.PdfImage, x, y, width, height);
                return;
            }
            gdi.DrawImage(image.GdiImage, (float)x, (float)y, (float)width, (float)height);
        }

        /// <summary>Finishes a PDF page's drawing; a paper Graphics stays with its owner.</summary>
        public void Dispose()
        {
            pdf?.Dispose();
            pdf = null;
        }

        /// <summary>Distance from the top of the text to its base line, in points.</summary>
        private static float Ascent(Font f)
        {
            FontFamily family = f.FontFamily;
            return f.SizeInPoints * family.GetCellAscent(f.Style) / family.GetEmHeight(f.Style);
        }

        private static Pen ToGdi(XPen pen) => new Pen(pen.Color.ToGdiColor(), (float)pen.Width);

        private static P6D.XColor ToPdf(XColor c) => P6D.XColor.FromArgb(c.A, c.R, c.G, c.B);

        private static P6D.XPen ToPdf(XPen pen) => new P6D.XPen(ToPdf(pen.Color), pen.Width);

        private static P6D.XBrush ToPdf(XBrush brush) => new P6D.XSolidBrush(ToPdf(brush.FillColor));
    }
}
