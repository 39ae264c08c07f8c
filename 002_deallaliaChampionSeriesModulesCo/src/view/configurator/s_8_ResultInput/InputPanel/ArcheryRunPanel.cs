/*
 * Edits archery results for one target of a contest run, with up to six lanes A–F per target. Each
 * lane shows a starter's two per-run totals and two per-run counts for two scoring levels. Init
 * loads the run's start plan into a DataTable once, takes the target range from the leading digits
 * of each "Stand" value and sets up the navigation controls. After that, every change of the
 * target number goes through Target_ValueChanged to LoadCurrentTarget, which first saves the
 * displayed target with DoSave and refuses to switch if a result exceeds the discipline maximum.
 * Edits in the per-run boxes are summed at once into the read-only total columns.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Database;
using de.allalia.Libraries.IO.err;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DBObjects = de.allalia.ChampionSeries.Modules.Configurator.db.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel
{
    public partial class ArcheryRunPanel : UserControl
    {
        /// <summary>
        /// Set while code changes the target number, so ScrollBar_Scroll does not write back into
        /// nupControl.
        /// </summary>
        private bool scrolling_locked;
        /// <summary>
        /// True while LoadCurrentTarget fills the boxes; TextBoxSum_TextChanged then does nothing,
        /// so loaded totals are not recomputed and the target is not marked as edited.
        /// </summary>
        private bool loading;
        /// <summary>
        /// False after any edit and after every load, so the next navigation always runs DoSave;
        /// only DoSave sets it true, after storing all lanes without range errors.
        /// </summary>
        private bool currentTargetSaved;
        /// <summary>
        /// Last target number that loaded successfully; Target_ValueChanged puts nupControl back to
        /// it when saving the previous target fails.
        /// </summary>
        private decimal currentTargetNumber;
        /// <summary>
        /// Per lane letter, the twelve boxes in this fixed order: target, start number, name,
        /// total, total Wk1, total Wk2, run 1 total, run 1 Wk1, run 1 Wk2, run 2 total, run 2 Wk1,
        /// run 2 Wk2. Every deconstruction relies on this order.
        /// </summary>
        private Dictionary<char, (TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox)> TextBoxMap { get; }
        /// <summary>
        /// Start plan of the current run, read through the columns "Stand", "StartNr", "Name",
        /// "result" and "series"; DoSave updates "result" and "series" in place.
        /// </summary>
        private DataTable StartplanTable { get; set; }
        private Contest Contest { get; set; }

        /// <summary>
        /// First result criterion of the discipline. It is null when there is none or when it is
        /// the Series or Brunswickscheibe type, and null leaves the Wk captions empty and skips
        /// reading and writing extended results.
        /// </summary>
        private ResultCriteria ResultCriteria { get; set; }

        public ArcheryRunPanel()
        {
            InitializeComponent();

            // Built after InitializeComponent because the tuples capture the control instances,
            // which are still null before it runs.
            TextBoxMap = new Dictionary<char, (TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox, TextBox)>
            {
                { 'A', (tbATarget, tbASid, tbAName, tbATotal, tbAWk1, tbAWk2, tbAD1Total, tbAD1Wk1, tbAD1Wk2, tbAD2Total, tbAD2Wk1, tbAD2Wk2) },
                { 'B', (tbBTarget, tbBSid, tbBName, tbBTotal, tbBWk1, tbBWk2, tbBD1Total, tbBD1Wk1, tbBD1Wk2, tbBD2Total, tbBD2Wk1, tbBD2Wk2) },
                { 'C', (tbCTarget, tbCSid, tbCName, tbCTotal, tbCWk1, tbCWk2, tbCD1Total, tbCD1Wk1, tbCD1Wk2, tbCD2Total, tbCD2Wk1, tbCD2Wk2) },
                { 'D', (tbDTarget, tbDSid, tbDName, tbDTotal, tbDWk1, tbDWk2, tbDD1Total, tbDD1Wk1, tbDD1Wk2, tbDD2Total, tbDD2Wk1, tbDD2Wk2) },
                { 'E', (tbETarget, tbESid, tbEName, tbETotal, tbEWk1, tbEWk2, tbED1Total, tbED1Wk1, tbED1Wk2, tbED2Total, tbED2Wk1, tbED2Wk2) },
                { 'F', (tbFTarget, tbFSid, tbFName, tbFTotal, tbFWk1, tbFWk2, tbFD1Total, tbFD1Wk1, tbFD1Wk2, tbFD2Total, tbFD2Wk1, tbFD2Wk2) }
            };
        }

        internal void Init(Contest contest, int runNumber)
        {
            // Disposes the table from an earlier Init before loading the new run's plan.
            StartplanTable?.Clear();
            StartplanTable?.Dispose();
            StartplanTable = DB_Start_Plan.GetStartPlanForRun(contest.CON_ID, runNumber, false);
            Contest = contest;
            List<ResultCriteria> criterias = DB_Disciplines.GetDisciplineResultCriterias(contest.Discipline.DIS_ID, true);
            ResultCriteria = criterias.FirstOrDefault();
            if (ResultCriteria?.Id == (int)ResultCriteria.CriteriaType.Series || ResultCriteria?.Id == (int)ResultCriteria.CriteriaType.Brunswickscheibe)
            {
                ResultCriteria = null;
            }

            // calc min and max num
            SortedSet<int> targetSet = new SortedSet<int>();
            // Only the leading digits of "Stand" identify a target, so "12A" and "12C" both count
            // as target 12; stands without leading digits are ignored.
            foreach (DataRow row in StartplanTable.Rows)
            {
                string stand = row["Stand"].ToString();
                if (!string.IsNullOrEmpty(stand))
                {
                    Match match = Regex.Match(stand, @"^\d+");
                    if (match.Success)
                    {
                        targetSet.Add(int.Parse(match.Value));
                    }
                }
            }
            // Needs at least one row with a numeric stand prefix; on an empty set, Min and Max
            // throw InvalidOperationException.
            int min = targetSet.Min();
            int max = targetSet.Max();

            scrolling_locked = true;
            // Assigning the value nupControl already holds raises no ValueChanged. In that case
            // the load is started explicitly below; otherwise the change of Value reaches
            // Target_ValueChanged, which loads.
            bool initialLoad = nupControl.Value == min;

            // scroll and scrollbar
            sbScrollTargets.Minimum = min;
            sbScrollTargets.Maximum = max;
            sbScrollTargets.Value = min;
            sbScrollTargets.Visible = false;

            // Minimum and Maximum are set before Value because NumericUpDown rejects a Value
            // outside its range.
            nupControl.Minimum = min;
            nupControl.Maximum = max;
            nupControl.Value = min;

            if (initialLoad)
            {
                LoadCurrentTarget();
            }

            // get name for step 1 and step 2 resultcriteria
            string resultStep1 = string.Empty;
            string resultStep2 = string.Empty;
            if (ResultCriteria is not null)
            {
                // Maps the criterion to the captions of the two counted scoring levels, e.g.
                // AirboRound1110 gives "10er" and "9er". Other types leave both captions empty.
                switch ((ResultCriteria.CriteriaType)ResultCriteria.Id)
                {
                    case ResultCriteria.CriteriaType.AirboRound1110:
                        resultStep1 = "10er";
                        resultStep2 = "9er";
                        break;
                    case ResultCriteria.CriteriaType.Airbo101:
                    case ResultCriteria.CriteriaType.Bogen121:
                        resultStep1 = "10er";
                        resultStep2 = "X";
                        break;
                    case ResultCriteria.CriteriaType.Series66:
                        resultStep1 = "6er";
                        resultStep2 = "5er";
                        break;
                    case ResultCriteria.CriteriaType.SerieRound21110:
                        resultStep1 = "11er";
                        resultStep2 = "10er";
                        break;
                }
            }
            lTotalWk1.Text = resultStep1;
            lTotalWk2.Text = resultStep2;
            lD1Wk1.Text = resultStep1;
            lD1Wk2.Text = resultStep2;
            lD2Wk1.Text = resultStep1;
            lD2Wk2.Text = resultStep2;

            scrolling_locked = false;
        }

        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // 	LoadCurrentTarget() is executed by the event handler
            if (!scrolling_locked)
            {
                nupControl.Value = sbScrollTargets.Value;
            }
        }

        /// <summary>
        /// Moves nupControl to the first, last, next or previous target. Each change raises
        /// ValueChanged and so a save followed by a load, and Target_ValueChanged reverts the value
        /// if the save fails.
        /// </summary>
        private void NavButton_Click(object sender, EventArgs e)
        {
            scrolling_locked = true;
            if (sender is Button button)
            {
                if (button == btNavFirst)
                {
                    nupControl.Value = nupControl.Minimum;
                }
                else if (button == btNavLast)
                {
                    nupControl.Value = nupControl.Maximum;
                }
                else if (button == btNavNext)
                {
                    // The bounds checks keep Next and Prev without effect at the ends, because
                    // NumericUpDown throws on a Value outside Minimum..Maximum.
                    if (nupControl.Value < nupControl.Maximum)
                    {
                        nupControl.Value += 1;
                    }
                }
                else if (button == btNavPrev)
                {
                    if (nupControl.Value > nupControl.Minimum)
                    {
                        nupControl.Value -= 1;
                    }
                }
            }
            scrolling_locked = false;
        }

        private void Target_ValueChanged(object sender, EventArgs e)
        {
            // The revert runs with the handler detached, so restoring the old number does not
            // start another save and load.
            if (!LoadCurrentTarget())
            {
                nupControl.ValueChanged -= Target_ValueChanged;
                nupControl.Value = currentTargetNumber;
                nupControl.ValueChanged += Target_ValueChanged;
            }
            else
            {
                currentTargetNumber = nupControl.Value;
            }
        }

        /// <summary>
        /// Shared by the spinner and all per-run boxes. Enter moves focus forward in tab order,
        /// wrapping at the end, and F9 and F10 act as the previous and next buttons;
        /// SuppressKeyPress keeps the key from reaching the box.
        /// </summary>
        private void TextBoxSelection_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextControl((Control)sender, true, true, true, true);
            }
            else if (e.KeyCode == Keys.F9)
            {
                btNavPrev.PerformClick();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.F10)
            {
                btNavNext.PerformClick();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Wired only to the per-run boxes. It finds the lane that owns the changed box and
        /// recomputes the one total column that box feeds, e.g. run 1 total 87 and run 2 total 91
        /// give a lane total of 178.
        /// </summary>
        private void TextBoxSum_TextChanged(object sender, EventArgs e)
        {
            if (!loading && sender is TextBox tb)
            {
                currentTargetSaved = false;
                foreach ((TextBox _, TextBox _, TextBox _, TextBox tbTotal, TextBox tbWk1, TextBox tbWk2, TextBox tbD1Total, TextBox tbD1Wk1, TextBox tbD1Wk2, TextBox tbD2Total, TextBox tbD2Wk1, TextBox tbD2Wk2) in TextBoxMap.Values)
                {
                    if (tb == tbD1Total || tb == tbD2Total)
                    {
                        CalcSum(tbD1Total, tbD2Total, tbTotal);
                        break;
                    }
                    else if (tb == tbD1Wk1 || tb == tbD2Wk1)
                    {
                        CalcSum(tbD1Wk1, tbD2Wk1, tbWk1);
                        break;
                    }
                    else if (tb == tbD1Wk2 || tb == tbD2Wk2)
                    {
                        CalcSum(tbD1Wk2, tbD2Wk2, tbWk2);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the current target (<see cref="nupControl"/>)
        /// </summary>
        /// <returns>False if validation of current target fails</returns>
        private bool LoadCurrentTarget()
        {
            // first save current target (after saved, all textbox will be cleared).
            if (!currentTargetSaved)
            {
                if (DoSave() != null)
                {
                    // DoSave returns null if the remaining target could be saved
                    return false;
                }
            }

            // clear
            foreach (char c in new[] { 'A', 'B', 'C', 'D', 'E', 'F' })
            {
                // Runs before loading is set, so the edit handler still reacts to the emptied
                // boxes; ClearRow's order takes care of that.
                ClearRow(c);
            }

            loading = true;
            scrolling_locked = loading;
            int target = (int)nupControl.Value;
            foreach (DataRow row in StartplanTable.Rows)
            {
                string stand = row["Stand"].ToString();
                if (!string.IsNullOrEmpty(stand))
                {
                    Match match = Regex.Match(stand, @"^\d+");
                    if (match.Success && int.Parse(match.Value) == target)
                    {
                        // The lane is the last character of the stand, so "12C" fills lane C; a
                        // stand ending in any character other than A–F is shown in no lane.
                        char standChar = stand[stand.Length - 1];
                        if (TextBoxMap.TryGetValue(standChar, out (TextBox tbTarget, TextBox tbSid, TextBox tbName, TextBox tbTotal, TextBox tbWk1, TextBox tbWk2, TextBox tbD1Total, TextBox tbD1Wk1, TextBox tbD1Wk2, TextBox tbD2Total, TextBox tbD2Wk1, TextBox tbD2Wk2) tb))
                        {
                            int sid = DBObjects.GetInt(row["StartNr"]);
                            tb.tbTarget.Text = stand;
                            // A start number of zero or less leaves the box empty, which marks the
                            // lane as having no starter for the enable step and for DoSave.
                            tb.tbSid.Text = sid > 0 ? sid.ToString() : "";
                            tb.tbName.Text = row["Name"].ToString();
                            // The stored total is shown as it is, not recomputed, because loading
                            // silences the summing handler.
                            tb.tbTotal.Text = row["result"].ToString();
                            string series = DBObjects.GetString(row["series"]);
                            if (!string.IsNullOrEmpty(series?.Trim()))
                            {
                                // "series" holds the two run totals joined by "$", e.g. "87$91"
                                // puts 87 into run 1 and 91 into run 2.
                                string[] split = series.Split('$');
                                if (split.Length >= 1)
                                {
                                    tb.tbD1Total.Text = split[0];
                                }
                                if (split.Length >= 2)
                                {
                                    tb.tbD2Total.Text = split[1];
                                }
                            }
                            if (ResultCriteria is not null)
                            {
                                string resultExtended = DB_Starter.GetExtendedResult(sid, ResultCriteria.Id);
                                if (!string.IsNullOrEmpty(resultExtended?.Trim()))
                                {
                                    int resWk1 = 0;
                                    int resWk2 = 0;
                                    // Extended results hold both runs separated by "&", each as
                                    // Wk1$Wk2. For example, "3$5&4$2" shows 3 and 5 for run 1, 4
                                    // and 2 for run 2, and totals of 7 and 7.
                                    string[] runArr = resultExtended.Split('&');
                                    if (runArr.Length >= 1)
                                    {
                                        string[] run1Wks = runArr[0].Split('$');
                                        SetWkValuesForRun(run1Wks, ref resWk1, ref resWk2, tb.tbD1Wk1, tb.tbD1Wk2);
                                    }
                                    if (runArr.Length >= 2)
                                    {
                                        string[] run2Wks = runArr[1].Split('$');
                                        SetWkValuesForRun(run2Wks, ref resWk1, ref resWk2, tb.tbD2Wk1, tb.tbD2Wk2);
                                    }
                                    tb.tbWk1.Text = resWk1.ToString();
                                    tb.tbWk2.Text = resWk2.ToString();
                                }
                            }
                        }
                    }
                }
            }

            // enable/disable series inputs
            foreach (char c in new[] { 'A', 'B', 'C', 'D', 'E', 'F' })
            {
                (TextBox tbTarget, TextBox tbSid, TextBox tbName, TextBox tbTotal, TextBox tbWk1, TextBox tbWk2, TextBox tbD1Total, TextBox tbD1Wk1, TextBox tbD1Wk2, TextBox tbD2Total, TextBox tbD2Wk1, TextBox tbD2Wk2) tb = TextBoxMap[c];
                // A lane with an empty start number gets enable true, which EnableInput turns into
                // read-only with no tab stop; lanes with a starter stay editable.
                bool enable = string.IsNullOrEmpty(tb.tbSid.Text);
                EnableInput(tb.tbD1Total, enable);
                EnableInput(tb.tbD1Wk1, enable);
                EnableInput(tb.tbD1Wk2, enable);
                EnableInput(tb.tbD2Total, enable);
                EnableInput(tb.tbD2Wk1, enable);
                EnableInput(tb.tbD2Wk2, enable);
            }

            // Keeps the hidden scrollbar in step with the spinner; setting Value in code raises no
            // Scroll event.
            sbScrollTargets.Value = (int)nupControl.Value;
            loading = false;
            scrolling_locked = loading;
            // Marks the loaded target as unsaved, so it is saved again before the next switch even
            // if nothing was edited.
            currentTargetSaved = false;
            return true;
        }

        /// <summary>
        /// Empty or non-numeric text counts as 0, e.g. "87" and "" give "87".
        /// </summary>
        private void CalcSum(TextBox tb1, TextBox tb2, TextBox tbSum)
        {
            int num1 = int.TryParse(tb1.Text, out int t) ? t : 0;
            int num2 = int.TryParse(tb2.Text, out t) ? t : 0;
            int sum = num1 + num2;
            tbSum.Text = sum.ToString();
        }

        /// <summary>
        /// Writes one run's two counts into its boxes and adds them to the totals passed by ref, so
        /// calling it for both runs yields the lane sums. Missing parts leave the boxes and sums
        /// untouched, and unparsable parts count as 0.
        /// </summary>
        private void SetWkValuesForRun(string[] runWks, ref int sumWk1, ref int sumWk2, TextBox tbWk1, TextBox tbWk2)
        {
            if (runWks.Length >= 1)
            {
                int wk1val = int.TryParse(runWks[0], out int t) ? t : 0;
                sumWk1 += wk1val;
                tbWk1.Text = wk1val.ToString();
            }
            if (runWks.Length >= 2)
            {
                int wk2val = int.TryParse(runWks[1], out int t) ? t : 0;
                sumWk2 += wk2val;
                tbWk2.Text = wk2val.ToString();
            }
        }

        /// <summary>
        /// enable true makes the box read-only and drops it from the tab order; false does the
        /// opposite.
        /// </summary>
        private void EnableInput(TextBox tb, bool enable)
        {
            tb.ReadOnly = enable;
            tb.TabStop = !enable;
        }

        /// <summary>
        /// Letters not in the map are ignored. The per-run boxes are emptied before the total
        /// columns, so the sums that TextBoxSum_TextChanged writes during clearing are then emptied
        /// too.
        /// </summary>
        private void ClearRow(char row)
        {
            if (TextBoxMap.TryGetValue(row, out (TextBox tbTarget, TextBox tbSid, TextBox tbName, TextBox tbTotal, TextBox tbWk1, TextBox tbWk2, TextBox tbD1Total, TextBox tbD1Wk1, TextBox tbD1Wk2, TextBox tbD2Total, TextBox tbD2Wk1, TextBox tbD2Wk2) tb))
            {
                tb.tbTarget.Text = "";
                tb.tbSid.Text = "";
                tb.tbName.Text = "";
                tb.tbD1Total.Text = "";
                tb.tbD1Wk1.Text = "";
                tb.tbD1Wk2.Text = "";
                tb.tbD2Total.Text = "";
                tb.tbD2Wk1.Text = "";
                tb.tbD2Wk2.Text = "";
                tb.tbTotal.Text = "";
                tb.tbWk1.Text = "";
                tb.tbWk2.Text = "";
            }
        }

        /// <summary>
        /// Saves every lane with a positive start number and skips the others. It returns null on
        /// success, and also when Init has not set a contest yet.
        /// </summary>
        public ErrorObject DoSave()
        {
            if (Contest is null)
            {
                return null;
            }
            List<string> outOfRange = new List<string>();
            foreach (char c in new[] { 'A', 'B', 'C', 'D', 'E', 'F' })
            {
                // sid
                (TextBox tbTarget, TextBox tbSid, TextBox tbName, TextBox tbTotal, TextBox tbWk1, TextBox tbWk2, TextBox tbD1Total, TextBox tbD1Wk1, TextBox tbD1Wk2, TextBox tbD2Total, TextBox tbD2Wk1, TextBox tbD2Wk2) tb = TextBoxMap[c];
                if (int.TryParse(tb.tbSid.Text, out int sid) && sid > 0)
                {
                    // series total result
                    if (!int.TryParse(tb.tbTotal.Text, out int result))
                    {
                        result = 0;
                    }
                    // The maximum is the shot count (half or full schedule) times the shot value.
                    // With 30 shots worth 10 each, a result of 305 exceeds 300 and is not saved; a
                    // maximum of 0 or less turns the check off.
                    double resultMax = (ContestControl.IsHalfSchedule(Contest) ? Contest.Discipline.HPShots : Contest.Discipline.VPShots) * ValuationType.GetShotValue((ValuationTypes)Contest.Discipline.ValuationType);
                    if (resultMax > 0 && result > resultMax)
                    {
                        // Only the offending lane is skipped; the other lanes of the same target
                        // are still written.
                        string errorText = string.Format("Ergebnis für Starter {0} ist mit {1:F2} höher als das mögliche Maximalergebnis ({2:F2})", tb.tbSid.Text, result, resultMax);
                        outOfRange.Add(errorText);
                    }
                    else
                    {
                        // series values
                        string series = tb.tbD1Total.Text + "$" + tb.tbD2Total.Text;

                        // series_extended
                        string resultExtended = tb.tbD1Wk1.Text + "$" + tb.tbD1Wk2.Text + "&" + tb.tbD2Wk1.Text + "$" + tb.tbD2Wk2.Text;

                        // The extended counts are stored as run1Wk1$run1Wk2&run2Wk1$run2Wk2. They
                        // are skipped when all four boxes are empty, which yields "$&$".
                        DB_Starter.SetResult(sid, series, result.ToString());
                        if (ResultCriteria is not null && resultExtended != "$&$")
                        {
                            DB_Starter.SetExtendedResult(sid, ResultCriteria.Id, resultExtended);
                        }

                        // Updates the cached start-plan row, so returning to this target shows the
                        // new values without reloading the table. Extended counts are not cached
                        // and are read from the database on each load.
                        foreach (DataRow row in StartplanTable.Rows)
                        {
                            if (DBObjects.GetInt(row["StartNr"]) == sid)
                            {
                                row["result"] = result;
                                row["series"] = series;
                                break;
                            }
                        }
                    }
                }
            }
            // Any rejected result shows an alert and returns an error while currentTargetSaved
            // stays false, so LoadCurrentTarget keeps the current target on screen.
            if (outOfRange.Count > 0)
            {
                ErrorObject ret = new ErrorObject();
                ret.Source = "Ergebnis-Eingabe Bogen";
                ret.ErrorMessages = outOfRange;
                ModuleContext.Instance.MessageBoxes.ShowAlert("Die folgenden Ergebnisse wurden nicht gespeichert:\r\n" + string.Join("\r\n", outOfRange));
                return ret;
            }
            else
            {
                currentTargetSaved = true;
                return null;
            }
        }
    }
}
