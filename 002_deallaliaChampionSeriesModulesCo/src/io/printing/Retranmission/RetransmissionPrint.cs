/*
 * Lays out and draws the pages of a retransmission list with PdfSharp: a description page, a table
 * of contents, result-book pages of print rows, and a page of planning notes.
 * BuildContentPageArray must run first. It paginates the row list at 42 rows per page, inserts
 * BlankRow objects so that contest titles and team rows do not fall at the foot of a page, and
 * fills the contents list with the page on which each discipline starts. BuildContentPage reads
 * that list, and BuildResultbookPage applies the same page rules to the same row list, so both
 * agree on where rows fall.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using PdfSharp.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Retranmission
{
    /// <summary>
    /// This class prints a DFBnet-like retransmission list.
    /// </summary>
    class RetransmissionPrint
    {
        /// <summary>
        /// The height of a row.
        /// </summary>
        private const int ROW_HEIGHT = 16;
        /// <summary>
        /// The number of rows per page.
        /// </summary>
        private const int iRowsPerPage = 42;
        /// <summary>
        /// The content table list, contains page numbers of certain elements like description, disciplines...
        /// </summary>
        private SortedList contentTableList = null;
        // Predefined fonts:
        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10, XFontStyle.Regular);
        /// <summary>
        /// The nine-point regular and bold fonts are used for body rows and headings. The
        /// seven-point font draws the small suffix letters after N on the description page.
        /// </summary>
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9, XFontStyle.Regular);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9, XFontStyle.Bold);
        private readonly XFont f07Regular = new XFont("Microsoft Sans Serif", 7, XFontStyle.Regular);
        /// <summary>
        /// The number of description pages.
        /// </summary>
        int iDescriptionPages = 1;
        #region Public functions
        /// <summary>
        /// Builds the array of content pages.
        /// </summary>
        /// <param name="alPrintRows">The rows to be printed.</param>
        /// <param name="bPrintDescriptionPage">Whether to print the description page.</param>
        /// <param name="bPrintManualPlaningPage">Whether to print the manual planning page.</param>
        /// <returns>The count of resulting pages.</returns>
        public int BuildContentPageArray(ArrayList alPrintRows, bool bPrintDescriptionPage, bool bPrintManualPlaningPage)
        {
            // Print the description page
            if (bPrintDescriptionPage)
            {
                // iDescriptionPages offsets the page numbers. With a description page the first
                // row page has index 1, and BuildResultbookPage subtracts this count again to find
                // its first row.
                iDescriptionPages = 1;
            }
            else
            {
                iDescriptionPages = 0;
            }

            // iPageCount starts at the description page count, so iRowCount always starts at 0.
            int iPageCount = iDescriptionPages;
            int iRowCount = (iPageCount - iDescriptionPages) * iRowsPerPage;
            string sLastDiscipline = "";
            // The SortedList keeps its keys ordered. The leading 0 and Z on the two fixed entries
            // are stripped again when they are printed.
            contentTableList = new SortedList();

            if (bPrintDescriptionPage)
            {
                // First page is always description page
                contentTableList.Add("0Erläuterungen", "1");
            }

            // Each pass fills one page of up to 42 row slots. The loop runs one extra time after
            // the rows are used up, so iPageCount ends one past the index of the last row page.
            // For example, 10 rows without a description page end with iPageCount 2, and the notes
            // page is listed as page 2, after row page 1.
            while (iRowCount <= alPrintRows.Count)
            {
                iRowCount = (iPageCount - iDescriptionPages) * iRowsPerPage;

                for (int iTester = iRowCount;
                    iRowCount < iTester + iRowsPerPage;
                    iRowCount++)
                {
                    // Running out of rows ends the page early.
                    if (iRowCount >= alPrintRows.Count)
                    {
                        break;
                    }
                    // A BlankRow in the first slot of a page is passed over, but it still uses up
                    // that slot.
                    if (iRowCount == iTester && alPrintRows[iRowCount] is BlankRow)
                    {
                        continue;
                    }
                    // A contest title in one of the last four slots (38 to 41 of 0 to 41) is
                    // pushed to the next page by filling the remaining slots with blank rows. A
                    // title at slot 39 gets blanks at 39, 40 and 41 and moves to slot 0 of the
                    // next page.
                    if (iRowCount > iTester + iRowsPerPage - 1 - 4 && alPrintRows[iRowCount] is ContestTitleRow)
                    {
                        while (iRowCount < iTester + iRowsPerPage)
                        {
                            alPrintRows.Insert(iRowCount++, new BlankRow());
                        }
                        break;
                    }
                    // A team row that lands in the last slot gets a blank row inserted before it,
                    // which moves it to the next page.
                    if (iRowCount == iTester + iRowsPerPage - 1 && alPrintRows[iRowCount] is TeamRow)
                    {
                        alPrintRows.Insert(iRowCount, new BlankRow());
                    }

                    // Build contentTableList:
                    if (alPrintRows[iRowCount] is ContestTitleRow contestTitleRow && sLastDiscipline.CompareTo(contestTitleRow.Contest.Discipline.Label) != 0)
                    {
                        // Only a change of discipline label adds an entry, with a 1-based page
                        // number. Each discipline must appear in one unbroken run of rows, because
                        // adding a key that is already in the list makes SortedList.Add throw.
                        sLastDiscipline = contestTitleRow.Contest.Discipline.Label;
                        contentTableList.Add(
                             contestTitleRow.Contest.Discipline.Code + " " + contestTitleRow.Contest.Discipline.Label,
                             (iPageCount + 1).ToString());
                    }
                }
                iPageCount++;
            }

            // iPageCount is already one past the last row page index, so it serves directly as the
            // notes page number.
            if (bPrintManualPlaningPage)
            {
                // Last page for manual planning
                contentTableList.Add("ZWeitermeldungsnotizen", iPageCount.ToString());
            }

            // return pages count
            int iResultPages = contentTableList.Count / iRowsPerPage;
            // The result counts table-of-contents pages, not row pages: the number of entries
            // divided by 42, rounded up. For example, 43 entries give 2 pages.
            if ((contentTableList.Count % iRowsPerPage) > 0)
            {
                iResultPages++;
            }
            return iResultPages;
        }

        /// <summary>
        /// Builds the content page.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="gfx">The gfx.</param>
        public void BuildContentPage(int pageNumber, XGraphics gfx)
        {
            // Contents page pageNumber shows entries from pageNumber*42 onward, so page 1 starts
            // at entry 42. contentTableList must already be filled by BuildContentPageArray.
            int ypos = 100;
            int i = pageNumber * iRowsPerPage;

            Point printPos = new Point(35, ypos);
            gfx.DrawString("Inhaltverzeichnis", f09Bold, System.Drawing.Brushes.Black, printPos);
            printPos.Y += 13;
            // DividerRow.Print returns the y position below the divider, which becomes the next
            // line position.
            printPos.Y = new DividerRow().Print(gfx, f10, printPos);
            printPos.Y += 14;

            printPos.X = 40;
            while (i < (pageNumber + 1) * iRowsPerPage && i < contentTableList.Count)
            {
                printPos.X = 40;
                // The two fixed entries drop their sort prefix, so they appear as Erläuterungen
                // and Weitermeldungsnotizen.
                if (contentTableList.GetKey(i).ToString().CompareTo("0Erläuterungen") == 0 ||
                    contentTableList.GetKey(i).ToString().CompareTo("ZWeitermeldungsnotizen") == 0)
                {
                    gfx.DrawString(
                        contentTableList.GetKey(i).ToString().Substring(1),
                        f09Regular, XBrushes.Black, printPos);
                }
                else
                {
                    gfx.DrawString(
                        contentTableList.GetKey(i).ToString(),
                        f09Regular, XBrushes.Black, printPos);
                }
                // Page numbers are right-aligned at x = 280 by subtracting their measured width.
                printPos.X = (280 - (int)gfx.MeasureString(contentTableList[contentTableList.GetKey(i)].ToString(), f09Regular).Width);
                gfx.DrawString(contentTableList[contentTableList.GetKey(i)].ToString(), f09Regular, XBrushes.Black, printPos);
                printPos.Y += 15;
                i++;
            }
        }
        /// <summary>
        /// Builds the description page.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="gfx">The gfx.</param>
        public void BuildDescriptionPage(int pageNumber, XGraphics gfx)
        {
            int ypos = 100;
            Point printPos = new Point(35, ypos + 20);
            int xpos = 40;
            int xposText = 110;

            gfx.DrawString("Erläuterungen", f09Bold, System.Drawing.Brushes.Black, printPos);
            printPos.Y += 13;
            printPos.Y = new DividerRow().Print(gfx, f10, printPos);
            printPos.Y += 14;

            printPos.X = xpos;
            gfx.DrawString("Abkürzungen Weitermeldung", f09Bold, XBrushes.Black, printPos.X, printPos.Y);
            printPos.Y += 17;
            gfx.DrawString("N", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            // The suffix letters are drawn 7 points to the right of N in the smaller font.
            gfx.DrawString("aD", f07Regular, XBrushes.Black, printPos.X + 7, printPos.Y);
            gfx.DrawString("Nicht-Weitermeldung aufgrund Disqualifikation", f09Regular, XBrushes.Black, xposText, printPos.Y);
            printPos.Y += 15;
            gfx.DrawString("N", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            gfx.DrawString("aS", f07Regular, XBrushes.Black, printPos.X + 7, printPos.Y);
            gfx.DrawString("Nicht-Weitermeldung aufgrund Starterwunsch (Starter möchte nicht weitergemeldet werden)", f09Regular, XBrushes.Black, xposText, printPos.Y);
            printPos.Y += 15;
            gfx.DrawString("N", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            gfx.DrawString("aE", f07Regular, XBrushes.Black, printPos.X + 7, printPos.Y);
            gfx.DrawString("Nicht-Weitermeldung aufgrund Ergebnis (Ergebnis = 0)", f09Regular, XBrushes.Black, xposText, printPos.Y);
            printPos.Y += ROW_HEIGHT;
            // The licence's association selects the retransmission abbreviations shown. PSSB gets
            // a single Wm entry; any other value gets the KM, BM and LVM entries.
            if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0)
            {
                gfx.DrawString("Wm", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
                gfx.DrawString("Weitermeldung zur nächsten Meisterschaft", f09Regular, XBrushes.Black, xposText, printPos.Y);
                printPos.Y += 48;
            }
            else
            {
                gfx.DrawString("KM", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
                gfx.DrawString("Weitermeldung bis zur KM gewünscht", f09Regular, XBrushes.Black, xposText, printPos.Y);
                printPos.Y += 15;
                gfx.DrawString("BM", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
                gfx.DrawString("Weitermeldung bis zur BM gewünscht", f09Regular, XBrushes.Black, xposText, printPos.Y);
                printPos.Y += 15;
                gfx.DrawString("LVM", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
                gfx.DrawString("Weitermeldung bis zur LVM gewünscht", f09Regular, XBrushes.Black, xposText, printPos.Y);
                printPos.Y += 48;
            }


            gfx.DrawString("Abkürzungen z.Q. - zur Qualifikation", f09Bold, XBrushes.Black, printPos.X, printPos.Y);
            printPos.Y += 17;
            gfx.DrawString("z.Q.", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            gfx.DrawString("Ergebnis nur zur Qualifikation (keine Begründung angegeben)", f09Regular, XBrushes.Black, xposText, printPos.Y);
            printPos.Y += 15;
            // Reasons come from DB_Starter.GetNZQReasons. Entries with an empty Id are skipped;
            // the others are listed as z.Q. followed by their Id.
            foreach (var ticket in de.allalia.ChampionSeries.Modules.Configurator.db.DB_Starter.GetNZQReasons(false))
            {
                if (ticket.Id.Length > 0)
                {
                    gfx.DrawString("z.Q. " + ticket.Id, f09Regular, XBrushes.Black, printPos.X, printPos.Y);
                    gfx.DrawString(ticket.Reason, f09Regular, XBrushes.Black, xposText, printPos.Y);
                    printPos.Y += 15;
                }
            }

            printPos.Y += 32;
            gfx.DrawString("Sonstige Abkürzungen", f09Bold, XBrushes.Black, printPos.X, printPos.Y);
            printPos.Y += 17;
            gfx.DrawString("disq.", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            gfx.DrawString("Disqualifikation", f09Regular, XBrushes.Black, xposText, printPos.Y);
            printPos.Y += 15;
            gfx.DrawString("Rv", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            gfx.DrawString("Ringabzug wegen Regelverstoß", f09Regular, XBrushes.Black, xposText, printPos.Y);
            printPos.Y += 15;
            gfx.DrawString("A", f09Regular, XBrushes.Black, printPos.X, printPos.Y);
            gfx.DrawString("Wettkampfabbruch durch Schützen", f09Regular, XBrushes.Black, xposText, printPos.Y);
        }
        /// <summary>
        /// Builds the manual planning page.
        /// </summary>
        /// <param name="retransMsgList">The retrans MSG list.</param>
        /// <param name="gfx">The gfx.</param>
        public void BuildManualPlaningPage(List<IPrintRow> retransMsgList, XGraphics gfx)
        {
            // All notes rows are drawn in sequence on this single page; nothing here starts a new
            // page.
            Point printPos = new Point(30, 120);
            gfx.DrawString("Weitermeldungs-Notizen", f09Bold, System.Drawing.Brushes.Black, printPos);
            printPos.Y += 13;
            printPos.Y = new DividerRow().Print(gfx, f10, printPos);
            printPos.Y += 14;

            foreach (IPrintRow row in retransMsgList)
            {
                XFont textFont;
                if (row is ContestTitleRow)
                {
                    textFont = f09Bold;
                }
                else
                {
                    textFont = f09Regular;
                }

                row.Print(gfx, textFont, printPos);

                if (row is ContestTitleRow)
                {
                    printPos.Y += 13;
                }
                else if (row is RetransmissionNoticeRow)
                {
                    // A notice row takes two lines of the nine-point font plus 2 points. A title
                    // takes 13 points, and any other row takes ROW_HEIGHT.
                    printPos.Y += (2 * f09Regular.Height) + 2;
                }
                else
                {
                    printPos.Y += ROW_HEIGHT;
                }
            }
        }

        public List<string> BuildResultbookPage(int pageNumber, XGraphics gfx, ArrayList alPrintRows)
        {
            int ypos = 100;
            // pageNumber includes the description page, so that page is subtracted first. Page 2
            // with a description page starts at row (2 - 1) * 42 = 42.
            int i = (pageNumber - iDescriptionPages) * iRowsPerPage;
            List<string> disciplines = new List<string>();

            Point printPos = new Point(30, ypos);
            for (int iTester = i;
                i < iTester + iRowsPerPage;
                i++)
            {
                if (i >= alPrintRows.Count)
                {
                    break;
                }
                // These are the same slot rules as in BuildContentPageArray. When both work on the
                // same list, the rows drawn here match the page numbers recorded there.
                if (i == iTester && alPrintRows[i] is BlankRow)
                {
                    continue;
                }
                if (i > iTester + iRowsPerPage - 1 - 4 && alPrintRows[i] is ContestTitleRow)
                {
                    while (i < iTester + iRowsPerPage)
                    {
                        alPrintRows.Insert(i++, new BlankRow());
                    }
                    break;
                }
                if (i == iTester + iRowsPerPage - 1 && alPrintRows[i] is TeamRow)
                {
                    alPrintRows.Insert(i, new BlankRow());
                }

                XFont textFont;
                if (alPrintRows[i] is ContestTitleRow contestTitleRow)
                {
                    textFont = f09Bold;
                    // Each discipline key is returned at most once per page, even when several of
                    // its contests appear on that page.
                    if (!disciplines.Contains(contestTitleRow.Contest.Discipline.Code + " " + contestTitleRow.Contest.Discipline.Label))
                    {
                        disciplines.Add(contestTitleRow.Contest.Discipline.Code + " " + contestTitleRow.Contest.Discipline.Label);
                    }
                }
                else
                {
                    textFont = f09Regular;
                }

                ((IPrintRow)alPrintRows[i]).Print(gfx, textFont, printPos);

                // A title advances 13 points, a team retransmission row 12, and any other row
                // ROW_HEIGHT.
                if (alPrintRows[i] is ContestTitleRow)
                {
                    printPos.Y += 13;
                }
                else if (alPrintRows[i] is RetransmissionTeamRow)
                {
                    printPos.Y += 12;
                }
                else
                {
                    printPos.Y += ROW_HEIGHT;
                }
            }

            // Returns the disciplines whose titles appear on this page, in the order they first
            // appear.
            return disciplines;
        }

        #endregion
    }
}
