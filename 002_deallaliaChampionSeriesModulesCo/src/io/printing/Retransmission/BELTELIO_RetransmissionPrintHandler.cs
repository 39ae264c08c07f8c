/*
 * Builds a retransmission list of team and single-starter rows for the selected contests, then
 * renders it either into a PDF file or through a WinForms print and preview pipeline.
 * CreateBookPages reloads the shared row list from the database, and PrintDocument_BeginPrint
 * resets the page counters and works out how many table-of-contents pages come first. Both output
 * paths then draw the contents pages first and the result pages after them, at 42 rows per page.
 * The row list and the page counters are fields shared by every call, so rows must be built, then
 * counters reset, and only then can pages be drawn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.retransmission;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Components.Printing;
using PdfSharp;
using PdfSharp.Pdf;
using DividerRow = de.allalia.ChampionSeries.Modules.Configurator.data.printobjects.DividerRow;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Retransmission
{
    public class BELTELIO_RetransmissionPrintHandler
    {
        #region Properties

        /// <summary>
        /// Used by PrintDoc and PrintPreview only; the constructor attaches the BeginPrint and
        /// PrintPage handlers to it.
        /// </summary>
        private readonly PrintDocument printDocument = new PrintDocument();
        private readonly ResultPrintProperties printProperties;
        /// <summary>
        /// Filled by CreateBookPages, which clears it first, and read by BuildContentPageArray and
        /// BuildResultbookPage when drawing.
        /// </summary>
        private readonly List<IPrintRow> alPrintRows = new();

        private readonly BELTELIO_RetransmissionPrint retransmissionPrint = new();
        private List<Contest> contestList;
        /// <summary>
        /// Zero-based index over the whole document, with contents pages first; pagesPrinted counts
        /// pages already emitted inside a printer page range.
        /// </summary>
        private int actualPage;
        private int pagesPrinted;
        private int iContentPageCount;
        /// <summary>
        /// Total page count: contents pages plus the number of row pages, rounded up.
        /// </summary>
        private int iDocCount;

        /// <summary>
        /// Divisor for the page-count arithmetic in both the PDF and printer paths.
        /// </summary>
        private readonly int iRowsPerPage = 42;
        private Form _parentForm;

        public Form ParentForm
        {
            // The first open form is looked up once and cached, so later reads return the same
            // form until the setter replaces it.
            get
            {
                if (_parentForm == null)
                {
                    _parentForm = Application.OpenForms[0];
                }
                return _parentForm;
            }
            set => _parentForm = value;
        }

        /// <summary>
        /// Controls number formatting in CreateBookPages: RLP keeps only the part of a WKP number
        /// after its first five characters, while any other value zero-pads the club and person
        /// parts.
        /// </summary>
        public BELTELIORetransmissionHandler.LVType LvType { get; set; }

        #endregion
        public BELTELIO_RetransmissionPrintHandler(ResultPrintProperties printProps)
        {
            printProperties = printProps;

            printDocument.PrintPage += PrintDocument_PrintPage;
            printDocument.BeginPrint += PrintDocument_BeginPrint;
        }

        #region Handling

        /// <summary>
        /// Writes the list to a PDF file. When sOptionalPath is null, a save dialog supplies the
        /// path and may cancel; otherwise the given path is used with no prompt.
        /// </summary>
        public void PrintPDF(List<Contest> lContests, string sOptionalPath, bool bOpenDocument)
        {
            contestList = lContests;

            var result = DialogResult.OK;
            var filename = sOptionalPath;

            if (!CreateBookPages())
            {
                return;
            }

            if (filename == null)
            {
                var saveFileDialog1 = new SaveFileDialog
                {
                    FileName = "Weitermeldungsliste",
                    DefaultExt = "pdf",
                    Filter = "PDF-Dateien (*.pdf)|*.pdf",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                };
                result = saveFileDialog1.ShowDialog();
                filename = saveFileDialog1.FileName;

            }

            if (result == DialogResult.OK)
            {
                var doc = new PdfDocument(filename);
                doc.Info.Creator = "ChampionShot, www.shooting-results.example";
                doc.Info.CreationDate = DateTime.Now;

                // The PrintDocument does not run on this path, so its BeginPrint handler is called
                // directly to reset the counters and compute the contents pages; it ignores both
                // arguments.
                PrintDocument_BeginPrint(null, null);

                // Starting at 1 makes the loop run at least once; the real total is recomputed
                // inside. Example: 100 rows and 1 contents page give 100/42 = 2, plus 1 = 3, and
                // the remainder 16 adds one more page, so 4 pages.
                iDocCount = 1;
                List<Contest> discsOnPage = new();
                List<Contest> discsOnLastPage = new();

                while (actualPage < iDocCount)
                {
                    var page = doc.AddPage();
                    page.Size = PageSize.A4;
                    var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);

                    iDocCount = alPrintRows.Count / iRowsPerPage + iContentPageCount;
                    if (alPrintRows.Count % iRowsPerPage > 0)
                    {
                        iDocCount++;
                    }

                    // Contents pages take the first iContentPageCount indexes; each one gets an
                    // outline entry with the same title.
                    if (iContentPageCount > 0 && actualPage < iContentPageCount)
                    {
                        Templates.DrawHeader_BELTELIO_Retrans(gfx, "Weitermeldungsliste");
                        Templates.DrawFooter(gfx);
                        retransmissionPrint.BuildContentPage(actualPage, gfx);
                        doc.Outlines.Add("Inhaltsverzeichnis", page);
                    }
                    else
                    {
                        Templates.DrawHeader_BELTELIO_Retrans(gfx, "Weitermeldungsliste");
                        Templates.DrawFooterWithPageNumber(gfx, (actualPage + 1 - iContentPageCount).ToString());
                        // The index is shifted so that result pages count from zero, and the
                        // printed page number starts at 1 after the contents pages.
                        discsOnPage = retransmissionPrint.BuildResultbookPage(actualPage - iContentPageCount, gfx, alPrintRows);

                        // Contests already named on the previous page are dropped, so a contest
                        // that runs over several pages gets a bookmark only where it starts. When
                        // nothing new remains, discsOnLastPage keeps its old set, which still
                        // holds the contest that is running on.
                        foreach (Contest contest in discsOnLastPage)
                        {
                            discsOnPage.Remove(contest);
                        }

                        if (discsOnPage.Count > 0)
                        {
                            string outlineEntry = string.Join(",", discsOnPage.Select(c => c.Code).ToList());
                            doc.Outlines.Add(outlineEntry, page);
                            discsOnLastPage = discsOnPage;
                        }
                    }

                    actualPage++;
                }
                
                // Close the document
                if (doc.PageCount > 0)
                {
                    doc.Close();

                    if (bOpenDocument)
                    {
                        // Opens the saved file only after Close has written it.
                        Process.Start(filename);
                    }
                }
                else
                {
                    var page = doc.AddPage();
                    page.Size = PageSize.A4;

                    doc.Close();
                    MessageBox.Show(ParentForm, "Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the rows and shows a print dialog that allows page ranges; Print then raises
        /// BeginPrint once and PrintPage for each page.
        /// </summary>
        public void PrintDoc(List<Contest> lContests)
        {
            contestList = lContests;

            // Selber gelayoutete Seiten werden schon im BeginPrint erzeugt
            if (CreateBookPages())
            {
                var dialog = new PrintDialog
                {
                    Document = printDocument,
                    AllowSomePages = true
                };

                var result = dialog.ShowDialog(ParentForm);

                if (result == DialogResult.OK)
                {
                    printDocument.Print();
                }

                dialog.Dispose();
            }
        }

        /// <summary>
        /// The preview renders through the same PrintDocument; confirming it calls PrintDoc, which
        /// rebuilds the rows from the database again before printing.
        /// </summary>
        public void PrintPreview(List<Contest> lContests)
        {

            contestList = lContests;

            // Selber gelayoutete Seiten werden schon im BeginPrint erzeugt
            if (CreateBookPages())
            {
                var previewDialog = new PrintPrevDialog(printDocument)
                {
                    WindowState = FormWindowState.Maximized
                };


                var result = previewDialog.ShowDialog(ModuleContext.Instance.Host.Form);

                if (result == DialogResult.OK)
                {
                    PrintDoc(contestList);
                }

                previewDialog.Dispose();
            }
        }

        #endregion

        #region EventHandles

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            // GDI drawing is switched to points and wrapped in an A4-sized XGraphics, so the page
            // builders draw the same way for the printer and for PDF.
            g.PageUnit = GraphicsUnit.Point;
            var gfx = PdfSharp.Drawing.XGraphics.FromGraphics(g, PdfSharp.PageSizeConverter.ToSize(PageSize.A4));

            // Same page-count formula as the PDF path, recomputed on every page.
            iDocCount = alPrintRows.Count / iRowsPerPage + iContentPageCount;
            if (alPrintRows.Count % iRowsPerPage > 0)
            {
                iDocCount++;
            }

            Templates.DrawHeader(gfx, "Ergebnisheft");

            var iFromPage = e.PageSettings.PrinterSettings.FromPage;
            var iToPage = e.PageSettings.PrinterSettings.ToPage;

            // prüfen, ob gesamtes Dokument gedruckt wird oder nur Seiten aus dem Druckdialog
            var somePageCheck = e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages;
            if (somePageCheck)
            {
                // A range that ends past the last page or starts at page 0 cancels the whole job
                // after an alert.
                if (iToPage > iDocCount || iFromPage == 0)
                {
                    string message = null;
                    if (iToPage > iDocCount)
                    {
                        message = "Seite " + iToPage + " kann nicht gedruckt werden,\nes existieren nur " +
                                  iDocCount + " Seiten.";
                    }
                    else if (iFromPage == 0)
                    {
                        message = "Seite 0 existiert nicht.";
                    }

                    ModuleContext.Instance.MessageBoxes.ShowAlert("Falsche Eingabe:\n" + message);

                    e.Cancel = true;
                    return;
                }

                // Maps the requested range onto page indexes; the post-increment moves one page on
                // each call. Example: FromPage 3 gives index 2 on the first call and index 3 on
                // the second.
                actualPage = iFromPage - 1 + pagesPrinted++;
            }

            if (iContentPageCount > 0 && actualPage < iContentPageCount)
            {
                Templates.DrawFooter(gfx);
                retransmissionPrint.BuildContentPage(actualPage, gfx);
            }
            else
            {
                Templates.DrawFooterWithPageNumber(gfx, (actualPage + 1 - iContentPageCount).ToString());
                retransmissionPrint.BuildResultbookPage(actualPage - iContentPageCount, gfx, alPrintRows);
            }

            actualPage++;

            // After the increment, actualPage equals the one-based number of the page just drawn.
            // Example: with ToPage 4, drawing index 3 makes it 4, so printing stops.
            if ((somePageCheck && (actualPage == iToPage)) || (actualPage == iDocCount))
            {
                e.HasMorePages = false;


                // The range is reset so the next job prints all pages unless the user picks a
                // range again.
                e.PageSettings.PrinterSettings.PrintRange = PrintRange.AllPages;
            }
            else
            {
                e.HasMorePages = true;
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false with an alert when no contest is selected or no rows come out. For each
        /// contest it loads ranked starters, assigns places and reformats WKP numbers, checks the
        /// forwarding block rules, loads teams, then adds a team block and a singles block. The
        /// monitor is sized for two steps per contest.
        /// </summary>
        private bool CreateBookPages()
        {
            if (contestList.Count <= 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurde kein Wettkampf ausgewählt!");
                return false;
            }

            alPrintRows.Clear();

            var monitor = new Monitor();
            monitor.Init("Druckinhalte werden erstellt...", contestList.Count * 2, ParentForm);
            monitor.Show();
            monitor.Refresh();

            List<ClassMapping> classMappings = ClassMapping.GetMappings();

            foreach (Contest contest in contestList)
            {
                List<DisciplineRename> disRenList = DisciplineRename.GetMappings();

                List<Starter2> starterList =
                    DB_Starter.GetStartsOrderedByResult(contest.CON_ID, true, true, true, true, true, true, false, false, false);
                int place = 1;

                foreach (Starter2 starter in starterList)
                {
                    // Disqualified starters, zero results and NZQ2 starters get place 0 and do not
                    // use up a place. Example: ok, disqualified, ok gives places 1, 0, 2.
                    if (starter.Disqualification || starter.Result == 0 || starter.NZQ2)
                    {
                        starter.Place = 0;
                    }
                    else
                    {
                        starter.Place = place;
                        place++;
                    }

                    // WKPNr must have at least five characters, or Substring throws. Outside RLP,
                    // "12345678" becomes "012345" plus "0000678", that is "0123450000678". The
                    // starter objects are changed in place, and the singles rows show these
                    // values.
                    if (LvType == BELTELIORetransmissionHandler.LVType.RLP)
                    {
                        starter.WKPNr = starter.WKPNr.Substring(5);
                    }
                    else
                    {
                        string wkpNumberStr = starter.WKPNr.Substring(5);
                        while (wkpNumberStr.Length < 7)
                        {
                            wkpNumberStr = "0" + wkpNumberStr;
                        }
                        starter.WKPNr = starter.WKPNr.Substring(0, 5).PadLeft(6, '0') + wkpNumberStr;
                    }
                }

                
                bool forbidden = false;
                //Check if contest is blocked for forwarding
                List<TeamForwardRule> teamForbRules = DB_Forward.GetTeamForwardRules();
                foreach (TeamForwardRule teamForbRule in teamForbRules)
                {
                    // The rule text with every '*' removed is used as a code prefix. Example:
                    // "LG*" blocks "LG10", and a blocked contest prints no team block.
                    if (contest.Code.StartsWith(teamForbRule.ForbiddenContest.Replace("*", "")))
                    {
                        forbidden = true;
                        break;
                    }
                }

                List<Team> teamList;
                if (!forbidden)
                {
                    teamList = DB_Teams.GetTeamsOrderedByResult(contest.CON_ID, false, true, true, false, true, false);

                }
                else
                {
                    teamList = new List<Team>();
                }

                // A contest with no starters and no teams is skipped, but both monitor steps are
                // still taken so the progress total stays right.
                if (starterList.Count == 0 && teamList.Count == 0)
                {
                    starterList.Clear();
                    monitor.PerformStep();
                    monitor.PerformStep();
                    continue;
                }

                if (teamList.Count > 0)
                {
                    string displayCode = contest.Code;

                    // The first rename whose original text occurs in the code wins, and every
                    // occurrence of that text is replaced.
                    foreach (DisciplineRename disRen in disRenList)
                    {
                        if (contest.Code.Contains(disRen.OriginalDiscipline))
                        {
                            displayCode = contest.Code.Replace(disRen.OriginalDiscipline, disRen.ChangedDiscipline);
                            break;
                        }
                    }

                    alPrintRows.Add(new ContestTitleRow(contest, displayCode, "Mannschaft"));
                    alPrintRows.Add(new DividerRow());

                    // Team places run on in list order with no exclusions, unlike starter places.
                    place = 1;
                    foreach (Team team in teamList)
                    {
                        team.Place = place;
                        team.ValuationType = DB_Disciplines.GetValuationType(team.Contest.DIS_ID);

                        BELTELIOTeam beltelioTeam = new(team) { ClubNumber = team.Club.VID.ToString() };

                        // Outside RLP, the club number is left-padded to six digits. Example: VID
                        // 1234 becomes "001234".
                        if (LvType != BELTELIORetransmissionHandler.LVType.RLP)
                        {
                            while (beltelioTeam.ClubNumber.Length < 6)
                            {
                                beltelioTeam.ClubNumber = "0" + beltelioTeam.ClubNumber;
                            }
                        }
                        place++;
                        alPrintRows.Add(new BELTELIO_RetransmissionTeamRow(beltelioTeam));

                        foreach (Starter2 starter in team.Starter)
                        {
                            BELTELIO_RetransmissionTeamStarterRow teamStarter = new()
                            {
                                Name = starter.Name,
                                Retransmit = starter.Retransmission,
                                Birth = starter.Birthdate,
                                WKP = starter.WKPNr,
                                ClassCode = null
                            };

                            // Valuation types 200 and 300 show the result with one decimal; any
                            // other type uses default formatting.
                            if (((int)team.ValuationType == 200) || ((int)team.ValuationType == 300))
                            {
                                teamStarter.Result = starter.Result.ToString("F1");
                            }
                            else
                            {
                                teamStarter.Result = starter.Result.ToString();
                            }

                            // Outside RLP, the team starter's number is built from the team's
                            // padded club number plus the seven-digit person part, not from the
                            // starter's own first five characters.
                            if (LvType == BELTELIORetransmissionHandler.LVType.RLP)
                            {
                                teamStarter.WKP = starter.WKPNr.Substring(5);
                            }
                            else
                            {
                                string wkpNumberStr = starter.WKPNr.Substring(5);
                                while (wkpNumberStr.Length < 7)
                                {
                                    wkpNumberStr = "0" + wkpNumberStr;
                                }
                                teamStarter.WKP = beltelioTeam.ClubNumber + wkpNumberStr;
                            }

                            // There is no break, so the last mapping that matches the class code
                            // wins; with no match, the contest code is used as the class code.
                            foreach (ClassMapping clMapping in classMappings)
                            {
                                if (clMapping.OriginalClass.CompareTo(starter.Contest.Class.Code) == 0)
                                {
                                    teamStarter.ClassCode = clMapping.MappedClass;
                                }
                            }

                            if (teamStarter.ClassCode == null)
                            {
                                teamStarter.ClassCode = starter.Contest.Code;
                            }

                            alPrintRows.Add(teamStarter);
                        }

                    }
                    alPrintRows.Add(new BlankRow());
                }

                // First progress step after the team block; the second follows the singles block.
                monitor.PerformStep();

                //Generate entry for singles
                string discCode = contest.Code;
                disRenList = DisciplineRename.GetMappings();

                foreach (DisciplineRename disRen in disRenList)
                {
                    if (contest.Code.Contains(disRen.OriginalDiscipline))
                    {
                        discCode = contest.Code.Replace(disRen.OriginalDiscipline, disRen.ChangedDiscipline);
                        break;
                    }
                }

                alPrintRows.Add(new ContestTitleRow(contest, discCode, ""));
                alPrintRows.Add(new DividerRow());

                foreach (Starter2 starter in starterList)
                {
                    alPrintRows.Add(new BELTELIO_RetransmissionStarterRow(starter));
                }

                alPrintRows.Add(new BlankRow());
                monitor.PerformStep();
            }

            monitor.Dispose();

            // Reached empty only when every contest was skipped.
            if (alPrintRows.Count == 0)
            {
              ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurden keine Ergebnisse gefunden,\nes kann kein Ergebnisheft gedruckt werden!");
              return false;
            }

            return true;
        }

        /// <summary>
        /// Called by the PrintDocument when a job starts and directly by PrintPDF. It resets both
        /// page counters, and BuildContentPageArray returns how many contents pages the current
        /// rows need only when PrintContent is set.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {

            actualPage = 0;
            pagesPrinted = 0;

            if (printProperties.PrintContent)
            {
                iContentPageCount = retransmissionPrint.BuildContentPageArray(alPrintRows);
            }
            else
            {
                iContentPageCount = 0;
            }
        }

        #endregion
    }
}
