/*
 * Drives the Configurator's presentation, statistics and medal forms against the
 * PresentationChampionship data. It reaches their private fields and handlers by reflection. The
 * field initialiser gives each test its own championship, and Dispose removes it. The checks
 * compare the forms' output with the five fixture starters: result order within 1110, starts per
 * discipline, a saved statistic definition loaded again, a printed statistic and medals per club.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.presentation;
using de.allalia.ChampionSeries.Modules.Configurator.view.statistics;
using de.allalia.Framework.Components.Forms;
using Xunit;

namespace ChampionSeries.Tests.Presentation
{
    public class PresentationTests : IDisposable
    {
        private const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// xUnit creates a new class instance per test, so every test works on its own database
        /// copy.
        /// </summary>
        private readonly PresentationChampionship championship = new PresentationChampionship();

        public void Dispose() => championship.Dispose();

        /// <summary>
        /// Reads a private instance field. A wrong name makes GetField return null, so GetValue
        /// then throws.
        /// </summary>
        private static object Field(object o, string name) => o.GetType().GetField(name, F).GetValue(o);

        /// <summary>
        /// Suits only private methods with a (sender, EventArgs) signature; it passes a null sender
        /// and empty arguments.
        /// </summary>
        private static void Call(object o, string name) => o.GetType().GetMethod(name, F).Invoke(o, new object[] { null, EventArgs.Empty });

        [Fact]
        public void ConfigDialog_starts_a_presentation_whose_pages_list_the_starters_by_result()
        {
            // The setting stores the contest's Code, not its id 1110.
            DBAccess.Settings.SetString("PresentationWK", ContestControl.Get(1110).Code);
            using (var dialog = new ConfigDialog())
            {
                dialog.Start_Click(null, EventArgs.Empty);
                PresentationFrame frame = dialog.Presentation;
                try
                {
                    Assert.Equal(1, frame.PageCount());
                    var page = ((List<PresentationPage>)Field(frame, "alPages"))[0];
                    Assert.Equal(1110, page.Contest.CON_ID);
                    // Starters were inserted as Adler 380, Becker 390 and Claasen 385, and the
                    // page must list them by result: 390, 385, 380. Only the last word of each
                    // name is compared.
                    Assert.Equal(new[] { "Becker", "Claasen", "Adler" }, page.Starter.Select(s => s.Name.Split(' ').Last()));
                }
                finally
                {
                    frame.Dispose();
                }
            }
        }

        [Fact]
        public void StatisticForm_counts_starts_per_discipline_and_a_saved_definition_loads_again()
        {
            // A unique description keeps this definition apart from any other and lets the finally
            // block delete exactly this one.
            string name = "Test " + Guid.NewGuid().ToString("N");
            using (var form = new StatisticForm())
            {
                ((System.Windows.Forms.RadioButton)Field(form, "rbDisz")).Checked = true;
                // With the discipline button checked, Show_Click fills the starts statistic.
                Call(form, "Show_Click");
                DataTable table = ((StartsStatistic)Field(form, "_starts_stat")).DataSource;
                // ToDictionary throws on a repeated discipline, so each discipline must come in
                // one row.
                var starts = table.Rows.Cast<DataRow>().ToDictionary(r => r["Disziplin"].ToString(), r => Convert.ToInt32(r["Starter"]));
                // 1.10 holds Adler, Becker and Claasen; 2.10 holds Dorn and Eck.
                Assert.Equal(3, starts["1.10"]);
                Assert.Equal(2, starts["2.10"]);

                // Registered before SaveStatistics, which opens the name dialog modally and
                // returns only after the timer has filled it in and committed it.
                PresentationChampionship.OnDialog<StringInputForm>(sif =>
                {
                    sif.Value = name;
                    Call(sif, "Commit_Click");
                });
                // Saving ends the first form's part; the second form must find the definition on
                // its own.
                Call(form, "SaveStatistics");
            }
            try
            {
                using (var form = new StatisticForm())
                {
                    // A new form starts in mode 3. Loading the saved definition must switch it to
                    // 0 and check the discipline button again.
                    Assert.Equal(3, (int)Field(form, "mode"));
                    PresentationChampionship.OnDialog<ComboBoxForm>(cbf =>
                    {
                        cbf.Value = cbf.Values.Cast<StatisticSetting>().Single(s => s.Description == name);
                        Call(cbf, "Commit_Click");
                    });
                    Call(form, "LoadStatistics");
                    Assert.Equal(0, (int)Field(form, "mode"));
                    Assert.True(((System.Windows.Forms.RadioButton)Field(form, "rbDisz")).Checked);
                }
            }
            finally
            {
                // The saved definition is removed by its description even when an assert failed.
                CS_Statistics.DeleteSetting(new StatisticSetting { Description = name });
            }
        }

        [Fact]
        public void StatisticForm_prints_chart_and_table_on_the_printer()
        {
            using (var form = new StatisticForm())
            {
                ((System.Windows.Forms.RadioButton)Field(form, "rbDisz")).Checked = true;
                Call(form, "Show_Click");
                // The answer is queued before Print_Click opens the print dialog.
                ChampionSeries.Tests.Printing.PrintChampionship.AnswerPrintDialog();
                // The extracted text carries each word's yMin, which the regex below reads.
                string printed = ChampionSeries.Tests.Printing.PrintChampionship.PrintedPdf(() => Call(form, "Print_Click"), "-bbox");
                Assert.Contains(">2.10<", printed);
                // the table's head below the chart, at 75 + 1169 / 2 + 20 hundredths of an inch: 489 points (Mono's printer page placed text in points, at 679)
                var head = System.Text.RegularExpressions.Regex.Match(printed, "yMin=\"([0-9.]+)\"[^>]*>Disziplin<");
                // The range allows a few points either way around the 489 worked out above.
                Assert.InRange(double.Parse(head.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 485, 495);
            }
        }

        [Fact]
        public void MedalsTable_counts_medals_per_club_from_the_results()
        {
            using (var form = new MedalsTable())
            {
                form.Show_Click(null, EventArgs.Empty);
                // Only individual ("Einzel") rows are compared; two clubs give two rows.
                var rows = form.MedalData.Rows.Cast<DataRow>().Where(r => (string)r["Wertung"] == "Einzel").ToList();
                Assert.Equal(2, rows.Count);
                // sorted by gold: SG Sued (Becker gold, Dorn gold, Eck silver), then SV Nord
                Assert.Contains("Sued", (string)rows[0]["Verein"]);
                Assert.Equal(new[] { 2, 1, 0 }, new[] { (int)rows[0]["Gold"], (int)rows[0]["Silber"], (int)rows[0]["Bronze"] });
                // SV Nord holds Claasen's silver (385) and Adler's bronze (380) in 1110.
                Assert.Contains("Nord", (string)rows[1]["Verein"]);
                Assert.Equal(new[] { 0, 1, 1 }, new[] { (int)rows[1]["Gold"], (int)rows[1]["Silber"], (int)rows[1]["Bronze"] });
            }
        }
    }
}
