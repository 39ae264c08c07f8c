namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook
{
    partial class HTMLResultBookDialogNew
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

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HTMLResultBookDialogNew));
            this.panelControl = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btAbort = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageStyles = new System.Windows.Forms.TabPage();
            this.cbStyle = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelControl.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageStyles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.btAbort);
            this.panelControl.Controls.Add(this.btExport);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelControl.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControl.Location = new System.Drawing.Point(0, 321);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(726, 52);
            this.panelControl.TabIndex = 0;
            // 
            // btAbort
            // 
            this.btAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAbort.Location = new System.Drawing.Point(553, 17);
            this.btAbort.Name = "btAbort";
            this.btAbort.Size = new System.Drawing.Size(147, 23);
            this.btAbort.TabIndex = 12;
            this.btAbort.Text = "Abbrechen";
            this.btAbort.UseVisualStyleBackColor = false;
            this.btAbort.Click += new System.EventHandler(this.Abort_Click);
            // 
            // btExport
            // 
            this.btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExport.Location = new System.Drawing.Point(400, 17);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(147, 23);
            this.btExport.TabIndex = 1;
            this.btExport.Text = "Exportieren";
            this.btExport.UseVisualStyleBackColor = false;
            this.btExport.Click += new System.EventHandler(this.Export_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageStyles);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(286, 321);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageStyles
            // 
            this.tabPageStyles.BackColor = System.Drawing.Color.White;
            this.tabPageStyles.Controls.Add(this.cbStyle);
            this.tabPageStyles.Location = new System.Drawing.Point(4, 22);
            this.tabPageStyles.Name = "tabPageStyles";
            this.tabPageStyles.Size = new System.Drawing.Size(278, 295);
            this.tabPageStyles.TabIndex = 3;
            this.tabPageStyles.Text = "Vorlagen";
            this.tabPageStyles.UseVisualStyleBackColor = true;
            // 
            // cbStyle
            // 
            this.cbStyle.FormattingEnabled = true;
            this.cbStyle.Items.AddRange(new object[] {
            "Standard - blau",
            "Standard - grün"});
            this.cbStyle.Location = new System.Drawing.Point(8, 18);
            this.cbStyle.Name = "cbStyle";
            this.cbStyle.Size = new System.Drawing.Size(258, 21);
            this.cbStyle.TabIndex = 0;
            this.cbStyle.SelectedIndexChanged += new System.EventHandler(this.Style_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(286, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(440, 321);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // HTMLResultBookDialogNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 373);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTMLResultBookDialogNew";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HTML-Export";
            this.panelControl.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageStyles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private de.allalia.Libraries.Components.Gradient.GradientPanel panelControl;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Button btAbort;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageStyles;
        private System.Windows.Forms.ComboBox cbStyle;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
