/*
 * Tests settings storage on files derived from the shipped set.bkp. The module context's Connect
 * creates set.csp at the newest version with 17 regions. The Configurator's updater stops at 2001
 * when its next step fails. The tests also check that strings, flags and integers round-trip, with
 * defaults for missing keys. The first two tests work in a fresh projects folder and disconnect in
 * finally; the first restores the static module instance it replaced.
 */
using System;
using System.IO;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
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
            // The current instance is saved so that the finally block can put it back in the
            // static field, leaving the next tests on it.
            var before = ModuleContext.Instance;
            // NewProjectsFolder returns both the folder and a disposable that ends it when the
            // using block closes.
            using (BehindChecks.NewProjectsFolder(out string dir))
            {
                var module = new ModuleContext();
                try
                {
                    // Connect must create set.csp in the projects folder, as the next assertion
                    // checks.
                    Assert.True(module.Connect());
                    Assert.True(File.Exists(Path.Combine(dir, "set.csp")));
                    Assert.Equal(ModuleContext.NEWEST_SETTINGS_DB_VERSION, module.Settings.GetInt("CSDBVersion"));
                    Assert.Equal("17", module.Settings.GetStringFromQuery("SELECT COUNT(*) FROM CS_REGIONS"));
                }
                finally
                {
                    module.Disconnect();
                    typeof(ModuleContext).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, before);
                }
            }
        }

        // the Configurator's settings updater on a file whose step 2002 fails (CS_REGIONS left by an
        // earlier try): it connects, and 2002 stays due instead of 2003 being recorded over it
        [Fact]
        public void ConfiguratorUpdaterStopsAtAFailedStep()
        {
            using (BehindChecks.NewProjectsFolder(out string dir))
            {
                string file = Path.Combine(dir, "set.csp");
                File.Copy(Path.Combine(dir, "set.bkp"), file);
                using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
                {
                    db.Open();
                    // Creating CS_REGIONS in advance makes step 2002's own creation of that table
                    // fail.
                    using (var cmd = new System.Data.SQLite.SQLiteCommand("CREATE TABLE CS_REGIONS(REG_ID NUMBER)", db)) cmd.ExecuteNonQuery();
                }
                try
                {
                    Assert.True(CS_Settings.ConnectSettingsDB());
                    // The recorded version stays 2001, so step 2002 is still due on the next
                    // connect.
                    Assert.Equal(2001, CS_Settings.getInt("CSDBVersion"));
                }
                finally
                {
                    // The settings connection is closed in finally, before the projects folder is
                    // disposed.
                    CS_Settings.disconnect();
                }
            }
        }

        [Fact]
        public void StoresAndReadsValues()
        {
            // These tests write into the shared settings database, so their keys stay there for
            // later tests.
            var settings = BehindChecks.Settings.Settings;
            // The single quotes in the value must come back unchanged.
            settings.SetString("TestText", "Wert 'A'");
            Assert.Equal("Wert 'A'", settings.GetString("TestText"));
            Assert.Equal("Vorgabe", settings.GetString("FehltText", "Vorgabe"));
            settings.SetBoolean("TestFlag", true);
            Assert.True(settings.GetBoolean("TestFlag"));
            // GetInt on a missing key returns the default 7.
            Assert.Equal(7, settings.GetInt("FehltZahl", 7));
            // Read again without a default it still gives 7, so the first call must have stored
            // that default.
            Assert.Equal(7, settings.GetInt("FehltZahl"));
        }

        [Fact]
        public void StoredMinusOneIsReadBackWithoutANewRow()
        {
            var settings = BehindChecks.Settings.Settings;
            // This first read of the missing key comes before the set; the count below checks that
            // the set still leaves only one row.
            settings.GetInt("TestMinus");
            settings.SetInt("TestMinus", -1);
            // The stored -1 is returned rather than the default 5, so -1 is not treated as a
            // missing value.
            Assert.Equal(-1, settings.GetInt("TestMinus", 5));
            Assert.Equal("1", settings.GetStringFromQuery("SELECT COUNT(*) FROM CS_SETTINGS WHERE param='TestMinus'"));
        }
    }
}
