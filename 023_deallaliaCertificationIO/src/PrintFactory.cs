using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Druckt die Dokumente einer IDataFactory mit dem Layout eines Document: je Seite ein
	/// PrintObject, jedes Feld mit seinem Wert an seiner Position.
	/// </summary>
	internal class PrintFactory : IPrintFactory
	{
		private readonly Document document;
		private readonly IDataFactory dataFactory;

		public PrintFactory(Document document, IDataFactory dataFactory)
		{
			this.document = document;
			this.dataFactory = dataFactory;
		}

		public List<int> GetPrintableFields()
		{
			return document.Fields.Select(f => f.FieldID).Distinct().ToList();
		}

		public void PrintDocument(PrintPageEventArgs e, int page)
		{
			PrintObject po = dataFactory.GetDataForDocument(page);

			// Weicht die Ausrichtung des Papiers von der Vorlage ab, wird die Seite gedreht.
			bool paperLandscape = e.PageBounds.Width > e.PageBounds.Height;
			document.Render(e.Graphics, 1f, paperLandscape != document.IsLandscape, field => GetText(po, field.FieldID));
		}

		/// <summary>
		/// Der Text eines Feldes: bei Multi-Urkunden für ALLE_WK_ERGEBNISSE eine Zeile je
		/// Wettkampf, sonst der Wert aus Data (null, wenn das Feld keinen Wert hat).
		/// </summary>
		private static string GetText(PrintObject po, int fieldId)
		{
			MultiPrintDoc multi = po as MultiPrintDoc;
			if (fieldId == FieldIDs.ALLE_WK_ERGEBNISSE && multi != null && multi.MultiDocRows != null)
			{
				return String.Join(Environment.NewLine, multi.MultiDocRows.Select(row => row.ToString()));
			}

			object value = po.Data[fieldId];
			if (value is DateTime)
			{
				return ((DateTime)value).ToShortDateString();
			}
			return value?.ToString();
		}
	}
}
