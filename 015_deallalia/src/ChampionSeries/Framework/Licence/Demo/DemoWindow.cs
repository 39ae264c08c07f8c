/*
 * Borderless modal notice that a function is not available in the demo, with a button that opens
 * the product homepage. The message constructor fills the text and logo from the
 * LicensedApplication, and the seconds constructor chains to it and adds a one-second timer.
 * OnShown then either starts that countdown or enables the close button at once. The close button
 * carries DialogResult.OK and stays disabled until the countdown ends. Dragging either header
 * label moves the window, since it has no title bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using de.allalia.ChampionSeries.Framework.Licence.Data;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.IO;

namespace de.allalia.ChampionSeries.Framework.Licence.Demo
{
	/// <summary>
	/// Zusammenfassung für DemoWindow.
	/// </summary>
	public class DemoWindow : System.Windows.Forms.Form
	{
		#region Header-Methodendeklaration / Windows-Message auswerten!

		/// <summary>
		/// Win32 imports used by lHeader_MouseMove to start a window drag.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		public const int WM_NCLBUTTONDOWN = 161;
		public const int HTCAPTION = 2;

		#endregion

		#region Variablen

        private Timer _close_timer;

        private LicensedApplication _application;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

		#endregion

		#region Zusätzliche Controls
		
		private System.Windows.Forms.Label lHeader;
		private de.allalia.Libraries.Components.Gradient.GradientButton btHomepage;
		private System.Windows.Forms.Label lHeader2;
		private de.allalia.Libraries.Components.Gradient.GradientButton btClose;
		private de.allalia.Libraries.Components.Gradient.GradientPanel pGradientBackground;
		private System.Windows.Forms.PictureBox plLogo;
        private System.Windows.Forms.Label lMessage;
        private System.Windows.Forms.OpenFileDialog ofdFileChooser;

		#endregion

        #region Methodendeklaration

        /// <summary>
        /// Zeigt den Dialog modal an
        /// </summary>
        public void loadOdbc()
        {
            this.ShowDialog();
        }

		#endregion

        #region Konstruktoren / Destruktoren
        public DemoWindow(LicensedApplication _application)
            : this(_application, null) { }
        
        
        /// <summary>
        /// Stays -1 unless the seconds constructor overrides it; any value of 0 or below makes
        /// OnShown enable closing immediately.
        /// </summary>
        int _seconds_left = -1;

        public DemoWindow(LicensedApplication _application, String _message)
		{
            InitializeComponent();

            this._application = _application;

            if (string.IsNullOrEmpty(_message))
            { _message = "Diese Funktion ist in der Demoversion nicht verfügbar!"; }

            // The prefix is written back into the shared application object, so later windows and
            // btHomepage_Click see the prefixed URL too.
            if (!_application.URL.StartsWith("http://")) { _application.URL = "http://" + _application.URL; }

            lMessage.Text = _message + "\n\nBestellen Sie " + _application.ApplicationName + " auf unserer Homepage\n" + _application.URL;

            // Placeholder text: OnShown replaces it with "Schließen" when no countdown runs, and
            // the seconds constructor overwrites it with the start value.
            btClose.Text = _seconds_left.ToString();

            plLogo.Image = _application.Logo;
		}

        public DemoWindow(LicensedApplication _application, int _seconds)
            : this(_application, null)
        {
            // Runs after the chained constructor and so overrides its -1; the timer exists only on
            // this path, which is why OnShown checks _seconds_left before starting _close_timer.
            _seconds_left = _seconds;
            btClose.Text = _seconds_left.ToString();
            _close_timer = new Timer();
            _close_timer.Interval = 1000;
            _close_timer.Tick += new EventHandler(_close_timer_Tick);
        }

#endregion

        #region Zeitmessung
        protected override void OnShown(EventArgs e)
        {
            if (_seconds_left > 0)
            {
                _close_timer.Start();
            }
            else
            {
                btClose.Text = "Schließen";
                btClose.Enabled = true;
            }

            base.OnShown(e);
        }
        private void _close_timer_Tick(object sender, EventArgs e)
        {
            // Compares the old value, then decrements. With _seconds = 3 the button shows "3",
            // tick 1 shows "2", tick 2 shows "1", and tick 3 sees 1 > 1 as false, stops the timer
            // and enables closing, about three seconds after the window appears.
            if (_seconds_left-- > 1)
            {
                btClose.Text = _seconds_left.ToString();
            }
            else
            {
                _close_timer.Stop();
                _close_timer.Dispose();
                btClose.Text = "Schließen";
                btClose.Enabled = true;
            }
        }

        #endregion

        #region Interne Events
        private void lHeader_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Releasing mouse capture and sending a non-client left-button-down on the caption
				// makes Windows drag the borderless form as if its title bar were grabbed.
				ReleaseCapture();
				SendMessage(this.Handle , WM_NCLBUTTONDOWN, HTCAPTION , 0);
			}
		}

		private void btHomepage_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start(_application.URL);
			}
			catch 
			{
				// If starting the URL throws, the address is shown so the user can type it into a
				// browser.
				MessageBox.Show(this, "Die Internetseite kann nicht geöffnet werden!\nÖffnen Sie Ihren Browser und geben Sie die\nAdresse " + _application.URL + " ein.", 
					_application.ApplicationName + "", MessageBoxButtons.OK, MessageBoxIcon.Error);	
			}

		}
	
		#endregion

        #region Von Windows generierter Code
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DemoWindow));
            this.lHeader = new System.Windows.Forms.Label();
            this.lHeader2 = new System.Windows.Forms.Label();
            this.plLogo = new System.Windows.Forms.PictureBox();
            this.pGradientBackground = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.lMessage = new System.Windows.Forms.Label();
            this.btClose = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btHomepage = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.ofdFileChooser = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.plLogo)).BeginInit();
            this.pGradientBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.BackColor = System.Drawing.Color.White;
            this.lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lHeader.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lHeader.Size = new System.Drawing.Size(325, 79);
            this.lHeader.TabIndex = 1;
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lHeader_MouseMove);
            // 
            // lHeader2
            // 
            this.lHeader2.BackColor = System.Drawing.Color.White;
            this.lHeader2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.Location = new System.Drawing.Point(88, 18);
            this.lHeader2.Name = "lHeader2";
            this.lHeader2.Size = new System.Drawing.Size(221, 41);
            this.lHeader2.TabIndex = 7;
            this.lHeader2.Text = "Demo-Version";
            this.lHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lHeader_MouseMove);
            // 
            // plLogo
            // 
            this.plLogo.Location = new System.Drawing.Point(4, 3);
            this.plLogo.Name = "plLogo";
            this.plLogo.Size = new System.Drawing.Size(77, 70);
            this.plLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.plLogo.TabIndex = 0;
            this.plLogo.TabStop = false;
            // 
            // pGradientBackground
            // 
            this.pGradientBackground.AutoScroll = true;
            this.pGradientBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pGradientBackground.Controls.Add(this.lMessage);
            this.pGradientBackground.Controls.Add(this.btClose);
            this.pGradientBackground.Controls.Add(this.btHomepage);
            this.pGradientBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGradientBackground.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.pGradientBackground.Location = new System.Drawing.Point(0, 79);
            this.pGradientBackground.Name = "pGradientBackground";
            this.pGradientBackground.Size = new System.Drawing.Size(325, 171);
            this.pGradientBackground.TabIndex = 9;
            // 
            // lMessage
            // 
            this.lMessage.BackColor = System.Drawing.Color.Transparent;
            this.lMessage.Location = new System.Drawing.Point(11, 14);
            this.lMessage.Name = "lMessage";
            this.lMessage.Size = new System.Drawing.Size(296, 68);
            this.lMessage.TabIndex = 10;
            this.lMessage.Text = "Diese Funktion ist in der Demoversion nicht verfügbar!\r\n\r\nBestellen Sie <Programm" +
                "> auf unserer Homepage\r\n<url>.";
            // 
            // btClose
            // 
            this.btClose.Active = false;
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Enabled = false;
            this.btClose.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btClose.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btClose.Location = new System.Drawing.Point(84, 136);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(157, 22);
            this.btClose.TabIndex = 8;
            this.btClose.Text = "Schließen";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // btHomepage
            // 
            this.btHomepage.Active = false;
            this.btHomepage.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btHomepage.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btHomepage.Location = new System.Drawing.Point(84, 110);
            this.btHomepage.Name = "btHomepage";
            this.btHomepage.Size = new System.Drawing.Size(157, 20);
            this.btHomepage.TabIndex = 4;
            this.btHomepage.Text = "Zur Homepage";
            this.btHomepage.UseVisualStyleBackColor = true;
            this.btHomepage.Click += new System.EventHandler(this.btHomepage_Click);
            // 
            // DemoWindow
            // 
            this.ofdFileChooser.Filter = "ChampionShot-Lizenzdatei|licence";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(325, 250);
            this.Controls.Add(this.lHeader2);
            this.Controls.Add(this.plLogo);
            this.Controls.Add(this.pGradientBackground);
            this.Controls.Add(this.lHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DemoWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ChampionShot";
            ((System.ComponentModel.ISupportInitialize)(this.plLogo)).EndInit();
            this.pGradientBackground.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
