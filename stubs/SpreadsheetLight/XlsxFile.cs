// Part of the SpreadsheetLight stand-in: writes an SLDocument as a .xlsx package and reads the
// sheets and cell values of one, through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
    internal static class XlsxFile
    {
        /// <summary>
        /// Write builds a new package from the in-memory sheets alone. Anything Read did not load
        /// from an opened file, such as cell styles, merged cells, page breaks or formulas, is
        /// therefore gone after Save. SpreadsheetLight keeps such formatting of a file it opened
        /// and saves again.
        /// </summary>
        internal static void Write(string fileName, SLDocument doc)
        {
            using (SpreadsheetDocument package = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = package.AddWorkbookPart();
                workbookPart.Workbook = new X.Workbook();
                StyleTable styles = new StyleTable();
                SharedStringTablePart stringsPart = workbookPart.AddNewPart<SharedStringTablePart>();
                List<string> strings = new List<string>();
                Dictionary<string, int> stringIndex = new Dictionary<string, int>();

                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                uint sheetId = 1;
                foreach (SLSheet sheet in doc.Sheets)
                {
                    WorksheetPart part = workbookPart.AddNewPart<WorksheetPart>();
                    part.Worksheet = BuildWorksheet(sheet, styles, strings, stringIndex);
                    sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(part), SheetId = sheetId++, Name = sheet.Name });
                }

                stringsPart.SharedStringTable = new SharedStringTable(strings.Select(s => new SharedStringItem(new Text(s) { Space = SpaceProcessingModeValues.Preserve })));
                WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
                stylesPart.Stylesheet = styles.Build();
                workbookPart.Workbook.Save();
            }
        }

        private static X.Worksheet BuildWorksheet(SLSheet sheet, StyleTable styles, List<string> strings, Dictionary<string, int> stringIndex)
        {
            X.Worksheet ws = new X.Worksheet();
            if (sheet.ColumnWidths.Count > 0)
            {
                Columns columns = new Columns();
                foreach (var kv in sheet.ColumnWidths.OrderBy(k => k.Key))
                    columns.Append(new Column { Min = (uint)kv.Key, Max = (uint)kv.Key, Width = kv.Value, CustomWidth = true });
                ws.Append(columns);
            }

            SheetData data = new SheetData();
            IEnumerable<int> rowNumbers = sheet.Cells.Keys.Select(k => k.Row).Concat(sheet.RowHeights.Keys).Concat(sheet.HiddenRows).Distinct().OrderBy(r => r);
            foreach (int r in rowNumbers)
            {
                Row row = new Row { RowIndex = (uint)r };
                if (sheet.RowHeights.TryGetValue(r, out double height))
                {
                    row.Height = height;
                    row.CustomHeight = true;
                }
                if (sheet.HiddenRows.Contains(r)) row.Hidden = true;
                foreach (var kv in sheet.Cells.Where(k => k.Key.Row == r).OrderBy(k => k.Key.Column))
                {
                    X.Cell cell = new X.Cell { CellReference = Reference(r, kv.Key.Column) };
                    object value = kv.Value.Value;
                    if (value is string s)
                    {
                        if (!stringIndex.TryGetValue(s, out int index))
                        {
                            index = strings.Count;
                            strings.Add(s);
                            stringIndex[s] = index;
                        }
                        cell.DataType = CellValues.SharedString;
                        cell.CellValue = new CellValue(index.ToString(CultureInfo.InvariantCulture));
                    }
                    else if (value is double d)
                    {
                        cell.CellValue = new CellValue(d.ToString("R", CultureInfo.InvariantCulture));
                    }
                    else if (value is bool b)
                    {
                        cell.DataType = CellValues.Boolean;
                        cell.CellValue = new CellValue(b ? "1" : "0");
                    }
                    if (kv.Value.Style != null) cell.StyleIndex = styles.IndexOf(kv.Value.Style);
                    row.Append(cell);
                }
                data.Append(row);
            }
            ws.Append(data);

            if (sheet.Merges.Count > 0)
            {
                MergeCells merges = new MergeCells();
                foreach (var m in sheet.Merges)
                    merges.Append(new MergeCell { Reference = Reference(m.R1, m.C1) + ":" + Reference(m.R2, m.C2) });
                ws.Append(merges);
            }
            if (sheet.RowBreaks.Count > 0)
                ws.Append(new RowBreaks(sheet.RowBreaks.Select(b => new Break { Id = (uint)b, Max = 16383, ManualPageBreak = true })) { Count = (uint)sheet.RowBreaks.Count, ManualBreakCount = (uint)sheet.RowBreaks.Count });
            if (sheet.ColumnBreaks.Count > 0)
                ws.Append(new ColumnBreaks(sheet.ColumnBreaks.Select(b => new Break { Id = (uint)b, Max = 1048575, ManualPageBreak = true })) { Count = (uint)sheet.ColumnBreaks.Count, ManualBreakCount = (uint)sheet.ColumnBreaks.Count });
            return ws;
        }

        /// <summary>A1-style reference: column 1 is A, 27 is AA.</summary>
        internal static string Reference(int row, int column)
        {
            string letters = "";
            for (int c = column; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + row.ToString(CultureInfo.InvariantCulture);
        }

        private static (int Row, int Column) ParseReference(string reference)
        {
            int column = 0, i = 0;
            for (; i < reference.Length && char.IsLetter(reference[i]); i++)
                column = column * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
            return (int.Parse(reference.Substring(i), CultureInfo.InvariantCulture), column);
        }

        /// <summary>
        /// Read loads only cell values, custom row heights, hidden rows and column widths. Cell
        /// styles, merged cells and page breaks are not read. A formula cell keeps only its cached
        /// value, and is skipped if it has none. SpreadsheetLight keeps all of these when it opens
        /// a workbook.
        /// </summary>
        internal static void Read(string fileName, SLDocument doc)
        {
            using (SpreadsheetDocument package = SpreadsheetDocument.Open(fileName, false))
            {
                WorkbookPart workbookPart = package.WorkbookPart;
                List<string> strings = workbookPart.SharedStringTablePart?.SharedStringTable?.Elements<SharedStringItem>().Select(i => i.InnerText).ToList() ?? new List<string>();
                foreach (Sheet sheet in workbookPart.Workbook.Sheets.Elements<Sheet>())
                {
                    SLSheet slSheet = new SLSheet(sheet.Name);
                    doc.Sheets.Add(slSheet);
                    WorksheetPart part = (WorksheetPart)workbookPart.GetPartById(sheet.Id);
                    foreach (X.Cell cell in part.Worksheet.Descendants<X.Cell>())
                    {
                        if (cell.CellReference == null) continue;
                        string text = cell.CellValue?.Text;
                        object value;
                        // Styles are not read, so a date cell comes back as its plain serial
                        // number with no date format. A later save writes it as a bare number
                        // unless the program sets the cell's date again.
                        if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                            value = strings[int.Parse(text, CultureInfo.InvariantCulture)];
                        else if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
                            value = cell.InlineString?.InnerText ?? "";
                        else if (cell.DataType != null && cell.DataType.Value == CellValues.Boolean)
                            value = text == "1";
                        else if (cell.DataType != null && cell.DataType.Value == CellValues.String)
                            value = text ?? "";
                        else if (text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                            value = d;
                        else
                            continue;
                        slSheet.Cells[ParseReference(cell.CellReference.Value)] = new SLCell { Value = value };
                    }
                    foreach (Row row in part.Worksheet.Descendants<Row>())
                    {
                        if (row.RowIndex == null) continue;
                        if (row.CustomHeight != null && row.CustomHeight.Value && row.Height != null) slSheet.RowHeights[(int)row.RowIndex.Value] = row.Height.Value;
                        if (row.Hidden != null && row.Hidden.Value) slSheet.HiddenRows.Add((int)row.RowIndex.Value);
                    }
                    foreach (Column column in part.Worksheet.Descendants<Column>())
                        if (column.Width != null && column.Min != null)
                            for (uint c = column.Min.Value; c <= (column.Max?.Value ?? column.Min.Value); c++)
                                slSheet.ColumnWidths[(int)c] = column.Width.Value;
                }
                if (doc.Sheets.Count == 0) doc.Sheets.Add(new SLSheet(SLDocument.DefaultSheetName));
            }
        }

        /// <summary>Collects the distinct styles of the cells as fonts, fills, borders and cell formats.</summary>
        private class StyleTable
        {
            private readonly List<SLStyle> styles = new List<SLStyle>();
            private readonly Dictionary<string, uint> index = new Dictionary<string, uint>();

            /// <summary>Cell format index of the style; format 0 is the default.</summary>
            internal uint IndexOf(SLStyle style)
            {
                if (!index.TryGetValue(style.Key, out uint i))
                {
                    styles.Add(style);
                    i = (uint)styles.Count;
                    index[style.Key] = i;
                }
                return i;
            }

            internal Stylesheet Build()
            {
                NumberingFormats numberingFormats = new NumberingFormats();
                Fonts fonts = new Fonts(FontOf(new SLFont()));
                Fills fills = new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 }));
                Borders borders = new Borders(new X.Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder()));
                CellFormats formats = new CellFormats(new CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 });
                Dictionary<string, uint> formatIds = new Dictionary<string, uint>();

                foreach (SLStyle s in styles)
                {
                    CellFormat format = new CellFormat { NumberFormatId = 0, FontId = (uint)fonts.ChildElements.Count, ApplyFont = true };
                    fonts.Append(FontOf(s.Font));
                    if (s.FormatCode != null)
                    {
                        if (!formatIds.TryGetValue(s.FormatCode, out uint id))
                        {
                            id = 164 + (uint)formatIds.Count;
                            formatIds[s.FormatCode] = id;
                            numberingFormats.Append(new NumberingFormat { NumberFormatId = id, FormatCode = s.FormatCode });
                        }
                        format.NumberFormatId = id;
                        format.ApplyNumberFormat = true;
                    }
                    format.FillId = 0;
                    if (s.Fill.Pattern != null)
                    {
                        format.FillId = (uint)fills.ChildElements.Count;
                        format.ApplyFill = true;
                        fills.Append(new Fill(new PatternFill(new ForegroundColor { Rgb = Hex(s.Fill.ForegroundColor) }, new BackgroundColor { Rgb = Hex(s.Fill.BackgroundColor) }) { PatternType = s.Fill.Pattern.Value }));
                    }
                    format.BorderId = 0;
                    if (!s.Border.IsEmpty)
                    {
                        format.BorderId = (uint)borders.ChildElements.Count;
                        format.ApplyBorder = true;
                        borders.Append(new X.Border(
                            Edge(new LeftBorder(), s.Border.Left), Edge(new RightBorder(), s.Border.Right),
                            Edge(new TopBorder(), s.Border.Top), Edge(new BottomBorder(), s.Border.Bottom), new DiagonalBorder()));
                    }
                    if (s.Alignment.Horizontal != null || s.Alignment.Vertical != null || s.WrapText != null)
                    {
                        Alignment alignment = new Alignment();
                        if (s.Alignment.Horizontal != null) alignment.Horizontal = s.Alignment.Horizontal.Value;
                        if (s.Alignment.Vertical != null) alignment.Vertical = s.Alignment.Vertical.Value;
                        if (s.WrapText != null) alignment.WrapText = s.WrapText.Value;
                        format.Append(alignment);
                        format.ApplyAlignment = true;
                    }
                    formats.Append(format);
                }

                fonts.Count = (uint)fonts.ChildElements.Count;
                fills.Count = (uint)fills.ChildElements.Count;
                borders.Count = (uint)borders.ChildElements.Count;
                formats.Count = (uint)formats.ChildElements.Count;
                Stylesheet sheet = new Stylesheet();
                if (numberingFormats.ChildElements.Count > 0)
                {
                    numberingFormats.Count = (uint)numberingFormats.ChildElements.Count;
                    sheet.Append(numberingFormats);
                }
                sheet.Append(fonts, fills, borders, new CellStyleFormats(new CellFormat()) { Count = 1 }, formats);
                return sheet;
            }

            private static X.Font FontOf(SLFont f)
            {
                X.Font font = new X.Font();
                if (f.Bold) font.Append(new Bold());
                if (f.Italic) font.Append(new Italic());
                font.Append(new FontSize { Val = f.FontSize });
                font.Append(new FontName { Val = f.FontName });
                return font;
            }

            private static T Edge<T>(T edge, SLBorderEdge style) where T : BorderPropertiesType
            {
                if (style != null)
                {
                    edge.Style = style.Style;
                    edge.Append(new X.Color { Rgb = Hex(style.Color) });
                }
                return edge;
            }

            private static HexBinaryValue Hex(System.Drawing.Color c) => new HexBinaryValue(string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", c.A, c.R, c.G, c.B));
        }
    }
}
