/*
 * Payload shapes for team results. TeamResultJson wraps the sport year and a list of TeamResult
 * entries, and each entry carries its own stammdaten ID, import level, team data and member list.
 */
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.post
{

    public class TeamResult
    {
        public int SERFOLGSTAMMDATENID { get; set; }
        public string IMPORTEBENE { get; set; }
        public int MANNSCHAFTSTARTNR { get; set; }
        public int MANNSCHAFTSTSNR { get; set; }
        public int PLATZIERUNG { get; set; }
        public decimal MANNSCHAFTSERGEBNIS { get; set; }
        public int KLASSE { get; set; }
        public string DISZIPLINNR { get; set; }
        public string DISZIPLIN { get; set; }
        public int VEREINNR { get; set; }
        public string VEREINNAME { get; set; }
        /// <summary>
        /// GetTeamStarts fills this with one TeamMember per starter of the team.
        /// </summary>
        public List<TeamMember> MannschaftsSchuetzen { get; set; }
    }

    public class TeamResultJson
    {
        public bool IstKompletteListe { get; set; }
        public int SPORTJAHR { get; set; }
        public List<TeamResult> Mannschaftsergebnisse { get; set; }
    }
}
