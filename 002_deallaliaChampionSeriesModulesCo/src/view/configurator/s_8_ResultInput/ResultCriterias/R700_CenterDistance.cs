/*
 * Provides the input row for the criterion with ID 700, a single ResultTextBox whose text is
 * stored per starter through DB_Starter. The constructor sets the header from the order, clears
 * the box and picks the description text from the current licence's association. LoadValues and
 * SaveValues move the raw text between the box and the store without parsing it, so a value typed
 * with a comma is kept exactly as typed.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Components.Textbox;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium für den Zentrumsabstand des schlechtesten Schusses vom RM
    /// </summary>
    public class R700_CenterDistance : UserControl, IResultCriteriaComponent
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Unlike the count criteria, this field is a ResultTextBox, which InitializeComponent sets
        /// up with a comma as an allowed character and Digits set to 8.
        /// </summary>
        private ResultTextBox tbValue;
        private Label lblHeader;
        private Label label6;
        private Label lblDescription;
        #endregion

        #region Properties
        public int ID
        {
            get
            {
                return 700;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initialisiert das Control.
        /// </summary>
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R700_CenterDistance(int iOrder)
        {
            InitializeComponent();

            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            tbValue.Text = "";
            // Only under a licence whose association equals "SYROVAN" is the description replaced.
            // Otherwise the text set in InitializeComponent remains.
            if (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0)
            {
                lblDescription.Text = "Zentrumsabstand schlechtester Schuss - SpO 8.4.2";
            }   
        }
        #endregion

        #region IResultCriteriaComponent Members
        public void SaveValues(int sid)
        {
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
            // When no value is stored, nothing is written to the box, so on a fresh control it
            // keeps the empty text set by the constructor.
            if (s.Length > 0)
            {
                tbValue.Text = s;
            }
        }

        /// <summary>
        /// Returns true for any endresult, so the distance is never checked against the final
        /// result.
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
            this.tbValue = new ResultTextBox();
            this.lblHeader = new Label();
            this.label6 = new Label();
            this.lblDescription = new Label();
            this.SuspendLayout();
            // 
            // tbValue
            // 
            this.tbValue.AllowedCharacters = ",";
            this.tbValue.Digits = 8;
            this.tbValue.Location = new Point(110, 56);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new Size(43, 20);
            this.tbValue.TabIndex = 56;
            this.tbValue.TextAlign = HorizontalAlignment.Right;
            this.tbValue.Text = "";
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(121, 13);
            this.lblHeader.TabIndex = 55;
            this.lblHeader.Text = "Wertungskriterium X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(15, 59);
            this.label6.Name = "label6";
            this.label6.Size = new Size(89, 13);
            this.label6.TabIndex = 54;
            this.label6.Text = "Zentrumsabstand";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(12, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(259, 13);
            this.lblDescription.TabIndex = 53;
            this.lblDescription.Text = "Zentrumsabstand schlechtester Schuss - SpO 7.0.8.1";
            // 
            // R700_CenterDistance
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblDescription);
            this.Name = "R700_CenterDistance";
            this.Size = new Size(641, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
