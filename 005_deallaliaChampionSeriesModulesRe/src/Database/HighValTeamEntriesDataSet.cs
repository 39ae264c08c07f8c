/*
 * Second typed DataSet that reuses HighValTeamDataTable for the full list of team results under
 * its own table name. InitDataSet creates the table and renames it before adding it, and
 * InitTableFromBase looks it up again by that name and re-binds its ID column.
 */
namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
    using System;
    using System.ComponentModel;
    using de.allalia.Framework.Database.DataSetTemplate.Sql;


    /// <summary>
    /// Alle Mannschaftsergebnisse (CS_TEAM_HIGHSCORE), nach dem Muster von HighValEntriesDataSet.
    /// </summary>
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    [ToolboxItem(true)]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public class HighValTeamEntriesDataSet : AbstractDataSet {

        private HighValTeamDataSet.HighValTeamDataTable tableHighValTeamEntries;

        public const string TABLE_NAME    = "HighValTeamEntries";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public HighValTeamDataSet.HighValTeamDataTable HighValTeamEntries {
            get {
                return this.tableHighValTeamEntries;
            }
        }

        # region AbstractDataSet Members

        protected override string GetStaticTableName() { return TABLE_NAME; }

        protected override void InitTableFromBase() {
            this.tableHighValTeamEntries = ((HighValTeamDataSet.HighValTeamDataTable)(base.Tables[TABLE_NAME]));

            // Without a table of that name the field stays null.
            if(this.tableHighValTeamEntries != null)
               this.tableHighValTeamEntries.InitColumnsFromBase();
        }

        protected override void InitDataSet() {
            this.DataSetName = "HighValTeamEntriesDataSet";
            this.Prefix = "";
            // Makes the unique ID column of the reused table be checked.
            this.EnforceConstraints = true;

            this.tableHighValTeamEntries = new HighValTeamDataSet.HighValTeamDataTable();
            // Renaming before the add is what lets the lookup by TABLE_NAME in InitTableFromBase
            // find this table.
            this.tableHighValTeamEntries.TableName = TABLE_NAME;
            base.Tables.Add(this.tableHighValTeamEntries);
        }

        # endregion

    }
}
