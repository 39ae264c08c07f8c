using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGridView
{
	/// <summary>
	/// A grid whose rows are put in order by hand: MoveRow, MoveRowUp and MoveRowDown move a row,
	/// and with DragMode a row can be dragged to its new place, after which AfterDrag is raised.
	/// The moved row stays selected.
	/// </summary>
	public class SortingDataGridView : System.Windows.Forms.DataGridView
	{
		private bool dragMode = true;
		private int dragRowIndex = -1;
		private Rectangle dragBox = Rectangle.Empty;

		/// <summary>
		/// Raised after a row was dropped at its new place.
		/// </summary>
		[Category("Action")]
		public event EventHandler AfterDrag;

		[DefaultValue(true)]
		[Description("Specifies whether rows can be moved by drag'n'drop.")]
		[Category("Action")]
		public bool DragMode
		{
			get { return dragMode; }
			set
			{
				dragMode = value;
				AllowDrop = value;
			}
		}

		public SortingDataGridView()
		{
			AllowDrop = dragMode;
		}

		/// <summary>
		/// Moves the row at index from to index to; the rows between move up or down by one.
		/// </summary>
		public void MoveRow(int from, int to)
		{
			if (from == to || from < 0 || to < 0 || from >= Rows.Count || to >= Rows.Count)
				return;
			DataGridViewRow row = Rows[from];
			if (row.IsNewRow || Rows[to].IsNewRow)
				return;
			Rows.RemoveAt(from);
			Rows.Insert(to, row);
			ClearSelection();
			row.Selected = true;
			if (row.Cells.Count > 0)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					if (cell.Visible)
					{
						CurrentCell = cell;
						break;
					}
				}
			}
		}

		public void MoveRowUp(DataGridViewRow row)
		{
			MoveRow(row.Index, row.Index - 1);
		}

		public void MoveRowDown(DataGridViewRow row)
		{
			MoveRow(row.Index, row.Index + 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragRowIndex = -1;
			dragBox = Rectangle.Empty;
			if (dragMode && e.Button == MouseButtons.Left)
			{
				HitTestInfo hit = HitTest(e.X, e.Y);
				if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0)
				{
					dragRowIndex = hit.RowIndex;
					Size dragSize = SystemInformation.DragSize;
					dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The drag starts once the mouse left the small box around the point it was pressed.
			if (dragMode && dragRowIndex >= 0 && (e.Button & MouseButtons.Left) == MouseButtons.Left
				&& dragBox != Rectangle.Empty && !dragBox.Contains(e.X, e.Y))
			{
				DoDragDrop(Rows[dragRowIndex], DragDropEffects.Move);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragRowIndex = -1;
			dragBox = Rectangle.Empty;
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			drgevent.Effect = dragMode && dragRowIndex >= 0 ? DragDropEffects.Move : DragDropEffects.None;
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			if (!dragMode || dragRowIndex < 0)
				return;
			Point client = PointToClient(new Point(drgevent.X, drgevent.Y));
			int target = HitTest(client.X, client.Y).RowIndex;
			int from = dragRowIndex;
			dragRowIndex = -1;
			dragBox = Rectangle.Empty;
			if (target < 0 || target == from)
				return;
			MoveRow(from, target);
			if (AfterDrag != null)
				AfterDrag(this, EventArgs.Empty);
		}
	}
}
