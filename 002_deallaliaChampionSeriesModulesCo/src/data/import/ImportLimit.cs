namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    /// <summary>
    /// Diese Klasse stellt eine Beschränkung dar, die für einen bestimmten Wettkampf gilt
    /// </summary>
    public class ImportLimit : Limit
    {
        public Framework.Objects.Rules.BaseContest Contest { get; private set; }

        public ImportLimit(Framework.Objects.Rules.BaseContest contest, decimal dSingleLimit, decimal dTeamLimit) 
            : base(dSingleLimit, dTeamLimit)
        {
            // The contest the single and team limits apply to.
            Contest = contest;
        }
    }
}
