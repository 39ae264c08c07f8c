using System;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.DateTimeColumn
{
	/// <summary>
	/// A column whose cells are edited with an EditingPicker. With AllowNull the picker shows a
	/// check box, so the date can be cleared.
	/// </summary>
	public class TimePickerColumn : DataGridViewColumn
	{
		private bool allowNull = false;

		public bool AllowNull
		{
			get { return allowNull; }
			set { allowNull = value; }
		}

		public TimePickerColumn()
			: base(new Cell())
		{
		}

		protected TimePickerColumn(DataGridViewCell cellTemplate)
			: base(cellTemplate)
		{
		}

		public override object Clone()
		{
			TimePickerColumn col = (TimePickerColumn)base.Clone();
			col.AllowNull = allowNull;
			return col;
		}
	}
}
