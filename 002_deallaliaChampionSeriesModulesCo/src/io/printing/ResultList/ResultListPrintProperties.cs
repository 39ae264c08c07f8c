/*
 * Wraps one boolean print option behind a property with a private backing field, which stays false
 * until it is set.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultList
{
    public class ResultListPrintProperties
    {
        public bool PrintOption
        {
            get { return bPrintOption; }
            set { bPrintOption = value; }
        }

        private bool bPrintOption;
    }
}
