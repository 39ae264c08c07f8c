/*
 * Declares criterion 530 on the shared single-value input: whole-number entry, no upper limit
 * (-1), value stored under ID 530.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 530: Zentrumsabstand des letzten Schusses.
    /// </summary>
    public class R530_CenterDistanceLastShot : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R530_CenterDistanceLastShot(int iOrder)
            : base(530, iOrder, "Geringster Zentrumsabstand des letzten Schusses (Armbrust)", "Zentrumsabstand", false, -1)
        {
            // Set after the base constructor has built the layout and filled the labels.
            this.Name = "R530_CenterDistanceLastShot";
        }
    }
}
