using System.Drawing;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.elements
{
    /// <summary>
    /// SfDataGrid mit abwechselnd eingefärbten Datenzeilen (AlternateBackgroudColor).
    /// </summary>
    public class CsSfDataGrid : SfDataGrid
    {
        /// <summary> Farbe jeder zweiten Datenzeile </summary>
        public static readonly Color AlternateColor = Color.FromArgb(240, 245, 255);

        public CsSfDataGrid()
        {
            this.QueryRowStyle += this.AlternateRow_QueryRowStyle;
        }

        /// <summary> true: jede zweite Datenzeile wird mit AlternateColor hinterlegt </summary>
        public bool AlternateBackgroudColor { get; set; }

        private void AlternateRow_QueryRowStyle(object sender, QueryRowStyleEventArgs e)
        {
            if (this.AlternateBackgroudColor && e.RowType == RowType.DefaultRow && e.RowIndex % 2 == 0)
            {
                e.Style.BackColor = AlternateColor;
            }
        }
    }
}
