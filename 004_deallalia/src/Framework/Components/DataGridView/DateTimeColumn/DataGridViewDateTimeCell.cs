using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.DateTimeColumn
{
	/// <summary>
	/// A date/time cell. PaintCell draws it with the given style, so subclasses can paint it in
	/// another colour without going through their own Paint again.
	/// </summary>
	public class DataGridViewDateTimeCell : Cell
	{
		public DataGridViewDateTimeCell()
		{
		}

		protected void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
		}
	}
}
