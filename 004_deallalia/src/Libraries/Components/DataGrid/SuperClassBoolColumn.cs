using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A check box column of the classic DataGrid whose cells take their back colour from a
	/// delegateGetRowColor.
	/// </summary>
	public class SuperClassBoolColumn : DataGridBoolColumn
	{
		private readonly delegateGetRowColor getRowColor;
		private readonly int column;

		public SuperClassBoolColumn(delegateGetRowColor getRowColor, int column)
		{
			this.getRowColor = getRowColor;
			this.column = column;
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			using (Brush rowBrush = Utils.GetRowBrush(getRowColor, rowNum, column))
			{
				base.Paint(g, bounds, source, rowNum, rowBrush ?? backBrush, foreBrush, alignToRight);
			}
		}
	}
}
