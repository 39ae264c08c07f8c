using System.Collections.Generic;

namespace de.allalia.Libraries.IO.err
{
    /// <summary>
    /// Die Fehlermeldungen einer Quelle (z.B. eines Konfigurator-Schritts).
    /// </summary>
    public class ErrorObject
    {
        /// <summary>
        /// Bezeichnung der Quelle, als Überschrift angezeigt.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Die Meldungen der Quelle.
        /// </summary>
        public List<string> ErrorMessages { get; set; } = new List<string>();
    }
}
