using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A column of the classic DataGrid showing, instead of the value, the icon of the image list
	/// that DelegateGetIconIndexForRow names for the row, on the back colour of the row. Alignment
	/// places the icon. It cannot be edited.
	/// </summary>
	public class SuperClassIconColumn : DataGridTextBoxColumn
	{
		private readonly ImageList images;
		private readonly DelegateGetIconIndexForRow getIconIndex;
		private readonly delegateGetRowColor getRowColor;
		private readonly int column;

		public SuperClassIconColumn(ImageList images, DelegateGetIconIndexForRow getIconIndex, delegateGetRowColor getRowColor, int column)
		{
			this.images = images;
			this.getIconIndex = getIconIndex;
			this.getRowColor = getRowColor;
			this.column = column;
			ReadOnly = true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			// Icons are not edited.
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			using (Brush rowBrush = Utils.GetRowBrush(getRowColor, rowNum, column))
			{
				g.FillRectangle(rowBrush ?? backBrush, bounds);
			}
			if (images == null || getIconIndex == null)
				return;
			int index;
			try
			{
				index = getIconIndex(rowNum);
			}
			catch (Exception)
			{
				// Catch all to prevent render loops
				return;
			}
			if (index < 0 || index >= images.Images.Count)
				return;
			Image image = images.Images[index];
			int size = Math.Min(Math.Min(image.Width, bounds.Width), Math.Min(image.Height, bounds.Height));
			int x;
			switch (Alignment)
			{
				case HorizontalAlignment.Center:
					x = bounds.X + (bounds.Width - size) / 2;
					break;
				case HorizontalAlignment.Right:
					x = bounds.Right - size;
					break;
				default:
					x = bounds.X;
					break;
			}
			int y = bounds.Y + (bounds.Height - size) / 2;
			g.DrawImage(image, new Rectangle(x, y, size, size));
		}
	}
}
