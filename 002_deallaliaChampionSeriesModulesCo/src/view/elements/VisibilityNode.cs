using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.elements
{
    /// <summary>
    /// Knoten der DisciplineTreeView. Ein TreeView kann Knoten nicht ausblenden; ein
    /// ausgeblendeter Knoten (Hidden) wird deshalb aus dem Baum genommen und von der
    /// DisciplineTreeView vorgehalten.
    /// </summary>
    public class VisibilityNode : TreeNode
    {
        public VisibilityNode(string text, object tag) : base(text)
        {
            this.Tag = tag;
        }

        /// <summary> true, solange der Knoten ausgeblendet ist </summary>
        public bool Hidden { get; set; }
    }
}
