using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace de.allalia.Libraries.IO
{
    /// <summary>
    /// Erstellt die Support-Datei: ein Zip-Archiv mit den Dateien des Log-Verzeichnisses,
    /// abgelegt im temporären Verzeichnis. Vor und nach dem Packen werden Ereignisse ausgelöst,
    /// damit der Aufrufer die Protokolle anhalten und wieder starten kann.
    /// </summary>
    public class SupportFile
    {
        /// <summary>
        /// Vor dem Packen der Log-Dateien.
        /// </summary>
        public event EventHandler BeforeFileCreation;

        /// <summary>
        /// Nach dem Packen der Log-Dateien (auch wenn es fehlschlug).
        /// </summary>
        public event EventHandler AfterFileCreation;

        /// <summary>
        /// Packt die Dateien aus logPath in "Support_yyyyMMdd_HHmmss.zip" in tempPath und
        /// meldet dem Benutzer den Ort der Datei.
        /// </summary>
        /// <param name="owner">Fenster für die Meldung</param>
        /// <param name="tempPath">Zielverzeichnis der Support-Datei</param>
        /// <param name="logPath">Log-Verzeichnis</param>
        /// <returns>Pfad der Support-Datei</returns>
        public string Create(IWin32Window owner, string tempPath, string logPath)
        {
            string file = tempPath + @"\Support_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip";

            BeforeFileCreation?.Invoke(this, EventArgs.Empty);
            try
            {
                using (ZipArchive archive = new ZipArchive(new FileStream(file, FileMode.Create), ZipArchiveMode.Create))
                {
                    foreach (string logFile in Directory.GetFiles(logPath))
                    {
                        ZipArchiveEntry entry = archive.CreateEntry(Path.GetFileName(logFile));
                        // Andere Protokolle (z.B. das der Lizenzverwaltung) können noch offen sein
                        using (Stream source = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (Stream target = entry.Open())
                        {
                            source.CopyTo(target);
                        }
                    }
                }
            }
            finally
            {
                AfterFileCreation?.Invoke(this, EventArgs.Empty);
            }

            MessageBox.Show(owner, "Die Support-Datei wurde erstellt:\n" + file, "Support-Datei", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return file;
        }
    }
}
