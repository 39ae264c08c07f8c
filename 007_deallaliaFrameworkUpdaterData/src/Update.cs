/*
 * Plain record of one update, with lowercase property names and no serialization attributes.
 */
using System;

namespace de.allalia.Framework.Updater.Data
{
	public class Update
	{
        public string id { get; set; }
        public string program { get; set; }
        public string version { get; set; }
        /// <summary>
        /// The only property that is not a string.
        /// </summary>
        public DateTime publish_date { get; set; }
        public string notes { get; set; }
        public string file_name { get; set; }
        public string organizations { get; set; }
        public string named_users { get; set; }
	}
}
