/*
 * Turns a list of contests into a single styled HTML result book. Export asks for a target file
 * and passes it to Write, which builds the whole page in memory and writes it in one go as UTF-8.
 * For each contest, starters come from DB_Starter in result order according to the print
 * properties. Contests without starters are left out, and at most PlaceLimit rows are written per
 * table.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export.HTML
{
	/// <summary>
	/// Schreibt das Ergebnisheft als HTML-Datei: je Wettbewerb eine Tabelle mit Platz, Name,
	/// Verein und Ergebnis, in der Farbe des gewählten Stils.
	/// </summary>
	public class HTMLResultBook : IDisposable
	{
		private readonly List<Contest> _contests;
		private readonly ResultPrintProperties _printProperties;

		public HTMLResultBook(List<Contest> contests, ResultPrintProperties printProperties)
		{
			_contests = contests;
			_printProperties = printProperties;
		}

		/// <summary>
		/// Fragt nach der Zieldatei und schreibt das Ergebnisheft im Stil style
		/// ("Standard - blau" oder "Standard - grün").
		/// </summary>
		public void Export(IWin32Window owner, string style)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.FileName = "Ergebnisheft";
				dlg.DefaultExt = "html";
				dlg.Filter = "HTML-Dateien (*.html)|*.html";
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return;
				Write(dlg.FileName, style);
			}
		}

		/// <summary>
		/// Schreibt das Ergebnisheft nach path.
		/// </summary>
		public void Write(string path, string style)
		{
			// Any style text containing "grün" selects green; everything else, including null,
			// falls back to blue.
			string color = style != null && style.Contains("grün") ? "#2e7d32" : "#1f4e8c";
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("<!DOCTYPE html>");
			sb.AppendLine("<html><head><meta charset=\"utf-8\"><title>Ergebnisheft</title>");
			sb.AppendLine("<style>body{font-family:sans-serif}h2{color:" + color + "}th{background:" + color
				+ ";color:#fff;text-align:left;padding:2px 6px}td{padding:2px 6px}tr:nth-child(even){background:#eee}</style>");
			sb.AppendLine("</head><body><h1>Ergebnisheft</h1>");
			foreach (Contest c in _contests)
			{
				// PlaceLimit is passed as a flag that is true for any value below Int32.MaxValue,
				// so Int32.MaxValue means no limit. The negation of PrintRenounce is passed as
				// well.
				List<Starter2> starters = DB_Starter.GetStartsOrderedByResult(c.CON_ID,
					_printProperties.PrintNA,
					_printProperties.PrintDisq,
					_printProperties.NameFirst,
					_printProperties.IgnoreAnonym,
					false,
					_printProperties.ContestMapping,
					_printProperties.PlaceLimit < Int32.MaxValue,
					_printProperties.PrintRenounce == false,
					false);
				if (starters.Count == 0)
					continue;
				sb.AppendLine("<h2>" + Enc(c.Code + " " + c.Label) + "</h2>");
				sb.AppendLine("<table><tr><th>Platz</th><th>Name</th><th>Verein</th><th>Ergebnis</th></tr>");
				int place = 0;
				foreach (Starter2 s in starters)
				{
					place++;
					// The counter counts every row, so with PlaceLimit 3 the fourth starter ends
					// the table after three rows.
					if (place > _printProperties.PlaceLimit)
						break;
					// Disqualified, z.Q. and zero-result starters get a status text instead of a
					// rank but still advance the counter. For example, a disqualified starter in
					// row 2 makes the next starter "3.".
					string label = s.Disqualification ? "disq." : s.NZQ ? "z.Q." : s.Result == 0 ? "n.a." : place + ".";
					sb.AppendLine("<tr><td>" + label + "</td><td>" + Enc(s.Name)
						+ "</td><td>" + Enc(s.Club == null ? "" : s.Club.ToString()) + "</td><td>"
						+ s.Result + "</td></tr>");
				}
				sb.AppendLine("</table>");
			}
			sb.AppendLine("</body></html>");
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		private static string Enc(string text)
		{
			// Names and labels are HTML-encoded, with null becoming empty; results are numbers and
			// are appended as they are.
			return WebUtility.HtmlEncode(text ?? "");
		}

		/// <summary>
		/// There is nothing to release.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
