/*
 * Holds the current version, target version and update file, each mapped to a snake_case JSON key
 * through Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;

namespace de.allalia.Framework.Updater.Data
{
	public class RequestUpdate
	{
		[JsonProperty(PropertyName = "current_version")]
		public string CurrentVersion { get; set; }
		/// <summary>
		/// Numeric, unlike the string CurrentVersion.
		/// </summary>
		[JsonProperty(PropertyName = "target_version")]
		public long TargetVersion { get; set; }
		[JsonProperty(PropertyName = "update_file")]
		public string UpdateFile { get; set; }
	}
}
