using System;
using System.IO;
using System.Reflection;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.IO.Output;
using de.allalia.Libraries.Properties;

namespace ChampionSeries.Tests.Libraries
{
    /// <summary>
    /// A fresh log folder for one test: sets the log path property and lets Log open its
    /// protocols there (Log opens them once per process, on first use).
    /// </summary>
    public sealed class LogFolder : IDisposable
    {
        private const string KEY = "de.allalia.ChampionSeries.Application.Pathes.Log";
        private readonly object saved;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "cs_log_" + Guid.NewGuid().ToString("N"));

        public LogFolder()
        {
            new ApplicationProperties(); // serves Get/Set unless a fixture made one before
            Directory.CreateDirectory(Dir);
            saved = ApplicationProperties.Get(KEY);
            ApplicationProperties.Set(KEY, Dir);
            Reset();
        }

        /// <summary>The day's user protocol, as LogProtocoll.CreateUserProtocoll names it.</summary>
        public string OutFile => Path.Combine(Dir, DateTime.Now.ToString("yyyyMMdd") + ".cp");

        public string ErrFile => Path.Combine(Dir, "err.cp");

        public static string Read(string file)
        {
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        private static void Reset()
        {
            foreach (string name in new[] { "_out", "_err" })
            {
                FieldInfo field = typeof(Log).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
                try { (field.GetValue(null) as LogProtocoll)?.Stop(); } catch (ObjectDisposedException) { }
                field.SetValue(null, null);
            }
        }

        public void Dispose()
        {
            Reset();
            ApplicationProperties.Set(KEY, saved);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
