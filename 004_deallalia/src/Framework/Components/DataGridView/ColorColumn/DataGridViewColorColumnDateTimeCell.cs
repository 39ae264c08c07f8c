using System;
using System.Windows.Forms;
using System.Drawing;
using de.allalia.Framework.Components.DataGridView.DateTimeColumn;

namespace de.allalia.Framework.Components.DataGridView.ColorColumn
{
	/// <summary>
	/// Description of DataGridViewColorColumnDateTimeCell.
	/// </summary>
	public class DataGridViewColorColumnDateTimeCell : DataGridViewDateTimeCell, IColorColumnCell
	{
		/// <summary>
		/// The owning column and the colour column are cached on the first paint and reused
		/// afterwards.
		/// </summary>
		private DataGridViewColorColumnDateTimeColumn dataGridViewColorColumnDateTimeColumn;
		private DataGridViewColumn colorColumn;

		#region IColorColumn Members
		/// <summary>
		/// Backing field for background color
		/// </summary>
		Color backColor = Color.Empty;
		/// <summary>
		/// Collects the BackColor of the cell
		/// </summary>
		public Color BackColor {
			// Holds the last colour applied during paint. It stays Empty until then and is not
			// reset when a later value is empty or white.
			get { return backColor; }
			set { backColor = value;}
		}

		#endregion
		
		#region Construction

        public DataGridViewColorColumnDateTimeCell()
        {
			
		}
		#endregion

		#region Paint

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Is painting already done?
            bool paintingDone = false;
			try{
			    if (dataGridViewColorColumnDateTimeColumn == null) {
			        dataGridViewColorColumnDateTimeColumn = OwningColumn as DataGridViewColorColumnDateTimeColumn;
                }

                // We need the DataGridViewColorColumnColumn to obtain the name of the column which contains the background color
                if (dataGridViewColorColumnDateTimeColumn != null && rowIndex >= 0) {
                    string backgroundColumnName = dataGridViewColorColumnDateTimeColumn.BackgroundColorColumn;

                    // to shorten the search, we cache the mentioned background column
                    if (colorColumn == null) {
                        // The first column whose DataPropertyName matches wins. If none matches,
                        // colorColumn stays null and the search repeats on every paint.
                        foreach (DataGridViewColumn column in DataGridView.Columns) {
                            if (column.DataPropertyName == backgroundColumnName) {
                                colorColumn = column;
                                break;
                            }
                        }
                    }

                    if (colorColumn != null) {
                        // Obtain background color value from the mentioned column
                        object backgroundClr = DataGridView.Rows[rowIndex].Cells[colorColumn.Name].Value;

                        // The cast below throws unless the value is a boxed int. The catch
                        // swallows it and the finally block paints normally.
                        if (backgroundClr != null && Convert.IsDBNull(backgroundClr) == false)
                        {
                            // The value consists only of an integer
                            Color cellColor = Color.FromArgb((int)backgroundClr);

                            // ToArgb of Color.Empty is 0 and of White is -1 (0xFFFFFFFF). Both
                            // values fall back to default painting, while e.g. 0xFFFF0000 paints
                            // opaque red.
                            if (cellColor.ToArgb() != Color.Empty.ToArgb() &&
                                 cellColor.ToArgb() != Color.White.ToArgb())
                            {                               
                                // Transfer color to our cell
                                cellStyle.BackColor = Color.FromArgb((int)backgroundClr);
                                backColor = cellStyle.BackColor;
                                paintingDone = true;
                            }
                            else
                            {
                                paintingDone = false;
                            }
                        }
				}
			    }

                if (paintingDone) {
                    // With a colour applied, PaintCell draws the cell in place of base.Paint.
                    PaintCell(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			}
			}catch (Exception ){
				// Catch all to prevent render loops
			}
            finally
            {
                if (!paintingDone)
                {
                    // Runs when no colour was applied or when something threw before one was.
                    // paintingDone keeps the cell from being painted twice.
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                }
            }
		}
		#endregion
	}
}
