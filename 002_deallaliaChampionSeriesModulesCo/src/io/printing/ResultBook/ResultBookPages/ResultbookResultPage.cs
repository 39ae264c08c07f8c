/*
 * Builds one result page of the result book from a list of print rows and outputs it as PDF
 * drawing (PdfSharp), as text appended to a Word document, or as cells in a SpreadsheetLight
 * sheet. Each output walks the same row list in order, and the row's runtime type decides what is
 * written. Both Word exports insert at a tracked character offset, so each row lands directly
 * after the one before it. The Excel export takes the next sheet row from the caller and returns
 * it, which lets several pages be written one after another. HTML export is not supported and
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp.Drawing;
using SpreadsheetLight;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Utils;
using Word = Microsoft.Office.Interop.Word;

#nullable enable
namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages {
    internal class ResultbookResultPage : IResultBookPage {
        /// <summary>
        /// Printed as the page number in the PDF footer.
        /// </summary>
        private readonly int _iPageNumber;

        /// <summary>
        /// Drawn in bold at the bottom right of the PDF page when non-empty; the exports never use
        /// it.
        /// </summary>
        private readonly string sEinspruchsfrist;

        private readonly XFont f09Regular = new("Microsoft Sans Serif", 9F, XFontStyle.Regular);

        /// <summary>
        /// Used for contest title rows and for the sEinspruchsfrist text; all other rows use the
        /// regular 9-point font.
        /// </summary>
        private readonly XFont f09Bold = new("Microsoft Sans Serif", 9F, XFontStyle.Bold);

        public List<IPrintRow> PrintRows { get; set; }

        public List<string> PdfOutlines { get; set; }

        public ResultbookResultPage(List<IPrintRow> printRows, int iPageNumber, List<string> lPdfOutlines,
            string sEinspruchsfrist) {
            _iPageNumber = iPageNumber;
            // Copies both lists so that later changes to the caller's lists do not alter this
            // page's rows or outlines.
            PrintRows = new List<IPrintRow>(printRows);
            PdfOutlines = new List<string>(lPdfOutlines);
            this.sEinspruchsfrist = sEinspruchsfrist;
        }

        public void PrintPage(XGraphics gfx) {
            // Rows start 100 points from the top, below the header drawn by Templates.
            var iHeaderY = 100;

            Templates.DrawHeader(gfx, "Ergebnisheft");
            Templates.DrawFooterWithPageNumber(gfx, _iPageNumber.ToString());

            Point point;
            if (sEinspruchsfrist.Length > 0) {
                // Right-aligns the text with a 44-point margin, 70 points above the page bottom;
                // e.g. page width 595 and text width 100 gives x = 451.
                var y = (int) gfx.PageSize.Height - 70;
                var width = (int) gfx.MeasureString(sEinspruchsfrist, f09Bold).Width;
                gfx.DrawString(sEinspruchsfrist, f09Bold, XBrushes.Black, (int) gfx.PageSize.Width - width - 44, y);
            }

            // Each row's Print returns the next Y position, so rows stack downward from (37, 100)
            // in list order.
            point = new Point(37, iHeaderY);
            foreach (var printRow in PrintRows) {
                XFont xFont;
                xFont = printRow is ContestTitleRow ? f09Bold : f09Regular;

                point.Y = printRow.Print(gfx, xFont, point);
            }
        }

        public void ExportPageToWord(Word.Document wdDocument) {
            // Starts before the final character, the paragraph mark Word keeps at the end of every
            // document, so text is inserted in front of it; an empty document gives offset 0.
            object wdCount = wdDocument.Characters.Count - 1;

            // Set by a title row so that only that row's inserted range is made bold.
            bool isNextResultPageFirstRow = false;

            // A starter row with an empty Place repeats the last non-empty place seen earlier on
            // this page.
            string oldPlace = "";

            foreach (var printRow in PrintRows) {
                var printText = "";

                // A collapsed range at the current offset; setting its Text inserts the row there.
                Word.Range wdResultPageRange = wdDocument.Range(ref wdCount, ref wdCount);

                if (printRow is ContestTitleRow contestTitleRow) {
                    // The leading newline separates a title from earlier text, except when the
                    // title is the first thing in the document.
                    if ((int) wdCount > 0) {
                        printText += "\n";
                    }

                    printText += contestTitleRow.PrintText2;
                    isNextResultPageFirstRow = true;
                }
                else {
                    switch (printRow) {
                        // These rows produce only the newline appended below, which gives an empty
                        // paragraph.
                        case BlankRow:
                        case DividerRow:
                            break;

                        case StarterRow starterRow:
                            if (starterRow.Place.Length > 0) {
                                printText = printText + starterRow.Place + "\t";
                                oldPlace = starterRow.Place;
                            }
                            else
                                printText = printText + oldPlace + "\t";

                            printText = printText + starterRow.Starter.Name + "\t";
                            printText = printText + starterRow.Starter.Club.Label + "\t";

                            // Series values are joined with ", ", e.g. [95, 97.5] gives "95,
                            // 97.5".
                            var oResSh = string.Join<decimal>(", ", starterRow.Starter.Series);
                            printText = printText + oResSh + "\t";
                            printText += starterRow.Starter.Result;

                            // With the PSSB association licence, only non-forwarded starters get "
                            // A"; with any other licence, " J" means forwarded with a result above
                            // 0 and " N" covers every other case.
                            if (starterRow.Starter.PrintForward)
                                if (LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0) {
                                    if (!starterRow.Starter.Forward)
                                        printText += " A";
                                }
                                else {
                                    if (starterRow.Starter.Forward && starterRow.Starter.Result > 0)
                                        printText += " J";

                                    else
                                        printText += " N";
                                }

                            // Rv and Wa can both be appended to the same row.
                            if (starterRow.Starter.RuleBreak) printText += " Rv";

                            if (starterRow.Starter.Abort) printText += " Wa";

                            break;

                        // Replaces the row text with the final shots, each formatted "#0.0" and
                        // followed by two spaces, then tab-separated final and full results; e.g.
                        // shots 10.4 and 9.8 give "\tFinale: 10.4  9.8  \t…".
                        case FinalRow finalRow: {
                            var sText = "\tFinale: ";

                            foreach (var item in finalRow.Shots) {
                                try {
                                    sText = sText + item.ToString("#0.0") + "  ";
                                }
                                catch {
                                }
                            }

                            sText = sText + "\t" + finalRow.FinalResult.ToString("#0.0");

                            sText += " \t";

                            sText += finalRow.FullResult.ToString("#0.0");

                            printText = sText;
                            break;
                        }
                        case TeamRow teamRow:
                            printText = printText + teamRow.Place + "\t";
                            // The team number is written as a Roman numeral after the team name.
                            printText = printText + teamRow.TeamName + " " + StringUtil.GetRoman(teamRow.TeamNo) + "\t";

                            var sRes = "";
                            for (var i = 0; i < teamRow.Series.Count; i++) {
                                sRes += teamRow.Series[i].ToString();
                                if (i < teamRow.Series.Count - 1)
                                    sRes += ", ";
                            }

                            // The series column is left out when there are no series or the only
                            // value is "0", so the result follows the name directly.
                            if (sRes.Length > 0 && sRes.CompareTo("0") != 0)
                                printText = printText + sRes + "\t";

                            printText += teamRow.Result.ToString();
                            break;

                        case TeamStarterRow teamStarterRow:
                            // Team starter rows are indented by one tab.
                            printText = "\t" + teamStarterRow.PrintText;
                            break;
                    }
                }

                // Every row ends with a newline, so each row, blank and divider rows included,
                // becomes its own paragraph.
                printText += "\n";

                wdResultPageRange.Text = printText;
                // Bolds the title row's range, then clears the flag so the rows after it stay
                // regular.
                if (isNextResultPageFirstRow) {
                    wdResultPageRange.Font.Bold = 1;
                    isNextResultPageFirstRow = false;
                }

                // Moves the offset past the inserted text so that the next row is appended after
                // this one.
                wdCount = (int) wdCount + printText.Length;
            }
        }

        /// <summary>
        /// Same flow as ExportPageToWord, with a shorter layout: names are cut to 22, club labels
        /// to 26 and team names to 23 characters. Forward markers and Rv/Wa are left out, and final
        /// rows match no case, so each one becomes an empty paragraph.
        /// </summary>
        public void ExportPageToWordJournal(Word.Document wdDocument) {
            object wdCount = wdDocument.Characters.Count - 1;

            bool isNextResultPageFirstRow = false;

            string oldPlace = "";

            foreach (var printRow in PrintRows) {
                var printText = "";

                Word.Range wdResultPageRange = wdDocument.Range(ref wdCount, ref wdCount);

                if (printRow is ContestTitleRow contestTitleRow) {
                    if ((int) wdCount > 0) {
                        printText += "\n";
                    }

                    printText += contestTitleRow.PrintText2;
                    isNextResultPageFirstRow = true;
                }
                else {
                    switch (printRow) {
                        case BlankRow:
                        case DividerRow:
                            break;

                        case StarterRow starterRow:
                            if (starterRow.Place.Length > 0) {
                                printText = printText + starterRow.Place + "\t";
                                oldPlace = starterRow.Place;
                            }
                            else
                                printText = printText + oldPlace + "\t";

                            // E.g. a 30-character name keeps only its first 22 characters.
                            if (starterRow.Starter.Name.Length > 22)
                                printText = printText + starterRow.Starter.Name.Substring(0, 22) + "\t";
                            else
                                printText = printText + starterRow.Starter.Name + "\t";

                            if (starterRow.Starter.Club.Label.Length > 26)
                                printText = printText + starterRow.Starter.Club.Label.Substring(0, 26) + "\t";
                            else
                                printText = printText + starterRow.Starter.Club.Label + "\t";

                            var oResSh = string.Join<decimal>(", ", starterRow.Starter.Series);
                            printText = printText + oResSh + "\t";
                            printText += starterRow.Starter.Result;

                            break;

                        case TeamRow teamRow:
                            printText = printText + teamRow.Place + "\t";
                            if (teamRow.TeamName.Length > 23)
                                printText = printText + teamRow.TeamName.Substring(0, 23) + " " +
                                            StringUtil.GetRoman(teamRow.TeamNo) + "\t";
                            else
                                printText = printText + teamRow.TeamName + " " + StringUtil.GetRoman(teamRow.TeamNo) +
                                            "\t";

                            var sRes = "";
                            for (var i = 0; i < teamRow.Series.Count; i++) {
                                sRes += teamRow.Series[i].ToString();
                                if (i < teamRow.Series.Count - 1)
                                    sRes += ", ";
                            }

                            if (sRes.Length > 0 && sRes.CompareTo("0") != 0)
                                printText = printText + sRes + "\t";

                            printText += teamRow.Result.ToString();
                            break;

                        case TeamStarterRow teamStarterRow:
                            printText = "\t" + teamStarterRow.PrintText;
                            break;
                    }
                }

                printText += "\n";

                wdResultPageRange.Text = printText;
                if (isNextResultPageFirstRow) {
                    wdResultPageRange.Font.Bold = 1;
                    isNextResultPageFirstRow = false;
                }

                wdCount = (int) wdCount + printText.Length;
            }
        }

        /// <summary>
        /// Columns are 1 place, 2 name, 3 club, 4 series, 5 result, 6 forward marker and 7 remark.
        /// The row counter goes up after every row, blank and divider rows included, and the next
        /// free row is returned. Example: start 1, rows [title, starter]: the title goes to row 2,
        /// the starter to row 3, and 4 is returned.
        /// </summary>
        public int ExportPageToExcel(SLDocument excelsheet, int iXlRow) {
            var StyleBoldText = excelsheet.CreateStyle();
            StyleBoldText.Font.Bold = true;


            foreach (var printRow in PrintRows) {
                switch (printRow) {
                    case ContestTitleRow contestTitleRow:
                        // Moving forward before writing leaves an empty sheet row above each
                        // contest title.
                        iXlRow++;
                        excelsheet.SetCellValue(iXlRow, 1, contestTitleRow.PrintText);
                        excelsheet.SetCellStyle(iXlRow, 1, StyleBoldText);
                        break;

                    case BlankRow:
                    case DividerRow:
                        break;

                    case StarterRow starterRow: {
                        // Unlike the Word export, an empty Place is written as it is and not
                        // filled from an earlier row.
                        excelsheet.SetCellValue(iXlRow, 1, starterRow.Place);
                        excelsheet.SetCellValue(iXlRow, 2, starterRow.Starter.Name);
                        excelsheet.SetCellValue(iXlRow, 3, starterRow.Starter.Club.Label);

                        var oResSheet = string.Join<decimal>(", ", starterRow.Starter.Series);

                        excelsheet.SetCellValue(iXlRow, 4, oResSheet);
                        excelsheet.SetCellValue(iXlRow, 5, starterRow.Starter.Result.ToString());

                        if (starterRow.Starter.PrintForward) {
                            var fwd = "";
                            // Uses the same forward-marker rules as the Word export, but without
                            // the leading space.
                            if (LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0) {
                                if (!starterRow.Starter.Forward)
                                    fwd += "A";
                            }
                            else {
                                if (starterRow.Starter.Forward && starterRow.Starter.Result > 0)
                                    fwd += "J";

                                else
                                    fwd += "N";
                            }

                            excelsheet.SetCellValue(iXlRow, 6, fwd);
                        }

                        if (starterRow.Starter.RuleBreak)
                            excelsheet.SetCellValue(iXlRow, 7, "Rv");

                        // Rv and Wa share column 7, so when both are set the cell holds Wa.
                        if (starterRow.Starter.Abort)
                            excelsheet.SetCellValue(iXlRow, 7, "Wa");

                        break;
                    }
                    case FinalRow finalRow: {
                        var finalText = "Finale: ";

                        foreach (var item in finalRow.Shots) {
                            try {
                                finalText = finalText + item.ToString("#0.0") + "  ";
                            }
                            catch {
                            }
                        }

                        // The shots and the final result go to column 2 and the full result to
                        // column 5.
                        finalText = finalText + "  " + finalRow.FinalResult.ToString("#0.0");


                        excelsheet.SetCellValue(iXlRow, 2, finalText);
                        excelsheet.SetCellValue(iXlRow, 5, finalRow.FullResult.ToString("#0.0"));

                        break;
                    }
                    case TeamRow teamRow: {
                        excelsheet.SetCellValue(iXlRow, 1, teamRow.Place);
                        // Here the team number is written as a plain number, and the series cell
                        // is written even when it is empty or "0".
                        excelsheet.SetCellValue(iXlRow, 2, teamRow.TeamName + " " + teamRow.TeamNo);

                        var oRes = "";
                        for (var i = 0; i < teamRow.Series.Count; i++) {
                            oRes += teamRow.Series[i].ToString();
                            if (i < teamRow.Series.Count - 1)
                                oRes += ", ";
                        }

                        excelsheet.SetCellValue(iXlRow, 4, oRes);
                        excelsheet.SetCellValue(iXlRow, 5, teamRow.Result.ToString());
                        break;
                    }
                    case TeamStarterRow teamStarterRow:
                        excelsheet.SetCellValue(iXlRow, 2, teamStarterRow.PrintText);
                        break;
                }

                iXlRow++;
            }

            return iXlRow;
        }

        /// <summary>
        /// Any call throws NotSupportedException.
        /// </summary>
        public void ExportPageToHTML() {
            throw new NotSupportedException();
        }
    }
}
