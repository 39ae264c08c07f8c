using System.Drawing;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// Returns the back colour of the cell in the given row (of the bound list) and column.
	/// </summary>
	public delegate Color delegateGetRowColor(int row, int column);

	/// <summary>
	/// Returns the index in the column's image list of the icon shown in the given row.
	/// </summary>
	public delegate int DelegateGetIconIndexForRow(int row);
}
