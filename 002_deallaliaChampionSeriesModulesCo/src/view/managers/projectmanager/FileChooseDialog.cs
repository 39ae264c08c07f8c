using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager
{
    /// <summary> Wählt die Datei, in die eine Meisterschaft exportiert wird. </summary>
    public class FileChooseDialog
    {
        /// <summary> Dateiendung der Meisterschafts-Exporte </summary>
        public const string EXTENSION = "csexp";

        /// <summary> Liefert den gewählten Dateinamen, bei Abbruch null. </summary>
        public string GetFilename(IWin32Window owner, string title, string defaultName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = title;
                dialog.DefaultExt = EXTENSION;
                dialog.Filter = "Meisterschafts-Export (*." + EXTENSION + ")|*." + EXTENSION + "|Alle Dateien (*.*)|*.*";
                dialog.FileName = defaultName ?? "";
                dialog.OverwritePrompt = false;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
