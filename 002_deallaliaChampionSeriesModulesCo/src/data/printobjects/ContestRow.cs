/*
 * Prints one heading line for a contest, built from its Code and Label, in either the paper or the
 * PDF layout. Contest is cast to BaseContest to build the text, so a Contest that is not a
 * BaseContest throws InvalidCastException when printed.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using PdfSharp.Drawing;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class ContestRow:IPrintRow
	{
		public Contest Contest {get;set;}

		public string PrintText
		{
			// PrintText starts with a single space before the code, while PrintText2 does not.
			// Both put two spaces between code and label.
			get{return " " + ((BaseContest)this.Contest).Code + "  " + ((BaseContest)this.Contest).Label;}
		}

		public string PrintText2
		{
			get{return ((BaseContest)this.Contest).Code + "  " + ((BaseContest)this.Contest).Label;}
		}

		public ContestRow(Contest contest)
		{
			this.Contest = contest;
		}
		
		// plain
		public int Print(PrintPageEventArgs pea,Font f,Point p)
		{
			pea.Graphics.DrawString(this.PrintText,f,Brushes.Black,p);
			return p.Y+f.Height+5;
		}

	 // html
		public int Print(XGraphics gfx,XFont f,System.Drawing.Point p)
		{
			gfx.DrawString(this.PrintText, f, Brushes.Black, p);
			// The PDF version advances by the font height plus 5 units, like the paper
			// layout.
			return p.Y + f.Height + 5;
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
