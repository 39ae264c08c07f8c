/*
 * Carries one imported rule for a contest: its CON_ID, Single and Team strings, a half-program
 * flag and the matching BaseContest.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportContestRule
    {
        public int CON_ID { get; set; }


        public string Single { get; set; }
        public string Team { get; set; }

        public bool HalfProgram { get; set; }

        public BaseContest Contest { get; set; }
    }
}
