/*
 * Edits entry fees in two linked grids: one row per discipline with its single and team fee, and,
 * for the selected discipline, one row per class whose blank fees fall back to the discipline's
 * values. Preload binds the discipline table from DB_Entryfees and records its ids; Init reloads
 * when DiszChanged has flagged a change, then selects a discipline or contest and calls
 * LoadDiscipline to bind the class grid. Mouse, key and cell-edit handlers keep the class grid and
 * its placeholder fees in step with the selected discipline row. They also report the selection
 * back to the configurator when restoring is enabled. Changes reach the database through
 * DB_Entryfees.Save, called when focus leaves a grid or the panel, after the apply-to-all button
 * and from DoSave.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Database;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.IO.err;
using static de.allalia.Libraries.IO.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using DBObjects = de.allalia.ChampionSeries.Modules.Configurator.db.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_5_Entryfees
{
    public partial class EntryfeesPanel : UserControl,IPanelDescriptor, IPropertyListener
    {
        /// <summary>
        /// Column positions in the discipline table returned by
        /// DB_Entryfees.GetDisiplinesEntryfees: hidden id, code, label, then the single and team
        /// fee.
        /// </summary>
        private const int INDEX_DISCIPLINE_ID = 0;
        private const int INDEX_DISCIPLINE_CODE = 1;
        private const int INDEX_DISCIPLINE_LABEL = 2;
        private const int INDEX_DISCIPLINE_EF_SINGLE = 3;
        private const int INDEX_DISCIPLINE_EF_TEAM = 4;
        /// <summary>
        /// Column positions in the class table returned by GetClassesEntryfeesByDiscipline.
        /// SelectDiscipline reads the contest id from column 0, and Init matches a contest's CLA_ID
        /// against column 2.
        /// </summary>
        private const int INDEX_CLASSES_CON_ID = 0;
        private const int INDEX_CLASSES_DIS_ID = 1;
        private const int INDEX_CLASSES_CLA_CODE = 2;
        private const int INDEX_CLASSES_EF_SINGLE = 3;
        private const int INDEX_CLASSES_EF_TEAM = 4;

        /// <summary>
        /// When true, the selection is read from and written back to
        /// ChampionshipControl.Configurator.SelectedItem. It starts from the stored setting and is
        /// updated by PropertyChanged.
        /// </summary>
        private bool restore_discipline;
        /// <summary>
        /// Set by DiszChanged and consumed by the next Init, which reloads the grids through
        /// Preload and then clears it.
        /// </summary>
        private bool _planRefresh;
        /// <summary>
        /// Discipline ids bound in the last Preload; DiszChanged compares visited ids against this
        /// list.
        /// </summary>
        List<int> currentDisciplines;
        /// <summary>
        /// The discipline whose classes are bound in dgvClasses. DgvDisciplines_MouseClick uses it
        /// to skip reloading when the same row is clicked again.
        /// </summary>
        private AbstractDiscipline lastLoadedDiscipline;

        public EntryfeesPanel()
        {
            this.InitializeComponent();
            // Disposing the panel clears DB_Entryfees, so data held there does not outlive the
            // panel.
            this.Disposed += new EventHandler(EntryfeePanel_Disposed);
            currentDisciplines = new List<int>();
            restore_discipline = DBAccess.Settings.GetBoolean( PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST, PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST );
            // Registers for RESTORE_DISCIPLINE changes, the only property named in GetProperties.
            CSProperties.AddListener( this );

            // Designer colours are replaced with the module's colour scheme. Alternating rows in
            // both grids use BackColor, and the rest use DesktopColor.
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;

            lTopDiscipline.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            lTopDiscipline.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            lTopClasses.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            lTopClasses.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            pAllEntryfees.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            pAllEntryfees.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;

            dgvDisciplines.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
            dgvDisciplines.GridColor = ModuleContext.Instance.ColorControl.TableGridColor;
            dgvDisciplines.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            dgvDisciplines.DefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            dgvDisciplines.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            dgvClasses.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
            dgvClasses.GridColor = ModuleContext.Instance.ColorControl.TableGridColor;
            dgvClasses.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            dgvClasses.DefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            dgvClasses.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
        }

        private void EntryfeePanel_Disposed(object sender, EventArgs e)
        {
            DB_Entryfees.Clear();
        }
        #region IPanel implementation
        /// <summary>
        /// Returns null on success. If Save throws, the exception text goes to the error log and
        /// the user gets an ErrorObject with one message. _cancel_exit and exit_type are not used.
        /// </summary>
        public ErrorObject DoSave( PublicConstants.ExitType exit_type, ref bool _cancel_exit )
        {
            Cursor.Current = Cursors.WaitCursor;

            List<string> messages = new List<string>();
            try
            {
                DB_Entryfees.Save();
            }
            catch (Exception e)
            {
                messages.Add("Beim Speichern der Startgelder ist ein Systemfehler aufgetreten!");
                Err.WriteLine("EntryfeesPanel.DoSave():",e.Message);
            }

            Cursor.Current = Cursors.Default;
            if (messages.Count > 0)
                return new ErrorObject() { Source = "Startgelder", ErrorMessages = messages };
            return null;
        }

        public void PlanRefresh()
        {
        }
        public void Init()
        {
			
            // The tooltip is set only when none exists yet, so repeated Init calls do not set it
            // again.
            if (string.IsNullOrEmpty( toolTip.GetToolTip( btAllCommit ) ))
            {
                toolTip.SetToolTip( btAllCommit, "Startgelder für alle Disziplinen und Klassen festlegen" );
            }
            // Rebinding here clears the class grid's link to the old data. That is why it runs
            // before any row is selected below.
            if (_planRefresh)
            {
                Preload();
                _planRefresh = false;
            }

            // Selection priority: the configurator's item when restoring is on, otherwise the
            // selected discipline row, otherwise the first row. An empty grid leaves selected_item
            // null.
            object selected_item = null;
            if (restore_discipline)
                selected_item = ChampionshipControl.Configurator.SelectedItem;
            if (selected_item == null)
            {
                if (dgvDisciplines.SelectedRows.Count > 0)
                    selected_item = DisciplineControl.Get( DBObjects.GetInt( dgvDisciplines.SelectedRows[0].Cells[0].Value ) );
                else if (dgvDisciplines.Rows.Count > 0)
                    selected_item = DisciplineControl.Get( DBObjects.GetInt( dgvDisciplines.Rows[0].Cells[0].Value ) );
            }

            // A Discipline is looked up by DIS_ID in column 0. If found, it becomes the only
            // selected row and is scrolled to the top, and its classes are loaded. If no row
            // matches, nothing changes.
            Discipline disc = selected_item as Discipline;
            if (disc != null)
            {
                foreach (DataGridViewRow row in dgvDisciplines.Rows)
                {
                    if (disc.DIS_ID == DBObjects.GetInt( row.Cells[0].Value ))
                    {
                        dgvDisciplines.SelectedRows.Cast<DataGridViewRow>().ToList().ForEach( _row => _row.Selected = false );
                        row.Selected = true;
                        dgvDisciplines.CurrentCell = row.Cells[1];
                        dgvDisciplines.FirstDisplayedScrollingRowIndex = row.Index;
                        LoadDiscipline( disc );
                        break;
                    }
                }
            }
            else
            {
                // Reached when no Discipline was chosen. The configurator's item is read here even
                // when restoring is off. For a Contest, its discipline row is selected first,
                // because LoadDiscipline rebinds dgvClasses; the class row can only be found after
                // that.
                Contest selected_contest = ChampionshipControl.Configurator.SelectedItem as Contest;
                if (selected_contest != null)
                {
                    foreach (DataGridViewRow row in dgvDisciplines.Rows)
                    {
                        if ( selected_contest.DIS_ID == DBObjects.GetInt( row.Cells[0].Value ))
                        {
                            dgvDisciplines.SelectedRows.Cast<DataGridViewRow>().ToList().ForEach( _row => _row.Selected = false );
                            row.Selected = true;
                            dgvDisciplines.CurrentCell = row.Cells[1];
                            dgvDisciplines.FirstDisplayedScrollingRowIndex = row.Index;
                            LoadDiscipline( selected_contest.Discipline );
                            break;
                        }
                    }
                    // Finds the class row whose column 2 equals the contest's CLA_ID, then makes
                    // it the only selected, current and top row.
                    foreach (DataGridViewRow row in dgvClasses.Rows)
                    {
                        if (selected_contest.CLA_ID == DBObjects.GetInt( row.Cells[2].Value))
                        {
                            dgvClasses.SelectedRows.Cast<DataGridViewRow>().ToList().ForEach( _row => _row.Selected = false );
                            row.Selected = true;
                            dgvClasses.CurrentCell = row.Cells[2];
                            dgvClasses.FirstDisplayedScrollingRowIndex = row.Index;
                            break;
                        }
                    }
                }
            }
        }
        public String GetHelpURL()
        {
            return "st7.csht";
        }

        /// <summary>
        /// Flags a reload when any visited id was not bound in the last Preload, or
        /// DisciplineControl no longer returns it. The first such id ends the scan. An empty list
        /// flags nothing.
        /// </summary>
        public void DiszChanged(List<int> visitedDisc)
        {
            foreach (int dis_id in visitedDisc)
            {
                if (!currentDisciplines.Contains( dis_id ))
                {
                    _planRefresh = true;
                    return;
                }
                if (DisciplineControl.Get( dis_id ) == null)
                {
                    _planRefresh = true;
                    return;
                }
            }
        }

        #endregion
        bool _preloaded;
        public bool IsPreloaded()
        {
            return _preloaded;
        }

        /// <summary>
        /// Rebinds the discipline grid and formats its columns, with a five-step progress monitor.
        /// Both Init and the host can call it, and it may run more than once.
        /// </summary>
        public void Preload()
        {
            Monitor monitor = new Monitor();
            monitor.Init( "Startgelder werden geladen...", 5, ModuleContext.Instance.Host.Form );
            monitor.Show();
            monitor.Refresh();

            // Binding replaces the grid's columns, so every column setting below must be applied
            // again after each load.
            DataTable dtDisciplines = DB_Entryfees.GetDisiplinesEntryfees();
            dgvDisciplines.DataSource = dtDisciplines;
            monitor.PerformStep();

            // The id list is rebuilt from column 0 of the freshly loaded table for DiszChanged to
            // compare against.
            currentDisciplines.Clear();
            foreach (DataRow row in dtDisciplines.Rows)
            {
                currentDisciplines.Add(DBObjects.GetInt(row[0]));
            }

            monitor.PerformStep();
            if (dgvDisciplines.Rows.Count > 0)
                dgvDisciplines.Rows[0].Selected = true;

            monitor.PerformStep();
            dgvDisciplines.Columns[INDEX_DISCIPLINE_ID].Visible = false;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_ID].ReadOnly = true;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_CODE].ReadOnly = true;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_LABEL].ReadOnly = true;
            // Empty fees show as 0,00. Stored values are formatted with at least one integer digit
            // and two decimals, so 7 appears as 7,00 under a comma-decimal culture.
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_SINGLE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_SINGLE].DefaultCellStyle.NullValue = "0,00";
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_SINGLE].DefaultCellStyle.Format = "#####0.00";
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_TEAM].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_TEAM].DefaultCellStyle.NullValue = "0,00";
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_TEAM].DefaultCellStyle.Format = "#####0.00";
            // Fill weights apply because the grid is in Fill mode. They share the width
            // 15:45:20:20 between code, label and the two fees; the hidden id column takes no
            // space.
            dgvDisciplines.Columns[INDEX_DISCIPLINE_CODE].FillWeight = 15;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_LABEL].FillWeight = 45;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_SINGLE].FillWeight = 20;
            dgvDisciplines.Columns[INDEX_DISCIPLINE_EF_TEAM].FillWeight = 20;

            monitor.PerformStep();
            // The splitter is sized only on the first load. It is then moved 115 pixels left of
            // the computed width, and later reloads keep whatever the user set.
            if (!_preloaded)
            {
                AutosizeSplitter();
                _split_container.SplitterDistance -= 115;
            }

            monitor.PerformStep();
            monitor.Finish();
            _preloaded = true;
        }

        public void SetFocus()
        {
            dgvDisciplines.Focus();
        }

        /// <summary>
        /// For the discipline grid, the selected row's classes are loaded. When restoring is on and
        /// Preload has run, the selection is also written back to the configurator: a Contest from
        /// a class row, or a Discipline from a discipline row. Any other sender does nothing.
        /// </summary>
        private void SelectDiscipline(object sender)
        {
            if (sender == dgvDisciplines)
            {
                if (dgvDisciplines.SelectedRows.Count > 0)
                {
                    Discipline disc = DisciplineControl.Get( DBObjects.GetInt( dgvDisciplines.SelectedRows[0].Cells[0].Value ) );
                    LoadDiscipline( disc );
                }
            }
            if (restore_discipline && _preloaded)
            {
                if (sender == dgvClasses)
                {
                    if (dgvClasses.SelectedRows.Count > 0)
                    {
                        int con_id = DBObjects.GetInt(dgvClasses.SelectedRows[0].Cells[0].Value);
                        ChampionshipControl.Configurator.SelectedItem = ContestControl.Get(con_id);
                    }
                }
                else if (sender == dgvDisciplines)
                {
                    if (dgvDisciplines.SelectedRows.Count > 0)
                    {
                        int dis_id = DBObjects.GetInt(dgvDisciplines.SelectedRows[0].Cells[0].Value);
                        ChampionshipControl.Configurator.SelectedItem = DisciplineControl.Get(dis_id);
                    }
                }
            }
        }

        /// <summary>
        /// Used by both grids. It reloads only when nothing is loaded yet or the selected
        /// discipline row's id differs from lastLoadedDiscipline. A click on the same discipline
        /// therefore does not rebind the class grid.
        /// </summary>
        private void DgvDisciplines_MouseClick(object sender, MouseEventArgs e)
        {
            if (lastLoadedDiscipline == null || (lastLoadedDiscipline != null && dgvDisciplines.SelectedRows.Count > 0 && lastLoadedDiscipline.DIS_ID != DBObjects.GetInt(dgvDisciplines.SelectedRows[0].Cells[0].Value)))
            {
                SelectDiscipline(sender);
            }
        }

        /// <summary>
        /// Runs on every key release in either grid, so arrow-key moves reload the classes and
        /// update the configurator.
        /// </summary>
        private void DgvDisciplines_KeyUp(object sender, KeyEventArgs e)
        {
            SelectDiscipline(sender);
        }

        private void DgvDisciplines_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Binds the given discipline's classes, but only while a discipline row is selected.
        /// lastLoadedDiscipline is updated in either case. The placeholder fees come from the
        /// selected row, not from the discipline argument, so callers select the matching row
        /// first.
        /// </summary>
        private void LoadDiscipline(AbstractDiscipline discipline)
        {
            if (dgvDisciplines.SelectedRows.Count > 0)
            {
                int i = dgvDisciplines.SelectedRows[0].Index;
                if ((i >= 0) && (i < dgvDisciplines.Rows.Count))
                {
                    lTopClasses.Text = "Abweichende Startgelder für " + discipline.Code;
                    dgvClasses.DataSource = DB_Entryfees.GetClassesEntryfeesByDiscipline( discipline.DIS_ID );
                    // The contest and discipline id columns are hidden; only the class code and
                    // the two fee columns stay visible, and only the fee columns are editable.
                    dgvClasses.Columns[INDEX_CLASSES_CON_ID].Visible = false;
                    dgvClasses.Columns[INDEX_CLASSES_DIS_ID].Visible = false;
                    dgvClasses.Columns[INDEX_CLASSES_CON_ID].ReadOnly = true;
                    dgvClasses.Columns[INDEX_CLASSES_DIS_ID].ReadOnly = true;
                    dgvClasses.Columns[INDEX_CLASSES_CLA_CODE].ReadOnly = true;
                    dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].DefaultCellStyle.Format = "#####0.00";
                    dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].DefaultCellStyle.Format = "#####0.00";
                    dgvClasses.Columns[INDEX_CLASSES_CLA_CODE].MinimumWidth = 75;
                    dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].MinimumWidth = 100;
                    dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].MinimumWidth = 100;
                    // Blank class fees show the discipline's fee as a placeholder, so a class
                    // without its own fee displays the value it falls back to.
                    SetNullValues(dgvDisciplines.SelectedRows[0].Index);
                }
            }
            lastLoadedDiscipline = discipline;
        }

        private void DgvDisciplines_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the two fee columns affect the class grid's placeholders, so only edits to them
            // refresh it.
            if ((e.ColumnIndex == INDEX_DISCIPLINE_EF_SINGLE)
                || (e.ColumnIndex == INDEX_DISCIPLINE_EF_TEAM))
            {
                SetNullValues(e.RowIndex);
            }
        }

        /// <summary>
        /// Setzt die DefaultCellStyle.NullValue der Einzel- und Mannschaftsspalte
        /// </summary>
        private void SetNullValues(int row)
        {
            // The cell value is parsed from its string form, so a fee of 12.5 becomes 12,50 under
            // a comma-decimal culture. A DBNull or null fee gives the placeholder 0,00.
            object dValue = dgvDisciplines.Rows[row].Cells[INDEX_DISCIPLINE_EF_SINGLE].Value;
            if (dValue != DBNull.Value && dValue != null)
            {
                dValue = double.Parse(dValue.ToString());
                dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].DefaultCellStyle.NullValue = ((double)dValue).ToString("#####0.00");
            }
            else
            {
                dgvClasses.Columns[INDEX_CLASSES_EF_SINGLE].DefaultCellStyle.NullValue = "0,00";
            }

            dValue = dgvDisciplines.Rows[row].Cells[INDEX_DISCIPLINE_EF_TEAM].Value;
            if (dValue != DBNull.Value && dValue != null)
            {
                dValue = double.Parse(dValue.ToString());
                dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].DefaultCellStyle.NullValue = ((double)dValue).ToString("#####0.00");
            }
            else
            {
                dgvClasses.Columns[INDEX_CLASSES_EF_TEAM].DefaultCellStyle.NullValue = "0,00";
            }
        }

        private void SplitContainer_DoubleClick(object sender, EventArgs e)
        {
            AutosizeSplitter();
        }

        /// <summary>
        /// Width needed to show the whole discipline grid: the row-header width, plus every column
        /// width (hidden ones included) with 2 pixels of border each, plus 20 pixels of padding.
        /// For example, a 41-pixel header and five 100-pixel columns give 41 + 5·102 + 20 = 571.
        /// </summary>
        private void AutosizeSplitter()
        {
            int distance = dgvDisciplines.RowHeadersWidth;
            foreach (DataGridViewColumn column in dgvDisciplines.Columns)
            {
                distance += column.Width;
                distance += 2; //border
            }
            distance += 20; //padding
            _split_container.SplitterDistance = distance;
        }

        /// <summary>
        /// Raised by both grids when a typed value cannot be converted. The user sees the exception
        /// text, and the failed grid operation is cancelled.
        /// </summary>
        private void Handle_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ShowError(e.Exception.Message);
            e.Cancel = true;
        }

        private void ShowError(string _message)
        {
            ModuleContext.Instance.MessageBoxes.ShowAlert("Die Eingabe enthält ungültige Zeichen. Beachten Sie das Format 0,00.\n\nFehlermeldung:\n" + _message);
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
        }
        #region Handling of all-Entryfees
        void AllCommit_Click( object sender, EventArgs e )
        {
            // Works from the selected discipline row, else the current one; an empty grid has
            // neither and nothing to apply. next_row is row 0 when the current row is the last
            // one, otherwise row 1. With a single row, next_row is the current row.
            DataGridViewRow current = dgvDisciplines.SelectedRows.Count > 0 ? dgvDisciplines.SelectedRows[0] : dgvDisciplines.CurrentRow;
            if (current == null)
                return;
            Cursor.Current = Cursors.WaitCursor;
            int current_dis_id = DBObjects.GetInt(current.Cells[INDEX_DISCIPLINE_ID].Value);
            DataGridViewRow next_row;
            if (current.Index >= dgvDisciplines.Rows.Count-1)
                next_row = dgvDisciplines.Rows[0];
            else
                next_row = dgvDisciplines.Rows[1];

            //Werte von den ConentrolBoxen holen und entsprechend mit der Verfehlungsklassen bearbeiten
            double einzelwert;
            // A text that does not parse becomes -1. So does any negative number, since the checks
            // below act only on values of zero or more, and either field can be left alone.
            if (!double.TryParse(tbAllSingle.Text, out einzelwert))
                einzelwert = -1;
            double mannschaftswert;
            if (!double.TryParse(tbAllTeam.Text, out mannschaftswert))
                mannschaftswert = -1;
            // If neither field holds a usable value, no question is asked and the save below runs
            // anyway.
            if ((einzelwert >= 0) || (mannschaftswert >= 0))
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("Möchten Sie wirklich die Startgelder für alle Disziplinen (auch für abweichende Klassen) überschreiben?", MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Each discipline row gets the new fee. The matching column in that
                    // discipline's class rows is set to DBNull, so those classes fall back to the
                    // discipline value. Example: a single fee of 5 and an empty team field set
                    // every discipline's single fee to 5 and clear only the class "Einzel"
                    // overrides.
                    foreach (DataGridViewRow drRow in dgvDisciplines.Rows)
                    {
                        //In dgvDisciplines überschreiben
                        if (einzelwert >= 0)
                            drRow.Cells[INDEX_DISCIPLINE_EF_SINGLE].Value = einzelwert;
                        if (mannschaftswert >= 0)
                            drRow.Cells[INDEX_DISCIPLINE_EF_TEAM].Value = mannschaftswert;
                        //In dgvClasses überschreiben
                        foreach (DataRow drClassRow in DB_Entryfees.GetClassesEntryfeesByDiscipline(DBObjects.GetInt(drRow.Cells[INDEX_DISCIPLINE_ID].Value)).Rows)
                        {
                            if (einzelwert >= 0)
                                drClassRow["Einzel"] = DBNull.Value;
                            if (mannschaftswert >= 0)
                                drClassRow["Mannschaft"] = DBNull.Value;
                        }
                    }
                }
            }
            // Saves even when the user answered No or nothing was entered.
            DB_Entryfees.Save();

            // The current cell is moved to next_row and back to the original row, and every
            // selected cell is cleared in between. The original row ends up as the only selected
            // and current row. Its classes are then reloaded from its id, which was read before
            // the move.
            current.Selected = false;
            next_row.Selected = true;
            dgvDisciplines.CurrentCell = next_row.Cells[INDEX_DISCIPLINE_CODE];
            next_row.Selected = false;
            foreach (DataGridViewCell cell in dgvDisciplines.SelectedCells)
            {
                cell.Selected = false;
            }

            current.Selected = true;
            dgvDisciplines.CurrentCell = current.Cells[INDEX_DISCIPLINE_CODE];
            LoadDiscipline(DisciplineControl.Get(current_dis_id));

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Bound to Leave on both grids and on the panel itself, so leaving a grid can save more
        /// than once. Each save is reported in the host's status text.
        /// </summary>
        void Leave_SaveEntryfees(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            DB_Entryfees.Save();
            Cursor.Current = Cursors.Default;
            ModuleContext.Instance.Host.SendMessage( MessageType.SET_TEXT, new object[] { "Startgelder wurden gespeichert..." } );
        }
        #endregion

        /// <summary>
        /// Only RESTORE_DISCIPLINE is handled, and its value is cast to bool. Later Init and
        /// SelectDiscipline calls use the new setting.
        /// </summary>
        public void PropertyChanged( CSProperties.Property property, object value )
        {
            if (property == CSProperties.Property.RESTORE_DISCIPLINE)
            {
                restore_discipline = (bool)value;
            }
        }

        /// <summary>
        /// The one property this panel listens for; it matches the single case handled in
        /// PropertyChanged.
        /// </summary>
        public List<CSProperties.Property> GetProperties()
        {
            return new List<CSProperties.Property>() { CSProperties.Property.RESTORE_DISCIPLINE };
        }
    }
}
