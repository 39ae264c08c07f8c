/*
 * A printable row that draws itself to a printer page or PDF graphics and reports its height.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public interface IPrintRow
	{

		int Print(PrintPageEventArgs pea, Font f, Point p);
		int Print(PdfSharp.Drawing.XGraphics gfx, PdfSharp.Drawing.XFont f, Point p);
		int GetPrintHeight();
	}
	
}
