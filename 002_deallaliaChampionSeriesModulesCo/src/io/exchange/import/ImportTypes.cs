namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import
{
	/// <summary>
	/// The order of these members fixes their implicit values 0 to 3. Inserting a member shifts the
	/// values of every member after it.
	/// </summary>
	public enum ImportModes {

		/// <summary>Nachmeldungen aus Retransmission</summary>
		RTRANS_CSCOM,
		/// <summary>Nachmeldungen aus Retransmission</summary>
		RTRANS_TXT,
		/// <summary>Startplan zusammenführen</summary>
		JOIN_CSEXP,
		/// <summary>Mannschaftswertung zusammenführen</summary>
		MERGE_GROUP_CSCOM,
		/// <summary>Nachmeldungen aus einer erzeugten Weitermeldung</summary>
		GEN_RTRANS,
		/// <summary>Meisterschaftsdatenbank importieren</summary>
		DB_IMPORT,
		/// <summary>Meisterschaftsdatenbank zusammenführen</summary>
		JOIN_DB,
		/// <summary>Nachmeldungen aus einer Excel-Weitermeldung</summary>
		RTRANSM_EXCEL
	}

	/// <summary>
	/// Chooses how start numbers are handled: imported, recalculated, or entered manually.
	/// </summary>
	public enum StartnumberImportMode
	{
		/// <summary>Importiert Startnummern neu</summary>
		IMPORT,
		/// <summary>Berechnet Startnummern neu</summary>
		RECALC,
		/// <summary>Startet einen manuellen Import</summary>
		MANUAL,
		/// <summary>Behält die vorhandenen Startnummern</summary>
		KEEP
	}
}
