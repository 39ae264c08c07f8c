using System.Drawing;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Liefert die Hintergrundbilder der Urkunden-Vorlagen für die Vorschaubilder der
	/// Druck-Dialoge.
	/// </summary>
	public class TemplateImages
	{
		private static TemplateImages instance;

		private TemplateImages()
		{
		}

		public static TemplateImages Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new TemplateImages();
				}
				return instance;
			}
		}

		/// <summary>
		/// Eine Kopie des Hintergrundbildes der Vorlage (sie bleibt gültig, wenn die Vorlage
		/// geschlossen wird), oder null, wenn die Vorlage keines hat.
		/// </summary>
		public Image GetImage(Document doc)
		{
			if (doc?.Background == null)
			{
				return null;
			}
			return new Bitmap(doc.Background);
		}
	}
}
