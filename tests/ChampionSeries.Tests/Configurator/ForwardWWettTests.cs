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
    /// <summary> s_9 forward in the WWett LVM and BELTELIO formats, as ForwardPanel.ExportWWettLVM and ExportBELTELIOFormat drive the handlers. </summary>
    [Collection("Configurator")]
    public class ForwardWWettTests
    {
        [Fact]
        public void WWettLvm_SingleFileHoldsTheForwardedStarters()
        {
            _ = BehindChecks.Settings;
            using (var cs = new ExportChampionship())
            using (var owner = new Form())
            {
                ModuleContext.Instance.Init();
                LicenceHost.CurrentLicence.LicenceType = LicenceType.BSSB_KK;
                LicenceHost.CurrentLicence.Numbers = new List<string> { "10" };
                // Adler (SID 1) and Conrad (SID 3) go on to the DBU, the others stay
                DBAccess.Connection.Execute("UPDATE CS_STARTS SET forwardTo = " + (int)ForwardLevel.DBU + " WHERE SID IN (1, 3)");

                var handler = new WWettRetransmissionHandler { WWettType = WWETT_TYPE.WM_LVM, ExportPath = cs.Dir };
                Assert.False(handler.FilesExist("0"));
                handler.Export(owner, new List<Contest> { ContestControl.Get(ExportChampionship.CON_ID) });

                Assert.True(File.Exists(handler.FilenameTeam));
                string[][] lines = File.ReadAllLines(handler.FilenameSinlge, Encoding.GetEncoding(1252)).Select(l => l.Split('\t')).ToArray();
                Assert.Equal(new[] { "Adler 371 0000010010001", "Conrad 380 0000010010002" },
                    lines.Select(f => f[1].Trim() + " " + f[6].Trim() + " " + f[8]).OrderBy(x => x));
            }
        }

        [Fact]
        public void BeltelioRsb_SingleFileKeepsTheClubNumbersZerosAndMapsOnlyTheContestCode()
        {
            _ = BehindChecks.Settings;
            using (var cs = new ExportChampionship())
            {
                ModuleContext.Instance.Init();
                // Adler (SV Nord, 1001), born 1 October 2010, shoots LG Jugend (1.10.20), which is forwarded as LG Herren (1.10.10)
                DBAccess.Connection.Execute("UPDATE CS_STARTS SET CON_ID = 1120 WHERE SID = 1");
                DBAccess.Connection.Execute("UPDATE CS_PERSONS SET birth = '2010-10-01 00:00:00' WHERE PID = 1");
                DBAccess.Connection.Execute("INSERT INTO CS_CONTESTMAPPING (original_contest, mapped_contest) VALUES ('1.10.20', '1.10.10')");

                var handler = new BELTELIORetransmissionHandler { ExportPath = cs.Dir };
                Assert.False(handler.FilesExist("0"));
                handler.Export(new List<Contest> { ContestControl.Get(ExportChampionship.CON_ID), ContestControl.Get(1120) });

                string[] adler = File.ReadAllLines(handler.FilenameSinlge, Encoding.GetEncoding(1252)).Select(l => l.Split('\t')).Single(f => f[1] == "Adler");
                Assert.Equal(new[] { "1.10.10", "001001", "01.10.2010" }, new[] { adler[0], adler[4], adler[7] });
            }
        }
    }
}
