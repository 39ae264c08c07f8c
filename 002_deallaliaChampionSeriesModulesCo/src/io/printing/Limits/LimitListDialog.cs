/*
 * Print dialog that turns the limits of the checked contests into a four-column table for
 * ListPrint. The table is shown as a preview, printed, or saved as a PDF whose suggested name is
 * "Limitliste".
 */
using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Limits
{
	/// <summary>
	/// Menü "Limitliste": die Einzel- und Mannschaftslimits der gewählten Wettbewerbe
	/// (DB_Limit.GetLimitPrintoverview), als Vorschau, Druck oder PDF.
	/// </summary>
	public class LimitListDialog : PrintChoiceDialog
	{
		public LimitListDialog() : base("Limitliste drucken", "Wettbewerbe:")
		{
			SetItems(ContestControl.AllContests);
			AddButton("PDF", (s, e) => { ListPrint p = Create(); if (p != null) SavePdf(p, "Limitliste"); });
			AddButton("Drucken", (s, e) => Create()?.Print(this));
			AddButton("Vorschau", (s, e) => Create()?.Preview(this));
		}

		/// <summary>
		/// Returns null when nothing is checked, so the button handlers above stop without
		/// printing.
		/// </summary>
		private ListPrint Create()
		{
			return HasChoice() ? CreatePrint(GetChecked<Contest>()) : null;
		}

		/// <summary>
		/// Die Limitliste der Wettbewerbe.
		/// </summary>
		public static ListPrint CreatePrint(List<Contest> contests)
		{
			List<string[]> rows = new List<string[]>();
			// All checked contest IDs go to the database in a single call. Row order follows the
			// order in which GetLimitPrintoverview returns the limits.
			foreach (Limit l in DB_Limit.GetLimitPrintoverview(contests.Select(c => c.CON_ID).ToList()))
			{
				// A limit of zero or less prints as "-". For example, SingleLimit 0 and TeamLimit
				// 3 give "-" and "3".
				rows.Add(new string[] { l.Contest.Code, l.Contest.Label,
					l.SingleLimit > 0 ? l.SingleLimit.ToString() : "-",
					l.TeamLimit > 0 ? l.TeamLimit.ToString() : "-" });
			}
			return new ListPrint("Limitliste", new string[] { "RegelNr", "Wettbewerb", "Einzel", "Mannschaft" },
				new int[] { 36, 100, 380, 460 }, rows);
		}
	}
}
