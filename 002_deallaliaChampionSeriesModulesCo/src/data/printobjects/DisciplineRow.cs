/*
 * Prints one heading line for a discipline: a leading space, its Code, two spaces and its Label.
 * Only the paper form works; the PDF Print and GetPrintHeight throw NotSupportedException.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class DisciplineRow : IPrintRow
	{
		public Discipline Discipline { get; set; }


		public string PrintText
		{
			get{return " " + this.Discipline.Code + "  " + this.Discipline.Label;}
		}

        #region Constructor
        public DisciplineRow(Discipline discipline)
		{
			this.Discipline = discipline;
        }
		#endregion Constructor	

        // plain
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            pea.Graphics.DrawString(this.PrintText, f, Brushes.Black, p);

            // The next row starts 5 units past the font height, the same spacing that ContestRow
            // uses.
            return p.Y + f.Height + 5;
        }

        // html
		public int Print(XGraphics gfx,XFont f,System.Drawing.Point p)
		{
			throw new NotSupportedException();
        }

        public int GetPrintHeight()
        {
            throw new NotSupportedException();
        }

    }
}
