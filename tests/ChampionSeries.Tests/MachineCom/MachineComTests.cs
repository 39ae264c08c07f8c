using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Framework.Components.Textbox;
using de.allalia.Libraries.Components.Textbox;
using de.allalia.Libraries.MachineCom;
using de.allalia.Libraries.MachineCom.Gui;
using de.allalia.Libraries.MachineCom.Printing;
using de.allalia.Libraries.MachineCom.data;
using Xunit;

namespace ChampionSeries.Tests.MachineCom
{
    /// <summary>
    /// The reading machines through 016's dialogs, against the device stand-in on a socat pty
    /// (LANG=de_DE.UTF-8, as the adapters' number parsing expects).
    /// </summary>
    public class MachineComTests
    {
        /// <summary>
        /// A contest stub with no class and no discipline; only its Code is set, by Starter.
        /// </summary>
        private class TestContest : AbstractContest
        {
            public override CSClass Class => null;
            public override AbstractDiscipline Discipline => null;
            public override void Reload() { }
        }

        /// <summary>
        /// Settings are kept in a dictionary. GetDBSetting throws KeyNotFoundException for any name
        /// missing from Values, so a test must seed every setting the dialog asks for.
        /// </summary>
        private class Settings : IMComControl
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public object GetDBSetting(Type type, string name) => Values[name];
            public void SetDBSetting(string name, object value) => Values[name] = value;
            public void SetMachineMode(bool option) { }
            public void LogInUserProtocoll(object component, string message) { }
            public string GetApplicationName() => "Test";
        }

        /// <summary>
        /// The fixed starter handed to every dialog, with club and contest filled so neither is
        /// null.
        /// </summary>
        private static Starter2 Starter() => new Starter2
        {
            SID = 7, Name = "Meier, Anna", WKPNr = "1", Result = 30,
            Club = new Club(1, "SV Musterdorf", Club.Associations.RSB),
            Contest = new TestContest { Code = "LG" }
        };

        /// <summary>
        /// Searches all descendants of parent depth-first for controls of type T, excluding parent
        /// itself; the dialogs nest their boxes inside containers.
        /// </summary>
        private static IEnumerable<T> All<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        /// <summary>
        /// Opens the reading dialog as the result input does and returns the shots it shows once
        /// count of them came from the machine (the box tags that Commit hands back). It closes
        /// only after the dialog's handler is through (for RIKA: its sync timer polls again).
        /// The dialog's thread may first be busy for busyMs, so that the shots come in together.
        /// </summary>
        private static List<XShot> Read(MachineConfig config, int count, DeviceLine line, int busyMs = 0)
        {
            // With one series, every expected shot lands in the boxes of that single series.
            config.SeriesCount = 1;
            using (var dialog = new ReadingDialog(config, Starter(), null, true))
            {
                dialog.Show();
                System.Threading.Thread.Sleep(busyMs);
                // A shot counts once its box's Tag holds an XShot from this machine type; empty
                // boxes have no such tag.
                Func<List<XShot>> read = () => All<MultiMaskedTextBox>(dialog).Select(b => b.Tag as XShot)
                    .Where(s => s != null && s.MachineCode == config.MachineTypeValue).ToList();
                // WaitFor pumps the message loop while polling, so the dialog handles the incoming
                // data on this thread; after 30 s it throws TimeoutException.
                DeviceLine.WaitFor(() => read().Count >= count, "Schüsse");
                List<XShot> shots = read();
                if (config.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE)
                    DeviceLine.WaitFor(() => line.Log.LastIndexOf("<- 16") > line.Log.LastIndexOf("-> SOH"), "Sync nach dem Satz");
                // The extra 300 ms goes through WaitFor rather than Thread.Sleep, so the message
                // loop keeps running while the handlers finish.
                DateTime settle = DateTime.Now.AddMilliseconds(300);
                DeviceLine.WaitFor(() => DateTime.Now > settle, "Dialog");
                dialog.Close();
                return shots;
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1500)]
        public void DisagFullAdapter_ReadsCardOfThreeShots(int busyMs)
        {
            // Each shot string is value;teiler;x;y, as the asserts below show.
            using (var line = new DeviceLine("disag", 21, "10.4;25.3;12;-30", "9.7;187.0;-150;210", "10.0;80.5;45;60"))
            {
                var config = new MachineConfig();
                config.SetDisagConfig(21, false, 10, 10, 3, MachineConfig.CardFormat.EINZELSCHEIBE, MachineConfig.CardType.LG);
                // The two theory cases, 0 and 1500 ms, cover shots arriving one by one and all at
                // once.
                var shots = Read(config, 3, line, busyMs);

                // Shot numbers are zero-based, in the order the shots arrive.
                Assert.Equal(new[] { 0, 1, 2 }, shots.Select(s => s.Number));
                Assert.Equal(new[] { 10.4m, 9.7m, 10.0m }, shots.Select(s => s.Value));
                Assert.Equal(new[] { 25.3m, 187.0m, 80.5m }, shots.Select(s => s.Teiler));
                Assert.Equal(new[] { new Point(12, -30), new Point(-150, 210), new Point(45, 60) }, shots.Select(s => s.Point));
                Assert.All(shots, s => Assert.False(s.Error));
            }
        }

