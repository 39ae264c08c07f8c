/*
 * Keeps the record table for one licence in a per-licence SQLite file and answers whether a new
 * result beats the stored one. Connect must run first. It builds the file name from a configured
 * template plus the licence number, copies a configured source file into place when that file is
 * missing, and opens the connection that GetRecord and AddValue use. CheckRecord calls GetRecord,
 * which reads the single matching row from a view and turns it into a RecordEntry via
 * CreateRecordEntryFromQuery. AddValue writes a new row into the matching base table, with every
 * string value passed through EscapeSql.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using de.allalia.Framework.Database;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Modules.RecordList.Control {

	public class HighValDataSource {

		/// <summary>
		/// Keys looked up in ApplicationProperties: one names the per-licence database file
		/// template, the other the file copied in when the licence file does not exist yet.
		/// </summary>
		private const string HIGH_VAL_FILE = "de.allalia.ChampionSeries.Modules.RecordList.HighValueFile";
		private const string HIGH_VAL_SOURCE = "de.allalia.ChampionSeries.Modules.RecordList.HighValueSource";
		private readonly string sCurrentLicenceNumber;

        /// <summary>
        /// Null until Connect runs; the Connection property and every query method rely on it being
        /// set first.
        /// </summary>
        private Connection connection;

		private DataAdapter dataAdapter;
		public Connection Connection { get => connection; }


        public HighValDataSource(string sLicence) {
			sCurrentLicenceNumber = sLicence;
		}

		/// <summary>
		/// Resolves both file names, makes sure the licence file exists, then opens it as SQLite
		/// and stores the connection.
		/// </summary>
		public void Connect() {

			dataAdapter = new DataAdapter();

			string sFilename = (string) ApplicationProperties.Get(HIGH_VAL_FILE);
            // The licence number goes in front of the last dot, so "records.db" with licence
            // "4711" becomes "records4711.db". A name without a dot makes LastIndexOf return -1
            // and Insert throw.
            sFilename = sFilename.Insert(sFilename.LastIndexOf('.'), sCurrentLicenceNumber);
			string sSourceFilename = (string) ApplicationProperties.Get(HIGH_VAL_SOURCE);

			CheckDatasourceFile(sFilename, sSourceFilename);

			connection = dataAdapter.Open(Constants.DbType.SQLITE, sFilename, null);
		}

		/// <summary>
		/// Copies the source file only when the target is missing, so an existing licence file is
		/// never overwritten. When both files are missing it shows an error box and returns without
		/// creating anything.
		/// </summary>
		private void CheckDatasourceFile(string filename, string source_filename) {

			if (!File.Exists(filename)) {
				if (!File.Exists(source_filename)) {

					System.Windows.Forms.MessageBox.Show(
						System.Windows.Forms.Application.OpenForms[0].ParentForm, "Datasource does not exist!",
						"Rekordliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} else {
					File.Copy(source_filename, filename);
				}
			}
		}

		/// <summary>
		/// Doubles each single quote so a value stays inside its SQL string literal, e.g. it's
		/// becomes it''s. Null stays null, which string concatenation then renders as an empty
		/// literal.
		/// </summary>
		private static string EscapeSql(string value) {
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Picks the view and the id and name columns by RecordType, then filters on contest rule,
		/// shot count and final flag, which together are expected to identify at most one record.
		/// </summary>
		public RecordEntry GetRecord(RecordEntry newEntry) {

			string sDbTable = null;
			string sIdValue = null;
			string sIdName = null;

			switch (newEntry.RecordType) {

				case RecordType.SingleRecord:
					// The trailing space keeps the table name apart from the WHERE that follows.
					sDbTable = "CS_HIGHSCORE_V ";
					sIdValue = "start_id";
					sIdName = "start_name";
					break;
				case RecordType.TeamRecord:
					sDbTable = "CS_TEAM_HIGHSCORE_V ";
					sIdValue = "team_id";
					sIdName = "starter_names";
					break;
			}

			string sqlSelect = "SELECT ID, contest_rule, contest_name, shot_count, "
				+ sIdValue + ", " + sIdName
				+ ", club_id, club_name, "
				+ "high_date, high_value, high_final_value, final, high_details, cs_name "
				+ "FROM " + sDbTable
				+ "WHERE ";
			// For a single record with code LG, 40 shots and Final set, the statement ends "FROM
			// CS_HIGHSCORE_V WHERE contest_rule='LG' and shot_count=40 and final=1;".
			sqlSelect += "contest_rule='" + EscapeSql(newEntry.ContestCode) + "' and ";
			sqlSelect += "shot_count=" + newEntry.ShotCount + " and ";
			sqlSelect += "final=" + (newEntry.Final ? "1" : "0");
			sqlSelect += ";";

			DataTable dtResult = connection.GetDataTable(sqlSelect);

			// One row is the current record, no row yields null (no record yet), and more than one
			// throws because the filter should match a single row.
			if (dtResult.Rows.Count == 1) {

				return CreateRecordEntryFromQuery(newEntry.RecordType, dtResult.Rows[0]);
			}
			if (dtResult.Rows.Count > 1) {
				throw new ApplicationException("Error, found more than one value (highscore)!");
			}

			return null;
		}
		
		/// <summary>
		/// Compares the new value with the stored one. A stored 98.5 against a new 99.0 gives
		/// RECORD, equal values give SAME_AS_RECORD, a lower new value gives NO_RECORD, and no
		/// stored row gives NEW_RECORD.
		/// </summary>
		public RecordStatus CheckRecord(RecordEntry newRecord) {
			
			RecordStatus retVal = RecordStatus.NO_RECORD;
			RecordEntry currentEntry = GetRecord(newRecord);
			if (currentEntry != null) {

				if (currentEntry.HighValue > newRecord.HighValue) {
					retVal = RecordStatus.NO_RECORD;
				}
				else if (currentEntry.HighValue < newRecord.HighValue) {
					retVal = RecordStatus.RECORD;
				}
				else if (currentEntry.HighValue == newRecord.HighValue) {
					retVal = RecordStatus.SAME_AS_RECORD;
				}
			} else {
				retVal = RecordStatus.NEW_RECORD;
			}
			return retVal;
		}

		/// <summary>
		/// Writes into the base tables rather than the _V views that GetRecord reads. Here sIdName
		/// holds the id column and sIdValue the name column.
		/// </summary>
		public void AddValue(RecordEntry entry) {

			string sDbTable = null;
			string sIdName = null;
			string sIdValue = null;

			switch (entry.RecordType) {
				case RecordType.SingleRecord:
					
					sDbTable = "CS_HIGHSCORE ";
					sIdName = "start_id";
					sIdValue = "start_name";
					break;
				
				case RecordType.TeamRecord:
					sDbTable = "CS_TEAM_HIGHSCORE ";
					sIdName = "team_id";
					sIdValue = "starter_names";
					break;
			}

			// The date is written as dd.MM.yyyy text. The decimals format with the current
			// culture, so a comma is replaced, turning "98,5" into the SQL number 98.5. StartId
			// goes into start_id or team_id alike.
			string sqlInsert = "INSERT INTO " + sDbTable + " "
				+ "(contest_rule, contest_name, shot_count, " + sIdName +", " + sIdValue + ", "
				+ "club_id, club_name, high_date, high_value, high_final_value, final, high_details, cs_name) "
				+ "VALUES ('" + EscapeSql(entry.ContestCode) + "', '" + EscapeSql(entry.ContestLabel) + "', "
				+ entry.ShotCount + ", " + entry.StartId + ", '" + EscapeSql(entry.StartName) + "', "
				+ entry.ClubId + ", '" + EscapeSql(entry.ClubName) + "', '" 
				+ entry.HighDate.ToString("dd.MM.yyyy") + "', "
				+ entry.HighValue.ToString().Replace(",",".") + ", "
				+ entry.HighFinalValue.ToString().Replace(",", ".") + ", "
				+ (entry.Final? "1" : "0") + ", '" + EscapeSql(entry.HighDetails) + "', "
				+ "'" + EscapeSql(entry.ChampionshipName) + "' "
				+ "); ";
			connection.Execute(sqlInsert);
		}
		
		/// <summary>
		/// Maps a row into a RecordEntry, taking the id and name from start_id/start_name or
		/// team_id/starter_names by type. The Parse calls go through ToString, so a DBNull in ID,
		/// shot_count, high_date, either value or final gives an empty string and Parse throws a
		/// FormatException.
		/// </summary>
		private RecordEntry CreateRecordEntryFromQuery(RecordType recordType, DataRow row) {

			string sIdName = null;
			string sIdValue = null;

			switch (recordType) {

				case RecordType.SingleRecord:

					sIdName = "start_id";
					sIdValue = "start_name";
					break;

				case RecordType.TeamRecord:

					sIdName = "team_id";
					sIdValue = "starter_names";
					break;
			}

			// Final is true only for a stored 1; any other number reads as false.
			RecordEntry result = new RecordEntry {
				Id = Int32.Parse(row["ID"].ToString()),
				ContestCode = row["contest_rule"].ToString(),
				ContestLabel = DBObjects.GetString(row["contest_name"], "").ToString(),
				ShotCount = Int32.Parse(row["shot_count"].ToString()),
				StartId = DBObjects.GetInt(row[sIdName]),
				StartName = DBObjects.GetString(row[sIdValue], "").ToString(),
				ClubId = DBObjects.GetInt(row["club_id"]),
				ClubName = DBObjects.GetString(row["club_name"], "").ToString(),
				HighDate = DateTime.Parse(row["high_date"].ToString()),
				HighValue = decimal.Parse(row["high_value"].ToString()),
				HighFinalValue = decimal.Parse(row["high_final_value"].ToString()),
				Final = Int32.Parse(row["final"].ToString()) == 1,
				HighDetails = DBObjects.GetString(row["high_details"], "").ToString(),
				ChampionshipName = DBObjects.GetString(row["cs_name"], "").ToString()
			};
			return result;

		}

	}
}
