/*
 * Plain data holder for a discipline group: an id from the GroupID enum, a code, display text and
 * separate start numbers for single and team entries; it has no behavior.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class DisciplineGroup
    {
        /// <summary>
        /// Members carry explicit, non-contiguous values, so casting an unlisted int yields an
        /// unnamed GroupID without error.
        /// </summary>
        public enum GroupID
        {
            NONE                = -1,
            Gewehr              =  1,
            Pistole_Revolver    =  2,
            Flinte              =  3,
            Laufende_Scheibe    =  4,
            Armbrust            =  5,
            Bogen               =  6,
            Vorderlader         =  7,
            Sommerbiathlon      =  8,
            Lichtschießen       = 11,
            Blasrohr            = 12,
            Sonstiges           = 99
        }

        public GroupID Id { get; set; }
        public string Code { get; set; }
        public string DisplayText { get; set; }

        public int StartnumberSingle{ get; set; }
        public int StartnumberTeam { get; set; }
    }
}
