namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 510: Schusswertvergleich vom letzten Schuss an.
    /// </summary>
    public class R510_ShotValueComparison : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R510_ShotValueComparison(int iOrder)
            : base(510, iOrder, "Höchster Schusswert beginnend mit dem letzten Schuss", "Schusswert", true, -1)
        {
            this.Name = "R510_ShotValueComparison";
        }
    }
}
