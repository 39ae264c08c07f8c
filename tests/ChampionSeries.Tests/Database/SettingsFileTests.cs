using System.Drawing;
using System.IO;
using ChampionSeries.Tests.Fixture;
using de.allalia.Libraries.Properties;
using Xunit;

namespace ChampionSeries.Tests.Database
{
    /// <summary>
    /// The shipped settings file: LoadConfig stores every row, then refuses the file (no valid
    /// signature), so the program stops there; the fixture goes on behind that check.
    /// </summary>
    public class SettingsFileTests
    {
        [Fact]
        public void ShippedSettingsFileIsStoredThenRefused()
        {
            BehindChecks.Start();
            Assert.Equal(BehindChecks.VERIFY_FAILED, BehindChecks.CheckFailure?.Message);
            Assert.Equal("ChampionShot", ApplicationProperties.Get(BehindChecks.P + "Application.Name"));
            Assert.IsAssignableFrom<Image>(ApplicationProperties.Get(BehindChecks.P + "Application.Logo"));
            Assert.Equal("", ApplicationProperties.Get(BehindChecks.P + "Framework.Licence.Modulus"));
            Assert.True(File.Exists(ApplicationProperties.GetPath(BehindChecks.P + "Modules.Configurator.Pathes.Projects") + "\\set.bkp"));
        }
    }
}
