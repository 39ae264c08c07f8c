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
    }
}
