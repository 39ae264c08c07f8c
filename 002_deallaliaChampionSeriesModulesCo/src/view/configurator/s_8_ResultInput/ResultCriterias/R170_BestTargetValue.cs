namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 170: Scheibenergebnis.
    /// </summary>
    public class R170_BestTargetValue : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R170_BestTargetValue(int iOrder)
            : base(170, iOrder, "Besseres Scheibenergebnis", "Scheibenergebnis", false, -1)
        {
            this.Name = "R170_BestTargetValue";
        }
    }
}
