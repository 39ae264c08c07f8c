/*
 * Lets the user enter, for one tie-break criterion, how many hits of two score ranks were shot in
 * each of two runs, and shows the per-rank totals. It saves the four counts as one string per
 * starter. The constructor picks the rank captions and rule text from the criteria type, whose
 * numeric value also serves as ID and storage key. Typing in any run box raises
 * TextBoxSum_TextChanged, which recomputes that rank column's read-only total through CalcSum.
 * SaveValues writes "run1rank1$run1rank2&run2rank1$run2rank2" via DB_Starter, and LoadValues
 * splits that form back apart with SetWkValuesForRun to fill the boxes and totals.
 */
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    public partial class R6xx_Archery_Count : System.Windows.Forms.UserControl, IResultCriteriaComponent
    {
        public int ID { get; }
        private int ShotCount { get; }

        /// <summary>
        /// iOrder only feeds the header text, while shotCount is kept in ShotCount.
        /// </summary>
        public R6xx_Archery_Count(de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria.CriteriaType criteriaType, int iOrder, int shotCount)
        {
            InitializeComponent();

            ID = (int)criteriaType;
            ShotCount = shotCount;
            lHeader.Text = $"Wertungskriterium {iOrder}";

            // These start empty, so an unlisted criteria type leaves the description and all six
            // column captions blank instead of keeping the designer texts.
            string description = string.Empty;
            string rank1Name = string.Empty;
            string rank2Name = string.Empty;

            switch (criteriaType)
            {
                case de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria.CriteriaType.GroessteAnzahlZensur10und9: // 610, 6.4.3.1.1 (Indoor)
                    description = "Größte Anzahl 10er, 9er - SpO 6.4.3.1.1 (Halle)";
                    rank1Name = "10er";
                    rank2Name = "9er";
                    break;

                case de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria.CriteriaType.GroessteAnzahlZensur10undX: // 611, 6.4.3.1.1 (Indoor compound)
                    description = "Größte Anzahl 10er, Xer - SpO 6.4.3.1.1 (Halle, Compound)";
                    rank1Name = "10er";
                    rank2Name = "X";
                    break;

                case de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria.CriteriaType.GroessteAnzahlZensur10und9_DMS: // 620, 6.5.3.1.1 (outdoor)
                    description = "Größte Anzahl 10er, Xer - SpO 6.5.3.1.1 (Im Freien)";
                    rank1Name = "10er";
                    rank2Name = "X";
                    break;

                case de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria.CriteriaType.GroessteAnzahlZensur6und5_Feldbogen: // 630, 6.6.7.6
                    description = "Größte Anzahl 6er, 5er - SpO 6.6.7.6 (Feldbogen)";
                    rank1Name = "6er";
                    rank2Name = "5er";
                    break;

                case de.allalia.ChampionSeries.Framework.Objects.StaticData.ResultCriteria.CriteriaType.GroessteAnzahlZensur10und9_3D: // 640, 6.7.8.6
                    description = "Größte Anzahl 11er, 10er - SpO 6.7.8.6 (3D)";
                    rank1Name = "11er";
                    rank2Name = "10er";
                    break;
            }

            // Each of the three column pairs (run 1, run 2, total) shows the same two rank names,
            // with the first rank on the left.
            lDescription.Text = description;
            lTitle1.Text = rank1Name;
            lTitle2.Text = rank2Name;
            lTitle3.Text = rank1Name;
            lTitle4.Text = rank2Name;
            lTitle5.Text = rank1Name;
            lTitle6.Text = rank2Name;
        }

        public void SaveValues(int sid)
        {
            // isValid becomes true as soon as any one box holds an integer; a failed parse only
            // zeroes its local variable, which is not used afterwards.
            bool isValid = false;

            if (int.TryParse(tbD1Wk1.Text, out int wk1_1)) isValid = true; else wk1_1 = 0;
            if (int.TryParse(tbD1Wk2.Text, out int wk1_2)) isValid = true; else wk1_2 = 0;
            if (int.TryParse(tbD2Wk1.Text, out int wk2_1)) isValid = true; else wk2_1 = 0;
            if (int.TryParse(tbD2Wk2.Text, out int wk2_2)) isValid = true; else wk2_2 = 0;

            // If no box parses, nothing is written, so any earlier stored value for this starter
            // and criterion is kept.
            if (isValid)
            {
                // The raw box texts are joined, not the parsed numbers, so an empty box stays an
                // empty segment: for example 3, blank, 2, 4 gives "3$&2$4".
                var outValue = $"{tbD1Wk1.Text}${tbD1Wk2.Text}&{tbD2Wk1.Text}${tbD2Wk2.Text}";

                if (outValue != "$&$")
                {
                    DB_Starter.SetExtendedResult(sid, ID, outValue);
                }
            }
        }

        public void LoadValues(int sid)
        {
            var val = DB_Starter.GetExtendedResult(sid, ID);

            // A null, empty or whitespace-only stored result leaves the boxes untouched.
            if (!string.IsNullOrEmpty(val?.Trim()))
            {
                int tmpSumWk1 = 0;
                int tmpSumWk2 = 0;
                // "3$5&2$4" splits into the runs "3$5" and "2$4"; a value without '&' fills only
                // the first run.
                var runs = val.Split('&');

                if (runs.Length >= 1)
                {
                    var rundWks = runs[0].Split('$');
                    SetWkValuesForRun(rundWks, ref tmpSumWk1, ref tmpSumWk2, tbD1Wk1, tbD1Wk2);
                }

                if (runs.Length >= 2)
                {
                    var rundWks = runs[1].Split('$');
                    SetWkValuesForRun(rundWks, ref tmpSumWk1, ref tmpSumWk2, tbD2Wk1, tbD2Wk2);
                }

                // For "3$5&2$4" the totals are 5 and 9; setting the run boxes already fired
                // CalcSum, and this sets the totals from the same parsed numbers.
                tbWk1.Text = tmpSumWk1.ToString();
                tbWk2.Text = tmpSumWk2.ToString();
            }
        }

        public bool ValidateValues(double endresult)
        {
            return true;
        }

        /// <summary>
        /// The parameters tbWk1 and tbWk2 hide the total-box fields, so here they are the run's own
        /// two boxes; the sums come in by ref, so both runs add into one pair.
        /// </summary>
        private void SetWkValuesForRun(string[] runWks, ref int sumWk1, ref int sumWk2, System.Windows.Forms.TextBox tbWk1, System.Windows.Forms.TextBox tbWk2)
        {
            if (runWks.Length >= 1)
            {
                // A segment that is not an integer parses to 0, and the box then shows "0" instead
                // of the stored text.
                _ = int.TryParse(runWks[0], out int wk1);
                sumWk1 += wk1;
                tbWk1.Text = wk1.ToString();
            }

            if (runWks.Length >= 2)
            {
                _ = int.TryParse(runWks[1], out int wk2);
                sumWk2 += wk2;
                tbWk2.Text = wk2.ToString();
            }
        }

        private void TextBoxSum_TextChanged(object sender, System.EventArgs e)
        {
            // Only the four run boxes are wired to this handler, and the column to total is chosen
            // by which box changed.
            if (sender is Syncfusion.Windows.Forms.Tools.NumericTextBox tb)
            {
                switch (tb)
                {
                    // The first-rank boxes of both runs feed tbWk1, and the second-rank boxes feed
                    // tbWk2.
                    case var _ when tb == tbD1Wk1 || tb == tbD2Wk1:
                        CalcSum(tbD1Wk1, tbD2Wk1, tbWk1);
                        break;
                    case var _ when tb == tbD1Wk2 || tb == tbD2Wk2:
                        CalcSum(tbD1Wk2, tbD2Wk2, tbWk2);
                        break;
                }
            }
        }

        private void CalcSum(System.Windows.Forms.TextBox tb1, System.Windows.Forms.TextBox tb2, System.Windows.Forms.TextBox tbSum)
        {
            // Empty or non-numeric text counts as 0, so "4" and "" give a total of "4".
            var val1_1 = int.TryParse(tb1.Text, out int wk1) ? wk1 : 0;
            var val1_2 = int.TryParse(tb2.Text, out int wk2) ? wk2 : 0;

            var result = val1_1 + val1_2;
            tbSum.Text = result.ToString();
        }
    }
}
