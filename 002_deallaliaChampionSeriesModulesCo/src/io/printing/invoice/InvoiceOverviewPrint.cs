/*
 * Renders an invoice overview of club bookings onto A4 pages in three ways: through a Windows
 * print dialog, through a print preview, or onto an XGraphics that the caller supplies for PDF
 * output. Print, Preview and InitializePdfPrint each store the page list, reset the page cursor
 * and load the starting invoice number from settings. The PrintPage handler wraps the GDI+
 * graphics in an XGraphics and hands it to the public Doc_PrintPage overload, which draws one
 * InvoicePage and advances the cursor. The invoice counter keeps increasing across pages, so pages
 * must be drawn in order within one run.
 */
using de.allalia.ChampionSeries.Framework.Objects.accounting;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Components.Printing;
using static de.allalia.Libraries.IO.Log;
using PdfSharp;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;
using FormWindowState = System.Windows.Forms.FormWindowState;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    public class InvoiceOverviewPrint
    {
        /// <summary>
        /// Within this class the constant is used only as the x position of the club number column.
        /// </summary>
        public const int PRINT_ROWS_PER_PAGE = 46;

        private readonly XFont boldFont = new XFont("Arial", 10, XFontStyle.Bold);
        private readonly XFont tableFont = new XFont("Arial", 9, XFontStyle.Regular);
        private readonly XFont tableBankdataFont = new XFont("Arial", 8, XFontStyle.Italic);

        private PrintDialog pdPrint;
        private PrintDocument pdDoc;

        /// <summary>
        /// Holds the pages to render, set by Print, Preview or InitializePdfPrint and indexed by
        /// iActualPage.
        /// </summary>
        private List<InvoicePage> alPages;

        /// <summary>
        /// Zero-based index of the next page to draw, advanced once per successfully drawn page.
        /// </summary>
        private int iActualPage;
        private int iPageCount;

        /// <summary>
        /// Next invoice number, reloaded from the "invoiceNumber" setting at the start of each run
        /// and incremented for each non-zero booking printed with numbers enabled.
        /// </summary>
        private int iInvoiceNumber;

        public InvoiceOverviewPrint()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Links the dialog to the document so the printer chosen by the user applies, and routes
        /// each page request to Doc_PrintPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.pdPrint = new PrintDialog();
            this.pdDoc = new PrintDocument();

            this.pdPrint.Document = pdDoc;

            this.pdDoc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);
        }

        #region Dispose Methode
        /// <summary>
        /// The list is stored by reference, so Clear also empties the list the caller passed in.
        /// </summary>
        public void Dispose()
        {
            if (pdPrint != null) pdPrint.Dispose();
            if (pdDoc != null) pdDoc.Dispose();

            if (alPages != null) alPages.Clear();
            alPages = null;
        }
        #endregion

        #region PrintList Methode
        public void Print(List<InvoicePage> alPages)
        {
            this.alPages = alPages;

            iActualPage = 0;

            iInvoiceNumber = DBAccess.Settings.GetInt("invoiceNumber");

            // A null list throws here, after the list has already been stored.
            iPageCount = alPages.Count;

            // pdDoc.Print raises PrintPage once per page until HasMorePages is false.
            if (this.pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK) 
            {
                this.pdDoc.Print();
            }
        }
        #endregion

        #region PrintPreview Methode
        /// <summary>
        /// The preview renders through the same PrintPage handler; confirming calls Print, which
        /// resets the cursor and invoice number so the printout repeats the preview's numbering.
        /// </summary>
        public void Preview(List<InvoicePage> alPages)
        {
            this.alPages = alPages;

            iActualPage = 0;

            iInvoiceNumber = DBAccess.Settings.GetInt("invoiceNumber");

            iPageCount = alPages.Count;

            PrintPrevDialog p = new PrintPrevDialog(pdDoc);
            p.WindowState = FormWindowState.Maximized;

            if (p.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                Print(alPages);
            }

            p.Dispose();
        }

        /// <summary>
        /// Performs the same reset without any dialog; the caller then calls
        /// Doc_PrintPage(XGraphics) once per page.
        /// </summary>
        public void InitializePdfPrint(List<InvoicePage> alPages)
        {
            this.alPages = alPages;
            iActualPage = 0;
            iInvoiceNumber = DBAccess.Settings.GetInt("invoiceNumber");

            iPageCount = alPages.Count;
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // Point units make the GDI+ coordinates match the XGraphics A4 size of about 595 by
            // 842 points.
            g.PageUnit = GraphicsUnit.Point;
            XGraphics gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4));

            Doc_PrintPage(gfx);

            // The cursor was already advanced; with 3 pages the third draw leaves it at 3, so
            // printing stops and the reset lets the next run start at page 0.
            if (iActualPage < this.iPageCount) 
            {
                e.HasMorePages = true;
            }
            else
            {
                iActualPage = 0;
                e.HasMorePages = false;
            }
        }

        public XGraphics Doc_PrintPage(XGraphics gfx)
        {
            if (iActualPage > this.iPageCount)
            {
                iActualPage = 0;
            }

            //This Allows Us To Calc Text Style Positioning To Right Align
            int width = (int)gfx.PageSize.Width;
            double actualRow;

            // Logs and returns null without drawing or advancing the cursor when no page exists at
            // the cursor.
            if (iActualPage >= this.alPages.Count)
            {
                Err.WriteLine(this.GetType().Name, "TOO BIG FOR PAGE " +  iActualPage + " INDEX "+ (iActualPage * 2));
                return null;
            }

            //Get Page
            InvoicePage page = alPages[iActualPage];

            // Vertical baseline in points; after the header offset below, the column labels sit at
            // 90.
            actualRow = 60;

            int measure = 0;
            int rowPos = 0;

            Templates.DrawHeader(gfx, "Rechnungsübersicht");

            Templates.DrawFooterWithPageNumber(gfx, page.Page.ToString());

            actualRow += 30;

            // The left columns use fixed x positions, while the amount column is right-aligned to
            // width - pos_amount.
            int pos_number = PRINT_ROWS_PER_PAGE;
            int pos_club = 110;
            int pos_amount = 160;
            int pos_pay = 290;

            // Labels appear if either list has entries, but only Bookings is drawn as rows below.
            if ((page.Bookings != null && page.Bookings.Count > 0) || (page.BookingsStart != null && page.BookingsStart.Count > 0))
            {
                //Labels
                gfx.DrawString("Vereins-Nr", boldFont, Brushes.Black, pos_number, actualRow);
                gfx.DrawString("Verein", boldFont, Brushes.Black, pos_club, actualRow);

                measure = (int)gfx.MeasureString("Betrag in €", boldFont).Width;
                // Right alignment: with width 595 and a text width of 60, x = 595 - 160 - 60 =
                // 375.
                int pos = width - pos_amount - measure;

                gfx.DrawString("Betrag in €", boldFont, Brushes.Black, pos, actualRow);

                measure = (int)gfx.MeasureString("Rechnungs-Nr.", boldFont).Width;

                // The invoice number column is optional; its label is right-aligned 70 points from
                // the page edge, while the values are drawn at width - 130.
                if (DBAccess.Settings.GetBoolean("invoicePrintInvoiceNumber", false))
                {
                    pos = width - measure - 70;
                    gfx.DrawString("Rechnungs-Nr.", boldFont, Brushes.Black, pos, actualRow);
                }

                gfx.DrawString("Zahlungsart", boldFont, Brushes.Black, pos_pay, actualRow);

                actualRow += 20;
            }

            // Starting at -1 lets the pre-increment give the first row index 0, so the first row
            // is shaded.
            rowPos = -1;

            foreach (InvoiceBooking ib in page.Bookings ?? new List<InvoiceBooking>())
            {
                // Even rows get a gray band starting 10 points above the baseline, so the text
                // sits inside it.
                if ((++rowPos) % 2 == 0)
                    gfx.DrawRectangle(XBrushes.LightGray, 43, (int)actualRow - 10, width - 100 + 2, 14);

                string label = "";
                // Only one zero is prefixed, so "1234" becomes "01234" but "12" becomes "012".
                if (ib.Label.Length < 5)
                    label = "0";

                gfx.DrawString(label + ib.Label, tableFont, Brushes.Black, pos_number, actualRow);

                gfx.DrawString(ib.ClubLabel, tableFont, Brushes.Black, pos_club, actualRow);

                //Zahlungsart
                if (DB_Clubs.PaysManual(Int32.Parse(ib.Label)))
                {
                    gfx.DrawString("Überweisung", tableFont, Brushes.Black, pos_pay + 3, actualRow);
                }
                else
                {
                    gfx.DrawString("Einzug", tableFont, Brushes.Black, pos_pay + 3, actualRow);
                }

                // The amount is formatted with two decimals and right-aligned by its measured
                // width.
                string value = ib.Value.ToString("F2");
                measure = (int)gfx.MeasureString(value, tableFont).Width;

                gfx.DrawString(value, tableFont, Brushes.Black, width - pos_amount - measure, actualRow);

                //Rechnungsnummer
                if (DBAccess.Settings.GetBoolean("invoicePrintInvoiceNumber", false)){
                    // Zero-value bookings show "-" and do not consume an invoice number.
                    if (ib.Value == decimal.Zero)
                    {
                        gfx.DrawString("-", tableFont, Brushes.Black, width - 130, actualRow);
                    }
                    else
                    {
                        gfx.DrawString(this.iInvoiceNumber.ToString(), tableFont, Brushes.Black, width - 130, actualRow);
                        this.iInvoiceNumber++;
                    }
                }

                //Bankdaten
                if (ib.BankDataLabel.Length > 0){
                    actualRow += 13;

                    if (rowPos % 2 == 0)
                        gfx.DrawRectangle(XBrushes.LightGray, 43, (int)actualRow - 10 , width - 100 + 2, 13.5);

                    gfx.DrawString(ib.BankDataLabel, tableBankdataFont, Brushes.Black, pos_club, actualRow);
                }


                actualRow += 14;
            }

            // Draws a rule, the bold stored SumValue, then a double rule, all spanning the 90
            // points left of the amount edge.
            if (page.PrintSum)
            {
                actualRow += 5;
                gfx.DrawLine(Pens.Black, (int)(width - pos_amount - 90), (int)actualRow, (int)width - pos_amount, (int)actualRow);

                string sum = page.SumValue.ToString("F2") + " €";

                measure = (int)gfx.MeasureString(sum, boldFont).Width;
                actualRow += 14;
                gfx.DrawString(sum, boldFont, Brushes.Black, width - pos_amount - measure + 4, actualRow - 2);

                actualRow += 4;
                gfx.DrawLine(Pens.Black, (int)(width - pos_amount - 90), (int)actualRow, (int)width - pos_amount, (int)actualRow);
                actualRow += 4;

                gfx.DrawLine(Pens.Black, (int)(width - pos_amount - 90), (int)actualRow, (int)width - pos_amount, (int)actualRow);
            }

            if (page.Text != null && page.Text.Count > 0)
            {
                // TextBegin adds a 28-point gap before the free text lines.
                if (page.TextBegin)
                {
                    actualRow += 28;
                }
                
                foreach (string line in page.Text)
                {
                    gfx.DrawString(line, tableFont, Brushes.Black, pos_number, actualRow);
                    actualRow += 14;
                }
            }

            // Advancing here tells the PrintPage handler whether more pages remain.
            this.iActualPage++;

            return gfx;
        }

