using DocumentFormat.OpenXml;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.IO;

using System.Data;
using System.Linq;







namespace de.allalia.Libraries.OfficeExport
{
    /// <summary>
    /// ExcelSheet-Klasse für einzelne Arbeitsblätter der Excel-Arbeitsmappe.
    /// Stellt Methoden zum Erstellen und Speichern eines Arbeitsblattes bereit.
    /// </summary>
    [Obsolete("Diese Klasse ist veraltet. Bitte Package Excel verwenden.", false)]
    public class ExcelSheet
    {
        /// <summary>
        /// Stays open from the constructor until SavedCloseWorkbook, and every insert edits this
        /// package in place. A relative filename resolves against the process's current directory.
        /// </summary>
        private readonly SpreadsheetDocument spreadsheetDocument;
        /// <summary>
        /// This is the only sheet of the package. InsertCellInWorksheet writes into its SheetData
        /// and saves it.
        /// </summary>
        private readonly Worksheet worksheet;

        /// <summary>
        /// Konstruktor-Methode, erstellt ein neues Worksheet inkl. styles.xml mit den benötigten Styles und speichert das Worksheet bei Aufruf der Methode.
        /// </summary>
        /// <exception cref="DocumentFormat.OpenXml.Packaging.OpenXmlPackageException"></exception>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        /// <param name="filename">Name der Datei als String, speichert die erstellte Datei zunächst im Ordner des ausführenden Programms.</param>
        /// <param name="sheetname">Name der Worksheets als String, falls kein Name angegeben wird, wird standardmäßig 'Tabelle1' genutzt.</param>
        public ExcelSheet(string filename, string sheetname = "Tabelle1")
        {
            //Create a spreadsheet document by supplying the filepath.
            //By default, AutoSave = true, Editable = true, and Type = xlsx.
            spreadsheetDocument = SpreadsheetDocument.Create(filename, SpreadsheetDocumentType.Workbook);
            //Add a WorkbookPart to the document.
            WorkbookPart workbookpart = spreadsheetDocument.AddWorkbookPart();
            // The Workbook root must exist before the Sheets element is appended to it further
            // down.
            workbookpart.Workbook = new Workbook();

            //Add a WorkbookStylesPart to the document.
            //This Part is necessary to work with styles in Excel
            WorkbookStylesPart stylesPart = workbookpart.AddNewPart<WorkbookStylesPart>();
            // The stylesheet is created before any cell is written, because the StyleIndex values
            // 0 and 1 on cells point into its CellFormats.
            stylesPart.Stylesheet = CreateStylesheet();
            stylesPart.Stylesheet.Save();
            //Add a WorksheetPart to the WorkbookPart.
            WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
            // The worksheet starts with one empty SheetData, so GetFirstChild<SheetData> in
            // InsertCellInWorksheet finds it for this instance.
            worksheet = new Worksheet(new SheetData());
            worksheetPart.Worksheet = worksheet;
            //Add Sheets to the Workbook.
            Sheets sheets = spreadsheetDocument.WorkbookPart.Workbook.
                AppendChild<Sheets>(new Sheets());

            // Append a new worksheet and associate it with the workbook.
            Sheet sheet = new Sheet()
            {
                Id = spreadsheetDocument.WorkbookPart.
                    GetIdOfPart(worksheetPart),
                SheetId = 1,
                Name = sheetname
            };
            // SheetId is fixed at 1 because this class creates exactly one sheet. Id links this
            // entry to the worksheet part added above.
            sheets.Append(sheet);

            //Save the workbook.
            spreadsheetDocument.WorkbookPart.Workbook.Save();
        }


