/*
 * A DataGrid for single results that binds to a table's default view and colours rows. Setting
 * DataTable stores the view and binding manager, builds one "Results" style from the first table's
 * columns, hides helper columns and sizes the columns. A click on the "Ergebnis" header toggles a
 * three-key sort on the view in place of the grid's own sorting. Each column style calls
 * GetRowColor, which highlights rows sharing the current row's MNr and alternates the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.Libraries.Components.DataGrid;
using System.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput
{
	public class SingleResultDataGrid:DataGrid
	{
		
		#region Constructor
		
		public SingleResultDataGrid() : base()
		{
		}
		
		#endregion

		#region private Variablen
		
		private BindingManagerBase _bindings;
		private DataView			  _view;
		private DataTable		  _table;
		/// <summary>
		/// While false, the next header click sorts descending and sets the flag, so the first
		/// click gives the best results first.
		/// </summary>
		private	bool		  _asc_sort	= false;
		#endregion
		
		#region Properties

		public  BindingManagerBase BindingManagerBase {
			get { return _bindings; }
		}
		
		public  DataView DataView {
			get { return _view; }
		}
		
		/// <summary>
		/// Setting a table binds its default view, builds the style once, and hides MNr and
		/// equalplace (and nzQ for SYROVAN) with zero width. Missing columns are skipped by the catch.
		/// </summary>
		public  DataTable DataTable {
			get { return _table; }
			set {
					
				_table		= value;
					
				if(_table != null)
				{
					
					_view					= _table.DefaultView;
					DataSource				= _view;
					_bindings				= BindingContext[DataSource, DataMember];
						
					// The style is built only once from the first table's columns, and later
					// tables reuse it.
					if(TableStyles.Count == 0)
						SetTableStyle();
						
						
					// If one of these columns is missing, the catch also skips the hides after it.
					try{
						Utils.GetColumnStyle(TableStyles["Results"].GridColumnStyles, "MNr", false).Width = 0;
						Utils.GetColumnStyle(TableStyles["Results"].GridColumnStyles, "equalplace", false).Width = 0;
                        if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN)
						    Utils.GetColumnStyle(TableStyles["Results"].GridColumnStyles, "nzQ", false).Width = 0;

					}
					catch{}
						
					Utils.ResizeColumnsToMinWidth(this, true);
				}
			}
		}
		
		#endregion

		protected override void OnMouseDown(MouseEventArgs e) 
		{
			//
			// Click auf header
			//
			HitTestInfo hit = this.HitTest(e.X, e.Y);        
			if(hit.Type == DataGrid.HitTestType.ColumnHeader) 
			{
				int col = hit.Column;
				if(col != -1) 
				{
					// Grid column and table column indices line up because SetTableStyle adds
					// styles in table column order.
					if(_table.Columns[col].ColumnName.Equals("Ergebnis"))
					{
						if(_asc_sort)
						{
							// Klasse and equalplace break ties and flip direction together with
							// Ergebnis.
							_view.Sort = "Ergebnis ASC, Klasse DESC, equalplace DESC";

							_asc_sort = false;
						}
						else
						{
							_view.Sort = "Ergebnis DESC, Klasse ASC, equalplace ASC";

							_asc_sort = true;
						}
						// Returning here stops the base class from applying its own header sort.
						return;
						
					}
				}
			}

			base.OnMouseDown(e);
		}
		private void SetTableStyle()
		{
			delegateGetRowColor dgRowColor	= new delegateGetRowColor(this.GetRowColor);
			
			DataGridColumnStyle	cstyle;
			int					i_cstyle	= 0;
			
			DataGridTableStyle  ts			= new DataGridTableStyle();

			ts.MappingName		= "Results";
			ts.AllowSorting		= true;
            ts.ReadOnly = true;
			
			// Each column gets its position as i_cstyle, and the colour delegate is called with
			// it.
			foreach(DataColumn _column in _table.Columns)
			{
                // Only these two column names are shown as check-box columns.
                if (_column.ColumnName.CompareTo("nzQ") == 0 || _column.ColumnName.CompareTo("Weitermeld.") == 0)
				{
					cstyle		= new SuperClassBoolColumn(dgRowColor, i_cstyle);
					cstyle.MappingName		= _column.ColumnName;
					cstyle.HeaderText		= _column.ColumnName;
					
					ts.GridColumnStyles.Add(cstyle);
				}
				else
				{
					cstyle		= new SuperClassTextColumn(dgRowColor, i_cstyle);
					cstyle.MappingName		= _column.ColumnName;
					cstyle.HeaderText		= _column.ColumnName;
					
					ts.GridColumnStyles.Add(cstyle);
				}
				
				i_cstyle++;
			}
			
			TableStyles.Add(ts);
			
		}
		private Color GetRowColor(int _row_index, int _column_index)
		{
			// The current row's MNr is the key: every row with the same non-empty MNr gets the
			// team highlight.
			string index = ((DataRowView)_bindings.Current).Row["MNr"].ToString();
			
			DataRow dRow = _view[_row_index].Row;
				
			if(index.CompareTo("") != 0 && dRow["MNr"].ToString().CompareTo(index) == 0)
				return ModuleContext.Instance.ColorControl.TableTeamHighlight;
			else
			{
				// Rows without a match alternate between the desktop and back colours by view
				// index.
				if(_row_index % 2 == 0)
					return ModuleContext.Instance.ColorControl.DesktopColor; 
				else
					return ModuleContext.Instance.ColorControl.BackColor;
			}
		}
		
		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged (e);
			// Repainting makes the highlight follow the new current row.
			Refresh();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			// Selects the whole row after a click.
			if(CurrentRowIndex >= 0)
				Select(CurrentRowIndex);
		}

	}
}
