namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.contents
{
    /// <summary> Woher eine Datenkategorie der neuen Meisterschaft kommt. </summary>
    public enum DataProvider
    {
        /// <summary> aus der Standarddatei (Vorlage) </summary>
        Standard,
        /// <summary> aus einer vorhandenen Meisterschaft </summary>
        ChampionShip
    }
}
