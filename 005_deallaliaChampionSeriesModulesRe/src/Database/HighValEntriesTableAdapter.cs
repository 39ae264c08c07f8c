/*
 * Maps rows of the SQLite table CS_HIGHSCORE to high-score records and back. InitCommands builds
 * the table mapping and the delete, insert and update commands that a data adapter runs for
 * deleted, added and modified rows when changes are saved, each parameter bound to a row column by
 * name. GetSelectStatement supplies the read query. Deletes and updates find their row by the ID
 * the row was loaded with, while inserts leave ID out entirely, so the database has to supply it.
 */
namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
    using System.ComponentModel;
    using System.Data.Common;

    /// <summary>
    /// Specialises HighValTableAdapter for CS_HIGHSCORE by overriding only the command setup and
    /// the select text; it declares no fields of its own.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class HighValEntriesTableAdapter : HighValTableAdapter {

        protected override void InitCommands() {
            // Ties the default source name "Table", which a data adapter gives the first result
            // set of a fill, to a data table named CS_HIGHSCORE; every column keeps the same name
            // on both sides, so a column renamed in the select text must be renamed here as well.
            System.Data.Common.DataTableMapping _tableMapping = new System.Data.Common.DataTableMapping();
            _tableMapping.SourceTable = "Table";
            _tableMapping.DataSetTable = "CS_HIGHSCORE";
            _tableMapping.ColumnMappings.Add("ID", "ID");
            _tableMapping.ColumnMappings.Add("contest_rule", "contest_rule");
            _tableMapping.ColumnMappings.Add("contest_name", "contest_name");
            _tableMapping.ColumnMappings.Add("shot_count", "shot_count");
            _tableMapping.ColumnMappings.Add("start_id", "start_id");
            _tableMapping.ColumnMappings.Add("start_name", "start_name");
            _tableMapping.ColumnMappings.Add("high_date", "high_date");
            _tableMapping.ColumnMappings.Add("high_value", "high_value");
            _tableMapping.ColumnMappings.Add("high_final_value", "high_final_value");
            _tableMapping.ColumnMappings.Add("high_details", "high_details");
            _tableMapping.ColumnMappings.Add("final", "final");
            _tableMapping.ColumnMappings.Add("club_id", "club_id");
            _tableMapping.ColumnMappings.Add("club_name", "club_name");
            _tableMapping.ColumnMappings.Add("cs_name", "cs_name");
            this.Adapter.TableMappings.Add(_tableMapping);
            // Deletes compare only the key column, so a row that was changed in the database after
            // it was read is still deleted.
            this.Adapter.DeleteCommand = new System.Data.SQLite.SQLiteCommand();
            // Each command takes the value Connection returns at this point, so the connection has
            // to be available when InitCommands runs.
            this.Adapter.DeleteCommand.Connection = this.Connection;
            this.Adapter.DeleteCommand.CommandText = "DELETE FROM [CS_HIGHSCORE] WHERE ([ID] = @Original_ID)";
            this.Adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            System.Data.SQLite.SQLiteParameter _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@Original_ID";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "ID";
            // The Original version makes the parameter read the ID the row had when it was loaded,
            // so an ID edited in memory before saving still targets the stored row.
            _param.SourceVersion = System.Data.DataRowVersion.Original;
            this.Adapter.DeleteCommand.Parameters.Add(_param);
            this.Adapter.InsertCommand = new System.Data.SQLite.SQLiteCommand();
            this.Adapter.InsertCommand.Connection = this.Connection;
            // Thirteen data columns are listed and ID is not, so the value of ID in a new row is
            // never sent to the database.
            this.Adapter.InsertCommand.CommandText = "INSERT INTO [CS_HIGHSCORE] ([contest_rule], [contest_name], [shot_count], [start_" +
                "id], [start_name], [high_date], [high_value], [high_final_value], [high_details]" +
                ", [final], [club_id], [club_name], [cs_name]) VALUES (@contest_rule, @contest_n" +
                "ame, @shot_count, @start_id, @start_name, @high_date, @high_value, @high_final_v" +
                "alue, @high_details, @final, @club_id, @club_name, @cs_name)";
            this.Adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Insert parameters leave SourceVersion at its default, Current, so they carry the
            // edited values; each ParameterName has to match a placeholder in the command text.
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@contest_rule";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "contest_rule";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@contest_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "contest_name";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@shot_count";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "shot_count";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@start_id";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "start_id";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@start_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "start_name";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            // high_date is bound as DbType.String, so the date reaches SQLite as text rather than
            // as a numeric or date value.
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_date";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "high_date";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            // high_value and high_final_value go out as Double, while shot_count, start_id, final
            // and club_id go out as Int64.
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_value";
            _param.DbType = System.Data.DbType.Double;
            _param.SourceColumn = "high_value";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_final_value";
            _param.DbType = System.Data.DbType.Double;
            _param.SourceColumn = "high_final_value";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_details";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "high_details";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            // final is bound as an Int64, not as a Boolean.
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@final";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "final";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@club_id";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "club_id";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@club_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "club_name";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@cs_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "cs_name";
            this.Adapter.InsertCommand.Parameters.Add(_param);
            this.Adapter.UpdateCommand = new System.Data.SQLite.SQLiteCommand();
            this.Adapter.UpdateCommand.Connection = this.Connection;
            // Rewrites all thirteen data columns from the current row values whether or not each
            // one changed, and finds the row by its original ID; if no row has that ID the command
            // affects zero rows, which a data adapter treats as a concurrency violation.
            this.Adapter.UpdateCommand.CommandText = "UPDATE [CS_HIGHSCORE] SET [contest_rule] = @contest_rule, [contest_name] = @conte" +
                "st_name, [shot_count] = @shot_count, [start_id] = @start_id, [start_name] = @sta" +
                "rt_name, [high_date] = @high_date, [high_value] = @high_value, [high_final_value" +
                "] = @high_final_value, [high_details] = @high_details, [final] = @final, [club_i" +
                "d] = @club_id, [club_name] = @club_name, [cs_name] = @cs_name WHERE ([ID] = @Orig" +
                "inal_ID)";
            this.Adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // These parameters repeat the insert list column for column with the same types, so a
            // type change for a column has to be made in both lists.
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@contest_rule";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "contest_rule";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@contest_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "contest_name";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@shot_count";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "shot_count";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@start_id";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "start_id";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@start_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "start_name";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_date";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "high_date";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_value";
            _param.DbType = System.Data.DbType.Double;
            _param.SourceColumn = "high_value";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_final_value";
            _param.DbType = System.Data.DbType.Double;
            _param.SourceColumn = "high_final_value";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@high_details";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "high_details";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@final";
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "final";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@club_id";
            _param.DbType = System.Data.DbType.Int64;
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "club_id";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@club_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "club_name";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@cs_name";
            _param.DbType = System.Data.DbType.String;
            _param.SourceColumn = "cs_name";
            this.Adapter.UpdateCommand.Parameters.Add(_param);
            // The key parameter comes last and again reads the Original version of ID, the same
            // way the delete command does, so both commands target the row as it was loaded.
            _param = new System.Data.SQLite.SQLiteParameter();
            _param.ParameterName = "@Original_ID";
            _param.DbType = System.Data.DbType.Int64;
            _param.DbType = System.Data.DbType.Int64;
            _param.SourceColumn = "ID";
            _param.SourceVersion = System.Data.DataRowVersion.Original;
            this.Adapter.UpdateCommand.Parameters.Add(_param);
        }


        /// <summary>
        /// Returns the read query; its fourteen columns are exactly the ones named in the table
        /// mapping, including ID, which the delete and update commands need as their key.
        /// </summary>
        protected override string GetSelectStatement() {
            // Sorting by contest_rule and then shot_count groups records per rule and orders each
            // group by ascending shot count; for example, rows (B,40), (A,60) and (A,40) come back
            // as (A,40), (A,60), (B,40), and rows tied on both keys have no defined order.
            return "SELECT [ID], [contest_rule], [contest_name], [shot_count], [start_id], [start_name], "+
                    "[high_date], [high_value], [high_final_value], [high_details], [final], [club_id], [club_name], "+
                    "[cs_name] FROM [CS_HIGHSCORE] ORDER BY [contest_rule], [shot_count]";
        }
    }
}
