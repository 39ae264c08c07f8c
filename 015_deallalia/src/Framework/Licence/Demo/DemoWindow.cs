/*
 * Shows a borderless dialog saying that a feature is locked in the demo, with the application's
 * name, logo and homepage address. Every constructor runs through the message constructor. The
 * seconds constructor then sets a countdown and creates a one-second timer. When the form is
 * shown, a positive countdown starts the timer, and the close button, disabled by the designer,
 * stays disabled until the countdown ends; otherwise the button is enabled at once. Dragging the
 * header moves the window.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.Framework.Licence.Demo
{
    /// <summary>
    /// A special Window for the demo-version
    /// </summary>
    public partial class DemoWindow : Form {
        /// <summary>
        /// Sending a non-client left-button-down on the caption area makes Windows begin moving the
        /// window, which replaces the missing title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        public const int HTCAPTION = 2;

        [DllImportAttribute("User32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        
        /// <summary>
        /// Shows the window modally and discards the dialog result.
        /// </summary>
        public void LoadOdbc()
        {
            ShowDialog();
        }

        /// <summary>
        /// Null unless the seconds constructor ran; OnShown touches it only when secondsLeft is
        /// positive, and only that constructor can change secondsLeft from -1.
        /// </summary>
        private readonly Timer closeTimer ;   
        private readonly LicensedApplication _application;

        public DemoWindow(LicensedApplication _application) 
            : this(_application, null)
        {
        }

        ///<summary>
        ///    show the standard Demo-window
        ///</summary>
        private int secondsLeft = -1;
        public DemoWindow(LicensedApplication _application, String _message)
        {
            InitializeComponent();
            this._application = _application;
            if (String.IsNullOrEmpty(_message)) 
                _message = "Diese Funktion ist in der Demoversion nicht verfügbar!";
                 
            // The prefixed URL is written back into the shared application object, so later uses
            // such as Homepage_Click see the normalised address.
            if (!_application.URL.StartsWith("http://") && !_application.URL.StartsWith("https://"))
                _application.URL = "http://" + _application.URL;

            lMessage.Text = _message + "\n\nBestellen Sie " + _application.ApplicationName + " auf unserer Homepage\n" + _application.URL;
            // Field initialisers run first, so the button briefly shows -1 until the seconds
            // constructor or OnShown replaces the text.
            btClose.Text = secondsLeft.ToString();
            plLogo.Image = _application.Logo;
        }
                 
        ///<summary>
        ///    show the standard Demo-window
        ///<param name = "_seconds" >amount of seconds to wait before the window is clickable</param>
        ///</summary>
        public DemoWindow(LicensedApplication _application, int _seconds) : this(_application, null)
        {
            // For example, a value of 3 shows "3" on the still-disabled close button.
            secondsLeft = _seconds;
            btClose.Text = secondsLeft.ToString();
            closeTimer = new Timer { Interval = 1000 };
            closeTimer.Tick += CloseTimer_Tick;
        }     
        
        protected override void OnShown(EventArgs e)
        {
            // A zero or negative countdown enables closing at once, whether it is the default -1
            // or comes from the seconds constructor.
            if (secondsLeft > 0)
                closeTimer.Start();
            else
            {
                btClose.Text = "Schließen";
                btClose.Enabled = true;
            }
            base.OnShown(e);
        }

        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            // The post-decrement compares the old value: starting at 3, the first tick shows 2,
            // the second shows 1, and the third sees 1 > 1 fail, leaves 0, stops the timer and
            // enables Close, about three seconds after showing.
            if (secondsLeft-- > 1)
                btClose.Text = secondsLeft.ToString();
            else
            {
                closeTimer.Stop();
                closeTimer.Dispose();
                btClose.Text = "Schließen";
                btClose.Enabled = true;
            }
        }
 
        #region EventHandlers
        // Methode um bei beim Klick auf den Header diesen zu verschieben
        private void Header_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
             // Releases the label's mouse capture so the synthesised caption click can start the
             // window move.
             ReleaseCapture();
             SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
             }
        }

        // Aufruf der Homepage mit dem Browser
        private void Homepage_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the browser is caught, and the user is told the address to
                // enter by hand.
                Process.Start(_application.URL);
            }
            catch
            {
                MessageBox.Show(this, "Die Internetseite kann nicht geöffnet werden!\nÖffnen Sie Ihren Browser und geben Sie die\nAdresse " + _application.URL + " ein.", _application.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
