/*
 * Shows one numeric box for the count belonging to the criterion with ID 520 and stores that count
 * per starter through DB_Starter. The constructor sets the header from the order and clears the
 * box. LoadValues copies the stored string into the box, and SaveValues writes the box text back
 * unchanged. An empty box is stored as an empty string.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Components.Textbox;
using System.Drawing;
using System.Windows.Forms;


namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium, das die Anzahl der Innensechser/Mouche verwaltet.
    /// </summary>
    public class R520_InnerSixMouche : UserControl, IResultCriteriaComponent
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private DigitTextBox tbValue;
        private Label lblHeader;
        private Label label6;
        private Label lblDescription;
        #endregion

        #region Properties
        public int ID
        {
            get
            {
                return 520;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initialisiert das Control.
        /// </summary>
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R520_InnerSixMouche(int iOrder)
        {
            InitializeComponent();

            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            tbValue.Text = "";
        }
        #endregion

        #region IResultCriteriaComponent Members
        public void SaveValues(int sid)
        {
            // No format is applied, so whatever the box holds, for example "4", becomes the stored
            // string.
            if (tbValue.Text.Length > 0)
            {
                DB_Starter.SetExtendedResult(sid, this.ID, tbValue.Text);
            }
            else
            {
                DB_Starter.SetExtendedResult(sid, this.ID, "");
            }
        }

        public void LoadValues(int sid)
        {
            string s = DB_Starter.GetExtendedResult(sid, this.ID);
            // An empty stored string leaves the box with its current text instead of clearing it.
            if (s.Length > 0)
            {
                tbValue.Text = s;
            }
        }

        /// <summary>
        /// Always true, independent of endresult, so this count never rejects an entry.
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

        private void InitializeComponent()
        {
            this.tbValue = new DigitTextBox();
            this.lblHeader = new Label();
            this.label6 = new Label();
            this.lblDescription = new Label();
            this.SuspendLayout();
            // 
            // tbValue
            // 
            this.tbValue.Digit = -1;
            this.tbValue.Location = new Point(171, 56);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new Size(41, 20);
            this.tbValue.TabIndex = 52;
            this.tbValue.TextAlign = HorizontalAlignment.Right;
            this.tbValue.Value = -1;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(121, 13);
            this.lblHeader.TabIndex = 51;
            this.lblHeader.Text = "Wertungskriterium X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(15, 59);
            this.label6.Name = "label6";
            this.label6.Size = new Size(150, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "Anzahl Innensechser/Mouche";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(12, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(219, 13);
            this.lblDescription.TabIndex = 49;
            this.lblDescription.Text = "Anzahl Innensechser/Mouchen - SpO 5.31.3";
            // 
            // R520_InnerSixMouche
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblDescription);
            this.Name = "R520_InnerSixMouche";
            this.Size = new Size(641, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
