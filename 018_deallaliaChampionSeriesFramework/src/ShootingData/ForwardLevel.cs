namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
	/// <summary>
	/// Wettkampfebenen für Meldungen
	/// </summary>
	public enum ForwardLevel
	{
		/// <summary>
		/// aktuelle Meldestelle
		/// </summary>
		CURRENT = 0,
		/// <summary>
		/// Kommunalmeisterschaft (z.B. Kreis-/Bezirksmeisterschaft)
		/// </summary>
		KM = 1,
		/// <summary>
		/// Bundesmeisterschaft
		/// </summary>
		BM = 2,
		/// <summary>
		/// Landesverbandsmeisterschaft
		/// </summary>
		LVM = 3,
		/// <summary>
		/// Deutsche Meisterschaft
		/// </summary>
		DM = 4
	}
}
