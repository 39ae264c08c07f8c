using System;
using System.IO;
using System.Reflection;
using de.allalia.Libraries.Properties;
using SettingsModule = de.allalia.ChampionSeries.Modules.Settings.ModuleContext;

namespace ChampionSeries.Tests.Fixture
{
    /// <summary>
    /// Where every test begins: behind the two checks nobody here can pass. Start() copies what the
    /// build ships beside the program (config\, projects\set.bkp) into a temporary start folder and
    /// calls LoadConfig on the shipped settings file there. LoadConfig stores every row before it
    /// verifies the signature; the shipped file has none, so its verification failure is caught
    /// (kept in CheckFailure) and the start goes on as Program does after the checks.
    /// </summary>
    public static class BehindChecks
    {
        public const string P = "de.allalia.ChampionSeries.";
        public const string VERIFY_FAILED = "Das Programm konnte nicht geladen werden!";
        private static readonly object gate = new object();
        private static string startFolder;
        private static SettingsModule settings;

        /// <summary>The test output folder, holding what the build ships.</summary>
        public static string Output => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The temporary start folder the settings file was loaded from.</summary>
        public static string StartFolder { get { Start(); return startFolder; } }

        /// <summary>The settings file's verification failure, caught by Start.</summary>
        public static Exception CheckFailure { get; private set; }

        public static void Start()
        {
            lock (gate)
            {
                if (startFolder != null) return;
                string dir = Path.Combine(Path.GetTempPath(), "cs_start_" + Guid.NewGuid().ToString("N"));
                CopyFolder(Path.Combine(Output, "config"), Path.Combine(dir, "config"));
                CopyFolder(Path.Combine(Output, "projects"), Path.Combine(dir, "projects"));
                CopyFolder(Path.Combine(Output, "source", "web"), Path.Combine(dir, "source", "web"));
                // the program's file dialogs start on the Desktop, which every Windows user has (Mono's dialog refuses a missing one)
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                // Get/Set serve the first instance made, which another test may have made already.
                var props = (ApplicationProperties)typeof(ApplicationProperties)
                    .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) ?? new ApplicationProperties();
                try
                {
                    props.LoadConfig(dir, Path.Combine(dir, "config", "properties.xml"));
                }
                catch (Exception e) when (e.Message == VERIFY_FAILED)
                {
                    CheckFailure = e;
                }
                startFolder = dir;
            }
        }

        /// <summary>The Settings module, connected as Program does it (once per run).</summary>
        public static SettingsModule Settings
        {
            get
            {
                Start();
                lock (gate)
                {
                    if (settings == null)
                    {
                        var module = new SettingsModule();
                        if (!module.Connect()) throw new InvalidOperationException("Settings module did not connect");
                        settings = module;
                    }
                    return settings;
                }
            }
        }

        /// <summary>
        /// A fresh projects folder holding only the shipped set.bkp, set as the projects path until
        /// the returned object is disposed.
        /// </summary>
        public static IDisposable NewProjectsFolder(out string dir)
        {
            Start();
            const string key = P + "Modules.Configurator.Pathes.Projects";
            object saved = ApplicationProperties.Get(key);
            string folder = dir = Path.Combine(Path.GetTempPath(), "cs_projects_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(Output, "projects", "set.bkp"), Path.Combine(folder, "set.bkp"));
            ApplicationProperties.Set(key, folder);
            return new Restore(() =>
            {
                ApplicationProperties.Set(key, saved);
                try { Directory.Delete(folder, true); } catch (IOException) { }
            });
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
        }

        private sealed class Restore : IDisposable
        {
            private readonly Action action;
            public Restore(Action action) { this.action = action; }
            public void Dispose() => action();
        }
    }
}
