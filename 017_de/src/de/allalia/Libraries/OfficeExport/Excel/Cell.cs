using SpreadsheetLight;

namespace de.allalia.Libraries.OfficeExport.Excel
{
    /// <summary>
    /// Eine einzelne Zelle
    /// </summary>
    public class Cell : Range
    {
        /// <summary>
        /// Konstruktor, falls die Methode außerhalb der Klasse Worksheet verwendet werden soll.
        /// </summary>
        public Cell(SLDocument document, int row, int column) : base(document, row, column, row, column)
        {
        }
    }
}
