/*
 * Exercises configurator steps 5 to 9 on the two-start championship the base class sets up for
 * each test: entry fees, contest mappings, result input and ranking, an archery lap, the tie
 * dialog, the electronic import and the championship check. Each test builds the real panel or
 * dialog, fills its private controls through the base class's reflection helpers, and invokes its
 * private click handlers. It then asserts on the database rows or on the control state. A timer in
 * AnswerDialogs reads and answers the modal dialogs a handler opens, so no test waits on a user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using ChampionSeries.Tests.Objects;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_5_Entryfees;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_7_Control;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.MachineCom.data;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Configurator steps 5 to 9 on a championship made from the shipped template ms_.csp, behind
    /// the start-up checks: one fee for all disciplines, the result input saves and ranks, the
    /// Meyton import writes results, the check finds a missing nzQ reason, a result over the
    /// maximum is refused, missing series store no result, an archery lap on another target loads,
    /// ten tied starters keep their numeric order, a contest mapping reaches the forward queries.
    /// </summary>
    [Collection("Configurator")]
    public class Steps5to9Tests : TwoStartsChampionship
    {
        [Fact]
        public void Entryfees_OneFeeForAll_IsSavedForEveryDiscipline()
        {
            // The panel is never disposed here, unlike in the next test, so whatever it caches
            // lives on after the test.
            var panel = new EntryfeesPanel();
            Show(panel);
            panel.Preload();
            ((TextBox)Field(panel, "tbAllSingle")).Text = "12";
            ((TextBox)Field(panel, "tbAllTeam")).Text = "20";
            // Yes answers the panel's confirmation; the assertions then expect every discipline
            // row at 12 and 20 and three rows at 12.
            AnswerDialogs(() => Call(panel, "AllCommit_Click", null, EventArgs.Empty), DialogResult.Yes);

            Assert.Equal(0, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_DISCIPLINES WHERE entryfees_s <> 12 OR entryfees_t <> 20"));
            Assert.Equal(3, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_DISCIPLINES WHERE entryfees_s = 12"));
        }

        // s_5: one fee for all is applied also when no discipline row is selected
        [Fact]
        public void Entryfees_OneFeeForAll_WithNoRowSelected_IsSaved()
        {
            // The panel is disposed at the end of the using block, not left to the garbage
            // collector.
            using (var panel = new EntryfeesPanel())   // disposing drops DB_Entryfees' cached tables
            {
                Show(panel);
                panel.Preload();
                ((DataGridView)Field(panel, "dgvDisciplines")).ClearSelection();
                ((TextBox)Field(panel, "tbAllSingle")).Text = "12";
                // Only the single fee is typed, so the assertion checks only entryfees_s and
                // leaves the team fee open.
                AnswerDialogs(() => Call(panel, "AllCommit_Click", null, EventArgs.Empty), DialogResult.Yes);

                Assert.Equal(3, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_DISCIPLINES WHERE entryfees_s = 12"));
            }
        }

        [Fact]
        public void Forward_ContestMapping_IsReadByTheForwardQueries()
        {
            // The dialog's mapping list already holds at least one entry, because index 0 is
            // written before anything is added.
            var dialog = new ContestMappingDialog();
            var mappings = (ContestMappingList)Field(dialog, "mappings");
            mappings[0].OriginalCode = "1.10.10";
            mappings[0].MappedCode = "1.10.20";
            // The empty pair is added next to the real one; the single stored mapping asserted
            // below shows that the commit drops it.
            mappings.Add(new ContestMapping("", ""));
            Call(dialog, "Commit_Click", null, EventArgs.Empty);

            // The mapped code looks up its original code, which comes back quoted as '1.10.10'.
            Assert.Equal("'1.10.10'", DB_Contest.GetMappingsString("1.10.20"));
            Assert.Single(DB_Contest.GetAllContestMappings());
        }

        [Fact]
        public void ResultInput_SavesResultAndRanksStarters()
        {
            var input = NewResultInput();
            // Start 101 totals 95+96+97+98 = 386, and its four series are stored joined by '$'.
            EnterResult(input, 101, "95", "96", "97", "98");
            // Start 102 totals 99+99+98+97 = 393, which beats 386, so the ranking below lists 102
            // before 101.
            EnterResult(input, 102, "99", "99", "98", "97");

            Assert.Equal(386.0, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT result FROM CS_START_RESULT WHERE SID=101")));
            Assert.Equal("95$96$97$98", DBAccess.Connection.GetString("SELECT series FROM CS_START_RESULT WHERE SID=101"));
            var ranked = DB_Starter.GetStartsOrderedByResult(contest.CON_ID, true, true, true, true);
            Assert.Equal(new[] { 102, 101 }, ranked.Select(s => s.SID).ToArray());
        }

        [Fact]
        public void ResultInput_RefusesResultOverMaximum()
        {
            var input = NewResultInput();
            // 40 shots of at most 10 rings: 4 x 101 = 404 is more than the maximum 400
            string alert = EnterResult(input, 101, "101", "101", "101", "101");

            // The refusal is found by part of the alert text, which AnswerDialogs collects from
            // the closed message box.
            Assert.Contains("höher als das mögliche Maximalergebnis", alert);
            // A single space in series means that no series were stored for the start.
            Assert.Equal(" ", DBAccess.Connection.GetString("SELECT series FROM CS_START_RESULT WHERE SID=101"));
        }

        [Fact]
        public void ResultInput_MissingSeriesConfirmed_StoresNoResult()
        {
            var input = NewResultInput();
            // Only two of the four series boxes are filled; OK answers the question that follows,
            // and the result then stays 0 with no series.
            EnterResult(input, 101, DialogResult.OK, "95", "96");

            Assert.Equal(0.0, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT result FROM CS_START_RESULT WHERE SID=101")));
            Assert.Equal(" ", DBAccess.Connection.GetString("SELECT series FROM CS_START_RESULT WHERE SID=101"));
        }

        [Fact]
        public void ArcheryRun_SecondLapOnAnotherTarget_LoadsItsStarter()
        {
            // start 101 shoots lap 1 on target 1, start 102 lap 2 on target 2
            for (int i = 1; i <= 2; i++)
                DBAccess.Connection.Execute($"UPDATE CS_START_PLAN SET manual=0, row={i}, startrun={i}, startstand='{i}A' WHERE SID={100 + i}");
            // The plan rows above put 101 on run 1 at stand 1A and 102 on run 2 at stand 2A, with
            // manual switched off.
            var panel = new ArcheryRunPanel();
            Call(panel, "Init", contest, 1);
            // Init is called again for lap 2 on the same panel, so its start box must now show
            // 102, the start of the second target.
            Call(panel, "Init", contest, 2);

            Assert.Equal("102", ((TextBox)Field(panel, "tbASid")).Text);
        }

        [Fact]
        public void EqualDialog_TenTiedStarters_AreListedByOrderNumber()
        {
            // All ten starters have the same result of 90, so the dialog must list them by order
            // number.
            var starters = Enumerable.Range(1, 10).Select(i => new Starter2 { SID = 100 + i, Name = "S" + i, SeriesString = "", Result = 90 }).ToList();
            using (var dialog = new de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.EqualDialog(starters))
            {
                dialog.Show();
                var list = (ListView)Field(dialog, "listBox");
                // The expected order is numeric, 1 to 10, so "10" comes after "9" rather than
                // after "1" as a text sort would place it.
                Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void MeytonImport_WritesResultsOfBothStarters()
        {
            // The import file goes into the base class's temporary folder, which is deleted when
            // the test is disposed.
            string file = Path.Combine(dir, "meyton.xml");
            File.WriteAllText(file, "<rl:ResultList xmlns:rl=\"http://meyton.org/2011/Schema/ResultList\">"
                + Record(101, 104, 98, 100) + Record(102, 95, 95) + "</rl:ResultList>");
            var dialog = new ElectronicResultImportDialog(MachineConfig.MachineType.MEYTON);
            object reader = Field(dialog, "reader");
            // The object[] is passed as Call's whole argument array, so ReadResults gets one
            // argument: a string array holding the file path.
            Assert.True((bool)Call(reader, "ReadResults", new object[] { new[] { file } }));
            // as FileChooser_Click does after the file is chosen
            ((C1.Win.C1TrueDBGrid.C1TrueDBGrid)Field(dialog, "dataGrid")).DataSource = reader.GetType().GetProperty("StarterList").GetValue(reader);
            // Commit's summary message is read by AnswerDialogs and closed, since no answer is
            // given.
            string message = AnswerDialogs(() => Call(dialog, "Commit_Click", null, EventArgs.Empty));

            // "2 / 2" reports both records of the file as imported.
            Assert.StartsWith("2 / 2", message);
            // Tenths 104, 98 and 100 give whole rings 10 + 9 + 10 = 29; for start 102 below, 95
            // and 95 give 9 + 9 = 18.
            Assert.Equal(29.0, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT result FROM CS_START_RESULT WHERE SID=101")));
            Assert.Equal(18.0, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT result FROM CS_START_RESULT WHERE SID=102")));
            // the file's Teiler 253.7 is written as it stands
            Assert.Equal(253.7, Convert.ToDouble(DBAccess.Connection.GetDecimal("SELECT shot_teiler FROM CS_SHOTPIC_SHOT WHERE SID=101 AND shot_number=1")));
        }

        [Fact]
        public void Check_FindsNzqStartWithoutReason()
        {
            // Start 101 gets four series of 90 and a total of 360; a null is passed where a text
            // could go.
            DB_Starter.SetResult(101, "90$90$90$90", "360", true, false, false, false, 0, null, false, RenouncementLevel.NONE);
            var panel = new CheckInputPanel();
            using (var form = new Form())
            {
                form.Controls.Add(panel);
                form.Show();
                // Every other step's box is cleared, so the check covers only the result input.
                foreach (string box in new[] { "cbS0_Common", "cbS1_Rules", "cbS2_StarterInput", "cbS3_Startplan", "cbS4_StarterPlanning", "cbS5_Entryfees", "cbS6_HelperPlan" })
                {
                    ((CheckBox)Field(panel, box)).Checked = false;
                }
                ((CheckBox)Field(panel, "cbS7_ResultInput")).Checked = true;
                // as Control_Click does: a fresh cancellation source, then the check on a worker thread
                var cts = (CancellationTokenSource)Field(panel, "cts", false, new CancellationTokenSource());
                // CheckChampionShip runs on a pool thread with the new token, as Control_Click
                // runs it.
                var run = System.Threading.Tasks.Task.Run(() => Call(panel, "CheckChampionShip", cts.Token));
                while (!run.IsCompleted) Application.DoEvents();
                // The task is already complete here; Wait rethrows any exception from the check,
                // wrapped in an AggregateException.
                run.Wait();

                // The task list is a property of the pTaskList control, so Field is called with
                // property set to true.
                var tasks = ((System.Collections.IEnumerable)Field(Field(panel, "pTaskList"), "TaskList", true)).Cast<de.allalia.ChampionSeries.Modules.Configurator.data.Task>();
                Assert.Contains(tasks, t => t.Notice.StartsWith("Start 101 ") && t.Notice.EndsWith("eine Begründung (nzQ)"));
            }
        }

        // ---- helpers ----

        private static string Record(int sid, params int[] tenths)
        {
            // One Shot element is built per tenth-ring value, with ShotIDs numbered from 1, the
            // same Teiler of 253.7 and the coordinate 10,10.
            string shots = string.Concat(tenths.Select((v, i) => $"<Shot ShotID=\"{i + 1}\"><RingValue><Unit>ZehntelRing</Unit><Result>{v}</Result></RingValue>"
                + "<RingValue><Unit>Teiler</Unit><Result>253.7</Result></RingValue><Coordinate><CCoordinate><X>10</X><Y>10</Y></CCoordinate></Coordinate></Shot>"));
            // StartID ties the record to the start number, which must be one of the fixture's
            // starts, 101 or 102.
            return $"<ResultRecord StartID=\"{sid}\"><Aimings><AimingData>{shots}</AimingData></Aimings></ResultRecord>";
        }

        private static ResultInputSingle NewResultInput()
        {
            // Preload runs before the control is shown, with null as its argument.
            var input = new ResultInputSingle();
            input.Preload(null);
            Show(input);
            return input;
        }

        private static void Show(Control step)
        {
            // The control is hosted on a new visible form so that its window handle and child
            // controls exist before handlers are called.
            var form = new Form();
            form.Controls.Add(step);
            form.Show();
        }

        /// <summary>
        /// Searches the start number, types the series and commits, as the user does; returns the
        /// text of a dialog shown meanwhile (answered with the button giving answer, else closed).
        /// </summary>
        private static string EnterResult(ResultInputSingle input, int sid, params string[] series) => EnterResult(input, sid, DialogResult.None, series);

        private static string EnterResult(ResultInputSingle input, int sid, DialogResult answer, params string[] series)
        {
            // dateSearchBlocked is set to DateTime.MinValue before every search, so a second call
            // in the same test, as in the ranking test, searches again.
            Field(input, "dateSearchBlocked", false, DateTime.MinValue);
            ((RadioButton)Field(input, "rbStartNr")).Checked = true;
            ((Control)Field(input, "dtbResultStartNr")).Text = sid.ToString();
            Call(input, "Search_Click", null, EventArgs.Empty);
            // The boxes are taken in the panel's control order; the i-th series fills the i-th
            // box, and boxes past the given series keep their text.
            var boxes = ((Panel)Field(input, "pResultTextboxPanel")).Controls.Cast<Control>().ToList();
            for (int i = 0; i < series.Length; i++) boxes[i].Text = series[i];
            Call(input, "ResultTextBox_GotFocus", null, EventArgs.Empty);
            // With DialogResult.None no button matches, so each dialog that commit opens is only
            // closed.
            return AnswerDialogs(() => Call(input, "Commit_Click", null, EventArgs.Empty), answer);
        }

        /// <summary>
        /// Runs action; every modal window it opens is read and answered by a timer: with the button
        /// giving answer, else closed.
        /// </summary>
        private static string AnswerDialogs(Action action, DialogResult answer = DialogResult.None)
        {
            // Forms that are open before the action, such as the host forms from Show, are
            // recorded so that the timer leaves them alone.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            string text = "";
            // A Windows Forms timer ticks on the UI thread, so it only gets to run while the
            // action pumps messages, which is the case while a modal dialog is open.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The matching forms are copied to a list first, because closing a form
                    // changes Application.OpenForms while it is being read.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Modal).ToList())
                    {
                        // a message box draws its text itself: read the form's text fields
                        text += string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f)));
                        // Mono's message box buttons carry the answer only as their text
                        var button = f.Controls.OfType<Button>().FirstOrDefault(b => answer != DialogResult.None
                            && (b.DialogResult == answer || b.Text == answer.ToString()));
                        // With no matching button the dialog is closed; text keeps collecting
                        // across all dialogs, and stays "" if none opens.
                        if (button != null) button.PerformClick(); else f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return text;
        }
    }
}
