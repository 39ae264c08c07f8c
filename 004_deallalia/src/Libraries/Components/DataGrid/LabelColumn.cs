using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A column of the classic DataGrid that shows its value like a label: read only and never
	/// edited.
	/// </summary>
	public class LabelColumn : UneditableTextBoxColumn
	{
		public LabelColumn()
		{
		}

		/// <summary>
		/// A label column for the data column mappingName, headed by the same name; width 0 hides
		/// it.
		/// </summary>
		public static LabelColumn Get(string mappingName, int width)
		{
			return new LabelColumn
			{
				MappingName = mappingName,
				HeaderText = mappingName,
				Width = width
			};
		}
	}
}
