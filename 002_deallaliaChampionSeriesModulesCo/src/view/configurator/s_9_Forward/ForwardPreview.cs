/*
 * Read-only preview form. For each contest passed in, it fetches the starters with the same
 * DB_Starter query that the forward list uses. It adds one table row per starter, including
 * whether that starter is forwarded.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Vorschau der Weitermeldung: je gewähltem Wettbewerb die Starter mit Ergebnis, wie sie die
	/// Weitermeldungsliste liest, und ob sie weitergemeldet werden.
	/// </summary>
	public class ForwardPreview : Form
	{
		private DataGridView dgvPreview;
		private Button btClose;

		/// <summary> Die Zeilen der Vorschau, eine je Starter. </summary>
		internal DataTable PreviewTable { get; }

		public ForwardPreview( List<Contest> contests ) {
			InitializeComponent();
			this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;

			// The column order here must match the value order in Rows.Add below. StartNr,
			// Ergebnis and the two flags are typed, so the grid treats them as numbers and
			// checkboxes.
			PreviewTable = new DataTable( "Weitermeldung" );
			PreviewTable.Columns.Add( "Wettbewerb" );
			PreviewTable.Columns.Add( "StartNr", typeof( int ) );
			PreviewTable.Columns.Add( "Name" );
			PreviewTable.Columns.Add( "Verein" );
			PreviewTable.Columns.Add( "Serien" );
			PreviewTable.Columns.Add( "Ergebnis", typeof( decimal ) );
			PreviewTable.Columns.Add( "nzQ", typeof( bool ) );
			PreviewTable.Columns.Add( "Weitermeldung", typeof( bool ) );
			foreach( Contest contest in contests ) {
				foreach( Starter2 s in DB_Starter.GetStartsByContest4RetransmissionList( contest.CON_ID, false ) ) {
					// A starter without a club gets an empty club cell instead of causing an
					// exception.
					PreviewTable.Rows.Add( contest.Code, s.SID, s.Name, s.Club?.Label, s.SeriesString, s.Result, s.NZQ, s.Forward );
				}
			}
			dgvPreview.DataSource = PreviewTable;
		}

		private void InitializeComponent() {
			this.dgvPreview = new DataGridView();
			this.btClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvPreview
			// 
			this.dgvPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvPreview.Location = new Point( 6, 6 );
			this.dgvPreview.Size = new Size( 688, 400 );
			this.dgvPreview.ReadOnly = true;
			this.dgvPreview.AllowUserToAddRows = false;
			this.dgvPreview.AllowUserToDeleteRows = false;
			this.dgvPreview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvPreview.Name = "dgvPreview";
			// 
			// btClose
			// 
			this.btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btClose.Location = new Point( 606, 412 );
			this.btClose.Size = new Size( 88, 24 );
			this.btClose.Text = "Schließen";
			this.btClose.DialogResult = DialogResult.OK;
			// 
			// ForwardPreview
			// 
			this.ClientSize = new Size( 700, 442 );
			this.Controls.Add( this.dgvPreview );
			this.Controls.Add( this.btClose );
			this.AcceptButton = this.btClose;
			this.CancelButton = this.btClose;
			this.Text = "Vorschau der Weitermeldung";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
			this.ResumeLayout( false );
		}
	}
}
