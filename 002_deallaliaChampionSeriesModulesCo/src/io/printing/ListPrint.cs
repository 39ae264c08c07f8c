using System;
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing
{
	/// <summary>
	/// Druckt eine Tabelle (Kopfzeile und Zeilen) auf A4-Seiten mit dem Kopf und Fuß aus
	/// Templates: auf Papier (PrintDocument), in der Vorschau oder als PDF-Datei.
	/// </summary>
	public class ListPrint : PagePrint
	{
		public const int ROWS_PER_PAGE = 45;

		private readonly XFont boldFont = new XFont("Microsoft Sans Serif", 10, XFontStyle.Bold);
		private readonly XFont tableFont = new XFont("Microsoft Sans Serif", 9);
		private readonly string title;
		private readonly string[] headers;
		private readonly int[] columns;
		private readonly List<string[]> rows;

		/// <summary>
		/// columns sind die linken Kanten der Spalten in Punkten.
		/// </summary>
		public ListPrint(string title, string[] headers, int[] columns, List<string[]> rows)
		{
			this.title = title;
			this.headers = headers;
			this.columns = columns;
			this.rows = rows;
		}

		public override int PageCount => Math.Max(1, (rows.Count + ROWS_PER_PAGE - 1) / ROWS_PER_PAGE);

		public override void PrintPage(XGraphics gfx, int page)
		{
			int width = (int)gfx.PageSize.Width;
			Templates.DrawHeader(gfx, title, 20);
			Templates.DrawFooter(gfx, (int)gfx.PageSize.Height - 50);
			int y = 110;
			string sPage = "Seite " + (page + 1) + "/" + PageCount;
			gfx.DrawString(sPage, boldFont, XBrushes.Black, width - 60 - gfx.MeasureString(sPage, boldFont).Width, y);
			y += 20;
			for (int c = 0; c < headers.Length; c++)
				gfx.DrawString(headers[c], boldFont, XBrushes.Black, columns[c], y);
			y += 5;
			gfx.DrawLine(XPens.Black, columns[0], y, width - 44, y);
			y += 15;
			for (int r = page * ROWS_PER_PAGE; r < Math.Min(rows.Count, (page + 1) * ROWS_PER_PAGE); r++)
			{
				for (int c = 0; c < columns.Length && c < rows[r].Length; c++)
					gfx.DrawString(rows[r][c] ?? "", tableFont, XBrushes.Black, columns[c], y);
				y += 14;
			}
		}
	}
}
