using System.Collections;
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Auswahl von Disziplinen; liefert deren Anzeigetext (Code und Bezeichnung). Die letzte
    /// Auswahl bleibt für den nächsten Aufruf vorausgewählt.
    /// </summary>
    public class DiszChooser : ChooserDialog
    {
        private List<Discipline> lastChoice = new List<Discipline>();

        public DiszChooser() : base("Disziplinen auswählen")
        {
        }

        public ArrayList getDisciplines()
        {
            this.lastChoice = this.Choose(DisciplineControl.GetAllowedDiscplines(), this.lastChoice, (a, b) => a.DIS_ID == b.DIS_ID);
            ArrayList result = new ArrayList();
            foreach (Discipline discipline in this.lastChoice)
            {
                result.Add(discipline.ToString());
            }
            return result;
        }
    }
}
