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
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.Framework.Components.Forms;
using de.allalia.Framework.Modules;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Jobs of configurator steps 1 and 2 on a championship made from the shipped template ms_.csp,
    /// behind the checks: new/delete discipline, forwarding, deleting starts and teams, team line-up.
    /// </summary>
    [Collection("Configurator")]
    public class Steps1to2JobsTests : StepsChampionship
    {
        public Steps1to2JobsTests() : base("jobs") { }

        private static int Int(string sql) => DBAccess.Connection.GetInt(sql, -1);

        /// <summary>A member of a club whose start (and team number) is entered in s_2 as a person does.</summary>
        private static void EnterStart(int pid, string wkp, int sid, string team)
        {
            Sql("INSERT OR IGNORE INTO CS_CLUBS VALUES (12345, 'SV Nord', '')");
            Sql("INSERT OR IGNORE INTO CS_SORTING (VID, sort0) VALUES (12345, 1)");
            Sql("INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (?, ?, 'Max', '1980-05-01 00:00:00', 0, '10')", pid, "Name" + pid);
            Sql("INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES (?, ?, 12345, 1)", wkp, pid);
            var tabs = new ShootingTabs(LG);
            Field<RadioButton>(tabs, "rbWKP").Checked = true;
            Field<Control>(tabs, "tfInputWKPNr").Text = wkp;
            Assert.Empty(Answering(DialogResult.No, () =>
            {
                Invoke(tabs, "Search_Click");
                Field<Control>(tabs, "dtbStartNr").Text = sid.ToString();
                Field<Control>(tabs, "tfTeam").Text = team;
                Invoke(tabs, "Commit_Click");
            }));
            tabs.Dispose();
        }

        /// <summary>s_2's tabs for LG shown in a window, so their grids have rows to select.</summary>
        private static ShootingTabs ShownTabs()
        {
            var tabs = new ShootingTabs(LG) { Dock = DockStyle.Fill };
            var form = new Form { Width = 1000, Height = 700 };
            form.Controls.Add(tabs);
            form.Show();
            Application.DoEvents();
            return tabs;
        }

        private static ClassConfigPanel DisciplineStep(string code)
        {
            var step = new DisciplinesConfigPanel();
            step.Preload();
            step.Init();
            step.SetQuickSearchText(code);
            return step.ClassConfigPanel;
        }

        /// <summary>s_1 "new discipline": code, label, group and distance entered, then saved.</summary>
        private static ClassConfigPanel NewDiscipline(string code)
        {
            ClassConfigPanel panel = DisciplineStep("1.10");
            Invoke(panel, "MenuDisciplineNew_Click");
            var settings = Field<DisciplineSettingsPanel>(panel, "disciplineSettingsPanel");
            Field<Control>(settings, "tbDNr").Text = code;
            Field<Control>(settings, "tbBezeichnung").Text = "Testdisziplin";
            var group = Field<ComboBox>(settings, "cbGroup");
            if (group.SelectedItem == null) group.SelectedIndex = 0;
            var distance = Field<ComboBox>(settings, "cbEntfernung");
            if (distance.SelectedValue == null) distance.SelectedIndex = 0;
            Assert.Empty(Answering(DialogResult.OK, () => Invoke(panel, "SaveDiscipline_Click")));
            return panel;
        }

        // s_1: a new discipline is stored as self-made, and deleting it (confirmed) removes it again
        [Fact]
        public void NewDisciplineIsStoredAndCanBeDeleted()
        {
            ClassConfigPanel panel = NewDiscipline("9.99");
            Assert.Equal(1, Int("SELECT count(*) FROM CS_DISCIPLINES WHERE code='9.99'"));
            Assert.True(DisciplineControl.Get("9.99").Selfmade);

            Answering(DialogResult.Yes, () => Invoke(panel, "MenuDisciplineDelete_Click"));
            Assert.Equal(0, Int("SELECT count(*) FROM CS_DISCIPLINES WHERE code='9.99'"));
        }

        // s_1 refuses to delete a self-made discipline that has starters, and a shipped one
        [Fact]
        public void DisciplineDeletionIsRefused()
        {
            ClassConfigPanel panel = NewDiscipline("9.98");
            int dis_id = DisciplineControl.Get("9.98").DIS_ID;
            // a start in a contest of the new discipline
            Sql("INSERT INTO CS_CONTESTS (CON_ID, DIS_ID, CLA_ID) VALUES (99901, ?, 110)", dis_id);
            Sql("INSERT INTO CS_STARTS (SID, WKP, CON_ID) VALUES (901, '12345001', 99901)");
            Assert.Contains(Answering(DialogResult.Yes, () => Invoke(panel, "MenuDisciplineDelete_Click")), t => t.Contains("Starter vorhanden"));
            Assert.Equal(1, Int("SELECT count(*) FROM CS_DISCIPLINES WHERE DIS_ID=" + dis_id));

            panel = DisciplineStep("1.10");
            Assert.Contains(Answering(DialogResult.Yes, () => Invoke(panel, "MenuDisciplineDelete_Click")), t => t.Contains("selbsterstellte"));
            Assert.Equal(1, Int("SELECT count(*) FROM CS_DISCIPLINES WHERE DIS_ID=" + LG));
        }

        // s_1: a discipline whose stored shot picture type is unknown is shown, edited and saved
        [Fact]
        public void DisciplineWithUnknownShotpicTypeIsSaved()
        {
            Sql("UPDATE CS_DISCIPLINES SET shotpic_type=99 WHERE DIS_ID=?", LG);
            DisciplineControl.Init();
            ClassConfigPanel panel = DisciplineStep("1.10");
            Field<Control>(Field<DisciplineSettingsPanel>(panel, "disciplineSettingsPanel"), "tbBezeichnung").Text = "Luftgewehr neu";
            panel.SaveCheckedValues(false);

            Assert.Equal("Luftgewehr neu", DBAccess.Connection.GetString("SELECT label FROM CS_DISCIPLINES WHERE DIS_ID=1"));
        }

        // s_1: marking a discipline forwarded (confirmed) sets preresultasresult for all its contests
        [Fact]
        public void ForwardedDisciplineIsMarkedInRules()
        {
            ClassConfigPanel panel = DisciplineStep("1.10");
            var forward = Field<CheckBox>(panel, "cbForward");
            Assert.False(DisciplineControl.IsForwarded(LG));
            Answering(DialogResult.Yes, () => forward.Checked = true);

            Assert.Equal(0, Int("SELECT count(*) FROM CS_RULES r JOIN CS_CONTESTS c ON c.CON_ID=r.CON_ID WHERE c.DIS_ID=1 AND NOT r.preresultasresult"));
            Assert.True(DisciplineControl.IsForwarded(LG));
        }

        // s_2: a start deleted from the single overview leaves CS_STARTS and its team
        [Fact]
        public void DeletedStartLeavesStartsAndTeam()
        {
            EnterStart(1, "12345001", 101, "1");
            Assert.Equal(1, Int("SELECT count(*) FROM CS_TEAM_STARTS WHERE SID=101"));
            ShootingTabs tabs = ShownTabs();
            tabs.PropertyChanged(CSProperties.Property.STARTER_DELETION_ACTION, PublicConstants.DB.StarterDeletionOption.NO_ACTION);
            Field<DataGrid>(tabs, "dgOvSingle").CurrentRowIndex = 0;
            Answering(DialogResult.Yes, () => Invoke(tabs, "DeleteSingle_Click"));

            Assert.Equal(0, Int("SELECT count(*) FROM CS_STARTS WHERE SID=101"));
            Assert.Equal(0, Int("SELECT count(*) FROM CS_TEAM_STARTS WHERE SID=101"));
        }

        // s_2: a team deleted from the team overview leaves CS_TEAMS, its starts stay
        [Fact]
        public void DeletedTeamLeavesTeams()
        {
            EnterStart(1, "12345001", 101, "1");
            Assert.Equal(1, Int("SELECT count(*) FROM CS_TEAMS"));
            ShootingTabs tabs = ShownTabs();
            Field<DataGrid>(tabs, "dgOvTeams").CurrentRowIndex = 0;
            Answering(DialogResult.Yes, () => Invoke(tabs, "DeleteTeam_Click"));

            Assert.Equal(0, Int("SELECT count(*) FROM CS_TEAMS"));
            Assert.Equal(1, Int("SELECT count(*) FROM CS_STARTS WHERE SID=101"));
        }

        // s_2: the single overview sorted by its member-number column can still be filtered
        [Fact]
        public void SingleOverviewSortedByMemberNumberIsFiltered()
        {
            EnterStart(1, "12345001", 101, "");
            ShootingTabs tabs = ShownTabs();
            typeof(ShootingTabs).GetField("currentSingleSortedColumnNumber", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tabs, 1);
            var filter = Field<ComboBox>(tabs, "cbSingleFilter");
            filter.SelectedIndex = filter.Items.Count - 1;
            filter.SelectedIndex = 0;
            Assert.Equal(1, ((DataTable)Field<DataGrid>(tabs, "dgOvSingle").DataSource).Rows.Count);
        }

        // s_2: a start searched but not committed is reported when the step is saved
        [Fact]
        public void UncommittedStartIsReportedOnSave()
        {
            EnterStart(1, "12345001", 101, "");
            Sql("INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (2, 'Name2', 'Max', '1980-05-01 00:00:00', 0, '10')");
            Sql("INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('12345002', 2, 12345, 1)");
            var panel = new StarterInputPanel();
            new Form { Controls = { panel } }.Show();
            panel.Preload();
            Field<de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView>(panel, "tvNavigation").NavigateTo("1.10");
            ShootingTabs tabs = panel.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ShootingTabs>()).Single();
            Field<RadioButton>(tabs, "rbWKP").Checked = true;
            Field<Control>(tabs, "tfInputWKPNr").Text = "12345002";
            Assert.Empty(Answering(DialogResult.No, () => Invoke(tabs, "Search_Click")));
            bool cancel = false;
            Assert.NotNull(panel.DoSave(PublicConstants.ExitType.STEP_CHANGE, ref cancel));
        }

        // s_2 team line-up: a starter swapped in for a team member and one put on a free place are stored
        [Fact]
        public void TeamLineUpChangeIsStored()
        {
            EnterStart(1, "12345001", 101, "1");
            EnterStart(2, "12345002", 102, "");
            EnterStart(3, "12345003", 103, "");
            int tid = Int("SELECT TID FROM CS_TEAM_STARTS WHERE SID=101");
            var dialog = new TeamChangeDialog(tid);
            dialog.Show();
            var team = Field<DataGridView>(dialog, "dgvTeam");
            var starts = Field<DataGridView>(dialog, "dgvStarts");
            int row102 = starts.Rows.Cast<DataGridViewRow>().Single(r => ((de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2)r.DataBoundItem).SID == 102).Index;
            team.Rows[0].Selected = true;
            starts.Rows[row102].Selected = true;
            Invoke(dialog, "Change_Click");      // 102 replaces 101, 101 becomes a substitute
            int row101 = starts.Rows.Cast<DataGridViewRow>().Single(r => ((de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2)r.DataBoundItem).SID == 101).Index;
            Assert.Equal(row102, row101);
            int row103 = starts.Rows.Cast<DataGridViewRow>().Single(r => ((de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2)r.DataBoundItem).SID == 103).Index;
            team.Rows[1].Selected = true;           // a free place
            starts.Rows[row103].Selected = true;
            Invoke(dialog, "Change_Click");
            Invoke(dialog, "Commit_Click");

            Assert.Equal(new[] { 102, 103 }, DBAccess.Connection.GetDataTable("SELECT SID FROM CS_TEAM_STARTS WHERE TID=" + tid + " ORDER BY SID").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["SID"])));
        }

        // s_2 team line-up: a member swapped for an alternative starter, the replacement then cancelled, stays in the team
        [Fact]
        public void CancelledReplacementKeepsTheTeam()
        {
            EnterStart(1, "12345001", 101, "1");
            Sql("INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, AK_birth) VALUES (2, 'Name2', 'Max', '1980-05-01 00:00:00', 0, '10')");
            Sql("INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('12345002', 2, 12345, 1)");
            Sql("INSERT INTO CS_STARTS_ALTERNATIVE (DIS_ID, CON_ID, WKP, PRERESULT) SELECT 1, CON_ID, '12345002', 0 FROM CS_STARTS WHERE SID=101");
            int tid = Int("SELECT TID FROM CS_TEAM_STARTS WHERE SID=101");
            var dialog = new TeamChangeDialog(tid);
            dialog.Show();
            var starts = Field<DataGridView>(dialog, "dgvStarts");
            Field<DataGridView>(dialog, "dgvTeam").Rows[0].Selected = true;
            starts.Rows.Cast<DataGridViewRow>().Single(r => ((de.allalia.ChampionSeries.Framework.Objects.ShootingData.Starter2)r.DataBoundItem).IsAlternativeStart).Selected = true;
            Invoke(dialog, "Change_Click");
            Assert.Single(Answering(DialogResult.Cancel, () => Invoke(dialog, "Commit_Click")));

            Assert.Equal(1, Int("SELECT count(*) FROM CS_TEAM_STARTS WHERE TID=" + tid + " AND SID=101"));
        }

        // s_2 team line-up: the receipt and its duplicate on one page of the printer (Mono's printer page
        // placed the text 1.39x too far: the duplicate's lower part fell off the page)
        [Fact]
        public void TeamChangeReceiptPrintsBothCopies()
        {
            EnterStart(1, "12345001", 101, "1");
            using (var dialog = new TeamChangeDialog(Int("SELECT TID FROM CS_TEAM_STARTS WHERE SID=101")))
            {
                dialog.Show();
                ChampionSeries.Tests.Printing.PrintChampionship.AnswerPrintDialog();
                string printed = ChampionSeries.Tests.Printing.PrintChampionship.PrintedPdf(() => Invoke(dialog, "Print_Click"));
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(printed, "Unterschrift").Count);
            }
        }
    }
}
