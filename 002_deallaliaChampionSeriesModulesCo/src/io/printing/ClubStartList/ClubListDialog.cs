using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ClubStartList
{
	/// <summary>
	/// Menü "Vereins-Starterlisten": Auswahl der Vereine, Vorschau und Druck über ClubListPrint.
	/// </summary>
	public class ClubListDialog : PrintChoiceDialog
	{
		/// <summary>
		/// Starts je Seite der Vereins-Starterliste.
		/// </summary>
		public const int STARTS_PER_PAGE = 40;

		public ClubListDialog() : base("Vereins-Starterlisten drucken", "Vereine:")
		{
			SetItems(DB_Clubs.GetAllClubsAsObject());
			AddButton("Drucken", (s, e) => Run(false));
			AddButton("Vorschau", (s, e) => Run(true));
		}

		private void Run(bool preview)
		{
			if (!HasChoice())
				return;
			List<ClubListPage> pages = CreatePages(GetChecked<Club>());
			if (pages.Count == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");
				return;
			}
			ClubListPrint print = new ClubListPrint();
			if (preview)
				print.Preview(pages);
			else
				print.Print(pages);
			print.Dispose();
		}

		/// <summary>
		/// Je Verein seine Starts in allen Wettbewerben, nach Disziplin geordnet und in Seiten
		/// aufgeteilt; Vereine ohne Starts bekommen keine Seite.
		/// </summary>
		public static List<ClubListPage> CreatePages(List<Club> clubs)
		{
			List<int> conIds = ContestControl.AllContests.Select(c => c.CON_ID).ToList();
			List<ClubListPage> pages = new List<ClubListPage>();
			foreach (Club club in clubs)
			{
				List<Start2> starts = DB_Starter.GetStartsByClub(club.VID, conIds)
					.OrderBy(s => s.Contest.DIS_ID).ToList();
				List<List<Start2>> split = Split(starts, STARTS_PER_PAGE);
				for (int i = 0; i < split.Count; i++)
					pages.Add(new ClubListPage { Club = club, Starts = split[i], Page = i + 1, PageCount = split.Count });
			}
			return pages;
		}
	}
}
