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
		DM = 4,

		// Weitermeldungsstufen, die die Datenschicht von 002 abfragt (Verbandsvarianten, alte
		// Updateschritte); die Starteingabe setzt sie nicht
		BDN = 10,
		BELTELIO = 11,
		DBU = 12,
		Einzelhoechstleistung = 13,
		FORWARD_ON_FIRST = 14,
		FORWARD_ON_SECOND = 15,
		LFM = 16,
		LFMF = 17,
		LVMF = 18,
		NO_FORWARD = 19,
		OBERLIGA = 20,
		RIFLE_LOT = 21,
		TO_BELTELIO = 22,
		TO_DSBANDWVDSB = 23,
		TO_WVDSB = 24,

		// Weitermeldungsstufen, die der Import einer Weitermeldung (002 db/exchange) je Lizenzart prüft
		CS_ALL = 30,
		CS_BELTELIO_2 = 31,
		CS_BELTELIO_3 = 32,
		CS_BELTELIO_4 = 33
	}
}
