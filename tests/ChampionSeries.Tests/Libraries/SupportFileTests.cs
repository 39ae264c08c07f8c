using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Utils;
using Xunit;

namespace ChampionSeries.Tests.Libraries
{
    public class SupportFileTests : IDisposable
    {
        private readonly LogFolder folder = new LogFolder();
        private readonly string temp = Path.Combine(Path.GetTempPath(), "cs_tmp_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            folder.Dispose();
            Directory.Delete(temp, true);
        }

        /// <summary>
        /// As the Mainframes join it: logging pauses around the packing, the archive holds the log
        /// folder's files, and logging goes on afterwards.
        /// </summary>
        [Fact]
        public void CreatePacksTheLogFolderWhileLoggingPauses()
        {
            Directory.CreateDirectory(temp);
            // Writing first makes sure the user protocol exists and has content to be packed.
            Log.Out.WriteLine("Vor dem Support");
            // A file Log does not own must be packed too.
            File.WriteAllText(Path.Combine(folder.Dir, "lic.cp"), "lizenz");
            var events = new List<string>();
            var support = new SupportFile();
            // Stopping Log here frees the files, as in StopReleasesTheFilesAndRestartAppends.
            support.BeforeFileCreation += (s, e) => { events.Add("before"); Log.Stop(); };
            support.AfterFileCreation += (s, e) => { events.Add("after"); Log.Restart(); };

            // the closing message is the only thing waiting for a person
            var timer = new Timer { Interval = 200 };
            // Matched by type name because the message box form type is not referenced here. The
            // timer only ticks while the box's modal loop pumps messages.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")?.Close();
            timer.Start();
            string file = support.Create(null, temp, folder.Dir);
            timer.Stop();

            Assert.Equal(new[] { "before", "after" }, events);
            // Backslashes are turned into slashes so GetFileName splits the path even where '\' is
            // not a separator.
            Assert.Equal(Path.GetFileName(file.Replace('\\', '/')), Path.GetFileName(Assert.Single(Directory.GetFiles(temp))));
            using (ZipArchive zip = ZipFile.OpenRead(Directory.GetFiles(temp)[0]))
            {
                // Entries are compared sorted because the archive's entry order is not fixed.
                Assert.Equal(new[] { "err.cp", "lic.cp", Path.GetFileName(folder.OutFile) }.OrderBy(n => n), zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                using (var reader = new StreamReader(zip.GetEntry(Path.GetFileName(folder.OutFile)).Open()))
                    Assert.Contains(Encoding.Encode(": Vor dem Support"), reader.ReadToEnd());
            }
            // Writing succeeds only if AfterFileCreation restarted Log; a stopped Log would throw
            // ObjectDisposedException.
            Log.Out.WriteLine("Danach");
        }
    }
}
