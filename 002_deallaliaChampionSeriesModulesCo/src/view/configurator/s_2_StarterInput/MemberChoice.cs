/*
 * A modal picker that looks up members either by surname and first name or by member number and
 * returns the number of the chosen member as a string. Both GetWKP overloads fill dtMembers from
 * DB_Members and then decide: no rows gives NONE, one row returns that row's first column without
 * showing the form, and two or more rows show the grid modally. In the modal case the grid
 * handlers record the user's pick in wkp, which GetWKP returns once ShowDialog ends.
 * ContestEventArgs is event data carrying a single contest id.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.DataGrid;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput
{
	public class ContestEventArgs : EventArgs
	{
		/// <summary>
		/// Contest id passed in through the constructor and exposed read/write as CON_ID.
		/// </summary>
		private int eaConId;

		public int CON_ID
		{
			get{return eaConId;}
			set{eaConId = value;}
		}

		public ContestEventArgs(int eaConId)
		{
			this.eaConId = eaConId;
		}
	}

	/// <summary>
	/// Summary description for MemberChoice.
	/// </summary>
	public class MemberChoice : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sentinel results that GetWKP returns in place of a member number, so callers must
		/// compare against these before using the value.
		/// </summary>
		public const string CANCEL = "CANCEL";
		public const string NONE	 = "NONE";
		/// <summary>
		/// Result slot shared by GetWKP and the button handlers; it starts as CANCEL, so a fresh
		/// dialog closed without a commit returns CANCEL.
		/// </summary>
		string wkp = CANCEL;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bCommit;
		private System.Windows.Forms.BindingManagerBase bm;
		private System.Windows.Forms.DataGrid dgMembers;
		private System.Data.DataTable dtMembers;
		private System.Windows.Forms.Panel pNav;
		private UneditableTextBoxColumn cWKP;
		private UneditableTextBoxColumn cName;
		private UneditableTextBoxColumn cFirstname;
		private UneditableTextBoxColumn cClub;
		private System.Windows.Forms.DataGridTextBoxColumn cAK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public MemberChoice()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The module's colour scheme replaces the colours set in InitializeComponent.
			this.pNav.BackColor			= ModuleContext.Instance.ColorControl.BackColor;
			this.dgMembers.BackColor		= ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgMembers.BackgroundColor	= ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgMembers.GridLineColor	= ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgMembers.ForeColor		= ModuleContext.Instance.ColorControl.FontColor;
			this.dgMembers.AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;
			// The member number column is titled "Mitgliedsnr" only when the licence association
			// is "SYROVAN". Otherwise it keeps the designer title.
			this.cWKP.HeaderText			= LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0 ? "Mitgliedsnr" : "WKPNr";
		}

 
		private void InitializeComponent()
		{
			this.dgMembers = new System.Windows.Forms.DataGrid();
			this.cWKP = new de.allalia.Libraries.Components.DataGrid.UneditableTextBoxColumn();
			this.cName = new de.allalia.Libraries.Components.DataGrid.UneditableTextBoxColumn();
			this.cFirstname = new de.allalia.Libraries.Components.DataGrid.UneditableTextBoxColumn();
			this.cClub = new de.allalia.Libraries.Components.DataGrid.UneditableTextBoxColumn();
			this.pNav = new System.Windows.Forms.Panel();
			this.bCommit = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.cAK = new System.Windows.Forms.DataGridTextBoxColumn();
			System.Windows.Forms.DataGridTableStyle dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			((System.ComponentModel.ISupportInitialize)(this.dgMembers)).BeginInit();
			this.pNav.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgMembers
			// 
			dataGridTableStyle1.DataGrid = this.dgMembers;
			dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.cWKP,
            this.cName,
            this.cFirstname,
            this.cClub,
            this.cAK});
			dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dataGridTableStyle1.ReadOnly = true;
			this.dgMembers.BackgroundColor = System.Drawing.Color.White;
			this.dgMembers.CaptionVisible = false;
			this.dgMembers.DataMember = "";
			this.dgMembers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMembers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgMembers.Location = new System.Drawing.Point(0, 0);
			this.dgMembers.Name = "dgMembers";
			this.dgMembers.Size = new System.Drawing.Size(623, 386);
			this.dgMembers.TabIndex = 0;
			this.dgMembers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            dataGridTableStyle1});
			this.dgMembers.CurrentCellChanged += new System.EventHandler(this.Members_CurrentCellChanged);
			this.dgMembers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Members_KeyUp);
			this.dgMembers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Members_MouseDoubleClick);
			this.dgMembers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Members_MouseUp);
			// 
			// cWKP
			// 
			this.cWKP.Format = "";
			this.cWKP.FormatInfo = null;
			this.cWKP.HeaderText = "WKPNr";
			this.cWKP.MappingName = "WKPNr";
			this.cWKP.ReadOnly = true;
			this.cWKP.Width = 75;
			// 
			// cName
			// 
			this.cName.Format = "";
			this.cName.FormatInfo = null;
			this.cName.HeaderText = "Name";
			this.cName.MappingName = "Name";
			this.cName.ReadOnly = true;
			this.cName.Width = 75;
			// 
			// cFirstname
			// 
			this.cFirstname.Format = "";
			this.cFirstname.FormatInfo = null;
			this.cFirstname.HeaderText = "Vorname";
			this.cFirstname.MappingName = "Vorname";
			this.cFirstname.ReadOnly = true;
			this.cFirstname.Width = 75;
			// 
			// cClub
			// 
			this.cClub.Format = "";
			this.cClub.FormatInfo = null;
			this.cClub.HeaderText = "Verein";
			this.cClub.MappingName = "Verein";
			this.cClub.ReadOnly = true;
			this.cClub.Width = 75;
			// 
			// pNav
			// 
			this.pNav.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.pNav.Controls.Add(this.bCommit);
			this.pNav.Controls.Add(this.bCancel);
			this.pNav.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pNav.Location = new System.Drawing.Point(0, 386);
			this.pNav.Name = "pNav";
			this.pNav.Size = new System.Drawing.Size(623, 32);
			this.pNav.TabIndex = 1;
			// 
			// bCommit
			// 
			this.bCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bCommit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCommit.Location = new System.Drawing.Point(401, 4);
			this.bCommit.Name = "bCommit";
			this.bCommit.Size = new System.Drawing.Size(104, 24);
			this.bCommit.TabIndex = 1;
			this.bCommit.Text = "Ü&bernehmen";
			this.bCommit.Click += new System.EventHandler(this.Commit_Click);
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(512, 4);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(104, 24);
			this.bCancel.TabIndex = 0;
			this.bCancel.Text = "&Abbrechen";
			this.bCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// cAK
			// 
			this.cAK.Format = "";
			this.cAK.FormatInfo = null;
			this.cAK.HeaderText = "AK";
			this.cAK.MappingName = "AK";
			this.cAK.ReadOnly = true;
			this.cAK.Width = 50;
			// 
			// MemberChoice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(623, 418);
			this.Controls.Add(this.dgMembers);
			this.Controls.Add(this.pNav);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MemberChoice";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gefundene Datensätze:";
			((System.ComponentModel.ISupportInitialize)(this.dgMembers)).EndInit();
			this.pNav.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components?.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Open a choice from members on surname and firsname
		/// </summary>
		public string GetWKP(string name,string firstname)
		{	dtMembers = DB_Members.GetMember(name,firstname);
			// Binding happens before the row-count check, so the grid and its table style are
			// prepared even on the paths that never show the form.
			dgMembers.DataSource = dtMembers;
			de.allalia.Libraries.Components.DataGrid.Utils.ResizeColumnsToMinWidth(dgMembers, true);
			this.dgMembers.TableStyles[0].AlternatingBackColor	= ModuleContext.Instance.ColorControl.BackColor;
			this.dgMembers.TableStyles[0].GridLineColor			= ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgMembers.TableStyles[0].BackColor				= ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgMembers.TableStyles[0].ForeColor				= ModuleContext.Instance.ColorControl.FontColor;
			
			// With 0 rows the caller gets NONE; with 1 row the first column is returned at once;
			// only 2 or more rows fall through to the dialog.
			if(dtMembers.Rows.Count < 1)
			{	wkp = NONE;
				Clear();
				return wkp;
			}
			else if(dtMembers.Rows.Count == 1)
			{	wkp = dtMembers.Rows[0].ItemArray[0].ToString();
				Clear();
				return wkp;
			}
			// Turning off edit, delete and new on the bound DataView keeps the grid read-only and
			// hides the empty append row.
			CurrencyManager cm = (CurrencyManager)dgMembers.BindingContext[dgMembers.DataSource, dgMembers.DataMember];
			((DataView)cm.List).AllowEdit = false;
			((DataView)cm.List).AllowDelete = false;
			((DataView)cm.List).AllowNew = false;			
			// bm is kept so Commit_Click can read the current row. It is set only on this path,
			// the only one that opens the dialog.
			bm = dgMembers.BindingContext[dgMembers.DataSource, dgMembers.DataMember];	
			// Highlights the whole starting row before the user sees the grid.
			Members_CurrentCellChanged(null, null);
			this.ShowDialog();
			return wkp;
		}

		/// <summary>
		/// Open a choice from members on the member number
		/// </summary>
		public string GetWKP(string wkpnr)
		{	dtMembers = DB_Members.GetMember(wkpnr);
			dgMembers.DataSource = dtMembers;
			// The column that shows the number is bound to a field named WKP for this lookup
			// instead of WKPNr.
			this.cWKP.MappingName = "WKP";
			de.allalia.Libraries.Components.DataGrid.Utils.ResizeColumnsToMinWidth(dgMembers, true);
			this.dgMembers.TableStyles[0].AlternatingBackColor	= ModuleContext.Instance.ColorControl.BackColor;
			this.dgMembers.TableStyles[0].GridLineColor			= ModuleContext.Instance.ColorControl.TableGridColor;
			this.dgMembers.TableStyles[0].BackColor				= ModuleContext.Instance.ColorControl.DesktopColor;
			this.dgMembers.TableStyles[0].ForeColor				= ModuleContext.Instance.ColorControl.FontColor;
			
			if(dtMembers.Rows.Count < 1)
			{	wkp = NONE;
				Clear();
				return wkp;
			}
			else if(dtMembers.Rows.Count == 1)
			{	wkp = dtMembers.Rows[0].ItemArray[0].ToString();
				Clear();
				return wkp;
			}
			CurrencyManager cm = (CurrencyManager)dgMembers.BindingContext[dgMembers.DataSource, dgMembers.DataMember];
			((DataView)cm.List).AllowEdit = false;
			((DataView)cm.List).AllowDelete = false;
			((DataView)cm.List).AllowNew = false;			
			bm = dgMembers.BindingContext[dgMembers.DataSource, dgMembers.DataMember];	
			Members_CurrentCellChanged(null, null);
			this.ShowDialog();
			return wkp;
		}
		
		private void Cancel_Click(object sender, System.EventArgs e)
		{	wkp = CANCEL;
			Clear();
			this.Dispose();
		}
		/// <summary>
		/// Ignores the commit when no row is current. Otherwise it copies the current row's first
		/// column into wkp and closes, which ends ShowDialog in GetWKP.
		/// </summary>
		private void Commit_Click(object sender, System.EventArgs e)
		{	if(dgMembers.CurrentRowIndex < 0)
				return;
			wkp = ((DataRowView)bm.Current).Row.ItemArray[0].ToString();						
			Clear();
			this.Close();
		}

		/// <summary>
		/// Turns a cell selection into a full-row selection, so the row being picked is visible;
		/// mouse and key handlers call it after every move.
		/// </summary>
		private void Members_CurrentCellChanged(object sender, System.EventArgs e)
		{	if(dgMembers.CurrentRowIndex >= 0)
				dgMembers.Select(dgMembers.CurrentRowIndex);
		}

		private void Members_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Members_CurrentCellChanged(null, null);
		}

		private void Members_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Commit_Click(this, new EventArgs());
		}

		/// <summary>
		/// Reselects the row after arrow keys. Return commits the current row, like a double click.
		/// </summary>
		private void Members_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.Members_CurrentCellChanged(null, null);
			switch(e.KeyCode)
			{	case Keys.Return: 
					this.Commit_Click(this, new EventArgs());
					return;
				default: break;
			}
		}
		
		/// <summary>
		/// Empties and disposes the member table once the result has been taken. dtMembers is null
		/// before the first GetWKP call, hence the check.
		/// </summary>
		private void Clear()
		{	if(dtMembers != null)
			{	this.dtMembers.Clear();
				this.dtMembers.Dispose();
			}
		}		
	}
}
