/*
 * Paints an int cell value as a horizontal bar with its percentage centred on it, on top of the
 * image cell's background and border. GetFormattedValue gives the base class a blank bitmap and
 * Paint leaves out the content foreground, so the image cell never draws an image of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.ProgressColumn
{
    /// <summary>
    /// Shows its value (0 to 100) as a progress bar with the percentage written on it.
    /// </summary>
    public class DataGridViewProgressCell : DataGridViewImageCell
    {
        public DataGridViewProgressCell()
        {
            ValueType = typeof(int);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The bar is painted in Paint; the image cell gets an empty image to show.
            return new Bitmap(1, 1);
        }

        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int progress = 0;
            // Null, DBNull and values that do not convert to int show as 0%; out of range values
            // are clamped, so 150 shows 100% and -5 shows 0%.
            if (value != null && !Convert.IsDBNull(value))
            {
                try { progress = Convert.ToInt32(value); }
                catch (Exception) { progress = 0; }
            }
            progress = Math.Max(0, Math.Min(100, progress));

            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            // The bar sits 2 pixels inside the cell; a cell 4 pixels wide or narrower has no room
            // and gets no bar.
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 4, cellBounds.Height - 4);
            if (bar.Width <= 0 || bar.Height <= 0)
                return;
            // Example: a bar 96 pixels wide at 37% fills 35 pixels, since 35.52 is cut off.
            int width = (int)(bar.Width * (progress / 100.0));
            using (Brush back = new SolidBrush(cellStyle.BackColor))
                g.FillRectangle(back, bar);
            if (width > 0)
                g.FillRectangle(Brushes.LightGreen, bar.X, bar.Y, width, bar.Height);
            // Taking one off width and height keeps the outline inside the bar.
            g.DrawRectangle(Pens.DarkGray, bar.X, bar.Y, bar.Width - 1, bar.Height - 1);
            string text = progress + "%";
            using (Brush fore = new SolidBrush(cellStyle.ForeColor))
            {
                SizeF size = g.MeasureString(text, cellStyle.Font);
                g.DrawString(text, cellStyle.Font, fore, bar.X + (bar.Width - size.Width) / 2, bar.Y + (bar.Height - size.Height) / 2);
            }
        }
    }
}
