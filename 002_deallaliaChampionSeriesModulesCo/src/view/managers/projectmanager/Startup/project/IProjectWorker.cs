using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.Framework.Database;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.project
{
    /// <summary> Füllt die Datenbank einer neu angelegten Meisterschaft. </summary>
    public interface IProjectWorker
    {
        /// <summary> Anzahl der Schritte, die LoadProjectData am Monitor meldet. </summary>
        int GetWorkerSteps();

        bool LoadProjectData(Connection connection, IMonitor _monitor, IProject _project_info);
    }
}
