/*
 * Adds vertical space without drawing anything: 15 units on a paper page and 12 on a PDF page.
 * GetPrintHeight reports the PDF value of 12.
 */
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class BlankRow : IPrintRow
	{
		#region Constructor
		public BlankRow()
		{
		}
		#endregion Constructor	

        // plain
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            return p.Y + 15;
        }

		public int Print(XGraphics gfx,XFont f,System.Drawing.Point p)
		{
			return p.Y + 12;
		}

		public int GetPrintHeight()
		{
			return 12;
		}
	}
}
