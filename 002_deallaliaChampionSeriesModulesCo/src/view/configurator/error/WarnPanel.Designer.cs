namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.error
{
    partial class WarnPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lWarnIcon = new System.Windows.Forms.Label();
            this.lText = new System.Windows.Forms.Label();
            this.pContentPanel = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.pContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lWarnIcon
            // 
            this.lWarnIcon.BackColor = System.Drawing.Color.Transparent;
            this.lWarnIcon.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_caution;
            this.lWarnIcon.Location = new System.Drawing.Point(4, 13);
            this.lWarnIcon.Name = "lWarnIcon";
            this.lWarnIcon.Size = new System.Drawing.Size(16, 16);
            this.lWarnIcon.TabIndex = 7;
            // 
            // lText
            // 
            this.lText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lText.BackColor = System.Drawing.Color.Transparent;
            this.lText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lText.Location = new System.Drawing.Point(21, 0);
            this.lText.Name = "lText";
            this.lText.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lText.Size = new System.Drawing.Size(147, 40);
            this.lText.TabIndex = 8;
            this.lText.Text = "Es wurden noch keine Stammdaten eingelesen!";
            this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pContentPanel
            // 
            this.pContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pContentPanel.Controls.Add(this.lText);
            this.pContentPanel.Controls.Add(this.lWarnIcon);
            this.pContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContentPanel.ForeColor = System.Drawing.Color.Black;
            this.pContentPanel.GradientColorTwo = System.Drawing.Color.FromArgb(255, 128, 128);
            this.pContentPanel.Location = new System.Drawing.Point(10, 10);
            this.pContentPanel.Name = "pContentPanel";
            this.pContentPanel.Size = new System.Drawing.Size(167, 42);
            this.pContentPanel.TabIndex = 7;
            // 
            // WarnPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pContentPanel);
            this.Name = "WarnPanel";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(187, 62);
            this.pContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private de.allalia.Libraries.Components.Gradient.GradientPanel pContentPanel;
        private System.Windows.Forms.Label lWarnIcon;
        private System.Windows.Forms.Label lText;

    }
}
