using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
    /// <summary>
    /// Dialog zur automatischen Reihenfolge der Starter eines Wettbewerbs: nach Vereins-, Regions-
    /// oder dynamischer Sortierung, nach Klasse oder nach Vorergebnis, WKP-Nr. bzw. Mannschaft.
    /// Die gewählte Sortierung läuft über die Sort*-Methoden des PlanningPanels und ist dort bis
    /// zum Speichern ungespeichert.
    /// </summary>
    public class OrderForm : Form
    {
        private readonly RadioButton rbClub;
        private readonly RadioButton rbRegion;
        private readonly RadioButton rbDynamic;
        private readonly RadioButton rbClass;
        private readonly RadioButton rbOthers;
        private readonly ComboBox cbClub;
        private readonly ComboBox cbRegion;
        private readonly ComboBox cbDynamic;
        private readonly ComboBox cbOthers;
        private readonly CheckBox cbDescending;
        private readonly Button btOk;
        private readonly Button btCancel;

        /// <summary>
        /// Das Panel, dessen Tabelle neu sortiert wird.
        /// </summary>
        public PlanningPanel PlanningPanel { get; set; }

        public OrderForm(ContestStartplan contest, SQLiteDataAdapter dataAdapter)
        {
            // Der Adapter des Wettbewerbs gehört dem PlanningPanel, das die Tabelle neu füllt.
            this.rbClub = new RadioButton { Name = "rbClub", Text = "Vereinssortierung", Location = new Point(12, 12), Size = new Size(150, 21), Checked = true };
            this.rbRegion = new RadioButton { Name = "rbRegion", Text = "Regionssortierung", Location = new Point(12, 40), Size = new Size(150, 21) };
            this.rbDynamic = new RadioButton { Name = "rbDynamic", Text = "Dynamische Sortierung", Location = new Point(12, 68), Size = new Size(150, 21) };
            this.rbClass = new RadioButton { Name = "rbClass", Text = "Klasse", Location = new Point(12, 96), Size = new Size(150, 21) };
            this.rbOthers = new RadioButton { Name = "rbOthers", Text = "Sonstige", Location = new Point(12, 124), Size = new Size(150, 21) };
            this.cbClub = NewChoice("cbClub", 12, DB_Sorting.GetSortNames(PublicConstants.DB.SORT_TYPES.CLUBS));
            this.cbRegion = NewChoice("cbRegion", 40, DB_Sorting.GetSortNames(PublicConstants.DB.SORT_TYPES.REGIONS));
            this.cbDynamic = NewChoice("cbDynamic", 68, DB_Sorting.GetSortNames(PublicConstants.DB.SORT_TYPES.DYNAMIC));
            this.cbOthers = NewChoice("cbOthers", 124, new List<string>());
            foreach (PublicConstants.DB.SORT_TYPES.OTHERS other in Enum.GetValues(typeof(PublicConstants.DB.SORT_TYPES.OTHERS)))
            {
                this.cbOthers.Items.Add(other);
            }
            this.cbOthers.SelectedIndex = 0;
            this.cbDescending = new CheckBox { Name = "cbDescending", Text = "absteigend", Location = new Point(170, 152), Size = new Size(200, 21) };
            this.btOk = new Button { Name = "btOk", Text = "&Sortieren", Location = new Point(170, 186), Size = new Size(95, 23), DialogResult = DialogResult.OK };
            this.btCancel = new Button { Name = "btCancel", Text = "Abb&rechen", Location = new Point(275, 186), Size = new Size(95, 23), DialogResult = DialogResult.Cancel };
            this.btOk.Click += this.Ok_Click;

            this.SuspendLayout();
            this.Controls.AddRange(new Control[] { this.rbClub, this.rbRegion, this.rbDynamic, this.rbClass, this.rbOthers,
                this.cbClub, this.cbRegion, this.cbDynamic, this.cbOthers, this.cbDescending, this.btOk, this.btCancel });
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(384, 221);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Starter sortieren" + (contest != null ? " - " + contest.Code : "");
            this.ResumeLayout(false);
        }

        private ComboBox NewChoice(string name, int top, List<string> items)
        {
            var cb = new ComboBox { Name = name, Location = new Point(170, top), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (string item in items)
            {
                cb.Items.Add(item);
            }
            if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
            return cb;
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            string direction = this.cbDescending.Checked ? DB_Start_Plan.DESCEND : DB_Start_Plan.ASCEND;

            if (this.rbClub.Checked && this.cbClub.SelectedItem != null)
            {
                this.PlanningPanel.SortByClubOrder((string)this.cbClub.SelectedItem);
            }
            else if (this.rbRegion.Checked && this.cbRegion.SelectedItem != null)
            {
                this.PlanningPanel.SortByRegionOrder((string)this.cbRegion.SelectedItem);
            }
            else if (this.rbDynamic.Checked && this.cbDynamic.SelectedItem != null)
            {
                this.PlanningPanel.SortByDynamicOrder((string)this.cbDynamic.SelectedItem);
            }
            else if (this.rbClass.Checked)
            {
                this.PlanningPanel.SortByClass(direction);
            }
            else if (this.rbOthers.Checked)
            {
                this.PlanningPanel.SortByOthers((PublicConstants.DB.SORT_TYPES.OTHERS)this.cbOthers.SelectedItem, direction);
            }
            else
            {
                // keine Sortierung dieser Art angelegt
                this.DialogResult = DialogResult.None;
                return;
            }
            this.Close();
        }
    }
}
