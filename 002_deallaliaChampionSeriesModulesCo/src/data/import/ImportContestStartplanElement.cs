/*
 * Import variant of a start plan element: it passes the import contest to the base element and
 * also keeps that contest's Discipline, read once at construction, as ImportDiscipline.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportContestStartplanElement : ContestStartplanElement
    {
        public AbstractDiscipline ImportDiscipline { get; }

        public ImportContestStartplanElement(ImportContest contest) : base(contest)
        {
            ImportDiscipline = contest.Discipline;
        }
    }
}
