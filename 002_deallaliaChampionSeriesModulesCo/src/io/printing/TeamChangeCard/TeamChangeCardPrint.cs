/*
 * Prints or previews team change cards from a list of TeamChangeCardPage entries, either two cards
 * per A4 sheet or one per sheet. Print and Preview store the list, reset the paging counters and
 * hand the PrintDocument to a dialog. The document then raises PrintPage once per sheet.
 * Doc_PrintPage uses iActualPage and iCorrectureIndex to pick the cards for that sheet and calls
 * PrintPage once for each half. PrintPage lays out one card between the given y bounds: header,
 * team and contest, registered starters, an empty change table, then a notice and footer placed
 * from the lower bound. The counters carry state between PrintPage events, so a run must start
 * through Print or Preview.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;
using de.allalia.Framework.Components.Printing;
using de.allalia.ChampionSeries;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard
{
    public class TeamChangeCardPrint
    {
        /// <summary>
        /// PrintPage can replace these three fonts with smaller sizes, and the replacements stay in
        /// use for every card this instance draws afterwards.
        /// </summary>
        private XFont boldFont = new XFont("Arial", 12, XFontStyle.Bold);
        private XFont normalFont = new XFont("Arial", 12, XFontStyle.Regular);
        private XFont largeFont = new XFont("Arial", 21, XFontStyle.Regular);
        private readonly XFont noticeFont = new XFont("Arial", 9, XFontStyle.Regular);
        /// <summary>
        /// When true, each card gets its own sheet and is drawn in the top half only; when false,
        /// two cards share a sheet.
        /// </summary>
        private readonly bool bPrintOnePerPage;

        private PrintDialog pdPrint;
        private PrintDocument pdDoc;

        /// <summary>
        /// Holds the reference passed to Print or Preview, not a copy, so Dispose empties the
        /// caller's list.
        /// </summary>
        private List<TeamChangeCardPage> pageList;
        /// <summary>
        /// Number of sheets already emitted in the current run; it selects which cards the next
        /// sheet draws.
        /// </summary>
        private int iActualPage;

        private int iPageCount;
        /// <summary>
        /// Shifts card indexes back by one each time a card claims a whole sheet in two-per-page
        /// mode.
        /// </summary>
        private int iCorrectureIndex;

        public TeamChangeCardPrint(bool bPrintOnePerPage) :base()
        {
            this.InitializeComponent();
            this.bPrintOnePerPage = bPrintOnePerPage;
        }

        /// <summary>
        /// Preview and the print dialog both drive output through pdDoc, so this handler is where
        /// every sheet is produced.
        /// </summary>
        private void InitializeComponent() 
        {
		    pdPrint = new PrintDialog();
            pdDoc = new PrintDocument();

            pdPrint.Document = pdDoc;

            pdDoc.PrintPage += new PrintPageEventHandler(Doc_PrintPage);
        }

        public void Dispose()
        {
            if (pdPrint != null)
                pdPrint.Dispose();
            if (pdDoc != null)
                pdDoc.Dispose();
            if (pageList != null)
                pageList.Clear();
            pageList = null;
        }
		
        /// <summary>
        /// The counters are reset here because they persist from earlier runs and from a preview
        /// pass. pdDoc.Print runs only when the dialog closes with OK.
        /// </summary>
        public void Print(List<TeamChangeCardPage> pageList)
        {
            this.pageList = pageList;
            this.iActualPage = 0;
            this.iCorrectureIndex = 0;
            this.iPageCount = pageList.Count;

            if (this.pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
                this.pdDoc.Print();
        }

        public void Preview(List<TeamChangeCardPage> pageList)
        {
            this.pageList = pageList;
            this.iActualPage = 0;
            this.iCorrectureIndex = 0;
            this.iPageCount = pageList.Count;

            // The preview renders through the same pdDoc and advances the counters; on OK, Print
            // resets them, so the printed run starts again from the first card.
            PrintPrevDialog prev = new PrintPrevDialog(this.pdDoc);
            prev.WindowState = FormWindowState.Maximized;
            if (prev.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                this.Print(this.pageList);
            }
            prev.Dispose();
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            g.PageUnit = System.Drawing.GraphicsUnit.Point;
            // The drawing surface is always A4, as the PDF-Ausdruck's page, whatever paper the
            // printer reports; each card takes half of it.
            XGraphics gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4));

            if (this.iActualPage > this.iPageCount)
            {
                this.iActualPage = 0;
                this.iCorrectureIndex = 0;
            }

            TeamChangeCardPage rcPage;

            // On A4 (about 842 points high) the middle is about 421, so the second card starts at
            // about 441, which is y_begin plus the middle.
            int y_end = (int)gfx.PageSize.Height;
            int y_middle = (y_end / 2);
            int y_begin = 20;
            int i;

            // Top-half card index: the sheet number when printing one per sheet, otherwise sheet
            // times two minus the correction.
            if (this.bPrintOnePerPage)
                i = this.iActualPage;
            else
                i = (this.iActualPage * 2) - this.iCorrectureIndex;

            // Returning here leaves HasMorePages false, which ends the run; with an empty list the
            // single sheet stays blank.
            if (i >= this.pageList.Count) return;

            if (this.bPrintOnePerPage)
            {
                rcPage = this.pageList[this.iActualPage];

                this.PrintPage(rcPage, gfx, y_begin, y_middle);
            }
            else
            {
                rcPage = this.pageList[(this.iActualPage * 2) - this.iCorrectureIndex];

                // If PrintPage returns true, the next sheet starts at the following card. For
                // example, at sheet 0 with card 0, the next index becomes (1*2)-1 = 1.
                if (this.PrintPage(rcPage, gfx, y_begin, y_middle))
                {
                    this.iCorrectureIndex++;
                    this.iActualPage++;
                    e.HasMorePages = true;
                    return;
                }
            }

            if (!this.bPrintOnePerPage)
            {
                if (this.bPrintOnePerPage)
                    i = this.iActualPage;
                else
                    i = (this.iActualPage * 2) + 1 - this.iCorrectureIndex;

                // Ends the run when no card is left for the bottom half. With 5 cards, sheet 2
                // draws card 4 on top, the index here is 5, and the run stops.
                if (i >= this.pageList.Count) return;


                int i2 = this.iActualPage * 2 + 1 - this.iCorrectureIndex;
                if (i2 < pageList.Count)
                {
                    // The bottom card starts 20 points below the middle and runs to the page
                    // bottom.
                    y_begin += y_middle;

                    rcPage = this.pageList[this.iActualPage * 2 + 1 - this.iCorrectureIndex];

                    this.PrintPage(rcPage, gfx, y_begin, y_end);
                }
            }

            // Another sheet follows while the last index drawn is before the final card. With 5
            // cards two per sheet, sheets end at indexes 1 and 3, both below 4, so a third sheet
            // follows. With 3 cards one per sheet, indexes 0 and 1 continue and index 2 stops.
            if (i < (this.iPageCount - 1))
            {
                this.iActualPage++;
                e.HasMorePages = true;
                return;
            }
            else
            {
                this.iActualPage = 0;
            }

            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws one card by moving a vertical cursor i down from y_begin; y_end positions only the
        /// notice and the footer.
        /// </summary>
        public bool PrintPage(TeamChangeCardPage rcPage, XGraphics gfx, int y_begin, int y_end)
        {
            bool rv = false;            
            int i = y_begin;
            int iLineHeight;
            int iLineSpace = 15;
            int iTableWidth;
            int iCoulumnIndent = 30;
            // The right edge for right-aligned text sits 50 points in from the page width. On A4
            // that is about 545 of 595.
            int iRightMargin = (int)gfx.PageSize.Width - 80 + iCoulumnIndent;

            
            // Teams allowed more than three members get smaller fonts, and rows gain 5 instead of
            // 15 points of extra height, so the longer change table fits.
            if (rcPage.Team.MaxSize > 3)
            {
                this.boldFont = new XFont("Arial", 11, XFontStyle.Bold);
                this.normalFont = new XFont("Arial", 11, XFontStyle.Regular);
                this.largeFont = new XFont("Arial", 19, XFontStyle.Regular);
                iLineSpace = 5;
            }

            Templates.DrawHeader(gfx, "Mannschafts-Ummeldung", y_begin);
            i += 70;

            gfx.DrawString(rcPage.Team.Club.Label + " " + rcPage.Team.TeamNo.ToString(), this.boldFont, Brushes.Black, iCoulumnIndent, i);
            i += 14;
            // Right-aligns the TID by subtracting its measured width from iRightMargin; it shares
            // a line with the contest code on the left.
            var x = iRightMargin - (int)gfx.MeasureString(rcPage.Team.TID.ToString(), this.largeFont).Width;
            gfx.DrawString(rcPage.Team.TID.ToString(), this.largeFont, Brushes.Black, x, i);
            gfx.DrawString(((BaseContest)rcPage.Team.Contest).Code + " " + ((BaseContest)rcPage.Team.Contest).Label, this.boldFont, Brushes.Black, iCoulumnIndent, i);

            iLineHeight = (int)gfx.MeasureString("X", this.boldFont).Height;
            iTableWidth = 30;
            i += iLineHeight + 10;

            gfx.DrawString("Gemeldete Mannschaft:", this.boldFont, Brushes.Black, iTableWidth, i);

            int iNo = 0;
            // Starter rows step by the bold line height plus 2 points, with columns at x 30, 50,
            // 100 and 310.
            iLineHeight = (int)gfx.MeasureString("X", this.boldFont).Height + 2;
            foreach (Starter2 rcSt in rcPage.Team.Starter)
            {
                i += iLineHeight;
                gfx.DrawString((++iNo).ToString() + ".", this.boldFont, Brushes.Black, iTableWidth, i);
                gfx.DrawString(rcSt.SID.ToString(), this.boldFont, Brushes.Black, iTableWidth + 20, i);
                gfx.DrawString(rcSt.Name, this.normalFont, Brushes.Black, iTableWidth + 70, i);
                gfx.DrawString(rcSt.WKPNr, this.normalFont, Brushes.Black, iTableWidth + 280, i);
            }
            i += iLineHeight + iLineSpace;

            XPen penBlack = new XPen(XColor.FromKnownColor(KnownColor.Black), 1.5);

            gfx.DrawString("Ummeldungen:", this.boldFont, Brushes.Black, iTableWidth, i);
            i += iLineHeight + 8;

            gfx.DrawString("Start-Nr.", this.normalFont, Brushes.Black, iTableWidth + 23, i);
            gfx.DrawString("Name", this.normalFont, Brushes.Black, iTableWidth + 93, i);
            gfx.DrawString("Wettkampfpassnr.", this.normalFont, Brushes.Black, iTableWidth + 383, i);

            // Each box starts one line height above the text line i and is iLineHeight +
            // iLineSpace tall. Widths of 20, 70, 290 and 140 place the columns at x 30, 50, 120
            // and 410, ending at 550.
            gfx.DrawRectangle(penBlack, iTableWidth, (i - iLineHeight), 20, iLineHeight + iLineSpace); // Rang Teilnehmer
            gfx.DrawRectangle(penBlack, iTableWidth + 20, (i - iLineHeight), 70, iLineHeight + iLineSpace); // ID
            gfx.DrawRectangle(penBlack, iTableWidth + 90, (i - iLineHeight), 290, iLineHeight + iLineSpace); // Name
            gfx.DrawRectangle(penBlack, iTableWidth + 380, (i - iLineHeight), 140, iLineHeight + iLineSpace); // Wettkampfpassnr

            i += iLineHeight + iLineSpace;

            // Draws one empty numbered row for each allowed member (MaxSize), where replacements
            // are written in by hand.
            for (int iStarter = 0; iStarter < rcPage.Team.MaxSize; iStarter++)
            {
                gfx.DrawRectangle(penBlack, iTableWidth, (i - iLineHeight), 20, iLineHeight + iLineSpace);  // Rang Teilnehmer
                gfx.DrawRectangle(penBlack, iTableWidth + 20, (i - iLineHeight), 70, iLineHeight + iLineSpace); // ID
                gfx.DrawRectangle(penBlack, iTableWidth + 90, (i - iLineHeight), 290, iLineHeight + iLineSpace); // Name
                gfx.DrawRectangle(penBlack, iTableWidth + 380, (i - iLineHeight), 140, iLineHeight + iLineSpace); // Wettkampfpassnr

                gfx.DrawString((iStarter + 1).ToString() + ".", this.boldFont, Brushes.Black, iTableWidth + 4, i);                
                i += iLineHeight + iLineSpace;
            }

            // The notice and footer are placed from y_end rather than from the cursor, so they sit
            // at the bottom of the card whatever the table's length.
            i = y_end - 70;
            gfx.DrawString("Bei Ummeldung bitte entsprechende(n) Starter in oben stehende Tabelle eintragen und spätestens 30 Minuten vor Start des ", this.noticeFont, Brushes.Black, iTableWidth, i);
            i += 12;
            gfx.DrawString("ersten Schützen bei der Anmeldung abgeben.", this.noticeFont, Brushes.Black, iTableWidth, i);

            Templates.DrawFooter(gfx, y_end - 50);
            
            return rv;
        }
    }
}
