/*
 * Holds imported final settings for the contest with this CON_ID: starter count, shot count and
 * three durations whose unit the class does not fix.
 */
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportFinalSettings
    {
        public int CON_ID { get; set; }
        public int StarterCount { get; set; }
        public int ShotCount { get; set; }
        public int PreDuration { get; set; }
        public int TrialDuration { get; set; }
        public int ShotDuration { get; set; }
    }
}
