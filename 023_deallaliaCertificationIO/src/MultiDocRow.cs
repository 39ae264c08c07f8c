namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Eine Wettkampf-Zeile einer Multi-Urkunde.
	/// </summary>
	public class MultiDocRow
	{
		/// <summary>
		/// Angezeigter Name des Wettkampfs (Klasse oder Disziplin).
		/// </summary>
		public string Contest { get; set; }

		/// <summary>
		/// Kennung des Wettkampfs.
		/// </summary>
		public string ContestCode { get; set; }

		/// <summary>
		/// Platzierung im Wettkampf.
		/// </summary>
		public int Place { get; set; }

		/// <summary>
		/// Ergebnis im Wettkampf.
		/// </summary>
		public double Result { get; set; }

		/// <summary>
		/// Die gedruckte Zeile, z.B. "1. Luftgewehr Herren: 385".
		/// </summary>
		public override string ToString()
		{
			return Place + ". " + Contest + ": " + Result;
		}
	}
}
