/*
 * Lets the user check contests and turns their planned starts into one RunCardPrint, which the
 * PDF, print and preview buttons each build anew on every click. Create returns null after an info
 * box when no contest is checked or the selection holds no starts, so no button does anything
 * further in that case. CreatePrint is static and needs no dialog instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.RunCard
{
	/// <summary>
	/// Menü "Laufkarten": Auswahl der Wettbewerbe, Laufkarten ihrer Starts als Vorschau, Druck
	/// oder PDF.
	/// </summary>
	public class RunCardDialog : PrintChoiceDialog
	{
		public RunCardDialog() : base("Laufkarten drucken", "Wettbewerbe:")
		{
			SetItems(ContestControl.AllContests);
			AddButton("PDF", (s, e) => SavePdf());
			AddButton("Drucken", (s, e) => Create()?.Print(this));
			AddButton("Vorschau", (s, e) => Create()?.Preview(this));
		}

		private RunCardPrint Create()
		{
			if (!HasChoice())
				return null;
			// A print with PageCount 0 means none of the chosen contests has a start; e.g. two
			// contests without starts give (0 + 3) / 4 = 0 pages.
			RunCardPrint print = CreatePrint(GetChecked<Contest>());
			if (print.PageCount > 0)
				return print;
			ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");
			return null;
		}

		private void SavePdf()
		{
			RunCardPrint print = Create();
			if (print == null)
				return;
			// The file name is asked for only after Create has found data to write.
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.FileName = "Laufkarten";
				dialog.DefaultExt = "pdf";
				dialog.Filter = "PDF-Dateien (*.pdf)|*.pdf";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					print.SavePdf(dialog.FileName);
			}
		}

		/// <summary>
		/// Die Laufkarten aller geplanten Starts der Wettbewerbe.
		/// </summary>
		public static RunCardPrint CreatePrint(List<Contest> contests)
		{
			List<Start2> starts = new List<Start2>();
			// Starts are appended contest by contest in the checked order, so the cards of one
			// contest stay together, but one page can hold cards of two contests.
			foreach (Contest c in contests)
				starts.AddRange(DB_Startplan.GetAllStarts(c.CON_ID, false, false, false, false));
			return new RunCardPrint(starts);
		}
	}
}
