/*
 * Loads four status-bar images from the VMReport resources by name once, when the class is first
 * used, and keeps them in read-only static fields.
 */
using System.Drawing;

namespace de.allalia.ChampionSeries.VMReport.view
{
    /// <summary>
    /// Bilder der Statusleisten-Anzeigen für Präsentationsmodus und Ringlese-Maschine.
    /// </summary>
    public static class StatusBarIcons
    {
        public static readonly Image PRESENTATION_ACTIVE = load("PRESENTATION_ACTIVE");

        public static readonly Image PRESENTATION_INACTIVE = load("PRESENTATION_INACTIVE");

        public static readonly Image MACHINE_ENABLED = load("MACHINE_ENABLED");

        public static readonly Image MACHINE_DISABLED = load("MACHINE_DISABLED");

        private static Image load(string name)
        {
            // Uses the current UI culture; a name with no resource yields null, not an exception.
            return (Image)Properties.Resources.ResourceManager.GetObject(name);
        }
    }
}
