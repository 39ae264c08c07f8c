/*
 * Carries a message, a step number, an item string and a Task icon type as one record.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class S7ControlObject
    {
        public string Message { get; set; }
        public int Step { get; set; }
        public string Item { get; set; }
        public Task.TaskIcon ErrorType { get; set; }
    }
}
