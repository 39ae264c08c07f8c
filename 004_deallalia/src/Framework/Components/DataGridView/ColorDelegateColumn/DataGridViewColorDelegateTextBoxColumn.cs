using System;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.ColorDelegateColumn
{
    /// <summary>
    /// A text column whose cells ask RowColorHandler for their back colour. While the handler is
    /// null, cells keep their normal colours.
    /// </summary>
    public class DataGridViewColorDelegateTextBoxColumn: DataGridViewTextBoxColumn
    {
        #region Properties

        /// <summary>
        /// Contains the handler to get row colors
        /// </summary>
        public GetRowColor RowColorHandler { get; set; }
        
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the DataGridViewColorDelegateTextBoxColumn class.
        /// </summary>
        public DataGridViewColorDelegateTextBoxColumn()
            : base()
        {
            // Assigned through the overridden setter, so it passes the type check.
            CellTemplate = new DataGridViewColorDelegateTextBoxCell();
        }

        #endregion

        /// <summary>
        /// Gets or sets the cell template that is used to create new cells in the column.        
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.DataGridViewCell"/> to clone to create cells in the column.
        /// </returns>
        /// <exception cref="T:System.InvalidCastException">The value specified for a set operation is not a <see cref="T:de.allalia.Framework.Components.DataGridView.ColorDelegateColumn.DataGridViewColorDelegateTextBoxCell"/>.</exception>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null passes. Otherwise the template's type must be one that
                // DataGridViewColorDelegateTextBoxCell is assignable to, or InvalidCastException
                // is thrown.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(DataGridViewColorDelegateTextBoxCell)))
                {
                    throw new InvalidCastException("CellTemplate must inherit from DataGridViewColorDelegateTextBoxCell, " + value.GetType().Name + " is invalid!");
                }

                base.CellTemplate = value;
            }
        }
    }
}
