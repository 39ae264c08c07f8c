/*
 * Holds one pending task: a contest code, a CON_ID and the replacement value.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data.dm
{
    public class Task
    {
        public string NewValue { get; set; }

        public string ContestCode { get; set; }
        public int CON_ID { get; set; }
    }
}
