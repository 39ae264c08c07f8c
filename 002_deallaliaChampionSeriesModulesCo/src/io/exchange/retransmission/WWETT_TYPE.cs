namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.retransmission
{

	/// <summary> Für welches Programm ist die importdatei? </summary>
	public enum WWETT_TYPE
	{
		/// <summary>
		/// Implicit values 0 and 1; reordering changes any stored value.
		/// </summary>
		WM_LVM, WM_2012_K065
	}
}
