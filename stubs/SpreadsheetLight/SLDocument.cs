// Stand-in for SpreadsheetLight: SLDocument, a workbook of worksheets kept in memory (cell values,
// styles, row heights, column widths, merged cells, hidden rows, page breaks) and written to a
// real .xlsx file through DocumentFormat.OpenXml; an existing .xlsx is read with its cell values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SpreadsheetLight
{
    public class SLDocument : IDisposable
    {
        /// <summary>Name SpreadsheetLight gives the first sheet of a new workbook.</summary>
        internal const string DefaultSheetName = "Sheet1";

        internal readonly List<SLSheet> Sheets = new List<SLSheet>();
        private SLSheet current;
        private string fileName;

        /// <summary>A new workbook with one empty sheet.</summary>
        public SLDocument()
        {
            current = new SLSheet(DefaultSheetName);
            Sheets.Add(current);
        }

        /// <summary>Opens the given .xlsx file; its first sheet is selected.</summary>
        public SLDocument(string fileName)
        {
            this.fileName = fileName;
            XlsxFile.Read(fileName, this);
            current = Sheets[0];
        }

        public string GetCurrentWorksheetName() => current.Name;

        /// <summary>Selects the sheet of that name; false when there is none.</summary>
        public bool SelectWorksheet(string sheetName)
        {
            SLSheet sheet = FindSheet(sheetName);
            if (sheet == null) return false;
            current = sheet;
            return true;
        }

        /// <summary>Adds an empty sheet and selects it; false when the name is taken.</summary>
        public bool AddWorksheet(string sheetName)
        {
            if (FindSheet(sheetName) != null) return false;
            current = new SLSheet(sheetName);
            Sheets.Add(current);
            return true;
        }

        private SLSheet FindSheet(string name) => Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool SetCellValue(int rowIndex, int columnIndex, string data) => Set(rowIndex, columnIndex, data ?? "");
        public bool SetCellValue(int rowIndex, int columnIndex, int data) => Set(rowIndex, columnIndex, (double)data);
        public bool SetCellValue(int rowIndex, int columnIndex, double data) => Set(rowIndex, columnIndex, data);
        public bool SetCellValue(int rowIndex, int columnIndex, decimal data) => Set(rowIndex, columnIndex, (double)data);
        public bool SetCellValue(int rowIndex, int columnIndex, bool data) => Set(rowIndex, columnIndex, data);

        /// <summary>A date is kept as its OLE Automation serial number, shown in a date format.</summary>
        public bool SetCellValue(int rowIndex, int columnIndex, DateTime data)
        {
            if (!Set(rowIndex, columnIndex, data.ToOADate())) return false;
            SLCell cell = current.Cells[(rowIndex, columnIndex)];
            if (cell.Style == null || cell.Style.FormatCode == null)
            {
                SLStyle style = cell.Style?.Clone() ?? new SLStyle();
                style.FormatCode = "dd.mm.yyyy";
                cell.Style = style;
            }
            return true;
        }

        /// <summary>Stores a number given as text (invariant culture); false when it is no number.</summary>
        public bool SetCellValueNumeric(int rowIndex, int columnIndex, string data)
        {
            if (!double.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return false;
            return Set(rowIndex, columnIndex, value);
        }

        private bool Set(int row, int column, object value)
        {
            if (row < 1 || column < 1) return false;
            if (!current.Cells.TryGetValue((row, column), out SLCell cell))
            {
                cell = new SLCell();
                current.Cells[(row, column)] = cell;
            }
            cell.Value = value;
            return true;
        }

        public string GetCellValueAsString(int rowIndex, int columnIndex)
        {
            if (!current.Cells.TryGetValue((rowIndex, columnIndex), out SLCell cell) || cell.Value == null) return "";
            if (cell.Value is double d) return d.ToString(CultureInfo.InvariantCulture);
            if (cell.Value is bool b) return b ? "TRUE" : "FALSE";
            return cell.Value.ToString();
        }

        public double GetCellValueAsDouble(int rowIndex, int columnIndex)
        {
            if (!current.Cells.TryGetValue((rowIndex, columnIndex), out SLCell cell) || cell.Value == null) return 0;
            if (cell.Value is double d) return d;
            if (cell.Value is bool b) return b ? 1 : 0;
            double.TryParse(cell.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
            return value;
        }

        public int GetCellValueAsInt32(int rowIndex, int columnIndex) => (int)GetCellValueAsDouble(rowIndex, columnIndex);

        /// <summary>A new style with the workbook's default font.</summary>
        public SLStyle CreateStyle() => new SLStyle();

        /// <summary>A copy of the cell's style, or the default style for a cell without one.</summary>
        public SLStyle GetCellStyle(int rowIndex, int columnIndex) =>
            current.Cells.TryGetValue((rowIndex, columnIndex), out SLCell cell) && cell.Style != null ? cell.Style.Clone() : new SLStyle();

        public bool SetCellStyle(int rowIndex, int columnIndex, SLStyle style) => SetCellStyle(rowIndex, columnIndex, rowIndex, columnIndex, style);

        /// <summary>Gives every cell of the range a copy of the style.</summary>
        public bool SetCellStyle(int startRowIndex, int startColumnIndex, int endRowIndex, int endColumnIndex, SLStyle style)
        {
            if (style == null || startRowIndex < 1 || startColumnIndex < 1) return false;
            for (int r = Math.Min(startRowIndex, endRowIndex); r <= Math.Max(startRowIndex, endRowIndex); r++)
            {
                for (int c = Math.Min(startColumnIndex, endColumnIndex); c <= Math.Max(startColumnIndex, endColumnIndex); c++)
                {
                    if (!current.Cells.TryGetValue((r, c), out SLCell cell))
                    {
                        cell = new SLCell();
                        current.Cells[(r, c)] = cell;
                    }
                    SLStyle copy = style.Clone();
                    if (copy.FormatCode == null && cell.Style != null) copy.FormatCode = cell.Style.FormatCode;
                    cell.Style = copy;
                }
            }
            return true;
        }

        public bool MergeWorksheetCells(int startRowIndex, int startColumnIndex, int endRowIndex, int endColumnIndex)
        {
            if (startRowIndex == endRowIndex && startColumnIndex == endColumnIndex) return false;
            current.Merges.Add((Math.Min(startRowIndex, endRowIndex), Math.Min(startColumnIndex, endColumnIndex),
                Math.Max(startRowIndex, endRowIndex), Math.Max(startColumnIndex, endColumnIndex)));
            return true;
        }

        /// <summary>Widens the column to its longest text (about one width unit per character).</summary>
        public void AutoFitColumn(int columnIndex) => AutoFitColumn(columnIndex, columnIndex);

        public void AutoFitColumn(int startColumnIndex, int endColumnIndex)
        {
            for (int c = startColumnIndex; c <= endColumnIndex; c++)
            {
                int longest = current.Cells.Where(kv => kv.Key.Column == c).Select(kv => DisplayLength(kv.Value)).DefaultIfEmpty(0).Max();
                if (longest > 0) current.ColumnWidths[c] = Math.Min(255, longest * 1.1 + 2);
            }
        }

        private static int DisplayLength(SLCell cell)
        {
            if (cell.Value is double d) return cell.Style?.FormatCode != null ? 10 : d.ToString(CultureInfo.CurrentCulture).Length;
            return (cell.Value?.ToString() ?? "").Split('\n').Select(l => l.Length).DefaultIfEmpty(0).Max();
        }

        /// <summary>Lets the rows take the height of their content again.</summary>
        public void AutoFitRow(int startRowIndex, int endRowIndex)
        {
            for (int r = startRowIndex; r <= endRowIndex; r++) current.RowHeights.Remove(r);
        }

        /// <summary>Moves the rows from rowIndex on down by the number of rows inserted.</summary>
        public bool InsertRow(int startRowIndex, int numberOfRows)
        {
            if (startRowIndex < 1 || numberOfRows < 1) return false;
            current.ShiftRows(startRowIndex, numberOfRows);
            return true;
        }

        /// <summary>Removes the rows and moves the rows below them up.</summary>
        public bool DeleteRow(int startRowIndex, int numberOfRows)
        {
            if (startRowIndex < 1 || numberOfRows < 1) return false;
            foreach (var key in current.Cells.Keys.Where(k => k.Row >= startRowIndex && k.Row < startRowIndex + numberOfRows).ToList())
                current.Cells.Remove(key);
            current.RowHeights.Remove(startRowIndex);
            current.HiddenRows.RemoveWhere(r => r >= startRowIndex && r < startRowIndex + numberOfRows);
            current.ShiftRows(startRowIndex + numberOfRows, -numberOfRows);
            return true;
        }

        public bool HideRow(int rowIndex)
        {
            if (rowIndex < 1) return false;
            current.HiddenRows.Add(rowIndex);
            return true;
        }

        /// <summary>A page break above the row and left of the column.</summary>
        public bool InsertPageBreak(int rowIndex, int columnIndex)
        {
            if (rowIndex > 1) current.RowBreaks.Add(rowIndex - 1);
            if (columnIndex > 1) current.ColumnBreaks.Add(columnIndex - 1);
            return true;
        }

        /// <summary>Row height in points.</summary>
        public bool SetRowHeight(int rowIndex, double rowHeight)
        {
            if (rowIndex < 1) return false;
            current.RowHeights[rowIndex] = rowHeight;
            return true;
        }

        /// <summary>Column width in character units.</summary>
        public bool SetColumnWidth(int columnIndex, double columnWidth)
        {
            if (columnIndex < 1) return false;
            current.ColumnWidths[columnIndex] = columnWidth;
            return true;
        }

        /// <summary>Writes the workbook to the given .xlsx file.</summary>
        public void SaveAs(string fileName)
        {
            XlsxFile.Write(fileName, this);
            this.fileName = fileName;
        }

        /// <summary>Writes the workbook to the file it was opened from or last saved as.</summary>
        public void Save()
        {
            if (fileName == null) throw new InvalidOperationException("The document has no file name yet: use SaveAs.");
            XlsxFile.Write(fileName, this);
        }

        /// <summary>Drops the workbook's contents without writing them.</summary>
        public void CloseWithoutSaving()
        {
            Sheets.Clear();
            current = new SLSheet(DefaultSheetName);
            Sheets.Add(current);
        }

        public void Dispose()
        {
        }
    }

    internal class SLCell
    {
        /// <summary>string, double or bool.</summary>
        internal object Value;
        internal SLStyle Style;
    }

    internal class SLSheet
    {
        internal SLSheet(string name)
        {
            Name = name;
        }

        internal string Name;
        internal Dictionary<(int Row, int Column), SLCell> Cells = new Dictionary<(int Row, int Column), SLCell>();
        internal Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        internal Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal HashSet<int> HiddenRows = new HashSet<int>();
        internal List<(int R1, int C1, int R2, int C2)> Merges = new List<(int R1, int C1, int R2, int C2)>();
        internal SortedSet<int> RowBreaks = new SortedSet<int>();
        internal SortedSet<int> ColumnBreaks = new SortedSet<int>();

        /// <summary>Moves everything from row 'from' on by 'by' rows.</summary>
        internal void ShiftRows(int from, int by)
        {
            Cells = Cells.ToDictionary(kv => kv.Key.Row >= from ? (kv.Key.Row + by, kv.Key.Column) : kv.Key, kv => kv.Value);
            RowHeights = RowHeights.ToDictionary(kv => kv.Key >= from ? kv.Key + by : kv.Key, kv => kv.Value);
            HiddenRows = new HashSet<int>(HiddenRows.Select(r => r >= from ? r + by : r));
            Merges = Merges.Select(m => m.R1 >= from ? (m.R1 + by, m.C1, m.R2 + by, m.C2) : m).ToList();
            RowBreaks = new SortedSet<int>(RowBreaks.Select(r => r >= from ? r + by : r));
        }
    }
}
