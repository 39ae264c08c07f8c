/*
 * Modal dialog that installs a licence file for a LicensedApplication. The user either picks a
 * file, which btChoose_Click puts into the read-only text box and close_dialog copies to the paths
 * held by LicenceData. When a demo licence is configured, the user can instead use the demo
 * button: CopyDemoFiles restores the projects file from its temporary copy and installs the demo
 * licence the same way. loadOdbc shows the form and returns its DialogResult. The designer gives
 * the buttons OK (continue), Retry (demo) and Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using de.allalia.ChampionSeries.Framework.Licence.Data;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.IO;
using System.IO;

namespace de.allalia.ChampionSeries.Framework.Licence.UI
{
	/// <summary>
	/// Zusammenfassung für Licence.
	/// </summary>
	public class LicenceForm : System.Windows.Forms.Form
	{
		#region Header-Methodendeklaration / Windows-Message auswerten!

		[DllImport("User32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		public const int WM_NCLBUTTONDOWN = 161;
		public const int HTCAPTION = 2;

		#endregion

        /// <summary>
        /// Supplies the target licence paths, the demo licence path, the file extension and the
        /// install-text switch.
        /// </summary>
        private LicenceData data;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		#region Zusätzliche Controls
		
		private System.Windows.Forms.Label lHeader;
		private de.allalia.Libraries.Components.Gradient.GradientButton btChoose;
		private System.Windows.Forms.Label lHeader2;
		private de.allalia.Libraries.Components.Gradient.GradientButton btContinue;
		private de.allalia.Libraries.Components.Gradient.GradientPanel pGradientBackground;
		private System.Windows.Forms.PictureBox pbLogo;
		private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Label lIinfo;
        private System.Windows.Forms.OpenFileDialog ofdFileChooser;
        private de.allalia.Libraries.Components.Gradient.GradientButton btCancel;
        private de.allalia.Libraries.Components.Gradient.GradientButton btFile3D;

		#endregion

        #region Methodendeklaration

        /// <summary>
        /// Lädt den "Start-Dialog" und gibt das Ergebnis zurück
        /// </summary>
        public DialogResult loadOdbc()
        {
            return this.ShowDialog();
        }

		#endregion

		#region Konstruktoren / Destruktoren

		public LicenceForm(LicensedApplication application, LicenceData data)
		{
            this.data = data;

			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

            this.Text = application.ApplicationName;
            // Icon and thumbnail come from the same logo bitmap, and the 77x70 thumbnail matches
            // the pbLogo size.
            this.Icon = Icon.FromHandle(application.Logo.GetHicon());
            this.pbLogo.Image = application.Logo.GetThumbnailImage(77, 70, null, IntPtr.Zero);
            // Example: name "App" with extension "lic" gives the filter "App-Lizenzdatei|*.lic",
            // so the chooser lists only *.lic files.
            this.ofdFileChooser.Filter = application.ApplicationName + "-Lizenzdatei|*." + data.LicenceFileExtension;

            // The designer text holds the placeholder ERROR, which is replaced by the application
            // name. Outside installation both texts are replaced and the form centres on its
            // parent.
            lIinfo.Text = lIinfo.Text.Replace("ERROR", application.ApplicationName);
            if (!data.UseInstallText)
            {
                lHeader2.Text = "Lizensierung";
                lIinfo.Text = "Geben Sie Ihre Lizenz-Datei an:";
                this.StartPosition = FormStartPosition.CenterParent;
            }


            // The demo button is hidden in the designer and appears only when a demo licence path
            // is set, so CopyDemoFiles never runs with a null path.
            btFile3D.Visible = (data.DemoLicFile != null);
		}

		#endregion

        #region Interne Events
        private void lHeader_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				ReleaseCapture();
				SendMessage(this.Handle , WM_NCLBUTTONDOWN, HTCAPTION , 0);
			}
		}

		private void btChoose_Click(object sender, System.EventArgs e)
		{
            // btContinue starts disabled, so a licence can only be installed after a file has been
            // picked here.
            if (ofdFileChooser.ShowDialog() == DialogResult.OK && ofdFileChooser.FileName != null)
            {
                tbFileName.Text = ofdFileChooser.FileName;
                btContinue.Enabled = true;
            }
		}

        /// <summary>
        /// Kopiert die Lizenz-Datei und schließt den Dialog
        /// </summary>
		private void close_dialog(Object sender, EventArgs e)
        {
            // File.Copy does not overwrite, so an existing target is deleted first. Choosing the
            // installed file itself skips the copy.
            if (!ofdFileChooser.FileName.Equals(data.LicenceFile))
            {
                if (File.Exists(data.LicenceFile))
                { File.Delete(data.LicenceFile); }

                File.Copy(ofdFileChooser.FileName, data.LicenceFile);
            }

            // The optional second location receives the same file.
            if (data.AddedLicenceFileName != null)
            {
                if (!ofdFileChooser.FileName.Equals(data.AddedLicenceFileName) && File.Exists(data.AddedLicenceFileName))
                { File.Delete(data.AddedLicenceFileName); }

                File.Copy(ofdFileChooser.FileName, data.AddedLicenceFileName);
            }
            
            // Disposing closes the modal dialog and releases the form, so it cannot be shown
            // again.
            Dispose();
        }

        /// <summary>
        /// Kopiert die Demoversion 
        /// </summary>
        private void CopyDemoFiles(Object sender, EventArgs e)
        {
            // Both property values are paths; the Tmp entry holds a copy of the projects file that
            // replaces the working one.
            string sPrFileNameWork = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.ProjectsFile").ToString();
            string sPrFileNameBackup = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.ProjectsFileTmp").ToString();

            if (File.Exists(sPrFileNameBackup))
            {
                if (File.Exists(sPrFileNameWork))
                {
                    // File.Move fails when its target exists, so an older "_old" copy is removed
                    // first. Example: work file p.dat becomes p.dat_old, then the backup is copied
                    // to p.dat.
                    if (File.Exists(sPrFileNameWork + "_old"))
                    { File.Delete(sPrFileNameWork + "_old"); }
                    File.Move(sPrFileNameWork, sPrFileNameWork + "_old");
                }
                File.Copy(sPrFileNameBackup, sPrFileNameWork);
            }

            if (!File.Exists(data.DemoLicFile))
            {
                Log.Err.WriteLine(this, "Starting Demo failed, file does not exist: " + data.DemoLicFile);
                // Setting DialogResult on the modal form ends it with Cancel after the message
                // box, and no licence is written.
                this.DialogResult = DialogResult.Cancel;
                MessageBox.Show(this, "Die Demo-Version kann nicht gestartet werden,\ninstallieren Sie die Anwendung neu!",
                    "Lizensierung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Same install order as close_dialog: delete the target, copy the demo licence,
                // then mirror it to the optional second path.
                if (File.Exists(data.LicenceFile))
                { File.Delete(data.LicenceFile); }
                File.Copy(data.DemoLicFile, data.LicenceFile);

                if (data.AddedLicenceFileName != null)
                {
                    if (!data.DemoLicFile.Equals(data.AddedLicenceFileName) && File.Exists(data.AddedLicenceFileName))
                    { File.Delete(data.AddedLicenceFileName); }

                    File.Copy(data.DemoLicFile, data.AddedLicenceFileName);
                }
                Dispose();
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
				if( components != null )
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
            this.lHeader = new System.Windows.Forms.Label();
            this.lHeader2 = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pGradientBackground = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btCancel = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.lIinfo = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.btFile3D = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btContinue = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btChoose = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.ofdFileChooser = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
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
            this.lHeader.Size = new System.Drawing.Size(400, 79);
            this.lHeader.TabIndex = 1;
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lHeader_MouseMove);
            // 
            // lHeader2
            // 
            this.lHeader2.BackColor = System.Drawing.Color.White;
            this.lHeader2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.Location = new System.Drawing.Point(96, 18);
            this.lHeader2.Name = "lHeader2";
            this.lHeader2.Size = new System.Drawing.Size(276, 41);
            this.lHeader2.TabIndex = 7;
            this.lHeader2.Text = "Willkommen...";
            this.lHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lHeader_MouseMove);
            // 
            // pbLogo
            // 
            this.pbLogo.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pbLogo.Location = new System.Drawing.Point(4, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(77, 70);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            this.pbLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lHeader_MouseMove);
            // 
            // pGradientBackground
            // 
            this.pGradientBackground.AutoScroll = true;
            this.pGradientBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pGradientBackground.Controls.Add(this.btCancel);
            this.pGradientBackground.Controls.Add(this.lIinfo);
            this.pGradientBackground.Controls.Add(this.tbFileName);
            this.pGradientBackground.Controls.Add(this.btFile3D);
            this.pGradientBackground.Controls.Add(this.btContinue);
            this.pGradientBackground.Controls.Add(this.btChoose);
            this.pGradientBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGradientBackground.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.pGradientBackground.Location = new System.Drawing.Point(0, 79);
            this.pGradientBackground.Name = "pGradientBackground";
            this.pGradientBackground.Size = new System.Drawing.Size(400, 171);
            this.pGradientBackground.TabIndex = 9;
            // 
            // btCancel
            // 
            this.btCancel.Active = false;
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btCancel.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btCancel.Location = new System.Drawing.Point(237, 143);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(157, 22);
            this.btCancel.TabIndex = 11;
            this.btCancel.Text = "Abbrechen";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // lIinfo
            // 
            this.lIinfo.BackColor = System.Drawing.Color.Transparent;
            this.lIinfo.Location = new System.Drawing.Point(11, 17);
            this.lIinfo.Name = "lIinfo";
            this.lIinfo.Size = new System.Drawing.Size(383, 32);
            this.lIinfo.TabIndex = 10;
            this.lIinfo.Text = "Geben Sie Ihre Lizenz-Datei an, damit die Installation abgeschlossen und Ihre Vers" +
                "ion von ERROR freigeschaltet wird:\r\n";
            // 
            // tbFileName
            // 
            this.tbFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFileName.Enabled = false;
            this.tbFileName.Location = new System.Drawing.Point(14, 54);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(348, 20);
            this.tbFileName.TabIndex = 9;
            // 
            // btFile3D
            // 
            this.btFile3D.Active = false;
            this.btFile3D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btFile3D.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btFile3D.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btFile3D.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btFile3D.Location = new System.Drawing.Point(14, 116);
            this.btFile3D.Name = "btFile3D";
            this.btFile3D.Size = new System.Drawing.Size(157, 22);
            this.btFile3D.TabIndex = 8;
            this.btFile3D.Text = "Demo-Version";
            this.btFile3D.UseVisualStyleBackColor = true;
            this.btFile3D.Visible = false;
            this.btFile3D.Click += new System.EventHandler(this.CopyDemoFiles);
            // 
            // btContinue
            // 
            this.btContinue.Active = false;
            this.btContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btContinue.Enabled = false;
            this.btContinue.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btContinue.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btContinue.Location = new System.Drawing.Point(237, 116);
            this.btContinue.Name = "btContinue";
            this.btContinue.Size = new System.Drawing.Size(157, 22);
            this.btContinue.TabIndex = 8;
            this.btContinue.Text = "Lizensierung abschließen";
            this.btContinue.UseVisualStyleBackColor = true;
            this.btContinue.Click += new System.EventHandler(this.close_dialog);
            // 
            // btChoose
            // 
            this.btChoose.Active = false;
            this.btChoose.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btChoose.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btChoose.Location = new System.Drawing.Point(368, 54);
            this.btChoose.Name = "btChoose";
            this.btChoose.Size = new System.Drawing.Size(26, 20);
            this.btChoose.TabIndex = 4;
            this.btChoose.Text = "...";
            this.btChoose.UseVisualStyleBackColor = true;
            this.btChoose.Click += new System.EventHandler(this.btChoose_Click);
            // 
            // LicenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.lHeader2);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.pGradientBackground);
            this.Controls.Add(this.lHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LicenceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pGradientBackground.ResumeLayout(false);
            this.pGradientBackground.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
