using System;
using System.IO;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Utils;
using Xunit;

namespace ChampionSeries.Tests.Libraries
{
    public class LogTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own log folder.
        /// </summary>
        private readonly LogFolder folder = new LogFolder();

        public void Dispose() => folder.Dispose();

        [Fact]
        public void OutAndErrWriteIntoTheLogFolder()
        {
            Log.Out.WriteLine("Programmstart");
            Log.Err.WriteLine(this, "Datei fehlt");

            // Lines are stored encoded, so the expected text is encoded the same way before
            // searching.
            Assert.Contains(Encoding.Encode(": Programmstart"), LogFolder.Read(folder.OutFile));
            // The error line carries the sender's type name, here the test class.
            Assert.Contains(Encoding.Encode(": " + GetType() + ": Datei fehlt"), LogFolder.Read(folder.ErrFile));
            // every error also leaves its notice in the user protocol
            Assert.Contains(Encoding.Encode(": An error occured"), LogFolder.Read(folder.OutFile));
        }

        [Fact]
        public void StopReleasesTheFilesAndRestartAppends()
        {
            Log.Out.WriteLine("vorher");
            Log.Stop();

            // the support file packs the folder meanwhile: the files are free
            using (new FileStream(folder.OutFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // FileShare.None succeeds only if Stop released both files.
            using (new FileStream(folder.ErrFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // While stopped, writing throws, so nothing can reach the files during packing.
            Assert.Throws<ObjectDisposedException>(() => Log.Out.WriteLine("pausiert"));

            // Restart reopens the same day file and appends, which keeps "vorher" ahead of
            // "nachher".
            Log.Restart();
            Log.Out.WriteLine("nachher");

            string text = LogFolder.Read(folder.OutFile);
            Assert.True(text.IndexOf(Encoding.Encode(": vorher")) < text.IndexOf(Encoding.Encode(": nachher")));
            Assert.DoesNotContain(Encoding.Encode("pausiert"), text);
        }
    }
}
