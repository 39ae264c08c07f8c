using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A text column of the classic DataGrid whose cells take their back colour from a
	/// delegateGetRowColor, asked with the row and the column number given here.
	/// </summary>
	public class SuperClassTextColumn : DataGridTextBoxColumn
	{
		private readonly delegateGetRowColor getRowColor;
		private readonly int column;

		public SuperClassTextColumn(delegateGetRowColor getRowColor, int column)
		{
			this.getRowColor = getRowColor;
			this.column = column;
		}

		/// <summary>
		/// A width below 0 keeps the default width.
		/// </summary>
		public SuperClassTextColumn(delegateGetRowColor getRowColor, int column, int width, string mappingName, string headerText, string nullText, HorizontalAlignment alignment)
			: this(getRowColor, column)
		{
			MappingName = mappingName;
			HeaderText = headerText;
			NullText = nullText;
			Alignment = alignment;
			if (width >= 0)
				Width = width;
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
