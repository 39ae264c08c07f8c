using System.Linq;
using System.Windows.Forms;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.elements
{
    /// <summary> Wo die FilterIconSfDataGrid das Filtersymbol zeigt </summary>
    public enum FilterIconColumns
    {
        /// <summary> im Zeilenkopf (linke obere Ecke) der Tabelle </summary>
        RowHeader
    }

    /// <summary>
    /// SfDataGrid des Startplans mit Filterzeile: solange eine Spalte gefiltert ist, zeigt sie
    /// ein Filtersymbol an der Stelle, die FilterIconColumn angibt. Kontextmenü
    /// (RecordContextMenu) und Auswahl (SelectedItem) kommen vom SfDataGrid.
    /// </summary>
    public class FilterIconSfDataGrid : SfDataGrid
    {
        /// <summary> Das Filtersymbol </summary>
        public const string FILTER_ICON = "\u25BC";

        public FilterIconSfDataGrid()
        {
            this.FilterChanged += this.FilterIcon_FilterChanged;
        }

        public FilterIconColumns FilterIconColumn { get; set; } = FilterIconColumns.RowHeader;

        /// <summary> true, solange mindestens eine Spalte eine Filterbedingung mit Wert hat </summary>
        public bool IsFiltered
        {
            get { return this.Columns.Any(c => c.FilterPredicates.Any(p => p.FilterValue != null)); }
        }

        private void FilterIcon_FilterChanged(object sender, FilterChangedEventArgs e)
        {
            DataGridView view = this.Controls.OfType<DataGridView>().FirstOrDefault();
            if (view != null && this.FilterIconColumn == FilterIconColumns.RowHeader)
            {
                view.TopLeftHeaderCell.Value = this.IsFiltered ? FILTER_ICON : null;
            }
        }
    }
}
