using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// A classic DataGrid whose column headers do not sort the rows. SelectedRows holds the row
	/// numbers that subclasses mark as selected themselves.
	/// </summary>
	public class UnsortableDataGrid : System.Windows.Forms.DataGrid
	{
		private readonly List<int> selectedRows = new List<int>();

		public List<int> SelectedRows
		{
			get { return selectedRows; }
		}

		public UnsortableDataGrid()
		{
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A click on a column header would sort; it is swallowed here.
			HitTestInfo hit = HitTest(e.X, e.Y);
			if (hit.Type == HitTestType.ColumnHeader)
				return;
			base.OnMouseDown(e);
		}
	}
}
