/*
 * Delegate signatures that let start plan code query contests by int id, their super and lower
 * contests and starter counts, and read start plan elements, without holding a reference to
 * whatever answers.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{

	public delegate bool IsLowerContest(int con_id);

	public delegate int GetSuperContest(int con_id);

	public delegate int CountContestStarter(int con_id, bool ignoreRenounce);

	public delegate int CountContestStarterFromSuperContest(int con_id, bool ignoreRenounce);

	public delegate List<int> GetLowerContests(int con_id);


	public delegate List<StartplanElement> GetStartplanElements(Monitor monitor);

	public delegate int GetStartplanElementCount();
}
