using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export.OfficeExporter;
using Xunit;

namespace ChampionSeries.Tests.Export
{
    /// <summary> Office-Exporter: the Word export of a contest's starters. </summary>
    public class OfficeExporterTests
    {
        [Fact]
        public void WordExportWritesOneLinePerStarter()
        {
            using (var cs = new ExportChampionship())
            using (var exporter = new OfficeExporter())
            {
                exporter.SetType(OfficeExporter.TYPE_CONTESTS);
                string file = Path.Combine(cs.Dir, "starter.doc");
                // what WordExport_Click hands on after the contest and the file are chosen: the
                // lines of the title and starter boxes
                new ExportGenerator().GenerateWordModeContest(new List<Contest> { ContestControl.Get(ExportChampionship.CON_ID) }, exporter, file,
                    new List<string> { "$WKRegel" }, new List<string> { "$StarterStartNr $StarterNachName" }, new List<string>());

                // the stand-in writes each paragraph mark but the last as \par
                string[] paragraphs = File.ReadAllText(file).TrimEnd('}').Replace(@"\b0 ", "").Replace(@"\b ", "").Split(new[] { @"\par" }, StringSplitOptions.None);
                Assert.Equal(ExportChampionship.Starters.Select(s => $"{s[0]} {s[1]}").OrderBy(p => p),
                    paragraphs.Select(p => p.Trim()).Where(p => ExportChampionship.Starters.Any(s => p.Contains((string)s[1]))).OrderBy(p => p));
            }
        }

        [Fact]
        public void ExcelExportWritesTextAfterACountAsText()
        {
            using (var cs = new ExportChampionship())
            using (var exporter = new OfficeExporter())
            {
                string file = Path.Combine(cs.Dir, "starter.xlsx");
                // a title line with the starter count, then lines with text and the place or the date,
                // and a starter line with text before the start number
                try
                {
                    new ExportGenerator().GenerateExcelModeContest(new List<Contest> { ContestControl.Get(ExportChampionship.CON_ID) }, exporter, file,
                        new List<string> { "Starter: $WKAnzStarter", "Ort: $WKOrt", "Datum: $WKDatum" }, new List<string> { "Nr. $StarterStartNr" }, new List<string>());
                }
                catch (System.ComponentModel.Win32Exception) { } // no program here to open the saved .xlsx
                var back = new SpreadsheetLight.SLDocument(file);
                Assert.Equal(4, back.GetCellValueAsInt32(1, 2));
                Assert.Equal("Ort: ", back.GetCellValueAsString(2, 1));
                Assert.Equal("Nr. ", back.GetCellValueAsString(4, 1));
            }
        }
    }
}
