/*
 * Plain data item for a checklist: a checked flag, a category, notice text, a status icon and any
 * attached object.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Task
    {
        public enum TaskIcon { Warning, Error, Ok };

        public bool Checked { get; set; }
        public string Category { get; set; }
        public string Notice { get; set; }
        public TaskIcon Icon { get; set; } = TaskIcon.Ok;
        public object Tag { get; set; }
    }
}
