namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput
{
	/// <summary>
	/// Behandelt die Editier - Dialoge.
	/// Es wird eine Delegate verwendet, um die Startnummercontrol im ResultInputPanel zu öffnen
	/// </summary>
	public delegate void EditStarterDelegate(string sStartNumber);
}
