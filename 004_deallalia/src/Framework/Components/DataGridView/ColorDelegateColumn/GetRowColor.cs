using System.Drawing;

namespace de.allalia.Framework.Components.DataGridView.ColorDelegateColumn
{
    /// <summary>
    /// Returns the back colour of the cell in the given row and column.
    /// </summary>
    public delegate Color GetRowColor(int rowIndex, int columnIndex);
}
