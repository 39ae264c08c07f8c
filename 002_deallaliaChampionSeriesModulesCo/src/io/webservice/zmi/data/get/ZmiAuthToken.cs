/*
 * Plain data holder for a ZMI authentication token: the token string, a verified flag, user name,
 * roles, and its issue and expiry times.
 */
using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.@get
{
    public class ZmiAuthToken
    {
        public string Token { get; set; }
        public bool IsVerified { get; set; }
        public string UserName { get; set; }
        public string Roles { get; set; }
        public DateTime Expiration { get; set; }
        public DateTime IssuedAt { get; set; }
    }
}
