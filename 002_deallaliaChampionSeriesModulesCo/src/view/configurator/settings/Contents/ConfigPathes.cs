/*
 * Shows the stored directory settings in a read-only grid and lets the user pick a new folder for
 * one row at a time. LoadSettings fetches the table from DBAccess.Settings once, binds it to the
 * grid and sizes the grid to its rows. A click on the link column opens a folder browser preset
 * with that row's current directory. The chosen path is written into the bound row's DIR field, so
 * edits stay in the DataTable until SaveSettings writes them back. SaveSettings does nothing
 * before a load has happened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings.Contents
{
    /// <summary>
    /// Panel zum Bearbeiten der Pfade
    /// </summary>
    public class ConfigPathes : UserControl, ISettingsContentPanel
    {
        #region Member

        /// <summary>
        /// Bound data source of the grid; folder choices are written into its rows and persisted
        /// only by SaveSettings.
        /// </summary>
        private DataTable dtPathes;
       
        /// <summary>
        /// Set after the first load so later LoadSettings calls do not refetch and discard unsaved
        /// edits.
        /// </summary>
        private bool values_loaded;

        #endregion
        #region Desinger-fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvPathes;
        private System.Windows.Forms.FolderBrowserDialog fbdDirectoryChooser;
		private DataGridViewTextBoxColumn cID;
		private DataGridViewTextBoxColumn cParamName;
		private DataGridViewTextBoxColumn cDirectory;
		private DataGridViewLinkColumn cChangeAction;
        #endregion
        #region C'tor

        public ConfigPathes()
        {
            InitializeComponent();
        }

        #endregion
        #region ISettingsPanel Members

        public String GetCategory()
        {
            return "Verzeichnisse";
        }

        public void LoadSettings()
        {
            if (!values_loaded)
            {
                dtPathes    = DBAccess.Settings.GetPathes();
                dgvPathes.DataSource = dtPathes;
                // Height is header height plus one template row per data row, minus 5; with a 23
                // header, 22 rows and 4 rows: 23 + 88 - 5 = 106.
                dgvPathes.Size = new Size(dgvPathes.Width, dgvPathes.ColumnHeadersHeight + dgvPathes.RowTemplate.Height * dtPathes.Rows.Count - 5);

                values_loaded = true;
            }
        }

        public void SaveSettings()
        {
            if (values_loaded && dtPathes != null)
            {
                DBAccess.Settings.SetPathes(dtPathes);
                // Marks the written rows unchanged before LoadPathes runs.
                dtPathes.AcceptChanges();
                DBAccess.Settings.LoadPathes();
            }
        }

        #endregion

        #region Ereignisbehandlung

        private void Pathes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPathes.SelectedRows.Count != 1 || dgvPathes.DataSource == null) return;
            // The column is matched by header text, not index; RowIndex of at least zero skips
            // header clicks.
            if (dgvPathes.Columns[e.ColumnIndex].HeaderText == this.cChangeAction.HeaderText && e.RowIndex >= 0)
            {
                String folder = dgvPathes.SelectedRows[0].Cells[this.cParamName.Name].Value.ToString();
                String dir = dgvPathes.SelectedRows[0].Cells[this.cDirectory.Name].Value.ToString();
                fbdDirectoryChooser.Description = "Verzeichnis für " + folder + ":";
                fbdDirectoryChooser.SelectedPath = dir;
                // Only OK updates the row; cancelling leaves the DataTable untouched.
                if (fbdDirectoryChooser.ShowDialog() == DialogResult.OK)
                {
                    ((DataRowView)dgvPathes.Rows[e.RowIndex].DataBoundItem).Row["DIR"] = this.fbdDirectoryChooser.SelectedPath;
                }


            }
        }
        #endregion

        #region Disposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.dgvPathes = new System.Windows.Forms.DataGridView();
            this.fbdDirectoryChooser = new System.Windows.Forms.FolderBrowserDialog();
            this.cID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cChangeAction = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPathes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPathes
            // 
            this.dgvPathes.AllowUserToAddRows = false;
            this.dgvPathes.AllowUserToDeleteRows = false;
            this.dgvPathes.AllowUserToResizeRows = false;
            this.dgvPathes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPathes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPathes.BackgroundColor = System.Drawing.Color.White;
            this.dgvPathes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPathes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPathes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cID,
            this.cParamName,
            this.cDirectory,
            this.cChangeAction});
            this.dgvPathes.Location = new System.Drawing.Point(3, 3);
            this.dgvPathes.MultiSelect = false;
            this.dgvPathes.Name = "dgvPathes";
            this.dgvPathes.ReadOnly = true;
            this.dgvPathes.RowHeadersVisible = false;
            this.dgvPathes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPathes.Size = new System.Drawing.Size(376, 125);
            this.dgvPathes.TabIndex = 0;
            this.dgvPathes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Pathes_CellContentClick);
            // 
            // cID
            // 
            this.cID.DataPropertyName = "PROPERTY";
            this.cID.Frozen = true;
            this.cID.HeaderText = "ID";
            this.cID.Name = "cID";
            this.cID.ReadOnly = true;
            this.cID.Visible = false;
            // 
            // cParamName
            // 
            this.cParamName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.cParamName.DataPropertyName = "FILE_TYPES";
            this.cParamName.HeaderText = "Dateien";
            this.cParamName.Name = "cParamName";
            this.cParamName.ReadOnly = true;
            this.cParamName.Width = 69;
            // 
            // cDirectory
            // 
            this.cDirectory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cDirectory.DataPropertyName = "DIR";
            this.cDirectory.HeaderText = "Pfad";
            this.cDirectory.Name = "cDirectory";
            this.cDirectory.ReadOnly = true;
            // 
            // cChangeAction
            // 
            this.cChangeAction.ActiveLinkColor = System.Drawing.Color.Blue;
            this.cChangeAction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cChangeAction.DataPropertyName = "CHANGE_ACTION";
            this.cChangeAction.HeaderText = "";
            this.cChangeAction.Name = "cChangeAction";
            this.cChangeAction.ReadOnly = true;
            this.cChangeAction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cChangeAction.Width = 45;
            // 
            // ConfigPathes
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dgvPathes);
            this.Name = "ConfigPathes";
            this.Size = new System.Drawing.Size(382, 295);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPathes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
