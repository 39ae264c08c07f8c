// Stand-in for ComponentOne's C1.Win.C1Command.C1DockingTab / C1DockingTabPage (tab container
// of the C1Command suite): a WinForms TabControl/TabPage with the members the program sets.
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum TabStyleEnum
    {
        Default,
        StandardLabels
    }

    public enum VisualStyle
    {
        Custom,
        System,
        Office2007Blue
    }

    public class C1DockingTab : TabControl, System.ComponentModel.ISupportInitialize
    {
        private int _tabsSpacing;

        /// <summary>Abstand zwischen den Reitern; geht in die Reiterbreite ein.</summary>
        public int TabsSpacing
        {
            get { return _tabsSpacing; }
            set
            {
                _tabsSpacing = value;
                Padding = new System.Drawing.Point(6 + value / 2, Padding.Y);
            }
        }

        public TabStyleEnum TabStyle { get; set; }

        public VisualStyle VisualStyle { get; set; }

        public VisualStyle VisualStyleBase { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class C1DockingTabPage : TabPage
    {
    }
}
