namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.sortmanager {
	partial class SortItemPanel {
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button btMoveUp;
		private System.Windows.Forms.Button btMoveDown;
		private System.Windows.Forms.Panel panel1;
		private de.allalia.Libraries.Components.DataGridView.SortingDataGridView sdgvSort;
		private de.allalia.Libraries.Components.Textbox.DigitTextBox tbPosition;
		private System.Windows.Forms.Button btInsertPos;
		private System.Windows.Forms.DataGridViewTextBoxColumn cPosition;
		private System.Windows.Forms.DataGridViewTextBoxColumn cVID;
		private System.Windows.Forms.DataGridViewTextBoxColumn cName;


		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gel&ouml;scht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode f&uuml;r die Designerunterst&uuml;tzung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor ge&auml;ndert werden.
		/// </summary>
		private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyleVID = new System.Windows.Forms.DataGridViewCellStyle();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbPosition = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.btInsertPos = new System.Windows.Forms.Button();
            this.sdgvSort = new de.allalia.Libraries.Components.DataGridView.SortingDataGridView();
            this.cPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cVID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sdgvSort)).BeginInit();
            this.SuspendLayout();
            // 
            // btMoveUp
            // 
            this.btMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btMoveUp.Enabled = false;
            this.btMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMoveUp.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_up;
            this.btMoveUp.Location = new System.Drawing.Point(8, 6);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(22, 22);
            this.btMoveUp.TabIndex = 0;
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.MoveUp_Click);
            // 
            // btMoveDown
            // 
            this.btMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btMoveDown.Enabled = false;
            this.btMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMoveDown.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_down;
            this.btMoveDown.Location = new System.Drawing.Point(8, 34);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(22, 22);
            this.btMoveDown.TabIndex = 1;
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.MoveDown_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbPosition);
            this.panel1.Controls.Add(this.btInsertPos);
            this.panel1.Controls.Add(this.btMoveDown);
            this.panel1.Controls.Add(this.btMoveUp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(371, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(39, 341);
            this.panel1.TabIndex = 3;
            // 
            // tbPosition
            // 
            this.tbPosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPosition.Digit = 0;
            this.tbPosition.Location = new System.Drawing.Point(8, 88);
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.Size = new System.Drawing.Size(22, 20);
            this.tbPosition.TabIndex = 7;
            this.tbPosition.Text = "0";
            this.tbPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btInsertPos
            // 
            this.btInsertPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btInsertPos.Enabled = false;
            this.btInsertPos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btInsertPos.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_redo;
            this.btInsertPos.Location = new System.Drawing.Point(8, 114);
            this.btInsertPos.Name = "btInsertPos";
            this.btInsertPos.Size = new System.Drawing.Size(22, 22);
            this.btInsertPos.TabIndex = 6;
            this.btInsertPos.UseVisualStyleBackColor = true;
            this.btInsertPos.Click += new System.EventHandler(this.InsertPos_Click);
            // 
            // sdgvSort
            // 
            this.sdgvSort.AllowUserToAddRows = false;
            this.sdgvSort.AllowUserToDeleteRows = false;
            this.sdgvSort.AllowUserToResizeRows = false;
            this.sdgvSort.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sdgvSort.BackgroundColor = System.Drawing.Color.White;
            this.sdgvSort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sdgvSort.ColumnHeadersHeight = 22;
            this.sdgvSort.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sdgvSort.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cPosition,
            this.cVID,
            this.cName});
            this.sdgvSort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdgvSort.Location = new System.Drawing.Point(0, 0);
            this.sdgvSort.MultiSelect = false;
            this.sdgvSort.Name = "sdgvSort";
            this.sdgvSort.ReadOnly = true;
            this.sdgvSort.RowHeadersVisible = false;
            this.sdgvSort.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sdgvSort.Size = new System.Drawing.Size(371, 341);
            this.sdgvSort.TabIndex = 4;
            this.sdgvSort.AfterDrag += new System.EventHandler(this.Sort_AfterDrag);
            this.sdgvSort.ColumnSortModeChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.Sort_ColumnSortModeChanged);
            this.sdgvSort.SelectionChanged += new System.EventHandler(this.Sort_SelectionChanged);
            // 
            // cPosition
            // 
            this.cPosition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cPosition.DefaultCellStyle = dataGridViewCellStyle1;
            this.cPosition.FillWeight = 10F;
            this.cPosition.Frozen = true;
            this.cPosition.HeaderText = "";
            this.cPosition.Name = "cPosition";
            this.cPosition.ReadOnly = true;
            this.cPosition.Width = 35;
            // 
            // cVID
            // 
            dataGridViewCellStyleVID.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cVID.DefaultCellStyle = dataGridViewCellStyleVID;
            this.cVID.FillWeight = 15F;
            this.cVID.HeaderText = "Nr.";
            this.cVID.Name = "cVID";
            this.cVID.ReadOnly = true;
            // 
            // cName
            // 
            this.cName.FillWeight = 75F;
            this.cName.HeaderText = "Verein";
            this.cName.Name = "cName";
            this.cName.ReadOnly = true;
            // 
            // SortItemPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sdgvSort);
            this.Controls.Add(this.panel1);
            this.Name = "SortItemPanel";
            this.Size = new System.Drawing.Size(410, 341);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sdgvSort)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
