/*
 * Shows the start window with the saved championship projects that match the current licence. The
 * constructor subscribes to LicenceHost.LicenceChanged. Each change rewrites the licensee label
 * and refills the grid from Program.Configurator through RefreshProjectSource. Clicking a title
 * opens the CSProject stored in that cell, and the button hands over to Mainframe. Resizing keeps
 * the logo square, and size changes rebuild a 16x16 window icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

using de.allalia.ChampionSeries.VMReport.db;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.VMReport.view
{
	/// <summary>
	/// Startbildschirm des Front-Ends mit Liste der gespeicherten Projekte
	/// </summary>
	public class Startscreen : Form
	{
		private System.ComponentModel.Container components = null;
		private Panel pHeader;
		private de.allalia.Libraries.Components.Gradient.GradientLabel lHeader;
		private Button bMAS;
		private Panel pBgKP;
		/// <summary>
		/// Column 0 holds the CSProject objects themselves and column 1 holds their
		/// LastChangedString. The click handler casts column 0 back to CSProject.
		/// </summary>
		private DataGridView _dgv_projects;
		private Panel pTableCaption;
		private Label lTitle;
		private Label lDate;
		private DataGridViewLinkColumn cTitel;
		private PictureBox pbLogo;
		private Label lLicensee;
		private Panel pLicence;
		private Label lLicence;	
		private Label lInfo;
		private DataGridViewTextBoxColumn cDate;
		
		public Startscreen()
		{
			InitializeComponent();
			// The grid stays empty until the first LicenceChanged event or an outside call to
			// RefreshProjectSource.
			LicenceHost.Instance.LicenceChanged += new EventHandler(LicenceChanged);			
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows-Formular-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.  
		/// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Startscreen));
			this.bMAS = new System.Windows.Forms.Button();
			this.pBgKP = new System.Windows.Forms.Panel();
			this.lInfo = new System.Windows.Forms.Label();
			this.lLicensee = new System.Windows.Forms.Label();
			this.pLicence = new System.Windows.Forms.Panel();
			this.lLicence = new System.Windows.Forms.Label();
			this._dgv_projects = new System.Windows.Forms.DataGridView();
			this.cTitel = new System.Windows.Forms.DataGridViewLinkColumn();
			this.cDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pHeader = new System.Windows.Forms.Panel();
			this.lHeader = new de.allalia.Libraries.Components.Gradient.GradientLabel();
			this.pTableCaption = new System.Windows.Forms.Panel();
			this.lDate = new System.Windows.Forms.Label();
			this.lTitle = new System.Windows.Forms.Label();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.pBgKP.SuspendLayout();
			this.pLicence.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._dgv_projects)).BeginInit();
			this.pHeader.SuspendLayout();
			this.pTableCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// bMAS
			// 
			this.bMAS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bMAS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(228)))));
			this.bMAS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bMAS.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMAS.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.bMAS.Location = new System.Drawing.Point(16, 491);
			this.bMAS.Name = "bMAS";
			this.bMAS.Size = new System.Drawing.Size(367, 24);
			this.bMAS.TabIndex = 1;
			this.bMAS.Text = "Meisterschaftsassistent";
			this.bMAS.UseVisualStyleBackColor = false;
			this.bMAS.Click += new System.EventHandler(this.bMAS_Click);
			// 
			// pBgKP
			// 
			this.pBgKP.Controls.Add(this.lInfo);
			this.pBgKP.Controls.Add(this.lLicensee);
			this.pBgKP.Controls.Add(this.pLicence);
			this.pBgKP.Controls.Add(this._dgv_projects);
			this.pBgKP.Controls.Add(this.pHeader);
			this.pBgKP.Controls.Add(this.pTableCaption);
			this.pBgKP.Controls.Add(this.pbLogo);
			this.pBgKP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pBgKP.Location = new System.Drawing.Point(0, 0);
			this.pBgKP.Name = "pBgKP";
			this.pBgKP.Size = new System.Drawing.Size(760, 527);
			this.pBgKP.TabIndex = 5;
			// 
			// lInfo
			// 
			this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lInfo.AutoSize = true;
			this.lInfo.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lInfo.Location = new System.Drawing.Point(17, 474);
			this.lInfo.Name = "lInfo";
			this.lInfo.Size = new System.Drawing.Size(133, 13);
			this.lInfo.TabIndex = 7;
			this.lInfo.Text = "* Keiner Lizenz zugeordnet";
			// 
			// lLicensee
			// 
			this.lLicensee.AutoSize = true;
			this.lLicensee.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lLicensee.Location = new System.Drawing.Point(408, 101);
			this.lLicensee.Name = "lLicensee";
			this.lLicensee.Size = new System.Drawing.Size(149, 16);
			this.lLicensee.TabIndex = 6;
			this.lLicensee.Text = "Unregistrierte Version!";
			// 
			// pLicence
			// 
			this.pLicence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.pLicence.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(189)))), ((int)(((byte)(252)))));
			this.pLicence.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pLicence.Controls.Add(this.lLicence);
			this.pLicence.Location = new System.Drawing.Point(403, 64);
			this.pLicence.Name = "pLicence";
			this.pLicence.Size = new System.Drawing.Size(340, 20);
			this.pLicence.TabIndex = 5;
			// 
			// lLicence
			// 
			this.lLicence.ForeColor = System.Drawing.Color.White;
			this.lLicence.Location = new System.Drawing.Point(3, 0);
			this.lLicence.Name = "lLicence";
			this.lLicence.Size = new System.Drawing.Size(163, 18);
			this.lLicence.TabIndex = 5;
			this.lLicence.Text = "Lizenznehmer:";
			this.lLicence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _dgv_projects
			// 
			this._dgv_projects.AllowUserToAddRows = false;
			this._dgv_projects.AllowUserToDeleteRows = false;
			this._dgv_projects.AllowUserToResizeColumns = false;
			this._dgv_projects.AllowUserToResizeRows = false;
			this._dgv_projects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left)));
			this._dgv_projects.BackgroundColor = System.Drawing.Color.White;
			this._dgv_projects.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this._dgv_projects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this._dgv_projects.ColumnHeadersVisible = false;
			this._dgv_projects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			            this.cTitel,
			            this.cDate});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._dgv_projects.DefaultCellStyle = dataGridViewCellStyle1;
			this._dgv_projects.GridColor = System.Drawing.Color.White;
			this._dgv_projects.Location = new System.Drawing.Point(16, 87);
			this._dgv_projects.Name = "_dgv_projects";
			this._dgv_projects.ReadOnly = true;
			this._dgv_projects.RowHeadersVisible = false;
			this._dgv_projects.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this._dgv_projects.RowTemplate.Height = 30;
			this._dgv_projects.RowTemplate.ReadOnly = true;
			this._dgv_projects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dgv_projects.Size = new System.Drawing.Size(368, 385);
			this._dgv_projects.TabIndex = 4;
			this._dgv_projects.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgv_projects_CellContentClick);
			// 
			// cTitel
			// 
			this.cTitel.ActiveLinkColor = System.Drawing.Color.Silver;
			this.cTitel.HeaderText = "Titel";
			this.cTitel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.cTitel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
			this.cTitel.Name = "cTitel";
			this.cTitel.ReadOnly = true;
			this.cTitel.TrackVisitedState = false;
			this.cTitel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
			this.cTitel.Width = 266;
			// 
			// cDate
			// 
			this.cDate.HeaderText = "Geändert";
			this.cDate.Name = "cDate";
			this.cDate.ReadOnly = true;
			// 
			// pHeader
			// 
			this.pHeader.Controls.Add(this.lHeader);
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.Location = new System.Drawing.Point(0, 0);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(760, 48);
			this.pHeader.TabIndex = 1;
			// 
			// lHeader
			// 
			this.lHeader.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.lHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lHeader.ForeColor = System.Drawing.Color.White;
			this.lHeader.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(189)))), ((int)(((byte)(252)))));
			this.lHeader.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(189)))), ((int)(((byte)(252)))));
			this.lHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
			this.lHeader.Hover = false;
			this.lHeader.Location = new System.Drawing.Point(0, 16);
			this.lHeader.Name = "lHeader";
			this.lHeader.Size = new System.Drawing.Size(760, 32);
			this.lHeader.TabIndex = 0;
			this.lHeader.Text = "   Vorhandene Meisterschaften";
			this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pTableCaption
			// 
			this.pTableCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(189)))), ((int)(((byte)(252)))));
			this.pTableCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pTableCaption.Controls.Add(this.lDate);
			this.pTableCaption.Controls.Add(this.lTitle);
			this.pTableCaption.Location = new System.Drawing.Point(16, 64);
			this.pTableCaption.Name = "pTableCaption";
			this.pTableCaption.Size = new System.Drawing.Size(368, 20);
			this.pTableCaption.TabIndex = 4;
			// 
			// lDate
			// 
			this.lDate.ForeColor = System.Drawing.Color.White;
			this.lDate.Location = new System.Drawing.Point(266, 0);
			this.lDate.Name = "lDate";
			this.lDate.Size = new System.Drawing.Size(97, 19);
			this.lDate.TabIndex = 6;
			this.lDate.Text = "Geändert";
			this.lDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lTitle
			// 
			this.lTitle.ForeColor = System.Drawing.Color.White;
			this.lTitle.Location = new System.Drawing.Point(3, 0);
			this.lTitle.Name = "lTitle";
			this.lTitle.Size = new System.Drawing.Size(163, 18);
			this.lTitle.TabIndex = 5;
			this.lTitle.Text = "Titel";
			this.lTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pbLogo
			// 
			this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
			this.pbLogo.Location = new System.Drawing.Point(363, 201);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(200, 200);
			this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbLogo.TabIndex = 3;
			this.pbLogo.TabStop = false;
			// 
			// Startscreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(760, 527);
			this.Controls.Add(this.bMAS);
			this.Controls.Add(this.pBgKP);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "Startscreen";
			this.Text = "Startseite";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.SizeChanged += new System.EventHandler(this.Startscreen_Maximize);
			this.pBgKP.ResumeLayout(false);
			this.pBgKP.PerformLayout();
			this.pLicence.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._dgv_projects)).EndInit();
			this.pHeader.ResumeLayout(false);
			this.pTableCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		private void LicenceChanged(object sender, EventArgs e)
		{
			lLicensee.Text = LicenceHost.CurrentLicence.Name + "\n\n" + LicenceHost.CurrentLicence.Licensee + "\n\n" + LicenceHost.CurrentLicence.LicenceTypeName;
			RefreshProjectSource();
		}
		
		/// <summary>
		/// Lädt die Projektliste neu
		/// </summary>
		public void RefreshProjectSource() {
			// The grid is cleared first, so an unready configurator leaves it empty rather than
			// stale. lInfo keeps its previous visibility in that case.
			_dgv_projects.Rows.Clear();
			bool bProjectWithoutNumber = false;
			if (Program.Configurator == null || 
			    Program.Configurator.ProjectControl == null ||
			    Program.Configurator.ProjectControl.Projects == null ||
			    !Program.Configurator.ProjectControl.Inited)
				return;
			foreach (de.allalia.ChampionSeries.Modules.Configurator.data.CSProject project in Program.Configurator.ProjectControl.Projects) {
				if (!project.MatchesLicence())
					continue;
				// A single listed project without Numbers is enough to show the lInfo hint.
				if (String.IsNullOrEmpty(project.Numbers))
					bProjectWithoutNumber = true;
				_dgv_projects.Rows.Add(new Object[] { project, project.LastChangedString });
			}
			lInfo.Visible = bProjectWithoutNumber;
		}
		
		private void bMAS_Click(object sender, EventArgs e)
		{
			Mainframe.Instance.OpenMAS();
		}
		
		private void Startscreen_Maximize(object sender, EventArgs e)
		{
			try {
				// Scales the icon down to a 16x16 thumbnail and turns it into an icon through an
				// unmanaged handle. Any exception is swallowed so resizing never fails because of
				// the icon.
				using (Bitmap full = Icon.ToBitmap())
				using (Bitmap small = full.GetThumbnailImage(16,16, null, IntPtr.Zero) as System.Drawing.Bitmap) {
					IntPtr hIcon = small.GetHicon();
					System.Drawing.Icon oldIcon = Icon;
					using (System.Drawing.Icon tmp = System.Drawing.Icon.FromHandle(hIcon))
						Icon = (System.Drawing.Icon)tmp.Clone();
					// Frees the handle created by GetHicon once the clone has been assigned, then
					// disposes the replaced icon.
					DestroyIcon(hIcon);
					oldIcon.Dispose();
				}
			} catch (Exception) {}
		}
		
		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			//das Logo immmer quadratisch halten
			int x=this.Size.Width - this.pbLogo.Location.X;
			int y=this.Size.Height - this.pbLogo.Location.Y;
			int m = Math.Min(x, y);
			pbLogo.Size = new Size(m, m);
		}
		
		
		
		private void _dgv_projects_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A row index of -1 (the header) and any column other than the title column are
			// ignored.
			if (e.ColumnIndex == 0 && e.RowIndex >= 0 && e.RowIndex < _dgv_projects.Rows.Count)
				de.allalia.ChampionSeries.Modules.Configurator.controls.ProjectControl.OpenProject((de.allalia.ChampionSeries.Modules.Configurator.data.CSProject)_dgv_projects.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
		}
	}
}
