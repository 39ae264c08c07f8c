using System;
using de.allalia.Framework.Licence.Data;
using System.Windows.Forms;

namespace de.allalia.Framework.Licence.Demo
{
    /// <summary>
    /// a standard class for creating the demo-window
    /// </summary>
    public class DemoHandler
    {
        /// <summary>
        /// Set to true by the constructor. Each notice is shown only while it stays true.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// returns true if this is the demo
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private readonly LicensedApplication _application;

        /// <summary>
        /// contructor for the demo-handler
        /// </summary>
        public DemoHandler(LicensedApplication _application)
        {
            this._application = _application;
            _enabled = true;
        }

        ///<summary>
        ///    this methode shows a standard-demo-message-box
        ///</summary>
        public bool IsEnabled()
        {
            // The window does not change Enabled. The return value is the flag as it was, so one
            // call both shows the notice and answers whether this is the demo.
            if (Enabled)
            {
                var demoWindow = new DemoWindow(_application);
                demoWindow.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                demoWindow.Dispose();
            }
            return Enabled;
        }
                 
        ///<summary>
        ///    this methode shows a message-box
        /// <param name = "_message" >message to display</param>
        ///</summary>
        public bool IsEnabled(String _message)
        {
            if (Enabled)
            {
                var demoWindow = new DemoWindow(_application, _message);
                demoWindow.ShowDialog();
                demoWindow.Dispose();
            }
            return Enabled;
        }       
                 
        ///<summary>
        ///    this methode shows a standard-demo-message-box
        /// <param name = "_seconds" >amount of seconds to wait before the window is clickable</param>
        ///</summary>
        public bool IsEnabled(int _seconds)
        {
            // A value of zero or less enables the close button at once.
            if (Enabled)
            {
                var demoWindow = new DemoWindow(_application, _seconds);
                demoWindow.ShowDialog();
                demoWindow.Dispose();
            }
            return Enabled;
        }
    }
}