        [Fact]
        public void DisagFullAdapter_FlagsUnreadableShotAndAsksMachineToReread()
        {
            // A value field of "?" yields a shot with Error set and value 0.
            using (var line = new DeviceLine("disag", 22, "?;0;0;0"))
            {
                var config = new MachineConfig();
                config.SetDisagConfig(22, false, 10, 10, 1, MachineConfig.CardFormat.BAND_5, MachineConfig.CardType.LG);
                XShot shot = Read(config, 1, line).Single();

                Assert.True(shot.Error);
                Assert.Equal(0m, shot.Value);
                // This log entry shows that the adapter sent the EDIT command back to the machine.
                DeviceLine.WaitFor(() => line.Log.Contains("<- \"EDIT\""), "Nachlese-Befehl");
            }
        }

        [Fact]
        public void RikaAdapter_ReadsShotRecord()
        {
            // Raw 262 and 524 become 262 / 26.2 = 10 and 524 / 26.2 = 20, with Y negated, which
            // gives (10, -20).
            using (var line = new DeviceLine("rika", 23, "10.4;25.3;262;524"))
            {
                var config = new MachineConfig();
                config.SetRikaConfig(23, false, 10, 10, 1, MachineConfig.CardFormat.EINZELSCHEIBE, MachineConfig.CardType.LG);
                XShot shot = Read(config, 1, line).Single();

                Assert.Equal(10.4m, shot.Value);
                Assert.Equal(25.3m, shot.Teiler);
                Assert.True(shot.Innenzehner);
                // LG: raw deviation / 26.2, Y turned upward
                Assert.Equal(new Point(10, -20), shot.Point);
            }
        }

