using System.Drawing;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Ein auf der Urkunden-Vorlage platziertes Feld. Position in Millimetern vom linken oberen
	/// Seitenrand; je nach Ausrichtung beginnt, zentriert oder endet der Text dort.
	/// </summary>
	public class DocumentField
	{
		public const string DEFAULT_FONT = "Arial";
		public const float DEFAULT_SIZE = 20f;

		public DocumentField(int fieldId, float x, float y)
		{
			FieldID = fieldId;
			X = x;
			Y = y;
			FontName = DEFAULT_FONT;
			FontSize = DEFAULT_SIZE;
			FontStyle = FontStyle.Regular;
			Color = Color.Black;
			Alignment = StringAlignment.Center;
		}

		/// <summary>
		/// Feld-ID (FieldIDs).
		/// </summary>
		public int FieldID { get; set; }

		/// <summary>
		/// Waagrechte Position in mm.
		/// </summary>
		public float X { get; set; }

		/// <summary>
		/// Senkrechte Position (Oberkante des Textes) in mm.
		/// </summary>
		public float Y { get; set; }

		public string FontName { get; set; }

		/// <summary>
		/// Schriftgröße in Punkt.
		/// </summary>
		public float FontSize { get; set; }

		public FontStyle FontStyle { get; set; }

		public Color Color { get; set; }

		/// <summary>
		/// Near: Text beginnt bei X, Center: zentriert um X, Far: endet bei X.
		/// </summary>
		public StringAlignment Alignment { get; set; }

		/// <summary>
		/// Die Schrift des Feldes (in Punkt).
		/// </summary>
		public Font CreateFont()
		{
			return new Font(FontName, FontSize, FontStyle, GraphicsUnit.Point);
		}
	}
}
