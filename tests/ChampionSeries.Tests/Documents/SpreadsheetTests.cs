/*
 * Tests the Excel outputs. The result book's pages are written into a SpreadsheetLight document
 * and checked with the Open XML validator. The library Workbook class writes a named sheet that
 * SpreadsheetLight then reads back. Both tests write to a random file in the temp folder and
 * delete it at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ChampionSeries.Tests.Printing;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using de.allalia.Libraries.OfficeExport.Excel;
using SpreadsheetLight;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    /// <summary>
    /// The PrintChampionship fixture is created once and shared by the tests of this class.
    /// </summary>
    public class SpreadsheetTests : IClassFixture<PrintChampionship>
    {
        /// <summary>
        /// A random name on each call keeps repeated or parallel runs from sharing a file.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), "cs-xlsx-" + Path.GetRandomFileName() + ".xlsx");

        /// <summary>
        /// The result book's Excel export (Resultbook.ExportResultbookToExcel): each page writes
        /// its rows on one sheet, the starters with place, name, club and result.
        /// </summary>
        [Fact]
        public void ResultBookExportsStartersToValidXlsx()
        {
            var props = new ResultPrintProperties(true, true, false, true, true, true, true, true, true, int.MaxValue, true, true, true, false, false, false, 0, false, true);
            var book = new ResultbookPrintHandler(props, new List<Contest> { PrintChampionship.LgHerren }, false, null).Resultbook;
            string file = TempFile();
            using (SLDocument sd = new SLDocument())
            {
                int row = 1;
                // The book's pages sit in a private list. Each page's ExportPageToExcel gets the
                // next free row and returns the row to continue at, so the pages follow one
                // another down the sheet.
                foreach (object page in (System.Collections.IEnumerable)typeof(Resultbook).GetField("_lResultbookPages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(book))
                    row = (int)page.GetType().GetMethod("ExportPageToExcel").Invoke(page, new object[] { sd, row });
                sd.SaveAs(file);
            }
            using (SpreadsheetDocument package = SpreadsheetDocument.Open(file, false))
                Assert.Empty(new OpenXmlValidator().Validate(package));

            SLDocument back = new SLDocument(file);
            // Searches column 2 of the first 200 rows for the starter; First throws if no row
            // matches, which fails the test. Column 3 of that row then holds the club and column 5
            // the result.
            int adler = Enumerable.Range(1, 200).First(r => back.GetCellValueAsString(r, 2).Contains("Adler"));
            Assert.Equal("SV Nord", back.GetCellValueAsString(adler, 3));
            Assert.Equal("390", back.GetCellValueAsString(adler, 5));
            File.Delete(file);
        }

        /// <summary>017's Workbook adds a named sheet; Double keeps all its decimals.</summary>
        [Fact]
        public void WorkbookWritesNamedSheet()
        {
            string file = TempFile();
            Workbook workbook = new Workbook();
            workbook.Open();
            Worksheet sheet = workbook.AddWorksheet("Ergebnisse");
            // GetCell takes either a reference such as B3 or a row and a column. B3 is row 3,
            // column 2, as read back below with GetCellValueAsString(3, 2).
            sheet.GetCell("B3").Value = "Meier";
            sheet.GetCell(4, 2).Double = 1234.5678;
            sheet.GetRange(3, 2, 4, 3).SetBorder(System.Drawing.Color.Black, BorderStyle.Thin);
            workbook.SaveAs(file);
            workbook.Dispose();

            SLDocument back = new SLDocument(file);
            Assert.True(back.SelectWorksheet("Ergebnisse"));
            Assert.Equal("Meier", back.GetCellValueAsString(3, 2));
            Assert.Equal(1234.5678, back.GetCellValueAsDouble(4, 2));
            // Assert.Throws demands exactly System.Exception, so asking the reopened file for a
            // missing sheet name must throw that type and not a subclass.
            Assert.Throws<System.Exception>(() => { Workbook w = new Workbook(); w.Open(file); w.GetWorksheet("Fehlt"); });
            File.Delete(file);
        }
    }
}
