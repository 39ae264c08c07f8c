using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ClubStartList
{
	/// <summary>
	/// Eine Seite der Vereins-Starterliste: der Verein, die Seitennummer und die Starts der Seite.
	/// </summary>
	public class ClubListPage
	{
		public Club Club { get; set; }

		public int Page { get; set; }

		public int PageCount { get; set; }

		public List<Start2> Starts { get; set; }
	}
}
