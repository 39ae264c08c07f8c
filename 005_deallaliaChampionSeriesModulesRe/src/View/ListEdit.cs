/*
 * Provides a Windows Forms window for viewing and editing record lists stored in a SQLite
 * database. It has four tabs: read-only grids for single and team records, and editable grids for
 * single and team entries. On load, four table adapters get the connection from the supplied data
 * source and fill their typed tables, which the grids show through binding sources. Edits in the
 * entry grids are checked row by row before the grid accepts them, held as pending changes in the
 * data tables, and written back by Update when the user saves or agrees at a prompt. DoExit is the
 * shared gate before an edit tab is refreshed or the form closes. Import and export dialogs
 * receive this form and the record type of the active tab.
 */
namespace de.allalia.ChampionSeries.Modules.RecordList.View
{
    using System;
	using System.Data;
	using System.ComponentModel;
    using System.Collections.Generic;
    using System.Resources;
    using System.Windows.Forms;
	using C1.Win.C1TrueDBGrid;
	using C1.Win.C1Command;
    using System.Drawing;
    using de.allalia.ChampionSeries.Modules.RecordList.Control;
    using de.allalia.Framework.Database.DataSetTemplate.Sql;
    using de.allalia.ChampionSeries.Modules.RecordList.Data;
    using de.allalia.ChampionSeries.Modules.RecordList.Database;
    
	/// <summary>
	/// ListEdit 
	/// </summary>
    public class ListEdit : Form 
    {
        /// <summary>
        /// Selects which message template AbortValidation formats: a missing value or a value that
        /// does not parse.
        /// </summary>
        private enum ErrorType {
            not_null,
            wrong_format
        }

        /// <summary>
        /// Supplies the SQLite connection that ListEdit_Load hands to all four table adapters; it
        /// is kept for the form's lifetime and never replaced.
        /// </summary>
        private readonly HighValDataSource dataSource;
        
        public ListEdit(HighValDataSource dataSource)
        {
            // The constructor sets a fixed 1200x600 size and minimum size, which override the
            // 830x448 client size set by the designer code.
            Application.EnableVisualStyles();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            this.dataSource = dataSource;
            // The form icon is built from a bitmap resource by taking its icon handle.
            base.Icon = Icon.FromHandle(de.allalia.ChampionSeries.Modules.RecordList.Properties.Resources.pokal.GetHicon());
            this.Size = new Size(1200, 600);
            this.MinimumSize = new Size(1200, 600);
        }

        private void ListEdit_Load(object sender, EventArgs e)
        {
            // The designer code leaves every adapter's Connection as null, so each must be
            // assigned here before LoadData calls Fill; otherwise the first Fill fails.
            highValTableAdapter.Connection = dataSource.Connection.SQLiteConnection;
            highValEntriesTableAdapter.Connection = dataSource.Connection.SQLiteConnection;
            highValTeamTableAdapter.Connection = dataSource.Connection.SQLiteConnection;
            highValTeamEntriesTableAdapter.Connection = dataSource.Connection.SQLiteConnection;

            LoadData();
        }

        /// <summary>
        /// Fills the entry tables before their record tables. This is the same pairing DoRefresh
        /// and DoCommit use.
        /// </summary>
        private void LoadData()
        {
            RefreshSingleEntries();
            RefreshSingleRecords();
            RefreshTeamEntries();
            RefreshTeamRecords();
        }

