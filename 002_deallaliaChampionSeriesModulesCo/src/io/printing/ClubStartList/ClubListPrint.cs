/*
 * Prints or previews a club start list, drawing each ClubListPage onto one A4 sheet with PDFsharp.
 * Print and Preview store the page list, reset the page cursor and hand the shared PrintDocument
 * to a dialog. The document's PrintPage event then calls Doc_PrintPage once per sheet, which draws
 * the current page through PrintPage and advances iActualPage until the last page. Preview shows a
 * maximized PrintPrevDialog over the same document and goes on to Print when that dialog returns
 * OK.
 */
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.Framework.Components.Printing;
using static de.allalia.Libraries.IO.Log;
using PdfSharp;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ClubStartList {
	public class ClubListPrint
	{
		PrintDialog pdPrint;
		PrintPreviewDialog ppdPreview;

		PrintDocument pdDoc;

		/// <summary>
		/// Set by Print or Preview before the document runs; Doc_PrintPage indexes into it by
		/// iActualPage.
		/// </summary>
		List<ClubListPage> pageList;

		/// <summary>
		/// Index of the next page to draw; it goes back to 0 after the last page, so a later print
		/// run starts again at the first page.
		/// </summary>
		int iActualPage;
		int iPageCount;

		/// <summary>
		/// Scratch values that PrintPage reuses for measured widths and composed cell text.
		/// </summary>
		double fTemp;
		string sTemp = "";

		readonly XFont boldFont = new XFont("Microsoft Sans Serif", 10, XFontStyle.Bold);
		readonly XFont tableFont = new XFont("Microsoft Sans Serif", 9);

		public ClubListPrint()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pdPrint = new PrintDialog();
			this.pdDoc = new PrintDocument();
			this.ppdPreview = new PrintPreviewDialog();
			// 
			// pdPrint
			// 
			this.pdPrint.Document = this.pdDoc;
			// 
			// pdDoc
			// 
			this.pdDoc.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);
			// 
			// ppdPreview
			// 
			this.ppdPreview.AutoScrollMargin = new Size(0, 0);
			this.ppdPreview.AutoScrollMinSize = new Size(0, 0);
			this.ppdPreview.ClientSize = new Size(400, 300);
			this.ppdPreview.Document = this.pdDoc;
			this.ppdPreview.Enabled = true;
			this.ppdPreview.Location = new Point(137, 25);
			this.ppdPreview.MinimumSize = new Size(375, 250);
			this.ppdPreview.Name = "ppdPreview";
			this.ppdPreview.TransparencyKey = Color.Empty;
			this.ppdPreview.Visible = false;



		}

		public void Dispose()
		{
			pdPrint?.Dispose();
			ppdPreview?.Dispose();
			pdDoc?.Dispose();
			pageList?.Clear();
			pageList = null;
		}

		//---------------------------------------------------------------
		// Methoden
		//---------------------------------------------------------------

		public void Print(List<ClubListPage> pageList) {
			this.pageList = pageList;
			iActualPage = 0;
			iPageCount = this.pageList.Count;

			if(pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK) {
				pdDoc.Print();
			}
		}

		public void Preview(List<ClubListPage> pageList) {
			this.pageList = pageList;
			iActualPage = 0;
			iPageCount = this.pageList.Count;

			Form ppf = new PrintPrevDialog(pdDoc) {
				WindowState = FormWindowState.Maximized
			};

			if(ppf.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK) {
				Print(pageList);
			}
		}

		public void Doc_PrintPage(object sender, PrintPageEventArgs ev) {
			Graphics g = ev.Graphics;
			// Points match PDFsharp's coordinates, so the A4 size passed to XGraphics lines up
			// with the printed sheet.
			g.PageUnit = GraphicsUnit.Point;
			XGraphics gfx = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4));

			if(iActualPage > iPageCount) {
				iActualPage = 0;
			}

			// With an empty list, iPageCount and iActualPage are both 0, so this logs and returns
			// without drawing, and HasMorePages stays false.
			if(iActualPage >= pageList.Count) {
				Err.WriteLine(GetType().Name, string.Format("TOO BIG FOR PAGE {0} INDEX {1}", iActualPage, iActualPage * 2));
				return;
			}

			PrintPage(gfx, pageList[iActualPage]);

			// With 3 pages, the calls draw indexes 0, 1 and 2; after index 2 the test 3 < 3 fails,
			// which resets the cursor and ends the job.
			if(iActualPage + 1 < iPageCount) {
				iActualPage++;
				ev.HasMorePages = true;
			} else {
				iActualPage = 0;
				ev.HasMorePages = false;
			}
		}

		public void PrintPage(XGraphics gfx, ClubListPage siPage)
		{
			int fPageHeight		= (int)gfx.PageSize.Height;
			int fPageWidth		= (int)gfx.PageSize.Width;

			int fX				= 20;
			int fY				= fX;
			
			

			// The footer sits 50 points above the bottom edge and the header at y = 20; the list
			// body starts 75 points lower.
			Templates.DrawFooter(gfx, fPageHeight - 50);
			Templates.DrawHeader(gfx, "Vereins-Starterliste", fX);



			fY					= fY + 75;

			
			//Club
			gfx.DrawString(siPage.Club.VID_LabelString, boldFont, XBrushes.Black, 36, fY);
			//Page
			sTemp = "Seite " + siPage.Page.ToString() + "/" + siPage.PageCount.ToString();
			// Right-aligns the page counter so that its text ends 60 points before the right edge.
			gfx.DrawString(sTemp, boldFont, XBrushes.Black, fPageWidth - 60 - (int)gfx.MeasureString(sTemp, boldFont).Width, fY);
			fY					= fY + 10;

			gfx.DrawLine(Pens.Black, 36, fY, fPageWidth - 50 + 6, fY);
			fY					= fY + 20;



			//Rows
			int fXID				= 36;
			// Column x positions in points: 36, 78, 133, 278, 333, 388, 433 and 468.
			int fXCO				= fXID + 37 + 5;
			int fXName				= fXCO + 55;
			int fXTeamNo			= fXName + 145;
			int fXDate				= fXTeamNo + 55;
			int fXTime				= fXDate + 55;
			int fXStand				= fXTime + 45;
			int fXLocation			= fXStand + 35;

			gfx.DrawString("StartNr", boldFont, XBrushes.Black, fXID, fY);
			gfx.DrawString("RegelNr", boldFont, XBrushes.Black, fXCO, fY);
			gfx.DrawString("Name", boldFont, XBrushes.Black, fXName, fY);
			gfx.DrawString("Mannsch.", boldFont, XBrushes.Black, fXTeamNo, fY);
			gfx.DrawString("Datum", boldFont, XBrushes.Black, fXDate, fY);
			gfx.DrawString("Uhrzeit", boldFont, XBrushes.Black, fXTime, fY);
			gfx.DrawString("Stand", boldFont, XBrushes.Black, fXStand, fY);
			gfx.DrawString("Ort", boldFont, XBrushes.Black, fXLocation, fY);
			fY = fY + 25;

			

			// A heading is printed each time a start's DIS_ID differs from the previous start's,
			// and the row counter restarts, so the first row under every heading is shaded.
			int fRowNumber = -1;
			int fDisciplin = -1;

			foreach(Start2 siStart in siPage.Starts) {
				if(((BaseContest)siStart.Contest).DIS_ID != fDisciplin) {
					fRowNumber = -1;
					fY = fY + 2;
					//Disciplin
					gfx.DrawString(siStart.Contest.Discipline.Code + " " + siStart.Contest.Discipline.Label, boldFont, XBrushes.Black, fXID, fY);
					fY = fY + 18;
					fDisciplin = ((BaseContest)siStart.Contest).DIS_ID;

				}

				fRowNumber++;

				if(fRowNumber % 2 == 0) {
					// The shaded band starts one font height above fY, so it sits behind the row
					// drawn at fY.
					gfx.DrawRectangle(XBrushes.LightGray, fXID, fY - tableFont.Height + 1, fPageWidth - 50 - fXID + 6, tableFont.Height + 3);
				}
				//StartNr
				gfx.DrawString("  " + siStart.SID.ToString(), tableFont, XBrushes.Black, fXID, fY);
				//Konkurrenznummer
				gfx.DrawString(((BaseContest)siStart.Contest).Code, tableFont, XBrushes.Black, fXCO, fY);
				//Name
				gfx.DrawString(siStart.Name, tableFont, XBrushes.Black, fXName, fY);
				//Teamnummer
				if(siStart.TeamID >= 0) {
					sTemp = siStart.TeamNo + " (" + siStart.TeamID + ")";
				} else {
					sTemp = "-";
				}
				// Centres the team text on a point 23 points right of the column start; for
				// example, text 20 points wide gets an offset of 13.
				fTemp = 23 - gfx.MeasureString(sTemp, tableFont).Width / 2d;
				gfx.DrawString(sTemp, tableFont, XBrushes.Black, fXTeamNo + fTemp, fY);
				//Datum
				string start1 = siStart.StartDate.Minute == 11 && siStart.StartDate.Second == 11 ? "FEHLT" : siStart.StartDate.ToShortDateString();
				gfx.DrawString(start1, tableFont, XBrushes.Black, fXDate, fY);
				//Uhrzeit
				gfx.DrawString(" " + siStart.Time, tableFont, XBrushes.Black, fXTime, fY);
				//Stand
				fTemp = gfx.MeasureString(siStart.Stand ?? "", tableFont).Width;
				// Right-aligns the stand text so it ends 17 points past the column start.
				gfx.DrawString(siStart.Stand ?? "", tableFont, XBrushes.Black, fXStand + 17 - fTemp, fY);
				//Ort
				while(gfx.MeasureString(siStart.Location, tableFont).Width > 80) {
					siStart.Location = siStart.Location.Substring(0, siStart.Location.Length - 1);
				}
				gfx.DrawString(siStart.Location, tableFont, XBrushes.Black, fXLocation, fY);
				fY = fY + tableFont.Height + 3;
				//2.Serie
				if(!string.IsNullOrEmpty(siStart.Stand2)){

					// The second-series line reuses the first line's row number, so both lines
					// share the same shading and read as one entry.
					if(fRowNumber % 2 == 0) {
						gfx.DrawRectangle(XBrushes.LightGray, fXID, fY - tableFont.Height + 1, fPageWidth - 50 - fXID + 6, tableFont.Height + 3);
					}
					string start2 = siStart.StartDate2.Minute == 11 && siStart.StartDate2.Second == 11 ? "FEHLT" : siStart.StartDate2.ToShortDateString();
					gfx.DrawString(start2, tableFont, XBrushes.Black, fXDate, fY);
					gfx.DrawString(" " + siStart.Time2, tableFont, XBrushes.Black, fXTime, fY);
					fTemp = gfx.MeasureString(siStart.Stand2, tableFont).Width;
					gfx.DrawString(siStart.Stand2, tableFont, XBrushes.Black, fXStand + 17 - fTemp, fY);
					fY = fY + tableFont.Height + 3;
				}
			}
		}
	}
}
