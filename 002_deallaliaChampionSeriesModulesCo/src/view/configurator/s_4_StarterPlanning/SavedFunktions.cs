/*
 * Declares refresh and RefreshTree with empty bodies, so calling either one has no effect.
 */
using System.Collections;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning {
    internal class SavedFunktions {
        public void refresh(string _dnr) {
        }

        public void RefreshTree(ArrayList _changed_contests) {
        }
    }
}
