namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel
{
    partial class ArcheryRunPanel
    {
        #region Vom Komponenten-Designer generierter Code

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

            StartplanTable?.Clear();
            StartplanTable?.Dispose();

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbScrollTargets = new System.Windows.Forms.HScrollBar();
            this.lStarter = new System.Windows.Forms.Label();
            this.btNavPrev = new System.Windows.Forms.Button();
            this.btNavLast = new System.Windows.Forms.Button();
            this.nupControl = new System.Windows.Forms.NumericUpDown();
            this.btNavFirst = new System.Windows.Forms.Button();
            this.btNavNext = new System.Windows.Forms.Button();
            this.lTarget = new System.Windows.Forms.Label();
            this.tbBName = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAName = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbATarget = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBTarget = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbATotal = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCTarget = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCName = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBTotal = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCTotal = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDTotal = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDName = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDTarget = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbETotal = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbEName = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFTotal = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFName = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbETarget = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFTarget = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBD1Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCD1Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbED1Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDD1Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFD1Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAD1Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBD1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCD1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbED1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDD1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFD1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAD1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBD1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCD1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbED1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDD1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFD1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAD1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.gbD1 = new System.Windows.Forms.GroupBox();
            this.lD1Wk2 = new System.Windows.Forms.Label();
            this.lD1Wk1 = new System.Windows.Forms.Label();
            this.lD1 = new System.Windows.Forms.Label();
            this.tbBWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbEWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbEWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.gbD2 = new System.Windows.Forms.GroupBox();
            this.tbAD2Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.lD2Wk2 = new System.Windows.Forms.Label();
            this.lD2Wk1 = new System.Windows.Forms.Label();
            this.lD2 = new System.Windows.Forms.Label();
            this.tbBD2Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBD2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCD2Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBD2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAD2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCD2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbAD2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbCD2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbED2Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbED2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbED2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDD2Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDD2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFD2Total = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDD2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFD2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFD2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.gbTotal = new System.Windows.Forms.GroupBox();
            this.lTotalWk2 = new System.Windows.Forms.Label();
            this.lTotalWk1 = new System.Windows.Forms.Label();
            this.lTotal = new System.Windows.Forms.Label();
            this.tbCSid = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbESid = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbDSid = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbFSid = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbBSid = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            this.tbASid = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nupControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbATarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbATotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbETotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbETarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD1Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD1Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED1Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD1Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD1Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD1Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD1Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD1Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED1Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD1Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD1Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD1Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD1Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD1Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED1Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD1Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD1Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD1Wk2)).BeginInit();
            this.gbD1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBWk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCWk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEWk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDWk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFWk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAWk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBWk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCWk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEWk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDWk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFWk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAWk2)).BeginInit();
            this.gbD2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD2Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD2Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD2Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD2Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD2Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD2Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD2Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD2Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD2Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED2Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED2Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED2Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD2Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD2Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD2Total)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD2Wk2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD2Wk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD2Wk2)).BeginInit();
            this.gbTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCSid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbESid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDSid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFSid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBSid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbASid)).BeginInit();
            this.SuspendLayout();
            // 
            // sbScrollTargets
            // 
            this.sbScrollTargets.LargeChange = 1;
            this.sbScrollTargets.Location = new System.Drawing.Point(409, 10);
            this.sbScrollTargets.Name = "sbScrollTargets";
            this.sbScrollTargets.Size = new System.Drawing.Size(400, 29);
            this.sbScrollTargets.TabIndex = 1;
            this.sbScrollTargets.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
            // 
            // lStarter
            // 
            this.lStarter.Location = new System.Drawing.Point(70, 91);
            this.lStarter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lStarter.Name = "lStarter";
            this.lStarter.Size = new System.Drawing.Size(250, 22);
            this.lStarter.TabIndex = 2;
            this.lStarter.Text = "Starter";
            this.lStarter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btNavPrev
            // 
            this.btNavPrev.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btNavPrev.Location = new System.Drawing.Point(240, 10);
            this.btNavPrev.Margin = new System.Windows.Forms.Padding(2);
            this.btNavPrev.Name = "btNavPrev";
            this.btNavPrev.Size = new System.Drawing.Size(50, 29);
            this.btNavPrev.TabIndex = 21;
            this.btNavPrev.Text = "<  F9";
            this.btNavPrev.UseVisualStyleBackColor = true;
            this.btNavPrev.Click += new System.EventHandler(this.NavButton_Click);
            // 
            // btNavLast
            // 
            this.btNavLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btNavLast.Location = new System.Drawing.Point(348, 10);
            this.btNavLast.Margin = new System.Windows.Forms.Padding(2);
            this.btNavLast.Name = "btNavLast";
            this.btNavLast.Size = new System.Drawing.Size(50, 29);
            this.btNavLast.TabIndex = 0;
            this.btNavLast.Text = ">>";
            this.btNavLast.UseVisualStyleBackColor = true;
            this.btNavLast.Click += new System.EventHandler(this.NavButton_Click);
            // 
            // nupControl
            // 
            this.nupControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.nupControl.Location = new System.Drawing.Point(121, 10);
            this.nupControl.Margin = new System.Windows.Forms.Padding(2);
            this.nupControl.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nupControl.Name = "nupControl";
            this.nupControl.Size = new System.Drawing.Size(61, 29);
            this.nupControl.TabIndex = 1;
            this.nupControl.Value = new decimal(new int[] {
            126,
            0,
            0,
            0});
            this.nupControl.ValueChanged += new System.EventHandler(this.Target_ValueChanged);
            this.nupControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            // 
            // btNavFirst
            // 
            this.btNavFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btNavFirst.Location = new System.Drawing.Point(186, 10);
            this.btNavFirst.Margin = new System.Windows.Forms.Padding(2);
            this.btNavFirst.Name = "btNavFirst";
            this.btNavFirst.Size = new System.Drawing.Size(50, 29);
            this.btNavFirst.TabIndex = 20;
            this.btNavFirst.Text = "<<";
            this.btNavFirst.UseVisualStyleBackColor = true;
            this.btNavFirst.Click += new System.EventHandler(this.NavButton_Click);
            // 
            // btNavNext
            // 
            this.btNavNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btNavNext.Location = new System.Drawing.Point(294, 10);
            this.btNavNext.Margin = new System.Windows.Forms.Padding(2);
            this.btNavNext.Name = "btNavNext";
            this.btNavNext.Size = new System.Drawing.Size(50, 29);
            this.btNavNext.TabIndex = 22;
            this.btNavNext.Text = "F10  >";
            this.btNavNext.UseVisualStyleBackColor = true;
            this.btNavNext.Click += new System.EventHandler(this.NavButton_Click);
            // 
            // lTarget
            // 
            this.lTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lTarget.Location = new System.Drawing.Point(15, 9);
            this.lTarget.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lTarget.Name = "lTarget";
            this.lTarget.Size = new System.Drawing.Size(94, 31);
            this.lTarget.TabIndex = 0;
            this.lTarget.Text = "Scheibe";
            this.lTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBName
            // 
            this.tbBName.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBName.FocusBorderColor = System.Drawing.Color.White;
            this.tbBName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBName.Location = new System.Drawing.Point(121, 142);
            this.tbBName.Name = "tbBName";
            this.tbBName.ReadOnly = true;
            this.tbBName.Size = new System.Drawing.Size(200, 20);
            this.tbBName.TabIndex = 11;
            this.tbBName.TabStop = false;
            // 
            // tbAName
            // 
            this.tbAName.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAName.FocusBorderColor = System.Drawing.Color.White;
            this.tbAName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAName.Location = new System.Drawing.Point(121, 116);
            this.tbAName.Name = "tbAName";
            this.tbAName.ReadOnly = true;
            this.tbAName.Size = new System.Drawing.Size(200, 20);
            this.tbAName.TabIndex = 9;
            this.tbAName.TabStop = false;
            // 
            // tbATarget
            // 
            this.tbATarget.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbATarget.FocusBorderColor = System.Drawing.Color.White;
            this.tbATarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbATarget.Location = new System.Drawing.Point(19, 116);
            this.tbATarget.Name = "tbATarget";
            this.tbATarget.ReadOnly = true;
            this.tbATarget.Size = new System.Drawing.Size(45, 20);
            this.tbATarget.TabIndex = 8;
            this.tbATarget.TabStop = false;
            // 
            // tbBTarget
            // 
            this.tbBTarget.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBTarget.FocusBorderColor = System.Drawing.Color.White;
            this.tbBTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBTarget.Location = new System.Drawing.Point(19, 142);
            this.tbBTarget.Name = "tbBTarget";
            this.tbBTarget.ReadOnly = true;
            this.tbBTarget.Size = new System.Drawing.Size(45, 20);
            this.tbBTarget.TabIndex = 10;
            this.tbBTarget.TabStop = false;
            // 
            // tbATotal
            // 
            this.tbATotal.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbATotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbATotal.Location = new System.Drawing.Point(8, 40);
            this.tbATotal.Name = "tbATotal";
            this.tbATotal.ReadOnly = true;
            this.tbATotal.Size = new System.Drawing.Size(50, 20);
            this.tbATotal.TabIndex = 3;
            this.tbATotal.TabStop = false;
            this.tbATotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCTarget
            // 
            this.tbCTarget.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCTarget.FocusBorderColor = System.Drawing.Color.White;
            this.tbCTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCTarget.Location = new System.Drawing.Point(19, 168);
            this.tbCTarget.Name = "tbCTarget";
            this.tbCTarget.ReadOnly = true;
            this.tbCTarget.Size = new System.Drawing.Size(45, 20);
            this.tbCTarget.TabIndex = 12;
            this.tbCTarget.TabStop = false;
            // 
            // tbCName
            // 
            this.tbCName.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCName.FocusBorderColor = System.Drawing.Color.White;
            this.tbCName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCName.Location = new System.Drawing.Point(121, 168);
            this.tbCName.Name = "tbCName";
            this.tbCName.ReadOnly = true;
            this.tbCName.Size = new System.Drawing.Size(200, 20);
            this.tbCName.TabIndex = 13;
            this.tbCName.TabStop = false;
            // 
            // tbBTotal
            // 
            this.tbBTotal.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBTotal.Location = new System.Drawing.Point(8, 66);
            this.tbBTotal.Name = "tbBTotal";
            this.tbBTotal.ReadOnly = true;
            this.tbBTotal.Size = new System.Drawing.Size(50, 20);
            this.tbBTotal.TabIndex = 6;
            this.tbBTotal.TabStop = false;
            this.tbBTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCTotal
            // 
            this.tbCTotal.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCTotal.Location = new System.Drawing.Point(8, 92);
            this.tbCTotal.Name = "tbCTotal";
            this.tbCTotal.ReadOnly = true;
            this.tbCTotal.Size = new System.Drawing.Size(50, 20);
            this.tbCTotal.TabIndex = 9;
            this.tbCTotal.TabStop = false;
            this.tbCTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDTotal
            // 
            this.tbDTotal.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDTotal.Location = new System.Drawing.Point(8, 118);
            this.tbDTotal.Name = "tbDTotal";
            this.tbDTotal.ReadOnly = true;
            this.tbDTotal.Size = new System.Drawing.Size(50, 20);
            this.tbDTotal.TabIndex = 12;
            this.tbDTotal.TabStop = false;
            this.tbDTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDName
            // 
            this.tbDName.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDName.FocusBorderColor = System.Drawing.Color.White;
            this.tbDName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDName.Location = new System.Drawing.Point(121, 194);
            this.tbDName.Name = "tbDName";
            this.tbDName.ReadOnly = true;
            this.tbDName.Size = new System.Drawing.Size(200, 20);
            this.tbDName.TabIndex = 15;
            this.tbDName.TabStop = false;
            // 
            // tbDTarget
            // 
            this.tbDTarget.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDTarget.FocusBorderColor = System.Drawing.Color.White;
            this.tbDTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDTarget.Location = new System.Drawing.Point(19, 194);
            this.tbDTarget.Name = "tbDTarget";
            this.tbDTarget.ReadOnly = true;
            this.tbDTarget.Size = new System.Drawing.Size(45, 20);
            this.tbDTarget.TabIndex = 14;
            this.tbDTarget.TabStop = false;
            // 
            // tbETotal
            // 
            this.tbETotal.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbETotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbETotal.Location = new System.Drawing.Point(8, 144);
            this.tbETotal.Name = "tbETotal";
            this.tbETotal.ReadOnly = true;
            this.tbETotal.Size = new System.Drawing.Size(50, 20);
            this.tbETotal.TabIndex = 15;
            this.tbETotal.TabStop = false;
            this.tbETotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbEName
            // 
            this.tbEName.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbEName.FocusBorderColor = System.Drawing.Color.White;
            this.tbEName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbEName.Location = new System.Drawing.Point(121, 220);
            this.tbEName.Name = "tbEName";
            this.tbEName.ReadOnly = true;
            this.tbEName.Size = new System.Drawing.Size(200, 20);
            this.tbEName.TabIndex = 17;
            this.tbEName.TabStop = false;
            // 
            // tbFTotal
            // 
            this.tbFTotal.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFTotal.Location = new System.Drawing.Point(8, 170);
            this.tbFTotal.Name = "tbFTotal";
            this.tbFTotal.ReadOnly = true;
            this.tbFTotal.Size = new System.Drawing.Size(50, 20);
            this.tbFTotal.TabIndex = 18;
            this.tbFTotal.TabStop = false;
            this.tbFTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFName
            // 
            this.tbFName.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFName.FocusBorderColor = System.Drawing.Color.White;
            this.tbFName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFName.Location = new System.Drawing.Point(121, 246);
            this.tbFName.Name = "tbFName";
            this.tbFName.ReadOnly = true;
            this.tbFName.Size = new System.Drawing.Size(200, 20);
            this.tbFName.TabIndex = 19;
            this.tbFName.TabStop = false;
            // 
            // tbETarget
            // 
            this.tbETarget.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbETarget.FocusBorderColor = System.Drawing.Color.White;
            this.tbETarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbETarget.Location = new System.Drawing.Point(19, 220);
            this.tbETarget.Name = "tbETarget";
            this.tbETarget.ReadOnly = true;
            this.tbETarget.Size = new System.Drawing.Size(45, 20);
            this.tbETarget.TabIndex = 16;
            this.tbETarget.TabStop = false;
            // 
            // tbFTarget
            // 
            this.tbFTarget.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFTarget.FocusBorderColor = System.Drawing.Color.White;
            this.tbFTarget.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFTarget.Location = new System.Drawing.Point(19, 246);
            this.tbFTarget.Name = "tbFTarget";
            this.tbFTarget.ReadOnly = true;
            this.tbFTarget.Size = new System.Drawing.Size(45, 20);
            this.tbFTarget.TabIndex = 18;
            this.tbFTarget.TabStop = false;
            // 
            // tbBD1Total
            // 
            this.tbBD1Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBD1Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBD1Total.Location = new System.Drawing.Point(6, 66);
            this.tbBD1Total.Name = "tbBD1Total";
            this.tbBD1Total.Size = new System.Drawing.Size(50, 20);
            this.tbBD1Total.TabIndex = 6;
            this.tbBD1Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbBD1Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbBD1Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCD1Total
            // 
            this.tbCD1Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCD1Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCD1Total.Location = new System.Drawing.Point(6, 92);
            this.tbCD1Total.Name = "tbCD1Total";
            this.tbCD1Total.Size = new System.Drawing.Size(50, 20);
            this.tbCD1Total.TabIndex = 9;
            this.tbCD1Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbCD1Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbCD1Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbED1Total
            // 
            this.tbED1Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbED1Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbED1Total.Location = new System.Drawing.Point(6, 144);
            this.tbED1Total.Name = "tbED1Total";
            this.tbED1Total.Size = new System.Drawing.Size(50, 20);
            this.tbED1Total.TabIndex = 15;
            this.tbED1Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbED1Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbED1Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDD1Total
            // 
            this.tbDD1Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDD1Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDD1Total.Location = new System.Drawing.Point(6, 118);
            this.tbDD1Total.Name = "tbDD1Total";
            this.tbDD1Total.Size = new System.Drawing.Size(50, 20);
            this.tbDD1Total.TabIndex = 12;
            this.tbDD1Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbDD1Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbDD1Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFD1Total
            // 
            this.tbFD1Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFD1Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFD1Total.Location = new System.Drawing.Point(6, 170);
            this.tbFD1Total.Name = "tbFD1Total";
            this.tbFD1Total.Size = new System.Drawing.Size(50, 20);
            this.tbFD1Total.TabIndex = 18;
            this.tbFD1Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbFD1Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbFD1Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAD1Total
            // 
            this.tbAD1Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAD1Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAD1Total.Location = new System.Drawing.Point(6, 40);
            this.tbAD1Total.Name = "tbAD1Total";
            this.tbAD1Total.Size = new System.Drawing.Size(50, 20);
            this.tbAD1Total.TabIndex = 3;
            this.tbAD1Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbAD1Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbAD1Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbBD1Wk1
            // 
            this.tbBD1Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBD1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBD1Wk1.Location = new System.Drawing.Point(62, 66);
            this.tbBD1Wk1.Name = "tbBD1Wk1";
            this.tbBD1Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbBD1Wk1.TabIndex = 7;
            this.tbBD1Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbBD1Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbBD1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCD1Wk1
            // 
            this.tbCD1Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCD1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCD1Wk1.Location = new System.Drawing.Point(62, 92);
            this.tbCD1Wk1.Name = "tbCD1Wk1";
            this.tbCD1Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbCD1Wk1.TabIndex = 10;
            this.tbCD1Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbCD1Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbCD1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbED1Wk1
            // 
            this.tbED1Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbED1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbED1Wk1.Location = new System.Drawing.Point(62, 144);
            this.tbED1Wk1.Name = "tbED1Wk1";
            this.tbED1Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbED1Wk1.TabIndex = 16;
            this.tbED1Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbED1Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbED1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDD1Wk1
            // 
            this.tbDD1Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDD1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDD1Wk1.Location = new System.Drawing.Point(62, 118);
            this.tbDD1Wk1.Name = "tbDD1Wk1";
            this.tbDD1Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbDD1Wk1.TabIndex = 13;
            this.tbDD1Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbDD1Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbDD1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFD1Wk1
            // 
            this.tbFD1Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFD1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFD1Wk1.Location = new System.Drawing.Point(62, 170);
            this.tbFD1Wk1.Name = "tbFD1Wk1";
            this.tbFD1Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbFD1Wk1.TabIndex = 19;
            this.tbFD1Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbFD1Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbFD1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAD1Wk1
            // 
            this.tbAD1Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAD1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAD1Wk1.Location = new System.Drawing.Point(62, 40);
            this.tbAD1Wk1.Name = "tbAD1Wk1";
            this.tbAD1Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbAD1Wk1.TabIndex = 4;
            this.tbAD1Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbAD1Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbAD1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbBD1Wk2
            // 
            this.tbBD1Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBD1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBD1Wk2.Location = new System.Drawing.Point(108, 66);
            this.tbBD1Wk2.Name = "tbBD1Wk2";
            this.tbBD1Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbBD1Wk2.TabIndex = 8;
            this.tbBD1Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbBD1Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbBD1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCD1Wk2
            // 
            this.tbCD1Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCD1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCD1Wk2.Location = new System.Drawing.Point(108, 92);
            this.tbCD1Wk2.Name = "tbCD1Wk2";
            this.tbCD1Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbCD1Wk2.TabIndex = 11;
            this.tbCD1Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbCD1Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbCD1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbED1Wk2
            // 
            this.tbED1Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbED1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbED1Wk2.Location = new System.Drawing.Point(108, 144);
            this.tbED1Wk2.Name = "tbED1Wk2";
            this.tbED1Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbED1Wk2.TabIndex = 17;
            this.tbED1Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbED1Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbED1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDD1Wk2
            // 
            this.tbDD1Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDD1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDD1Wk2.Location = new System.Drawing.Point(108, 118);
            this.tbDD1Wk2.Name = "tbDD1Wk2";
            this.tbDD1Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbDD1Wk2.TabIndex = 14;
            this.tbDD1Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbDD1Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbDD1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFD1Wk2
            // 
            this.tbFD1Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFD1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFD1Wk2.Location = new System.Drawing.Point(108, 170);
            this.tbFD1Wk2.Name = "tbFD1Wk2";
            this.tbFD1Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbFD1Wk2.TabIndex = 20;
            this.tbFD1Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbFD1Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbFD1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAD1Wk2
            // 
            this.tbAD1Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAD1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAD1Wk2.Location = new System.Drawing.Point(108, 40);
            this.tbAD1Wk2.Name = "tbAD1Wk2";
            this.tbAD1Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbAD1Wk2.TabIndex = 5;
            this.tbAD1Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbAD1Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbAD1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbD1
            // 
            this.gbD1.Controls.Add(this.tbAD1Total);
            this.gbD1.Controls.Add(this.lD1Wk2);
            this.gbD1.Controls.Add(this.lD1Wk1);
            this.gbD1.Controls.Add(this.lD1);
            this.gbD1.Controls.Add(this.tbBD1Total);
            this.gbD1.Controls.Add(this.tbBD1Wk1);
            this.gbD1.Controls.Add(this.tbCD1Total);
            this.gbD1.Controls.Add(this.tbBD1Wk2);
            this.gbD1.Controls.Add(this.tbAD1Wk2);
            this.gbD1.Controls.Add(this.tbCD1Wk1);
            this.gbD1.Controls.Add(this.tbAD1Wk1);
            this.gbD1.Controls.Add(this.tbCD1Wk2);
            this.gbD1.Controls.Add(this.tbED1Total);
            this.gbD1.Controls.Add(this.tbED1Wk1);
            this.gbD1.Controls.Add(this.tbED1Wk2);
            this.gbD1.Controls.Add(this.tbDD1Total);
            this.gbD1.Controls.Add(this.tbDD1Wk1);
            this.gbD1.Controls.Add(this.tbFD1Total);
            this.gbD1.Controls.Add(this.tbDD1Wk2);
            this.gbD1.Controls.Add(this.tbFD1Wk1);
            this.gbD1.Controls.Add(this.tbFD1Wk2);
            this.gbD1.Location = new System.Drawing.Point(489, 76);
            this.gbD1.Name = "gbD1";
            this.gbD1.Size = new System.Drawing.Size(157, 199);
            this.gbD1.TabIndex = 6;
            this.gbD1.TabStop = false;
            this.gbD1.Text = "Durchgang 1";
            // 
            // lD1Wk2
            // 
            this.lD1Wk2.Location = new System.Drawing.Point(105, 15);
            this.lD1Wk2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lD1Wk2.Name = "lD1Wk2";
            this.lD1Wk2.Size = new System.Drawing.Size(43, 22);
            this.lD1Wk2.TabIndex = 2;
            this.lD1Wk2.Text = "9\'";
            this.lD1Wk2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lD1Wk1
            // 
            this.lD1Wk1.Location = new System.Drawing.Point(59, 15);
            this.lD1Wk1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lD1Wk1.Name = "lD1Wk1";
            this.lD1Wk1.Size = new System.Drawing.Size(43, 22);
            this.lD1Wk1.TabIndex = 1;
            this.lD1Wk1.Text = "10\'";
            this.lD1Wk1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lD1
            // 
            this.lD1.Location = new System.Drawing.Point(5, 15);
            this.lD1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lD1.Name = "lD1";
            this.lD1.Size = new System.Drawing.Size(51, 22);
            this.lD1.TabIndex = 0;
            this.lD1.Text = "Ringe";
            this.lD1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBWk1
            // 
            this.tbBWk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBWk1.Location = new System.Drawing.Point(63, 66);
            this.tbBWk1.Name = "tbBWk1";
            this.tbBWk1.ReadOnly = true;
            this.tbBWk1.Size = new System.Drawing.Size(40, 20);
            this.tbBWk1.TabIndex = 7;
            this.tbBWk1.TabStop = false;
            this.tbBWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCWk1
            // 
            this.tbCWk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCWk1.Location = new System.Drawing.Point(63, 92);
            this.tbCWk1.Name = "tbCWk1";
            this.tbCWk1.ReadOnly = true;
            this.tbCWk1.Size = new System.Drawing.Size(40, 20);
            this.tbCWk1.TabIndex = 10;
            this.tbCWk1.TabStop = false;
            this.tbCWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbEWk1
            // 
            this.tbEWk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbEWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbEWk1.Location = new System.Drawing.Point(63, 144);
            this.tbEWk1.Name = "tbEWk1";
            this.tbEWk1.ReadOnly = true;
            this.tbEWk1.Size = new System.Drawing.Size(40, 20);
            this.tbEWk1.TabIndex = 16;
            this.tbEWk1.TabStop = false;
            this.tbEWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDWk1
            // 
            this.tbDWk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDWk1.Location = new System.Drawing.Point(63, 118);
            this.tbDWk1.Name = "tbDWk1";
            this.tbDWk1.ReadOnly = true;
            this.tbDWk1.Size = new System.Drawing.Size(40, 20);
            this.tbDWk1.TabIndex = 13;
            this.tbDWk1.TabStop = false;
            this.tbDWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFWk1
            // 
            this.tbFWk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFWk1.Location = new System.Drawing.Point(63, 170);
            this.tbFWk1.Name = "tbFWk1";
            this.tbFWk1.ReadOnly = true;
            this.tbFWk1.Size = new System.Drawing.Size(40, 20);
            this.tbFWk1.TabIndex = 19;
            this.tbFWk1.TabStop = false;
            this.tbFWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAWk1
            // 
            this.tbAWk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAWk1.Location = new System.Drawing.Point(63, 40);
            this.tbAWk1.Name = "tbAWk1";
            this.tbAWk1.ReadOnly = true;
            this.tbAWk1.Size = new System.Drawing.Size(40, 20);
            this.tbAWk1.TabIndex = 4;
            this.tbAWk1.TabStop = false;
            this.tbAWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbBWk2
            // 
            this.tbBWk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBWk2.Location = new System.Drawing.Point(109, 66);
            this.tbBWk2.Name = "tbBWk2";
            this.tbBWk2.ReadOnly = true;
            this.tbBWk2.Size = new System.Drawing.Size(40, 20);
            this.tbBWk2.TabIndex = 8;
            this.tbBWk2.TabStop = false;
            this.tbBWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCWk2
            // 
            this.tbCWk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCWk2.Location = new System.Drawing.Point(109, 92);
            this.tbCWk2.Name = "tbCWk2";
            this.tbCWk2.ReadOnly = true;
            this.tbCWk2.Size = new System.Drawing.Size(40, 20);
            this.tbCWk2.TabIndex = 11;
            this.tbCWk2.TabStop = false;
            this.tbCWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbEWk2
            // 
            this.tbEWk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbEWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbEWk2.Location = new System.Drawing.Point(109, 144);
            this.tbEWk2.Name = "tbEWk2";
            this.tbEWk2.ReadOnly = true;
            this.tbEWk2.Size = new System.Drawing.Size(40, 20);
            this.tbEWk2.TabIndex = 17;
            this.tbEWk2.TabStop = false;
            this.tbEWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDWk2
            // 
            this.tbDWk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDWk2.Location = new System.Drawing.Point(109, 118);
            this.tbDWk2.Name = "tbDWk2";
            this.tbDWk2.ReadOnly = true;
            this.tbDWk2.Size = new System.Drawing.Size(40, 20);
            this.tbDWk2.TabIndex = 14;
            this.tbDWk2.TabStop = false;
            this.tbDWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFWk2
            // 
            this.tbFWk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFWk2.Location = new System.Drawing.Point(109, 170);
            this.tbFWk2.Name = "tbFWk2";
            this.tbFWk2.ReadOnly = true;
            this.tbFWk2.Size = new System.Drawing.Size(40, 20);
            this.tbFWk2.TabIndex = 20;
            this.tbFWk2.TabStop = false;
            this.tbFWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAWk2
            // 
            this.tbAWk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAWk2.Location = new System.Drawing.Point(109, 40);
            this.tbAWk2.Name = "tbAWk2";
            this.tbAWk2.ReadOnly = true;
            this.tbAWk2.Size = new System.Drawing.Size(40, 20);
            this.tbAWk2.TabIndex = 5;
            this.tbAWk2.TabStop = false;
            this.tbAWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbD2
            // 
            this.gbD2.Controls.Add(this.tbAD2Total);
            this.gbD2.Controls.Add(this.lD2Wk2);
            this.gbD2.Controls.Add(this.lD2Wk1);
            this.gbD2.Controls.Add(this.lD2);
            this.gbD2.Controls.Add(this.tbBD2Total);
            this.gbD2.Controls.Add(this.tbBD2Wk1);
            this.gbD2.Controls.Add(this.tbCD2Total);
            this.gbD2.Controls.Add(this.tbBD2Wk2);
            this.gbD2.Controls.Add(this.tbAD2Wk2);
            this.gbD2.Controls.Add(this.tbCD2Wk1);
            this.gbD2.Controls.Add(this.tbAD2Wk1);
            this.gbD2.Controls.Add(this.tbCD2Wk2);
            this.gbD2.Controls.Add(this.tbED2Total);
            this.gbD2.Controls.Add(this.tbED2Wk1);
            this.gbD2.Controls.Add(this.tbED2Wk2);
            this.gbD2.Controls.Add(this.tbDD2Total);
            this.gbD2.Controls.Add(this.tbDD2Wk1);
            this.gbD2.Controls.Add(this.tbFD2Total);
            this.gbD2.Controls.Add(this.tbDD2Wk2);
            this.gbD2.Controls.Add(this.tbFD2Wk1);
            this.gbD2.Controls.Add(this.tbFD2Wk2);
            this.gbD2.Location = new System.Drawing.Point(652, 76);
            this.gbD2.Name = "gbD2";
            this.gbD2.Size = new System.Drawing.Size(157, 199);
            this.gbD2.TabIndex = 7;
            this.gbD2.TabStop = false;
            this.gbD2.Text = "Durchgang 2";
            // 
            // tbAD2Total
            // 
            this.tbAD2Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAD2Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAD2Total.Location = new System.Drawing.Point(6, 40);
            this.tbAD2Total.Name = "tbAD2Total";
            this.tbAD2Total.Size = new System.Drawing.Size(50, 20);
            this.tbAD2Total.TabIndex = 3;
            this.tbAD2Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbAD2Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbAD2Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lD2Wk2
            // 
            this.lD2Wk2.Location = new System.Drawing.Point(105, 15);
            this.lD2Wk2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lD2Wk2.Name = "lD2Wk2";
            this.lD2Wk2.Size = new System.Drawing.Size(43, 22);
            this.lD2Wk2.TabIndex = 2;
            this.lD2Wk2.Text = "9\'";
            this.lD2Wk2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lD2Wk1
            // 
            this.lD2Wk1.Location = new System.Drawing.Point(59, 15);
            this.lD2Wk1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lD2Wk1.Name = "lD2Wk1";
            this.lD2Wk1.Size = new System.Drawing.Size(43, 22);
            this.lD2Wk1.TabIndex = 1;
            this.lD2Wk1.Text = "10\'";
            this.lD2Wk1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lD2
            // 
            this.lD2.Location = new System.Drawing.Point(5, 15);
            this.lD2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lD2.Name = "lD2";
            this.lD2.Size = new System.Drawing.Size(51, 22);
            this.lD2.TabIndex = 0;
            this.lD2.Text = "Ringe";
            this.lD2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBD2Total
            // 
            this.tbBD2Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBD2Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBD2Total.Location = new System.Drawing.Point(6, 66);
            this.tbBD2Total.Name = "tbBD2Total";
            this.tbBD2Total.Size = new System.Drawing.Size(50, 20);
            this.tbBD2Total.TabIndex = 6;
            this.tbBD2Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbBD2Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbBD2Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbBD2Wk1
            // 
            this.tbBD2Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBD2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBD2Wk1.Location = new System.Drawing.Point(62, 66);
            this.tbBD2Wk1.Name = "tbBD2Wk1";
            this.tbBD2Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbBD2Wk1.TabIndex = 7;
            this.tbBD2Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbBD2Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbBD2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCD2Total
            // 
            this.tbCD2Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCD2Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCD2Total.Location = new System.Drawing.Point(6, 92);
            this.tbCD2Total.Name = "tbCD2Total";
            this.tbCD2Total.Size = new System.Drawing.Size(50, 20);
            this.tbCD2Total.TabIndex = 9;
            this.tbCD2Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbCD2Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbCD2Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbBD2Wk2
            // 
            this.tbBD2Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBD2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBD2Wk2.Location = new System.Drawing.Point(108, 66);
            this.tbBD2Wk2.Name = "tbBD2Wk2";
            this.tbBD2Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbBD2Wk2.TabIndex = 8;
            this.tbBD2Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbBD2Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbBD2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAD2Wk2
            // 
            this.tbAD2Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAD2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAD2Wk2.Location = new System.Drawing.Point(108, 40);
            this.tbAD2Wk2.Name = "tbAD2Wk2";
            this.tbAD2Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbAD2Wk2.TabIndex = 5;
            this.tbAD2Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbAD2Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbAD2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCD2Wk1
            // 
            this.tbCD2Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCD2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCD2Wk1.Location = new System.Drawing.Point(62, 92);
            this.tbCD2Wk1.Name = "tbCD2Wk1";
            this.tbCD2Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbCD2Wk1.TabIndex = 10;
            this.tbCD2Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbCD2Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbCD2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbAD2Wk1
            // 
            this.tbAD2Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbAD2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbAD2Wk1.Location = new System.Drawing.Point(62, 40);
            this.tbAD2Wk1.Name = "tbAD2Wk1";
            this.tbAD2Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbAD2Wk1.TabIndex = 4;
            this.tbAD2Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbAD2Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbAD2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCD2Wk2
            // 
            this.tbCD2Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCD2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCD2Wk2.Location = new System.Drawing.Point(108, 92);
            this.tbCD2Wk2.Name = "tbCD2Wk2";
            this.tbCD2Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbCD2Wk2.TabIndex = 11;
            this.tbCD2Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbCD2Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbCD2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbED2Total
            // 
            this.tbED2Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbED2Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbED2Total.Location = new System.Drawing.Point(6, 144);
            this.tbED2Total.Name = "tbED2Total";
            this.tbED2Total.Size = new System.Drawing.Size(50, 20);
            this.tbED2Total.TabIndex = 15;
            this.tbED2Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbED2Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbED2Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbED2Wk1
            // 
            this.tbED2Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbED2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbED2Wk1.Location = new System.Drawing.Point(62, 144);
            this.tbED2Wk1.Name = "tbED2Wk1";
            this.tbED2Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbED2Wk1.TabIndex = 16;
            this.tbED2Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbED2Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbED2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbED2Wk2
            // 
            this.tbED2Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbED2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbED2Wk2.Location = new System.Drawing.Point(108, 144);
            this.tbED2Wk2.Name = "tbED2Wk2";
            this.tbED2Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbED2Wk2.TabIndex = 17;
            this.tbED2Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbED2Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbED2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDD2Total
            // 
            this.tbDD2Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDD2Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDD2Total.Location = new System.Drawing.Point(6, 118);
            this.tbDD2Total.Name = "tbDD2Total";
            this.tbDD2Total.Size = new System.Drawing.Size(50, 20);
            this.tbDD2Total.TabIndex = 12;
            this.tbDD2Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbDD2Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbDD2Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDD2Wk1
            // 
            this.tbDD2Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDD2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDD2Wk1.Location = new System.Drawing.Point(62, 118);
            this.tbDD2Wk1.Name = "tbDD2Wk1";
            this.tbDD2Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbDD2Wk1.TabIndex = 13;
            this.tbDD2Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbDD2Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbDD2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFD2Total
            // 
            this.tbFD2Total.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFD2Total.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFD2Total.Location = new System.Drawing.Point(6, 170);
            this.tbFD2Total.Name = "tbFD2Total";
            this.tbFD2Total.Size = new System.Drawing.Size(50, 20);
            this.tbFD2Total.TabIndex = 18;
            this.tbFD2Total.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbFD2Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbFD2Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDD2Wk2
            // 
            this.tbDD2Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDD2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDD2Wk2.Location = new System.Drawing.Point(108, 118);
            this.tbDD2Wk2.Name = "tbDD2Wk2";
            this.tbDD2Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbDD2Wk2.TabIndex = 14;
            this.tbDD2Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbDD2Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbDD2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFD2Wk1
            // 
            this.tbFD2Wk1.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFD2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFD2Wk1.Location = new System.Drawing.Point(62, 170);
            this.tbFD2Wk1.Name = "tbFD2Wk1";
            this.tbFD2Wk1.Size = new System.Drawing.Size(40, 20);
            this.tbFD2Wk1.TabIndex = 19;
            this.tbFD2Wk1.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbFD2Wk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbFD2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbFD2Wk2
            // 
            this.tbFD2Wk2.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFD2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFD2Wk2.Location = new System.Drawing.Point(108, 170);
            this.tbFD2Wk2.Name = "tbFD2Wk2";
            this.tbFD2Wk2.Size = new System.Drawing.Size(40, 20);
            this.tbFD2Wk2.TabIndex = 20;
            this.tbFD2Wk2.TextChanged += new System.EventHandler(this.TextBoxSum_TextChanged);
            this.tbFD2Wk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxSelection_KeyDown);
            this.tbFD2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbTotal
            // 
            this.gbTotal.Controls.Add(this.lTotalWk2);
            this.gbTotal.Controls.Add(this.lTotalWk1);
            this.gbTotal.Controls.Add(this.lTotal);
            this.gbTotal.Controls.Add(this.tbATotal);
            this.gbTotal.Controls.Add(this.tbBTotal);
            this.gbTotal.Controls.Add(this.tbAWk2);
            this.gbTotal.Controls.Add(this.tbCTotal);
            this.gbTotal.Controls.Add(this.tbAWk1);
            this.gbTotal.Controls.Add(this.tbBWk1);
            this.gbTotal.Controls.Add(this.tbBWk2);
            this.gbTotal.Controls.Add(this.tbCWk1);
            this.gbTotal.Controls.Add(this.tbETotal);
            this.gbTotal.Controls.Add(this.tbCWk2);
            this.gbTotal.Controls.Add(this.tbEWk1);
            this.gbTotal.Controls.Add(this.tbDTotal);
            this.gbTotal.Controls.Add(this.tbEWk2);
            this.gbTotal.Controls.Add(this.tbFTotal);
            this.gbTotal.Controls.Add(this.tbDWk1);
            this.gbTotal.Controls.Add(this.tbDWk2);
            this.gbTotal.Controls.Add(this.tbFWk1);
            this.gbTotal.Controls.Add(this.tbFWk2);
            this.gbTotal.Location = new System.Drawing.Point(326, 76);
            this.gbTotal.Name = "gbTotal";
            this.gbTotal.Size = new System.Drawing.Size(157, 199);
            this.gbTotal.TabIndex = 5;
            this.gbTotal.TabStop = false;
            this.gbTotal.Text = "Gesamtergebnis";
            // 
            // lTotalWk2
            // 
            this.lTotalWk2.Location = new System.Drawing.Point(105, 15);
            this.lTotalWk2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lTotalWk2.Name = "lTotalWk2";
            this.lTotalWk2.Size = new System.Drawing.Size(43, 22);
            this.lTotalWk2.TabIndex = 2;
            this.lTotalWk2.Text = "9\'";
            this.lTotalWk2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTotalWk1
            // 
            this.lTotalWk1.Location = new System.Drawing.Point(59, 15);
            this.lTotalWk1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lTotalWk1.Name = "lTotalWk1";
            this.lTotalWk1.Size = new System.Drawing.Size(43, 22);
            this.lTotalWk1.TabIndex = 1;
            this.lTotalWk1.Text = "10\'";
            this.lTotalWk1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTotal
            // 
            this.lTotal.Location = new System.Drawing.Point(5, 15);
            this.lTotal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lTotal.Name = "lTotal";
            this.lTotal.Size = new System.Drawing.Size(60, 22);
            this.lTotal.TabIndex = 0;
            this.lTotal.Text = "Ges.Ringe";
            this.lTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCSid
            // 
            this.tbCSid.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbCSid.FocusBorderColor = System.Drawing.Color.White;
            this.tbCSid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCSid.Location = new System.Drawing.Point(70, 168);
            this.tbCSid.Name = "tbCSid";
            this.tbCSid.ReadOnly = true;
            this.tbCSid.Size = new System.Drawing.Size(45, 20);
            this.tbCSid.TabIndex = 12;
            this.tbCSid.TabStop = false;
            // 
            // tbESid
            // 
            this.tbESid.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbESid.FocusBorderColor = System.Drawing.Color.White;
            this.tbESid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbESid.Location = new System.Drawing.Point(70, 220);
            this.tbESid.Name = "tbESid";
            this.tbESid.ReadOnly = true;
            this.tbESid.Size = new System.Drawing.Size(45, 20);
            this.tbESid.TabIndex = 16;
            this.tbESid.TabStop = false;
            // 
            // tbDSid
            // 
            this.tbDSid.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbDSid.FocusBorderColor = System.Drawing.Color.White;
            this.tbDSid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDSid.Location = new System.Drawing.Point(70, 194);
            this.tbDSid.Name = "tbDSid";
            this.tbDSid.ReadOnly = true;
            this.tbDSid.Size = new System.Drawing.Size(45, 20);
            this.tbDSid.TabIndex = 14;
            this.tbDSid.TabStop = false;
            // 
            // tbFSid
            // 
            this.tbFSid.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbFSid.FocusBorderColor = System.Drawing.Color.White;
            this.tbFSid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFSid.Location = new System.Drawing.Point(70, 246);
            this.tbFSid.Name = "tbFSid";
            this.tbFSid.ReadOnly = true;
            this.tbFSid.Size = new System.Drawing.Size(45, 20);
            this.tbFSid.TabIndex = 18;
            this.tbFSid.TabStop = false;
            // 
            // tbBSid
            // 
            this.tbBSid.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbBSid.FocusBorderColor = System.Drawing.Color.White;
            this.tbBSid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbBSid.Location = new System.Drawing.Point(70, 142);
            this.tbBSid.Name = "tbBSid";
            this.tbBSid.ReadOnly = true;
            this.tbBSid.Size = new System.Drawing.Size(45, 20);
            this.tbBSid.TabIndex = 10;
            this.tbBSid.TabStop = false;
            // 
            // tbASid
            // 
            this.tbASid.BeforeTouchSize = new System.Drawing.Size(200, 20);
            this.tbASid.FocusBorderColor = System.Drawing.Color.White;
            this.tbASid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbASid.Location = new System.Drawing.Point(70, 116);
            this.tbASid.Name = "tbASid";
            this.tbASid.ReadOnly = true;
            this.tbASid.Size = new System.Drawing.Size(45, 20);
            this.tbASid.TabIndex = 8;
            this.tbASid.TabStop = false;
            // 
            // ArcheryRunPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbTotal);
            this.Controls.Add(this.gbD2);
            this.Controls.Add(this.gbD1);
            this.Controls.Add(this.tbASid);
            this.Controls.Add(this.tbATarget);
            this.Controls.Add(this.tbBSid);
            this.Controls.Add(this.tbAName);
            this.Controls.Add(this.tbBTarget);
            this.Controls.Add(this.tbBName);
            this.Controls.Add(this.lTarget);
            this.Controls.Add(this.nupControl);
            this.Controls.Add(this.btNavFirst);
            this.Controls.Add(this.btNavPrev);
            this.Controls.Add(this.btNavNext);
            this.Controls.Add(this.btNavLast);
            this.Controls.Add(this.sbScrollTargets);
            this.Controls.Add(this.tbFSid);
            this.Controls.Add(this.lStarter);
            this.Controls.Add(this.tbDSid);
            this.Controls.Add(this.tbFTarget);
            this.Controls.Add(this.tbESid);
            this.Controls.Add(this.tbDTarget);
            this.Controls.Add(this.tbCSid);
            this.Controls.Add(this.tbETarget);
            this.Controls.Add(this.tbCTarget);
            this.Controls.Add(this.tbFName);
            this.Controls.Add(this.tbDName);
            this.Controls.Add(this.tbEName);
            this.Controls.Add(this.tbCName);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ArcheryRunPanel";
            this.Size = new System.Drawing.Size(825, 291);
            ((System.ComponentModel.ISupportInitialize)(this.nupControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbATarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbATotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbETotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbETarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD1Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD1Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED1Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD1Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD1Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD1Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD1Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD1Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED1Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD1Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD1Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD1Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD1Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD1Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED1Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD1Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD1Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD1Wk2)).EndInit();
            this.gbD1.ResumeLayout(false);
            this.gbD1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBWk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCWk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEWk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDWk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFWk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAWk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBWk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCWk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEWk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDWk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFWk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAWk2)).EndInit();
            this.gbD2.ResumeLayout(false);
            this.gbD2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD2Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD2Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD2Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD2Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBD2Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD2Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD2Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAD2Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCD2Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED2Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED2Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbED2Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD2Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD2Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD2Total)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDD2Wk2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD2Wk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFD2Wk2)).EndInit();
            this.gbTotal.ResumeLayout(false);
            this.gbTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCSid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbESid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDSid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFSid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBSid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbASid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btNavPrev;
        private System.Windows.Forms.Button btNavLast;
        private System.Windows.Forms.HScrollBar sbScrollTargets;
        private System.Windows.Forms.NumericUpDown nupControl;
        private System.Windows.Forms.Button btNavFirst;
        private System.Windows.Forms.Button btNavNext;
        private System.Windows.Forms.Label lStarter;
        private System.Windows.Forms.Label lTarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbATotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBTarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbATarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBName;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAName;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCTarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCName;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBTotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCTotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDTotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDName;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDTarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbETotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbEName;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFTotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFName;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbETarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFTarget;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBD1Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCD1Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbED1Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDD1Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFD1Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAD1Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBD1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCD1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbED1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDD1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFD1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAD1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBD1Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCD1Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbED1Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDD1Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFD1Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAD1Wk2;
        private System.Windows.Forms.GroupBox gbD1;
        private System.Windows.Forms.Label lD1Wk2;
        private System.Windows.Forms.Label lD1Wk1;
        private System.Windows.Forms.Label lD1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbEWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBWk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCWk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbEWk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDWk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFWk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAWk2;
        private System.Windows.Forms.GroupBox gbD2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAD2Total;
        private System.Windows.Forms.Label lD2Wk2;
        private System.Windows.Forms.Label lD2Wk1;
        private System.Windows.Forms.Label lD2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBD2Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBD2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCD2Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBD2Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAD2Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCD2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbAD2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCD2Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbED2Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbED2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbED2Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDD2Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDD2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFD2Total;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDD2Wk2;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFD2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFD2Wk2;
        private System.Windows.Forms.GroupBox gbTotal;
        private System.Windows.Forms.Label lTotalWk2;
        private System.Windows.Forms.Label lTotalWk1;
        private System.Windows.Forms.Label lTotal;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbCSid;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbESid;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbDSid;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbFSid;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbBSid;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbASid;
    }
}
