/*
 * Two parameterless operations that a planning panel exposes to its callers.
 */
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
	public interface IPlanningPanel
	{
		void SelectTeam();
		void CheckDpDiff();
	}
}
