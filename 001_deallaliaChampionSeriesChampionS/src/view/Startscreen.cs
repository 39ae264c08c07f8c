/*
 * A start page that lists the championship projects matching the current licence, next to a
 * licence box with the licensee text and one association logo. The constructor subscribes to the
 * licence host's LicenceChanged event. Each change rewrites the licensee label, reloads the grid
 * through refreshProjectSource and picks the logo. Clicking a title cell opens the project stored
 * in that cell, and the button opens the assistant through Mainframe. Resizing keeps the large
 * logo square inside the space left below and to its right.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.ChampionShot.view
{
	public class Startscreen : Form
	{
		private Container components;
		private Panel pHeader;
		private Panel pBgKP;
		private Panel pTableCaption;
		private Label lTitle;
		private Label lDate;
		private DataGridViewLinkColumn cTitel;
		private DataGridViewTextBoxColumn cDate;
		private PictureBox pbLogo;
		private Panel pLicence;
		private Label lLicence;
		private Label lInfo;
		private PictureBox picVdes;
		private PictureBox picRSB;
		private Panel licencePanel;
		private Panel licencePicPanel;
		private Panel licenceTextPanel;
		private Label lLicensee;
		private PictureBox picPSSB;
		private PictureBox picFSRHH;
		private PictureBox picWSB;
		private Button bMAS;
		private DataGridView _dgv_projects;
		private de.allalia.Libraries.Components.Gradient.GradientLabel lHeader;

		public Startscreen()
		{
			InitializeComponent();
			// Within this class, only LicenceChanged calls refreshProjectSource and sets the
			// logos, so they keep their designer state until the first event.
			de.allalia.Framework.Licence.LicenceHost.Instance.LicenceChanged +=
				LicenceChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Startscreen));
                        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                        this.bMAS = new System.Windows.Forms.Button();
                        this.pBgKP = new System.Windows.Forms.Panel();
                        this.licencePanel = new System.Windows.Forms.Panel();
                        this.licencePicPanel = new System.Windows.Forms.Panel();
                        this.picWSB = new System.Windows.Forms.PictureBox();
                        this.picFSRHH = new System.Windows.Forms.PictureBox();
                        this.picPSSB = new System.Windows.Forms.PictureBox();
                        this.picVdes = new System.Windows.Forms.PictureBox();
                        this.picRSB = new System.Windows.Forms.PictureBox();
                        this.licenceTextPanel = new System.Windows.Forms.Panel();
                        this.lLicensee = new System.Windows.Forms.Label();
                        this.lInfo = new System.Windows.Forms.Label();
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
                        this.licencePanel.SuspendLayout();
                        this.licencePicPanel.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.picWSB)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picFSRHH)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picPSSB)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picVdes)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picRSB)).BeginInit();
                        this.licenceTextPanel.SuspendLayout();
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
                        this.bMAS.BackColor = System.Drawing.Color.FromArgb(237, 237, 228);
                        this.bMAS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        this.bMAS.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                        this.bMAS.ForeColor = System.Drawing.Color.FromArgb(72, 97, 149);
                        this.bMAS.Location = new System.Drawing.Point(16, 587);
                        this.bMAS.Name = "bMAS";
                        this.bMAS.Size = new System.Drawing.Size(367, 24);
                        this.bMAS.TabIndex = 1;
                        this.bMAS.Text = "Meisterschaftsassistent";
                        this.bMAS.UseVisualStyleBackColor = false;
                        this.bMAS.Click += new System.EventHandler(this.bMAS_Click);
                        // 
                        // pBgKP
                        // 
                        this.pBgKP.Controls.Add(this.licencePanel);
                        this.pBgKP.Controls.Add(this.lInfo);
                        this.pBgKP.Controls.Add(this.pLicence);
                        this.pBgKP.Controls.Add(this._dgv_projects);
                        this.pBgKP.Controls.Add(this.pHeader);
                        this.pBgKP.Controls.Add(this.pTableCaption);
                        this.pBgKP.Controls.Add(this.pbLogo);
                        this.pBgKP.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.pBgKP.Location = new System.Drawing.Point(0, 0);
                        this.pBgKP.Name = "pBgKP";
                        this.pBgKP.Size = new System.Drawing.Size(868, 623);
                        this.pBgKP.TabIndex = 5;
                        // 
                        // licencePanel
                        // 
                        this.licencePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                        this.licencePanel.BackColor = System.Drawing.Color.White;
                        this.licencePanel.Controls.Add(this.licencePicPanel);
                        this.licencePanel.Controls.Add(this.licenceTextPanel);
                        this.licencePanel.Location = new System.Drawing.Point(403, 86);
                        this.licencePanel.Name = "licencePanel";
                        this.licencePanel.Size = new System.Drawing.Size(448, 100);
                        this.licencePanel.TabIndex = 10;
                        // 
                        // licencePicPanel
                        // 
                        this.licencePicPanel.Controls.Add(this.picWSB);
                        this.licencePicPanel.Controls.Add(this.picFSRHH);
                        this.licencePicPanel.Controls.Add(this.picPSSB);
                        this.licencePicPanel.Controls.Add(this.picVdes);
                        this.licencePicPanel.Controls.Add(this.picRSB);
                        this.licencePicPanel.Dock = System.Windows.Forms.DockStyle.Left;
                        this.licencePicPanel.Location = new System.Drawing.Point(200, 0);
                        this.licencePicPanel.Name = "licencePicPanel";
                        this.licencePicPanel.Size = new System.Drawing.Size(200, 100);
                        this.licencePicPanel.TabIndex = 3;
                        // 
                        // picWSB
                        // 
                        this.picWSB.Image = ((System.Drawing.Image)(resources.GetObject("picWSB.Image")));
                        this.picWSB.Location = new System.Drawing.Point(2, 0);
                        this.picWSB.Name = "picWSB";
                        this.picWSB.Size = new System.Drawing.Size(102, 100);
                        this.picWSB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.picWSB.TabIndex = 12;
                        this.picWSB.TabStop = false;
                        this.picWSB.Visible = false;
                        // 
                        // picFSRHH
                        // 
                        this.picFSRHH.Image = ((System.Drawing.Image)(resources.GetObject("picFSRHH.Image")));
                        this.picFSRHH.Location = new System.Drawing.Point(3, 0);
                        this.picFSRHH.Name = "picFSRHH";
                        this.picFSRHH.Size = new System.Drawing.Size(102, 100);
                        this.picFSRHH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.picFSRHH.TabIndex = 11;
                        this.picFSRHH.TabStop = false;
                        this.picFSRHH.Visible = false;
                        // 
                        // picPSSB
                        // 
                        this.picPSSB.Image = ((System.Drawing.Image)(resources.GetObject("picPSSB.Image")));
                        this.picPSSB.Location = new System.Drawing.Point(18, 0);
                        this.picPSSB.Name = "picPSSB";
                        this.picPSSB.Size = new System.Drawing.Size(78, 92);
                        this.picPSSB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.picPSSB.TabIndex = 10;
                        this.picPSSB.TabStop = false;
                        this.picPSSB.Visible = false;
                        // 
                        // picVdes
                        // 
                        this.picVdes.Image = ((System.Drawing.Image)(resources.GetObject("picVdes.Image")));
                        this.picVdes.Location = new System.Drawing.Point(3, 6);
                        this.picVdes.Name = "picVdes";
                        this.picVdes.Size = new System.Drawing.Size(87, 86);
                        this.picVdes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.picVdes.TabIndex = 8;
                        this.picVdes.TabStop = false;
                        this.picVdes.Visible = false;
                        // 
                        // picRSB
                        // 
                        this.picRSB.Image = ((System.Drawing.Image)(resources.GetObject("picRSB.Image")));
                        this.picRSB.Location = new System.Drawing.Point(3, 9);
                        this.picRSB.Name = "picRSB";
                        this.picRSB.Size = new System.Drawing.Size(102, 80);
                        this.picRSB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.picRSB.TabIndex = 9;
                        this.picRSB.TabStop = false;
                        this.picRSB.Visible = false;
                        // 
                        // licenceTextPanel
                        // 
                        this.licenceTextPanel.BackColor = System.Drawing.Color.White;
                        this.licenceTextPanel.Controls.Add(this.lLicensee);
                        this.licenceTextPanel.Dock = System.Windows.Forms.DockStyle.Left;
                        this.licenceTextPanel.Location = new System.Drawing.Point(0, 0);
                        this.licenceTextPanel.Name = "licenceTextPanel";
                        this.licenceTextPanel.Size = new System.Drawing.Size(200, 100);
                        this.licenceTextPanel.TabIndex = 2;
                        // 
                        // lLicensee
                        // 
                        this.lLicensee.AutoSize = true;
                        this.lLicensee.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                        this.lLicensee.Location = new System.Drawing.Point(4, 5);
                        this.lLicensee.Name = "lLicensee";
                        this.lLicensee.Size = new System.Drawing.Size(149, 16);
                        this.lLicensee.TabIndex = 6;
                        this.lLicensee.Text = "Unregistrierte Version!";
                        // 
                        // lInfo
                        // 
                        this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                        this.lInfo.AutoSize = true;
                        this.lInfo.ForeColor = System.Drawing.Color.FromArgb(72, 97, 149);
                        this.lInfo.Location = new System.Drawing.Point(17, 570);
                        this.lInfo.Name = "lInfo";
                        this.lInfo.Size = new System.Drawing.Size(133, 13);
                        this.lInfo.TabIndex = 7;
                        this.lInfo.Text = "* Keiner Lizenz zugeordnet";
                        // 
                        // pLicence
                        // 
                        this.pLicence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                        this.pLicence.BackColor = System.Drawing.Color.FromArgb(102, 153, 204);
                        this.pLicence.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        this.pLicence.Controls.Add(this.lLicence);
                        this.pLicence.Location = new System.Drawing.Point(403, 64);
                        this.pLicence.Name = "pLicence";
                        this.pLicence.Size = new System.Drawing.Size(448, 20);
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
                        this._dgv_projects.ColumnHeadersHeight = 29;
                        this._dgv_projects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                        this._dgv_projects.ColumnHeadersVisible = false;
                        this._dgv_projects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cTitel,
            this.cDate});
                        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
                        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(51, 102, 153);
                        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
                        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(51, 102, 153);
                        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                        this._dgv_projects.DefaultCellStyle = dataGridViewCellStyle1;
                        this._dgv_projects.GridColor = System.Drawing.Color.White;
                        this._dgv_projects.Location = new System.Drawing.Point(16, 87);
                        this._dgv_projects.Name = "_dgv_projects";
                        this._dgv_projects.ReadOnly = true;
                        this._dgv_projects.RowHeadersVisible = false;
                        this._dgv_projects.RowHeadersWidth = 51;
                        this._dgv_projects.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                        this._dgv_projects.RowTemplate.Height = 30;
                        this._dgv_projects.RowTemplate.ReadOnly = true;
                        this._dgv_projects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                        this._dgv_projects.Size = new System.Drawing.Size(368, 423);
                        this._dgv_projects.TabIndex = 4;
                        this._dgv_projects.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgv_projects_CellContentClick);
                        // 
                        // cTitel
                        // 
                        this.cTitel.ActiveLinkColor = System.Drawing.Color.Silver;
                        this.cTitel.HeaderText = "Titel";
                        this.cTitel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
                        this.cTitel.LinkColor = System.Drawing.Color.FromArgb(51, 102, 153);
                        this.cTitel.MinimumWidth = 6;
                        this.cTitel.Name = "cTitel";
                        this.cTitel.ReadOnly = true;
                        this.cTitel.TrackVisitedState = false;
                        this.cTitel.VisitedLinkColor = System.Drawing.Color.FromArgb(51, 102, 153);
                        this.cTitel.Width = 266;
                        // 
                        // cDate
                        // 
                        this.cDate.HeaderText = "Geändert";
                        this.cDate.MinimumWidth = 6;
                        this.cDate.Name = "cDate";
                        this.cDate.ReadOnly = true;
                        this.cDate.Width = 125;
                        // 
                        // pHeader
                        // 
                        this.pHeader.Controls.Add(this.lHeader);
                        this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
                        this.pHeader.Location = new System.Drawing.Point(0, 0);
                        this.pHeader.Name = "pHeader";
                        this.pHeader.Size = new System.Drawing.Size(868, 48);
                        this.pHeader.TabIndex = 1;
                        // 
                        // lHeader
                        // 
                        this.lHeader.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
                        this.lHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
                        this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                        this.lHeader.ForeColor = System.Drawing.Color.White;
                        this.lHeader.GradientColorActive = System.Drawing.Color.FromArgb(102, 153, 204);
                        this.lHeader.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
                        this.lHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
                        this.lHeader.Hover = false;
                        this.lHeader.Location = new System.Drawing.Point(0, 16);
                        this.lHeader.Name = "lHeader";
                        this.lHeader.Size = new System.Drawing.Size(868, 32);
                        this.lHeader.TabIndex = 0;
                        this.lHeader.Text = "   Vorhandene Meisterschaften";
                        this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        // 
                        // pTableCaption
                        // 
                        this.pTableCaption.BackColor = System.Drawing.Color.FromArgb(102, 153, 204);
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
                        this.pbLogo.Location = new System.Drawing.Point(403, 227);
                        this.pbLogo.Name = "pbLogo";
                        this.pbLogo.Size = new System.Drawing.Size(207, 200);
                        this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.pbLogo.TabIndex = 3;
                        this.pbLogo.TabStop = false;
                        // 
                        // Startscreen
                        // 
                        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                        this.AutoScroll = true;
                        // Mono gives a form whose children leave no height (MDI child while minimised) a negative scroll
                        // range and throws on every later layout; a minimum of one pixel keeps the range valid
                        this.AutoScrollMinSize = new System.Drawing.Size(1, 1);
                        this.BackColor = System.Drawing.Color.White;
                        this.ClientSize = new System.Drawing.Size(868, 623);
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
                        this.licencePanel.ResumeLayout(false);
                        this.licencePicPanel.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.picWSB)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picFSRHH)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picPSSB)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picVdes)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this.picRSB)).EndInit();
                        this.licenceTextPanel.ResumeLayout(false);
                        this.licenceTextPanel.PerformLayout();
                        this.pLicence.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this._dgv_projects)).EndInit();
                        this.pHeader.ResumeLayout(false);
                        this.pTableCaption.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
                        this.ResumeLayout(false);

		}

		private void LicenceChanged(Object sender,EventArgs e)
		{
			// Licence name, licensee and licence type, separated by blank lines.
			lLicensee.Text = de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Name
				+ "\n\n"
				+ de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Licensee
				+ "\n\n"
				+ de.allalia.Framework.Licence.LicenceHost.CurrentLicence
					.LicenceTypeName;
			refreshProjectSource();	

			// The auto-sized label has already taken the new text, so the panel is the label's
			// width plus 20 pixels; a 149-pixel label gives 169.
			licenceTextPanel.Size = new Size(
				lLicensee.Size.Width + 20,
				40);

			// A known association shows only its own picture, and any other value hides all five.
			switch (de.allalia.Framework.Licence.LicenceHost.CurrentLicence
				.Association)
			{
				case "RSB":
					picVdes.Visible = false;
					picRSB.Visible = true;
					picPSSB.Visible = false;
					picFSRHH.Visible = false;
					picWSB.Visible = false;
					break;
				case "VDES":
					picVdes.Visible = true;
					picRSB.Visible = false;
					picPSSB.Visible = false;
					picFSRHH.Visible = false;
					picWSB.Visible = false;
					break;
				case "PSSB":
					picVdes.Visible = false;
					picRSB.Visible = false;
					picPSSB.Visible = true;
					picFSRHH.Visible = false;
					picWSB.Visible = false;
					break;
				case "FSRHH":
					picVdes.Visible = false;
					picRSB.Visible = false;
					picPSSB.Visible = false;
					picFSRHH.Visible = true;
					picWSB.Visible = false;
					break;
				case "WSB":
					picVdes.Visible = false;
					picRSB.Visible = false;
					picPSSB.Visible = false;
					picFSRHH.Visible = false;
					picWSB.Visible = true;
					break;
				default:
					picVdes.Visible = false;
					picRSB.Visible = false;
					picPSSB.Visible = false;
					picFSRHH.Visible = false;
					picWSB.Visible = false;
					break;
			}

		}

		public void refreshProjectSource()
		{
			// Rows are cleared before the readiness check, so an uninitialised configurator leaves
			// an empty grid and lInfo unchanged.
			_dgv_projects.Rows.Clear();
			bool showInfo = false;

			if ( null == Program.Configurator
				|| null == Program.Configurator.ProjectControl
				|| null == Program.Configurator.ProjectControl.Projects
				|| false == Program.Configurator.ProjectControl.Inited )
				return;

			foreach ( CSProject prj in Program.Configurator.ProjectControl
				.Projects ) {
				if ( prj.MatchesLicence() ) {
					// One listed project with empty Numbers is enough to show the footnote label.
					if ( string.IsNullOrEmpty(prj.Numbers) )
						showInfo = true;
					// The title cell holds the project object itself, which the click handler
					// casts back.
					_dgv_projects.Rows.Add(new Object[] {
						prj,
						prj.LastChangedString
					});
				}
			}

			lInfo.Visible = showInfo;
		}

		private void bMAS_Click(object sender,EventArgs e)
		{
			Mainframe.Instance.openMAS();
		}

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		private void Startscreen_Maximize(Object sender,EventArgs e)
		{
			// Problembeseitigung beim Maximieren des Haupfenter
			try {
				// The icon is scaled to 16x16 and rebuilt from an HICON, then cloned so the form
				// no longer needs the handle, which is destroyed right after; any error leaves the
				// old icon in place.
				using ( Bitmap bmp = this.Icon.ToBitmap() )
				using ( Bitmap thumb = (Bitmap) bmp.GetThumbnailImage(16,16,null,IntPtr.Zero) ) {
					IntPtr hIcon = thumb.GetHicon();
					try {
						this.Icon = (System.Drawing.Icon) System.Drawing.Icon.FromHandle(hIcon).Clone();
					}
					finally {
						DestroyIcon(hIcon);
					}
				}
			}
			catch {

			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// With the form at 868x623 and the logo at (403,227), x is 465 and y is 396, so the
			// logo becomes 396x396.
			int x = this.Size.Width - pbLogo.Location.X;
			int y = this.Size.Height - pbLogo.Location.Y;
			int l = Math.Min(x,y);
			pbLogo.Size = new System.Drawing.Size(l,l);
		}

		private void _dgv_projects_CellContentClick(
			object sender,
			DataGridViewCellEventArgs e) {			
			// Column 0 is the link column, and a negative row index would be the header, so only
			// real title cells open a project.
			if ( e.ColumnIndex == 0 && e.RowIndex >= 0 
				&& e.RowIndex < _dgv_projects.Rows.Count ) {

				ProjectControl.OpenProject(
					(CSProject) _dgv_projects.Rows[e.RowIndex].Cells[e.ColumnIndex].Value
				);
			}
		}
	}
}
