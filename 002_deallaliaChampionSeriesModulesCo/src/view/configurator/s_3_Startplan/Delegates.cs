/*
 * Callback signatures keyed by an int wid, for class-relation and starter-count queries, plus one
 * that returns the start plan as a DataTable.
 */
using System.Data;
using System.Collections;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{
    public delegate bool IsLowerClass(int wid);

    public delegate int CountContestStarterFromSuperclass(int wid);

    public delegate string GetSuperClass(int wid);

    public delegate ArrayList GetLowerClasses(int wid);

    public delegate DataTable GetStartplan();
}
