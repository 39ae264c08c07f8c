/*
 * Imports high-value records from a delimited text file into a preview grid and hands them to a
 * ListEdit. The user picks a file with ChooseFile, which enables the preview button. ShowPreview
 * parses each line either into a row of the HighVal table bound to the upper grid or into the
 * one-column error table bound to the lower grid. DoCommit then turns every preview row into a
 * RecordEntry and passes the list, with the form's record type, to ListEdit.AddRecordRange. Both
 * DataTables are created in the constructor and found again through the grids' BindingSources, so
 * the constructor must run before either handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1SplitContainer;
using C1.Win.C1TrueDBGrid;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using System.IO;
using System.Data;
using System.Text;
using de.allalia.ChampionSeries.Modules.RecordList.Database;

namespace de.allalia.ChampionSeries.Modules.RecordList.View
{
    public class ImportCSVForm : Form {
        /// <summary>
        /// Kind of records this form imports; it is fixed at construction, sets the captions and is
        /// passed unchanged to AddRecordRange.
        /// </summary>
        private readonly RecordType recordType;
        /// <summary>
        /// Receiver of the committed entries; DoCommit is the only shown caller.
        /// </summary>
        private readonly ListEdit listEdit;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btCommit;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid tdbgHighValues;
        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.OpenFileDialog ofdImportFile;
        private System.Windows.Forms.Panel pOptions;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.CheckBox cbSkipHeader;
        private System.Windows.Forms.TextBox tbCsvFile;
        private System.Windows.Forms.Button btShowPreview;
        private System.Windows.Forms.GroupBox gbDelimiter;
        private System.Windows.Forms.TextBox tbDelimiter;
        private System.Windows.Forms.RadioButton cbDelSpace;
        private System.Windows.Forms.RadioButton cbDelTabstop;
        private System.Windows.Forms.RadioButton cbDelOther;
        private System.Windows.Forms.RadioButton cbDelKomma;
        private System.Windows.Forms.RadioButton cbDelSemikolon;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid tdbgErrors;
        private C1.Win.C1SplitContainer.C1SplitContainer scDataGrids;
        private C1.Win.C1SplitContainer.C1SplitterPanel spPreview;
        private C1.Win.C1SplitContainer.C1SplitterPanel spErrors;
        private System.Windows.Forms.Label lHeader;

        /// <summary>
        /// Create a new ImportCSVForm object using the specified kind of records.
        /// </summary>
        /// <param name="recordType">kind of records to be edited</param>
		public ImportCSVForm(RecordType recordType, ListEdit listEdit)
		{
            this.recordType = recordType;
            this.listEdit = listEdit;

			//
			// Required for Windows Form Designer support
			//
			Application.EnableVisualStyles();

			InitializeComponent();

			// The shown InitializeComponent never assigns components, so a container is made here.
			// The two BindingSources below are added to it and are therefore disposed with the
			// form in Dispose.
			if (components == null)
				components = new System.ComponentModel.Container();

            Icon = System.Drawing.Icon.FromHandle(Properties.Resources.pokal.GetHicon());
            // Only the two listed record types change the captions; any other value keeps the
            // designer texts.
            switch (recordType) {
                case RecordType.SingleRecord:
                    lHeader.Text = "Einzelrekorde";
                    this.Text += " [Einzelrekorde]";
                    break;
                case RecordType.TeamRecord:
                    lHeader.Text = "Mannschaftsrekorde";
                    this.Text += " [Mannschaftsrekorde]";
                    break;
            }
            // The preview grid is bound to the HighVal table of a fresh HighValDataSet.
            // ShowPreview and DoCommit reach this table again through the grid's BindingSource.
            BindingSource bindingSource = new BindingSource(components);
            bindingSource.DataSource = new HighValDataSet().HighVal;

            tdbgHighValues.SetDataBinding(bindingSource, "", true);

            // Error table with a single column, text, which holds each rejected line followed by
            // its error message in brackets.
            DataTable errors = new DataTable();
            errors.Columns.Add("text");

            bindingSource = new BindingSource(components);
            bindingSource.DataSource = errors;

            tdbgErrors.SetDataBinding(bindingSource, "", true);
        }

		#endregion

        /// <summary>
        /// Handle the Cancel button's click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoClose(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Intercept the form's Closing event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // DoExit always returns true, so closing is never cancelled here.
            if (DoExit())
                base.OnClosing(e);
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Close the form
        /// </summary>
        /// <returns></returns>
        private bool DoExit()
        {
            return true;
        }

        private void ChooseFile(object sender, EventArgs e) {
            if (ofdImportFile.ShowDialog(this) == DialogResult.OK) {
                // Only the file name is shown; ShowPreview reads the full path again from the
                // dialog's FileName.
                FileInfo file = new FileInfo(ofdImportFile.FileName);
                tbCsvFile.Text = file.Name;
                btShowPreview.Enabled = true;
            }
        }

        private void ShowPreview(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            List<String> lines = new List<string>();
            // The whole file is read into memory at once and decoded as UTF-7.
            lines.AddRange(System.IO.File.ReadAllLines(this.ofdImportFile.FileName, Encoding.UTF7));
            DataTable recordsTable = ((BindingSource)this.tdbgHighValues.DataSource).DataSource as DataTable;
            if (recordsTable == null) {
                throw new ApplicationException("Could not find single datasource");
            }
            // Both tables are cleared so that a repeated preview replaces earlier rows and errors
            // instead of appending to them.
            recordsTable.Clear();
            DataTable errorsTable = ((BindingSource)tdbgErrors.DataSource).DataSource as DataTable;
            if (errorsTable == null) {
                throw new ApplicationException("Could not find error datasource");
            }
            errorsTable.Clear();

            // The delimiter controls are radio buttons in one group box, so normally one entry is
            // added. With Other chosen, every character of the text box (MaxLength 1) becomes a
            // delimiter; if that box is empty the array is empty, and String.Split then splits on
            // white-space.
            List<char> delimiters = new List<char>();
            if (cbDelSemikolon.Checked) { delimiters.Add(';'); }
            if (cbDelKomma.Checked) { delimiters.Add(','); }
            if (cbDelTabstop.Checked) { delimiters.Add('\t'); }
            if (cbDelSpace.Checked) { delimiters.Add(' '); }
            if (cbDelOther.Checked) { delimiters.AddRange(tbDelimiter.Text.ToCharArray()); }

            int lineNo = 0;
            int recordOk = 0;
            int recordNotOk = 0;
            foreach (String currentLine in lines) {
                lineNo += 1;
                // All double quotes are stripped from the line before it is split. The split
                // happens before the header check, but the header's fields are never used.
                string[] fields = currentLine.Replace("\"", "").Split(delimiters.ToArray());

                // lineNo is already 1 for the first line, so only that line is skipped, and only
                // when the header box is checked.
                if ((lineNo - 1 == 0) && (cbSkipHeader.Checked)) {
                    continue;
                }
                try {
                    // Expected column order is contest code, label, date, details, shot count,
                    // final flag, start name, championship name, value, final value, club name.
                    // Any parse failure below lands in the catch block, as a wrong count does, and
                    // the line goes to the error grid.
                    if (fields.Length != 11) {
                        throw new Exception("Falsche Spaltenanzahl");
                    }
                    string contestCode = fields[0];
                    string contestLabel = fields[1];
                    string highDetails, startName, championshipName, clubName;
                    // DateTime.Parse and int.Parse use the current culture.
                    DateTime highDate = DateTime.Parse(fields[2]);
                    highDetails = fields[3];
                    int shotCount = int.Parse(fields[4]);                    
                    bool final = GetBoolean(fields[5]);
                    startName = fields[6];
                    championshipName = fields[7];
                    // The value is required, so an empty field throws; the final value may be
                    // empty and then becomes 0.
                    double highValue = GetDouble(fields[8], false);                    
                    double highFinalValue = GetDouble(fields[9], true);
                    clubName = fields[10];
                    object[] row = new object[14];
                    row[0] = lineNo * (-1) - 100;
                    row[1] = contestCode;
                    row[2] = contestLabel;
                    row[3] = shotCount;
                    // Positions 4 and 11 have no source in the file and stay DBNull.
                    row[4] = DBNull.Value;
                    row[5] = startName;
                    row[11] = DBNull.Value;
                    row[12] = clubName;
                    row[6] = highDate;
                    row[7] = highValue;
                    row[8] = highFinalValue;
                    row[10] = final;
                    row[9] = highDetails;
                    row[13] = championshipName;
                    recordsTable.Rows.Add(row);
                    recordOk += 1;
                }
                catch (Exception exc) {
                    // Any exception rejects only the current line; the rest of the file is still
                    // processed.
                    recordNotOk += 1;
                    errorsTable.Rows.Add(new object[] {currentLine + " [" + exc.Message + "]"});
                }
            }
            foreach (Object dc in this.tdbgHighValues.Splits[0].DisplayColumns) {
                ((C1DisplayColumn)dc).AutoSize();
            }
            foreach (Object dc in this.tdbgErrors.Splits[0].DisplayColumns) {
                // An empty error grid gets a fixed column width of 400; otherwise the column is
                // sized to its content.
                if (errorsTable.Rows.Count == 0) {
                    ((C1DisplayColumn)dc).Width = 400;
                }
                else {
                    ((C1DisplayColumn)dc).AutoSize();
                }
            }
            spPreview.Text = "Datenvorschau (" + recordOk.ToString() + ")";
            spErrors.Text = "Fehlerhafte Datensätze (" + recordNotOk.ToString() + ")";
            // Commit becomes possible only when at least one line parsed.
            btCommit.Enabled = (recordOk > 0);
            Cursor.Current = Cursors.Default;
        }

        private void DoCommit(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            // The rows come from the table ShowPreview filled; the button stays disabled until a
            // preview has yielded at least one row.
            DataTable recordsTable = ((BindingSource)this.tdbgHighValues.DataSource).DataSource as DataTable;
            List<RecordEntry> recordEntries = new List<RecordEntry>();

            foreach (DataRow row in recordsTable.Rows) {
                // Each value is turned into text and parsed back. Decimal columns may print with a
                // comma in the current culture, so commas become dots before invariant parsing:
                // 12.5 printed as 12,5 becomes 12.5 again. StartId and ClubId are set to -1, and
                // only the names from the file are passed.
                RecordEntry recordEntry = new RecordEntry {
                    Id = int.Parse(row["ID"].ToString()),
                    ContestCode = row["contest_rule"].ToString(),
                    ContestLabel = row["contest_name"] == null ? null : row["contest_name"].ToString(),
                    ShotCount = int.Parse(row["shot_count"].ToString()),
                    StartId = -1,
                    StartName = row["start_name"] == null ? null : row["start_name"].ToString(),
                    ClubId = -1,
                    ClubName = row["club_name"] == null ? null : row["club_name"].ToString(),
                    HighDate = DateTime.Parse(row["high_date"].ToString()),
                    HighValue = decimal.Parse(row["high_value"].ToString().Replace(",","."), System.Globalization.CultureInfo.InvariantCulture),
                    HighFinalValue = decimal.Parse(row["high_final_value"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture),
                    Final = bool.Parse(row["final"].ToString()),
                    HighDetails = row["high_details"] == null ? null : row["high_details"].ToString(),
                    ChampionshipName = row["cs_name"] == null ? null : row["cs_name"].ToString()
                };
                recordEntries.Add(recordEntry);
            }
            // The whole list goes over in one call. Because the button's DialogResult is OK, a
            // form shown as a dialog closes after this handler.
            listEdit.AddRecordRange(recordType, recordEntries);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Maps 1, J, j, Y and y to true, and 0, N and n to false. Anything else goes to
        /// bool.Parse, which accepts True or False in any letter case and otherwise throws,
        /// rejecting the line. Null returns false.
        /// </summary>
        private bool GetBoolean(string inval) {
            if (inval == null) {
                return false;
            } else {
                if (inval.CompareTo("1") == 0 || inval.CompareTo("J") == 0 || inval.CompareTo("j") == 0 || inval.CompareTo("Y") == 0 || inval.CompareTo("y") == 0) {
                    return true;
                }
                if (inval.CompareTo("0") == 0 || inval.CompareTo("N") == 0 || inval.CompareTo("n") == 0) {
                    return false;
                }
                // default
                return bool.Parse(inval);
            }
        }

        /// <summary>
        /// Accepts comma or dot as the decimal separator by turning commas into dots and parsing
        /// with the invariant culture: 9,75 gives 9.75. With nullable set, null or empty returns 0;
        /// otherwise an empty string makes double.Parse throw.
        /// </summary>
        private double GetDouble(string inval, Boolean nullable) {
            if (nullable) {
                if (inval == null || inval.Length == 0) {
                    return 0;
                }
            }
            return double.Parse(inval.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components, including the two BindingSources, are released only on explicit
			// disposal.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCSVForm));
			this.btImport = new System.Windows.Forms.Button();
			this.btCommit = new System.Windows.Forms.Button();
			this.tdbgHighValues = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.ofdImportFile = new System.Windows.Forms.OpenFileDialog();
			this.pOptions = new System.Windows.Forms.Panel();
			this.lHeader = new System.Windows.Forms.Label();
			this.gbDelimiter = new System.Windows.Forms.GroupBox();
			this.tbDelimiter = new System.Windows.Forms.TextBox();
			this.cbDelSpace = new System.Windows.Forms.RadioButton();
			this.cbDelTabstop = new System.Windows.Forms.RadioButton();
			this.cbDelOther = new System.Windows.Forms.RadioButton();
			this.cbDelKomma = new System.Windows.Forms.RadioButton();
			this.cbDelSemikolon = new System.Windows.Forms.RadioButton();
			this.cbSkipHeader = new System.Windows.Forms.CheckBox();
			this.tbCsvFile = new System.Windows.Forms.TextBox();
			this.btCancel = new System.Windows.Forms.Button();
			this.btShowPreview = new System.Windows.Forms.Button();
			this.tdbgErrors = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.scDataGrids = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.spPreview = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.spErrors = new C1.Win.C1SplitContainer.C1SplitterPanel();
			((System.ComponentModel.ISupportInitialize)(this.tdbgHighValues)).BeginInit();
			this.pOptions.SuspendLayout();
			this.gbDelimiter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tdbgErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scDataGrids)).BeginInit();
			this.scDataGrids.SuspendLayout();
			this.spPreview.SuspendLayout();
			this.spErrors.SuspendLayout();
			this.SuspendLayout();
			// 
			// btImport
			// 
			this.btImport.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btImport.Location = new System.Drawing.Point(154, 37);
			this.btImport.Name = "btImport";
			this.btImport.Size = new System.Drawing.Size(25, 20);
			this.btImport.TabIndex = 1;
			this.btImport.Text = "...";
			this.btImport.UseVisualStyleBackColor = false;
			this.btImport.Click += new System.EventHandler(this.ChooseFile);
			// 
			// btCommit
			// 
			this.btCommit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btCommit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			this.btCommit.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btCommit.Enabled = false;
			this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCommit.Location = new System.Drawing.Point(12, 429);
			this.btCommit.Name = "btCommit";
			this.btCommit.Size = new System.Drawing.Size(167, 25);
			this.btCommit.TabIndex = 5;
			this.btCommit.Text = "Ü&bernehmen";
			this.btCommit.UseVisualStyleBackColor = false;
			this.btCommit.Click += new System.EventHandler(this.DoCommit);
			// 
			// tdbgHighValues
			// 
			this.tdbgHighValues.AllowColMove = false;
			this.tdbgHighValues.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.tdbgHighValues.AllowUpdate = false;
			this.tdbgHighValues.AlternatingRows = true;
			this.tdbgHighValues.BackColor = System.Drawing.Color.White;
			this.tdbgHighValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tdbgHighValues.FilterBar = true;
			this.tdbgHighValues.Images.Add(((System.Drawing.Image)(resources.GetObject("tdbgHighValues.Images"))));
			this.tdbgHighValues.Location = new System.Drawing.Point(0, 0);
			this.tdbgHighValues.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.Simple;
			this.tdbgHighValues.Name = "tdbgHighValues";
			this.tdbgHighValues.PictureFilterBar = ((System.Drawing.Image)(resources.GetObject("tdbgHighValues.PictureFilterBar")));
			this.tdbgHighValues.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.tdbgHighValues.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.tdbgHighValues.PreviewInfo.ZoomFactor = 75D;
			this.tdbgHighValues.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("tdbgHighValues.PrintInfo.PageSettings")));
			this.tdbgHighValues.RowHeight = 20;
			this.tdbgHighValues.Size = new System.Drawing.Size(811, 338);
			this.tdbgHighValues.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.GridNavigation;
			this.tdbgHighValues.TabIndex = 0;
			this.tdbgHighValues.Text = "c1TrueDBGrid1";
			this.tdbgHighValues.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
			this.tdbgHighValues.PropBag = resources.GetString("tdbgHighValues.PropBag");
			// 
			// ofdImportFile
			// 
			this.ofdImportFile.Filter = "csv-Dateien|*.csv";
			this.ofdImportFile.Title = "Rekordliste importieren";
			// 
			// pOptions
			// 
			this.pOptions.Controls.Add(this.lHeader);
			this.pOptions.Controls.Add(this.gbDelimiter);
			this.pOptions.Controls.Add(this.cbSkipHeader);
			this.pOptions.Controls.Add(this.tbCsvFile);
			this.pOptions.Controls.Add(this.btImport);
			this.pOptions.Controls.Add(this.btCancel);
			this.pOptions.Controls.Add(this.btShowPreview);
			this.pOptions.Controls.Add(this.btCommit);
			this.pOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.pOptions.Location = new System.Drawing.Point(0, 0);
			this.pOptions.Name = "pOptions";
			this.pOptions.Size = new System.Drawing.Size(193, 497);
			this.pOptions.TabIndex = 0;
			// 
			// lHeader
			// 
			this.lHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			this.lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
			this.lHeader.Location = new System.Drawing.Point(12, 9);
			this.lHeader.Name = "lHeader";
			this.lHeader.Size = new System.Drawing.Size(167, 23);
			this.lHeader.TabIndex = 7;
			this.lHeader.Text = "Mannschaftsrekorde";
			this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbDelimiter
			// 
			this.gbDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.gbDelimiter.Controls.Add(this.tbDelimiter);
			this.gbDelimiter.Controls.Add(this.cbDelSpace);
			this.gbDelimiter.Controls.Add(this.cbDelTabstop);
			this.gbDelimiter.Controls.Add(this.cbDelOther);
			this.gbDelimiter.Controls.Add(this.cbDelKomma);
			this.gbDelimiter.Controls.Add(this.cbDelSemikolon);
			this.gbDelimiter.Location = new System.Drawing.Point(12, 67);
			this.gbDelimiter.Name = "gbDelimiter";
			this.gbDelimiter.Size = new System.Drawing.Size(167, 145);
			this.gbDelimiter.TabIndex = 2;
			this.gbDelimiter.TabStop = false;
			this.gbDelimiter.Text = "Trennzeichen";
			// 
			// tbDelimiter
			// 
			this.tbDelimiter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbDelimiter.Location = new System.Drawing.Point(78, 112);
			this.tbDelimiter.MaxLength = 1;
			this.tbDelimiter.Name = "tbDelimiter";
			this.tbDelimiter.Size = new System.Drawing.Size(39, 20);
			this.tbDelimiter.TabIndex = 3;
			// 
			// cbDelSpace
			// 
			this.cbDelSpace.AutoSize = true;
			this.cbDelSpace.Location = new System.Drawing.Point(9, 90);
			this.cbDelSpace.Name = "cbDelSpace";
			this.cbDelSpace.Size = new System.Drawing.Size(83, 17);
			this.cbDelSpace.TabIndex = 5;
			this.cbDelSpace.Text = "Leerzeichen";
			this.cbDelSpace.UseVisualStyleBackColor = true;
			// 
			// cbDelTabstop
			// 
			this.cbDelTabstop.AutoSize = true;
			this.cbDelTabstop.Location = new System.Drawing.Point(9, 67);
			this.cbDelTabstop.Name = "cbDelTabstop";
			this.cbDelTabstop.Size = new System.Drawing.Size(70, 17);
			this.cbDelTabstop.TabIndex = 4;
			this.cbDelTabstop.Text = "Tabstopp";
			this.cbDelTabstop.UseVisualStyleBackColor = true;
			// 
			// cbDelOther
			// 
			this.cbDelOther.AutoSize = true;
			this.cbDelOther.Location = new System.Drawing.Point(9, 113);
			this.cbDelOther.Name = "cbDelOther";
			this.cbDelOther.Size = new System.Drawing.Size(62, 17);
			this.cbDelOther.TabIndex = 2;
			this.cbDelOther.Text = "Andere:";
			this.cbDelOther.UseVisualStyleBackColor = true;
			// 
			// cbDelKomma
			// 
			this.cbDelKomma.AutoSize = true;
			this.cbDelKomma.Location = new System.Drawing.Point(9, 44);
			this.cbDelKomma.Name = "cbDelKomma";
			this.cbDelKomma.Size = new System.Drawing.Size(60, 17);
			this.cbDelKomma.TabIndex = 1;
			this.cbDelKomma.Text = "Komma";
			this.cbDelKomma.UseVisualStyleBackColor = true;
			// 
			// cbDelSemikolon
			// 
			this.cbDelSemikolon.AutoSize = true;
			this.cbDelSemikolon.Checked = true;
			this.cbDelSemikolon.Location = new System.Drawing.Point(9, 20);
			this.cbDelSemikolon.Name = "cbDelSemikolon";
			this.cbDelSemikolon.Size = new System.Drawing.Size(74, 17);
			this.cbDelSemikolon.TabIndex = 0;
			this.cbDelSemikolon.TabStop = true;
			this.cbDelSemikolon.Text = "Semikolon";
			this.cbDelSemikolon.UseVisualStyleBackColor = true;
			// 
			// cbSkipHeader
			// 
			this.cbSkipHeader.AutoSize = true;
			this.cbSkipHeader.Location = new System.Drawing.Point(12, 220);
			this.cbSkipHeader.Name = "cbSkipHeader";
			this.cbSkipHeader.Size = new System.Drawing.Size(173, 17);
			this.cbSkipHeader.TabIndex = 3;
			this.cbSkipHeader.Text = "Datei enthält Überschriftenzeile";
			this.cbSkipHeader.UseVisualStyleBackColor = true;
			// 
			// tbCsvFile
			// 
			this.tbCsvFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbCsvFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbCsvFile.Enabled = false;
			this.tbCsvFile.Location = new System.Drawing.Point(12, 37);
			this.tbCsvFile.Name = "tbCsvFile";
			this.tbCsvFile.Size = new System.Drawing.Size(136, 20);
			this.tbCsvFile.TabIndex = 0;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCancel.Location = new System.Drawing.Point(12, 460);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(167, 25);
			this.btCancel.TabIndex = 6;
			this.btCancel.Text = "&Abbrechen";
			this.btCancel.UseVisualStyleBackColor = false;
			// 
			// btShowPreview
			// 
			this.btShowPreview.Enabled = false;
			this.btShowPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btShowPreview.Location = new System.Drawing.Point(12, 243);
			this.btShowPreview.Name = "btShowPreview";
			this.btShowPreview.Size = new System.Drawing.Size(167, 25);
			this.btShowPreview.TabIndex = 4;
			this.btShowPreview.Text = "&Vorschau anzeigen";
			this.btShowPreview.UseVisualStyleBackColor = false;
			this.btShowPreview.Click += new System.EventHandler(this.ShowPreview);
			// 
			// tdbgErrors
			// 
			this.tdbgErrors.AllowUpdate = false;
			this.tdbgErrors.AlternatingRows = true;
			this.tdbgErrors.BackColor = System.Drawing.Color.White;
			this.tdbgErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tdbgErrors.FilterBar = true;
			this.tdbgErrors.Images.Add(((System.Drawing.Image)(resources.GetObject("tdbgErrors.Images"))));
			this.tdbgErrors.Location = new System.Drawing.Point(0, 0);
			this.tdbgErrors.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.tdbgErrors.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.Simple;
			this.tdbgErrors.Name = "tdbgErrors";
			this.tdbgErrors.PictureFilterBar = ((System.Drawing.Image)(resources.GetObject("tdbgErrors.PictureFilterBar")));
			this.tdbgErrors.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.tdbgErrors.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.tdbgErrors.PreviewInfo.ZoomFactor = 75D;
			this.tdbgErrors.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("tdbgErrors.PrintInfo.PageSettings")));
			this.tdbgErrors.RowHeight = 22;
			this.tdbgErrors.Size = new System.Drawing.Size(811, 102);
			this.tdbgErrors.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.GridNavigation;
			this.tdbgErrors.TabIndex = 0;
			this.tdbgErrors.Text = "c1TrueDBGrid1";
			this.tdbgErrors.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
			this.tdbgErrors.PropBag = resources.GetString("tdbgErrors.PropBag");
			// 
			// scDataGrids
			// 
			this.scDataGrids.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			this.scDataGrids.CollapsedToolTip = "{0} maximieren";
			this.scDataGrids.CollapsingAreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
			this.scDataGrids.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			this.scDataGrids.CollapsingToolTip = "{0} minimieren";
			this.scDataGrids.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scDataGrids.EnlargeCollapsingHandle = true;
			this.scDataGrids.FixedLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(166)))), ((int)(((byte)(194)))));
			this.scDataGrids.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.scDataGrids.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
			this.scDataGrids.Location = new System.Drawing.Point(193, 0);
			this.scDataGrids.Name = "scDataGrids";
			this.scDataGrids.Panels.Add(this.spPreview);
			this.scDataGrids.Panels.Add(this.spErrors);
			this.scDataGrids.Size = new System.Drawing.Size(811, 497);
			this.scDataGrids.SplitterColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(166)))), ((int)(((byte)(194)))));
			this.scDataGrids.TabIndex = 1;
			this.scDataGrids.ToolTipGradient = C1.Win.C1SplitContainer.ToolTipGradient.Style3;
			this.scDataGrids.UseParentVisualStyle = false;
			// 
			// spPreview
			// 
			this.spPreview.Collapsible = true;
			this.spPreview.Controls.Add(this.tdbgHighValues);
			this.spPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.spPreview.Height = 370;
			this.spPreview.Location = new System.Drawing.Point(0, 21);
			this.spPreview.Name = "spPreview";
			this.spPreview.Size = new System.Drawing.Size(811, 338);
			this.spPreview.SizeRatio = 75.051;
			this.spPreview.TabIndex = 0;
			this.spPreview.Text = "Datenvorschau (0)";
			// 
			// spErrors
			// 
			this.spErrors.Collapsible = true;
			this.spErrors.Controls.Add(this.tdbgErrors);
			this.spErrors.Height = 100;
			this.spErrors.Location = new System.Drawing.Point(0, 395);
			this.spErrors.Name = "spErrors";
			this.spErrors.Size = new System.Drawing.Size(811, 102);
			this.spErrors.TabIndex = 1;
			this.spErrors.Text = "Fehler (0)";
			// 
			// ImportCSVForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(1004, 497);
			this.Controls.Add(this.scDataGrids);
			this.Controls.Add(this.pOptions);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ImportCSVForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rekordliste: Daten importieren";
			((System.ComponentModel.ISupportInitialize)(this.tdbgHighValues)).EndInit();
			this.pOptions.ResumeLayout(false);
			this.pOptions.PerformLayout();
			this.gbDelimiter.ResumeLayout(false);
			this.gbDelimiter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tdbgErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scDataGrids)).EndInit();
			this.scDataGrids.ResumeLayout(false);
			this.spPreview.ResumeLayout(false);
			this.spErrors.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
