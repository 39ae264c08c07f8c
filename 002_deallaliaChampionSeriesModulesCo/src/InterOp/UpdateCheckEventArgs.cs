using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.InterOp
{

	/// <summary>Ereignisdaten der Update-Prüfung: die heruntergeladene Version.</summary>
	public class UpdateCheckEventArgs : EventArgs
	{

		/// <summary>Die gelesene Versionszeile ("Error", wenn der Download scheiterte).</summary>
		public string Version { get; set; }

	}

}
