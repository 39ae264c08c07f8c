using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;

namespace de.allalia.Certification.IO
{
	/// <summary>
	/// Eine Urkunden-Vorlage: Seitengröße, Hintergrundbild und die platzierten Felder. Der
	/// Urkunden-Designer legt sie an und speichert sie (XML, Endung .ukd); die Druck-Dialoge
	/// öffnen sie mit ChooseFile und drucken mit GetPrintFactory.
	/// </summary>
	/// <example>
	/// &lt;Certificate Version="1" Width="210" Height="297"&gt;
	///   &lt;Background&gt;(PNG/JPEG, Base64)&lt;/Background&gt;
	///   &lt;Field ID="151" X="105" Y="120" Font="Arial" Size="24" Style="Bold" Color="#000000" Align="Center" /&gt;
	/// &lt;/Certificate&gt;
	/// </example>
	public class Document : IDisposable
	{
		public const string EXTENSION = "ukd";
		public const string FILTER = "Urkunden-Vorlagen (*.ukd)|*.ukd|Alle Dateien (*.*)|*.*";

		/// <summary>
		/// Verzeichnis der Urkunden-Vorlagen.
		/// </summary>
		public const string DOCUMENT_ROOT = "de.allalia.ChampionSeries.Modules.Certification.DocumentRoot";

		private const string VERSION = "1";

		/// <summary>
		/// DIN A4 hoch in mm.
		/// </summary>
		public static readonly SizeF A4 = new SizeF(210f, 297f);

		private readonly List<DocumentField> fields = new List<DocumentField>();
		private byte[] backgroundData;
		private Image background;

		public Document()
		{
			PageSize = A4;
		}

		/// <summary>
		/// Datei, aus der die Vorlage geladen bzw. in die sie gespeichert wurde.
		/// </summary>
		public string FileName { get; private set; }

		/// <summary>
		/// Seitengröße in mm (Breite größer Höhe: Querformat).
		/// </summary>
		public SizeF PageSize { get; set; }

		public bool IsLandscape
		{
			get { return PageSize.Width > PageSize.Height; }
		}

		/// <summary>
		/// Die platzierten Felder.
		/// </summary>
		public List<DocumentField> Fields
		{
			get { return fields; }
		}

		/// <summary>
		/// Hintergrundbild der Seite (z.B. das gescannte Urkundenpapier) oder null.
		/// </summary>
		public Image Background
		{
			get { return background; }
		}

		/// <summary>
		/// Setzt das Hintergrundbild aus den Bytes einer Bilddatei; null entfernt es.
		/// </summary>
		public void SetBackground(byte[] imageData)
		{
			background?.Dispose();
			background = null;
			backgroundData = imageData;

			if (imageData != null)
			{
				// Kopie, damit der Stream nicht offen bleiben muss.
				using (MemoryStream ms = new MemoryStream(imageData))
				using (Image img = Image.FromStream(ms))
				{
					background = new Bitmap(img);
				}
			}
		}

		#region Datei

		/// <summary>
		/// Lässt den Benutzer eine Vorlage im Vorlagen-Verzeichnis wählen und lädt sie.
		/// </summary>
		/// <returns>false bei Abbruch oder wenn die Datei nicht gelesen werden konnte.</returns>
		public bool ChooseFile(IWin32Window owner)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Title = "Urkunden-Vorlage öffnen";
				ofd.Filter = FILTER;
				ofd.DefaultExt = EXTENSION;
				string root = ApplicationProperties.GetPath(DOCUMENT_ROOT);
				if (!String.IsNullOrEmpty(root))
				{
					ofd.InitialDirectory = Path.GetFullPath(root);
				}

				if (ofd.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				return Load(ofd.FileName);
			}
		}

