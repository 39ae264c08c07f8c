/*
 * Holds Excel number-format strings for euro amounts and percentages.
 */
using SpreadsheetLight;

namespace de.allalia.Libraries.OfficeExport.Excel
{
    public class FormatStyles
    {
        //Format-strings.
        public const string Currency = "#,##0.00 \\€";
        public const string Percentage = "0.00%";
    }
}
