namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    partial class RuleViewerPanel
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.fdImportFile = new System.Windows.Forms.OpenFileDialog();
            this.sfDgRules = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            var gridTextColumn1 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            var gridTextColumn2 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            var gridTextColumn3 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            var gridTextColumn4 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            var gridCheckBoxColumn37 = new Syncfusion.WinForms.DataGrid.GridCheckBoxColumn();
            var gridTextColumn5 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            ((System.ComponentModel.ISupportInitialize)(this.sfDgRules)).BeginInit();
            this.SuspendLayout();
            // 
            // fdImportFile
            // 
            this.fdImportFile.Filter = "ChampionShot-Exporte (*.csexp)|*.csexp";
            // 
            // sfDgRules
            // 
            this.sfDgRules.AccessibleName = "Table";
            this.sfDgRules.AllowEditing = false;
            this.sfDgRules.AllowGrouping = false;
            this.sfDgRules.AllowResizingColumns = true;
            this.sfDgRules.AllowTriStateSorting = true;
            this.sfDgRules.AutoGenerateColumns = false;
            gridTextColumn1.AllowEditing = false;
            gridTextColumn1.AllowGrouping = false;
            gridTextColumn1.AllowResizing = true;
            gridTextColumn1.CellStyle.Font.Bold = true;
            gridTextColumn1.CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            gridTextColumn1.HeaderText = "Regel";
            gridTextColumn1.ImmediateUpdateColumnFilter = true;
            gridTextColumn1.MappingName = "CON_Code";
            gridTextColumn1.MinimumWidth = 100D;
            gridTextColumn1.ShowFilterRowOptions = false;
            gridTextColumn1.Width = 100D;
            gridTextColumn2.AllowEditing = false;
            gridTextColumn2.AllowGrouping = false;
            gridTextColumn2.AllowResizing = true;
            gridTextColumn2.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCells;
            gridTextColumn2.HeaderText = "Bezeichnung";
            gridTextColumn2.ImmediateUpdateColumnFilter = true;
            gridTextColumn2.MappingName = "label";
            gridTextColumn2.ShowFilterRowOptions = false;
            gridTextColumn3.AllowEditing = false;
            gridTextColumn3.AllowGrouping = false;
            gridTextColumn3.AllowResizing = true;
            gridTextColumn3.CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            gridTextColumn3.HeaderText = "Einzel";
            gridTextColumn3.ImmediateUpdateColumnFilter = true;
            gridTextColumn3.MappingName = "single";
            gridTextColumn3.MinimumWidth = 95D;
            gridTextColumn3.ShowFilterRowOptions = false;
            gridTextColumn3.Width = 95D;
            gridTextColumn4.AllowEditing = false;
            gridTextColumn4.AllowGrouping = false;
            gridTextColumn4.AllowResizing = true;
            gridTextColumn4.CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            gridTextColumn4.HeaderText = "Mannschaft";
            gridTextColumn4.ImmediateUpdateColumnFilter = true;
            gridTextColumn4.MappingName = "team";
            gridTextColumn4.MinimumWidth = 95D;
            gridTextColumn4.ShowFilterRowOptions = false;
            gridTextColumn4.Width = 95D;
            gridCheckBoxColumn37.AllowEditing = false;
            gridCheckBoxColumn37.AllowGrouping = false;
            gridCheckBoxColumn37.AllowResizing = true;
            gridCheckBoxColumn37.HeaderText = "Halbprogramm";
            gridCheckBoxColumn37.MappingName = "half";
            gridCheckBoxColumn37.MinimumWidth = 105D;
            gridCheckBoxColumn37.Width = 105D;
            gridTextColumn5.AllowBlankFilters = false;
            gridTextColumn5.AllowEditing = false;
            gridTextColumn5.AllowGrouping = false;
            gridTextColumn5.AllowResizing = true;
            gridTextColumn5.AllowSorting = false;
            gridTextColumn5.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
            gridTextColumn5.HeaderText = " ";
            gridTextColumn5.MappingName = "Dummy";
            gridTextColumn5.ShowFilterRowOptions = false;
            this.sfDgRules.Columns.Add(gridTextColumn1);
            this.sfDgRules.Columns.Add(gridTextColumn2);
            this.sfDgRules.Columns.Add(gridTextColumn3);
            this.sfDgRules.Columns.Add(gridTextColumn4);
            this.sfDgRules.Columns.Add(gridCheckBoxColumn37);
            this.sfDgRules.Columns.Add(gridTextColumn5);
            this.sfDgRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sfDgRules.FilterRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.Top;
            this.sfDgRules.Location = new System.Drawing.Point(0, 0);
            this.sfDgRules.Name = "sfDgRules";
            this.sfDgRules.NavigationMode = Syncfusion.WinForms.DataGrid.Enums.NavigationMode.Row;
            this.sfDgRules.Size = new System.Drawing.Size(608, 346);
            this.sfDgRules.TabIndex = 1;
            this.sfDgRules.Text = "sfDgRules";
            this.sfDgRules.QueryRowStyle += new Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventHandler(this.Rules_QueryRowStyle);
            this.sfDgRules.FilterChanging += new Syncfusion.WinForms.DataGrid.Events.FilterChangingEventHandler(this.Rules_FilterChanging);
            // 
            // RuleViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sfDgRules);
            this.Name = "RuleViewerPanel";
            this.Size = new System.Drawing.Size(608, 346);
            ((System.ComponentModel.ISupportInitialize)(this.sfDgRules)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.OpenFileDialog fdImportFile;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDgRules;
    }
}
