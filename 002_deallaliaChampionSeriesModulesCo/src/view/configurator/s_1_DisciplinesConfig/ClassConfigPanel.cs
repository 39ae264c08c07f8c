/*
 * Provides the editing panel for one discipline: its per-class single, team and half-program
 * rules, its settings and its result criteria. The panel also handles a forwarding switch and the
 * creation and deletion of self-made disciplines. Assigning DisciplineModel rebuilds the UI from
 * the model's CurrentConfig. SaveCheckedValues gathers edits from the class boxes and both
 * sub-panels, cross-checks the class rules, and only when no message arises copies CurrentConfig
 * into GlobalConfig and into the DisciplineControl copy. Navigation, reloads and tree refreshes
 * are delegated to the SelectionModel, and layout toggles are persisted through DBAccess.Settings.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Components.Gradient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using err = de.allalia.Libraries.IO.err;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    /// <summary>
    /// Works against three collaborators: the DisciplineModel holds a working CurrentConfig and a
    /// saved GlobalConfig, the SelectionModel drives the tree and navigation, and the parent
    /// DisciplinesConfigPanel has its navigation switched off while a new discipline is being
    /// created.
    /// </summary>
    public class ClassConfigPanel : UserControl
    {
        /// <summary>
        /// Number of class boxes per row in the rules grid; when the column counter reaches this
        /// value it wraps to 0 and a new row starts.
        /// </summary>
        private const int classesPerLine = 8;
        /// <summary>
        /// Horizontal gap in pixels added to each class box width when computing the x position of
        /// the next column.
        /// </summary>
        private const int classBoxSpacing = 2;

        /// <summary>
        /// Backing field for the lazily created ToolTip property; it is handed to every ClassBox,
        /// as opposed to the designer-created toolTip used for the buttons.
        /// </summary>
        private ToolTip _toolTip = null;
        private readonly DisciplinesConfigPanel parentPanel = null;
        private DisciplineModel _discipline_model = null;
        private SelectionModel _selection_model = null;
        private NodeType _node_type;
        /// <summary>
        /// Stored once so the same delegate can be detached and reattached around programmatic
        /// changes of cbForward.Checked. Delegate removal matches by target and method, so removing
        /// it also detaches the subscription made in InitializeComponent.
        /// </summary>
        private readonly EventHandler cbForwardEventHandler;
        /// <summary>
        /// Expanded state of the rules section; toggled by RuleHeader_Click and persisted under the
        /// key DisciplineRulePanelExpanded.
        /// </summary>
        private bool bRulePanelExpanded;
        private bool bResultCriteriaPanelExpanded;
        private bool bSettingsPanelExpanded;

        private IContainer components;
        private GradientLabel lHeader;
        private Panel pBorderBottom;
        private ToolTip toolTip;
        private Panel pMainContent;
        private Panel pRules;
        private CheckBox cbForward;
        private Panel pRuleHeader;
        private Label lblRuleHeader;
        private GradientDivider lRuleSetDiv;
        private Panel pSettingsHeader;
        private GradientDivider lSettingsDiv;
        private Label lblSettingsHeader;
        private GradientLabel lWarning;
        private Panel pFillTop;
        private Panel pRules_Buttons;
        private Panel pRules_Boxes;
        private Panel pRules_Forward;
        private GradientButton btLVMStd;
        private GradientButton btOpenClass;
        private GradientButton btNoClass;
        private GradientButton btReset;
        private Panel pResultCriteriaHeader;
        private GradientDivider lResultCriteriaDiv;
        private Label lblResultCriteriaHeader;
        private Panel pSettings;
        private DisciplineSettingsPanel disciplineSettingsPanel;
        private DisciplineResultCriteriaPanel disciplineResultCriteriaPanel;
        /// <summary>
        /// Docked at the bottom of pRules_Boxes; FixScrolling resizes it depending on which
        /// sections are expanded.
        /// </summary>
        private Label dummyLabel;
        private GradientButton btPreviousGroup;
        private GradientButton btPreviousDiscipline;
        private GradientButton btNextDiscipline;
        private GradientButton btNextGroup;
        private GradientButton btAbort;
        private GradientButton btSaveDiscipline;
        private MenuStrip miniToolStrip;
        private ToolStripMenuItem miDisciplineActions;
        private ToolStripMenuItem miDisciplineActionsNew;
        private ToolStripMenuItem miDisciplineActionsNewDelete;
        private Panel pFillBottom;
        private MenuStrip menuDisziAction;

        /// <summary>
        /// Gets or creates a shared tooltip instance tied to the container.
        /// </summary>
        private ToolTip ToolTip
        {
            // Creates the tooltip on first access and registers it with components, so later reads
            // return the same instance.
            get
            {
                if (this._toolTip == null)
                {
                        this._toolTip = new ToolTip(this.components);
                }

                return this._toolTip;
            }
        }

        public DisciplineModel DisciplineModel
        {
            get => _discipline_model;
            set
            {
                // The value is dereferenced right away, so a null assignment throws; every
                // assignment triggers a full LoadValues, which rebuilds all class boxes.
                _discipline_model = value;
                this.lHeader.Text = _discipline_model.Description + "  ";
                // The warning banner is shown only when the discipline already has starters.
                this.lWarning.Visible = _discipline_model.ExistStarter;
                LoadValues();
            }
        }

        public SelectionModel SelectionModel
        {
            get => _selection_model;
            set => _selection_model = value;
        }

        public NodeType NodeType
        {
            get { return _node_type; }
            set { _node_type = value; }
        }

        public ClassConfigPanel(DisciplinesConfigPanel parentPanel)
        {
            InitializeComponent();
            CreateToolTips();
            this.parentPanel = parentPanel;
            cbForwardEventHandler = new EventHandler(Forward_CheckedChanged);

            // Each flag is loaded inverted because the three header click handlers below flip it
            // back. For example, a stored true becomes false here, and the click handler then
            // shows the section, sets the minus icon and writes true again. This applies both the
            // visibility and the icon without duplicate code.
            bRulePanelExpanded = !DBAccess.Settings.GetBoolean("DisciplineRulePanelExpanded", true);
            bSettingsPanelExpanded = !DBAccess.Settings.GetBoolean("DisciplineSettingsPanelExpanded", true);
            bResultCriteriaPanelExpanded = !DBAccess.Settings.GetBoolean("DisciplineResultCriteriaPanelExpanded", true);

            // The rule header is toggled last, so its FixScrolling call is the one that runs after
            // all three flags hold their restored values.
            this.SettingsHeader_Click(null, null);
            this.ResultCriteriaHeader_Click(null, null);
            this.RuleHeader_Click(null, null);


            // The designer colors are overwritten with the module's color scheme; only the
            // properties set here follow the scheme.
            this.lHeader.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.lHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            this.lHeader.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;

            this.lWarning.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.lWarning.GradientColorTwo = ModuleContext.Instance.ColorControl.ErrorMarkup;
            this.lWarning.GradientColorActive = ModuleContext.Instance.ColorControl.ErrorMarkup;

            this.btNoClass.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btNoClass.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btOpenClass.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btOpenClass.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btLVMStd.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btLVMStd.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btReset.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btReset.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btPreviousDiscipline.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btPreviousDiscipline.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btPreviousGroup.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btPreviousGroup.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btNextDiscipline.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btNextDiscipline.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btNextGroup.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btNextGroup.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btAbort.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btAbort.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btSaveDiscipline.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btSaveDiscipline.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;

            this.lSettingsDiv.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.lSettingsDiv.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            this.lResultCriteriaDiv.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.lResultCriteriaDiv.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            this.lRuleSetDiv.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.lRuleSetDiv.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            menuDisziAction.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // Under this licence the open-class preset button is hidden, and the constructor never
            // shows it again.
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                btOpenClass.Visible = false;
            }
        }

        /// <summary>
        /// Load the data and set the UI
        /// </summary>
        private void LoadValues()
        {
            // first switch off the checkbox action so this won`t be fired
            this.cbForward.CheckedChanged -= this.cbForwardEventHandler;
            // The handler is detached first because setting cbForward.Checked from the model would
            // otherwise run Forward_CheckedChanged and its confirmation dialogs and database
            // updates.
            LoadClassBoxValues();
            // The forwarded state comes from DisciplineControl by discipline id, not from
            // CurrentConfig.
            this.cbForward.Checked = DisciplineControl.IsForwarded(_discipline_model.CurrentConfig.Discipline.DIS_ID);
            this.disciplineSettingsPanel.SetDiscipline(_discipline_model);
            this.disciplineResultCriteriaPanel.SetDiscipline(_discipline_model.CurrentConfig.Discipline);
            // switch on again
            this.cbForward.CheckedChanged += this.cbForwardEventHandler;

            // Association defaults are only offered for disciplines that are not self-made;
            // Abort_Click and SaveDiscipline_Click restore the same rule.
            btLVMStd.Enabled = !_discipline_model.CurrentConfig.Discipline.Selfmade;
        }

        /// <summary>
        /// Create all class boxes new
        /// </summary>
        private void CreateClassBoxes()
        {
            int left;
            int top;
            int step;

            // Children are disposed from the last index down, because disposing a control removes
            // it from its parent's collection and a forward loop would skip entries.
            for (int i = pRules_Boxes.Controls.Count - 1; i >= 0; i--)
            {
                pRules_Boxes.Controls[i].Dispose();
            }
            pRules_Boxes.Controls.Clear();
            pRules_Boxes.Invalidate();

            Discipline discipline = _discipline_model.CurrentConfig.Discipline;

            // left is the column (0 to 7) within the current row and top is the row index; each
            // row is 90 pixels high, and step is the vertical base offset.
            left = 0;
            top = 0;
            step = 30;

            foreach (CSClass cla in discipline.GetClassSet().SortedClasses)
            {
                // At column 0 of each row, three row titles are placed at y = 30, 50 and 70 plus
                // top times 90, for single, team and half program. The class boxes in that row
                // start 23 pixels above the first title.
                if (left % classesPerLine == 0)
                {
                    Label rowTitle = new DiszRowTitleLabel("Einzel")
                    {
                        Location = new System.Drawing.Point(8, step + top * 90)
                    };
                    pRules_Boxes.Controls.Add(rowTitle);
                    rowTitle = new DiszRowTitleLabel("Mannschaft")
                    {
                        Location = new System.Drawing.Point(8, step + 20 + top * 90)
                    };
                    pRules_Boxes.Controls.Add(rowTitle);
                    rowTitle = new DiszRowTitleLabel("Halbprogramm")
                    {
                        Location = new System.Drawing.Point(8, step + 40 + top * 90)
                    };
                    pRules_Boxes.Controls.Add(rowTitle);
                }

                // Because left is reset to 0 whenever it reaches 8, left / classesPerLine is
                // always 0 here, so the margin reduces to (left / 2) * 7. This adds 7 pixels after
                // every pair of columns. Example: left = 5 gives (5 / 2) * 7 = 14, so the box sits
                // at x = 112 + 5 * (width + 2) + 14.
                int breakMargin = (left / 2) * 7 - (left / classesPerLine) * (((left / 2) * 7));

                ClassBox classBox = new ClassBox(cla, ToolTip);
                // The x offset of 112 leaves room for the row titles at x = 8. For row 1 the y
                // position is 30 - 23 + 90 = 97.
                classBox.Location = new System.Drawing.Point(112 + left * (classBox.Size.Width + classBoxSpacing) + breakMargin, step - 23 + top * 90);
                classBox.Enabled = true;
                pRules_Boxes.Controls.Add(classBox);
                left++;
                if (left % classesPerLine == 0)
                {
                    left = 0;
                    top++;
                }
            }
        }

        /// <summary>
        /// Updates all class boxes from the model
        /// </summary>
        public void LoadClassBoxValues()
        {
            // Boxes are rebuilt on every load, so they always match the discipline's current class
            // set, including after Reset_Click recreates the class list.
            CreateClassBoxes();

            foreach (Control ctrlBox in this.pRules_Boxes.Controls)
            {
                // Only ClassBox children receive the config; the row title labels in the same
                // collection are skipped.
                if (ctrlBox is ClassBox box)
                {
                    box.ClassConfig = _discipline_model.CurrentConfig;
                }
            }

        }

        /// <summary>
        /// Save the values from the UI to the model
        /// </summary>
        public err.ErrorObjectCollection SaveCheckedValues(bool checkAll)
        {
            // Returns null on success and an ErrorObjectCollection with one ErrorObject on
            // failure. Messages from all steps are collected before deciding, so the user sees
            // every problem at once, and on failure GlobalConfig is left untouched.
            var errorMessages = new List<string>();
            foreach (Control ctrlBox in this.pRules_Boxes.Controls)
            {
                if (ctrlBox is ClassBox box)
                {
                    List<string> msgs = box.SaveCheckedValues(checkAll);
                    if (msgs != null)
                    {
                        errorMessages.AddRange(msgs);
                    }
                }
            }

            Discipline d = DisciplineModel.CurrentConfig.Discipline;
            // The group id is captured before the settings panel writes into the discipline, so a
            // group change can be detected afterwards and the tree node reordered.
            DisciplineGroup.GroupID oldGroupId = d.GroupId;
            d.ValuationType = disciplineResultCriteriaPanel.GetValuationType();
            List<string> ret = disciplineSettingsPanel.SaveValues(d);
            // Result criteria are saved only when the settings panel reported no messages.
            if (ret.Count > 0)
            {
                errorMessages.AddRange(ret);
            }
            else
            {
                disciplineResultCriteriaPanel.SaveValues(ret, d);
            }

            // checked if any class set on single or team has a rule with that settings
            foreach (CSClass cla in d.GetClassSet().SortedClasses)
            {
                // A cell value that parses as an integer is treated as the code of another class
                // whose rating is taken over. The value "-" means not offered, while "E" and "M"
                // mark an offered single or team rating.
                string new_value_single = _discipline_model.CurrentConfig.GetSingleValue(cla.CLA_ID);
                string new_value_team = _discipline_model.CurrentConfig.GetTeamValue(cla.CLA_ID);

                // single
                if (Int32.TryParse(new_value_single, out _))
                {
                    // The referenced class is looked up by its Code, and its own single cell must
                    // be "E" for the takeover to be accepted.
                    var classItem = d.GetClassSet().SortedClasses.Find(classitem => classitem.Code == new_value_single);
                    if (!_discipline_model.CurrentConfig.GetSingleValue(classItem.CLA_ID).Equals("E"))
                    {
                        errorMessages.Add("Einzel der Klasse " + cla.Code + " kann nicht übernommen werden, da diese Einzelwertung nicht ausgeschrieben ist");
                    }
                }

                // team
                if (Int32.TryParse(new_value_team, out _))
                {
                    var classItem = d.GetClassSet().SortedClasses.Find(classitem => classitem.Code == new_value_team);
                    if (!_discipline_model.CurrentConfig.GetTeamValue(classItem.CLA_ID).Equals("M"))
                    {
                        errorMessages.Add("Mannschaft der Klasse " + cla.Code + " kann nicht übernommen werden, da diese Mannschaftswertung nicht ausgeschrieben ist");
                    }
                }
                else if (!new_value_team.Equals("-") &&
                    new_value_single.Equals("-"))// single is not set
                {
                    errorMessages.Add("Mannschaft der Klasse " + cla + " kann nicht zugeordnet werden, wenn Einzel nicht ausgeschrieben ist");
                }
                else if (new_value_team.Equals("-"))// Team is delete
                {
                    // Closing a team rating is refused only when all of these hold: a contest
                    // exists for this discipline and class, that contest already has teams, the
                    // saved config had "M", and some class in the saved config points its team
                    // rating at this class's code.
                    Contest disTest = ContestControl.Get(_discipline_model.CurrentConfig.Discipline.DIS_ID, cla.CLA_ID);
                    if (disTest != null
                        && DB_Teams.CountTeams(disTest.CON_ID) > 0
                        && _discipline_model.GlobalConfig.GetTeamValue(cla.CLA_ID).Equals("M"))// Once Mannschaft
                    {
                        // look if any class has team
                        foreach (CSClass check in d.GetClassSet().SortedClasses)
                        {
                            if (_discipline_model.GlobalConfig.GetTeamValue(check.CLA_ID).Equals(cla.Code))
                            {
                                // message class currently has team
                                errorMessages.Add("Klasse " + cla.Code + " kann nicht geschlossen werden, wenn Mannschaften existieren und andere Klassen zugeteilt waren");
                                break;
                            }
                        }
                    }
                }
            }

            if (errorMessages.Count > 0)
            {
                var errors = new err.ErrorObjectCollection();
                var errorObject = new err.ErrorObject()
                {
                    Source = "Disziplin " + _discipline_model.GlobalConfig.Discipline.Code,
                    ErrorMessages = errorMessages
                };
                errors.Add(errorObject);
                return errors;
            }

            // Only reached without errors. The working values first become the saved values, and
            // then the same values are pushed into the config object kept by DisciplineControl for
            // this discipline id.
            _discipline_model.GlobalConfig.CopyValuesFrom(_discipline_model.CurrentConfig);
            var test = DisciplineControl.GetClassConfig(_discipline_model.GlobalConfig.Discipline.DIS_ID);
            test.CopyValuesFrom(_discipline_model.GlobalConfig);
            // update also the control

            if (oldGroupId != d.GroupId)
            {
                // When the discipline moved to another group, the last selected node is handed to
                // the selection model for reordering, and the marker is cleared afterwards.
                _selection_model.NodeToReorder = _selection_model.LastNode;
                if (_selection_model.NodeToReorder != null)
                {
                    _selection_model.ReorderDiscipline(_selection_model.NodeToReorder);
                    _selection_model.NodeToReorder = null;
                }
            }
            return null;
        }

        #region navigation
        private void NextGroup_Click(object sender, EventArgs e)
        {
            _selection_model.Navigation_NextGroup();
        }

        private void PreviousGroup_Click(object sender, EventArgs e)
        {
            _selection_model.Navigation_PreviousGroup();
        }

        private void PreviousDiscipline_Click(object sender, EventArgs e)
        {
            _selection_model.Navigation_Previous();
        }

        private void NextDiscipline_Click(object sender, EventArgs e)
        {
            _selection_model.Navigation_Next();
        }
        #endregion navigation

        /// <summary>
        /// create tooltips to all buttons
        /// </summary>
        private void CreateToolTips()
        {
            // These use the designer's toolTip; the class boxes use the separate lazily created
            // ToolTip instance.
            toolTip.SetToolTip(this.cbForward, "Disziplin zur nächsten Meisterschaft durchreichen");
            toolTip.SetToolTip(this.btReset, "Zuletzt gespeicherte Konfiguration laden");
            toolTip.SetToolTip(this.btLVMStd, "Verbandsvorgaben laden");
            toolTip.SetToolTip(this.btNoClass, "Keine Startberechtigung");
            toolTip.SetToolTip(this.btOpenClass, "Offene Klasse");
            toolTip.SetToolTip(this.btPreviousGroup, "Zur vorherigen Gruppe wechseln");
            toolTip.SetToolTip(this.btPreviousDiscipline, "Zur vorherigen Disziplin wechseln");
            toolTip.SetToolTip(this.btNextGroup, "Zur nächsten Gruppe wechseln");
            toolTip.SetToolTip(this.btNextDiscipline, "Zur nächsten Disziplin wechseln");
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            // if modified
            Discipline d = _discipline_model.CurrentConfig.Discipline;
            // If the class set id was changed, it is set back to its database value and the class
            // list is rebuilt before the saved values are copied. This way the restored rules and
            // the list of classes belong to the same class set.
            if (d.HasCLSIDChanged())
            {
                d.CLS_ID = d.CLS_ID_DB;
                _discipline_model.CurrentConfig.CreateClassList();
            }
            _discipline_model.CurrentConfig.CopyValuesFrom(_discipline_model.GlobalConfig);
            this.LoadValues();
        }

        private void RSBStd_Click(object sender, EventArgs e)
        {
            _discipline_model.LoadRSBDefaults();
        }

        private void OpenClass_Click(object sender, EventArgs e)
        {
            _discipline_model.LoadOpenClass();
        }

        private void NoClass_Click(object sender, EventArgs e)
        {
            _discipline_model.LoadNoClasss();
        }

        /// <summary>
        /// The handler detaches itself so that setting cbForward.Checked back after a declined
        /// question does not re-enter this method; it reattaches at the end on every path.
        /// </summary>
        private void Forward_CheckedChanged(object sender, EventArgs e)
        {
            this.cbForward.CheckedChanged -= this.cbForwardEventHandler;
            if (cbForward.Checked == true)
            {
                // On confirmation, the forwarded flag is written, pre-results are turned into
                // results for all starters of the discipline, and the discipline is updated
                // through DisciplineControl. On refusal the box is unchecked again without any
                // database change.
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion(
                    "Möchten Sie diese Disziplin wirklich nur zur Weitermeldung ausschreiben?" +
                    "\n" +
                    "\nDies hat folgende Auswirkungen:" +
                    "\n- Vorergebnisse werden als Ergebnis gewertet" +
                    "\n  (bereits vorhandene Ergebnisse werden überschrieben," +
                    "\n  vorhandene Serien gelöscht)." +
                    "\n- Die Disziplin kann nicht mehr in den Schritten Startplan," +
                    "\n  Starter-Einplanung und Ergebnis-Eingabe aufgerufen werden." +
                    "\n- Die Starter für diese Disziplin werden nicht mehr beim" +
                    "\n  Drucken von Rechnungen, Startbenachrichtigungen, Urkunden" +
                    "\n  und Ergebnisheft berücksichtigt" +
                    "\n- Starter, die in dieser Disziplin neu eingegeben werden," +
                    "\n  erhalten automatisch als Ergebnis das eingegebene Vorergebnis") == DialogResult.Yes)
                {
                    // flag the contest in discipline class rules as forwarded
                    DB_RulesConfig.SetForwardedContest(_discipline_model.CurrentConfig.Discipline.DIS_ID, cbForward.Checked);
                    // set the preresult as result for ALL starters of the given Discipline
                    DB_Starter.SetPreresultAsResultForDiszi(_discipline_model.CurrentConfig.Discipline.DIS_ID);

                    DisciplineControl.Update(_discipline_model.CurrentConfig.Discipline, true);

                }
                else
                {
                    cbForward.Checked = false;
                }
            }
            else
            {
                // Unchecking asks separately; on confirmation the flag is cleared and the
                // pre-result takeover is reset for the discipline. On refusal the box is checked
                // again.
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion(
                    "Möchten Sie diese Disziplin wirklich wieder als aktive Disziplin in Ihre Meisterschaft " +
                    "aufnehmen? Dabei werden alle Ergebnisse auf 0 zurückgesetzt und alle Serien gelöscht.")
                    == DialogResult.Yes)
                {
                    DB_RulesConfig.SetForwardedContest(_discipline_model.CurrentConfig.Discipline.DIS_ID, cbForward.Checked);
                    DB_Starter.ResetPreresultAsResultForDiszi(_discipline_model.CurrentConfig.Discipline.DIS_ID);

                    DisciplineControl.Update(_discipline_model.CurrentConfig.Discipline, true);

                }
                else
                {
                    cbForward.Checked = true;
                }
            }
            this.cbForward.CheckedChanged += this.cbForwardEventHandler;
        }

        private void SettingsHeader_Click(object sender, EventArgs e)
        {
            // The flag holds the state before the click: when it is true the section is hidden and
            // shows the plus icon, and the flag is then inverted and persisted.
            if (bSettingsPanelExpanded == true)
            {
                // hide SusbPanels
                this.pSettings.Visible = false;
                this.lblSettingsHeader.Image = Resources.plus_icon;
            }
            else
            {
                // show SubPanels
                this.pSettings.Visible = true;
                this.lblSettingsHeader.Image = Resources.minus_icon;
            }
            bSettingsPanelExpanded = !bSettingsPanelExpanded;
            DBAccess.Settings.SetBoolean("DisciplineSettingsPanelExpanded", bSettingsPanelExpanded);
            this.FixScrolling();
        }

        private void Settings_Click(object sender, EventArgs e)
        {
            // A click on the settings area moves the focus to the rules panel, and Rules_Click
            // does the reverse.
            this.pRules.Focus();
        }

        private void ResultCriteriaHeader_Click(object sender, EventArgs e)
        {
            if (bResultCriteriaPanelExpanded == true)
            {
                // hide
                this.disciplineResultCriteriaPanel.Visible = false;
                this.lblResultCriteriaHeader.Image = Resources.plus_icon;
            }
            else
            {
                // show
                this.disciplineResultCriteriaPanel.Visible = true;
                this.lblResultCriteriaHeader.Image = Resources.minus_icon;
            }
            bResultCriteriaPanelExpanded = !bResultCriteriaPanelExpanded;
            DBAccess.Settings.SetBoolean("DisciplineResultCriteriaPanelExpanded", bResultCriteriaPanelExpanded);
            this.FixScrolling();
        }

        private void RuleHeader_Click(object sender, EventArgs e)
        {
            if (bRulePanelExpanded == true)
            {
                // hide SusbPanels
                this.pRules.Visible = false;
                this.lblRuleHeader.Image = Resources.plus_icon;
            }
            else
            {
                // show SubPanels
                this.pRules.Visible = true;
                this.lblRuleHeader.Image = Resources.minus_icon;
            }
            bRulePanelExpanded = !bRulePanelExpanded;
            DBAccess.Settings.SetBoolean("DisciplineRulePanelExpanded", bRulePanelExpanded);
            this.FixScrolling();
        }

        private void Rules_Click(object sender, EventArgs e)
        {
            this.pSettings.Focus();
        }

        /// <summary>
        /// When the settings or rules section is expanded, the label in pRules_Boxes is stretched
        /// to the wider of the settings panel and the rules panel at 12 pixels high. With widths
        /// 679 and 760 it becomes 760 by 12. When both are collapsed it shrinks to 20 by 20.
        /// </summary>
        private void FixScrolling()
        {
            dummyLabel.Text = "";
            dummyLabel.AutoSize = false;

            if (bSettingsPanelExpanded == true || bRulePanelExpanded == true)
            {
                if (this.disciplineSettingsPanel != null)
                {
                    int horizontal = this.disciplineSettingsPanel.Width;
                    int verttical = this.pRules.Width;

                    dummyLabel.Size = new System.Drawing.Size(horizontal > verttical ? horizontal : verttical, 12);
                }
            }
            else
            {
                dummyLabel.Size = new System.Drawing.Size(20, 20);
            }
        }

        #region discipline editing
        /// <summary>
        /// Leaves creation mode by restoring every control that MenuDisciplineNew_Click disabled or
        /// hid, then asks the selection model to reload the current panel, which drops the unsaved
        /// new discipline from the view.
        /// </summary>
        private void Abort_Click(object sender, EventArgs e)
        {
            btSaveDiscipline.Visible = false;
            btAbort.Visible = false;
            btNoClass.Enabled = true;
            btOpenClass.Enabled = true;
            btLVMStd.Enabled = !_discipline_model.CurrentConfig.Discipline.Selfmade;
            btReset.Enabled = true;
            this.pRules_Boxes.Enabled = true;
            this.menuDisziAction.Visible = true;
            btNextDiscipline.Enabled = true;
            btNextGroup.Enabled = true;
            btPreviousDiscipline.Enabled = true;
            btPreviousGroup.Enabled = true;
            parentPanel.EnableNavigation(true);
            _selection_model.ReloadCurrentPanel();
        }

        private void SaveDiscipline_Click(object sender, EventArgs e)
        {
            // The valuation type is written into the new discipline before the settings panel
            // persists it. The returned list holds validation messages, and an empty list means
            // the discipline was stored.
            Discipline newDisz = _discipline_model.CurrentConfig.Discipline;
            // add new discipline to DB
            newDisz.ValuationType = disciplineResultCriteriaPanel.GetValuationType();
            List<string> wrongParties = disciplineSettingsPanel.SaveNewDiscipline(newDisz);
            if (wrongParties.Count == 0)
            {
                disciplineResultCriteriaPanel.SaveNewDiscipline(wrongParties, newDisz);

                btAbort.Visible = false;
                btSaveDiscipline.Visible = false;
                this.menuDisziAction.Visible = true;
                btNextDiscipline.Enabled = true;
                btNextGroup.Enabled = true;
                btPreviousDiscipline.Enabled = true;
                btPreviousGroup.Enabled = true;
                parentPanel.EnableNavigation(true);
                // The discipline nodes are reloaded before the quick-search text is set to the new
                // code, so the search can find the new entry. The id is then looked up again by
                // code to notify the configurator.
                _selection_model.LoadDisciplineNodes();
                parentPanel.SetQuickSearchText(newDisz.Code);
                _selection_model.ReloadCurrentPanel();
                var lst = new List<int> { DisciplineControl.Get(newDisz.Code).DIS_ID };
                _discipline_model.NotifyConfigurator(lst);
                btNoClass.Enabled = true;
                btOpenClass.Enabled = true;
                btLVMStd.Enabled = !_discipline_model.CurrentConfig.Discipline.Selfmade;
                btReset.Enabled = true;
                this.pRules_Boxes.Enabled = true;
            }
            else
            {
                // On failure, all messages are joined with newlines into one alert and creation
                // mode stays active so the user can correct the input.
                string h = "";
                foreach (string s in wrongParties)
                {
                    h += s + Environment.NewLine;
                }

                ModuleContext.Instance.MessageBoxes.ShowAlert(h);
            }
        }

        private void MenuDisciplineNew_Click(object sender, EventArgs e)
        {
            // Switches into creation mode on a fresh discipline. Presets, the class boxes and all
            // navigation are disabled until SaveDiscipline_Click or Abort_Click restores them, and
            // the new discipline starts with the no-class preset.
            this._discipline_model.LoadNew(new ClassConfig(Discipline.GetNewDiscipline()));
            btAbort.Visible = true;
            btSaveDiscipline.Visible = true;
            this.menuDisziAction.Visible = false;
            btNoClass.Enabled = false;
            btOpenClass.Enabled = false;
            btLVMStd.Enabled = false;
            btReset.Enabled = false;
            this.pRules_Boxes.Enabled = false;
            btNextDiscipline.Enabled = false;
            btNextGroup.Enabled = false;
            btPreviousDiscipline.Enabled = false;
            btPreviousGroup.Enabled = false;
            parentPanel.EnableNavigation(false);
            disciplineSettingsPanel.SetNewDiscipline(_discipline_model);
            disciplineResultCriteriaPanel.SetNewDiscipline();
            NoClass_Click(null, null);
        }

        private void MenuDisciplineDelete_Click(object sender, EventArgs e)
        {
            Discipline selected = _discipline_model.CurrentConfig.Discipline;
            // Deletion is refused for disciplines that are not self-made and for disciplines that
            // still have starters; only then is the user asked to confirm.
            if (!selected.Selfmade)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es können nur selbsterstellte Disziplinen gelöscht werden!");
                return;
            }
            if (DB_Starter.CountDisciplineStarter(selected.DIS_ID) > 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die Disziplinen kann nicht gelöscht werden, da Starter vorhanden sind!");
                return;
            }

            if (DialogResult.Yes == ModuleContext.Instance.MessageBoxes.ShowQuestion(this, "Möchten Sie die Disziplin " + selected.Code + " wirklich löschen?"))
            {
                // After deleting, the configurator is notified with the old id, the tree is
                // reloaded and a selection change is simulated so another discipline is shown.
                DB_Disciplines.DeleteDiscipline(selected);
                var lst = new List<int> { selected.DIS_ID };
                _discipline_model.NotifyConfigurator(lst);
                _selection_model.LoadDisciplineNodes();
                _selection_model.ReloadCurrentPanel();
                this._selection_model.TreeViewAfterSelect();
            }

        }
        #endregion discipline editing

        #region dispose
        protected override void Dispose(bool disposing)
        {
            // Besides the designer container, the tooltip shared with the class boxes is cleared
            // of all entries, released and its field reset.
            if (disposing && (components != null))
            {
                components.Dispose();
                ToolTip.RemoveAll();
                ToolTip.Dispose();
                this._toolTip = null;
            }
            base.Dispose(disposing);
        }
        #endregion dispose

        #region designer
        /// <summary>
        /// Builds the designer layout. Inside pMainContent the Top-docked children stack in the
        /// reverse of the order they are added, so from the top the order is filler, warning,
        /// settings header, settings, criteria header, criteria panel, rule header and rules, as
        /// their Location values show. pFillBottom holds the navigation and creation buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassConfigPanel));
            this.pBorderBottom = new Panel();
            this.toolTip = new ToolTip(this.components);
            this.pMainContent = new Panel();
            this.pRules = new Panel();
            this.pRules_Buttons = new Panel();
            this.btLVMStd = new GradientButton();
            this.btOpenClass = new GradientButton();
            this.btNoClass = new GradientButton();
            this.btReset = new GradientButton();
            this.pRules_Boxes = new Panel();
            this.dummyLabel = new Label();
            this.pRules_Forward = new Panel();
            this.cbForward = new CheckBox();
            this.pRuleHeader = new Panel();
            this.lblRuleHeader = new Label();
            this.lRuleSetDiv = new GradientDivider();
            this.disciplineResultCriteriaPanel = new DisciplineResultCriteriaPanel();
            this.pResultCriteriaHeader = new Panel();
            this.lResultCriteriaDiv = new GradientDivider();
            this.lblResultCriteriaHeader = new Label();
            this.pSettings = new Panel();
            this.disciplineSettingsPanel = new DisciplineSettingsPanel();
            this.pSettingsHeader = new Panel();
            this.lSettingsDiv = new GradientDivider();
            this.lblSettingsHeader = new Label();
            this.lWarning = new GradientLabel();
            this.pFillTop = new Panel();
            this.pFillBottom = new Panel();
            this.menuDisziAction = new MenuStrip();
            this.miDisciplineActions = new ToolStripMenuItem();
            this.miDisciplineActionsNew = new ToolStripMenuItem();
            this.miDisciplineActionsNewDelete = new ToolStripMenuItem();
            this.btSaveDiscipline = new GradientButton();
            this.btAbort = new GradientButton();
            this.btNextGroup = new GradientButton();
            this.btNextDiscipline = new GradientButton();
            this.btPreviousDiscipline = new GradientButton();
            this.btPreviousGroup = new GradientButton();
            this.lHeader = new GradientLabel();
            this.miniToolStrip = new MenuStrip();
            this.pMainContent.SuspendLayout();
            this.pRules.SuspendLayout();
            this.pRules_Buttons.SuspendLayout();
            this.pRules_Boxes.SuspendLayout();
            this.pRules_Forward.SuspendLayout();
            this.pRuleHeader.SuspendLayout();
            this.pResultCriteriaHeader.SuspendLayout();
            this.pSettings.SuspendLayout();
            this.pSettingsHeader.SuspendLayout();
            this.pFillBottom.SuspendLayout();
            this.menuDisziAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBorderBottom
            // 
            this.pBorderBottom.BorderStyle = BorderStyle.FixedSingle;
            this.pBorderBottom.Dock = DockStyle.Bottom;
            this.pBorderBottom.Location = new Point(0, 1058);
            this.pBorderBottom.Name = "pBorderBottom";
            this.pBorderBottom.Size = new Size(727, 1);
            this.pBorderBottom.TabIndex = 1;
            // 
            // pMainContent
            // 
            this.pMainContent.AutoScroll = true;
            this.pMainContent.Controls.Add(this.pRules);
            this.pMainContent.Controls.Add(this.pRuleHeader);
            this.pMainContent.Controls.Add(this.disciplineResultCriteriaPanel);
            this.pMainContent.Controls.Add(this.pResultCriteriaHeader);
            this.pMainContent.Controls.Add(this.pSettings);
            this.pMainContent.Controls.Add(this.pSettingsHeader);
            this.pMainContent.Controls.Add(this.lWarning);
            this.pMainContent.Controls.Add(this.pFillTop);
            this.pMainContent.Controls.Add(this.pFillBottom);
            this.pMainContent.Dock = DockStyle.Fill;
            this.pMainContent.Location = new Point(0, 40);
            this.pMainContent.Name = "pMainContent";
            this.pMainContent.Size = new Size(727, 1018);
            this.pMainContent.TabIndex = 8;
            // 
            // pRules
            // 
            this.pRules.BackColor = Color.White;
            this.pRules.Controls.Add(this.pRules_Buttons);
            this.pRules.Controls.Add(this.pRules_Boxes);
            this.pRules.Controls.Add(this.pRules_Forward);
            this.pRules.Dock = DockStyle.Top;
            this.pRules.Location = new Point(0, 881);
            this.pRules.MinimumSize = new Size(760, 0);
            this.pRules.Name = "pRules";
            this.pRules.Size = new Size(760, 440);
            this.pRules.TabIndex = 21;
            this.pRules.Click += new EventHandler(this.Rules_Click);
            // 
            // pRules_Buttons
            // 
            this.pRules_Buttons.AutoSize = true;
            this.pRules_Buttons.BackColor = Color.White;
            this.pRules_Buttons.Controls.Add(this.btLVMStd);
            this.pRules_Buttons.Controls.Add(this.btOpenClass);
            this.pRules_Buttons.Controls.Add(this.btNoClass);
            this.pRules_Buttons.Controls.Add(this.btReset);
            this.pRules_Buttons.Dock = DockStyle.Left;
            this.pRules_Buttons.Location = new Point(680, 35);
            this.pRules_Buttons.MinimumSize = new Size(160, 240);
            this.pRules_Buttons.Name = "pRules_Buttons";
            this.pRules_Buttons.Size = new Size(160, 405);
            this.pRules_Buttons.TabIndex = 2;
            // 
            // btLVMStd
            // 
            this.btLVMStd.Active = false;
            this.btLVMStd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btLVMStd.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btLVMStd.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btLVMStd.Location = new Point(12, 7);
            this.btLVMStd.Name = "btLVMStd";
            this.btLVMStd.Size = new Size(135, 24);
            this.btLVMStd.TabIndex = 0;
            this.btLVMStd.Text = "Vorgaben Landesverband";
            this.btLVMStd.UseVisualStyleBackColor = true;
            this.btLVMStd.Click += new EventHandler(this.RSBStd_Click);
            // 
            // btOpenClass
            // 
            this.btOpenClass.Active = false;
            this.btOpenClass.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOpenClass.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btOpenClass.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btOpenClass.Location = new Point(12, 37);
            this.btOpenClass.Name = "btOpenClass";
            this.btOpenClass.Size = new Size(135, 24);
            this.btOpenClass.TabIndex = 1;
            this.btOpenClass.Text = "Offene Klasse";
            this.btOpenClass.UseVisualStyleBackColor = true;
            this.btOpenClass.Click += new EventHandler(this.OpenClass_Click);
            // 
            // btNoClass
            // 
            this.btNoClass.Active = false;
            this.btNoClass.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btNoClass.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btNoClass.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btNoClass.Location = new Point(12, 67);
            this.btNoClass.Name = "btNoClass";
            this.btNoClass.Size = new Size(135, 24);
            this.btNoClass.TabIndex = 2;
            this.btNoClass.Text = "Keine Startberechtigungen";
            this.btNoClass.UseVisualStyleBackColor = true;
            this.btNoClass.Click += new EventHandler(this.NoClass_Click);
            // 
            // btReset
            // 
            this.btReset.Active = false;
            this.btReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btReset.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btReset.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btReset.Location = new Point(12, 97);
            this.btReset.Name = "btReset";
            this.btReset.Size = new Size(135, 24);
            this.btReset.TabIndex = 3;
            this.btReset.Text = "Zurücksetzen";
            this.btReset.UseVisualStyleBackColor = true;
            this.btReset.Click += new EventHandler(this.Reset_Click);
            // 
            // pRules_Boxes
            // 
            this.pRules_Boxes.AutoScroll = true;
            this.pRules_Boxes.AutoSize = true;
            this.pRules_Boxes.BackColor = Color.White;
            this.pRules_Boxes.Controls.Add(this.dummyLabel);
            this.pRules_Boxes.Dock = DockStyle.Left;
            this.pRules_Boxes.Location = new Point(0, 35);
            this.pRules_Boxes.MinimumSize = new Size(680, 400);
            this.pRules_Boxes.Name = "pRules_Boxes";
            this.pRules_Boxes.Size = new Size(680, 405);
            this.pRules_Boxes.TabIndex = 1;
            // 
            // dummyLabel
            // 
            this.dummyLabel.AutoSize = true;
            this.dummyLabel.Dock = DockStyle.Bottom;
            this.dummyLabel.Location = new Point(0, 389);
            this.dummyLabel.Name = "dummyLabel";
            this.dummyLabel.Size = new Size(11, 16);
            this.dummyLabel.TabIndex = 0;
            this.dummyLabel.Text = " ";
            // 
            // pRules_Forward
            // 
            this.pRules_Forward.BackColor = Color.White;
            this.pRules_Forward.Controls.Add(this.cbForward);
            this.pRules_Forward.Dock = DockStyle.Top;
            this.pRules_Forward.Location = new Point(0, 0);
            this.pRules_Forward.Name = "pRules_Forward";
            this.pRules_Forward.Size = new Size(760, 35);
            this.pRules_Forward.TabIndex = 0;
            // 
            // cbForward
            // 
            this.cbForward.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbForward.AutoSize = true;
            this.cbForward.CheckAlign = ContentAlignment.TopLeft;
            this.cbForward.Location = new Point(11, 9);
            this.cbForward.Name = "cbForward";
            this.cbForward.Size = new Size(453, 20);
            this.cbForward.TabIndex = 0;
            this.cbForward.Text = "Disziplin nur zur Weitermeldung (Vorergebnis als Ergebnis übernehmen)";
            this.cbForward.TextAlign = ContentAlignment.TopLeft;
            this.cbForward.UseVisualStyleBackColor = true;
            this.cbForward.CheckedChanged += new EventHandler(this.Forward_CheckedChanged);
            // 
            // pRuleHeader
            // 
            this.pRuleHeader.Controls.Add(this.lblRuleHeader);
            this.pRuleHeader.Controls.Add(this.lRuleSetDiv);
            this.pRuleHeader.Dock = DockStyle.Top;
            this.pRuleHeader.Location = new Point(0, 838);
            this.pRuleHeader.Name = "pRuleHeader";
            this.pRuleHeader.Size = new Size(710, 43);
            this.pRuleHeader.TabIndex = 4;
            // 
            // lblRuleHeader
            // 
            this.lblRuleHeader.BackColor = Color.Transparent;
            this.lblRuleHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblRuleHeader.Image = ((Image)(resources.GetObject("lblRuleHeader.Image")));
            this.lblRuleHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblRuleHeader.Location = new Point(8, 10);
            this.lblRuleHeader.Name = "lblRuleHeader";
            this.lblRuleHeader.Size = new Size(148, 20);
            this.lblRuleHeader.TabIndex = 0;
            this.lblRuleHeader.Text = "       Regelwerk";
            this.lblRuleHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblRuleHeader.Click += new EventHandler(this.RuleHeader_Click);
            // 
            // lRuleSetDiv
            // 
            this.lRuleSetDiv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lRuleSetDiv.GradientColorOne = Color.FromArgb(192, 255, 192);
            this.lRuleSetDiv.Location = new Point(8, 34);
            this.lRuleSetDiv.Name = "lRuleSetDiv";
            this.lRuleSetDiv.Size = new Size(520, 2);
            this.lRuleSetDiv.TabIndex = 1;
            this.lRuleSetDiv.Text = "gradientDivider1";
            // 
            // disciplineResultCriteriaPanel
            // 
            this.disciplineResultCriteriaPanel.BackColor = Color.White;
            this.disciplineResultCriteriaPanel.Dock = DockStyle.Top;
            this.disciplineResultCriteriaPanel.Location = new Point(0, 594);
            this.disciplineResultCriteriaPanel.Margin = new Padding(4);
            this.disciplineResultCriteriaPanel.MinimumSize = new Size(680, 200);
            this.disciplineResultCriteriaPanel.Name = "disciplineResultCriteriaPanel";
            this.disciplineResultCriteriaPanel.Size = new Size(710, 244);
            this.disciplineResultCriteriaPanel.TabIndex = 3;
            // 
            // pResultCriteriaHeader
            // 
            this.pResultCriteriaHeader.Controls.Add(this.lResultCriteriaDiv);
            this.pResultCriteriaHeader.Controls.Add(this.lblResultCriteriaHeader);
            this.pResultCriteriaHeader.Dock = DockStyle.Top;
            this.pResultCriteriaHeader.Location = new Point(0, 551);
            this.pResultCriteriaHeader.Name = "pResultCriteriaHeader";
            this.pResultCriteriaHeader.Size = new Size(710, 43);
            this.pResultCriteriaHeader.TabIndex = 3;
            // 
            // lResultCriteriaDiv
            // 
            this.lResultCriteriaDiv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lResultCriteriaDiv.GradientColorOne = Color.FromArgb(192, 255, 192);
            this.lResultCriteriaDiv.Location = new Point(8, 34);
            this.lResultCriteriaDiv.Name = "lResultCriteriaDiv";
            this.lResultCriteriaDiv.Size = new Size(520, 2);
            this.lResultCriteriaDiv.TabIndex = 1;
            this.lResultCriteriaDiv.Text = "gradientDivider1";
            // 
            // lblResultCriteriaHeader
            // 
            this.lblResultCriteriaHeader.BackColor = Color.Transparent;
            this.lblResultCriteriaHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblResultCriteriaHeader.Image = ((Image)(resources.GetObject("lblResultCriteriaHeader.Image")));
            this.lblResultCriteriaHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblResultCriteriaHeader.Location = new Point(8, 10);
            this.lblResultCriteriaHeader.Name = "lblResultCriteriaHeader";
            this.lblResultCriteriaHeader.Size = new Size(148, 20);
            this.lblResultCriteriaHeader.TabIndex = 0;
            this.lblResultCriteriaHeader.Text = "       Wertungskriterien";
            this.lblResultCriteriaHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblResultCriteriaHeader.Click += new EventHandler(this.ResultCriteriaHeader_Click);
            // 
            // pSettings
            // 
            this.pSettings.BackColor = Color.White;
            this.pSettings.Controls.Add(this.disciplineSettingsPanel);
            this.pSettings.Dock = DockStyle.Top;
            this.pSettings.Location = new Point(0, 76);
            this.pSettings.MinimumSize = new Size(660, 510);
            this.pSettings.Name = "pSettings";
            this.pSettings.Size = new Size(710, 510);
            this.pSettings.TabIndex = 3;
            this.pSettings.Click += new EventHandler(this.Settings_Click);
            // 
            // disciplineSettingsPanel
            // 
            this.disciplineSettingsPanel.BackColor = Color.White;
            this.disciplineSettingsPanel.Location = new Point(0, 0);
            this.disciplineSettingsPanel.Margin = new Padding(4);
            this.disciplineSettingsPanel.MinimumSize = new Size(650, 500);
            this.disciplineSettingsPanel.Name = "disciplineSettingsPanel";
            this.disciplineSettingsPanel.Size = new Size(679, 500);
            this.disciplineSettingsPanel.TabIndex = 0;
            // 
            // pSettingsHeader
            // 
            this.pSettingsHeader.Controls.Add(this.lSettingsDiv);
            this.pSettingsHeader.Controls.Add(this.lblSettingsHeader);
            this.pSettingsHeader.Dock = DockStyle.Top;
            this.pSettingsHeader.Location = new Point(0, 33);
            this.pSettingsHeader.Name = "pSettingsHeader";
            this.pSettingsHeader.Size = new Size(710, 43);
            this.pSettingsHeader.TabIndex = 2;
            // 
            // lSettingsDiv
            // 
            this.lSettingsDiv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lSettingsDiv.GradientColorOne = Color.FromArgb(192, 255, 192);
            this.lSettingsDiv.Location = new Point(8, 34);
            this.lSettingsDiv.Name = "lSettingsDiv";
            this.lSettingsDiv.Size = new Size(520, 2);
            this.lSettingsDiv.TabIndex = 1;
            this.lSettingsDiv.Text = "gradientDivider1";
            // 
            // lblSettingsHeader
            // 
            this.lblSettingsHeader.BackColor = Color.Transparent;
            this.lblSettingsHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingsHeader.Image = ((Image)(resources.GetObject("lblSettingsHeader.Image")));
            this.lblSettingsHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblSettingsHeader.Location = new Point(8, 10);
            this.lblSettingsHeader.Name = "lblSettingsHeader";
            this.lblSettingsHeader.Size = new Size(148, 20);
            this.lblSettingsHeader.TabIndex = 0;
            this.lblSettingsHeader.Text = "       Einstellungen";
            this.lblSettingsHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblSettingsHeader.Click += new EventHandler(this.SettingsHeader_Click);
            // 
            // lWarning
            // 
            this.lWarning.BorderStyle = Border3DStyle.RaisedOuter;
            this.lWarning.Dock = DockStyle.Top;
            this.lWarning.GradientColorActive = Color.FromArgb(255, 128, 128);
            this.lWarning.GradientColorTwo = Color.FromArgb(255, 128, 128);
            this.lWarning.Location = new Point(0, 5);
            this.lWarning.MinimumSize = new Size(640, 0);
            this.lWarning.Name = "lWarning";
            this.lWarning.Size = new Size(710, 28);
            this.lWarning.TabIndex = 1;
            this.lWarning.Text = "Diese Disziplin enthält bereits Starter. Änderungen wirken sich evtl auf Starter, Mannschaften und Startpläne aus.";
            this.lWarning.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pFillTop
            // 
            this.pFillTop.Dock = DockStyle.Top;
            this.pFillTop.Location = new Point(0, 0);
            this.pFillTop.Name = "pFillTop";
            this.pFillTop.Size = new Size(710, 5);
            this.pFillTop.TabIndex = 0;
            // 
            // pFillBottom
            // 
            this.pFillBottom.BackColor = Color.White;
            this.pFillBottom.Controls.Add(this.menuDisziAction);
            this.pFillBottom.Controls.Add(this.btSaveDiscipline);
            this.pFillBottom.Controls.Add(this.btAbort);
            this.pFillBottom.Controls.Add(this.btNextGroup);
            this.pFillBottom.Controls.Add(this.btNextDiscipline);
            this.pFillBottom.Controls.Add(this.btPreviousDiscipline);
            this.pFillBottom.Controls.Add(this.btPreviousGroup);
            this.pFillBottom.Dock = DockStyle.Bottom;
            this.pFillBottom.Location = new Point(0, 1321);
            this.pFillBottom.Name = "pFillBottom";
            this.pFillBottom.Size = new Size(710, 51);
            this.pFillBottom.TabIndex = 4;
            // 
            // menuDisziAction
            // 
            this.menuDisziAction.BackColor = Color.Red;
            this.menuDisziAction.Dock = DockStyle.None;
            this.menuDisziAction.ImageScalingSize = new Size(20, 20);
            this.menuDisziAction.Items.AddRange(new ToolStripItem[] {
            this.miDisciplineActions});
            this.menuDisziAction.Location = new Point(213, 6);
            this.menuDisziAction.Name = "menuDisziAction";
            this.menuDisziAction.Padding = new Padding(4, 2, 0, 2);
            this.menuDisziAction.Size = new Size(142, 24);
            this.menuDisziAction.TabIndex = 6;
            this.menuDisziAction.Text = "menuStrip1";
            // 
            // miDisciplineActions
            // 
            this.miDisciplineActions.DropDownItems.AddRange(new ToolStripItem[] {
            this.miDisciplineActionsNew,
            this.miDisciplineActionsNewDelete});
            this.miDisciplineActions.Image = Resources.BS_list;
            this.miDisciplineActions.Name = "miDisciplineActions";
            this.miDisciplineActions.Size = new Size(136, 20);
            this.miDisciplineActions.Text = "&Disziplin-Aktionen";
            // 
            // miDisciplineActionsNew
            // 
            this.miDisciplineActionsNew.Image = Resources.BS_plus;
            this.miDisciplineActionsNew.Name = "miDisciplineActionsNew";
            this.miDisciplineActionsNew.Size = new Size(200, 22);
            this.miDisciplineActionsNew.Text = "&Neue Disziplin erstellen";
            this.miDisciplineActionsNew.Click += new EventHandler(this.MenuDisciplineNew_Click);
            // 
            // miDisciplineActionsNewDelete
            // 
            this.miDisciplineActionsNewDelete.Image = Resources.BS_minus;
            this.miDisciplineActionsNewDelete.Name = "miDisciplineActionsNewDelete";
            this.miDisciplineActionsNewDelete.Size = new Size(200, 22);
            this.miDisciplineActionsNewDelete.Text = "Disziplin &löschen";
            this.miDisciplineActionsNewDelete.Click += new EventHandler(this.MenuDisciplineDelete_Click);
            // 
            // btSaveDiscipline
            // 
            this.btSaveDiscipline.Active = false;
            this.btSaveDiscipline.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btSaveDiscipline.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btSaveDiscipline.Location = new Point(334, 5);
            this.btSaveDiscipline.Name = "btSaveDiscipline";
            this.btSaveDiscipline.Size = new Size(124, 24);
            this.btSaveDiscipline.TabIndex = 5;
            this.btSaveDiscipline.Text = "Disziplin speichern";
            this.btSaveDiscipline.UseVisualStyleBackColor = true;
            this.btSaveDiscipline.Visible = false;
            this.btSaveDiscipline.Click += new EventHandler(this.SaveDiscipline_Click);
            // 
            // btAbort
            // 
            this.btAbort.Active = false;
            this.btAbort.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btAbort.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btAbort.Location = new Point(196, 6);
            this.btAbort.Name = "btAbort";
            this.btAbort.Size = new Size(124, 24);
            this.btAbort.TabIndex = 4;
            this.btAbort.Text = "Erstellen abbrechen";
            this.btAbort.UseVisualStyleBackColor = true;
            this.btAbort.Visible = false;
            this.btAbort.Click += new EventHandler(this.Abort_Click);
            // 
            // btNextGroup
            // 
            this.btNextGroup.Active = false;
            this.btNextGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btNextGroup.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btNextGroup.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btNextGroup.Location = new Point(617, 6);
            this.btNextGroup.Name = "btNextGroup";
            this.btNextGroup.Size = new Size(85, 24);
            this.btNextGroup.TabIndex = 3;
            this.btNextGroup.Text = ">>";
            this.btNextGroup.UseVisualStyleBackColor = true;
            this.btNextGroup.Click += new EventHandler(this.NextGroup_Click);
            // 
            // btNextDiscipline
            // 
            this.btNextDiscipline.Active = false;
            this.btNextDiscipline.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btNextDiscipline.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btNextDiscipline.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btNextDiscipline.Location = new Point(526, 6);
            this.btNextDiscipline.Name = "btNextDiscipline";
            this.btNextDiscipline.Size = new Size(85, 24);
            this.btNextDiscipline.TabIndex = 2;
            this.btNextDiscipline.Text = ">";
            this.btNextDiscipline.UseVisualStyleBackColor = true;
            this.btNextDiscipline.Click += new EventHandler(this.NextDiscipline_Click);
            // 
            // btPreviousDiscipline
            // 
            this.btPreviousDiscipline.Active = false;
            this.btPreviousDiscipline.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btPreviousDiscipline.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btPreviousDiscipline.Location = new Point(98, 6);
            this.btPreviousDiscipline.Name = "btPreviousDiscipline";
            this.btPreviousDiscipline.Size = new Size(85, 24);
            this.btPreviousDiscipline.TabIndex = 1;
            this.btPreviousDiscipline.Text = "<";
            this.btPreviousDiscipline.UseVisualStyleBackColor = true;
            this.btPreviousDiscipline.Click += new EventHandler(this.PreviousDiscipline_Click);
            // 
            // btPreviousGroup
            // 
            this.btPreviousGroup.Active = false;
            this.btPreviousGroup.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.btPreviousGroup.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.btPreviousGroup.Location = new Point(7, 6);
            this.btPreviousGroup.Name = "btPreviousGroup";
            this.btPreviousGroup.Size = new Size(85, 24);
            this.btPreviousGroup.TabIndex = 0;
            this.btPreviousGroup.Text = "<<";
            this.btPreviousGroup.UseVisualStyleBackColor = true;
            this.btPreviousGroup.Click += new EventHandler(this.PreviousGroup_Click);
            // 
            // lHeader
            // 
            this.lHeader.BorderStyle = Border3DStyle.RaisedOuter;
            this.lHeader.Dock = DockStyle.Top;
            this.lHeader.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lHeader.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.lHeader.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.lHeader.Hover = false;
            this.lHeader.Location = new Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Padding = new Padding(0, 0, 6, 0);
            this.lHeader.Size = new Size(727, 40);
            this.lHeader.TabIndex = 0;
            this.lHeader.Text = "Disziplin- und Mannschaftsregeln";
            this.lHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleName = "Neue Elementauswahl";
            this.miniToolStrip.AccessibleRole = AccessibleRole.ComboBox;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.BackColor = Color.Red;
            this.miniToolStrip.Dock = DockStyle.None;
            this.miniToolStrip.ImageScalingSize = new Size(20, 20);
            this.miniToolStrip.Location = new Point(0, 0);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Padding = new Padding(4, 2, 0, 2);
            this.miniToolStrip.Size = new Size(122, 24);
            this.miniToolStrip.TabIndex = 6;
            // 
            // ClassConfigPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.pMainContent);
            this.Controls.Add(this.pBorderBottom);
            this.Controls.Add(this.lHeader);
            this.Name = "ClassConfigPanel";
            this.Size = new Size(727, 1059);
            this.pMainContent.ResumeLayout(false);
            this.pRules.ResumeLayout(false);
            this.pRules.PerformLayout();
            this.pRules_Buttons.ResumeLayout(false);
            this.pRules_Boxes.ResumeLayout(false);
            this.pRules_Boxes.PerformLayout();
            this.pRules_Forward.ResumeLayout(false);
            this.pRules_Forward.PerformLayout();
            this.pRuleHeader.ResumeLayout(false);
            this.pResultCriteriaHeader.ResumeLayout(false);
            this.pSettings.ResumeLayout(false);
            this.pSettingsHeader.ResumeLayout(false);
            this.pFillBottom.ResumeLayout(false);
            this.pFillBottom.PerformLayout();
            this.menuDisziAction.ResumeLayout(false);
            this.menuDisziAction.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion designer
    }
}
