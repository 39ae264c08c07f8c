/*
 * Base class for the machine-specific readers: ReadResults parses the given files into
 * StarterList. The dialog shows Errors when it returns false and binds StarterList either way.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using static de.allalia.Libraries.MachineCom.data.MachineConfig;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader
{
    abstract class AbstractElectronicResultReader
    {
        internal abstract bool ReadResults(string[] sFilename);
        
        public List<ResultImportStarter> StarterList { get; set; }
        public string Errors { get; set; }
    }
}
