/*
 * Builds and prints a "Weitermeldung" report through a WinForms PrintDocument. CreateBookPages
 * builds a flat list of print rows once: a title, a heading per club, a heading per discipline
 * with its starter rows, and a separate list of starters with no KM start. Preview and Print both
 * call it before handing the document to a dialog. BeginPrint resets the page counters. Each
 * PrintPage event then draws the header and footer, works out how many rows fit and prints that
 * slice of the list.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Licence;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.VMReport
{
    public class VMRetransmission
    {
        #region Fields

        /// <summary>
        /// Filled by CreateBookPages and read by PrintPage. PrintPage can insert BlankRows into it,
        /// which moves the indices of all later rows.
        /// </summary>
        private List<IPrintRow> alPrintRows;

        /// <summary>
        /// Zero-based index of the page being drawn; pagesPrinted counts the pages already drawn in
        /// a page-range job.
        /// </summary>
        private int actualPage;
        private int pagesPrinted;

        /// <summary>
        /// Vertical step per row in page units. The body starts at y 115, and 70 units are kept
        /// free at the bottom for the footer.
        /// </summary>
        private const int ROW_HEIGHT = 18;
        private readonly Font f14Bold = new Font("Microsoft Sans Serif", 14, FontStyle.Bold);
        private readonly Font f12Bold = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
        private readonly Font f10 = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
        private readonly Font f09Regular = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
        private readonly Font f09Bold = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

        private readonly PrintDocument printDocument = new PrintDocument();

        #endregion

        #region Construction

        public VMRetransmission()
        {
            printDocument.PrintPage += PrintDocument_PrintPage;
            printDocument.BeginPrint += PrintDocument_BeginPrint;
        }

        /// <summary>
        /// Releases the five fonts and empties and drops the cached row list.
        /// </summary>
        public void Dispose()
        {
            f10.Dispose();
            f09Regular.Dispose();
            f09Bold.Dispose();
            f12Bold.Dispose();
            f14Bold.Dispose();

            if (alPrintRows != null)
                alPrintRows.Clear();

            alPrintRows = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true at once if rows already exist. It returns false after an alert when no
        /// discipline is in use. Otherwise it shows a monitor sized disciplines × licence numbers,
        /// with one step per discipline visited.
        /// </summary>
        public bool CreateBookPages()
        {
            if (alPrintRows != null && alPrintRows.Count > 0)
                return true;

            alPrintRows = new List<IPrintRow>();

            var discipline = DB_Starter.GetUsedDisciplines();
            // Club headings are added only when the licence holds more than one number.
            var clubs = LicenceHost.CurrentLicence.Numbers;

            if (discipline.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(ChampionshipControl.Configurator, "Es wurden keine Starter gefunden, es kann keine Weitermeldung gedruckt werden!");
                return false;
            }

            Monitor mon = new Monitor();
            mon.Init("Druckinhalte werden erstellt...", discipline.Count * clubs.Count, ChampionshipControl.Configurator);
            mon.Show();
            mon.Refresh();

            // The title includes the CS_Title setting when it is set, otherwise it reads just
            // "Weitermeldung".
            string sTitle = DBAccess.Settings.GetString("CS_Title");
            if (!string.IsNullOrEmpty(sTitle))
                alPrintRows.Add(new TitleRow("Weitermeldung zur " + sTitle));
            else
                alPrintRows.Add(new TitleRow("Weitermeldung"));

            alPrintRows.Add(new BlankRow());
            alPrintRows.Add(new BlankRow());

            foreach (string club in clubs)
            {
                // Clubs without starters are skipped entirely, so their monitor steps are not
                // performed.
                if (DB_Starter.CountClubStarter(club) == 0)
                    continue;

                if (clubs.Count > 1)
                {
                    alPrintRows.Add(new SubtitleRow(DB_Clubs.GetClubName(club)));
                    alPrintRows.Add(new DividerRow());
                    alPrintRows.Add(new BlankRow());
                }

                foreach (var dsz in discipline)
                {
                    var starts = DB_Starter.GetStartsByDiscipline(dsz);

                    // A discipline with no starts gets no heading; the monitor is still stepped so
                    // progress advances.
                    if (starts.Count == 0)
                    {
                        starts.Clear();
                        mon.PerformStep();
                        continue;
                    }

                    alPrintRows.Add(new DisciplineRow(DisciplineControl.Get(dsz)));
                    alPrintRows.Add(new DividerRow());

                    foreach (var start in starts)
                    {
                        alPrintRows.Add(new VMReportStarterRow(start));
                    }

                    alPrintRows.Add(new BlankRow());

                    // Starters without a KM start are listed after the main list under their own
                    // text row and blank line.
                    var nkm = DB_Starter.GetStartsByDiscipline_NoKM(dsz);
                    if (nkm.Count > 0)
                    {
                        alPrintRows.Add(new TextRow("Kein Start bei KM:"));
                        foreach (var start in nkm)
                        {
                            alPrintRows.Add(new VMReportStarterRow(start));
                        }
                        alPrintRows.Add(new BlankRow());
                    }

                    mon.PerformStep();
                }
            }

            mon.Finish();
            return true;
        }

        /// <summary>
        /// Has an event-handler signature. It builds the rows, then shows a maximized preview owned
        /// by the configurator window and disposes it afterwards.
        /// </summary>
        public void Preview(object sender, EventArgs e)
        {
            if (!CreateBookPages())
                return;

            var previewDlg = new PrintPreviewDialog();
            previewDlg.Document = printDocument;
            previewDlg.WindowState = FormWindowState.Maximized;
            previewDlg.ShowDialog(ChampionshipControl.Configurator);
            previewDlg.Dispose();
        }

        /// <summary>
        /// The dialog lets the user pick a page range, and printing starts only on OK.
        /// </summary>
        public void Print()
        {
            if (!CreateBookPages())
                return;

            var dlg = new PrintDialog();
            dlg.Document = printDocument;
            dlg.AllowSomePages = true;

            if (dlg.ShowDialog(ChampionshipControl.Configurator) == DialogResult.OK)
            {
                printDocument.Print();
            }

            dlg.Dispose();
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // A page-range job starts at FromPage-1 (zero-based): pages 3–5 give actualPage 2.
            // Otherwise it starts at 0.
            actualPage = printDocument.PrinterSettings.PrintRange == PrintRange.SomePages ? printDocument.PrinterSettings.FromPage - 1 : 0;
            pagesPrinted = 0;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Templates.DrawHeaderLine(e, 100);

            var title = ChampionshipControl.Instance.ProjectInfo.Title;
            var titleSize = e.Graphics.MeasureString(title, f10);
            var fontHeight = titleSize.Height;

            e.Graphics.DrawString(title, f10, Brushes.Black, 30, 100 - fontHeight);

            // Pads page numbers below 10 with an extra space, giving "Seite  7" against "Seite
            // 12".
            var sPage = "Seite ";
            if (actualPage + 1 < 10)
                sPage += " ";

            sPage += (actualPage + 1).ToString();
            titleSize = e.Graphics.MeasureString(sPage, f10);
            fontHeight = titleSize.Height;

            titleSize = e.Graphics.MeasureString(sPage, f10);
            var fontWidth = titleSize.Width;

            e.Graphics.DrawString(sPage, f10, Brushes.Black,
                                  e.Graphics.VisibleClipBounds.Width - 55 - fontWidth, 100 - fontHeight);

            Templates.DrawFooterWithLine(e);

            var y = 115;

            // Rows per page use integer division: page height 1169 gives (1169-70-115)/18 = 54.
            // maxPage rounds up, so 120 rows give 2 full pages plus a remainder of 12, which makes
            // 3. maxPage follows the current row count, which grows when blanks are inserted.
            var rows = (e.PageBounds.Height - 70 - y) / ROW_HEIGHT;
            var maxPage = alPrintRows.Count / rows;

            if (alPrintRows.Count % rows > 0)
                maxPage++;

            // yMin is taken from actualPage, which BeginPrint already sets to the first requested
            // page of a "some pages" job.
            var yMin = actualPage * rows;
            var firstPrintPage = e.PageSettings.PrinterSettings.FromPage;
            var lastPrintPage = e.PageSettings.PrinterSettings.ToPage;
            var printRangeIsSome = e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages;

            if (printRangeIsSome)
            {
                // A range ending past the last page, or starting at page 0, raises an alert and
                // cancels the job.
                if (lastPrintPage > maxPage || firstPrintPage == 0)
                {
                    string message = null;

                    if (lastPrintPage > maxPage)
                    {
                        message = "Seite " + lastPrintPage + " kann nicht gedruckt werden,\n" +
                                  "es existieren lediglich " + maxPage + " Seiten.";
                    }
                    else if (firstPrintPage == 0)
                    {
                        message = "Seite 0 existiert nicht.";
                    }

                    ModuleContext.Instance.MessageBoxes.ShowAlert(ChampionshipControl.Configurator, "Falsche Eingabe:\n" + message);
                    e.Cancel = true;
                    return;
                }
                // Gives the same value yMin was taken from, because actualPage is also incremented
                // after each page. For pages 3–5, the third call yields 2+2 = 4.
                actualPage = firstPrintPage - 1 + pagesPrinted;
                pagesPrinted++;
            }


            var point = new Point(40, y);

            for (var i = yMin; i < yMin + rows; i++)
            {
                if (i >= alPrintRows.Count)
                    break;

                // A blank row at the top of a page is skipped without moving y down, so pages do
                // not start with a gap.
                if (i == yMin && alPrintRows[i] is BlankRow)
                {
                    // nix
                }
                else if ((i > yMin + rows - 1 - 2) && alPrintRows[i] is DisciplineRow)
                {
                    while (i < yMin + rows)
                        alPrintRows.Insert(i++, new BlankRow());

                    break;
                }
                else
                {
                    Font fnt;

                    // The font is chosen by row type: title 14 bold, subtitle 12 bold, text 10,
                    // discipline heading 9 bold, and every other row 9 regular.
                    if (alPrintRows[i] is TitleRow)
                        fnt = f14Bold;
                    else if (alPrintRows[i] is SubtitleRow)
                        fnt = f12Bold;
                    else if (alPrintRows[i] is TextRow)
                        fnt = f10;
                    else if (alPrintRows[i] is DisciplineRow)
                        fnt = f09Bold;
                    else
                        fnt = f09Regular;

                    alPrintRows[i].Print(e, fnt, point);

                    point.Y += ROW_HEIGHT;
                }
            }

            actualPage++;

            // && binds before ||, so printing stops at the end of the requested range or at the
            // last page. PrintRange is reset to AllPages so the next job through this document
            // does not reuse the range.
            if (printRangeIsSome && actualPage == lastPrintPage || actualPage == maxPage)
            {
                e.HasMorePages = false;
                e.PageSettings.PrinterSettings.PrintRange = PrintRange.AllPages;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        #endregion
    }
}
