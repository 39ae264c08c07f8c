using DocumentFormat.OpenXml.Spreadsheet;
using SpreadsheetLight;
using System;
using System.Drawing;

namespace de.allalia.Libraries.OfficeExport.Excel
{
    /// <summary>
    /// Ein Bereich von Zellen.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// All reads and writes go through this SLDocument. SpreadsheetLight applies them to its
        /// currently selected worksheet, not to a sheet fixed when the Range was built.
        /// </summary>
        private readonly SLDocument document;
        /// <summary>
        /// Bounds are 1-based row and column numbers as SpreadsheetLight uses them, and they are
        /// taken as given.
        /// </summary>
        private readonly int startRow;
        private readonly int startColumn;
        private readonly int endRow;
        private readonly int endColumn;
        /// <summary>
        /// Null until Style is first read or set. Save applies this field as it stands.
        /// </summary>
        private SLStyle style;

        /// <summary>
        /// Erste Zeile dieser Area.
        /// </summary>
        public int StartRow => startRow;

        /// <summary>
        /// Erste Spalte dieser Area.
        /// </summary>
        public int StartColumn => startColumn;

        /// <summary>
        /// Letzte Zeile dieser Area.
        /// </summary>
        public int EndRow => endRow;

        /// <summary>
        /// Letzte Spalte dieser Area.
        /// </summary>
        public int EndColumn => endColumn;

        /// <summary>
        /// Style dieser Area.
        /// </summary>
        public SLStyle Style
        {
            get
            {
                if (style == null)
                {
                    // The style is created on first use, so a range that never styles anything
                    // adds no style.
                    style = document.CreateStyle();
                }
                return style;
            }
            set { style = value; }
        }

        /// <summary>
        /// Konstruktor für ein Areal.
        /// </summary>
        public Range(SLDocument document, int startRow, int startColumn, int endRow, int endColumn)
        {
            this.document = document;
            this.startRow = startRow;
            this.startColumn = startColumn;
            this.endRow = endRow;
            this.endColumn = endColumn;
        }

        /// <summary>
        /// Wert der Zelle als string.
        /// </summary>
        public string Value
        {
            // Value, Number, Double and Date only read and write the top-left cell (startRow,
            // startColumn), even for a multi-cell range.
            get => document.GetCellValueAsString(startRow, startColumn);
            set => document.SetCellValue(startRow, startColumn, value);
        }

        /// <summary>
        /// Wert der Zelle als Ganzzahl.
        /// </summary>
        public int Number
        {
            get => document.GetCellValueAsInt32(startRow, startColumn);
            set => document.SetCellValueNumeric(startRow, startColumn, value.ToString());
        }

        /// <summary>
        /// Wert der Zelle als Kommazahl.
        /// </summary>
        public double Double
        {
            get => document.GetCellValueAsDouble(startRow, startColumn);
            set
            {
                // "R" with en-US gives a dot and full round-trip precision whatever the thread
                // culture, so 1234.5678 stays "1234.5678".
                string doubleString = value.ToString("R", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                document.SetCellValueNumeric(startRow, startColumn, doubleString);
            }
        }

        /// <summary>
        /// Wert der Zelle als Datum.
        /// </summary>
        public DateTime Date
        {
            get => DateTime.FromOADate(document.GetCellValueAsDouble(startRow, startColumn));
            // The date is stored as an OLE Automation serial through Double, so the time of day
            // is kept as the fraction of a day. Noon on serial 45000 is written as "45000.5".
            set => Double = value.ToOADate();
        }

        /// <summary>
        /// Merge the cells of this range.
        /// </summary>
        public void Merge()
        {
            // Merging uses all four bounds, unlike the value properties.
            document.MergeWorksheetCells(startRow, startColumn, endRow, endColumn);
        }

        /// <summary>
        /// Horizontale Ausrichtung des Zelleninhalts.
        /// </summary>
        public void SetHorizontalAlignment(HorizontalAlignment alignment)
        {
            var translatedAlignment = EnumTranslation.TranslateHorizontalAlignment(alignment);
            // Only the horizontal part of this Range's cached style changes. Earlier settings made
            // through the same Range object stay and are applied again by Save.
            Style.Alignment.Horizontal = translatedAlignment;
            this.Save();
        }

        /// <summary>
        /// Vertikale Ausrichtung des Zelleninhalts.
        /// </summary>
        public void SetVerticalAlignment(VerticalAlignment alignment)
        {
            var translatedAlignment = EnumTranslation.TranslateVerticalAlignment(alignment);
            Style.Alignment.Vertical = translatedAlignment;
            this.Save();
        }

        /// <summary>
        /// Hintergrundfarbe der zelle.
        /// </summary>
        public void SetBackgroundColor(System.Drawing.Color color)
        {
            // Foreground and background are both set to the given colour, so the solid fill shows
            // it.
            Style.Fill.SetPattern(PatternValues.Solid, color, color);
            this.Save();
        }

        /// <summary>
        /// Umrandung der Zelle.
        /// </summary>
        public void SetBorder(System.Drawing.Color color, BorderStyle borderStyle)
        {
            var translatedAlignment = EnumTranslation.TranslateBorderStyle(borderStyle);

            // Each edge is applied cell by cell on top of the style the cell already has, so only
            // cells on that edge get the border and this Range's Style stays as it is. Corner
            // cells keep both of their edges, and a single cell keeps all four.
            for (int row = this.startRow; row <= this.endRow; row++)
            {
                var leftStyle = this.document.GetCellStyle(row, this.startColumn);
                leftStyle.SetLeftBorder(translatedAlignment, color);
                this.document.SetCellStyle(row, this.startColumn, leftStyle);

                var rightStyle = this.document.GetCellStyle(row, this.endColumn);
                rightStyle.SetRightBorder(translatedAlignment, color);
                this.document.SetCellStyle(row, this.endColumn, rightStyle);
            }

            for (int column = this.startColumn; column <= this.endColumn; column++)
            {
                var topStyle = this.document.GetCellStyle(this.startRow, column);
                topStyle.SetTopBorder(translatedAlignment, color);
                this.document.SetCellStyle(this.startRow, column, topStyle);

                var bottomStyle = this.document.GetCellStyle(this.endRow, column);
                bottomStyle.SetBottomBorder(translatedAlignment, color);
                this.document.SetCellStyle(this.endRow, column, bottomStyle);
            }
        }

        /// <summary>
        /// Der Zelleninhalt umbricht automatisch, wenn er die Größe der Zelle überschreitet,
        /// indem der Zellinhalt auf mehreren Zeilen angezeigt wird.
        /// Aktive Worksheet muss in diesem Fall speziell mit der Methode SetRowHeight formatiert werden.
        /// </summary>
        public void SetWordWrap(bool warp)
        {
            Style.SetWrapText(warp);
            this.Save();
        }

        /// <summary>
        /// Applies the style to this range.
        /// </summary>
        public void Save()
        {
            // This passes the field, not the property, so Style must have been read or set first.
            // Every setter above does that.
            document.SetCellStyle(startRow, startColumn, endRow, endColumn, style);
        }
    }
}
