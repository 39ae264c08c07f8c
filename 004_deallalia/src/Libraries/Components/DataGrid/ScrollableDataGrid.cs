using System;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A classic DataGrid that can be scrolled to a row from code and whose horizontal scroll bar
	/// can be switched off.
	/// </summary>
	public class ScrollableDataGrid : System.Windows.Forms.DataGrid
	{
		private bool showHorizontalScrollbar = true;

		public ScrollableDataGrid()
		{
		}

		/// <summary>
		/// Scrolls the grid so that the row is the first one shown (as far as the rows below allow).
		/// </summary>
		public void ScrollToRow(int row)
		{
			if (row < 0 || VertScrollBar == null)
				return;
			int max = Math.Max(VertScrollBar.Minimum, VertScrollBar.Maximum - VertScrollBar.LargeChange + 1);
			int value = Math.Max(VertScrollBar.Minimum, Math.Min(row, max));
			GridVScrolled(VertScrollBar, new ScrollEventArgs(ScrollEventType.ThumbPosition, value));
		}

		/// <summary>
		/// Shows or hides the horizontal scroll bar; hidden, it stays hidden after every layout.
		/// </summary>
		public void ShowHorizontalScrollbar(bool show)
		{
			showHorizontalScrollbar = show;
			if (HorizScrollBar != null && !show)
				HorizScrollBar.Visible = false;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (!showHorizontalScrollbar && HorizScrollBar != null)
				HorizScrollBar.Visible = false;
		}
	}
}
