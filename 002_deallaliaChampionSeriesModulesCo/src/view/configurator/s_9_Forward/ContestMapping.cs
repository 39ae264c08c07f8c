namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
    /// <summary>
    /// Eine Zeile aus CS_CONTESTMAPPING: der Wettbewerb OriginalCode wird als MappedCode
    /// weitergemeldet.
    /// </summary>
    public class ContestMapping
    {
        public string OriginalCode { get; set; }
        public string MappedCode { get; set; }

        public ContestMapping()
        {
        }

        public ContestMapping(string originalCode, string mappedCode)
        {
            this.OriginalCode = originalCode;
            this.MappedCode = mappedCode;
        }
    }
}
