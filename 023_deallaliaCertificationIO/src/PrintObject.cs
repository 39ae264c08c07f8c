using System.Collections;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Die Feldwerte einer Urkunde: Schlüssel ist die Feld-ID (FieldIDs), Wert das zu druckende
	/// Objekt (gedruckt wird sein Text).
	/// </summary>
	public class PrintObject
	{
		private readonly Hashtable data = new Hashtable();

		/// <summary>
		/// Feld-ID -> Wert.
		/// </summary>
		public Hashtable Data
		{
			get { return data; }
		}
	}
}
