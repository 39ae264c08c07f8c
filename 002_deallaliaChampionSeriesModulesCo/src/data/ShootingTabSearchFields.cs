/*
 * Holds name, first name and two WKPNR search strings, plus a flag saying whether name search is
 * enabled.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class ShootingTabSearchFields
    {
        public bool NameEnabled { get; set; }
        public string Name { get; set; }
        public string Firstname { get; set; }
        public string WKPNR_Fix { get; set; }
        public string WKPNR_Input { get; set; }
    }
}
