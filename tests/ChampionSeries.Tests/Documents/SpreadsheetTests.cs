using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using de.allalia.Libraries.OfficeExport.Excel;
using SpreadsheetLight;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    public class SpreadsheetTests
    {
        private static string TempFile() => Path.Combine(Path.GetTempPath(), "cs-xlsx-" + Path.GetRandomFileName() + ".xlsx");

        /// <summary>The result book and office export write cells as ExportPageToExcel does and save an .xlsx.</summary>
        [Fact]
        public void CellsRoundTripThroughValidXlsx()
        {
            string file = TempFile();
            using (SLDocument sd = new SLDocument())
            {
                SLStyle bold = sd.CreateStyle();
                bold.Font.Bold = true;
                sd.SetCellValue(1, 1, "Verein Ä");
                sd.SetCellStyle(1, 1, bold);
                sd.SetCellValue(2, 1, 42);
                sd.SetCellValue(2, 2, 387.5m);
                sd.SetCellValue(2, 3, new System.DateTime(2026, 5, 1));
                sd.AutoFitColumn(1);
                sd.SaveAs(file);
            }
            using (SpreadsheetDocument package = SpreadsheetDocument.Open(file, false))
                Assert.Empty(new OpenXmlValidator().Validate(package));

            SLDocument back = new SLDocument(file);
            Assert.Equal("Verein Ä", back.GetCellValueAsString(1, 1));
            Assert.Equal(42, back.GetCellValueAsInt32(2, 1));
            Assert.Equal(387.5, back.GetCellValueAsDouble(2, 2));
            Assert.Equal(new System.DateTime(2026, 5, 1).ToOADate(), back.GetCellValueAsDouble(2, 3));
            File.Delete(file);
        }

        /// <summary>017's Workbook adds a named sheet; Double keeps two decimals.</summary>
        [Fact]
        public void WorkbookWritesNamedSheet()
        {
            string file = TempFile();
            Workbook workbook = new Workbook();
            workbook.Open();
            Worksheet sheet = workbook.AddWorksheet("Ergebnisse");
            sheet.GetCell("B3").Value = "Meier";
            sheet.GetCell(4, 2).Double = 1234.5678;
            sheet.GetRange(3, 2, 4, 3).SetBorder(System.Drawing.Color.Black, BorderStyle.Thin);
            workbook.SaveAs(file);
            workbook.Dispose();

            SLDocument back = new SLDocument(file);
            Assert.True(back.SelectWorksheet("Ergebnisse"));
            Assert.Equal("Meier", back.GetCellValueAsString(3, 2));
            Assert.Equal(1234.57, back.GetCellValueAsDouble(4, 2));
            Assert.Throws<System.Exception>(() => { Workbook w = new Workbook(); w.Open(file); w.GetWorksheet("Fehlt"); });
            File.Delete(file);
        }
    }
}
