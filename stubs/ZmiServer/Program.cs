// Stand-in for the ZMI web service (REST, JSON) that the Configurator's ZMI export talks to
// through de.allalia.Libraries.Utils.WebService. Written from the calls and the response models
// of 002 io/webservice/zmi; it does the work the export depends on:
//   POST <base>token                         {"username","password"} -> token (ZmiAuthToken)
//   POST <api>SportlicheErfolge              bearer token, SingleResultJson -> ZmiResponseSingle
//   POST <api>SportlicheErfolgeMannschaft    bearer token, TeamResultJson   -> ZmiResponseTeam
// Refusals answer with a status code and a ZmiErrorResponse body.
// usage: mono ZmiServer.exe <port> <user> <password> [<record file>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZmiServer
{
    public static class Program
    {
        private static readonly Dictionary<string, DateTime> tokens = new Dictionary<string, DateTime>();
        private static readonly TimeSpan lifetime = TimeSpan.FromHours(1);
        private static string user, password, recordFile;

        public static int Main(string[] args)
        {
            if (args.Length < 3 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: ZmiServer.exe <port> <user> <password> [<record file>]");
                return 2;
            }
            user = args[1];
            password = args[2];
            recordFile = args.Length > 3 ? args[3] : null;

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("ZMI stand-in listening on http://127.0.0.1:" + port + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try { Answer(context, 500, Error("Interner Fehler: " + e.Message, context)); } catch { }
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string path = request.Url.AbsolutePath;
            string auth = request.Headers["Authorization"];
            Record(request.HttpMethod, path, auth, body);

            if (request.HttpMethod != "POST")
            {
                Answer(context, 405, Error("Nur POST wird angenommen", context));
                return;
            }
            JObject json;
            try
            {
                json = JObject.Parse(body);
            }
            catch (JsonException e)
            {
                Answer(context, 400, Error("Kein gültiges JSON: " + e.Message, context));
                return;
            }

            if (path.EndsWith("/token"))
            {
                if ((string)json["username"] != user || (string)json["password"] != password)
                {
                    Answer(context, 401, Error("Benutzername oder Passwort falsch", context));
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                DateTime issued = DateTime.Now;
                lock (tokens) tokens[token] = issued + lifetime;
                Answer(context, 200, new JObject
                {
                    ["Token"] = token,
                    ["IsVerified"] = true,
                    ["UserName"] = user,
                    ["Roles"] = "import",
                    ["Expiration"] = issued + lifetime,
                    ["IssuedAt"] = issued
                });
                return;
            }

            if (!TokenValid(auth))
            {
                Answer(context, 401, Error("Token ungültig oder abgelaufen", context));
                return;
            }

            if (path.EndsWith("/SportlicheErfolge"))
            {
                string missing = Missing(json, "SERFOLGSTAMMDATENID", "DISZIPLINNR", "KLASSE", "JAHR", "SportlicheErfolge");
                if (missing != null || json["SportlicheErfolge"].Type != JTokenType.Array)
                {
                    Answer(context, 400, Error("Pflichtfeld fehlt: " + (missing ?? "SportlicheErfolge"), context));
                    return;
                }
                int processed = 0;
                StringBuilder report = new StringBuilder();
                foreach (JToken result in json["SportlicheErfolge"])
                {
                    string field = Missing(result as JObject, "PASSNUMMER", "STARTNR", "GESAMTERGEBNIS");
                    if (field == null && !string.IsNullOrEmpty((string)result["PASSNUMMER"]))
                        processed++;
                    else
                        report.Append("Startnummer " + result["STARTNR"] + ": " + (field ?? "PASSNUMMER") + " fehlt; ");
                }
                // eine vollständige Liste ersetzt die bisher gemeldeten Ergebnisse; markiert wird hier nichts
                Answer(context, 200, new JObject
                {
                    ["zum Löschen markierte Datensätze"] = 0,
                    ["Verarbeitete Datensätze"] = processed,
                    ["Importbericht"] = report.ToString().TrimEnd(' ', ';')
                });
                return;
            }

            if (path.EndsWith("/SportlicheErfolgeMannschaft"))
            {
                string missing = Missing(json, "SPORTJAHR", "Mannschaftsergebnisse");
                if (missing != null || json["Mannschaftsergebnisse"].Type != JTokenType.Array)
                {
                    Answer(context, 400, Error("Pflichtfeld fehlt: " + (missing ?? "Mannschaftsergebnisse"), context));
                    return;
                }
                Answer(context, 200, new JObject { ["Verarbeitete Mannschaften"] = ((JArray)json["Mannschaftsergebnisse"]).Count });
                return;
            }

            Answer(context, 404, Error("Unbekannte Ressource", context));
        }

        private static bool TokenValid(string auth)
        {
            if (auth == null || !auth.StartsWith("Bearer "))
                return false;
            string token = auth.Substring(7).Trim();
            lock (tokens)
                return tokens.TryGetValue(token, out DateTime expires) && DateTime.Now < expires;
        }

        private static string Missing(JObject json, params string[] fields)
        {
            if (json == null)
                return fields[0];
            foreach (string field in fields)
            {
                if (json[field] == null || json[field].Type == JTokenType.Null)
                    return field;
            }
            return null;
        }

        private static JObject Error(string message, HttpListenerContext context)
        {
            return new JObject
            {
                ["error"] = message,
                ["resource"] = context.Request.Url.AbsolutePath,
                ["method"] = context.Request.HttpMethod,
                ["url"] = new JObject { ["host"] = context.Request.Url.Host, ["path"] = context.Request.Url.AbsolutePath }
            };
        }

        private static void Answer(HttpListenerContext context, int status, JObject json)
        {
            byte[] data = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
            Console.WriteLine(status + " " + context.Request.Url.AbsolutePath);
            Console.Out.Flush();
        }

        /// <summary> Schreibt jede Anfrage als eine JSON-Zeile in die Protokolldatei (falls angegeben). </summary>
        private static void Record(string method, string path, string auth, string body)
        {
            Console.WriteLine(method + " " + path);
            if (recordFile == null)
                return;
            JObject entry = new JObject { ["method"] = method, ["path"] = path, ["authorization"] = auth, ["body"] = body };
            lock (tokens)
                File.AppendAllText(recordFile, entry.ToString(Formatting.None) + "\n");
        }
    }
}
