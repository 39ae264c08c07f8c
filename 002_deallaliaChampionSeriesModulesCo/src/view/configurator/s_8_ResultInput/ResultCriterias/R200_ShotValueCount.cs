using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.Textbox;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium 200: höchste Anzahl 10er, 9er, 8er usw. über alle Schüsse. Gespeichert
    /// werden elf durch '$' getrennte Anzahlen von den Zehnern bis zu den Nullern, wie sie die
    /// elektronische Übernahme (CalcResultCriterias) und der Ergebnisvergleich lesen.
    /// </summary>
    public class R200_ShotValueCount : UserControl, IResultCriteriaComponent
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private Label lblDescription;
        private Label errorLabel;
        /// <summary> Index = Ringwert: tb[10] nimmt die Anzahl der Zehner auf. </summary>
        private readonly DigitTextBox[] tb = new DigitTextBox[11];
        #endregion

        private readonly int shotCount;

        public int ID { get { return 200; } }

        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        /// <param name="shotCount">Schusszahl der Disziplin, Obergrenze der Summe aller Anzahlen</param>
        public R200_ShotValueCount(int iOrder, int shotCount)
        {
            this.shotCount = shotCount;
            InitializeComponent();
            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
        }

        public void SaveValues(int sid)
        {
            // An empty string is stored only when every box is blank; blank boxes count as "0".
            if (tb.Any(t => t.Text.Length > 0))
            {
                string sSerializedValue = string.Join("$", Enumerable.Range(0, 11).Reverse().Select(i => tb[i].Text.Length > 0 ? tb[i].Text : "0"));
                DB_Starter.SetExtendedResult(sid, ID, sSerializedValue);
            }
            else
            {
                DB_Starter.SetExtendedResult(sid, ID, "");
            }
        }

        public void LoadValues(int sid)
        {
            string sSerializedValue = DB_Starter.GetExtendedResult(sid, ID);
            if (sSerializedValue.Length > 0)
            {
                string[] arValues = sSerializedValue.Split('$');
                // Fewer than ten fields load nothing; the eleventh (zeros) is optional.
                if (arValues.Length >= 10)
                {
                    for (int i = 0; i < arValues.Length && i < 11; i++)
                    {
                        tb[10 - i].Text = arValues[i];
                    }
                }
            }
        }

        public bool ValidateValues(double endresult)
        {
            // Die Summe der Anzahlen kann die Schusszahl nicht übersteigen.
            if (shotCount > 0 && tb.Where(t => t.Value > 0).Sum(t => t.Value) > shotCount)
            {
                errorLabel.Text = "Die eingegebene Schussanzahl ist größer als " + shotCount + "!";
                this.BackColor = Color.FromArgb(255, 192, 192);
                errorLabel.Visible = true;
                return false;
            }
            errorLabel.Visible = false;
            this.BackColor = Color.White;
            return true;
        }

        private void Dtb_TextChanged(object sender, EventArgs e)
        {
            // Revalidates on each edit so the warning follows the input.
            ValidateValues(0);
        }

        #region Component Designer generated code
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
            this.lblHeader = new Label();
            this.lblDescription = new Label();
            this.errorLabel = new Label();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Wertungskriterium X";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Höchste Anzahl 10er, 9er, 8er usw. - SpO 8.4.1";
            // 
            // tb10 .. tb0 with their labels "10er" .. "0er"
            // 
            for (int i = 10; i >= 0; i--)
            {
                int x = 15 + (10 - i) * 56;
                Label label = new Label
                {
                    AutoSize = true,
                    Location = new Point(x, 59),
                    Text = i + "er"
                };
                this.tb[i] = new DigitTextBox
                {
                    Location = new Point(x + 24, 56),
                    Name = "tb" + i,
                    Size = new Size(27, 20),
                    TabIndex = 10 - i,
                    TextAlign = HorizontalAlignment.Right,
                    MaxLength = 3,
                    Text = ""
                };
                this.tb[i].TextChanged += new EventHandler(this.Dtb_TextChanged);
                this.Controls.Add(label);
                this.Controls.Add(this.tb[i]);
            }
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = Color.DarkRed;
            this.errorLabel.Location = new Point(15, 82);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Visible = false;
            // 
            // R200_ShotValueCount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.errorLabel);
            this.Name = "R200_ShotValueCount";
            this.Size = new Size(641, 102);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
