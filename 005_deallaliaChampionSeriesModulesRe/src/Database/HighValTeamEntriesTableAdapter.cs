/*
 * Read-write adapter for the table of team results. It inherits the column list from
 * HighValTeamTableAdapter and replaces its commands. InitCommands maps every column by its own
 * name and builds the DELETE, INSERT and UPDATE statements from COLUMNS, and GetSelectStatement
 * reads the table itself instead of the view. Parameters take their types from TYPES by position,
 * so COLUMNS, TYPES and the DataTable columns must stay in the same order.
 */
namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;

    /// <summary>
    /// Liest und schreibt alle Mannschaftsergebnisse (CS_TEAM_HIGHSCORE), nach dem Muster von
    /// HighValEntriesTableAdapter: Löschen und Ändern über die geladene ID, Einfügen ohne ID.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class HighValTeamEntriesTableAdapter : HighValTeamTableAdapter {

        /// <summary>
        /// DbType je Spalte (ohne ID); das Datum geht wie bei den Einzelrekorden als Text.
        /// </summary>
        private static readonly DbType[] TYPES = {
            DbType.String, DbType.String, DbType.Int64, DbType.Int64, DbType.String, DbType.String,
            DbType.Double, DbType.Double, DbType.String, DbType.Int64, DbType.Int64, DbType.String, DbType.String };

        protected override void InitCommands() {
            DataTableMapping _tableMapping = new DataTableMapping();
            _tableMapping.SourceTable = "Table";
            _tableMapping.DataSetTable = "CS_TEAM_HIGHSCORE";
            // Identity mapping: each result column lands in the DataTable column of the same name.
            foreach (string column in COLUMNS) {
                _tableMapping.ColumnMappings.Add(column, column);
            }
            this.Adapter.TableMappings.Add(_tableMapping);

            string columns = "";
            string values = "";
            string sets = "";
            // Starting at 1 leaves out ID. For the first two columns the loop gives columns
            // "[contest_rule], [contest_name]", values "@contest_rule, @contest_name" and sets
            // "[contest_rule] = @contest_rule, [contest_name] = @contest_name".
            for (int i = 1; i < COLUMNS.Length; i++) {
                string sep = (i > 1) ? ", " : "";
                columns += sep + "[" + COLUMNS[i] + "]";
                values += sep + "@" + COLUMNS[i];
                sets += sep + "[" + COLUMNS[i] + "] = @" + COLUMNS[i];
            }

            this.Adapter.DeleteCommand = new SQLiteCommand();
            this.Adapter.DeleteCommand.Connection = this.Connection;
            this.Adapter.DeleteCommand.CommandText = "DELETE FROM [CS_TEAM_HIGHSCORE] WHERE ([ID] = @Original_ID)";
            this.Adapter.DeleteCommand.CommandType = CommandType.Text;
            // Deleted rows are matched by the ID they were loaded with.
            this.Adapter.DeleteCommand.Parameters.Add(OriginalIdParameter());

            this.Adapter.InsertCommand = new SQLiteCommand();
            this.Adapter.InsertCommand.Connection = this.Connection;
            // The row's ID, which is negative for rows created locally, is not sent.
            this.Adapter.InsertCommand.CommandText = "INSERT INTO [CS_TEAM_HIGHSCORE] (" + columns + ") VALUES (" + values + ")";
            this.Adapter.InsertCommand.CommandType = CommandType.Text;
            AddColumnParameters(this.Adapter.InsertCommand);

            this.Adapter.UpdateCommand = new SQLiteCommand();
            this.Adapter.UpdateCommand.Connection = this.Connection;
            this.Adapter.UpdateCommand.CommandText = "UPDATE [CS_TEAM_HIGHSCORE] SET " + sets + " WHERE ([ID] = @Original_ID)";
            this.Adapter.UpdateCommand.CommandType = CommandType.Text;
            AddColumnParameters(this.Adapter.UpdateCommand);
            // The update sets every column except ID and finds the row by its original ID, so a
            // changed ID in the row is never written.
            this.Adapter.UpdateCommand.Parameters.Add(OriginalIdParameter());
        }

        private static void AddColumnParameters(SQLiteCommand command) {
            for (int i = 1; i < COLUMNS.Length; i++) {
                SQLiteParameter _param = new SQLiteParameter();
                _param.ParameterName = "@" + COLUMNS[i];
                // TYPES has one entry fewer than COLUMNS, so COLUMNS[i] takes TYPES[i - 1]; for
                // example, high_date at i = 6 gets TYPES[5], a string.
                _param.DbType = TYPES[i - 1];
                _param.SourceColumn = COLUMNS[i];
                command.Parameters.Add(_param);
            }
        }

        private static SQLiteParameter OriginalIdParameter() {
            SQLiteParameter _param = new SQLiteParameter();
            _param.ParameterName = "@Original_ID";
            _param.DbType = DbType.Int64;
            _param.SourceColumn = "ID";
            // Original version means the ID as loaded, not as it may have been changed since; it
            // is also the only version a deleted row still has.
            _param.SourceVersion = DataRowVersion.Original;
            return _param;
        }

        protected override string GetSelectStatement() {
            // Same column order as COLUMNS, sorted by contest rule and then by shot count.
            return "SELECT [ID], [contest_rule], [contest_name], [shot_count], [team_id], [starter_names], " +
                    "[high_date], [high_value], [high_final_value], [high_details], [final], [club_id], [club_name], " +
                    "[cs_name] FROM [CS_TEAM_HIGHSCORE] ORDER BY [contest_rule], [shot_count]";
        }
    }
}
