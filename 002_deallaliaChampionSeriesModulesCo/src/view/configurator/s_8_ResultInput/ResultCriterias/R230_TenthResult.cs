namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 230: Ergebnis in Zehntelringen.
    /// </summary>
    public class R230_TenthResult : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R230_TenthResult(int iOrder)
            : base(230, iOrder, "Bestes Ergebnis in Zehntelringen", "Zehntelwertung", true, -1)
        {
            this.Name = "R230_TenthResult";
        }
    }
}
