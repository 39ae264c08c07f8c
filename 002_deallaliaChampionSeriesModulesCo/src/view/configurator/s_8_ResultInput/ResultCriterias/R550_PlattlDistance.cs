namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 550: Abstand des letzten Schusses (Plattl).
    /// </summary>
    public class R550_PlattlDistance : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R550_PlattlDistance(int iOrder)
            : base(550, iOrder, "Geringster Abstand des letzten Schusses (Plattl)", "Abstand", true, -1)
        {
            this.Name = "R550_PlattlDistance";
        }
    }
}
