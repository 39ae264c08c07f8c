using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    /// <summary>
    /// The print code draws one page routine either into a PDF file (FromPdfPage) or onto the
    /// printer's Graphics (FromGraphics); both must carry the text, with y as the base line.
    /// </summary>
    public class PdfOutputTests
    {
        private static readonly XFont Font = new XFont("Microsoft Sans Serif", 12, XFontStyle.Bold);

        private static void DrawPage(XGraphics gfx)
        {
            gfx.DrawString("ERGEBNISLISTE", Font, Brushes.Black, 50, 50);
            gfx.DrawLine(XPens.Black, new Point(36, 75), new Point((int)gfx.PageSize.Width - 44, 75));
        }

        [Fact]
        public void PdfPageTextCanBeReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "cs-pdf-" + Path.GetRandomFileName() + ".pdf");
            PdfDocument document = new PdfDocument(file);
            PdfPage page = document.AddPage();
            page.Size = PageSize.A5;
            DrawPage(XGraphics.FromPdfPage(page));
            document.Close();

            Assert.Contains("/MediaBox[0 0 420 595]", File.ReadAllText(file));
            // The content stream holds the text at 50 pt from the top: 595 - 50 = 545.
            Assert.Contains("50 545 Td\n(ERGEBNISLISTE) Tj", PdfContent(file));
            File.Delete(file);
        }

        /// <summary>The inflated (Flate) streams of a PDF file.</summary>
        internal static string PdfContent(string file)
        {
            byte[] raw = File.ReadAllBytes(file);
            string pdf = Encoding.ASCII.GetString(raw);
            StringBuilder content = new StringBuilder();
            for (int i = pdf.IndexOf("stream\n"); i >= 0; i = pdf.IndexOf("stream\n", i + 1))
            {
                try
                {
                    using (var z = new DeflateStream(new MemoryStream(raw, i + 9, raw.Length - i - 9), CompressionMode.Decompress))
                    using (var r = new StreamReader(z, Encoding.ASCII))
                        content.Append(r.ReadToEnd());
                }
                catch (System.Exception) { } // not a Flate stream
            }
            return content.ToString();
        }
        [Fact]
        public void PaperPageTextLandsOnBitmapAboveBaseLine()
        {
            using (Bitmap bmp = new Bitmap(800, 1130))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                DrawPage(XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4)));

                float px = g.DpiX / 72f;
                int inkTop = int.MaxValue, inkBottom = -1;
                for (int y = 0; y < (int)(70 * px); y++)
                    for (int x = 0; x < bmp.Width; x++)
                        if (bmp.GetPixel(x, y).R < 128) { inkTop = System.Math.Min(inkTop, y); inkBottom = y; }
                // Capitals stand on the base line (50 pt) and are less than the 12 pt font size high.
                Assert.InRange(inkBottom, (int)(46 * px), (int)(51 * px));
                Assert.InRange(inkTop, (int)(38 * px), (int)(45 * px));
                Assert.True(bmp.GetPixel((int)(300 * px), (int)(75 * px)).R < 128, "rule at 75 pt");
            }
        }
    }
}
