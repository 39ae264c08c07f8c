/*
 * Shows entry fees per discipline in the left grid and, for the selected discipline, differing
 * fees per class in the right grid, both bound to DataTables from DB_Entryfees. Preload fills the
 * discipline grid and records its keys in currentDisciplines; DiszChanged compares incoming
 * contest ids against that list and sets _planRefresh, which makes the next Init run Preload again
 * before it reselects a discipline and class. Selecting or editing a discipline row copies that
 * discipline's fees into the class fee columns' NullValue, so empty class cells display the
 * inherited fee. Fees are stored through DB_Entryfees.save when a grid or the panel loses focus,
 * in DoSave and after the apply-to-all button, and DB_Entryfees.clear runs when the panel is
 * disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.IO.err;
using static de.allalia.Libraries.IO.Log;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_5_StartMoney{
	/// <summary>
	/// Panel for the entry fees of disciplines and classes.
	/// </summary>
	public partial class EntryfeesPanel:UserControl,PanelDescriptor, PropertyListener	{

		public EntryfeesPanel(){
			InitializeComponent();

			// DB_Entryfees is cleared when this panel is disposed, so the panel and that data go
			// away together.
			Disposed += new System.EventHandler(NewStartmoneyPanel_Disposed);

			this.currentDisciplines = new List<string>();

			// The restore setting is read only once here; later changes arrive through
			// propertyChanged, because the panel registers itself as a listener on the next line.
			this.restore_discipline = DB_Settings.getBoolean(PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST, PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
			CSProperties.AddListener(this);


			// Style
			this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			// The colour scheme from ModuleContext replaces the designer colours; alternating rows
			// use BackColor and normal rows use DesktopColor.
			this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			this.lTopDiscipline.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
			this.lTopDiscipline.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
			this.lTopClasses.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
			this.lTopClasses.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
			this.pAllEntryfees.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
			this.pAllEntryfees.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvDisciplines.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvDisciplines.GridColor = ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgvDisciplines.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			this.dgvDisciplines.DefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvDisciplines.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.dgvClasses.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvClasses.GridColor = ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgvClasses.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			this.dgvClasses.DefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvClasses.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		}

		private void NewStartmoneyPanel_Disposed(object sender, System.EventArgs e){
			DB_Entryfees.clear();
		}

		/// <summary>
		/// Saves all Entryfees
		/// </summary>
		/// <param name="exit_type">Exit type by wizard</param>
		/// <returns>Error object containng error messages</returns>
		public de.allalia.Libraries.IO.err.ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit){
			Cursor.Current = Cursors.WaitCursor;
			ArrayList arrMsg = new ArrayList();
			// A failing save is caught and turned into a single message in the returned
			// ErrorObject; on success null is returned and lock_save becomes true for every exit
			// type except NONE.
			try{
				DB_Entryfees.save();
				this.lock_save = (exit_type != PublicConstants.ExitType.NONE);
			}catch (Exception y){
				arrMsg.Add("Beim Speichern der Startgelder ist ein Systemfehler aufgetreten!");
				Log.Err.WriteLine("Startmoney.doSave():" , y.Message);
			}
			Cursor.Current = Cursors.Default;
			if(arrMsg.Count>0)
				return new ErrorObject(){Source = "Startgelder", ErrorMessages = arrMsg};
			else return null;
		}

		public void PlanRefresh(){
		}

		/// <summary>
		/// Initializes the panel and restores the selected discipline
		/// </summary>
		public void Init(){
			// The tooltip is only set on the first Init, because later calls find it already
			// present.
			if(string.IsNullOrEmpty(toolTip.GetToolTip(btAllCommit))){
				toolTip.SetToolTip(this.btAllCommit, "Startgelder für alle Disziplinen und Klassen festlegen");
			}

			// _planRefresh is set by DiszChanged; Preload rebuilds the discipline grid before
			// selection is restored, and the flag is then cleared.
			if(this._planRefresh){
				this.Preload();
				this._planRefresh = false;
			}

			string disc = null;
			// The key to restore comes from Configurator.CurrentItem when restoring is enabled;
			// otherwise, or if that is empty, it comes from the selected row, or else from the
			// first row.
			if(this.restore_discipline) disc = ChampionshipControl.Configurator.CurrentItem;
			if(string.IsNullOrEmpty(disc)){
				if(dgvDisciplines.SelectedRows.Count>0) disc = dgvDisciplines.SelectedRows[0].Cells[0].Value.ToString();
				else if(dgvDisciplines.Rows.Count>0) disc = dgvDisciplines.Rows[0].Cells[0].Value.ToString();
			}

			if(!string.IsNullOrEmpty(disc)){
				// Restore discipline

				// If discipline contains wettkampfgruppe, split it
				string disc_without_klasse = null;                
				// The first four characters select the discipline, and a seven-character key also
				// carries a two-digit category at positions 5 and 6. For example, "1.10.10" gives
				// the discipline "1.10" and category 10; the character at index 4 is skipped.
				if(disc.Length<=4) disc_without_klasse = disc;
				else disc_without_klasse = disc.Substring(0, 4);

				int kategorie = -1;
				// int.Parse throws if those two characters are not digits.
				if(disc.Length==7) kategorie = int.Parse(disc.Substring(5, 2));

				// First search discipline, then categorie
				foreach(DataGridViewRow row in dgvDisciplines.Rows){
					string tmpDisc = row.Cells[0].Value.ToString();
					// The first row whose key starts with the four characters is selected and
					// scrolled to the top, and its full key is used to load the classes.
					if(tmpDisc.StartsWith(disc_without_klasse)){
						foreach(DataGridViewRow r in dgvDisciplines.SelectedRows)
							r.Selected = false;
						row.Selected = true;
						// Set top visible row
						dgvDisciplines.CurrentCell = row.Cells[0];
						dgvDisciplines.FirstDisplayedScrollingRowIndex = row.Index;
						
						// Load classes
						LoadDiscipline(tmpDisc);
						break;
					}
				}

				// Search kategorie
				if(kategorie>0){
					// The class search only runs when a category above zero was parsed; Cells[2]
					// is the category column and is unboxed as int.
					foreach(DataGridViewRow row in dgvClasses.Rows){
						if((int) row.Cells[2].Value==kategorie){
							foreach(DataGridViewRow r in dgvClasses.SelectedRows)
								r.Selected = false;
							row.Selected = true;
							// Set top visible row
							dgvClasses.CurrentCell = row.Cells[1];
							dgvClasses.FirstDisplayedScrollingRowIndex = row.Index;
							break;
						}
					}
				}
			}			
		}

		public string GetHelpURL(){
			return "st7.csht";
		}

		/// <summary>
		/// inform if the model of Contest has changed
		/// </summary>
		/// <param name="visitedWK"></param>
		public void DiszChanged(ArrayList visitedWK){
			// The method returns on the first contest id that is either not in currentDisciplines
			// or whose discipline DB_Disciplines no longer finds; either case flags a reload for
			// the next Init.
			foreach(string cid in visitedWK){
				if(!currentDisciplines.Contains(cid)){
					// New Discipline! Preload again
					this._planRefresh = true;
					return;
				}else if(DB_Disciplines.GetDiscipline(cid)==null){//wurde disziplin gelöscht?
					// Deleted Discipline! Preload again
					this._planRefresh = true;
					return;
				}
			}
		}

		/// <summary>
		/// Test if panel is preloaded
		/// </summary>
		/// <returns></returns>
		public bool IsPreloaded(){
			return _preloaded;
		}

		/// <summary>
		/// Preload entrees
		/// </summary>
		public void Preload(){

			//---- Monitoring
			de.allalia.ChampionSeries.Modules.Configurator.view.monitoring.Monitor monitor = new de.allalia.ChampionSeries.Modules.Configurator.view.monitoring.Monitor();
			// The five steps match the five PerformStep calls below.
			monitor.init("Startgelder werden geladen...", 5, ModuleContext.Instance.Host.Form);
			monitor.Show();
			monitor.Refresh();
			//----

			DataTable dt = DB_Entryfees.getDisiplinesEntryfees();
			dgvDisciplines.DataSource = dt;

			monitor.PerformStep();

			this.currentDisciplines.Clear();
			// currentDisciplines is rebuilt from column 0 of the fresh table, so that DiszChanged
			// compares against what the grid actually shows.
			foreach(DataRow row in dt.Rows){
				string disc = row[0].ToString();
				this.currentDisciplines.Add(disc);
			}
			monitor.PerformStep();

			if(dgvDisciplines.Rows.Count>0) dgvDisciplines.Rows[0].Selected = true;

			monitor.PerformStep();

			// Modifiy output
			dgvDisciplines.Columns[0].ReadOnly = true;
			// Columns 0 and 1, the key and the name, cannot be edited; columns 2 and 3 hold single
			// and team fees, shown right-aligned with two decimals, and "0,00" is displayed for
			// null.
			dgvDisciplines.Columns[1].ReadOnly = true;
			dgvDisciplines.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgvDisciplines.Columns[2].DefaultCellStyle.NullValue = "0,00";
			dgvDisciplines.Columns[2].DefaultCellStyle.Format = "#####0.00";
			
			dgvDisciplines.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgvDisciplines.Columns[3].DefaultCellStyle.NullValue = "0,00";
			dgvDisciplines.Columns[3].DefaultCellStyle.Format = "#####0.00";

			monitor.PerformStep();

			// The splitter is autosized and then narrowed by 115 pixels only on the first preload,
			// so later reloads keep the position the user chose.
			if(!this._preloaded){
				// Autosize splitter container first time
				autosizeSplitter();
				this._split_container.SplitterDistance -= 115;
			}

			monitor.PerformStep();
			
			monitor.Finish();

			this._preloaded = true;
		}
		public void SetFocus(){
			this.dgvDisciplines.Focus();
		}

		private void SelectDiscipline(object sender){
			// Load classes from selected row in discipline table
			if(sender == this.dgvDisciplines && this.dgvDisciplines.SelectedRows.Count>0){
				string sDiscipline = this.dgvDisciplines.SelectedRows[0].Cells[0].Value.ToString();
				this.LoadDiscipline(sDiscipline);
			}

			// The current item is stored only once the panel is preloaded and restoring is
			// enabled. A class row stores the contest id that ContestControl builds from its
			// hidden WID; a discipline row stores its key.
			if(this.restore_discipline && this._preloaded){
				if(sender == this.dgvClasses && this.dgvClasses.SelectedRows.Count>0){
					string wid = ContestControl.createContestFromWID((int) dgvClasses.SelectedRows[0].Cells[INDEX_CLASSES_WID].Value);
					ChampionshipControl.Configurator.CurrentItem = wid;
				} else if(sender == this.dgvDisciplines && this.dgvDisciplines.SelectedRows.Count>0){
					// Select discipline
					string discipline = this.dgvDisciplines.SelectedRows[0].Cells[INDEX_DISCIPLINE_CONTEST].Value.ToString();
					ChampionshipControl.Configurator.CurrentItem = discipline;
				}
			}
		}
		private void dgvDisciplines_MouseClick(object sender, MouseEventArgs e){
			this.SelectDiscipline(sender);
		}
		private void dgvDisciplines_KeyUp(object sender, KeyEventArgs e){
			this.SelectDiscipline(sender);
		}

		/// <summary>
		/// Is fired if a discipline row is entered
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvDisciplines_RowEnter(object sender, DataGridViewCellEventArgs e){			
			string sDiscipline = dgvDisciplines.Rows[e.RowIndex].Cells[0].Value.ToString();
		}
		private void LoadDiscipline(string sDiscipline){
			// The method needs a selected discipline row. sDiscipline sets the title and the
			// query, while the fee placeholders come from the selected row.
			if(dgvDisciplines.SelectedRows.Count>0){
				int row = dgvDisciplines.SelectedRows[0].Index;
				int rowPrevious = row;

				// Discipline selected?
				if(row>=0 && rowPrevious<dgvDisciplines.Rows.Count){
					lTopClasses.Text = "Abweichende Startgelder für " + sDiscipline;
					dgvClasses.DataSource = DB_Entryfees.getClassesEntryfeesByDiscipline(sDiscipline);

					// Format output
					dgvClasses.Columns[0].Visible = false;
					// Column 0 (the WID) is hidden, and the id columns 1 and 2 are read-only, so
					// only the two fee columns 3 and 4 can be edited.
					dgvClasses.Columns[0].ReadOnly = true;
					dgvClasses.Columns[1].ReadOnly = true;
					dgvClasses.Columns[2].ReadOnly = true;
					dgvClasses.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dgvClasses.Columns[3].DefaultCellStyle.Format = "#####0.00";
					dgvClasses.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dgvClasses.Columns[4].DefaultCellStyle.Format = "#####0.00";
				
					// After rebinding, the class fee columns show the discipline's fees wherever a
					// class has no fee of its own.
					setNullValues(dgvDisciplines.SelectedRows[0].Index);
				}
			}
		}

		private void dgvDisciplines_CellEndEdit(object sender, DataGridViewCellEventArgs e){
			// Only edits to the two fee columns refresh the class grid's placeholders, so a
			// changed discipline fee shows at once in the class cells that inherit it.
			if(e.ColumnIndex==INDEX_DISCIPLINE_EF_SINGLE || e.ColumnIndex==INDEX_DISCIPLINE_EF_TEAM){
				setNullValues(e.RowIndex);
			}
		}
		private void setNullValues(int row){
			// Set null values
			object val;
			// The value is re-parsed from its text and formatted with "#####0.00", so 12.5 is
			// displayed as 12.50 with the culture's decimal separator; null or DBNull falls back
			// to the literal "0,00".
			val = dgvDisciplines.Rows[row].Cells[INDEX_DISCIPLINE_EF_SINGLE].Value;
			if(val != DBNull.Value && val != null){
				val = Double.Parse(val.ToString());
				this.dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].DefaultCellStyle.NullValue =
                    ((double)val).ToString("#####0.00");
			}else{
				dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].DefaultCellStyle.NullValue = "0,00";
			}
			val = dgvDisciplines.Rows[row].Cells[INDEX_DISCIPLINE_EF_TEAM].Value;
			if(val != DBNull.Value && val != null){
				val = Double.Parse(val.ToString());
				dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].DefaultCellStyle.NullValue =
                    ((double)val).ToString("#####0.00");
			}else{
				dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].DefaultCellStyle.NullValue = "0,00";
			}
		}

		/// <summary>
		/// Autosize splitter container
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _split_container_DoubleClick(object sender, System.EventArgs e){
			this.autosizeSplitter();
		}
		private void autosizeSplitter(){
			// The width is the row header plus each column width plus 2, plus 20 in total. For
			// example, a 41-pixel header and four 100-pixel columns give 41 + 4*102 + 20 = 469.
			int width = dgvDisciplines.RowHeadersWidth;
			foreach(DataGridViewColumn col in dgvDisciplines.Columns){
				width += col.Width;
				width += 2;
			}
			width += 20;
			this._split_container.SplitterDistance = width;
		}

		private void handle_DataError(object sender, DataGridViewDataErrorEventArgs e){
			// The user sees the parse error, and setting Cancel stops the grid from raising the
			// exception further.
			showError(e.Exception.Message);
			e.Cancel = true;
		}
		
		private void showError(string _message){
			ModuleContext.Instance.MessageBoxes.ShowAlert("Die Eingabe enthält ungültige Zeichen. Beachten Sie das Format 0,00.\n\n"
				+ "Fehlermeldung:\n" + _message);
		}

		private void printDocument_PrintPage(object sender, PrintPageEventArgs e){
		}

		private void btAllCommit_Click(object sender, System.EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			// A discipline row must be selected, or SelectedRows[0] throws. challange is row 0
			// when the selection is the last row, and row 1 otherwise.
			DataGridViewRow discipline = dgvDisciplines.SelectedRows[0];
			string allValue = discipline.Cells[0].Value.ToString();
			DataGridViewRow challange = null;
			if(discipline.Index>=((dgvDisciplines.Rows.Count-1))){
				challange = dgvDisciplines.Rows[0];
			}else{
				challange = dgvDisciplines.Rows[1];
			}
			double single;
			// Text that cannot be parsed becomes -1, and any negative fee leaves that column
			// unchanged. For example, "15" for single with the team box empty sets only the single
			// fees to 15.
			if(!double.TryParse(tbAllSingle.Text, out single)){
				single = -1;
			}
			double team;
			if(!double.TryParse(tbAllTeam.Text, out team)){
				team = -1;
			}
			if(single>=0 || team>=0){
				// set all!
				if(ModuleContext.Instance.MessageBoxes.ShowQuestion("Möchten Sie wirklich die Startgelder für alle Disziplinen (auch für abweichende Klassen) überschreiben?", MessageBoxIcon.Warning)==DialogResult.Yes){
					foreach(DataGridViewRow discp in dgvDisciplines.Rows){
						if(single>=0) discp.Cells[INDEX_DISCIPLINE_EF_SINGLE].Value = single;
						if(team>=0) discp.Cells[INDEX_DISCIPLINE_EF_TEAM].Value = team;
						// For each discipline, the class overrides in the returned table are set
						// to DBNull, so those classes display and inherit the new discipline fee
						// through NullValue.
						foreach(DataRow classes in DB_Entryfees.getClassesEntryfeesByDiscipline(discp.Cells[INDEX_DISCIPLINE_CONTEST].Value.ToString()).Rows){
							if(single>=0) classes["Einzel"] = DBNull.Value;
							if(team>=0) classes["Mannschaft"] = DBNull.Value;
						}
					}
				}
			}
			// Saving runs whether or not the user confirmed. The current cell is then moved to
			// challange and back to the original row before its classes are reloaded.
			DB_Entryfees.save();
			discipline.Selected = false;
			challange.Selected = true;
			dgvDisciplines.CurrentCell = challange.Cells[0];
			challange.Selected = false;
			foreach(DataGridViewCell cell in dgvDisciplines.SelectedCells)
				cell.Selected = false;
			discipline.Selected = true;
			dgvDisciplines.CurrentCell = discipline.Cells[0];
			LoadDiscipline(allValue);
			Cursor.Current = Cursors.Default;
		}

        private void Leave_SaveEntryfees(object sender, EventArgs e)
        {
			// This handler is wired to both grids and to the panel itself, so one focus change can
			// save more than once; each save posts a status message.
			Cursor.Current = Cursors.WaitCursor;
			DB_Entryfees.save();
			Cursor.Current = Cursors.Default;
			ModuleContext.Instance.Host.SendMessage(MessageType.STATUS, new object[] { "Startgelder wurden gespeichert..." });
        }

        #region PropertyListener Members

        public void propertyChanged(CSProperties.Property property, object value){
			// RESTORE_DISCIPLINE is the only property handled here, and its value is unboxed as
			// bool.
			if(property == CSProperties.Property.RESTORE_DISCIPLINE){
				this.restore_discipline = (bool) value;
			}
		}

		public CSProperties.Property[] getProperties(){
			// This list tells CSProperties which property changes are delivered to
			// propertyChanged.
			return new CSProperties.Property[]{CSProperties.Property.RESTORE_DISCIPLINE};
		}

		#endregion


	
	}
}
