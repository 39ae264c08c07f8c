using System;

namespace de.allalia.Libraries.Utils.WebService.General
{
	/// <summary>
	/// Ein Eintrag des Übertragungsprotokolls (was wann an welchen Webservice gesendet wurde).
	/// </summary>
	public class WsLogEntry
	{
		public int Id { get; set; }
		public DateTime SentDate { get; set; }
		public string WsCode { get; set; }
		public string ContestCode { get; set; }
		public string SentData { get; set; }
		public string Result { get; set; }
	}
}
