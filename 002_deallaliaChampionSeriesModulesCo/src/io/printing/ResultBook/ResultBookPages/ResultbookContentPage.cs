/*
 * Draws the result book's table of contents page: a header and a divider, then one row per entry
 * of ContentTableList. Each row shows the entry name on the left and its number right-aligned at x
 * = 320. Rows follow the dictionary's enumeration order and are drawn 15 points apart. Word, Excel
 * and HTML export add nothing for this page.
 */
using PdfSharp.Drawing;
using System.Drawing;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using SpreadsheetLight;
using System.Collections.Generic;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages
{
    class ResultbookContentPage : IResultBookPage
    {
        private const int ROW_HEIGHT = 16;
        /// <summary>
        /// Maps each entry title to the number printed beside it. It must be assigned before
        /// PrintPage runs, because the loop reads its Count.
        /// </summary>
        private Dictionary<string, int> _contentTableList = null;

        public Dictionary<string, int> ContentTableList
        {
            get
            {
                return _contentTableList;
            }
            set
            {
                _contentTableList = value;
            }
        }

        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10);
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9, XFontStyle.Bold);

        public void PrintPage(XGraphics gfx)
        {
            int space = 100;
            Point p = new Point(30, space);

            Templates.DrawHeader(gfx, "Ergebnisheft");

            //Header
            p.X = 30 + 11;
            gfx.DrawString("Inhaltverzeichnis", f09Bold, Brushes.Black, p);
            p.Y += 13;
            p.Y = new DividerRow().Print(gfx, f10, p);
            p.Y += 14;
            p.X = 30 + 10;

            //Inhalt
            for (int i = 0; i < _contentTableList.Count; i++)
            {
                p.X = 30 + 10;
                if (i < 5)
                {
                    // Among the first five entries, the keys "00Abkürzungen" and
                    // "01Medaillenspiegel" are drawn without their first two characters, so
                    // "00Abkürzungen" prints as "Abkürzungen". Every other key is drawn as stored.
                    if (_contentTableList.ElementAt(i).Key.CompareTo("00Abkürzungen") == 0)
                        gfx.DrawString(_contentTableList.ElementAt(i).Key.Substring(2), f09Regular, XBrushes.Black, p);
                    else if (_contentTableList.ElementAt(i).Key.CompareTo("01Medaillenspiegel") == 0)
                        gfx.DrawString(_contentTableList.ElementAt(i).Key.Substring(2), f09Regular, XBrushes.Black, p);
                    else
                        gfx.DrawString(_contentTableList.ElementAt(i).Key, f09Regular, XBrushes.Black, p);
                }
                else
                {
                    gfx.DrawString(_contentTableList.ElementAt(i).Key, f09Regular, XBrushes.Black, p);
                }

                // Right-aligns the number: if it measures 10 points wide, X becomes 310, so its
                // right edge sits at 320 whatever its digit count.
                p.X = 320 - (int)(gfx.MeasureString(_contentTableList.ElementAt(i).Value+"", f09Regular).Width);
                gfx.DrawString(_contentTableList.ElementAt(i).Value + "", f09Regular, XBrushes.Black, p);
                p.Y += 15;
            };

        }

        public void ExportPageToWord(Word.Document wdDocument)
        {
            return;
        }

        public int ExportPageToExcel(SLDocument xlWorksheet, int iXlRow)
        {
            // Returns the row unchanged, so the next page's Excel export starts at the same row.
            return iXlRow;
        }

        public void ExportPageToHTML()
        {
            return;
        }
    }
}
