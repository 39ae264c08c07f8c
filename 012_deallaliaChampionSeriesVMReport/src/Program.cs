using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.VMReport
{
    /// <summary>
    /// Startet VMReport: Programmeinstellungen, Protokoll, Einstellungs-Modul, Konfigurator
    /// und das Hauptfenster.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Der Konfigurator, den Hauptfenster und Startseite verwenden.
        /// </summary>
        public static Modules.Configurator.ModuleContext Configurator;

        /// <summary>
        /// Das Einstellungs-Modul (u.a. Start-Einführung).
        /// </summary>
        public static Modules.Settings.ModuleContext Settings;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Fehler in der Nachrichtenschleife: der Fehlerdialog, wie .NET ihn zeigt (Mono ohne
            // UserInteractive würde das Programm beenden)
            Application.ThreadException += ShowThreadException;

            // Programmeinstellungen laden (Pfade relativ zum Startordner)
            string startDir = Application.StartupPath;
            try
            {
                new ApplicationProperties().LoadConfig(startDir, Path.Combine(startDir, "config", "properties.xml"));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Environment.ExitCode = 1;
                return;
            }

            // Protokoll beginnen
            Log.Out.WriteLine("Application start");

            // Einstellungs-Modul verbinden
            Settings = new Modules.Settings.ModuleContext();
            if (!Settings.Connect())
            {
                Environment.ExitCode = 1;
                return;
            }

            // Konfigurator vor dem Hauptfenster initialisieren (Titel, Projekte)
            Configurator = new Modules.Configurator.ModuleContext();
            Configurator.Init();

            Application.Run(new Mainframe());
        }

        /// <summary>
        /// Zeigt einen Fehler der Nachrichtenschleife im ThreadExceptionDialog: "Weiter" setzt das
        /// Programm fort, "Beenden" beendet es.
        /// </summary>
        public static void ShowThreadException(object sender, ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
            {
                if (dialog.ShowDialog() == DialogResult.Abort)
                {
                    Environment.Exit(0);
                }
            }
        }
    }
}
