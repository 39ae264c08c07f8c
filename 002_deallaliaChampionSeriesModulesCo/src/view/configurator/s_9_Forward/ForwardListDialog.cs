using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Gemeinsamer Rahmen der Zuordnungsdialoge der Weitermeldung: eine Überschrift, eine
	/// bearbeitbare Tabelle und die Schaltflächen "Übernehmen" und "Abbrechen". "Übernehmen"
	/// schreibt die Tabelle über Save() in die Meisterschaft und schließt mit OK.
	/// </summary>
	public abstract class ForwardListDialog : Form
	{
		protected DataGridView dgvList;
		protected Label lblInfo;
		private Button btCommit;
		private Button btCancel;

		protected ForwardListDialog( string title, string info ) {
			InitializeComponent();
			this.Text = title;
			this.lblInfo.Text = info;
			this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			btCommit.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		}

		/// <summary> Schreibt den Inhalt der Tabelle in die Datenbank. </summary>
		protected abstract void Save();

		/// <summary> Fügt eine Textspalte für die Eigenschaft property hinzu. </summary>
		protected void AddColumn( string property, string header ) {
			dgvList.Columns.Add( new DataGridViewTextBoxColumn {
				DataPropertyName = property,
				Name = property,
				HeaderText = header,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
			} );
		}

		internal void Commit_Click( object sender, EventArgs e ) {
			// Ends a pending cell edit, so the value typed last is saved as well.
			dgvList.EndEdit();
			Save();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void Cancel_Click( object sender, EventArgs e ) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void InitializeComponent() {
			this.dgvList = new DataGridView();
			this.lblInfo = new Label();
			this.btCommit = new Button();
			this.btCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = DockStyle.Top;
			this.lblInfo.Height = 40;
			this.lblInfo.Padding = new Padding( 6 );
			this.lblInfo.Name = "lblInfo";
			// 
			// dgvList
			// 
			this.dgvList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvList.AutoGenerateColumns = false;
			this.dgvList.Location = new Point( 6, 44 );
			this.dgvList.Size = new Size( 468, 270 );
			this.dgvList.Name = "dgvList";
			this.dgvList.TabIndex = 0;
			// 
			// btCommit
			// 
			this.btCommit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btCommit.Location = new Point( 292, 322 );
			this.btCommit.Size = new Size( 88, 24 );
			this.btCommit.Name = "btCommit";
			this.btCommit.TabIndex = 1;
			this.btCommit.Text = "Übernehmen";
			this.btCommit.Click += new EventHandler( this.Commit_Click );
			// 
			// btCancel
			// 
			this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btCancel.Location = new Point( 386, 322 );
			this.btCancel.Size = new Size( 88, 24 );
			this.btCancel.Name = "btCancel";
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Abbrechen";
			this.btCancel.Click += new EventHandler( this.Cancel_Click );
			// 
			// ForwardListDialog
			// 
			this.ClientSize = new Size( 480, 352 );
			this.Controls.Add( this.dgvList );
			this.Controls.Add( this.lblInfo );
			this.Controls.Add( this.btCommit );
			this.Controls.Add( this.btCancel );
			this.AcceptButton = this.btCommit;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
			this.ResumeLayout( false );
		}
	}
}
