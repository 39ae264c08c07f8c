using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using de.allalia.Libraries.Properties;
using Xunit;

namespace ChampionSeries.Tests.Libraries
{
    /// <summary>
    /// LoadConfig on a small settings file of our own: no valid checksum can be made here, so
    /// every load is refused; the rows are stored before that.
    /// </summary>
    public class ApplicationPropertiesTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance keeps concurrent runs from sharing one settings file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs_prop_" + Guid.NewGuid().ToString("N"));
        // Get/GetPath serve the first instance made in the process; ours must not stay that one.
        private static readonly FieldInfo instance = typeof(ApplicationProperties).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Taken in the field initializer, before any test replaces it, so Dispose can restore the
        /// process-wide instance.
        /// </summary>
        private readonly object saved = instance.GetValue(null);

        public ApplicationPropertiesTests()
        {
            Directory.CreateDirectory(dir);
            // A 2×3 bitmap lets the IMG row's loaded image be identified by its size.
            using (var bmp = new Bitmap(2, 3)) bmp.Save(Path.Combine(dir, "logo.png"));
        }

        public void Dispose()
        {
            instance.SetValue(null, saved);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string WriteConfig(string checksum)
        {
            string Row(string name, string type, string value) =>
                $"<property><property_name>{name}</property_name><property_type>{type}</property_type><property_value>{value}</property_value></property>";
            // One row per type: VALUE comes back as written, FILE and DIR come back joined to the
            // base folder, and IMG is loaded from the base folder.
            string xml = "<properties>" + Row("t.Name", "VALUE", "Demo") + Row("t.File", "FILE", "data.db")
                + Row("t.Dir", "DIR", @"\log") + Row("t.Logo", "IMG", "logo.png")
                + (checksum == null ? "" : Row("de.allalia.ChampionSeries.Framework.Properties.Checksum", "VALUE", checksum))
                + "</properties>";
            string file = Path.Combine(dir, "app.xml");
            File.WriteAllText(file, xml);
            return file;
        }

        [Theory]
        [InlineData(null)]                 // no checksum row
        [InlineData("AAECAwQFBgcICQ==")]   // a checksum that does not match
        public void LoadConfig_RefusesFileWithoutValidChecksum(string checksum)
        {
            var props = new ApplicationProperties();
            // Throws<Exception> demands exactly Exception, so a more specific exception type would
            // fail this test.
            Exception e = Assert.Throws<Exception>(() => props.LoadConfig(dir, WriteConfig(checksum)));
            Assert.Equal("Das Programm konnte nicht geladen werden!", e.Message);
        }

        [Fact]
        public void LoadConfig_StoresRowsForGetAndGetPath()
        {
            var props = new ApplicationProperties();
            // The load still throws, but the rows are already stored by then. ThrowsAny accepts
            // whatever type is thrown.
            Assert.ThrowsAny<Exception>(() => props.LoadConfig(dir, WriteConfig("AAAA")));
            // Get and GetPath are static, so this instance must become the served one before they
            // are read.
            instance.SetValue(null, props);

            Assert.Equal("Demo", ApplicationProperties.Get("t.Name"));
            // FILE values are joined to the base folder: "data.db" becomes dir + "\data.db".
            Assert.Equal(dir + @"\data.db", ApplicationProperties.Get("t.File"));
            Assert.Equal(dir + @"\log", ApplicationProperties.GetPath("t.Dir"));
            // GetPath also creates the folder on disk.
            Assert.True(Directory.Exists(Path.Combine(dir, "log")));
            Assert.Equal(new Size(2, 3), Assert.IsAssignableFrom<Image>(ApplicationProperties.Get("t.Logo")).Size);
            // An unknown key gives null, not an exception.
            Assert.Null(ApplicationProperties.Get("t.Missing"));
        }
    }
}
