using DocumentFormat.OpenXml.Office.CustomUI;
using DocumentFormat.OpenXml.Spreadsheet;
using SpreadsheetLight;
using System;
using System.Text.RegularExpressions;

namespace de.allalia.Libraries.OfficeExport.Excel
{
    /// <summary>
    /// Ein einzelnes Arbeitsblatt.
    /// </summary>
    public class Worksheet
    {
        /// <summary>
        /// This document is shared with the Workbook. Each method that works on the sheet selects
        /// it first; a Range or Cell acts on whichever sheet is selected when it is used.
        /// </summary>
        private readonly SLDocument document;
        private readonly string sheetName;

        public Worksheet(SLDocument document, string sheetName)
        {
            this.document = document;
            this.sheetName = sheetName;
        }

        internal void Select()
        {
            document.SelectWorksheet(sheetName);
        }

        internal void Create()
        {
            // Adds the sheet to the document. Workbook.AddWorksheet checks for a duplicate name
            // before calling this.
            document.AddWorksheet(sheetName);
        }

        /// <summary>
        /// Get a Range from the excel sheet, public method
        /// </summary>
        public Range GetRange(int startRow, int startColumn, int endRow, int endColumn)
        {
            // Selects this sheet first, so the range acts on this one.
            Select();
            return new Range(document, startRow, startColumn, endRow, endColumn);
        }

        /// <summary>
        /// Get a singular cell, public method
        /// </summary>
        public Cell GetCell(int row, int column)
        {
            Select();
            return new Cell(document, row, column);
        }

        /// <summary>
        /// Splits the string in to separete letters and numbers, since we need to transform the into coordinates for the SLSheet library 
        /// This ensures backwards compatability with the old sheet library.
        /// </summary>
        private (string letters, string numbers) SplitCellReference(string cell)
        {
            // Takes the first run of letters that is directly followed by digits, so "AB12" gives
            // ("AB", "12"). "B$12", or any input without such a run, gives two empty strings.
            var match = Regex.Match(cell, @"([A-Za-z]+)(\d+)");
            return (match.Groups[1].Value, match.Groups[2].Value);
        }

        /// <summary>
        /// Turns the letters into an integer storing the number, i.e. A1 into 1 1, X1 into 24 1, since we need to transform the into coordinates for SLSheet. 
        /// This ensures backwards compatability with the old sheet library.
        /// </summary>
        private int ConvertLettersToNumber(string letters)
        {
            int number = 0;
            int length = letters.Length;
            for (int i = 0; i < length; i++)
            {
                char c = char.ToUpperInvariant(letters[i]);
                // This is base 26 with A = 1, so "AB" gives 1*26 + 2 = 28 and "X" gives 24. Lower
                // case is treated as upper case.
                number = number * 26 + (c - 'A' + 1);
            }
            return number;
        }

        /// <summary>
        /// Get a singular cell by its alphanumeric combination, for example A1
        /// This ensures backwards compatability with the old sheet library.
        /// </summary>
        public Cell GetCell(string cell)
        {
            var (letters, numbers) = SplitCellReference(cell);

            // Empty letters give column 0.
            int column = ConvertLettersToNumber(letters);
            // Convert.ToInt32 throws FormatException when no digits were found.
            int row = Convert.ToInt32(numbers);

            Select();
            return new Cell(document, row, column);
        }

        /// <summary>
        /// Auto fit der Zellen
        /// </summary>
        public void AutoFit()
        {
            // Fits rows 1 to 50 and columns 1 to 50.
            AutoFit(50, 50);
        }

        /// <summary>
        /// Auto fit der Zeilen und der Spalten
        /// </summary>
        public void AutoFit(int rowCount, int colCount)
        {
            Select();
            // Zero or a negative count skips that axis, so AutoFit(0, 10) fits only columns 1 to
            // 10.
            if (rowCount > 0)
            {
                document.AutoFitRow(1, rowCount);
            }
            if (colCount > 0)
            {
                document.AutoFitColumn(1, colCount);
            }
        }

        /// <summary>
        /// Fügt eine Zeile ein
        /// </summary>
        public void InsertRow(int rowNum)
        {
            Select();
            document.InsertRow(rowNum, 1);
        }

        /// <summary>
        /// Löscht eine Zeile
        /// </summary>
        public void DeleteRow(int rowNum)
        {
            Select();
            document.DeleteRow(rowNum, 1);
        }

        /// <summary>
        /// Blendet eine Zeile aus
        /// </summary>
        public void HideRow(int rowNum)
        {
            Select();
            document.HideRow(rowNum);
        }

        /// <summary>
        /// Seitenumbruch einfügen
        /// </summary>
        public void InsertPageBreak(int row, int column)
        {
            Select();
            document.InsertPageBreak(row, column);
        }

        /// <summary>
        /// Höhe einer Zeile anpassen
        /// </summary>
        public void SetRowHeight(int row, int height)
        {
            Select();
            document.SetRowHeight(row, height);
        }

        /// <summary>
        /// Breite einer Spalte anpassen
        /// </summary>
        public void SetColumnWidth(int column, int width)
        {
            Select();
            document.SetColumnWidth(column, width);
        }
    }
}
