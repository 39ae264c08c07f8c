/*
 * Configurator-side team based on AbstractTeam; the copy constructor lets the base handle the
 * reference team and then also assigns its Starter value.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using System.Collections
    ;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Team : AbstractTeam
    {
        public Team(bool teams_nzq_manual)
            :base(teams_nzq_manual)
        { }

        public Team(Team refTeam)
            : base(refTeam)
        {
            this.Starter = refTeam.Starter;
        }
    }
}
