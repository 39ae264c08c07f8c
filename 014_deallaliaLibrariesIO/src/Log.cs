using de.allalia.Libraries.IO.Output;
using de.allalia.Libraries.Properties;

namespace de.allalia.Libraries.IO
{
    /// <summary>
    /// Die Protokolle der Anwendung: Out für Benutzer-Meldungen, Err für Fehler. Beide werden
    /// beim ersten Zugriff im Log-Verzeichnis der Anwendung angelegt.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Name der Eigenschaft mit dem Log-Verzeichnis.
        /// </summary>
        private const string LOG_PATH = "de.allalia.ChampionSeries.Application.Pathes.Log";

        private static LogProtocoll _out;

        private static LogProtocoll _err;

        /// <summary>
        /// Benutzer-Protokoll (eine Datei pro Tag).
        /// </summary>
        public static LogProtocoll Out
        {
            get
            {
                if (_out == null)
                {
                    _out = LogProtocoll.CreateUserProtocoll(ApplicationProperties.GetPath(LOG_PATH));
                }
                return _out;
            }
        }

        /// <summary>
        /// Fehler-Protokoll; jeder Eintrag vermerkt zusätzlich einen Hinweis in Out.
        /// </summary>
        public static LogProtocoll Err
        {
            get
            {
                if (_err == null)
                {
                    _err = LogProtocoll.CreateErrorProtocoll(ApplicationProperties.GetPath(LOG_PATH));
                }
                return _err;
            }
        }

        /// <summary>
        /// Schließt beide Protokoll-Dateien (z.B. vor dem Packen der Support-Datei).
        /// </summary>
        public static void Stop()
        {
            Out.Stop();
            Err.Stop();
        }

        /// <summary>
        /// Öffnet beide Protokoll-Dateien nach Stop wieder.
        /// </summary>
        public static void Restart()
        {
            Out.Restart();
            Err.Restart();
        }
    }
}
