/*
 * Prints a two-line PDF entry for one starter: WKPNr and Name on the first line, and
 * PlanningReason indented on the second. The paper Print and GetPrintHeight throw
 * NotSupportedException.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class RetransmissionNoticeRow:IPrintRow
	{
		private readonly ChampionSeries.Framework.Objects.ShootingData.Starter2 _starter;

		public RetransmissionNoticeRow()
		{}
		public RetransmissionNoticeRow(ChampionSeries.Framework.Objects.ShootingData.Starter2 starter)
		{
			_starter = starter;
		}

		// html
		public int Print(XGraphics gfx, XFont f, Point p)
		{
			Point p2 = new Point(p.X + 3, p.Y);
			gfx.DrawString(this._starter.WKPNr, f, XBrushes.Black, p2);
			p2.X += 100;
			gfx.DrawString(this._starter.Name, f, XBrushes.Black, p2);
			// The second line is one font height lower and starts at p.X + 10, 7 units further
			// right than the first line's p.X + 3.
			p2.Y += f.Height;
			p2.X = p.X + 10;
			gfx.DrawString(this._starter.PlanningReason, f, XBrushes.Black, p2);
			// Returns the next Y position, as the other rows do.
			return p.Y + 2 * f.Height;
		}

		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			throw new NotSupportedException();
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
