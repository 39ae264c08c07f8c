using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A text column for team lists, where a team's row holds a value in the first column and its
	/// members' rows below leave it empty. Team rows are painted in the team colours, selected
	/// team rows in the team selection colours.
	/// </summary>
	public class TeamMarkedTextColumn : DataGridTextBoxColumn
	{
		public Color TeamBackColor { get; set; } = Color.LightSteelBlue;
		public Color TeamForeColor { get; set; } = Color.Black;
		public Color TeamSelectionBackColor { get; set; } = SystemColors.Highlight;
		public Color TeamSelectionForeColor { get; set; } = SystemColors.HighlightText;

		public TeamMarkedTextColumn()
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			if (!Utils.IsTeamRow(source, rowNum))
			{
				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
				return;
			}
			bool selected = DataGridTableStyle != null && DataGridTableStyle.DataGrid != null && DataGridTableStyle.DataGrid.IsSelected(rowNum);
			using (Brush back = new SolidBrush(selected ? TeamSelectionBackColor : TeamBackColor))
			using (Brush fore = new SolidBrush(selected ? TeamSelectionForeColor : TeamForeColor))
			{
				base.Paint(g, bounds, source, rowNum, back, fore, alignToRight);
			}
		}
	}
}
