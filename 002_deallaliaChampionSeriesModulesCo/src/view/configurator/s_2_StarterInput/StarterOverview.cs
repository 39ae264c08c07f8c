/*
 * A Windows Forms control that shows two read-only Syncfusion grids on tabs: one row per
 * individual start, and one row per team. Each team row expands into a details grid listing that
 * team's starters. InitializeComponent must run first because it builds the grid columns. After
 * it, the constructor binds data from DB_Starter and DB_Teams, then sets formatters and column
 * settings that depend on the licence. FilterChanged keeps each tab title's count in step with its
 * grid.
 */
using System;

using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput
{
	public class StarterOverview : System.Windows.Forms.UserControl
	{
		public StarterOverview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Images are added in this order because the tabs use ImageIndex 0 and 1 from
			// InitializeComponent.
			ilTabImages.Images.Add( Properties.Resources.vista_person );
			ilTabImages.Images.Add( Properties.Resources.vista_people );
			BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			ForeColor = ModuleContext.Instance.ColorControl.FontColor;

			StarterFormatter formatter = new StarterFormatter();
            TeamFormatter teamFormatter = new TeamFormatter(); 
            csSfDgStarter.DataSource = DB_Starter.GetAllStarts();
			// This direct call, with null event args, writes the first count into the tab title.
			// FilterChanged never reads its args.
			FilterChanged( csSfDgStarter, null );
			csSfDgStarter.Columns["preresult"].FormatProvider = formatter;
			csSfDgStarter.Columns["result"].FormatProvider = formatter;
			csSfDgStarter.Columns["forwardTo"].FilterRowEditorType = "TextBox";
			csSfDgStarter.Columns["forwardTo"].FilterPredicates.Add( new FilterPredicate() { FilterType = FilterType.Contains, FilterBehavior = FilterBehavior.StringTyped, FilterMode = ColumnFilter.DisplayText } );
			// The column is shown only when the licence's Association equals "RSB".
			csSfDgStarter.Columns["renounce"].Visible = LicenceHost.CurrentLicence.Association == "RSB";
			csSfDgStarter.Columns["renounce"].FilterRowEditorType = "TextBox";
			csSfDgStarter.Columns["renounce"].FilterPredicates.Add( new FilterPredicate() { FilterType = FilterType.Contains, FilterBehavior = FilterBehavior.StringTyped, FilterMode = ColumnFilter.DisplayText } );

			// One StarterFormatter instance serves as the format provider for both result columns
			// and also handles styling and filter events.
			csSfDgStarter.QueryCellStyle += formatter.HandleQueryCellStyle;
			csSfDgStarter.FilterChanging += formatter.HandleFilterChanging;
						
			csSfDgTeams.DataSource = DB_Teams.GetAllTeams( true );
			FilterChanged( csSfDgTeams, null );
			csSfDgTeams.Columns["TotalResult"].FormatProvider = teamFormatter;
			// These override the designer values for the details grid.
			csSfDgTeamStarter.AlternateBackgroudColor = false;
			csSfDgTeamStarter.FilterRowPosition = RowPosition.None;
			csSfDgTeamStarter.Columns["SID"].FormatProvider = formatter;

			csSfDgStarter.Columns["WKP"].HeaderText = LicenceHost.CurrentLicence.IsSYROVAN ? "Mitgliedsnr" : "WKP";
			csSfDgTeamStarter.Columns["WKPNr"].HeaderText = LicenceHost.CurrentLicence.IsSYROVAN ? "Mitgliedsnr" : "WKP";

		}
		
		private void FilterChanged( object sender, FilterChangedEventArgs e )
		{
			if( sender == csSfDgStarter )
			{
                // For example, a RowCount of 12 gives the title "Einzelübersicht [10]".
                singleTab.Text = string.Format( "Einzelübersicht [{0}]", csSfDgStarter.RowCount - 2 );
				return;
			}

			if( sender == csSfDgTeams )
			{
                // Integer division truncates, so a RowCount of 13 gives (13 - 2) / 2 = 5.
                teamTab.Text = string.Format( "Mannschaftsübersicht [{0}]", ( csSfDgTeams.RowCount - 2 ) / 2 );
			}
		}

		#region Code generated from the Windows.Forms designer
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.singleTab = new System.Windows.Forms.TabPage();
            this.csSfDgStarter = new CsSfDataGrid();
            this.teamTab = new System.Windows.Forms.TabPage();

            this.csSfDgTeams = new CsSfDataGrid();
            this.csSfDgTeamStarter = new CsSfDataGrid();
            this.ilTabImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgTeamStarter)).BeginInit();
            this.tabControl.SuspendLayout();
            this.singleTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgStarter)).BeginInit();
            this.teamTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgTeams)).BeginInit();
            this.SuspendLayout();

            // 
            // csSfDgTeamStarter
            // 
            GridTextColumn textColumn1 = new GridTextColumn();
            GridNumericColumn numericColumn1 = new GridNumericColumn();
            GridTextColumn textColumn2 = new GridTextColumn();
            GridTextColumn textColumn3 = new GridTextColumn();
            GridTextColumn textColumn4 = new GridTextColumn();
            GridViewDefinition gridViewDefinition1 = new GridViewDefinition();
            this.csSfDgTeamStarter.AccessibleName = "Table";

            this.csSfDgTeamStarter.AutoGenerateColumns = false;
            this.csSfDgTeamStarter.AllowEditing = false;
            this.csSfDgTeamStarter.AllowGrouping = false;
            this.csSfDgTeamStarter.AllowResizingColumns = true;
            this.csSfDgTeamStarter.AllowSorting = false;
            this.csSfDgTeamStarter.AlternateBackgroudColor = true;
            this.csSfDgTeamStarter.AllowTriStateSorting = true;

            // 
            // Contest.Code
            // 
            textColumn1.AllowEditing = false;
            textColumn1.AllowGrouping = false;
            textColumn1.AllowResizing = true;
            textColumn1.AllowSorting = false;
            textColumn1.HeaderText = "RegelNr";
            textColumn1.MappingName = "Contest.Code";
            textColumn1.MinimumWidth = 90D;
            textColumn1.ShowFilterRowOptions = false;
            textColumn1.Width = 90D;
            // 
            // StartNr
            // 
            numericColumn1.AllowEditing = false;
            numericColumn1.AllowGrouping = false;
            numericColumn1.AllowResizing = true;
            numericColumn1.AllowSorting = false;
            numericColumn1.Format = "0";
            numericColumn1.HeaderText = "StartNr";
            numericColumn1.MappingName = "SID";
            numericColumn1.MinimumWidth = 80D;
            numericColumn1.ShowFilterRowOptions = false;
            numericColumn1.Width = 80D;
            // 
            // WKP
            // 
            textColumn2.AllowEditing = false;
            textColumn2.AllowGrouping = false;
            textColumn2.AllowResizing = true;
            textColumn2.AllowSorting = false;
            textColumn2.HeaderText = "WKP";
            textColumn2.MappingName = "WKPNr";
            textColumn2.MinimumWidth = 120D;
            textColumn2.ShowFilterRowOptions = false;
            textColumn2.Width = 120D;
            // 
            // Name
            // 
            textColumn3.AllowEditing = false;
            textColumn3.AllowGrouping = false;
            textColumn3.AllowResizing = true;
            textColumn3.AllowSorting = false;
            textColumn3.HeaderText = "Name";
            textColumn3.MappingName = "Lastname";
            textColumn3.MinimumWidth = 120D;
            textColumn3.ShowFilterRowOptions = false;
            textColumn3.Width = 120D;
            // 
            // Vorname
            // 
            textColumn4.AllowEditing = false;
            textColumn4.AllowGrouping = false;
            textColumn4.AllowResizing = true;
            textColumn4.AllowSorting = false;
            textColumn4.HeaderText = "Vorname";
            textColumn4.MappingName = "Firstname";
            textColumn4.MinimumWidth = 120D;
            textColumn4.ShowFilterRowOptions = false;
            textColumn4.Width = 120D;

            // csSfDgTeamStarter GridColumn
            this.csSfDgTeamStarter.Columns.Add( textColumn1 );
            this.csSfDgTeamStarter.Columns.Add( numericColumn1 );
            this.csSfDgTeamStarter.Columns.Add( textColumn2 );
            this.csSfDgTeamStarter.Columns.Add( textColumn3 );
            this.csSfDgTeamStarter.Columns.Add( textColumn4 );            

            this.csSfDgTeamStarter.EditMode = EditMode.SingleClick;
            this.csSfDgTeamStarter.FilterRowPosition = RowPosition.Bottom;
            this.csSfDgTeamStarter.Location = new System.Drawing.Point( 15, 42 );
            this.csSfDgTeamStarter.Name = "csSfDgTeamStarter";
            this.csSfDgTeamStarter.NavigationMode = NavigationMode.Row;
            this.csSfDgTeamStarter.RowHeight = 22;
            this.csSfDgTeamStarter.Size = new System.Drawing.Size( 547, 315 );
            this.csSfDgTeamStarter.TabIndex = 3;
            this.csSfDgTeamStarter.Text = "csSfDgTeamStarter1";
            this.csSfDgTeamStarter.Visible = false;
            
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add( this.singleTab );
            this.tabControl.Controls.Add( this.teamTab );
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.ilTabImages;
            this.tabControl.Location = new System.Drawing.Point( 0, 0 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size( 742, 522 );
            this.tabControl.TabIndex = 1;
            // 
            // singleTab
            // 
            this.singleTab.BackColor = System.Drawing.Color.White;
            this.singleTab.Controls.Add( this.csSfDgStarter );
            this.singleTab.ImageIndex = 0;
            this.singleTab.Location = new System.Drawing.Point( 4, 23 );
            this.singleTab.Name = "singleTab";
            this.singleTab.Size = new System.Drawing.Size( 734, 495 );
            this.singleTab.TabIndex = 0;
            this.singleTab.Text = "Einzelübersicht";

            // 
            // csSfDgStarter
            // 
            GridTextColumn GridTextColumn1 = new GridTextColumn();
            GridNumericColumn GridNumericColumn1 = new GridNumericColumn();
            GridTextColumn GridTextColumn2 = new GridTextColumn();
            GridTextColumn GridTextColumn3 = new GridTextColumn();
            GridTextColumn GridTextColumn4 = new GridTextColumn();
            GridTextColumn GridTextColumn5 = new GridTextColumn();
            GridNumericColumn GridNumericColumn2 = new GridNumericColumn();
            GridTextColumn textColumn = new GridTextColumn();
            GridCheckBoxColumn checkBoxColumn = new GridCheckBoxColumn();
            GridNumericColumn numericColumn2 = new GridNumericColumn();
            GridNumericColumn GridNumericColumn3 = new GridNumericColumn();
            GridTextColumn textColumn6 = new GridTextColumn();
            GridTextColumn textColumn7 = new GridTextColumn();
            this.csSfDgStarter.AccessibleName = "Table";

            this.csSfDgStarter.AutoGenerateColumns = false;
            this.csSfDgStarter.AllowEditing = false;

            this.csSfDgStarter.AllowGrouping = false;
            this.csSfDgStarter.AllowResizingColumns = true;
            this.csSfDgStarter.AllowTriStateSorting = true;
            this.csSfDgStarter.AlternateBackgroudColor = true;
            // 
            // Wettkampf
            // 
            GridTextColumn1.AllowEditing = false;
            GridTextColumn1.AllowFiltering = true;
            GridTextColumn1.AllowGrouping = false;
            GridTextColumn1.AllowResizing = true;
            GridTextColumn1.HeaderText = "RegelNr";
            GridTextColumn1.MappingName = "Wettkampf";
            // 
            // StartNr
            // 
            GridNumericColumn1.AllowEditing = false;
            GridNumericColumn1.AllowFiltering = true;
            GridNumericColumn1.AllowGrouping = false;
            GridNumericColumn1.AllowResizing = true;
            GridNumericColumn1.Format = "0";
            GridNumericColumn1.HeaderText = "StartNr";
            GridNumericColumn1.MappingName = "StartNr";
            // 
            // WKP
            // 
            GridTextColumn2.AllowEditing = false;
            GridTextColumn2.AllowFiltering = true;
            GridTextColumn2.AllowGrouping = false;
            GridTextColumn2.AllowResizing = true;
            GridTextColumn2.HeaderText = "WKP";
            GridTextColumn2.MappingName = "WKP";
            // 
            // Name
            // 
            GridTextColumn3.AllowEditing = false;
            GridTextColumn3.AllowFiltering = true;
            GridTextColumn3.AllowGrouping = false;
            GridTextColumn3.AllowResizing = true;
            GridTextColumn3.HeaderText = "Name";
            GridTextColumn3.MappingName = "Name";
            // 
            // Vorname
            // 
            GridTextColumn4.AllowEditing = false;
            GridTextColumn4.AllowFiltering = true;
            GridTextColumn4.AllowGrouping = false;
            GridTextColumn4.AllowResizing = true;
            GridTextColumn4.HeaderText = "Vorname";
            GridTextColumn4.MappingName = "Firstname";
            // 
            // AK
            // 
            GridTextColumn5.AllowEditing = false;
            GridTextColumn5.AllowFiltering = true;
            GridTextColumn5.AllowGrouping = false;
            GridTextColumn5.AllowResizing = true;
            GridTextColumn5.HeaderText = "AK";
            GridTextColumn5.MappingName = "AK";
            // 
            // VID
            // 
            GridNumericColumn2.AllowEditing = false;
            GridNumericColumn2.AllowFiltering = true;
            GridNumericColumn2.AllowGrouping = false;
            GridNumericColumn2.AllowResizing = true;
            GridNumericColumn2.Format = "0";
            GridNumericColumn2.HeaderText = "VereinsNr";
            GridNumericColumn2.MappingName = "VID";
            // 
            // Verein
            // 
            textColumn.AllowEditing = false;
            textColumn.AllowFiltering = true;
            textColumn.AllowGrouping = false;
            textColumn.AllowResizing = true;
            textColumn.HeaderText = "Verein";
            textColumn.MappingName = "Verein";
            // 
            // NZQ
            // 
            checkBoxColumn.AllowEditing = false;
            checkBoxColumn.AllowGrouping = false;
            checkBoxColumn.AllowResizing = true;
            checkBoxColumn.HeaderText = "NZQ";
            checkBoxColumn.MappingName = "nzq";
            // 
            // PreResult
            // 
            numericColumn2.AllowEditing = false;
            numericColumn2.AllowGrouping = false;
            numericColumn2.AllowResizing = true;
            numericColumn2.Format = "0.0";
            numericColumn2.HeaderText = "Vorergebnis";
            numericColumn2.MappingName = "preresult";
            // 
            // Result
            // 
            GridNumericColumn3.AllowEditing = false;
            GridNumericColumn3.AllowGrouping = false;
            GridNumericColumn3.AllowResizing = true;
            GridNumericColumn3.Format = "0.0";
            GridNumericColumn3.HeaderText = "Ergebnis";
            GridNumericColumn3.MappingName = "result";
            // 
            // ForwardTo
            // 
            textColumn6.AllowEditing = false;
            textColumn6.AllowGrouping = false;
            textColumn6.AllowResizing = true;
            textColumn6.CellStyle.HorizontalAlignment = HorizontalAlignment.Center;
            textColumn6.HeaderText = "Weiterm.";
            textColumn6.MappingName = "forwardTo";
            // 
            // Renounce
            // 
            textColumn7.AllowEditing = false;
            textColumn7.AllowGrouping = false;
            textColumn7.AllowResizing = true;
            textColumn7.CellStyle.HorizontalAlignment = HorizontalAlignment.Center;
            textColumn7.HeaderText = "Verzicht";
            textColumn7.MappingName = "renounce";

            // csSfDgStarter GridColumn
            this.csSfDgStarter.Columns.Add( GridTextColumn1 );
            this.csSfDgStarter.Columns.Add( GridNumericColumn1 );
            this.csSfDgStarter.Columns.Add( GridTextColumn2 );
            this.csSfDgStarter.Columns.Add( GridTextColumn3 );
            this.csSfDgStarter.Columns.Add( GridTextColumn4 );
            this.csSfDgStarter.Columns.Add( GridTextColumn5 );
            this.csSfDgStarter.Columns.Add( GridNumericColumn2 );
            this.csSfDgStarter.Columns.Add( textColumn );
            this.csSfDgStarter.Columns.Add( checkBoxColumn );
            this.csSfDgStarter.Columns.Add( numericColumn2 );
            this.csSfDgStarter.Columns.Add( GridNumericColumn3 );
            this.csSfDgStarter.Columns.Add( textColumn6 );
            this.csSfDgStarter.Columns.Add( textColumn7 );
            
            this.csSfDgStarter.AutoSizeColumnsMode = AutoSizeColumnsMode.AllCells;
            this.csSfDgStarter.Dock = DockStyle.Fill;
            this.csSfDgStarter.EditMode = EditMode.SingleClick;
            this.csSfDgStarter.FilterRowPosition = RowPosition.Bottom;
            this.csSfDgStarter.Location = new System.Drawing.Point( 0, 0 );
            this.csSfDgStarter.Name = "csSfDgStarter";
            this.csSfDgStarter.NavigationMode = NavigationMode.Row;
            this.csSfDgStarter.RowHeight = 22;
            this.csSfDgStarter.Size = new System.Drawing.Size( 734, 495 );
            this.csSfDgStarter.TabIndex = 1;
            this.csSfDgStarter.Text = "csSfDgStarter1";
            this.csSfDgStarter.FilterChanged += new FilterChangedEventHandler( this.FilterChanged );

            // 
            // teamTab
            // 
            this.teamTab.BackColor = System.Drawing.Color.White;
            this.teamTab.Controls.Add( this.csSfDgTeamStarter );
            this.teamTab.Controls.Add( this.csSfDgTeams );
            this.teamTab.ImageIndex = 1;
            this.teamTab.Location = new System.Drawing.Point( 4, 23 );
            this.teamTab.Name = "teamTab";
            this.teamTab.Size = new System.Drawing.Size( 734, 495 );
            this.teamTab.TabIndex = 2;
            this.teamTab.Text = "Mannschaftsübersicht";

            // 
            // csSfDgTeams
            // 
            GridTextColumn textColumn9 = new GridTextColumn();
            GridNumericColumn numericColumn5 = new GridNumericColumn();
            GridTextColumn textColumn10 = new GridTextColumn();
            GridNumericColumn numericColumn6 = new GridNumericColumn();
            GridCheckBoxColumn checkBoxColumn2 = new GridCheckBoxColumn();
            GridNumericColumn numericColumn7 = new GridNumericColumn();
            this.csSfDgTeams.AccessibleName = "Table";

            this.csSfDgTeams.AutoGenerateColumns = false;
            this.csSfDgTeams.AllowEditing = false;

            this.csSfDgTeams.AllowGrouping = false;
            this.csSfDgTeams.AllowResizingColumns = true;
            this.csSfDgTeams.AllowTriStateSorting = true;
            this.csSfDgTeams.AlternateBackgroudColor = true;
            // 
            // Contest.Code
            // 
            textColumn9.AllowEditing = false;
            textColumn9.AllowFiltering = true;
            textColumn9.AllowGrouping = false;
            textColumn9.AllowResizing = true;
            textColumn9.HeaderText = "RegelNr";
            textColumn9.MappingName = "Contest.Code";
            textColumn9.MinimumWidth = 100D;
            textColumn9.Width = 100D;
            // 
            // TID
            // 
            numericColumn5.AllowEditing = false;
            numericColumn5.AllowFiltering = true;
            numericColumn5.AllowGrouping = false;
            numericColumn5.AllowResizing = true;
            numericColumn5.Format = "0";
            numericColumn5.HeaderText = "MNr";
            numericColumn5.MappingName = "TID";
            numericColumn5.MinimumWidth = 95D;
            numericColumn5.Width = 95D;
            // 
            // Verein
            // 
            textColumn10.AllowEditing = false;
            textColumn10.AllowFiltering = true;
            textColumn10.AllowGrouping = false;
            textColumn10.AllowResizing = true;
            textColumn10.HeaderText = "Verein";
            textColumn10.MappingName = "Club.Label";
            textColumn10.MinimumWidth = 200D;
            textColumn10.Width = 200D;
            // 
            // TeamNo
            // 
            numericColumn6.AllowEditing = false;
            numericColumn6.AllowGrouping = false;
            numericColumn6.AllowResizing = true;
            numericColumn6.CellStyle.HorizontalAlignment = HorizontalAlignment.Center;
            numericColumn6.Format = "0";
            numericColumn6.HeaderText = "Num";
            numericColumn6.MappingName = "TeamNo";
            numericColumn6.MinimumWidth = 90D;
            numericColumn6.Width = 90D;
            // 
            // NZQ
            // 
            checkBoxColumn2.AllowEditing = false;
            checkBoxColumn2.AllowGrouping = false;
            checkBoxColumn2.AllowResizing = true;
            checkBoxColumn2.HeaderText = "NZQ";
            checkBoxColumn2.MappingName = "IsNZQ";
            checkBoxColumn2.MinimumWidth = 90D;
            checkBoxColumn2.Width = 90D;
            // 
            // TotalRes
            // 
            numericColumn7.AllowEditing = false;
            numericColumn7.AllowGrouping = false;
            numericColumn7.AllowResizing = true;
            numericColumn7.Format = "0,0";
            numericColumn7.HeaderText = "Ergebnis";
            numericColumn7.MappingName = "TotalResult";
            numericColumn7.MinimumWidth = 90D;
            numericColumn7.Width = 90D;
            // 
            // Starter details
            // 
            gridViewDefinition1.DataGrid = this.csSfDgTeamStarter;
            gridViewDefinition1.RelationalColumn = "Starter";

            // csSfDgTeams GridColumn
            this.csSfDgTeams.Columns.Add( textColumn9 );
            this.csSfDgTeams.Columns.Add( numericColumn5 );
            this.csSfDgTeams.Columns.Add( textColumn10 );
            this.csSfDgTeams.Columns.Add( numericColumn6 );
            this.csSfDgTeams.Columns.Add( checkBoxColumn2 );
            this.csSfDgTeams.Columns.Add( numericColumn7 );

            // csSfDgTeams GridViewDefinition
            this.csSfDgTeams.DetailsViewDefinitions.Add( gridViewDefinition1 );

            this.csSfDgTeams.Dock = DockStyle.Fill;
            this.csSfDgTeams.EditMode = EditMode.SingleClick;
            this.csSfDgTeams.FilterRowPosition = RowPosition.Bottom;
            this.csSfDgTeams.Location = new System.Drawing.Point( 0, 0 );
            this.csSfDgTeams.Name = "csSfDgTeams";
            this.csSfDgTeams.NavigationMode = NavigationMode.Row;
            this.csSfDgTeams.RowHeight = 22;
            this.csSfDgTeams.Size = new System.Drawing.Size( 734, 495 );
            this.csSfDgTeams.TabIndex = 2;
            this.csSfDgTeams.Text = "csSfDgTeams1";
            this.csSfDgTeams.FilterChanged += new FilterChangedEventHandler( this.FilterChanged );

            // 
            // ilTabImages
            // 
            this.ilTabImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilTabImages.ImageSize = new System.Drawing.Size( 16, 16 );
            this.ilTabImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // StarterOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
            this.Controls.Add( this.tabControl );
            this.Name = "StarterOverview";
            this.Size = new System.Drawing.Size( 742, 522 );
            ( ( System.ComponentModel.ISupportInitialize )( this.csSfDgTeamStarter ) ).EndInit();
            this.tabControl.ResumeLayout( false );
            this.singleTab.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.csSfDgStarter ) ).EndInit();
            this.teamTab.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.csSfDgTeams ) ).EndInit();
            this.ResumeLayout( false );
        }      
		#endregion

		private TabControl tabControl;
		private TabPage singleTab;
		private TabPage teamTab;
		private CsSfDataGrid csSfDgStarter;
		private CsSfDataGrid csSfDgTeams;
		/// <summary>
		/// This grid is hidden in the designer and is used only as the details-view template of
		/// csSfDgTeams, through the "Starter" relational column.
		/// </summary>
		private CsSfDataGrid csSfDgTeamStarter;
		private System.Windows.Forms.ImageList ilTabImages;
	}
}
