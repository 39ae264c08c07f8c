using System.Windows.Forms;

namespace de.allalia.Libraries.Utils
{
	/// <summary>
	/// API für das Arbeiten mit RTF-Dateien u.ä.
	/// </summary>
	public class RTFUtil
	{
		/// <summary>
		/// Lädt eine RTF-Datei in eine RichTextBox
		/// </summary>
		/// <param name="textbox">Die Textbox in die geladen werden soll</param>
		/// <param name="url">Die RTF-Datei</param>
		public static void LoadFile(RichTextBox textbox, string url)
		{
			// Any failure, such as a missing file or non-RTF content, replaces the box content
			// with an error text. The exception is not passed on.
			try
			{
				textbox.LoadFile(url, RichTextBoxStreamType.RichText);
			}
			catch
			{
				textbox.Text = "Fehler!\r\nHilfedatei konnte nicht geladen werden!";
			}
		}
	}
}
