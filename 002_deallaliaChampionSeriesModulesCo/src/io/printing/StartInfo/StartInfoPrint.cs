/*
 * Prints or previews start notifications, one `StartInfoPage` per member, through a WinForms
 * `PrintDocument` whose `PrintPage` handler draws with PdfSharp's `XGraphics` on an A4-sized
 * surface. `Print` and `Preview` store the page list and reset the sheet counter before printing.
 * The framework then calls `Doc_PrintPage` once per sheet. That handler picks one or two pages
 * from the list and hands each to `PrintPage` together with a vertical band to fill. The five
 * notice lines printed at the bottom of each page are read from settings once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using de.allalia.ChampionSeries.Framework.Objects;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.Framework.Components.Printing;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo
{
    public class StartInfoPrint
    {
        /// <summary>
        /// These constants are used as left x coordinates in points, not as widths, for the columns
        /// of the starts table.
        /// </summary>
        private const int COLUMN_WIDTH_SID = 30;
        private const int COLUMN_WIDTH_DATE = 90;
        private const int COLUMN_WIDTH_TIME = 160;
        private const int COLUMN_WIDTH_CONEST = 220;
        private const int COLUMN_WIDTH_TEAM = 330;
        private const int COLUMN_WIDTH_STANDS = 390;
        private const int COLUMN_WIDTH_LOCATION = 445;

        /// <summary>
        /// When false, two pages share each A4 sheet, one in the top half and one in the bottom
        /// half.
        /// </summary>
        private readonly bool bPrintOnePerPage;

        private PrintDialog pdPrint;
        private PrintDocument pdDoc;

        /// <summary>
        /// `iActualPage` counts sheets, not list entries. In two-per-page mode, sheet n holds list
        /// entries 2n and 2n+1.
        /// </summary>
        private List<StartInfoPage> pageList;
        private int iActualPage;
        private int iPageCount;

        /// <summary>
        /// These are scratch values reused for every table row in `PrintPage`.
        /// </summary>
        private double fTemp = 0;
        private string sTemp = "";

        private readonly string sPre1;
        private readonly string sPre2;
        private readonly string sPre3;
        private readonly string sPre4;
        private readonly string sPre5;
        
        private readonly XFont boldFont = new XFont("Arial", 11, XFontStyle.Bold);
        private readonly XFont tableFont = new XFont("Arial", 9, XFontStyle.Regular);
        private readonly XFont noticeFont = new XFont("Arial", 7, XFontStyle.Regular);

        public StartInfoPrint(bool bPrintOnePerPage)
        {
            InitializeComponent();
            this.bPrintOnePerPage = bPrintOnePerPage;
            // The settings are read only here, so later changes to them need a new instance.
            sPre1 = DBAccess.Settings.GetString("startInfoPrintInfoText1");
            sPre2 = DBAccess.Settings.GetString("startInfoPrintInfoText2");
            sPre3 = DBAccess.Settings.GetString("startInfoPrintInfoText3");
            sPre4 = DBAccess.Settings.GetString("startInfoPrintInfoText4");
            sPre5 = DBAccess.Settings.GetString("startInfoPrintInfoText5");
        }

        private void InitializeComponent()
        {
            this.pdPrint = new PrintDialog();
            this.pdDoc = new PrintDocument();
            this.pdPrint.Document = this.pdDoc;
            this.pdDoc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);
        }

        /// <summary>
        /// Clearing empties the very list object the caller passed to `Print` or `Preview`, not a
        /// copy.
        /// </summary>
        public void Dispose()
        {
            pdPrint?.Dispose();
            pdDoc?.Dispose();
            pageList?.Clear();
            pageList = null;
        }

        /// <summary>
        /// Resetting the counter here lets a print that follows a preview start again from the
        /// first sheet.
        /// </summary>
        public void Print(List<StartInfoPage> pageList)
        {
            this.pageList = pageList;
            iActualPage = 0;
            iPageCount = pageList.Count;
            if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                pdDoc.Print();
            }
        }

        public void Preview(List<StartInfoPage> pageList)
        {
            this.pageList = pageList;
            iActualPage = 0;
            iPageCount = pageList.Count;
            PrintPrevDialog prev = new PrintPrevDialog(pdDoc);
            prev.WindowState = FormWindowState.Maximized;
            // Confirming the preview opens the printer dialog, and the whole document is rendered
            // again from sheet zero.
            if (prev.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                Print(this.pageList);
            }
            prev.Dispose();
        }

        /// <summary>
        /// Page unit is set to points so the `XGraphics` coordinates below match the A4 size in
        /// points.
        /// </summary>
        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {

            Graphics graphics = e.Graphics;
            graphics.PageUnit = GraphicsUnit.Point;
            XGraphics gfx = XGraphics.FromGraphics(graphics, PageSizeConverter.ToSize(PageSize.A4));

            // This resets a counter left past the end back to the first sheet.
            if (iActualPage > iPageCount) iActualPage = 0;

            StartInfoPage siPage;

            // `devide` is half the A4 height, which is about 421 of 842 points. It splits the
            // sheet into two bands.
            int y_end = (int)gfx.PageSize.Height;
            int devide = y_end / 2;
            int y_begin = 20;

            int walkPage = (bPrintOnePerPage) ? iActualPage : (iActualPage * 2);
            // An empty list returns here with `HasMorePages` left false, so nothing is drawn and
            // the job ends.
            if (walkPage >= pageList.Count) return;


            if (bPrintOnePerPage)
            {
                siPage = pageList[iActualPage];
                PrintPage(siPage, gfx, y_begin, devide);
            }
            else
            {
                siPage = pageList[iActualPage * 2];
                PrintPage(siPage, gfx, y_begin, devide);
            }
            
            if (!bPrintOnePerPage)
            {
                // This is the list index of the bottom-half page. If it is past the end, the
                // return leaves `HasMorePages` false and ends the job after the top half.
                walkPage = (bPrintOnePerPage) ? iActualPage : (iActualPage * 2) + 1;
                if (walkPage >= pageList.Count) return;

                int nextPosition = (iActualPage * 2) + 1;
                if (nextPosition < pageList.Count)
                {
                    // The bottom page is shifted down by half a sheet and may use the area down to
                    // the full page height.
                    y_begin = y_begin + devide;
                    siPage = pageList[nextPosition];
                    PrintPage(siPage, gfx, y_begin, y_end);
                }
            }

            // For example, with 5 pages two-per-page: sheet 0 prints entries 0 and 1 and
            // `walkPage` 1 < 4 continues, sheet 1 prints 2 and 3, and sheet 2 prints 4, then
            // returns at the bounds check. With 3 pages one-per-page, sheet 2 gives 2 < 2 false,
            // so the counter resets and printing stops.
            if (walkPage < (iPageCount-1))
            {
                iActualPage++;
                e.HasMorePages = true;
            }
            else
            {
                iActualPage = 0;
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Draws one member's notification inside the band from `y_begin` to `y_end`. It places the
        /// footer and the notice lines relative to the band's end and the header and table relative
        /// to its start. Each start adds a 12-point row, so a long start list can run into the
        /// notice lines.
        /// </summary>
        public void PrintPage(StartInfoPage siPage, XGraphics gfx, int y_begin, int y_end)
        {
            Templates.DrawFooter(gfx, (y_end-50));

            int y = y_begin;
            Templates.DrawHeader(gfx, "Startbenachrichtigung", y_begin);

            y = y + 70;

            gfx.DrawString(siPage.Member.Name, boldFont, Brushes.Black, 30, y);
            gfx.DrawString(siPage.Member.WKP, boldFont, Brushes.Black, 300, y);
            y = y + 15;
            gfx.DrawString(siPage.Member.Club.Label, boldFont, Brushes.Black, 30, y);
            y = y + 23;
            gfx.DrawString("StartNr", boldFont, Brushes.Black, COLUMN_WIDTH_SID, y);
            gfx.DrawString("Datum", boldFont, Brushes.Black, COLUMN_WIDTH_DATE, y);
            gfx.DrawString("Uhrzeit", boldFont, Brushes.Black, COLUMN_WIDTH_TIME, y);
            gfx.DrawString("Disziplin", boldFont, Brushes.Black, COLUMN_WIDTH_CONEST, y);
            gfx.DrawString("Mannsch.", boldFont, Brushes.Black, COLUMN_WIDTH_TEAM, y);
            gfx.DrawString("Stand", boldFont, Brushes.Black, COLUMN_WIDTH_STANDS, y);
            gfx.DrawString("Ort", boldFont, Brushes.Black, COLUMN_WIDTH_LOCATION, y);
            y = y + 16;
            if (siPage.Starts != null)
                foreach (Start2 st2 in siPage.Starts)
                {
                    gfx.DrawString(st2.SID.ToString() ?? "", tableFont, Brushes.Black, COLUMN_WIDTH_SID, y);

					string sInvalidDateOut = null;
                    // A start whose minute and second are both 11 is printed as "FEHLT" instead of
                    // a date.
                    if (st2.StartDate.Minute == 11 && st2.StartDate.Second == 11)
                    {
                        sInvalidDateOut = "FEHLT";
                    }
                    else
                    {
                        sInvalidDateOut = st2.StartDate.ToShortDateString();
                    }
                    gfx.DrawString(sInvalidDateOut, tableFont, Brushes.Black, COLUMN_WIDTH_DATE, y);
                    gfx.DrawString(st2.Time, tableFont, Brushes.Black, COLUMN_WIDTH_TIME, y);
                    gfx.DrawString(st2.Contest.Code + " " + st2.Contest.Discipline.PrintLabel, tableFont, Brushes.Black, COLUMN_WIDTH_CONEST, y);

                    // A negative team ID means no team, shown as "-".
                    if (st2.TeamID >= 0)
                    {
                        sTemp = st2.TeamNo.ToString() + " (" + st2.TeamID.ToString() + ")";
                    }
                    else
                    {
                        sTemp = "-";
                    }
                    // This centres the team text on x = 360 (330 + 30) by subtracting half its
                    // measured width.
                    fTemp = (gfx.MeasureString(sTemp, tableFont).Width) / 2;
                    gfx.DrawString(sTemp, tableFont, Brushes.Black, (COLUMN_WIDTH_TEAM - fTemp + 30), y);

                    // The stand text is right-aligned so that it ends at x = 417. A null stand
                    // draws as empty text.
                    fTemp = gfx.MeasureString(st2.Stand ?? "", tableFont).Width;
                    gfx.DrawString(st2.Stand ?? "", tableFont, Brushes.Black, 417 - fTemp, y);
                
                    gfx.DrawString(st2.Location, tableFont, Brushes.Black, COLUMN_WIDTH_LOCATION, y);
                    y = y + 12;
                }

            // The five notice lines start 100 points above the band end and sit 11 points apart.
            // The last one lands at `y_end - 56`, just above the footer drawn at `y_end - 50`.
            y = y_end - 100;

            gfx.DrawString(sPre1, noticeFont, Brushes.Black, COLUMN_WIDTH_SID, y);
            y += 11;
            gfx.DrawString(sPre2, noticeFont, Brushes.Black, COLUMN_WIDTH_SID, y);
            y += 11;
            gfx.DrawString(sPre3, noticeFont, Brushes.Black, COLUMN_WIDTH_SID, y);
            y += 11;
            gfx.DrawString(sPre4, noticeFont, Brushes.Black, COLUMN_WIDTH_SID, y);
            y += 11;
            gfx.DrawString(sPre5, noticeFont, Brushes.Black, COLUMN_WIDTH_SID, y); 
            
        }

    }
}
