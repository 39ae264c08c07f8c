using Syncfusion.WinForms.DataGrid;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.elements
{
    /// <summary> Wo die FilterIconSfDataGrid das Filtersymbol zeigt </summary>
    public enum FilterIconColumns
    {
        /// <summary> im Zeilenkopf der Filterzeile </summary>
        RowHeader
    }

    /// <summary>
    /// SfDataGrid des Startplans mit Filterzeile; FilterIconColumn gibt an, wo das Filtersymbol
    /// steht. Kontextmenü (RecordContextMenu) und Auswahl (SelectedItem) kommen vom SfDataGrid.
    /// </summary>
    public class FilterIconSfDataGrid : SfDataGrid
    {
        public FilterIconColumns FilterIconColumn { get; set; } = FilterIconColumns.RowHeader;
    }
}
