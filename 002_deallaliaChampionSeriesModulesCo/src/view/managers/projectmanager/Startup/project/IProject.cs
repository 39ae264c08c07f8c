namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.project
{
    /// <summary> Eine Meisterschaft: Ordner-/Dateiname und Titel. </summary>
    public interface IProject
    {
        string Name { get; set; }
        string Title { get; set; }
    }
}
