namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 570: Anzahl der Zehner.
    /// </summary>
    public class R570_TenCount : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        /// <param name="shotCount">Schusszahl der Disziplin, Obergrenze der Anzahl</param>
        public R570_TenCount(int iOrder, int shotCount)
            : base(570, iOrder, "Höchste Anzahl Zehner", "Zehner", false, shotCount)
        {
            this.Name = "R570_TenCount";
        }
    }
}
