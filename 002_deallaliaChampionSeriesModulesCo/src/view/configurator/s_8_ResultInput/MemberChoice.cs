/*
 * Lets the user pick one starter when a name search finds several. GetSNr is the entry point: it
 * queries DB_Starter.GetStarterByNameForResultInput and returns "NONE" for no match or the SNr of
 * a single match without showing the form. For more matches it makes the grid read-only and blocks
 * in ShowDialog. Commit then sets snr from the current row's first column and closes, and Cancel
 * sets it to null. GetSNr returns whatever snr holds afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using de.allalia.Libraries.Components.DataGrid;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput
{
	public class MemberChoice : Form
	{
		private DataGrid dgMembers;
		private Panel pNav;
		private Button bCancel;
		private Button bCommit;
		private BindingManagerBase bm;
		private DataTable dt;

		#region variables
		/// <summary>
		/// Stays "NOTHING" if the dialog is closed in a way that runs neither Commit_Click nor
		/// Cancel_Click, such as the title-bar close box, and GetSNr then returns it.
		/// </summary>
		private string	snr			= "NOTHING";
		#endregion

		private readonly System.ComponentModel.Container components;
		
		public MemberChoice()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DataGridTableStyle ts_search = new DataGridTableStyle();
			
			DataGridColumnStyle	cstyle;

			cstyle = new LabelColumn();
            // The column shown first depends on the licensed association, but the header always
            // reads "WKPNr".
            cstyle.MappingName = LicenceHost.Instance.Current.Association.CompareTo("SYROVAN") == 0 ? "Mitgliedsnr" : "WKPNr";
            cstyle.HeaderText = "WKPNr";
			ts_search.GridColumnStyles.Add(cstyle);

			cstyle = new LabelColumn();
			cstyle.MappingName = "Name";
            cstyle.HeaderText = "Name";
			ts_search.GridColumnStyles.Add(cstyle);

			cstyle = new LabelColumn();
			cstyle.MappingName = "Vorname";
            cstyle.HeaderText = "Vorname";
			ts_search.GridColumnStyles.Add(cstyle);

			cstyle = new LabelColumn();
			cstyle.MappingName = "Verein";
            cstyle.HeaderText = "Verein";
			ts_search.GridColumnStyles.Add(cstyle);

			cstyle = new LabelColumn();
			cstyle.MappingName = "WK";
            cstyle.HeaderText = "Wettkampf";
			ts_search.GridColumnStyles.Add(cstyle);

            dgMembers.TableStyles.Add(ts_search);

            pNav.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            dgMembers.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            dgMembers.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
            dgMembers.GridLineColor = ModuleContext.Instance.ColorControl.TableGridColor;
            dgMembers.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            dgMembers.AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;
            ts_search.AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;

		}

		private void InitializeComponent()
		{
            this.dgMembers = new System.Windows.Forms.DataGrid();
            this.pNav = new System.Windows.Forms.Panel();
            this.bCommit = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgMembers)).BeginInit();
            this.pNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgMembers
            // 
            this.dgMembers.BackgroundColor = System.Drawing.Color.White;
            this.dgMembers.CaptionVisible = false;
            this.dgMembers.DataMember = "";
            this.dgMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMembers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgMembers.Location = new System.Drawing.Point(0, 0);
            this.dgMembers.Name = "dgMembers";
            this.dgMembers.Size = new System.Drawing.Size(518, 241);
            this.dgMembers.TabIndex = 0;
            this.dgMembers.DoubleClick += new System.EventHandler(this.DataGrid_DoubleClick);
            this.dgMembers.MouseUp += new System.Windows.Forms.MouseEventHandler (this.DataGrid_MouseUp);
            this.dgMembers.CurrentCellChanged += new System.EventHandler (this.DataGrid_CurrentCellChanged);
            this.dgMembers.KeyUp += new System.Windows.Forms.KeyEventHandler (this.DataGrid_KeyUp);
            // 
            // pNav
            // 
            this.pNav.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pNav.Controls.Add(this.bCommit);
            this.pNav.Controls.Add(this.bCancel);
            this.pNav.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNav.Location = new System.Drawing.Point(0, 241);
            this.pNav.Name = "pNav";
            this.pNav.Size = new System.Drawing.Size(518, 32);
            this.pNav.TabIndex = 1;
            // 
            // bCommit
            // 
            this.bCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCommit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCommit.Location = new System.Drawing.Point(296, 4);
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
            this.bCancel.Location = new System.Drawing.Point(406, 4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(104, 24);
            this.bCancel.TabIndex = 0;
            this.bCancel.Text = "&Abbrechen";
            this.bCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // MemberChoice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(518, 273);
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
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		private void Cancel_Click(Object sender, EventArgs e)
		{
			// A null result marks a cancelled choice; the form is disposed here, so an instance
			// serves only one lookup.
			snr = null;
			dt.Dispose();
			this.Dispose();
		}

		public String GetSNr(string firstname,string name)
		{
            dt = DB_Starter.GetStarterByNameForResultInput(firstname, name);

			dgMembers.DataSource = dt;

			// Callers get three different results: "NONE" for no match, null for cancel and
			// "NOTHING" for a dialog closed any other way.
			if(dt.Rows.Count < 1)
			{
				dt.Dispose();
				return "NONE";
			}
			if(dt.Rows.Count == 1)
			{
				// A single match is read by the column name "SNr", while Commit_Click reads the
				// first column by position.
				String snr = dt.Rows[0]["SNr"].ToString();
				dt.Dispose();
				return snr;
			}
			
			CurrencyManager    cm;
			
			// The bound DataView is made read-only so the grid only offers selection.
			cm = (CurrencyManager)this.dgMembers.BindingContext[this.dgMembers.DataSource, this.dgMembers.DataMember];
			((DataView)cm.List).AllowEdit   = false;
			((DataView)cm.List).AllowDelete = false;
			((DataView)cm.List).AllowNew    = false;

			// bm is read by Commit_Click to get the chosen row.
			bm = this.dgMembers.BindingContext[this.dgMembers.DataSource, this.dgMembers.DataMember];

			// Highlights the initial current row before the dialog opens.
			DataGrid_CurrentCellChanged(null, null);
			this.ShowDialog(ModuleContext.Instance.Host.Form);
			
			return snr;
		}
		
		private void Commit_Click(Object sender, EventArgs e)
		{
			// The grid handlers pass a new object as sender, so only a null sender is turned away
			// here.
			if(sender == null) return;
			if(dgMembers.CurrentRowIndex < 0) return;

			snr = ((DataRowView)bm.Current).Row.ItemArray[0].ToString();
			dt.Dispose();
			// Closing ends the modal ShowDialog, so GetSNr continues and returns snr.
			this.Close();
		}
		
		private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Selects the whole current row so the choice is visible.
			dgMembers.Select(dgMembers.CurrentRowIndex);
		}

		private void DataGrid_MouseUp(object sender, MouseEventArgs e)
		{
			DataGrid_CurrentCellChanged(null, null);
		}

		private void DataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			DataGrid_CurrentCellChanged(null, null);
			// Enter commits the highlighted row, just like a double click.
			if(e.KeyCode == Keys.Return)
				Commit_Click(new object(), null);
		}

		private void DataGrid_DoubleClick(object sender, EventArgs e)
		{   
			DataGrid_CurrentCellChanged(null, null);
			Commit_Click(new object(), null);
		}
	}
}
