/*
 * Shows one starter's final-round row: a name label, one text box per final shot, the final sum,
 * the total and a tie button. The constructor places the shot boxes in a line to the right of the
 * name and fills them from the starter's FinalSeries. When a box loses focus, its entry is
 * checked, all boxes are summed again, both labels are updated and the values are written through
 * DB_Final.SetResults, keyed by the SID kept in lName.Tag. Enter hands the row number and box
 * index to the owning FinalPanel's NextFocus, which can call SetFocus on a row. The tie button
 * opens FinalEqualDialog only when DB_Final.GetSameResults finds more than one row with this
 * total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput
{
    public class FinalStarterRow : UserControl
    {
        private readonly int numOfShots;
        /// <summary>
        /// Shot boxes in creation order, so a list index equals the box's Tag and its FinalSeries
        /// index; SetFocus indexes into this list.
        /// </summary>
        private readonly List<TextBox> alTB = new List<TextBox>();
        private readonly FinalPanel finalPanel;
        private readonly Starter2 start;

        private System.ComponentModel.IContainer components;
        private Label lName;
        private Label lFinalResult;
        private Label lTotalResult;
        private Button btEqualPlace;

        #region properties
        public int PanelNumber{get; set;}
		#endregion

        /// <summary>
        /// number is stored as PanelNumber and sent back to FinalPanel.NextFocus to identify this
        /// row.
        /// </summary>
        public FinalStarterRow(int number, int shots, Starter2 starter, FinalPanel finalPanel)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.numOfShots = shots;
            this.PanelNumber = number;
            this.finalPanel = finalPanel;
            this.start = starter;

            // With the designer values the first box starts at 6 + 126 = 132.
            int xPos = this.lName.Location.X + this.lName.Size.Width;

            for (int i = 0; i < this.numOfShots; i++)
            {
                TextBox txtBox = new TextBox();
                txtBox.Size = new Size(35, 22);
                txtBox.Location = new Point(xPos, 5);
                txtBox.LostFocus += new EventHandler(Textbox_LostFocus);
                txtBox.KeyUp += new KeyEventHandler(Textbox_KeyUp);
                // The shot index in Tag is parsed back by Textbox_KeyUp.
                txtBox.Tag = i;
                xPos += 35;

                // If FinalSeries has fewer entries than shots, the exception is swallowed, so that
                // box stays empty and keeps its default color; with 10 shots and 8 stored values,
                // the last two are blank.
                try
                {
                    txtBox.Text = starter.FinalSeries[i].ToString();
                    txtBox.BackColor = ModuleContext.Instance.ColorControl.BackColor;
                }
                catch { }
                this.Controls.Add(txtBox);
                alTB.Add(txtBox);
            }

            // These positions override the designer's: with 10 shots, xPos = 132 + 350 = 482, so
            // the final label goes to 490, the total to 542 and the button to 594.
            xPos += 8;
            this.lFinalResult.Location = new Point(xPos, 8);
            xPos += 52;
            this.lTotalResult.Location = new Point(xPos, 8);
            xPos += 52;
            this.btEqualPlace.Location = new Point(xPos, 4);
            

            this.lName.Text = starter.Name;
            this.lName.Tag = starter.SID;

            this.lFinalResult.Text = starter.FinalResult.ToString("##0.0");
            // The total is the starter's Result plus the final result.
            this.lTotalResult.Text = (starter.Result + starter.FinalResult).ToString("##0.0");

            ToolTip ttEqualPlace = new ToolTip();
            ttEqualPlace.SetToolTip(btEqualPlace, "Platzierung bei Ergebnisgleichheit");
        }

        private void Textbox_LostFocus(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text.Length > 0)
            {
                try
                {
                    // Parsing and the "##0.0" reformat both use the current culture, so a valid
                    // entry is normalised to one decimal place.
                    decimal wrd = decimal.Parse(((TextBox)sender).Text);
                    ((TextBox)sender).Text = wrd.ToString("##0.0");
                    ((TextBox)sender).BackColor = ModuleContext.Instance.ColorControl.BackColor;
                }
                catch
                {
                    ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Warning, new object[] { "Falsches Eingabe-Format" });
                    ((TextBox)sender).Text = "";
                    ((TextBox)sender).Focus();
                    ((TextBox)sender).BackColor = Color.White;
                    // After invalid input the box is cleared and refocused, and nothing is summed
                    // or saved.
                    return;
                }
            }
            else
            {
                ((TextBox)sender).BackColor = Color.White;
            }

            // Every box adds its text plus '$', so an empty box leaves an empty slot and keeps the
            // positions; with a point separator, "10.5", "" and "9.8" give "10.5$$9.8$" and a sum
            // of 20.3.
            decimal sum = 0;
            string wrd_string = "";

            foreach (TextBox box in this.alTB)
            {
                string text = "";
                try
                {
                    if (box.Text.Length == 0)
                        wrd_string += text + "$";
                    else
                    {
                        text = box.Text.ToString();
                        sum += decimal.Parse(text);
                        wrd_string += text + "$";
                    }
                }
                catch
                {
                    // text was assigned before the parse failed, so unparsable content stays in
                    // the string but is not added to the sum.
                    wrd_string += text + "$";
                }
            }
            this.lFinalResult.Text = sum.ToString("##0.0");
            // The total is rebuilt from the starter's Result, not from the label's old text.
            lTotalResult.Text = (start.Result + sum).ToString("##0.0");

            // This saves on every focus loss, even when nothing changed. The sum goes in with a
            // decimal point, so the DOUBLE column stores it as a number.
            db.DB_Final.SetResults(int.Parse(lName.Tag.ToString()), wrd_string, sum.ToString("##0.0", System.Globalization.CultureInfo.InvariantCulture));
        }

        private void Textbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                // The shot index in Tag tells FinalPanel which column to move to.
                this.finalPanel.NextFocus(PanelNumber, int.Parse(((TextBox)sender).Tag.ToString()));
            }
        }

        public bool SetFocus(int numOfTb)
        {
            try
            {
                this.alTB[numOfTb].Focus();
                return true;
            }
            catch
            {
                // Any exception, such as an index beyond the number of boxes, becomes false, so a
                // caller can tell the box was not focused.
                return false;
            }
        }

        private void EqualPlace_Click(object sender, EventArgs e)
        {
            // Reads the total back from the label, which was written with "##0.0" in the current
            // culture and is parsed in the same culture.
            Decimal totalResult = Decimal.Parse(this.lTotalResult.Text);
            AbstractContest contest2 = start.Contest;
            using (System.Data.DataTable dt = DB_Final.GetSameResults(contest2.CON_ID, totalResult))
            {
                // One row or fewer means only this starter has the total, so an alert is shown
                // instead of the dialog.
                if (dt.Rows.Count <= 1)
                    ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurden keine Ergbnisgleichen Starter gefunden.");
                else
                {
                    FinalEqualDialog feDlg = new FinalEqualDialog(dt);
                    feDlg.ShowDialog(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lName = new System.Windows.Forms.Label();
            this.lFinalResult = new System.Windows.Forms.Label();
            this.lTotalResult = new System.Windows.Forms.Label();
            this.btEqualPlace = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lName.Location = new System.Drawing.Point(6, 6);
            this.lName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(126, 13);
            this.lName.TabIndex = 0;
            this.lName.Text = "Starter";
            this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lFinalResult
            // 
            this.lFinalResult.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lFinalResult.Location = new System.Drawing.Point(426, 4);
            this.lFinalResult.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFinalResult.Name = "lFinalResult";
            this.lFinalResult.Size = new System.Drawing.Size(41, 15);
            this.lFinalResult.TabIndex = 1;
            this.lFinalResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lTotalResult
            // 
            this.lTotalResult.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lTotalResult.Location = new System.Drawing.Point(475, 4);
            this.lTotalResult.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lTotalResult.Name = "lTotalResult";
            this.lTotalResult.Size = new System.Drawing.Size(45, 15);
            this.lTotalResult.TabIndex = 2;
            this.lTotalResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btEqualPlace
            // 
            this.btEqualPlace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEqualPlace.Image = de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_refresh;
            this.btEqualPlace.Location = new System.Drawing.Point(529, 1);
            this.btEqualPlace.Name = "btEqualPlace";
            this.btEqualPlace.Size = new System.Drawing.Size(24, 22);
            this.btEqualPlace.TabIndex = 3;
            this.btEqualPlace.UseVisualStyleBackColor = true;
            this.btEqualPlace.Click += new System.EventHandler(this.EqualPlace_Click);
            // 
            // FinalStarterRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btEqualPlace);
            this.Controls.Add(this.lTotalResult);
            this.Controls.Add(this.lFinalResult);
            this.Controls.Add(this.lName);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FinalStarterRow";
            this.Size = new System.Drawing.Size(722, 28);
            this.ResumeLayout(false);
        }
    }
}