        /// <summary>
        /// InsertCellInWorksheet-Methode, um einzelne Cells der Excel-Datei zu beschreiben und bereits im Vorfeld zu stylen.
        /// </summary>
        /// <exception cref="System.FormatException">
        /// Die Exception wird geworfen, falls der Wert der Cell nicht als string dargestellt werden kann, in diesem Fall den cellValue mit .ToString() konvertieren.
        /// </exception>
        /// <param name="rowIndex">Index der Row der einzufügenden Cell als Int. </param>
        /// <param name="columnIndex">Index der Column der einzufügenden Cell als Int.</param>
        /// <param name="cellStyle">
        /// Style der Cell als Int referenziert.
        /// String entsprechend des Inhalts (.ToString()) erstellen, wenn kein konkreter Wert als Precondition bewusst bzw. sinnig erscheint und diesen anschließend
        /// der Variable cellValue = new CellValue(string) zuweisen.
        /// </param>
        /// <param name="cellValue">CellValue-Übergabe as string</param>
        public void InsertCellInWorksheet(int rowIndex, int columnIndex, CellStyles cellStyle, CellValue cellValue)
        {
            // Rows are looked up and appended in this single SheetData.
            SheetData sheetData = worksheet.GetFirstChild<SheetData>();
            Cell cell;
            // Column 1 maps to A, so column 28 with row 5 gives the reference AB5. A column index
            // of 0 or below gives an empty column name.
            string columnName = TransformColumnIndexToName(columnIndex);
            string cellReference = columnName + rowIndex;


            // If the worksheet does not contain a row with the specified row index, insert one.
            Row row;
            // Rows are matched on RowIndex. A row is only created when none matches, so each index
            // occurs at most once.
            if (sheetData.Elements<Row>().Where(r => r.RowIndex == rowIndex).Count() != 0)
            {
                row = sheetData.Elements<Row>().Where(r => r.RowIndex == rowIndex).First();
            }
            else
            {
                // Convert.ToUInt32 throws OverflowException for a negative rowIndex. The new row
                // goes to the end of SheetData, so rows stay in ascending order only if callers
                // write them in that order.
                row = new Row() { RowIndex = Convert.ToUInt32(rowIndex) };
                sheetData.Append(row);
            }

            // If there is not a cell with the specified column name, insert one.
            //Das heißt also, wenn die von uns als Precondition bestimmte Cell noch nicht existiert anlegen ansonsten Wert und Cell-Style überschreiben.
            if (row.Elements<Cell>().Where(c => c.CellReference.Value == cellReference).Count() > 0)
            {
                // For an existing cell, only its value and style are replaced. The lookup reads
                // the CellReference of every cell in the row, and each cell created here carries
                // one.
                cell = row.Elements<Cell>().Where(c => c.CellReference.Value == cellReference).First();
                // This attaches the caller's CellValue instance itself, not a copy of it.
                cell.CellValue = cellValue;
                // The enum value is the CellFormats index: Regular is 0 and Bold is 1.
                cell.StyleIndex = Convert.ToUInt32(cellStyle);
            }
            else
            {
                // Cells must be in sequential order according to CellReference.
                foreach (Cell c in row.Elements<Cell>())
                {
                    if (String.Compare(c.CellReference.Value, cellReference, true) > 0)
                    {
                        break;
                    }
                }

                // Only the text is copied into a fresh element, so the caller's CellValue stays
                // unattached. An Open XML element can have only one parent.
                CellValue valueOfCell = (new CellValue { Text = cellValue.Text });
                // No DataType is set, so the cell keeps the SpreadsheetML default number type.
                cell = new Cell() { CellReference = cellReference, StyleIndex = Convert.ToUInt32(cellStyle), CellValue = valueOfCell };
                // The cell is appended at the end of the row, so cells follow column order only if
                // columns are written left to right.
                row.AppendChild(cell);
            }
            // Writes the worksheet DOM into its part after every call. The package itself is only
            // written when it is closed.
            worksheet.Save();
        }

