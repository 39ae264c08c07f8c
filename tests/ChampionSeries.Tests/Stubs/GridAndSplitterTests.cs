/*
 * Checks layout and filtering of splitter and grid controls inside a plain host form. Host places
 * a control in a 400 by 300 client area, shows it and pumps messages so layout runs before any
 * bounds are read. The splitter tests trace how C1SplitContainer splits the height by SizeRatio
 * and turns a mouse drag back into a ratio. The grid tests type into the filter text boxes the
 * grids expose per column and read the remaining rows back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1SplitContainer;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.ChampionSeries.Modules.RecordList;
using de.allalia.ChampionSeries.Modules.RecordList.Control;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using de.allalia.ChampionSeries.Modules.RecordList.View;
using Xunit;

namespace ChampionSeries.Tests.Stubs
{
    /// <summary>
    /// Part 008's C1SplitContainer lays out its panels; the record list and the start plan grid
    /// filter their bound tables through the grids' filter rows.
    /// </summary>
    public class GridAndSplitterTests
    {
        /// <summary>
        /// Three clubs, two of them with "Me" in the name (Meier, Meyer), for the filter row test.
        /// </summary>
        private static DataTable Clubs()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Ort");
            table.Columns.Add("Nr", typeof(int));
            table.Rows.Add("SV Meier", "Bonn", 1);
            table.Rows.Add("SG Müller", "Köln", 2);
            table.Rows.Add("SV Meyer", "Bonn", 3);
            return table;
        }

        private static Form Host(Control content)
        {
            // The 400 by 300 client size fixes the pixel values expected by the splitter tests.
            var form = new Form { ClientSize = new Size(400, 300), ShowInTaskbar = false };
            form.Controls.Add(content);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // 300 high, splitter 4: the first panel gets SizeRatio % of the 296 left, the second the
        // rest below the splitter. Collapsed, the first keeps a 7 px strip plus the 1 px line.
        [Theory]
        [InlineData(25.0, true, 0, 74, 78, 222)]
        [InlineData(50.0, true, 0, 148, 152, 148)]
        [InlineData(25.0, false, 0, 0, 8, 292)]
        public void SplitContainer_LaysOutTwoPanelsBySizeRatio(double ratio, bool firstShown, int top1, int height1, int top2, int height2)
        {
            // Header height 0 leaves all 300 px to panels and splitter: 25 % of 296 gives 74, so
            // the second panel starts at 78 and is 222 high; 50 % gives 148, 152, 148.
            var container = new C1SplitContainer { Dock = DockStyle.Fill, HeaderHeight = 0 };
            // Made collapsible only for the hidden case, where the second panel starts at 8 and is
            // 292 high.
            var first = new C1SplitterPanel { SizeRatio = ratio, Collapsible = !firstShown };
            var second = new C1SplitterPanel();
            container.Panels.Add(first);
            container.Panels.Add(second);
            if (!firstShown)
                first.Visible = false;

            using (Host(container))
            {
                // Refresh plus DoEvents so the panels are laid out before their bounds are read.
                container.Refresh();
                Application.DoEvents();

                // A hidden first panel is not checked, only the space it leaves.
                if (firstShown)
                    Assert.Equal(new Rectangle(0, top1, 400, height1), ((Control)first).Bounds);
                Assert.Equal(new Rectangle(0, top2, 400, height2), ((Control)second).Bounds);
            }
        }

        // Dragging the splitter 20 px down turns the new height into a ratio of the last full
        // size: (74 + 20) * 100 / 296.
        [Fact]
        public void SplitContainer_DraggedSplitter_SetsSizeRatioOfFirstPanel()
        {
            var container = new C1SplitContainer { Dock = DockStyle.Fill, HeaderHeight = 0 };
            var first = new C1SplitterPanel { SizeRatio = 25 };
            container.Panels.Add(first);
            container.Panels.Add(new C1SplitterPanel());
            using (Host(container))
            {
                container.Refresh();
                Application.DoEvents();
                var mouse = typeof(Control);
                const System.Reflection.BindingFlags Priv = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                // Down at y 76 hits the splitter between 74 and 78, the move to 96 drags it 20 px
                // and the up ends the drag; the protected handlers are called through Control so
                // the container's overrides run.
                mouse.GetMethod("OnMouseDown", Priv).Invoke(container, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 76, 0) });
                mouse.GetMethod("OnMouseMove", Priv).Invoke(container, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 200, 96, 0) });
                mouse.GetMethod("OnMouseUp", Priv).Invoke(container, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 96, 0) });

                // 94 * 100 / 296 is about 31.756757, compared to 6 decimal places.
                Assert.Equal(94 * 100.0 / 296, first.SizeRatio, 6);
                Assert.Equal(94, ((Control)first).Height);
            }
        }

        /// <summary>The record list (005) filters its entries through the grid's filter bar.</summary>
        [Fact]
        public void RecordListEntries_FilterThroughFilterBar()
        {
            // Same start-folder setup as in the record list tests, needed before the module opens
            // its data file.
            string templates = Path.Combine(BehindChecks.StartFolder, "templates");
            Directory.CreateDirectory(templates);
            Directory.CreateDirectory(Path.Combine(BehindChecks.StartFolder, "data"));
            if (!File.Exists(Path.Combine(templates, "highval.db")))
                File.Copy(Path.Combine(BehindChecks.Output, "templates", "highval.db"), Path.Combine(templates, "highval.db"));
            // A fresh licence gives an empty record file, so only the three entries added below
            // exist.
            var form = (ListEdit)new ModuleContext("T" + Guid.NewGuid().ToString("N").Substring(0, 8)).GetView();
            form.Show();
            ((TabControl)form.Controls.Find("c1DockingTab", true)[0]).SelectedIndex = 1;
            string[] names = { "Anna Berg", "Bernd Kurz", "Anne Bach" };
            // Three entries with ids 1 to 3 added to the single-record grid; only the start names
            // differ.
            for (int i = 0; i < names.Length; i++)
                form.AddRecord(RecordType.SingleRecord, new RecordEntry { Id = i + 1, ContestCode = "1.10", ShotCount = 40, StartName = names[i], HighDate = DateTime.Today, HighValue = 380 });
            var grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)form.Controls.Find("c1TrueDBGridEntries", true)[0];

            ((TextBox)grid.Controls.Find("filter_start_name", true)[0]).Text = "Ann";

            // "Ann" keeps Anna Berg and Anne Bach but drops Bernd Kurz, so row 1 is Anne Bach and
            // row 2 no longer exists.
            Assert.Equal("Anne Bach", grid[1, "start_name"]);
            Assert.Throws<ArgumentOutOfRangeException>(() => grid[2, "start_name"]);
            form.Dispose();
        }

        /// <summary>The start plan's grid (002) filters a bound table through its filter row and shows the filter icon.</summary>
        [Fact]
        public void FilterIconSfDataGrid_FiltersThroughFilterRow_AndShowsIcon()
        {
            // Filter row placed at the top, where the per-column filter text boxes appear.
            var grid = new FilterIconSfDataGrid { Dock = DockStyle.Fill, FilterRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.Top };
            using (Host(grid))
            {
                grid.DataSource = Clubs();
                // Contains lets "Me" match anywhere in the name, not only at its start.
                grid.Columns["Name"].FilterRowCondition = Syncfusion.WinForms.DataGrid.Enums.FilterRowCondition.Contains;
                var view = grid.Controls.OfType<DataGridView>().Single();

                ((TextBox)grid.Controls.Find("filter_Name", true)[0]).Text = "Me";

                // Unfiltered, three clubs give a RowCount of 5, so two rows are not data; "Me"
                // keeps SV Meier and SV Meyer, giving 4.
                Assert.Equal(4, grid.RowCount);
                // The top-left header cell shows the filter icon while a filter is set and is
                // empty again once the text is cleared.
                Assert.Equal(FilterIconSfDataGrid.FILTER_ICON, view.TopLeftHeaderCell.Value);
                ((TextBox)grid.Controls.Find("filter_Name", true)[0]).Text = "";
                Assert.Equal(5, grid.RowCount);
                Assert.Null(view.TopLeftHeaderCell.Value);
            }
        }
    }
}
