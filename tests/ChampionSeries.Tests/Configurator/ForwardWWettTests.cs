using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ChampionSeries.Tests.Export;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.retransmission;
using LicenceHost = de.allalia.Framework.Licence.LicenceHost;
using de.allalia.Framework.Licence.Data;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary> s_9 forward in the WWett LVM format, as ForwardPanel.ExportWWettLVM drives the handler. </summary>
    [Collection("Configurator")]
    public class ForwardWWettTests
    {
        [Fact]
        public void WWettLvm_SingleFileHoldsTheForwardedStarters()
        {
            // The property is read only for what its getter does; the value is discarded.
            _ = BehindChecks.Settings;
            using (var cs = new ExportChampionship())
            using (var owner = new Form())
            {
                ModuleContext.Instance.Init();
                LicenceHost.CurrentLicence.LicenceType = LicenceType.BSSB_KK;
                LicenceHost.CurrentLicence.Numbers = new List<string> { "10" };
                // Adler (SID 1) and Conrad (SID 3) go on to the DBU, the others stay
                DBAccess.Connection.Execute("UPDATE CS_STARTS SET forwardTo = " + (int)ForwardLevel.DBU + " WHERE SID IN (1, 3)");

                // ExportPath is the championship's own fresh folder, so no WWett file can be there
                // before the export.
                var handler = new WWettRetransmissionHandler { WWettType = WWETT_TYPE.WM_LVM, ExportPath = cs.Dir };
                Assert.False(handler.FilesExist("0"));
                handler.Export(owner, new List<Contest> { ContestControl.Get(ExportChampionship.CON_ID) });

                Assert.True(File.Exists(handler.FilenameTeam));
                // The single file is read as tab-separated Windows-1252 text. Columns 1, 6 and 8
                // carry the name, the result and the number compared below.
                string[][] lines = File.ReadAllLines(handler.FilenameSinlge, Encoding.GetEncoding(1252)).Select(l => l.Split('\t')).ToArray();
                // Only SIDs 1 and 3 were set to forward to the DBU, so exactly their two lines are
                // expected. Sorting makes the check independent of the order the handler writes
                // them.
                Assert.Equal(new[] { "Adler 371 0000010010001", "Conrad 380 0000010010002" },
                    lines.Select(f => f[1].Trim() + " " + f[6].Trim() + " " + f[8]).OrderBy(x => x));
            }
        }
    }
}
