/*
 * Builds the data for team certificates. For each contest it loads the teams ordered by result and
 * takes the first places teams. For each team it creates one PrintObject and fills it with a value
 * for each printable field id the print factory reports. Contest values come from the contest,
 * club and total values from the team, and member names and results come from the team's starter
 * list for up to five members. The objects are stored under consecutive indexes from 0 for
 * GetDocumentCount and GetDataForDocument, which read them after Create.
 */
using System;
using System.Collections.Generic;
using de.allalia.Libraries.IO;
using de.allalia.Certification;
using de.allalia.Certification.IO;

using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates
{
	public class TeamDataFactory : IDataFactory
	{
		/// <summary>
		/// Field ids shared with the print factory. Several of them use the same numbers as in
		/// SingleDataFactory, so one layout field can appear on both kinds of certificate.
		/// </summary>
		private const int FELD_BANKETTDATUM = 140;
		private const int FELD_PLATZIERUNG = 152;
		private const int FELD_DISZIPLIN_SCHULNOTENENDKALSSE = 154;
		private const int FELD_DISZIPLIN_KONTRAKLE = 156;
		private const int FELD_DISZIPLIN_NAME = 157;
		private const int FELD_MANNSCHAFT_VEREIN_NAME = 158;
		private const int FELD_WETTKAMPF_MEISTERSCHAFT = 159;
		private const int FELD_DISZIPLIN_ORT = 160;
		private const int FELD_DISZIPLIN_DATUM = 161;
		private const int FELD_WETTKAMPF_UNTERSCHRIFT = 164;
		private const int FELD_LEISTUNGSKLASSE220 = 165;
		private const int FELD_MANNSCHAFT_MANNSCHAFTTEILNEHMERANZAHL = 170;
		private const int FELD_MANNSCHAFT_ERGEBNIS = 171;
		private const int FELD_MANNSCHAFT_TEILNEHMERVORNAME1 = 172;
		private const int FELD_MANNSCHAFT_TEILNEHMERVORNAME2 = 173;
		private const int FELD_MANNSCHAFT_TEILNEHMERVORNAME3 = 174;
		private const int FELD_MANNSCHAFT_TEILNEHMERERGEBNIS1 = 175;
		private const int FELD_MANNSCHAFT_TEILNEHMERERGEBNIS2 = 176;
		private const int FELD_MANNSCHAFT_TEILNEHMERERGEBNIS3 = 177;
		private const int FELD_MANNSCHAFT_MANNSCHAFTVEREINSNAME = 180;
		private const int FELD_MANNSCHAFT_TEILNEHMERNAME1 = 181;
		private const int FELD_MANNSCHAFT_TEILNEHMERNAME2 = 182;
		private const int FELD_MANNSCHAFT_TEILNEHMERNAME3 = 183;
		private const int FELD_MANNSCHAFT_TEILNEHMERVORNAME4 = 184;
		private const int FELD_MANNSCHAFT_TEILNEHMERNAME4 = 185;
		private const int FELD_MANNSCHAFT_TEILNEHMERERGEBNIS4 = 186;
		private const int FELD_MANNSCHAFT_TEILNEHMERVORNAME5 = 187;
		private const int FELD_MANNSCHAFT_TEILNEHMERNAME5 = 188;
		private const int FELD_MANNSCHAFT_TEILNEHMERERGEBNIS5 = 189;
		private const int FELD_MANNSCHAFT_VEREIN_ID = 190;
		private const int FELD_MANNSCHAFT_MANNSCHAFTID = 191;

		/// <summary>
		/// Urkundenobjekte.
		/// </summary>
		private readonly Dictionary<int, PrintObject> dictPrintObjects;

		private readonly List<ContestStartplan> contests;
		private readonly int places;

		public TeamDataFactory(List<ContestStartplan> contests, int places)
		{
			this.contests = contests;
			this.places = places;

			// Holds the finished objects keyed by a running index from 0, one entry per printed
			// team.
			dictPrintObjects = new Dictionary<int, PrintObject>();
		}

		/// <summary>
		/// Every call appends new entries with indexes from 0, so it is meant to run once per
		/// instance.
		/// </summary>
		public void Create(Monitor _monitor, IPrintFactory printFactory)
		{
			List<int> printableFields = printFactory.GetPrintableFields();

			int index = 0;

			foreach (ContestStartplan _contest in contests)
			{
				//// Ein PrintObject pro Mannschaft
				List<Team> lUkDaten = DB_Teams.GetTeamsOrderedByResult(_contest.CON_ID, false, true, false, true, false, false);
				// Contests without any ranked team are skipped and do not advance the monitor.
				if (lUkDaten.Count != 0)
				{
					// Takes the first places teams in the given order. There is no tie handling
					// here, so equal results still receive consecutive placements.
					for (int i = 0; i < lUkDaten.Count && i < places; i++)
					{
						// Each team gets a fresh object, so the fields are added without first
						// checking whether they already exist.
						PrintObject po = new PrintObject();
						dictPrintObjects.Add(index++, po);

						Team _team = lUkDaten[i];

						// Every field is handled in its own try block, so one failing field does
						// not stop the rest of the certificate.
						foreach (int fieldId in printableFields)
						{
							try
							{
								switch (fieldId)
								{
									case FELD_BANKETTDATUM:
										po.Data.Add(FELD_BANKETTDATUM, DateTime.Now.ToShortDateString());
										break;
									case FELD_WETTKAMPF_MEISTERSCHAFT:
										po.Data.Add(FELD_WETTKAMPF_MEISTERSCHAFT, ChampionshipControl.Instance.ProjectInfo.Title);
										break;
									case FELD_WETTKAMPF_UNTERSCHRIFT:
										po.Data.Add(FELD_WETTKAMPF_UNTERSCHRIFT, ChampionshipControl.Instance.Leader);
										break;
									case FELD_DISZIPLIN_KONTRAKLE:  // id156 Disziplin Kontraktlevel
										// Stores the contest code, whereas SingleDataFactory
										// stores the contest object under the same id.
										po.Data.Add(FELD_DISZIPLIN_KONTRAKLE, _contest.Code);
										break;
									case FELD_DISZIPLIN_NAME:   // id157 Disziplin Name
										po.Data.Add(FELD_DISZIPLIN_NAME, _contest.Label);
										break;
									case FELD_DISZIPLIN_ORT:    // id160 Ort
										po.Data.Add(FELD_DISZIPLIN_ORT, _contest.Location);
										break;
									case FELD_DISZIPLIN_DATUM:  // id161 Datum
										po.Data.Add(FELD_DISZIPLIN_DATUM, _contest.Date);
										break;
									case FELD_DISZIPLIN_SCHULNOTENENDKALSSE:    // id154 Schulnote/Endklasse
										po.Data.Add(FELD_DISZIPLIN_SCHULNOTENENDKALSSE, _contest.Discipline.Label);
										break;
                                    case FELD_LEISTUNGSKLASSE220:
                                        po.Data.Add(FELD_LEISTUNGSKLASSE220, _contest.Class.Label);
                                        break;
                                    case FELD_MANNSCHAFT_VEREIN_ID:
										// The club number is padded to five digits, e.g. VID 1234
										// becomes "01234".
										po.Data.Add(FELD_MANNSCHAFT_VEREIN_ID, _team.Club.VID.ToString("D5"));
										break;
									case FELD_MANNSCHAFT_VEREIN_NAME:
										po.Data.Add(FELD_MANNSCHAFT_VEREIN_NAME, _team.Club.Label);
										break;
									case FELD_MANNSCHAFT_MANNSCHAFTTEILNEHMERANZAHL:
										// The team's own text form is stored here.
										po.Data.Add(FELD_MANNSCHAFT_MANNSCHAFTTEILNEHMERANZAHL, _team.ToString());
										break;
									case FELD_MANNSCHAFT_MANNSCHAFTID:
										// Stores the same padded club number as the club id field.
										po.Data.Add(FELD_MANNSCHAFT_MANNSCHAFTID, _team.Club.VID.ToString("D5"));
										break;
									case FELD_MANNSCHAFT_MANNSCHAFTVEREINSNAME:
										po.Data.Add(FELD_MANNSCHAFT_MANNSCHAFTVEREINSNAME, _team.Club.Label);
										break;
									case FELD_PLATZIERUNG:
										// Placement is the zero-based rank plus one, e.g. i = 0
										// gives "1.".
										po.Data.Add(FELD_PLATZIERUNG, (i + 1).ToString() + ".");
										break;
									case FELD_MANNSCHAFT_ERGEBNIS:
										// Stores the total result as the object itself, not as a
										// formatted string.
										po.Data.Add(FELD_MANNSCHAFT_ERGEBNIS, _team.TotalResult);
										break;
									case FELD_MANNSCHAFT_TEILNEHMERNAME1:
										// The member fields are filled only for slots the team
										// actually has. In a three-member team, the slot 4 and 5
										// fields stay absent from Data.
										if (_team.Starter.Count >= 1)
										{
											// Name fields read Name2, while the first-name fields
											// below read Name.
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERNAME1, _team.Starter[0].Name2);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERNAME2:
										if (_team.Starter.Count >= 2)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERNAME2, _team.Starter[1].Name2);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERNAME3:
										if (_team.Starter.Count >= 3)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERNAME3, _team.Starter[2].Name2);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERNAME4:
										if (_team.Starter.Count >= 4)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERNAME4, _team.Starter[3].Name2);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERNAME5:
										if (_team.Starter.Count >= 5)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERNAME5, _team.Starter[4].Name2);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERVORNAME1:
										if (_team.Starter.Count >= 1)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERVORNAME1, _team.Starter[0].Name);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERVORNAME2:
										if (_team.Starter.Count >= 2)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERVORNAME2, _team.Starter[1].Name);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERVORNAME3:
										if (_team.Starter.Count >= 3)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERVORNAME3, _team.Starter[2].Name);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERVORNAME4:
										if (_team.Starter.Count >= 4)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERVORNAME4, _team.Starter[3].Name);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERVORNAME5:
										if (_team.Starter.Count >= 5)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERVORNAME5, _team.Starter[4].Name);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERERGEBNIS1:
										if (_team.Starter.Count >= 1)
										{
											// Member results are stored as the Result value
											// itself.
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERERGEBNIS1, _team.Starter[0].Result);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERERGEBNIS2:
										if (_team.Starter.Count >= 2)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERERGEBNIS2, _team.Starter[1].Result);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERERGEBNIS3:
										if (_team.Starter.Count >= 3)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERERGEBNIS3, _team.Starter[2].Result);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERERGEBNIS4:
										if (_team.Starter.Count >= 4)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERERGEBNIS4, _team.Starter[3].Result);
										}
										break;
									case FELD_MANNSCHAFT_TEILNEHMERERGEBNIS5:
										if (_team.Starter.Count >= 5)
										{
											po.Data.Add(FELD_MANNSCHAFT_TEILNEHMERERGEBNIS5, _team.Starter[4].Result);
										}
										break;
									// Unhandled ids are logged and left out of Data.
									default:
										Log.Err.WriteLine("UK(Team): Field \"{0}\" not added!", FieldIDs.GetName(fieldId));
										break;
								}
							}
							catch (Exception ex)
							{
								// The user is alerted for each failing field, and the error is
								// logged.
								ModuleContext.Instance.MessageBoxes.ShowAlert(null, "Das Feld \"" + FieldIDs.GetName(fieldId) + "\" konnte nicht in die Mannschaftsurkunde hinzugefügt werden!");
								Log.Err.WriteLine(this, "Fehler bei Feld " + FieldIDs.GetName(fieldId) + ": " + ex.Message);

								if (!po.Data.ContainsKey(fieldId))
								{
									// A four-space placeholder keeps the field present on the
									// certificate.
									po.Data.Add(fieldId, "    ");
								}
							}
						}
					}

					// The team list is released once its certificates are built.
					lUkDaten.Clear();
					lUkDaten = null;

					// The monitor advances once per contest that has teams.
					_monitor.PerformStep();
				}
			} // <= foreach

			// Forces a garbage collection after all data has been built.
			GC.Collect();
		}

		/// <summary>
		/// Returns the count of printed documents.
		/// </summary>
		/// <returns>Count.</returns>
		public int GetDocumentCount()
		{
			// Valid document indexes run from 0 to this count minus 1.
			return dictPrintObjects.Keys.Count;
		}

		public PrintObject GetDataForDocument(int doc)
		{
			// Unlike a Hashtable, the Dictionary indexer throws KeyNotFoundException for an
			// unknown index.
			return dictPrintObjects[doc];
		}
	}
}
