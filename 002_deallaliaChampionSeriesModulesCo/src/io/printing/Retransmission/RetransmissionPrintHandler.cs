/*
 * Builds a retransmission list document from selected contests, either as a PDF file or through a
 * PrintDocument. PrintPDF first calls CreateBookPages, which queries starters, teams and
 * retransmission messages for each contest and fills three row lists. PrintDocument_BeginPrint
 * then resets the page counters and counts the contents pages from those rows. Pages follow in
 * this order: contents pages, one description page, result pages of 42 rows and, optionally,
 * manual planning pages. The row lists are only appended to, so a second run on the same instance
 * adds to the rows of the first.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.Framework.Licence;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Retransmission
{
    public class RetransmissionPrintHandler
    {
        /// <summary>
        /// With no parent set, falls back to the first open application form and keeps it for later
        /// calls; the form is the owner of the progress monitor and of the no-data message box.
        /// </summary>
        public Form ParentForm {
            get {
                if (_parentForm == null) {
                    _parentForm = Application.OpenForms[0];
                }
                return _parentForm;
            }
            set {
                _parentForm = value;
            }
        }

        #region Members

        /// <summary>
        /// Its BeginPrint and PrintPage events are wired in the constructor, so a print job through
        /// it follows the same page layout as the PDF path.
        /// </summary>
        private readonly PrintDocument printDocument = new PrintDocument();

        /// <summary>
        /// Rows for the result pages. For each contest with data there is a title, a divider, one
        /// row per starter and a blank row, then two rows per team and a blank row when teams
        /// exist.
        /// </summary>
        private readonly ArrayList alPrintRows = new ArrayList();
        /// <summary>
        /// Rows for the manual planning pages: for each contest with messages a title, a divider,
        /// one notice row per such starter and a blank row; it holds a single "---" row if no
        /// starter had a message.
        /// </summary>
        private readonly List<IPrintRow> retransMsgList = new List<IPrintRow>();
        /// <summary>
        /// Rows for starters whose renouncement value exceeds the licence type; they are appended
        /// after the message rows on the planning pages.
        /// </summary>
        private readonly List<IPrintRow> renounceList = new List<IPrintRow>();
        private readonly RetransmissionPrint retransmissionPrint = new RetransmissionPrint();
        
        private List<Contest> listContests;
        private readonly ResultPrintProperties _printProperties;

        /// <summary>
        /// Zero-based index of the page being built, shared by the PDF loop and the PrintPage
        /// handler and reset by PrintDocument_BeginPrint.
        /// </summary>
        private int actualPage;
        /// <summary>
        /// Counts pages printed in a page-range job; it steps actualPage forward from FromPage.
        /// </summary>
        private int pagesPrinted;
        /// <summary>
        /// Number of table-of-contents pages placed first; zero when contents are not requested.
        /// </summary>
        private int iContentPageCount;
        private readonly int iDescriptionPages = 1;
        /// <summary>
        /// Result rows per result page; the result page count is the row count divided by this,
        /// rounded up.
        /// </summary>
        private const int iRowsPerPage = 42;
        
        private int iDocCount;
        private Form _parentForm;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the print options and subscribes the handlers. BeginPrint must run before
        /// PrintPage because it sets the counters and the content page count that PrintPage reads.
        /// </summary>
        public RetransmissionPrintHandler(ResultPrintProperties printProps)
        {
            this._printProperties = printProps;
            printDocument.PrintPage += PrintDocument_PrintPage;
            printDocument.BeginPrint += PrintDocument_BeginPrint;
        }

        #endregion

        #region Implementation

        #region PDF-printing

        /// <summary>
        /// Builds the row lists, asks for a target path only when sOptionalPath is null, and writes
        /// every page to a PDF at that path. A cancelled dialog or a failed CreateBookPages returns
        /// without writing anything.
        /// </summary>
        public void PrintPDF(List<Contest> lContests, string sOptionalPath, bool bOpenDocument)
        {
            listContests = lContests;

            DialogResult result = DialogResult.OK;
            string sPath = sOptionalPath;

            // Returns before any dialog when no contest is selected or no rows were found;
            // CreateBookPages has already shown the alert.
            if (!CreateBookPages())
            {
                return;
            }

            // With a given path the dialog is skipped and result stays OK.
            if (sPath == null)
            {
                SaveFileDialog sfd = new SaveFileDialog
                {
                    FileName = "Weitermeldungsliste",
                    DefaultExt = "pdf",
                    Filter = "PDF-Dateien (*.pdf)|*.pdf",
                    InitialDirectory =
                        Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                };
                result = sfd.ShowDialog();
                sPath = sfd.FileName;
            }

            if (result == DialogResult.OK)
            {
                PdfDocument pdf = new PdfDocument(sPath);
                pdf.Info.Creator = "ChampionShot, www.shooting-results.example";
                pdf.Info.CreationDate = DateTime.Now;
                // Called directly with null arguments because it reads neither. It has to follow
                // CreateBookPages, since the content page count is computed from alPrintRows.
                PrintDocument_BeginPrint(null, null);
                // Seeds the loop bound so the first pass runs; the real count is set inside the
                // loop.
                iDocCount = 1;
                // Contest names used in the previous outline entry, so a contest that continues
                // onto the next page is not listed again.
                List<string> lastContestList = new List<string>();
                while (actualPage < iDocCount)
                {
                    PdfPage page = pdf.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    XGraphics xGraphics = XGraphics.FromPdfPage(page);

                    // Seitenanzahl des Dokuments und der kompletten Wettkampfergebnisse berechnen
                    iDocCount = (alPrintRows.Count / iRowsPerPage) + iDescriptionPages + iContentPageCount;
                    // Example: 100 rows give 100 / 42 = 2 full pages, plus one for the remainder
                    // of 16; with one contents page and the description page, iDocCount is 5.
                    if (alPrintRows.Count % iRowsPerPage > 0)
                    {
                        iDocCount++;
                    }

                    // Indices 0 to iContentPageCount - 1 are contents pages, and each one is added
                    // to the outline under the same title.
                    if (iContentPageCount > 0 && actualPage < iContentPageCount)
                    {
                        Templates.DrawHeader(xGraphics, "Weitermeldungsliste");
                        Templates.DrawFooter(xGraphics);
                        retransmissionPrint.BuildContentPage(actualPage, xGraphics);
                        pdf.Outlines.Add("Inhaltsverzeichnis", page);
                    }
                    else if (actualPage < iDescriptionPages + iContentPageCount)
                    {

                        // The single page after the contents is the description page, drawn
                        // without a page number.
                        Templates.DrawHeader(xGraphics, "Weitermeldungsliste");
                        Templates.DrawFooter(xGraphics);
                        retransmissionPrint.BuildDescriptionPage(xGraphics);
                        pdf.Outlines.Add("Erläuterungen", page);
                    }
                    else
                    {

                        List<string> contestList;
                        
                        Templates.DrawHeader(xGraphics, "Weitermeldungsliste");
                        // Page numbers skip the contents pages. With two contents pages, index 3
                        // shows page 2, because the description page counts as page 1.
                        Templates.DrawFooterWithPageNumber(xGraphics, (actualPage + 1 - iContentPageCount).ToString());


                        // The index passed leaves out the contents pages but counts the
                        // description page, so the first result page receives 1; the names it
                        // returns feed the outline.
                        contestList = retransmissionPrint.BuildResultbookPage(actualPage - iContentPageCount, xGraphics, alPrintRows);

                        string sContestOutlines = "";

                        // Example: a previous entry of [A, B] and a page with [B, C] leaves [C]. A
                        // page holding only a continued contest gets no entry and keeps the
                        // previous list.
                        foreach (string sTemp in lastContestList)
                        {
                            contestList.Remove(sTemp);
                        }
                        
                        foreach (string sContest in contestList)
                        {
                            sContestOutlines += sContest + ", ";
                        }

                        if (sContestOutlines.Length > 0)
                        {
                            // Strips the trailing comma and space from the joined names.
                            pdf.Outlines.Add(sContestOutlines.Substring(0, sContestOutlines.Length - 2), page);
                            lastContestList = contestList;
                        }

                    }
                    actualPage++;
                }

                //Manaualplanungsseiten erstellen
                if (_printProperties.PrintManualPlaningPage)
                {
                    // Set after the first planning page gets its outline entry, so the later
                    // planning pages get none.
                    bool bManualPlaning = false;
                    // Renouncement rows follow the message rows on the same planning pages.
                    retransMsgList.AddRange(renounceList);
                    for (int listIndex = 0; listIndex < retransMsgList.Count; )
                    {
                        int iNumberOfElements;

                        // Takes up to 31 rows per page, so 70 rows give pages of 31, 31 and 8,
                        // with the last page holding whatever remains.
                        if (listIndex + 31 >= retransMsgList.Count)
                        {
                            iNumberOfElements = retransMsgList.Count - listIndex;
                        }
                        else
                        {
                            iNumberOfElements = 31;
                        }
                        
                        PdfPage page = pdf.AddPage();
                        page.Size = PdfSharp.PageSize.A4;
                        XGraphics xGraphics = XGraphics.FromPdfPage(page);

                        Templates.DrawHeader(xGraphics, "Weitermeldungsliste");
                        // Shows actualPage before it is incremented, which equals the number of
                        // pages already written.
                        Templates.DrawFooterWithPageNumber(xGraphics, actualPage.ToString());
                        retransmissionPrint.BuildManualPlaningPage(retransMsgList.GetRange(listIndex, iNumberOfElements), xGraphics);
                        // Advancing by the chunk size ends the loop exactly at the end of the
                        // list, so GetRange stays in bounds.
                        listIndex += iNumberOfElements;
                        actualPage++;
                        if (!bManualPlaning)
                        {
                            pdf.Outlines.Add("Weitermeldungsnotizen", page);
                            bManualPlaning = true;
                        }
                    }
                }
                
                // Wenn das Dokument nicht leer ist wird es im PDF-Viewer geöffnet.
                if (pdf.PageCount != 0)
                {
                    // Close saves the document to the path given to the PdfDocument constructor.
                    pdf.Close();
                    if (bOpenDocument)
                    {
                        Process.Start(sPath);
                    }
                }
                else
                {
                    // Eine Seite hinzufügen, da der PDFSharp Fehler beim Speichern ohne Seiten wirft
                    PdfPage page = pdf.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    pdf.Close();
                    MessageBox.Show(ParentForm, "Es konnten keine Daten für den Ausdruck gefunden werden!",
                                    "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion
        #endregion

        #region Event handlers
        /// <summary>
        /// Draws one page per call. It checks a requested page range, picks contents, description
        /// or result content for actualPage, and tells the printer whether more pages follow. The
        /// graphics unit is set to points so that the A4 coordinates match those of the PDF path.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graphics = e.Graphics;

            graphics.PageUnit = GraphicsUnit.Point;

            XGraphics gfx = XGraphics.FromGraphics(graphics, PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4));

            // Seitenanzahl des Dokuments und der kompletten Wettkampfergebnisse berechnen
            iDocCount = (alPrintRows.Count / iRowsPerPage) + iDescriptionPages + iContentPageCount;
           
            if (alPrintRows.Count % iRowsPerPage > 0)
            {
                iDocCount++;
            }

            Templates.DrawHeader(gfx, "Ergebnisheft");

            // Auswahl des Druckbereichs bei nur einem Pdruckvorgang
            int iFromPage = e.PageSettings.PrinterSettings.FromPage;
            int iToPage = e.PageSettings.PrinterSettings.ToPage;
            // Only a SomePages range uses FromPage and ToPage; otherwise actualPage simply
            // advances from the value set in BeginPrint.
            bool bPrintFromToPageMode = e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages;

            if (bPrintFromToPageMode)
            {
                // A ToPage beyond the document, or a FromPage of 0, shows an alert and cancels the
                // whole job.
                if (iToPage > iDocCount || iFromPage == 0)
                {
                    string sMessage=null;      
                    if (iToPage > iDocCount)         // seite anzahl zu hoch
                    {
                        sMessage = "Seite " + iToPage + " kann nicht gedruckt werden,\n" + "es existieren nur " +
                                   iDocCount + " Seiten.";
                    }
                    else if (iFromPage == 0)
                    {
                        sMessage = "Seite 0 existiert nicht.";
                    }

                    ModuleContext.Instance.MessageBoxes.ShowAlert("Falsche Eingabe:\n" + sMessage);
                    e.Cancel = true;
                    return;
                }
                // FromPage is one-based and actualPage zero-based. pagesPrinted steps forward on
                // each call, so FromPage 3 prints indices 2, 3 and onward.
                actualPage = iFromPage - 1 + pagesPrinted++;
            }
            // Content pages
            if (iContentPageCount > 0 && actualPage < iContentPageCount)
            {
                Templates.DrawFooter(gfx);
                retransmissionPrint.BuildContentPage(actualPage, gfx);
            }
            // Desctiption page
            else if (actualPage < iContentPageCount + iDescriptionPages)
            {
                // Unlike the PDF path, the description page carries page number 1 here.
                Templates.DrawFooterWithPageNumber(gfx, (actualPage + 1 - iContentPageCount).ToString());
                retransmissionPrint.BuildDescriptionPage(gfx);
            }
            // Result pages
            else
            {
                Templates.DrawFooterWithPageNumber(gfx, (actualPage + 1 - iContentPageCount).ToString());
                retransmissionPrint.BuildResultbookPage(actualPage - iContentPageCount, gfx, alPrintRows);
            }

            actualPage++;
            // The job ends after the page with index iToPage - 1, which is page number iToPage, or
            // after the last page. The range is then reset to all pages for the next job.
            if ((bPrintFromToPageMode && actualPage == iToPage) || actualPage == iDocCount)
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

        #region add contest 

        /// <summary>
        /// Fills alPrintRows, retransMsgList and renounceList from the database for every selected
        /// contest while a progress monitor counts two steps per contest. Returns false after an
        /// alert when no contest is selected or no contest had starters or teams.
        /// </summary>
        private bool CreateBookPages()
        {
            if (listContests.Count <= 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurde kein Wettkampf ausgewählt!");
                return false;
            }
            Monitor progress = new Monitor();
            progress.Init("Druckinhalte werden erstellt...", listContests.Count * 2, ParentForm);
            progress.Show();
            progress.Refresh();
            // Only for association "RSB" with a licence type below 2 do a blank row, a heading and
            // a divider open the renouncement list; otherwise the list gets no heading.
            if (LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0 && (int)LicenceHost.CurrentLicence.LicenceType < 2){
                renounceList.Add(new BlankRow());
                renounceList.Add(new TextRow("Teilnahmeverzicht"));
                renounceList.Add(new DividerRow());
            }
            foreach (Contest contest in listContests)
            {
                List<Starter2> listStarter = DB_Starter.GetStartsByContest4RetransmissionList(
                    contest.CON_ID, LicenceHost.CurrentLicence.IsSYROVAN && ContestControl.IsHalfSchedule(contest));
                List<Team> listTeams = DB_Teams.GetTeamsOrderedByResult(contest.CON_ID, false, true, false, false, true,
                                                                        LicenceHost.CurrentLicence.IsSYROVAN &&
                                                                        ContestControl.IsHalfSchedule(contest));

                // Contests without starters and teams add no rows, but both progress steps are
                // still taken so the monitor reaches its maximum.
                if (listStarter.Count == 0 && listTeams.Count == 0)
                {
                    listStarter.Clear();
                    progress.PerformStep();
                    progress.PerformStep();
                    continue;
                }

                alPrintRows.Add(new ContestTitleRow(contest));
                alPrintRows.Add(new DividerRow());
                
                foreach (Starter2 starter in listStarter)
                {
                    alPrintRows.Add(new RetransmissionStarterRow(starter));
                    // Compares both values as ints, so a starter is listed only when the
                    // renouncement is strictly greater than the licence type.
                    if ((int)starter.Renouncement > (int)LicenceHost.CurrentLicence.LicenceType)
                    {
                        string contestString = starter.Contest.Code + "   " + starter.Name + "   " +
                                  "Teilnahmeverzicht " + starter.Renouncement.ToString();

                        renounceList.Add(new TextRow(contestString));
                    }
                }
                
                alPrintRows.Add(new BlankRow());
                progress.PerformStep();
                if (listTeams.Count > 0)
                {
                    foreach (Team team in listTeams)
                    {
                        alPrintRows.Add(new RetransmissionTeamRow(team));
                        alPrintRows.Add(new RetransmissionTeamStarterRow(team));
                    }
                    alPrintRows.Add(new BlankRow());
                }
                progress.PerformStep();
                
                // The contest title is added only before its first starter with a message, so
                // contests without messages add nothing to the planning list.
                bool titleAdded = false;
                foreach (Starter2 starter in listStarter)
                {
                    string sRtmMsg = DB_Forward.GetRtmMsg(starter.SID);
                    if (sRtmMsg.Trim().Length > 0)
                    {

                        if (!titleAdded)
                        {
                            retransMsgList.Add(new ContestTitleRow(contest));
                            retransMsgList.Add(new DividerRow());
                            titleAdded = true;
                        }

                        starter.PlanningReason = sRtmMsg;

                        retransMsgList.Add(new RetransmissionNoticeRow(starter)); 
                    }
                }

                if (titleAdded)
                {
                    retransMsgList.Add(new BlankRow());
                }
            }
            // A placeholder so the planning pages are not empty when no starter had a message.
            if (retransMsgList.Count == 0)
            {
                retransMsgList.Add(new TextRow("---"));
            }
            // A count of exactly 3 means only the heading rows were added, so a placeholder shows
            // that no starter renounced.
            if (renounceList.Count == 3)
            {
                renounceList.Add(new TextRow("---"));
            }

            progress.Dispose();

            // The list is empty only when every contest had neither starters nor teams, since any
            // other contest adds at least its title rows.
            if (alPrintRows.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurden keine Ergebnisse gefunden,\n" +
                                                              "es kann kein Ergebnisheft gedruckt werden!");
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Resets both page counters. When contents are requested it counts the contents pages from
        /// alPrintRows, passing the description-page option through to BuildContentPageArray.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            actualPage = 0;
            pagesPrinted = 0;
            if (_printProperties.PrintContent)
            {
                iContentPageCount = retransmissionPrint.BuildContentPageArray(alPrintRows,
                                                                             _printProperties.PrintDescriptionPage, true);
            }
            else
            {
                iContentPageCount = 0;
            }

        }
    }
}
