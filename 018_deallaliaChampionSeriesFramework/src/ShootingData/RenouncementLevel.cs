namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
	/// <summary>
	/// Wettkampfebenen für Verzichte
	/// </summary>
	public enum RenouncementLevel
	{
		/// <summary>
		/// Means no renouncement. The other values keep the same numbers as ForwardLevel KM and BM.
		/// </summary>
		NONE = -1,
		/// <summary>
		/// AKteur verzichtet auf die Kommunalmeisterschaft (z.B. Kreis-/Bezirksmeisterschaft)
		/// </summary>
		KM = 1,
		/// <summary>
		/// Akteur verzichtet auf die Bundesmeisterschaft
		/// </summary>
		BM = 2
	}
}
