/*
 * Tests the per-run CSV export for two contests. An internal export class is created by reflection
 * and writes one file per contest and run into the championship folder. Each file is read as code
 * page 1252, and the first five fields of each line are compared with the starters of that run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using de.allalia.ChampionSeries.Modules.Configurator;
using Xunit;

namespace ChampionSeries.Tests.Export
{
    public class DisagExportTests
    {
        [Fact]
        public void CsvPerRunListsEachStarterOfTheRunWithStartNumber()
        {
            using (var cs = new ExportChampionship())
            {
                // a second contest with a run at the first contest's last start time
                cs.AddSecondContest();
                // DISAGExportDialog.Export hands the chosen contests and folder to DisagCsvExport
                Type t = typeof(ModuleContext).Assembly.GetType("de.allalia.ChampionSeries.Modules.Configurator.io.export.DISAG.DisagCsvExport");
                // Passing true lets Activator use a non-public constructor.
                object export = Activator.CreateInstance(t, true);
                t.GetMethod("Export").Invoke(export, new object[] { new List<int> { ExportChampionship.CON_ID, ExportChampionship.CON_ID2 }, null, cs.Dir, false });

                foreach (var run in ExportChampionship.Starters.GroupBy(s => (string)s[6]))
                {
                    // The file name is the contest's number plus the run's time without the colon,
                    // so 09:00 gives 1.10.10_Durchgang0900.csv.
                    string file = Path.Combine(cs.Dir, "1.10.10_Durchgang" + run.Key.Replace(":", "") + ".csv");
                    string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(1252));
                    Assert.StartsWith("InterneID;Name;Vorname;", lines[0]);
                    Assert.Equal(run.Select(s => $"{s[0]};{s[1]};{s[2]};1980;{(s[3].Equals(1001) ? "SV Nord" : "SG Süd")}"),
                        lines.Skip(1).Select(l => string.Join(";", l.Split(';').Take(5))));
                }
                // The second contest also has a 10:00 run but gets its own file holding only its
                // two starters, so runs of different contests are not merged.
                string[] second = File.ReadAllLines(Path.Combine(cs.Dir, "2.10.10_Durchgang1000.csv"), Encoding.GetEncoding(1252));
                Assert.Equal(new[] { "5;Pistole5;Paul;1980;SV Nord", "6;Pistole6;Paul;1980;SV Nord" },
                    second.Skip(1).Select(l => string.Join(";", l.Split(';').Take(5))));
            }
        }
    }
}
