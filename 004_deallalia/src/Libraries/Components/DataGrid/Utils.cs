using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.DataGrid
{
	/// <summary>
	/// Helpers for the classic DataGrid: column widths, a read-only table style, finding a column
	/// style by name.
	/// </summary>
	public static class Utils
	{
		private const int CELL_PADDING = 8;

		/// <summary>
		/// Sets each visible column (width above 0) of the grid's table style to the width of its
		/// widest text, header included. Hidden columns stay hidden. With fillGrid the last
		/// visible column also takes up the room left in the grid.
		/// </summary>
		public static void ResizeColumnsToMinWidth(System.Windows.Forms.DataGrid grid, bool fillGrid)
		{
			CurrencyManager cm = GetCurrencyManager(grid);
			DataGridTableStyle style = GetTableStyle(grid, cm);
			if (style == null)
				return;

			PropertyDescriptorCollection properties = cm != null ? cm.GetItemProperties() : null;
			Font font = style.DataGrid != null ? style.DataGrid.Font : grid.Font;
			Font headerFont = grid.HeaderFont ?? font;
			int total = style.RowHeadersVisible ? style.RowHeaderWidth : 0;
			DataGridColumnStyle last = null;

			using (Graphics g = grid.CreateGraphics())
			{
				foreach (DataGridColumnStyle column in style.GridColumnStyles)
				{
					if (column.Width <= 0)
						continue;
					float width = g.MeasureString(column.HeaderText ?? "", headerFont).Width;
					PropertyDescriptor pd = column.PropertyDescriptor;
					if (pd == null && properties != null && !string.IsNullOrEmpty(column.MappingName))
						pd = properties.Find(column.MappingName, true);
					if (pd != null && cm != null)
					{
						for (int i = 0; i < cm.Count; i++)
						{
							object value = pd.GetValue(cm.List[i]);
							string text = value == null || Convert.IsDBNull(value) ? column.NullText : value.ToString();
							width = Math.Max(width, g.MeasureString(text ?? "", font).Width);
						}
					}
					column.Width = (int)Math.Ceiling(width) + CELL_PADDING;
					total += column.Width;
					last = column;
				}
			}

			if (fillGrid && last != null)
			{
				int room = grid.ClientSize.Width - total - SystemInformation.VerticalScrollBarWidth - 4;
				if (room > 0)
					last.Width += room;
			}
		}

		/// <summary>
		/// Gives the grid a read-only table style for its bound list: one UneditableTextBoxColumn
		/// per data column, headed by the column's name. It replaces a style for the same list.
		/// </summary>
		public static void SetUneditableTableStyle(System.Windows.Forms.DataGrid grid)
		{
			CurrencyManager cm = GetCurrencyManager(grid);
			if (cm == null)
				return;
			DataGridTableStyle style = new DataGridTableStyle
			{
				MappingName = GetListName(cm),
				ReadOnly = true
			};
			foreach (PropertyDescriptor pd in cm.GetItemProperties())
			{
				style.GridColumnStyles.Add(new UneditableTextBoxColumn
				{
					MappingName = pd.Name,
					HeaderText = pd.Name
				});
			}
			// A style for the same list is replaced.
			if (grid.TableStyles.Contains(style.MappingName))
				grid.TableStyles.Remove(grid.TableStyles[style.MappingName]);
			grid.TableStyles.Add(style);
		}

		/// <summary>
		/// The column style mapped to the data column name, or null when there is none.
		/// </summary>
		public static DataGridColumnStyle GetColumnStyle(GridColumnStylesCollection styles, string name, bool caseSensitive)
		{
			StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			foreach (DataGridColumnStyle style in styles)
			{
				if (string.Equals(style.MappingName, name, comparison))
					return style;
			}
			return null;
		}

		/// <summary>
		/// A brush of the colour the delegate gives for the cell, or null without a delegate or when
		/// it fails.
		/// </summary>
		internal static Brush GetRowBrush(delegateGetRowColor getRowColor, int row, int column)
		{
			if (getRowColor == null)
				return null;
			try
			{
				return new SolidBrush(getRowColor(row, column));
			}
			catch (Exception)
			{
				// Catch all to prevent render loops
				return null;
			}
		}

		/// <summary>
		/// In team lists a team's row holds a value in the first column; its members' rows leave
		/// it empty.
		/// </summary>
		internal static bool IsTeamRow(CurrencyManager source, int rowNum)
		{
			if (source == null || rowNum < 0 || rowNum >= source.Count)
				return false;
			DataRowView drv = source.List[rowNum] as DataRowView;
			if (drv == null || drv.Row.Table.Columns.Count == 0)
				return false;
			object value = drv[0];
			return value != null && !Convert.IsDBNull(value) && value.ToString().Length > 0;
		}

		private static CurrencyManager GetCurrencyManager(System.Windows.Forms.DataGrid grid)
		{
			if (grid == null || grid.DataSource == null || grid.BindingContext == null)
				return null;
			return grid.BindingContext[grid.DataSource, grid.DataMember] as CurrencyManager;
		}

		private static string GetListName(CurrencyManager cm)
		{
			ITypedList typed = cm.List as ITypedList;
			return typed != null ? typed.GetListName(null) : "";
		}

		private static DataGridTableStyle GetTableStyle(System.Windows.Forms.DataGrid grid, CurrencyManager cm)
		{
			if (grid.TableStyles.Count == 0)
				return null;
			if (cm != null)
			{
				string name = GetListName(cm);
				if (grid.TableStyles.Contains(name))
					return grid.TableStyles[name];
			}
			return grid.TableStyles.Count == 1 ? grid.TableStyles[0] : null;
		}
	}
}
