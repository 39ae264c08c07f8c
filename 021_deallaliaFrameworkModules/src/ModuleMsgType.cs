namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Nachrichten, die der Host über IModule.SendMsg an ein Modul schickt.
    /// </summary>
    public enum ModuleMsgType
    {
        /// <summary>
        /// Der Verbindungs-Timer des Hosts ist abgelaufen; msg trägt den Verbindungstyp.
        /// </summary>
        CONNECT_TIMER_ELAPSED,

        /// <summary>
        /// Die Anwendung wird beendet.
        /// </summary>
        APPLICATION_CLOSING
    }
}
