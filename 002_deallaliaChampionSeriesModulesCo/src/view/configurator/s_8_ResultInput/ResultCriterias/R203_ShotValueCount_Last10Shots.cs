using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Components.Textbox;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    public partial class R203_ShotValueCount_Last10Shots : UserControl, IResultCriteriaComponent
    {
        public int ID { get { return 203; } }

        public R203_ShotValueCount_Last10Shots(int iOrder)
        {
            this.InitializeComponent();
            lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            // Clears the designer's "0" so an untouched panel saves as empty.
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
            tb0.Text = "";
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                lblDescription.Text = "Höchste Anzahl 10er, 9er, 8er usw. (der letzten 10 Schuß) - SpO 8.4.1/SpO 8.4.3";
            }
        }

        public void SaveValues(int sid)
        {
            // An empty string is stored only when every box is blank, and LoadValues skips it.
            if (tb10.Text.Length > 0
                || tb9.Text.Length > 0
                || tb8.Text.Length > 0
                || tb7.Text.Length > 0
                || tb6.Text.Length > 0
                || tb5.Text.Length > 0
                || tb4.Text.Length > 0
                || tb3.Text.Length > 0
                || tb2.Text.Length > 0
                || tb1.Text.Length > 0
                || tb0.Text.Length > 0)
            {
                string sSerializedValue = "";
                // Order is fixed from tens down to zeros and must match LoadValues. Fields are
                // '$'-separated with no trailing separator, and blank boxes are stored as "0",
                // e.g. "9$1$0$0$0$0$0$0$0$0$0".
                sSerializedValue += tb10.Text.Length > 0 ? tb10.Text + "$" : "0$";
                sSerializedValue += tb9.Text.Length > 0 ? tb9.Text + "$" : "0$";
                sSerializedValue += tb8.Text.Length > 0 ? tb8.Text + "$" : "0$";
                sSerializedValue += tb7.Text.Length > 0 ? tb7.Text + "$" : "0$";
                sSerializedValue += tb6.Text.Length > 0 ? tb6.Text + "$" : "0$";
                sSerializedValue += tb5.Text.Length > 0 ? tb5.Text + "$" : "0$";
                sSerializedValue += tb4.Text.Length > 0 ? tb4.Text + "$" : "0$";
                sSerializedValue += tb3.Text.Length > 0 ? tb3.Text + "$" : "0$";
                sSerializedValue += tb2.Text.Length > 0 ? tb2.Text + "$" : "0$";
                sSerializedValue += tb1.Text.Length > 0 ? tb1.Text + "$" : "0$";
                sSerializedValue += tb0.Text.Length > 0 ? tb0.Text : "0";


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
                // Fewer than ten fields load nothing. With exactly ten, tb0 keeps its current
                // text.
                if (arValues.Length >= 10)
                {
                    tb10.Text = arValues[0];
                    tb9.Text = arValues[1];
                    tb8.Text = arValues[2];
                    tb7.Text = arValues[3];
                    tb6.Text = arValues[4];
                    tb5.Text = arValues[5];
                    tb4.Text = arValues[6];
                    tb3.Text = arValues[7];
                    tb2.Text = arValues[8];
                    tb1.Text = arValues[9];

                    if (arValues.Length > 10)
                    {
                        tb0.Text = arValues[10];
                    }
                }
            }
        }

        public bool ValidateValues(double eendresult)
        {
            // Finds tb0..tb10 by control name, so each box's list index equals its ring value.
            // Renaming a box breaks both checks below.
            var dtbs = Enumerable.Range(0, 11).Select(i => (DigitTextBox)this.Controls["tb" + i]).ToList();
            if (dtbs.Where(dtb => dtb.Value > 0).Sum(dtb => dtb.Value) > 10)
            {
                errorLabel.Text = "Die eingegebene Schussanzahl ist größer als 10!";
                this.BackColor = Color.FromArgb(255, 192, 192);
                errorLabel.Visible = true;
                return false;
            }
            else
            {
                // Cleared before the ring check, so the label shows only the check that fails.
                errorLabel.Visible = false;
                this.BackColor = Color.White;
            }

            // Index i holds tb{i}, so count times index gives the rings for that value; e.g. 9
            // tens and 1 nine give 90 + 9 = 99. Blank or non-numeric boxes count as 0.
            if (dtbs.Select((DigitTextBox tb, int index) => int.TryParse(tb.Text, out var val) ? val * index : 0).Sum() > 100)
            {
                errorLabel.Text = "Die eingegebene Schussanzahl ergibt ein höherea Ergebnis als 100 Ringe!";
                this.BackColor = Color.FromArgb(255, 192, 192);
                errorLabel.Visible = true;
                return false;
            }
            else
            {
                errorLabel.Visible = false;
                this.BackColor = Color.White;
            }

            return true;
        }

        private void Dtb_TextChanged(object sender, EventArgs e)
        {
            // Revalidates on each edit so the warning follows the input.
            ValidateValues(100);
        }
    }
}
