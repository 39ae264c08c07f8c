/*
 * Tests a championship built from the shipped template in the running program. The first test
 * saves two equal totals in step 8 and checks that the older shooter ranks first. It then makes
 * both shooters the final's finalists and starts the presentation on the first screen. The second
 * runs the master-data update and checks each new member's standard class. The third checks that a
 * title typed in the assistant reaches step Allgemein and the stored title. Private fields and
 * handlers are reached through reflection with Own and the Call helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using de.allalia.ChampionSeries.Modules.Configurator.view.presentation;
using de.allalia.Libraries.Components.Screen;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;
using Steps = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Configurator.Steps;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// A championship made from the shipped template, in the running ChampionShot: a tie of equal
    /// totals (ranked by the shooters' age, read from CS_PERSONS.birth), the final and its
    /// presentation, Verwaltung › Stammdaten aktualisieren with the template's standard classes, and
    /// the title typed in the Meisterschaftsassistent.
    /// </summary>
    [Collection("Configurator")]
    public class TemplateChampionshipTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so private handlers and fields can be
        /// found by name.
        /// </summary>
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private const int LgHerren = 1110;

        /// <summary>
        /// GetMethod throws if the name is overloaded. If no method has the name, it returns null
        /// and Invoke then fails.
        /// </summary>
        private static void Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Own).Invoke(o, args);

        [Fact]
        public void EqualTotals_AreSavedRankedByAge_AndMakeAFinalWithItsPresentation()
        {
            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                // Creates starts 101 and 102 with WKP W1 and W2, which the memberships seeded for
                // Eins and Zwei use.
                foreach (int i in new[] { 1, 2 })
                    DB_Starter.InsertStart(new Starter2 { SID = 100 + i, Contest = ContestControl.Get(LgHerren), WKPNr = "W" + i });
                // step 8's single input and final tab
                ClickStep(form, "l_8_resultinput");
                var step = (Control)form.GetStep(Steps.RESULT_INPUT);
                var input = Walk(step).OfType<ResultInputSingle>().First();
                var final = Walk(step).OfType<FinalPanel>().First();

                // both results typed and saved, 386 each
                foreach (var (sid, series) in new[] { (101, new[] { "95", "96", "97", "98" }), (102, new[] { "98", "97", "96", "95" }) })
                {
                    // Reset to DateTime.MinValue on every pass, before the search by start number.
                    input.GetType().GetField("dateSearchBlocked", Own).SetValue(input, DateTime.MinValue);
                    Field<RadioButton>(input, "rbStartNr").Checked = true;
                    Field<Control>(input, "dtbResultStartNr").Text = sid.ToString();
                    Call(input, "Search_Click", null, EventArgs.Empty);
                    // The panel's first four controls, in their order, receive the four series.
                    var boxes = Field<Panel>(input, "pResultTextboxPanel").Controls.Cast<Control>().ToList();
                    for (int i = 0; i < series.Length; i++) boxes[i].Text = series[i];
                    // The focus handler runs before Commit_Click, in the order a user's typing and
                    // saving would take.
                    Call(input, "ResultTextBox_GotFocus", null, EventArgs.Empty);
                    Call(input, "Commit_Click", null, EventArgs.Empty);
                    Wait(200);
                }
                Assert.Equal(2, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_START_RESULT WHERE result = 386", -1));

                // the tie goes to the age (criterion 900 of 1.10): Eins is a day older
                Assert.Equal(new[] { 101, 102 }, DB_Starter.GetStartsOrderedByResult(LgHerren, true, true, true, true).Select(s => s.SID));

                // the final of both in the final tab, then "Präsentation starten" on the first screen
                var tabs = Walk(step).OfType<TabControl>().First();
                // The final panel's parent is its tab page, which becomes the selected tab.
                tabs.SelectedTab = (TabPage)final.Parent;
                DB_Final.SetFinal(LgHerren, 8, 10, 300, 180, 75);
                // CurrentContest is set through reflection because it is not publicly settable
                // from here.
                typeof(FinalPanel).GetProperty("CurrentContest", Own).SetValue(final, ContestControl.Get(LgHerren));
                // Makes the final hold the two tied starters, who must appear as finalists 101 and
                // 102 in that order.
                Field<NumericUpDown>(final, "udtbFinalStarter").Value = 2;
                Call(final, "AcceptPreferences_Click", final, EventArgs.Empty);
                Assert.Equal(new[] { 101, 102 }, DB_Final.GetFinalists(LgHerren).Select(s => s.SID));
                // The screen chooser raised by "Präsentation starten" is answered with its first
                // screen.
                using (Answer(f => f is ScreenChooser, chooser => ((Button)chooser.Controls.Find("firstButton", true)[0]).PerformClick()))
                    Field<Button>(final, "btStartPres").PerformClick();
                Wait(300);
                // Exactly one FinalFrame must be open. The using block disposes it after the
                // checks.
                using (FinalFrame frame = Application.OpenForms.OfType<FinalFrame>().Single())
                {
                    Assert.True(frame.Visible);
                    Assert.Equal(2, Field<List<Starter2>>(frame, "lFinalists").Count);
                }
            }, MasterDataUpdate.Members( // two members born a day apart, the birth date as the member manager writes it
                "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex) VALUES (1, 'Eins', 'Max', '1990-01-01', 0), (2, 'Zwei', 'Max', '1990-01-02', 0)",
                "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('W1', 1, 12001, 1), ('W2', 2, 12001, 1)"));
        }

        [Fact]
        public void UpdatingMasterData_TakesOverTheNewMembersWithTheirStandardClass()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                // Takes over every change. The new members must then hold the class codes "11" for
                // Berg and "10" for Kurz.
                Assert.True(MasterDataUpdate.Update(main, MasterDataUpdate.TakeAll, 2));
                Assert.Equal("11", DBAccess.Connection.GetString("SELECT AK_birth FROM CS_PERSONS WHERE name='Berg'"));
                Assert.Equal("10", DBAccess.Connection.GetString("SELECT AK_birth FROM CS_PERSONS WHERE name='Kurz'"));
            }, MasterDataUpdate.OneMember);
        }

        [Fact]
        public void FromTheAssistant_StepAllgemeinShowsTheTypedTitle()
        {
            Run(() => new Mainframe(), main =>
            {
                NewFromAssistant(main, "Gautag 2026");
                Wait(300);
                ConfiguratorForm form = ChampionshipControl.Configurator;
                Assert.Equal("Gautag 2026", ((Control)form.GetStep(Steps.COMMON)).Controls.Find("tbTitle", true)[0].Text);
                // leaving the step keeps it as the championship's title
                ClickStep(form, "l_2_starterinput");
                Assert.Equal("Gautag 2026", ChampionshipControl.Instance.ProjectInfo.Title);
                Assert.Equal("Gautag 2026", DBAccess.Settings.GetString("CS_Title"));
            });
        }
    }
}
