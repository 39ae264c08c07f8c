using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A text column of the classic DataGrid that never opens its text box, so a click only
	/// selects the row.
	/// </summary>
	public class UneditableTextBoxColumn : DataGridTextBoxColumn
	{
		public UneditableTextBoxColumn()
		{
			ReadOnly = true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			// No editing: the text box is never shown.
		}
	}
}
