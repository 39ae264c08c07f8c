/*
 * Imports electronic scoring results for one machine type and writes them to the database. The
 * constructor applies the module colours, binds the grid, and picks the machine's reader and file
 * filter. Choosing a file runs the reader and shows its starters in the grid, where unchecked rows
 * turn gray and rows without a matching start number turn red. Commit writes each checked, matched
 * starter's result; for machines other than Häring it also writes the criteria from
 * CalcResultCriterias and the shot data. It then reports the counts and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ElectronicResultReader;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.MachineCom.data;
using static de.allalia.Libraries.MachineCom.data.MachineConfig;
using C1.Win.C1TrueDBGrid;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport
{
    public class ElectronicResultImportDialog : Form
    {
        /// <summary>
        /// Set once in the constructor. It selects the reader in SetImportSystem and decides at
        /// commit whether criteria and shots are written.
        /// </summary>
        private readonly MachineType importSystem;
        /// <summary>
        /// Created by SetImportSystem for the listed machine types; FileChooser_Click reads the
        /// files with it and binds its StarterList.
        /// </summary>
        private AbstractElectronicResultReader reader;

        #region Visual Components

        private GradientPanel controlPanel;
        private IContainer components;
        private Panel optionPanel;
        private Panel dataPanel;
        private Button btFileChooser;
        private TextBox tbPath;
        private Label label1;
        private Button btCommit;
        private Button btAbort;
        private OpenFileDialog openFileDialog1;
        private BindingSource resultImportStarterBindingSource;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid dataGrid;

        #endregion

        #region Constructors

        public ElectronicResultImportDialog(MachineType _importSystem)
        {
            InitializeComponent();
            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            controlPanel.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            
            dataGrid.Style.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            dataGrid.Styles["Normal"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
            dataGrid.Styles["Editor"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
            dataGrid.Styles["OddRow"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
            dataGrid.Styles["FilterBar"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
            // Binds the grid to the typed binding source so its columns exist before any file is
            // read; FileChooser_Click later replaces the DataSource with the reader's list.
            dataGrid.SetDataBinding(resultImportStarterBindingSource, "", true);

            // importSystem must be set before SetImportSystem, which switches on it. Both run
            // after InitializeComponent because SetImportSystem writes to openFileDialog1.
            importSystem = _importSystem;
            SetImportSystem();

            // For this licence association only the caption of the first column titled
            // "Wettkampfpassnr." is renamed; the bound data stays the same.
            if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0)
            {
                foreach (C1DataColumn column in dataGrid.Columns)
                {
                    if (column.Caption.CompareTo("Wettkampfpassnr.") == 0)
                    {
                        column.Caption = "Mitgliedsnr.";
                        break;
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Each case sets the window icon and title, the matching reader and the file filter; only
        /// Quantum lets the user pick several files at once.
        /// </summary>
        private void SetImportSystem()
        {
            switch (importSystem)
            {
                case MachineType.Haering:
                    Icon = Resources.haering_ico;
                    Text = "Häring-Ergebnisimport";
                    reader = new HaeringCSV_ElectronicResultReader();
                    openFileDialog1.Filter = "csv Datei|*.csv";
                    openFileDialog1.Multiselect = false;
                    break;
                case MachineType.Meyton:
                    Icon = Resources.meyton_ico;
                    Text = "Meyton-Ergebnisimport";
                    reader = new MeytonXML_ElectronicResultReader();
                    openFileDialog1.Filter = "xml Datei|*.xml";
                    openFileDialog1.Multiselect = false;
                    break;
                case MachineType.Sius:
                    Icon = Resources.sius_ico;
                    Text = "SIUS-Ergebnisimport";
                    reader = new SiusCSV_ElectronicResultReader();
                    openFileDialog1.Filter = "csv Datei|*.csv";
                    openFileDialog1.Multiselect = false;
                    break;
                case MachineType.Disag:
                    Icon = Resources.disag_ico;
                    Text = "DISAG-Ergebnisimport";
                    reader = new DisagXML_ElectronicResultReader();
                    openFileDialog1.Filter = "xml Datei|*.xml";
                    openFileDialog1.Multiselect = false;
                    break;
                case MachineType.Quantum:
                    Icon = Resources.quantum_ico;
                    Text = "SportQuantum-Ergebnisimport";
                    reader = new QuantumCSV_ElectronicResultReader();
                    openFileDialog1.Filter = "csv Datei|*.csv";
                    openFileDialog1.Multiselect = true;
                    break;
            }
        }

        private void FileChooser_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only FileName, the first selected file, is checked for existence before all
                // FileNames go to the reader.
                if (!File.Exists(openFileDialog1.FileName))
                {
                    MessageBox.Show(this, "Datei nicht vorhanden!", "Datei-Auswahl", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // With several files selected, the box shows the first path followed by " ...".
                tbPath.Text = (openFileDialog1.FileNames.Length > 1)
                    ? openFileDialog1.FileName + " ..."
                    : openFileDialog1.FileName;
                // A false return shows the reader's Errors text but does not stop the flow: the
                // grid is still bound to whatever StarterList holds.
                if (!reader.ReadResults(openFileDialog1.FileNames))
                {
                    MessageBox.Show(this, reader.Errors, "Nicht erkannte Datensätze", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                dataGrid.DataSource = reader.StarterList;
                FormatDataGrid();
            }
        }

        private void FormatDataGrid()
        {
            // Sizes display columns 0 to 6 to their content, which needs the grid layout to have
            // at least seven columns.
            dataGrid.Splits[0].DisplayColumns[0].AutoSize();
            dataGrid.Splits[0].DisplayColumns[1].AutoSize();
            dataGrid.Splits[0].DisplayColumns[2].AutoSize();
            dataGrid.Splits[0].DisplayColumns[3].AutoSize();
            dataGrid.Splits[0].DisplayColumns[4].AutoSize();
            dataGrid.Splits[0].DisplayColumns[5].AutoSize();
            dataGrid.Splits[0].DisplayColumns[6].AutoSize();
            
            // Locks columns 1 to 6, so only column 0 stays editable in the grid.
            dataGrid.Splits[0].DisplayColumns[1].Locked = true;
            dataGrid.Splits[0].DisplayColumns[2].Locked = true;
            dataGrid.Splits[0].DisplayColumns[3].Locked = true;
            dataGrid.Splits[0].DisplayColumns[4].Locked = true;
            dataGrid.Splits[0].DisplayColumns[5].Locked = true;
            dataGrid.Splits[0].DisplayColumns[6].Locked = true;

            // Turns on per-row styling, so DataGrid_FetchRowStyle runs for each row from now on.
            dataGrid.FetchRowStyles = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Both checks run in turn, so a row that is unchecked and also lacks a start number ends
        /// up red, the second style overwriting the gray one.
        /// </summary>
        private void DataGrid_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            // Starter wird nicht übernommen - Grau als Zeile einfärben
            if (!(bool)dataGrid[e.Row, "Übernehmen"])
            {
                e.CellStyle.ForeColor = Color.White;
                e.CellStyle.BackColor = Color.Gray;
            }
            // Starternummer nicht vorhanden - Name auf 'Startnummer nicht vorhanden!'
            if (dataGrid[e.Row, "Name"].ToString().CompareTo("Startnummer nicht vorhanden!") == 0)
            {
                e.CellStyle.ForeColor = Color.White;
                e.CellStyle.BackColor = Color.Red;
            }
        }

        private void Abort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void Commit_Click(object sender, EventArgs e)
        {
            // If no file has been read, DataSource is still the binding source, the cast yields
            // null and the loop runs over an empty list, reporting "0 / 0".
            var list = dataGrid.DataSource as List<ResultImportStarter> ?? new List<ResultImportStarter>();
            int iCountAll = 0;
            int iCountOK = 0;
            string failed = "";

            foreach (var starter in list)
            {
                if (starter.Commit)
                {
                    // iCountAll counts every checked row, including placeholder rows with a
                    // missing start number, which are then neither imported nor listed as failed.
                    iCountAll++;
                    // 'Startnummer nicht vorhanden!'
                    if ((starter.Name ?? "").CompareTo("Startnummer nicht vorhanden!") != 0)
                    {
                        // Ergebnisse in DB eintragen
                        if (DB_Starter.SetResult(starter.SID, starter.SeriesStringForDB, starter.Result.ToString()) > 0)
                        {
                            // Extended Criterias in DB eintragen
                            if (importSystem != MachineType.Haering)
                            {
                                // Criteria and shots are written only after SetResult reported at
                                // least one affected row, and never for Häring imports.
                                var criterias = CalcResultCriterias.CalculateResultCriterias(starter);
                                foreach (var criteria in criterias)
                                {
                                    // Only criteria with an Id from 101 to 989 are stored, and a
                                    // null Value is written as an empty string.
                                    if (criteria.Id > 100 && criteria.Id < 990)
                                    {
                                        DB_Starter.SetExtendedResult(starter.SID, criteria.Id, criteria.Value ?? "");
                                    }
                                }

                                // Schusswerte
                                if (starter.Shots != null)
                                {
                                    // Shot data is stored with the machine type, so the shot table
                                    // can tell the import sources apart.
                                    DB_Shotpic.SetShotPic(starter.Shots, starter.SID, importSystem);
                                }
                            }
                            // A starter counts as imported once SetResult succeeded, whatever the
                            // criteria and shot writes did.
                            iCountOK++;
                        }
                        else
                        {
                            // Alle fehlgeschlagenen Datensätze auflisten
                            failed += starter.SID + ", ";
                        }
                    }
                }
            }
            // When any SID was collected, the last character of the list is dropped and a heading
            // is put in front for the summary.
            if (failed.Length > 1)
                failed = "Fehlgeschlagene Datensätze (Startnummern): " + failed.Substring(0, failed.Length - 1);
            
            MessageBox.Show(this, iCountOK + " / " + iCountAll + " Datensätze importiert\n\r" + failed, "Import abgeschlossen",
                MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The dialog closes with OK after the summary, even when some or all writes failed.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container, which holds the binding source, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: an option panel with the path box and file button on top, the grid
        /// filling the middle, and a gradient panel with the commit and abort buttons at the
        /// bottom. The grid's column layout is restored from the PropBag resource.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectronicResultImportDialog));
            this.optionPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btFileChooser = new System.Windows.Forms.Button();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.dataPanel = new System.Windows.Forms.Panel();
            this.dataGrid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.resultImportStarterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.controlPanel = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btCommit = new System.Windows.Forms.Button();
            this.btAbort = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.optionPanel.SuspendLayout();
            this.dataPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultImportStarterBindingSource)).BeginInit();
            this.controlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // optionPanel
            // 
            this.optionPanel.BackColor = System.Drawing.Color.White;
            this.optionPanel.Controls.Add(this.label1);
            this.optionPanel.Controls.Add(this.btFileChooser);
            this.optionPanel.Controls.Add(this.tbPath);
            this.optionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionPanel.Location = new System.Drawing.Point(0, 0);
            this.optionPanel.Name = "optionPanel";
            this.optionPanel.Size = new System.Drawing.Size(1028, 56);
            this.optionPanel.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Ergebnis-Datei:";
            // 
            // btFileChooser
            // 
            this.btFileChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFileChooser.Location = new System.Drawing.Point(678, 10);
            this.btFileChooser.Name = "btFileChooser";
            this.btFileChooser.Size = new System.Drawing.Size(38, 23);
            this.btFileChooser.TabIndex = 3;
            this.btFileChooser.Text = "...";
            this.btFileChooser.UseVisualStyleBackColor = true;
            this.btFileChooser.Click += new System.EventHandler(this.FileChooser_Click);
            // 
            // tbPath
            // 
            this.tbPath.Enabled = false;
            this.tbPath.Location = new System.Drawing.Point(119, 12);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(561, 20);
            this.tbPath.TabIndex = 2;
            // 
            // dataPanel
            // 
            this.dataPanel.BackColor = System.Drawing.Color.White;
            this.dataPanel.Controls.Add(this.dataGrid);
            this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPanel.Location = new System.Drawing.Point(0, 56);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(1028, 329);
            this.dataPanel.TabIndex = 2;
            // 
            // dataGrid
            // 
            this.dataGrid.DataSource = this.resultImportStarterBindingSource;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.GroupByCaption = "Drag a column header here to group by that column";
            this.dataGrid.Images.Add(((System.Drawing.Image)(resources.GetObject("dataGrid.Images"))));
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DashedCellBorder;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dataGrid.PreviewInfo.ZoomFactor = 75D;
            this.dataGrid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dataGrid.PrintInfo.PageSettings")));
            this.dataGrid.RowHeight = 18;
            this.dataGrid.Size = new System.Drawing.Size(1028, 329);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.Text = "c1TrueDBGrid1";
            this.dataGrid.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.DataGrid_FetchRowStyle);
            this.dataGrid.PropBag = resources.GetString("dataGrid.PropBag");
            // 
            // resultImportStarterBindingSource
            // 
            this.resultImportStarterBindingSource.DataSource = typeof(ResultImportStarter);
            // 
            // controlPanel
            // 
            this.controlPanel.Controls.Add(this.btCommit);
            this.controlPanel.Controls.Add(this.btAbort);
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlPanel.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.controlPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.controlPanel.Location = new System.Drawing.Point(0, 385);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(1028, 50);
            this.controlPanel.TabIndex = 0;
            // 
            // btCommit
            // 
            this.btCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCommit.Location = new System.Drawing.Point(826, 15);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new System.Drawing.Size(85, 23);
            this.btCommit.TabIndex = 6;
            this.btCommit.Text = "Übernehmen";
            this.btCommit.UseVisualStyleBackColor = true;
            this.btCommit.Click += new System.EventHandler(this.Commit_Click);
            // 
            // btAbort
            // 
            this.btAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAbort.Location = new System.Drawing.Point(924, 15);
            this.btAbort.Name = "btAbort";
            this.btAbort.Size = new System.Drawing.Size(85, 23);
            this.btAbort.TabIndex = 5;
            this.btAbort.Text = "Abbrechen";
            this.btAbort.UseVisualStyleBackColor = true;
            this.btAbort.Click += new System.EventHandler(this.Abort_Click);
            // 
            // ElectronicResultImportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btAbort;
            this.ClientSize = new System.Drawing.Size(1028, 435);
            this.Controls.Add(this.dataPanel);
            this.Controls.Add(this.optionPanel);
            this.Controls.Add(this.controlPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElectronicResultImportDialog";
            this.Text = "Häring-Ergebnisimport";
            this.optionPanel.ResumeLayout(false);
            this.optionPanel.PerformLayout();
            this.dataPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultImportStarterBindingSource)).EndInit();
            this.controlPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
