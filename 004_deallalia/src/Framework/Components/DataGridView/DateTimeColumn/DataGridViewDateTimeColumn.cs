using System;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.DateTimeColumn
{
	/// <summary>
	/// A date/time column of DataGridViewDateTimeCells, edited with an EditingPicker.
	/// </summary>
	public class DataGridViewDateTimeColumn : TimePickerColumn
	{
		public DataGridViewDateTimeColumn()
			: this(new DataGridViewDateTimeCell())
		{
		}

		public DataGridViewDateTimeColumn(DataGridViewCell cellTemplate)
			: base(cellTemplate)
		{
		}
	}
}
