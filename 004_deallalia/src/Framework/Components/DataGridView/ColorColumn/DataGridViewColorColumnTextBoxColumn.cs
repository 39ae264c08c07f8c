using System;
using System.ComponentModel;
using System.Windows.Forms;
using de.allalia.Framework.Components.DataGridView.DateTimeColumn;

namespace de.allalia.Framework.Components.DataGridView.ColorColumn
{
    /// <summary>
    /// A text column whose cells colour themselves from the same row's value in the column named by
    /// BackgroundColorColumn.
    /// </summary>
    public class DataGridViewColorColumnTextBoxColumn: DataGridViewTextBoxColumn
    {
		#region Properties
		
		/// <summary>
		/// Matched against DataPropertyName. Cells keep the first column found, so later changes
		/// miss cells that already matched.
		/// </summary>
		string columnName = "BOO_COLOR";
		/// <summary>
		/// Stores the column name which contains the background color
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies the column holding the background color")]
		[DefaultValue(typeof(string), "BOO_COLOR")]
		public string BackgroundColorColumn {
			get { return columnName; }
			set{ columnName = value;}
		}
		#endregion
		
		#region Construction

        public DataGridViewColorColumnTextBoxColumn()
            : base()
        {
			// Assigned through the overridden setter, so it passes the type check.
			CellTemplate = new DataGridViewColorColumnTextBoxCell();
		}
		#endregion

		#region Cell property handling

		/// <summary>
		/// Gets or sets the cell template that is used to create new cells in the column.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Windows.Forms.DataGridViewCell"/> to clone to create cells in the column.
		/// </returns>
		/// <exception cref="T:System.InvalidCastException">The value specified for a set operation is not a <see cref="T:de.allalia.Framework.Components.DataGridView.ColorColumn.DataGridViewColorColumnTextBoxCell"/>.</exception>
		public override DataGridViewCell CellTemplate {
			get
			{
				return base.CellTemplate;
			}
			set {
				// Null passes. Otherwise the type must be one DataGridViewColorColumnTextBoxCell
				// is assignable to, or InvalidCastException is thrown.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewColorColumnTextBoxCell)))
				{
					throw new InvalidCastException("CellTemplate must inherit from DataGridViewColorColumnTextBoxCell, " + value.GetType().Name + " is invalid!");
				}
				base.CellTemplate = value;
			}
		}
		#endregion
    }
}
