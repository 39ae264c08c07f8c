using System.Net;
using Newtonsoft.Json;

namespace de.allalia.Libraries.Utils.WebService
{
	/// <summary>
	/// Antwort eines Webservice-Aufrufs mit der gesendeten Anfrage.
	/// </summary>
	public class WebServiceResponse
	{
		public HttpStatusCode StatusCode { get; set; }

		/// <summary>
		/// Statustext der Antwort, z.B. "OK" oder "Unauthorized".
		/// </summary>
		public string ReasonPhrase { get; set; }

		/// <summary>
		/// Rumpf der Antwort als Text.
		/// </summary>
		public string Content { get; set; }

		/// <summary>
		/// Gesendeter Rumpf (JSON).
		/// </summary>
		public string RequestContent { get; set; }

		/// <summary>
		/// Methode, URL und Kopfzeilen der gesendeten Anfrage.
		/// </summary>
		public string RequestMessage { get; set; }

		public bool IsSuccessStatusCode
		{
			get { return (int)StatusCode >= 200 && (int)StatusCode <= 299; }
		}

		/// <summary>
		/// Liest den Rumpf der Antwort als JSON in ein Objekt vom Typ T.
		/// </summary>
		public T DeserializeContent<T>()
		{
			return JsonConvert.DeserializeObject<T>(Content);
		}
	}
}
