/*
 * Image-based grid column that uses a DataGridViewProgressCell as the template for each new cell.
 */
using System.Windows.Forms;

namespace de.allalia.Framework.Components.DataGridView.ProgressColumn
{
    public class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        public DataGridViewProgressColumn()
        {
            CellTemplate = new DataGridViewProgressCell();
        }
    }
}
