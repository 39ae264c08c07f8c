/*
 * Draws one team row of a result list, either onto a paper page (System.Drawing) or onto a PDF
 * page (XGraphics). The constructor stores the team and also stores whether
 * IsStarterRetransmission held at that moment. The PDF form uses that stored flag to draw short
 * red lines just above each field for teams where it was false. Each Print method takes the row's
 * top Y and returns the Y where the next row starts. GetPrintHeight is not supported.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using PdfSharp.Drawing;
using System;
using System.Drawing.Printing;
using System.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class BELTELIO_RetransmissionTeamRow:IPrintRow
	{
		public BELTELIO_RetransmissionTeamRow()
		{}
		/// <summary>
		/// A single 0.6-wide red pen is shared by every instance of this row.
		/// </summary>
		private static readonly XPen redPen = new XPen(XColor.FromKnownColor(KnownColor.Red), 0.6d);
		
		private readonly BELTELIOTeam team;

		private readonly bool retransmit;

		public BELTELIO_RetransmissionTeamRow(BELTELIOTeam team)
		{
			// The flag is read only once, here. A later change to the team's retransmission state
			// does not change how an existing row is drawn.
			retransmit = team.IsStarterRetransmission();
			this.team = team;
		}


		 // plain
		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			Graphics g = pea.Graphics;
			Point p2 = new Point(54, p.Y);
			g.DrawString(this.team.Club.Label + " " + this.team.TeamNo, f, Brushes.Black, p2); // Verein
			
			Font WRfont = new Font(f.FontFamily, f.Size - 2, f.Style, f.Unit);
			// Each series value gets a slot as wide as "1200" in the smaller font plus 3,
			// truncated to an int. Every value therefore gets the same slot whatever its own
			// width.
			float WRwidth = (int)g.MeasureString("1200", WRfont).Width + 3;
			
			float baseXpos = (int)g.VisibleClipBounds.Width - 110;
			// Series values are placed right to left, starting 110 units left of the visible right
			// edge, and each value is right-aligned in its slot. Example: with a page width of 600
			// and a slot of 30, the last value ends at 490 and the one before it ends at 460.
			for (int i = this.team.Series.Count - 1; i >= 0; i--)
			{
				string WRstring = this.team.Series[i].ToString();
				int realWRwidth = (int)g.MeasureString(WRstring, WRfont).Width;
				
				g.DrawString(WRstring, WRfont, Brushes.Black, baseXpos - realWRwidth, p2.Y + 2);
				baseXpos -= WRwidth;
			}
			// The smaller font is created for each row, so it is released here once the series are
			// drawn.
			WRfont.Dispose();
			
			int resultWidth = (int)g.MeasureString(this.team.TotalResultString, f).Width;
			// The total is right-aligned so that it ends 65 units left of the visible right edge.
			p2.X = ((int)g.VisibleClipBounds.Width) - 55 - 10 - resultWidth;
			g.DrawString(this.team.TotalResultString, f, Brushes.Black, p2);
			
			return p.Y + f.Height + 3;
		}

		 // html
		public int Print(XGraphics gfx, XFont f, Point p)
		{
			// Columns are measured from p.X. The place is right-aligned to end at p.X + 22, the
			// club number starts at p.X + 43 and the label at p.X + 78. The total is right-aligned
			// to end at p.X + 394.
			Point p2 = new Point(p.X + 22, p.Y);
			XFont placefont = new XFont(f.FontFamily.ToString(), f.Size, XFontStyle.Bold);
			
			if (!retransmit)
			{
				// Each red line sits 3 units above the text's Y and reaches 1 unit past both ends
				// of the measured text.
				gfx.DrawLine(redPen, p2.X - 1 - gfx.MeasureString(this.team.Place.ToString(), placefont).Width, p2.Y - 3, p2.X + 1, p2.Y - 3);
			}
			gfx.DrawString(this.team.Place.ToString(), placefont, XBrushes.Black, p2.X - gfx.MeasureString(this.team.Place.ToString(), placefont).Width, p2.Y);
			
			p2.X += 21;
			if (!retransmit)
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(this.team.ClubNumber, placefont).Width, p2.Y - 3);
			}
			gfx.DrawString(this.team.ClubNumber, placefont, XBrushes.Black, p2); // verein
			
			p2.X += 35;
			if (!retransmit)
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(this.team.Club.Label + " " + this.team.TeamNo, placefont).Width, p2.Y - 3);
			}
			gfx.DrawString(this.team.Club.Label + " " + this.team.TeamNo, placefont, XBrushes.Black, p2.X, p2.Y);
			
			p2.X += 316;
			if (!retransmit)
			{
				gfx.DrawLine(redPen, p2.X - 1 - gfx.MeasureString(this.team.TotalResultString, placefont).Width, p2.Y - 3, p2.X + 1, p2.Y - 3);
			}
			gfx.DrawString(this.team.TotalResultString.ToString(), placefont, XBrushes.Black, p2.X - gfx.MeasureString(this.team.TotalResultString.ToString(), placefont).Width, p2.Y);
			
			// The PDF row advances by the font height minus 4, which is tighter than the plain
			// form's plus 3.
			return p.Y + f.Height - 4;
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
