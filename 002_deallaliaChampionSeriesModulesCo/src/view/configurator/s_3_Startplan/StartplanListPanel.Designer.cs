namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{
    partial class StartplanListPanel
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn20 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn15 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn23 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn24 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridDateTimeColumn gridDateTimeColumn4 = new Syncfusion.WinForms.DataGrid.GridDateTimeColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn25 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn16 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn17 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn19 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn21 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridCheckBoxColumn gridCheckBoxColumn2 = new Syncfusion.WinForms.DataGrid.GridCheckBoxColumn();
            Syncfusion.WinForms.DataGrid.GridViewDefinition gridViewDefinition1 = new Syncfusion.WinForms.DataGrid.GridViewDefinition();
            this.sfDgChilds = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.sfDgStartplan = new de.allalia.ChampionSeries.Modules.Configurator.view.elements.FilterIconSfDataGrid();
            this.menuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuEditEntry = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.sfDgChilds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDgStartplan)).BeginInit();
            this.menuEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // sfDgChilds
            // 
            this.sfDgChilds.AccessibleName = "Table";
            this.sfDgChilds.AllowEditing = false;
            this.sfDgChilds.AllowGrouping = false;
            this.sfDgChilds.AllowSorting = false;
            this.sfDgChilds.AllowTriStateSorting = true;
            this.sfDgChilds.AutoGenerateColumns = false;
            gridTextColumn20.AllowEditing = false;
            gridTextColumn20.AllowGrouping = false;
            gridTextColumn20.AllowSorting = false;
            gridTextColumn20.HeaderText = "Wettkampf";
            gridTextColumn20.MappingName = "ContestDisplayString";
            gridNumericColumn15.AllowEditing = false;
            gridNumericColumn15.AllowGrouping = false;
            gridNumericColumn15.AllowSorting = false;
            gridNumericColumn15.Format = "0";
            gridNumericColumn15.HeaderText = "Starter";
            gridNumericColumn15.MappingName = "StarterCount";
            gridNumericColumn15.MinValue = 0D;
            this.sfDgChilds.Columns.Add(gridTextColumn20);
            this.sfDgChilds.Columns.Add(gridNumericColumn15);
            this.sfDgChilds.Location = new System.Drawing.Point(28, 108);
            this.sfDgChilds.Name = "sfDgChilds";
            this.sfDgChilds.NavigationMode = Syncfusion.WinForms.DataGrid.Enums.NavigationMode.Cell;
            this.sfDgChilds.Size = new System.Drawing.Size(352, 195);
            this.sfDgChilds.TabIndex = 8;
            this.sfDgChilds.Text = "sfDataGrid2";
            this.sfDgChilds.Visible = false;
            // 
            // sfDgStartplan
            // 
            this.sfDgStartplan.AccessibleName = "Table";
            this.sfDgStartplan.AllowEditing = false;
            this.sfDgStartplan.AllowGrouping = false;
            this.sfDgStartplan.AllowResizingColumns = true;
            this.sfDgStartplan.AllowTriStateSorting = true;
            this.sfDgStartplan.AutoGenerateColumns = false;
            gridTextColumn23.AllowEditing = false;
            gridTextColumn23.AllowGrouping = false;
            gridTextColumn23.AllowResizing = true;
            gridTextColumn23.CellStyle.Font.Bold = true;
            gridTextColumn23.CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            gridTextColumn23.HeaderText = "Wettkampf";
            gridTextColumn23.ImmediateUpdateColumnFilter = true;
            gridTextColumn23.MappingName = "ContestDisplayString";
            gridTextColumn23.MinimumWidth = 100D;
            gridTextColumn23.ShowFilterRowOptions = false;
            gridTextColumn23.Width = 100D;
            gridTextColumn24.AllowEditing = false;
            gridTextColumn24.AllowGrouping = false;
            gridTextColumn24.AllowResizing = true;
            gridTextColumn24.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCells;
            gridTextColumn24.HeaderText = "Austragungsort";
            gridTextColumn24.ImmediateUpdateColumnFilter = true;
            gridTextColumn24.MappingName = "Location";
            gridTextColumn24.ShowFilterRowOptions = false;
            gridDateTimeColumn4.AllowEditing = false;
            gridDateTimeColumn4.AllowGrouping = false;
            gridDateTimeColumn4.AllowResizing = true;
            gridDateTimeColumn4.Format = "dd.MM.yyyy";
            gridDateTimeColumn4.HeaderText = "Datum";
            gridDateTimeColumn4.ImmediateUpdateColumnFilter = true;
            gridDateTimeColumn4.MappingName = "Startdate";
            gridDateTimeColumn4.MaxDateTime = new System.DateTime(((int)(9999)), ((int)(12)), ((int)(31)), ((int)(23)), ((int)(59)), ((int)(59)), ((int)(999)));
            gridDateTimeColumn4.MinimumWidth = 100D;
            gridDateTimeColumn4.ShowFilterRowOptions = false;
            gridDateTimeColumn4.Width = 100D;
            gridTextColumn25.AllowEditing = false;
            gridTextColumn25.AllowGrouping = false;
            gridTextColumn25.AllowResizing = true;
            gridTextColumn25.HeaderText = "Beginn";
            gridTextColumn25.ImmediateUpdateColumnFilter = true;
            gridTextColumn25.MappingName = "Begin";
            gridTextColumn25.MinimumWidth = 50D;
            gridTextColumn25.ShowFilterRowOptions = false;
            gridTextColumn25.Width = 50D;
            gridNumericColumn16.AllowEditing = false;
            gridNumericColumn16.AllowGrouping = false;
            gridNumericColumn16.AllowResizing = true;
            gridNumericColumn16.Format = "0";
            gridNumericColumn16.HeaderText = "Starter";
            gridNumericColumn16.ImmediateUpdateColumnFilter = true;
            gridNumericColumn16.MappingName = "StarterCount";
            gridNumericColumn16.MinimumWidth = 50D;
            gridNumericColumn16.ShowFilterRowOptions = false;
            gridNumericColumn16.Width = 50D;
            gridNumericColumn17.AllowEditing = false;
            gridNumericColumn17.AllowGrouping = false;
            gridNumericColumn17.AllowResizing = true;
            gridNumericColumn17.Format = "0";
            gridNumericColumn17.HeaderText = "Pause";
            gridNumericColumn17.ImmediateUpdateColumnFilter = true;
            gridNumericColumn17.MappingName = "Break";
            gridNumericColumn17.MinimumWidth = 50D;
            gridNumericColumn17.ShowFilterRowOptions = false;
            gridNumericColumn17.Width = 50D;
            gridNumericColumn19.AllowEditing = false;
            gridNumericColumn19.AllowGrouping = false;
            gridNumericColumn19.AllowResizing = true;
            gridNumericColumn19.Format = "0";
            gridNumericColumn19.HeaderText = "Stände";
            gridNumericColumn19.ImmediateUpdateColumnFilter = true;
            gridNumericColumn19.MappingName = "Stands";
            gridNumericColumn19.MinimumWidth = 50D;
            gridNumericColumn19.ShowFilterRowOptions = false;
            gridNumericColumn19.Width = 50D;
            gridNumericColumn21.AllowEditing = false;
            gridNumericColumn21.AllowGrouping = false;
            gridNumericColumn21.AllowResizing = true;
            gridNumericColumn21.Format = "0";
            gridNumericColumn21.HeaderText = "verwendet";
            gridNumericColumn21.ImmediateUpdateColumnFilter = true;
            gridNumericColumn21.MappingName = "UsedStands";
            gridNumericColumn21.MinimumWidth = 75D;
            gridNumericColumn21.ShowFilterRowOptions = false;
            gridNumericColumn21.Width = 75D;
            gridCheckBoxColumn2.AllowEditing = false;
            gridCheckBoxColumn2.AllowGrouping = false;
            gridCheckBoxColumn2.AllowResizing = true;
            gridCheckBoxColumn2.HeaderText = "Elekt";
            gridCheckBoxColumn2.MappingName = "Electronic";
            gridCheckBoxColumn2.MinimumWidth = 40D;
            gridCheckBoxColumn2.Width = 40D;
            this.sfDgStartplan.Columns.Add(gridTextColumn23);
            this.sfDgStartplan.Columns.Add(gridTextColumn24);
            this.sfDgStartplan.Columns.Add(gridDateTimeColumn4);
            this.sfDgStartplan.Columns.Add(gridTextColumn25);
            this.sfDgStartplan.Columns.Add(gridNumericColumn16);
            this.sfDgStartplan.Columns.Add(gridNumericColumn17);
            this.sfDgStartplan.Columns.Add(gridNumericColumn19);
            this.sfDgStartplan.Columns.Add(gridNumericColumn21);
            this.sfDgStartplan.Columns.Add(gridCheckBoxColumn2);
            gridViewDefinition1.DataGrid = this.sfDgChilds;
            gridViewDefinition1.RelationalColumn = "Childs";
            this.sfDgStartplan.DetailsViewDefinitions.Add(gridViewDefinition1);
            this.sfDgStartplan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sfDgStartplan.EditorSelectionBehavior = Syncfusion.WinForms.DataGrid.Enums.EditorSelectionBehavior.MouseHover;
            this.sfDgStartplan.FilterIconColumn = de.allalia.ChampionSeries.Modules.Configurator.view.elements.FilterIconColumns.RowHeader;
            this.sfDgStartplan.FilterRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.FixedTop;
            this.sfDgStartplan.Location = new System.Drawing.Point(0, 0);
            this.sfDgStartplan.Name = "sfDgStartplan";
            this.sfDgStartplan.NavigationMode = Syncfusion.WinForms.DataGrid.Enums.NavigationMode.Cell;
            this.sfDgStartplan.Size = new System.Drawing.Size(679, 378);
            this.sfDgStartplan.TabIndex = 7;
            this.sfDgStartplan.Text = "sfDataGrid1";
            this.sfDgStartplan.QueryCellStyle += new Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventHandler(this.Startplan_QueryCellStyle);
            this.sfDgStartplan.DrawCell += new Syncfusion.WinForms.DataGrid.Events.DrawCellEventHandler(this.StartplanList_DrawCell);
            this.sfDgStartplan.SelectionChanged += new Syncfusion.WinForms.DataGrid.Events.SelectionChangedEventHandler(this.StartplanList_SelectionChanged);
            this.sfDgStartplan.CellClick += new Syncfusion.WinForms.DataGrid.Events.CellClickEventHandler(this.StartplanList_CellClick);
            this.sfDgStartplan.CellDoubleClick += new Syncfusion.WinForms.DataGrid.Events.CellClickEventHandler(this.StartplanList_CellDoubleClick);
            // 
            // menuEdit
            // 
            this.menuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditEntry});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(131, 26);
            // 
            // menuEditEntry
            // 
            this.menuEditEntry.Name = "menuEditEntry";
            this.menuEditEntry.Size = new System.Drawing.Size(130, 22);
            this.menuEditEntry.Text = "Bearbeiten";
            this.menuEditEntry.Click += new System.EventHandler(this.MenuEdit_EditClick);
            // 
            // StartplanListPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sfDgChilds);
            this.Controls.Add(this.sfDgStartplan);
            this.Name = "StartplanListPanel";
            this.Size = new System.Drawing.Size(679, 378);
            this.Load += new System.EventHandler(this.StartplanListPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sfDgChilds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDgStartplan)).EndInit();
            this.menuEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private elements.FilterIconSfDataGrid sfDgStartplan;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDgChilds;
        private System.Windows.Forms.ContextMenuStrip menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuEditEntry;



    }
}
