/*
 * A settings page contract: a category name, plus loading and saving its settings.
 */
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings
{
	public interface ISettingsContentPanel
	{

		string GetCategory();

		void SaveSettings();

		void LoadSettings();

	}
}
