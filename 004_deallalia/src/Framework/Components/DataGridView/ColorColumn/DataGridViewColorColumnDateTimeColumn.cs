using System;
using System.ComponentModel;
using System.Windows.Forms;
using de.allalia.Framework.Components.DataGridView.DateTimeColumn;

namespace de.allalia.Framework.Components.DataGridView.ColorColumn
{
    /// <summary>
    /// A date/time column whose cells take their back colour from the same row's value in the
    /// column named by BackgroundColorColumn.
    /// </summary>
    public class DataGridViewColorColumnDateTimeColumn : DataGridViewDateTimeColumn
    {
		#region Properties
		
		/// <summary>
		/// Matched against each column's DataPropertyName, not its Name.
		/// </summary>
		string colunName = "BOO_COLOR";
		/// <summary>
		/// Stores the column name which contains the background color
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies the column holding the background color")]
		[DefaultValue(typeof(string), "BOO_COLOR")]
		public string BackgroundColorColumn {
			get { return colunName; }
			// Cells look this name up once and keep the column they find. A later change is not
			// seen by cells that already found a match.
			set{ colunName = value;}
		}

		#endregion
		
		#region Construction

        public DataGridViewColorColumnDateTimeColumn()
            : base(new DataGridViewColorColumnDateTimeCell())
        {			
		}
		#endregion

		#region Cell property handling

		/// <summary>
		/// Gets or sets the cell template that is used to create new cells in the column.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Windows.Forms.DataGridViewCell"/> to clone to create cells in the column.
		/// </returns>
		/// <exception cref="T:System.InvalidCastException">The value specified for a set operation is not a <see cref="T:de.allalia.Framework.Components.DataGridView.ColorColumn.DataGridViewColorColumnDateTimeCell"/>.</exception>
		public override DataGridViewCell CellTemplate {
			get
			{
				return base.CellTemplate;
			}
			set {
				// Null passes. Otherwise the type must be one DataGridViewColorColumnDateTimeCell
				// is assignable to, or InvalidCastException is thrown.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewColorColumnDateTimeCell)))
				{
					throw new InvalidCastException("CellTemplate must inherit from DataGridViewColorColumnDateTimeCell, " + value.GetType().Name + " is invalid!");
				}
				base.CellTemplate = value;				
			}
		}
		#endregion


    }
}
