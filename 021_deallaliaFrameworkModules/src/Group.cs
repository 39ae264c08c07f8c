namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Anzeige-Gruppen der Module. Eine Klasse (kein Namensraum), damit "Group.ID" überall
    /// gilt, wo der Namensraum de.allalia.Framework.Modules eingebunden ist.
    /// </summary>
    public static class Group
    {
        /// <summary>
        /// Gruppe, in der ein Modul im Modul-Navigator des Hosts erscheint.
        /// </summary>
        public enum ID
        {
            Application,
            PROJECTMANAGEMENT,
            Lists,
            DATABASE,
            TOOLS
        }
    }
}
