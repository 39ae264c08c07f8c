using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1SplitContainer;
using Xunit;

namespace ChampionSeries.Tests.Stubs
{
    /// <summary>
    /// Part 008's C1SplitContainer lays out its panels; the grid stand-ins show and filter a
    /// bound DataTable through their filter rows, as the record list and configurator bind them.
    /// </summary>
    public class GridAndSplitterTests
    {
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
            var container = new C1SplitContainer { Dock = DockStyle.Fill, HeaderHeight = 0 };
            var first = new C1SplitterPanel { SizeRatio = ratio, Collapsible = !firstShown };
            var second = new C1SplitterPanel();
            container.Panels.Add(first);
            container.Panels.Add(second);
            if (!firstShown)
                first.Visible = false;

            using (Host(container))
            {
                container.Refresh();
                Application.DoEvents();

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
                mouse.GetMethod("OnMouseDown", Priv).Invoke(container, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 76, 0) });
                mouse.GetMethod("OnMouseMove", Priv).Invoke(container, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 200, 96, 0) });
                mouse.GetMethod("OnMouseUp", Priv).Invoke(container, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 96, 0) });

                Assert.Equal(94 * 100.0 / 296, first.SizeRatio, 6);
                Assert.Equal(94, ((Control)first).Height);
            }
        }

        [Fact]
        public void TrueDBGrid_ShowsDataTable_AndFiltersThroughFilterBar()
        {
            var table = Clubs();
            var grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid { Dock = DockStyle.Fill, FilterBar = true };
            using (Host(grid))
            {
                grid.SetDataBinding(table, "", true);
                Assert.Equal(3, grid.Columns.Count);
                Assert.Equal("SG Müller", grid[1, "Name"]);

                ((TextBox)grid.Controls.Find("filter_Ort", true)[0]).Text = "Bo";

                Assert.Equal(2, table.DefaultView.Count);
                Assert.Equal("SV Meyer", grid[1, "Name"]);
            }
        }

        [Fact]
        public void SfDataGrid_ShowsDataTable_AndFiltersThroughFilterRow()
        {
            var grid = new Syncfusion.WinForms.DataGrid.SfDataGrid
            {
                Dock = DockStyle.Fill,
                FilterRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.Top
            };
            string changedColumn = null;
            grid.FilterChanged += (s, e) => changedColumn = e.Column.MappingName;
            using (Host(grid))
            {
                grid.DataSource = Clubs();
                grid.Columns["Name"].FilterRowCondition = Syncfusion.WinForms.DataGrid.Enums.FilterRowCondition.Contains;
                Assert.Equal(3, grid.Columns.Count);
                Assert.Equal(5, grid.RowCount);

                ((TextBox)grid.Controls.Find("filter_Name", true)[0]).Text = "Me";

                Assert.Equal("Name", changedColumn);
                Assert.Equal(4, grid.RowCount);
            }
        }
    }
}