        [Theory]
        [InlineData("disag")]
        [InlineData("rika")]
        public void Adapters_ReadDecimalsUnderEnglishCulture(string machine)
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // Under en-US the expected values must still come out as 10.4 and 25.3.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                using (var line = new DeviceLine(machine, 24, "10.4;25.3;262;524"))
                {
                    var config = new MachineConfig();
                    if (machine == "rika")
                        config.SetRikaConfig(24, false, 10, 10, 1, MachineConfig.CardFormat.EINZELSCHEIBE, MachineConfig.CardType.LG);
                    else
                        config.SetDisagConfig(24, false, 10, 10, 1, MachineConfig.CardFormat.EINZELSCHEIBE, MachineConfig.CardType.LG);
                    XShot shot = Read(config, 1, line).Single();

                    Assert.Equal(10.4m, shot.Value);
                    Assert.Equal(25.3m, shot.Teiler);
                }
            }
            finally
            {
                // The culture is restored in finally, so later tests on this thread keep the
                // original one.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Ends the reading dialog (DISAG, two shot boxes, no shots from the machine) as a person
        /// does: types the values into the shot boxes, clicks the button; what ReadShots hands back.
        /// </summary>
        private static List<XShot> EndReading(int port, string button, params string[] typed)
        {
            using (new DeviceLine("disag", port))
            {
                var config = new MachineConfig();
                config.SetDisagConfig(port, false, 2, 2, 1, MachineConfig.CardFormat.EINZELSCHEIBE, MachineConfig.CardType.LG);
                config.SeriesCount = 1;
                using (var dialog = new ReadingDialog(config, Starter(), null, true))
                using (Fixture.RunningProgram.Answer(f => f == dialog, d =>
                {
                    // Only editable boxes are filled, in control order: typed[i] goes into the
                    // i-th box.
                    var boxes = All<MultiMaskedTextBox>(d).Where(b => !b.ReadOnly).ToList();
                    for (int i = 0; i < typed.Length; i++)
                        boxes[i].Text = typed[i];
                    // OnMouseClick is protected on Control, so reflection is used to raise the
                    // button's MouseClick, as a left click at (5, 5) would; PerformClick would
                    // raise Click instead.
                    typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(d.Controls.Find(button, true)[0], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                }))
                    return dialog.ReadShots();
            }
        }

        [Fact]
        public void ReadingDialog_Uebernehmen_HandsBackTheValuesTypedIn()
        {
            // "9,8" is typed with a decimal comma and comes back as 9.8m.
            Assert.Equal(new[] { 9.8m, 10m }, EndReading(25, "btCommit", "9,8", "10").Select(s => s.Value));
        }

        [Fact]
        public void ReadingDialog_Abbrechen_HandsBackNoShots()
        {
            // Cancel hands back null, not an empty list.
            Assert.Null(EndReading(26, "btCancel", "9,8"));
        }

        [Fact]
        public void TestDialog_FindsPortTheMachineAnswersOn()
        {
            using (new DeviceLine("rika", 4))
            {
                Assert.Equal(4, new TestDialog().Start("RIKA SAG1 / SAG2"));
            }
        }

        [Fact]
        public void MachineConfigDialog_StoresMachineTypeAndPort()
        {
            var settings = new Settings();
            // Seeds the settings the dialog is given, starting from RIKA2 on port 1.
            settings.Values["MachineType"] = "RIKA2";
            settings.Values["ComPort"] = 1;
            settings.Values["AutoReadResults"] = false;
            settings.Values["NotifyToPresentResults"] = false;
            using (var dialog = new MachineConfigDialog(settings))
            {
                dialog.Show();
                All<RadioButton>(dialog).Single(r => r.Text.StartsWith("DISAG RM III, RM III Universal")).Checked = true;
                All<DigitTextBox>(dialog).Single().Text = "7";
                // Clicking "Übernehmen" writes the selection back through SetDBSetting.
                All<Button>(dialog).Single(b => b.Text == "Übernehmen").PerformClick();
            }

            // The DISAG radio button is stored as the code "DISAGFULL", and the port as the int 7,
            // not as a string.
            Assert.Equal("DISAGFULL", settings.Values["MachineType"]);
            Assert.Equal(7, settings.Values["ComPort"]);
        }

        [Fact]
        public void ShotPicPrinter_WritesShotPictureAsPdf()
        {
            // The trailing "/" is needed because the PDF path below, like TmpPath's use, is built
            // by plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "cs-shotpic-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            try
            {
                // These are the same three shots as the DISAG card test, with arguments number,
                // value, x, y, teiler.
                var properties = new ShotPicPrintProperties
                {
                    Shots = new List<XShot> { new XShot(0, 10.4m, 12, -30, 25.3m), new XShot(1, 9.7m, -150, 210, 187m), new XShot(2, 10m, 45, 60, 80.5m) },
                    SeriesCount = 1, ShotsPerSerie = 3, CardType = MachineConfig.CardType.LG,
                    ValuationType = ValuationTypes.RINGE, Starter = Starter(), TmpPath = dir, Title = "Kreismeisterschaft"
                };
                new ShotPicPrinter(properties).PrintPDF(dir + "schussbild.pdf", false);

                byte[] pdf = File.ReadAllBytes(dir + "schussbild.pdf");
                // A PDF file starts with "%PDF"; "/Image" in the raw bytes shows that a picture
                // object was embedded.
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
                Assert.Contains("/Image", System.Text.Encoding.ASCII.GetString(pdf));
            }
            finally
            {
                // The folder is deleted even when an assert has failed.
                Directory.Delete(dir, true);
            }
        }
    }
}
