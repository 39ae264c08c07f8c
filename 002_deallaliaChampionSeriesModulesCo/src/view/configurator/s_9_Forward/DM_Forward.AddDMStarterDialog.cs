/*
 * Dialog for additional DM starts. The grid shows the list from DB_Starter, and Add checks the
 * entered start number and contest before storing a new entry. Delete removes the selected entry.
 * Each change reloads the grid from the database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	public partial class DM_Forward
	{
		/// <summary>
		/// Zusätzliche Starts zur DM: ein vorhandener Start (Startnummer) wird zusätzlich in einem
		/// weiteren Wettbewerb weitergemeldet (CS_STARTS_DM). Die Liste zeigt die zusätzlichen
		/// Starts; "Hinzufügen" legt einen an, "Entfernen" löscht den markierten.
		/// </summary>
		public class AddDMStarterDialog : Form
		{
			private DataGridView dgvStarts;
			private Label lblStartNr;
			private Label lblContest;
			private TextBox tbStartNr;
			private TextBox tbContest;
			private Button btAdd;
			private Button btDelete;
			private Button btClose;

			public AddDMStarterDialog() {
				InitializeComponent();
				this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
				this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
				LoadStarts();
			}

			private void LoadStarts() {
				dgvStarts.DataSource = DB_Starter.GetAdditionalDMStarter();
			}

			internal void Add_Click( object sender, EventArgs e ) {
				int sid;
				// Rejects text that is not an integer and any number with no row in CS_STARTS. The
				// count query runs only after parsing has succeeded.
				if( !int.TryParse( tbStartNr.Text.Trim(), out sid ) || DBAccess.Connection.GetInt( "SELECT count(*) FROM CS_STARTS WHERE SID=" + sid.ToString(), 0 ) == 0 ) {
					ModuleContext.Instance.MessageBoxes.ShowAlert( "Es gibt keinen Start mit der Startnummer " + tbStartNr.Text + "!" );
					return;
				}
				if( tbContest.Text.Trim().Length == 0 ) {
					ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurde kein Wettbewerb angegeben!" );
					return;
				}
				DB_Starter.AddAdditionalDMStarter( sid, tbContest.Text.Trim() );
				// Only the start number is cleared, so several starts can be added to the same
				// contest one after another.
				tbStartNr.Text = "";
				LoadStarts();
			}

			private void Delete_Click( object sender, EventArgs e ) {
				// Does nothing when no row is selected. An entry is deleted by the original start
				// ID of the selected row.
				if( dgvStarts.CurrentRow?.DataBoundItem is AdditionalDMStarter start ) {
					DB_Starter.DeleteAdditionalDMStarter( start.OriginalSID );
					LoadStarts();
				}
			}

			private void InitializeComponent() {
				this.dgvStarts = new DataGridView();
				this.lblStartNr = new Label();
				this.lblContest = new Label();
				this.tbStartNr = new TextBox();
				this.tbContest = new TextBox();
				this.btAdd = new Button();
				this.btDelete = new Button();
				this.btClose = new Button();
				((System.ComponentModel.ISupportInitialize)(this.dgvStarts)).BeginInit();
				this.SuspendLayout();
				// 
				// dgvStarts
				// 
				this.dgvStarts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				this.dgvStarts.Location = new Point( 6, 6 );
				this.dgvStarts.Size = new Size( 548, 250 );
				this.dgvStarts.ReadOnly = true;
				this.dgvStarts.AllowUserToAddRows = false;
				this.dgvStarts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				this.dgvStarts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				this.dgvStarts.Name = "dgvStarts";
				// 
				// lblStartNr / tbStartNr
				// 
				this.lblStartNr.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.lblStartNr.AutoSize = true;
				this.lblStartNr.Location = new Point( 6, 267 );
				this.lblStartNr.Text = "Startnummer:";
				this.tbStartNr.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.tbStartNr.Location = new Point( 86, 264 );
				this.tbStartNr.Size = new Size( 60, 20 );
				this.tbStartNr.Name = "tbStartNr";
				// 
				// lblContest / tbContest
				// 
				this.lblContest.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.lblContest.AutoSize = true;
				this.lblContest.Location = new Point( 156, 267 );
				this.lblContest.Text = "Wettbewerb:";
				this.tbContest.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.tbContest.Location = new Point( 230, 264 );
				this.tbContest.Size = new Size( 80, 20 );
				this.tbContest.MaxLength = 10;
				this.tbContest.Name = "tbContest";
				// 
				// btAdd
				// 
				this.btAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.btAdd.Location = new Point( 318, 262 );
				this.btAdd.Size = new Size( 80, 24 );
				this.btAdd.Text = "Hinzufügen";
				this.btAdd.Click += new EventHandler( this.Add_Click );
				// 
				// btDelete
				// 
				this.btDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				this.btDelete.Location = new Point( 404, 262 );
				this.btDelete.Size = new Size( 75, 24 );
				this.btDelete.Text = "Entfernen";
				this.btDelete.Click += new EventHandler( this.Delete_Click );
				// 
				// btClose
				// 
				this.btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				this.btClose.Location = new Point( 484, 262 );
				this.btClose.Size = new Size( 70, 24 );
				this.btClose.Text = "Schließen";
				this.btClose.DialogResult = DialogResult.OK;
				// 
				// AddDMStarterDialog
				// 
				this.ClientSize = new Size( 560, 292 );
				this.Controls.Add( this.dgvStarts );
				this.Controls.Add( this.lblStartNr );
				this.Controls.Add( this.tbStartNr );
				this.Controls.Add( this.lblContest );
				this.Controls.Add( this.tbContest );
				this.Controls.Add( this.btAdd );
				this.Controls.Add( this.btDelete );
				this.Controls.Add( this.btClose );
				this.CancelButton = this.btClose;
				this.Text = "Zusätzliche Starts zur DM";
				this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				this.StartPosition = FormStartPosition.CenterParent;
				this.ShowInTaskbar = false;
				((System.ComponentModel.ISupportInitialize)(this.dgvStarts)).EndInit();
				this.ResumeLayout( false );
				this.PerformLayout();
			}
		}
	}
}
