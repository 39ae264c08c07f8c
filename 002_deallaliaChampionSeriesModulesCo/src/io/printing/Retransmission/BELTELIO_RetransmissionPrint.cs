/*
 * Splits a flat list of print rows into 42-row pages and draws the contents pages and result pages
 * from it. BuildContentPageArray walks the list page by page and inserts BlankRow padding in
 * place: a second contest title on a page is moved to the next page, and no TeamRow is left in a
 * page's last slot. It also records each contest's page in a sorted contents list and returns how
 * many contents pages that list needs. BuildContentPage reads that list, so it must run after
 * BuildContentPageArray. BuildResultbookPage applies the same padding rules while drawing one page
 * and returns the contests titled on it.
 */
using System.Collections.Generic;
using System.Drawing;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Framework.Licence;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Retransmission
{
    /// <summary>
    /// Lays out result rows for the BELTELIO variant, with no description page (iDescriptionPages
    /// is 0) and contents entries keyed per contest rather than per discipline.
    /// </summary>
    internal class BELTELIO_RetransmissionPrint
    {
        private const int ROW_HEIGHT = 16;

        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10, XFontStyle.Regular);
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9, XFontStyle.Regular);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9, XFontStyle.Bold);
        private readonly XFont f10Bold = new XFont("Microsoft Sans Serif", 10, XFontStyle.Bold);
        private readonly int iDescriptionPages = 0;
        private readonly int iRowsPerPage = 42;
        /// <summary>
        /// Key is contest code plus label; value is the 1-based page number as a string. Entries
        /// are ordered by key, not by page. The list is null until BuildContentPageArray runs.
        /// </summary>
        private System.Collections.SortedList contentTableList = null;

        public int BuildContentPageArray(List<IPrintRow> alPrintRows)
        {
            int page = iDescriptionPages; //Seitenzähler-Start
            int row = (page - iDescriptionPages) * iRowsPerPage; //Reihenzähler
            int contestCode = 0;
            bool singleBlank = true; // ermöglicht es zwei Blanks nebeneinander zu verhindern

            contentTableList = new System.Collections.SortedList();

            // Each pass lays out one page starting at row page * 42. Count is read again on every
            // pass because the inserts make the list grow.
            while (row <= alPrintRows.Count)
            {
                row = (page - iDescriptionPages) * iRowsPerPage;
                singleBlank = true;

                for (int rowcounter = row; row < rowcounter + iRowsPerPage; row++)
                {
                    if (row >= alPrintRows.Count)
                        break;

                    // A blank in a page's first slot keeps that slot but is not checked against
                    // the title or team rules.
                    if (row == rowcounter && alPrintRows[row] is BlankRow)
                        continue;

                    // The first title on a page is allowed. For a second one, BlankRows fill the
                    // rest of the page, which pushes the title to index rowcounter + 42, the first
                    // slot of the next page, where the next pass records it. Example: a second
                    // title at offset 30 gets 12 blanks in offsets 30 to 41.
                    if (alPrintRows[row] is ContestTitleRow)
                    {
                        if (singleBlank)
                            singleBlank = false;
                        else
                        {
                            while (row < rowcounter + iRowsPerPage)
                            {
                                alPrintRows.Insert(row++, new BlankRow());
                            }
                            singleBlank = true;
                            break;
                        }
                    }
                    else if (row == rowcounter + iRowsPerPage - 1 && alPrintRows[row] is TeamRow)//append empty line for non-continous teams
                    {
                        // A TeamRow in the last slot (offset 41) goes to the next page because a
                        // blank is inserted ahead of it. The current slot then holds that blank,
                        // so the title lookup below finds nothing.
                        alPrintRows.Insert(row, new BlankRow());
                    }

                    ContestTitleRow ctRow = alPrintRows[row] as ContestTitleRow;
                    // An entry is added only when CON_ID changes from the previous title. The page
                    // is stored 1-based, so page index 0 is listed as 1.
                    if (ctRow != null && contestCode != ctRow.Contest.CON_ID)
                    {
                        contestCode = ctRow.Contest.CON_ID;
                        contentTableList.Add(ctRow.Contest.Code + " " + ctRow.Contest.Label, (page + 1).ToString());
                    }
                }
                page++;
            }

            // Each contents page holds 42 entries, rounded up: 43 entries give 1 + 1 = 2 pages.
            int cpages = contentTableList.Count / iRowsPerPage;

            if (contentTableList.Count % iRowsPerPage > 0)
                cpages++;

            return cpages;
        }

        public void BuildContentPage(int pageNumber, XGraphics gfx)
        {
            int y = 100;
            int i = pageNumber * iRowsPerPage;
            Point location = new Point(37, y);

            gfx.DrawString("Inhaltverzeichnis", f09Bold, Brushes.Black, location);
            location.Y += 13;
            location.Y = new DividerRow().Print(gfx, f10, location);


            location.Y += 14;

            location.X = 40;
            for (; i < iRowsPerPage * (pageNumber + 1) && i < contentTableList.Count; i++)
            {
                location.X = 40;//Bulletx

                if (i == 0)
                {
                    // Only the first entry is compared with this key; on a match, its leading
                    // character is dropped before drawing.
                    if (contentTableList.GetKey(i).ToString().CompareTo("0Erläuterungen") == 0)
                        gfx.DrawString(contentTableList.GetKey(i).ToString().Substring(1), f09Regular, XBrushes.Black, location); //0-String für Sortierung entfernen
                    else
                        gfx.DrawString(contentTableList.GetKey(i).ToString(), f09Regular, XBrushes.Black, location);
                }
                else
                    gfx.DrawString(contentTableList.GetKey(i).ToString(), f09Regular, XBrushes.Black, location);

                // The page number is right-aligned to end at x = 320 by measuring its width in the
                // same font.
                location.X = 320 - (int)gfx.MeasureString(contentTableList[contentTableList.GetKey(i)].ToString(), f09Regular).Width;
                gfx.DrawString(contentTableList[contentTableList.GetKey(i)].ToString(), f09Regular, XBrushes.Black, location);

                location.Y += 15;
            }
        }

        public List<Contest> BuildResultbookPage(int pageNumber, XGraphics gfx, List<IPrintRow> alPrintRows)
        {
            int y = 100;
            int i = (pageNumber - iDescriptionPages) * iRowsPerPage;
            List<Contest> contestList = new List<Contest>();
            bool singleBlank = true; // ermöglicht es zwei Blanks nebeneinander zu verhindern

            Point location = new Point(30, y);

            // These are the same page rules as in BuildContentPageArray. On a list that pass has
            // already padded they insert nothing more, so the drawn pages line up with the
            // contents page numbers.
            for (int rowcounter = i; i < rowcounter + iRowsPerPage; i++)
            {
                if (i >= alPrintRows.Count)
                    break;

                if (i == rowcounter && alPrintRows[i] is BlankRow)
                    continue;

                if (alPrintRows[i] is ContestTitleRow)
                {
                    if (singleBlank)
                        singleBlank = false;
                    else
                    {
                        while (i < rowcounter + iRowsPerPage)
                        {
                            alPrintRows.Insert(i++, new BlankRow());
                        }
                        break;
                    }
                }
                else if (i == rowcounter + iRowsPerPage - 1 && alPrintRows[i] is TeamRow)//append empty line for non-continous teams
                {
                    alPrintRows.Insert(i, new BlankRow());
                }

                XFont font;
                ContestTitleRow ctRow = alPrintRows[i] as ContestTitleRow;
                if (ctRow != null)
                {
                    font = f10Bold;
                    // Each contest is collected once, in first-seen order.
                    if (!contestList.Contains(ctRow.Contest))
                        contestList.Add(ctRow.Contest);
                }
                else font = f09Regular;
                

                alPrintRows[i].Print(gfx, font, location);
                // A leading blank skipped above is not drawn and takes no height. Titles step 13,
                // retransmission team rows 12 and all other rows 16.
                if (alPrintRows[i] is ContestTitleRow) 
                    location.Y += 13;
                else if (alPrintRows[i] is RetransmissionTeamRow)
                    location.Y += 12;
                else location.Y += ROW_HEIGHT;
            }
            return contestList;
        }
    }
}
