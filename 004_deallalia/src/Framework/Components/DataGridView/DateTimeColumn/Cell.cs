/*
 * Text box cell for DateTime values that edits through an EditingPicker control.
 */
using System;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.DateTimeColumn
{
	public class Cell : DataGridViewTextBoxCell
	{
		public override void InitializeEditingControl (int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl (rowIndex, initialFormattedValue, dataGridViewCellStyle);
			// The cast holds because EditType returns EditingPicker, so the grid's editing control
			// is of that type.
			EditingPicker ctl = (EditingPicker)DataGridView.EditingControl;
			
			TimePickerColumn col = OwningColumn as TimePickerColumn;
			if (col != null) {
				// Only a TimePickerColumn with AllowNull shows the picker's checkbox, and it
				// starts checked.
				if (col.AllowNull) {
					ctl.ShowCheckBox = true;
					ctl.Checked = true;
				}
			}
			// An empty or DBNull value opens the editor at the current date and time; any other
			// value must be a DateTime or the cast throws.
			if (Value == null || Convert.IsDBNull (Value)) {
				ctl.Value = DateTime.Now;
			} else {
				ctl.Value = ((DateTime)Value);
			}
		}
		
		// Override the EditType property to specify a custom editing control 
		// for DateTime cells.
		public override Type EditType {
			get { return typeof (EditingPicker); }
		}
		
		public override Type ValueType {
			get { 
				return typeof (DateTime);  
			}
		}
	}
}
