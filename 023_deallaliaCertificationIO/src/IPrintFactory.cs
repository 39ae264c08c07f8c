using System.Collections.Generic;
using System.Drawing.Printing;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Druckt die Dokumente einer IDataFactory mit dem Layout einer Urkunden-Vorlage.
	/// </summary>
	public interface IPrintFactory
	{
		/// <summary>
		/// Die IDs (FieldIDs) der Felder, die in der Vorlage platziert sind; nur für diese
		/// muss die IDataFactory Werte liefern.
		/// </summary>
		List<int> GetPrintableFields();

		/// <summary>
		/// Druckt das Dokument mit dem Index page auf die Seite des PrintPage-Ereignisses.
		/// </summary>
		void PrintDocument(PrintPageEventArgs e, int page);
	}
}
