/*
 * Tests the report file that CSExportHandler writes for the open championship. The test sets
 * ChampionshipControl.Instance to a project over the temporary database and writes the report. It
 * unpacks the report's single zip entry as a SQLite database and counts the starts of contest 1110
 * in it.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db.vm;
using de.allalia.Framework.Database;
using Xunit;

namespace ChampionSeries.Tests.Export
{
    public class CSExportTests
    {
        [Fact]
        public void ReportFileHoldsTheChampionshipWithItsStarts()
        {
            using (var cs = new ExportChampionship())
            {
                // the open championship, as OpenConfigurator sets it
                PropertyInfo instance = typeof(ChampionshipControl).GetProperty("Instance");
                instance.SetValue(null, new ChampionshipControl(new CSProject { DBFilename = cs.File, Location = cs.Dir }));
                try
                {
                    string report = Path.Combine(cs.Dir, "bericht.vm6");
                    new CSExportHandler().CreateReport(report);

                    string copy = Path.Combine(cs.Dir, "copy.dbf");
                    using (ZipArchive zip = ZipFile.OpenRead(report))
                        zip.Entries.Single().ExtractToFile(copy);
                    Connection con = new DataAdapter().Open(Constants.DbType.SQLITE, copy, null);
                    Assert.Equal(ExportChampionship.Starters.Length, con.GetInt("SELECT count(*) FROM CS_STARTS WHERE CON_ID=" + ExportChampionship.CON_ID));
                    con.Close();
                }
                finally
                {
                    // Clearing Instance in finally keeps the static championship from leaking into
                    // other tests, even when an assertion fails.
                    instance.SetValue(null, null);
                }
            }
        }
    }
}
