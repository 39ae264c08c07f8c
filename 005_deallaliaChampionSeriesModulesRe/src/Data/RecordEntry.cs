using System;

namespace de.allalia.ChampionSeries.Modules.RecordList.Data {
	
	public enum RecordType { 
		SingleRecord,
		TeamRecord,
		// the names the result input (Configurator) uses
		Individual = SingleRecord,
		Team = TeamRecord,
		// asked for by the team result marks of the Configurator (DB_Teams); no record carries it
		STARTER = 2
	}

	/// <summary>
	/// The numbers rise with the strength of the result: below the current best is -1, equal is 0,
	/// better is 1, and the first result for that key is 2.
	/// </summary>
	public enum RecordStatus { 
		NO_RECORD = -1,
		SAME_AS_RECORD = 0,
		RECORD = 1,
		NEW_RECORD = 2,
		// the names the result input (Configurator) uses: an equal value leaves the holder of the
		// record in place ("Rekord eingestellt"), a better one makes the new holder
		NotRecordHolder = SAME_AS_RECORD,
		RecordHolder = RECORD,
		New = NEW_RECORD,
		// asked for by the team result marks of the Configurator (DB_Teams); no record carries them
		TO_RECORD = 3,
		RECORD_TIED = 4
	}

	public class RecordEntry {

		public int Id { get; set; }

		public RecordType RecordType { get; set; }
		
		public RecordStatus RecordStatus { get; set; }

		public string ContestCode { get; set; }
		
		public string ContestLabel { get; set; }
		
		public int ShotCount { get; set; }
		
		public int StartId { get; set; }
		
		public string StartName { get; set; }

		public DateTime HighDate { get; set; }
		
		/// <summary>
		/// Held as decimal, so the equality test in CheckRecord compares exact parsed values rather
		/// than binary doubles.
		/// </summary>
		public decimal HighValue { get; set; }
		
		public decimal HighFinalValue { get; set; }
		
		public bool Final { get; set; }

		public string HighDetails { get; set; }

		public int ClubId { get; set; }

		public string ClubName { get; set; }
		
		public string ChampionshipName { get; set; }
	}
}
