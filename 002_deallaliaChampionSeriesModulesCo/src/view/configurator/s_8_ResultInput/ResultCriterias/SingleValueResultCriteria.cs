/*
 * A WinForms control that shows one result criterion with a header, a description, a label and a
 * single input box, and keeps that box's text per start in the extended results under the
 * criterion ID. The constructor picks the textbox type and fills the labels. LoadValues copies a
 * stored value into the box and SaveValues writes it back. ValidateValues checks an entered count
 * against the shot limit. Subclasses only pass the ID, the texts, the decimal flag and the limit.
 */
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.Textbox;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    /// <summary>
    /// Gemeinsame Oberfläche der Wertungskriterien mit genau einem Eingabewert (Stechergebnis,
    /// Anzahl, Schusswert, Abstand): Überschrift, Beschreibung, Bezeichnung und ein Eingabefeld.
    /// Der Wert wird als Text unter der Kriteriums-ID in CS_START_RESULT_EXTENDED gespeichert.
    /// </summary>
    public abstract class SingleValueResultCriteria : UserControl, IResultCriteriaComponent
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent as a ResultTextBox (comma allowed, 8 digits) when
        /// decimals are allowed, otherwise as a DigitTextBox limited to 5 characters.
        /// </summary>
        protected TextBox tbValue;
        private Label lblHeader;
        private Label lblValue;
        protected Label lblDescription;
        private Label errorLabel;
        #endregion

        private readonly int id;
        /// <summary> Höchste erlaubte Anzahl (Schusszahl); -1 ohne Grenze. </summary>
        private readonly int maxCount;

        /// <param name="iID">Kriteriums-ID, unter der der Wert gespeichert wird</param>
        /// <param name="iOrder">Reihenfolge des Wertungskriteriums</param>
        /// <param name="description">Beschreibung mit SpO-Verweis</param>
        /// <param name="valueText">Bezeichnung des Eingabefelds</param>
        /// <param name="decimalValue">true: Dezimalwert (Komma erlaubt), sonst ganze Zahl</param>
        /// <param name="maxCount">Obergrenze einer Anzahl (z.B. die Schusszahl), -1 ohne</param>
        protected SingleValueResultCriteria(int iID, int iOrder, string description, string valueText, bool decimalValue, int maxCount)
        {
            this.id = iID;
            this.maxCount = maxCount;
            // Must run before the label texts below, because it creates the labels they are
            // written to.
            InitializeComponent(decimalValue);

            // iOrder 3 gives the header "Wertungskriterium 3".
            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            lblDescription.Text = description;
            lblValue.Text = valueText;
            tbValue.Text = "";
        }

        #region IResultCriteriaComponent Members
        public int ID
        {
            get
            {
                return id;
            }
        }

        public void SaveValues(int sid)
        {
            // Both branches write, so an empty box stores an empty string and overwrites any
            // earlier value.
            if (tbValue.Text.Length > 0)
                DB_Starter.SetExtendedResult(sid, this.ID, tbValue.Text);
            else
                DB_Starter.SetExtendedResult(sid, this.ID, "");
        }

        public void LoadValues(int sid)
        {
            string s = DB_Starter.GetExtendedResult(sid, this.ID);
            // An empty stored value leaves the box unchanged, so it keeps the empty text set in
            // the constructor.
            if (s.Length > 0)
                tbValue.Text = s;
        }

        /// <summary>
        /// endresult is not used, and only criteria with maxCount &gt;= 0 can fail. With maxCount
        /// 30, "31" fails, while "30", an empty box or text that is not a number passes.
        /// </summary>
        public bool ValidateValues(double endresult)
        {
            // Eine Anzahl kann nicht größer sein als die Schusszahl der Disziplin.
            if (maxCount >= 0 && int.TryParse(tbValue.Text, out int count) && count > maxCount)
            {
                errorLabel.Text = "Die eingegebene Anzahl ist größer als die Schussanzahl (" + maxCount + ")!";
                errorLabel.Visible = true;
                this.BackColor = Color.FromArgb(255, 192, 192);
                return false;
            }
            // Clears an earlier error display once the value is valid again.
            errorLabel.Visible = false;
            this.BackColor = Color.White;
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

        private void InitializeComponent(bool decimalValue)
        {
            if (decimalValue)
                this.tbValue = new ResultTextBox { AllowedCharacters = ",", Digits = 8 };
            else
                this.tbValue = new DigitTextBox { MaxLength = 5 };
            this.lblHeader = new Label();
            this.lblValue = new Label();
            this.lblDescription = new Label();
            this.errorLabel = new Label();
            this.SuspendLayout();
            // 
            // tbValue
            // 
            this.tbValue.Location = new Point(122, 56);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new Size(48, 20);
            this.tbValue.TabIndex = 52;
            this.tbValue.TextAlign = HorizontalAlignment.Right;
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
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new Point(15, 59);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new Size(73, 13);
            this.lblValue.TabIndex = 50;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(12, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(413, 13);
            this.lblDescription.TabIndex = 49;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = Color.DarkRed;
            this.errorLabel.Location = new Point(190, 59);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Visible = false;
            // 
            // SingleValueResultCriteria
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.errorLabel);
            this.Size = new Size(641, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
