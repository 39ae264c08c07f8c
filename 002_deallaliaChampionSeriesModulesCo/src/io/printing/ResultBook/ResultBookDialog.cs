using System.Collections.Generic;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook
{
	/// <summary>
	/// Menü "Ergebnisheft": Auswahl der Wettbewerbe und der Inhalte, dann Vorschau, Druck, PDF
	/// (eine Datei oder je Verein) oder Export über ResultbookPrintHandler.
	/// </summary>
	public class ResultBookDialog : PrintChoiceDialog
	{
		private readonly CheckBox cbTitlePage;
		private readonly CheckBox cbContent;
		private readonly CheckBox cbDescription;
		private readonly CheckBox cbMedals;
		private readonly CheckBox cbSeries;
		private readonly CheckBox cbPerClub;

		public ResultBookDialog() : base("Ergebnisheft", "Wettbewerbe:")
		{
			SetItems(ContestControl.AllContests);
			cbTitlePage = AddOption("Titelseite", true);
			cbContent = AddOption("Inhaltsverzeichnis", true);
			cbDescription = AddOption("Legende", true);
			cbMedals = AddOption("Medaillenspiegel", false);
			cbSeries = AddOption("Serien drucken", true);
			cbPerClub = AddOption("PDF je Verein", false);
			AddButton("Export", (s, e) => { if (HasChoice()) CreateHandler(true).ExportDoc(); });
			AddButton("PDF", (s, e) => { if (HasChoice()) CreateHandler(false).PrintPDF(null, true); });
			AddButton("Drucken", (s, e) => { if (HasChoice()) CreateHandler(false).PrintDoc(); });
			AddButton("Vorschau", (s, e) => { if (HasChoice()) CreateHandler(false).PrintPreview(); });
		}

		/// <summary>
		/// Die Druckeinstellungen aus den Optionen des Dialogs.
		/// </summary>
		public ResultPrintProperties PrintProperties
		{
			get
			{
				return new ResultPrintProperties(cbMedals.Checked, cbMedals.Checked, false, true, true, true, cbSeries.Checked,
					cbContent.Checked, true, int.MaxValue, cbTitlePage.Checked, cbDescription.Checked, true, false, false, false, 0, false, true);
			}
		}

		/// <summary>
		/// Der Druck der angehakten Wettbewerbe; mit "PDF je Verein" für alle Vereine.
		/// </summary>
		public ResultbookPrintHandler CreateHandler(bool export)
		{
			List<Club> clubs = cbPerClub.Checked ? DB_Clubs.GetAllClubsAsObject() : null;
			return new ResultbookPrintHandler(PrintProperties, GetChecked<Contest>(), export, clubs) { ParentForm = this };
		}
	}
}
