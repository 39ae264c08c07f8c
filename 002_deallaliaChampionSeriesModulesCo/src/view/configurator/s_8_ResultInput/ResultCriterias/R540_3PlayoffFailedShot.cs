/*
 * Declares criterion 540 on the shared single-value input: whole-number entry with no upper limit
 * (-1), value stored under ID 540 in the extended results.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 540: Stechergebnis (Plätze 1 bis 3, Fehlschuss).
    /// </summary>
    public class R540_3PlayoffFailedShot : SingleValueResultCriteria
    {
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R540_3PlayoffFailedShot(int iOrder)
            : base(540, iOrder, "Stechen um die Plätze 1 bis 3, sonst Fehlschuss", "Stechergebnis", false, -1)
        {
            this.Name = "R540_3PlayoffFailedShot";
        }
    }
}
