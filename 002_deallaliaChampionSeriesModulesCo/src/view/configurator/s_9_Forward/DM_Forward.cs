namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
    /// <summary>
    /// Weitermeldung zur DM: zusätzlich gemeldete Starter (Tabelle CS_STARTS_DM).
    /// </summary>
    public partial class DM_Forward
    {
        /// <summary> Ein zusätzlich zur DM gemeldeter Start; SID ist die Start-ID mit vorangestelltem "99". </summary>
        public class AdditionalDMStarter
        {
            public string Club { get; set; }
            public string Name { get; set; }
            public string Firstname { get; set; }
            public int OriginalSID { get; set; }
            public int SID { get; set; }
            public string WKPNr { get; set; }
        }
    }
}
