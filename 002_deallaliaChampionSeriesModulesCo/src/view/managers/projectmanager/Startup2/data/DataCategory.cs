namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2.data
{
    /// <summary> Datenkategorien, die der Assistent in eine neue Meisterschaft übernimmt. </summary>
    public enum DataCategory
    {
        Classes,
        Disciplines,
        Rules,
        Sortings,
        Locations,
        PrintOptions,
        EntryFees,
        BankData
    }
}
