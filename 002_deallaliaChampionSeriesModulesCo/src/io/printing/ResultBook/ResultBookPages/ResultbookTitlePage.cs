/*
 * Draws the result book's title page in PDF. An optional logo is scaled to 220 points high, and
 * below it come the configured title, the championship leader and "Stand" with today's date, each
 * centered horizontally and stacked downward from y = 200. The Word, Excel and HTML exports add
 * nothing, and the Excel export hands back the row number unchanged.
 */
using System;
using System.Drawing;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp.Drawing;
using SpreadsheetLight;
using Word = Microsoft.Office.Interop.Word;

#nullable enable
namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages {
    internal class ResultbookTitlePage : IResultBookPage {
        private static readonly XFont boldTitleXFont = new("Microsoft Sans Serif", 18F, XFontStyle.Bold);

        private static readonly XFont titleXFont = new("Microsoft Sans Serif", 18F, XFontStyle.Regular);

        private static readonly XFont smallTitleXFont = new("Microsoft Sans Serif", 10F, XFontStyle.Regular);

        public void PrintPage(XGraphics gfx) {
            //Zeichnet die Titelseite
            int iPagewidth = (int) gfx.PageSize.Width, //Breite des Papiers
                iX, //Aktuelle X Position
                iY = 200; //Aktuelle Y Position

            // The logo path is the project location, a backslash and the PrintLogo setting; the
            // logo is drawn only when that file exists.
            if (XImage.ExistsFile(ChampionshipControl.Instance.ProjectInfo.Location + "\\" +
                                  DBAccess.Settings.GetString("PrintLogo", ""))) {
                XImage imgPrintlogo = XImage.FromFile(ChampionshipControl.Instance.ProjectInfo.Location + "\\" +
                                                      DBAccess.Settings.GetString("PrintLogo", ""));
                // Scale divisor that makes the drawn height 220 points. E.g. a 440×300-point logo
                // gives dMul 2 and is drawn at 150×220; with page width 595 it starts at x = 297 −
                // 75 = 222, and y then advances by 260.
                var dMul = imgPrintlogo.PointHeight / 220;

                iX = (int) (iPagewidth / 2 - imgPrintlogo.PointWidth / dMul / 2);
                gfx.DrawImage(imgPrintlogo, iX, iY, imgPrintlogo.PointWidth / dMul, imgPrintlogo.PointHeight / dMul);
                iY += (int) (imgPrintlogo.PointHeight / dMul) + 40;
            }

            string sTitle = DBAccess.Settings.GetString("startInfoPrintTitle");
            // Centers the text: half the page width minus half the measured text width.
            iX = iPagewidth / 2 - (int) (gfx.MeasureString(sTitle, titleXFont).Width / 2.0);
            gfx.DrawString(sTitle, titleXFont, Brushes.Black, iX, iY);
            // Moves down by the height of the bold 18-point font plus 10, even though the title is
            // drawn in the regular font.
            iY += boldTitleXFont.Height + 10;

            string sLeader = ChampionshipControl.Instance.Leader;
            iX = iPagewidth / 2 - (int) (gfx.MeasureString(sLeader, titleXFont).Width / 2.0);
            gfx.DrawString(sLeader, titleXFont, Brushes.Black, iX, iY);
            iY += titleXFont.Height + 35;

            // The date uses the current culture's short date format.
            string s = "Stand " + DateTime.Now.ToShortDateString();
            iX = iPagewidth / 2 - (int) (gfx.MeasureString(s, smallTitleXFont).Width / 2.0);
            gfx.DrawString(s, smallTitleXFont, Brushes.Black, iX, iY);
        }

        /// <summary>
        /// Inserts nothing into the Word document.
        /// </summary>
        public void ExportPageToWord(Word.Document wdDocument) {
        }

        public int ExportPageToExcel(SLDocument xlWorksheet, int iXlRow) {
            //das Excel Blatt erhält keine Titelseite
            return iXlRow;
        }

        public void ExportPageToHTML() {
        }
    }
}
