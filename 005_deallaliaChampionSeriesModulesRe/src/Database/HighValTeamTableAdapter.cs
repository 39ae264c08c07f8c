/*
 * Read-only adapter for the team records view. InitCommands maps each selected column to the
 * DataTable column of the same name, and GetSelectStatement reads the view sorted by contest rule
 * and shot count. No write commands are set here.
 */
using System.Data.Common;
using de.allalia.Framework.Database.DataSetTemplate.Sqlite;

namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
	/// <summary>
	/// Liest die Mannschaftsrekorde (CS_TEAM_HIGHSCORE_V), nach dem Muster von HighValTableAdapter.
	///</summary>
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.DataObjectAttribute(true)]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
	public class HighValTeamTableAdapter : SqliteAbstractTableAdapter {

		/// <summary>
		/// Spalten in der Reihenfolge von HighValTeamDataSet.HighValTeamDataTable.
		/// </summary>
		protected static readonly string[] COLUMNS = {
			"ID", "contest_rule", "contest_name", "shot_count", "team_id", "starter_names", "high_date",
			"high_value", "high_final_value", "high_details", "final", "club_id", "club_name", "cs_name" };

		protected override void InitCommands() {
			DataTableMapping tableMapping = new DataTableMapping {
				SourceTable = "Table",
				DataSetTable = "CS_TEAM_HIGHSCORE_V"
			};
			// HighValTeamEntriesTableAdapter also builds its parameters from COLUMNS, so the order
			// must match the table's.
			foreach (string column in COLUMNS) {
				tableMapping.ColumnMappings.Add(column, column);
			}
			base.Adapter.TableMappings.Add(tableMapping);
		}

		protected override string GetSelectStatement() {
			// The column list matches COLUMNS one by one.
			return "SELECT [ID], [contest_rule], [contest_name], [shot_count], [team_id], [starter_names], [high_date], [high_value], [high_final_value], [high_details], [final], [club_id], [club_name], [cs_name] FROM [CS_TEAM_HIGHSCORE_V] ORDER BY [contest_rule], [shot_count]";
		}
	}
}
