namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    partial class R6xx_Archery_Count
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
            if (disposing)
            {
                // Remove event handlers
                tbD1Wk1.TextChanged -= TextBoxSum_TextChanged;
                tbD1Wk2.TextChanged -= TextBoxSum_TextChanged;
                tbD2Wk1.TextChanged -= TextBoxSum_TextChanged;
                tbD2Wk2.TextChanged -= TextBoxSum_TextChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lHeader = new System.Windows.Forms.Label();
            lTitle2 = new System.Windows.Forms.Label();
            lTitle1 = new System.Windows.Forms.Label();
            lDescription = new System.Windows.Forms.Label();
            tbD1Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            tbD1Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            lFirstRun = new System.Windows.Forms.Label();
            lTitle3 = new System.Windows.Forms.Label();
            lSecondRun = new System.Windows.Forms.Label();
            lTitle4 = new System.Windows.Forms.Label();
            tbD2Wk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            tbD2Wk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            lTitle5 = new System.Windows.Forms.Label();
            lTotal = new System.Windows.Forms.Label();
            lTitle6 = new System.Windows.Forms.Label();
            tbWk1 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            tbWk2 = new Syncfusion.Windows.Forms.Tools.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)tbD1Wk1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbD1Wk2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbD2Wk1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbD2Wk2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbWk1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbWk2).BeginInit();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            lHeader.AutoSize = true;
            lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lHeader.Location = new System.Drawing.Point(12, 12);
            lHeader.Name = "lHeader";
            lHeader.Size = new System.Drawing.Size(121, 13);
            lHeader.TabIndex = 0;
            lHeader.Text = "Wertungskriterium X";
            // 
            // lTitle2
            // 
            lTitle2.AutoSize = true;
            lTitle2.Location = new System.Drawing.Point(151, 60);
            lTitle2.Name = "lTitle2";
            lTitle2.Size = new System.Drawing.Size(22, 13);
            lTitle2.TabIndex = 3;
            lTitle2.Text = "9er";
            // 
            // lTitle1
            // 
            lTitle1.AutoSize = true;
            lTitle1.Location = new System.Drawing.Point(95, 60);
            lTitle1.Name = "lTitle1";
            lTitle1.Size = new System.Drawing.Size(28, 13);
            lTitle1.TabIndex = 2;
            lTitle1.Text = "10er";
            // 
            // lDescription
            // 
            lDescription.AutoSize = true;
            lDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lDescription.Location = new System.Drawing.Point(12, 36);
            lDescription.Name = "lDescription";
            lDescription.Size = new System.Drawing.Size(27, 13);
            lDescription.TabIndex = 1;
            lDescription.Text = "Titel";
            // 
            // tbD1Wk1
            // 
            tbD1Wk1.BeforeTouchSize = new System.Drawing.Size(50, 20);
            tbD1Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            tbD1Wk1.Location = new System.Drawing.Point(92, 76);
            tbD1Wk1.Name = "tbD1Wk1";
            tbD1Wk1.Size = new System.Drawing.Size(50, 20);
            tbD1Wk1.TabIndex = 9;
            tbD1Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbD1Wk1.TextChanged += TextBoxSum_TextChanged;
            // 
            // tbD1Wk2
            // 
            tbD1Wk2.BeforeTouchSize = new System.Drawing.Size(50, 20);
            tbD1Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            tbD1Wk2.Location = new System.Drawing.Point(148, 76);
            tbD1Wk2.Name = "tbD1Wk2";
            tbD1Wk2.Size = new System.Drawing.Size(50, 20);
            tbD1Wk2.TabIndex = 10;
            tbD1Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbD1Wk2.TextChanged += TextBoxSum_TextChanged;
            // 
            // lFirstRun
            // 
            lFirstRun.AutoSize = true;
            lFirstRun.Location = new System.Drawing.Point(12, 80);
            lFirstRun.Name = "lFirstRun";
            lFirstRun.Size = new System.Drawing.Size(72, 13);
            lFirstRun.TabIndex = 8;
            lFirstRun.Text = "1. Durchgang";
            // 
            // lTitle3
            // 
            lTitle3.AutoSize = true;
            lTitle3.Location = new System.Drawing.Point(296, 60);
            lTitle3.Name = "lTitle3";
            lTitle3.Size = new System.Drawing.Size(28, 13);
            lTitle3.TabIndex = 4;
            lTitle3.Text = "10er";
            // 
            // lSecondRun
            // 
            lSecondRun.AutoSize = true;
            lSecondRun.Location = new System.Drawing.Point(213, 80);
            lSecondRun.Name = "lSecondRun";
            lSecondRun.Size = new System.Drawing.Size(72, 13);
            lSecondRun.TabIndex = 11;
            lSecondRun.Text = "2. Durchgang";
            // 
            // lTitle4
            // 
            lTitle4.AutoSize = true;
            lTitle4.Location = new System.Drawing.Point(352, 60);
            lTitle4.Name = "lTitle4";
            lTitle4.Size = new System.Drawing.Size(22, 13);
            lTitle4.TabIndex = 5;
            lTitle4.Text = "9er";
            // 
            // tbD2Wk1
            // 
            tbD2Wk1.BeforeTouchSize = new System.Drawing.Size(50, 20);
            tbD2Wk1.ForeColor = System.Drawing.SystemColors.WindowText;
            tbD2Wk1.Location = new System.Drawing.Point(293, 76);
            tbD2Wk1.Name = "tbD2Wk1";
            tbD2Wk1.Size = new System.Drawing.Size(50, 20);
            tbD2Wk1.TabIndex = 12;
            tbD2Wk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbD2Wk1.TextChanged += TextBoxSum_TextChanged;
            // 
            // tbD2Wk2
            // 
            tbD2Wk2.BeforeTouchSize = new System.Drawing.Size(50, 20);
            tbD2Wk2.ForeColor = System.Drawing.SystemColors.WindowText;
            tbD2Wk2.Location = new System.Drawing.Point(349, 76);
            tbD2Wk2.Name = "tbD2Wk2";
            tbD2Wk2.Size = new System.Drawing.Size(50, 20);
            tbD2Wk2.TabIndex = 13;
            tbD2Wk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbD2Wk2.TextChanged += TextBoxSum_TextChanged;
            // 
            // lTitle5
            // 
            lTitle5.AutoSize = true;
            lTitle5.Location = new System.Drawing.Point(468, 60);
            lTitle5.Name = "lTitle5";
            lTitle5.Size = new System.Drawing.Size(28, 13);
            lTitle5.TabIndex = 6;
            lTitle5.Text = "10er";
            // 
            // lTotal
            // 
            lTotal.AutoSize = true;
            lTotal.Location = new System.Drawing.Point(414, 80);
            lTotal.Name = "lTotal";
            lTotal.Size = new System.Drawing.Size(43, 13);
            lTotal.TabIndex = 14;
            lTotal.Text = "Gesamt";
            // 
            // lTitle6
            // 
            lTitle6.AutoSize = true;
            lTitle6.Location = new System.Drawing.Point(524, 60);
            lTitle6.Name = "lTitle6";
            lTitle6.Size = new System.Drawing.Size(22, 13);
            lTitle6.TabIndex = 7;
            lTitle6.Text = "9er";
            // 
            // tbWk1
            // 
            tbWk1.BeforeTouchSize = new System.Drawing.Size(50, 20);
            tbWk1.ForeColor = System.Drawing.SystemColors.WindowText;
            tbWk1.Location = new System.Drawing.Point(465, 76);
            tbWk1.Name = "tbWk1";
            tbWk1.ReadOnly = true;
            tbWk1.Size = new System.Drawing.Size(50, 20);
            tbWk1.TabIndex = 15;
            tbWk1.TabStop = false;
            tbWk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbWk2
            // 
            tbWk2.BeforeTouchSize = new System.Drawing.Size(50, 20);
            tbWk2.ForeColor = System.Drawing.SystemColors.WindowText;
            tbWk2.Location = new System.Drawing.Point(521, 76);
            tbWk2.Name = "tbWk2";
            tbWk2.ReadOnly = true;
            tbWk2.Size = new System.Drawing.Size(50, 20);
            tbWk2.TabIndex = 16;
            tbWk2.TabStop = false;
            tbWk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // R6xx_Archery_Count
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tbWk2);
            Controls.Add(tbD2Wk2);
            Controls.Add(tbD1Wk2);
            Controls.Add(tbWk1);
            Controls.Add(tbD2Wk1);
            Controls.Add(tbD1Wk1);
            Controls.Add(lHeader);
            Controls.Add(lTitle6);
            Controls.Add(lTitle4);
            Controls.Add(lTitle2);
            Controls.Add(lTotal);
            Controls.Add(lTitle5);
            Controls.Add(lSecondRun);
            Controls.Add(lTitle3);
            Controls.Add(lFirstRun);
            Controls.Add(lTitle1);
            Controls.Add(lDescription);
            Name = "R6xx_Archery_Count";
            Size = new System.Drawing.Size(600, 110);
            ((System.ComponentModel.ISupportInitialize)tbD1Wk1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbD1Wk2).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbD2Wk1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbD2Wk2).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbWk1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbWk2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lHeader;
        private System.Windows.Forms.Label lTitle2;
        private System.Windows.Forms.Label lTitle1;
        private System.Windows.Forms.Label lDescription;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbD1Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbD1Wk2;
        private System.Windows.Forms.Label lFirstRun;
        private System.Windows.Forms.Label lTitle3;
        private System.Windows.Forms.Label lSecondRun;
        private System.Windows.Forms.Label lTitle4;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbD2Wk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbD2Wk2;
        private System.Windows.Forms.Label lTitle5;
        private System.Windows.Forms.Label lTotal;
        private System.Windows.Forms.Label lTitle6;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbWk1;
        private Syncfusion.Windows.Forms.Tools.NumericTextBox tbWk2;
    }
}
