/*
 * Print dialog that lists the checked contests one row each and sends that table to ListPrint for
 * preview, printing or a PDF file. Each row holds code, label, class, date, location, first-run
 * starters and team count, taken from the contest's start plan.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ContestOverview
{
	/// <summary>
	/// Menü "Wettbewerbsübersicht": je gewähltem Wettbewerb Klasse, Datum, Ort und die Zahl der
	/// Starter und Mannschaften, als Vorschau, Druck oder PDF.
	/// </summary>
	public class ContestOverviewDialog : PrintChoiceDialog
	{
		public ContestOverviewDialog() : base("Wettbewerbsübersicht drucken", "Wettbewerbe:")
		{
			SetItems(ContestControl.AllContests);
			// When nothing is checked, Create returns null after HasChoice has shown its message,
			// so no file dialog opens.
			AddButton("PDF", (s, e) => { ListPrint p = Create(); if (p != null) SavePdf(p, "Wettbewerbsuebersicht"); });
			AddButton("Drucken", (s, e) => Create()?.Print(this));
			AddButton("Vorschau", (s, e) => Create()?.Preview(this));
		}

		private ListPrint Create()
		{
			return HasChoice() ? CreatePrint(GetChecked<Contest>()) : null;
		}

		/// <summary>
		/// Die Übersicht der Wettbewerbe.
		/// </summary>
		public static ListPrint CreatePrint(List<Contest> contests)
		{
			List<string[]> rows = new List<string[]>();
			foreach (Contest c in contests)
			{
				// One database read per checked contest. The same start plan supplies the date,
				// the location and both counts.
				ContestStartplan sp = DB_Contest.GetContestStartplan(c.CON_ID, false);
				rows.Add(new string[] { c.Code, c.Label, c.Class?.Code,
					sp.Date, sp.Location, sp.Starts1stRun.ToString(), sp.CountTeams.ToString() });
			}
			// The column values are left edges in points and pair with the seven headers by index.
			return new ListPrint("Wettbewerbsübersicht",
				new string[] { "RegelNr", "Wettbewerb", "Klasse", "Datum", "Ort", "Starter", "Mannsch." },
				new int[] { 36, 90, 270, 320, 390, 480, 520 }, rows);
		}
	}
}
