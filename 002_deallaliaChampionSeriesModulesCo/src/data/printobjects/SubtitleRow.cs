/*
 * Prints a single subtitle line on a paper page and moves down by the font height plus 6. The PDF
 * Print and GetPrintHeight throw NotSupportedException.
 */
using System.Drawing.Printing;
using System.Drawing;
using System;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class SubtitleRow:IPrintRow
	{
		public SubtitleRow()
		{}
		private string subtitle;

		public string Subtitle
		{
			get{return subtitle;}
			set{subtitle=value;}
		}

		/// <summary>
		/// The parameterless constructor leaves Subtitle null until it is set.
		/// </summary>
		public SubtitleRow(string subtitle)
		{
			this.subtitle =  subtitle;
		}

	 // plain
		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			pea.Graphics.DrawString(this.Subtitle, f, Brushes.Black, p);
			return p.Y + f.Height + 6;
		}

	 // html
		public int Print(XGraphics gfx, XFont f, System.Drawing.Point p)
		{
			throw new System.NotSupportedException();
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
