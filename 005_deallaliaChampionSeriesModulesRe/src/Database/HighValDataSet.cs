/*
 * Defines a typed DataSet holding one table, HighVal, whose fourteen columns mirror those of
 * CS_HIGHSCORE_V, plus a typed row class and enums giving each column's position. The set can be
 * built fresh, where InitDataSet creates the table and InitColumns creates the columns. It can
 * also be bound to tables already in place, where InitTableFromBase and InitColumnsFromBase look
 * them up by name and fill the same fields. HighValRow reaches every column through those table
 * fields, so they must be set before any row property is read. Column order in InitColumns, in
 * AddHighValRow's value array and in ColumnIndex is the same and has to stay so.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using de.allalia.Framework.Database.DataSetTemplate.Sql;

namespace de.allalia.ChampionSeries.Modules.RecordList.Database {
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	[global::System.Serializable()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
	public class HighValDataSet : AbstractDataSet {
		/// <summary>
		/// The set's lookup in InitTableFromBase and the table's GetStaticTableName both return
		/// this name, so a rename must keep the two in step.
		/// </summary>
		public const string TABLE_NAME = "HighVal";
		
		/// <summary>
		/// Set by InitDataSet or InitTableFromBase. The HighVal property returns it as is, so it is
		/// null when a bound set holds no table of this name.
		/// </summary>
		private HighValDataTable tableHighVal;

		protected override string GetStaticTableName() {
			return TABLE_NAME;
		}

		/// <summary>
		/// The cast takes whatever table sits under TABLE_NAME. When none is there the field stays
		/// null and the ?. skips the column lookup.
		/// </summary>
		protected override void InitTableFromBase() {
			this.tableHighVal = ((HighValDataTable)(base.Tables[TABLE_NAME]));
			this.tableHighVal?.InitColumnsFromBase();
		}

		/// <summary>
		/// EnforceConstraints keeps the Unique rule on ID active, so adding a row with a duplicate
		/// ID throws at once.
		/// </summary>
		protected override void InitDataSet() {
			this.DataSetName = "HighValDataSet";
			this.Prefix = "";
			this.EnforceConstraints = true;

			tableHighVal = new HighValDataTable();
			// The table must be in Tables so that lookups by TABLE_NAME and serialization of the
			// set find it.
			base.Tables.Add(tableHighVal);
		}
		
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		[global::System.ComponentModel.Browsable(false)]
		public HighValDataTable HighVal {
			get {
				return this.tableHighVal;
			}
		}

		public class HighValDataTable : AbstractDataTable {
			
			/// <summary>
			/// One field per column, filled by InitColumns or InitColumnsFromBase and handed out by
			/// the matching ...Column properties.
			/// </summary>
			private global::System.Data.DataColumn columnID;
			
			private global::System.Data.DataColumn columncontest_rule;
			
			private global::System.Data.DataColumn columncontest_name;
			
			private global::System.Data.DataColumn columnshot_count;
			
			private global::System.Data.DataColumn columnstart_id;
			
			private global::System.Data.DataColumn columnstart_name;
			
			private global::System.Data.DataColumn columnhigh_date;
			
			private global::System.Data.DataColumn columnhigh_value;
			
			private global::System.Data.DataColumn columnhigh_final_value;
			
			private global::System.Data.DataColumn columnhigh_details;
			
			private global::System.Data.DataColumn columnfinal;
			
			private global::System.Data.DataColumn columnclub_id;
			
			private global::System.Data.DataColumn columnclub_name;
			
			private global::System.Data.DataColumn columncs_name;

			protected override string GetStaticTableName() {
				return HighValDataSet.TABLE_NAME;
			}

			/// <summary>
			/// Binds the fields to columns already in the table by name. A name absent from the
			/// table leaves its field null, and any row property using that column then fails.
			/// </summary>
			public override void InitColumnsFromBase() {
				this.columnID = base.Columns["ID"];
				this.columncontest_rule = base.Columns["contest_rule"];
				this.columncontest_name = base.Columns["contest_name"];
				this.columnshot_count = base.Columns["shot_count"];
				this.columnstart_id = base.Columns["start_id"];
				this.columnstart_name = base.Columns["start_name"];
				this.columnhigh_date = base.Columns["high_date"];
				this.columnhigh_value = base.Columns["high_value"];
				this.columnhigh_final_value = base.Columns["high_final_value"];
				this.columnhigh_details = base.Columns["high_details"];
				this.columnfinal = base.Columns["final"];
				this.columnclub_id = base.Columns["club_id"];
				this.columnclub_name = base.Columns["club_name"];
				this.columncs_name = base.Columns["cs_name"];
			}
			
			protected override void InitColumns() {
				// Columns are added in ColumnIndex order, and AddHighValRow relies on the same
				// order for its value array.
				this.columnID = new global::System.Data.DataColumn("ID", typeof(long), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnID);
				this.columncontest_rule = new global::System.Data.DataColumn("contest_rule", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columncontest_rule);
				this.columncontest_name = new global::System.Data.DataColumn("contest_name", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columncontest_name);
                this.columnshot_count = new global::System.Data.DataColumn("shot_count", typeof(long), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnshot_count);
                this.columnstart_id = new global::System.Data.DataColumn("start_id", typeof(long), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnstart_id);
				this.columnstart_name = new global::System.Data.DataColumn("start_name", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnstart_name);
                this.columnhigh_date = new global::System.Data.DataColumn("high_date", typeof(System.DateTime), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnhigh_date);
                this.columnhigh_value = new global::System.Data.DataColumn("high_value", typeof(double), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnhigh_value);
                this.columnhigh_final_value = new global::System.Data.DataColumn("high_final_value", typeof(double), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnhigh_final_value);
				this.columnhigh_details = new global::System.Data.DataColumn("high_details", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnhigh_details);
                this.columnfinal = new global::System.Data.DataColumn("final", typeof(bool), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnfinal);
                this.columnclub_id = new global::System.Data.DataColumn("club_id", typeof(long), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnclub_id);
                this.columnclub_name = new global::System.Data.DataColumn("club_name", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnclub_name);
				this.columncs_name = new global::System.Data.DataColumn("cs_name", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columncs_name);
				// ID counts down from -1, so rows created here get -1, -2, -3 and so on, below any
				// positive key a loaded row carries. AllowDBNull false plus Unique make it a
				// non-empty, distinct key.
				this.columnID.AutoIncrement = true;
				this.columnID.AutoIncrementSeed = -1;
				this.columnID.AutoIncrementStep = -1;
				this.columnID.AllowDBNull = false;
				this.columnID.Unique = true;
				// MaxLength of int.MaxValue puts no practical limit on string length. Of the
				// string columns only contest_rule may not be DBNull, and shot_count, high_date,
				// both values and final are required as well, so a row lacking any of them is
				// refused.
				this.columncontest_rule.MaxLength = 2147483647;
				this.columncontest_rule.AllowDBNull = false;
				this.columncontest_name.MaxLength = 2147483647;
				this.columnshot_count.AllowDBNull = false;
				this.columnstart_name.MaxLength = 2147483647;
				this.columnhigh_date.AllowDBNull = false;
				this.columnhigh_value.AllowDBNull = false;
				this.columnhigh_final_value.AllowDBNull = false;
				this.columnhigh_details.MaxLength = 2147483647;
				this.columnfinal.AllowDBNull = false;
				this.columnclub_name.MaxLength = 2147483647;
				this.columncs_name.MaxLength = 2147483647;
			}

			/// <summary>
			/// Lets the base DataTable clone or copy this table as a HighValDataTable, so the
			/// copies keep typed rows.
			/// </summary>
			protected override global::System.Data.DataTable CreateInstance() {
				return new HighValDataTable();
			}
			
			protected override Type GetRowType() {
				return typeof(HighValRow);
			}

			/// <summary>
			/// Accepts only a ready HighValRow as first argument, compared by exact type so a
			/// subclass is refused. An empty array or any other value throws NotSupportedException,
			/// and a null first value throws from GetType. Any further arguments are ignored.
			/// </summary>
			public override AbstractRow AddRow(params object[] values) {
				if (values.Length > 0 && values[0].GetType().Equals(typeof(HighValRow))) {
					HighValRow row = (HighValRow)values[0];
					base.Rows.Add(row);
					return row;
				} else {
					throw new System.NotSupportedException();
				}
			}

			public HighValRow AddHighValRow(string contest_rule, string contest_name, long shot_count, long start_id, string start_name, System.DateTime high_date, double high_value, double high_final_value, string high_details, long final, long club_id, string club_name, string cs_name) {
				// NewRow yields a HighValRow through NewRowFromBuilder, which is why this cast
				// holds.
				HighValRow rowHighValRow = ((HighValRow)(this.NewRow()));
				// The leading null leaves ID to the auto-increment, so the first row added this
				// way gets -1 and the next -2. The remaining values must follow the InitColumns
				// order, which the parameter list matches.
				object[] columnValuesArray = new object[] {
						null,
						contest_rule,
						contest_name,
						shot_count,
						start_id,
						start_name,
						high_date,
						high_value,
						high_final_value,
						high_details,
						final,
						club_id,
						club_name,
						cs_name};
				rowHighValRow.ItemArray = columnValuesArray;
				this.Rows.Add(rowHighValRow);
				return rowHighValRow;
			}
			
			/// <summary>
			/// Makes NewRow and every row creation in this table produce a HighValRow, which the
			/// casts in AddHighValRow and the indexer depend on.
			/// </summary>
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new HighValRow(builder);
			}
			
			public global::System.Data.DataColumn IDColumn {
				get {
					return this.columnID;
				}
			}
			
			public global::System.Data.DataColumn contest_ruleColumn {
				get {
					return this.columncontest_rule;
				}
			}
			
			public global::System.Data.DataColumn contest_nameColumn {
				get {
					return this.columncontest_name;
				}
			}
			
			public global::System.Data.DataColumn shot_countColumn {
				get {
					return this.columnshot_count;
				}
			}
			
			public global::System.Data.DataColumn start_idColumn {
				get {
					return this.columnstart_id;
				}
			}
			
			public global::System.Data.DataColumn start_nameColumn {
				get {
					return this.columnstart_name;
				}
			}
			
			public global::System.Data.DataColumn high_dateColumn {
				get {
					return this.columnhigh_date;
				}
			}
			
			public global::System.Data.DataColumn high_valueColumn {
				get {
					return this.columnhigh_value;
				}
			}
			
			public global::System.Data.DataColumn high_final_valueColumn {
				get {
					return this.columnhigh_final_value;
				}
			}
			
			public global::System.Data.DataColumn high_detailsColumn {
				get {
					return this.columnhigh_details;
				}
			}
			
			public global::System.Data.DataColumn finalColumn {
				get {
					return this.columnfinal;
				}
			}
			
			public global::System.Data.DataColumn club_idColumn {
				get {
					return this.columnclub_id;
				}
			}
			
			public global::System.Data.DataColumn club_nameColumn {
				get {
					return this.columnclub_name;
				}
			}
			
			public global::System.Data.DataColumn cs_nameColumn {
				get {
					return this.columncs_name;
				}
			}
			
			/// <summary>
			/// Casts the row at that position; an index outside Rows throws from the collection.
			/// </summary>
			public HighValRow this[int index] {
				get {
					return ((HighValRow)(this.Rows[index]));
				}
			}
		}

		public class HighValRow : AbstractRow {
			
			internal HighValRow(global::System.Data.DataRowBuilder rb) : 
					base(rb) {
			}

			/// <summary>
			/// Casts the base's NamedTable back to the typed table so every property below can find
			/// its column field.
			/// </summary>
			private HighValDataTable HighValTable {
				get {
					return (HighValDataTable)base.NamedTable;
				}
			}

			/// <summary>
			/// ID has no DBNull handling because the column forbids DBNull; the cast expects a
			/// stored long.
			/// </summary>
			public long ID {
				get {
					return ((long)(this[this.HighValTable.IDColumn]));
				}
				set {
					this[this.HighValTable.IDColumn] = value;
				}
			}
			
			/// <summary>
			/// Reading DBNull makes the cast throw InvalidCastException, which is rethrown as
			/// StrongTypingException with a German message saying the column in CS_HIGHSCORE_V is
			/// DBNull. The properties below follow the same pattern.
			/// </summary>
			public string contest_rule {
				get {
					try {
						return ((string)(this[this.HighValTable.contest_ruleColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte contest_rule in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.contest_ruleColumn] = value;
				}
			}
			
			public string contest_name {
				get {
					try {
						return ((string)(this[this.HighValTable.contest_nameColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte contest_name in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.contest_nameColumn] = value;
				}
			}
			
			public long shot_count {
				get {
					try {
						return ((long)(this[this.HighValTable.shot_countColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte shot_count in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.shot_countColumn] = value;
				}
			}
			
			public long start_id {
				get {
					try {
						return ((long)(this[this.HighValTable.start_idColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte start_id in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.start_idColumn] = value;
				}
			}
			
			public string start_name {
				get {
					try {
						return ((string)(this[this.HighValTable.start_nameColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte start_name in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.start_nameColumn] = value;
				}
			}
			
			public System.DateTime high_date {
				get {
					try {
						return ((global::System.DateTime)(this[this.HighValTable.high_dateColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte high_date in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.high_dateColumn] = value;
				}
			}
			
			/// <summary>
			/// The unboxing cast needs exactly a double, which the column's data type gives once a
			/// value is stored.
			/// </summary>
			public double high_value {
				get {
					try {
						return ((double)(this[this.HighValTable.high_valueColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte high_value in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.high_valueColumn] = value;
				}
			}
			
			public double high_final_value {
				get {
					try {
						return ((double)(this[this.HighValTable.high_final_valueColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte high_final_value in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.high_final_valueColumn] = value;
				}
			}
			
			public string high_details {
				get {
					try {
						return ((string)(this[this.HighValTable.high_detailsColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte high_details in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.high_detailsColumn] = value;
				}
			}
			
			/// <summary>
			/// Unlike its neighbours this reads through Convert.ToInt64, turning the stored bool
			/// into 1 or 0. DBNull makes Convert throw InvalidCastException, which is rewrapped
			/// like the others.
			/// </summary>
			public long final {
				get {
					try {
						return global::System.Convert.ToInt64(this[this.HighValTable.finalColumn]);
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte final in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.finalColumn] = value;
				}
			}
			
			public long club_id {
				get {
					try {
						return ((long)(this[this.HighValTable.club_idColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte club_id in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.club_idColumn] = value;
				}
			}
			
			public string club_name {
				get {
					try {
						return ((string)(this[this.HighValTable.club_nameColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte club_name in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.club_nameColumn] = value;
				}
			}
			
			public string cs_name {
				get {
					try {
						return ((string)(this[this.HighValTable.cs_nameColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Der Wert für Spalte cs_name in Tabelle CS_HIGHSCORE_V ist DBNull.", e);
					}
				}
				set {
					this[this.HighValTable.cs_nameColumn] = value;
				}
			}
		}

		/// <summary>
		/// Column positions within ItemArray, matching InitColumns; e.g.
		/// row.ItemArray[(int)ColumnIndex.high_value] holds the record value.
		/// </summary>
		public enum ColumnIndex : int {
			ID = 0,
			contest_rule = 1,
			contest_name = 2,
			shot_count = 3,
			start_id = 4,
			start_name = 5,
			high_date = 6,
			high_value = 7,
			high_final_value = 8,
			high_details = 9,
			final = 10,
			club_id = 11,
			club_name = 12,
			cs_name = 13
		}

		/// <summary>
		/// Carries the same numbers as ColumnIndex, so either enum can index a column; any change
		/// to the columns has to be made in both.
		/// </summary>
		public enum ColumnNames : int {
			ID = 0,
			contest_rule = 1,
			contest_name = 2,
			shot_count = 3,
			start_id = 4,
			start_name = 5,
			high_date = 6,
			high_value = 7,
			high_final_value = 8,
			high_details = 9,
			final = 10,
			club_id = 11,
			club_name = 12,
			cs_name = 13
		}
	}
}
