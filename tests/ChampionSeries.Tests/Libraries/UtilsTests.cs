/*
 * Exercises the shared library helpers: the CryptUtil encryption round trip, ZipUtil packing and
 * unpacking of a folder and of a single file, its refusal of an entry that points outside the
 * target, and the StringUtil conversions for DBF, HTML, Roman numerals and dates. Each test
 * instance gets its own temp folder, created in the constructor and deleted in Dispose, so tests
 * share no files.
 */
using System;
using System.IO;
using de.allalia.Libraries.Utils;
using de.allalia.Libraries.Zip.Zip;
using Xunit;

namespace ChampionSeries.Tests.Libraries
{
    public class UtilsTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives a name of hex digits only, so instances running in parallel never
        /// pick the same folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs_utils_" + Guid.NewGuid().ToString("N"));

        public UtilsTests() => Directory.CreateDirectory(dir);

        public void Dispose()
        {
            // An IOException here is swallowed, so a file still held open cannot fail a test whose
            // asserts already passed.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void CryptUtil_RoundTrips()
        {
            string enc = CryptUtil.EncryptMessage("SQLITE;Grüße 42");
            Assert.NotEqual("SQLITE;Grüße 42", enc);
            Assert.Equal("SQLITE;Grüße 42", CryptUtil.DecryptMessage(enc));
            // Empty input comes back as empty rather than throwing.
            Assert.Equal("", CryptUtil.DecryptMessage(""));
        }

        [Fact]
        public void ZipUtil_ZipsAndUnzipsFolder()
        {
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "eins");
            // The nested folder and the 5000-character file check that both the tree and a longer
            // content survive the round trip.
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), new string('x', 5000));
            string zip = Path.Combine(dir, "f.zip");
            string dest = Path.Combine(dir, "dest");

            ZipUtil.ZipDirectory(src, zip);
            ZipUtil.UnzipDirectory(dest, zip);

            // UnzipDirectory recreates the source folder's own name "src" under dest, so every
            // expected path includes it.
            Assert.Equal("eins", File.ReadAllText(Path.Combine(dest, "src", "a.txt")));
            Assert.Equal(new string('x', 5000), File.ReadAllText(Path.Combine(dest, "src", "sub", "b.txt")));
        }

        [Fact]
        public void ZipUtil_ZipFileThenUnzip_GivesFileInImportFolder()
        {
            string file = Path.Combine(dir, "exp.tmp");
            File.WriteAllText(file, "Titel");
            string zip = Path.Combine(dir, "e.zip");
            string import = Path.Combine(dir, "imp");
            Directory.CreateDirectory(import);

            Assert.True(ZipUtil.ZipFile(zip, file));
            string[] files = ZipUtil.Unzip(import, zip);

            Assert.Single(files);
            // Unzip places the entry at the top of the import folder under its bare file name.
            Assert.Equal("Titel", File.ReadAllText(Path.Combine(import, "exp.tmp")));
        }

        [Fact]
        public void ZipUtil_UnzipDirectory_RefusesEntryOutsideTarget()
        {
            string zip = Path.Combine(dir, "evil.zip");
            using (var s = new ZipOutputStream(File.Create(zip)))
            {
                // This entry name climbs one level above dest, which would land it in dir itself.
                s.PutNextEntry(new ZipEntry("../evil.txt"));
                s.Write(new byte[] { 1 }, 0, 1);
            }
            Assert.Throws<IOException>(() => ZipUtil.UnzipDirectory(Path.Combine(dir, "dest"), zip));
            // The exception must come before anything is written, so no file may appear outside
            // dest.
            Assert.False(File.Exists(Path.Combine(dir, "evil.txt")));
        }

        [Fact]
        public void StringUtil_Conversions()
        {
            string dbf = StringUtil.ConvertToDBF("Müller's Größe Übel é");
            Assert.Equal("M³ller\"s Gr÷▀e ▄bel Ú", dbf);
            Assert.Equal("Müller's Größe Übel é", StringUtil.ConvertFromDBF(dbf));
            Assert.Equal("&Auml;&lt;b&gt; &amp; &quot;x&quot;", StringUtil.ConvertToHTML("Ä<b> & \"x\""));
            Assert.Equal("Äßü", StringUtil.ConvertFromHTML("&Auml;&szlig;&uuml;"));
            Assert.Equal("XIV", StringUtil.GetRoman(14));
            // These expected values pin the current results at the edges, including empty for 21
            // and -1 for "XXI".
            Assert.Equal("", StringUtil.GetRoman(21));
            Assert.Equal(19, StringUtil.ConvertRoman("IXX"));
            Assert.Equal(-1, StringUtil.ConvertRoman("XXI"));
            Assert.Equal(new DateTime(2025, 12, 24), StringUtil.ToDateTime("24.12.2025"));
        }
    }
}
