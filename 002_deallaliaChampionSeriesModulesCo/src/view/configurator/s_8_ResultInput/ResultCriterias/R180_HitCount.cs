namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 180: Trefferanzahl.
    /// </summary>
    public class R180_HitCount : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        /// <param name="shotCount">Schusszahl der Disziplin, Obergrenze der Anzahl</param>
        public R180_HitCount(int iOrder, int shotCount)
            : base(180, iOrder, "Höchste Trefferanzahl", "Trefferanzahl", false, shotCount)
        {
            this.Name = "R180_HitCount";
        }
    }
}
