/*
 * Lays out invoice pages with XGraphics, either for a printer through a PrintDocument or for
 * direct calls with a caller-supplied XGraphics. Print, Preview or InitializePdfPrint store the
 * page list, reset the page cursor and reload the footer lines. Each call of the drawing method
 * then renders the page at the cursor and advances it. The print event wraps the GDI+ surface in
 * an A4-sized XGraphics and keeps requesting pages until the cursor reaches the page count.
 */
using de.allalia.ChampionSeries.Framework.Objects;
using System.Drawing;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using de.allalia.Framework.Components.Printing;
using System.Drawing.Printing;
using PdfSharp.Drawing;
using PdfSharp;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    public class InvoiceListPrint
    {
        public static int PRINT_ROWS_PER_PAGE = 42;
        /// <summary>
        /// Vertical step in points between table rows and between free-text lines, and also the
        /// height of the shaded row band.
        /// </summary>
        public const int LINE_SPACE = 14;
        public const int SPACE_SUM = 2;

        /// <summary>
        /// Sum of every booking drawn since the last printed total. It is kept across pages, so a
        /// total on a later page also covers the earlier pages.
        /// </summary>
        private decimal endBetrag;

        private PrintDialog pdPrint;
        private PrintDocument pdDoc;

        private List<InvoicePage> printPages;
        // Der aktuell zu druckende Block der Seiten
        private int iActualPage;
        // Anzahl der zu druckenden Seiten
        private int iPageCount;

        private readonly List<string> footerLines = new List<string>();

        /// <summary>
        /// Read once when the instance is created, so later changes of this setting only affect new
        /// instances.
        /// </summary>
        private readonly bool bPrintInvoiceNumber = db.DBAccess.Settings.GetBoolean("invoicePrintInvoiceNumber", false);

        private readonly XFont boldFont = new XFont("Arial", 10d, XFontStyle.Bold);
        private readonly XFont regularFont = new XFont("Arial", 10d, XFontStyle.Regular);
        private readonly XFont tableFont = new XFont("Arial", 9d, XFontStyle.Regular);
        private readonly XFont footerFont = new XFont("Arial", 8d, XFontStyle.Regular);

        public InvoiceListPrint()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pdPrint = new System.Windows.Forms.PrintDialog();
            pdDoc = new System.Drawing.Printing.PrintDocument();
            pdPrint.Document = pdDoc;
            pdDoc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);
        }

        /// <summary>
        /// Releases the dialog and document and drops the page list. Print, Preview and
        /// InitializePdfPrint assign a new list, but the disposed dialog and document are not
        /// recreated.
        /// </summary>
        public void Dispose()
        {
            pdPrint?.Dispose();
            pdDoc?.Dispose();
            printPages?.Clear();
            printPages = null;
        }

        /// <summary>
        /// Druckt die Rechnungen.
        /// </summary>
        /// <param name="alPages">Die gerechneten Werte</param>
        public void Print(List<InvoicePage> alPages)
        {
            printPages = alPages;

            this.iActualPage = 0;
            this.iPageCount = alPages.Count;
            // Footer lines are reloaded on every run, so a changed footer setting shows up without
            // a new instance.
            CreateFooterLines();

            // Printing starts only if the user confirms the printer dialog with OK.
            if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
                pdDoc.Print();
        }

        /// <summary>
        /// Zeigt einen Vorschaudialog für die Rechnungen an.
        /// </summary>
        /// <param name="alPages">Die gerechneten Werte</param>
        public void Preview(List<InvoicePage> alPages)
        {
            printPages = alPages;

            this.iActualPage = 0;
            this.iPageCount = alPages.Count;
            CreateFooterLines();

            // The preview renders through the same document, so Doc_PrintPage runs for every page.
            // Its reset of the cursor after the last page lets Print start again at page one if
            // the preview is confirmed with OK.
            PrintPrevDialog dlg_preview = new PrintPrevDialog(pdDoc);
            dlg_preview.WindowState = FormWindowState.Maximized;
            if (dlg_preview.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
                Print(alPages);
            dlg_preview.Dispose();
        }

        /// <summary>
        /// Gibt die Anzahl der druckbaren Rechnungspositionen der ersten Seite im Kontext des aktuellen Briefkopfs
        /// zurück.
        /// </summary>
        /// <returns>Die Anzahl der druckbaren Rechnungspositionen</returns>
        public static int GetFirstPagePrintableRows()
        {
            // Returns fewer rows when the club address is printed, matching the extra address
            // block that Doc_PrintPage draws on page one under the same setting.
            if (db.DBAccess.Settings.GetBoolean("invoicePrintClubAdress", false))
                return 30;
            else
                return 34;
        }

        /// <summary>
        /// Prepares the same state as Print and Preview without any dialog, so the public
        /// Doc_PrintPage can then be called once per page with a caller-supplied XGraphics.
        /// </summary>
        public void InitializePdfPrint(List<InvoicePage> alPages)
        {
            printPages = alPages;

            this.iActualPage = 0;
            CreateFooterLines();

            this.iPageCount = alPages.Count;
        }

        /// <summary>
        /// Erzeugt die Zeilen des Fußtexts.
        /// </summary>
        private void CreateFooterLines()
        {
            string footer = db.DBAccess.Settings.GetString("invoicePrintFooter");

            footerLines.Clear();

            // Lines are split only at CRLF, so a footer with bare LF stays one line, and empty
            // lines are kept as blank footer rows.
            footerLines.AddRange(footer.Split(new string[] { "\r\n" }, StringSplitOptions.None));
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics grph = e.Graphics;
            grph.PageUnit = GraphicsUnit.Point;

            XGraphics gfx = XGraphics.FromGraphics(grph, PageSizeConverter.ToSize(PageSize.A4));
            this.Doc_PrintPage(gfx);

            // The drawing method has already advanced the cursor. After the last page it is reset
            // to 0, so a following print or preview starts at page one.
            if (iActualPage < iPageCount)
            {
                e.HasMorePages = true;
            }
            else
            {
                this.iActualPage = 0;
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Druckt die aktuelle Seite.
        /// </summary>
        /// <param name="gfx">Die Grafik</param>
        /// <returns>Die Grafik</returns>
        public XGraphics Doc_PrintPage(XGraphics gfx)
        {
            // A cursor past the page count wraps to the first page. A cursor at or beyond the list
            // length logs an error and returns null without drawing or advancing.
            if (iActualPage > iPageCount) iActualPage = 0;

            int pageWidth = (int)gfx.PageSize.Width;

            if (iActualPage >= printPages.Count)
            {
                de.allalia.Libraries.IO.Log.Err.WriteLine(GetType().Name, string.Format("TOO BIG FOR PAGE {0} INDEX {1}", iActualPage, iActualPage * 2));
                return null;
            }

            InvoicePage page = printPages[iActualPage];

            // Vertical Y position
            int mainY = 110;
            // Start of the address blocks on page one. It lies below the default start of 110, so
            // the addresses sit under the page number.
            int leaderY = 145;

            int yPos = mainY;

            Templates.DrawHeader(gfx, "Rechnung");

            // Draw page number
            string pageNumber = "Seite " + page.Page + "/" + page.PageCount;
            // Pages after the first start their table at 122, below the page number drawn at 110.
            // For example, the column headings go to 122 and the first row to 138.
            if (page.Page != 1) mainY = 122;

            gfx.DrawString(pageNumber, regularFont, Brushes.Black, pageWidth - 50 - gfx.MeasureString(pageNumber, regularFont).Width, yPos);
            yPos += 15;

            if (page.Page == 1)
            {
                string text;

                if (db.DBAccess.Settings.GetBoolean("invoicePrintClubAdress", false))
                {
                    // Only use big margin if we draw an address.
                    mainY = leaderY;

                    // we have to print champ club adress
                    gfx.DrawString(page.Club.VID_LabelString, boldFont, Brushes.Black, 55, mainY);
                    mainY += boldFont.Height + 5;

                    gfx.DrawString(page.Club.Adress.Firstname + " " + page.Club.Adress.Name, regularFont, Brushes.Black, 53, mainY);
                    // mainY tracks the left column and yPos the right column. They are merged
                    // further down so that the table starts below the taller column.
                    mainY += regularFont.Height + 1;

                    gfx.DrawString(page.Club.Adress.Street, regularFont, Brushes.Black, 55, mainY);
                    mainY += regularFont.Height + 1;

                    gfx.DrawString(page.Club.Adress.ZipCode + " " + page.Club.Adress.City, regularFont, Brushes.Black, 55, mainY);
                    mainY += regularFont.Height + 1;

                    mainY += 60;
                }
                else
                {
                    gfx.DrawString(page.Club.VID_LabelString, boldFont, Brushes.Black, 55, mainY);
                }

                if (db.DBAccess.Settings.GetBoolean("invoicePrintAdress", false))
                {
                    yPos = leaderY;

                    text = controls.ChampionshipControl.Instance.Leader;
                    gfx.DrawString(text, boldFont, Brushes.Black, pageWidth - 46 - gfx.MeasureString(text, boldFont).Width, yPos);
                    yPos += boldFont.Height + 5;

                    text = db.DBAccess.Settings.GetString("addressText1");

                    // An empty first address text is skipped without using a line, while the
                    // second and third texts are drawn in every case.
                    if (text.Length > 0)
                    {
                        gfx.DrawString(text, regularFont, Brushes.Black, pageWidth - 50 - gfx.MeasureString(text, regularFont).Width, yPos);
                        yPos += regularFont.Height + 1;
                    }

                    text = db.DBAccess.Settings.GetString("addressText2");
                    gfx.DrawString(text, regularFont, Brushes.Black, pageWidth - 50 - gfx.MeasureString(text, regularFont).Width, yPos);
                    yPos += regularFont.Height + 1;

                    text = db.DBAccess.Settings.GetString("addressText3");
                    gfx.DrawString(text, regularFont, Brushes.Black, pageWidth - 50 - gfx.MeasureString(text, regularFont).Width, yPos);
                    yPos += regularFont.Height + 1;
                }

                // Draw invoice numberand adjust the y position for the page content. We ensure subsequent
                // blocks are positioned correctly in grid.
                if (bPrintInvoiceNumber)
                {
                    // Both columns move to the lower position, so the invoice number and the date
                    // share a line below both address blocks.
                    int z = mainY > yPos ? mainY : yPos;
                    mainY = z;
                    yPos = z;

                    gfx.DrawString("Rechnungsnr.: " + page.InvoiceNumber, boldFont, Brushes.Black, 50, yPos);
                }

                // Draw location and date
                text = db.DBAccess.Settings.GetString("invoicePlace") + ", den " + db.DBAccess.Settings.GetString("invoiceDate");
                gfx.DrawString(text, regularFont, Brushes.Black, pageWidth - 50 - gfx.MeasureString(text, regularFont).Width, yPos);
                yPos += 35;
                mainY += 35;

                // Example with no address settings: the club label goes to 110 and the date to
                // yPos 125. yPos then becomes 160 and mainY 145, so the table starts at 160.
                mainY = mainY > yPos ? mainY : yPos;
            }

            int countX = 70;
            int labelX = 100;
            int moneyX = 440;
            int sumX   = 520;

            // Column headings appear only when the page has bookings. The offsets of 20 and 45
            // shift them left over the right-aligned columns.
            if (page.Bookings.Count > 0 || page.BookingsStart.Count > 0)
            {
                gfx.DrawString("Anzahl", boldFont, Brushes.Black, countX - 20, mainY);
                gfx.DrawString("Bezeichnung", boldFont, Brushes.Black, labelX, mainY);
                gfx.DrawString("Betrag in €", boldFont, Brushes.Black, moneyX - 45, mainY);
                gfx.DrawString("Gesamt in €", boldFont, Brushes.Black, sumX - 45, mainY);

                mainY += 16;
            }

            int ii = -1;

            foreach (var b in page.BookingsStart)
            {
                // ii starts at -1, so rows 0, 2 and 4 get a grey band. Each band spans from 10
                // points above to 4 points below the row's y position.
                if (++ii % 2 == 0) gfx.DrawRectangle(XBrushes.LightGray, 50, mainY - 10, pageWidth - 100, LINE_SPACE);

                gfx.DrawString(b.Count.ToString(), tableFont, Brushes.Black, countX, mainY);
                gfx.DrawString(b.Label, tableFont, Brushes.Black, labelX, mainY);
                // Amounts are right-aligned at moneyX and sumX by subtracting their measured
                // width. For example, a string 40 points wide starts at 400 and ends at 440.
                gfx.DrawString(b.Value.ToString("F2"), tableFont, Brushes.Black, moneyX - (int)gfx.MeasureString(b.Value.ToString("F2"), tableFont).Width, mainY);
                this.endBetrag += b.Sum();
                gfx.DrawString(b.Sum().ToString("F2"), tableFont, Brushes.Black, sumX - (int)gfx.MeasureString(b.Sum().ToString("F2"), tableFont).Width, mainY);
                mainY += LINE_SPACE;
            }

            // One empty line separates the start bookings from the other bookings, even if either
            // list is empty.
            mainY += LINE_SPACE;

            ii = -1;

            foreach (var b in page.Bookings)
            {
                if (++ii % 2 == 0) gfx.DrawRectangle(XBrushes.LightGray, 50, mainY - 10, pageWidth - 100, LINE_SPACE);

                gfx.DrawString(b.Count.ToString(), tableFont, Brushes.Black, countX, mainY);
                gfx.DrawString(b.Label, tableFont, Brushes.Black, labelX, mainY);
                gfx.DrawString(b.Value.ToString("F2"), tableFont, Brushes.Black, moneyX - (int)gfx.MeasureString(b.Value.ToString("F2"), tableFont).Width, mainY);
                this.endBetrag += b.Sum();
                gfx.DrawString(b.Sum().ToString("F2"), tableFont, Brushes.Black, sumX - (int)gfx.MeasureString(b.Sum().ToString("F2"), tableFont).Width, mainY);
                mainY += LINE_SPACE;
            }

            if (page.PrintSum)
            {
                gfx.DrawLine(Pens.Black, moneyX - 40, mainY, pageWidth - 50, mainY);
                mainY += 13;

                gfx.DrawString(this.endBetrag.ToString("F2") + " €", boldFont, Brushes.Black, sumX - (int)gfx.MeasureString(this.endBetrag.ToString("F2"), boldFont).Width, mainY);
                mainY += 5;

                gfx.DrawLine(Pens.Black, moneyX - 40, mainY, pageWidth - 50, mainY);
                mainY += 4;

                gfx.DrawLine(Pens.Black, moneyX - 40, mainY, pageWidth - 50, mainY);

                // Resetting here starts a new running total for the pages after this one.
                this.endBetrag = 0;
                mainY += 10;
            }

            if (page.Text != null && page.Text.Count > 0)
            {
                // TextBegin adds a gap of two row heights before the free text.
                if (page.TextBegin) mainY += 28;

                foreach (string s in page.Text)
                {
                    gfx.DrawString(s, tableFont, Brushes.Black, 50, mainY);
                    mainY += LINE_SPACE;
                }
            }

            int j = 36;

            // The footer rule sits 100 points above the bottom edge, e.g. at 742 on an A4 page of
            // 842 points. It spans from 36 to the page width minus 44.
            int k = (int)gfx.PageSize.Height - 100;

            gfx.DrawLine(XPens.Black, new Point(j, k), new Point((int)gfx.PageSize.Width - 80 + j, k));
            k += footerFont.Height;

            foreach (string text in footerLines)
            {
                gfx.DrawString(text, footerFont, XBrushes.Black, j + 3, k);
                k += footerFont.Height;
            }

            // Advancing the cursor here is what moves both the print event and a direct caller on
            // to the next page.
            iActualPage++;
            return gfx;
        }
    }
}
