using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser
{
    /// <summary>
    /// Liefert dem ContestChooser die Wettbewerbe der geöffneten Meisterschaft.
    /// </summary>
    public class CurrentProjectModel
    {
        private static readonly CurrentProjectModel instance = new CurrentProjectModel();

        public static CurrentProjectModel Instance
        {
            get { return instance; }
        }

        private CurrentProjectModel()
        {
        }

        /// <summary> Wettbewerbe, die die Lizenz erlaubt </summary>
        public List<Contest> GetAllowedContests()
        {
            return ContestControl.GetAllowedContests();
        }

        /// <summary> alle Wettbewerbe der Meisterschaft </summary>
        public List<Contest> GetAllContests()
        {
            return ContestControl.GetAllContests();
        }
    }
}
