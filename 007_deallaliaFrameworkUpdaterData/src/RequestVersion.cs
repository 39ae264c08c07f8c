/*
 * Pairs the current version with licence data, serialized through Newtonsoft.Json.
 */
using de.allalia.Framework.Licence.Data;
using Newtonsoft.Json;

namespace de.allalia.Framework.Updater.Data
{
	public class RequestVersion
	{
        [JsonProperty(PropertyName = "current_version")]
        public string CurrentVersion {get;set;}
        /// <summary>
        /// This key is capitalized, unlike current_version.
        /// </summary>
        [JsonProperty(PropertyName = "Licence")]
        public LicenceExtern Licence { get; set; }
	}
}
