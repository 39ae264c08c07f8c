using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data.competition;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
	/// <summary>
	/// Moves the panel to the target identified by code.
	/// </summary>
	public interface INagivationPanel
	{
		void NavigateTo(string code);
	}
}
