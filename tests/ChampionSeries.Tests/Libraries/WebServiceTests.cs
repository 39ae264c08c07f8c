/*
 * Checks WebService's POST calls against a real HTTP server in the same process. Start finds a
 * free loopback port and opens an HttpListener on it. Serve answers one request on a background
 * task and copies the request's method, Authorization header, content type and body into the
 * test's fields. Each test starts Serve before sending and awaits it before asserting, so the
 * fields are filled by the time they are read.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using de.allalia.Libraries.Utils.WebService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ChampionSeries.Tests.Libraries
{
    /// <summary>
    /// WebService against a local HttpListener on 127.0.0.1 that records the request and answers.
    /// </summary>
    public class WebServiceTests
    {
        /// <summary>
        /// These fields are written by the server task and read only after that task has been
        /// awaited.
        /// </summary>
        private string method, auth, contentType, body;

        /// <summary>
        /// GetContext blocks until a request arrives, so each call handles exactly one exchange and
        /// then completes.
        /// </summary>
        private Task<string> Serve(HttpListener listener, int status, string answer) => Task.Run(() =>
        {
            HttpListenerContext ctx = listener.GetContext();
            method = ctx.Request.HttpMethod;
            auth = ctx.Request.Headers["Authorization"];
            contentType = ctx.Request.ContentType;
            // The body is read in full before answering, and it is returned so that awaiting the
            // task also yields it.
            using (var r = new StreamReader(ctx.Request.InputStream)) body = r.ReadToEnd();
            byte[] b = System.Text.Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
            return body;
        });

        private static HttpListener Start(out string url)
        {
            // Port 0 lets the operating system choose a free port; the probe is stopped again so
            // that HttpListener can bind the port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with "/"; the tests append "single" or "token" below
            // it.
            url = $"http://127.0.0.1:{port}/api/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            return listener;
        }

        [Fact]
        public async Task PostAsync_SendsJsonWithBearerToken_ReadsAnswer()
        {
            using (HttpListener listener = Start(out string url))
            using (var ws = new WebService())
            {
                Task<string> server = Serve(listener, 200, "{\"Anzahl\": 3}");
                WebServiceResponse resp = await ws.PostAsync(url + "single", "tok123", new { Code = "LG", Ringe = 97.5 });
                // Awaiting the server guarantees that method, auth, contentType and body are set
                // before the asserts.
                await server;

                Assert.Equal("POST", method);
                Assert.Equal("Bearer tok123", auth);
                Assert.StartsWith("application/json", contentType);
                Assert.Equal("LG", (string)JObject.Parse(body)["Code"]);
                Assert.Equal(body, resp.RequestContent);
                Assert.True(resp.IsSuccessStatusCode);
                Assert.Equal(3, resp.DeserializeContent<JObject>()["Anzahl"].Value<int>());
                // RequestMessage holds the request as text, headers included, so the bearer token
                // shows up there.
                Assert.Contains("Authorization: Bearer tok123", resp.RequestMessage);
            }
        }

        [Fact]
        public async Task PostAuthAsync_ErrorStatus_IsAnsweredNotThrown()
        {
            using (HttpListener listener = Start(out string url))
            using (var ws = new WebService())
            {
                Task<string> server = Serve(listener, 401, "{\"error\": \"abgelehnt\"}");
                WebServiceResponse resp = await ws.PostAuthAsync(url + "token", "user1", "geheim");
                await server;

                // PostAuthAsync sends no Authorization header; the credentials travel in the JSON
                // body instead.
                Assert.Null(auth);
                Assert.Equal("user1", (string)JObject.Parse(body)["username"]);
                Assert.Equal("geheim", (string)JObject.Parse(body)["password"]);
                // A 401 comes back as a response with its status and raw content, and no exception
                // is thrown.
                Assert.False(resp.IsSuccessStatusCode);
                Assert.Equal(HttpStatusCode.Unauthorized, resp.StatusCode);
                Assert.Equal("{\"error\": \"abgelehnt\"}", resp.Content);
            }
        }
    }
}
