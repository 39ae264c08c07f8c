/*
 * Shows a borderless dialog in which the user picks a licence file and confirms it. On confirm,
 * the chosen file is copied to the licence path in LicenceData and, if one is set, to a second
 * path as well. The constructor brands the form from the LicensedApplication and switches to
 * shorter texts when UseInstallText is false. Continue stays disabled until a file has been
 * chosen. Its click handler copies the file and then disposes the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.Framework.Licence.UI
{
    public partial class LicenceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used by Header_MouseMove to fake a caption click, so the borderless form can be dragged
        /// by its header and logo.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        public const int HTCAPTION = 2;

        /// <summary>
        /// Supplies the target LicenceFile, the optional AddedLicenceFileName, the file extension
        /// for the filter and the UseInstallText switch.
        /// </summary>
        private readonly LicenceData data;

        [DllImportAttribute("User32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        
        /// <summary>
        /// Shows the form modally and hands its result back to the caller.
        /// </summary>
        public DialogResult LoadOdbc()
        {
            return ShowDialog();
        }

        public LicenceForm(LicensedApplication application, LicenceData data)
        {
            this.data = data;

            // Must run before the lines below, which write into the controls it creates.
            InitializeComponent();                
            
            // set Header name
            Text = application.ApplicationName;
            //set Icon
            Icon = Icon.FromHandle(application.Logo.GetHicon());
            // set Logo
            pbLogo.Image = application.Logo.GetThumbnailImage(77, 70, null, IntPtr.Zero);
            // set FileDialog-Filter
            ofdFileChooser.Filter = application.ApplicationName + "-Lizenzdatei|*."+ data.LicenceFileExtension;
            // set info-Text
            lIinfo.Text = lIinfo.Text.Replace("ERROR", application.ApplicationName);

            // These texts replace the info text built above, including the application name that
            // was substituted for "ERROR".
            if (!data.UseInstallText)
            {
                lHeader2.Text = "Lizensierung";
                lIinfo.Text = "Geben Sie Ihre Lizenz-Datei an:";
                StartPosition = FormStartPosition.CenterParent;
            }
        }

        // Methode um bei beim Klick auf den Header diesen zu verschieben
        private void Header_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        // Auswahl der Lizenzdatei
        private void Choose_Click(object sender, EventArgs e)
        {
            // The path is taken only when the dialog reports OK, so cancelling keeps any earlier
            // choice.
            if (ofdFileChooser.ShowDialog() == DialogResult.OK)
                if (ofdFileChooser.FileName != null)
                {
                    // wenn Datei ausgewaehlt ist, Continue freigeben
                    tbFileName.Text = ofdFileChooser.FileName;
                    // This is the only place that enables Continue, so Close_Dialog can rely on
                    // ofdFileChooser.FileName holding a chosen path.
                    btContinue.Enabled = true;
                }
        }

        // wenn alles passt : dieses Form beenden
        private void Close_Dialog(object sender, EventArgs e)
        {
            // copy the file to the config-path
            if (!ofdFileChooser.FileName.Equals(data.LicenceFile))
            {
                // if the file for the progarm exists, delete the file
                if (File.Exists(data.LicenceFile))
                    File.Delete(data.LicenceFile);
                
                // copy the file to the program-path
                File.Copy(ofdFileChooser.FileName, data.LicenceFile);
            }

            // The second copy follows the same steps as the main one. It is skipped when the
            // chosen path equals the target, because deleting the target would then delete the
            // source before the copy. The existing file is deleted first because File.Copy without
            // overwrite throws if the destination exists.
            if (data.AddedLicenceFileName != null)
            {
                if (!ofdFileChooser.FileName.Equals(data.AddedLicenceFileName))
                {
                    if (File.Exists(data.AddedLicenceFileName))
                        File.Delete(data.AddedLicenceFileName);
                    // copy the file to the program-path
                    File.Copy(ofdFileChooser.FileName, data.AddedLicenceFileName);
                }
            }

            // An IOException or access error from File.Delete or File.Copy escapes the click
            // handler before this line, leaving the form open.
            base.Dispose();
        }

        private void CopyDemoFiles(object sender, EventArgs e)
        {
        }
    }
}
