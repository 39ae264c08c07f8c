using de.allalia.Framework.Components.Forms;

namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Die Statusleiste des Hosts, wie Module sie bedienen.
    /// </summary>
    public interface IModuleHostStatusBarWorker
    {
        /// <summary>
        /// Setzt Meldungen und Steuerelemente der Statusleiste zurück.
        /// </summary>
        void ResetStatusBar();

        /// <summary>
        /// Setzt Text, Maximum und Schrittweite der Fortschrittsanzeige.
        /// </summary>
        void InitProgressBar(string text, int maximum, int step);

        /// <summary>
        /// Einen Schritt weiter.
        /// </summary>
        void ForwardProgressBar();

        /// <summary>
        /// Blendet die Fortschrittsanzeige aus und setzt sie zurück.
        /// </summary>
        void ResetProgressBar();

        /// <summary>
        /// Schaltet einen Teil der Statusleiste (z.B. "MACHINE", leer = alle) für ein Modul.
        /// </summary>
        void EnableAdvancedOptions(string moduleId, string statusBarPart, ControlState state);
    }
}
