/*
 * Prints all of a team's starters on one line starting at X 60. The paper form prints the text
 * from GetAllNamesWithResult(true, false). The PDF form writes each starter's name and result
 * itself, separated by "; ", and draws a red line over starters whose Retransmission is false.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Drawing;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class RetransmissionTeamStarterRow:IPrintRow
	{
		private static readonly XPen redPen = new XPen(XColor.FromKnownColor(KnownColor.Red), 0.6d);

		private Team team;

		public Team Team
		{
			get{return team;}
			set{team = value;}
		}

		public RetransmissionTeamStarterRow(Team team)
		{
			this.team = team;
		}

	 // plain
		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			Point p2 = new Point(60, p.Y);
			pea.Graphics.DrawString(this.team.GetAllNamesWithResult(true, false), f, Brushes.Black, p2);
			return p.Y + f.Height + 3;
		}

	 // html
		public int Print(XGraphics gfx,XFont f,System.Drawing.Point p)
		{
			Point p2 = new Point(60, p.Y);
			int pos = 0;
			foreach(ChampionSeries.Framework.Objects.ShootingData.Starter2 starter in this.team.Starter)
			{
				string s = starter.Name + " " + starter.Result.ToString();
				// The red line is measured before the separator is appended, so it covers only the
				// name and result.
				if(!starter.Retransmission)
				{
					gfx.DrawLine(redPen, p2.X + pos, p2.Y - 3, p2.X + 1 + pos + gfx.MeasureString(s, f).Width, p2.Y - 3);
				}
				// Every starter except the last gets "; " after it.
				if(this.team.Starter.IndexOf(starter) < this.team.Starter.Count - 1)
				{
					s += "; ";
				}
				gfx.DrawString(s, f, XBrushes.Black, new Point(p2.X + pos, p2.Y));
				// pos advances by the measured width including the separator, so the next starter
				// starts right after it.
				pos += (int)gfx.MeasureString(s, f).Width;
			}
			return p.Y + f.Height + 2;
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
