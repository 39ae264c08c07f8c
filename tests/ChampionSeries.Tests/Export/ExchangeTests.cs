/*
 * Round-trips starts through the forward file. A source championship with four starters exports
 * contest 1110 into a temporary folder as 1001.cscom, and the zip's single entry is extracted. An
 * empty second championship then joins that file through the import dialog, and its starts must
 * carry the same WKP values. The host is restored and the folder removed in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.export;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.exchange.import;
using LicenceHost = de.allalia.Framework.Licence.LicenceHost;
using de.allalia.Framework.Modules;
using Xunit;
using ChampionSeries.Tests.Fixture;

namespace ChampionSeries.Tests.Export
{
    /// <summary> The forward file (.cscom) written from one championship and joined into another. </summary>
    public class ExchangeTests
    {
        [Fact]
        public void ExportedCscomImportedBringsTheSameStarts()
        {
            // A GUID-named folder outside both championships' folders survives the source's
            // Dispose, which deletes only its own folder.
            string exchange = Path.Combine(Path.GetTempPath(), "cs_xch_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(exchange);
            // The previous host is saved so that finally can restore it for other tests.
            IModuleHost host = ModuleContext.Instance?.Host;
            try
            {
                using (var source = new ExportChampionship())
                {
                    ModuleContext.Instance.Host = new TestHost();
                    LicenceHost.CurrentLicence.Numbers = new List<string> { "10" };
                    LicenceHost.CurrentLicence.Name = "Kreis Nord";
                    LicenceHost.CurrentLicence.Licensee = "Sportleiter";
                    var export = new ExportHandler(ModuleContext.Instance.Host.Form)
                    {
                        Contests = new List<Contest> { ContestControl.Get(ExportChampionship.CON_ID) },
                        ExportPath = exchange
                    };
                    // FilesExist must report false for the empty folder before Export writes into
                    // it.
                    Assert.False(export.FilesExist("01"));
                    Assert.True(export.Export());
                    using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(exchange, "1001.cscom")))
                        zip.Entries.Single().ExtractToFile(Path.Combine(exchange, "retransm.tmp"));
                }
                string forwarded = Path.Combine(exchange, "retransm.tmp");

                // The source has been disposed, closing its connection, so DBAccess.Connection now
                // belongs to this empty championship.
                using (var target = new ExportChampionship(false))
                using (var handler = new ImportHandler(ImportModes.JOIN_DB))
                {
                    // The licence numbers are set again after the target's constructor, which
                    // calls TestLicence.Use, has run.
                    LicenceHost.CurrentLicence.Numbers = new List<string> { "10" };
                    handler.ImportDataSource.Config = new ExternCSConfig { DBFile = forwarded, DBTitle = "Weitermeldung", ErrorParent = ModuleContext.Instance.Host.Form };
                    using (var dialog = new ImportDialog(handler))
                    {
                        Assert.True(dialog.OpenSource());
                        dialog.RunImport();
                    }
                    // Both lists are sorted, so the check compares the WKP values regardless of
                    // row order.
                    Assert.Equal(ExportChampionship.Starters.Select(s => (string)s[4]).OrderBy(w => w),
                        DBAccess.Connection.GetDataTable("SELECT WKP FROM CS_STARTS WHERE CON_ID=" + ExportChampionship.CON_ID).Rows
                            .Cast<System.Data.DataRow>().Select(r => (string)r[0]).OrderBy(w => w));
                }
            }
            finally
            {
                ModuleContext.Instance.Host = host;
                // Errors from deleting the folder are ignored, so a locked file cannot fail an
                // otherwise passing test.
                try { Directory.Delete(exchange, true); } catch (IOException) { }
            }
        }

    }
}
