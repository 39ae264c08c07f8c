/*
 * A contest used for import whose class and discipline are plain settable properties, unlike the
 * abstract ones in AbstractContest.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    public class ImportContest : BaseContest
    {
        public ImportContest() : base()
        { }

        public ImportContest(BaseContest refContest) : base(refContest)
        {
        }

        public CSClass Class { get; set; }

        public AbstractDiscipline Discipline { get; set; }
    }
}
