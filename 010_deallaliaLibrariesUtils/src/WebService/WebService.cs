using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace de.allalia.Libraries.Utils.WebService
{
	/// <summary>
	/// Sendet JSON per HTTP-POST an einen Webservice und liefert dessen Antwort.
	/// Eine Antwort mit Fehlerstatus wird als WebServiceResponse zurückgegeben, nur
	/// Verbindungsfehler werfen eine Exception.
	/// </summary>
	public class WebService : IDisposable
	{
		private const string CONTENT_TYPE = "application/json; charset=utf-8";

		private bool disposed;

		/// <summary>
		/// Anmeldung: sendet {"username": user, "password": password} und liefert die Antwort
		/// (z.B. das Token).
		/// </summary>
		public Task<WebServiceResponse> PostAuthAsync(string url, string user, string password)
		{
			string json = JsonConvert.SerializeObject(new { username = user, password = password });
			return PostJsonAsync(url, null, json);
		}

		/// <summary>
		/// Sendet das Objekt als JSON, mit "Authorization: Bearer token" wenn ein Token angegeben ist.
		/// </summary>
		public Task<WebServiceResponse> PostAsync(string url, string token, object data)
		{
			string json = JsonConvert.SerializeObject(data);
			return PostJsonAsync(url, token, json);
		}

		private async Task<WebServiceResponse> PostJsonAsync(string url, string token, string json)
		{
			if (disposed)
				throw new ObjectDisposedException(GetType().Name);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "POST";
			request.ContentType = CONTENT_TYPE;
			request.Accept = "application/json";
			if (!string.IsNullOrEmpty(token))
				request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;

			byte[] body = System.Text.Encoding.UTF8.GetBytes(json);
			request.ContentLength = body.Length;

			WebServiceResponse result = new WebServiceResponse
			{
				RequestContent = json,
				RequestMessage = request.Method + " " + request.RequestUri + Environment.NewLine + request.Headers
			};

			using (Stream requestStream = await request.GetRequestStreamAsync())
			{
				await requestStream.WriteAsync(body, 0, body.Length);
			}

			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)await request.GetResponseAsync();
			}
			catch (WebException e) when (e.Response is HttpWebResponse)
			{
				// Fehlerstatus (4xx/5xx): die Antwort wird trotzdem gelesen
				response = (HttpWebResponse)e.Response;
			}

			using (response)
			{
				result.StatusCode = response.StatusCode;
				result.ReasonPhrase = response.StatusDescription;

				System.Text.Encoding encoding = System.Text.Encoding.UTF8;
				if (!string.IsNullOrEmpty(response.CharacterSet))
				{
					try
					{
						encoding = System.Text.Encoding.GetEncoding(response.CharacterSet);
					}
					catch (ArgumentException)
					{
					}
				}

				using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
				{
					result.Content = await reader.ReadToEndAsync();
				}
			}

			return result;
		}

		public void Dispose()
		{
			disposed = true;
		}
	}
}