        /// <summary>
        /// Formats the template with the German column label, shows it as a modal error box, and
        /// sets e.Cancel so the grid rejects the update and keeps the row in edit. For example,
        /// (not_null, "Datum") puts Datum into the {0} slot of the "must not be empty" text.
        /// </summary>
        private void AbortValidation(ErrorType type, string columnName, C1.Win.C1TrueDBGrid.CancelEventArgs e) {
            string message = "";
            switch (type) {
                case ErrorType.not_null: message += "Spalte \"{0}\" darf nicht leer sein, bitte geben Sie einen Wert an."; break;
                case ErrorType.wrong_format: message += "Spalte \"{0}\" enthält einen ungültigen Wert, bitte geben Sie einen korrekten Wert an."; break;
            }
            message = string.Format(message, columnName);
            
            MessageBox.Show(this, message, "Rekordliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
        }

        /// <summary>
        /// Handles BeforeUpdate for both entry grids, which the designer code wires here, so single
        /// and team entries must share these column names. It reads the current row by bookmark and
        /// checks, in order, rule, date, shot count, result, final result and final flag. It stops
        /// at the first failure, so one save attempt shows at most one message.
        /// </summary>
        private void DoValidate_BeforeUpdate(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            C1TrueDBGrid grid = sender as C1TrueDBGrid;
            // Only a C1TrueDBGrid sender can be read. Any other sender lets the update go through
            // unchecked.
            if (grid == null)
            {
                return;
            }

            int bookmark = grid.Bookmark;
            object contestRule = grid[bookmark, HighValDataSet.ColumnNames.contest_rule.ToString()];
            if (contestRule == null || string.IsNullOrEmpty(contestRule.ToString()))
            {
                AbortValidation(ErrorType.not_null, "Regel", e);
                return;
            }

            object date = grid[bookmark, HighValDataSet.ColumnNames.high_date.ToString()];
            if (date == null || string.IsNullOrEmpty(date.ToString()))
            {
                AbortValidation(ErrorType.not_null, "Datum", e);
                return;
            }

            DateTime parsedDate;
            // TryParse uses the current culture. A text like "31.12.2020" passes under a German
            // locale but may fail under others and be reported as wrong_format.
            if (!DateTime.TryParse(date.ToString(), out parsedDate))
            {
                AbortValidation(ErrorType.wrong_format, "Datum", e);
                return;
            }

            object shot = grid[bookmark, HighValDataSet.ColumnNames.shot_count.ToString()];
            if (shot == null || string.IsNullOrEmpty(shot.ToString()))
            {
                AbortValidation(ErrorType.not_null, "Schuss", e);
                return;
            }

            int parsedShot;
            // A shot text such as "12a" or "12.5" fails int.TryParse and aborts with wrong_format
            // for "Schuss".
            if (!int.TryParse(shot.ToString(), out parsedShot))
            {
                AbortValidation(ErrorType.wrong_format, "Schuss", e);
                return;
            }

            object result = grid[bookmark, HighValDataSet.ColumnNames.high_value.ToString()];
            if (result == null || string.IsNullOrEmpty(result.ToString()))
            {
                AbortValidation(ErrorType.not_null, "Ergebnis", e);
                return;
            }

            double parsedResult;
            if (!double.TryParse(result.ToString(), out parsedResult))
            {
                AbortValidation(ErrorType.wrong_format, "Ergebnis", e);
                return;
            }

            object resultFinal = grid[bookmark, HighValDataSet.ColumnNames.high_final_value.ToString()];
            if (resultFinal == null || string.IsNullOrEmpty(resultFinal.ToString()))
            {
                AbortValidation(ErrorType.not_null, "Finalergebnis", e);
                return;
            }

            // parsedResult is reused only as a scratch target. The final result is checked for
            // being a number, not compared with the result.
            if (!double.TryParse(resultFinal.ToString(), out parsedResult))
            {
                AbortValidation(ErrorType.wrong_format, "Finalergebnis", e);
                return;
            }

            object final = grid[bookmark, HighValDataSet.ColumnNames.final.ToString()];
            if (final == null || string.IsNullOrEmpty(final.ToString()))
            {
                AbortValidation(ErrorType.not_null, "Finale", e);
                return;
            }

            bool parsedFinal;
            // bool.TryParse accepts only "True" or "False" (any case, trimmed). A flag cell shown
            // as "1" or "ja" is rejected as wrong_format.
            if (!bool.TryParse(final.ToString(), out parsedFinal))
            {
                AbortValidation(ErrorType.wrong_format, "Finale", e);
                return;
            }
        }

        /// <summary>
        /// Each refresh method refills its table from the database and then sizes every column of
        /// the grid's first split to its content plus 10 pixels. For example, a column auto-sized
        /// to 85 becomes 95.
        /// </summary>
        private void RefreshSingleRecords()
        {
            // ClearBeforeFill is true on every adapter, so Fill empties the table first, and any
            // unsaved edits in it are lost.
            highValTableAdapter.Fill(highValDataSet.HighVal);
            foreach (C1DisplayColumn c in this.c1TrueDBGridRecords.Splits[0].DisplayColumns)
            {
                c.AutoSize();
                c.Width = c.Width + 10;
            }
        }

        private void RefreshSingleEntries()
        {
            highValEntriesTableAdapter.Fill(highValEntriesDataSet.HighValEntries);
            foreach (C1DisplayColumn c in this.c1TrueDBGridEntries.Splits[0].DisplayColumns)
            {
                c.AutoSize();
                c.Width = c.Width + 10;
            }
        }

        private void RefreshTeamRecords()
        {
            highValTeamTableAdapter.Fill(highValTeamDataSet.HighValTeam);
            foreach (C1DisplayColumn c in this.c1TrueDBGridTeamRecords.Splits[0].DisplayColumns)
            {
                c.AutoSize();
                c.Width = c.Width + 10;
            }
        }

        private void RefreshTeamEntries()
        {
            highValTeamEntriesTableAdapter.Fill(highValTeamEntriesDataSet.HighValTeamEntries);
            foreach (C1DisplayColumn c in this.c1TrueDBGridTeamEntries.Splits[0].DisplayColumns)
            {
                c.AutoSize();
                c.Width = c.Width + 10;
            }
        }

        /// <summary>
        /// On the read-only tabs it just refills the grid. On an edit tab it refills only after
        /// DoExit has saved or discarded pending edits, because Fill would otherwise drop them
        /// silently. The matching records grid is then refilled as well.
        /// </summary>
        private void DoRefresh(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (c1DockingTab.SelectedTab == this.c1tpSingleRecords)
            {
                RefreshSingleRecords();
            } else if (c1DockingTab.SelectedTab == this.c1tpSingleHighValuesEdit)
            {
                if (DoExit())
                {
                    RefreshSingleEntries();
                    RefreshSingleRecords();
                }
            } else if (c1DockingTab.SelectedTab == this.c1tpTeamRecords)
            {
                RefreshTeamRecords();
            } else if (c1DockingTab.SelectedTab == this.c1tpTeamHighValuesEdit)
            {
                if (DoExit())
                {
                    RefreshTeamEntries();
                    RefreshTeamRecords();
                }
            }

            Cursor.Current = Cursors.Default;
        }

        private void DoAddNewRow(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves both entry tables whatever tab is active. Update writes inserts, updates and
        /// deletes, and AcceptChanges then marks the rows as unchanged so DoExit no longer prompts.
        /// </summary>
        private void DoCommit(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            highValEntriesTableAdapter.Update(highValEntriesDataSet.HighValEntries);
            highValTeamEntriesTableAdapter.Update(highValTeamEntriesDataSet.HighValTeamEntries);
            this.highValEntriesDataSet.HighValEntries.AcceptChanges();
            this.highValTeamEntriesDataSet.HighValTeamEntries.AcceptChanges();

            // The current grid rows are read before LoadData because the refill rebinds the grids.
            // They are restored afterwards by index, which points at a different entry if rows
            // were added or removed before that position.
            int row = this.c1TrueDBGridEntries.Row;
            int rowTeam = this.c1TrueDBGridTeamEntries.Row;

            LoadData();

            this.c1TrueDBGridEntries.Row = row;
            this.c1TrueDBGridTeamEntries.Row = rowTeam;

            Cursor.Current = Cursors.Default;

            MessageBox.Show(this, "Änderungen wurden gespeichert", "Rekordliste", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Undoes pending edits only in the entry table of the active tab, then refills it from the
        /// database and puts the cursor back on the same row index. On the read-only tabs nothing
        /// happens.
        /// </summary>
        private void DoReset(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (c1DockingTab.SelectedTab == this.c1tpSingleHighValuesEdit)
            {
                this.highValEntriesDataSet.HighValEntries.RejectChanges();
                int row = this.c1TrueDBGridEntries.Row;
                this.RefreshSingleEntries();
                this.c1TrueDBGridEntries.Row = row;
            } else if (c1DockingTab.SelectedTab == this.c1tpTeamHighValuesEdit)
            {
                this.highValTeamEntriesDataSet.HighValTeamEntries.RejectChanges();
                int rowTeam = this.c1TrueDBGridTeamEntries.Row;
                this.RefreshTeamEntries();
                this.c1TrueDBGridTeamEntries.Row = rowTeam;
            }
            Cursor.Current = Cursors.Default;
        }

        private void DoClose(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every way of closing, including DoClose and both Close buttons, passes through here. If
        /// DoExit returns false the close is cancelled and the form stays open with its edits.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (DoExit())
            {
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;
            }
         }

        /// <summary>
        /// Swaps the two bottom button panels: refresh and close for the record tabs, and the full
        /// save, reset, import, export panel for the edit tabs. Because the edit panel starts
        /// hidden, this handler is what makes it appear.
        /// </summary>
        private void C1DockingTab_SelectedTabChanged(object sender, EventArgs e)
        {
            if (c1DockingTab.SelectedTab == this.c1tpSingleRecords || c1DockingTab.SelectedTab == this.c1tpTeamRecords)
            {
                this.pNavHighscoreEdit.Visible = false;
                this.pNavHighscore.Visible = true;
                return;
            }

            if (c1DockingTab.SelectedTab == this.c1tpSingleHighValuesEdit || c1DockingTab.SelectedTab == this.c1tpTeamHighValuesEdit)
            {
                this.pNavHighscore.Visible = false;
                this.pNavHighscoreEdit.Visible = true;
            }
        }

        /// <summary>
        /// Returns true when it is fine to continue: no pending changes, or the user chose save or
        /// discard. It returns false only on Cancel (the default button) or on a closed prompt. In
        /// the single-table loop, unchanged rows are skipped and the first changed row prompts once
        /// and returns, with Yes saving both tables and No discarding both.
        /// </summary>
        private bool DoExit() {
            DialogResult result;

            // Looks at the single entries table first, then at the team entries table.
            if (highValEntriesDataSet.HighValEntries != null && highValEntriesDataSet.HighValEntries.Rows.Count > 0)
            {
                foreach (DataRow r in highValEntriesDataSet.HighValEntries.Rows)
                {
                    if (r.RowState == DataRowState.Unchanged)
                    {
                        continue;
                    }
                    result = MessageBox.Show(this, "Die Rekordliste wurde geändert, möchten Sie die Änderungen speichern?", "Rekordliste", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            highValEntriesTableAdapter.Update(highValEntriesDataSet.HighValEntries);
                            highValTeamEntriesTableAdapter.Update(highValTeamEntriesDataSet.HighValTeamEntries);
                            this.highValEntriesDataSet.HighValEntries.AcceptChanges();
                            this.highValTeamEntriesDataSet.HighValTeamEntries.AcceptChanges();
                            return true;
                        case DialogResult.No:
                            // Discards every pending change in both entry tables, not just the row
                            // that triggered the prompt.
                            this.highValEntriesDataSet.HighValEntries.RejectChanges();
                            this.highValTeamEntriesDataSet.HighValTeamEntries.RejectChanges();
                            return true;
                        case DialogResult.Cancel:
                        default:
                            return false;
                    }
                }
            }
            // This second check is reached only when the single entries table had no changed rows.
            // It then prompts for the team table alone, and saves or discards only that table.
            if (highValTeamEntriesDataSet.HighValTeamEntries != null && highValTeamEntriesDataSet.HighValTeamEntries.GetChanges() != null)
            {
                result = MessageBox.Show(this, "Die Rekordliste wurde geändert, möchten Sie die Änderungen speichern?", "Rekordliste", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                if (result == DialogResult.Yes)
                {
                    highValTeamEntriesTableAdapter.Update(highValTeamEntriesDataSet.HighValTeamEntries);
                    this.highValTeamEntriesDataSet.HighValTeamEntries.AcceptChanges();
                }
                else if (result == DialogResult.No)
                {
                    this.highValTeamEntriesDataSet.HighValTeamEntries.RejectChanges();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The dialog is told the record type of the active edit tab. On any other tab it falls
        /// back to SingleRecord.
        /// </summary>
        private void DoImport(object sender, EventArgs e)
        {
            RecordType recordType = RecordType.SingleRecord;

            if (c1DockingTab.SelectedTab == this.c1tpSingleHighValuesEdit)
            {
                recordType = RecordType.SingleRecord;
            } else if (c1DockingTab.SelectedTab == this.c1tpTeamHighValuesEdit)
            {
                recordType = RecordType.TeamRecord;
            }

            // The dialog receives this form and is shown modally with the parent form as owner.
            ImportCSVForm importForm = new ImportCSVForm(recordType, this);
            importForm.ShowDialog(this.ParentForm);
        }

        /// <summary>
        /// Adds each entry in list order through AddRecord. Rows stay pending until saved, so
        /// DoExit or DoReset can still discard an import.
        /// </summary>
        public void AddRecordRange(RecordType recordType, List<RecordEntry> entryList)
        {
            foreach (RecordEntry entry in entryList)
            {
                this.AddRecord(recordType, entry);
            }
        }

        /// <summary>
        /// Builds a row from positional values, so the array order must match the column order of
        /// the entry table exactly. Null text fields become DBNull so the column stores a database
        /// null. The new row has state Added and reaches the database only through Update.
        /// </summary>
        public void AddRecord(RecordType recordType, RecordEntry entry)
        {
            object[] newRow = { entry.Id,
                                entry.ContestCode,
                                (entry.ContestLabel == null) ? (object)DBNull.Value : (object)entry.ContestLabel,
                                entry.ShotCount,
                                entry.StartId,
                                (entry.StartName == null) ? (object)DBNull.Value : (object)entry.StartName,
                                (object)entry.HighDate,
                                (object)entry.HighValue,
                                (object)entry.HighFinalValue,
                                (entry.HighDetails == null) ? (object)DBNull.Value : (object)entry.HighDetails,
                                (object)entry.Final,
                                (object)entry.ClubId,
                                (entry.ClubName == null) ? (object)DBNull.Value : (object)entry.ClubName,
                                (entry.ChampionshipName == null) ? (object)DBNull.Value : (object)entry.ChampionshipName};

            // If an ID equal to an existing row's ID is given, the unique constraint on the ID
            // column makes Rows.Add throw ConstraintException. A record type other than the two
            // handled here adds nothing.
            switch (recordType)
            {
                case RecordType.SingleRecord:
                    this.highValEntriesDataSet.HighValEntries.Rows.Add(newRow);
                    break;
                case RecordType.TeamRecord:
                    this.highValTeamEntriesDataSet.HighValTeamEntries.Rows.Add(newRow);
                    break;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// Chooses the record type the same way as DoImport, defaulting to SingleRecord when a
        /// read-only tab is active.
        /// </summary>
        private void DoExport(object sender, EventArgs e)
        {
            RecordType recordType = RecordType.SingleRecord;

            if (c1DockingTab.SelectedTab == this.c1tpSingleHighValuesEdit)
            {
                recordType = RecordType.SingleRecord;
            }
            else if (c1DockingTab.SelectedTab == this.c1tpTeamHighValuesEdit)
            {
                recordType = RecordType.TeamRecord;
            }

            ExportCSVForm exportForm = new ExportCSVForm(recordType, this);
            exportForm.ShowDialog(this.ParentForm);
        }

        /// <summary>
        /// Writes every row of the chosen entry grid, as displayed, to the file using the given
        /// delimiter, with empty prefix and suffix strings. It then confirms with a message box.
        /// </summary>
        public void ExportRecords(RecordType recordType, string filename, string delimiter)
        {
            C1TrueDBGrid grid = null;
            switch (recordType)
            {
                case RecordType.SingleRecord:
                    grid = this.c1TrueDBGridEntries;
                    break;
                case RecordType.TeamRecord:
                    grid = this.c1TrueDBGridTeamEntries;
                    break;
            }
            grid.ExportToDelimitedFile(filename, RowSelectorEnum.AllRows, delimiter, "", "");
            MessageBox.Show(this, "Die Rekordliste wurde exportiert!", "Rekordliste exportieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region components
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The docking tab holds four pages; the currently selected page drives DoRefresh, DoReset,
        /// DoImport, DoExport and the panel swap.
        /// </summary>
        private C1.Win.C1Command.C1DockingTab c1DockingTab;
        private C1.Win.C1Command.C1DockingTabPage c1tpSingleHighValuesEdit;
        private C1.Win.C1Command.C1DockingTabPage c1tpSingleRecords;
        private System.Windows.Forms.OpenFileDialog ofdImportFile;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridRecords;
        private System.Windows.Forms.BindingSource highValBindingSource;
        /// <summary>
        /// Each typed data set is filled by the adapter of the same name and shown through the
        /// binding source declared beside it.
        /// </summary>
        private HighValDataSet highValDataSet;
        private HighValTableAdapter highValTableAdapter;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridEntries;
        private System.Windows.Forms.BindingSource highValEntriesBindingSource;
        private HighValEntriesDataSet highValEntriesDataSet;
        private HighValEntriesTableAdapter highValEntriesTableAdapter;
        private C1.Win.C1Command.C1DockingTabPage c1tpTeamRecords;
        private C1.Win.C1Command.C1DockingTabPage c1tpTeamHighValuesEdit;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridTeamRecords;
        private System.Windows.Forms.BindingSource highValTeamBindingSource;
        private HighValTeamDataSet highValTeamDataSet;
        private HighValTeamTableAdapter highValTeamTableAdapter;
        private System.Windows.Forms.BindingSource highValTeamEntriesBindingSource;
        private HighValTeamEntriesDataSet highValTeamEntriesDataSet;
        private HighValTeamEntriesTableAdapter highValTeamEntriesTableAdapter;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridTeamEntries;
        /// <summary>
        /// The two bottom panels are docked below the tab control; only one is visible at a time.
        /// </summary>
        private System.Windows.Forms.Panel pNavHighscore;
        private System.Windows.Forms.Button btRefreshSingleRecord;
        private System.Windows.Forms.Button btCloseSH;
        private System.Windows.Forms.Panel pNavHighscoreEdit;
        private System.Windows.Forms.Button btRefreshSingleEntries;
        private System.Windows.Forms.Button btResetSingleEntries;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Button btImportSingleEntries;
        private System.Windows.Forms.Button btSaveSingleEntries;
        private System.Windows.Forms.Button btCloseSHV;
        #endregion

        #region Vom Designer verwaltet
        /// <summary>
        /// Builds the controls, data sets, binding sources and adapters, and wires the events:
        /// Load, tab change, both BeforeUpdate handlers and all button clicks. The record grids
        /// have AllowUpdate off, while the entry grids allow adding and deleting rows. Each table
        /// gets a unique constraint on ID, and the adapters start without a connection until
        /// ListEdit_Load sets one.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListEdit));
            this.c1DockingTab = new C1.Win.C1Command.C1DockingTab();
            this.c1tpSingleRecords = new C1.Win.C1Command.C1DockingTabPage();
            this.c1TrueDBGridRecords = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.highValBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.highValDataSet = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValDataSet();
            this.c1tpSingleHighValuesEdit = new C1.Win.C1Command.C1DockingTabPage();
            this.c1TrueDBGridEntries = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.highValEntriesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.highValEntriesDataSet = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValEntriesDataSet();
            this.c1tpTeamRecords = new C1.Win.C1Command.C1DockingTabPage();
            this.c1TrueDBGridTeamRecords = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.highValTeamBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.highValTeamDataSet = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValTeamDataSet();
            this.c1tpTeamHighValuesEdit = new C1.Win.C1Command.C1DockingTabPage();
            this.c1TrueDBGridTeamEntries = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.highValTeamEntriesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.highValTeamEntriesDataSet = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValTeamEntriesDataSet();
            this.ofdImportFile = new System.Windows.Forms.OpenFileDialog();
            this.highValTableAdapter = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValTableAdapter();
            this.highValEntriesTableAdapter = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValEntriesTableAdapter();
            this.highValTeamTableAdapter = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValTeamTableAdapter();
            this.highValTeamEntriesTableAdapter = new de.allalia.ChampionSeries.Modules.RecordList.Database.HighValTeamEntriesTableAdapter();
            this.pNavHighscore = new System.Windows.Forms.Panel();
            this.btRefreshSingleRecord = new System.Windows.Forms.Button();
            this.btCloseSH = new System.Windows.Forms.Button();
            this.pNavHighscoreEdit = new System.Windows.Forms.Panel();
            this.btRefreshSingleEntries = new System.Windows.Forms.Button();
            this.btResetSingleEntries = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.btImportSingleEntries = new System.Windows.Forms.Button();
            this.btSaveSingleEntries = new System.Windows.Forms.Button();
            this.btCloseSHV = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab)).BeginInit();
            this.c1DockingTab.SuspendLayout();
            this.c1tpSingleRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValDataSet.HighVal)).BeginInit();
            this.c1tpSingleHighValuesEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValEntriesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValEntriesDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValEntriesDataSet.HighValEntries)).BeginInit();
            this.c1tpTeamRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridTeamRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamDataSet.HighValTeam)).BeginInit();
            this.c1tpTeamHighValuesEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridTeamEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamEntriesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamEntriesDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamEntriesDataSet.HighValTeamEntries)).BeginInit();
            this.pNavHighscore.SuspendLayout();
            this.pNavHighscoreEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1DockingTab
            // 
            this.c1DockingTab.Controls.Add(this.c1tpSingleRecords);
            this.c1DockingTab.Controls.Add(this.c1tpSingleHighValuesEdit);
            this.c1DockingTab.Controls.Add(this.c1tpTeamRecords);
            this.c1DockingTab.Controls.Add(this.c1tpTeamHighValuesEdit);
            this.c1DockingTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DockingTab.Location = new System.Drawing.Point(0, 0);
            this.c1DockingTab.Name = "c1DockingTab";
            this.c1DockingTab.Size = new System.Drawing.Size(830, 370);
            this.c1DockingTab.TabIndex = 0;
            this.c1DockingTab.TabsSpacing = 5;
            this.c1DockingTab.TabStyle = C1.Win.C1Command.TabStyleEnum.StandardLabels;
            this.c1DockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.c1DockingTab.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1DockingTab.SelectedIndexChanged += new System.EventHandler(this.C1DockingTab_SelectedTabChanged);
            // 
            // c1tpSingleRecords
            // 
            this.c1tpSingleRecords.Controls.Add(this.c1TrueDBGridRecords);
            this.c1tpSingleRecords.Location = new System.Drawing.Point(1, 24);
            this.c1tpSingleRecords.Name = "c1tpSingleRecords";
            this.c1tpSingleRecords.Size = new System.Drawing.Size(828, 345);
            this.c1tpSingleRecords.TabIndex = 1;
            this.c1tpSingleRecords.Text = "Einzelrekorde";
            // 
            // c1TrueDBGridRecords
            // 
            this.c1TrueDBGridRecords.AllowColMove = false;
            this.c1TrueDBGridRecords.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1TrueDBGridRecords.AllowUpdate = false;
            this.c1TrueDBGridRecords.AlternatingRows = true;
            this.c1TrueDBGridRecords.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.c1TrueDBGridRecords.DataSource = this.highValBindingSource;
            this.c1TrueDBGridRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGridRecords.FilterBar = true;
            this.c1TrueDBGridRecords.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridRecords.Images"))));
            this.c1TrueDBGridRecords.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridRecords.Name = "c1TrueDBGridRecords";
            this.c1TrueDBGridRecords.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.c1TrueDBGridRecords.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridRecords.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridRecords.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGridRecords.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridRecords.PrintInfo.PageSettings")));
            this.c1TrueDBGridRecords.RowHeight = 20;
            this.c1TrueDBGridRecords.Size = new System.Drawing.Size(828, 345);
            this.c1TrueDBGridRecords.TabIndex = 1;
            this.c1TrueDBGridRecords.Text = "c1TrueDBGridRecords";
            this.c1TrueDBGridRecords.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
            this.c1TrueDBGridRecords.PropBag = resources.GetString("c1TrueDBGridRecords.PropBag");
            // 
            // highValBindingSource
            // 
            this.highValBindingSource.AllowNew = false;
            this.highValBindingSource.DataMember = "HighVal";
            this.highValBindingSource.DataSource = this.highValDataSet;
            // 
            // highValDataSet
            // 
            this.highValDataSet.DataSetName = "highValDataSet";
            // 
            // highValDataSet.HighVal
            // 
            this.highValDataSet.HighVal.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ID"}, false)});
            this.highValDataSet.HighVal.TableName = "HighVal";
            // Mono's BindingSource clears DataMember when DataSource is set: name it again
            this.highValBindingSource.DataMember = "HighVal";
            // 
            // c1tpSingleHighValuesEdit
            // 
            this.c1tpSingleHighValuesEdit.Controls.Add(this.c1TrueDBGridEntries);
            this.c1tpSingleHighValuesEdit.Location = new System.Drawing.Point(1, 24);
            this.c1tpSingleHighValuesEdit.Name = "c1tpSingleHighValuesEdit";
            this.c1tpSingleHighValuesEdit.Size = new System.Drawing.Size(828, 345);
            this.c1tpSingleHighValuesEdit.TabIndex = 0;
            this.c1tpSingleHighValuesEdit.Text = "Einzelrekorde verwalten";
            // 
            // c1TrueDBGridEntries
            // 
            this.c1TrueDBGridEntries.AllowAddNew = true;
            this.c1TrueDBGridEntries.AllowColMove = false;
            this.c1TrueDBGridEntries.AllowDelete = true;
            this.c1TrueDBGridEntries.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1TrueDBGridEntries.AlternatingRows = true;
            this.c1TrueDBGridEntries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.c1TrueDBGridEntries.DataSource = this.highValEntriesBindingSource;
            this.c1TrueDBGridEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGridEntries.FilterBar = true;
            this.c1TrueDBGridEntries.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridEntries.Images"))));
            this.c1TrueDBGridEntries.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridEntries.Name = "c1TrueDBGridEntries";
            this.c1TrueDBGridEntries.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridEntries.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridEntries.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGridEntries.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridEntries.PrintInfo.PageSettings")));
            this.c1TrueDBGridEntries.RowHeight = 20;
            this.c1TrueDBGridEntries.Size = new System.Drawing.Size(828, 345);
            this.c1TrueDBGridEntries.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
            this.c1TrueDBGridEntries.TabIndex = 2;
            this.c1TrueDBGridEntries.Text = "c1TrueDBGrid1";
            this.c1TrueDBGridEntries.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
            this.c1TrueDBGridEntries.BeforeUpdate += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.DoValidate_BeforeUpdate);
            this.c1TrueDBGridEntries.PropBag = resources.GetString("c1TrueDBGridEntries.PropBag");
            // 
            // highValEntriesBindingSource
            // 
            this.highValEntriesBindingSource.DataMember = "HighValEntries";
            this.highValEntriesBindingSource.DataSource = this.highValEntriesDataSet;
            // 
            // highValEntriesDataSet
            // 
            this.highValEntriesDataSet.DataSetName = "highValEntriesDataSet";
            // 
            // highValEntriesDataSet.HighValEntries
            // 
            this.highValEntriesDataSet.HighValEntries.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ID"}, false)});
            this.highValEntriesDataSet.HighValEntries.TableName = "HighValEntries";
            this.highValEntriesBindingSource.DataMember = "HighValEntries";
            // 
            // c1tpTeamRecords
            // 
            this.c1tpTeamRecords.Controls.Add(this.c1TrueDBGridTeamRecords);
            this.c1tpTeamRecords.Location = new System.Drawing.Point(1, 24);
            this.c1tpTeamRecords.Name = "c1tpTeamRecords";
            this.c1tpTeamRecords.Size = new System.Drawing.Size(828, 345);
            this.c1tpTeamRecords.TabIndex = 2;
            this.c1tpTeamRecords.Text = "Mannschaftsrekorde";
            // 
            // c1TrueDBGridTeamRecords
            // 
            this.c1TrueDBGridTeamRecords.AllowColMove = false;
            this.c1TrueDBGridTeamRecords.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1TrueDBGridTeamRecords.AllowUpdate = false;
            this.c1TrueDBGridTeamRecords.AlternatingRows = true;
            this.c1TrueDBGridTeamRecords.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.c1TrueDBGridTeamRecords.DataSource = this.highValTeamBindingSource;
            this.c1TrueDBGridTeamRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGridTeamRecords.FilterBar = true;
            this.c1TrueDBGridTeamRecords.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridTeamRecords.Images"))));
            this.c1TrueDBGridTeamRecords.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridTeamRecords.Name = "c1TrueDBGridTeamRecords";
            this.c1TrueDBGridTeamRecords.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.c1TrueDBGridTeamRecords.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridTeamRecords.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridTeamRecords.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGridTeamRecords.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridTeamRecords.PrintInfo.PageSettings")));
            this.c1TrueDBGridTeamRecords.RowHeight = 20;
            this.c1TrueDBGridTeamRecords.Size = new System.Drawing.Size(828, 345);
            this.c1TrueDBGridTeamRecords.TabIndex = 2;
            this.c1TrueDBGridTeamRecords.Text = "c1TrueDBGrid1";
            this.c1TrueDBGridTeamRecords.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
            this.c1TrueDBGridTeamRecords.PropBag = resources.GetString("c1TrueDBGridTeamRecords.PropBag");
            // 
            // highValTeamBindingSource
            // 
            this.highValTeamBindingSource.DataMember = "HighVal";
            this.highValTeamBindingSource.DataSource = this.highValTeamDataSet;
            // 
            // highValTeamDataSet
            // 
            this.highValTeamDataSet.DataSetName = "highValTeamDataSet";
            // 
            // highValTeamDataSet.HighValTeam
            // 
            this.highValTeamDataSet.HighValTeam.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ID"}, false)});
            this.highValTeamDataSet.HighValTeam.TableName = "HighVal";
            this.highValTeamBindingSource.DataMember = "HighVal";
            // 
            // c1tpTeamHighValuesEdit
            // 
            this.c1tpTeamHighValuesEdit.Controls.Add(this.c1TrueDBGridTeamEntries);
            this.c1tpTeamHighValuesEdit.Location = new System.Drawing.Point(1, 24);
            this.c1tpTeamHighValuesEdit.Name = "c1tpTeamHighValuesEdit";
            this.c1tpTeamHighValuesEdit.Size = new System.Drawing.Size(828, 345);
            this.c1tpTeamHighValuesEdit.TabIndex = 3;
            this.c1tpTeamHighValuesEdit.Text = "Mannschaftsrekorde verwalten";
            // 
            // c1TrueDBGridTeamEntries
            // 
            this.c1TrueDBGridTeamEntries.AllowAddNew = true;
            this.c1TrueDBGridTeamEntries.AllowColMove = false;
            this.c1TrueDBGridTeamEntries.AllowDelete = true;
            this.c1TrueDBGridTeamEntries.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1TrueDBGridTeamEntries.AlternatingRows = true;
            this.c1TrueDBGridTeamEntries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.c1TrueDBGridTeamEntries.DataSource = this.highValTeamEntriesBindingSource;
            this.c1TrueDBGridTeamEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGridTeamEntries.FilterBar = true;
            this.c1TrueDBGridTeamEntries.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridTeamEntries.Images"))));
            this.c1TrueDBGridTeamEntries.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridTeamEntries.Name = "c1TrueDBGridTeamEntries";
            this.c1TrueDBGridTeamEntries.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridTeamEntries.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridTeamEntries.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGridTeamEntries.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridTeamEntries.PrintInfo.PageSettings")));
            this.c1TrueDBGridTeamEntries.RowHeight = 20;
            this.c1TrueDBGridTeamEntries.Size = new System.Drawing.Size(828, 345);
            this.c1TrueDBGridTeamEntries.TabIndex = 3;
            this.c1TrueDBGridTeamEntries.Text = "c1TrueDBGrid1";
            this.c1TrueDBGridTeamEntries.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
            this.c1TrueDBGridTeamEntries.BeforeUpdate += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.DoValidate_BeforeUpdate);
            this.c1TrueDBGridTeamEntries.PropBag = resources.GetString("c1TrueDBGridTeamEntries.PropBag");
            // 
            // highValTeamEntriesBindingSource
            // 
            this.highValTeamEntriesBindingSource.DataMember = "HighVal";
            this.highValTeamEntriesBindingSource.DataSource = this.highValTeamEntriesDataSet;
            // 
            // highValTeamEntriesDataSet
            // 
            this.highValTeamEntriesDataSet.DataSetName = "highValTeamEntriesDataSet";
            // 
            // highValTeamEntriesDataSet.HighValTeamEntries
            // 
            this.highValTeamEntriesDataSet.HighValTeamEntries.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ID"}, false)});
            this.highValTeamEntriesDataSet.HighValTeamEntries.TableName = "HighVal";
            this.highValTeamEntriesBindingSource.DataMember = "HighVal";
            // 
            // ofdImportFile
            // 
            this.ofdImportFile.Filter = "csv-Dateien|*.csv";
            // 
            // highValTableAdapter
            // 
            this.highValTableAdapter.ClearBeforeFill = true;
            this.highValTableAdapter.Connection = null;
            this.highValTableAdapter.Transaction = null;
            // 
            // highValEntriesTableAdapter
            // 
            this.highValEntriesTableAdapter.ClearBeforeFill = true;
            this.highValEntriesTableAdapter.Connection = null;
            this.highValEntriesTableAdapter.Transaction = null;
            // 
            // highValTeamTableAdapter
            // 
            this.highValTeamTableAdapter.ClearBeforeFill = true;
            this.highValTeamTableAdapter.Connection = null;
            this.highValTeamTableAdapter.Transaction = null;
            // 
            // highValTeamEntriesTableAdapter
            // 
            this.highValTeamEntriesTableAdapter.ClearBeforeFill = true;
            this.highValTeamEntriesTableAdapter.Connection = null;
            this.highValTeamEntriesTableAdapter.Transaction = null;
            // 
            // pNavHighscore
            // 
            this.pNavHighscore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.pNavHighscore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNavHighscore.Controls.Add(this.btRefreshSingleRecord);
            this.pNavHighscore.Controls.Add(this.btCloseSH);
            this.pNavHighscore.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNavHighscore.Location = new System.Drawing.Point(0, 409);
            this.pNavHighscore.Name = "pNavHighscore";
            this.pNavHighscore.Size = new System.Drawing.Size(830, 39);
            this.pNavHighscore.TabIndex = 1;
            // 
            // btRefreshSingleRecord
            // 
            this.btRefreshSingleRecord.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btRefreshSingleRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRefreshSingleRecord.Location = new System.Drawing.Point(587, 6);
            this.btRefreshSingleRecord.Name = "btRefreshSingleRecord";
            this.btRefreshSingleRecord.Size = new System.Drawing.Size(120, 25);
            this.btRefreshSingleRecord.TabIndex = 0;
            this.btRefreshSingleRecord.Text = "&Ansicht aktualisieren";
            this.btRefreshSingleRecord.UseVisualStyleBackColor = false;
            this.btRefreshSingleRecord.Click += new System.EventHandler(this.DoRefresh);
            // 
            // btCloseSH
            // 
            this.btCloseSH.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btCloseSH.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCloseSH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCloseSH.Location = new System.Drawing.Point(713, 6);
            this.btCloseSH.Name = "btCloseSH";
            this.btCloseSH.Size = new System.Drawing.Size(109, 25);
            this.btCloseSH.TabIndex = 1;
            this.btCloseSH.Text = "&Schließen";
            this.btCloseSH.UseVisualStyleBackColor = false;
            this.btCloseSH.Click += new System.EventHandler(this.DoClose);
            // 
            // pNavHighscoreEdit
            // 
            this.pNavHighscoreEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.pNavHighscoreEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNavHighscoreEdit.Controls.Add(this.btRefreshSingleEntries);
            this.pNavHighscoreEdit.Controls.Add(this.btResetSingleEntries);
            this.pNavHighscoreEdit.Controls.Add(this.btExport);
            this.pNavHighscoreEdit.Controls.Add(this.btImportSingleEntries);
            this.pNavHighscoreEdit.Controls.Add(this.btSaveSingleEntries);
            this.pNavHighscoreEdit.Controls.Add(this.btCloseSHV);
            this.pNavHighscoreEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNavHighscoreEdit.Location = new System.Drawing.Point(0, 370);
            this.pNavHighscoreEdit.Name = "pNavHighscoreEdit";
            this.pNavHighscoreEdit.Size = new System.Drawing.Size(830, 39);
            this.pNavHighscoreEdit.TabIndex = 2;
            this.pNavHighscoreEdit.Visible = false;
            // 
            // btRefreshSingleEntries
            // 
            this.btRefreshSingleEntries.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btRefreshSingleEntries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRefreshSingleEntries.Location = new System.Drawing.Point(587, 6);
            this.btRefreshSingleEntries.Name = "btRefreshSingleEntries";
            this.btRefreshSingleEntries.Size = new System.Drawing.Size(120, 25);
            this.btRefreshSingleEntries.TabIndex = 4;
            this.btRefreshSingleEntries.Text = "&Ansicht aktualisieren";
            this.btRefreshSingleEntries.UseVisualStyleBackColor = false;
            this.btRefreshSingleEntries.Click += new System.EventHandler(this.DoRefresh);
            // 
            // btResetSingleEntries
            // 
            this.btResetSingleEntries.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btResetSingleEntries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btResetSingleEntries.Location = new System.Drawing.Point(472, 6);
            this.btResetSingleEntries.Name = "btResetSingleEntries";
            this.btResetSingleEntries.Size = new System.Drawing.Size(109, 25);
            this.btResetSingleEntries.TabIndex = 2;
            this.btResetSingleEntries.Text = "&Zurücksetzen";
            this.btResetSingleEntries.UseVisualStyleBackColor = false;
            this.btResetSingleEntries.Click += new System.EventHandler(this.DoReset);
            // 
            // btExport
            // 
            this.btExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExport.Location = new System.Drawing.Point(125, 6);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(109, 25);
            this.btExport.TabIndex = 0;
            this.btExport.Text = "&Exportieren";
            this.btExport.UseVisualStyleBackColor = false;
            this.btExport.Click += new System.EventHandler(this.DoExport);
            // 
            // btImportSingleEntries
            // 
            this.btImportSingleEntries.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btImportSingleEntries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btImportSingleEntries.Location = new System.Drawing.Point(10, 6);
            this.btImportSingleEntries.Name = "btImportSingleEntries";
            this.btImportSingleEntries.Size = new System.Drawing.Size(109, 25);
            this.btImportSingleEntries.TabIndex = 0;
            this.btImportSingleEntries.Text = "&Importieren";
            this.btImportSingleEntries.UseVisualStyleBackColor = false;
            this.btImportSingleEntries.Click += new System.EventHandler(this.DoImport);
            // 
            // btSaveSingleEntries
            // 
            this.btSaveSingleEntries.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btSaveSingleEntries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSaveSingleEntries.Location = new System.Drawing.Point(357, 6);
            this.btSaveSingleEntries.Name = "btSaveSingleEntries";
            this.btSaveSingleEntries.Size = new System.Drawing.Size(109, 25);
            this.btSaveSingleEntries.TabIndex = 1;
            this.btSaveSingleEntries.Text = "&Speichern";
            this.btSaveSingleEntries.UseVisualStyleBackColor = false;
            this.btSaveSingleEntries.Click += new System.EventHandler(this.DoCommit);
            // 
            // btCloseSHV
            // 
            this.btCloseSHV.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btCloseSHV.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCloseSHV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCloseSHV.Location = new System.Drawing.Point(713, 6);
            this.btCloseSHV.Name = "btCloseSHV";
            this.btCloseSHV.Size = new System.Drawing.Size(109, 25);
            this.btCloseSHV.TabIndex = 3;
            this.btCloseSHV.Text = "&Schließen";
            this.btCloseSHV.UseVisualStyleBackColor = false;
            this.btCloseSHV.Click += new System.EventHandler(this.DoClose);
            // 
            // ListEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(830, 448);
            this.Controls.Add(this.c1DockingTab);
            this.Controls.Add(this.pNavHighscoreEdit);
            this.Controls.Add(this.pNavHighscore);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ListEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rekordliste";
            this.Load += new System.EventHandler(this.ListEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab)).EndInit();
            this.c1DockingTab.ResumeLayout(false);
            this.c1tpSingleRecords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValDataSet.HighVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValDataSet)).EndInit();
            this.c1tpSingleHighValuesEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValEntriesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValEntriesDataSet.HighValEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValEntriesDataSet)).EndInit();
            this.c1tpTeamRecords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridTeamRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamDataSet.HighValTeam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamDataSet)).EndInit();
            this.c1tpTeamHighValuesEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridTeamEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamEntriesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamEntriesDataSet.HighValTeamEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highValTeamEntriesDataSet)).EndInit();
            this.pNavHighscore.ResumeLayout(false);
            this.pNavHighscoreEdit.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
