/*
 * Result-book page type whose every member throws NotSupportedException, so any caller that prints
 * or exports it gets that exception.
 */
using System;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using PdfSharp.Drawing;
using SpreadsheetLight;
using Word = Microsoft.Office.Interop.Word;

#nullable enable
namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages {
    /// <summary>
    /// No fields or constructor; the type only satisfies IResultBookPage.
    /// </summary>
    internal class ResultbookStatisticPage : IResultBookPage {
        public void PrintPage(XGraphics gfx) {
            throw new NotSupportedException();
        }

        public void ExportPageToWord(Word.Document wdDocument) {
            throw new NotSupportedException();
        }

        public int ExportPageToExcel(SLDocument SLDocument, int iXlRow) {
            throw new NotSupportedException();
        }

        public void ExportPageToHTML() {
            throw new NotSupportedException();
        }
    }
}
