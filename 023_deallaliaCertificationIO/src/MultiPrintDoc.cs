using System.Collections.Generic;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Multi-Urkunde: eine Urkunde je Person (PID) mit einer Zeile je Wettkampf, gedruckt im Feld
	/// FieldIDs.ALLE_WK_ERGEBNISSE.
	/// </summary>
	public class MultiPrintDoc : PrintObject
	{
		/// <summary>
		/// Person, der die Urkunde gehört.
		/// </summary>
		public int PID { get; set; }

		/// <summary>
		/// Eine Zeile je Wettkampf der Person.
		/// </summary>
		public List<MultiDocRow> MultiDocRows { get; set; }
	}
}
