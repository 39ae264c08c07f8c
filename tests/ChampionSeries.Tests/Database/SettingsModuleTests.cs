using System;
using System.IO;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Settings;
using Xunit;

namespace ChampionSeries.Tests.Database
{
    /// <summary>
    /// The Settings module (009) on the settings DB made from the shipped set.bkp.
    /// </summary>
    public class SettingsModuleTests
    {
        [Fact]
        public void ConnectCreatesSettingsFileAtNewestVersion()
        {
            // Creating a ModuleContext replaces the shared instance; the old one is put back in
            // finally so other tests keep theirs.
            var before = ModuleContext.Instance;
            using (BehindChecks.NewProjectsFolder(out string dir))
            {
                var module = new ModuleContext();
                try
                {
                    Assert.True(module.Connect());
                    // Connect creates set.csp in the new projects folder.
                    Assert.True(File.Exists(Path.Combine(dir, "set.csp")));
                    Assert.Equal(ModuleContext.NEWEST_SETTINGS_DB_VERSION, module.Settings.GetInt("CSDBVersion"));
                    // GetStringFromQuery returns the count as text.
                    Assert.Equal("17", module.Settings.GetStringFromQuery("SELECT COUNT(*) FROM CS_REGIONS"));
                }
                finally
                {
                    module.Disconnect();
                    // Restored through the private static field, since there is no setter.
                    typeof(ModuleContext).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, before);
                }
            }
        }

        [Fact]
        public void StoresAndReadsValues()
        {
            var settings = BehindChecks.Settings.Settings;
            settings.SetString("TestText", "Wert 'A'");
            Assert.Equal("Wert 'A'", settings.GetString("TestText"));
            Assert.Equal("Vorgabe", settings.GetString("FehltText", "Vorgabe"));
            settings.SetBoolean("TestFlag", true);
            Assert.True(settings.GetBoolean("TestFlag"));
            Assert.Equal(7, settings.GetInt("FehltZahl", 7));
            // With no default given, 7 is still returned: the earlier call with default 7 stored
            // it.
            Assert.Equal(7, settings.GetInt("FehltZahl"));
        }

        [Fact]
        public void StoredMinusOneIsReadBackWithoutANewRow()
        {
            var settings = BehindChecks.Settings.Settings;
            // The first read leaves a row; SetInt must then update that row, so the count below
            // stays 1.
            settings.GetInt("TestMinus");
            settings.SetInt("TestMinus", -1);
            Assert.Equal(-1, settings.GetInt("TestMinus", 5));
            Assert.Equal("1", settings.GetStringFromQuery("SELECT COUNT(*) FROM CS_SETTINGS WHERE param='TestMinus'"));
        }
    }
}
