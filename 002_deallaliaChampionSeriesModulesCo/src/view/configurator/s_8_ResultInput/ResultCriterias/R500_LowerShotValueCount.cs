/*
 * Displays and persists the per-starter values for the criterion with ID 500: ten numeric boxes
 * for the counts of 10er down to 1er. The constructor sets the header from the criterion's order
 * and empties the boxes. LoadValues fills the boxes from the stored string through DB_Starter, and
 * SaveValues writes them back. Both methods share one format, ten values joined by '$' with the
 * 10er first and the 1er last, so a change to one must be mirrored in the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Components;
using de.allalia.Libraries.Components.Textbox;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium, das die niedrigste Anzahl an Einer, Zweier, Dreier usw.liefert.
    /// </summary>
    public class R500_LowerShotValueCount : UserControl, IResultCriteriaComponent
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private DigitTextBox tb1;
        private Label label12;
        private DigitTextBox tb2;
        private Label label13;
        private DigitTextBox tb3;
        private Label label14;
        private DigitTextBox tb4;
        private Label label15;
        private DigitTextBox tb5;
        private Label label16;
        private DigitTextBox tb6;
        private Label label11;
        private DigitTextBox tb7;
        private Label label10;
        private DigitTextBox tb8;
        private Label label9;
        private DigitTextBox tb9;
        private Label label8;
        private DigitTextBox tb10;
        private Label label6;
        private Label lblDescription;
        #endregion

        #region Properties
        /// <summary>
        /// Key under which this criterion's string is stored for a starter; SaveValues and
        /// LoadValues both pass it to DB_Starter together with sid.
        /// </summary>
        public int ID
        {
            get
            {
                return 500;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initialisiert das Control.
        /// </summary>
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R500_LowerShotValueCount(int iOrder)
        {
            InitializeComponent();

            // For iOrder 3 the header reads "Wertungskriterium 3".
            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            tb10.Text = "";
            tb9.Text = "";
            tb8.Text = "";
            tb7.Text = "";
            tb6.Text = "";
            tb5.Text = "";
            tb4.Text = "";
            tb3.Text = "";
            tb2.Text = "";
            tb1.Text = "";
        }
        #endregion

        #region IResultCriteriaComponent Members
        public void SaveValues(int sid)
        {
            // An empty string is stored only when every box is empty, and LoadValues treats that
            // as no data.
            if (tb10.Text.Length > 0 || tb9.Text.Length > 0 || tb8.Text.Length > 0 || tb7.Text.Length > 0 ||
                tb6.Text.Length > 0 || tb5.Text.Length > 0 || tb4.Text.Length > 0 || tb3.Text.Length > 0 || 
                tb2.Text.Length > 0 || tb1.Text.Length > 0)
            {
                // Once any other box is filled, an empty box is written as 0, so after a reload it
                // shows 0 instead of staying blank.
                string s10 = tb10.Text.Length > 0 ? tb10.Text + "$" : "0$";
                string s9 = tb9.Text.Length > 0 ? tb9.Text + "$" : "0$";
                string s8 = tb8.Text.Length > 0 ? tb8.Text + "$" : "0$";
                string s7 = tb7.Text.Length > 0 ? tb7.Text + "$" : "0$";
                string s6 = tb6.Text.Length > 0 ? tb6.Text + "$" : "0$";
                string s5 = tb5.Text.Length > 0 ? tb5.Text + "$" : "0$";
                string s4 = tb4.Text.Length > 0 ? tb4.Text + "$" : "0$";
                string s3 = tb3.Text.Length > 0 ? tb3.Text + "$" : "0$";
                string s2 = tb2.Text.Length > 0 ? tb2.Text + "$" : "0$";
                // The last field carries no '$', so there are exactly nine separators; tb10 "3"
                // and tb1 "1" with the rest empty yield "3$0$0$0$0$0$0$0$0$1".
                string s1 = tb1.Text.Length > 0 ? tb1.Text : "0";

                DB_Starter.SetExtendedResult(sid, this.ID, s10 + s9 + s8 + s7 + s6 + s5 + s4 + s3 + s2 + s1);
            }
            else
            {
                DB_Starter.SetExtendedResult(sid, this.ID, "");
            }
        }

        public void LoadValues(int sid)
        {
            string s = DB_Starter.GetExtendedResult(sid, this.ID);
            if (s.Length > 0)
            {
                string[] v = s.Split('$');
                // A string that does not split into exactly ten parts is ignored, and the boxes
                // keep their current text, as they also do when the stored string is empty.
                if (v.Length == 10)
                {
                    // Index 0 is the 10er and index 9 the 1er, matching the order SaveValues
                    // writes.
                    tb10.Text = v[0];
                    tb9.Text = v[1];
                    tb8.Text = v[2];
                    tb7.Text = v[3];
                    tb6.Text = v[4];
                    tb5.Text = v[5];
                    tb4.Text = v[6];
                    tb3.Text = v[7];
                    tb2.Text = v[8];
                    tb1.Text = v[9];
                }
            }
        }

        /// <summary>
        /// Returns true regardless of endresult, so this criterion never blocks validation.
        /// </summary>
        public bool ValidateValues(double endresult)
        {
            return true;
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tb10 sits leftmost and has the lowest TabIndex, so tabbing runs from 10er to 1er, the
        /// same order as the stored string.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.tb1 = new DigitTextBox();
            this.label12 = new Label();
            this.tb2 = new DigitTextBox();
            this.label13 = new Label();
            this.tb3 = new DigitTextBox();
            this.label14 = new Label();
            this.tb4 = new DigitTextBox();
            this.label15 = new Label();
            this.tb5 = new DigitTextBox();
            this.label16 = new Label();
            this.tb6 = new DigitTextBox();
            this.label11 = new Label();
            this.tb7 = new DigitTextBox();
            this.label10 = new Label();
            this.tb8 = new DigitTextBox();
            this.label9 = new Label();
            this.tb9 = new DigitTextBox();
            this.label8 = new Label();
            this.tb10 = new DigitTextBox();
            this.label6 = new Label();
            this.lblDescription = new Label();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(121, 13);
            this.lblHeader.TabIndex = 65;
            this.lblHeader.Text = "Wertungskriterium X";
            // 
            // tb1
            // 
            this.tb1.Digit = -1;
            this.tb1.Location = new Point(598, 57);
            this.tb1.Name = "tb1";
            this.tb1.Size = new Size(27, 20);
            this.tb1.TabIndex = 64;
            this.tb1.TextAlign = HorizontalAlignment.Right;
            this.tb1.Value = -1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(572, 60);
            this.label12.Name = "label12";
            this.label12.Size = new Size(22, 13);
            this.label12.TabIndex = 63;
            this.label12.Text = "1er";
            // 
            // tb2
            // 
            this.tb2.Digit = -1;
            this.tb2.Location = new Point(537, 57);
            this.tb2.Name = "tb2";
            this.tb2.Size = new Size(27, 20);
            this.tb2.TabIndex = 62;
            this.tb2.TextAlign = HorizontalAlignment.Right;
            this.tb2.Value = -1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(511, 60);
            this.label13.Name = "label13";
            this.label13.Size = new Size(22, 13);
            this.label13.TabIndex = 61;
            this.label13.Text = "2er";
            // 
            // tb3
            // 
            this.tb3.Digit = -1;
            this.tb3.Location = new Point(476, 57);
            this.tb3.Name = "tb3";
            this.tb3.Size = new Size(27, 20);
            this.tb3.TabIndex = 60;
            this.tb3.TextAlign = HorizontalAlignment.Right;
            this.tb3.Value = -1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(450, 60);
            this.label14.Name = "label14";
            this.label14.Size = new Size(22, 13);
            this.label14.TabIndex = 59;
            this.label14.Text = "3er";
            // 
            // tb4
            // 
            this.tb4.Digit = -1;
            this.tb4.Location = new Point(415, 57);
            this.tb4.Name = "tb4";
            this.tb4.Size = new Size(27, 20);
            this.tb4.TabIndex = 58;
            this.tb4.TextAlign = HorizontalAlignment.Right;
            this.tb4.Value = -1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(389, 60);
            this.label15.Name = "label15";
            this.label15.Size = new Size(22, 13);
            this.label15.TabIndex = 57;
            this.label15.Text = "4er";
            // 
            // tb5
            // 
            this.tb5.Digit = -1;
            this.tb5.Location = new Point(354, 57);
            this.tb5.Name = "tb5";
            this.tb5.Size = new Size(27, 20);
            this.tb5.TabIndex = 56;
            this.tb5.TextAlign = HorizontalAlignment.Right;
            this.tb5.Value = -1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(328, 60);
            this.label16.Name = "label16";
            this.label16.Size = new Size(22, 13);
            this.label16.TabIndex = 55;
            this.label16.Text = "5er";
            // 
            // tb6
            // 
            this.tb6.Digit = -1;
            this.tb6.Location = new Point(293, 57);
            this.tb6.Name = "tb6";
            this.tb6.Size = new Size(27, 20);
            this.tb6.TabIndex = 54;
            this.tb6.TextAlign = HorizontalAlignment.Right;
            this.tb6.Value = -1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(265, 60);
            this.label11.Name = "label11";
            this.label11.Size = new Size(22, 13);
            this.label11.TabIndex = 53;
            this.label11.Text = "6er";
            // 
            // tb7
            // 
            this.tb7.Digit = -1;
            this.tb7.Location = new Point(232, 57);
            this.tb7.Name = "tb7";
            this.tb7.Size = new Size(27, 20);
            this.tb7.TabIndex = 52;
            this.tb7.TextAlign = HorizontalAlignment.Right;
            this.tb7.Value = -1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(206, 60);
            this.label10.Name = "label10";
            this.label10.Size = new Size(22, 13);
            this.label10.TabIndex = 51;
            this.label10.Text = "7er";
            // 
            // tb8
            // 
            this.tb8.Digit = -1;
            this.tb8.Location = new Point(171, 57);
            this.tb8.Name = "tb8";
            this.tb8.Size = new Size(27, 20);
            this.tb8.TabIndex = 50;
            this.tb8.TextAlign = HorizontalAlignment.Right;
            this.tb8.Value = -1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(145, 60);
            this.label9.Name = "label9";
            this.label9.Size = new Size(22, 13);
            this.label9.TabIndex = 49;
            this.label9.Text = "8er";
            // 
            // tb9
            // 
            this.tb9.Digit = -1;
            this.tb9.Location = new Point(110, 57);
            this.tb9.Name = "tb9";
            this.tb9.Size = new Size(27, 20);
            this.tb9.TabIndex = 48;
            this.tb9.TextAlign = HorizontalAlignment.Right;
            this.tb9.Value = -1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(84, 60);
            this.label8.Name = "label8";
            this.label8.Size = new Size(22, 13);
            this.label8.TabIndex = 47;
            this.label8.Text = "9er";
            // 
            // tb10
            // 
            this.tb10.Digit = -1;
            this.tb10.Location = new Point(49, 57);
            this.tb10.Name = "tb10";
            this.tb10.Size = new Size(27, 20);
            this.tb10.TabIndex = 46;
            this.tb10.TextAlign = HorizontalAlignment.Right;
            this.tb10.Value = -1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(17, 60);
            this.label6.Name = "label6";
            this.label6.Size = new Size(28, 13);
            this.label6.TabIndex = 45;
            this.label6.Text = "10er";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(12, 36);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(237, 13);
            this.lblDescription.TabIndex = 44;
            this.lblDescription.Text = "Niedrigste Anzahl 1er, 2er, 3er usw. - SpO 5.31.3";
            // 
            // R500_LowerShotValueCount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.tb1);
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
            this.Name = "R500_LowerShotValueCount";
            this.Size = new Size(641, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
