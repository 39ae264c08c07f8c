namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    partial class GroupPanel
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pButtons = new System.Windows.Forms.Panel();
            this.pFillBottom = new System.Windows.Forms.Panel();
            this.pFillTop = new System.Windows.Forms.Panel();
            this.pBorderMiddle = new System.Windows.Forms.Panel();
            this.pBorderBottom = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lWarning = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.btNoClass = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btOpenClass = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btRSBStd = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.lHeader = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.pButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.btNoClass);
            this.pButtons.Controls.Add(this.btOpenClass);
            this.pButtons.Controls.Add(this.btRSBStd);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(0, 173);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(373, 103);
            this.pButtons.TabIndex = 5;
            // 
            // pFillBottom
            // 
            this.pFillBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pFillBottom.Location = new System.Drawing.Point(0, 277);
            this.pFillBottom.Name = "pFillBottom";
            this.pFillBottom.Size = new System.Drawing.Size(373, 36);
            this.pFillBottom.TabIndex = 4;
            // 
            // pFillTop
            // 
            this.pFillTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pFillTop.Location = new System.Drawing.Point(0, 40);
            this.pFillTop.Name = "pFillTop";
            this.pFillTop.Size = new System.Drawing.Size(373, 10);
            this.pFillTop.TabIndex = 6;
            // 
            // pBorderMiddle
            // 
            this.pBorderMiddle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBorderMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBorderMiddle.Location = new System.Drawing.Point(0, 172);
            this.pBorderMiddle.Name = "pBorderMiddle";
            this.pBorderMiddle.Size = new System.Drawing.Size(373, 1);
            this.pBorderMiddle.TabIndex = 10;
            // 
            // pBorderBottom
            // 
            this.pBorderBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBorderBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBorderBottom.Location = new System.Drawing.Point(0, 276);
            this.pBorderBottom.Name = "pBorderBottom";
            this.pBorderBottom.Size = new System.Drawing.Size(373, 1);
            this.pBorderBottom.TabIndex = 9;
            // 
            // lWarning
            // 
            this.lWarning.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lWarning.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lWarning.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lWarning.Location = new System.Drawing.Point(0, 50);
            this.lWarning.Name = "lWarning";
            this.lWarning.Size = new System.Drawing.Size(373, 40);
            this.lWarning.TabIndex = 0;
            this.lWarning.Text = "Einstellungen, die hier vorgenommen werden, betreffen ALLE Disziplinen!";
            this.lWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btNoClass
            // 
            this.btNoClass.Active = false;
            this.btNoClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btNoClass.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btNoClass.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btNoClass.Location = new System.Drawing.Point(189, 71);
            this.btNoClass.Name = "btNoClass";
            this.btNoClass.Size = new System.Drawing.Size(176, 24);
            this.btNoClass.TabIndex = 10;
            this.btNoClass.Text = "Keine Startberechtigungen";
            this.btNoClass.UseVisualStyleBackColor = true;
            this.btNoClass.Click += new System.EventHandler(this.NoClass_Click);
            // 
            // btOpenClass
            // 
            this.btOpenClass.Active = false;
            this.btOpenClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOpenClass.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btOpenClass.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btOpenClass.Location = new System.Drawing.Point(189, 39);
            this.btOpenClass.Name = "btOpenClass";
            this.btOpenClass.Size = new System.Drawing.Size(176, 24);
            this.btOpenClass.TabIndex = 10;
            this.btOpenClass.Text = "Offene Klasse";
            this.btOpenClass.UseVisualStyleBackColor = true;
            this.btOpenClass.Click += new System.EventHandler(this.OpenClass_Click);
            // 
            // btRSBStd
            // 
            this.btRSBStd.Active = false;
            this.btRSBStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btRSBStd.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btRSBStd.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btRSBStd.Location = new System.Drawing.Point(189, 9);
            this.btRSBStd.Name = "btRSBStd";
            this.btRSBStd.Size = new System.Drawing.Size(176, 24);
            this.btRSBStd.TabIndex = 10;
            this.btRSBStd.Text = "Vorgaben Landesverband";
            this.btRSBStd.UseVisualStyleBackColor = true;
            this.btRSBStd.Click += new System.EventHandler(this.RSBStd_Click);
            // 
            // lHeader
            // 
            this.lHeader.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lHeader.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lHeader.Hover = false;
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(373, 40);
            this.lHeader.TabIndex = 1;
            this.lHeader.Text = "  Disziplin- und Mannschaftsregeln";
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pBorderMiddle);
            this.Controls.Add(this.lWarning);
            this.Controls.Add(this.pFillTop);
            this.Controls.Add(this.pButtons);
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.pBorderBottom);
            this.Controls.Add(this.pFillBottom);
            this.Name = "GroupPanel";
            this.Size = new System.Drawing.Size(373, 313);
            this.pButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private de.allalia.Libraries.Components.Gradient.GradientLabel lWarning;
        private de.allalia.Libraries.Components.Gradient.GradientLabel lHeader;
        private System.Windows.Forms.Panel pButtons;
        private System.Windows.Forms.Panel pFillBottom;
        private de.allalia.Libraries.Components.Gradient.GradientButton btNoClass;
        private de.allalia.Libraries.Components.Gradient.GradientButton btOpenClass;
        private de.allalia.Libraries.Components.Gradient.GradientButton btRSBStd;
        private System.Windows.Forms.Panel pFillTop;
        private System.Windows.Forms.Panel pBorderMiddle;
        private System.Windows.Forms.Panel pBorderBottom;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
