/*
 * Prints contest result lists of individual starters and teams through System.Drawing printing,
 * either straight to a printer or after a preview. WriteOut and PreviewWriteOut store the chosen
 * options, and CalcPages splits the contests into pages stored in htPrintPages under zero-based
 * page numbers. The PrintDocument then raises BeginPrint once and PrintPage once per page.
 * BeginPrint replays the pages before the start page so the running place counter and the last
 * starter SID match what a full print would have reached. PrintPage draws one page per call and
 * advances actualPageNum, which is shared by all of these methods.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Components.Printing;
using de.allalia.Libraries.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Font = System.Drawing.Font;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultList {

	/// <summary>
	/// One printed page: Objects holds ResultListHeader, Starter2 and Team items in drawing order,
	/// filled by CalcPages; the size and origin are set only when the page is drawn.
	/// </summary>
	public class ResultListPage {
		public int Width { get; set; }
		public int Height { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
		public List<object> Objects { get; set; }
	}

	public class ResultListPrint {
		#region Constants

		/// <summary>
		/// Values for printOption: preliminary results, series boxes with values, empty series
		/// boxes, or no series column at all.
		/// </summary>
		public const int PRINT_PRERESULT = 0;
		public const int PRINT_SERIES = 1;
		public const int PRINT_SERIES_BOXES_ONLY = 2;
		public const int PRINT_NOTHING = 3;
		/// <summary>
		/// Readable names for the printPlaces argument of the print methods.
		/// </summary>
		public const bool PRINT_PLACES = true;
		public const bool PRINT_NO_PLACES = false;

		#endregion Constants

		#region Variables

		private readonly Font titleFont = new Font("Microsoft Sans Serif", 26, FontStyle.Regular, GraphicsUnit.Point, 0);
		private readonly Font headerFont = new Font("Microsoft Sans Serif", 12, FontStyle.Italic, GraphicsUnit.Point, 0);
		private readonly Font contFont = new Font("Microsoft Sans Serif", 20, FontStyle.Regular, GraphicsUnit.Point, 0);
		private readonly Font contFontSmall = new Font("Microsoft Sans Serif", 18, FontStyle.Regular, GraphicsUnit.Point, 0);
		private readonly Font starterFont = new Font("Microsoft Sans Serif", 22, FontStyle.Regular, GraphicsUnit.Point, 0);
		private readonly Font boldFont = new Font("Microsoft Sans Serif", 16, FontStyle.Bold, GraphicsUnit.Point, 0);
		private readonly Font smallFont = new Font("Microsoft Sans Serif", 16, FontStyle.Regular, GraphicsUnit.Point, 0);
		private readonly Font shotFont = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
		private readonly Font copyrFont = new Font("Microsoft Sans Serif", 8, FontStyle.Italic, GraphicsUnit.Point, 0);

		/// <summary>
		/// Options copied from the WriteOut or PreviewWriteOut arguments and read while pages are
		/// counted and drawn.
		/// </summary>
		private int printOption;
		private bool printPlaces;
		private bool printSNr;
		private bool printExistingResults;
		private bool printRetransmission;
		private bool printTeamPlaces;
		private bool printTeamMNr;
		private bool printTeamExistingResults;
		private bool printTeamPreresult;
		private bool printTeamBoxes;
		private bool printSeparatePages;
		private string sEinspruchsfrist;

		PrintDialog printDialog;
		PrintDocument printDocument;

		readonly string title;

		List<ResultListContest> allContestObjects;
		/// <summary>
		/// Maps a zero-based page number to its ResultListPage; totalNumPages is the next free key
		/// and equals the page count.
		/// </summary>
		Hashtable htPrintPages = new Hashtable();
		/// <summary>
		/// Printer dialog range in one-based page numbers; it is only read when bPrintRange is
		/// true.
		/// </summary>
		int iFromPage, iToPage;
		bool bPrintRange;
		int actualPageNum, totalNumPages = 0;
		/// <summary>
		/// Running place number and SID of the last drawn starter, carried from page to page so
		/// ties and numbering continue across page breaks.
		/// </summary>
		int place = 0;
		int lastStarterSID = 0;

		/// <summary>
		/// Width taken from the right-hand columns to make room for the retransmission "Wm" column;
		/// it is set to 25 when that column is printed.
		/// </summary>
		int iRetransmissionPlaceholder = 0;

		#endregion Variables

		#region Methoden

		public ResultListPrint() {
			title = ChampionshipControl.Instance.ProjectInfo.Title;
			InitializeComponent();
		}

		private void InitializeComponent() {
			printDialog = new PrintDialog();
			printDocument = new PrintDocument();

			printDialog.Document = printDocument;

			printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
			printDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
		}

		/// <summary>
		/// Restores the place counter before printing starts at a later page. If actualPageNum is
		/// already at or beyond totalNumPages, as after a preview has rendered every page, nothing
		/// is replayed and PrintPage wraps back to page 0. The counting rules here mirror
		/// PrintPage, so that page 3 printed alone shows the same place numbers as in a full print.
		/// </summary>
		private void PrintDocument_BeginPrint(object sender, PrintEventArgs e) {
			place = 0;
			lastStarterSID = 0;
			int startPage = actualPageNum >= totalNumPages ? 0 : actualPageNum;
			for(int k = 0; k < startPage; k++) {
				ResultListPage page = (ResultListPage)htPrintPages[k];
				foreach(Object o in page.Objects) {
					Starter2 starter = o as Starter2;
					Team team = o as Team;
					// A header starts a new contest, so numbering restarts at 1.
					if(o is ResultListHeader) {
						place = 0;
					} else if(starter != null) {
						// A starter fully tied with the one before shares that starter's place and
						// does not increment the counter.
						if(printPlaces && !starter.NZQ && starter.Result > 0 && !starter.FullEqualSIDs.Contains(lastStarterSID))
							place++;
						lastStarterSID = starter.SID;
					} else if(team != null) {
						if(!team.IsNZQ && printTeamPlaces && !team.ContainsStarterWithoutResult())
							place++;
					}
				}
			}
		}

		/// <summary>
		/// Releases the dialogs and the GDI fonts and drops the page data; the instance cannot
		/// print afterwards because htPrintPages becomes null.
		/// </summary>
		public void Dispose() {
			if(printDialog != null)
				printDialog.Dispose();
			if(printDocument != null)
				printDocument.Dispose();
			titleFont.Dispose();
			headerFont.Dispose();
			contFont.Dispose();
			contFontSmall.Dispose();
			starterFont.Dispose();
			boldFont.Dispose();
			smallFont.Dispose();
			shotFont.Dispose();
			copyrFont.Dispose();
			if(allContestObjects != null) {
				allContestObjects.Clear();
				allContestObjects = null;
			}
			if(htPrintPages != null) {
				htPrintPages.Clear();
				htPrintPages = null;
			}
		}

		/// <summary>
		/// Splits the contests into pages using abstract height units, with 16 units per page. A
		/// header costs 2 units, a starter costs 1 unit plus 0.5 for each equal-place description
		/// line, and a team costs 2.2 units. For example, a header followed by 14 starters without
		/// descriptions reaches 16 units, and the page closes after the 14th starter.
		/// </summary>
		private void CalcPages() {
			const double pageHeight = 16;

			ResultListPage page = new ResultListPage();
			List<Object> pageStuff = new List<Object>();
			page.Objects = pageStuff;

			double lambda = 0;

			foreach(ResultListContest r in allContestObjects) {
				// A new contest starts on a fresh page if fewer than 5 units remain, or if every
				// contest is meant to start its own page and the current page already has content.
				if(lambda >= pageHeight - 5 || (printSeparatePages && lambda > 0)) {
					page = new ResultListPage {
						Objects = pageStuff
					};
					htPrintPages.Add(totalNumPages++, page);
					pageStuff = new List<Object>();
					lambda = 0;
				}
				if(r.List_Type == 0) {
					// Only a header at the top of a page is flagged as first, which makes
					// PrintPage draw the project title above it.
					if(lambda == 0) {
						pageStuff.Add(new ResultListHeader(r.Contest, 0, true));
						lambda = lambda + 2;
					} else {
						pageStuff.Add(new ResultListHeader(r.Contest, 0, false));
						lambda = lambda + 2;
					}
					foreach(Starter2 s in r.StarterList) {
						lambda = lambda + (0.5 * s.EqualPlaceDescription.Count);
						pageStuff.Add(s);
						lambda = lambda + 1;
						// A starter list that overflows continues on the next page without a new
						// header, so the place numbering carries on there.
						if(lambda >= pageHeight) {
							page = new ResultListPage {
								Objects = pageStuff
							};
							htPrintPages.Add(totalNumPages++, page);
							pageStuff = new List<object>();
							lambda = 0;
						}
					}
				} else {
					if(lambda == 0) {
						pageStuff.Add(new ResultListHeader(r.Contest, 1, true));
						lambda = lambda + 2;
					} else {
						pageStuff.Add(new ResultListHeader(r.Contest, 1, false));
						lambda = lambda + 2;
					}
					foreach(Team t in r.TeamList) {
						pageStuff.Add(t);
						lambda = lambda + 2.2;
						// Team rows break two units earlier than starter rows, which keeps room
						// for a team's starter lines.
						if(lambda >= pageHeight - 2) {
							page = new ResultListPage {
								Objects = pageStuff
							};
							htPrintPages.Add(totalNumPages++, page);
							pageStuff = new List<object>();
							lambda = 0;
						}
					}
				}
			}
			// Keeps the last, partly filled page; with no contests at all, totalNumPages stays 0
			// and PrintPage draws nothing.
			if(lambda > 0) {
				page = new ResultListPage {
					Objects = pageStuff
				};
				htPrintPages.Add(totalNumPages++, page);
			}
			GC.Collect();
		}

		/// <summary>
		/// Stores all options, computes the pages and shows the printer dialog, starting from page
		/// 0. A range whose end is past the last page, or whose start is page 0, is rejected with
		/// an alert and nothing is printed.
		/// </summary>
		public void WriteOut(List<ResultListContest> allContestObjects, int printOption, bool printPlaces, bool printSNr,
			bool printExistingResults, bool printTeamPlaces, bool printTeamMNr, bool printTeamExistingResults,
			bool printTeamPreresult, bool printTeamBoxes, bool bPrintSeparatePages, bool bPrintRetransmission, string sEinspruchsfrist) {
			this.allContestObjects = allContestObjects;
			this.printExistingResults = printExistingResults;
			this.printOption = printOption;
			this.printPlaces = printPlaces;
			this.printSNr = printSNr;
			this.printTeamPlaces = printTeamPlaces;
			this.printTeamMNr = printTeamMNr;
			this.printTeamExistingResults = printTeamExistingResults;
			this.printTeamPreresult = printTeamPreresult;
			this.printTeamBoxes = printTeamBoxes;
			printSeparatePages = bPrintSeparatePages;
			printRetransmission = bPrintRetransmission;
			this.sEinspruchsfrist = sEinspruchsfrist;
			CalcPages();
			actualPageNum = 0;

			PrintDialog pd = new PrintDialog() {
				Document = printDocument,
				AllowSomePages = true
			};

			if(pd.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK) {
				if(pd.PrinterSettings.PrintRange == PrintRange.SomePages) {
					bPrintRange = true;
					iToPage = pd.PrinterSettings.ToPage;
					iFromPage = pd.PrinterSettings.FromPage;
					if(iToPage > totalNumPages || iFromPage == 0) {
						String sMessage = null; ;
						if(iToPage > totalNumPages)
							sMessage = "Seite " + iToPage.ToString() + " kann nicht gedruckt werden,\n" +
								"es existieren nur " + totalNumPages.ToString() + " Seiten.";
						else if(iFromPage == 0)
							sMessage = "Seite " + "0" + " existiert nicht.";

						ModuleContext.Instance.MessageBoxes.ShowAlert("Falsche Eingabe:\n" + sMessage);
						return;
					}
					// Converts the one-based dialog page number to a htPrintPages key; BeginPrint
					// then replays the pages before it to restore the place count.
					actualPageNum = pd.PrinterSettings.FromPage - 1;
				}
				printDocument.Print();
			}
		}


		/// <summary>
		/// Shows a print preview and prints on confirmation
		/// </summary>
		public void PreviewWriteOut(List<ResultListContest> allContestObjects, int printOption, bool printPlaces, bool printSNr,
			bool printExistingResults, bool printTeamPlaces, bool printTeamMNr, bool printTeamExistingResults,
			bool printTeamPreresult, bool printTeamBoxes, bool bPrintSeparatePages, bool bPrintRetransmission, string sEinspruchsfrist) {
			// Same setup as WriteOut, but the preview dialog renders the document first, and the
			// printer dialog only appears when the preview is confirmed.
			this.allContestObjects = allContestObjects;
			this.printExistingResults = printExistingResults;
			this.printOption = printOption;
			this.printPlaces = printPlaces;
			this.printSNr = printSNr;
			this.printTeamPlaces = printTeamPlaces;
			this.printTeamMNr = printTeamMNr;
			this.printTeamExistingResults = printTeamExistingResults;
			this.printTeamPreresult = printTeamPreresult;
			this.printTeamBoxes = printTeamBoxes;
			printSeparatePages = bPrintSeparatePages;
			printRetransmission = bPrintRetransmission;
			this.sEinspruchsfrist = sEinspruchsfrist;
			CalcPages();
			Form printPreviewDialog = new PrintPrevDialog(printDocument);
			printPreviewDialog.WindowState = FormWindowState.Maximized;
			if(printPreviewDialog.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK) {
				PrintDialog pd = new PrintDialog() {
					Document = printDocument,
					AllowSomePages = true
				};
				if(pd.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK) {
					if(pd.PrinterSettings.PrintRange == PrintRange.SomePages) {
						bPrintRange = true;
						iToPage = pd.PrinterSettings.ToPage;
						iFromPage = pd.PrinterSettings.FromPage;
						if(iToPage > totalNumPages || iFromPage == 0) {
							String sMessage = null; ;
							if(iToPage > totalNumPages)
								sMessage = "Seite " + iToPage.ToString() + " kann nicht gedruckt werden,\n" +
									"es existieren nur " + totalNumPages.ToString() + " Seiten.";
							else if(iFromPage == 0)
								sMessage = "Seite " + "0" + " existiert nicht.";

							ModuleContext.Instance.MessageBoxes.ShowAlert("Falsche Eingabe:\n" + sMessage);
							return;
						}
						actualPageNum = pd.PrinterSettings.FromPage - 1;
					}
					printDocument.Print();
				}
			}
		}

		/// <summary>
		/// Draws the page at actualPageNum. Header rows lay out the column titles, starter rows
		/// show place, start number, name, club, series or preliminary result, and the result box,
		/// and team rows show the team line followed by one line per member. Right-aligned columns
		/// are placed by subtracting the measured text width from a fixed offset off the page
		/// width.
		/// </summary>
		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
			if(totalNumPages == 0) {
				return;
			}


			Graphics g = e.Graphics;
			// Mono's printer page (libgdiplus) places text in points whatever the page unit: all in points, scaled to Display's 1/100 inch
			if(g.VisibleClipBounds.IsEmpty) { g.PageUnit = GraphicsUnit.Point; g.ScaleTransform(0.72f, 0.72f); }

			// Outside the requested range nothing is drawn, but the page number still advances
			// further down.
			if(!bPrintRange || ((actualPageNum >= iFromPage - 1) && (actualPageNum < iToPage))) {
				// A counter left at the end by an earlier run, for example a preview, is wrapped
				// back to the first page.
				if(actualPageNum >= htPrintPages.Keys.Count) {
					actualPageNum = 0;
				}
				ResultListPage page = (ResultListPage)htPrintPages[actualPageNum];
				if(page == null) {
					Log.Err.WriteLine(this, "Druck fehlgeschlagen: Print object for Page " + actualPageNum.ToString() +
						" is null");
					throw new ApplicationException("Interner Fehler beim Drucken!");
				}
				page.Width = e.PageSettings.Bounds.Width;
				page.Height = e.PageSettings.Bounds.Height;
				page.X = 25;
				page.Y = 25;

				//margins
				int width = page.Width;
				int xPos = page.X;
				int yPos = page.Y;
				if(printRetransmission) {
					iRetransmissionPlaceholder = 25;
				}

				// Starts from the SID left by the previous page, so a tie across a page break
				// still suppresses the place number.
				int previousStarterSID = lastStarterSID;

				foreach(Object o in page.Objects) {
					int positive = page.X;
					ResultListHeader header = o as ResultListHeader;
					if(header != null) {
						place = 0;
						if(header.FirstPageElement) {
							SizeF size1 = g.MeasureString(title, titleFont);
							int z1 = (int)size1.Width;
							// Keeps a zero width from an empty title from placing the title off
							// centre.
							if(z1 <= 0) {
								z1 = 2;
							}

							g.DrawString(title, titleFont, Brushes.Black, width / 2 - z1 / 2, yPos);
						}
						SizeF size2 = g.MeasureString(header.Contest, contFont);
						int z2 = (int)size2.Width;
						// A contest name wider than the page is drawn with the smaller font, still
						// centred.
						if(z2 > width) {
							SizeF size3 = g.MeasureString(header.Contest, contFontSmall);
							int z3 = (int)size3.Width;
							yPos = yPos + 49;
							g.DrawString(header.Contest, contFontSmall, Brushes.Black, width / 2 - z3 / 2, yPos);
						} else {
							yPos = yPos + 49;
							g.DrawString(header.Contest, contFont, Brushes.Black, width / 2 - z2 / 2, yPos);
						}
						yPos = yPos + 46;
						g.FillRectangle(Brushes.Black, positive, yPos, width - (2 * positive), 3);
						if(header.List_Type == 0) {
							yPos = yPos + 4;
							if(printPlaces) {
								g.DrawString("Platz", headerFont, Brushes.Black, positive, yPos);
								// The following column starts further left when start numbers are
								// shown, which leaves room for the extra "StartNr." column.
								positive = printSNr ? 80 : 95;
							} else {
								g.DrawString("nzQ", headerFont, Brushes.Black, positive, yPos);
								positive = printSNr ? 80 : 95;
							}
							if(printSNr) {
								g.DrawString("StartNr.", headerFont, Brushes.Black, positive, yPos);
								positive = positive + 95;
							}
							g.DrawString("Name, Verein", headerFont, Brushes.Black, positive, yPos);

							if(printOption == PRINT_PRERESULT) {
								// Right edges sit further left when the retransmission column is
								// shown; for example, on an 827-wide page, "Ergebnis" ends at 827
								// - 55 - 25 = 747.
								int referencePoint = width - iRetransmissionPlaceholder - 130;
								SizeF titleWidth = g.MeasureString("Vorergebnis", headerFont);
								positive = referencePoint - (int)titleWidth.Width;
								g.DrawString("Vorergebnis", headerFont, Brushes.Black, positive, yPos);
							} else if(printOption != PRINT_NOTHING) {
								int referencePoint = width - 133 - iRetransmissionPlaceholder;
								SizeF titleWidth = g.MeasureString("Serien", headerFont);
								positive = referencePoint - (int)titleWidth.Width;
								g.DrawString("Serien", headerFont, Brushes.Black, positive, yPos);
							}

							int referencePoint_end = width - 55 - iRetransmissionPlaceholder;
							SizeF titleWidth_end = g.MeasureString("Ergebnis", headerFont);
							positive = referencePoint_end - (int)titleWidth_end.Width;
							g.DrawString("Ergebnis", headerFont, Brushes.Black, positive, yPos);

							if(printRetransmission) {
								int referencePoint_end2 = width - 35;
								SizeF titleWidth_end2 = g.MeasureString("Wm", headerFont);
								positive = referencePoint_end2 - (int)titleWidth_end2.Width;
								g.DrawString("Wm", headerFont, Brushes.Black, positive, yPos);
							}

							yPos = yPos + 22;
							g.FillRectangle(Brushes.Black, xPos, yPos, width - (2 * xPos), 3);
							yPos = yPos + 15;
						} else if(header.List_Type == 1) {
							yPos = yPos + 4;
							if(printTeamPlaces) {
								g.DrawString("Platz", headerFont, Brushes.Black, positive, yPos);
								positive = printTeamMNr ? 85 : 95;
							}
							if(printTeamMNr) {
								g.DrawString("StartNr.", headerFont, Brushes.Black, positive, yPos);
								positive = positive + 90;
							}
							g.DrawString("Mannschaft", headerFont, Brushes.Black, positive, yPos);

							if(printTeamPreresult) {
								int referencePoint = width - 150;
								SizeF titleWidth = g.MeasureString("Vorergebnis", headerFont);
								positive = referencePoint - (int)titleWidth.Width;
								g.DrawString("Vorergebnis", headerFont, Brushes.Black, positive, yPos);
							}

							if(printTeamExistingResults || printTeamBoxes) {
								int referencePoint = width - 60;
								SizeF titleWidth = g.MeasureString("Ergebnis", headerFont);
								positive = referencePoint - (int)titleWidth.Width;
								g.DrawString("Ergebnis", headerFont, Brushes.Black, positive, yPos);
							}
							yPos = yPos + 22;
							g.FillRectangle(Brushes.Black, xPos, yPos, width - (2 * xPos), 3);
							yPos = yPos + 6;
						}
					} else {
						Starter2 starter = o as Starter2;
						if(starter != null) {

							ValuationTypes valuationType = DB_Disciplines.GetValuationType(starter.Contest.DIS_ID);

							// A starter at the very top of a page, which happens on a continued
							// list without a header, gets extra top space.
							if(yPos == page.Y)
								yPos = yPos + 20;


							// draw additional icon to mark not compatible starter
							if(starter.NZQ) {
								String text = "zQ";
								SizeF titleWidth1 = g.MeasureString(text, starterFont);
								int width1 = (int)titleWidth1.Width;
								g.DrawString(text, starterFont, Brushes.Black, 75 - width1, yPos + 2);
							}

							//position in the contest result
							if(printPlaces && !starter.NZQ && starter.Result > 0 && !starter.FullEqualSIDs.Contains(previousStarterSID)) {
								place++;
								String text = place.ToString() + ".";
								SizeF titleWidth1 = g.MeasureString(text, starterFont);
								int width1 = (int)titleWidth1.Width;
								g.DrawString(text, starterFont, Brushes.Black, 75 - width1, yPos + 2);
							}

							//print startNumber
							positive = printSNr ? 85 : 95;
							if(printSNr) {
								g.DrawString(starter.SID.ToString(), starterFont, Brushes.Black, positive, yPos + 2);
								positive += 95;
							}

							// The name sits 12 above the row position and the club 21 below it, so
							// both lie within the 50-high result box drawn at yPos.
							int TextLine = yPos - 12;
							g.DrawString(starter.Name, starterFont, Brushes.Black, positive, TextLine);
							TextLine = yPos + 21;
							g.DrawString(starter.Club.Label, smallFont, Brushes.Black, positive, TextLine);

							if(printOption == PRINT_PRERESULT) {
								int referencePoint = width - iRetransmissionPlaceholder - 140;
								SizeF titleWidth1 = g.MeasureString(starter.Preresult.ToString(), smallFont);
								positive = referencePoint - (int)titleWidth1.Width;
								g.DrawString(starter.Preresult.ToString(), smallFont, Brushes.Black, positive, TextLine);

							} else if(printOption != PRINT_NOTHING) {
								int serCount = DB_Disciplines.GetSeriesCount(starter.Contest.CON_ID);
								SizeF titleWidth1 = g.MeasureString("100", shotFont);
								int width1 = (int)titleWidth1.Width;
								// Seven to twelve series are split over two rows. ser2 is the last
								// index of the first row: 10 series give rows 0–4 and 5–9, and 7
								// series give rows 0–3 and 4–6. Each row is shifted left by its
								// box count so it ends before the result box. Counts of 0, or
								// above 12, draw no series.
								if(serCount > 6 && serCount <= 12) {
									int ser1 = 0;
									int ser2 = (serCount) % 2 == 0 ? ((serCount) / 2) - 1 : (serCount) / 2;
									int ser3 = ser2 + 1;
									int ser4 = serCount - 1;
									int yPosSeries2 = yPos + 6;
									int yPosSeries4 = yPos + 28;
									int referencePoint = width - 133 - (ser2 + 1) * (width1 + 5);
									int referencePoint2 = width - 133 - (ser4 - ser3 + 1) * (width1 + 5);
									PrintSeries(g, referencePoint - iRetransmissionPlaceholder, yPosSeries2, starter.Series, ser1, ser2);
									PrintSeries(g, referencePoint2 - iRetransmissionPlaceholder, yPosSeries4, starter.Series, ser3, ser4);
								} else if(serCount > 0 && serCount <= 6) {
									int referencePoint = width - 133 - (serCount) * (width1 + 5);
									int yPosSeries1 = yPos + 28;
									PrintSeries(g, referencePoint - iRetransmissionPlaceholder, yPosSeries1, starter.Series, 0, serCount - 1);
								}
							}

							//drawBoxes
							g.FillRectangle(Brushes.White, width - 125 - iRetransmissionPlaceholder, yPos, 80, 50);
							g.DrawRectangle(Pens.Black, width - 125 - iRetransmissionPlaceholder, yPos, 80, 50);

							if(printExistingResults && starter.Result > 0) {
								SizeF titleWidth;
								int referencePoint;
								// Tenth-ring results are printed with one decimal place; other
								// results are printed as plain numbers, with the right edge moved
								// for values above 1000.
								if(valuationType == ValuationTypes.ZEHNTELRINGE ||
								   valuationType == ValuationTypes.ZEHNTELRINGE) {
									referencePoint = 41;
									int positive2 = width - iRetransmissionPlaceholder - referencePoint;
									titleWidth = g.MeasureString(starter.Result.ToString("F1"), starterFont);
									positive = positive2 - (int)titleWidth.Width;
									g.DrawString(starter.Result.ToString("F1"), starterFont, Brushes.Black, positive, yPos + 6);
								} else {
									referencePoint = starter.Result > 1000 ? 46 : 53;
									int positive2 = width - iRetransmissionPlaceholder - referencePoint;
									titleWidth = g.MeasureString(starter.Result.ToString(), starterFont);
									positive = positive2 - (int)titleWidth.Width;
									g.DrawString(starter.Result.ToString(), starterFont, Brushes.Black, positive, yPos + 6);
								}
							}

							if(printRetransmission) {
								positive = width - 55;

								if(starter.Forward) {
									g.DrawString("J", starterFont, Brushes.Black, positive, yPos + 6);
								} else {
									g.DrawString("N", starterFont, Brushes.Black, positive, yPos + 6);
								}
							}
							if(printExistingResults) {
								TextLine += 12;
								// Each tie-break line moves the row down 23, which matches the
								// half unit CalcPages reserved for it.
								foreach(string nextLine in starter.EqualPlaceDescription.Values) {
									TextLine += 22;
									yPos = yPos + 23;
									SizeF textWidth = g.MeasureString(nextLine, shotFont);
									int referencePoint = starter.Result > 1000 ? 48 : 55;
									int positive2 = width - iRetransmissionPlaceholder - referencePoint + 3;
									positive = positive2 - (int)textWidth.Width;
									g.DrawString(nextLine, shotFont, Brushes.Black, positive, TextLine);
								}
							}

							yPos = yPos + 50;
							g.DrawLine(Pens.Black, xPos, yPos, width - 25, yPos);
							// Remembered so the next starter's tie check compares against this
							// row.
							previousStarterSID = starter.SID;
							yPos = yPos + 13;
						} else {
							Team team = o as Team;
							if(team != null) {

								ValuationTypes valuationType = DB_Disciplines.GetValuationType(team.Contest.DIS_ID);

								if(yPos == page.Y)
									yPos = yPos + 4;
								String text;
								// A team marked NZQ shows "zQ" in the place column and is never
								// counted for places.
								if(team.IsNZQ) {
									text = "zQ";
									SizeF titleWidth1 = g.MeasureString(text, starterFont);
									int width1 = (int)titleWidth1.Width;
									g.DrawString(text, starterFont, Brushes.Black, 75 - width1, yPos + 2);
									positive = printTeamMNr ? 85 : 95;
								} else if(printTeamPlaces) {
									// A team with any member lacking a result keeps its row but
									// gets no place number, and the counter does not advance.
									if(!team.ContainsStarterWithoutResult()) {
										place++;
										text = place.ToString() + ".";
										SizeF titleWidth1 = g.MeasureString(text, starterFont);
										int width1 = (int)titleWidth1.Width;
										g.DrawString(text, starterFont, Brushes.Black, 75 - width1, yPos + 2);
									}
									positive = printTeamMNr ? 85 : 95;
								}

								if(printTeamMNr) {
									g.DrawString(team.TID.ToString(), starterFont, Brushes.Black, positive, yPos + 2);
									positive = positive + 90;
								}
								text = team.Club.Label + " " + team.TeamNo;
								// Trims the team label one character at a time until it measures
								// 500 wide or less.
								while((int)g.MeasureString(text, starterFont).Width > 500) {
									text = text.Substring(0, text.Length - 1);
								}
								g.DrawString(text, starterFont, Brushes.Black, positive, yPos);

								if(printTeamPreresult) {
									String prering = team.TotalPreresult.ToString();
									int referencePoint = width - 150;
									SizeF titleWidth = g.MeasureString(prering, smallFont);
									positive = referencePoint - (int)titleWidth.Width;
									g.DrawString(prering, smallFont, Brushes.Black, positive, yPos + 4);
								}

								if(printTeamExistingResults) {
									if(team.TotalResult > 0) {
										if(valuationType == ValuationTypes.ZEHNTELRINGE ||
										   valuationType == ValuationTypes.ZEHNTELRINGE) {
											int referencePoint = 50;
											int positive2 = width - referencePoint;
											SizeF titleWidth = g.MeasureString(team.TotalResult.ToString("F1"), starterFont);
											positive = positive2 - (int)titleWidth.Width;
											g.DrawString(team.TotalResult.ToString("F1"), starterFont,
												Brushes.Black, positive, yPos);
										} else {
											int referencePoint = 52;
											int positive2 = width - referencePoint;
											SizeF titleWidth = g.MeasureString(team.TotalResult.ToString(), starterFont);
											positive = positive2 - (int)titleWidth.Width;
											g.DrawString(team.TotalResult.ToString(), starterFont, Brushes.Black, positive, yPos);
										}
									}
								}

								//drawBoxes
								if(printTeamBoxes) {
									g.DrawRectangle(Pens.Black, width - 135, yPos - 1, 80, 34);
								}

								yPos = yPos + 40;
								// One line per member: an optional "zQ" marker, then start number,
								// name, and the optional preliminary and final results, with
								// result boxes whose width depends on the valuation type.
								foreach(Starter2 s in team.Starter) {
									positive = xPos + (printTeamMNr ? 50 : 60);
									if(s.NZQ) {
										g.DrawString("zQ", smallFont, Brushes.Black, positive, yPos);
									}
									positive = xPos + (printTeamMNr ? 85 : 95);
									g.DrawString(s.SID.ToString(), smallFont, Brushes.Black, positive, yPos);
									positive = positive + 100;
									g.DrawString(s.Name, smallFont, Brushes.Black, positive, yPos);

									if(printTeamPreresult) {
										String prering = s.Preresult.ToString();
										int referencePoint = width - 150;
										SizeF titleWidth = g.MeasureString(prering, smallFont);
										positive = referencePoint - (int)titleWidth.Width;
										g.DrawString(prering, smallFont, Brushes.Black, positive, yPos);
									}

									decimal res = s.Result;
									if(printTeamExistingResults && res > 0) {
										if(valuationType == ValuationTypes.ZEHNTELRINGE ||
										valuationType == ValuationTypes.ZEHNTELRINGE) {
											int referencePoint = 50;
											int positive2 = width - referencePoint;
											SizeF titleWidth = g.MeasureString(res.ToString("F1"), smallFont);
											positive = positive2 - (int)titleWidth.Width;
											g.DrawString(res.ToString("F1"), smallFont, Brushes.Black, positive, yPos);
										} else {
											int referencePoint = res > 1000 ? 53 : 60;
											int positive2 = width - referencePoint;
											SizeF titleWidth = g.MeasureString(res.ToString(), smallFont);
											positive = positive2 - (int)titleWidth.Width;
											g.DrawString(res.ToString(), smallFont, Brushes.Black, positive, yPos);
										}
									}

									//drawBoxes
									if(printTeamBoxes) {
										if(valuationType == ValuationTypes.ZEHNTELRINGE ||
										valuationType == ValuationTypes.ZEHNTELRINGE) {
											g.DrawRectangle(Pens.Black, width - 116, yPos + 1, 61, 22);
										} else {
											g.DrawRectangle(Pens.Black, width - 108, yPos + 1, 53, 22);
										}
									}

									yPos = yPos + 24;
								}

								yPos = yPos + 13;
								g.DrawLine(Pens.Black, xPos, yPos, width - 25, yPos);
								yPos = yPos + 13;
							}
						}
					}
				}
				// Passes the SID of the last starter drawn to the next page's tie check.
				lastStarterSID = previousStarterSID;
				// The objection-deadline text is drawn right-aligned, 83 above the bottom of the
				// page, followed by the shared footer.
				int height = e.PageBounds.Height - 83;
				SizeF size4 = g.MeasureString(sEinspruchsfrist, boldFont);
				width = (int)size4.Width;
				g.DrawString(sEinspruchsfrist, boldFont, Brushes.Black, e.PageBounds.Width - 45 - width, height);
				Templates.DrawFooter(e);
			}

			// Stops after the last page, or in range mode once the page after iToPage is reached;
			// for example, pages 2–3 of 5 start at key 1, and printing ends when the counter
			// reaches 3.
			if(++actualPageNum == totalNumPages) {
				e.HasMorePages = false;
			} else {
				if(bPrintRange) {
					if(actualPageNum < iToPage)
						e.HasMorePages = true;
					else
						e.HasMorePages = false;
				} else
					e.HasMorePages = true;
			}
		}


		/// <summary>
		/// Draws the series boxes
		/// </summary>
		private void PrintSeries(Graphics g, int x, int y, List<decimal> series, int s, int e) {
			// Draws boxes for series indexes s through e inclusive, each as wide as "100" in
			// shotFont plus 7. Values are written centred only for PRINT_SERIES and only where the
			// list has that index, so PRINT_SERIES_BOXES_ONLY or a short list gives empty boxes.
			int width = (int)g.MeasureString("100", shotFont).Width;
			for(int i = s; i <= e; i++) {
				g.FillRectangle(Brushes.White, x, y, width + 7, 22);
				g.DrawRectangle(Pens.Black, x, y, width + 7, 22);
				if(printOption == PRINT_SERIES && series != null && series.Count > i) {
					String text = series[i].ToString();
					g.DrawString(text, shotFont, Brushes.Black, x + (width + 5 - (int)g.MeasureString(text, shotFont).Width) / 2, y + 3);
				}
				x = x + width + 7;
			}
		}

		#endregion Methoden
	}
}
