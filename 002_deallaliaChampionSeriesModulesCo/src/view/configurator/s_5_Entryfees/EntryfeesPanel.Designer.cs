namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_5_Entryfees
{
    partial class EntryfeesPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
		  this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this._split_container = new System.Windows.Forms.SplitContainer();
            this.dgvDisciplines = new System.Windows.Forms.DataGridView();
            this.pAllEntryfees = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.lDescription = new System.Windows.Forms.Label();
            this.lAllSingle = new System.Windows.Forms.Label();
            this.lAllTeam = new System.Windows.Forms.Label();
            this.tbAllSingle = new System.Windows.Forms.TextBox();
            this.tbAllTeam = new System.Windows.Forms.TextBox();
            this.btAllCommit = new System.Windows.Forms.Button();
            this.lTopDiscipline = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.dgvClasses = new System.Windows.Forms.DataGridView();
            this.lTopClasses = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.toolTip = new System.Windows.Forms.ToolTip( this.components );
            this._split_container.Panel1.SuspendLayout();
            this._split_container.Panel2.SuspendLayout();
            this._split_container.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgvDisciplines ) ).BeginInit();
            this.pAllEntryfees.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgvClasses ) ).BeginInit();
            this.SuspendLayout();
            // 
            // _split_container
            // 
            this._split_container.Dock = System.Windows.Forms.DockStyle.Fill;
            this._split_container.Location = new System.Drawing.Point( 0, 0 );
            this._split_container.Name = "_split_container";
            // 
            // _split_container.Panel1
            // 
            this._split_container.Panel1.AutoScroll = true;
            this._split_container.Panel1.Controls.Add( this.dgvDisciplines );
            this._split_container.Panel1.Controls.Add( this.pAllEntryfees );
            this._split_container.Panel1.Controls.Add( this.lTopDiscipline );
            this._split_container.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._split_container.Panel1MinSize = 150;
            // 
            // _split_container.Panel2
            // 
            this._split_container.Panel2.AutoScroll = true;
            this._split_container.Panel2.Controls.Add( this.dgvClasses );
            this._split_container.Panel2.Controls.Add( this.lTopClasses );
            this._split_container.Panel2MinSize = 100;
            this._split_container.Size = new System.Drawing.Size( 669, 435 );
            this._split_container.SplitterDistance = 454;
            this._split_container.TabIndex = 0;
            this._split_container.DoubleClick += new System.EventHandler( this.SplitContainer_DoubleClick );
            // 
            // dgvDisciplines
            // 
            this.dgvDisciplines.AllowUserToAddRows = false;
            this.dgvDisciplines.AllowUserToDeleteRows = false;
            this.dgvDisciplines.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
            this.dgvDisciplines.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDisciplines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDisciplines.BackgroundColor = System.Drawing.Color.White;
            this.dgvDisciplines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDisciplines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDisciplines.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDisciplines.Location = new System.Drawing.Point( 0, 44 );
            this.dgvDisciplines.MinimumSize = new System.Drawing.Size( 250, 200 );
            this.dgvDisciplines.MultiSelect = false;
            this.dgvDisciplines.Name = "dgvDisciplines";
            this.dgvDisciplines.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDisciplines.Size = new System.Drawing.Size( 454, 357 );
            this.dgvDisciplines.TabIndex = 1;
            this.dgvDisciplines.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler( this.DgvDisciplines_RowEnter );
            this.dgvDisciplines.MouseClick += new System.Windows.Forms.MouseEventHandler( this.DgvDisciplines_MouseClick );
            this.dgvDisciplines.Leave += new System.EventHandler( this.Leave_SaveEntryfees );
            this.dgvDisciplines.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler( this.DgvDisciplines_CellEndEdit );
            this.dgvDisciplines.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler( this.Handle_DataError );
            this.dgvDisciplines.KeyUp += new System.Windows.Forms.KeyEventHandler( this.DgvDisciplines_KeyUp );
            // 
            // pAllEntryfees
            // 
            this.pAllEntryfees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAllEntryfees.Controls.Add( this.lDescription );
            this.pAllEntryfees.Controls.Add( this.lAllSingle );
            this.pAllEntryfees.Controls.Add( this.lAllTeam );
            this.pAllEntryfees.Controls.Add( this.tbAllSingle );
            this.pAllEntryfees.Controls.Add( this.tbAllTeam );
            this.pAllEntryfees.Controls.Add( this.btAllCommit );
            this.pAllEntryfees.Dock = System.Windows.Forms.DockStyle.Bottom;
              this.pAllEntryfees.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
            this.pAllEntryfees.Location = new System.Drawing.Point( 0, 401 );
            this.pAllEntryfees.Name = "pAllEntryfees";
            this.pAllEntryfees.Size = new System.Drawing.Size( 454, 34 );
            this.pAllEntryfees.TabIndex = 2;
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lDescription.AutoSize = true;
            this.lDescription.BackColor = System.Drawing.Color.Transparent;
            this.lDescription.Location = new System.Drawing.Point( 20, 9 );
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size( 148, 13 );
            this.lDescription.TabIndex = 0;
            this.lDescription.Text = "Startgelder für alle Disziplinen:";
            // 
            // lAllSingle
            // 
            this.lAllSingle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lAllSingle.AutoSize = true;
            this.lAllSingle.BackColor = System.Drawing.Color.Transparent;
            this.lAllSingle.Location = new System.Drawing.Point( 189, 10 );
            this.lAllSingle.Name = "lAllSingle";
            this.lAllSingle.Size = new System.Drawing.Size( 38, 13 );
            this.lAllSingle.TabIndex = 1;
            this.lAllSingle.Text = "Einzel:";
            // 
            // lAllTeam
            // 
            this.lAllTeam.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lAllTeam.AutoSize = true;
            this.lAllTeam.BackColor = System.Drawing.Color.Transparent;
            this.lAllTeam.Location = new System.Drawing.Point( 295, 10 );
            this.lAllTeam.Name = "lAllTeam";
            this.lAllTeam.Size = new System.Drawing.Size( 66, 13 );
            this.lAllTeam.TabIndex = 3;
            this.lAllTeam.Text = "Mannschaft:";
            // 
            // tbAllSingle
            // 
            this.tbAllSingle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.tbAllSingle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAllSingle.Location = new System.Drawing.Point( 233, 6 );
            this.tbAllSingle.Name = "tbAllSingle";
            this.tbAllSingle.Size = new System.Drawing.Size( 56, 20 );
            this.tbAllSingle.TabIndex = 2;
            // 
            // tbAllTeam
            // 
            this.tbAllTeam.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.tbAllTeam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAllTeam.Location = new System.Drawing.Point( 367, 6 );
            this.tbAllTeam.Name = "tbAllTeam";
            this.tbAllTeam.Size = new System.Drawing.Size( 56, 20 );
            this.tbAllTeam.TabIndex = 4;
            // 
            // btAllCommit
            // 
            this.btAllCommit.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btAllCommit.BackColor = System.Drawing.Color.White;
            this.btAllCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAllCommit.Image =   global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.choose_right_all;
            this.btAllCommit.Location = new System.Drawing.Point( 429, 6 );
            this.btAllCommit.Name = "btAllCommit";
            this.btAllCommit.Size = new System.Drawing.Size( 20, 20 );
            this.btAllCommit.TabIndex = 5;
            this.btAllCommit.UseVisualStyleBackColor = false;
            this.btAllCommit.Click += new System.EventHandler( this.AllCommit_Click );
            // 
            // lTopDiscipline
            // 
            this.lTopDiscipline.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lTopDiscipline.Dock = System.Windows.Forms.DockStyle.Top;
            this.lTopDiscipline.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
              this.lTopDiscipline.GradientColorActive = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
              this.lTopDiscipline.GradientColorOne = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
            this.lTopDiscipline.GradientColorTwo = System.Drawing.Color.White;
            this.lTopDiscipline.Hover = false;
            this.lTopDiscipline.Location = new System.Drawing.Point( 0, 0 );
            this.lTopDiscipline.Name = "lTopDiscipline";
            this.lTopDiscipline.Size = new System.Drawing.Size( 454, 44 );
            this.lTopDiscipline.TabIndex = 0;
            this.lTopDiscipline.Text = "Startgelder für alle Disziplinen";
            this.lTopDiscipline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvClasses
            // 
            this.dgvClasses.AllowUserToAddRows = false;
            this.dgvClasses.AllowUserToDeleteRows = false;
            this.dgvClasses.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
            this.dgvClasses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvClasses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvClasses.BackgroundColor = System.Drawing.Color.White;
            this.dgvClasses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvClasses.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvClasses.Location = new System.Drawing.Point( 0, 44 );
            this.dgvClasses.MinimumSize = new System.Drawing.Size( 250, 50 );
            this.dgvClasses.MultiSelect = false;
            this.dgvClasses.Name = "dgvClasses";
            this.dgvClasses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClasses.Size = new System.Drawing.Size( 250, 391 );
            this.dgvClasses.TabIndex = 1;
            this.dgvClasses.MouseClick += new System.Windows.Forms.MouseEventHandler( this.DgvDisciplines_MouseClick );
            this.dgvClasses.Leave += new System.EventHandler( this.Leave_SaveEntryfees );
            this.dgvClasses.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler( this.Handle_DataError );
            this.dgvClasses.KeyUp += new System.Windows.Forms.KeyEventHandler( this.DgvDisciplines_KeyUp );
            // 
            // lTopClasses
            // 
            this.lTopClasses.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lTopClasses.Dock = System.Windows.Forms.DockStyle.Top;
            this.lTopClasses.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
              this.lTopClasses.GradientColorActive = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
              this.lTopClasses.GradientColorOne = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
            this.lTopClasses.GradientColorTwo = System.Drawing.Color.White;
              this.lTopClasses.Hover = false;
              this.lTopClasses.Location = new System.Drawing.Point( 0, 0 );
            this.lTopClasses.Name = "lTopClasses";
            this.lTopClasses.Size = new System.Drawing.Size( 211, 44 );
            this.lTopClasses.TabIndex = 0;
            this.lTopClasses.Text = "Abweichende Startgelder für 1.10.10";
            this.lTopClasses.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolTip
            // 
              this.toolTip.BackColor = System.Drawing.Color.Lavender;
            // 
            // EntryfeesPanel
            // 
            this.Controls.Add( this._split_container );
            this.Name = "EntryfeesPanel";
            this.Size = new System.Drawing.Size( 669, 435 );
            this.Leave += new System.EventHandler( this.Leave_SaveEntryfees );
            this._split_container.Panel1.ResumeLayout( false );
            this._split_container.Panel2.ResumeLayout( false );
            this._split_container.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dgvDisciplines ) ).EndInit();
            this.pAllEntryfees.ResumeLayout( false );
            this.pAllEntryfees.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgvClasses ) ).EndInit();
            this.ResumeLayout( false );

        }

        private System.Windows.Forms.SplitContainer _split_container;
        private System.Windows.Forms.DataGridView dgvDisciplines;
        private System.Windows.Forms.DataGridView dgvClasses;
        private de.allalia.Libraries.Components.Gradient.GradientLabel lTopClasses;
        private de.allalia.Libraries.Components.Gradient.GradientLabel lTopDiscipline;
        private de.allalia.Libraries.Components.Gradient.GradientPanel pAllEntryfees;
        private System.Windows.Forms.Button btAllCommit;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox tbAllTeam;
        private System.Windows.Forms.Label lAllTeam;
        private System.Windows.Forms.Label lAllSingle;
        private System.Windows.Forms.TextBox tbAllSingle;
        private System.Windows.Forms.Label lDescription;
    }
}