		/// <summary>
		/// Lädt die Vorlage aus der Datei; ein Fehler wird protokolliert.
		/// </summary>
		/// <returns>false, wenn die Datei keine lesbare Vorlage ist.</returns>
		public bool Load(string file)
		{
			try
			{
				XElement root = XDocument.Load(file).Root;
				if (root == null || root.Name.LocalName != "Certificate")
				{
					throw new FormatException("Keine Urkunden-Vorlage: " + file);
				}

				List<DocumentField> loaded = new List<DocumentField>();
				foreach (XElement xf in root.Elements("Field"))
				{
					DocumentField field = new DocumentField((int)xf.Attribute("ID"), ReadFloat(xf, "X"), ReadFloat(xf, "Y"));
					field.FontName = (string)xf.Attribute("Font") ?? DocumentField.DEFAULT_FONT;
					field.FontSize = xf.Attribute("Size") != null ? ReadFloat(xf, "Size") : DocumentField.DEFAULT_SIZE;
					if (xf.Attribute("Style") != null)
						field.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), (string)xf.Attribute("Style"));
					if (xf.Attribute("Color") != null)
						field.Color = ColorTranslator.FromHtml((string)xf.Attribute("Color"));
					if (xf.Attribute("Align") != null)
						field.Alignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), (string)xf.Attribute("Align"));
					loaded.Add(field);
				}

				XElement xb = root.Element("Background");
				byte[] image = (xb != null && xb.Value.Length > 0) ? Convert.FromBase64String(xb.Value) : null;

				SizeF size = new SizeF(ReadFloat(root, "Width"), ReadFloat(root, "Height"));

				// Erst nach dem vollständigen Lesen übernehmen.
				SetBackground(image);
				PageSize = size;
				fields.Clear();
				fields.AddRange(loaded);
				FileName = file;
				return true;
			}
			catch (Exception ex)
			{
				Log.Err.WriteLine(this, "Urkunden-Vorlage \"" + file + "\" nicht lesbar: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Speichert die Vorlage in die Datei.
		/// </summary>
		public void Save(string file)
		{
			XElement root = new XElement("Certificate",
				new XAttribute("Version", VERSION),
				new XAttribute("Width", PageSize.Width.ToString(CultureInfo.InvariantCulture)),
				new XAttribute("Height", PageSize.Height.ToString(CultureInfo.InvariantCulture)));

			if (backgroundData != null)
			{
				root.Add(new XElement("Background", Convert.ToBase64String(backgroundData)));
			}

			foreach (DocumentField field in fields)
			{
				root.Add(new XElement("Field",
					new XAttribute("ID", field.FieldID),
					new XAttribute("X", field.X.ToString(CultureInfo.InvariantCulture)),
					new XAttribute("Y", field.Y.ToString(CultureInfo.InvariantCulture)),
					new XAttribute("Font", field.FontName),
					new XAttribute("Size", field.FontSize.ToString(CultureInfo.InvariantCulture)),
					new XAttribute("Style", field.FontStyle.ToString()),
					new XAttribute("Color", ColorTranslator.ToHtml(Color.FromArgb(field.Color.ToArgb()))),
					new XAttribute("Align", field.Alignment.ToString())));
			}

			new XDocument(root).Save(file);
			FileName = file;
		}

		private static float ReadFloat(XElement element, string attribute)
		{
			return float.Parse((string)element.Attribute(attribute), CultureInfo.InvariantCulture);
		}

		#endregion

		#region Vorschau

		/// <summary>
		/// Zeichnet die Vorlage (Hintergrund und Feldnamen) verkleinert auf die Höhe height (in
		/// Pixeln von g), links oben beginnend.
		/// </summary>
		public void CreatePreview(Graphics g, int height)
		{
			float heightMm = height * 25.4f / g.DpiY;
			Render(g, heightMm / PageSize.Height, false, PlaceHolder);
		}

		/// <summary>
		/// Zeigt die Vorlage in Originalgröße in einer Druckvorschau.
		/// </summary>
		public void CreatePreview(IWin32Window owner)
		{
			using (PrintDocument pd = new PrintDocument())
			using (PrintPreviewDialog dialog = new PrintPreviewDialog())
			{
				pd.DefaultPageSettings.Landscape = IsLandscape;
				pd.PrintPage += (sender, e) => Render(e.Graphics, 1f, IsLandscape != (e.PageBounds.Width > e.PageBounds.Height), PlaceHolder);
				dialog.Document = pd;
				dialog.Text = "Vorschau " + (FileName != null ? Path.GetFileName(FileName) : "Urkunde");
				dialog.WindowState = FormWindowState.Maximized;
				dialog.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Text, mit dem die Vorschau ein Feld zeigt.
		/// </summary>
		public static string PlaceHolder(DocumentField field)
		{
			return "<" + FieldIDs.GetName(field.FieldID) + ">";
		}

		#endregion

		#region Druck

		/// <summary>
		/// Liefert die Druck-Fabrik, die die Dokumente der dataFactory mit dieser Vorlage druckt.
		/// </summary>
		public IPrintFactory GetPrintFactory(IDataFactory dataFactory)
		{
			return new PrintFactory(this, dataFactory);
		}

		/// <summary>
		/// Zeichnet die Seite (Maße in mm) verkleinert/vergrößert um scale. rotate dreht sie um 90°
		/// (z.B. eine Querformat-Vorlage auf Hochformat-Papier). textOf liefert den Text eines
		/// Feldes; Felder ohne Text bleiben leer.
		/// </summary>
		internal void Render(Graphics g, float scale, bool rotate, Func<DocumentField, string> textOf)
		{
			GraphicsUnit unit = g.PageUnit;
			float pageScale = g.PageScale;
			GraphicsState state = g.Save();
			try
			{
				// Gerechnet wird in Geräte-Pixeln: libgdiplus (Mono) setzt bei DrawString die
				// PageUnit nicht um. Auf seiner Druckerseite liegt Text in Punkten, und eine Schrift
				// in Pixeln wird so viele Punkte groß: dort wird in Punkten gerechnet.
				bool printer = g.VisibleClipBounds.IsEmpty;
				g.PageUnit = printer ? GraphicsUnit.Point : GraphicsUnit.Pixel;
				g.PageScale = 1f;
				float px = (printer ? 72 : g.DpiX) / 25.4f * scale;
				float py = (printer ? 72 : g.DpiY) / 25.4f * scale;
				if (rotate)
				{
					g.TranslateTransform(PageSize.Height * py, 0);
					g.RotateTransform(90);
				}

				if (background != null)
				{
					g.DrawImage(background, new RectangleF(0, 0, PageSize.Width * px, PageSize.Height * py));
				}

				foreach (DocumentField field in fields)
				{
					string text = textOf(field);
					if (String.IsNullOrEmpty(text))
					{
						continue;
					}

					using (Font font = new Font(field.FontName, field.FontSize * scale, field.FontStyle, printer ? GraphicsUnit.Pixel : GraphicsUnit.Point))
					using (SolidBrush brush = new SolidBrush(field.Color))
					using (StringFormat format = new StringFormat())
					{
						format.Alignment = field.Alignment;
						g.DrawString(text, font, brush, field.X * px, field.Y * py, format);
					}
				}
			}
			finally
			{
				g.Restore(state);
				g.PageUnit = unit;
				g.PageScale = pageScale;
			}
		}

		#endregion

		public void Dispose()
		{
			background?.Dispose();
			background = null;
			backgroundData = null;
			fields.Clear();
		}
	}
}
