using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.ChampionSeries.ChampionShot.Intro
{
    partial class EditIntro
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
            this.lText = new System.Windows.Forms.Label();
            this.l_9_forward = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_2_starterinput = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_0_common = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_3_startplan = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_4_starterplanning = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_1_teamconfig = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_5_entryfees = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_7_control = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_8_resultinput = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.pSteps = new System.Windows.Forms.Panel();
            this.lDescription = new System.Windows.Forms.Label();
            this.lTitle = new System.Windows.Forms.Label();
            this.pSteps.SuspendLayout();
            this.SuspendLayout();
            // 
            // lText
            // 
            this.lText.Location = new System.Drawing.Point(9, 11);
            this.lText.Name = "lText";
            this.lText.Size = new System.Drawing.Size(607, 33);
            this.lText.TabIndex = 0;
            this.lText.Text = "Eine Meisterschaft ist in verschiedene Schritte aufgeteilt, die hier aufgelistet" +
    " sind. Klicken Sie mit der Maus auf eine Schaltfläche um nähere Informationen z" +
    "u erhalten.";
            // 
            // l_9_forward
            // 
            this.l_9_forward.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_9_forward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_9_forward.ForeColor = System.Drawing.Color.Navy;
            this.l_9_forward.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.l_9_forward.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.l_9_forward.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_9_forward.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_free;
            this.l_9_forward.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_9_forward.Location = new System.Drawing.Point(3, 283);
            this.l_9_forward.Name = "l_9_forward";
            this.l_9_forward.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_9_forward.Size = new System.Drawing.Size(146, 34);
            this.l_9_forward.TabIndex = 49;
            this.l_9_forward.Tag = "9";
            this.l_9_forward.Text = "       Weitermeldung";
            this.l_9_forward.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_9_forward.Click += new System.EventHandler(this.Step9_forward_Click);
            // 
            // l_2_starterinput
            // 
            this.l_2_starterinput.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_2_starterinput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_2_starterinput.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_2_starterinput.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_2_starterinput.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_2_starterinput.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_img;
            this.l_2_starterinput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_2_starterinput.Location = new System.Drawing.Point(3, 73);
            this.l_2_starterinput.Name = "l_2_starterinput";
            this.l_2_starterinput.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_2_starterinput.Size = new System.Drawing.Size(146, 34);
            this.l_2_starterinput.TabIndex = 42;
            this.l_2_starterinput.Tag = "2";
            this.l_2_starterinput.Text = "       Starter-Eingabe";
            this.l_2_starterinput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_2_starterinput.Click += new System.EventHandler(this.Step2_starterinput_Click);
            // 
            // l_0_common
            // 
            this.l_0_common.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_0_common.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_0_common.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_0_common.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_0_common.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_0_common.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_closed;
            this.l_0_common.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_0_common.Location = new System.Drawing.Point(3, 3);
            this.l_0_common.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.l_0_common.Name = "l_0_common";
            this.l_0_common.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_0_common.Size = new System.Drawing.Size(146, 34);
            this.l_0_common.TabIndex = 40;
            this.l_0_common.Tag = "0";
            this.l_0_common.Text = "       Allgemein";
            this.l_0_common.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_0_common.Click += new System.EventHandler(this.Step0_common_Click);
            // 
            // l_3_startplan
            // 
            this.l_3_startplan.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_3_startplan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_3_startplan.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_3_startplan.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_3_startplan.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_3_startplan.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_doc;
            this.l_3_startplan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_3_startplan.Location = new System.Drawing.Point(3, 108);
            this.l_3_startplan.Name = "l_3_startplan";
            this.l_3_startplan.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_3_startplan.Size = new System.Drawing.Size(146, 34);
            this.l_3_startplan.TabIndex = 43;
            this.l_3_startplan.Tag = "3";
            this.l_3_startplan.Text = "       Startplan";
            this.l_3_startplan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_3_startplan.Click += new System.EventHandler(this.Step3_startplan_Click);
            // 
            // l_4_starterplanning
            // 
            this.l_4_starterplanning.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_4_starterplanning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_4_starterplanning.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_4_starterplanning.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_4_starterplanning.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_4_starterplanning.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_time;
            this.l_4_starterplanning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_4_starterplanning.Location = new System.Drawing.Point(3, 143);
            this.l_4_starterplanning.Name = "l_4_starterplanning";
            this.l_4_starterplanning.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_4_starterplanning.Size = new System.Drawing.Size(146, 34);
            this.l_4_starterplanning.TabIndex = 44;
            this.l_4_starterplanning.Tag = "4";
            this.l_4_starterplanning.Text = "       Starter-Einplanung";
            this.l_4_starterplanning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_4_starterplanning.Click += new System.EventHandler(this.Step4_starterplanning_Click);
            // 
            // l_1_teamconfig
            // 
            this.l_1_teamconfig.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_1_teamconfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_1_teamconfig.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_1_teamconfig.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_1_teamconfig.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_1_teamconfig.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_net;
            this.l_1_teamconfig.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.l_1_teamconfig.Location = new System.Drawing.Point(3, 38);
            this.l_1_teamconfig.Name = "l_1_teamconfig";
            this.l_1_teamconfig.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_1_teamconfig.Size = new System.Drawing.Size(146, 34);
            this.l_1_teamconfig.TabIndex = 41;
            this.l_1_teamconfig.Tag = "1";
            this.l_1_teamconfig.Text = "       Disziplinen und Mannschaftsregeln";
            this.l_1_teamconfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_1_teamconfig.Click += new System.EventHandler(this.Step1_teamconfig_Click);
            // 
            // l_5_entryfees
            // 
            this.l_5_entryfees.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_5_entryfees.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_5_entryfees.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_5_entryfees.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_5_entryfees.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_5_entryfees.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_coins;
            this.l_5_entryfees.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_5_entryfees.Location = new System.Drawing.Point(3, 178);
            this.l_5_entryfees.Name = "l_5_entryfees";
            this.l_5_entryfees.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_5_entryfees.Size = new System.Drawing.Size(146, 34);
            this.l_5_entryfees.TabIndex = 45;
            this.l_5_entryfees.Tag = "5";
            this.l_5_entryfees.Text = "       Startgelder";
            this.l_5_entryfees.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_5_entryfees.Click += new System.EventHandler(this.Step5_entryfees_Click);
            // 
            // l_7_control
            // 
            this.l_7_control.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_7_control.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_7_control.ForeColor = System.Drawing.Color.Navy;
            this.l_7_control.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.l_7_control.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.l_7_control.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_7_control.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_search;
            this.l_7_control.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_7_control.Location = new System.Drawing.Point(3, 213);
            this.l_7_control.Name = "l_7_control";
            this.l_7_control.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_7_control.Size = new System.Drawing.Size(146, 34);
            this.l_7_control.TabIndex = 48;
            this.l_7_control.Tag = "7";
            this.l_7_control.Text = "       Überprüfung";
            this.l_7_control.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_7_control.Click += new System.EventHandler(this.Step7_control_Click);
            // 
            // l_8_resultinput
            // 
            this.l_8_resultinput.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_8_resultinput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_8_resultinput.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_8_resultinput.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.l_8_resultinput.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_8_resultinput.Image = global::de.allalia.ChampionSeries.ChampionShot.Intro.Properties.Resources.folder_input;
            this.l_8_resultinput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_8_resultinput.Location = new System.Drawing.Point(3, 248);
            this.l_8_resultinput.Name = "l_8_resultinput";
            this.l_8_resultinput.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.l_8_resultinput.Size = new System.Drawing.Size(146, 34);
            this.l_8_resultinput.TabIndex = 47;
            this.l_8_resultinput.Tag = "8";
            this.l_8_resultinput.Text = "       Ergebnis-Eingabe";
            this.l_8_resultinput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_8_resultinput.Click += new System.EventHandler(this.Step8_resultinput_Click);
            // 
            // pSteps
            // 
            this.pSteps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pSteps.AutoScroll = true;
            this.pSteps.Controls.Add(this.l_0_common);
            this.pSteps.Controls.Add(this.l_4_starterplanning);
            this.pSteps.Controls.Add(this.l_8_resultinput);
            this.pSteps.Controls.Add(this.l_7_control);
            this.pSteps.Controls.Add(this.l_3_startplan);
            this.pSteps.Controls.Add(this.l_2_starterinput);
            this.pSteps.Controls.Add(this.l_9_forward);
            this.pSteps.Controls.Add(this.l_1_teamconfig);
            this.pSteps.Controls.Add(this.l_5_entryfees);
            this.pSteps.Location = new System.Drawing.Point(12, 47);
            this.pSteps.Name = "pSteps";
            this.pSteps.Size = new System.Drawing.Size(168, 256);
            this.pSteps.TabIndex = 51;
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Location = new System.Drawing.Point(196, 74);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(377, 228);
            this.lDescription.TabIndex = 52;
            // 
            // lTitle
            // 
            this.lTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lTitle.BackColor = System.Drawing.Color.Transparent;
            this.lTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitle.Location = new System.Drawing.Point(196, 48);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(376, 26);
            this.lTitle.TabIndex = 53;
            // 
            // EditIntro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.pSteps);
            this.Controls.Add(this.lText);
            this.Name = "EditIntro";
            this.Size = new System.Drawing.Size(586, 316);
            this.pSteps.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lText;
        private GradientLabel l_9_forward;
        private GradientLabel l_2_starterinput;
        private GradientLabel l_0_common;
        private GradientLabel l_3_startplan;
        private GradientLabel l_4_starterplanning;
        private GradientLabel l_1_teamconfig;
        private GradientLabel l_5_entryfees;
        private GradientLabel l_7_control;
        private GradientLabel l_8_resultinput;
        private System.Windows.Forms.Panel pSteps;
        private System.Windows.Forms.Label lDescription;
        private System.Windows.Forms.Label lTitle;
    }
}
