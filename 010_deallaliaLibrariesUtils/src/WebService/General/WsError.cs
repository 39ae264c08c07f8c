using System;

namespace de.allalia.Libraries.Utils.WebService.General
{
	/// <summary>
	/// Ein bei einem Webservice-Aufruf aufgetretener Fehler für das Fehlerprotokoll.
	/// </summary>
	public class WsError
	{
		public DateTime Time { get; set; }
		public string Message { get; set; }
		public string Details { get; set; }
		/// <summary>
		/// URL des aufgerufenen Webservice.
		/// </summary>
		public string WsName { get; set; }
		public string Contest { get; set; }
		public string Request { get; set; }
		public string Response { get; set; }
	}
}
