/*
 * Draws one team row in a paper or a PDF layout. The paper form prints the team's text, its series
 * values right to left in a smaller font, and its TotalResult right-aligned. The PDF form adds a
 * leading marker and, for teams where IsStarterRetransmission is false, red lines over each field.
 * IsStarterRetransmission is asked again on each use rather than stored. The PDF form leaves out
 * the series columns when the licence's Application is "VM-Report".
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using PdfSharp.Drawing;
using System;
using System.Drawing.Printing;
using System.Drawing;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class RetransmissionTeamRow:IPrintRow
	{
		public RetransmissionTeamRow()
		{}
		private static readonly XPen redPen = new XPen(XColor.FromKnownColor(KnownColor.Red), 0.6d);
		
		private readonly Team team;

		public RetransmissionTeamRow(Team team)
		{
			this.team = team;
		}


		 // plain
		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			Graphics g = pea.Graphics;
			Point p2 = new Point(54, p.Y);
			g.DrawString(team.ToString(), f, Brushes.Black, p2); // Verein
			
			Font WRfont = new Font(f.FontFamily, f.Size - 2, f.Style, f.Unit);
			float WRwidth = (int)g.MeasureString("1200", WRfont).Width + 3;
			
			// Series values run right to left from 110 units before the visible right edge. Each
			// slot is as wide as "1200" plus 3, and each value is right-aligned in its slot.
			float baseXpos = (int)g.VisibleClipBounds.Width - 110;
			for (int i = team.Series.Count - 1; i >= 0; i--)
			{
				string WRstring = team.Series[i].ToString();
				int realWRwidth = (int)g.MeasureString(WRstring, WRfont).Width;
				
				g.DrawString(WRstring, WRfont, Brushes.Black, baseXpos - realWRwidth, p2.Y + 2);
				baseXpos -= WRwidth;
			}
			WRfont.Dispose();
			
			int resultWidth = (int)g.MeasureString(team.TotalResult.ToString(), f).Width;
			// The total ends 65 units left of the visible right edge.
			p2.X = ((int)g.VisibleClipBounds.Width) - 55 - 10 - resultWidth;
			g.DrawString(team.TotalResult.ToString(), f, Brushes.Black, p2);
			
			return p.Y + f.Height + 3;
		}

		 // html
		public int Print(XGraphics gfx,XFont f,Point p)
		{
			Point p2 = new Point(33, p.Y);
			XFont halffont = new XFont(f.FontFamily.ToString(), f.Size - 2, f.Style);
			// The marker column sits at the fixed X 33, not at an offset from p.X. Teams that fail
			// IsStarterRetransmission get N with aS. Retransmitted teams with IsNZQ get z.Q. All
			// other teams get nothing.
			if(!this.team.IsStarterRetransmission())
			{
				gfx.DrawString("N", f, XBrushes.Black, p2); // nicht in Wertung
				gfx.DrawString("aS", halffont, XBrushes.Black, p2.X + 7, p2.Y);
			}
			else
			{
				if(team.IsNZQ)
				{
					gfx.DrawString("z.Q.", f, XBrushes.Black, p2);
				}
			}
			
			p2.X += 22;
			if (!team.IsStarterRetransmission())
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(team.ToString(), f).Width, p2.Y - 3);
			}
			gfx.DrawString(team.ToString(), f, XBrushes.Black, p2); // Verein
			
			// CompareTo returns 0 only on an exact match, so the series are drawn for every other
			// Application value.
			if(LicenceHost.CurrentLicence.Application.CompareTo("VM-Report")!=0)
			{
				float WRspacing = (int)gfx.MeasureString("1200", halffont).Width + 3;
				float baseXpos = (int)gfx.PageSize.Width - 110;
				for(int j = team.Series.Count - 1; j >= 0; j--)
				{
					string wrString = team.Series[j].ToString();
					int WRwidth = (int)gfx.MeasureString(wrString, halffont).Width;
					if(!this.team.IsStarterRetransmission())
					{
						// The red line over a series value sits at Y - 1, lower than the Y - 3
						// used for the other fields, because the series text is drawn 2 units
						// lower.
						gfx.DrawLine(redPen, baseXpos - WRwidth - 1, p2.Y - 1, baseXpos + 1, p2.Y - 1);
					}
					gfx.DrawString(wrString, halffont, XBrushes.Black, baseXpos - WRwidth, p2.Y + 2);
					baseXpos -= WRspacing;
				}
			}
			int resultWidth = (int)gfx.MeasureString(this.team.TotalResult.ToString(), f).Width;
			p2.X = ((int)gfx.PageSize.Width) - 55 - 10 - resultWidth;
			if(!team.IsStarterRetransmission())
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + resultWidth, p2.Y - 3);
			}
			gfx.DrawString(this.team.TotalResult.ToString(), f, XBrushes.Black, p2);
			// The PDF row advances by the font height minus 4.
			return p.Y + f.Height - 4;
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