#endregion
    }

    /// <summary>
    /// Holds the data for one overview page, filled by the caller before printing.
    /// </summary>
    public class InvoicePage
    {
        private int _pageCount;
        private int _page;

        private Club _club;
        private List<InvoiceBooking> _bookings_start;
        private List<InvoiceBooking> _bookings;
        
        private List<string> _infoText;

        private string _invoiceNumber;

        private bool _printSum;
        private bool _textBegin;

        private decimal sum;

        #region GET SET METHODE

        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        public int Page
        {
            get { return _page; }
            set { _page = value; }
        }

        public Club Club
        {
            get { return _club; }
            set { _club = value; }
        }

        public List<InvoiceBooking> BookingsStart
        {
            get { return _bookings_start; }
            set { _bookings_start = value; }
        }

        public List<InvoiceBooking> Bookings
        {
            get { return _bookings; }
            set { _bookings = value; }
        }

        public List<string> Text
        {
            get { return _infoText; }
            set { _infoText = value; }
        }

        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            set { _invoiceNumber = value; }
        }

        public bool PrintSum
        {
            get { return _printSum; }
            set { _printSum = value; }
        }

        public bool TextBegin
        {
            get { return _textBegin; }
            set { _textBegin = value; }
        }

        /// <summary>
        /// A value stored by the caller; the printer uses it for the total, and Sum() does not set
        /// it.
        /// </summary>
        public decimal SumValue
        {
            get { return sum; }
            set { sum = value; }
        }

        #endregion

        /// <summary>
        /// Adds ib.Sum() over both booking lists, skips null lists, and returns 0 when both are
        /// null or empty.
        /// </summary>
        public decimal Sum()
        {
            decimal sum = 0;

            if (_bookings != null)
                foreach (InvoiceBooking ib in _bookings)
                {
                    sum += ib.Sum();
                }

            if (_bookings_start != null)
                foreach (InvoiceBooking ib in _bookings_start)
                {
                    sum += ib.Sum();
                }

            return sum;
        }
    }
}
