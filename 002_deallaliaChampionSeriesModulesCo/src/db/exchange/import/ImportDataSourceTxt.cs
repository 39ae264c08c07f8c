/*
 * Declares an import source class whose only member is an empty parameterless constructor.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.db.exchange.import
{
    public class ImportDataSourceTxt
    {
        public ImportDataSourceTxt()
        {
        }
    }
}
