namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    partial class R203_ShotValueCount_Last10Shots
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tb1 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb2 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb3 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb4 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb5 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb6 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb7 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb8 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb9 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb10 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tb0 = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(570, 60);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "1er";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(509, 60);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(22, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "2er";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(448, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(22, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "3er";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(387, 60);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(22, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "4er";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(326, 60);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(22, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "5er";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(265, 60);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(22, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "6er";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(204, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(22, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "7er";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(143, 60);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "8er";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(82, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(22, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "9er";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "10er";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(12, 36);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(176, 13);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Höchste Anzahl 10er, 9er, 8er usw. ";
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(121, 13);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Wertungskriterium X";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(628, 60);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(22, 13);
            this.label17.TabIndex = 22;
            this.label17.Text = "0er";
            // 
            // tb1
            // 
            this.tb1.Digit = 0;
            this.tb1.Location = new System.Drawing.Point(598, 57);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(27, 20);
            this.tb1.TabIndex = 21;
            this.tb1.Text = "0";
            this.tb1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb1.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb2
            // 
            this.tb2.Digit = 0;
            this.tb2.Location = new System.Drawing.Point(537, 57);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(27, 20);
            this.tb2.TabIndex = 19;
            this.tb2.Text = "0";
            this.tb2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb2.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb3
            // 
            this.tb3.Digit = 0;
            this.tb3.Location = new System.Drawing.Point(476, 57);
            this.tb3.Name = "tb3";
            this.tb3.Size = new System.Drawing.Size(27, 20);
            this.tb3.TabIndex = 17;
            this.tb3.Text = "0";
            this.tb3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb3.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb4
            // 
            this.tb4.Digit = 0;
            this.tb4.Location = new System.Drawing.Point(415, 57);
            this.tb4.Name = "tb4";
            this.tb4.Size = new System.Drawing.Size(27, 20);
            this.tb4.TabIndex = 15;
            this.tb4.Text = "0";
            this.tb4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb4.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb5
            // 
            this.tb5.Digit = 0;
            this.tb5.Location = new System.Drawing.Point(354, 57);
            this.tb5.Name = "tb5";
            this.tb5.Size = new System.Drawing.Size(27, 20);
            this.tb5.TabIndex = 13;
            this.tb5.Text = "0";
            this.tb5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb5.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb6
            // 
            this.tb6.Digit = 0;
            this.tb6.Location = new System.Drawing.Point(293, 57);
            this.tb6.Name = "tb6";
            this.tb6.Size = new System.Drawing.Size(27, 20);
            this.tb6.TabIndex = 11;
            this.tb6.Text = "0";
            this.tb6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb6.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb7
            // 
            this.tb7.Digit = 0;
            this.tb7.Location = new System.Drawing.Point(232, 57);
            this.tb7.Name = "tb7";
            this.tb7.Size = new System.Drawing.Size(27, 20);
            this.tb7.TabIndex = 9;
            this.tb7.Text = "0";
            this.tb7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb7.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb8
            // 
            this.tb8.Digit = 0;
            this.tb8.Location = new System.Drawing.Point(171, 57);
            this.tb8.Name = "tb8";
            this.tb8.Size = new System.Drawing.Size(27, 20);
            this.tb8.TabIndex = 7;
            this.tb8.Text = "0";
            this.tb8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb8.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb9
            // 
            this.tb9.Digit = 0;
            this.tb9.Location = new System.Drawing.Point(110, 57);
            this.tb9.Name = "tb9";
            this.tb9.Size = new System.Drawing.Size(27, 20);
            this.tb9.TabIndex = 5;
            this.tb9.Text = "0";
            this.tb9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb9.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb10
            // 
            this.tb10.Digit = 0;
            this.tb10.Location = new System.Drawing.Point(49, 57);
            this.tb10.Name = "tb10";
            this.tb10.Size = new System.Drawing.Size(27, 20);
            this.tb10.TabIndex = 3;
            this.tb10.Text = "0";
            this.tb10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb10.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // tb0
            // 
            this.tb0.Digit = 0;
            this.tb0.Location = new System.Drawing.Point(655, 57);
            this.tb0.Name = "tb0";
            this.tb0.Size = new System.Drawing.Size(27, 20);
            this.tb0.TabIndex = 23;
            this.tb0.Text = "0";
            this.tb0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb0.TextChanged += new System.EventHandler(this.Dtb_TextChanged);
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorLabel.Location = new System.Drawing.Point(139, 12);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(39, 13);
            this.errorLabel.TabIndex = 25;
            this.errorLabel.Text = "Fehler!";
            this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorLabel.Visible = false;
            // 
            // R203_ShotValueCount_Last10Shots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.tb0);
            this.Controls.Add(this.tb1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tb2);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tb3);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tb4);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tb5);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tb6);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tb7);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tb8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tb9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tb10);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblDescription);
            this.Name = "R203_ShotValueCount_Last10Shots";
            this.Size = new System.Drawing.Size(698, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb1;
        private System.Windows.Forms.Label label12;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb2;
        private System.Windows.Forms.Label label13;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb3;
        private System.Windows.Forms.Label label14;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb4;
        private System.Windows.Forms.Label label15;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb5;
        private System.Windows.Forms.Label label16;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb6;
        private System.Windows.Forms.Label label11;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb7;
        private System.Windows.Forms.Label label10;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb8;
        private System.Windows.Forms.Label label9;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb9;
        private System.Windows.Forms.Label label8;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label17;
        private de.allalia.Libraries.Components.Textbox.DigitTextBox tb0;
        private System.Windows.Forms.Label errorLabel;
    }
}
