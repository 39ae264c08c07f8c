/*
 * Builds club medal tables from up to three database lists (single, team, youth), splits them into
 * pages of at most 37 rows, and draws a page with PdfSharp or appends it to Word or Excel. Init
 * fills pageCollection with row lists and pageDescriptions with one string per page: the section
 * title on a section's first page and an empty string on its follow-on pages.
 * BuildMedalStatisticPage restarts place numbering on a titled page. Otherwise it continues from
 * static fields holding the last place and the previous row's medals, so a section's pages must be
 * drawn in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;

using PdfSharp.Drawing;

using SpreadsheetLight;
using Word = Microsoft.Office.Interop.Word;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.MedalsTable
{
    public class MedalsTablePrint
    {
        /// <summary>
        /// Flags set by Init that choose which of the three lists are loaded from the database.
        /// </summary>
        private bool _printSingle;
        private bool _printTeam;
        private bool _printYouth;

        /// <summary>
        /// Index of the page being filled during Init, not the total; GetPageCount returns
        /// pageCollection.Count instead.
        /// </summary>
        private int pageCount = 0;

        /// <summary>
        /// Number of rows so far that tied the row before them; it is subtracted from the row
        /// counter to get the printed place.
        /// </summary>
        private int _placeMinus = 0;
        /// <summary>
        /// True while the current row ties the previous one, which suppresses its place number.
        /// </summary>
        private bool _samePlace;

        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10, XFontStyle.Regular);
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9, XFontStyle.Regular);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9, XFontStyle.Bold);

        private List<MedalTableEntry> medalSingleList = new List<MedalTableEntry>();
        private List<MedalTableEntry> medalTeamList = new List<MedalTableEntry>();
        private List<MedalTableEntry> medalYouthList = new List<MedalTableEntry>();

        /// <summary>
        /// Rows per page; the entry at index 37 of a section opens a new page.
        /// </summary>
        private readonly int rowsPerPage = 37;

        /// <summary>
        /// Holds one List&lt;MedalTableEntry&gt; per page, index-aligned with pageDescriptions.
        /// </summary>
        internal ArrayList pageCollection = new ArrayList();
        internal ArrayList pageDescriptions = new ArrayList();

        /// <summary>
        /// Scratch text for the place label being drawn.
        /// </summary>
        private string sTemp = "";

        /// <summary>
        /// These are static, so their values are shared by every instance and survive between
        /// calls; BuildMedalStatisticPage resets them only on a titled page.
        /// </summary>
        private static int _goldCount = 0;
        private static int _silverCount = 0;
        private static int _bronzeCount = 0;
        private static int lastPrintedPlace = 1;

        public MedalsTablePrint()
        {
        }

        /// <summary>
        /// Sets up one page with the given rows and title without reading the database; the three
        /// medal lists stay empty.
        /// </summary>
        public MedalsTablePrint(List<MedalTableEntry> pageContent, string sPageTitle)
        {
            pageCollection.Clear();
            pageDescriptions.Clear();
            pageCollection.Add(pageContent);
            pageDescriptions.Add(sPageTitle);
        }

        internal void Init(bool printSingle, bool printTeam, bool printYouth)
        {
            _printSingle = printSingle;
            _printTeam = printTeam;
            _printYouth = printYouth;

            // New lists, so a section that is switched off reports zero rows instead of data left
            // from an earlier call.
            medalSingleList = new List<MedalTableEntry>();
            medalTeamList = new List<MedalTableEntry>();
            medalYouthList = new List<MedalTableEntry>();

            if (_printSingle)
            {
                medalSingleList = DB_Statistics.GetSingleMedalTable();
            }
            if (_printTeam)
            {
                medalTeamList = DB_Statistics.GetTeamsMedalTable();
            }
            if (_printYouth)
            {
                medalYouthList = DB_Statistics.GetYouthMedalTable();
            }

            pageCount = 0;

            pageCollection.Clear();
            pageDescriptions.Clear();

            // With no rows anywhere, both page lists stay empty and GetPageCount returns 0.
            if ((medalSingleList.Count == 0) && (medalTeamList.Count == 0) && (medalYouthList.Count == 0))
            {
                return;
            }

            // Page 0 is opened up front; if the single list is empty, the page stays empty and the
            // team or youth section fills it.
            pageCollection.Add(new List<MedalTableEntry>());

            // single
            int i = 0;
            for (; i < medalSingleList.Count; i++)
            {
                if (i == 0) pageDescriptions.Add("Medaillenspiegel Einzel");

                // A new page starts every 37 rows; for example, 40 single entries give page 0 with
                // 37 rows and page 1 with 3 rows and an empty description.
                if (i % rowsPerPage == 0 && i > 0)
                {
                    pageCollection.Add(new List<MedalTableEntry>());
                    pageDescriptions.Add("");
                    pageCount++;
                }

                ((List<MedalTableEntry>)pageCollection[pageCount]).Add(medalSingleList[i]);
            }

            // team
            i = 0;
            // A section starts on a fresh page only if the current page already holds rows. Its
            // title is added inside the loop when i is 0, which keeps descriptions aligned with
            // pages.
            if (((List<MedalTableEntry>)pageCollection[pageCount]).Count > 0 &&
                medalTeamList.Count > 0)
            {
                pageCollection.Add(new List<MedalTableEntry>());
                pageCount++;
            }

            while (i < medalTeamList.Count)
            {
                if (i == 0) pageDescriptions.Add("Medaillenspiegel Mannschaft");

                if (i % rowsPerPage == 0 && i > 0)
                {
                    pageCollection.Add(new List<MedalTableEntry>());
                    pageDescriptions.Add("");
                    pageCount++;
                }

                ((List<MedalTableEntry>)pageCollection[pageCount]).Add(medalTeamList[i]);
                i++;
            }

            // youth
            i = 0;
            // The youth section follows the same page-break rule as the team section.
            if (((List<MedalTableEntry>)pageCollection[pageCount]).Count > 0 &&
                medalYouthList.Count > 0)
            {
                pageCollection.Add(new List<MedalTableEntry>());
                pageCount++;
            }

            while (i < medalYouthList.Count)
            {
                if (i == 0) pageDescriptions.Add("Medaillenspiegel Jugend");

                if (i % rowsPerPage == 0 && i > 0)
                {
                    pageCollection.Add(new List<MedalTableEntry>());
                    pageDescriptions.Add("");
                    pageCount++;
                }

                ((List<MedalTableEntry>)pageCollection[pageCount]).Add(medalYouthList[i]);
                i++;
            }
        }

        public int GetPageCount() { return pageCollection.Count; }

        public List<MedalTableEntry> GetSingleList() { return medalSingleList; }

        public List<MedalTableEntry> GetTeamList() { return medalTeamList; }

        public List<MedalTableEntry> GetYouthList() { return medalYouthList; }

        /// <summary>
        /// Draws page pageNumber, with the cursor starting at (40, 100).
        /// </summary>
        public void BuildMedalStatisticPage(int pageNumber, XGraphics gfx)
        {
            Point pt = new Point(40, 100);

            int place;
            // A non-empty description marks a section's first page, where tie tracking and the
            // place counter restart; otherwise numbering continues from the last page drawn by any
            // instance.
            if (pageDescriptions[pageNumber].ToString().Length > 0)
            {
                _goldCount = 0;
                _silverCount = 0;
                _bronzeCount = 0;
                _placeMinus = 0;
                _samePlace = false;
                place = 1;
            }
            else
            {
                place = lastPrintedPlace;
            }

            // Column anchors: headers start at x3, x5, x7 and x9, while the numbers are
            // right-aligned to end at x4, x6, x8 and x10, and the place label to end at x1.
            int x1 = 49;
            int x2 = 70;
            int x3 = 290;
            int x4 = 300;
            int x5 = 340;
            int x6 = 350;
            int x7 = 390;
            int x8 = 400;
            int x9 = 460;
            int x10 = 480;

            Rectangle rect;
            if (pageDescriptions[pageNumber].ToString().Length > 0)
            {
                gfx.DrawString(pageDescriptions[pageNumber].ToString(), f09Bold, Brushes.Black, (PointF)pt);

                pt.Y += 13;
                // DividerRow.Print returns the y just below the divider, which becomes the new
                // cursor.
                pt.Y = new DividerRow().Print(gfx, f10, pt);

                pt.Y += 10;

                // The header row on a titled page gets a grey band; continued pages only move down
                // 16 units.
                rect = new Rectangle(new Point(36, pt.Y - f10.Height + 3), new Size((int)gfx.PageSize.Width - 80, f09Regular.Height + 4));
                gfx.DrawRectangle(XBrushes.LightGray, rect);
            }
            else
            {
                pt.Y += 16;
            }

            pt.X = x2;
            gfx.DrawString("Verein", f09Bold, Brushes.Black, (PointF)pt);
            pt.X = x3;
            gfx.DrawString("Gold", f09Bold, Brushes.Black, (PointF)pt);
            pt.X = x5;
            gfx.DrawString("Silber", f09Bold, Brushes.Black, (PointF)pt);
            pt.X = x7;
            gfx.DrawString("Bronze", f09Bold, Brushes.Black, (PointF)pt);
            pt.X = x9;
            gfx.DrawString("Gesamt", f09Bold, Brushes.Black, (PointF)pt);

            pt.Y += f09Bold.Height + 4;

            foreach (MedalTableEntry medalTableEntry in (List<MedalTableEntry>)pageCollection[pageNumber])
            {
                // A row whose gold, silver and bronze all equal the previous row's shares its
                // place. For rows (3,1,0), (2,0,1), (2,0,1), (1,0,0), place counts 1 to 4; the
                // third row prints no number and raises _placeMinus to 1, so the fourth prints 4 -
                // 1 = "3.".
                if ((_goldCount == medalTableEntry.Gold) &&
                    (_silverCount == medalTableEntry.Silver) &&
                    (_bronzeCount == medalTableEntry.Bronze))
                {
                    _samePlace = true;
                    _placeMinus++;
                }
                else
                {
                    _samePlace = false;
                }

                // Shading follows the row counter, not the printed place, so every second row is
                // grey even through ties.
                if (place % 2 == 0)
                {
                    pt.X = 30;

                    rect = new Rectangle(new Point(36, pt.Y - f10.Height + 3), new Size((int)gfx.PageSize.Width - 80, f09Regular.Height + 4));
                    gfx.DrawRectangle(XBrushes.LightGray, rect);
                }

                pt.X = x1;

                pt.Y += 2;

                if (!_samePlace)
                {
                    sTemp = (place - _placeMinus).ToString() + ".";
                    // The label is drawn so it ends at x1, shifted left by its measured width.
                    gfx.DrawString(sTemp, f09Regular, Brushes.Black, (PointF)new Point(pt.X - (int)gfx.MeasureString(sTemp, f09Regular).Width, pt.Y));
                }

                pt.X = x2;
                // Club names longer than 47 characters are cut to their first 47.
                if (medalTableEntry.Clubname.Length > 47)
                {
                    gfx.DrawString(medalTableEntry.Clubname.Substring(0, 47), f09Regular, Brushes.Black, (PointF)pt);
                }
                else
                {
                    gfx.DrawString(medalTableEntry.Clubname, f09Regular, Brushes.Black, (PointF)pt);
                }

                pt.X = x4 - (int)gfx.MeasureString(medalTableEntry.Gold.ToString(), f09Regular).Width;
                gfx.DrawString(medalTableEntry.Gold.ToString(), f09Regular, Brushes.Black, (PointF)pt);
                pt.X = x6 - (int)gfx.MeasureString(medalTableEntry.Silver.ToString(), f09Regular).Width;
                gfx.DrawString(medalTableEntry.Silver.ToString(), f09Regular, Brushes.Black, (PointF)pt);
                pt.X = x8 - (int)gfx.MeasureString(medalTableEntry.Bronze.ToString(), f09Regular).Width;
                gfx.DrawString(medalTableEntry.Bronze.ToString(), f09Regular, Brushes.Black, (PointF)pt);
                pt.X = x10 - (int)gfx.MeasureString(medalTableEntry.MedalCount.ToString(), f09Regular).Width;
                gfx.DrawString(medalTableEntry.MedalCount.ToString(), f09Regular, Brushes.Black, (PointF)pt);

                place++;
                pt.Y += f09Regular.Height + 4;

                // Kept for the tie test on the next row, including the first row of the next page,
                // through the static fields.
                _goldCount = medalTableEntry.Gold;
                _silverCount = medalTableEntry.Silver;
                _bronzeCount = medalTableEntry.Bronze;
            }

            // Stored for the next untitled page, which continues the count from here.
            lastPrintedPlace = place;
        }

        /// <summary>
        /// Appends page pageNumber to the Word document: a bold block with the page title and a
        /// column header, then one line per entry taken from PrintWord.
        /// </summary>
        public void ExportMedalStatisticPageToWord(int pageNumber, Word.Document wdDocument)
        {
            // Inserts just before the document's final paragraph mark, so each call adds after
            // earlier content.
            object position = wdDocument.Characters.Count - 1;
            string text = "";

            Word.Range range = ((Word._Document)wdDocument).Range(ref position, ref position);
            text += "\n";
            text += pageDescriptions[pageNumber].ToString();
            text += "\n";
            text += "Vereinsname \tGold,Silber,Bronze,Gesamt\n";
            range.Text = text;
            range.Font.Bold = 1;

            // Each insertion point moves forward by the length of the text just written, so the
            // entries follow in order.
            position = (int)position + text.Length;
            foreach (MedalTableEntry medalTableEntry in (List<MedalTableEntry>)pageCollection[pageNumber])
            {
                text = "";
                Word.Range entryRange = ((Word._Document)wdDocument).Range(ref position, ref position);
                text = medalTableEntry.PrintWord();
                text += "\n";
                entryRange.Text = text;
                position = (int)position + text.Length;
            }
        }

        /// <summary>
        /// Writes the first page and its title starting one row below iXlRow, then returns the last
        /// row written so the caller can add more below it. Only pageCollection[0] is read, as set
        /// up, for example, by the two-argument constructor.
        /// </summary>
        public int ExportMedalStatisticPageToExcel(SLDocument excelsheet, int iXlRow)
        {
            SLStyle style = excelsheet.CreateStyle();
            style.Font.Bold = true;
            iXlRow++;

            excelsheet.SetCellValue(iXlRow, 1, pageDescriptions[0].ToString());
            excelsheet.SetCellStyle(iXlRow, 1, style);
            iXlRow++;

            // Column 2 of the header row repeats the title; columns 3 to 6 label the medal counts.
            excelsheet.SetCellValue(iXlRow, 2, pageDescriptions[0].ToString());
            excelsheet.SetCellValue(iXlRow, 3, "Gold");
            excelsheet.SetCellValue(iXlRow, 4, "Silber");
            excelsheet.SetCellValue(iXlRow, 5, "Bronze");
            excelsheet.SetCellValue(iXlRow, 6, "Gesamt");

            // Places here are a plain running count of 1, 2, 3 and so on, with no tie handling,
            // unlike the drawn page.
            int place = 0;
            foreach (MedalTableEntry medalTableEntry in (List<MedalTableEntry>)pageCollection[0])
            {
                place++;
                iXlRow++;

                excelsheet.SetCellValue(iXlRow, 1, place.ToString());
                excelsheet.SetCellValue(iXlRow, 2, medalTableEntry.Clubname);
                excelsheet.SetCellValue(iXlRow, 3, medalTableEntry.Gold);
                excelsheet.SetCellValue(iXlRow, 4, medalTableEntry.Silver);
                excelsheet.SetCellValue(iXlRow, 5, medalTableEntry.Bronze);
                excelsheet.SetCellValue(iXlRow, 6, medalTableEntry.MedalCount);
            }

            return iXlRow;
        }
    }
}
