using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.InterOp
{

	/// <summary>Interface für Komponenten, die ein Update aus dem Internet ziehen</summary>
	public interface IUpdateCheck
	{

		/// <summary>Methode zum Starten des Downloads</summary>
		void StartDownload();


		/// <summary>Wird aufgerufen, wenn die Datei heruntergeladen wurde.</summary>
		event EventHandler OnFileDownloaded;


	}

}
