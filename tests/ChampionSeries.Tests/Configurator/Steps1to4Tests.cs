/*
 * Seeds members and starts in a championship prepared by the StepsChampionship base, drives the
 * panels and data classes of configurator steps 1 to 4 directly, and then checks the stored rows
 * with plain SQL. Members go straight into the tables, while starts go through
 * DB_Starter.InsertStart, mostly for the HERREN contest of discipline LG. Many tests reach private
 * handlers and controls by name through Invoke and Field, so renaming one of them breaks the test.
 * The xUnit collection keeps these tests from running in parallel with the others of the same
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning;
using de.allalia.Framework.Components.Forms;
using de.allalia.Framework.Modules;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Configurator steps 1-4 on a championship made from the shipped template ms_.csp, behind the
    /// checks; each test reads back the table its step writes.
    /// </summary>
    [Collection("Configurator")]
    public class Steps1to4Tests : StepsChampionship
    {
        /// <summary>
        /// CLA_ID of the class that a start for a member seeded by Member lands in, as the
        /// starter-input test asserts; Start uses it to pick the contest.
        /// </summary>
        private const int HERREN = 110;

        public Steps1to4Tests() : base("steps") { }

        /// <summary>
        /// Tests take Rows[0] of the result, so a query that finds nothing ends in an
        /// IndexOutOfRangeException rather than in a failed assert.
        /// </summary>
        private static DataTable Read(string sql) => DBAccess.Connection.GetDataTable(sql);

        /// <summary>A member of a club with its sort position in the club list "Vereine".</summary>
        private static void Member(int pid, string wkp, string name, int vid, string club, int sort)
        {
            // INSERT OR IGNORE lets several members share one club: a second call with the same
            // VID keeps the club name and sort position of the first.
            Sql("INSERT OR IGNORE INTO CS_CLUBS VALUES (?, ?, '')", vid, club);
            Sql("INSERT OR IGNORE INTO CS_SORTING (VID, sort0) VALUES (?, ?)", vid, sort);
            // Person and membership are plain inserts, so each PID and WKP may be used only once
            // per test; every seeded person gets the same first name, birth, sex and AK_birth.
            Sql("INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (?, ?, 'Max', '1980-05-01 00:00:00', 0, '10')", pid, name);
            Sql("INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES (?, ?, ?, 1)", wkp, pid, vid);
        }

        private static void Start(int sid, string wkp, int cla_id)
        {
            // Writes the start without the step-2 tabs, so no question is asked; NZQ_Reason is
            // given as text in the form the tab hands over, compare the quoted '1' in
            // NzqReasonOfAnEditedStartIsSavedAsItsCode.
            DB_Starter.InsertStart(new de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2
            {
                SID = sid, WKPNr = wkp, Contest = ContestControl.Get(LG, cla_id), NZQ_Reason = "null", PlanningReason = ""
            });
        }

        // s_1: "no class" for the discipline shown takes every class's single rating away in CS_RULES
        [Fact]
        public void NoClassForDisciplineIsSavedInRules()
        {
            // Preload, Init and only then the quick search, in this order, as the step-1 helper of
            // the jobs tests does too.
            var step = new DisciplinesConfigPanel();
            step.Preload();
            step.Init();
            step.SetQuickSearchText("1.10");
            Invoke(step.ClassConfigPanel, "NoClass_Click");
            bool cancel = false;
            // A null result means DoSave has nothing to report; the uncommitted-start test in the
            // jobs tests expects it non-null.
            Assert.Null(step.DoSave(PublicConstants.ExitType.STEP_CHANGE, ref cancel));

            // Zero rows left with a single rating other than '-' means the change reached every
            // contest of the discipline.
            Assert.Equal(0, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_RULES r JOIN CS_CONTESTS c ON c.CON_ID=r.CON_ID WHERE c.DIS_ID=1 AND r.single<>'-'", -1));
        }

        // s_1: the tie-break criteria chosen for a discipline are stored in their order
        [Fact]
        public void ResultCriteriaAreSavedInOrder()
        {
            var panel = new DisciplineResultCriteriaPanel();
            Discipline lg = DisciplineControl.Get(LG);
            panel.SetDiscipline(lg);
            // Find with false searches only the panel's direct children, so cbCriteria2 must sit
            // right on the panel.
            var second = (ComboBox)panel.Controls.Find("cbCriteria2", false)[0];
            second.SelectedItem = second.Items.Cast<de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria>().Single(c => c.Id == 610);
            var errors = new List<string>();
            panel.SaveValues(errors, lg);

            Assert.Empty(errors);
            // 201 is expected first without being chosen, so it is the criterion the panel already
            // holds in place one for LG; 990 is left out of the comparison.
            Assert.Equal(new[] { 201, 610 }, DB_Disciplines.GetDisciplineResultCriterias(LG, true).Where(c => c.Id != 990).Select(c => c.Id));
        }

        // s_1 refuses a criterion chosen twice: it is stored once and named in the messages
        [Fact]
        public void CriterionChosenTwiceIsStoredOnce()
        {
            var panel = new DisciplineResultCriteriaPanel();
            Discipline lg = DisciplineControl.Get(LG);
            panel.SetDiscipline(lg);
            var second = (ComboBox)panel.Controls.Find("cbCriteria2", false)[0];
            // 201 already sits in place one, so choosing it again here makes a duplicate.
            second.SelectedItem = second.Items.Cast<de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria>().Single(c => c.Id == 201);
            var errors = new List<string>();
            panel.SaveValues(errors, lg);

            // Exactly one message for the duplicate, and the stored list below keeps 201 once.
            Assert.Single(errors);
            Assert.Equal(new[] { 201 }, DB_Disciplines.GetDisciplineResultCriterias(LG, true).Where(c => c.Id != 990).Select(c => c.Id));
        }

        // s_2: a start added for a member is in CS_STARTS with its class contest and in its team
        [Fact]
        public void StartAddedInStarterInputIsStoredWithClassAndTeam()
        {
            Member(1, "12345001", "Adler", 10, "SV Nord", 1);
            var tabs = new ShootingTabs(LG);
            Field<RadioButton>(tabs, "rbWKP").Checked = true;
            Field<Control>(tabs, "tfInputWKPNr").Text = "12345001";
            // Any question during search and commit is answered No; the list of shown texts must
            // stay empty.
            var texts = Answering(DialogResult.No, () =>
            {
                Invoke(tabs, "Search_Click");
                Field<Control>(tabs, "dtbStartNr").Text = "101";
                Field<Control>(tabs, "tfTeam").Text = "1";
                Invoke(tabs, "Commit_Click");
            });

            Assert.Empty(texts);
            DataRow start = Read("SELECT s.CON_ID, c.CLA_ID FROM CS_STARTS s JOIN CS_CONTESTS c ON c.CON_ID=s.CON_ID WHERE s.SID=101").Rows[0];
            // The class is not chosen by the test: the seeded member's data lead the commit to the
            // HERREN contest.
            Assert.Equal(HERREN, Convert.ToInt32(start["CLA_ID"]));
            Assert.Equal(1, DBAccess.Connection.GetInt("SELECT t.num FROM CS_TEAMS t JOIN CS_TEAM_STARTS ts ON ts.TID=t.TID WHERE ts.SID=101", -1));
        }

        // s_2 refuses a start number that belongs to another member
        [Fact]
        public void StartNumberOfAnotherMemberIsRefused()
        {
            Member(1, "12345001", "Adler", 10, "SV Nord", 1);
            Member(2, "12345002", "Bauer", 10, "SV Nord", 1);
            // Start 101 is written directly for the first member, so only the second member goes
            // through the tab.
            Start(101, "12345001", HERREN);
            var tabs = new ShootingTabs(LG);
            Field<RadioButton>(tabs, "rbWKP").Checked = true;
            Field<Control>(tabs, "tfInputWKPNr").Text = "12345002";
            var texts = Answering(DialogResult.No, () =>
            {
                Invoke(tabs, "Search_Click");
                Field<Control>(tabs, "dtbStartNr").Text = "101";
                Invoke(tabs, "Commit_Click");
            });

            // The commit is refused with a message, and the existing row still belongs to the
            // first member.
            Assert.Contains(texts, t => t.Contains("Start-Nummer ist bereits vorhanden"));
            Assert.Equal("12345001", Read("SELECT WKP FROM CS_STARTS WHERE SID=101").Rows[0]["WKP"]);
        }

        // s_2: an edited start without a z.Q. reason is saved, and a reason as the tab hands it
        // over ('1') is stored as its code
        [Fact]
        public void NzqReasonOfAnEditedStartIsSavedAsItsCode()
        {
            Member(1, "12345001", "Adler", 10, "SV Nord", 1);
            Start(101, "12345001", HERREN);
            var start = new de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2
            {
                SID = 101, WKPNr = "12345001", Contest = ContestControl.Get(LG, HERREN), PlanningReason = ""
            };
            // First update with NZQ_Reason left unset, which must not throw.
            DB_Starter.UpdateStart(start);
            start.NZQ_Reason = "'1'";
            DB_Starter.UpdateStart(start);

            // Assert.Equal compares as object here, so the column must come back as the text 1,
            // not as a number.
            Assert.Equal("1", Read("SELECT nzq_reason FROM CS_START_RESULT WHERE SID=101").Rows[0][0]);
        }

        // s_3/s_4: a preresult with decimals comes back for the plan (and its exports) as entered
        [Fact]
        public void PreresultWithDecimalsIsReadForThePlan()
        {
            Member(1, "12345001", "Adler", 10, "SV Nord", 1);
            DB_Starter.InsertStart(new de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2
            {
                SID = 101, WKPNr = "12345001", Contest = ContestControl.Get(LG, HERREN), NZQ_Reason = "null", PlanningReason = "", Preresult = 385.6m
            });

            // Single also checks that the query finds exactly this one start; the decimal 385.6
            // must come back unchanged.
            Assert.Equal(385.6m, DB_Startplan.GetAllStarts(ContestControl.Get(LG, HERREN).CON_ID, false, true, false, false).Single().Preresult);
        }

        private static StartplanEntry EntryFor(int con_id)
        {
            // An entry for one contest with an empty BeforeEditContests list and a fixed date, for
            // the edit panel to load.
            var entry = new StartplanEntry { BeforeEditContests = new List<int>(), CON_ID = con_id, Date = new DateTime(2006, 1, 1, 11, 11, 11) };
            entry.ContestElement = new ContestStartplanElement(ContestControl.Get(con_id));
            return entry;
        }

        // s_3: date, begin, location and stands edited for an entry are written to CS_STARTPLAN
        [Fact]
        public void StartplanEntryEditIsSaved()
        {
            int con_id = ContestControl.Get(LG, HERREN).CON_ID;
            var panel = new StartplanEditPanel();
            panel.Update(EntryFor(con_id));
            // OfType on panel.Controls looks at direct children only; the test relies on one date
            // picker, a first text box for the begin and one combo box for the location.
            panel.Controls.OfType<DateTimePicker>().Single().Value = new DateTime(2027, 3, 6);
            panel.Controls.OfType<DateTimePicker>().Single().Checked = true;
            panel.Controls.OfType<TextBox>().First().Text = "9:30";
            panel.Controls.OfType<ComboBox>().Single().SelectedItem = "Schießstand Nord";
            // Index 1 and 2 are the stand counts; index 0 is left at its loaded value.
            var numbers = panel.Controls.OfType<NumericUpDown>().ToList();
            numbers[1].Value = 10; // stands
            numbers[2].Value = 8;  // used
            // Reading StartplanEntry builds the entry from the controls and sets
            // Locked_Commit_Process, as the mistake theory below also shows.
            StartplanEntry entry = panel.StartplanEntry;
            Assert.False(panel.Locked_Commit_Process);
            // The begin typed as 9:30 comes back padded to a two-digit hour.
            Assert.Equal("09:30", entry.Begin);
            DB_Startplan.Update(entry);

            DataRow row = Read("SELECT LID, startbegin, stands, usedStands, startdate FROM CS_STARTPLAN WHERE CON_ID=" + con_id).Rows[0];
            // LID 1 is the stored id of the location chosen above.
            Assert.Equal(1, Convert.ToInt32(row["LID"]));
            Assert.Equal(10, Convert.ToInt32(row["stands"]));
            Assert.Equal(8, Convert.ToInt32(row["usedStands"]));
            Assert.StartsWith("2027-03-06", row["startdate"].ToString());
        }

        // s_3: a contest without a rules row has no duration (-1) instead of a fault
        [Fact]
        public void DurationOfContestWithoutRulesIsMinusOne()
        {
            int con_id = ContestControl.Get(LG, HERREN).CON_ID;
            Sql("DELETE FROM CS_RULES WHERE CON_ID=?", con_id);

            Assert.Equal(-1, DB_Startplan.GetDuration(con_id, false));
        }

        // s_3: a contest joined to another in the start plan's edit tab gets it as super-contest
        [Fact]
        public void ContestJoinedInStartplanStepGetsItsSuperContest()
        {
            int herren = ContestControl.Get(LG, HERREN).CON_ID;
            var step = new StartplanPanel();
            step.Preload();
            var list = Field<StartplanListPanel>(step, "pStartplanList");
            // Selecting the HERREN element in the list's grid decides which contest Edit_Click
            // opens.
            list.DataGrid.SelectedItem = ((List<StartplanElement>)list.DataGrid.DataSource).Single(se => se.CON_ID == herren);
            Invoke(step, "Edit_Click");
            var contests = Field<StartplanEditPanel>(step, "pEditPanel").Controls.OfType<CheckedListBox>().Single();
            // Checking item 0 joins that contest to the selected one; the assert then reads the
            // super-contest of class 111, not of HERREN.
            contests.SetItemChecked(0, true);
            Invoke(step, "Commit_Click");

            // the only other contest of LG with a single rating: Damen
            Assert.Equal(herren, DB_Startplan.GetSuperContest(ContestControl.Get(LG, 111).CON_ID));
        }

        // s_3: a second-run contest whose second-run settings cannot be read is edited and saved without its second-run tab
        [Fact]
        public void UnreadableSecondRunIsReportedOnEdit()
        {
            int herren = ContestControl.Get(LG, HERREN).CON_ID;
            // second_run is switched on and a CS_STARTPLAN2 row gets a start date that is no date,
            // so reading the second-run settings fails.
            Sql("UPDATE CS_DISCIPLINES SET second_run=1 WHERE DIS_ID=?", LG);
            Sql("INSERT INTO CS_STARTPLAN2 (CON_ID, startdate) VALUES (?, 'kein Datum')", herren);
            var step = new StartplanPanel();
            step.Preload();
            var list = Field<StartplanListPanel>(step, "pStartplanList");
            list.DataGrid.SelectedItem = ((List<StartplanElement>)list.DataGrid.DataSource).Single(se => se.CON_ID == herren);
            // The one message is answered OK, and the edit goes on with the first run only.
            Assert.Contains(Answering(DialogResult.OK, () => Invoke(step, "Edit_Click")), t => t.Contains("zweiten Startzeit"));

            Assert.DoesNotContain(Field<TabPage>(step, "tpEdit2ndRun"), Field<TabControl>(step, "tcStartplan").TabPages.Cast<TabPage>());
            // btEdit stays disabled while an edit is open and is enabled again by Commit_Click.
            Assert.False(Field<Button>(step, "btEdit").Enabled);
            Invoke(step, "Commit_Click");      // the first-run edit is still saved
            Assert.True(Field<Button>(step, "btEdit").Enabled);
        }

        // s_3 refuses more used stands than stands, and a begin that is no time of day
        [Theory]
        [InlineData("9:30", 4, 6)]
        [InlineData("halb zehn", 10, 8)]
        public void StartplanEntryMistakeLocksTheCommit(string begin, int stands, int used)
        {
            var panel = new StartplanEditPanel();
            panel.Update(EntryFor(ContestControl.Get(LG, HERREN).CON_ID));
            // First case: a valid begin but 6 used stands out of 4; second case: a begin that is
            // no time with 8 of 10 stands used, so each case holds exactly one mistake.
            panel.Controls.OfType<TextBox>().First().Text = begin;
            var numbers = panel.Controls.OfType<NumericUpDown>().ToList();
            numbers[1].Value = stands;
            numbers[2].Value = used;
            // Only reading the property runs the checks; the value itself is not needed.
            _ = panel.StartplanEntry;

            Assert.True(panel.Locked_Commit_Process);
        }

        // s_4: the order by club list "Vereine" is saved in CS_START_PLAN
        [Fact]
        public void OrderByClubIsSavedInStartPlan()
        {
            // SV Nord gets sort position 2 and SV Süd position 1, so ordering by club list puts
            // start 102 before 101, as the final assert expects.
            Member(1, "12345001", "Adler", 10, "SV Nord", 2);
            Member(2, "12345002", "Bauer", 20, "SV Süd", 1);
            Start(101, "12345001", HERREN);
            Start(102, "12345002", HERREN);
            int con_id = ContestControl.Get(LG, HERREN).CON_ID;
            var planning = new PlanningPanel();
            // The panel and the order form share planning.DataSource, so the order the form sets
            // is what Save writes.
            planning.Init(new ContestStartplan(con_id), DB_Start_Plan.GetContestDataAdapter(con_id), false);
            var order = new OrderForm(new ContestStartplan(con_id), planning.DataSource) { PlanningPanel = planning };
            ((ComboBox)order.Controls.Find("cbClub", false)[0]).SelectedItem = "Vereine";
            // Shown before the click, since PerformClick raises Click only when the button can be
            // selected, which needs a visible form.
            order.Show();
            ((Button)order.Controls.Find("btOk", false)[0]).PerformClick();
            planning.Save();

            // ORDER BY row reads the rows in plan order; only starts 101 and 102 are compared.
            Assert.Equal(new[] { 102, 101 }, Read("SELECT SID FROM CS_START_PLAN WHERE SID IN (101,102) ORDER BY row").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["SID"])));
        }

        // s_4: a break row updated in CS_START_DUMMIES keeps its run, not its row number
        [Fact]
        public void UpdatedBreakKeepsItsRun()
        {
            var dummy = new StartplanDummy { CON_ID = ContestControl.Get(LG, HERREN).CON_ID, Row = 5, Run = 2, StartPlanExtra = PublicConstants.DB.StartPlanExtra.BREAK, InfoText = "15 Pause", StartTime = "10:00" };
            // CreateNewDummy returns the new id, which is stored in the SID column of
            // CS_START_DUMMIES, as the query below shows.
            dummy.DummyID = DB_Start_Plan.CreateNewDummy(dummy, false);
            DB_Start_Plan.UpdateDummy(dummy);

            Assert.Equal(2, Convert.ToInt32(Read("SELECT startrun FROM CS_START_DUMMIES WHERE SID=" + dummy.DummyID).Rows[0][0]));
        }

        // s_4: "pin all" is saved with the plan in CS_START_PLAN
        [Fact]
        public void PinAllIsSavedInStartPlan()
        {
            Member(1, "12345001", "Adler", 10, "SV Nord", 1);
            Start(101, "12345001", HERREN);
            int con_id = ContestControl.Get(LG, HERREN).CON_ID;
            var planning = new PlanningPanel();
            planning.Init(new ContestStartplan(con_id), DB_Start_Plan.GetContestDataAdapter(con_id), false);
            // The pinned flag is read back only after Save, so pinning must reach CS_START_PLAN
            // through the panel's save.
            Invoke(planning, "PinAll_Click");
            planning.Save();

            Assert.True(DBObjects.GetBoolean(Read("SELECT pinned FROM CS_START_PLAN WHERE SID=101").Rows[0]["pinned"]));
        }
    }
}
