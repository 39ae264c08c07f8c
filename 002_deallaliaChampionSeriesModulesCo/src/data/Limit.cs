/*
 * Pairs a single limit with a team limit, optionally tied to a contest that ContestControl
 * resolves by id; the two-argument constructor leaves Contest null.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Limit 
    {
        public Contest Contest { get; private set; }

        public decimal SingleLimit { get; private set; }

        public decimal TeamLimit { get; private set; }

        public Limit(decimal dSingleLimit, decimal dTeamLimit)
        {
            SingleLimit = dSingleLimit;
            TeamLimit = dTeamLimit;
        }

        public Limit(int con_id, decimal dSingleLimit, decimal dTeamLimit) : this(dSingleLimit, dTeamLimit)
        {
            this.Contest = ContestControl.Get(con_id);
        }
    }
}
