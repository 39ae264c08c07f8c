namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
	/// <summary>
	/// Interface für alle ResultCriteria Component 
	/// </summary>
	interface IResultCriteriaComponent
	{
		/// <summary> Liefert die ID der Startplan_Snorrisse_Schiessen_runde </summary>
		int ID { 
			get; 
		}

		/// <summary>
		/// sid identifies the starter whose values are saved or loaded.
		/// </summary>
		void SaveValues(int sid);

		/// <summary>
		/// Loads the values for the starter sid.
		/// </summary>
		void LoadValues(int sid);

		/// <summary> Prüft ob der Endwert in diesem Cont-Up evaluiert werden soll </summary>
		bool ValidateValues(double endresult);
	}
}
