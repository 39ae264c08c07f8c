/*
 * Shows one text field for the center distance criterion and stores its raw text per starter
 * through DB_Starter under the fixed key 701.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    public partial class R701_CenterDistance_Last10Shots : System.Windows.Forms.UserControl, IResultCriteriaComponent
    {
        public int ID
        {
            get
            {
                return 701;
            }
        }

        public R701_CenterDistance_Last10Shots(int iOrder)
        {
            InitializeComponent();
            this.lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            this.tbValue.Text = "";
            // Under this licence flag only the rule text in the description label changes; ID and
            // storage stay the same.
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                lblDescription.Text = "Zentrumsabstand schlechtester Schuss (der letzten 10 Schüsse) - SpO 8.4.2/SpO 8.4.3";
            }
        }
        public void SaveValues(int sid)
        {
            // Both branches write, so clearing the box stores an empty string over the earlier
            // value.
            if (this.tbValue.Text.Length > 0)
                DB_Starter.SetExtendedResult(sid, this.ID, this.tbValue.Text);
            else
                DB_Starter.SetExtendedResult(sid, this.ID, "");
        }

        public void LoadValues(int sid)
        {
            string val = DB_Starter.GetExtendedResult(sid, this.ID);
            // An empty stored value leaves the box as the constructor cleared it.
            if (val.Length > 0)
                this.tbValue.Text = val;
        }

        /// <summary>
        /// Accepts every end result, so this criterion never blocks saving.
        /// </summary>
        public bool ValidateValues(double endresult)
        {
            return true;
        }
    }
}
