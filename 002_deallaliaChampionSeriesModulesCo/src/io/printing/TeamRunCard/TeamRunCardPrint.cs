/*
 * Prints or previews team run cards from a list of pages, each page naming a team and whether a
 * forwarding signature line is needed. Printing is driven by the PrintDocument's PrintPage event.
 * For each printed sheet, Doc_PrintPage picks one card, or two cards in the upper and lower half,
 * and draws each with PrintPage in points on an A4-sized XGraphics. Print and Preview reset the
 * page counters before printing starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.Framework.Components.Printing;
using PdfSharp;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamRunCard
{
	/// <summary>
	/// One card to print, holding the team, a series number and the signature flag.
	/// </summary>
	public class TeamRunCardPage
	{
		private Team _team;
		public Team Team
		{
			get
			{
				return _team;
			}
			set
			{
				_team = value;
			}
		}

		private int _series;
		public int Series
		{
			get
			{
				return _series;
			}
			set
			{
				_series = value;
			}
		}

		private bool _printForwardSignature;
		/// <summary>
		/// When true, PrintPage draws the yes/no forwarding line with a signature field above the
		/// footer.
		/// </summary>
		public bool PrintForwardSignature
		{
			get
			{
				return _printForwardSignature;
			}
			set
			{
				_printForwardSignature = value;
			}
		}
	}

	public class TeamRunCardPrint
	{
		/// <summary>
		/// True puts one card on each sheet; false puts two cards on each sheet, one in each half.
		/// </summary>
		private readonly bool bPrintOnePerPage;

		#region Quelltext des Designers

		private PrintDialog pdPrint;
		private PrintDocument pdDoc;
		#endregion
		private List<TeamRunCardPage> pageList;
		/// <summary>
		/// iActualPage counts sheets, not cards. iCorrectureIndex shifts card indexes back by one
		/// for each sheet that held a single card in two-per-sheet mode.
		/// </summary>
		private int iActualPage;
		private int iPageCount;
		private int iCorrectureIndex;

		private readonly XFont boldFont = new XFont("Arial", 12, XFontStyle.Bold);
		private readonly XFont normalFont = new XFont("Arial", 12, XFontStyle.Regular);
		private readonly XFont tableFont = new XFont("Arial", 9, XFontStyle.Regular);
		private readonly XFont largeFont = new XFont("Arial", 21, XFontStyle.Regular);
		
		public TeamRunCardPrint(bool bPrintOnePerPage)
		{
			InitializeComponent();
			this.bPrintOnePerPage = bPrintOnePerPage;
		}

		/// <summary>
		/// Connects the print dialog to the document and routes every page request to
		/// Doc_PrintPage.
		/// </summary>
		private void InitializeComponent()
		{
			pdPrint = new PrintDialog();
			pdDoc = new PrintDocument();

			pdPrint.Document = pdDoc;

			pdDoc.PrintPage += new PrintPageEventHandler(Doc_PrintPage);
		}

		/// <summary>
		/// Also clears the list passed to Print or Preview, because pageList refers to the caller's
		/// list.
		/// </summary>
		public void Dispose()
		{
			pdPrint?.Dispose();
			pdDoc?.Dispose();

			pageList?.Clear();
			pageList = null;
		}

		/// <summary>
		/// Resets the counters, so printing always starts with the first card. Nothing is printed
		/// unless the user confirms the dialog.
		/// </summary>
		public void Print(List<TeamRunCardPage> pageList)
		{
			this.pageList = pageList;

			iActualPage = 0;
			iCorrectureIndex = 0;
			iPageCount = pageList.Count;

			if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
			{
				pdDoc.Print();
			}
		}

		/// <summary>
		/// If the preview is confirmed, Print starts a fresh run, which shows the print dialog
		/// again.
		/// </summary>
		public void Preview(List<TeamRunCardPage> pageList)
		{
			this.pageList = pageList;

			iActualPage = 0;
			iCorrectureIndex = 0;
			iPageCount = pageList.Count;

			PrintPrevDialog dlg = new PrintPrevDialog(pdDoc);

			dlg.WindowState = FormWindowState.Maximized;

			if (dlg.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
			{
				Print(this.pageList);
			}
			dlg.Dispose();
		}

		private void Doc_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			// Switches the graphics unit to points so the PdfSharp coordinates below are measured
			// in points.
			g.PageUnit = GraphicsUnit.Point;

			XGraphics gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4));

			if (iActualPage > iPageCount)
			{
				iActualPage = 0;
				iCorrectureIndex = 0;
			}

			TeamRunCardPage rcPage;

			int height = (int)gfx.PageSize.Height;
			// On A4 (842 points high), the two halves split at 421 points.
			int middle = height / 2;
			int y_begin = 20;
			int y_end;

			// In two-per-sheet mode, sheet n starts at card 2n minus the correction, e.g. sheet 2
			// with one correction starts at card 3.
			int pageIndex = (bPrintOnePerPage) ? iActualPage : (iActualPage * 2) - iCorrectureIndex;
			if (pageIndex >= pageList.Count) return;

			// erste Seite
			if (bPrintOnePerPage)
			{
				rcPage = pageList[iActualPage];
				y_end = middle;

				PrintPage(rcPage, gfx, y_begin, y_end);
			}
			else
			{
				rcPage = pageList[(iActualPage * 2) - iCorrectureIndex];
				y_end = middle;

				if (PrintPage(rcPage, gfx, y_begin, y_end))
				{
					// A card that needs the whole sheet ends the sheet and adds one correction, so
					// the following card starts the next sheet.
					iCorrectureIndex++;
					iActualPage++;
					e.HasMorePages = true;
					return;
				}
			}


			// zweite Seite
			if (!bPrintOnePerPage)
			{
				pageIndex = (bPrintOnePerPage) ? iActualPage : ((iActualPage * 2) + 1) - iCorrectureIndex;
				if (pageIndex >= pageList.Count) return;

				int rcPageIndex = (iActualPage * 2) + 1 - iCorrectureIndex;
				if (rcPageIndex < pageList.Count)
				{
					y_begin = y_begin + middle;
					rcPage = pageList[rcPageIndex];

					PrintPage(rcPage, gfx, y_begin, height);
				}
			}

			// Continues while the last index used is below the final card. Example with one card
			// per sheet and 3 cards: sheets 0 and 1 continue, and sheet 2 resets the counter and
			// ends.
			if (pageIndex < iPageCount - 1)
			{
				iActualPage++;
				e.HasMorePages = true;
			}
			else
			{
				iActualPage = 0;
				e.HasMorePages = false;
			}
		}

		public bool PrintPage(TeamRunCardPage rcPage, XGraphics gfx, int y_begin, int y_end)
		{
			int height = y_begin;

			int leftBorder;

			int margin_left = 30;
			int margin_right = 50;

			int footer = 0;
			// Right edge for right-aligned text: page width minus 80 plus the left margin, about
			// 545 points on A4.
			int width = (int)gfx.PageSize.Width - 80 + margin_left;

			bool bNextPage = false;

			Templates.DrawHeader(gfx, "Mannschafts-Laufzettel", y_begin);
			height = height + 70;

			// left - console
			gfx.DrawString(rcPage.Team.Club.Label + " " + rcPage.Team.TeamNo.ToString(), boldFont, XBrushes.Black, margin_left, height);
			height = height + 15;
			// right - console
			int right_pos = width - (int)gfx.MeasureString(rcPage.Team.TID.ToString(), largeFont).Width;
			gfx.DrawString(rcPage.Team.TID.ToString(), largeFont, XBrushes.Black, right_pos, height);
			// left - console
			gfx.DrawString(rcPage.Team.Contest.Code + " " + rcPage.Team.Contest.Label, boldFont, XBrushes.Black, margin_left, height);
			height = height + 10;

			leftBorder = 30;

			foreach (Starter2 s in rcPage.Team.Starter)
			{
				// Each starter row moves 30 points down and shows SID, name and number at fixed
				// offsets, with a box drawn on the right.
				height = height + 30;
				gfx.DrawString(s.SID.ToString(), boldFont, XBrushes.Black, leftBorder, height);
				gfx.DrawString(s.Name, normalFont, XBrushes.Black, leftBorder + 50, height);
				gfx.DrawString(s.WKPNr, normalFont, XBrushes.Black, leftBorder + 210, height);

				Templates.DrawXLargeRectangle(gfx, width - margin_right, height - 17);
			}

			height = height + 30;

			Templates.DrawBoldXLargeRectangle(gfx, width - margin_right - 1, height - 10);

			if (footer > y_end)
			{
				y_end = (int)gfx.PageSize.Height;
				bNextPage = true;
			}

			if (rcPage.PrintForwardSignature)
			{
				// The signature line sits 55 points above the card's lower edge and 5 points above
				// the footer.
				gfx.DrawString("Weitermeldung zur nächsten Meisterschaft: [    ] JA  [    ] NEIN  Unterschrift: ____________________________", tableFont, XBrushes.Black, margin_left, y_end - 55);
			}

			Templates.DrawFooter(gfx, y_end - 50);

			return bNextPage;
		}
	}
}
