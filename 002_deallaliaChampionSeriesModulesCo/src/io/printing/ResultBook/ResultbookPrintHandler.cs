/*
 * Outputs a result book built from contests, clubs and print properties as PDF files, to a printer
 * through a PrintDocument, as a print preview, or as Excel, Word or HTML exports. PDF and printer
 * output share the page counter actualPage, which PrintDocument_BeginPrint resets, and both pass
 * each page index to Resultbook.PrintPage. When printing, BeginPrint runs first, then PrintPage
 * runs once per sheet until HasMorePages is false; its first call in a job reads and checks the
 * page range chosen in the print dialog. ExportDoc passes this handler to ExportFormatDialog and
 * then acts on the format last stored through SetExportFormat.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.MedalsTable;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages;
using de.allalia.ChampionSeries.Modules.Configurator.winforms.ModuleGui.ResultBook;
using de.allalia.Framework.Components.Printing;
using de.allalia.Framework.Licence;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using SpreadsheetLight;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using Word = Microsoft.Office.Interop.Word;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook
{
    public class ResultbookPrintHandler : IExportFormatParentInterface
    {
        public Resultbook Resultbook { get; private set; }
        public List<Club> ClubList { get; private set; }
        private readonly PrintDocument printDocument = new PrintDocument();
        private readonly ResultPrintProperties _printProperties;
        /// <summary>
        /// Zero-based index of the next page to draw; shared by PrintPDF and the PrintDocument
        /// handlers.
        /// </summary>
        private int actualPage;
        /// <summary>
        /// Zero-based index of the last page of a chosen print range.
        /// </summary>
        private int maxPrintPage;
        private bool bPrintRange;
        /// <summary>
        /// Set after the first page of a print job, so the range in PrinterSettings is read and
        /// checked only once per job.
        /// </summary>
        private bool bCheckedRange = false;
        private Form _parentForm = null;
        /// <summary>
        /// Format last stored through SetExportFormat; -1 means none has been stored.
        /// </summary>
        private int _iExportFormat = -1;

        public Form ParentForm
        {
            get
            {
                // Without an assigned form, falls back to the first open form of the application
                // and keeps it.
                if (_parentForm == null)
                    _parentForm = Application.OpenForms[0];
                return _parentForm;
            }
            set
            {
                _parentForm = value;
            }
        }
        private List<Contest> ContestList { get; set; }

        /// <summary>
        /// The Resultbook and the print event handlers are set up only when bExportResultBook is
        /// false. PrintPDF, PrintDoc and PrintPreview rely on both, while ExportDoc builds its own
        /// Resultbook.
        /// </summary>
        public ResultbookPrintHandler(ResultPrintProperties printProps, List<Contest> lContests, bool bExportResultBook, List<Club> lClubs)
        {
            ContestList = lContests;
            _printProperties = printProps;
            ClubList = lClubs;
            if (!bExportResultBook)
            {
                this.Resultbook = new Resultbook(_printProperties, ContestList, ClubList);
                ContestList = lContests;
                _printProperties = printProps;
                printDocument.PrintPage += PrintDocument_PrintPage;
                printDocument.BeginPrint += PrintDocument_BeginPrint;
            }
        }

        public void PrintPDF(string sOptionalPath, bool bOpenDocument)
        {
            DialogResult bSaveResult = DialogResult.OK;
            string sPath = sOptionalPath;
            // Without a club list, a caller-supplied path is used as is with an OK result; only a
            // null path opens the save dialog.
            if (this.Resultbook.ClubList == null)
            {
                if (sOptionalPath == null)
                {
                    var saveFileDialog = new SaveFileDialog()
                    {
                        FileName = "Ergebnisheft",
                        DefaultExt = "pdf",
                        Filter = "PDF-Dateien (*.pdf)|*.pdf",
                        InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                    };
                    bSaveResult = saveFileDialog.ShowDialog();
                    sPath = saveFileDialog.FileName;
                }
            }
            else
            {
                // When a club list is set, the multi-PDF dialog is shown and sPath keeps the value
                // passed in; without one it is the folder and file name the dialog stored.
                var MultiPDFDlg = new MultiPDFSaveDialog("MultiPdfFormat-Resultbook", "Ergebnisheft %i - %n",
                                                         "MultiPdfPath-Resultbook", MultiPDFSaveDialog.MultiType.Club);
                bSaveResult = MultiPDFDlg.ShowDialog();
                sPath = sPath ?? db.DBAccess.Settings.GetString("MultiPdfPath-Resultbook", "") + "\\" + db.DBAccess.Settings.GetString("MultiPdfFormat-Resultbook") + ".pdf";
            }
            if (bSaveResult == DialogResult.OK)
            {
                var pdfDocument = new PdfDocument(sPath);
                pdfDocument.Info.Creator = "ChampionShot, www.product-site.example";
                pdfDocument.Info.CreationDate = DateTime.Now;
                PdfPage page;
                XGraphics gfx;
                bool bContentFound = false;
                bool bResultbookFound = false;

                // Called directly so that actualPage starts at 0 for this PDF; its sender and
                // event arguments are not used.
                PrintDocument_BeginPrint(null, null);
                // Each result book page becomes one A5 PDF page. Pages are drawn by index through
                // Resultbook.PrintPage, so actualPage must advance in step with the loop.
                foreach (IResultBookPage ResultBookPage in Resultbook.ResultbookPages)
                {
                    page = pdfDocument.AddPage();
                    page.Size = PageSize.A5;
                    gfx = XGraphics.FromPdfPage(page);
                    Resultbook.PrintPage(actualPage, gfx);
                    actualPage++;
                    // Only the first content page and the first medals page get a bookmark, while
                    // each result page adds all of its own outline titles, each pointing at its
                    // page.
                    if (ResultBookPage is ResultbookContentPage)
                        if (!bContentFound)
                        {
                            pdfDocument.Outlines.Add("Inhaltsverzeichnis", page);
                            bContentFound = true;
                        }
                    if (ResultBookPage is ResultbookMedalsTablePage)
                        if (!bResultbookFound)
                        {
                            pdfDocument.Outlines.Add("Medaillenspiegel", page);
                            bResultbookFound = true;
                        }
                    if (ResultBookPage is ResultbookResultPage result)
                        foreach (var outline in result.PdfOutlines)
                            pdfDocument.Outlines.Add(outline, page);
                }

                // If no pages were drawn, a single blank A5 page is added before closing and the
                // user is told that no data was found.
                if (pdfDocument.PageCount == 0)
                {
                    page = pdfDocument.AddPage();
                    page.Size = PageSize.A5;
                    pdfDocument.Close();
                    MessageBox.Show(ParentForm, "Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    pdfDocument.Close();
                    // Opens the saved file with the program the system associates with it.
                    if (bOpenDocument)
                        Process.Start(sPath);
                }
            }
        }

        public void PrintDoc()
        {
            // AllowSomePages lets the user pick a page range, which PrintDocument_PrintPage reads
            // on the first page of the job.
            var printDialog = new PrintDialog
            {
                Document = printDocument,
                AllowSomePages = true,
            };
            if (printDialog.ShowDialog() == DialogResult.OK)
                printDocument.Print();
            printDialog.Dispose();
        }

        public void PrintPreview()
        {
            var pPreview = new PrintPrevDialog(printDocument)
            {
                WindowState = FormWindowState.Maximized
            };
            // Confirming the preview leads on to the print dialog rather than printing straight
            // away.
            if (pPreview.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                PrintDoc();
            }
            pPreview.Dispose();
        }

        public void ExportDoc()
        {
            var exformdlg = new ExportFormatDialog();
            // Any result other than Abort continues, and the format acted on is whatever
            // SetExportFormat last stored.
            if (exformdlg.ShowExportFormatDialog(this) != DialogResult.Abort)
            {
                if (_iExportFormat != -1)
                {
                    if (_iExportFormat == 2)   //Excel export
                    {
                        // Each file export builds a fresh Resultbook without a club list,
                        // replacing the one built for printing.
                        this.Resultbook = new Resultbook(_printProperties, ContestList, null);
                        this.Resultbook.ExportResultbookToExcel();
                    }
                    else if (_iExportFormat == 1)    //Word Export 9er-Zeilen
                    {
                        this.Resultbook = new Resultbook(_printProperties, ContestList, null);
                        this.Resultbook.ExportResultbookToWord(false);
                    }
                    else if (_iExportFormat == 3)
                    {
                        // Format 3 hands the contests and print properties to the HTML result book
                        // dialog instead of building a Resultbook here.
                        HTMLResultBookDialogNew htmlResultBookDialog = new HTMLResultBookDialogNew(ContestList, this._printProperties);
                        htmlResultBookDialog.ShowDialog(this.ParentForm);
                    }
                    else if (_iExportFormat == 4)
                    {
                        this.Resultbook = new Resultbook(_printProperties, ContestList, null);
                        this.Resultbook.ExportResultbookToWord(true);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a job at page 0 covering the whole book, until a page range is read on the first
        /// PrintPage call.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            actualPage = 0;
            maxPrintPage = Resultbook.PageCount;
            bCheckedRange = false;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            // The graphics unit is set to points and XGraphics is given the A5 size, so drawing
            // uses the same A5 point coordinates as the PDF pages.
            g.PageUnit = GraphicsUnit.Point;
            var gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A5));
            if (!bCheckedRange)
            {
                int startPage = e.PageSettings.PrinterSettings.FromPage;
                int endPage = e.PageSettings.PrinterSettings.ToPage;
                bPrintRange = e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages;
                if (bPrintRange)
                {
                    // A range that ends beyond the last page or starts at 0 cancels the job with
                    // an alert. When both hold, only the end-page message is shown.
                    if ((endPage > Resultbook.PageCount) || startPage == 0)
                    {
                        string t = "";
                        if (endPage > Resultbook.PageCount)
                            t = "Seite " + endPage + " kann nicht gedruckt werden," +
                                $"\nes existieren nur {Resultbook.PageCount} Seiten.";
                        else if (startPage == 0)
                            t = "Seite 0 existiert nicht.";
                        ModuleContext.Instance.MessageBoxes.ShowAlert("Falsche Eingabe:\n" + t);
                        e.Cancel = true;
                        return;
                    }
                    // Converts the one-based dialog range to zero-based indices: pages 3 to 5 give
                    // actualPage 2 and maxPrintPage 4.
                    actualPage = startPage - 1;
                    maxPrintPage = endPage - 1;
                }
            }
            // Once set, this stays until BeginPrint clears it for the next job, so each print job
            // runs the range check on its first page.
            bCheckedRange = true;
            Resultbook.PrintPage(actualPage, gfx);
            actualPage++;

            if (bPrintRange)
            {
                // Continuing the example, after index 4 is drawn actualPage becomes 5, which
                // exceeds maxPrintPage, so the job ends; reaching the book's page count also ends
                // it.
                if (actualPage > maxPrintPage || actualPage == Resultbook.PageCount)
                {
                    e.HasMorePages = false;
                    // Resets the printer settings to all pages once a range job ends.
                    e.PageSettings.PrinterSettings.PrintRange = PrintRange.AllPages;
                }
                else
                {
                    e.HasMorePages = true;
                }
            }
            else
            {
                // Without a range, every page from index 0 to PageCount - 1 is printed.
                if (actualPage < Resultbook.PageCount)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                }
            }
        }

        void IExportFormatParentInterface.SetExportFormat(int formatID)
        {
            _iExportFormat = formatID;
        }
    }
}
