namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 120: Stechergebnis (Plätze 1 bis 6).
    /// </summary>
    public class R120_6Playoff : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R120_6Playoff(int iOrder)
            : base(120, iOrder, "Stechen um die Plätze 1 bis 6, sonst höchste letzte Serie", "Stechergebnis", false, -1)
        {
            this.Name = "R120_6Playoff";
        }
    }
}
