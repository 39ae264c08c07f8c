namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 220: Anzahl der Innenzehner.
    /// </summary>
    public class R220_InnerTen : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        /// <param name="shotCount">Schusszahl der Disziplin, Obergrenze der Anzahl</param>
        public R220_InnerTen(int iOrder, int shotCount)
            : base(220, iOrder, "Höchste Anzahl Innenzehner", "Innenzehner", false, shotCount)
        {
            this.Name = "R220_InnerTen";
        }
    }
}