        /// <summary>
        /// Helper-Methode zur Verwaltung der Spalten des Worksheets.
        /// Funktioniert inkrementell nach Columns mit mehr als 26 Spalten.
        /// </summary>
        /// <returns>String Name der Column als Buchstabe bzw. Bezeichnung.</returns>
        /// <param name="colIndex">Index der Column.</param>
        private string TransformColumnIndexToName(int colIndex)
        {
            // The loop never runs for colIndex 0 or below, so the result is an empty string.
            string columnName = String.Empty;
            while (colIndex > 0)
            {
                // This is base 26 without a zero digit: subtracting 1 maps the values 1 to 26 onto
                // A to Z.
                int mod = (colIndex - 1) % 26;
                columnName = Convert.ToChar(65 + mod).ToString() + columnName;
                // For 26 the digit is Z and (26-25)/26 = 0 ends the loop. For 28 the digit is B,
                // then (28-1)/26 = 1 gives A, so the result is AB. For 52 the result is AZ.
                colIndex = (colIndex - mod) / 26;
            }

            return columnName;
        }

        public void AutoFitColumns()
        {
            foreach (Column column in worksheet.Descendants<Column>())
            {
                foreach (Cell cell in column.Descendants<Cell>())
                {
                    string length = cell.CellValue.Text;
                }

            }
        }

        /// <summary>
        /// Helper-Methode zur Nutzung von Styles für das Worksheet mit CellStyles-Enum.
        /// </summary>
        /// <returns>Returned ein Stylesheet mit Calibri-Schriftart in Regular oder Bold.</returns>
        public static Stylesheet CreateStylesheet()
        {
            // Only Fonts and CellFormats are added here. The CellStyles values index into the
            // CellFormats built below.
            Stylesheet stylesheet = new Stylesheet();

            Fonts fonts = new Fonts();

            // Font-Style Regular (ID = 0).
            FontName fontName = new FontName() { Val = StringValue.FromString("Calibri") };
            FontSize fontSize = new FontSize() { Val = DoubleValue.FromDouble(11.0) };
            Font fontRegular = new Font() { FontName = fontName, FontSize = fontSize };
            fonts.Append(fontRegular);

            // Font-Style Bold (ID= 1).
            fontName = new FontName() { Val = StringValue.FromString("Calibri") };
            fontSize = new FontSize() { Val = DoubleValue.FromDouble(11.0) };
            Bold bold = new Bold() { Val = BooleanValue.FromBoolean(true) };
            Font fontBold = new Font() { FontName = fontName, FontSize = fontSize, Bold = bold };
            fonts.Append(fontBold);


            // Count is taken from the fonts appended above, so a font added before this line is
            // counted too.
            fonts.Count = UInt32Value.FromUInt32((uint)fonts.ChildElements.Count);

            stylesheet.Append(fonts);


            //StyleSheet muss ein CellFormat innerhalb des CellFormat-Ojekts haben.
            //Hierbei sind nur die FonteIDs intressant, der Rest je nach Wunsch und Standard spezifizieren.
            CellFormats cellFormats = new CellFormats();

            // Index 0 must stay the regular format and index 1 the bold one, to match
            // CellStyles.Regular and CellStyles.Bold. New formats go after them.
            CellFormat cell1 = new CellFormat() { FontId = 0 };
            cellFormats.Append(cell1);

            CellFormat cell2 = new CellFormat() { FontId = 1 };
            cellFormats.Append(cell2);

            stylesheet.Append(cellFormats);


            //Hier könnten alle weiteren Styles und Formatierungen eingetragen werden.
            return stylesheet;
        }
        /// <summary>
        /// Enumerator der Cell-Styles, AutoFormat anschließbar .
        /// </summary>
        public enum CellStyles
        {
            /// <summary>
            /// These values are written as StyleIndex and select a CellFormats entry. Changing
            /// them, or the format order in CreateStylesheet, changes how cells look.
            /// </summary>
            Regular = 0,
            Bold = 1
        }
        /// <summary>
        /// Speichern und Beenden des Worksheets.
        /// </summary>
        public void SavedCloseWorkbook()
        {
            // After Close the package is disposed, so this instance can't be used for further
            // inserts.
            spreadsheetDocument.WorkbookPart.Workbook.Save();
            // Close the spreadsheet handle.
            spreadsheetDocument.Close();
        }
    }
}
