/*
 * Builds a paged result book from a list of contests and print settings, and prints it or exports
 * it to Word or Excel. The constructor sorts the contests and builds every page at once, so
 * PageCount, PrintPage and the exports only read the finished page list. Building runs in two
 * passes: first one flat list of rows for all contests (title, teams, starters, finals, blank
 * rows), then a pass that fills result pages by height and notes, for each contest code, the page
 * where it starts. Front pages come before the result pages, and the contents pages receive that
 * code-to-page map at the end.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export.HTML;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.MedalsTable;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward;
using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Licence;
using PdfSharp.Drawing;
using SpreadsheetLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Libraries.Properties;
using Word = Microsoft.Office.Interop.Word;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook
{
	/// <summary>
	/// Pages are numbered from 1, starting at the description page; the title and contents pages
	/// take no number.
	/// </summary>
	public class Resultbook
	{
		private ResultPrintProperties _printProps;
		private List<IResultBookPage> _lResultbookPages;

		public List<Contest> ContestList { get; private set; }

		public List<Club> ClubList { get; private set; }

		public ResultPrintProperties PrintProperties
		{
			get { return _printProps; }
			set { _printProps = value; }
		}

		public int PageCount
		{
			get
			{
				// Zero when no result rows were found, because building then stops before any page
				// is added.
				return _lResultbookPages.Count;
			}
		}

		internal List<IResultBookPage> ResultbookPages
		{
			get { return _lResultbookPages; }
			set { _lResultbookPages = value; }
		}

		/// <summary>
		/// Sorts the caller's list in place: first by discipline group id, then by contest code
		/// inside a group. For example, group 1 "B", group 2 "A" and group 1 "A" end up as 1 "A", 1
		/// "B", 2 "A".
		/// </summary>
		public Resultbook(ResultPrintProperties printProps, List<Contest> lContests, List<Club> lClubs)
		{
			//sortieren nach GruppenID, dann nach Wettbewerbscode
			lContests.Sort(delegate (Contest x, Contest y)
			{
				if (x.Discipline.GroupId == y.Discipline.GroupId)
					return x.Code.CompareTo(y.Code);
				
				return x.Discipline.GroupId <= y.Discipline.GroupId ? -1 : 1;
			});

			ContestList = lContests;
			ClubList = lClubs;
			PrintProperties = printProps;

            // The list must exist before CreateResultBook runs, because it adds every page to it.
            ResultbookPages = new List<IResultBookPage>();
			//Druckobjekte erstellen
			CreateResultBook();
		}

		/// <summary>
		/// Keep the order of steps: front pages are appended before the result pages, and the
		/// contents pages are filled last, once every contest's page number is known.
		/// </summary>
		private void CreateResultBook()
		{
			List<IPrintRow> lPrintObjects = new List<IPrintRow>();	//Objektliste, wird in Medaillenspiegel übergeben
			Dictionary<string, int> dicContent = new Dictionary<string, int>();
			int iCount = 1;
			// Usable height of a result page; it is lowered further down when the
			// objection-deadline line has to fit on each page.
			int iPageHight = 716;
			int iSum = 0;

			ModuleContext.Instance.WaitingForm.Show("Druckinhalte werden erstellt...");
			int iCurrentSID = 0;
			bool bNotPrinting = false;
			foreach (Contest c in ContestList)
			{
				ModuleContext.Instance.WaitingForm.SetStatusText("Druckinhalte werden erstellt: " + c.Code);
				int iPlace = 0;
				bool bPlaceAdded = false;
				// Set once any place limit applies, and passed to both result queries.
				if (PrintProperties.PlaceLimit < Int32.MaxValue)
					bNotPrinting = true;

				List<Starter2> lStarters = DB_Starter.GetStartsOrderedByResult(c.CON_ID,
					PrintProperties.PrintNA,
					PrintProperties.PrintDisq,
					PrintProperties.NameFirst,
					PrintProperties.IgnoreAnonym,
					false,
					PrintProperties.ContestMapping,
					bNotPrinting,
					PrintProperties.PrintRenounce ==false,
					false);

				foreach (Starter2 s in lStarters)
				{
					s.PrintForward = PrintProperties.PrintForward;
				}


				List<Team> lTeams = DB_Teams.GetTeamsOrderedByResult(c.CON_ID, !PrintProperties.IgnoreAnonym, true,false, bNotPrinting,false,false);
				// A contest with neither starters nor teams adds no rows at all, not even a title.
				if (lStarters.Count == 0 && lTeams.Count == 0)
				{
					lStarters.Clear();
				}
				else
				{
					String CurrentCode = c.Code;
					// With mapping on, the title shows the discipline code with the first matching
					// original part replaced; with no match, or with mapping off, it keeps the
					// contest code.
					if (PrintProperties.ContestMapping == true)
					{
						List<DisciplineRename> RenamedDisciplines = DisciplineRename.GetMappings();
						foreach (DisciplineRename rr in RenamedDisciplines)
						{
							if (c.Discipline.Code.Contains(rr.OriginalDiscipline))
							{
								CurrentCode = c.Discipline.Code.Replace(rr.OriginalDiscipline, rr.ChangedDiscipline);
								break;
							}
						}
					}



					lPrintObjects.Add(new ContestTitleRow(c, CurrentCode, ""));
					lPrintObjects.Add(new DividerRow());

					// Mannschaftswertung zuerst
					if (lTeams.Count > 0)
					{

						iPlace = 0;
						// Teams are counted in order, so the limit ends the list after PlaceLimit
						// teams; the printed label itself comes from the team's own place, or
						// "zQ".
						foreach (Team t in lTeams)
						{

							t.ValuationType = DB_Disciplines.GetValuationType(t.Contest.DIS_ID);

							iPlace++;
							if (iPlace > PrintProperties.PlaceLimit)
								break;

							// Series are dropped when the setting is off, and also when there is
							// only one, since that one would just repeat the result.
							if (!PrintProperties.PrintSeries || t.Series.Count == 1)
								t.Series.Clear();

							lPrintObjects.Add(new TeamRow(t, t.IsNZQ ? "zQ" : t.Place + "."));

                            // Each team row is followed by its members; those rows are filtered
                            // out later if members are not to be printed.
                            lPrintObjects.Add(new TeamStarterRow(t) {NameFirst = PrintProperties.NameFirst});

						}
						lPrintObjects.Add(new BlankRow());
					}

					iPlace = 0;
					// The place counter stays put when this starter's FullEqualSIDs holds the
					// previous starter's SID; that tied starter then gets a blank label. Example:
					// A gets "1.", B tied with A gets " ", C gets "2.".
					foreach (Starter2 s in lStarters)
					{
						if (s.FullEqualSIDs.Contains(iCurrentSID))
							bPlaceAdded = true;
						else
							iPlace++;
						iCurrentSID = s.SID;

						if (iPlace > PrintProperties.PlaceLimit)

								break;

						if (!PrintProperties.PrintSeries || s.Series.Count == 1)
							s.Series.Clear();


                        if (s.Disqualification)
						{
							lPrintObjects.Add(new StarterRow("disq.", s));
						}
						else if (s.NZQ)
						{
							// A renouncement matching the licence type prints "V.KM" for a
							// district licence or "V.BM" for a region licence; for any other
							// licence type the starter gets no row.
							if ((int)s.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
							{
								if (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT)
								{
									lPrintObjects.Add(new StarterRow("V.KM", s));
								}
								else if (LicenceHost.CurrentLicence.LicenceType == LicenceType.REGION)
								{
									lPrintObjects.Add(new StarterRow("V.BM", s));
								}
							}
							else
								lPrintObjects.Add(new StarterRow("z.Q.", s));
						}
						else if (s.Result == 0)
						{
							lPrintObjects.Add(new StarterRow("n.a.", s));
						}
						else
						{
							if (bPlaceAdded)
							{
								bPlaceAdded = false;
								lPrintObjects.Add(new StarterRow(" ", s));
							}
							else
								lPrintObjects.Add(new StarterRow(iPlace + ".", s));

							// A final row follows the starter only when there is a final result
							// above 0.1.
							if (s.FinalResult > (decimal)0.1)
							{
								FinalRow fRow = new FinalRow
								{
									Shots = s.FinalSeries,
									FinalResult = s.FinalResult,
									FullResult = s.FullResult,

								};

								lPrintObjects.Add(fRow);
							}

						}
					}
					lPrintObjects.Add(new BlankRow());
				}
			}

			// Without any row no page is built, so PageCount stays 0 and PrintPage does nothing.
			if (lPrintObjects.Count == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurden keine Ergebnisse gefunden,\n" +
				                                              "es kann kein Ergebnisheft gedruckt werden!");
				ModuleContext.Instance.WaitingForm.Dispose();
				return;
			}

			if (PrintProperties.PrintTitlePage)
				ResultbookPages.Add(new ResultbookTitlePage());

			//Inhaltsverzeichnis
			if (PrintProperties.PrintContent)
				ResultbookPages.Add(new ResultbookContentPage());

			//Abkürzungsseite
			if (PrintProperties.PrintDescriptionPage)
			{
				ResultbookPages.Add(new ResultbookDescriptionPage(iCount, PrintProperties));
				// The key prefix also fixes where the entry stands in the contents ahead of the
				// contest codes.
				dicContent.Add("00Abkürzungen", iCount); //00 -> anderen Wert, alle 00-Werte werden unterdrückt (Bem: bei Wert "0" gibt es Probleme mit SortedDictionaries)
				iCount++;
			}

			//Medaillenspiegel

			if ((PrintProperties.SingleStats) ||
				(PrintProperties.TeamStats) ||
				(PrintProperties.YouthStats))
			{
				ModuleContext.Instance.WaitingForm.SetStatusText("Druckinhalte werden erstellt: Medaillenspiegel");
				MedalsTablePrint medalsTablePrinter = new MedalsTablePrint();

				medalsTablePrinter.Init(PrintProperties.SingleStats, PrintProperties.TeamStats, PrintProperties.YouthStats);

				// The contents entry points at the first medals page; each collected page becomes
				// its own numbered book page with its entries and description.
				if (medalsTablePrinter.pageCollection.Count > 0)
					dicContent.Add("01Medaillenspiegel", iCount);
				
				for(int i = 0; i < medalsTablePrinter.pageCollection.Count; i++)
				{
					ResultbookPages.Add(new ResultbookMedalsTablePage(new MedalsTablePrint((List<MedalTableEntry>)medalsTablePrinter.pageCollection[i], 
                        medalsTablePrinter.pageDescriptions[i].ToString()), iCount));
				    iCount++;
                }
			}

			ModuleContext.Instance.WaitingForm.SetStatusText("Druckinhalte werden erstellt: Seitenaufteilung berechnen");
			List<IPrintRow> tempPrintObjects = new List<IPrintRow>();
			string sContestCode = "";
			List<string> lContests = new List<string>();
			string szFinalText = "";
			// The deadline is the current time plus the set minutes, formatted as hour and
			// minutes; 14:50 plus 30 gives "Die Einspruchsfrist endet um 15:20 Uhr". The page
			// height drops by 10 to leave room for the line.
			if (PrintProperties.PrintEinspruchsfrist)
			{
				string szFinal = "Die Einspruchsfrist endet um ";
				DateTime date = DateTime.Now;
				date = date.AddMinutes(PrintProperties.EinspruchsfristMinuten);
				string result = date.ToString("H:mm");
				szFinalText = szFinal + result + " Uhr";
				iPageHight = 706;
			}


			// Rows fill a page until the next row would pass the height limit. Example: at 700
			// used, a 20-high row gives 720 over 716, so the page is closed and the row starts the
			// next one. A contest title also needs 45 more to spare, so it is not left alone at
			// the bottom.
			foreach (IPrintRow iPrintRow in lPrintObjects)
			{

				//Enthaltene Starter?
				if (iPrintRow is TeamStarterRow && !PrintProperties.PrintTeamMember)
					continue;

				//Seitenüberlauf?
				if (!(iPrintRow is TeamStarterRow) && !(iPrintRow is FinalRow) && (iSum + iPrintRow.GetPrintHeight() > iPageHight || (iPrintRow is ContestTitleRow && iSum + iPrintRow.GetPrintHeight() + 45 > iPageHight)))
				{
					// Team member rows and final rows never start a new page, so they stay with
					// the row they belong to.
					ResultbookPages.Add(new ResultbookResultPage(tempPrintObjects, iCount, lContests, szFinalText));
					tempPrintObjects.Clear();
					lContests.Clear();
					iSum = 0;
					iCount++;
				}

				//Zeilen zur Liste hinzufügen
				if (tempPrintObjects.Count == 0 && (iPrintRow is BlankRow || iPrintRow is DividerRow))
					continue;

				tempPrintObjects.Add(iPrintRow);
				iSum += iPrintRow.GetPrintHeight();

				//Liste der Wettbewerbe anlegen
				ContestTitleRow titleRow = iPrintRow as ContestTitleRow;
				// Each contest code that starts on this page is listed for the page, and its first
				// page number goes into the contents.
				if (titleRow != null)
				{
					string sCode = titleRow.ContentTableText.Trim();
					if (sContestCode.CompareTo(sCode) != 0)
					{
						// Only the immediately previous code is compared. A code that appears
						// again after another code came between keeps its first contents entry.
						if (!dicContent.ContainsKey(sCode))
							dicContent.Add(sCode, iCount);
						sContestCode = sCode;
						lContests.Add(sCode);
					}
				}
			}

			//letzte Seite hinzufügen
			if (tempPrintObjects.Count > 0)
				ResultbookPages.Add(new ResultbookResultPage(tempPrintObjects, iCount, lContests, szFinalText));
			

			// The first contents page sits right after the title page, or first when there is no
			// title page; later contents pages are inserted after it, which shifts the result
			// pages back in the list.
			if (PrintProperties.PrintContent)
			{
				//Inhaltsseiten: max 42 Einträge pro Seite
				int iPage;
				if (this.PrintProperties.PrintTitlePage == true)
					iPage = 1;
				else
					iPage = 0;
				if (dicContent.Count > 42)
				{
					Dictionary<string, int> dicTempContent = new Dictionary<string, int>();
					// Entries are taken in the map's order; each time the index reaches a multiple
					// of 42 (past zero), the collected entries go to the contents page at iPage,
					// which is reused if it already exists or inserted otherwise.
					for (int i = 0; i < dicContent.Count; i++)
					{
						dicTempContent.Add(dicContent.ElementAt(i).Key, dicContent.ElementAt(i).Value);
						if (i % 42 == 0 && i != 0)
						{
							ResultbookContentPage pg = ResultbookPages[iPage] as ResultbookContentPage;
							if (pg != null)
							{
                                pg.ContentTableList = dicTempContent;
								iPage++;
								dicTempContent = new Dictionary<string, int>();
							}
							else
							{
								ResultbookPages.Insert(iPage, new ResultbookContentPage());
								((ResultbookContentPage)ResultbookPages[iPage]).ContentTableList = dicTempContent;
								iPage++;
								dicTempContent = new Dictionary<string, int>();
							}

						}
					}
					// Remaining entries after the last full chunk get one more inserted contents
					// page.
					if (dicTempContent.Count > 0)
					{
						ResultbookPages.Insert(iPage, new ResultbookContentPage());
						((ResultbookContentPage)ResultbookPages[iPage]).ContentTableList = dicTempContent;
					}
				}
				else
					((ResultbookContentPage)ResultbookPages[iPage]).ContentTableList = dicContent;
			}

			ModuleContext.Instance.WaitingForm.Close();
		}

		/// <summary>
		/// The page number is a zero-based index into the page list; with no pages nothing is
		/// drawn.
		/// </summary>
		public void PrintPage(int iPageNumber, XGraphics gfx)
		{
			if(ResultbookPages.Count > 0)
				ResultbookPages[iPageNumber].PrintPage(gfx);
		}

		/// <summary>
		/// A journal export uses the second Word template and writes only the result pages in
		/// journal form; otherwise every page writes itself into a document from the first
		/// template. Leaving the file dialog without OK cancels before Word is started.
		/// </summary>
		public void ExportResultbookToWord(bool bJournalExport)
		{
			SaveFileDialog saveDialog = new SaveFileDialog();
			if(saveDialog.ShowDialog() != DialogResult.OK)
				return;

			ModuleContext.Instance.WaitingForm.Show("Daten werden nach Word exportiert...");

			var objWrd = new Word.Application();
			object tmpltLocation = Type.Missing;
			object tmpltLocationJ;
			if (bJournalExport)
                tmpltLocationJ = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source")+"\\wdTmplt2.dot";
			else
				tmpltLocationJ = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source") + "\\wdTmplt.dot";

				// Optional template arguments are passed by reference as Type.Missing, as the Word
				// interop call expects.
				Word.Document objdoc = objWrd.Documents.Add(ref tmpltLocationJ, ref tmpltLocation, ref tmpltLocation, ref tmpltLocation);

			//Auswahloption!!!
			if (bJournalExport)
			{
				foreach (var page in _lResultbookPages)
				{
					ResultbookResultPage page1 = page as ResultbookResultPage;
					if (page1 != null)
						page1.ExportPageToWordJournal(objdoc);
				}	
			}
			else
			{
				foreach (IResultBookPage page in _lResultbookPages)
					page.ExportPageToWord(objdoc);
			}

			object fileName = saveDialog.FileName;
			//In Word öffnen (erlaubt Änderungen am Dokument)			
			objdoc.SaveAs(ref fileName,
				ref tmpltLocation, ref tmpltLocation,
				ref tmpltLocation, ref tmpltLocation, ref tmpltLocation,
				ref tmpltLocation, ref tmpltLocation, ref tmpltLocation,
				ref tmpltLocation, ref tmpltLocation);
				
			ModuleContext.Instance.WaitingForm.Close();

			// Word is shown only after saving, so the saved file is open there for further
			// editing.
			objWrd.Visible = true;
			
			objWrd = null;
		}


		//Eexport Function for Excel
		public void ExportResultbookToExcel()
		{
			// AddExtension with DefaultExt adds ".xlsx" when the chosen name has none.
			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.AddExtension = true;
			saveDialog.DefaultExt = "xlsx";
			if (saveDialog.ShowDialog() != DialogResult.OK)
				return;

			ModuleContext.Instance.WaitingForm.Show("Daten werden nach Excel exportiert...");

			using (SLDocument doc = new SLDocument())
			{
				int counter = 1; // Excel sheet starts at one???

				// Each page writes from the counter it is given and returns where the next page
				// starts, so the pages fill the document one after another, in book order.
				foreach (IResultBookPage page in _lResultbookPages)
					counter = page.ExportPageToExcel(doc, counter);

				ModuleContext.Instance.WaitingForm.Close();

				doc.SaveAs(saveDialog.FileName);
			}
			
		}

	}
}
