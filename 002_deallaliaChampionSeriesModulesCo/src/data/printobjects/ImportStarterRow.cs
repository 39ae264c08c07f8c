/*
 * Turns one imported starter into a printable row of five columns and draws it either through GDI+
 * during a print page event or through PdfSharp on a PDF page. The starter constructor copies the
 * values once, so later changes to the source starter don't reach the row. Both Print variants
 * place the columns at the same fixed offsets from the given point and return the Y coordinate
 * where the next row should begin. The caller feeds that value back in as the next point.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

using de.allalia.ChampionSeries.Modules.Configurator.data.import;

using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class ImportStarterRow : IPrintRow
	{
        #region Properties
        private String wkp;
        public String WKP
        {
            get { return this.wkp; }
            set { this.wkp = value; }
        }

        private String name;
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private String classLabel;
        public String ClassLabel
        {
            get { return this.classLabel; }
            set { this.classLabel = value; }
        }

        private decimal result;
        public decimal Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        private String club;
        public String Club
        {
            get { return this.club; }
            set { this.club = value; }
        }
        #endregion

        /// <summary>
        /// Leaves every property at its default, so callers fill them through the setters before
        /// printing.
        /// </summary>
        public ImportStarterRow()
        {}

        /// <summary>
        /// ClassLabel combines the class code with the print label of the contest's class,
        /// for example "12, " plus the label.
        /// </summary>
        public ImportStarterRow(ImportStarter _starter)
        {
            // The class label reads Contest.Class, so the starter's contest and its class must be
            // set or this constructor throws.
            this.WKP = _starter.WKPNr;
            this.Name = _starter.Name;
            this.Result = _starter.Result;
            this.ClassLabel = _starter.Contest.Class.Code + ", " 
                + _starter.Contest.Class.PrintLabel;
            this.Club = _starter.ShortClubLabel;
        }

        #region IPrintRow Member

        public int Print(System.Drawing.Printing.PrintPageEventArgs pea, Font f, Point p)
        {
            Graphics gfx = pea.Graphics;
            // Columns sit at fixed offsets from p.X, built up step by step below: WKP at +23, Name
            // at +123, ClassLabel at +308 and Club at +488.
            Point current = new Point(p.X + 23, p.Y);

            gfx.DrawString(this.WKP, f, Brushes.Black, current);
            current.X += 100;
            gfx.DrawString(this.Name, f, Brushes.Black, current);
            current.X += 185;
            gfx.DrawString(this.ClassLabel, f, Brushes.Black, current);
            current.X += 130;
            // The measured width is subtracted from a right edge at current.X + 35, e.g. current.X
            // 438 and a text 20 units wide start the result at 453 so it ends at 473.
            int shift = (int)gfx.MeasureString(this.Result.ToString(), f).Width;
            Console.WriteLine("S: " + (current.X + 35).ToString());
            Point temp = new Point(current.X + 35 - shift, current.Y); // Für rechtsbündige Anzeige des Ergebnisses...
            gfx.DrawString(this.Result.ToString(), f, Brushes.Black, temp);
            current.X += 50;
            gfx.DrawString(this.Club, f, Brushes.Black, current);

            // The next row starts one font height plus 3 units lower.
            return p.Y + f.Height + 3;
        }

        /// <summary>
        /// Same column offsets as the GDI+ variant, drawn onto an XGraphics page; the measured
        /// width is truncated to int before the shift.
        /// </summary>
        public int Print(PdfSharp.Drawing.XGraphics gfx, PdfSharp.Drawing.XFont f, Point p)
        {
            Point current = new Point(p.X + 23, p.Y);

            gfx.DrawString(this.WKP, f, PdfSharp.Drawing.XBrushes.Black, current);
            current.X += 100;
            gfx.DrawString(this.Name, f, PdfSharp.Drawing.XBrushes.Black, current);
            current.X += 185;
            gfx.DrawString(this.ClassLabel, f, PdfSharp.Drawing.XBrushes.Black, current);
            current.X += 130;
            int shift = (int)gfx.MeasureString(this.Result.ToString(), f).Width;
            Console.WriteLine("S: " + (current.X + 35).ToString());
            Point temp = new Point(current.X + 35 - shift, current.Y); // Für rechtsbündige Anzeige des Ergebnisses...
            gfx.DrawString(this.Result.ToString(), f, PdfSharp.Drawing.XBrushes.Black, temp);
            current.X += 50;
            gfx.DrawString(this.Club, f, PdfSharp.Drawing.XBrushes.Black, current);

            // Advances by the font height alone, without the 3-unit gap of the GDI+ variant, so
            // PDF rows sit closer together.
            return p.Y + f.Height;
        }

        /// <summary>
        /// Callers must use the value returned by Print to advance rows; asking for the height
        /// beforehand throws.
        /// </summary>
        public int GetPrintHeight()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
