/*
 * Plain data holder for a ZMI error reply: error text, resource, method and the URL split into
 * UrlData.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.@get
{
    public class ZmiErrorResponse
    {
        public string error { get; set; }
        public string resource { get; set; }
        public string method { get; set; }
        public UrlData url { get; set; }
    }
}
