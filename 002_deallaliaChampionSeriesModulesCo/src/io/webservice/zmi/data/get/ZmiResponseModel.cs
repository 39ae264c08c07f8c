using Newtonsoft.Json;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.@get
{
    /// <summary>
    /// Quasi nie im Einsatz, da keine mannschaftsdaten übermittelt werden.
    /// </summary>
    class ZmiResponseTeam
    {
        /// <summary>
        /// The JSON key contains spaces, so the JsonProperty name must match it exactly.
        /// </summary>
        [JsonProperty("Verarbeitete Mannschaften")]
        public int VerarbeiteteMannschaften { get; set; }
    }

    /// <summary>
    /// Model für ZMI Response 
    /// </summary>
    public class ZmiResponseSingle
    {
        /// <summary>
        /// The JSON keys contain spaces and umlauts, so these names must stay character for
        /// character the same.
        /// </summary>
        [JsonProperty("zum Löschen markierte Datensätze")]
        public int ZumLöschenMarkierteDatensätze { get; set; }

        [JsonProperty("Verarbeitete Datensätze")]
        public int VerarbeiteteDatensätze { get; set; }

        [JsonProperty("Importbericht")]
        public string Importbericht { get; set; }
    }
}
