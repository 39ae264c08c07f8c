/*
 * Embeds a check list of the open championship's allowed contests with "Alle" and "Keine" buttons,
 * and hands back the CON_ID of each ticked contest. The list is filled in OnLoad rather than in
 * the constructor. It stays empty in the designer and when no championship is open, and
 * GetSelectedContests then returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Eingebettete Auswahl mehrerer Wettbewerbe (Exporte); liefert die CON_IDs der abgehakten.
    /// </summary>
    public class MultiContestSelection : UserControl
    {
        private readonly CheckedListBox clbContests;
        private readonly Button btAll;
        private readonly Button btNone;

        public MultiContestSelection()
        {
            this.clbContests = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            this.btAll = new Button { Text = "Alle", Size = new Size(70, 24), Location = new Point(0, 4) };
            this.btNone = new Button { Text = "Keine", Size = new Size(70, 24), Location = new Point(74, 4) };
            pButtons.Controls.Add(this.btAll);
            pButtons.Controls.Add(this.btNone);
            this.Controls.Add(this.clbContests);
            this.Controls.Add(pButtons);

            this.btAll.Click += (s, e) => this.SetAll(true);
            this.btNone.Click += (s, e) => this.SetAll(false);
        }

        /// <summary>
        /// Load fires once, when the control is first loaded. Contests added to the championship
        /// afterwards do not appear in an instance that has already loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode && ChampionshipControl.IsOpened)
            {
                this.clbContests.Items.Clear();
                foreach (Contest contest in ContestControl.GetAllowedContests())
                {
                    // Every contest starts unticked.
                    this.clbContests.Items.Add(contest, false);
                }
            }
        }

        private void SetAll(bool check)
        {
            for (int i = 0; i < this.clbContests.Items.Count; i++)
            {
                this.clbContests.SetItemChecked(i, check);
            }
        }

        public List<int> GetSelectedContests()
        {
            List<int> result = new List<int>();
            // Result order follows list order. The cast holds because only Contest objects are
            // added in OnLoad.
            foreach (Contest contest in this.clbContests.CheckedItems)
            {
                result.Add(contest.CON_ID);
            }
            return result;
        }
    }
}
