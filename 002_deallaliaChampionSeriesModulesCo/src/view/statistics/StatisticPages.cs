/*
 * Prints the pages of a report through one PrintDocument, either on paper or in a preview. Each
 * PrintPage event wraps the GDI+ graphics in an A4 XGraphics, draws the header and footer from
 * Templates, and passes the zero-based page index to the caller's buildPage callback. actualPage
 * is the only state shared between events, and BeginPrint resets it, so every preview or print
 * pass starts at the first page. Preview goes on to Print when its dialog returns OK, and Print
 * asks for a printer before printing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing;
using de.allalia.Framework.Components.Printing;
using PdfSharp;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.statistics
{
    /// <summary>
    /// Druckt die Seiten einer Auswertung (Kopf und Fuß aus Templates, Inhalt vom Aufrufer) auf
    /// A4 oder zeigt sie in der Vorschau.
    /// </summary>
    public class StatisticPages : IDisposable
    {
        private readonly PrintDocument document = new PrintDocument();
        private readonly string title;
        /// <summary>
        /// Read again on every page, so the count may change while printing.
        /// </summary>
        private readonly Func<int> pageCount;
        private readonly Action<int, XGraphics> buildPage;
        private int actualPage;

        public StatisticPages(string title, Func<int> pageCount, Action<int, XGraphics> buildPage)
        {
            this.title = title;
            this.pageCount = pageCount;
            this.buildPage = buildPage;
            // Preview and print reuse the same document; without this reset a second pass would
            // start after the last page.
            document.BeginPrint += (s, e) => actualPage = 0;
            document.PrintPage += Document_PrintPage;
        }

        public PrintDocument Document => document;

        public void Preview(IWin32Window owner)
        {
            PrintPrevDialog dlg = new PrintPrevDialog(document) { WindowState = FormWindowState.Maximized };
            // Mono's preview leaves its controller on the document and Mono's print dialog wraps
            // the one it finds: each print or preview starts from the standard controller, as on .NET.
            document.PrintController = new StandardPrintController();
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                Print(owner);
            }
            dlg.Dispose();
        }

        public void Print(IWin32Window owner)
        {
            PrintDialog dlg = new PrintDialog { Document = document };
            document.PrintController = new StandardPrintController();
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                document.Print();
            }
            dlg.Dispose();
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Point;
            XGraphics gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4));
            int count = pageCount();

            Templates.DrawHeader(gfx, title);
            // An empty report (count 0) still gets one page, numbered 1 of 1, with header and
            // footer but no body, because buildPage is skipped and HasMorePages becomes false.
            Templates.DrawFooterWithPageNumberTotalPageNumber(gfx, (actualPage + 1).ToString(), Math.Max(1, count).ToString());
            if (actualPage < count)
            {
                buildPage(actualPage, gfx);
            }

            actualPage++;
            // With count 3, pages 0, 1 and 2 are built; after the third, actualPage is 3 and
            // printing stops.
            e.HasMorePages = actualPage < count;
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}
