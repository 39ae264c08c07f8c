/*
 * Prints a starter list with PdfSharp XGraphics drawn onto the GDI+ Graphics of a PrintDocument,
 * one StartListPage per printed page. Print and Preview store the page list and reset the page
 * counter. The document then raises PrintPage once per sheet: Doc_PrintPage draws the current page
 * through PrintPage and advances the counter until the last page. One of Print or Preview must run
 * before the document prints, because the handler reads the stored list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using de.allalia.Framework.Components.Printing;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.Libraries.IO;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using PdfSharp.Drawing;
using PdfSharp;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartList
{
	public class StarterListPrint
	{
		/// <summary>
		/// Builds the dialogs and hooks Doc_PrintPage to the document once, so the same instance
		/// can print or preview many times.
		/// </summary>
		public StarterListPrint()
		{
			InitializeComponent();
		}


		// Decladations
		#region Declarations

		private PrintDialog pdPrint;
		private PrintPreviewDialog ppdPreview;
		/// <summary>
		/// Shared by the print dialog and the preview; its PrintPage event drives all drawing.
		/// </summary>
		private PrintDocument pdDoc;



		// Daten
		List<StartListPage> alPages;

		// Fonts
		private readonly XFont headerFont = new XFont("Microsoft Sans Serif", 13, XFontStyle.Bold);
		private readonly XFont boldFont = new XFont("Microsoft Sans Serif", 10, XFontStyle.Bold);
		private readonly XFont tableFont = new XFont("Microsoft Sans Serif", 9);

		/// <summary>
		/// Zero-based index into alPages of the next page to draw. It returns to 0 after the last
		/// page, so a later run starts again at the first page.
		/// </summary>
		private int iActualPage;
		private int iPageCount;
		/// <summary>
		/// Scratch values reused by PrintPage for text and horizontal offsets.
		/// </summary>
		private string sTemp;
		private double fTemp;
		#endregion

		// Methoden
		//--------------------------------------------
		#region InitializeComponent

		private void InitializeComponent()
		{
			this.pdPrint = new PrintDialog();
			this.pdDoc = new PrintDocument();
			this.ppdPreview = new PrintPreviewDialog();

			this.pdPrint.Document = pdDoc;

			this.pdDoc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);

			this.ppdPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ppdPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ppdPreview.ClientSize = new System.Drawing.Size(400, 300);
			this.ppdPreview.Document = pdDoc;
			this.ppdPreview.Enabled = true;
			this.ppdPreview.Location = new System.Drawing.Point(137, 25);
			this.ppdPreview.MinimumSize = new System.Drawing.Size(375, 250);
			this.ppdPreview.Name = "ppdPreview";
			this.ppdPreview.TransparencyKey = System.Drawing.Color.Empty;
			this.ppdPreview.Visible = false;

		}
		#endregion


		#region Dispose

		/// <summary>
		/// Print stores the caller's list by reference, so the Clear here empties the caller's list
		/// too.
		/// </summary>
		public void Dispose()
		{
			pdPrint?.Dispose();
			ppdPreview?.Dispose();
			pdDoc?.Dispose();

			alPages?.Clear();
			alPages = null;
		}

		#endregion

		// Print
		// --------------------------------------------

		public void Print(List<StartListPage> alPages)
		{
			this.alPages = alPages;
			iActualPage = 0;
			iPageCount = alPages.Count;

			// The document is printed only if the user confirms the dialog.
			if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
			{
				pdDoc.Print();
			}
		}

		// Preview
        // --------------------------------------------

        public void Preview(List<StartListPage> alPages)
		{
		    this.alPages = alPages;
		    this.iActualPage = 0;
		    this.iPageCount = alPages.Count;
		    // If the preview dialog returns OK, Print is called with the same pages. That resets
		    // the counter and shows the print dialog.
		    PrintPrevDialog printPreviewDialog = new PrintPrevDialog(this.pdDoc);
		    printPreviewDialog.WindowState = FormWindowState.Maximized;
		    if (printPreviewDialog.ShowDialog((IWin32Window) ModuleContext.Instance.Host.Form) == DialogResult.OK)
		      this.Print(alPages);
		  }
		// Preview-Ende

		// PrintPage
		// --------------------------------------------

		private void Doc_PrintPage(object sender, PrintPageEventArgs ev)
		{
			Graphics g = ev.Graphics;
			// Uses point units so GDI+ coordinates match the A4 size in points given to XGraphics.
			g.PageUnit = GraphicsUnit.Point;
			XGraphics gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PdfSharp.PageSize.A4));

			if (iActualPage > iPageCount)
				iActualPage = 0;

			// With an empty list, index 0 is out of range: the handler logs the error, draws
			// nothing, and HasMorePages keeps its default of false.
			if (iActualPage >= alPages.Count)
			{
				Log.Err.WriteLine("StarterListPrint: IndexOutOfBounds(" + iActualPage + ")");
				return;
			}
			PrintPage(gfx, (StartListPage)alPages[iActualPage]);

			// With 3 pages, indices 0 and 1 set HasMorePages; at index 2 the test 3 < 3 fails and
			// the counter resets.
			if (iActualPage + 1 < iPageCount)
			{
				iActualPage++;
				ev.HasMorePages = true;
			}
			else
			{
				iActualPage = 0;
				ev.HasMorePages = false;
			}
		}

		public void PrintPage(XGraphics gfx, StartListPage siPage)
		{

			// Lays out one page from top to bottom: footer and header templates, date, discipline
			// and page number, location and starter count, a rule, column heads, then start rows
			// grouped by Durchgang.
			int mayY = (int)gfx.PageSize.Height;
			int mayX = (int)gfx.PageSize.Width;
			int topY = 20;
			int posY = topY;
			int posX = 30;
			int offset;

			// This is mayX - 46, the right end of the separator line; on a 595-point A4 width it
			// is 549.
			offset = mayX - 76 + posX;
			// Template
			int footerY = mayY - 50;
			Templates.DrawFooter(gfx, footerY);

			Templates.DrawHeader(gfx, "Starterliste", topY);
			posY = posY + 70;

			// Datum
			gfx.DrawString(siPage.Contest.StartDate.ToString("dd.MM.yyyy"), headerFont, XBrushes.Black, posX, posY);

			// Disziplin
			if (siPage.Is2ndRun)
				gfx.DrawString(siPage.Contest.Discipline.Label + " 2. Startzeit", headerFont, XBrushes.Black, 120, posY);
			else
				gfx.DrawString(siPage.Contest.Discipline.Label, headerFont, XBrushes.Black, 120, posY);

			// Seite
			sTemp = "Seite " + siPage.Page + "/" + siPage.PageCount;
			// Right-aligns the text so it ends 70 points before the page's right edge.
			int offsetPage = mayX - 70 - (int)gfx.MeasureString(sTemp, headerFont).Width;
			gfx.DrawString(sTemp, headerFont, Brushes.Black, offsetPage, posY);

			posY += 20;

			// Ort
			gfx.DrawString(siPage.Contest.Location, headerFont, XBrushes.Black, 120, posY);

			// Starter
			sTemp = siPage.Contest.Starts1stRun + " Starter";
			offsetPage = mayX - 70 - (int)gfx.MeasureString(sTemp, headerFont).Width;
			gfx.DrawString(sTemp, headerFont, XBrushes.Black, offsetPage, posY);

			posY += 5;
			gfx.DrawLine(XPens.Black, posX, posY, offset, posY);

			posY += 19;
			int offsetStand = posX;
			// With posX 30 the columns start at 80, 150, 192, 252 and 397.
			int offsetRuleNo = offsetStand + 50;
			int offsetStartNo = offsetRuleNo + 70;
			int offsetTeamID = offsetStartNo + 42;
			int offsetName = offsetTeamID + 60;
			int offsetClub = offsetName + 145;
			gfx.DrawString("Stand", boldFont, XBrushes.Black, offsetStand, posY);
			gfx.DrawString("RegelNr", boldFont, XBrushes.Black, offsetRuleNo, posY);
			gfx.DrawString("StartNr", boldFont, XBrushes.Black, offsetStartNo - 10, posY);
			gfx.DrawString("Mannsch.", boldFont, XBrushes.Black, offsetTeamID, posY);
			gfx.DrawString("Name", boldFont, XBrushes.Black, offsetName, posY);
			gfx.DrawString("Verein", boldFont, XBrushes.Black, offsetClub, posY);

			posY += 17;
			int iRow = -1;
			// Starting at -1 makes the first start always print a heading. After that, a heading
			// is printed only when Durchgang rises, so Starts must be sorted by Durchgang.
			int iDurchgang = -1;
			foreach (Start2 sip in siPage.Starts)
			{
				if (sip.Durchgang > iDurchgang)
				{
					// Resetting to -1 means the first row under each heading becomes row 0 and is
					// shaded.
					iRow = -1;
					sTemp = "Durchgang: ";
					// A start time with both minute and second equal to 11 prints the placeholder
					// text; any other time prints the short date.
					if (sip.StartDate.Minute != 11 || sip.StartDate.Second != 11)
						sTemp += sip.StartDate.ToShortDateString();
					else
						sTemp += "<Datum fehlt>";
					sTemp += ", " + sip.Time + " Uhr";
					gfx.DrawString(sTemp, boldFont, XBrushes.Black, 40, posY);
					posY += 16;
					iDurchgang = sip.Durchgang;
				}

				if (++iRow % 2 == 0)
				{
					// Shades every even row. The band starts one font height above the baseline so
					// it lies behind the text.
					gfx.DrawRectangle(XBrushes.LightGray, posX, posY - tableFont.Height + 1, mayX - 45 - posX, tableFont.Height + 3);
				}

				// Right-aligns the stand so it ends 15 points into its column.
				fTemp = 15 - gfx.MeasureString(sip.Stand, tableFont).Width;
				gfx.DrawString(sip.Stand, tableFont, XBrushes.Black, offsetStand + fTemp, posY);

				// When SID is negative, the rule code and start number are left blank, and the
				// team column stays empty unless TeamID is set.
				if (sip.SID >= 0)
				{
					gfx.DrawString(((BaseContest)sip.Contest).Code, tableFont, XBrushes.Black, offsetRuleNo, posY);
					fTemp = 20 - gfx.MeasureString(sip.SID.ToString(), tableFont).Width;
					gfx.DrawString(sip.SID.ToString(), tableFont, XBrushes.Black, offsetStartNo + fTemp, posY);
				}

				if (sip.TeamID >= 0)
					sTemp = sip.TeamNo + " (" + sip.TeamID + ")";
				else if (sip.SID >= 0)
					sTemp = "-";
				else
					sTemp = "";

				if (!string.IsNullOrEmpty(sTemp))
				{
					// Centres the team text about 27 points into its column.
					fTemp = 27 - (gfx.MeasureString(sTemp, tableFont).Width / 2);
					gfx.DrawString(sTemp, tableFont, XBrushes.Black, offsetTeamID + fTemp, posY);
				}

				gfx.DrawString(sip.Name, tableFont, XBrushes.Black, offsetName, posY);

				// Club
				sTemp = sip.Club.Label;
				// Drops one trailing character at a time until the club label fits in 155 points.
				while (gfx.MeasureString(sTemp, tableFont).Width > 155)
					sTemp = sTemp.Substring(0, sTemp.Length - 1);
				gfx.DrawString(sTemp, tableFont, XBrushes.Black, offsetClub, posY);

				// Each row takes one font height plus 3 points.
				posY += tableFont.Height + 3;
			}
		}
	}
}
