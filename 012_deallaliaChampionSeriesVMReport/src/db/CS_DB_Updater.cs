using System;
using System.Data.OleDb;

using de.allalia.Libraries.IO;


namespace de.allalia.ChampionSeries.VMReport.db
{
	/// <summary>
	/// Brings the settings database layout up to SETTINGS_DB_VERSION, one step per known older
	/// version.
	/// </summary>
	public class CS_DB_Updater
	{
		/// <summary>
		/// Die aktuelle Versionsnummer der "set.cswnd"-Datenbank
		/// </summary>
		private const int SETTINGS_DB_VERSION = 2001;
		
		
		public void setUp()
		{
			int dbVersion = 0;
			try {
				dbVersion = CS_Settings.getInt("CSDBVersion");
			} catch (Exception ex) {
				Log.Err.WriteLine("CS_DB_Updater - getInt-Error", ex.Message);
			}
			
			// An unreadable version counts as 0. Both 0 and 2000 run the 2001 step; any other
			// value, including 2001, does nothing.
			switch (dbVersion) {
					case 0:
					case 2000:
						// The version is stored only if the step succeeded, so a failed step runs
						// again on the next setUp.
						if (updateToDBVersion2001()) CS_Settings.setInt("CSDBVersion", SETTINGS_DB_VERSION);
						break;
			}
		}
		

		private bool updateToDBVersion2001()
		{
			try {
				Log.Out.WriteLine(this, "Update CS-Settings to DBVersion 2001");
				/* ****** CS_Statistics ******
				 * Stellt eine Statistik dar, die aus einem Statistik-Filter und entsprechenden Anzeige-Kriterien besteht
				 * 	description	=	Bezeichnung der Statistik
				 * 	viewStarts	=	Spielernummern anzeigen
				 * 	viewTeams	=	Mannschaftsnamen anzeigen
				 * 	hideWithoutStart = 	Spieler ohne gültige Startnummer ausfiltern
				 * 	filterType	=	Typ des Filters
				 * 	filter		= 	Filterstring zur Filterung der entsprechenden liste.
				 */
				OleDbCommand insert = new OleDbCommand();
				/* Settings-Datenbank */
				insert.Connection = CS_Settings.CS_DB_Settings_Connection;
				// Jet DDL. It throws if CS_STATISTICS already exists, and the step then returns
				// false.
				insert.CommandText = "CREATE TABLE CS_STATISTICS (description Text(100), viewStarts YesNo, viewTeams YesNo, hideWithoutStart YesNo, filterType Integer, filter memo)";
				
				insert.ExecuteNonQuery();
				insert.Dispose();
				
				return true;
			} catch (Exception e) {
				Log.Err.WriteLine("CS_DB_Updater (2001)", e.Message);
				return false;
			}
		}
		
	}
}
