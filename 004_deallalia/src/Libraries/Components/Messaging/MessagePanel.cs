using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Messaging
{
	/// <summary>
	/// Called when a message of a MessagePanel is clicked (doubleClick false) or double-clicked,
	/// with the row number the message refers to.
	/// </summary>
	public delegate void MessageTableListener(int row, bool doubleClick);

	/// <summary>
	/// A list of warnings and errors in a classic DataGrid. Each message has its type (0 warning,
	/// 1 error, also its image index) and the row of another table it refers to; clicking a message
	/// hands that row to TableListener.
	/// </summary>
	public class MessagePanel : Panel
	{
		public const string COLUMN_TYPE = "Typ";
		public const string COLUMN_MESSAGE = "Meldung";
		public const string COLUMN_ROW = "Zeile";

		private readonly System.Windows.Forms.DataGrid dgMessages;
		private readonly DataTable table;
		private MessageTableListener tableListener;

		public MessagePanel()
		{
			table = new DataTable("Messages");
			table.Columns.Add(COLUMN_TYPE, typeof(int));
			table.Columns.Add(COLUMN_MESSAGE, typeof(string));
			table.Columns.Add(COLUMN_ROW, typeof(int));

			dgMessages = new System.Windows.Forms.DataGrid
			{
				CaptionText = "Meldungen",
				Dock = DockStyle.Fill,
				Name = "dgMessages",
				ReadOnly = true,
				RowHeadersVisible = false,
				AllowNavigation = false
			};

			DataGridTableStyle style = new DataGridTableStyle
			{
				MappingName = table.TableName,
				ReadOnly = true,
				AllowSorting = false,
				RowHeadersVisible = false
			};
			style.GridColumnStyles.Add(new MessageIconColumn { MappingName = COLUMN_TYPE, HeaderText = "", Width = 22 });
			style.GridColumnStyles.Add(new DataGrid.UneditableTextBoxColumn { MappingName = COLUMN_MESSAGE, HeaderText = COLUMN_MESSAGE, Width = 600 });
			dgMessages.TableStyles.Add(style);
			dgMessages.DataSource = table;
			dgMessages.MouseUp += Messages_MouseUp;
			dgMessages.DoubleClick += Messages_DoubleClick;
			Controls.Add(dgMessages);
		}

		/// <summary>
		/// The grid showing the messages.
		/// </summary>
		public System.Windows.Forms.DataGrid DataGrid
		{
			get { return dgMessages; }
		}

		/// <summary>
		/// The messages: type, text and referred row.
		/// </summary>
		public DataTable Table
		{
			get { return table; }
		}

		public MessageTableListener TableListener
		{
			get { return tableListener; }
			set { tableListener = value; }
		}

		/// <summary>
		/// Adds a message of the given type (0 warning, 1 error) that refers to row.
		/// </summary>
		public void AddMessage(string message, int type, int row)
		{
			table.Rows.Add(type, message, row);
		}

		public void Clear()
		{
			table.Rows.Clear();
		}

		/// <summary>
		/// The type of the message in the given row, which is also its image index (0 warning,
		/// 1 error); -1 for no such message.
		/// </summary>
		public int GetImageIndexForRow(int row)
		{
			if (row < 0 || row >= table.Rows.Count || table.Rows[row][COLUMN_TYPE] == DBNull.Value)
				return -1;
			return (int)table.Rows[row][COLUMN_TYPE];
		}

		private void Messages_MouseUp(object sender, MouseEventArgs e)
		{
			System.Windows.Forms.DataGrid.HitTestInfo hit = dgMessages.HitTest(e.X, e.Y);
			if (hit.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
				Notify(hit.Row, false);
		}

		private void Messages_DoubleClick(object sender, EventArgs e)
		{
			Notify(dgMessages.CurrentRowIndex, true);
		}

		private void Notify(int messageRow, bool doubleClick)
		{
			if (tableListener == null || messageRow < 0 || messageRow >= table.Rows.Count)
				return;
			object row = table.Rows[messageRow][COLUMN_ROW];
			if (row != DBNull.Value)
				tableListener((int)row, doubleClick);
		}

		/// <summary>
		/// Shows the message type as the warning or error icon.
		/// </summary>
		private class MessageIconColumn : DataGrid.UneditableTextBoxColumn
		{
			protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
			{
				g.FillRectangle(backBrush, bounds);
				object value = rowNum < source.Count ? ((DataRowView)source.List[rowNum])[COLUMN_TYPE] : null;
				if (value == null || value == DBNull.Value)
					return;
				Icon icon = (int)value == 1 ? SystemIcons.Error : (int)value == 0 ? SystemIcons.Warning : null;
				if (icon == null)
					return;
				int size = Math.Min(16, Math.Min(bounds.Width, bounds.Height));
				g.DrawIcon(icon, new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size));
			}
		}
	}
}
