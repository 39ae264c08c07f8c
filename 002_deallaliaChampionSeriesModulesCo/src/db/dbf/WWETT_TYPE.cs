
/*
 * Declares a two-member enum, numbered 0 and 1 in order.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.db.dbf
{
    public enum WWETT_TYPE { WM_LVM, WM_2012_K065 };
}
