namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 150: Stechergebnis (Plätze 1 bis 3, 2. Durchgang).
    /// </summary>
    public class R150_3PlayoffFastRun : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R150_3PlayoffFastRun(int iOrder)
            : base(150, iOrder, "Stechen um die Plätze 1 bis 3, sonst höchstes Ergebnis des 2. Durchgangs", "Stechergebnis", false, -1)
        {
            this.Name = "R150_3PlayoffFastRun";
        }
    }
}
