/*
 * Offers three choices for how start numbers are set, with no behaviour attached.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import
{
    public enum StartnumberMode
    {
        IMPORT,
        RECALC,
        MANUAL
    }
}
