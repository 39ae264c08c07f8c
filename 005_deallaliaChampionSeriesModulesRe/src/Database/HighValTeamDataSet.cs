/*
 * Typed DataSet holding one table of team records, built on the AbstractDataSet template.
 * InitDataSet creates a HighValTeamDataTable and adds it. InitTableFromBase instead takes the
 * table already present under TABLE_NAME and re-reads its ID column, so the typed fields point at
 * the objects held in the collections. Rows are HighValTeamRow objects, which NewRowFromBuilder
 * creates and AddRow accepts.
 */
using System;
using System.ComponentModel;
using de.allalia.Framework.Database.DataSetTemplate.Sql;

namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
	/// <summary>
	/// Mannschaftsrekorde: typisierte DataSet-Klasse nach dem Muster von HighValDataSet. Die
	/// Spalten entsprechen CS_TEAM_HIGHSCORE(_V); team_id und starter_names stehen an der Stelle
	/// von start_id und start_name, damit die Spaltenfolge beider Tabellen gleich bleibt
	/// (ListEdit.AddRecord füllt beide nach Position).
	/// </summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
	public class HighValTeamDataSet : AbstractDataSet {
		public const string TABLE_NAME = "HighValTeam";

		private HighValTeamDataTable tableHighValTeam;

		protected override string GetStaticTableName() {
			return TABLE_NAME;
		}

		protected override void InitTableFromBase() {
			this.tableHighValTeam = ((HighValTeamDataTable)(base.Tables[TABLE_NAME]));
			// With no table of that name the field stays null and the column lookup is skipped.
			this.tableHighValTeam?.InitColumnsFromBase();
		}

		protected override void InitDataSet() {
			this.DataSetName = "HighValTeamDataSet";
			this.Prefix = "";
			// Makes the uniqueness of ID be checked when rows are added.
			this.EnforceConstraints = true;

			tableHighValTeam = new HighValTeamDataTable();
			base.Tables.Add(tableHighValTeam);
		}

		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		[global::System.ComponentModel.Browsable(false)]
		public HighValTeamDataTable HighValTeam {
			get {
				return this.tableHighValTeam;
			}
		}

		/// <summary>
		/// The same table type is used by HighValTeamEntriesDataSet, which gives it another name.
		/// </summary>
		public class HighValTeamDataTable : AbstractDataTable {

			private global::System.Data.DataColumn columnID;

			protected override string GetStaticTableName() {
				return HighValTeamDataSet.TABLE_NAME;
			}

			public override void InitColumnsFromBase() {
				// Only re-binds the field to a column that already exists in the table; it creates
				// nothing.
				this.columnID = base.Columns["ID"];
			}

			protected override void InitColumns() {
				this.columnID = new global::System.Data.DataColumn("ID", typeof(long), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnID);
				// contest_rule, shot_count, high_date, high_value, high_final_value and final may
				// not be null; the other columns may.
				base.Columns.Add("contest_rule", typeof(string)).AllowDBNull = false;
				base.Columns.Add("contest_name", typeof(string));
				base.Columns.Add("shot_count", typeof(long)).AllowDBNull = false;
				base.Columns.Add("team_id", typeof(long));
				base.Columns.Add("starter_names", typeof(string));
				base.Columns.Add("high_date", typeof(System.DateTime)).AllowDBNull = false;
				base.Columns.Add("high_value", typeof(double)).AllowDBNull = false;
				base.Columns.Add("high_final_value", typeof(double)).AllowDBNull = false;
				base.Columns.Add("high_details", typeof(string));
				base.Columns.Add("final", typeof(bool)).AllowDBNull = false;
				base.Columns.Add("club_id", typeof(long));
				base.Columns.Add("club_name", typeof(string));
				base.Columns.Add("cs_name", typeof(string));
				// wie HighValDataSet: lokal angelegte Zeilen erhalten die IDs -1, -2, ...
				this.columnID.AutoIncrement = true;
				this.columnID.AutoIncrementSeed = -1;
				this.columnID.AutoIncrementStep = -1;
				this.columnID.AllowDBNull = false;
				// Unique together with AllowDBNull false makes ID identify each row in the table.
				this.columnID.Unique = true;
			}

			protected override global::System.Data.DataTable CreateInstance() {
				// DataTable calls this when the table is cloned or copied, so the copy is again a
				// HighValTeamDataTable.
				return new HighValTeamDataTable();
			}

			protected override Type GetRowType() {
				return typeof(HighValTeamRow);
			}

			public override AbstractRow AddRow(params object[] values) {
				// Only an exact HighValTeamRow in the first slot is accepted; a subclass, plain
				// column values or an empty array raise NotSupportedException.
				if (values.Length > 0 && values[0].GetType().Equals(typeof(HighValTeamRow))) {
					HighValTeamRow row = (HighValTeamRow)values[0];
					base.Rows.Add(row);
					return row;
				} else {
					throw new System.NotSupportedException();
				}
			}

			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				// DataTable.NewRow calls this, so NewRow hands out HighValTeamRow objects that
				// AddRow accepts.
				return new HighValTeamRow(builder);
			}

			public global::System.Data.DataColumn IDColumn {
				get {
					return this.columnID;
				}
			}
		}

		public class HighValTeamRow : AbstractRow {

			internal HighValTeamRow(global::System.Data.DataRowBuilder rb) :
					base(rb) {
			}
		}
	}
}
