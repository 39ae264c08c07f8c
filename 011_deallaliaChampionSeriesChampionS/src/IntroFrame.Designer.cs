namespace de.allalia.ChampionSeries.ChampionShot.Intro
{
    partial class IntroFrame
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
            this.tcIntro = new System.Windows.Forms.TabControl();
            this.tpOpen = new System.Windows.Forms.TabPage();
            this.openIntro = new de.allalia.ChampionSeries.ChampionShot.Intro.OpenIntro();
            this.tpEdit = new System.Windows.Forms.TabPage();
            this.editIntro = new de.allalia.ChampionSeries.ChampionShot.Intro.EditIntro();
            this.cbShowOnStartUp = new System.Windows.Forms.CheckBox();
            this.bClose = new System.Windows.Forms.Button();
            this.tcIntro.SuspendLayout();
            this.tpOpen.SuspendLayout();
            this.tpEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcIntro
            // 
            this.tcIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcIntro.Controls.Add(this.tpOpen);
            this.tcIntro.Controls.Add(this.tpEdit);
            this.tcIntro.Location = new System.Drawing.Point(12, 12);
            this.tcIntro.Name = "tcIntro";
            this.tcIntro.SelectedIndex = 0;
            this.tcIntro.Size = new System.Drawing.Size(640, 400);
            this.tcIntro.TabIndex = 0;
            // 
            // tpOpen
            // 
            this.tpOpen.Controls.Add(this.openIntro);
            this.tpOpen.Location = new System.Drawing.Point(4, 22);
            this.tpOpen.Name = "tpOpen";
            this.tpOpen.Size = new System.Drawing.Size(632, 374);
            this.tpOpen.TabIndex = 0;
            this.tpOpen.Text = "Meisterschaft öffnen";
            this.tpOpen.UseVisualStyleBackColor = true;
            // 
            // openIntro
            // 
            this.openIntro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openIntro.Name = "openIntro";
            this.openIntro.TabIndex = 0;
            // 
            // tpEdit
            // 
            this.tpEdit.Controls.Add(this.editIntro);
            this.tpEdit.Location = new System.Drawing.Point(4, 22);
            this.tpEdit.Name = "tpEdit";
            this.tpEdit.Size = new System.Drawing.Size(632, 374);
            this.tpEdit.TabIndex = 1;
            this.tpEdit.Text = "Meisterschaft bearbeiten";
            this.tpEdit.UseVisualStyleBackColor = true;
            // 
            // editIntro
            // 
            this.editIntro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editIntro.Name = "editIntro";
            this.editIntro.TabIndex = 0;
            // 
            // cbShowOnStartUp
            // 
            this.cbShowOnStartUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbShowOnStartUp.AutoSize = true;
            this.cbShowOnStartUp.Checked = true;
            this.cbShowOnStartUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowOnStartUp.Location = new System.Drawing.Point(12, 424);
            this.cbShowOnStartUp.Name = "cbShowOnStartUp";
            this.cbShowOnStartUp.TabIndex = 1;
            this.cbShowOnStartUp.Text = "Beim Programmstart anzeigen";
            this.cbShowOnStartUp.UseVisualStyleBackColor = true;
            // 
            // bClose
            // 
            this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(577, 420);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 2;
            this.bClose.Text = "Schließen";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // IntroFrame
            // 
            this.AcceptButton = this.bClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(664, 455);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.cbShowOnStartUp);
            this.Controls.Add(this.tcIntro);
            this.MinimizeBox = false;
            this.Name = "IntroFrame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Erste Schritte";
            this.tcIntro.ResumeLayout(false);
            this.tpOpen.ResumeLayout(false);
            this.tpEdit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tcIntro;
        private System.Windows.Forms.TabPage tpOpen;
        private OpenIntro openIntro;
        private System.Windows.Forms.TabPage tpEdit;
        private EditIntro editIntro;
        private System.Windows.Forms.CheckBox cbShowOnStartUp;
        private System.Windows.Forms.Button bClose;
    }
}
