/*
 * Shows one field for the best Teiler criterion and saves or loads its text per starter through
 * DB_Starter under the fixed key 910, with no check against the end result.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    public partial class R910_BestTeiler : System.Windows.Forms.UserControl, IResultCriteriaComponent
    {
        public int ID
        {
            get
            {
                return 910;
            }
        }

        public R910_BestTeiler(int iOrder)
        {
            InitializeComponent();
            this.lblHeader.Text = "Wertungskriterium " + iOrder.ToString();
            // The box starts blank, and LoadValues replaces this only when a stored value exists.
            this.tbValue.Text = "";
        }
        public void SaveValues(int sid)
        {
            // An empty box still writes an empty string, replacing any earlier stored result.
            if (this.tbValue.Text.Length > 0)
                DB_Starter.SetExtendedResult(sid, this.ID, this.tbValue.Text);
            else
                DB_Starter.SetExtendedResult(sid, this.ID, "");
        }

        public void LoadValues(int sid)
        {
            string val = DB_Starter.GetExtendedResult(sid, this.ID);
            if (val.Length > 0)
                this.tbValue.Text = val;
        }

        public bool ValidateValues(double endresult)
        {
            return true;
        }
    }
}
