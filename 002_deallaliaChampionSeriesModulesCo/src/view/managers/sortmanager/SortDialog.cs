/*
 * Lets the user create, rename, delete and edit named sort orders, one sort type at a time. The
 * type box is filled from ModuleContext.Instance.IsAssosiationVersion: regions and dynamic in the
 * association version, clubs otherwise. Changing the type reloads the names from DB_Sorting, and
 * selecting a name loads its order into the SortItemPanel through the load method that matches the
 * type. New, rename and delete write to DB_Sorting at once and then reload the list. The order
 * edited in the panel is written only by Save, under the sort number of the selected name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.sortmanager
{
    /// <summary>
    /// Sortierungen verwalten: benannte Reihenfolgen der Vereine (in der Verbandsversion der
    /// Bezirke und dynamischen Elemente). Links die Namen der Sortierungen, rechts die
    /// Reihenfolge der gewählten im SortItemPanel.
    /// </summary>
    public class SortDialog : Form
    {
        private readonly ComboBox cbType;
        private readonly ListBox lbSortNames;
        private readonly SortItemPanel sortItemPanel;
        private readonly Button btNew;
        private readonly Button btRename;
        private readonly Button btRemove;
        private readonly Button btSave;
        private readonly Button btClose;

        public SortDialog()
        {
            this.cbType = new ComboBox { Name = "cbType", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            // The items offered here decide the panel methods used later: CLUBS maps to the club
            // methods, REGIONS to the region methods, and every other type, here DYNAMIC, falls
            // through to the dynamic ones.
            if (ModuleContext.Instance.IsAssosiationVersion)
            {
                this.cbType.Items.Add(PublicConstants.DB.SORT_TYPES.REGIONS);
                this.cbType.Items.Add(PublicConstants.DB.SORT_TYPES.DYNAMIC);
            }
            else
            {
                this.cbType.Items.Add(PublicConstants.DB.SORT_TYPES.CLUBS);
            }
            this.lbSortNames = new ListBox { Name = "lbSortNames", Dock = DockStyle.Fill, IntegralHeight = false };
            this.btNew = new Button { Name = "btNew", Text = "Neu...", Dock = DockStyle.Bottom };
            this.btRename = new Button { Name = "btRename", Text = "Umbenennen...", Dock = DockStyle.Bottom };
            this.btRemove = new Button { Name = "btRemove", Text = "Löschen", Dock = DockStyle.Bottom };
            Panel pLeft = new Panel { Dock = DockStyle.Left, Width = 200, Padding = new Padding(4) };
            // The Fill control is added first because WinForms docks controls in reverse order of
            // addition. The list therefore gets only the space left by the combo box at the top
            // and the three buttons stacked at the bottom, with btNew lowest.
            pLeft.Controls.Add(this.lbSortNames);
            pLeft.Controls.Add(this.cbType);
            pLeft.Controls.Add(this.btRemove);
            pLeft.Controls.Add(this.btRename);
            pLeft.Controls.Add(this.btNew);

            this.sortItemPanel = new SortItemPanel { Dock = DockStyle.Fill, DynamicMode = ModuleContext.Instance.IsAssosiationVersion };
            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            this.btSave = new Button { Name = "btSave", Text = "Speichern", Size = new Size(100, 26), Location = new Point(6, 6) };
            this.btClose = new Button { Name = "btClose", Text = "Schließen", DialogResult = DialogResult.Cancel, Size = new Size(100, 26), Location = new Point(112, 6) };
            pButtons.Controls.Add(this.btSave);
            pButtons.Controls.Add(this.btClose);

            // Same docking rule: pButtons is added last, so it is docked first and spans the full
            // width below both the left panel and the item panel.
            this.Controls.Add(this.sortItemPanel);
            this.Controls.Add(pLeft);
            this.Controls.Add(pButtons);

            this.Text = "Sortierungen";
            this.Size = new Size(760, 520);
            this.StartPosition = FormStartPosition.CenterParent;
            // Escape presses btClose, whose click handler closes the form.
            this.CancelButton = this.btClose;
            this.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // Passing null makes the reload select the first name of the new type.
            this.cbType.SelectedIndexChanged += (s, e) => this.LoadSortNames(null);
            this.lbSortNames.SelectedIndexChanged += this.SortNames_SelectedIndexChanged;
            this.btNew.Click += this.New_Click;
            this.btRename.Click += this.Rename_Click;
            this.btRemove.Click += this.Remove_Click;
            this.btSave.Click += this.Save_Click;
            this.btClose.Click += (s, e) => this.Close();

            // Setting the index raises SelectedIndexChanged, which loads the names and selects the
            // first one, which in turn loads its order into the panel. This only works because the
            // handlers are attached above.
            this.cbType.SelectedIndex = 0;
        }

        private string SortType
        {
            get { return (string)this.cbType.SelectedItem; }
        }

        /// <summary>
        /// null while no name is selected, for example when the list is empty.
        /// </summary>
        private string SortName
        {
            get { return this.lbSortNames.SelectedItem as string; }
        }

        /// <summary>
        /// Rebuilds the name list for the current type and selects a name, which raises the load of
        /// its order. If select is not in the list, or the list is empty, nothing becomes selected.
        /// </summary>
        private void LoadSortNames(string select)
        {
            this.lbSortNames.Items.Clear();
            foreach (string name in DB_Sorting.GetSortNames(this.SortType))
            {
                this.lbSortNames.Items.Add(name);
            }
            if (select != null)
            {
                this.lbSortNames.SelectedItem = select;
            }
            else if (this.lbSortNames.Items.Count > 0)
            {
                this.lbSortNames.SelectedIndex = 0;
            }
        }

        private void SortNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = this.SortName;
            // Skips the load when the selection is empty, so the panel keeps whatever it showed
            // before.
            if (name == null) return;
            switch (this.SortType)
            {
                case PublicConstants.DB.SORT_TYPES.CLUBS: this.sortItemPanel.LoadClubData(name); break;
                case PublicConstants.DB.SORT_TYPES.REGIONS: this.sortItemPanel.LoadRegionData(name); break;
                default: this.sortItemPanel.LoadDynamicData(name); break;
            }
        }

        /// <summary> Ein Sortiername muss angegeben werden und darf je Art nur einmal vorkommen. </summary>
        private bool IsNameOK(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Geben Sie einen Namen für die Sortierung an!");
                return false;
            }
            // A sort number of zero or more means the name already exists for this type; a
            // negative number means it was not found.
            if (DB_Sorting.GetSortNum(this.SortType, name) >= 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Eine Sortierung '" + name + "' gibt es bereits!");
                return false;
            }
            return true;
        }

        private void New_Click(object sender, EventArgs e)
        {
            // A null result skips everything; otherwise the name is trimmed, so "  Kreis  " is
            // checked and stored as "Kreis". A name that is empty after trimming is rejected by
            // IsNameOK.
            string name = new NameInputDialog().GetName(this, "Neue Sortierung", "")?.Trim();
            if (name == null || !this.IsNameOK(name)) return;
            DB_Sorting.SetNewSortName(this.SortType, name);
            this.LoadSortNames(name);
        }

        private void Rename_Click(object sender, EventArgs e)
        {
            string old = this.SortName;
            if (old == null) return;
            string name = new NameInputDialog().GetName(this, "Sortierung umbenennen", old)?.Trim();
            // An unchanged name returns silently, because IsNameOK would otherwise report it as
            // already existing.
            if (name == null || name == old || !this.IsNameOK(name)) return;
            DB_Sorting.SetSortName(this.SortType, old, name);
            this.LoadSortNames(name);
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            string name = this.SortName;
            if (name == null) return;
            if (ModuleContext.Instance.MessageBoxes.ShowQuestion(this, "Soll die Sortierung '" + name + "' gelöscht werden?") != DialogResult.Yes) return;
            // Deletion goes by sort number, looked up from the selected name just before.
            DB_Sorting.RemoveSortName(this.SortType, DB_Sorting.GetSortNum(this.SortType, name));
            this.LoadSortNames(null);
        }

        private void Save_Click(object sender, EventArgs e)
        {
            string name = this.SortName;
            if (name == null) return;
            // The panel's current order is written under the number of the selected name,
            // replacing what DB_Sorting held for that sort.
            int sortNum = DB_Sorting.GetSortNum(this.SortType, name);
            switch (this.SortType)
            {
                case PublicConstants.DB.SORT_TYPES.CLUBS: this.sortItemPanel.SaveClubData(sortNum); break;
                case PublicConstants.DB.SORT_TYPES.REGIONS: this.sortItemPanel.SaveRegionData(sortNum); break;
                default: this.sortItemPanel.SaveDynamicData(sortNum); break;
            }
        }
    }
}
