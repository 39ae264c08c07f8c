/*
 * Lets the user place the noticed starters of one contest into a preview of its start plan by
 * hand, and writes the result to the database only on commit. The constructor fills the upper grid
 * with the noticed starters and fills the lower preview through the planning panel's data adapter.
 * Inserting by run, dragging onto a preview row and resetting change only the preview table and
 * the three ID lists. Commit replays those lists against the database, saves the preview table and
 * reloads the parent panel. Cancel, or closing the window, closes the form without any of these
 * writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using DBObjects = de.allalia.Framework.Database.DBObjects;
using de.allalia.Libraries.Components.DataGrid;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
	public class NoticedForm : System.Windows.Forms.Form, IPlanningPanel
	{
		private PlanningPanel planningPanel;

		public PlanningPanel PlanningPanel
		{
			set
			{
				this.planningPanel = value;
			}
			get
			{
				return this.planningPanel;
			}
		}

		public NoticedForm(ContestStartplan contest, PlanningPanel planningPanel)
		{
			this.contest = contest;
			this.planningPanel = planningPanel;
			// The adapter has to be stored before InitPreview runs, because LoadPreview fills the
			// preview through it.
			this.daPlan = planningPanel.DataSource;
			this.InitializeComponent();
			this.Icon = Icon.FromHandle(Resources.vista_people.GetHicon());
			Form form = this;
			form.Text = form.Text + " " + contest.Code;
			// The table and the lists are created before InitPreview and the starter query so that
			// neither finds them null.
			this.dtStarts = new DataTable();
			this.lRemovedDummies = new List<int>();
			this.lPlannedSIDs = new List<int>();
			this.lUnplannedSIDs = new List<int>();
			this.InitPreview();
			DB_Start_Plan.SetNoticedStarters(this.dtStarts, contest.CON_ID, planningPanel.HandlesSecondRun);
			this.dgvStarts.DataSource = this.dtStarts;
			// These colors replace the fixed colors set in InitializeComponent.
			this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.pTop.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
			this.pTop.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
			this.btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btCommit.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btInsert.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btReset.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.dgPreview.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgPreview.GridLineColor = ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgvStarts.GridColor = ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgvStarts.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvStarts.DefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgvStarts.AlternatingRowsDefaultCellStyle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		}

		/// <summary>
		/// Closing through the window frame goes through the same path as the cancel button;
		/// doDispose keeps Cancel from running again once Cancel or Commit has closed the form.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (!this.doDispose)
			{
				this.Cancel_Click(this.btCancel, new EventArgs());
			}
		}

		private void Preview_KeyUp(object sender, KeyEventArgs e)
		{
			this.SelectTeam();
		}

		/// <summary>
		/// Relies on the PlanningTableStyle that InitPreview adds as the grid's only table style,
		/// at index 0.
		/// </summary>
		public void SelectTeam()
		{
			((PlanningTableStyle)this.dgPreview.TableStyles[0]).SelectTeam();
		}

		public void CheckDpDiff()
		{
		}

		/// <summary>
		/// The form itself is handed to the grid as its planning panel. Row moving starts switched
		/// off and is switched on only while a drag from the starter grid is in progress.
		/// </summary>
		private void InitPreview()
		{
			this.dtPlan = new DataTable("Planning");
			this.dgPreview.DataTable = this.dtPlan;
			this.dgPreview.RowMovingEnabled = false;
			this.dgPreview.PlanningPanel = this;
			this.dgPreview.DataSource = this.dgPreview.DataTable;
			PlanningTableStyle value = new PlanningTableStyle(this.dgPreview);
			this.dgPreview.TableStyles.Add(value);
			this.dgPreview.Contest = this.contest;
			this.LoadPreview();
		}

		/// <summary>
		/// Clearing first keeps a reload from appending a second copy of the rows. RecalcPlan runs
		/// after the fill so that it works on the loaded rows.
		/// </summary>
		private void LoadPreview()
		{
			this.dgPreview.DataTable.Clear();
			this.daPlan.Fill(this.dgPreview.DataTable);
			de.allalia.Libraries.Components.DataGrid.Utils.ResizeColumnsToMinWidth(this.dgPreview, false);
			this.dgPreview.RecalcPlan();
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			this.doDispose = true;
			this.Close();
		}

		private void Commit_Click(object sender, EventArgs e)
		{
			// Unplanning runs first, then planning, then placeholder deletion. A starter that was
			// reset and later planned again sits in both lists, so the Contains check keeps it
			// from being unplanned.
			foreach (int sid in this.lUnplannedSIDs)
			{
				if (!this.lPlannedSIDs.Contains(sid))
				{
					DB_Start_Plan.UnplanStarter(sid, this.planningPanel.HandlesSecondRun);
				}
			}
			foreach (int sid in this.lPlannedSIDs)
			{
				// GetRow gives the starter's current index in the preview, so the position passed
				// on reflects every move made in the dialog.
				DB_Start_Plan.PlanStarter(sid, this.GetRow(sid), this.planningPanel.HandlesSecondRun);
			}
			foreach (int iDummyID in this.lRemovedDummies)
			{
				DB_Start_Plan.DeleteDummies(this.contest.CON_ID, iDummyID, this.planningPanel.HandlesSecondRun);
			}
			if (!this.planningPanel.HandlesSecondRun)
			{
				DB_Start_Plan.Update(this.dgPreview.DataTable);
			}
			else
			{
				DB_Start_Plan.Update2ndRun(this.dgPreview.DataTable);
			}
			((StarterPlanningPanel)this.planningPanel.Parent.Parent.Parent).RelaodCurrent(this);
			this.doDispose = true;
			this.Close();
		}

		private void Insert_Click(object sender, EventArgs e)
		{
			// Only a single selected starter that is not yet planned can be inserted. Cells[0] is
			// the planned checkbox and Cells[1] is the start number.
			if (this.dgvStarts.SelectedRows.Count == 1 && !(bool)this.dgvStarts.SelectedRows[0].Cells[0].Value)
			{
				int sid = DBObjects.GetInt(this.dgvStarts.SelectedRows[0].Cells[1].Value);
				int run = this.dgtRun.Value;
				int rowIndex = -1;
				bool found = false;
				// Finds the first preview row of the requested run. If no row matches, found stays
				// false and the method alerts and returns.
				foreach (DataRow dataRow in this.dtPlan.Rows)
				{
					rowIndex++;
					int planRun = DBObjects.GetInt(dataRow["Durchgang"]);
					if (planRun == run)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					ModuleContext.Instance.MessageBoxes.ShowAlert("Durchgang " + run.ToString() + " wurde nicht gefunden!");
					return;
				}
				found = false;
				int currentRun;
				int rowRun = run;
				// Skips pinned rows of the run. Example: run 2 occupies rows 4 to 6, and rows 4
				// and 5 are pinned. The loop reaches row 6, which is unpinned, so toRow is 6. If
				// row 6 were pinned too, row 7 would belong to run 3, rowRun would change and the
				// loop would stop with found still false.
				while (rowIndex >= 0 && rowIndex < this.dtPlan.Rows.Count && rowRun == run)
				{
					rowRun = DBObjects.GetInt(this.dtPlan.Rows[rowIndex]["Durchgang"]);
					if (db.DBObjects.GetBoolean(this.dtPlan.Rows[rowIndex]["pinned"]))
					{
						rowIndex++;
					}
					else
					{
						currentRun = rowRun;
						if (currentRun == run)
						{
							found = true;
							break;
						}
					}
				}
				if (!found)
				{
					ModuleContext.Instance.MessageBoxes.ShowAlert("Durchgang " + run.ToString() + " hat keinen Stand, der nicht festgepinnt wurde!");
					return;
				}
				// The new row is appended at the end, and PlanStart then moves it from the last
				// index to toRow.
				int toRow = rowIndex;
				DataRow drNewRow = this.dgPreview.DataTable.NewRow();
				this.dgPreview.DataTable.Rows.Add(drNewRow);
				this.PlanStart(drNewRow, false, sid, toRow);
			}
		}

		private void Reset_Click(object sender, EventArgs e)
		{
			// Reset only applies to a starter that is already planned.
			if (this.dgvStarts.SelectedRows.Count == 1 && (bool)this.dgvStarts.SelectedRows[0].Cells[0].Value)
			{
				int sid = DBObjects.GetInt(this.dgvStarts.SelectedRows[0].Cells[1].Value);
				int row = this.GetRow(sid);
				// GetRow returns Rows.Count when the start number is not in the preview, so this
				// guard catches that case.
				if (row >= this.dtPlan.Rows.Count)
				{
					return;
				}
				this.dtPlan.Rows.Remove(this.dtPlan.Rows[row]);
				this.dgvStarts.SelectedRows[0].Cells[0].Value = false;
				// Moving the ID to the unplanned list makes commit unplan this starter unless it
				// is planned again first.
				this.lPlannedSIDs.Remove(sid);
				this.lUnplannedSIDs.Add(sid);
				this.dgPreview.RecalcPlan();
			}
		}

		/// <summary>
		/// Linear scan that returns the index of the first row whose StartNr equals sid. Rows with
		/// an empty StartNr are skipped before conversion. Example: with three rows and no match,
		/// the result is 3.
		/// </summary>
		private int GetRow(int sid)
		{
			int row = 0;
			foreach (DataRow dataRow in this.dtPlan.Rows)
			{
				object startNr = dataRow["StartNr"];
				if (startNr != null && !string.IsNullOrEmpty(startNr.ToString()) && sid == DBObjects.GetInt(dataRow["StartNr"]))
				{
					break;
				}
				row++;
			}
			return row;
		}

		private void DgvStarts_MouseDown(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hitTestInfo = this.dgvStarts.HitTest(e.X, e.Y);
			if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
			{
				this.dgvStarts.ClearSelection();
				this.dgvStarts.Rows[hitTestInfo.RowIndex].Selected = true;
				// Dragging is only armed for starters that are not yet planned.
				if (!(bool)this.dgvStarts.Rows[hitTestInfo.RowIndex].Cells[0].Value)
				{
					this.dgPreview.RowMovingEnabled = true;
					this.dgPreview.DragMode = true;
				}
			}
		}

		private void DgvStarts_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.dgPreview.DragMode)
			{
				this.dgPreview.RowMovingEnabled = false;
				this.dgPreview.DragMode = false;
				// The Y coordinate is moved from starter-grid space to preview space. Example:
				// with the starter grid at Y 12 and the top panel 217 high, a pointer at Y 300
				// becomes 300 - 217 + 12 = 95.
				if (this.dgPreview.IsValidDrop(new MouseEventArgs(MouseButtons.Left, 1, e.X, e.Y - this.pTop.Height + this.dgvStarts.Location.Y, e.Delta)) && this.dgPreview.CurrentMouseRow >= 0)
				{
					DataRow dataRow = this.dtPlan.Rows[this.dgPreview.CurrentMouseRow];
					int dummyId = DBObjects.GetIntByDefault(dataRow["DummyID"], -1);
					int dummyType = DBObjects.GetIntByDefault(dataRow["dummy_type"], -1);
					bool replaceDummy = false;
					// Only a placeholder row with a positive DummyID and dummy_type 0 offers
					// replacement.
					if (dummyId > 0 && dummyType == 0)
					{
						replaceDummy = (ModuleContext.Instance.MessageBoxes.ShowQuestion("Möchten Sie den Platzhalter ersetzen?") == System.Windows.Forms.DialogResult.Yes);
						if (replaceDummy)
						{
							this.lRemovedDummies.Add(dummyId);
						}
					}
					DataRow drNewRow;
					if (replaceDummy)
					{
						// The placeholder row is overwritten in place, so PlanStart does not move
						// it.
						drNewRow = dataRow;
					}
					else
					{
						drNewRow = this.dgPreview.DataTable.NewRow();
						this.dgPreview.DataTable.Rows.Add(drNewRow);
					}
					int sid = DBObjects.GetInt(this.dgvStarts.SelectedRows[0].Cells[1].Value);
					int currentMouseRow = this.dgPreview.CurrentMouseRow;
					this.PlanStart(drNewRow, replaceDummy, sid, currentMouseRow);
				}
				this.dgPreview.Refresh();
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void DgvStarts_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.dgPreview.DragMode)
			{
				if (this.GetChildAtPoint(e.Location) == this.dgPreview)
				{
					MouseEventArgs e2 = new MouseEventArgs(MouseButtons.Left, 1, e.X, e.Y - this.pTop.Height + this.dgvStarts.Location.Y, e.Delta);
					this.dgPreview.RaiseMouseMove(e2);
					return;
				}
				Cursor.Current = System.Windows.Forms.Cursors.No;
			}
		}

		/// <summary>
		/// Loads the starter from the database and copies its data into drNewRow. It then moves the
		/// row to iToRow unless a placeholder is being replaced, and marks the starter as planned
		/// both in the starter grid and in lPlannedSIDs.
		/// </summary>
		private void PlanStart(DataRow drNewRow, bool replaceDummy, int sid, int iToRow)
		{
			Start2 start = DB_Starter.GetStart(sid, this.planningPanel.HandlesSecondRun);
			drNewRow["StartNr"] = sid;
			// Resetting the placeholder fields to -1 keeps the row from being offered for
			// replacement again.
			drNewRow["DummyID"] = -1;
			drNewRow["dummy_type"] = -1;
			drNewRow["Name"] = start.Name;
			drNewRow["Verein"] = start.Club.Label;
			// TID and MNr are only written when the values are valid; otherwise the cells keep
			// their previous content.
			if (start.TeamID >= 0)
			{
				drNewRow["TID"] = start.TeamID;
			}
			if (start.TeamNo > 0)
			{
				drNewRow["MNr"] = start.TeamNo;
			}
			drNewRow["Vorergebnis"] = start.Preresult;
			drNewRow["AK"] = start.Contest.Class.Code;
			drNewRow["pinned"] = false;
			drNewRow["ContestStr"] = start.Contest.Code;
			if (!replaceDummy)
			{
				// The row to plan is the last one in the table, because the callers append it just
				// before calling this method.
				int fromRow = this.dgPreview.DataTable.Rows.Count - 1;
				this.dgPreview.MoveRowFromTo(fromRow, iToRow);
			}
			this.dgPreview.CurrentRowIndex = iToRow;
			this.dgvStarts.SelectedRows[0].Cells[0].Value = true;
			this.lPlannedSIDs.Add(sid);
			// AcceptChanges marks every row in the preview table as unchanged.
			this.dtPlan.AcceptChanges();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
			// The tables are cleared and disposed after base.Dispose, once the grids that are
			// bound to them are disposed.
			this.dtPlan.Clear();
			this.dtPlan.Dispose();
			this.dtStarts.Clear();
			this.dtStarts.Dispose();
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			this.pTop = new de.allalia.Libraries.Components.Gradient.GradientPanel();
			this.dgtRun = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
			this.dgvStarts = new System.Windows.Forms.DataGridView();
			this.cPlanned = new DataGridViewCheckBoxColumn();
			this.cSID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cClub = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cPreresult = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cNotice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lRun = new Label();
			this.lPreview = new Label();
			this.btReset = new System.Windows.Forms.Button();
			this.btInsert = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btCommit = new System.Windows.Forms.Button();
			this.dgPreview = new PlanningDataGrid();
			this.pTop.SuspendLayout();
			((ISupportInitialize)this.dgvStarts).BeginInit();
			((ISupportInitialize)this.dgPreview).BeginInit();
			base.SuspendLayout();
			this.pTop.Controls.Add(this.dgtRun);
			this.pTop.Controls.Add(this.dgvStarts);
			this.pTop.Controls.Add(this.lRun);
			this.pTop.Controls.Add(this.lPreview);
			this.pTop.Controls.Add(this.btReset);
			this.pTop.Controls.Add(this.btInsert);
			this.pTop.Controls.Add(this.btCancel);
			this.pTop.Controls.Add(this.btCommit);
			this.pTop.Dock = DockStyle.Top;
			this.pTop.GradientColorOne = Color.FromArgb(192, 255, 192);
			this.pTop.GradientColorTwo = Color.White;
			this.pTop.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pTop.Location = new Point(0, 0);
			this.pTop.MinimumSize = new Size(500, 217);
			this.pTop.Name = "pTop";
			this.pTop.Size = new Size(844, 217);
			this.pTop.TabIndex = 0;
			this.dgtRun.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.dgtRun.BorderStyle = BorderStyle.FixedSingle;
			this.dgtRun.Digit = 1;
			this.dgtRun.Location = new Point(79, 166);
			this.dgtRun.Name = "dgtRun";
			this.dgtRun.Size = new Size(53, 20);
			this.dgtRun.TabIndex = 4;
			this.dgtRun.Text = "1";
			this.dgtRun.TextAlign = HorizontalAlignment.Right;
			this.dgtRun.Value = 1;
			this.dgvStarts.AllowUserToAddRows = false;
			this.dgvStarts.AllowUserToDeleteRows = false;
			this.dgvStarts.AllowUserToResizeRows = false;
			this.dgvStarts.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
			this.dgvStarts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvStarts.BackgroundColor = Color.White;
			this.dgvStarts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvStarts.Columns.AddRange(new DataGridViewColumn[]
			{
				this.cPlanned,
				this.cSID,
				this.cName,
				this.cClub,
				this.cPreresult,
				this.cNotice
			});
			this.dgvStarts.Location = new Point(12, 12);
			this.dgvStarts.MultiSelect = false;
			this.dgvStarts.Name = "dgvStarts";
			this.dgvStarts.ReadOnly = true;
			this.dgvStarts.RowHeadersVisible = false;
			this.dgvStarts.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvStarts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvStarts.ShowCellErrors = false;
			this.dgvStarts.ShowEditingIcon = false;
			this.dgvStarts.ShowRowErrors = false;
			this.dgvStarts.Size = new Size(820, 148);
			this.dgvStarts.TabIndex = 3;
			this.dgvStarts.MouseDown += new MouseEventHandler(this.DgvStarts_MouseDown);
			this.dgvStarts.MouseMove += new MouseEventHandler(this.DgvStarts_MouseMove);
			this.dgvStarts.MouseUp += new MouseEventHandler(this.DgvStarts_MouseUp);
			this.cPlanned.DataPropertyName = "planned";
			this.cPlanned.FillWeight = 15f;
			this.cPlanned.HeaderText = "Eingeplant";
			this.cPlanned.MinimumWidth = 60;
			this.cPlanned.Name = "cPlanned";
			this.cPlanned.ReadOnly = true;
			this.cPlanned.Resizable = DataGridViewTriState.True;
			this.cPlanned.SortMode = DataGridViewColumnSortMode.Automatic;
			this.cSID.DataPropertyName = "SID";
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.cSID.DefaultCellStyle = dataGridViewCellStyle;
			this.cSID.FillWeight = 20f;
			this.cSID.HeaderText = "StartNr";
			this.cSID.MinimumWidth = 42;
			this.cSID.Name = "cSID";
			this.cSID.ReadOnly = true;
			this.cName.DataPropertyName = "sname";
			this.cName.FillWeight = 87f;
			this.cName.HeaderText = "Name";
			this.cName.MinimumWidth = 100;
			this.cName.Name = "cName";
			this.cName.ReadOnly = true;
			this.cClub.DataPropertyName = "club";
			this.cClub.FillWeight = 89f;
			this.cClub.HeaderText = "Verein";
			this.cClub.MinimumWidth = 100;
			this.cClub.Name = "cClub";
			this.cClub.ReadOnly = true;
			this.cPreresult.DataPropertyName = "preresult";
			this.cPreresult.FillWeight = 21f;
			this.cPreresult.HeaderText = "Vorergebnis";
			this.cPreresult.MinimumWidth = 38;
			this.cPreresult.Name = "cPreresult";
			this.cPreresult.ReadOnly = true;
			this.cNotice.DataPropertyName = "reason";
			this.cNotice.FillWeight = 150f;
			this.cNotice.HeaderText = "Bemerkung";
			this.cNotice.MinimumWidth = 100;
			this.cNotice.Name = "cNotice";
			this.cNotice.ReadOnly = true;
			this.lRun.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.lRun.AutoSize = true;
			this.lRun.BackColor = Color.Transparent;
			this.lRun.Location = new Point(9, 169);
			this.lRun.Name = "lRun";
			this.lRun.Size = new Size(63, 13);
			this.lRun.TabIndex = 2;
			this.lRun.Text = "Durchgang:";
			this.lPreview.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.lPreview.AutoSize = true;
			this.lPreview.BackColor = Color.Transparent;
			this.lPreview.Location = new Point(9, 201);
			this.lPreview.Name = "lPreview";
			this.lPreview.Size = new Size(125, 13);
			this.lPreview.TabIndex = 2;
			this.lPreview.Text = "Vorschau des Startplans:";
			this.btReset.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btReset.BackColor = Color.FromArgb(192, 255, 192);
			this.btReset.FlatStyle = FlatStyle.Flat;
			this.btReset.Location = new Point(240, 165);
			this.btReset.Name = "btReset";
			this.btReset.Size = new Size(96, 21);
			this.btReset.TabIndex = 1;
			this.btReset.Text = "&Zurücksetzen";
			this.btReset.UseVisualStyleBackColor = false;
			this.btReset.Click += new EventHandler(this.Reset_Click);
			this.btInsert.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btInsert.BackColor = Color.FromArgb(192, 255, 192);
			this.btInsert.FlatStyle = FlatStyle.Flat;
			this.btInsert.Location = new Point(138, 165);
			this.btInsert.Name = "btInsert";
			this.btInsert.Size = new Size(96, 21);
			this.btInsert.TabIndex = 1;
			this.btInsert.Text = "&Eintragen";
			this.btInsert.UseVisualStyleBackColor = false;
			this.btInsert.Click += new EventHandler(this.Insert_Click);
			this.btCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btCancel.BackColor = Color.FromArgb(192, 255, 192);
			this.btCancel.FlatStyle = FlatStyle.Flat;
			this.btCancel.Location = new Point(736, 165);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(96, 21);
			this.btCancel.TabIndex = 1;
			this.btCancel.Text = "&Abbrechen";
			this.btCancel.UseVisualStyleBackColor = false;
			this.btCancel.Click += new EventHandler(this.Cancel_Click);
			this.btCommit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btCommit.BackColor = Color.FromArgb(192, 255, 192);
			this.btCommit.FlatStyle = FlatStyle.Flat;
			this.btCommit.Location = new Point(634, 165);
			this.btCommit.Name = "btCommit";
			this.btCommit.Size = new Size(96, 21);
			this.btCommit.TabIndex = 1;
			this.btCommit.Text = "&Übernehmen";
			this.btCommit.UseVisualStyleBackColor = false;
			this.btCommit.Click += new EventHandler(this.Commit_Click);
			this.dgPreview.AllowDrop = true;
			this.dgPreview.BackgroundColor = Color.White;
			this.dgPreview.BorderStyle = BorderStyle.None;
			this.dgPreview.CaptionVisible = false;
			this.dgPreview.Contest = null;
			this.dgPreview.DataMember = "";
			this.dgPreview.DataTable = null;
			this.dgPreview.Dock = DockStyle.Fill;
			this.dgPreview.DragMode = false;
			this.dgPreview.HeaderForeColor = SystemColors.ControlText;
			this.dgPreview.Location = new Point(0, 217);
			this.dgPreview.Name = "dgPreview";
			this.dgPreview.PlanningPanel = null;
			this.dgPreview.ReadOnly = true;
			this.dgPreview.RowMovingEnabled = true;
			this.dgPreview.SelectedTeamID = -1;
			this.dgPreview.Size = new Size(844, 345);
			this.dgPreview.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(844, 562);
			base.Controls.Add(this.dgPreview);
			base.Controls.Add(this.pTop);
			base.MinimumSize = new Size(630, 280);
			base.Name = "NoticedForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Manuelle Einteilung";
			this.pTop.ResumeLayout(false);
			this.pTop.PerformLayout();
			((ISupportInitialize)this.dgvStarts).EndInit();
			((ISupportInitialize)this.dgPreview).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// IDs of placeholder rows that a drop replaced; commit deletes these placeholders.
		/// </summary>
		private readonly List<int> lRemovedDummies;

		/// <summary>
		/// Start numbers reset in this dialog. An ID can also appear in lPlannedSIDs if the starter
		/// was planned again.
		/// </summary>
		private readonly List<int> lUnplannedSIDs;

		/// <summary>
		/// Start numbers planned in this dialog. Commit writes each one at its current preview row.
		/// </summary>
		private readonly List<int> lPlannedSIDs;

		/// <summary>
		/// Preview plan table bound to dgPreview and filled from daPlan.
		/// </summary>
		private DataTable dtPlan;

		/// <summary>
		/// Noticed starters shown in dgvStarts; its planned column drives which actions are
		/// allowed.
		/// </summary>
		private readonly DataTable dtStarts;

		private readonly SQLiteDataAdapter daPlan;

		private readonly ContestStartplan contest;

		/// <summary>
		/// Set by Cancel and Commit before Close, so that OnClosing does not run Cancel a second
		/// time.
		/// </summary>
		private bool doDispose;

		private IContainer components;

		private de.allalia.Libraries.Components.Gradient.GradientPanel pTop;

		private Label lPreview;

		private System.Windows.Forms.Button btCancel;

		private System.Windows.Forms.Button btCommit;

		private PlanningDataGrid dgPreview;

		private DataGridView dgvStarts;

		private de.allalia.Libraries.Components.Textbox.DigitTextBox dgtRun;

		private System.Windows.Forms.Button btInsert;

		private System.Windows.Forms.Button btReset;

		private Label lRun;

		private DataGridViewCheckBoxColumn cPlanned;

		private DataGridViewTextBoxColumn cSID;

		private DataGridViewTextBoxColumn cName;

		private DataGridViewTextBoxColumn cClub;

		private DataGridViewTextBoxColumn cPreresult;

		private DataGridViewTextBoxColumn cNotice;
	}
}
