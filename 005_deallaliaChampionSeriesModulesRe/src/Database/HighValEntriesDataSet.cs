namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
    using System;
    using System.ComponentModel;
    using System.Data;
    using de.allalia.Framework.Database.DataSetTemplate.Sql;
    
    
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    [ToolboxItem(true)]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public class HighValEntriesDataSet : AbstractDataSet{
        
        /// <summary>
        /// Set either by InitDataSet or by InitTableFromBase; it can be null if the table named
        /// TABLE_NAME is missing.
        /// </summary>
        private HighValDataSet.HighValDataTable tableHighValEntries;

        public const string TABLE_NAME    = "HighValEntries";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public HighValDataSet.HighValDataTable HighValEntries {
            get {
                return this.tableHighValEntries;
            }
        }
 
        # region AbstractDataSet Members

        ///<summary><para>Gibt den Namen der Tabelle im Code angelegt  ist in der Datenbank aber anderst heißt</para></summary>
        protected override string GetStaticTableName() { return TABLE_NAME; }

        ///<summary>Zieht die Referenzen der Eigenschaften der Tabelle aus der DataSet</summary>
        protected override void InitTableFromBase() {
            this.tableHighValEntries = ((HighValDataSet.HighValDataTable)(base.Tables[TABLE_NAME]));

            // After deserialization the table may be absent from base.Tables, so column references
            // are only rebuilt when the lookup succeeded.
            if(this.tableHighValEntries != null)
               this.tableHighValEntries.InitColumnsFromBase();
        }

        /// <summary>Initialisiert die Eigenschaften dieses Objektes</summary>
        protected override void InitDataSet() {
            this.DataSetName = "HighValEntriesDataSet";
            this.Prefix = "";
            // With constraints enforced, adding rows that break the table's keys or non-null
            // columns throws at once instead of at save time.
            this.EnforceConstraints = true;

            // Benutze ausnahmsweise die Generierte Klasse HighValDataSet
            this.tableHighValEntries = new HighValDataSet.HighValDataTable();
            base.Tables.Add(this.tableHighValEntries);
        }

        # endregion

    }
}
