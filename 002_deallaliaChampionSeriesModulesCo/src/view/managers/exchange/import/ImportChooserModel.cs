using System;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.exchange.import
{
    /// <summary>
    /// Verbindung der Import-Auswahl zum ImportHandler, dessen Auswahl (ContestToImport,
    /// DisciplinesToImport) sie füllt; wird mit dem Handler freigegeben.
    /// </summary>
    public class ImportChooserModel : IDisposable
    {
        public ImportChooserModel(ImportHandler handler)
        {
            this.Handler = handler;
        }

        /// <summary> Der Import, zu dem die Auswahl gehört; nach Dispose null. </summary>
        public ImportHandler Handler { get; private set; }

        public void Dispose()
        {
            this.Handler = null;
        }
    }
}
