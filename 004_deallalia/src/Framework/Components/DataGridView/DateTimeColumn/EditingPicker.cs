/*
 * DateTimePicker used as a DataGridView editing control. The grid applies the cell style, which
 * sets font, calendar colors and the custom format. User changes mark the current cell dirty. The
 * grid then reads back the formatted text: the formatted date, or the style's NullValue when the
 * checkbox is cleared.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace de.allalia.Framework.Components.DataGridView.DateTimeColumn
{
	public class EditingPicker : DateTimePicker, IDataGridViewEditingControl
	{
		#region Fields 
	
		private DataGridViewCellStyle _style;
	
		private System.Windows.Forms.DataGridView _EditingControlDataGridView;
	
		private int _EditingControlRowIndex;
	
		private bool _EditingControlValueChanged;
	
		#endregion Fields 
	
		#region Constructors 
	
		public EditingPicker ()
		{
			// A custom format makes CustomFormat, taken from the cell style's Format, control the
			// displayed text.
			Format = DateTimePickerFormat.Custom;
		}
	
		#endregion Constructors 
	
		#region EditingPanel Members 
	
		public void ApplyCellStyleToEditingControl (DataGridViewCellStyle dataGridViewCellStyle)
		{
			// The style is kept because EditingControlFormattedValue reads its NullValue, so this
			// must run before that getter.
			_style = dataGridViewCellStyle;
			Font = _style.Font;
			CalendarForeColor = _style.ForeColor;
			CalendarMonthBackground = _style.BackColor;
			string format = _style.Format;
			CustomFormat = format;
		}
	
		public object EditingControlFormattedValue {
			get {
				// When unchecked, the style's NullValue text is returned instead of a date.
				if (this.Checked)
					return this.Value.ToString (CustomFormat);
				else
					return _style.NullValue.ToString ();
			}
			// Assignments are ignored; the shown date is set from the cell's Value in
			// Cell.InitializeEditingControl.
			set { }
		}
	
		public bool EditingControlWantsInputKey (Keys key, bool dataGridViewWantsInputKey)
		{
			// Modifier bits are masked off, so Shift+Left is treated as Left.
			Keys KeyCode = key & Keys.KeyCode;
			switch (KeyCode) {
				case Keys.PageUp :
				case Keys.Up :
				case Keys.Down :
				case Keys.Left :
				case Keys.Right :
				case Keys.Home :
				case Keys.End :
				case Keys.PageDown :
					// Navigation keys stay with the picker to move between date fields; every
					// other key goes to the grid, regardless of dataGridViewWantsInputKey.
					return true;
				default :
					return false;
			}
		}
	
		/// <summary>
		/// Signals the DataGridView that the value in the EditingPanel has changed. 
		/// </summary>
		protected override void OnValueChanged (EventArgs eventargs)
		{
			EditingControlValueChanged = true;
			// Needs EditingControlDataGridView to be assigned before the value changes; marking
			// the cell dirty lets the grid commit the edit.
			EditingControlDataGridView.NotifyCurrentCellDirty (true);
			base.OnValueChanged(eventargs);
		}
	
		public void PrepareEditingControlForEdit (bool selectAll)
		{
		}
	
		#endregion EditingPanel Members 
	
		#region IDataGridViewEditingControl Members 
	
		public System.Windows.Forms.DataGridView EditingControlDataGridView {
			get { return _EditingControlDataGridView; }
			set { _EditingControlDataGridView = value; }
		}
	
		public int EditingControlRowIndex {
			get { return _EditingControlRowIndex; }
			set { _EditingControlRowIndex = value; }
		}
	
		public bool EditingControlValueChanged {
			get { return _EditingControlValueChanged; }
			set { _EditingControlValueChanged = value; }
		}
	
		public Cursor EditingPanelCursor {
			get { return this.Cursor; }
		}
	
		public bool RepositionEditingControlOnValueChange {
			get { return false; }
		}
	
		public object GetEditingControlFormattedValue (DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}
	
		#endregion IDataGridViewEditingControl Members 
	}
}
