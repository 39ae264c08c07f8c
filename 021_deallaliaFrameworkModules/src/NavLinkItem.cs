namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Ein Link, den ein Modul im Navigator des Hosts anbietet. Der Host gibt den angeklickten
    /// Link an IModule.LinkClicked zurück; das Modul erkennt ihn an Text bzw. Tag.
    /// </summary>
    public class NavLinkItem
    {
        /// <summary>
        /// Angezeigter Text des Links.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Tooltip des Links.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// Beliebiges Objekt des Moduls zum Link (z.B. ein Projekt).
        /// </summary>
        public object Tag { get; set; }
    }
}
