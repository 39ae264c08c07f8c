/*
 * Reads the whole record view CS_HIGHSCORE_V from SQLite into a HighValDataSet.HighValDataTable.
 * InitCommands registers a table mapping from the adapter's default source table "Table" to
 * CS_HIGHSCORE_V, with every column mapped to its own name. GetSelectStatement supplies the query,
 * whose column list follows the table's column order and sorts rows by contest rule and then shot
 * count. GetData installs the base's SelectCommand on the adapter and fills a new table on each
 * call.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.ComponentModel;
using de.allalia.Framework.Database;
using de.allalia.Framework.Database.DataSetTemplate.Sql;
using de.allalia.Framework.Database.DataSetTemplate.Sqlite;

namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
	/// <summary>
	///Represents the connection and commands used to retrieve and save data.
	///</summary>
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.DataObjectAttribute(true)]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
	public class HighValTableAdapter : SqliteAbstractTableAdapter {

		protected override void InitCommands() {
            DataTableMapping tableMapping = new DataTableMapping {
                SourceTable = "Table",
                DataSetTable = "CS_HIGHSCORE_V"
            };
            // These are identity mappings: each result column lands in the table column of the
            // same name, so a column renamed in the view needs a matching table column.
            tableMapping.ColumnMappings.Add("ID", "ID");
			tableMapping.ColumnMappings.Add("contest_rule", "contest_rule");
			tableMapping.ColumnMappings.Add("contest_name", "contest_name");
			tableMapping.ColumnMappings.Add("shot_count", "shot_count");
			tableMapping.ColumnMappings.Add("start_id", "start_id");
			tableMapping.ColumnMappings.Add("start_name", "start_name");
			tableMapping.ColumnMappings.Add("high_date", "high_date");
			tableMapping.ColumnMappings.Add("high_value", "high_value");
			tableMapping.ColumnMappings.Add("high_final_value", "high_final_value");
			tableMapping.ColumnMappings.Add("high_details", "high_details");
			tableMapping.ColumnMappings.Add("final", "final");
			tableMapping.ColumnMappings.Add("club_id", "club_id");
			tableMapping.ColumnMappings.Add("club_name", "club_name");
			tableMapping.ColumnMappings.Add("cs_name", "cs_name");
            base.Adapter.TableMappings.Add(tableMapping);
		}

		protected override string GetSelectStatement() {
			return "SELECT [ID], [contest_rule], [contest_name], [shot_count], [start_id], [start_name], [high_date], [high_value], [high_final_value], [high_details], [final], [club_id], [club_name], [cs_name] FROM [CS_HIGHSCORE_V] ORDER BY [contest_rule], [shot_count]";
		}

		/// <summary>
		/// Adds nothing; the ID key set in InitColumns stays the table's only constraint.
		/// </summary>
		protected override void AddContraints(AbstractDataTable dataTable) {
		}

		/// <summary>
		/// Each call returns a new table and leaves earlier results untouched. The SelectCommand is
		/// assigned again before every Fill.
		/// </summary>
		public virtual HighValDataSet.HighValDataTable GetData() {
			base.Adapter.SelectCommand = this.SelectCommand;
			HighValDataSet.HighValDataTable dataTable = new HighValDataSet.HighValDataTable();
			base.Adapter.Fill(dataTable);
			return dataTable;
		}

		/// <summary>
		/// Only forwards to the base property.
		/// </summary>
		public override SQLiteConnection Connection {
			get => base.Connection;
			set => base.Connection = value;
		}
	}
}
