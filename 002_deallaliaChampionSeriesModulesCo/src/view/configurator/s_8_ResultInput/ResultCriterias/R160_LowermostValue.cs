namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 160: niedrigster Schusswert.
    /// </summary>
    public class R160_LowermostValue : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R160_LowermostValue(int iOrder)
            : base(160, iOrder, "Bester niedrigster Schusswert", "Schusswert", false, -1)
        {
            this.Name = "R160_LowermostValue";
        }
    }
}
