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

		/// <summary>
		/// The current row; -1 for an empty list as on .NET (Mono's DataGrid answers its current
		/// cell's row, 0, there).
		/// </summary>
		public new int CurrentRowIndex
		{
			get { return ListManager == null || ListManager.Count == 0 ? -1 : base.CurrentRowIndex; }
			set { base.CurrentRowIndex = value; }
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
