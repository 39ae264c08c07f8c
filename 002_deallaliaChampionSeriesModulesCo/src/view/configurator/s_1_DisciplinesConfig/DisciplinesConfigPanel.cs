/*
 * Shows a discipline tree with a quick-search box on the left, and on the right either a group
 * panel or a class configuration panel for the chosen discipline. Preload must run first: it
 * builds the DisciplineModel and SelectionModel, fills the tree, creates both content panels and
 * preselects a node. Init may then move the tree selection to the discipline, or the contest's
 * discipline, that is selected in the configurator. Tree mouse and key events ask SelectionModel
 * which panel comes next and pass the answer to LoadPanel. DoSave writes data only while the class
 * configuration panel is current. EnableNavigation can lock navigation, and while it is locked
 * DoSave refuses to save.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    using de.allalia.ChampionSeries.Modules.Configurator.controls;
    using de.allalia.ChampionSeries.Modules.Configurator.data;
    using de.allalia.ChampionSeries.Modules.Configurator.db;
    using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
    using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
    using de.allalia.Libraries.IO.err;
    using C1.Win.C1TrueDBGrid;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
    using de.allalia.ChampionSeries.Framework.Objects.Rules;
    using static de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings.CSProperties;

    public partial class DisciplinesConfigPanel : UserControl, IPanelDescriptor, IPropertyListener
    {
        /// <summary>
        /// Read from the settings in the constructor and updated by PropertyChanged; Init does
        /// nothing while it is false.
        /// </summary>
        private bool restore_discipline = false;

        public DisciplineModel DisciplineModel { get; private set; }

        public SelectionModel SelectionModel { get; private set; }

        public ClassConfigPanel ClassConfigPanel { get; private set; }

        private GroupPanel _group_panel;

        /// <summary>
        /// Set only by EnableNavigation(false). While it is true, DoSave returns an error and saves
        /// nothing.
        /// </summary>
        private bool bDisableSaving = false;

        public DisciplinesConfigPanel()
        {
            InitializeComponent();
            this.restore_discipline = DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST,
                PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
            // Registers for CSProperties notifications; GetProperties names RESTORE_DISCIPLINE as
            // the only property this panel handles.
            CSProperties.AddListener(this);
        }

        /// <summary>
        /// Returns null when saving succeeded or there was nothing to save, and an ErrorObject
        /// otherwise; _cancel_exit is never changed here.
        /// </summary>
        public ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit)
        {
            if (this.bDisableSaving)
            {
                return new ErrorObject()
                {
                    ErrorMessages = new List<String> { "Neue Disziplin in Bearbeitung! Disziplin wurde noch nicht gespeichert!" },
                    Source = "Disziplin- und Mannschaftsregeln"
                };
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                if (this.SelectionModel.CurrentPanel == SelectionModel.NextDisplayedPanel.CLASS_CONFIG)
                {
                    // Checks and saves the class configuration first; the discipline model is
                    // saved only if this produced no errors.
                    ErrorObjectCollection error_list = this.ClassConfigPanel.SaveCheckedValues(true);
                    Cursor.Current = Cursors.Default;
                    if ((error_list != null) && (error_list.Count > 0))
                    {
                        // Flattens the messages of every error object into one ErrorObject, so two
                        // errors with one and two messages give a single result with three
                        // messages.
                        List<String> spMessage = new List<String>();
                        foreach (ErrorObject err in error_list)
                        {
                            spMessage.AddRange(err.ErrorMessages);
                        }
                        return new ErrorObject()
                        {
                            Source = "Disziplin- und Mannschaftsregeln",
                            ErrorMessages = spMessage,
                        };
                    }
                    else
                    {
                        // Leaving the configurator passes false to SaveActual, and every other exit
                        // type passes true.
                        if (PublicConstants.ExitType.CONFIGURATOR_EXIT == exit_type)
                        {
                            DisciplineModel.SaveActual(false);
                            return null;
                        }
                        else
                        {
                            DisciplineModel.SaveActual(true);
                            return null;
                        }
                    }
                }
                else
                {
                    // The group panel is showing, so there is nothing to save.
                    return null;
                }
            }
        }

        /// <summary>
        /// Empty; this panel does no work on a plan refresh.
        /// </summary>
        public void PlanRefresh()
        {
        }

        /// <summary>
        /// Acts only when restore_discipline is true. If the tree already shows a discipline, it
        /// navigates only when the configurator's selection has a different DIS_ID; otherwise it
        /// navigates unconditionally to the configurator's discipline or contest discipline.
        /// </summary>
        public void Init()
        {
            if (this.restore_discipline)
            {
                // Null when the selected node carries no Discipline, for example a group node
                // whose Tag is a DisciplineGroup.
                Discipline selected_restore = ((TreeNode)this.tvDisciplineNavigation.SelectedNode).Tag as Discipline;
                if (selected_restore != null)
                {
                    // wurde auf der Ebene der Gesamtübersicht eine Disziplin ausgewählt, so geht die Applikation auf die aktuell eingestellte Disziplin zurück
                    Discipline selected_in_plan = ChampionshipControl.Configurator.SelectedItem as Discipline;

                    if (selected_in_plan != null)
                    {
                        // Comparing IDs avoids navigating again: with DIS_ID 5 in the tree and 5
                        // in the plan, nothing happens.
                        if (selected_in_plan.DIS_ID != selected_restore.DIS_ID)
                        {
                            this.NavigateTo(selected_in_plan.Code);
                        }
                    }
                    // allerdings muß an dieser Stelle noch der Wettkampf C abgefangen werden, wenn dort eine Disziplin eingetragen ist
                    else
                    {
                        Contest selected_contest_in_plan = ChampionshipControl.Configurator.SelectedItem as Contest;
                        if (selected_contest_in_plan != null)
                        {
                            // A contest is compared through its DIS_ID, but navigation uses the
                            // code of its Discipline.
                            if (selected_contest_in_plan.DIS_ID != selected_restore.DIS_ID)
                            {
                                this.NavigateTo(selected_contest_in_plan.Discipline.Code);
                            }
                        }
                    }
                }
                else
                {
                    // No discipline is selected in the tree, so the configurator's selection is
                    // followed without comparing IDs.
                    Discipline selected_discipline = ChampionshipControl.Configurator.SelectedItem as Discipline;
                    if (selected_discipline != null)
                    {
                        this.NavigateTo(selected_discipline.Code);
                    }
                    else
                    {
                        // wurde im aktuellen Plan ein Wettkampf C gewählt, so muß die Disziplin des Wettkampfs ausgewählt werden
                        Contest selected_contest_in_plan = ChampionshipControl.Configurator.SelectedItem as Contest;
                        if (selected_contest_in_plan != null)
                        {
                            this.NavigateTo(selected_contest_in_plan.Discipline.Code);
                        }
                    }
                }
            }
        }

        public String GetHelpURL()
        {
            return "st1.csht";
        }

        public void DiszChanged(List<int> visitedWK)
        {
        }

        /// <summary>
        /// Set only at the end of Preload, once the models and panels exist; IsPreloaded reports
        /// it.
        /// </summary>
        private bool _preloaded = false;

        public bool IsPreloaded()
        {
            return _preloaded;
        }

        public void Preload()
        {
            Monitor monitor = new Monitor();
            // The step count of 4 matches the four PerformStep calls below.
            monitor.Init("Disziplin- und Mannschaftsregeln werden geladen...", 4, ModuleContext.Instance.Host.Form);
            monitor.Show();
            monitor.Refresh();

            // The change callback hands the model to ClassConfigPanel again through LoadModel.
            this.DisciplineModel = new DisciplineModel()
            {
                OnDisciplineChanged = new OnDisciplineChangedHandler(this.LoadModel)
            };

            // SelectionModel works on this panel and the tree; the next call fills the tree with
            // discipline nodes.
            this.SelectionModel = new SelectionModel(this, tvDisciplineNavigation);
            monitor.PerformStep();

            this.SelectionModel.LoadDisciplineNodes();
            monitor.PerformStep();

            this._group_panel = new GroupPanel()
            {
                DisciplineModel = this.DisciplineModel,
                Dock = DockStyle.Fill
            };

            // ClassConfigPanel shares the same SelectionModel instance as this panel.
            this.ClassConfigPanel = new ClassConfigPanel(this)
            {
                SelectionModel = this.SelectionModel,
                Dock = DockStyle.Fill
            };

            monitor.PerformStep();

            // After the initial selection, the quick-search box takes the selected node's label.
            this.SelectionModel.Preselect();

            if (((TreeView)this.tvDisciplineNavigation).SelectedNode != null)
            {
                this.tbQuicksearch.Text = ((TreeView)this.tvDisciplineNavigation).SelectedNode.Text;
            }
            monitor.PerformStep();

            this._preloaded = true;

            // The class configuration panel is shown first; the group panel enters pContent only
            // through LoadPanel.
            this.pContent.Controls.Add(this.ClassConfigPanel);

            monitor.Finish();
        }

        public void SetFocus()
        {
            this.tvDisciplineNavigation.Focus();
        }

        public void SetQuickSearchText(String txt)
        {
            this.tbQuicksearch.Text = txt;
            // Passing null arguments works because Quicksearch_KeyUp reads only the text box.
            this.Quicksearch_KeyUp(null, null);
        }

        #region Events

        private void Quicksearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key release navigates to the current text, so the tree follows what the user
            // types.
            this.NavigateTo(this.tbQuicksearch.Text);
        }

        /// <summary>
        /// Event to expand all nodes of tree view on context menu event is thrown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MenuExpandAll_Click(object sender, EventArgs e)
        {
            ((TreeView)this.tvDisciplineNavigation).ExpandAll();
        }

        /// <summary>
        /// Event to expand selected node of tree view on context menu event is thrown
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MenuExpand_Click(object sender, EventArgs e)
        {
            ((TreeView)this.tvDisciplineNavigation).SelectedNode.Expand();
        }

        /// <summary>
        /// Event to collapse selected node of tree view on context menu event is thrown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MenuCollapse_Click(object sender, EventArgs e)
        {
            ((TreeView)this.tvDisciplineNavigation).SelectedNode.Collapse();
        }

        /// <summary>
        /// Callers pass either a discipline Code (from Init) or the quick-search text.
        /// </summary>
        private void NavigateTo(String txt)
        {
            this.tvDisciplineNavigation.NavigateTo(txt);
        }

        private void DisciplineNavigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a node only updates SelectionModel; the content panel is switched on mouse
            // or key release through LoadPanel.
            this.SelectionModel.TreeViewAfterSelect();
        }

        private void DisciplineNavigation_MouseUp(object sender, MouseEventArgs e)
        {
            // SelectionModel decides from the mouse event which panel to show.
            this.LoadPanel(this.SelectionModel.TreeViewMouseUp(e));
        }

        private void DisciplineNavigation_KeyUp(object sender, KeyEventArgs e)
        {
            this.LoadPanel(this.SelectionModel.TreeViewKeyUp());
        }

        /// <summary>
        /// Loads the panel of SelectionModel.CurrentPanel.
        /// </summary>
        /// <param name="_panel">The panel.</param>
        public void LoadPanel(SelectionModel.NextDisplayedPanel _panel)
        {
            // For the root node the group panel is set to ROOT_NODE, and for a direct child of the
            // root to GROUP_NODE with that group's Id. For deeper nodes the values from the
            // previous call stay.
            if (_panel == SelectionModel.NextDisplayedPanel.GROUP_PANEL)
            {
                if (((TreeView)this.tvDisciplineNavigation).Nodes[0] == this.SelectionModel.LastNode)
                {
                    this._group_panel.NodeType = NodeType.ROOT_NODE;
                    this._group_panel.GroupId = (DisciplineGroup.GroupID)(-1);
                }
                else if (((TreeView)this.tvDisciplineNavigation).Nodes[0] == this.SelectionModel.LastNode.Parent)
                {
                    this._group_panel.NodeType = NodeType.GROUP_NODE;
                    this._group_panel.GroupId = (this.SelectionModel.LastNode.Tag as DisciplineGroup).Id;
                }

                // Clearing first keeps exactly one panel in pContent.
                this.pContent.Controls.Clear();
                this.pContent.Controls.Add(this._group_panel);
            }
            else if (_panel == SelectionModel.NextDisplayedPanel.CLASS_CONFIG)
            {
                // Any other enum value leaves the current content untouched.
                this.pContent.Controls.Clear();
                // A discipline node carries its Discipline as Tag (its text also shows the label).
                this.DisciplineModel.Load(((Discipline)this.SelectionModel.LastNode.Tag).DIS_ID);
                // The model is loaded and handed to ClassConfigPanel before the panel is added
                // back, so it appears with the new discipline's data.
                this.LoadModel();
                this.pContent.Controls.Add(this.ClassConfigPanel);
            }
        }

        private void LoadModel()
        {
            // Assigns the same shared DisciplineModel instance. This runs both from LoadPanel and
            // from the model's change callback.
            this.ClassConfigPanel.DisciplineModel = this.DisciplineModel;
        }

        /// <summary>
        /// Passing false greys out the tree and the search box and makes DoSave refuse to save;
        /// passing true undoes both.
        /// </summary>
        public void EnableNavigation(bool bEnable)
        {
            this.tvDisciplineNavigation.Enabled = bEnable;
            this.tbQuicksearch.Enabled = bEnable;
            this.tvDisciplineNavigation.BackColor = bEnable ? Color.White : Color.LightGray;
            this.tbQuicksearch.BackColor = bEnable ? Color.White : Color.LightGray;
            this.bDisableSaving = !bEnable;
        }

        #endregion Events

        #region MODULE LISTENERS

        public void PropertyChanged(Property property, object value)
        {
            if (property == Property.RESTORE_DISCIPLINE)
            {
                // Only RESTORE_DISCIPLINE is handled; value must be a boxed bool, or the cast
                // throws.
                this.restore_discipline = (bool)value;
            }
        }

        public List<Property> GetProperties()
        {
            // Names the single property that PropertyChanged acts on.
            return new List<Property>() { Property.RESTORE_DISCIPLINE };
        }

        #endregion MODULE LISTENERS
    }
}
