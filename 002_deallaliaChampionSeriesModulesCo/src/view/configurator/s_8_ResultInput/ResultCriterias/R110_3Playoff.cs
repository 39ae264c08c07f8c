namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 110: Stechergebnis (Plätze 1 bis 3).
    /// </summary>
    public class R110_3Playoff : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R110_3Playoff(int iOrder)
            : base(110, iOrder, "Stechen um die Plätze 1 bis 3, sonst höchste letzte Serie", "Stechergebnis", false, -1)
        {
            this.Name = "R110_3Playoff";
        }
    }
}
