/*
 * Groups three project-wide mode switches, for discipline rules, the start plan and entry fees;
 * each is an enum whose default value is its first member.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class ProjectConfig
    {
        public enum DisciplineRulesModes
        {
            MANUAL,
            ACCOCIATION,
            PRESETTING
        }

        public enum StartplanModes
        {
            EXTENDED,
            SIMPLE,
            NONE
        }

        public enum EntryfeesModes
        {
            ON,
            OFF
        }

        public DisciplineRulesModes DisciplineRulesMode { get; set; }

        public StartplanModes StartplanMode { get; set; }

        public EntryfeesModes EntryfeesMode { get; set; }
    }
}
