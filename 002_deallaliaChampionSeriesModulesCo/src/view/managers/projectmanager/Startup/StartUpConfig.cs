namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup
{
    /// <summary>
    /// Einstellungen des Meisterschaftsassistenten: aus welcher Standarddatei die neue Meisterschaft
    /// ihre Daten holt und wo die anderen Meisterschaften liegen.
    /// </summary>
    public class StartUpConfig
    {
        /// <summary> Standarddatei (Vorlage); ohne Pfad liegt sie im DBFolderPath. </summary>
        public string StandardFile { get; set; }

        /// <summary> Ordner der Meisterschaften (je Meisterschaft ein Unterordner). </summary>
        public string DBFolderPath { get; set; }

        /// <summary> Endung der Meisterschaftsdateien, ohne Punkt. </summary>
        public string DBExtension { get; set; }

        /// <summary> Liefert den vollen Pfad der Standarddatei. </summary>
        public string GetFile()
        {
            if (System.IO.Path.IsPathRooted(StandardFile) || StandardFile.Contains("\\"))
                return StandardFile;
            return DBFolderPath + "\\" + StandardFile;
        }
    }
}
