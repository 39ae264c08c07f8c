/*
 * Shows one shooter's shots full-screen: a header with name and club, a side panel with result and
 * contest details, and up to four ShotPicView targets in a two-by-two grid. The constructor fills
 * the labels and sizes the header labels to their text. It then hands the shots out to new views
 * as it walks the list, and prepares a timer when a display duration is configured.
 * LoadPresentaion shows the form and starts that timer, and its first tick disposes the form.
 */
#pragma warning disable CS8618

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.presentation
{
	public class ShotPicPresentation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pValues;
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.Label lResult;
		private System.Windows.Forms.PictureBox pbLogo;
		private System.Windows.Forms.Label lClub;
		private System.Windows.Forms.Panel pCommercial;
		private System.Windows.Forms.Label lInfo;

		private readonly System.ComponentModel.Container components;
		/// <summary>
		/// Stays null when the configured duration is zero or less, so the form then only closes by
		/// other means.
		/// </summary>
		private readonly System.Windows.Forms.Timer timer;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ShotPicPresentation( int type, string name, Club club, Contest contest, int result, List<Shot_old> shots ) {
			InitializeComponent();

			lName.Text = name;
			lClub.Text = "(" + club.Label + ")";
			int shotsperpos = 10;

			lResult.Text = "Ergebnis: \n" + result;
			lInfo.Text = "Wettkampf:\n" + ((BaseContest) contest).Code + "\n\nDisziplin:\n" + contest.Discipline.Label + "\n\nKlasse:\n" + contest.Class.Label;

			// Name and club labels are widened to their measured text plus 12 pixels, and the club
			// label is moved to start 2 pixels after the name.
			Graphics g = lName.CreateGraphics();
			float f = g.MeasureString( lName.Text, lName.Font).Width;
			g.Dispose();
			lName.Width = (int) f + 12;
			g = lClub.CreateGraphics();
			f = g.MeasureString( lClub.Text, lClub.Font).Width;
			g.Dispose();
			lClub.Width = (int) f + 12;
			lClub.Location = new Point( lName.Location.X + lName.Width + 2, lClub.Location.Y );

			List<Point> loc = new List<Point>();
			// Four target slots below the header panel: columns at x 3 and 412, rows 2 and 355
			// pixels below the header.
			int descr = pValues.Height;
			loc.Add( new Point( 3, descr + 2 ) );
			loc.Add( new Point( 412, descr + 2 ) );
			loc.Add( new Point( 3, descr + 355 ) );
			loc.Add( new Point( 412, descr + 355 ) );
			int p = 0;

			ShotPicView view = null;
			int n = 0;
			// Panel size follows the contest code prefix: "1.60" gives 40 shots per target, "1.80"
			// gives 20, and every other code keeps 10, raised when needed so all shots fit the four locations.
			if ( ((BaseContest) contest).Code.StartsWith( "1.60" ) ) shotsperpos = 40;
			else if ( ((BaseContest) contest).Code.StartsWith( "1.80" ) ) shotsperpos = 20;
			// Integer ceiling of shots divided by slots, e.g. 100 shots under "1.80" give max(20,
			// 103 / 4 = 25) = 25, so four views always suffice.
			shotsperpos = Math.Max( shotsperpos, (shots.Count + loc.Count - 1) / loc.Count );
			for ( int i = 0; i < shots.Count; i++ ) {
				// A new target starts on every multiple of shotsperpos, so 45 shots give four
				// views of at most 12 shots, one per location.
				if ( i % shotsperpos == 0 ) {
					view = new ShotPicView( type, ++n, 350 );
					view.Location = loc[p++];
					Controls.Add( view );
				}
				view.Add( shots[i] );
				view.Refresh();
			}
			// The setting is in seconds, e.g. 5 becomes a 5000 ms interval.
			int d = 1000 * DBAccess.Settings.GetInt( "PresentationShotPictDuration" );
			if ( d > 0 ) {
				timer = new Timer { Interval = d };
				timer.Tick += new EventHandler( this.Timer_Tick );
			}
		}

		public void LoadPresentaion( int x, bool topmost ) {
			// Location is set before maximizing so the window maximizes on the screen holding x.
			Location = new Point( x, 0 );
      TopMost = topmost;
      WindowState = FormWindowState.Maximized;
			Show();
			BringToFront();
			Focus();
			if ( timer != null ) timer.Start();
		}


		void InitializeComponent() {
			var resources = new System.Resources.ResourceManager ( typeof ( ShotPicPresentation ) );
			this.pValues = new System.Windows.Forms.Panel();
			this.lClub = new System.Windows.Forms.Label();
			this.lName = new System.Windows.Forms.Label();
			this.lResult = new System.Windows.Forms.Label();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.pCommercial = new System.Windows.Forms.Panel();
			this.lInfo = new System.Windows.Forms.Label();
			this.pValues.SuspendLayout();
			this.pCommercial.SuspendLayout();
			this.SuspendLayout();
			// 
			// pValues
			// 
			this.pValues.Controls.Add(this.lClub);
			this.pValues.Controls.Add(this.lName);
			this.pValues.Dock = System.Windows.Forms.DockStyle.Top;
			this.pValues.Location = new System.Drawing.Point(0, 0);
			this.pValues.Name = "pValues";
			this.pValues.Size = new System.Drawing.Size(504, 40);
			this.pValues.TabIndex = 1;
			// 
			// lClub
			// 
			this.lClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lClub.Location = new System.Drawing.Point(376, 10);
			this.lClub.Name = "lClub";
			this.lClub.Size = new System.Drawing.Size(360, 24);
			this.lClub.TabIndex = 4;
			this.lClub.Text = "(Vereinsname e.V.)";
			this.lClub.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lName
			// 
			this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lName.Location = new System.Drawing.Point(8, 0);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(368, 40);
			this.lName.TabIndex = 3;
			this.lName.Text = "Name, Vorname";
			this.lName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lResult
			// 
			this.lResult.Dock = System.Windows.Forms.DockStyle.Top;
			this.lResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lResult.Location = new System.Drawing.Point(10, 0);
			this.lResult.Name = "lResult";
			this.lResult.Size = new System.Drawing.Size(172, 94);
			this.lResult.TabIndex = 2;
			this.lResult.Text = "Ergebnis";
			this.lResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pbLogo
			// 
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
			this.pbLogo.Location = new System.Drawing.Point(10, 283);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(172, 64);
			this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbLogo.TabIndex = 2;
			this.pbLogo.TabStop = false;
			// 
			// pCommercial
			// 
			this.pCommercial.Controls.Add(this.lInfo);
			this.pCommercial.Controls.Add(this.pbLogo);
			this.pCommercial.Controls.Add(this.lResult);
			this.pCommercial.Dock = System.Windows.Forms.DockStyle.Right;
			this.pCommercial.DockPadding.Bottom = 10;
			this.pCommercial.DockPadding.Left = 10;
			this.pCommercial.DockPadding.Right = 10;
			this.pCommercial.Location = new System.Drawing.Point(504, 0);
			this.pCommercial.Name = "pCommercial";
			this.pCommercial.Size = new System.Drawing.Size(192, 357);
			this.pCommercial.TabIndex = 3;
			// 
			// lInfo
			// 
			this.lInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lInfo.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lInfo.Location = new System.Drawing.Point(10, 94);
			this.lInfo.Name = "lInfo";
			this.lInfo.Size = new System.Drawing.Size(172, 189);
			this.lInfo.TabIndex = 3;
			this.lInfo.Text = "1.10.10 Luftgewehr";
			this.lInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ShotPicPresentation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(696, 357);
			this.Controls.Add(this.pValues);
			this.Controls.Add(this.pCommercial);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ShotPicPresentation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Schußbildanzeige - presented by ALLALIA";
			this.pValues.ResumeLayout(false);
			this.pCommercial.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if ( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Stopping first keeps the tick from firing again, so the form is disposed once.
		/// </summary>
		void Timer_Tick( Object sender, EventArgs e ) {
			timer.Stop();
			Dispose();
		}
	}
}
