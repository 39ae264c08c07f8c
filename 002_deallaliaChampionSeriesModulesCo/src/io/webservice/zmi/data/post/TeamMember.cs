/*
 * One shooter inside a TeamResult: pass number, last name, first name and single result, filled by
 * GetTeamStarts.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.post
{
    public class TeamMember
    {
        public string PASSNUMMER { get; set; }
        public string NAMEN { get; set; }
        public string VORNAME { get; set; }
        public decimal EINZELERGEBNIS { get; set; }
    }
}
