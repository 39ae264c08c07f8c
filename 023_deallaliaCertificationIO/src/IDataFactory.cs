namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Liefert die Daten der zu druckenden Urkunden: ein PrintObject je Dokument (Seite),
	/// durchnummeriert von 0 bis GetDocumentCount() - 1.
	/// </summary>
	public interface IDataFactory
	{
		/// <summary>
		/// Anzahl der zu druckenden Dokumente.
		/// </summary>
		int GetDocumentCount();

		/// <summary>
		/// Die Feldwerte des Dokuments mit dem Index doc.
		/// </summary>
		PrintObject GetDataForDocument(int doc);
	}
}
