using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.Framework.Licence.UI
{
    partial class LicenceForm 
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lHeader = new System.Windows.Forms.Label();
            this.lHeader2 = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pGradientBackground = new GradientPanel();
            this.btCancel = new GradientButton();
            this.lIinfo = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.btFile3D = new GradientButton();
            this.btContinue = new GradientButton();
            this.btChoose = new GradientButton();
            this.ofdFileChooser = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pGradientBackground.SuspendLayout();
            this.SuspendLayout();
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
            this.lHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
            this.lHeader2.BackColor = System.Drawing.Color.White;
            this.lHeader2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.Location = new System.Drawing.Point(96, 18);
            this.lHeader2.Name = "lHeader2";
            this.lHeader2.Size = new System.Drawing.Size(276, 41);
            this.lHeader2.TabIndex = 7;
            this.lHeader2.Text = "Willkommen...";
            this.lHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
            this.pbLogo.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pbLogo.Location = new System.Drawing.Point(4, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(77, 70);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            this.pbLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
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
            this.lIinfo.BackColor = System.Drawing.Color.Transparent;
            this.lIinfo.Location = new System.Drawing.Point(11, 17);
            this.lIinfo.Name = "lIinfo";
            this.lIinfo.Size = new System.Drawing.Size(383, 32);
            this.lIinfo.TabIndex = 10;
            this.lIinfo.Text = "Geben Sie Ihre Lizenz-Datei an, damit die Installation abgeschlossen und Ihre Vers" +
                "ion von ERROR freigeschaltet wird:\r\n";
            this.tbFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFileName.Enabled = false;
            this.tbFileName.Location = new System.Drawing.Point(14, 54);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(348, 20);
            this.tbFileName.TabIndex = 9;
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
            this.btContinue.Click += new System.EventHandler(this.Close_Dialog);
            this.btChoose.Active = false;
            this.btChoose.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btChoose.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btChoose.Location = new System.Drawing.Point(368, 54);
            this.btChoose.Name = "btChoose";
            this.btChoose.Size = new System.Drawing.Size(26, 20);
            this.btChoose.TabIndex = 4;
            this.btChoose.Text = "...";
            this.btChoose.UseVisualStyleBackColor = true;
            this.btChoose.Click += new System.EventHandler(this.Choose_Click);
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

        private System.Windows.Forms.Label lHeader;
        private GradientButton btChoose;
        private System.Windows.Forms.Label lHeader2;
        private GradientButton btContinue;
        private GradientPanel pGradientBackground;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Label lIinfo;
        private System.Windows.Forms.OpenFileDialog ofdFileChooser;
        private GradientButton btCancel;
        private GradientButton btFile3D;
    }
}
