/*
 * A borderless dialog that shows how many records of each stored kind exist and lets the user
 * delete them all, then reload the championship. The constructor fills the count labels from
 * DB_Stammdata and blanks the matching state labels. DoClear_Click asks a second confirmation
 * before passing those state labels to DB_Stammdata.Clear. It then closes the configurator and
 * reloads the same project from a copy taken beforehand. The form has no title bar, so the header
 * labels forward mouse drags to Windows to move it.
 */
using System;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db.stammdata;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.stammdata
{
	public class StammdataClearDialog : Form
	{
		/// <summary>
		/// Sent with HTCAPTION, this non-client button-down message makes Windows treat the press
		/// as a click on the title bar and start moving the window.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HTCAPTION = 0x2;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Label lHeader;
		private de.allalia.Libraries.Components.Gradient.GradientButton bDoClear;
		private Label lPersons;
		private Label lHeader2;
		private de.allalia.Libraries.Components.Gradient.GradientButton bDoNotClear;
		private de.allalia.Libraries.Components.Gradient.GradientPanel pGradientBackground;
		private Label lClubs;
		private Label lStarts;
		private Label lMemberships;
		private Label lResults;
		private Label lTeams;
		private Label lFinalists;
		private Label lDummies;
		private Label lTeamsCount;
		private Label lDummiesCount;
		private Label lFinalistsCount;
		private Label lStartsCount;
		private Label lMembershipsCount;
		private Label lClubCount;
		private Label lPersonCount;
		private Label lResultsCount;
		private Label lResultsState;
		private Label lTeamsState;
		private Label lDummiesState;
		private Label lFinalistsState;
		private Label lStartsState;
		private Label lMembershipsState;
		private Label lClubState;
		private Label lPersonState;
		private Label lInvoicesState;
		private Label lInvoices;
		private Label lInvoicesCount;

		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern bool ReleaseCapture();

		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern int SendMessage(
			IntPtr hWnd,
			int Msg,
			int wParam,
			int lParam
		);

		/// <summary>
		/// Counts are read once here and are not refreshed after a clear.
		/// </summary>
		public StammdataClearDialog()
		{
			InitializeComponent();

			// Overrides the designer's fixed green so the panel and both buttons follow the
			// module's control colour.
			pGradientBackground.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
			
			this.bDoClear.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
			bDoClear.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
			this.bDoNotClear.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
			bDoNotClear.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

			lPersonCount.Text = DB_Stammdata.GetPersonsCount().ToString();
			// The designer fills each state label with "..."; it is emptied so the column stays
			// blank until Clear runs.
			lPersonState.Text = "";
			lClubCount.Text = DB_Stammdata.GetClubsCount().ToString();
			lClubState.Text = "";
			lMembershipsCount.Text = DB_Stammdata.GetMembershipsCount().ToString();
			lMembershipsState.Text = "";
			lStartsCount.Text = DB_Stammdata.GetStartsCount().ToString();
			lStartsState.Text = "";
			lFinalistsCount.Text = DB_Stammdata.GetFinalistsCount().ToString();
			lFinalistsState.Text = "";
			lDummiesCount.Text = DB_Stammdata.GetDummiesCount().ToString();
			lDummiesState.Text = "";
			lTeamsCount.Text = DB_Stammdata.GetTeamsCount().ToString();
			lTeamsState.Text = "";
			lResultsCount.Text = DB_Stammdata.GetResultCount().ToString();
			lResultsState.Text = "";
			lInvoicesCount.Text = DB_Stammdata.GetInvoiceCount().ToString();
			lInvoicesState.Text = "";
		}

		/// <summary>
		/// Wired to both header labels, so dragging either one moves the whole borderless form.
		/// </summary>
		private void Header_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( e.Button == MouseButtons.Left ) 
			{
				// Releases the mouse capture the label took on button-down, so the system move
				// loop can take over the mouse.
				ReleaseCapture();
				SendMessage( this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0 );
			}
		}

		private void CloseDialog( object sender, EventArgs e )
		{
			// Disposing closes the form; the override below also disposes the designer components.
			this.Dispose();
		}

		private void DoClear_Click( object sender, System.EventArgs e )
		{
			// Only a Yes answer goes on; any other answer leaves the data and the open dialog
			// untouched.
			if( 
				ModuleContext.Instance.MessageBoxes.ShowQuestion( this, "Die Daten werden unwiederruflich gelöscht. Anschließend wird\ndie Meisterschaft neu geladen werden. Möchten Sie fortfahren?", MessageBoxIcon.Warning ) == DialogResult.Yes
			)
			{
				// Clear receives the nine state labels blanked in the constructor, in an order
				// that differs from the on-screen row order.
				DB_Stammdata.Clear( lClubState, lDummiesState, lFinalistsState, lMembershipsState, lPersonState, lResultsState, lStartsState, lTeamsState, lInvoicesState );

				// Meisterschaft neu laden
				CSProject oCompetition = de.allalia.ChampionSeries.Modules.Configurator.controls.ChampionshipControl.Instance.ProjectInfo.Clone();
				// Set before Close so the configurator closes in silent exit mode.
				de.allalia.ChampionSeries.Modules.Configurator.controls.ChampionshipControl.Configurator.SilentExitMode = true;
				de.allalia.ChampionSeries.Modules.Configurator.controls.ChampionshipControl.Configurator.Close();
				// Forces a collection between closing the old configurator and loading the project
				// again.
				GC.Collect();
				// Loads from the clone, which was taken before Close, instead of reading
				// ProjectInfo after the configurator has closed.
				de.allalia.ChampionSeries.Modules.Configurator.controls.ProjectControl.LoadProject( oCompetition );
			}
		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless the designer code creates a container, which
				// InitializeComponent here does not.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lHeader = new System.Windows.Forms.Label();
			this.bDoClear = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.lPersons = new System.Windows.Forms.Label();
			this.lHeader2 = new System.Windows.Forms.Label();
			this.bDoNotClear = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.pGradientBackground = new de.allalia.Libraries.Components.Gradient.GradientPanel();
			this.lResultsState = new System.Windows.Forms.Label();
			this.lTeamsState = new System.Windows.Forms.Label();
			this.lDummiesState = new System.Windows.Forms.Label();
			this.lFinalistsState = new System.Windows.Forms.Label();
			this.lStartsState = new System.Windows.Forms.Label();
			this.lMembershipsState = new System.Windows.Forms.Label();
			this.lClubState = new System.Windows.Forms.Label();
			this.lPersonState = new System.Windows.Forms.Label();
			this.lResults = new System.Windows.Forms.Label();
			this.lTeams = new System.Windows.Forms.Label();
			this.lFinalists = new System.Windows.Forms.Label();
			this.lDummies = new System.Windows.Forms.Label();
			this.lStarts = new System.Windows.Forms.Label();
			this.lMemberships = new System.Windows.Forms.Label();
			this.lClubs = new System.Windows.Forms.Label();
			this.lResultsCount = new System.Windows.Forms.Label();
			this.lTeamsCount = new System.Windows.Forms.Label();
			this.lDummiesCount = new System.Windows.Forms.Label();
			this.lFinalistsCount = new System.Windows.Forms.Label();
			this.lStartsCount = new System.Windows.Forms.Label();
			this.lMembershipsCount = new System.Windows.Forms.Label();
			this.lClubCount = new System.Windows.Forms.Label();
			this.lPersonCount = new System.Windows.Forms.Label();
			this.lInvoices = new System.Windows.Forms.Label();
			this.lInvoicesCount = new System.Windows.Forms.Label();
			this.lInvoicesState = new System.Windows.Forms.Label();
			this.pGradientBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// lHeader
			// 
			this.lHeader.BackColor = System.Drawing.Color.White;
			this.lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lHeader.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lHeader.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_caution;
			this.lHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lHeader.Location = new System.Drawing.Point(0, 0);
			this.lHeader.Name = "lHeader";
			this.lHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lHeader.Size = new System.Drawing.Size(400, 54);
			this.lHeader.TabIndex = 1;
			this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
			// 
			// bDoClear
			// 
			this.bDoClear.Active = false;
			this.bDoClear.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.bDoClear.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.bDoClear.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.bDoClear.Location = new System.Drawing.Point(319, 4);
			this.bDoClear.Name = "bDoClear";
			this.bDoClear.Size = new System.Drawing.Size(77, 22);
			this.bDoClear.TabIndex = 4;
			this.bDoClear.Text = "Ja";
			this.bDoClear.UseVisualStyleBackColor = true;
			this.bDoClear.Click += new System.EventHandler(this.DoClear_Click);
			// 
			// lPersons
			// 
			this.lPersons.AutoSize = true;
			this.lPersons.BackColor = System.Drawing.Color.Transparent;
			this.lPersons.Location = new System.Drawing.Point(36, 9);
			this.lPersons.Name = "lPersons";
			this.lPersons.Size = new System.Drawing.Size(52, 13);
			this.lPersons.TabIndex = 6;
			this.lPersons.Text = "Personen";
			// 
			// lHeader2
			// 
			this.lHeader2.BackColor = System.Drawing.Color.White;
			this.lHeader2.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.lHeader2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lHeader2.Location = new System.Drawing.Point(37, 7);
			this.lHeader2.Name = "lHeader2";
			this.lHeader2.Size = new System.Drawing.Size(276, 41);
			this.lHeader2.TabIndex = 7;
			this.lHeader2.Text = "Die Meisterschaft enthält folgende Daten. Möchten Sie diese wirklich unwiederruflich löschen?";
			this.lHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lHeader2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
			// 
			// bDoNotClear
			// 
			this.bDoNotClear.Active = false;
			this.bDoNotClear.DialogResult = System.Windows.Forms.DialogResult.No;
			this.bDoNotClear.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.bDoNotClear.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.bDoNotClear.Location = new System.Drawing.Point(319, 28);
			this.bDoNotClear.Name = "bDoNotClear";
			this.bDoNotClear.Size = new System.Drawing.Size(77, 22);
			this.bDoNotClear.TabIndex = 8;
			this.bDoNotClear.Text = "Nein";
			this.bDoNotClear.UseVisualStyleBackColor = true;
			this.bDoNotClear.Click += new System.EventHandler(this.CloseDialog);
			// 
			// pGradientBackground
			// 
			this.pGradientBackground.AutoScroll = true;
			this.pGradientBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pGradientBackground.Controls.Add(this.lInvoicesState);
			this.pGradientBackground.Controls.Add(this.lResultsState);
			this.pGradientBackground.Controls.Add(this.lTeamsState);
			this.pGradientBackground.Controls.Add(this.lDummiesState);
			this.pGradientBackground.Controls.Add(this.lFinalistsState);
			this.pGradientBackground.Controls.Add(this.lStartsState);
			this.pGradientBackground.Controls.Add(this.lMembershipsState);
			this.pGradientBackground.Controls.Add(this.lClubState);
			this.pGradientBackground.Controls.Add(this.lPersonState);
			this.pGradientBackground.Controls.Add(this.lInvoices);
			this.pGradientBackground.Controls.Add(this.lResults);
			this.pGradientBackground.Controls.Add(this.lTeams);
			this.pGradientBackground.Controls.Add(this.lFinalists);
			this.pGradientBackground.Controls.Add(this.lDummies);
			this.pGradientBackground.Controls.Add(this.lStarts);
			this.pGradientBackground.Controls.Add(this.lMemberships);
			this.pGradientBackground.Controls.Add(this.lClubs);
			this.pGradientBackground.Controls.Add(this.lInvoicesCount);
			this.pGradientBackground.Controls.Add(this.lResultsCount);
			this.pGradientBackground.Controls.Add(this.lTeamsCount);
			this.pGradientBackground.Controls.Add(this.lDummiesCount);
			this.pGradientBackground.Controls.Add(this.lFinalistsCount);
			this.pGradientBackground.Controls.Add(this.lStartsCount);
			this.pGradientBackground.Controls.Add(this.lMembershipsCount);
			this.pGradientBackground.Controls.Add(this.lClubCount);
			this.pGradientBackground.Controls.Add(this.lPersonCount);
			this.pGradientBackground.Controls.Add(this.lPersons);
			this.pGradientBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pGradientBackground.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.pGradientBackground.Location = new System.Drawing.Point(0, 54);
			this.pGradientBackground.Name = "pGradientBackground";
			this.pGradientBackground.Size = new System.Drawing.Size(400, 196);
			this.pGradientBackground.TabIndex = 9;
			// 
			// lResultsState
			// 
			this.lResultsState.BackColor = System.Drawing.Color.Transparent;
			this.lResultsState.Location = new System.Drawing.Point(273, 135);
			this.lResultsState.Name = "lResultsState";
			this.lResultsState.Size = new System.Drawing.Size(40, 13);
			this.lResultsState.TabIndex = 12;
			this.lResultsState.Text = "...";
			this.lResultsState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lTeamsState
			// 
			this.lTeamsState.BackColor = System.Drawing.Color.Transparent;
			this.lTeamsState.Location = new System.Drawing.Point(273, 117);
			this.lTeamsState.Name = "lTeamsState";
			this.lTeamsState.Size = new System.Drawing.Size(40, 13);
			this.lTeamsState.TabIndex = 11;
			this.lTeamsState.Text = "...";
			this.lTeamsState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lDummiesState
			// 
			this.lDummiesState.BackColor = System.Drawing.Color.Transparent;
			this.lDummiesState.Location = new System.Drawing.Point(273, 99);
			this.lDummiesState.Name = "lDummiesState";
			this.lDummiesState.Size = new System.Drawing.Size(40, 13);
			this.lDummiesState.TabIndex = 14;
			this.lDummiesState.Text = "...";
			this.lDummiesState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lFinalistsState
			// 
			this.lFinalistsState.BackColor = System.Drawing.Color.Transparent;
			this.lFinalistsState.Location = new System.Drawing.Point(273, 81);
			this.lFinalistsState.Name = "lFinalistsState";
			this.lFinalistsState.Size = new System.Drawing.Size(40, 13);
			this.lFinalistsState.TabIndex = 13;
			this.lFinalistsState.Text = "...";
			this.lFinalistsState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lStartsState
			// 
			this.lStartsState.BackColor = System.Drawing.Color.Transparent;
			this.lStartsState.Location = new System.Drawing.Point(273, 63);
			this.lStartsState.Name = "lStartsState";
			this.lStartsState.Size = new System.Drawing.Size(40, 13);
			this.lStartsState.TabIndex = 8;
			this.lStartsState.Text = "...";
			this.lStartsState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lMembershipsState
			// 
			this.lMembershipsState.BackColor = System.Drawing.Color.Transparent;
			this.lMembershipsState.Location = new System.Drawing.Point(273, 45);
			this.lMembershipsState.Name = "lMembershipsState";
			this.lMembershipsState.Size = new System.Drawing.Size(40, 13);
			this.lMembershipsState.TabIndex = 7;
			this.lMembershipsState.Text = "...";
			this.lMembershipsState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lClubState
			// 
			this.lClubState.BackColor = System.Drawing.Color.Transparent;
			this.lClubState.Location = new System.Drawing.Point(273, 27);
			this.lClubState.Name = "lClubState";
			this.lClubState.Size = new System.Drawing.Size(40, 13);
			this.lClubState.TabIndex = 10;
			this.lClubState.Text = "...";
			this.lClubState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lPersonState
			// 
			this.lPersonState.BackColor = System.Drawing.Color.Transparent;
			this.lPersonState.Location = new System.Drawing.Point(273, 9);
			this.lPersonState.Name = "lPersonState";
			this.lPersonState.Size = new System.Drawing.Size(40, 13);
			this.lPersonState.TabIndex = 9;
			this.lPersonState.Text = "...";
			this.lPersonState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lResults
			// 
			this.lResults.AutoSize = true;
			this.lResults.BackColor = System.Drawing.Color.Transparent;
			this.lResults.Location = new System.Drawing.Point(36, 135);
			this.lResults.Name = "lResults";
			this.lResults.Size = new System.Drawing.Size(59, 13);
			this.lResults.TabIndex = 6;
			this.lResults.Text = "Ergebnisse";
			// 
			// lTeams
			// 
			this.lTeams.AutoSize = true;
			this.lTeams.BackColor = System.Drawing.Color.Transparent;
			this.lTeams.Location = new System.Drawing.Point(36, 117);
			this.lTeams.Name = "lTeams";
			this.lTeams.Size = new System.Drawing.Size(75, 13);
			this.lTeams.TabIndex = 6;
			this.lTeams.Text = "Mannschaften";
			// 
			// lFinalists
			// 
			this.lFinalists.AutoSize = true;
			this.lFinalists.BackColor = System.Drawing.Color.Transparent;
			this.lFinalists.Location = new System.Drawing.Point(36, 81);
			this.lFinalists.Name = "lFinalists";
			this.lFinalists.Size = new System.Drawing.Size(63, 13);
			this.lFinalists.TabIndex = 6;
			this.lFinalists.Text = "Final-Starter";
			// 
			// lDummies
			// 
			this.lDummies.AutoSize = true;
			this.lDummies.BackColor = System.Drawing.Color.Transparent;
			this.lDummies.Location = new System.Drawing.Point(36, 99);
			this.lDummies.Name = "lDummies";
			this.lDummies.Size = new System.Drawing.Size(56, 13);
			this.lDummies.TabIndex = 6;
			this.lDummies.Text = "Platzhalter";
			// 
			// lStarts
			// 
			this.lStarts.AutoSize = true;
			this.lStarts.BackColor = System.Drawing.Color.Transparent;
			this.lStarts.Location = new System.Drawing.Point(36, 63);
			this.lStarts.Name = "lStarts";
			this.lStarts.Size = new System.Drawing.Size(38, 13);
			this.lStarts.TabIndex = 6;
			this.lStarts.Text = "Starter";
			// 
			// lMemberships
			// 
			this.lMemberships.AutoSize = true;
			this.lMemberships.BackColor = System.Drawing.Color.Transparent;
			this.lMemberships.Location = new System.Drawing.Point(36, 45);
			this.lMemberships.Name = "lMemberships";
			this.lMemberships.Size = new System.Drawing.Size(84, 13);
			this.lMemberships.TabIndex = 6;
			this.lMemberships.Text = "Mitgliedschaften";
			// 
			// lClubs
			// 
			this.lClubs.AutoSize = true;
			this.lClubs.BackColor = System.Drawing.Color.Transparent;
			this.lClubs.Location = new System.Drawing.Point(36, 27);
			this.lClubs.Name = "lClubs";
			this.lClubs.Size = new System.Drawing.Size(43, 13);
			this.lClubs.TabIndex = 6;
			this.lClubs.Text = "Vereine";
			// 
			// lResultsCount
			// 
			this.lResultsCount.BackColor = System.Drawing.Color.Transparent;
			this.lResultsCount.Location = new System.Drawing.Point(191, 135);
			this.lResultsCount.Name = "lResultsCount";
			this.lResultsCount.Size = new System.Drawing.Size(40, 13);
			this.lResultsCount.TabIndex = 6;
			this.lResultsCount.Text = "...";
			this.lResultsCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lTeamsCount
			// 
			this.lTeamsCount.BackColor = System.Drawing.Color.Transparent;
			this.lTeamsCount.Location = new System.Drawing.Point(191, 117);
			this.lTeamsCount.Name = "lTeamsCount";
			this.lTeamsCount.Size = new System.Drawing.Size(40, 13);
			this.lTeamsCount.TabIndex = 6;
			this.lTeamsCount.Text = "...";
			this.lTeamsCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lDummiesCount
			// 
			this.lDummiesCount.BackColor = System.Drawing.Color.Transparent;
			this.lDummiesCount.Location = new System.Drawing.Point(191, 99);
			this.lDummiesCount.Name = "lDummiesCount";
			this.lDummiesCount.Size = new System.Drawing.Size(40, 13);
			this.lDummiesCount.TabIndex = 6;
			this.lDummiesCount.Text = "...";
			this.lDummiesCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lFinalistsCount
			// 
			this.lFinalistsCount.BackColor = System.Drawing.Color.Transparent;
			this.lFinalistsCount.Location = new System.Drawing.Point(191, 81);
			this.lFinalistsCount.Name = "lFinalistsCount";
			this.lFinalistsCount.Size = new System.Drawing.Size(40, 13);
			this.lFinalistsCount.TabIndex = 6;
			this.lFinalistsCount.Text = "...";
			this.lFinalistsCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lStartsCount
			// 
			this.lStartsCount.BackColor = System.Drawing.Color.Transparent;
			this.lStartsCount.Location = new System.Drawing.Point(191, 63);
			this.lStartsCount.Name = "lStartsCount";
			this.lStartsCount.Size = new System.Drawing.Size(40, 13);
			this.lStartsCount.TabIndex = 6;
			this.lStartsCount.Text = "...";
			this.lStartsCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lMembershipsCount
			// 
			this.lMembershipsCount.BackColor = System.Drawing.Color.Transparent;
			this.lMembershipsCount.Location = new System.Drawing.Point(191, 45);
			this.lMembershipsCount.Name = "lMembershipsCount";
			this.lMembershipsCount.Size = new System.Drawing.Size(40, 13);
			this.lMembershipsCount.TabIndex = 6;
			this.lMembershipsCount.Text = "...";
			this.lMembershipsCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lClubCount
			// 
			this.lClubCount.BackColor = System.Drawing.Color.Transparent;
			this.lClubCount.Location = new System.Drawing.Point(191, 27);
			this.lClubCount.Name = "lClubCount";
			this.lClubCount.Size = new System.Drawing.Size(40, 13);
			this.lClubCount.TabIndex = 6;
			this.lClubCount.Text = "...";
			this.lClubCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lPersonCount
			// 
			this.lPersonCount.BackColor = System.Drawing.Color.Transparent;
			this.lPersonCount.Location = new System.Drawing.Point(191, 9);
			this.lPersonCount.Name = "lPersonCount";
			this.lPersonCount.Size = new System.Drawing.Size(40, 13);
			this.lPersonCount.TabIndex = 6;
			this.lPersonCount.Text = "...";
			this.lPersonCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lInvoices
			// 
			this.lInvoices.AutoSize = true;
			this.lInvoices.BackColor = System.Drawing.Color.Transparent;
			this.lInvoices.Location = new System.Drawing.Point(36, 153);
			this.lInvoices.Name = "lInvoices";
			this.lInvoices.Size = new System.Drawing.Size(94, 13);
			this.lInvoices.TabIndex = 6;
			this.lInvoices.Text = "Rechnungsposten";
			// 
			// lInvoicesCount
			// 
			this.lInvoicesCount.BackColor = System.Drawing.Color.Transparent;
			this.lInvoicesCount.Location = new System.Drawing.Point(191, 153);
			this.lInvoicesCount.Name = "lInvoicesCount";
			this.lInvoicesCount.Size = new System.Drawing.Size(40, 13);
			this.lInvoicesCount.TabIndex = 6;
			this.lInvoicesCount.Text = "...";
			this.lInvoicesCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lInvoicesState
			// 
			this.lInvoicesState.BackColor = System.Drawing.Color.Transparent;
			this.lInvoicesState.Location = new System.Drawing.Point(272, 153);
			this.lInvoicesState.Name = "lInvoicesState";
			this.lInvoicesState.Size = new System.Drawing.Size(40, 13);
			this.lInvoicesState.TabIndex = 12;
			this.lInvoicesState.Text = "...";
			this.lInvoicesState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// StammdataClearDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(400, 250);
			this.Controls.Add(this.bDoNotClear);
			this.Controls.Add(this.lHeader2);
			this.Controls.Add(this.bDoClear);
			this.Controls.Add(this.pGradientBackground);
			this.Controls.Add(this.lHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "StammdataClearDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ErrorDialog";
			this.pGradientBackground.ResumeLayout(false);
			this.pGradientBackground.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
