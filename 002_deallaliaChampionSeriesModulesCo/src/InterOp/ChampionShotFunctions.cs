namespace de.allalia.ChampionSeries.Modules.Configurator.InterOp
{
	/// <summary>Funktionen, die das Hauptprogramm ChampionShot dem Modul zur Verfügung stellt.</summary>
	public class ChampionShotFunctions
	{

		/// <summary>Update-Prüfung des Hauptprogramms; wird vom Host gesetzt.</summary>
		public IUpdateCheck UpdateCheck { get; set; }

	}

}
