/*
 * Builds a navigation tree with one root, discipline groups below it, disciplines below those, and
 * optionally each discipline's contests. A TreeView cannot hide nodes, so empty branches are
 * detached and kept in a side list. Both add methods find or create group nodes through
 * GetGroupNode, which keeps groups in ascending group id order. AddDisciplinesAndContests sets a
 * flag that HideEmptyNodes reads to decide what counts as empty. ClearGroupNodes resets that flag
 * and the side list. ReorderDiscipline revives stored group nodes before it creates new ones, and
 * the selection and search helpers walk the tree depth-first through AllNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.elements
{
    /// <summary>
    /// Navigationsbaum der Schritte: ein Wurzelknoten, darunter die Disziplingruppen, darunter
    /// die Disziplinen (Tag = Discipline) und, wenn gewünscht, deren Wettbewerbe.
    /// </summary>
    public class DisciplineTreeView : TreeView
    {
        public const string ROOT_TEXT = "Alle Disziplinen";

        /// <summary>
        /// The only top-level node. Every group node is inserted into its Nodes, so each child of
        /// the root carries a DisciplineGroup tag.
        /// </summary>
        private readonly VisibilityNode rootNode;
        /// <summary>
        /// Holds the nodes detached by Hide, both groups and disciplines. ReorderDiscipline looks
        /// here for a group node to put back.
        /// </summary>
        private readonly List<VisibilityNode> hiddenNodes = new List<VisibilityNode>();
        /// <summary>
        /// Becomes true in AddDisciplinesAndContests and stays true until ClearGroupNodes, even if
        /// no contest matched.
        /// </summary>
        private bool withContests;

        public DisciplineTreeView()
        {
            // Keeps the selected node highlighted while the tree does not have focus.
            this.HideSelection = false;
            this.rootNode = new VisibilityNode(ROOT_TEXT, null);
            this.Nodes.Add(this.rootNode);
        }

        public TreeNode RootNode
        {
            get { return this.rootNode; }
        }

        /// <summary> Entfernt alle Gruppen (und damit alle Disziplinen) unter dem Wurzelknoten. </summary>
        public void ClearGroupNodes()
        {
            // BeginUpdate and EndUpdate bracket each bulk change so the tree repaints once.
            this.BeginUpdate();
            this.rootNode.Nodes.Clear();
            // Drops the detached nodes as well, so ReorderDiscipline cannot bring back a group
            // from the previous content.
            this.hiddenNodes.Clear();
            this.withContests = false;
            // The previously selected node may have been removed, so the selection falls back to
            // the root.
            this.SelectedNode = this.rootNode;
            this.EndUpdate();
        }

        /// <summary>
        /// Hängt die Disziplinen unter ihre Gruppe. disciplineTag liefert den Tag eines
        /// Disziplinknotens; ohne ihn ist es die Disziplin selbst.
        /// </summary>
        public void AddDisciplines(List<Discipline> disciplines, Func<Discipline, object> disciplineTag = null)
        {
            this.BeginUpdate();
            foreach (Discipline discipline in disciplines)
            {
                VisibilityNode groupNode = this.GetGroupNode(discipline);
                // With a custom tag the node is no longer tagged with a Discipline, so
                // SelectFirstNode and ReorderDiscipline skip it.
                object tag = disciplineTag == null ? discipline : disciplineTag(discipline);
                // Disciplines are appended in list order; sorting by code happens only in
                // ReorderDiscipline.
                groupNode.Nodes.Add(new VisibilityNode(discipline.ToString(), tag));
            }
            this.rootNode.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// Wie AddDisciplines; unter jede Disziplin kommen ihre Wettbewerbe aus contests.
        /// contestTag liefert den Tag eines Wettbewerbsknotens (und damit seinen Text).
        /// </summary>
        public void AddDisciplinesAndContests(List<Discipline> disciplines, List<Contest> contests,
            Func<Discipline, object> disciplineTag, Func<Contest, object> contestTag)
        {
            this.BeginUpdate();
            this.withContests = true;
            foreach (Discipline discipline in disciplines)
            {
                VisibilityNode groupNode = this.GetGroupNode(discipline);
                object tag = disciplineTag == null ? discipline : disciplineTag(discipline);
                VisibilityNode disciplineNode = new VisibilityNode(discipline.ToString(), tag);
                groupNode.Nodes.Add(disciplineNode);

                // Every discipline scans the whole contest list by DIS_ID; a contest whose DIS_ID
                // matches no listed discipline gets no node.
                foreach (Contest contest in contests.Where(c => c.DIS_ID == discipline.DIS_ID))
                {
                    object ctag = contestTag == null ? contest : contestTag(contest);
                    // The node text comes from the tag's ToString, so contestTag decides what is
                    // shown; without it, Contest.ToString is used.
                    VisibilityNode contestNode = new VisibilityNode(ctag.ToString(), ctag);
                    if (ctag is ContestStartplanElement element)
                    {
                        contestNode.ForeColor = element.ForeColor;
                    }
                    disciplineNode.Nodes.Add(contestNode);
                }
            }
            this.rootNode.Expand();
            this.EndUpdate();
        }

        /// <summary> Gruppenknoten der Disziplin; fehlt er, wird er nach Gruppen-ID einsortiert. </summary>
        private VisibilityNode GetGroupNode(Discipline discipline)
        {
            DisciplineGroup group = discipline.Group;
            // The match is by group id, not by object, and only visible groups are searched.
            foreach (VisibilityNode node in this.rootNode.Nodes)
            {
                if (node.Tag is DisciplineGroup g && g.Id == discipline.GroupId)
                {
                    return node;
                }
            }

            // Without a group object, a placeholder group is made from the id alone; GroupId 7
            // gives the text "7".
            string text = group != null ? group.DisplayText : discipline.GroupId.ToString();
            VisibilityNode groupNode = new VisibilityNode(text, group ?? new DisciplineGroup { Id = discipline.GroupId, DisplayText = text });
            // Finds the first group with an id not below the new one. For existing ids 1, 3, 8 and
            // new id 5, the loop stops at index 2, so 5 goes between 3 and 8. The cast relies on
            // every root child carrying a DisciplineGroup tag.
            int index = 0;
            while (index < this.rootNode.Nodes.Count
                && ((DisciplineGroup)this.rootNode.Nodes[index].Tag).Id < discipline.GroupId)
            {
                index++;
            }
            this.rootNode.Nodes.Insert(index, groupNode);
            return groupNode;
        }

        /// <summary> Blendet Gruppen ohne Disziplinen aus, nach AddDisciplinesAndContests auch Disziplinen ohne Wettbewerbe. </summary>
        public void HideEmptyNodes()
        {
            this.BeginUpdate();
            // The snapshot with ToList lets Hide remove nodes from the live collection during the
            // loop.
            foreach (VisibilityNode groupNode in this.rootNode.Nodes.Cast<VisibilityNode>().ToList())
            {
                // Disciplines without contests are hidden first. If all of a group's disciplines
                // were hidden, the group is empty at the check below and is hidden in the same
                // pass.
                if (this.withContests)
                {
                    foreach (VisibilityNode disciplineNode in groupNode.Nodes.Cast<VisibilityNode>().ToList())
                    {
                        if (disciplineNode.Nodes.Count == 0)
                        {
                            this.Hide(disciplineNode);
                        }
                    }
                }
                if (groupNode.Nodes.Count == 0)
                {
                    this.Hide(groupNode);
                }
            }
            this.EndUpdate();
        }

        private void Hide(VisibilityNode node)
        {
            // The node is marked, detached from the tree and remembered, in that order; it keeps
            // its children while detached.
            node.Hidden = true;
            node.Remove();
            this.hiddenNodes.Add(node);
        }

        /// <summary> Klappt den Baum bis zur ersten Disziplin auf und wählt sie aus. </summary>
        public void ExpandToFirstNode()
        {
            this.rootNode.Expand();
            if (this.rootNode.Nodes.Count > 0)
            {
                // Uses the first visible group. If that group has no children, the group itself is
                // selected.
                TreeNode group = this.rootNode.Nodes[0];
                group.Expand();
                this.SelectedNode = group.Nodes.Count > 0 ? group.Nodes[0] : group;
            }
            else
            {
                this.SelectedNode = this.rootNode;
            }
        }

        /// <summary> Wählt den ersten Disziplinknoten; gibt es keinen, den Wurzelknoten. </summary>
        public void SelectFirstNode()
        {
            // Depth-first order makes this the first Discipline-tagged node of the first group
            // that has one.
            TreeNode first = this.AllNodes(this.rootNode).FirstOrDefault(n => n.Tag is Discipline);
            this.SelectedNode = first ?? this.rootNode;
        }

        /// <summary>
        /// Schnellsuche: wählt den ersten Knoten, dessen Text mit txt beginnt (ohne Groß- und
        /// Kleinschreibung), sonst den ersten, der txt enthält.
        /// </summary>
        public void NavigateTo(string txt)
        {
            // Null, empty or whitespace-only input leaves the selection unchanged.
            if (string.IsNullOrEmpty(txt)) return;
            string search = txt.Trim();
            if (search.Length == 0) return;

            // The root and group nodes are excluded, so only disciplines and contests are matched.
            // Detached nodes are not in the tree and are never found.
            List<TreeNode> nodes = this.AllNodes(this.rootNode).Where(n => n != this.rootNode && !(n.Tag is DisciplineGroup)).ToList();
            // A prefix match anywhere in the tree beats an earlier substring match. With "M 1000m"
            // before "100m", a search for "100" selects "100m".
            TreeNode found = nodes.FirstOrDefault(n => n.Text.StartsWith(search, StringComparison.CurrentCultureIgnoreCase))
                          ?? nodes.FirstOrDefault(n => n.Text.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0);
            // The tree selects and scrolls only when the match differs from the current selection.
            if (found != null && found != this.SelectedNode)
            {
                this.SelectedNode = found;
                found.EnsureVisible();
            }
        }

        /// <summary>
        /// Nach dem Ändern einer Disziplin: Text neu setzen und den Knoten in seiner Gruppe
        /// (nach Code) neu einsortieren; hat sich die Gruppe geändert, in die neue Gruppe.
        /// </summary>
        public void ReorderDiscipline(VisibilityNode node)
        {
            if (node == null || !(node.Tag is Discipline discipline)) return;

            this.BeginUpdate();
            // Removing the node can move the tree's selection, so the current state is noted here
            // and restored at the end.
            bool selected = this.SelectedNode == node;
            // The text is refreshed because the discipline's code or name may have changed.
            node.Text = discipline.ToString();
            TreeNode oldGroup = node.Parent;
            node.Remove();
            // A group left empty by the removal is hidden. If the discipline keeps its group, that
            // group is revived again just below.
            if (oldGroup != null && oldGroup.Nodes.Count == 0 && oldGroup is VisibilityNode emptyGroup)
            {
                this.Hide(emptyGroup);
            }

            // Detached groups are checked first because GetGroupNode sees only visible groups and
            // would create a second node for the same id.
            VisibilityNode groupNode = this.hiddenNodes.FirstOrDefault(n => n.Tag is DisciplineGroup g && g.Id == discipline.GroupId);
            if (groupNode != null)
            {
                this.hiddenNodes.Remove(groupNode);
                groupNode.Hidden = false;
                // Uses the same ascending-id insertion as GetGroupNode.
                int gi = 0;
                while (gi < this.rootNode.Nodes.Count && ((DisciplineGroup)this.rootNode.Nodes[gi].Tag).Id < discipline.GroupId) gi++;
                this.rootNode.Nodes.Insert(gi, groupNode);
            }
            else
            {
                groupNode = this.GetGroupNode(discipline);
            }

            // Places the node before the first sibling whose Code is not smaller under the current
            // culture. With codes A, C, D, code B goes to index 1. The loop also stops at the
            // first sibling without a Discipline tag.
            int index = 0;
            while (index < groupNode.Nodes.Count
                && groupNode.Nodes[index].Tag is Discipline other
                && string.Compare(other.Code, discipline.Code, StringComparison.CurrentCulture) < 0)
            {
                index++;
            }
            groupNode.Nodes.Insert(index, node);
            if (selected)
            {
                this.SelectedNode = node;
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Yields start first and then each subtree in order, lazily and recursively; the root
        /// itself is included.
        /// </summary>
        private IEnumerable<TreeNode> AllNodes(TreeNode start)
        {
            yield return start;
            foreach (TreeNode child in start.Nodes)
            {
                foreach (TreeNode n in this.AllNodes(child))
                {
                    yield return n;
                }
            }
        }
    }
}
