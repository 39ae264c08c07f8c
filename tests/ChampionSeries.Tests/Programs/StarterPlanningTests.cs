/*
 * Opens step 4 on a championship where two starters of contest 1110 are entered but not yet
 * planned. Starters writes these rows straight into the first project's database before the
 * program runs. The test selects the contest's node in the navigation tree and expects the
 * planning grid to list both starters with the first row selected. It then moves to step 3, which
 * saves the plan, and expects plan rows 1 and 2 in the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// Step 4 "Starter-Einplanung" in the running ChampionShot, on a championship whose contest LG
    /// Herren (1110) has two starters entered in step 2 and not planned yet.
    /// </summary>
    [Collection("Configurator")]
    public class StarterPlanningTests
    {
        /// <summary>
        /// The same contest id appears literally in the SQL in Starters, so the two must change
        /// together.
        /// </summary>
        private const int CONTEST = 1110;

        /// <summary>
        /// Flattens the tree in preorder, each node before its descendants. A root A with children
        /// B and C yields A, B, C, so nodes at any depth can be searched.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        [Fact]
        public void Step4OpensOnItsLabel_ListsTheContestsStarters_AndPlansThem()
        {
            Run(() => new Mainframe(), main =>
            {
                var form = OpenFromStartScreen(main);
                ClickStep(form, "l_4_starterplanning");
                var step = (StarterPlanningPanel)form.GetStep(PublicConstants.Configurator.Steps.STARTER_PLANNING);
                var tree = Field<TreeView>(step, "tvContestNavigation");
                // Single throws unless exactly one node in the whole tree carries this contest's
                // element.
                tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Tag is ContestStartplanElement c && c.CON_ID == CONTEST);
                Wait(300);
                var grid = Field<PlanningDataGrid>(Field<PlanningPanel>(step, "planningPanel"), "dgPlanning");
                // One grid row for each of the two seeded starts.
                Assert.Equal(2, grid.DataTable.Rows.Count);
                Assert.True(grid.IsSelected(0));

                ClickStep(form, "l_3_startplan"); // leaving the step saves the plan
                // Both seeded rows held 5000. After saving they must read 1 and 2, read in
                // ascending order.
                Assert.Equal(new[] { 1, 2 }, DBAccess.Connection.GetDataTable("SELECT row FROM CS_START_PLAN ORDER BY row")
                    .Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
            }, projects => Starters(projects[0].DBFilename));
        }

        /// <summary>Two members of a club, each with a start in LG Herren as step 2 enters it (DB_Starter.InsertStart).</summary>
        private static void Starters(string file)
        {
            // Writes through its own SQLite connection to the project file, not through the
            // program's DBAccess.
            using (var c = new SQLiteConnection("Data Source=" + file))
            {
                c.Open();
                // The statements run in dependency order: the club, persons, memberships that link
                // persons to the club, starts that name the membership's WKP, and finally plan
                // rows for those starts. The plan rows have planned 0 and row 5000.
                foreach (string sql in new[]
                {
                    "INSERT INTO CS_CLUBS (VID, name, location) VALUES (10001, 'SV Nord', 'Nord')",
                    "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, anonym) VALUES (1, 'Adler', 'Max', '1980-01-01 00:00:00', 0, 0), (2, 'Bauer', 'Max', '1980-01-01 00:00:00', 0, 0)",
                    "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('1000101', 1, 10001, 1), ('1000102', 2, 10001, 1)",
                    "INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES (1, 1110, '1000101', 0, 0, 0), (2, 1110, '1000102', 0, 0, 0)",
                    "INSERT INTO CS_START_PLAN (SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, startday) " +
                        "VALUES (1, 0, ' ', 0, 5000, 0, 0, ' ', 0, 0, ' '), (2, 0, ' ', 0, 5000, 0, 0, ' ', 0, 0, ' ')",
                })
                    using (var cmd = new SQLiteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }
    }
}
