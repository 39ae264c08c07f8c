/*
 * Reads member master data from an HTML export, whose body table has one row per member plus one
 * row marked Prüfsumme that holds the expected control sums. GetPersonObjects turns each valid row
 * into a Person with a single home membership. It keeps a person only if the birthdate falls
 * within the standard classes' overall date range and the licence accepts the WKP, and it logs
 * each rejected row. While reading, it sums PID digit totals, birthdate values and sex codes; with
 * useChecksum set, a mismatch against the Prüfsumme row empties the result. GetClubObjects ignores
 * the file and builds its one club from the current licence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.StaDaX.data;

using System.Windows;
using System.Windows.Forms;
using System.Globalization;

using HtmlAgilityPack;

namespace de.allalia.Libraries.StaDaX.reader
{
	/// <summary>
	/// Stammdatenreader für SYROVAN-Exportdateien (HTML-Tabelle).
	/// </summary>
	public class SyrovanStadaReader : IStadaReader
	{
		/// <summary>
		/// Dateipfad
		/// </summary>
		private readonly string filePath;
		
		/// <summary>
		/// Falls true: Die Prüfsumme der Datei wird geprüft.
		/// </summary>
		private readonly bool useChecksum;

		/// <summary>
		/// Only the earliest MinDate and the latest MaxDate across these classes are used, as the
		/// accepted birthdate range.
		/// </summary>
		private readonly List<CSClass> classesStandardList;

		/// <summary>
		/// GetPersonObjects appends to this and nothing here clears it, so repeated calls
		/// accumulate entries.
		/// </summary>
		public List<LogEntry> LogEntryList { get; set; } = new List<LogEntry>();
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="filePath">Dateipfad</param>
		public SyrovanStadaReader(string filePath, bool usechecksum, List<CSClass> standardClasses)
		{
			this.filePath=filePath;
			this.useChecksum=usechecksum;
			classesStandardList = standardClasses;
		}

		public List<Club> GetClubObjects()
		{
			var clubName = LicenceHost.CurrentLicence.Name;
			
			// A licence name such as "SYROVAN" plus a hyphen at index 11 loses its first 13
			// characters, leaving the club name.
			if (clubName.StartsWith("SYROVAN") && clubName.IndexOf("-") == 11)
				clubName = clubName.Substring(13);
						
			// The club id is parsed from the licence's first zero-formatted number, so "0042"
			// becomes 42; a non-numeric value throws out of the method.
			return new List<Club>() {new Club(int.Parse(LicenceHost.CurrentLicence.ZeroFormattedNumbers[0]), clubName, Club.Associations.SYROVAN)};
		}
		
		public List<Person> GetPersonObjects()
		{
			var personen = new List<Person>();
			// The camel-case sums are computed from the member rows, while the underscore sums are
			// read from the Prüfsumme row; both stay 0 if that row is absent.
			int controlSumPID = 0;
			int controlSumBD  = 0;
			int controlSumX   = 0;
			int controlSumANON = 0;
			int control_sum_pid = 0;
			int control_sum_bd = 0;
			int control_sum_x = 0;

			// These are computed before the try block, so an empty standard list makes Min throw
			// out of the method instead of being logged.
			DateTime clubsMinDate = classesStandardList.Min(obj => obj.MinDate);
			DateTime clubsMaxDate = classesStandardList.Max(obj => obj.MaxDate);

			try
			{
				var doc = new HtmlAgilityPack.HtmlDocument();
				doc.Load(filePath);

				// SelectNodes returns null when no row matches; the foreach then throws into the
				// catch below, which yields an empty list.
				foreach (var row in doc.DocumentNode.SelectNodes("//body/table/tbody/tr"))
				{
					// Cells by index: 0 PID, 1 last name, 2 first name, 3 birthdate, 5 sex, 6 club
					// id, 7 anonymous flag. A row with fewer than eight cells throws and ends the
					// whole read in the catch.
					var entries = row.SelectNodes("td");
					
					// In the Prüfsumme row, cells 0, 3 and 5 hold the expected PID, birthdate and
					// sex sums.
					if ( entries[1].InnerText.Trim().CompareTo("Prüfsumme") == 0 )
					{
						control_sum_pid = int.Parse(entries[0].InnerText);
						control_sum_bd = int.Parse(entries[3].InnerText);
						control_sum_x = int.Parse(entries[5].InnerText);
					}
					else
					{
						DateTime geburtsdatum;
						
						// The birthdate must match dd.MM.yyyy exactly, so a single-digit day or
						// month fails and sends the row to the last else branch.
						if (DateTime.TryParseExact(entries[3].InnerText, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out geburtsdatum))
						{
							// The untrimmed text is compared here, so a cell such as " M" counts
							// as an invalid sex.
							if ( entries[5].InnerText.CompareTo("M") == 0 || entries[5].InnerText.CompareTo("W") == 0 )
							{
								// WKP joins the untrimmed club cell with the trimmed PID, so club
								// 123 and PID 45 give "12345". bool.Parse accepts true or false in
								// any letter case; any other text throws and aborts the read.
								Person person = 
									new Person() {
										PID = int.Parse(entries[0].InnerText.Trim()),
										Lastname = entries[1].InnerText.Trim(),
										Firstname = entries[2].InnerText.Trim(),
										Birthdate = geburtsdatum,
										Sex = entries[5].InnerText.Trim().CompareTo("M") == 0 ? DB.Sex.MALE : DB.Sex.FEMALE,
										Anonym = bool.Parse(entries[7].InnerText.Trim()),
										Memberships =
											new List<Membership>() {new Membership()
												{VID = int.Parse(entries[6].InnerText.Trim()),
												 IsHomeClub = true,
												 WKP = entries[6].InnerText + entries[0].InnerText.Trim(),
												 HOME_WKP = entries[6].InnerText + entries[0].InnerText.Trim(),
												 IsLicensed = true
												}
											}
									};

								// The sums are added before the range and licence checks, so
								// rejected members still count towards the checksum. BD adds Year
								// minus Month minus Day, and X adds 7 for male and 8 otherwise.
								controlSumPID+=Checksum(person.PID);
								controlSumBD+=person.Birthdate.Year-person.Birthdate.Month-person.Birthdate.Day;
								controlSumX+=(person.Sex == DB.Sex.MALE) ? 7 : 8;
								controlSumANON+=(person.Anonym)?3:4;

								// Both bounds are inclusive.
								if (geburtsdatum < clubsMinDate || geburtsdatum > clubsMaxDate)
								{
									LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitglied " + entries[0].InnerText.Trim() + " " + entries[2].InnerText.Trim() + " " + entries[1].InnerText.Trim() + " kann nicht eingelesen werden, keine passende Altersklasse zum Geburtsdatum gefunden: '" + entries[3].InnerText + "'", ""));
								}
								else if (LicenceHost.CurrentLicence.IsLicensedMember(person.DefaultMembership.WKP))
								{
									personen.Add(person);
								}
								else
								{
									LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitglied " + entries[0].InnerText.Trim() + " " + entries[2].InnerText.Trim() + " " + entries[1].InnerText.Trim() + " kann nicht eingelesen werden, Verein ist für die verwendete Lizenz nicht gültig: '" + entries[6].InnerText.Trim() + "'", ""));
								}
							}
							else
							{
								LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitglied " + entries[0].InnerText.Trim() + " " + entries[2].InnerText.Trim() + " " + entries[1].InnerText.Trim() + " kann nicht eingelesen werden, Geschlechtsangabe ungültig (nicht M oder W): '" + entries[5].InnerText.Trim() + "'", ""));
								// Rows with an invalid sex still feed the PID and BD sums, but not
								// X.
								controlSumPID+=Checksum(int.Parse(entries[0].InnerText.Trim()));
								controlSumBD+=geburtsdatum.Year-geburtsdatum.Month-geburtsdatum.Day;
								controlSumANON+=(bool.Parse(entries[7].InnerText.Trim()))?3:4;
							}
						}
						else
						{
							LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitglied " + entries[0].InnerText.Trim() + " " + entries[2].InnerText.Trim() + " " + entries[1].InnerText.Trim() + " kann nicht eingelesen werden, Geburtsdatum fehlerhaft: '" + entries[3].InnerText + "'", ""));
							controlSumPID+=Checksum(int.Parse(entries[0].InnerText.Trim()));
							// Rows with a bad birthdate feed PID and X, but not BD. The nested
							// conditional gives 7 for a trimmed "M" and 8 for anything else,
							// matching the valid-row rule.
							controlSumX+=((entries[5].InnerText.Trim().CompareTo("M") == 0)?0:1)==0?7:8;
							controlSumANON+=(bool.Parse(entries[7].InnerText.Trim()))?3:4;
						}
					}
				}

				if (useChecksum)
				{
					// Only the PID, BD and X sums are compared. On a mismatch all persons are
					// dropped, while the per-row log entries stay.
					if (controlSumPID != control_sum_pid || controlSumBD != control_sum_bd || controlSumX != control_sum_x)
					{
						personen.Clear();
						LogEntryList.Add(new LogEntry(LogEntry.LogTypes.GeneralError, "Stammdatenfehler: Die Prüfsumme stimmt nicht mit den Daten in der Datei zusammen. Die Stammdaten können nicht eingelesen werden.", ""));
					}
					return personen;
				}
				else return personen;
			}
			catch (Exception e)
			{
				LogEntryList.Add(new LogEntry(LogEntry.LogTypes.GeneralError, "Stammdatenfehler: Unerwartete Ausnahme beim Lesen der Datei. Stammdatenformat nicht erkannt.", ""));
				Log.Err.WriteLine("SYROVAN Stammdatenfehler:"+e.Message);
				personen.Clear();
				return personen;
			}
		}
		
		/// <summary>
		/// Sums the decimal digits recursively, so 123 gives 3 + 2 + 1 = 6. The recursion needs i
		/// above 10, so 10 itself gives 0, while 110 gives 0 + 1 + 1 = 2.
		/// </summary>
		private int Checksum(int i)
		{			
			return (i%10) + ((i>10)?Checksum(i/10):0);
		}		

	}
}
