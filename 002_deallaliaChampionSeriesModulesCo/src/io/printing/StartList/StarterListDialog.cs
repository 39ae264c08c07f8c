/*
 * Lets the user check contests and shows or prints their start lists. CreatePages splits each
 * contest's starts into pages of at most STARTS_PER_PAGE entries and numbers them within that
 * contest. Run builds a StarterListPrint on each click, hands it the pages, and disposes it
 * afterwards. An empty result only shows an info box.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartList
{
	/// <summary>
	/// Menü "Starterlisten": Auswahl der Wettbewerbe, Vorschau und Druck über StarterListPrint.
	/// </summary>
	public class StarterListDialog : PrintChoiceDialog
	{
		/// <summary>
		/// Starts je Seite der Starterliste.
		/// </summary>
		public const int STARTS_PER_PAGE = 40;

		public StarterListDialog() : base("Starterlisten drucken", "Wettbewerbe:")
		{
			SetItems(ContestControl.AllContests);
			AddButton("Drucken", (s, e) => Run(false));
			AddButton("Vorschau", (s, e) => Run(true));
		}

		private void Run(bool preview)
		{
			if (!HasChoice())
				return;
			// An empty list means that no chosen contest produced a single chunk of starts.
			List<StartListPage> pages = CreatePages(GetChecked<Contest>());
			if (pages.Count == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");
				return;
			}
			StarterListPrint print = new StarterListPrint();
			if (preview)
				print.Preview(pages);
			else
				print.Print(pages);
			print.Dispose();
		}

		/// <summary>
		/// Je Wettbewerb die Starts des Startplans, aufgeteilt in Seiten.
		/// </summary>
		public static List<StartListPage> CreatePages(List<Contest> contests)
		{
			List<StartListPage> pages = new List<StartListPage>();
			foreach (Contest c in contests)
			{
				List<Start2> starts = DB_Startplan.GetAllStarts(c.CON_ID, false, false, false, false);
				List<List<Start2>> split = Split(starts, STARTS_PER_PAGE);
				// Page and PageCount count within one contest, so the next contest starts again at
				// page 1; e.g. three chunks become pages 1 of 3, 2 of 3 and 3 of 3.
				for (int i = 0; i < split.Count; i++)
					pages.Add(new StartListPage(c.CON_ID) { Starts = split[i], Page = i + 1, PageCount = split.Count });
			}
			return pages;
		}
	}
}
