using System.Drawing;

namespace de.allalia.Framework.Components.DataGridView.ColorColumn
{
    /// <summary>
    /// A cell that takes its back colour from another column; BackColor holds the colour last applied.
    /// </summary>
    public interface IColorColumnCell
    {
        Color BackColor { get; set; }
    }
}
