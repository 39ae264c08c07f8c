/*
 * Builds the pages of a retransmission result book: an optional explanation page, contents pages,
 * 42-row result pages and a notes page. BuildContentPageArray reads its flags to decide whether
 * there is a description page and stores that in iDescriptionPages. It pads the row list in place
 * with BlankRows, so no contest title falls in the last four slots of a page and no TeamRow sits
 * in the last slot. It also records each discipline's first page in a sorted contents list.
 * BuildContentPage and BuildResultbookPage depend on that state, so BuildContentPageArray must run
 * first. BuildDescriptionPage varies its legend by the current licence, and BuildManualPlaningPage
 * draws notes rows without paging.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using de.allalia.Framework.Licence.Data;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Retransmission
{
    /// <summary>
    /// Unlike the BELTELIO variant, this layout allows several contest titles per page and keys the
    /// contents by discipline. One instance carries the layout state between calls.
    /// </summary>
    internal class RetransmissionPrint
    {
        private const int ROW_HEIGHT = 16;

        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10, XFontStyle.Regular);
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9, XFontStyle.Regular);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9, XFontStyle.Bold);
        private readonly XFont f07Regular = new XFont("Microsoft Sans Serif", 7, XFontStyle.Regular);
        /// <summary>
        /// Number of pages before the first result page. BuildContentPageArray sets it to 0 or 1,
        /// and BuildResultbookPage uses it to map a page number to its first row.
        /// </summary>
        private int iDescriptionPages = 1;
        /// <summary>
        /// Key is discipline code plus label, or one of the two special entries; value is the
        /// 1-based page as a string. Entries are kept sorted by key.
        /// </summary>
        private System.Collections.SortedList contentTableList = null;
        private const int iRowsPerPage = 42;

        public int BuildContentPageArray(ArrayList alPrintRows, bool bPrintDescriptionPage, bool bPrintManualPlaningPage)
        {
            //Und fülle die Content-Table
            if (bPrintDescriptionPage)
                iDescriptionPages = 1;
            else
                iDescriptionPages = 0;

            int page = iDescriptionPages; //Seitenzähler-Start
            int row = (page - iDescriptionPages) * iRowsPerPage; //Reihenzähler
            string discCode = "";

            contentTableList = new System.Collections.SortedList();
            //bei vorhandener Beschreibungsseite
            if (bPrintDescriptionPage)
                contentTableList.Add("0Erläuterungen", "1");
            // One pass per page: result rows start at (page - iDescriptionPages) * 42, so with a
            // description page, page 1 covers rows 0 to 41. Count is read again on each pass
            // because the inserts grow the list.
            while (row <= alPrintRows.Count)
            {
                row = (page - iDescriptionPages) * iRowsPerPage;

                for (int i = row; row < i + iRowsPerPage; row++)
                {
                    if (row >= alPrintRows.Count)
                        break;

                    // A blank in a page's first slot keeps that slot but skips the rules below.
                    if (row == i && alPrintRows[row] is BlankRow)
                        continue;

                    // A title in offsets 38 to 41 is pushed to the next page. Example: a title at
                    // offset 39 gets blanks in 39, 40 and 41 and becomes offset 0 of the next
                    // page, where the next pass records it.
                    if (row > i + iRowsPerPage - 1 - 4 && alPrintRows[row] is ContestTitleRow) //Insert Blankrow wenn Wettbewerbsüberschrift weniger als 4 Zeilen
                    {
                        while (row < i + iRowsPerPage)
                        {
                            alPrintRows.Insert(row++, new BlankRow());
                        }
                        break;
                    }
                    else if (row == i + iRowsPerPage - 1 && alPrintRows[row] is TeamRow) //append empty line for non-continous teams
                    {
                        // A TeamRow in the last slot gets a blank inserted before it, which moves
                        // it to the next page; the slot now holds the blank.
                        alPrintRows.Insert(row, new BlankRow());
                    }

                    ContestTitleRow ctRow = alPrintRows[row] as ContestTitleRow;
                    // A new entry is made only when the discipline label differs from the previous
                    // title; if a discipline shows up again later, the entry keeps its first page.
                    if (ctRow != null && discCode.CompareTo(ctRow.Contest.Discipline.Label) != 0)
                    {
                        discCode = ctRow.Contest.Discipline.Label;
                        // ContainsKey stops a discipline that comes back after another one from
                        // being added twice.
                        if (!contentTableList.ContainsKey(ctRow.Contest.Discipline.Code + " " + ctRow.Contest.Discipline.Label))
                            contentTableList.Add(ctRow.Contest.Discipline.Code + " " + ctRow.Contest.Discipline.Label, (page + 1).ToString());
                    }
                }

                page++;//Seite erhöhen
            }



            if (bPrintManualPlaningPage)
                contentTableList.Add("ZWeitermeldungsnotizen", page.ToString());

            // Each contents page holds 42 entries, rounded up: 85 entries give 2 + 1 = 3 pages.
            int cpages = contentTableList.Count / iRowsPerPage;

            //falls der modulo!=0 dann +1 hinzufügen
            if (contentTableList.Count % iRowsPerPage > 0)
                cpages++;

            return cpages;
        }

        public void BuildContentPage(int pageNumber, XGraphics gfx)
        {
            int y = 100;
            // Contents pages are numbered from 0: page 1 lists entries 42 to 83.
            int i = pageNumber * iRowsPerPage;
            Point location = new Point(35, y);

            gfx.DrawString("Inhaltverzeichnis", f09Bold, Brushes.Black, location);
            location.Y += 13;
            location.Y = new DividerRow().Print(gfx, f10, location);


            location.Y += 14;

            location.X = 40;
            for (; i < iRowsPerPage * (pageNumber + 1) && i < contentTableList.Count; i++)
            {
                location.X = 40;

                // Both special entries lose their first character when drawn; discipline keys are
                // drawn as stored.
                if (contentTableList.GetKey(i).ToString().CompareTo("0Erläuterungen") == 0 || contentTableList.GetKey(i).ToString().CompareTo("ZWeitermeldungsnotizen") == 0)
                    gfx.DrawString(contentTableList.GetKey(i).ToString().Substring(1), f09Regular, XBrushes.Black, location); //0-String für Sortierung entfernen
                else
                    gfx.DrawString(contentTableList.GetKey(i).ToString(), f09Regular, XBrushes.Black, location);

                // The page number is right-aligned to end at x = 280 by measuring its width in the
                // same font.
                location.X = 280 - (int)gfx.MeasureString(contentTableList[contentTableList.GetKey(i)].ToString(), f09Regular).Width;
                gfx.DrawString(contentTableList[contentTableList.GetKey(i)].ToString(), f09Regular, XBrushes.Black, location);

                location.Y += 15;
            }
        }

        public void BuildDescriptionPage(XGraphics gfx)
        {

            // Draws the legend of abbreviations. Codes start at x = 40 and explanations at x =
            // 110. Y advances 15 between entries, 17 below headings, and more between sections.
            int y = 100;
            Point location = new Point(35, y + 20);
            const int bullet = 40;
            const int bulletlabel = 110;
            gfx.DrawString("Erläuterungen", f09Bold, Brushes.Black, location);
            location.Y += 13;

            location.Y = new DividerRow().Print(gfx, f10, location);

            location.Y += 14;

            location.X = bullet;
            gfx.DrawString("Abkürzungen Weitermeldung", f09Bold, XBrushes.Black, location.X, location.Y);
            location.Y += 17;
            // Each N code is an N followed by its suffix in the 7-point font, 7 units to the right
            // on the same baseline.
            gfx.DrawString("N", f09Regular, XBrushes.Black, location.X, location.Y);
            gfx.DrawString("aD", f07Regular, XBrushes.Black, location.X + 7, location.Y);
            gfx.DrawString("Nicht-Weitermeldung aufgrund Disqualifikation", f09Regular, XBrushes.Black, bulletlabel, location.Y);
            location.Y += 15;
            gfx.DrawString("N", f09Regular, XBrushes.Black, location.X, location.Y);
            gfx.DrawString("aS", f07Regular, XBrushes.Black, location.X + 7, location.Y);
            gfx.DrawString("Nicht-Weitermeldung aufgrund Starterwunsch (Starter möchte nicht weitergemeldet werden)", f09Regular, XBrushes.Black, bulletlabel, location.Y);
            location.Y += 15;
            gfx.DrawString("N", f09Regular, XBrushes.Black, location.X, location.Y);
            gfx.DrawString("aE", f07Regular, XBrushes.Black, location.X + 7, location.Y);
            gfx.DrawString("Nicht-Weitermeldung aufgrund Ergebnis (Ergebnis = 0)", f09Regular, XBrushes.Black, bulletlabel, location.Y);

            location.Y += ROW_HEIGHT;
            
            // For association RENNEFEN a single onward-reporting line is shown. Otherwise there
            // are three lines, for district, region and association, with codes and names taken
            // from LicenceTypes.
            if (LicenceHost.CurrentLicence.Association.CompareTo("RENNEFEN") == 0)
            {
                gfx.DrawString("Wm", f09Regular, XBrushes.Black, location.X, location.Y);
                gfx.DrawString("Weitermeldung zur nächsten Meisterschaft", f09Regular, XBrushes.Black, bulletlabel, location.Y);
                location.Y += 48;
            }
            else
            {
                gfx.DrawString(LicenceTypes.GetChampionshipCode(LicenceType.DISTRICT), f09Regular, XBrushes.Black, location.X, location.Y);
                gfx.DrawString("Weitermeldung bis zur " + LicenceTypes.GetChampionshipName(LicenceType.DISTRICT) + " gewünscht", f09Regular, XBrushes.Black, bulletlabel, location.Y);
                location.Y += 15;
                gfx.DrawString(LicenceTypes.GetChampionshipCode(LicenceType.REGION), f09Regular, XBrushes.Black, location.X, location.Y);
                gfx.DrawString("Weitermeldung bis zur " + LicenceTypes.GetChampionshipName(LicenceType.REGION) + " gewünscht", f09Regular, XBrushes.Black, bulletlabel, location.Y);
                location.Y += 15;
                gfx.DrawString(LicenceTypes.GetChampionshipCode(LicenceType.ASSOCIATION), f09Regular, XBrushes.Black, location.X, location.Y);
                gfx.DrawString("Weitermeldung bis zur " + LicenceTypes.GetChampionshipName(LicenceType.ASSOCIATION) + " gewünscht", f09Regular, XBrushes.Black, bulletlabel, location.Y);
                location.Y += 48;
            }

            // The qualification-only section is left out for SYROVAN licences. Otherwise it lists
            // one line per reason returned by DB_Starter.GetNZQReasons.
            if (!LicenceHost.CurrentLicence.IsSYROVAN)
            {
                gfx.DrawString("Abkürzungen z.Q. - zur Qualifikation", f09Bold, XBrushes.Black, location.X, location.Y);
                location.Y += 17;
                gfx.DrawString("z.Q.", f09Regular, XBrushes.Black, location.X, location.Y);
                gfx.DrawString("Ergebnis nur zur Qualifikation (keine Begründung angegeben)", f09Regular, XBrushes.Black, bulletlabel, location.Y);
                location.Y += 15;

                foreach (var zgr in DB_Starter.GetNZQReasons())
                {
                    if (zgr.Id.Length > 0) //nur hinzufügen falls Id vorhanden
                    {
                        gfx.DrawString("z.Q. " + zgr.Id, f09Regular, XBrushes.Black, location.X, location.Y);
                        gfx.DrawString(zgr.Reason, f09Regular, XBrushes.Black, bulletlabel, location.Y);
                        location.Y += 15;
                    }
                }
                location.Y += 32;
            }

            gfx.DrawString("Sonstige Abkürzungen", f09Bold, XBrushes.Black, location.X, location.Y);
            location.Y += 17;
            gfx.DrawString("disq.", f09Regular, XBrushes.Black, location.X, location.Y);
            gfx.DrawString("Disqualifikation", f09Regular, XBrushes.Black, bulletlabel, location.Y);
            location.Y += 15;
            gfx.DrawString("Rv", f09Regular, XBrushes.Black, location.X, location.Y);
            gfx.DrawString("Ringabzug wegen Regelverstoß", f09Regular, XBrushes.Black, bulletlabel, location.Y);
            location.Y += 15;
            gfx.DrawString("A", f09Regular, XBrushes.Black, location.X, location.Y);
            gfx.DrawString("Wettkampfabbruch durch Schützen", f09Regular, XBrushes.Black, bulletlabel, location.Y);
            location.Y += 15;
            // The waiver abbreviation is shown only for MIROREL licences of the two listed types;
            // it uses that licence's own championship code.
            if (LicenceHost.CurrentLicence.IsMIROREL)
            {
                if (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT || 
                    LicenceHost.CurrentLicence.LicenceType == LicenceType.REGION)
                {
                    location.Y += 15;
                    gfx.DrawString("V." + LicenceTypes.GetChampionshipCode(LicenceHost.CurrentLicence.LicenceType), f09Regular, XBrushes.Black, location.X, location.Y);
                    gfx.DrawString("Verzicht " + LicenceTypes.GetChampionshipCode(LicenceHost.CurrentLicence.LicenceType), f09Regular, XBrushes.Black, bulletlabel, location.Y);
                }
            }
        }

        public void BuildManualPlaningPage(List<IPrintRow> retransMsgList, XGraphics gfx)
        {
            // Every row is drawn on this one page starting at y = 120; nothing checks the
            // remaining page height.
            Point location = new Point(39, 120);
            gfx.DrawString("Weitermeldungs-Notizen", f09Bold, Brushes.Black, location);
            location.Y += 13;

            location.Y = new DividerRow().Print(gfx, f10, location);

            location.Y += 14;

            foreach (IPrintRow m in retransMsgList)
            {
                XFont font;
                if (m is ContestTitleRow)
                    font = f09Bold;
                else font = f09Regular;
                

                m.Print(gfx, font, location);
                // Notice rows take two lines of the 9-point font plus 2 units. Titles step 13 and
                // other rows 16.
                if (m is ContestTitleRow)
                    location.Y += 13;
                else if(m is RetransmissionNoticeRow)
                    location.Y += 2 * f09Regular.Height + 2;
                else location.Y += ROW_HEIGHT;
            }
        }

        public List<string> BuildResultbookPage(int pageNumber, XGraphics gfx, ArrayList alPrintRows)
        {
            int y = 100;
            // Depends on iDescriptionPages set by BuildContentPageArray. With a description page,
            // pageNumber 1 draws rows 0 to 41; without one, pageNumber 0 does.
            int i = (pageNumber - iDescriptionPages) * iRowsPerPage;
            List<string> alDisciplines = new List<string>();

            Point location = new Point(30, y);

            // These are the same page rules as in BuildContentPageArray. On a list that pass has
            // already padded they insert nothing further, so the drawn pages match the contents
            // numbers.
            for (int rowcounter = i; i < rowcounter + iRowsPerPage; i++)
            {
                if (i >= alPrintRows.Count)
                    break;

                if (i == rowcounter && alPrintRows[i] is BlankRow)
                    continue;

                if (i > rowcounter + iRowsPerPage - 1 - 4 && alPrintRows[i] is ContestTitleRow)
                {
                    while (i < rowcounter + iRowsPerPage)
                    {
                        alPrintRows.Insert(i++, new BlankRow());
                    }

                    break;
                }
                else if (i == rowcounter + iRowsPerPage - 1 && alPrintRows[i] is TeamRow)//append empty line for non-continous teams
                {
                    alPrintRows.Insert(i, new BlankRow());
                }

                XFont font;
                ContestTitleRow ctRow = alPrintRows[i] as ContestTitleRow;
                if (ctRow != null)
                {
                    font = f09Bold;
                    // Disciplines are collected as code plus label, each once, in first-seen
                    // order.
                    if (!alDisciplines.Contains(ctRow.Contest.Discipline.Code + " " + ctRow.Contest.Discipline.Label))
                        alDisciplines.Add(ctRow.Contest.Discipline.Code + " " + ctRow.Contest.Discipline.Label);
                }
                else font = f09Regular;
                 

                ((IPrintRow)alPrintRows[i]).Print(gfx, font, location);
                // A leading blank skipped above is not drawn and takes no height. Titles step 13,
                // retransmission team rows 12 and all other rows 16.
                if (alPrintRows[i] is ContestTitleRow)
                    location.Y += 13;
                else if (alPrintRows[i] is RetransmissionTeamRow)
                    location.Y += 12;
                else location.Y += ROW_HEIGHT;
            }
            return alDisciplines;
        }
    }
}
