/*
 * Copies a starter's WKPNr, name, class label, result and team number into plain properties when
 * the row is built, and prints them on a paper page. The PDF Print, implemented explicitly on
 * IPrintRow, and GetPrintHeight throw NotSupportedException.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using PdfSharp.Drawing;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class VMReportStarterRow:IPrintRow
	{
		public string WKP
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string ClassLabel
		{
			get;
			set;
		}

		public decimal Result
		{
			get;
			set;
		}

		public string Team
		{
			get;
			set;
		}

		public VMReportStarterRow()
		{}

		public VMReportStarterRow(Starter2 _starter)
		{
			this.WKP = _starter.WKPNr;
			this.Name = _starter.Name;
			this.Result = _starter.Result;
			this.ClassLabel = _starter.Contest.Class.Label;
			// Team becomes "Mannschaft " plus TeamNum when the number is positive, and an empty
			// string otherwise. Print skips the team column when it is empty.
			if(_starter.TeamNum > 0)
			{
				this.Team = "Mannschaft " + _starter.TeamNum;
				return;
			}
			this.Team = "";
		}

		 // plain
		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			Graphics g = pea.Graphics;
			Point p2 = new Point(p.X + 23, p.Y);
			g.DrawString(this.WKP, f, Brushes.Black, p2);
			p2.X += 100;
			g.DrawString(this.Name, f, Brushes.Black, p2);
			p2.X += 195;
			g.DrawString(this.ClassLabel, f, Brushes.Black, p2);
			p2.X += 180;
			// The result with " Ringe" is right-aligned to end at p2.X + 60. The offsets are 23 +
			// 100 + 195 + 180 = 498, so it ends at p.X + 558.
			int width = (int)g.MeasureString(this.Result + " Ringe", f).Width;
			Point p3 = new Point(p2.X + 60 - width, p2.Y);
			g.DrawString(this.Result + " Ringe", f, Brushes.Black, p3);
			// The team column starts at p.X + 598, 40 units past the end of the result.
			p2.X += 100;
			if(this.Team.Length > 0)
			{
				g.DrawString(this.Team, f, Brushes.Black, p2);
			}
			return p.Y + f.Height + 3;
		}

		 // html
		int IPrintRow.Print(XGraphics gfx, XFont f, Point p)
		{
			throw new NotSupportedException();
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
