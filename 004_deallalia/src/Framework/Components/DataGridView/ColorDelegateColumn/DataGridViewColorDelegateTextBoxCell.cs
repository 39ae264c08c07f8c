/*
 * Paints a text box cell whose background color is supplied per cell by a handler on its owning
 * DataGridViewColorDelegateTextBoxColumn. Before base painting, the handler is called with the row
 * and column index, and its result overrides the style's back color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.ColorDelegateColumn
{
    public class DataGridViewColorDelegateTextBoxCell: DataGridViewTextBoxCell
    {
        /// <summary>
        /// Creates a new DataGridViewColorDelegateTextBoxCell
        /// </summary>
        public DataGridViewColorDelegateTextBoxCell()
            : base()
        {

        }

        protected override void Paint(System.Drawing.Graphics graphics,
                                       System.Drawing.Rectangle clipBounds,
                                       System.Drawing.Rectangle cellBounds,
                                       int rowIndex,
                                       DataGridViewElementStates cellState,
                                       object value,
                                       object formattedValue,
                                       string errorText,
                                       DataGridViewCellStyle cellStyle,
                                       DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                       DataGridViewPaintParts paintParts)
        {
            // Exceptions thrown by the handler are swallowed, so the cell still paints with the
            // style it was given.
            try
            {
                if (OwningColumn != null)
                {
                    DataGridViewColorDelegateTextBoxColumn column = OwningColumn as DataGridViewColorDelegateTextBoxColumn;
                    if (column != null)
                    {
                        if (column.RowColorHandler != null)
                        {
                            // The handler receives rowIndex and this cell's ColumnIndex; whatever
                            // Color it returns, including Color.Empty, replaces the style's back
                            // color.
                            cellStyle.BackColor = column.RowColorHandler(rowIndex, ColumnIndex);
                        }
                    } 
                }
            }
            catch (Exception)
            {
                // Catch all to prevent render loops
            }

            // Called outside the try, so painting happens whether or not a handler exists or
            // succeeds.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

    }
}
