namespace de.allalia.ChampionSeries.Modules.Configurator.db.exchange.export
{
    /// <summary>
    /// Wert für CS_MEMBERSHIPS.changedByUser, mit dem die Weitermeldung Mitgliedschaften außerhalb
    /// des Lizenzbereichs kennzeichnet; liegt hinter den Werten von ObjectConstants.DB.Editor.
    /// </summary>
    public enum ChangedByUser
    {
        NotAMember = 8
    }
}
