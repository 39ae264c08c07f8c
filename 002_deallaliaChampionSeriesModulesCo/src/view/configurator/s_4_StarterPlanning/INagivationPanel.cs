/*
 * A single method that tells a panel to navigate to a code.
 */
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
	public interface INagivationPanel
	{
		void NavigateTo(string code);
	}
}
