/*
 * Extends the database fields of BaseContest with a class and a discipline that subclasses expose
 * as read-only, plus a Reload that each subclass implements.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    public abstract class AbstractContest : BaseContest
    {
        public AbstractContest() : base()
        { }

        public AbstractContest(BaseContest refContest) : base(refContest)
        {
        }

        public abstract CSClass Class { get; }

        public abstract AbstractDiscipline Discipline { get; }

        public abstract void Reload();
    }
}
