/*
 * Wraps a MedalsTablePrint as a result book page. Printing adds the result book header and a
 * numbered footer, then lets the wrapped object draw its page 0, and Word and Excel export go to
 * that same page 0. HTML export adds nothing.
 */
using PdfSharp.Drawing;
using SpreadsheetLight;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.MedalsTable;
using Word = Microsoft.Office.Interop.Word;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages
{
    class ResultbookMedalsTablePage : IResultBookPage
    {
        private readonly MedalsTablePrint medalsTablePrint;

        private readonly int pageNumber;

        public ResultbookMedalsTablePage(MedalsTablePrint mtp, int iPageNumber)
        {
            medalsTablePrint = mtp;
            pageNumber = iPageNumber;
        }

        public void PrintPage(XGraphics gfx)
        {
            Templates.DrawHeader(gfx, "Ergebnisheft");
            Templates.DrawFooterWithPageNumber(gfx, $"{pageNumber}");
            medalsTablePrint.BuildMedalStatisticPage(0, gfx);
        }

        public void ExportPageToWord(Word.Document wdDocument)
        {
            medalsTablePrint.ExportMedalStatisticPageToWord(0, wdDocument);
        }

        public int ExportPageToExcel(SLDocument xlWorksheet, int iXlRow)
        {
            // Passes on the row returned by the medals table export, so the caller continues from
            // there.
            return medalsTablePrint.ExportMedalStatisticPageToExcel(xlWorksheet, iXlRow);
        }

        public void ExportPageToHTML()
        {
            return;
        }
    }
}
