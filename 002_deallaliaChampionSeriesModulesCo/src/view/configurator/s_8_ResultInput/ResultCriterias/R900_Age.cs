/*
 * Shows the header and a fixed description for the criterion with ID 900 and has no input control.
 * SaveValues and LoadValues are empty, so this control never reads from or writes to DB_Starter,
 * and ValidateValues always accepts. The row only shows the position given to the constructor and
 * what the criterion is.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Drawing;
using System.Windows.Forms;


namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Wertungskriterium, das das Alter des Starters/der Starterin verwaltet.
    /// </summary>
    public class R900_Age : UserControl, IResultCriteriaComponent
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private Label lblDescription;
        #endregion

        #region Properties
        /// <summary>
        /// The ID is returned in the same way as for the other criteria, even though this control
        /// stores no value under it.
        /// </summary>
        public int ID
        {
            get
            {
                return 900;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initialisiert das Control.
        /// </summary>
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        public R900_Age(int iOrder)
        {
            InitializeComponent();

            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
        }
        #endregion

        #region IResultCriteriaComponent Members
        public void SaveValues(int sid)
        {
        }

        public void LoadValues(int sid)
        {
        }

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
        /// The control is 66 pixels high instead of the 92 used by the input criteria, because it
        /// has no input row below the description.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new Label();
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
            this.lblHeader.TabIndex = 59;
            this.lblHeader.Text = "Wertungskriterium X";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(12, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(151, 13);
            this.lblDescription.TabIndex = 58;
            this.lblDescription.Text = "Alter der/des Starterin/Starters";
            // 
            // R900_Age
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblDescription);
            this.Name = "R900_Age";
            this.Size = new Size(641, 66);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
