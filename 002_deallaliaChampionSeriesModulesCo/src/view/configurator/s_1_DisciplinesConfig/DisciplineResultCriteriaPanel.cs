/*
 * Edits one discipline's valuation type and up to five tie-break criteria, shown as combo boxes.
 * The choices are loaded once from the database on first use. SetDiscipline or SetNewDiscipline
 * fills the selections, and SaveValues or SaveNewDiscipline replaces the stored criteria with the
 * five slots. Each slot holds a criterion id, or 0 for none, and both selection helpers fall back
 * to the first item when an id is not offered.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using StaticData = de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    /// <summary>
    /// Wertungsart und Reihenfolge der Kriterien bei Ergebnisgleichheit einer Disziplin
    /// (CS_DISCIPLINES.VALUATION_TYPE, CS_DISCIPLINE_RESULT_CRITERIA).
    /// </summary>
    public class DisciplineResultCriteriaPanel : UserControl
    {
        /// <summary>
        /// Anzahl der Kriterien, die nacheinander gelten können.
        /// </summary>
        private const int CRITERIA_SLOTS = 5;

        private readonly ComboBox cbValuationType;
        /// <summary>
        /// One box per slot in slot order; a box's index is its criterion position minus one.
        /// </summary>
        private readonly List<ComboBox> criteriaBoxes = new List<ComboBox>();
        private bool loaded;

        public DisciplineResultCriteriaPanel()
        {
            this.SuspendLayout();
            this.Controls.Add(new Label { Location = new Point(8, 11), Size = new Size(270, 20), Text = "Wertung:" });
            this.cbValuationType = new ComboBox { Name = "cbValuationType", Location = new Point(286, 8), Size = new Size(384, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description" };
            this.Controls.Add(this.cbValuationType);
            // Rows sit 30 pixels apart below the valuation row, with each label 3 pixels lower
            // than its box.
            for (int i = 0; i < CRITERIA_SLOTS; i++)
            {
                this.Controls.Add(new Label { Location = new Point(8, 43 + i * 30), Size = new Size(270, 20), Text = (i + 1) + ". Kriterium bei Gleichstand:" });
                var cb = new ComboBox { Name = "cbCriteria" + (i + 1), Location = new Point(286, 40 + i * 30), Size = new Size(384, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description" };
                this.criteriaBoxes.Add(cb);
                this.Controls.Add(cb);
            }
            this.Name = "DisciplineResultCriteriaPanel";
            this.Size = new Size(710, 244);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Füllt die Auswahllisten aus der Meisterschaftsdatenbank (einmal je Panel).
        /// </summary>
        private void LoadChoices()
        {
            // The loaded flag keeps repeated calls from adding the items a second time.
            if (this.loaded)
            {
                return;
            }
            foreach (StaticData.ValuationType vt in DB_Disciplines.GetValuationTypes())
            {
                this.cbValuationType.Items.Add(vt);
            }
            List<StaticData.ResultCriteria> criterias = DB_Disciplines.GetResultCriterias();
            foreach (ComboBox cb in this.criteriaBoxes)
            {
                // The id-0 entry comes first in every box, so selecting 0 and the fallback in
                // SelectCriteria both land on it.
                cb.Items.Add(new StaticData.ResultCriteria(0, ""));
                foreach (StaticData.ResultCriteria rc in criterias)
                {
                    cb.Items.Add(rc);
                }
            }
            this.loaded = true;
        }

        /// <summary>
        /// Zeigt Wertungsart und Kriterien der Disziplin.
        /// </summary>
        public void SetDiscipline(Discipline discipline)
        {
            this.LoadChoices();
            this.SelectValuationType(discipline.ValuationType);
            List<StaticData.ResultCriteria> stored = DB_Disciplines.GetDisciplineResultCriterias(discipline.DIS_ID, true);
            for (int i = 0; i < this.criteriaBoxes.Count; i++)
            {
                // 990 (manuelle Wertung) hängt GetDisciplineResultCriterias immer an, es ist keine Auswahl
                int id = i < stored.Count && stored[i].Id != 990 ? stored[i].Id : 0;
                // Slots beyond the stored criteria get 0; e.g. stored a, b and 990 give a, b, 0,
                // 0, 0.
                this.SelectCriteria(this.criteriaBoxes[i], id);
            }
        }

        /// <summary>
        /// Leere Vorgaben für eine neue Disziplin.
        /// </summary>
        public void SetNewDiscipline()
        {
            this.LoadChoices();
            // RINGE is preselected; if it is not in the list, the first type is chosen instead.
            this.SelectValuationType((int)StaticData.ValuationTypes.RINGE);
            foreach (ComboBox cb in this.criteriaBoxes)
            {
                this.SelectCriteria(cb, 0);
            }
        }

        public int GetValuationType()
        {
            this.LoadChoices();
            // Also returns RINGE when nothing is selected.
            return this.cbValuationType.SelectedItem is StaticData.ValuationType vt ? vt.Id : (int)StaticData.ValuationTypes.RINGE;
        }

        /// <summary>
        /// Schreibt die gewählten Kriterien der Disziplin; ein doppelt gewähltes Kriterium wird nur
        /// einmal gespeichert und als Meldung in errors genannt.
        /// </summary>
        public void SaveValues(List<string> errors, Discipline discipline)
        {
            // SaveValues does not load the choices itself; a box that was never filled has no
            // selected item and counts as 0.
            var chosen = new List<int>();
            foreach (ComboBox cb in this.criteriaBoxes)
            {
                int id = cb.SelectedItem is StaticData.ResultCriteria rc ? rc.Id : 0;
                // The first occurrence wins: slots 3, 5, 3, 0, 0 are saved as 3, 5, 0, 0, 0, with
                // one message for the third slot. Zero may repeat freely.
                if (id > 0 && chosen.Contains(id))
                {
                    errors.Add("Das Kriterium \"" + ((StaticData.ResultCriteria)cb.SelectedItem).Description + "\" ist mehrfach gewählt.");
                    id = 0;
                }
                chosen.Add(id);
            }

            // The old rows are removed first. Then all five slots are written with positions 1 to
            // 5, empty slots included as id 0.
            DB_Disciplines.ClearDisciplineResultCriterias(discipline.DIS_ID);
            for (int i = 0; i < chosen.Count; i++)
            {
                DB_Disciplines.SetDisciplineResultCriterias(new StaticData.ResultCriteria(chosen[i], i + 1), discipline.DIS_ID);
            }
        }

        /// <summary>
        /// Wie SaveValues; die neue Disziplin wird über ihren Code gefunden, da ihre Nummer erst beim
        /// Einfügen feststeht.
        /// </summary>
        public void SaveNewDiscipline(List<string> errors, Discipline discipline)
        {
            // Falls back to the passed object when no discipline with this code is found.
            Discipline stored = DisciplineControl.Get(discipline.Code) ?? discipline;
            this.SaveValues(errors, stored);
        }

        private void SelectValuationType(int id)
        {
            foreach (StaticData.ValuationType vt in this.cbValuationType.Items)
            {
                if (vt.Id == id)
                {
                    this.cbValuationType.SelectedItem = vt;
                    return;
                }
            }
            // With no match, the first type is selected, or nothing if the list is empty.
            this.cbValuationType.SelectedIndex = this.cbValuationType.Items.Count > 0 ? 0 : -1;
        }

        private void SelectCriteria(ComboBox cb, int id)
        {
            foreach (StaticData.ResultCriteria rc in cb.Items)
            {
                if (rc.Id == id)
                {
                    cb.SelectedItem = rc;
                    return;
                }
            }
            // Same fallback; in a loaded box, index 0 is the empty entry.
            cb.SelectedIndex = cb.Items.Count > 0 ? 0 : -1;
        }
    }
}
