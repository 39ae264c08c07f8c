/*
 * Provides a reusable modal check-list picker. Choose loads the given items and ticks those that
 * match the preselection according to the supplied equality function. It then shows the dialog and
 * returns the ticked items, or the preselection itself for any result other than OK. The chooser
 * subclasses only pass a title and call Choose with their items, preselection and key comparison.
 * "Alle" and "Keine" tick or untick every entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Gemeinsame Auswahlliste der Chooser-Dialoge: abhakbare Einträge, "Alle" / "Keine",
    /// "Übernehmen" / "Abbrechen".
    /// </summary>
    public class ChooserDialog : Form
    {
        private readonly CheckedListBox clbItems;
        private readonly Button btAll;
        private readonly Button btNone;
        private readonly Button btOK;
        private readonly Button btCancel;

        public ChooserDialog(string title)
        {
            // CheckOnClick lets a single click toggle an entry instead of first selecting it.
            this.clbItems = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            this.btAll = new Button { Text = "Alle", Size = new Size(70, 26), Location = new Point(6, 6) };
            this.btNone = new Button { Text = "Keine", Size = new Size(70, 26), Location = new Point(80, 6) };
            this.btOK = new Button { Text = "Übernehmen", DialogResult = DialogResult.OK, Size = new Size(96, 26), Location = new Point(160, 6) };
            this.btCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(86, 26), Location = new Point(260, 6) };
            pButtons.Controls.AddRange(new Control[] { this.btAll, this.btNone, this.btOK, this.btCancel });
            this.Controls.Add(this.clbItems);
            this.Controls.Add(pButtons);

            this.btAll.Click += (s, e) => this.SetAll(true);
            this.btNone.Click += (s, e) => this.SetAll(false);

            this.Text = title;
            this.Size = new Size(370, 480);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            // The colour is taken only when the module context and its colour control exist;
            // otherwise the form keeps its default background.
            if (ModuleContext.Instance != null && ModuleContext.Instance.ColorControl != null)
            {
                this.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            }
        }

        /// <summary> Die Liste, aus der gewählt wird. </summary>
        public CheckedListBox Items
        {
            get { return this.clbItems; }
        }

        private void SetAll(bool check)
        {
            for (int i = 0; i < this.clbItems.Items.Count; i++)
            {
                this.clbItems.SetItemChecked(i, check);
            }
        }

        /// <summary>
        /// Zeigt die Einträge (die in preselected abgehakt) und liefert die abgehakten; bei
        /// Abbruch die Vorauswahl.
        /// </summary>
        public List<T> Choose<T>(IEnumerable<T> items, IEnumerable<T> preselected, Func<T, T, bool> equals)
        {
            // A null preselection becomes an empty list, so nothing is ticked and a cancel returns
            // an empty list. Copying it into a list means it is enumerated once, even though it is
            // scanned again for every item.
            List<T> pre = preselected == null ? new List<T>() : preselected.ToList();
            this.clbItems.Items.Clear();
            foreach (T item in items)
            {
                // equals receives the preselected entry first and the listed item second. Matching
                // by key lets a preselected object tick an item that is a different instance.
                this.clbItems.Items.Add(item, pre.Any(p => equals(p, item)));
            }

            // Without an open configurator the owner stays null.
            IWin32Window owner = null;
            if (ModuleContext.Instance != null && controls.ChampionshipControl.IsOpened && controls.ChampionshipControl.Configurator != null)
            {
                owner = controls.ChampionshipControl.Configurator;
            }
            // Closing with Escape (CancelButton) or the window's close box also gives a result
            // other than OK, so it returns the preselection.
            if (this.ShowDialog(owner) != DialogResult.OK)
            {
                return pre;
            }
            // CheckedItems follows list order, not preselection order. The cast holds because only
            // T values were added above.
            return this.clbItems.CheckedItems.Cast<T>().ToList();
        }
    }
}
