using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ChampionSeries.Tests.Export
{
    /// <summary>
    /// The ZMI export dialog sending to the ZMI stand-in (stubs/ZmiServer) on 127.0.0.1: the test
    /// URLs of its settings tab point there. Modal windows the dialog opens (contest chooser, the
    /// closing question) are answered by a timer.
    /// </summary>
    public class ZmiExportTests : IDisposable
    {
        private const string USER = "webAppUser", PASSWORD = "geheim";
        private readonly ExportChampionship cs = new ExportChampionship();
        private readonly string record;
        private readonly Process server;
        private readonly int port;

        public ZmiExportTests()
        {
            // the import level sent is the licence's first number
            de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Numbers = new System.Collections.Generic.List<string> { "041" };
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // the server process can bind that port itself; another process could still take it in
            // between.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            record = Path.Combine(cs.Dir, "zmi.jsonl");
            // The server runs under mono and gets the port, the credentials and the record path as
            // arguments. The tests read each line of the record as a JSON object with the
            // request's path and body.
            server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZmiServer.exe")}\" {port} {USER} {PASSWORD} \"{record}\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line, so no request is sent before it
            // listens.
            server.StandardOutput.ReadLine(); // "listening on ..."
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; that case
            // is ignored.
            try { server.Kill(); } catch (InvalidOperationException) { }
            cs.Dispose();
        }

        [Fact]
        public void SendsSingleAndTeamResultsAndLogsProtocol()
        {
            Send(null);
            string[] lines = File.ReadAllLines(record);
            // The token first, then single results, then team results: exactly these three
            // requests, in this order.
            Assert.Equal(new[] { "/rest/zmi/token", "/rest/zmi/api/SportlicheErfolge", "/rest/zmi/api/SportlicheErfolgeMannschaft" },
                lines.Select(l => (string)JObject.Parse(l)["path"]));
            JObject single = JObject.Parse((string)JObject.Parse(lines[1])["body"]);
            Assert.Equal(ExportChampionship.Starters.Select(s => (int)s[0]).OrderBy(w => w),
                single["SportlicheErfolge"].Select(r => (int)r["STARTNR"]).OrderBy(w => w));
            Assert.Equal(380m, single["SportlicheErfolge"].Max(r => (decimal)r["GESAMTERGEBNIS"]));

            var logs = Protocol();
            // One protocol row for the single results and one for the team results.
            Assert.Equal(2, logs.Count);
            Assert.StartsWith("OK Einzel: Verarbeitete Datensätze: 4", logs.Single(e => e.Item1 == "SportlicheErfolge [TEST]").Item3);
            Assert.Equal("1.10.10", logs[0].Item2);
        }

        [Fact]
        public void RefusedTokenIsLoggedAsError()
        {
            // a token the service did not issue (e.g. one it has revoked), still in its lifetime
            Send(new de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.get.ZmiAuthToken
            { Token = "abgelaufen", IssuedAt = DateTime.Now, Expiration = DateTime.Now.AddHours(1) });
            // A preset token that is still in its lifetime is used as it is, so no new token is
            // requested.
            Assert.DoesNotContain(File.ReadAllLines(record), l => l.Contains("/token"));
            var logs = Protocol();
            Assert.Equal(2, logs.Count);
            Assert.All(logs, e => Assert.StartsWith("NOK ", e.Item3));
            Assert.Contains("Fehler 401: Unauthorized/Token ungültig oder abgelaufen", logs.Single(e => e.Item1 == "SportlicheErfolge [TEST]").Item3);
        }

        private void Send(object token)
        {
            // A Windows Forms timer ticks on this thread, so it answers modal windows only while a
            // message loop runs (a dialog's own loop or Pump).
            using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += (s, e) => Answer();
                closer.Start();
                using (var dialog = new ZmiExportDialog())
                {
                    Set(dialog, "txtUrlBaseTest", $"http://127.0.0.1:{port}/rest/zmi/");
                    Set(dialog, "txtUrlBaseApiTest", $"http://127.0.0.1:{port}/rest/zmi/api/");
                    Set(dialog, "txtAuthUserTest", USER);
                    Set(dialog, "txtAuthPwTest", PASSWORD);
                    Field<CheckBox>(dialog, "cbTestModus").Checked = true;
                    // Set before the click, so the export uses this token instead of asking the
                    // service for one.
                    if (token != null) typeof(ZmiExportDialog).GetField("zmiToken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, token);
                    // Precondition of both tests: only contest CON_ID is checked when the dialog
                    // opens.
                    Assert.Equal(new[] { ExportChampionship.CON_ID },
                        Field<CheckedListBox>(dialog, "clbContests").CheckedItems.Cast<Contest>().Select(c => c.CON_ID));
                    dialog.Show();
                    // Invoked directly; it returns at its first await, so the pumping below must
                    // drive the rest.
                    typeof(ZmiExportDialog).GetMethod("ExportZmi_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    // the click handler awaits the service: pump until its protocol is written and a
                    // moment longer for its closing question
                    var watch = Stopwatch.StartNew();
                    while (Protocol().Count < 2 && watch.ElapsedMilliseconds < 30000) Pump();
                    // The first loop gives up after 30 s. If the protocol never reaches two rows,
                    // the asserts that follow fail rather than hang.
                    watch.Restart();
                    while (watch.ElapsedMilliseconds < 1000) Pump();
                }
            }
        }

        /// <summary> Chooses contest 1110 in the contest chooser, says no to any question. </summary>
        private static void Answer()
        {
            // Copied with ToList because setting DialogResult closes forms and changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f is ChooserDialog chooser)
                {
                    for (int i = 0; i < chooser.Items.Items.Count; i++)
                        chooser.Items.SetItemChecked(i, ((Contest)chooser.Items.Items[i]).CON_ID == ExportChampionship.CON_ID);
                    // Setting DialogResult on a modal form closes it with that result.
                    chooser.DialogResult = DialogResult.OK;
                }
                else if (f.Modal && !(f is ZmiExportDialog))
                {
                    f.DialogResult = DialogResult.No;
                }
            }
        }

        /// <summary> CS_WS_PROTOCOLL: ws_code, contest_code, result. </summary>
        private static System.Collections.Generic.List<Tuple<string, string, string>> Protocol()
            => DBAccess.Connection.GetDataTable("SELECT ws_code, contest_code, result FROM CS_WS_PROTOCOLL ORDER BY id").Rows
                .Cast<System.Data.DataRow>().Select(r => Tuple.Create((string)r[0], (string)r[1], (string)r[2])).ToList();

        private static void Pump()
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        private static T Field<T>(object o, string name)
            => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        private static void Set(object o, string name, string text) => Field<TextBox>(o, name).Text = text;
    }
}
