/*
 * Plain data holder for the parts of a URL: protocol, credentials, host, port, path and query;
 * ZmiErrorResponse uses it for its url field.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.@get
{
    public class UrlData
    {
        public string URL { get; set; }
        public string Protocol { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
    }
}
