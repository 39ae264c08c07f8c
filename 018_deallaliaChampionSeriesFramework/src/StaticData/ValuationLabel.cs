namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
	/// <summary>
	/// Nutzerauswahl für Wertungsart in der Anzeige
	/// </summary>
	public enum ValuationLabel {
		/// <summary>
		/// Values share their numbers with ValuationTypes, but Treffer pairs with ZEHNTELRINGE at
		/// 200.
		/// </summary>
		Ringe = 100,
		Treffer = 200,
		Teiler = 300
	}
}
