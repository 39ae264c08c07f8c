using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// Creates editable text columns for the classic DataGrid.
	/// </summary>
	public static class TextBoxColumnHelper
	{
		/// <summary>
		/// An editable text column for the data column mappingName, headed by the same name,
		/// showing nullText for empty values.
		/// </summary>
		public static DataGridTextBoxColumn Get(string mappingName, string nullText, int width)
		{
			return new DataGridTextBoxColumn
			{
				MappingName = mappingName,
				HeaderText = mappingName,
				NullText = nullText,
				Width = width
			};
		}
	}
}
