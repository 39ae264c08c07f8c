/*
 * Wraps one contest string, ForbiddenContest, which the parameterless constructor sets to an empty
 * string instead of leaving it null.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    public class TeamForwardRule
    {
        public string ForbiddenContest { get; set; }

        public TeamForwardRule()
        {
            ForbiddenContest = "";
        }

        public TeamForwardRule(string sContest)
        {
            ForbiddenContest = sContest;
        }
    }
}
