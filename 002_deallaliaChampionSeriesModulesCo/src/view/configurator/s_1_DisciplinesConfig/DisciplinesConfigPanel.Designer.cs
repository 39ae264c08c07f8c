namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    partial class DisciplinesConfigPanel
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
            this.pContent = new System.Windows.Forms.Panel();
            this.pNavigation = new System.Windows.Forms.Panel();
            this.tvDisciplineNavigation = new de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView();
            this.tbQuicksearch = new System.Windows.Forms.TextBox();
            this.pBorder = new System.Windows.Forms.Panel();
            this.cmTreeView = new System.Windows.Forms.ContextMenu();
            this.miExpandAll = new System.Windows.Forms.MenuItem();
            this.miExpand = new System.Windows.Forms.MenuItem();
            this.miCollapse = new System.Windows.Forms.MenuItem();
            this.pNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pContent
            // 
            this.pContent.BackColor = System.Drawing.Color.White;
            this.pContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContent.Location = new System.Drawing.Point(160, 0);
            this.pContent.Name = "pContent";
            this.pContent.Size = new System.Drawing.Size(322, 335);
            this.pContent.TabIndex = 5;
            // 
            // pNavigation
            // 
            this.pNavigation.Controls.Add(this.tvDisciplineNavigation);
            this.pNavigation.Controls.Add(this.tbQuicksearch);
            this.pNavigation.Controls.Add(this.pBorder);
            this.pNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pNavigation.Location = new System.Drawing.Point(0, 0);
            this.pNavigation.Name = "pNavigation";
            this.pNavigation.Size = new System.Drawing.Size(160, 335);
            this.pNavigation.TabIndex = 4;
            // 
            // tvDisciplineNavigation
            // 
            this.tvDisciplineNavigation.BackColor = System.Drawing.Color.White;
            this.tvDisciplineNavigation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvDisciplineNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDisciplineNavigation.Location = new System.Drawing.Point(0, 20);
            this.tvDisciplineNavigation.Name = "tvDisciplineNavigation";
            this.tvDisciplineNavigation.Size = new System.Drawing.Size(159, 315);
            this.tvDisciplineNavigation.TabIndex = 1;
            this.tvDisciplineNavigation.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DisciplineNavigation_AfterSelect);
            this.tvDisciplineNavigation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisciplineNavigation_MouseUp);
            this.tvDisciplineNavigation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisciplineNavigation_KeyUp);
            // 
            // tbQuicksearch
            // 
            this.tbQuicksearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbQuicksearch.Location = new System.Drawing.Point(0, 0);
            this.tbQuicksearch.Name = "tbQuicksearch";
            this.tbQuicksearch.Size = new System.Drawing.Size(159, 20);
            this.tbQuicksearch.TabIndex = 0;
            this.tbQuicksearch.Text = "1.10";
            this.tbQuicksearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Quicksearch_KeyUp);
            // 
            // pBorder
            // 
            this.pBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBorder.Location = new System.Drawing.Point(159, 0);
            this.pBorder.Name = "pBorder";
            this.pBorder.Size = new System.Drawing.Size(1, 335);
            this.pBorder.TabIndex = 0;
            // 
            // cmTreeView
            // 
            this.cmTreeView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miExpandAll,
            this.miExpand,
            this.miCollapse});
            // 
            // miExpandAll
            // 
            this.miExpandAll.Index = 0;
            this.miExpandAll.Text = "&Alle erweitern";
            this.miExpandAll.Click += new System.EventHandler(this.MenuExpandAll_Click);
            // 
            // miExpand
            // 
            this.miExpand.Index = 1;
            this.miExpand.Text = "&Erweitern";
            this.miExpand.Click += new System.EventHandler(this.MenuExpand_Click);
            // 
            // miCollapse
            // 
            this.miCollapse.Index = 2;
            this.miCollapse.Text = "&Reduzieren";
            this.miCollapse.Click += new System.EventHandler(this.MenuCollapse_Click);
            // 
            // DisciplinesConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pContent);
            this.Controls.Add(this.pNavigation);
            this.Name = "DisciplinesConfigPanel";
            this.Size = new System.Drawing.Size(482, 335);
            this.pNavigation.ResumeLayout(false);
            this.pNavigation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Vom Komponenten-Designer generierter Code

        private System.Windows.Forms.Panel pContent;
        private System.Windows.Forms.Panel pNavigation;
        private de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView tvDisciplineNavigation;
        private System.Windows.Forms.TextBox tbQuicksearch;
        private System.Windows.Forms.Panel pBorder;
        private System.Windows.Forms.ContextMenu cmTreeView;
        private System.Windows.Forms.MenuItem miExpandAll;
        private System.Windows.Forms.MenuItem miExpand;
        private System.Windows.Forms.MenuItem miCollapse;
    }
}
