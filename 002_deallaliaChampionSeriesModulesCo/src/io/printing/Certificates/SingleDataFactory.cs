/*
 * Builds the data for individual certificates. For every contest it loads the starters ranked by
 * result and walks down the ranking until the requested number of places is filled. Along the way
 * it skips starters excluded by the club or competitor filter, and fills one PrintObject per
 * remaining starter with a value for each field id the print factory can print. In multi mode, a
 * competitor's entries from several contests are merged into one MultiPrintDoc keyed by PID, and
 * each contest adds one result row to it. The finished objects are stored under consecutive
 * indexes from 0, which GetDocumentCount and GetDataForDocument read after Create has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using de.allalia.Libraries.IO;
using de.allalia.Certification;
using de.allalia.Certification.IO;

using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates
{
	public class SingleDataFactory : IDataFactory
	{
		/// <summary>
		/// Field ids shared with the print factory. Create handles an id only when it appears in
		/// GetPrintableFields, and stores its value in PrintObject.Data under that same id.
		/// </summary>
		private const int FELD_VORNAME = 150;
		private const int FELD_NACHNAME = 151;
		private const int FELD_PLATZIERUNG = 152;
		private const int FELD_ERGEBNIS_1 = 153;
		private const int FELD_DISZIPLIN_SCHULNOTENENDKALSSE = 154;
		private const int FELD_LEISTUNGSKLASE_2 = 155;
		private const int FELD_DISZIPLIN_KONTRAKLE = 156;
		private const int FELD_DISZIPLIN_NAME = 157;
		private const int FELD_VEREIN_NAME = 158;
		private const int FELD_WETTKAMPF_MEISTERSCHAFT = 159;
		private const int FELD_DISZIPLIN_ORT = 160;
		private const int FELD_DISZIPLIN_DATUM = 161;
		private const int FELD_WETTKAMPF_UNTERSCHRIFT = 164;
		private const int FELD_LEISTUNGSKLASSE = 165;
		private const int FELD_WETTKAMPFTEILNEHMER = 166;
		private const int FELD_TEILNEHMER_GEBURTSTAG = 167;
		private const int FELD_BANKETTDATUM = 140;
		private const int FELD_ERGEBNIS = 178;
		private const int ZUSATZWERTUNG_BETRAG = 179;
		private const int FELD_VEREIN_ID = 190;
		private const int FELD_ALLE_WK_ERGEBNISSE = 901;

		/// <summary>
		/// Urkundenobjekte.
		/// </summary>
		private readonly Hashtable htPrintObjects;
		/// <summary>
		/// Maps a competitor PID to that competitor's MultiPrintDoc, so later contests find and
		/// extend the same document. The same object is also stored once in htPrintObjects.
		/// </summary>
		private readonly Hashtable htMultiPrintDocs;

		private readonly List<ContestStartplan> contests;
		/// <summary>
		/// Number of placements printed per contest. Tied starters share a placement, so more than
		/// this many starters can receive a certificate.
		/// </summary>
		private readonly int places;

		public SingleDataFactory(List<ContestStartplan> contests, int places)
		{
			this.contests = contests;
			this.places = places;

			htPrintObjects = new Hashtable();
			htMultiPrintDocs = new Hashtable();
		}

		/// <summary>
		/// Call once per instance, because document indexes restart at 0 on every call. clubList
		/// takes precedence over wkpnr as a filter, and when both are empty or null no starter is
		/// hidden.
		/// </summary>
		public void Create(Monitor monitor, IPrintFactory printFactory,
						   bool bFinal, bool multi, bool bClassName,
						   List<Club> clubList, string wkpnr)
		{
			// iSID holds the SID of the previously ranked starter, starting at -1 so the first
			// starter never counts as tied. It is declared outside the contest loop.
			int iDocIndex = 0;
			int iSID = -1;
			List<int> lFields = printFactory.GetPrintableFields();

			foreach (ContestStartplan _contest in contests)
			{
				//// Ein PrintObject pro Teilnehmer
				List<Starter2> hlpSortedStarters = new List<Starter2>();
				// Final mode ranks by the final tables; otherwise the regular starter list ordered
				// by result is used.
				if (bFinal)
				{
					hlpSortedStarters = db.DB_Final.GetWKPsFromContestByResult(_contest.CON_ID);
				}
				else
				{
					hlpSortedStarters = db.DB_Starter.GetStartsOrderedByResult(_contest.CON_ID, false, false, false, true, false, false, true, false, false);
				}

				if (hlpSortedStarters.Count != 0)
				{
					// iCorrect counts how many ranked starters were tied with their predecessor. i
					// - iCorrect therefore is the zero-based placement of the current starter, and
					// the loop bound lets it reach places before the break below stops it.
					for (int i = 0, iCorrect = 0; (i < hlpSortedStarters.Count) && (i - iCorrect < places + 1); i++)
					{
						string s_WKPNr = hlpSortedStarters[i].WKPNr;

						DataTable dtStarter;
						if (bFinal)
						{
							dtStarter = DB_Final.GetStarterDetails(_contest.CON_ID, s_WKPNr);
						}
						else
						{
							dtStarter = DB_Starter.GetStarterDetails(_contest.CON_ID, s_WKPNr);
						}


						//// bei Gleichstand den gleichen Platz vergeben
						if (hlpSortedStarters[i].FullEqualSIDs.Contains(iSID)) iCorrect++;
						// Updated before the filter, so hidden starters still take their place in
						// the ranking and can still tie with the next starter.
						iSID = hlpSortedStarters[i].SID;

						// Example with places = 3 and starters A, B, C, D, E where C ties B: A
						// gets 1, B 2, C 2, D 3, and at E i - iCorrect is 3, so the loop stops.
						if (i - iCorrect >= places) break;

						bool hide = false;

						// A starter is shown if its WKPNr starts with the padded VID of any listed
						// club.
						if (clubList != null && clubList.Count > 0)
						{
							bool found = false;

							foreach (Club club in clubList)
							{
								string s_vid = club.VID.ToString();
								// Four-digit VIDs get a leading zero to match five-digit number
								// prefixes, e.g. VID 1234 becomes "01234". Other lengths are
								// compared as they are.
								s_vid = (s_vid.Length == 4) ? ("0" + s_vid) : s_vid; 

								found = s_WKPNr.StartsWith(s_vid);

								if (found) break;
							}

							hide = !found;
						}
						else if (wkpnr != null)
						{
							// Without a club list, a given wkpnr limits the output to that one
							// competitor.
							hide = !s_WKPNr.Equals(wkpnr);
						}

						if (!hide)
						{
							// Multi mode applies only when the print layout contains the
							// all-results field. Once false, it stays false for the rest of the
							// call.
							multi = multi && lFields.Contains(FELD_ALLE_WK_ERGEBNISSE);

							PrintObject po;

							if (multi)
							{
								int pid = hlpSortedStarters[i].PID;

								// A competitor already seen in an earlier contest reuses its
								// document, so the Contains checks below keep the first contest's
								// single values.
								MultiPrintDoc multiDoc = htMultiPrintDocs[pid] as MultiPrintDoc;

								if (multiDoc == null)
								{
									multiDoc = new MultiPrintDoc();
									multiDoc.PID = pid;
									multiDoc.MultiDocRows = new List<MultiDocRow>();

									htMultiPrintDocs.Add(pid, multiDoc);
									// The document index is assigned only when a competitor's
									// document is created, so a merged document counts once in
									// GetDocumentCount.
									htPrintObjects.Add(iDocIndex++, multiDoc);
								}

								po = multiDoc;
							}
							else
							{
								po = new PrintObject();
								htPrintObjects.Add(iDocIndex++, po);
							}

							// Each field is filled inside its own try block, so one failing field
							// does not stop the others. Every read of dtStarter.Rows[0] needs at
							// least one detail row; with none, the field fails into the catch
							// below.
							foreach (int fieldId in lFields)
							{
								try
								{
									switch (fieldId)
									{
										case FELD_ERGEBNIS:
											if (!po.Data.Contains(FELD_ERGEBNIS))
											{
												if (bFinal)
												{
													// In final mode the stored final result column is
													// printed as it comes from the table.
													po.Data.Add(FELD_ERGEBNIS, dtStarter.Rows[0]["finalresult"].ToString());
												}
												else
												{
													int sid = int.Parse(dtStarter.Rows[0]["SID"].ToString());
													// In non-final mode the value comes from the final
													// result lookup by SID, formatted with "###.##"
													// (20.3 prints as "20,3" in de-DE).
													po.Data.Add(FELD_ERGEBNIS, db.DB_Final.GetFinalResult(sid).ToString("###.##"));
												}
											}
											break;

										case ZUSATZWERTUNG_BETRAG:
											if (!po.Data.Contains(ZUSATZWERTUNG_BETRAG))
											{
												if (bFinal)
												{
													int result;
													try
													{
														result = int.Parse(dtStarter.Rows[0]["result"].ToString());
													}
													catch
													{
														result = 0;
													}

													double extraResult;
													try
													{
														extraResult = double.Parse(dtStarter.Rows[0]["finalresult"].ToString());
													}
													catch
													{
														extraResult = 0;
													}

													// The bonus amount is the final result minus the
													// base result, e.g. 97.5 - 95 = 2.5. A value that
													// cannot be parsed counts as 0.
													double extra = extraResult - result;

													po.Data.Add(ZUSATZWERTUNG_BETRAG, extra.ToString());
												}
												else
												{
													int sid = int.Parse(dtStarter.Rows[0]["SID"].ToString());
													po.Data.Add(FELD_ERGEBNIS, DB_Final.GetFinalResult(sid).ToString("###.##"));
												}
											}
											break;

										case FELD_BANKETTDATUM:
											if (!po.Data.Contains(FELD_BANKETTDATUM))
											{
												// Uses the current date at the time the data is
												// built, in the short date format of the current
												// culture.
												DateTime dt = DateTime.Now;
												po.Data.Add(FELD_BANKETTDATUM, dt.ToShortDateString());
											}
											break;

										case FELD_WETTKAMPF_MEISTERSCHAFT:
											if (!po.Data.Contains(FELD_WETTKAMPF_MEISTERSCHAFT))
											{
												// Title and leader come from the shared championship
												// instance, so they are the same on every
												// certificate.
												po.Data.Add(FELD_WETTKAMPF_MEISTERSCHAFT, ChampionshipControl.Instance.ProjectInfo.Title);
											}
											break;

										case FELD_WETTKAMPF_UNTERSCHRIFT:
											if (!po.Data.Contains(FELD_WETTKAMPF_UNTERSCHRIFT))
											{
												po.Data.Add(FELD_WETTKAMPF_UNTERSCHRIFT, ChampionshipControl.Instance.Leader);
											}
											break;

                                        case FELD_DISZIPLIN_KONTRAKLE: 
                                            if (!po.Data.Contains(FELD_DISZIPLIN_KONTRAKLE))
                                            {
                                                // Stores the contest object itself, not a text.
                                                po.Data.Add(FELD_DISZIPLIN_KONTRAKLE, _contest);
                                            }
                                            break;
                                        case FELD_DISZIPLIN_NAME: 
                                            if (!po.Data.Contains(FELD_DISZIPLIN_NAME))
                                            {
                                                po.Data.Add(FELD_DISZIPLIN_NAME, _contest.Label);
                                            }
                                            break;
                                        case FELD_DISZIPLIN_ORT:
                                            if (!po.Data.Contains(FELD_DISZIPLIN_ORT))
                                            {
                                                po.Data.Add(FELD_DISZIPLIN_ORT, _contest.Location);
                                            }
                                            break;
                                        case FELD_DISZIPLIN_DATUM:
                                            if (!po.Data.Contains(FELD_DISZIPLIN_DATUM))
                                            {
                                                po.Data.Add(FELD_DISZIPLIN_DATUM, _contest.Date);
                                            }
                                            break;
                                        case FELD_DISZIPLIN_SCHULNOTENENDKALSSE: 
                                            if (!po.Data.Contains(FELD_DISZIPLIN_SCHULNOTENENDKALSSE))   
                                            {
                                                // Stores the discipline label of the contest.
                                                po.Data.Add(FELD_DISZIPLIN_SCHULNOTENENDKALSSE, _contest.Discipline.Label);
                                            }
                                            break;

                                        case FELD_LEISTUNGSKLASSE:
                                            if (!po.Data.Contains(FELD_LEISTUNGSKLASSE))
                                            {
                                                po.Data.Add(FELD_LEISTUNGSKLASSE, _contest.Class.Label);
                                            }
                                            break;

                                        case FELD_WETTKAMPFTEILNEHMER:
                                            if (!po.Data.Contains(FELD_WETTKAMPFTEILNEHMER))
                                            {
                                                po.Data.Add(FELD_WETTKAMPFTEILNEHMER, dtStarter.Rows[0]["FULLNAME"]);
                                            }
                                            break;

                                        case FELD_TEILNEHMER_GEBURTSTAG:
                                            if (!po.Data.Contains(FELD_TEILNEHMER_GEBURTSTAG))
                                            {
                                                // BIRTH must hold a DateTime. Any other value,
                                                // including a database null, fails the cast and ends
                                                // up in the catch.
                                                po.Data.Add(FELD_TEILNEHMER_GEBURTSTAG, ((DateTime)dtStarter.Rows[0]["BIRTH"]).ToShortDateString());
                                            }
                                            break;

										case FELD_VORNAME:
											if (!po.Data.Contains(FELD_VORNAME))
											{
												po.Data.Add(FELD_VORNAME, dtStarter.Rows[0]["FIRSTNAME"]);
											}
											break;

										case FELD_NACHNAME:
											if (!po.Data.Contains(FELD_NACHNAME))
											{
												po.Data.Add(FELD_NACHNAME, dtStarter.Rows[0]["LASTNAME"]);
											}
											break;

										case FELD_LEISTUNGSKLASE_2:
											if (!po.Data.Contains(FELD_LEISTUNGSKLASE_2))
											{
												po.Data.Add(FELD_LEISTUNGSKLASE_2, _contest.Class.Label);
											}
											break;

                                        case FELD_ERGEBNIS_1:
											if (!po.Data.Contains(FELD_ERGEBNIS_1))
											{
												po.Data.Add(FELD_ERGEBNIS_1, dtStarter.Rows[0]["RESULT"]);
											}
											break;

                                        case FELD_VEREIN_ID:
                                            if (!po.Data.Contains(FELD_VEREIN_ID))
                                            {
                                                po.Data.Add(FELD_VEREIN_ID, dtStarter.Rows[0]["CLUB_NO"].ToString());
                                            }
                                            break;

										case FELD_VEREIN_NAME:
											if (!po.Data.Contains(FELD_VEREIN_NAME))
											{
												po.Data.Add(FELD_VEREIN_NAME, dtStarter.Rows[0]["CLUB_NAME"]);
											}
											break;

										case FELD_PLATZIERUNG:
											if (!po.Data.Contains(FELD_PLATZIERUNG))
											{
												// Placement text follows the tie rule, e.g. i = 2
												// with iCorrect = 1 gives "2.".
												po.Data.Add(FELD_PLATZIERUNG, (i + 1 - iCorrect).ToString() + ".");
											}
											break;

										case FELD_ALLE_WK_ERGEBNISSE:
											// Only merged documents collect rows here; for a plain
											// PrintObject this field adds nothing.
											MultiPrintDoc multiPrintDoc = po as MultiPrintDoc;
											if (multiPrintDoc != null)
											{
												MultiDocRow mdr = new MultiDocRow();
												mdr.Place = i + 1 - iCorrect;
												// RESULT must be stored as a double, or the cast
												// fails and the field goes to the catch.
												mdr.Result = (double)dtStarter.Rows[0]["RESULT"];
												mdr.ContestCode = _contest.Code;	
												
												// bClassName chooses the contest label for each row,
												// otherwise the discipline label is used.
												if (bClassName)
												{
													mdr.Contest = _contest.Label;
												}
												else
												{
													mdr.Contest = _contest.Discipline.Label;
												}
												multiPrintDoc.MultiDocRows.Add(mdr);
											}
											break;
                                         
										default:
											// Ids not handled above are only logged and stay
											// absent from Data.
											Log.Err.WriteLine("UK(Single): Field \"{0}\" not added!", FieldIDs.GetName(fieldId));
											break;
									}
								}
								catch (Exception ex)
								{
									// The user is alerted for each failing field, and the error is
									// logged with its message.
									ModuleContext.Instance.MessageBoxes.ShowAlert(null, "Das Feld \"" + FieldIDs.GetName(fieldId) + "\" konnte nicht in die Einzelurkunde hinzugefügt werden!");
									Log.Err.WriteLine(this, "Fehler bei Feld " + FieldIDs.GetName(fieldId) + ": " + ex.Message);

									if (!po.Data.ContainsKey(fieldId))
									{
										// A four-space placeholder keeps the field present, so the
										// certificate still has a value for it.
										po.Data.Add(fieldId, "    ");
									}
								}
							}

							// Datentabelle leeren
							dtStarter.Clear();
							// Each starter's detail table is released as soon as its fields have
							// been copied.
							dtStarter.Dispose();
						}
					}


					// The monitor advances once per contest that has at least one ranked starter,
					// including contests where all starters were hidden.
					monitor.PerformStep();
				}
			} // <= foreach

			GC.Collect();
		}

		/// <summary>
		/// Liefert die Anzahl an zu erstellenden Dokumenten zurück.
		/// </summary>
		/// <returns>Anzahl.</returns>
		public int GetDocumentCount()
		{
			// Keys run from 0 to count - 1, so these are the valid arguments for
			// GetDataForDocument. The result is 0 before Create.
			return htPrintObjects.Keys.Count;
		}

		/// <summary>
		/// Liefert das aktuelle Dokument zurück.
		/// </summary>
		/// <returns></returns>
		public PrintObject GetDataForDocument(int doc)
		{
			// The Hashtable indexer returns null for an unknown index, so the result is null in
			// that case.
			return (PrintObject)htPrintObjects[doc];
		}
	}
}
