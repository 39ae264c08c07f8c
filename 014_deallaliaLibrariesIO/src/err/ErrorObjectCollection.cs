using System.Collections.Generic;

namespace de.allalia.Libraries.IO.err
{
    /// <summary>
    /// Fehler mehrerer Quellen, wie ErrorDialog und ExitErrorDialog sie anzeigen.
    /// </summary>
    public class ErrorObjectCollection : List<ErrorObject>
    {
    }
}
