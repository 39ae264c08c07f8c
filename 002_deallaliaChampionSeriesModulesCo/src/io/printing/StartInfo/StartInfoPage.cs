/*
 * Holds the data for one printed start-info page: a list of stand numbers, one member and a list
 * of Start2 entries. Each is exposed through a plain get/set property that stores the reference it
 * is given, without checks.
 */
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo
{
	public class StartInfoPage
	{
		private List<int> _staends;
		private de.allalia.ChampionSeries.Framework.Objects.StaticData.Member _member;
		private List<de.allalia.ChampionSeries.Framework.Objects.ShootingData.Start2> _startList;


		public List<int> Stands
		{
			get { return _staends; }
			set { _staends = value; }
		}

		public de.allalia.ChampionSeries.Framework.Objects.StaticData.Member Member
		{
			get { return _member; }
			set { _member = value; }
		}

		public List<de.allalia.ChampionSeries.Framework.Objects.ShootingData.Start2> Starts
		{
			get { return _startList; }
			set { _startList = value; }
		}
	}
}
