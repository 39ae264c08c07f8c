/*
 * Paints a text box cell whose background comes from an integer ARGB value held in another column
 * of the same row. The owning DataGridViewColorColumnTextBoxColumn names that column through
 * BackgroundColorColumn. Paint finds the grid column whose DataPropertyName matches and reads this
 * row's value. It writes that value into the passed cell style, records it in BackColor, and then
 * always hands off to the base painter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace de.allalia.Framework.Components.DataGridView.ColorColumn
{
    public class DataGridViewColorColumnTextBoxCell: DataGridViewTextBoxCell, IColorColumnCell
    {
        private DataGridViewColorColumnTextBoxColumn dataGridViewColorColumnTextBoxColumn;
        /// <summary>
        /// Grid column holding the color, cached per cell instance once found; while no column
        /// matches, every paint repeats the search over all columns.
        /// </summary>
        private DataGridViewColumn colorColumn;

        #region IColorColumn Members

        /// <summary>
        /// Backing field for background color
        /// </summary>
        Color backColor = Color.Empty;

        /// <summary>
        /// Collects the BackColor of the cell
        /// </summary>
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        #endregion

        #region Construction

        public DataGridViewColorColumnTextBoxCell()
            : base()
        {
		}

        #endregion

        #region Paint

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Any exception in the lookup is swallowed, including an InvalidCastException when the
            // stored value is not a boxed int, so the finally block still paints the cell with its
            // unchanged style.
            try
            {
                if (dataGridViewColorColumnTextBoxColumn == null) {
                    dataGridViewColorColumnTextBoxColumn = OwningColumn as DataGridViewColorColumnTextBoxColumn;
                }

                // We need the DataGridViewColorColumnColumn to obtain the name of the column which contains the background color
                if (dataGridViewColorColumnTextBoxColumn != null && rowIndex >= 0)
                {
                    string backgroundColumnName = dataGridViewColorColumnTextBoxColumn.BackgroundColorColumn;

                    // to shorten the search, we cache the mentioned background column
                    if (colorColumn == null)
                    {
                        foreach (DataGridViewColumn column in DataGridView.Columns)
                        {
                            // Matching is by DataPropertyName, the bound data field, while the row
                            // lookup below indexes Cells by the column's Name.
                            if (column.DataPropertyName == backgroundColumnName)
                            {
                                colorColumn = column;
                                break;
                            }
                        }
                    }

                    if (colorColumn != null)
                    {
                        // Obtain background color value from the mentioned column
                        object backgroundClr = DataGridView.Rows[rowIndex].Cells[colorColumn.Name].Value;

                        // A value of -1 is rejected before conversion. The cast needs a boxed
                        // Int32, so a long or string value throws here.
                        if (backgroundClr != null && Convert.IsDBNull(backgroundClr) == false && ((int)backgroundClr) != -1)
                        {
                            // The value consists only of an integer
                            Color cellColor = Color.FromArgb((int)backgroundClr);

                            // Color.Empty.ToArgb() is 0, so a stored 0 or opaque white leaves the
                            // style's own back color; for example -65536 becomes opaque red and is
                            // applied.
                            if (cellColor.ToArgb() != Color.Empty.ToArgb() &&
                                 cellColor.ToArgb() != Color.White.ToArgb())
                            {                                
                                // Transfer color to our cell
                                cellStyle.BackColor = Color.FromArgb((int)backgroundClr);
                                // BackColor keeps the last applied color and is not reset when a
                                // later paint skips the value.
                                backColor = cellStyle.BackColor;
                            }                            
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Catch all to prevent render loops
            }
            finally
            {
                // Runs in finally so the cell is painted on every path, with the altered cellStyle
                // when a color was applied.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }

        #endregion
    }
}
