/*
 * A result book page that renders itself to PDF graphics, fills a Word document, produces HTML and
 * writes to an Excel worksheet. ExportPageToExcel receives the worksheet row to start at and
 * returns an int, so each page keeps its own row bookkeeping.
 */
using System.Drawing.Printing;

using Syncfusion.DocIO.DLS;
using Syncfusion.Pdf;
using Syncfusion.DocIO;
using Syncfusion.DocToPDFConverter;

using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages;


using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook;
using System.Drawing.Imaging;
using Word = Microsoft.Office.Interop.Word;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages
{
	internal interface IResultBookPage
	{
		void PrintPage(PdfSharp.Drawing.XGraphics gfx);
		void ExportPageToWord(Word.Document wdDocument);
		int ExportPageToExcel(SpreadsheetLight.SLDocument xlWorksheet, int iXlRow);
		void ExportPageToHTML();
	}
}
