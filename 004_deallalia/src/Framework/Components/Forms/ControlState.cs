namespace de.allalia.Framework.Components.Forms
{
    /// <summary>
    /// State of a control or status bar part that a module hands to its host
    /// (IModuleHostStatusBarWorker.EnableAdvancedOptions). Hosts and modules write the names
    /// in two forms; names of the same meaning share one value, so a host shows what a module sends.
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// Nicht vorhanden: der Teil wird ausgeblendet.
        /// </summary>
        None = 0,

        /// <summary>
        /// Aktiv / angeschlossen.
        /// </summary>
        Enable = 1,
        Enabled = Enable,

        /// <summary>
        /// Der gewöhnliche Zustand eines verfügbaren Teils (z.B. Maschine angeschlossen).
        /// </summary>
        Normal = Enable,

        /// <summary>
        /// Nicht aktiv / nicht angeschlossen.
        /// </summary>
        Disable = 2,
        Disabled = Disable
    }
}
