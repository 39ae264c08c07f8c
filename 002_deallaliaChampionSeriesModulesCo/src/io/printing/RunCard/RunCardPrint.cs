/*
 * Draws run cards with PDFsharp, four per page, from a fixed list of starts. PageCount gives the
 * caller the page total, and PrintPage(gfx, page) draws the cards of one zero-based page.
 * PrintPage lays out the card slots and PrintCard fills one card, reading the series count of that
 * card's contest from the database for each card.
 */
using System;
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.RunCard
{
	/// <summary>
	/// Laufkarten: je Start eine Karte mit Wettbewerb, Startnummer, Name, Verein, Durchgang,
	/// Datum, Uhrzeit und Stand sowie je Serie ein Feld für das Ergebnis; vier Karten je A4-Seite.
	/// </summary>
	public class RunCardPrint : PagePrint
	{
		public const int CARDS_PER_PAGE = 4;

		private readonly XFont titleFont = new XFont("Microsoft Sans Serif", 12, XFontStyle.Bold);
		private readonly XFont boldFont = new XFont("Microsoft Sans Serif", 10, XFontStyle.Bold);
		private readonly XFont font = new XFont("Microsoft Sans Serif", 10);
		private readonly List<Start2> starts;

		public RunCardPrint(List<Start2> starts)
		{
			this.starts = starts;
		}

		/// <summary>
		/// Ceiling division: 9 starts give (9 + 3) / 4 = 3 pages, 8 give 2, and an empty list gives
		/// 0.
		/// </summary>
		public override int PageCount => (starts.Count + CARDS_PER_PAGE - 1) / CARDS_PER_PAGE;

		public override void PrintPage(XGraphics gfx, int page)
		{
			// Each of the four slots gets a quarter of the height left after the 20-point top and
			// bottom margins. Each card is drawn 10 points shorter than its slot, which leaves a
			// gap between cards. The width leaves 36 points on each side.
			double cardHeight = (gfx.PageSize.Height - 40) / CARDS_PER_PAGE;
			double width = gfx.PageSize.Width - 72;
			// Stops at the end of the list, so the last page may hold fewer than four cards; e.g.
			// page 2 covers starts 8 to 11.
			for (int i = 0; i < CARDS_PER_PAGE && page * CARDS_PER_PAGE + i < starts.Count; i++)
				PrintCard(gfx, starts[page * CARDS_PER_PAGE + i], 36, 20 + i * cardHeight, width, cardHeight - 10);
		}

		private void PrintCard(XGraphics gfx, Start2 start, double x, double y, double width, double height)
		{
			gfx.DrawRectangle(XPens.Black, x, y, width, height);
			gfx.DrawString("Laufkarte " + start.Contest.Code + " " + start.Contest.Label, titleFont, XBrushes.Black, x + 10, y + 20);
			string sid = "StartNr " + start.SID;
			// The text is measured so that it ends 10 points inside the card's right border.
			gfx.DrawString(sid, titleFont, XBrushes.Black, x + width - 10 - gfx.MeasureString(sid, titleFont).Width, y + 20);
			gfx.DrawString(start.Name, boldFont, XBrushes.Black, x + 10, y + 42);
			gfx.DrawString(start.Club?.ToString() ?? "", font, XBrushes.Black, x + 10, y + 58);
			gfx.DrawString("Durchgang " + start.Durchgang + ", " + start.StartDate.ToShortDateString() + ", " + start.Time
				+ " Uhr, Stand " + start.Stand, font, XBrushes.Black, x + 10, y + 74);

			// At least one series box is drawn even when the contest reports none, plus one box
			// for the total. E.g. a width of 523 and 3 series give (523 − 20) / 4 = 125.75 per
			// box, each drawn 6 narrower as a gap.
			int series = Math.Max(1, DB_Disciplines.GetSeriesCount(start.Contest.CON_ID));
			double boxWidth = (width - 20) / (series + 1);
			for (int s = 0; s <= series; s++)
			{
				double bx = x + 10 + s * boxWidth;
				gfx.DrawString(s < series ? (s + 1) + ". Serie" : "Gesamt", font, XBrushes.Black, bx + 4, y + 96);
				// Box height is capped at 40 and shrinks when the card is shorter.
				gfx.DrawRectangle(XPens.Black, bx, y + 102, boxWidth - 6, Math.Min(40, height - 112));
			}
		}
	}
}
