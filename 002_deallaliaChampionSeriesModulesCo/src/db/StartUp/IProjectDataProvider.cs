using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.contents;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.StartUp
{
	
	/// <summary>
	/// The enumerator values are fixed at 0 to 3; keep them unchanged if stored numbers depend on
	/// them.
	/// </summary>
	public enum DbTemplate
	{
		mse = 0, ms_ = 1, ms_w = 2, ms_h = 3
	}

	/// <summary> Interface eines Dataproviders für Startup Wizard </summary>
	public interface IProjectDataProvider
	{
		/// <summary> Liefert einen dataProvider für die angegebene Startkategorie. </summary>
		DataProvider GetDataProvider(DataCategory dataCategory);
	}
}
