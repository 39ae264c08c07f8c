/*
 * Dialog that exports the record list for one record type to a CSV file. The constructor sets the
 * header and title from the record type. ChooseFile lets the user pick a target through a save
 * dialog and only then enables the export button. DoExport maps the checked delimiter option to a
 * string and hands the record type, the chosen path and the delimiter to ListEdit.ExportRecords,
 * which performs the write.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using de.allalia.ChampionSeries.Modules.RecordList.Properties;

namespace de.allalia.ChampionSeries.Modules.RecordList.View
{
    public class ExportCSVForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the header text and is passed unchanged to ExportRecords.
        /// </summary>
        private readonly RecordType recordType;

        /// <summary>
        /// Receives the export call; this form only gathers options.
        /// </summary>
        private readonly ListEdit listEdit;


        #region components
        private IContainer components;

        private System.Windows.Forms.Panel pOptions;

        private System.Windows.Forms.Label lHeader;
        private System.Windows.Forms.GroupBox gbDelimiter;
        private System.Windows.Forms.TextBox tbDelimiter;
        private System.Windows.Forms.RadioButton cbDelSpace;
        private System.Windows.Forms.RadioButton cbDelTabstop;
        private System.Windows.Forms.RadioButton cbDelOther;
        private System.Windows.Forms.RadioButton cbDelKomma;
        private System.Windows.Forms.RadioButton cbDelSemikolon;
        private System.Windows.Forms.CheckBox cbSkipHeader;

        private System.Windows.Forms.TextBox tbCsvFile;

        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.Button btCancel;

        private System.Windows.Forms.Button btCommit;
        private System.Windows.Forms.SaveFileDialog sfdExportFile;
        private SaveFileDialog saveFileDialog1;
        #endregion


        public ExportCSVForm(RecordType recordType,
                             ListEdit listEdit)
        {
            this.recordType = recordType;
            this.listEdit = listEdit;
            // Must run before the switch below, since lHeader and the other controls are created
            // here.
            InitializeComponent();

            Application.EnableVisualStyles();

            this.Icon = Icon.FromHandle(Resources.pokal.GetHicon());

            // A record type other than these two keeps the designer header "Mannschaftsrekorde"
            // and the unmodified window title.
            switch (recordType)
            {
                case RecordType.SingleRecord:
                    lHeader.Text = "Einzelrekorde";
                    this.Text += " [Einzelrekorde]";
                    break;

                case RecordType.TeamRecord:
                    lHeader.Text = "Mannschaftsrekorde";
                    this.Text += " [Mannschaftsrekorde]";
                    break;
            }
        }


        // ->LNF<-
        /// <summary>
        /// Auswahl der Datei
        /// </summary>
        private void ChooseFile(object sender, 
                                EventArgs e)
        {
            // Nothing changes unless the user confirms with OK. The text box shows only the file
            // name, while DoExport reads the full path from sfdExportFile.FileName.
            if (sfdExportFile.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo openFile = new FileInfo(sfdExportFile.FileName);
                tbCsvFile.Text = openFile.Name;
                btCommit.Enabled = true;
            }
        }

        // ->LNF<-
        /// <summary>
        /// Export starten...
        /// </summary>
        private void DoExport(object sender, 
                              EventArgs e)
        {
            string sDelimiter;
            // The options share one group box, so at most one is checked; Semikolon starts checked
            // in the designer.
            if (cbDelSemikolon.Checked)
            {
                sDelimiter = ";";
            }
            else if (cbDelKomma.Checked)
            {
                sDelimiter = ",";
            }
            else if (cbDelTabstop.Checked)
            {
                sDelimiter = "\t";
            }
            else if (cbDelSpace.Checked)
            {
                sDelimiter = " ";
            }
            else if (cbDelOther.Checked)
            {
                // tbDelimiter has MaxLength 1, so at most one character is taken from it.
                sDelimiter = tbDelimiter.Text;
            }
            else
            {
                // Fallback Semikolon
                sDelimiter = ";";
            }

            // btCommit's DialogResult is OK, so when the form is shown modally it closes after
            // this handler returns.
            listEdit.ExportRecords(recordType,
                                   sfdExportFile.FileName,
                                   sDelimiter);
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        // ->GUI<-
        private void InitializeComponent()
        {
            pOptions = new System.Windows.Forms.Panel();
            lHeader = new System.Windows.Forms.Label();
            gbDelimiter = new System.Windows.Forms.GroupBox();
            tbDelimiter = new System.Windows.Forms.TextBox();
            cbDelSpace = new System.Windows.Forms.RadioButton();
            cbDelTabstop = new System.Windows.Forms.RadioButton();
            cbDelOther = new System.Windows.Forms.RadioButton();
            cbDelKomma = new System.Windows.Forms.RadioButton();
            cbDelSemikolon = new System.Windows.Forms.RadioButton();
            cbSkipHeader = new System.Windows.Forms.CheckBox();
            tbCsvFile = new System.Windows.Forms.TextBox();
            btImport = new System.Windows.Forms.Button();
            btCancel = new System.Windows.Forms.Button();
            btCommit = new System.Windows.Forms.Button();
            sfdExportFile = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            pOptions.SuspendLayout();
            gbDelimiter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pOptions
            // 
            pOptions.Controls.Add(lHeader);
            pOptions.Controls.Add(gbDelimiter);
            pOptions.Controls.Add(cbSkipHeader);
            pOptions.Controls.Add(tbCsvFile);
            pOptions.Controls.Add(btImport);
            pOptions.Controls.Add(btCancel);
            pOptions.Controls.Add(btCommit);
            pOptions.Dock = System.Windows.Forms.DockStyle.Left;
            pOptions.Location = new System.Drawing.Point(0, 0);
            pOptions.Name = "pOptions";
            pOptions.Size = new System.Drawing.Size(194, 311);
            pOptions.TabIndex = 1;
            // 
            // lHeader
            // 
            lHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            lHeader.Location = new System.Drawing.Point(12, 9);
            lHeader.Name = "lHeader";
            lHeader.Size = new System.Drawing.Size(168, 23);
            lHeader.TabIndex = 7;
            lHeader.Text = "Mannschaftsrekorde";
            lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbDelimiter
            // 
            gbDelimiter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gbDelimiter.Controls.Add(tbDelimiter);
            gbDelimiter.Controls.Add(cbDelSpace);
            gbDelimiter.Controls.Add(cbDelTabstop);
            gbDelimiter.Controls.Add(cbDelOther);
            gbDelimiter.Controls.Add(cbDelKomma);
            gbDelimiter.Controls.Add(cbDelSemikolon);
            gbDelimiter.Location = new System.Drawing.Point(12, 35);
            gbDelimiter.Name = "gbDelimiter";
            gbDelimiter.Size = new System.Drawing.Size(168, 149);
            gbDelimiter.TabIndex = 2;
            gbDelimiter.TabStop = false;
            gbDelimiter.Text = "Trennzeichen";
            // 
            // tbDelimiter
            // 
            tbDelimiter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbDelimiter.Location = new System.Drawing.Point(78, 112);
            tbDelimiter.MaxLength = 1;
            tbDelimiter.Name = "tbDelimiter";
            tbDelimiter.Size = new System.Drawing.Size(39, 20);
            tbDelimiter.TabIndex = 3;
            // 
            // cbDelSpace
            // 
            cbDelSpace.AutoSize = true;
            cbDelSpace.Location = new System.Drawing.Point(9, 90);
            cbDelSpace.Name = "cbDelSpace";
            cbDelSpace.Size = new System.Drawing.Size(83, 17);
            cbDelSpace.TabIndex = 5;
            cbDelSpace.Text = "Leerzeichen";
            cbDelSpace.UseVisualStyleBackColor = true;
            // 
            // cbDelTabstop
            // 
            cbDelTabstop.AutoSize = true;
            cbDelTabstop.Location = new System.Drawing.Point(9, 67);
            cbDelTabstop.Name = "cbDelTabstop";
            cbDelTabstop.Size = new System.Drawing.Size(70, 17);
            cbDelTabstop.TabIndex = 4;
            cbDelTabstop.Text = "Tabstopp";
            cbDelTabstop.UseVisualStyleBackColor = true;
            // 
            // cbDelOther
            // 
            cbDelOther.AutoSize = true;
            cbDelOther.Location = new System.Drawing.Point(9, 113);
            cbDelOther.Name = "cbDelOther";
            cbDelOther.Size = new System.Drawing.Size(62, 17);
            cbDelOther.TabIndex = 2;
            cbDelOther.Text = "Andere:";
            cbDelOther.UseVisualStyleBackColor = true;
            // 
            // cbDelKomma
            // 
            cbDelKomma.AutoSize = true;
            cbDelKomma.Location = new System.Drawing.Point(9, 44);
            cbDelKomma.Name = "cbDelKomma";
            cbDelKomma.Size = new System.Drawing.Size(60, 17);
            cbDelKomma.TabIndex = 1;
            cbDelKomma.Text = "Komma";
            cbDelKomma.UseVisualStyleBackColor = true;
            // 
            // cbDelSemikolon
            // 
            cbDelSemikolon.AutoSize = true;
            cbDelSemikolon.Checked = true;
            cbDelSemikolon.Location = new System.Drawing.Point(9, 20);
            cbDelSemikolon.Name = "cbDelSemikolon";
            cbDelSemikolon.Size = new System.Drawing.Size(74, 17);
            cbDelSemikolon.TabIndex = 0;
            cbDelSemikolon.TabStop = true;
            cbDelSemikolon.Text = "Semikolon";
            cbDelSemikolon.UseVisualStyleBackColor = true;
            // 
            // cbSkipHeader
            // 
            cbSkipHeader.AutoSize = true;
            cbSkipHeader.Location = new System.Drawing.Point(12, 192);
            cbSkipHeader.Name = "cbSkipHeader";
            cbSkipHeader.Size = new System.Drawing.Size(110, 17);
            cbSkipHeader.TabIndex = 3;
            cbSkipHeader.Text = "Überschriftenzeile";
            cbSkipHeader.UseVisualStyleBackColor = true;
            cbSkipHeader.Visible = false;
            // 
            // tbCsvFile
            // 
            tbCsvFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbCsvFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCsvFile.Enabled = false;
            tbCsvFile.Location = new System.Drawing.Point(12, 190);
            tbCsvFile.Name = "tbCsvFile";
            tbCsvFile.Size = new System.Drawing.Size(137, 20);
            tbCsvFile.TabIndex = 0;
            // 
            // btImport
            // 
            btImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btImport.Location = new System.Drawing.Point(155, 190);
            btImport.Name = "btImport";
            btImport.Size = new System.Drawing.Size(25, 20);
            btImport.TabIndex = 1;
            btImport.Text = "...";
            btImport.UseVisualStyleBackColor = false;
            btImport.Click += new System.EventHandler(this.ChooseFile);
            // 
            // btCancel
            // 
            btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btCancel.Location = new System.Drawing.Point(12, 274);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(168, 25);
            btCancel.TabIndex = 6;
            btCancel.Text = "&Abbrechen";
            btCancel.UseVisualStyleBackColor = false;
            // 
            // btCommit
            // 
            btCommit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btCommit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            btCommit.DialogResult = System.Windows.Forms.DialogResult.OK;
            btCommit.Enabled = false;
            btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btCommit.Location = new System.Drawing.Point(12, 243);
            btCommit.Name = "btCommit";
            btCommit.Size = new System.Drawing.Size(168, 25);
            btCommit.TabIndex = 5;
            btCommit.Text = "&Exportieren";
            btCommit.UseVisualStyleBackColor = false;
            btCommit.Click += new System.EventHandler(this.DoExport);
            // 
            // sfdExportFile
            // 
            sfdExportFile.Filter = "csv-Dateien|*.csv";
            sfdExportFile.Title = "Rekordliste exportieren";
            // 
            // ExportCSVForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = btCancel;
            this.ClientSize = new System.Drawing.Size(194, 311);
            this.Controls.Add(pOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportCSVForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rekordliste: Exportieren";
            pOptions.ResumeLayout(false);
            pOptions.PerformLayout();
            gbDelimiter.ResumeLayout(false);
            gbDelimiter.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
