/*
 * Keeps a discipline tree and a configuration panel in step. It fills the tree, moves the
 * selection through disciplines and groups, and picks the panel to load: the group panel for
 * top-level nodes, the class configuration for nodes below them. Every move ends in Select, which
 * validates and saves the class configuration before leaving it; on errors it puts the selection
 * back on LastNode and sets _work_done. TreeViewAfterSelect reads that flag to pull any other
 * selection back to LastNode, and LastNode and CurrentPanel carry the state from one call to the
 * next.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.Libraries.IO.err;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig {
    public class SelectionModel {
        private readonly DisciplineTreeView disciplineTreeView;
        private readonly DisciplinesConfigPanel disciplinesConfig;
        /// <summary>
        /// Set only when Select finds validation errors. Every navigation method and mouse
        /// selection clears it before changing the selected node, so their own selection is not
        /// reverted.
        /// </summary>
        private Boolean _work_done;


        public NextDisplayedPanel CurrentPanel { get; private set; }
        public TreeNode LastNode { get; private set; }
        public TreeNode NodeToReorder { get; set; }

        public SelectionModel(DisciplinesConfigPanel disciplinesConfig, DisciplineTreeView disciplineTreeView) {
            this.disciplinesConfig = disciplinesConfig;
            this.disciplineTreeView = disciplineTreeView;
        }

        /// <summary>
        /// Clears the group nodes, refills them from DisciplineControl.SortedDisciplines with no
        /// parent, then hides empty nodes.
        /// </summary>
        public void LoadDisciplineNodes() {
            disciplineTreeView.ClearGroupNodes();
            disciplineTreeView.AddDisciplines(DisciplineControl.SortedDisciplines, null);

            disciplineTreeView.HideEmptyNodes();
        }

        public void ReorderDiscipline(TreeNode node) {
            disciplineTreeView.ReorderDiscipline(node as VisibilityNode);
        }

        /// <summary>
        /// Moves to the next sibling. At the end of a group it moves to the first child of the
        /// following group, wrapping from the last group to the first. Example: with 3 groups and
        /// the last child of group 2 selected, i is 2, n becomes 0, and group 0's first child is
        /// chosen. The target group must have at least one child.
        /// </summary>
        public void Navigation_Next() {
            TreeNode node;
            if (disciplineTreeView.SelectedNode.NextNode != null) {
                node = disciplineTreeView.SelectedNode.NextNode;
            } else {
                // The selected node's parent is looked up among the root's groups. If a group
                // itself is selected, its parent is RootNode, so i is -1 and n becomes 0.
                Int32 i = disciplineTreeView.RootNode.Nodes.IndexOf(disciplineTreeView.SelectedNode.Parent);
                Int32 n = i == disciplineTreeView.RootNode.Nodes.Count - 1 ? 0 : i + 1;
                node = disciplineTreeView.RootNode.Nodes[n].Nodes[0];
            }
            // Cleared before the assignment so the after-select handling does not snap the new
            // selection back to LastNode.
            _work_done = false;
            disciplineTreeView.SelectedNode = node;
            // If Select returns NONE, the panel that is already shown is kept.
            disciplinesConfig.LoadPanel(Select());
        }

        /// <summary>
        /// Returns a top-level node itself, or else its parent. This assumes only two levels below
        /// the root.
        /// </summary>
        private TreeNode GroupOf(TreeNode node) {
            return node.Parent == disciplineTreeView.RootNode ? node : node.Parent;
        }

        /// <summary>
        /// Jumps to the first child of the next group, whatever position the selection has inside
        /// its group, and wraps after the last group.
        /// </summary>
        public void Navigation_NextGroup() {
            Int32 i = disciplineTreeView.RootNode.Nodes.IndexOf(GroupOf(disciplineTreeView.SelectedNode));
            Int32 n = i == disciplineTreeView.RootNode.Nodes.Count - 1 ? 0 : i + 1;
            TreeNode node = disciplineTreeView.RootNode.Nodes[n].Nodes[0];
            _work_done = false;
            disciplineTreeView.SelectedNode = node;
            disciplinesConfig.LoadPanel(Select());
        }

        /// <summary>
        /// Previous sibling, or else the last child of the previous group. Example: with 4 groups
        /// and the first child of group 0 selected, i is 0, n is 4, and the last child of group 3
        /// is chosen.
        /// </summary>
        public void Navigation_Previous() {
            TreeNode node;
            if (disciplineTreeView.SelectedNode.PrevNode != null) {
                node = disciplineTreeView.SelectedNode.PrevNode;
            } else {
                Int32 i = disciplineTreeView.RootNode.Nodes.IndexOf(GroupOf(disciplineTreeView.SelectedNode));
                // n is one past the target group, so n - 1 indexes it. Using Count when i is 0
                // gives the wrap to the last group.
                Int32 n = i == 0 ? disciplineTreeView.RootNode.Nodes.Count : i;
                TreeNode prevNode = disciplineTreeView.RootNode.Nodes[n - 1];
                node = prevNode.Nodes[prevNode.Nodes.Count - 1];
            }
            _work_done = false;
            disciplineTreeView.SelectedNode = node;
            disciplinesConfig.LoadPanel(Select());
        }

        /// <summary>
        /// Lands on the last child of the previous group, not its first.
        /// </summary>
        public void Navigation_PreviousGroup() {
            Int32 i = disciplineTreeView.RootNode.Nodes.IndexOf(GroupOf(disciplineTreeView.SelectedNode));
            Int32 n = i == 0 ? disciplineTreeView.RootNode.Nodes.Count : i;
            TreeNode prevNode = disciplineTreeView.RootNode.Nodes[n - 1];
            TreeNode node = prevNode.Nodes[prevNode.Nodes.Count - 1];
            _work_done = false;
            disciplineTreeView.SelectedNode = node;
            disciplinesConfig.LoadPanel(Select());
        }

        /// <summary>
        /// Expands the root and its first group. It selects that group's first child with the class
        /// configuration, or the group itself with the group panel when it is empty. LastNode is
        /// set here so that the first Select has a node to compare with and recolour. If the root
        /// has no groups, nothing is selected and LastNode stays as it was.
        /// </summary>
        public void Preselect() {
            disciplineTreeView.RootNode.Expand();
            if (disciplineTreeView.RootNode.Nodes.Count > 0) {
                TreeNode node = disciplineTreeView.RootNode.Nodes[0];
                node.Expand();
                if (node.Nodes.Count > 0) {
                    disciplineTreeView.SelectedNode = node.Nodes[0];
                    LastNode = disciplineTreeView.SelectedNode;
                    disciplinesConfig.LoadPanel(NextDisplayedPanel.CLASS_CONFIG);
                    CurrentPanel = NextDisplayedPanel.CLASS_CONFIG;
                } else {
                    disciplineTreeView.SelectedNode = node;
                    LastNode = disciplineTreeView.SelectedNode;
                    disciplinesConfig.LoadPanel(NextDisplayedPanel.GROUP_PANEL);
                    CurrentPanel = NextDisplayedPanel.GROUP_PANEL;
                }
            }
        }

        /// <summary>
        /// Reloads the panel for the current selection without validating or saving, and moves
        /// LastNode onto it.
        /// </summary>
        public void ReloadCurrentPanel() {
            LastNode = disciplineTreeView.SelectedNode;
            if (LastNode.Parent == null || LastNode.Parent == disciplineTreeView.RootNode) {
                disciplinesConfig.LoadPanel(NextDisplayedPanel.GROUP_PANEL);
                CurrentPanel = NextDisplayedPanel.GROUP_PANEL;
            } else {
                disciplinesConfig.LoadPanel(NextDisplayedPanel.CLASS_CONFIG);
                CurrentPanel = NextDisplayedPanel.CLASS_CONFIG;
            }
        }

        /// <summary>
        /// Returns NONE when the selection has not moved away from LastNode. When leaving a class
        /// configuration, it calls SaveCheckedValues(false). Any reported error restores the old
        /// selection, sets _work_done, shows the errors in a modal dialog and returns NONE.
        /// Otherwise SaveActual(true) saves the discipline model.
        /// </summary>
        public NextDisplayedPanel Select() {
            if (disciplineTreeView.SelectedNode.Equals(LastNode)) {
                return NextDisplayedPanel.NONE;
            }
            if (CurrentPanel == NextDisplayedPanel.CLASS_CONFIG) {
                ErrorObjectCollection errorObjectCollection = disciplinesConfig.ClassConfigPanel.SaveCheckedValues(false);
                if (errorObjectCollection != null && errorObjectCollection.Count > 0) {
                    _work_done = true;
                    disciplineTreeView.SelectedNode = LastNode;
                    new ErrorDialog { ErrorObjects = errorObjectCollection, ColorTheme = ModuleContext.Instance.ColorControl.BackColor }.ShowDialog();
                    return NextDisplayedPanel.NONE;
                } else {
                    disciplinesConfig.DisciplineModel.SaveActual(true);
                }
            }
            // The previous node returns to normal colours, and the new one is highlighted as the
            // node whose panel is loaded.
            LastNode.BackColor = Color.White;
            LastNode.ForeColor = Color.Black;
            LastNode = disciplineTreeView.SelectedNode;
            LastNode.BackColor = Color.DarkBlue;
            LastNode.ForeColor = Color.White;

            if (LastNode.Parent == null || LastNode.Parent == disciplineTreeView.RootNode) {

                CurrentPanel = NextDisplayedPanel.GROUP_PANEL;
            } else {

                CurrentPanel = NextDisplayedPanel.CLASS_CONFIG;
            }

            // Updates Configurator.SelectedItem only when it is a Discipline, or a Contest, with a
            // DIS_ID different from the node's discipline. A null item stays null in this branch.
            // A node that carries no Discipline supplies its Tag only when nothing is selected
            // yet.
            var disc = disciplineTreeView.SelectedNode.Tag as Modules.Configurator.data.Discipline;
            if (disc != null) {

                var dis = ChampionshipControl.Configurator.SelectedItem as Modules.Configurator.data.Discipline;
                if (dis != null && disc.DIS_ID != dis.DIS_ID) {
                    ChampionshipControl.Configurator.SelectedItem = disc;
                } else {
                    var con = ChampionshipControl.Configurator.SelectedItem as Modules.Configurator.data.Contest;
                    if (con != null && disc.DIS_ID != con.DIS_ID) {
                        ChampionshipControl.Configurator.SelectedItem = disc;
                    }
                }
            } else if (ChampionshipControl.Configurator.SelectedItem == null) {
                TreeNode selectedNode = disciplineTreeView.SelectedNode;
                if (selectedNode != null) {
                    ChampionshipControl.Configurator.SelectedItem = selectedNode.Tag;
                }
            }
            return CurrentPanel;
        }

        /// <summary>
        /// Re-applies the highlight to LastNode after every selection. While _work_done is set, any
        /// other selection is moved back to LastNode.
        /// </summary>
        public void TreeViewAfterSelect() {
            if (LastNode != null) {
                LastNode.BackColor = Color.DarkBlue;
                LastNode.ForeColor = Color.White;
                if (!disciplineTreeView.SelectedNode.Equals(LastNode) && _work_done) {
                    disciplineTreeView.SelectedNode = LastNode;
                }
            }
        }

        public NextDisplayedPanel TreeViewKeyUp() {
            return Select();
        }

        /// <summary>
        /// Selects the node under the pointer before running Select. A click on empty space returns
        /// NONE and changes nothing.
        /// </summary>
        public NextDisplayedPanel TreeViewMouseUp(MouseEventArgs e) {
            TreeNode node = disciplineTreeView.GetNodeAt(e.X, e.Y);
            if (node != null) {
                _work_done = false;
                disciplineTreeView.SelectedNode = node;
                return Select();
            }
            return NextDisplayedPanel.NONE;
        }


        /// <summary>
        /// NONE tells the caller to keep the current panel.
        /// </summary>
        public enum NextDisplayedPanel {
            NONE = -1,
            GROUP_PANEL = 0,
            CLASS_CONFIG = 1,
        }
    }
    /// <summary>
    /// Label that shows the given text in bold 8-point Microsoft Sans Serif.
    /// </summary>
    public class DiszRowTitleLabel : Label {
        public DiszRowTitleLabel(String text) {
            Font = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Text = text;
        }
    }
}
