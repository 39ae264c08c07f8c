/*
 * Lets the user pick from DisciplineControl.GetAllowedDiscplines with the constructor's list
 * pre-ticked, matched by DIS_ID. A cancel returns that preselection, or an empty list if it is
 * null.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary> Auswahl von Disziplinen; die übergebenen sind vorausgewählt. </summary>
    public class DisciplineChooser : ChooserDialog
    {
        /// <summary>
        /// Never updated, so each GetDisciplines call starts again from the constructor's choice.
        /// </summary>
        private readonly List<Discipline> preselected;

        public DisciplineChooser(List<Discipline> preselected) : base("Disziplinen auswählen")
        {
            this.preselected = preselected;
        }

        public List<Discipline> GetDisciplines()
        {
            return this.Choose(DisciplineControl.GetAllowedDiscplines(), this.preselected, (a, b) => a.DIS_ID == b.DIS_ID);
        }
    }
}
