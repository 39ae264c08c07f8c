/*
 * Builds club invoices from entry-fee bookings and stored further bookings, and passes them to
 * preview, print, a PDF file, a DTAUS file or a SEPA XML file. CreatePages is the core: for each
 * checked club it fills InvoicePage objects up to a row limit, gives all pages of one invoice the
 * same number, page count and total, and marks the last page to print the sum. Every output button
 * calls Create anew, so the current selection and option always apply. The exports show their
 * settings dialog before reading any data and ask for the file last. CreateInvoices regroups the
 * pages into one Invoice per club for SEPA.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.accounting;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
	/// <summary>
	/// Menü "Abrechnung": Rechnungen je Verein (Startgebühren und weitere Buchungen) als Vorschau,
	/// Druck oder PDF über InvoiceListPrint; von hier aus die Rechnungsübersicht, weitere
	/// Buchungen sowie der DTAUS- und der SEPA-Export.
	/// </summary>
	public class CalculationDialog : PrintChoiceDialog
	{
		/// <summary>
		/// The initial state comes from the setting invoicePrintNoNzQCalculation; the current state
		/// is passed to CreatePages as noNzQCalculation.
		/// </summary>
		private readonly CheckBox cbNoNzQCalculation;

		public CalculationDialog() : base("Abrechnung", "Vereine:")
		{
			SetItems(DB_Clubs.GetAllClubsAsObject());
			cbNoNzQCalculation = AddOption("Starter ohne Qualifikation (z.Q.) nicht berechnen", DBAccess.Settings.GetBoolean("invoicePrintNoNzQCalculation", false));
			AddButton("SEPA...", (s, e) => ExportSepa());
			AddButton("DTAUS...", (s, e) => ExportDtaus());
			AddButton("Buchung...", (s, e) => { using (AddDialog dlg = new AddDialog(true, null)) dlg.ShowDialog(this); });
			AddButton("Übersicht...", (s, e) => { using (InvoiceOverviewDialog dlg = new InvoiceOverviewDialog()) dlg.ShowDialog(this); });
			AddButton("PDF", (s, e) => SavePdf());
			AddButton("Drucken", (s, e) => { List<InvoicePage> p = Create(); if (p != null) new InvoiceListPrint().Print(p); });
			AddButton("Vorschau", (s, e) => { List<InvoicePage> p = Create(); if (p != null) new InvoiceListPrint().Preview(p); });
		}

		private List<InvoicePage> Create()
		{
			if (!HasChoice())
				return null;
			// Each checked club is read again by its VID so the invoice uses the stored club data;
			// if that lookup returns null, the checked object is used instead.
			List<InvoicePage> pages = CreatePages(GetChecked<Club>().Select(c => DB_Clubs.GetClubObject(c.VID) ?? c).ToList(), cbNoNzQCalculation.Checked);
			if (pages.Count > 0)
				return pages;
			ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");
			return null;
		}

		/// <summary>
		/// Die Rechnungsseiten der Vereine: Startgebühren aller Wettbewerbe und die gespeicherten
		/// Buchungen; die Summe steht auf der letzten Seite einer Rechnung. Vereine ohne Buchung
		/// bekommen keine Rechnung.
		/// </summary>
		public static List<InvoicePage> CreatePages(List<Club> clubs, bool noNzQCalculation)
		{
			List<InvoicePage> pages = new List<InvoicePage>();
			// The starting number is read from the settings. Each club that gets an invoice takes
			// the next number, and clubs without bookings take none.
			int invoiceNumber = DBAccess.Settings.GetInt("invoiceNumber");
			foreach (Club club in clubs)
			{
				// Entry fees are gathered over all contests; noNzQCalculation is handed through
				// unchanged.
				List<InvoiceBooking> starts = DB_Entryfees.GetStartsForClub(club.VID, ContestControl.AllContests, false, false, noNzQCalculation, 0).Bookings;
				List<InvoiceBooking> others = DB_Invoices.GetBookingsForClub(club.VID);
				if (starts.Count + others.Count == 0)
					continue;

				List<InvoicePage> clubPages = new List<InvoicePage>();
				// The first page has its own row limit; once a booking has been placed, later
				// pages use PRINT_ROWS_PER_PAGE.
				int rows = InvoiceListPrint.GetFirstPagePrintableRows();
				InvoicePage page = null;
				foreach (InvoiceBooking booking in starts)
				{
					// A new page starts when the current one already holds rows entries of both
					// kinds. E.g. with a first-page limit of 20 and a later limit of 30, 45 start
					// bookings give pages of 20 and 25.
					if (page == null || page.BookingsStart.Count + page.Bookings.Count >= rows)
						clubPages.Add(page = NewPage(club, invoiceNumber));
					page.BookingsStart.Add(booking);
					rows = InvoiceListPrint.PRINT_ROWS_PER_PAGE;
				}
				// Without start bookings, the further bookings begin on a first page with its
				// limit. Otherwise they continue on the last start page, using the limit already
				// held in rows.
				rows = clubPages.Count == 0 ? InvoiceListPrint.GetFirstPagePrintableRows() : rows;
				foreach (InvoiceBooking booking in others)
				{
					if (page == null || page.BookingsStart.Count + page.Bookings.Count >= rows)
						clubPages.Add(page = NewPage(club, invoiceNumber));
					page.Bookings.Add(booking);
					rows = InvoiceListPrint.PRINT_ROWS_PER_PAGE;
				}
				// page is set here, because a club only gets past the check above with at least
				// one booking, and that booking created a page.
				page.PrintSum = true;
				// The total covers every page of this invoice and is copied to all of them, while
				// only the last page prints it.
				decimal sum = 0;
				foreach (InvoicePage p in clubPages)
					sum += p.Sum();
				for (int i = 0; i < clubPages.Count; i++)
				{
					clubPages[i].Page = i + 1;
					clubPages[i].PageCount = clubPages.Count;
					clubPages[i].SumValue = sum;
				}
				pages.AddRange(clubPages);
				// Incremented only after the club's pages are done, so all pages of one invoice
				// share a number.
				invoiceNumber++;
			}
			return pages;
		}

		private static InvoicePage NewPage(Club club, int invoiceNumber)
		{
			return new InvoicePage
			{
				Club = club,
				InvoiceNumber = invoiceNumber.ToString(),
				BookingsStart = new List<InvoiceBooking>(),
				Bookings = new List<InvoiceBooking>(),
				Text = new List<string>()
			};
		}

		/// <summary>
		/// Schreibt die Rechnungen als PDF, eine A4-Seite je Rechnungsseite.
		/// </summary>
		public static void SavePdf(List<InvoicePage> pages, string fileName)
		{
			PdfDocument pdDoc = new PdfDocument(fileName);
			pdDoc.Info.Creator = "ChampionShot";
			pdDoc.Info.CreationDate = DateTime.Now;
			InvoiceListPrint print = new InvoiceListPrint();
			print.InitializePdfPrint(pages);
			// One A4 PDF page per InvoicePage. Doc_PrintPage receives only the graphics of the new
			// page, so the page list reaches the printer beforehand through InitializePdfPrint; it
			// is called pages.Count times.
			for (int i = 0; i < pages.Count; i++)
			{
				PdfPage curPage = pdDoc.AddPage();
				curPage.Size = PageSize.A4;
				print.Doc_PrintPage(XGraphics.FromPdfPage(curPage));
			}
			// Close finishes writing to the file named in the constructor.
			pdDoc.Close();
		}

		/// <summary>
		/// Die Rechnungen je Verein, wie der SEPA-Export sie liest.
		/// </summary>
		public static List<Invoice> CreateInvoices(List<InvoicePage> pages)
		{
			List<Invoice> invoices = new List<Invoice>();
			foreach (InvoicePage page in pages)
			{
				// Page 1 marks the start of each invoice, so each invoice is built once. Its
				// bookings are gathered from every page carrying the same Club, which CreatePages
				// sets on all pages of one club.
				if (page.Page != 1)
					continue;
				Invoice invoice = new Invoice { InvoiceID = page.InvoiceNumber, Club = page.Club, BookingsStart = new List<InvoiceBooking>(), BookingsOther = new List<InvoiceBooking>() };
				foreach (InvoicePage p in pages)
				{
					if (p.Club != page.Club)
						continue;
					invoice.BookingsStart.AddRange(p.BookingsStart);
					invoice.BookingsOther.AddRange(p.Bookings);
				}
				invoices.Add(invoice);
			}
			return invoices;
		}

		private void SavePdf()
		{
			List<InvoicePage> pages = Create();
			if (pages == null)
				return;
			string file = AskFile("Rechnungen", "pdf", "PDF-Dateien (*.pdf)|*.pdf");
			if (file != null)
				SavePdf(pages, file);
		}

		private void ExportDtaus()
		{
			using (DTAUSSettingDialog dlg = new DTAUSSettingDialog())
			{
				// Cancelling the settings dialog ends the export before any data is read.
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
			}
			List<InvoicePage> pages = Create();
			if (pages == null)
				return;
			string file = AskFile("DTAUS0", "txt", "DTAUS-Dateien (*.txt)|*.txt");
			// Only first pages are passed, one per invoice. A cancelled file dialog gives null and
			// skips the export, and a negative return from CreateExport is reported as failure.
			if (file != null && new DTAUSExport().CreateExport(new ArrayList(pages.FindAll(p => p.Page == 1)), file) < 0)
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die DTAUS-Datei konnte nicht erstellt werden!");
		}

		private void ExportSepa()
		{
			SEPAExport export;
			using (SEPASettingDialog dlg = new SEPASettingDialog())
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				// The export object is taken from the dialog before the using block disposes the
				// dialog.
				export = dlg.SepaExport;
			}
			List<InvoicePage> pages = Create();
			if (pages == null)
				return;
			string file = AskFile("SEPA-Lastschrift", "xml", "SEPA-Dateien (*.xml)|*.xml");
			if (file != null && export.CreateExport(CreateInvoices(pages), file) < 0)
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die SEPA-Datei konnte nicht erstellt werden!");
		}

		private string AskFile(string name, string ext, string filter)
		{
			// Returns null unless the dialog is confirmed with OK.
			using (SaveFileDialog dialog = new SaveFileDialog { FileName = name, DefaultExt = ext, Filter = filter })
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
		}
	}
}
