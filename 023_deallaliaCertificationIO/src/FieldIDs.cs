/*
 * Assigns fixed numbers to the printable certificate fields and keeps one display name per number
 * in the names dictionary. GetName looks a number up there and falls back to its digits, and All
 * exposes the dictionary's keys. IsTeamField decides by numeric range instead of by the
 * dictionary, so it also answers for numbers without a name.
 */
using System.Collections.Generic;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Die druckbaren Felder einer Urkunde. Die IDs sind die Schlüssel in PrintObject.Data; die
	/// Daten-Fabriken (Einzel/Mannschaft) füllen sie unter denselben Nummern.
	/// </summary>
	public static class FieldIDs
	{
		/// <summary>
		/// These numbers are written into templates as the Field ID attribute and read back on
		/// load. Renumbering a constant therefore detaches existing template fields, whose
		/// placeholders then show the bare number.
		/// </summary>
		public const int BANKETTDATUM = 140;
		public const int VORNAME = 150;
		public const int NACHNAME = 151;
		public const int PLATZIERUNG = 152;
		public const int ERGEBNIS_1 = 153;
		public const int DISZIPLIN_SCHULNOTE_ENDKLASSE = 154;
		public const int LEISTUNGSKLASSE_2 = 155;
		public const int DISZIPLIN_KONTRAKLE = 156;
		public const int DISZIPLIN_NAME = 157;
		public const int VEREIN_NAME = 158;
		public const int WETTKAMPF_MEISTERSCHAFT = 159;
		public const int DISZIPLIN_ORT = 160;
		public const int DISZIPLIN_DATUM = 161;
		public const int WETTKAMPF_UNTERSCHRIFT = 164;
		public const int LEISTUNGSKLASSE = 165;
		public const int WETTKAMPFTEILNEHMER = 166;
		public const int TEILNEHMER_GEBURTSTAG = 167;
		public const int MANNSCHAFT_TEILNEHMERANZAHL = 170;
		public const int MANNSCHAFT_ERGEBNIS = 171;
		public const int MANNSCHAFT_TEILNEHMERVORNAME1 = 172;
		public const int MANNSCHAFT_TEILNEHMERVORNAME2 = 173;
		public const int MANNSCHAFT_TEILNEHMERVORNAME3 = 174;
		public const int MANNSCHAFT_TEILNEHMERERGEBNIS1 = 175;
		public const int MANNSCHAFT_TEILNEHMERERGEBNIS2 = 176;
		public const int MANNSCHAFT_TEILNEHMERERGEBNIS3 = 177;
		/// <summary>
		/// This number lies inside the team block yet is not a team field; any new number between
		/// 170 and 191 of that kind must be added to IsTeamField's exclusions.
		/// </summary>
		public const int ERGEBNIS = 178;
		public const int ZUSATZWERTUNG_BETRAG = 179;
		public const int MANNSCHAFT_VEREINSNAME = 180;
		public const int MANNSCHAFT_TEILNEHMERNAME1 = 181;
		public const int MANNSCHAFT_TEILNEHMERNAME2 = 182;
		public const int MANNSCHAFT_TEILNEHMERNAME3 = 183;
		public const int MANNSCHAFT_TEILNEHMERVORNAME4 = 184;
		public const int MANNSCHAFT_TEILNEHMERNAME4 = 185;
		public const int MANNSCHAFT_TEILNEHMERERGEBNIS4 = 186;
		public const int MANNSCHAFT_TEILNEHMERVORNAME5 = 187;
		public const int MANNSCHAFT_TEILNEHMERNAME5 = 188;
		public const int MANNSCHAFT_TEILNEHMERERGEBNIS5 = 189;
		public const int VEREIN_ID = 190;
		/// <summary>
		/// This is the upper bound of IsTeamField's range, so a team field numbered above 191 would
		/// need that check widened.
		/// </summary>
		public const int MANNSCHAFT_ID = 191;
		/// <summary>
		/// It lies far above the rest, so the range check in IsTeamField never includes it.
		/// </summary>
		public const int ALLE_WK_ERGEBNISSE = 901;

		/// <summary>
		/// Anzeigenamen in der Reihenfolge, in der der Designer die Felder anbietet.
		/// </summary>
		private static readonly Dictionary<int, string> names = new Dictionary<int, string>
		{
			{ VORNAME, "Vorname" },
			{ NACHNAME, "Nachname" },
			{ WETTKAMPFTEILNEHMER, "Teilnehmer (voller Name)" },
			{ TEILNEHMER_GEBURTSTAG, "Geburtstag" },
			{ PLATZIERUNG, "Platzierung" },
			{ ERGEBNIS_1, "Ergebnis" },
			{ ERGEBNIS, "Ergebnis (Finale)" },
			{ ZUSATZWERTUNG_BETRAG, "Zusatzwertung" },
			{ VEREIN_ID, "Vereinsnummer" },
			{ VEREIN_NAME, "Verein" },
			{ DISZIPLIN_NAME, "Wettkampf" },
			{ DISZIPLIN_SCHULNOTE_ENDKLASSE, "Disziplin" },
			{ DISZIPLIN_KONTRAKLE, "Wettkampf-Kennung" },
			{ LEISTUNGSKLASSE, "Klasse" },
			{ LEISTUNGSKLASSE_2, "Klasse (2)" },
			{ DISZIPLIN_ORT, "Ort" },
			{ DISZIPLIN_DATUM, "Datum" },
			{ WETTKAMPF_MEISTERSCHAFT, "Meisterschaft" },
			{ WETTKAMPF_UNTERSCHRIFT, "Unterschrift (Leiter)" },
			{ BANKETTDATUM, "Bankettdatum" },
			{ ALLE_WK_ERGEBNISSE, "Alle Wettkampfergebnisse (Multi-Urkunde)" },
			{ MANNSCHAFT_ID, "Mannschaft: Nummer" },
			{ MANNSCHAFT_VEREINSNAME, "Mannschaft: Vereinsname" },
			{ MANNSCHAFT_TEILNEHMERANZAHL, "Mannschaft: Bezeichnung" },
			{ MANNSCHAFT_ERGEBNIS, "Mannschaft: Ergebnis" },
			{ MANNSCHAFT_TEILNEHMERVORNAME1, "Mannschaft: Vorname 1" },
			{ MANNSCHAFT_TEILNEHMERNAME1, "Mannschaft: Name 1" },
			{ MANNSCHAFT_TEILNEHMERERGEBNIS1, "Mannschaft: Ergebnis 1" },
			{ MANNSCHAFT_TEILNEHMERVORNAME2, "Mannschaft: Vorname 2" },
			{ MANNSCHAFT_TEILNEHMERNAME2, "Mannschaft: Name 2" },
			{ MANNSCHAFT_TEILNEHMERERGEBNIS2, "Mannschaft: Ergebnis 2" },
			{ MANNSCHAFT_TEILNEHMERVORNAME3, "Mannschaft: Vorname 3" },
			{ MANNSCHAFT_TEILNEHMERNAME3, "Mannschaft: Name 3" },
			{ MANNSCHAFT_TEILNEHMERERGEBNIS3, "Mannschaft: Ergebnis 3" },
			{ MANNSCHAFT_TEILNEHMERVORNAME4, "Mannschaft: Vorname 4" },
			{ MANNSCHAFT_TEILNEHMERNAME4, "Mannschaft: Name 4" },
			{ MANNSCHAFT_TEILNEHMERERGEBNIS4, "Mannschaft: Ergebnis 4" },
			{ MANNSCHAFT_TEILNEHMERVORNAME5, "Mannschaft: Vorname 5" },
			{ MANNSCHAFT_TEILNEHMERNAME5, "Mannschaft: Name 5" },
			{ MANNSCHAFT_TEILNEHMERERGEBNIS5, "Mannschaft: Ergebnis 5" },
		};

		/// <summary>
		/// Anzeigename eines Feldes; unbekannte IDs werden als Nummer geliefert.
		/// </summary>
		public static string GetName(int fieldId)
		{
			string name;
			// Example: GetName(157) yields its display name, while 162, which has no entry, yields
			// "162". Each of the 40 constants has an entry, so the fallback only serves numbers
			// that no constant here defines.
			return names.TryGetValue(fieldId, out name) ? name : fieldId.ToString();
		}

		/// <summary>
		/// Alle Feld-IDs in Anzeigereihenfolge.
		/// </summary>
		public static IEnumerable<int> All
		{
			// Returns a view of the dictionary's keys, so it holds exactly the 40 numbers that
			// have names. Every constant value is distinct; a duplicate key would make the
			// initializer throw when the class is first used.
			get { return names.Keys; }
		}

		/// <summary>
		/// Nur auf Mannschaftsurkunden belegte Felder (170 bis 191 außer den Einzel-Feldern 178,
		/// 179 und 190).
		/// </summary>
		public static bool IsTeamField(int fieldId)
		{
			// Example: 175 lies in 170..191 and is not excluded, so the result is true. 178 is in
			// range but excluded, so it is false, and 150 and 901 fail the range check.
			return fieldId >= MANNSCHAFT_TEILNEHMERANZAHL && fieldId <= MANNSCHAFT_ID
				&& fieldId != ERGEBNIS && fieldId != ZUSATZWERTUNG_BETRAG && fieldId != VEREIN_ID;
		}
	}
}
