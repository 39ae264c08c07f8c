using System;

namespace de.allalia.Libraries.Zip.Zip
{
	/// <summary>
	/// Ein Eintrag eines ZIP-Archivs: Name, Zeitstempel, Größe und Prüfsumme.
	/// </summary>
	public class ZipEntry
	{
		private readonly string name;

		public ZipEntry(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			this.name = name;
			DateTime = DateTime.Now;
			Size = -1;
			Crc = -1;
		}

		public string Name
		{
			get { return name; }
		}

		public DateTime DateTime { get; set; }

		/// <summary>
		/// Unkomprimierte Größe in Bytes, -1 wenn unbekannt.
		/// </summary>
		public long Size { get; set; }

		/// <summary>
		/// CRC-32 der unkomprimierten Daten, -1 wenn unbekannt.
		/// </summary>
		public long Crc { get; set; }

		/// <summary>
		/// Ein Name, der mit einem Pfadtrenner endet, bezeichnet ein Verzeichnis.
		/// </summary>
		public bool IsDirectory
		{
			get { return name.Length > 0 && (name[name.Length - 1] == '/' || name[name.Length - 1] == '\\'); }
		}

		/// <summary>
		/// Macht aus einem Dateipfad einen Eintragsnamen: Laufwerk und führende Trenner entfallen,
		/// Backslashes werden zu '/'.
		/// </summary>
		public static string CleanName(string name)
		{
			if (name == null)
				return string.Empty;

			if (name.Length >= 2 && name[1] == ':')
				name = name.Substring(2);

			name = name.Replace('\\', '/');

			while (name.StartsWith("/"))
				name = name.Substring(1);

			return name;
		}
	}
}
