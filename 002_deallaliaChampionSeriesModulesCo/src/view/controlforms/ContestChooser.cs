using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Auswahl von Wettbewerben der geöffneten Meisterschaft. onlyAllowed: nur die Wettbewerbe,
    /// die die Lizenz erlaubt, sonst alle. Bei Abbruch bleibt die vorige Auswahl.
    /// </summary>
    public class ContestChooser : ChooserDialog
    {
        private readonly CurrentProjectModel model;
        private List<Contest> preselected;
        private readonly bool onlyAllowed;

        public ContestChooser() : this(CurrentProjectModel.Instance, null, true)
        {
        }

        public ContestChooser(CurrentProjectModel model, bool onlyAllowed) : this(model, null, onlyAllowed)
        {
        }

        public ContestChooser(CurrentProjectModel model, List<Contest> preselected, bool onlyAllowed)
            : base("Wettbewerbe auswählen")
        {
            this.model = model ?? CurrentProjectModel.Instance;
            this.preselected = preselected;
            this.onlyAllowed = onlyAllowed;
        }

        /// <summary> Zeigt die Auswahl und liefert die gewählten Wettbewerbe. </summary>
        public List<Contest> GetContests()
        {
            List<Contest> contests = this.onlyAllowed ? this.model.GetAllowedContests() : this.model.GetAllContests();
            // Die Auswahl bleibt für den nächsten Aufruf desselben Choosers vorausgewählt.
            this.preselected = this.Choose(contests, this.preselected, (a, b) => a.CON_ID == b.CON_ID);
            return new List<Contest>(this.preselected);
        }
    }
}
