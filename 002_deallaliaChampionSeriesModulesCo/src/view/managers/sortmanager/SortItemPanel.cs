using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.sortmanager {
	/// <summary>
	/// Diese Klasse definiert ein Panel f&uuml;r eine Sortier-Auswahl.
	/// </summary>
	public partial class SortItemPanel : System.Windows.Forms.UserControl {
		/// <summary>
		/// Legt fest, ob die Datagridview im bearbeitbaren Modus ist.
		/// </summary>
		private bool edit_mode;
		/// <summary>
		/// Legt fest, ob Dynamisch erlaubt ist.
		/// </summary>
		private bool dynamic_mode;
		/// <summary>
		/// Legt fest, ob das Panel und seine Komponenten im Drag'n'Drop-Modus sind.
		/// </summary>
		private bool drag_mode = true;
		/// <summary>
		/// Initialisiert eine neue SortItemPanel Instanz.
		/// </summary>
		public SortItemPanel() {
			InitializeComponent();
			if (!this.DesignMode) {
				//Panel einfärben
				this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
				this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
				//Datagridview einfärben
				sdgvSort.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
				sdgvSort.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
				sdgvSort.DefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
				sdgvSort.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			}
		}

		/// <summary>
		/// Gibt einen Wert zur&uuml;ck, der angibt, ob das Panel und seine Komponenten im Drag'n'Drop-Modus sind, bzw. legt diesen fest.
		/// </summary>
		[DefaultValue(true), Description("Specifies wether the panel and his components are in drag'n'drop mode or not."), Category("Action")]
		public bool DragMode {
			set {
				drag_mode = value;
				// All ways of moving rows are switched together: both buttons, the grid's own
				// dragging, and the position field with its button.
				btMoveDown.Enabled = drag_mode;
				btMoveUp.Enabled = drag_mode;
				sdgvSort.DragMode = drag_mode;
				btInsertPos.Enabled = drag_mode;
				tbPosition.Enabled = drag_mode;
			}
			get {
				return drag_mode;
			}
		}

		/// <summary>
		/// Gibt einen Wert zur&uuml;ck, der angibt, ob die Datagridview im bearbeitbaren Modus ist, bzw. legt diesen fest.
		/// </summary>
		[DefaultValue(false), Description("Specifies wether the datagridview is in ediable mode."), Category("Action")]
		public bool EditMode {
			get {
				return edit_mode;
			}
			set {
				edit_mode = value;
				// Allowing added rows gives the grid a blank new row. CheckEntries skips that row.
				sdgvSort.AllowUserToAddRows = value;
				sdgvSort.AllowUserToDeleteRows = value;
				sdgvSort.ReadOnly = !value;
			}
		}

		/// <summary>
		/// Gibt einen Wert zur&uuml;ck, der angibt, ob Dynamisch erlaubt ist, bzw. legt diesen fest.
		/// </summary>
		[DefaultValue(false), Description("Specifies wether dynamic is allowed or not."), Category("Action")]
		public bool DynamicMode {
			get {
				return dynamic_mode;
			}
			set {
				dynamic_mode = value;
			}
		}

		/// <summary>
		/// Methode zum Laden der Vereins-Daten.
		/// </summary>
		/// <param name="sortName">Der Name der Sortierung.</param>
		public void LoadClubData(String sortName) {
			// Club orderings are loaded only outside the association version. Otherwise the grid
			// keeps its current rows.
			if (!ModuleContext.Instance.IsAssosiationVersion) {
				//Zeilen löschen
				sdgvSort.Rows.Clear();
				//Sortierung laden
				for (int i = 0; i < 500000000; i++) { }
				DataTable sortTable = DB_Sorting.GetClubSort(sortName);
				//Sortierung auf der GUI anzeigen
				foreach (DataRow row in sortTable.Rows){
					// The values fill the cells in column order (cPosition, cVID, cName). The
					// first value is replaced by SetIndices afterwards.
					sdgvSort.Rows.Add(row.ItemArray);
				}
				//Tabelle freigeben
				sortTable.Clear();
				sortTable.Dispose();
				//Daten setzen
				SetIndices();
			}
		}

		/// <summary>
		/// Methode zum Laden der Bezirks-Daten.
		/// </summary>
		/// <param name="sortName">Der Name der Sortierung.</param>
		public void LoadRegionData(String sortName) {
			// Region orderings are loaded only in the association version.
			if (ModuleContext.Instance.IsAssosiationVersion) {
				//Zeilen löschen
				sdgvSort.Rows.Clear();
				//Spaltentitel setzen
				cName.HeaderText = "Bezirk";
				//Sortierung laden
				for (int i = 0; i < 500000000; i++) { }
				DataTable sortTable = DB_Sorting.GetRegionSort(sortName);
				//Sortierung auf der GUI anzeigen
				foreach (DataRow row in sortTable.Rows){
					sdgvSort.Rows.Add(row.ItemArray);
				}
				//Tabelle freigeben
				sortTable.Clear();
				sortTable.Dispose();
				//Daten setzen
				SetIndices();
			}
		}

		/// <summary>
		/// Methode zum Laden der Dynamischen-Daten.
		/// </summary>
		/// <param name="sortName">Der Name der Sortierung.</param>
		public void LoadDynamicData(String sortName) {
			if (ModuleContext.Instance.IsAssosiationVersion) {
				//Zeilen löschen
				sdgvSort.Rows.Clear();
				//Spaltentitel setzen
				cName.HeaderText = "Element";
				//Sortierung laden
				for (int i = 0; i < 500000000; i++) { }
				DataTable sortTable = DB_Sorting.GetDynamicSort(sortName);
				//Sortierung auf der GUI anzeigen
				foreach (DataRow row in sortTable.Rows){
					sdgvSort.Rows.Add(row.ItemArray);
				}
				//Tabelle freigeben
				sortTable.Dispose();
				//Daten setzen
				SetIndices();
			}
		}

		/// <summary>
		/// Methode zum Speichern der Vereins-Daten.
		/// </summary>
		/// <param name="index">Die Nummer in der Datenbank</param>
		public void SaveClubData(int index) {
			// Saving follows the same version rule as loading, so each save method writes only the
			// ordering its load method can show.
			if (!ModuleContext.Instance.IsAssosiationVersion) {
				DB_Sorting.SetClubSort(index, sdgvSort.Rows);
			}
		}

		/// <summary>
		/// Methode zum Speichern der Bezirks-Daten.
		/// </summary>
		/// <param name="sortNum">Die Nummer in der Datenbank</param>
		public void SaveRegionData(int sortNum) {
			if (ModuleContext.Instance.IsAssosiationVersion) {
				DB_Sorting.SetRegionSort(sortNum, sdgvSort.Rows);
			}
		}

		/// <summary>
		/// Methode zum Speichern der Dynamischen-Daten.
		/// </summary>
		/// <param name="sortNum">Die Nummer in der Datenbank</param>
		public void SaveDynamicData(int sortNum) {
			if (ModuleContext.Instance.IsAssosiationVersion) {
				DB_Sorting.SetDynamicSort(sortNum, sdgvSort.Rows);
			}
		}

		/// <summary>
		/// Eventhandler f&uuml;r Klick auf Auf-Button.
		/// </summary>
		/// <param name="sender">Das Button welches das Event aufgerufen hat.</param>
		/// <param name="e">Die EventArgs.</param>
		private void MoveUp_Click(object sender, System.EventArgs e) {
			// MultiSelect is false, so there is at most one selected row. With none selected,
			// nothing moves.
			if (sdgvSort.SelectedRows.Count == 1) {
				sdgvSort.MoveRowUp(sdgvSort.SelectedRows[0]);
				SetIndices();
			}
		}

		/// <summary>
		/// Eventhandler f&uuml;r Klick auf Ab-Button.
		/// </summary>
		/// <param name="sender">Das Button welches das Event aufgerufen hat.</param>
		/// <param name="e">Die EventArgs.</param>
		private void MoveDown_Click(object sender, System.EventArgs e) {
			if (sdgvSort.SelectedRows.Count == 1) {
				sdgvSort.MoveRowDown(sdgvSort.SelectedRows[0]);
				SetIndices();
			}
		}

		/// <summary>
		/// Eventhandler f&uuml;r Auswahl&auml;nderung.
		/// </summary>
		/// <param name="sender">Das DataGridView welches das Event aufgerufen hat.</param>
		/// <param name="e">Die EventArgs.</param>
		private void Sort_SelectionChanged(object sender, System.EventArgs e) {
			// With DragMode off, the move buttons stay as the DragMode setter left them, whatever
			// is selected.
			if (drag_mode) {
				if (sdgvSort.SelectedRows.Count > 0) {
					//soll erstes Element nicht verschiebbar
					if (sdgvSort.SelectedRows[0].Index == 0) {
						btMoveUp.Enabled = false;
					} else {
						btMoveUp.Enabled = true;
					}
					//soll letztes Element nicht verschiebbar
					if (sdgvSort.SelectedRows[0].Index == sdgvSort.Rows.Count - 1) {
						btMoveDown.Enabled = false;
						return;
					} else {
						btMoveDown.Enabled = true;
					}
				} else {
					btMoveDown.Enabled = false;
					btMoveUp.Enabled = false;
				}
			}
		}

		internal bool CheckEntries() {
			List<String> doppelt = new List<string>();
			foreach (DataGridViewRow row_i in sdgvSort.Rows) {
				// das eine Element nicht betrachten, weil das leere
				if (!row_i.IsNewRow) {
					// Rows with an empty number are not compared. This includes the blank row that
					// EditMode makes possible.
					if (row_i.Cells[cVID.Index].Value != null) {
						String value_i = row_i.Cells[cVID.Index].Value.ToString();
						foreach (DataGridViewRow row_j in sdgvSort.Rows) {
							if (!row_i.IsNewRow) {
								// Nicht gegen sich selbst prüfen
								if (row_i.Index != row_j.Index) {
									if (row_j.Cells[cVID.Index].Value != null) {
										String value_j = row_j.Cells[cVID.Index].Value.ToString();

										// Flags every pair where one number is a prefix of
										// another. For example, "12" and "123" give "12 enthält
										// 123". Equal numbers also match, so two rows with "5"
										// give "5 enthält 5".
										if (value_i.StartsWith(value_j)) {
											String duplicate = value_j + " enthält " + value_i;
											// Equal numbers produce the same text from both sides
											// of the pair. This check keeps each message once.
											if (!doppelt.Contains(duplicate)) {
												doppelt.Add(duplicate);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if (doppelt.Count > 0) {
				String message = "Es wurden doppelte Einträge gefunden:\n";
				foreach (string item in doppelt) {
					message += " - " + item + "\n";
				}
				ModuleContext.Instance.MessageBoxes.ShowWarning(this.ParentForm, message);
			}
			// True only when no prefix pair was found. The warning has already been shown by then.
			// An empty grid returns true without a warning.
			return doppelt.Count == 0;
		}

		/// <summary>
		/// Wird beim &Auml;ndern des Sortiermodus einer Spalte aufgerufen und nummeriert die Zeilen neu.
		/// </summary>
		/// <param name="sender">Das DataGridView welches das Event aufgerufen hat.</param>
		/// <param name="e">Die EventArgs.</param>
		private void Sort_ColumnSortModeChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e) {
			SetIndices();
		}

		/// <summary>
		/// Methode zum Verschieben der ausgew&auml;hlten Zeile an eine bestimmte Position.
		/// </summary>
		/// <param name="sender">Die InsertPos-Schaltfl&auml;che, die geklickt wurde.</param>
		/// <param name="e">Die EventArgs.</param>
		private void InsertPos_Click(object sender, EventArgs e) {
			if (sdgvSort.SelectedRows.Count == 1) {
				Int32 startRow = sdgvSort.SelectedRows[0].Index;
				// The typed position is 1-based, like the numbering column, so 3 becomes row index
				// 2. The default value 0 becomes -1, so nothing is moved.
				Int32 endRow = tbPosition.Digit - 1;
				// A position outside the rows is ignored without a message, but the numbering is
				// still refreshed.
				if (endRow >= 0
						&& endRow < sdgvSort.RowCount) {
					sdgvSort.MoveRow(startRow, endRow);
				}
				SetIndices();
			}
		}

		private void Sort_AfterDrag(object sender, EventArgs e) {
			SetIndices();
		}

		private void SetIndices() {
			foreach (DataGridViewRow row in sdgvSort.Rows) {
				// Cell 0 is cPosition, the first grid column. The numbers start at 1, so row index
				// 0 shows 1. This must run after every load and move, because moves change the row
				// indices.
				row.Cells[0].Value = row.Index + 1;
			}
		}
	}
}
