/*
 * Provides the single-starter result entry control: a starter is found by start number or by name,
 * their data and saved series are shown, one input box is built per series, and the total, options
 * and extended criteria are written back on commit. Search_Click fills the starter labels and
 * builds ResultTextBox controls inside pResultTextboxPanel. Those boxes are followed by the shared
 * tbEndResult and, in teiler mode, btTeilerFaktor. Commit_Click and TeilerFaktor_Click read the
 * boxes back by index, so that control order links the methods. The flags doubleResult and
 * teilerResult are set while the boxes are built and steer parsing, totals and saving. A non-empty
 * lStartNr marks a loaded starter, and LockGUI plus ResetGUI return the control to its empty state
 * after a save or a discard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.InterOp;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.RecordList;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using de.allalia.Framework.Components.Textbox;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.Components.Textbox;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.IO.err;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.MachineCom.Gui;
using DBObjects = de.allalia.Framework.Database.DBObjects;
using ConfiguratorDBObjects = de.allalia.ChampionSeries.Modules.Configurator.db.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel
{
    public class ResultInputSingle : UserControl, IPropertyListener
    {
        /// <summary>
        /// Decides whether Commit_Click runs the record-list check. It is read from settings in
        /// Preload and updated later through PropertyChanged when the RECORD_LIST_CHECK property
        /// changes.
        /// </summary>
        public bool RecordListCheck { get; private set; }

        /// <summary>
        /// Shots read from the scoring machine by GetResultFromMachineCom. Commit_Click stores them
        /// as a shot picture only when machineresults is set and the list is non-empty. ReadShots
        /// may return null, in which case the series boxes keep their values.
        /// </summary>
        private List<XShot> shotsX = new List<XShot>();
        /// <summary>
        /// doubleResult and teilerResult are set per starter while Search_Click builds the series
        /// boxes. Both are false for whole-number values. doubleResult alone means decimal series
        /// values. Both together mean teiler mode, where the smallest value becomes the end result.
        /// machineresults marks an entry filled through GetResultFromMachineCom and is cleared by
        /// ResetGUI.
        /// </summary>
        private bool doubleResult, teilerResult, machineresults;
        /// <summary>
        /// Settings of the last machine reading. While this is null, Commit_Click stores shot
        /// pictures with MachineType.UNKNOWN.
        /// </summary>
        private MachineConfig machineConfig;
        /// <summary>
        /// Created the first time a machine-settings dialog opens and reused for every later one,
        /// so both settings menu entries act on one shared instance.
        /// </summary>
        private MachineComControl mcom;
        /// <summary>
        /// Replaced by a new instance on every name search and disposed together with this control.
        /// </summary>
        private MemberChoice memberChoice;
        /// <summary>
        /// Given to each ResultTextBox as its ErrorListener. It is created in InitializeComponent,
        /// before any box exists.
        /// </summary>
        private TextBoxErrorProvider _textbox_error_provider;
        /// <summary>
        /// Shots per start for the loaded starter, taken from the HP or VP column in Search_Click.
        /// It feeds the maximum-result check, the record entries and the criteria components that
        /// count shots.
        /// </summary>
        private int shotCount;
        /// <summary>
        /// Record-list module, fetched again for each record check in Commit_Click.
        /// </summary>
        private RecordList.ModuleContext highValModule;

        /// <summary>
        /// Set by LoadStarter so that a complete save or a discard switches back to the overview.
        /// Each path that acts on it clears it first, so the return happens once.
        /// </summary>
        private bool returnToOverview;

        /// <summary>
        /// Search_Click does nothing while the current time is earlier than this value. A complete
        /// save or a machine reading moves it one second ahead, so a search request within that
        /// second is ignored.
        /// </summary>
        private DateTime dateSearchBlocked = DateTime.Now;
        /// <summary>
        /// The ResultTextBox controls of the current starter in series order.
        /// GetResultFromMachineCom uses them to address boxes by series index. The list is cleared
        /// at the start of each search, not by ResetGUI.
        /// </summary>
        private List<ResultTextBox> resultboxes = new List<ResultTextBox>();
        /// <summary>
        /// Extended criteria components built for the loaded discipline; each one loads, validates
        /// and saves its own values by start number. The manual-evaluation component sits in the
        /// panel but is not added to this list, so it takes no part in the validation and saving
        /// done through it.
        /// </summary>
        private readonly List<IResultCriteriaComponent> extendeResultComponentsList = new List<IResultCriteriaComponent>();
        /// <summary>
        /// Read-only total box reused for every starter. ResetGUI and Search_Click find it by its
        /// Name and keep it alive while they dispose the other controls of the series panel.
        /// </summary>
        private readonly DisabledColorTextBox tbEndResult = new DisabledColorTextBox();
        /// <summary>
        /// Valuation type of the loaded contest's discipline. It is refreshed whenever
        /// LoadedContest is set, and Commit_Click uses it for the maximum-result check.
        /// </summary>
        private ValuationTypes valuationType = ValuationTypes.RINGE;
        private Contest loadedContest = null;

        /// <summary>
        /// Gives the total as a decimal, or -1 when the box is empty. When the text does not parse,
        /// TryParse leaves result at 0, so 0 is returned. Commit_Click passes this value to the
        /// search for starters with the same result.
        /// </summary>
        public decimal EndResult => tbEndResult.Text.Length == 0  ? -1 : Decimal.TryParse(tbEndResult.Text, out var result) ? result : result;

        public Contest LoadedContest
        {
            get => loadedContest;
            // Needs a non-null contest, because its DIS_ID is read to refresh valuationType.
            private set
            {
                loadedContest = value;
                valuationType = DB_Disciplines.GetValuationType(value.DIS_ID);
            }
        }

        /// <summary>
        /// Owning panel, set in Preload. It is used only to switch back to the overview after a
        /// save or discard of a starter that came through LoadStarter.
        /// </summary>
        public ResultInputPanel ResultInputPanel { get; private set; }

        /// <summary>
        /// Tooltip for btTeilerFaktor. It is cleared and set again each time teiler mode is set up.
        /// </summary>
        private readonly ToolTip toolTipTeiler = new ToolTip();

        /// <summary>
        /// Builds only the fixed controls. Preload must run before use, because it binds the nzQ
        /// reasons that LockGUI selects and it registers the property listener.
        /// </summary>
        public ResultInputSingle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads a starter by start number as if the user had typed it: it selects start-number
        /// mode, fills the field and clicks search. It also marks the entry so that saving or
        /// discarding returns to the overview. The search itself can still stop, for example at the
        /// save prompt for a starter that is already loaded.
        /// </summary>
        public void LoadStarter(string sid)
        {
            this.returnToOverview = true;
            rbStartNr.Checked = true;
            dtbResultStartNr.Text = sid;
            btSearch.PerformClick();
        }

        /// <summary>
        /// Reports an unsaved entry. It returns null when no starter name is shown; otherwise it
        /// returns an ErrorObject naming the starter, start number and contest whose result has not
        /// been saved.
        /// </summary>
        public ErrorObject DoSave()
        {
            if (lName.Text.Length > 0)
            {
                return new ErrorObject
                {
                    Source = "Ergebnis-Eingabe",
                    ErrorMessages = new List<string>
                    {
                        "Das Ergebnis von " + lName.Text + " (Startnr. " + lStartNr.Text + " Wettkampf " + lContest.Text + ") wurde nicht gespeichert!"
                    }
                };
            }
            return null;
        }

        /// <summary>
        /// Setup after construction: stores the parent, sets licence-dependent visibility, colors
        /// and renounce availability, and binds the nzQ reasons. It then registers this control as
        /// a property listener, which Dispose removes again. Last, it restores the expanded or
        /// collapsed state of the four sections.
        /// </summary>
        public void Preload(ResultInputPanel parent)
        {
            ResultInputPanel = parent;
            memberChoice = new MemberChoice();

            tbFirstName.Visible = false;
            tbSurName.Visible = false;

            // SelectForward reads these tags to tell which level a box stands for, so every
            // forward box needs one.
            cbForwardKM.Tag = ForwardLevel.KM;
            cbForwardBM.Tag = ForwardLevel.BM;
            cbForwardLVM.Tag = ForwardLevel.LVM;
            cbForwardDM.Tag = ForwardLevel.DM;

            // The DM forward box stays visible only for the DBSV licence type.
            if (LicenceHost.CurrentLicence.LicenceType != LicenceType.DBSV)
            {
                cbForwardDM.Visible = false;
            }

            // PSSB replaces the four level boxes with the single cbForward check box, which
            // Commit_Click treats as a forward to level DM.
            if (LicenceHost.CurrentLicence.IsPSSB)
            {
                this.cbForwardBM.Visible = false;
                this.cbForwardDM.Visible = false;
                this.cbForwardKM.Visible = false;
                this.cbForwardLVM.Visible = false;
                this.lForwardTo.Text = "Weitermeldung";
                this.cbForward.Visible = true;
            }

            // Colors come from the shared color control, so headers, buttons and gradients match
            // the rest of the module.
            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;

            btClear.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btCommit.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btSearch.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btTeilerFaktor.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            pInput.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            pInput.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

            divInfo.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            divInfo.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            divResultInput.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            divResultInput.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            divExtendedResultInput.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            divExtendedResultInput.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
            divOptions.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            divOptions.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;

            ToolStripMenuItemKonto.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            menuKontoAction.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // Reasons are bound by Id. Search_Click selects a saved reason by that value, and
            // Commit_Click reads the Id back when saving.
            cbbNzq.DisplayMember = "ReasonFullText";
            cbbNzq.ValueMember = "Id";
            cbbNzq.DataSource = DB_Starter.GetNZQReasons();

            // The licence type decides which renounce boxes can be ticked. The same switch is
            // repeated in Search_Click and in ResetGUI, because LockGUI(false) enables both boxes
            // for every licence.
            switch (LicenceHost.CurrentLicence.LicenceType)
            {
                case LicenceType.UNASSIGNED:
                    cbRenounceKM.Enabled = true;
                    cbRenounceBM.Enabled = true;
                    break;
                case LicenceType.BELTELIO:
                    cbRenounceKM.Enabled = false;
                    cbRenounceBM.Enabled = true;
                    break;
                default:
                    cbRenounceKM.Enabled = false;
                    cbRenounceBM.Enabled = false;
                    break;
            }

            // Renounce options are shown only for RSB licences.
            if (!LicenceHost.CurrentLicence.IsRSB)
            {
                lblRenounce.Visible = false;
                cbRenounceKM.Visible = false;
                cbRenounceBM.Visible = false;
            }

            // SYROVAN hides the nzQ and penalty options and relabels the three remaining forward
            // boxes with licence names, shifting them to fit the longer texts.
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                cbNZQ.Visible = false;
                lblNzq.Visible = false;
                cbbNzq.Visible = false;
                cbDisq.Visible = false;
                cbRuleBreak.Visible = false;
                cbAbort.Visible = false;

                cbForwardKM.Text = LicenceType.BELTELIO.Translate();
                cbForwardBM.Text = LicenceType.DM.Translate();
                cbForwardLVM.Text = LicenceType.DBSV.Translate();
                
                cbForwardKM.Visible = true;
                cbForwardBM.Visible = true;
                cbForwardLVM.Visible = true;
                cbForwardBM.Location = new Point(cbForwardBM.Location.X + 60, cbForwardBM.Location.Y);
                cbForwardLVM.Location = new Point(cbForwardLVM.Location.X + 78, cbForwardBM.Location.Y);

                cbForwardDM.Visible = false;
            }

            // Initial value of the record check; later changes arrive through PropertyChanged once
            // the listener below is registered.
            RecordListCheck = DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RECORD_LIST_CHECK, PublicConstants.Settings.DefaultValues.RECORD_LIST_CHECK);
            CSProperties.AddListener(this);

            // Each flag is stored inverted so that the header click handlers below, which toggle
            // the flag, end at the saved state and apply it. Example: a saved true becomes false
            // here. InfoHeader_Click then shows pInfo, sets the flag to true and writes true back.
            // The handlers ignore sender and arguments, so nulls are fine.
            bInfoPanelExpanded = !DBAccess.Settings.GetBoolean("ResultInput_InfoPanel_PanelExpanded", true);
            bResultInputPanelExpanded = !DBAccess.Settings.GetBoolean("ResultInput_ResultInputPanel_PanelExpanded", true);
            bExtendedResultInputPanelExpanded = !DBAccess.Settings.GetBoolean("ResultInput_ExtendedResultInputPanel_PanelExpanded", true);
            bOptionsPanelExpanded = !DBAccess.Settings.GetBoolean("ResultInput_OptionsPanel_PanelExpanded", true);

            ResultInputHeader_Click(null, null);
            InfoHeader_Click(null, null);
            ExtendedResultInputHeader_Click(null, null);
            OptionHeader_Click(null, null);
        }

        public void SetFocus()
        {
            btSearch.Focus();
            btSearch.Select();
        }

        /// <summary>
        /// Toggles the starter-information section between shown and hidden, swaps the plus or
        /// minus icon, and saves the new state under its own settings key. The three handlers that
        /// follow do the same for their own sections.
        /// </summary>
        private void InfoHeader_Click(object sender, EventArgs e)
        {
            if (bInfoPanelExpanded)
            {
                pInfo.Visible = false;
                lblInfoHeader.Image = Resources.plus_icon;
            }
            else
            {
                pInfo.Visible = true;
                lblInfoHeader.Image = Resources.minus_icon;
            }
            bInfoPanelExpanded = !bInfoPanelExpanded;
            DBAccess.Settings.SetBoolean("ResultInput_InfoPanel_PanelExpanded", bInfoPanelExpanded);
        }

        private void ResultInputHeader_Click(object sender, EventArgs e)
        {
            if (bResultInputPanelExpanded)
            {
                pResultInput.Visible = false;
                lblResultInputHeader.Image = Resources.plus_icon;
            }
            else
            {
                pResultInput.Visible = true;
                lblResultInputHeader.Image = Resources.minus_icon;
            }
            bResultInputPanelExpanded = !bResultInputPanelExpanded;
            DBAccess.Settings.SetBoolean("ResultInput_ResultInputPanel_PanelExpanded", bResultInputPanelExpanded);
        }

        private void ExtendedResultInputHeader_Click(object sender, EventArgs e)
        {
            if (bExtendedResultInputPanelExpanded) 
            {
                pExtendedResultInput.Visible = false;
                lblExtendedResultInputHeader.Image = Resources.plus_icon;
            } 
            else 
            {
                pExtendedResultInput.Visible = true;
                lblExtendedResultInputHeader.Image = Resources.minus_icon;
            }
            bExtendedResultInputPanelExpanded = !bExtendedResultInputPanelExpanded;
            DBAccess.Settings.SetBoolean("ResultInput_ExtendedResultInputPanel_PanelExpanded", bExtendedResultInputPanelExpanded);
        }

        private void OptionHeader_Click(object sender, EventArgs e)
        {
            if (bOptionsPanelExpanded)
            {
                pOptionsInput.Visible = false;
                lblOptionHeader.Image = Resources.plus_icon;
            }
            else
            {
                pOptionsInput.Visible = true;
                lblOptionHeader.Image = Resources.minus_icon;
            }
            bOptionsPanelExpanded = !bOptionsPanelExpanded;
            DBAccess.Settings.SetBoolean("ResultInput_OptionsPanel_PanelExpanded", bOptionsPanelExpanded);
        }

        /// <summary>
        /// Shows either the start-number field or the two name fields, matching the selected radio
        /// button, and focuses the visible field with its text selected. rbStartNr wires this
        /// handler to both CheckedChanged and Click.
        /// </summary>
        private void StartNr_CheckedChanged(object sender, EventArgs e)
        {
            if (rbStartNr.Checked)
            {
                dtbResultStartNr.Visible = true;
                tbFirstName.Visible = false;
                tbSurName.Visible = false;
            }
            else
            {
                dtbResultStartNr.Visible = false;
                tbFirstName.Visible = true;
                tbSurName.Visible = true;
            }

            if (tbSurName.Visible)
            {
                tbSurName.Focus();
                tbSurName.SelectAll();
            }
            else if (dtbResultStartNr.Visible)
            {
                dtbResultStartNr.Focus();
                dtbResultStartNr.SelectAll();
            }
        }

        /// <summary>
        /// Pressing Enter in the start-number field starts the search.
        /// </summary>
        void StartNr_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btSearch.PerformClick();
            }
        }

        /// <summary>
        /// Marks each key release on a series box as neither handled nor suppressed, so default
        /// processing of key-up goes on.
        /// </summary>
        private void TextBoxHandled_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = e.SuppressKeyPress = false;
        }

        /// <summary>
        /// Enter runs the search with the entered names and suppresses the key so no further key
        /// handling follows. Ctrl+A selects the whole first name.
        /// </summary>
        private void FirstName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                btSearch.PerformClick();
            }
            else if (e.Modifiers == Keys.Control || e.Modifiers == Keys.ControlKey)
            {
                if(e.KeyCode == Keys.A)
                {
                    tbFirstName.SelectAll();
                }
            }
        }

        /// <summary>
        /// Enter moves from the surname to the first-name field with its text selected, so surname,
        /// Enter, first name, Enter runs a search. Ctrl+A selects the whole surname.
        /// </summary>
        private void Surname_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                tbFirstName.Focus();
                tbFirstName.SelectAll();
            }
            else if (e.Modifiers == Keys.Control || e.Modifiers == Keys.ControlKey)
            {
                if (e.KeyCode == Keys.A)
                {
                    tbSurName.SelectAll();
                }
            }
        }

        /// <summary>
        /// Finds a starter and rebuilds the entry area for them. It runs the blocking checks, fills
        /// the labels and options, builds one box per series, the end-result box and, when needed,
        /// the teiler button and the extended criteria. If the setting is on, it then starts a
        /// machine reading. Returns before LockGUI(false) build no new inputs.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            if(dateSearchBlocked > DateTime.Now)
            {
                return;
            }

            // A loaded starter is marked by a non-empty start number label. Yes saves first and
            // stops the search if the starter is still loaded afterwards, No discards, and Abort
            // leaves everything as it is.
            if (lStartNr.Text.Length > 0)
            {
                switch (ModuleContext.Instance.MessageBoxes.ShowQuestionCancelOption("Möchten Sie den aktuell geladenen Starter speichern?"))
                {
                    case DialogResult.Yes:
                        Commit_Click(null, null);
                        if (lStartNr.Text.Length > 0)
                        {
                            return;
                        }
                        break;
                    case DialogResult.No:
                        ResetGUI();
                        break;
                    case DialogResult.Abort:
                        return;
                }
            }

            // The box list is refilled below, and it is cleared here even when no starter is found
            // later.
            resultboxes.Clear();

            var sid = "";

            // In start-number mode an empty field is reported here, and the empty-string test
            // below then ends the search.
            if (rbStartNr.Checked)
            {
                sid = dtbResultStartNr.Text.Trim();
                if (sid.Length == 0)
                {
                    ModuleContext.Instance.Host.SendMessage(MessageType.WARNING, "Keine Startnummer angegeben!");
                }
            }
            else
            {
                // A name search turns the names into a start number string through MemberChoice;
                // null, NOTHING and NONE are all handled as no match below.
                memberChoice = new MemberChoice();
                sid = memberChoice.GetSNr(tbFirstName.Text, tbSurName.Text);
            }

            if (sid == null)
            {
                ModuleContext.Instance.Host.SendMessage(MessageType.WARNING, "Kein passender Starter gefunden!");
                return;
            }

            if (sid.Equals("NOTHING") || sid.Equals("NONE") || sid.Equals(""))
            {
                ModuleContext.Instance.Host.SendMessage(MessageType.WARNING, "Kein passender Starter gefunden!");
                return;
            }

            var sidInt = int.Parse(sid);

            // Only the first returned row is used. An empty result ends in the no-matching-starter
            // warning at the end of the method.
            var data = DB_Starter.GetStarterForResultInput(sidInt);
            if (data.Rows.Count >= 1)
            {
                var row = data.Rows[0];

                // When the stored renounce value equals the current licence type's number, no
                // result can be entered for this starter.
                if (DBObjects.GetInt(row["renounce"]) == (int)LicenceHost.CurrentLicence.LicenceType)
                {
                    ModuleContext.Instance.MessageBoxes.ShowAlert("Der Starter hat auf die Meisterschaftsteilnahme verzichtet. Daher kann für diesen Starter kein Ergebnis erfasst werden.");
                    return;
                }

                // Disciplines set to forwarding only take no result entry here.
                if (DisciplineControl.IsForwarded(DBObjects.GetInt(row["DIS_ID"])))
                {
                    ModuleContext.Instance.MessageBoxes.ShowAlert("Sie haben diese Disziplin im Schritt Disziplin&Mannschaftsregeln nur zur Weitergabe eingestellt.\nDie Starter dieser Disziplin können nur zur Weitermeldung gespeichert werden, das Vorergebnis wird automatisch als Ergebnis übernommen.");
                    return;
                }

                // LockGUI(false) enables the option controls and resets the nzQ reason to its
                // first entry. ResetGUI then clears the labels and disposes the last starter's
                // boxes and criteria, so nothing of that starter remains before the new data is
                // written.
                LockGUI(false);
                ResetGUI();

                // Setting LoadedContest also refreshes valuationType for the maximum-result check
                // in Commit_Click.
                LoadedContest = ContestControl.Get(DBObjects.GetInt(row["CON_ID"]));

                lPreresult.Text = row["vorergebnis"].ToString();
                lName.Text = row["Nachname"] + ", " + row["Vorname"];

                lClub.Text = row["Verein"].ToString();
                lWKPN.Text = row["WKP"].ToString();

                var sidI = DBObjects.GetInt(row["SID"]);
                lStartNr.Text = sidI.ToString();
                lGebDat.Text = ConfiguratorDBObjects.GetDate(row["GebDat"].ToString()).ToString("dd.MM.yyyy");
                lContest.Text = LoadedContest.Code + "   " + row["disc_label"] + " " + row["cla_label"];

                var teamStr = "";
                // A team number below zero means the starter has no team. Otherwise both number
                // and team ID are shown, for example 2 (17).
                var teamNr = DB_Teams.GetTeamNumberFromStarter(sidI, -1);
                if (teamNr >= 0)
                {
                    teamStr = teamNr + " (" + DB_Teams.GetTeamIDFromStarter(sidI) + ")";
                }
                else
                {
                    teamStr = "keine";
                }
                lTeam.Text = teamStr;

                // Only the saved highest level is ticked here; SelectForward then ticks every
                // lower level. Example: a saved DM ticks cbForwardDM, whose handler also ticks
                // LVM, BM and KM. Any other value leaves all four boxes cleared, as ResetGUI left
                // them.
                var forwardTo = (ForwardLevel)(int)row["forwardTo"];
                switch (forwardTo)
                {
                    case ForwardLevel.DM:
                        cbForwardDM.Checked = true;
                        break;
                    case ForwardLevel.LVM:
                        cbForwardLVM.Checked = true;
                        break;
                    case ForwardLevel.BM:
                        cbForwardBM.Checked = true;
                        break;
                    case ForwardLevel.KM:
                        cbForwardKM.Checked = true;
                        break;
                }

                cbForward.Checked = (bool)row["forward"];
                // Ticking cbNZQ raises NZQ_CheckedChanged, which enables the reason list before
                // the saved reason is selected by value.
                cbNZQ.Checked = ConfiguratorDBObjects.GetBoolean(row["nzq"]);
                if (cbNZQ.Checked)
                {
                    cbbNzq.SelectedValue = row["nzq_reason"].ToString();
                }
                cbAbort.Checked = ConfiguratorDBObjects.GetBoolean(row["abortWK"]);
                cbRuleBreak.Checked = ConfiguratorDBObjects.GetBoolean(row["rulebreak"]);
                cbDisq.Checked = ConfiguratorDBObjects.GetBoolean(row["disq"]);

                // LockGUI(false) above enabled both renounce boxes, so this switch restricts them
                // again by licence type.
                switch (LicenceHost.CurrentLicence.LicenceType) {
                    case LicenceType.UNASSIGNED:
                        cbRenounceKM.Enabled = true;
                        cbRenounceBM.Enabled = true;
                        break;
                    case LicenceType.BELTELIO:
                        cbRenounceKM.Enabled = false;
                        cbRenounceBM.Enabled = true;
                        break;
                    default:
                        cbRenounceKM.Enabled = false;
                        cbRenounceBM.Enabled = false;
                        break;
                }

                // Shows the starter's renounce level. Under the DM licence type, a KM renouncement
                // also disables the BM box.
                var renounce = (RenouncementLevel)DBObjects.GetInt(row["renounce"]);
                switch (renounce)
                {
                    case RenouncementLevel.KM:
                        cbRenounceKM.Checked = true;
                        cbRenounceBM.Checked = false;
                        if(LicenceHost.CurrentLicence.LicenceType == LicenceType.DM)
                        {
                            cbRenounceBM.Enabled = false;
                        }
                        break;
                    case RenouncementLevel.BM:
                        cbRenounceKM.Checked = false;
                        cbRenounceBM.Checked = true;
                        break;
                    default:
                        cbRenounceKM.Checked = false;
                        cbRenounceBM.Checked = false;
                        break;
                }

                if (!LicenceHost.CurrentLicence.IsRSB)
                {
                    lblRenounce.Visible = false;
                    cbRenounceKM.Visible = false;
                    cbRenounceBM.Visible = false;
                }

                tbRtmMsg.Text = DB_Forward.GetRtmMsg(sidI);

                // Disposes every dynamic control of the previous starter but keeps tbEndResult and
                // btTeilerFaktor, which are fields reused for each starter. Clear then detaches
                // those two as well, and they are added back below when needed.
                foreach (Control control in pResultTextboxPanel.Controls)
                {
                    if (control.Name.CompareTo(tbEndResult.Name) != 0 && control.Name.CompareTo(btTeilerFaktor.Name) != 0)
                    {
                        control.Dispose();
                    }
                }
                pResultTextboxPanel.Controls.Clear();

                // The half flag chooses the pair of columns for series and shots: HP when set, VP
                // otherwise. If either value does not parse, the error is logged, serien stays 0
                // and the no-series hint is shown.
                bool startBoolean = ConfiguratorDBObjects.GetBoolean(row["half"]);
                var serien = 0;
                try
                {
                    if (startBoolean)
                    {
                        serien = int.Parse(row["serieHP"].ToString());
                        shotCount = int.Parse(row["shotsHP"].ToString());
                    }
                    else
                    {
                        serien = int.Parse(row["serieVP"].ToString());
                        shotCount = int.Parse(row["shotsVP"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    Log.Err.WriteLine(this, ex.ToString());
                    this.NoSeriesInput();
                }

                if (serien == 0)
                {
                    this.NoSeriesInput();
                }
                else
                {
                    pResultTextboxPanel.SuspendLayout();
                    pExtendedResultInput.SuspendLayout();
                    // Box layout: ten boxes per row, rows 43 pixels apart, the first row 5 pixels
                    // from the top. newLineHeight serves as the box width: 48 by default, wider
                    // below for decimal and teiler values.
                    var anzahlProZeile = 10;
                    var newLineActive = false;
                    var newLineHeight = 48;
                    var startX = 0;
                    var shiftY = 0;
                    var shiftYPanel = 5;
                    var positionX = 0;
                    for (var i = 0; i < serien; i++)
                    {
                        // A new row starts after every ten boxes. Example: the box with i = 10 is
                        // placed on the second row at startX 1 and shiftYPanel 48, while i = 9 is
                        // the tenth box of the first row.
                        if (i % anzahlProZeile == 0 && i != 0)
                        {
                            shiftYPanel += 43;
                            startX = 1;
                            shiftY++;
                        }
                        else
                        {
                            startX++;
                        }

                        doubleResult = false;
                        teilerResult = false;
                        // valuation_type 200 switches to decimal series values with boxes 61 wide.
                        // Value 300 also switches on teiler mode, with boxes 71 wide. Any other
                        // value keeps whole-number input. The value is the same row field for
                        // every box, so the flags are the same on every pass.
                        if (row["valuation_type"].ToString().CompareTo("200") == 0)
                        {
                            doubleResult = true;
                            newLineHeight = 61;
                        }
                        else if (row["valuation_type"].ToString().CompareTo("300") == 0)
                        {
                            doubleResult = true;
                            teilerResult = true;
                            newLineHeight = 71;
                        }

                        // Boxes start 64 pixels apart, the first at x 16. Example: startX 1 gives
                        // 16, startX 2 gives 32 + 48 = 80, and startX 10 gives 160 + 432 = 592.
                        positionX = startX * 16 + (startX - 1) * 48;

                        var result = new ResultTextBox
                        {
                            Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
                            Location = new Point(positionX, shiftYPanel),
                            Name = "textBox" + i,
                            Size = new Size(newLineHeight, 31),
                            TabIndex = i,
                            Text = "",
                            TextAlign = HorizontalAlignment.Center
                        };
                        // The total is recomputed when a box is entered, clicked or left, and
                        // Enter moves on through ResultTextBox_KeyDown. In decimal mode the box
                        // also accepts the comma and reformats its value when it loses focus.
                        result.KeyUp += TextBoxHandled_KeyUp;
                        result.KeyDown += ResultTextBox_KeyDown;
                        result.Enter += ResultTextBox_GotFocus;
                        result.Click += ResultTextBox_GotFocus;
                        result.LostFocus += ResultTextBox_GotFocus;
                        result.ErrorListener = _textbox_error_provider;
                        if (doubleResult)
                        {
                            result.AllowedCharacters = ",";
                            result.LostFocus += ResultTextBox_CheckDouble;
                        }
                        // Boxes go into the panel first, in series order, so panel index i is
                        // series box i. The end-result box and the teiler button always come after
                        // them. Commit_Click and TeilerFaktor_Click rely on this order when they
                        // subtract one or two from the control count.
                        resultboxes.Add(result);
                        pResultTextboxPanel.Controls.Add(result);

                        // After the last box, the end-result box goes on the same row, 16 pixels
                        // to its right and 30 pixels wider than a series box. Example: six
                        // whole-number series put the last box at 6 * 16 + 5 * 48 = 336 and the
                        // end result at 336 + 48 + 16 = 400, width 78.
                        if (i + 1 == serien)
                        {
                            if (newLineActive)
                            {
                                shiftYPanel += 43;
                            }
                            else
                            {
                                positionX = positionX + newLineHeight + 16;
                            }

                            tbEndResult.BackColor = ModuleContext.Instance.ColorControl.BackColor;
                            tbEndResult.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                            tbEndResult.Location = new Point(positionX, shiftYPanel);
                            tbEndResult.Name = "EndResult";
                            tbEndResult.Size = new Size(newLineHeight + 30, 31);
                            tbEndResult.TabIndex = i;
                            tbEndResult.Text = "";
                            tbEndResult.Enabled = false;
                            tbEndResult.TextAlign = HorizontalAlignment.Center;
                            pResultTextboxPanel.Controls.Add(tbEndResult);
                        }
                        // Panel heights follow the lowest row. One row gives a box panel of 5 + 40
                        // = 45 and an input section of 72; eleven to twenty series give 88 and
                        // 115.
                        pResultTextboxPanel.Size = new Size(1100, shiftYPanel + 40);
                        pResultTextboxPanel.MinimumSize = new Size(1100, shiftYPanel + 40);
                        pResultTextboxPanel.MaximumSize = new Size(1100, shiftYPanel + 40);
                        pResultInput.Size = new Size(1100, shiftYPanel + 67);
                        pResultInput.MinimumSize = new Size(1100, shiftYPanel + 67);
                        pResultInput.MaximumSize = new Size(1100, shiftYPanel + 67);
                    }

                    // Saved series are stored as one string joined by '$', and a single space
                    // means none. They are written back only when there are no more values than
                    // series boxes, and then the saved total is shown too. Example: 95$97$93 with
                    // three series fills boxes 0 to 2.
                    if (!row["serien"].ToString().Equals(" "))
                    {
                        var strArray = row["serien"].ToString().Split('$');
                        if (strArray.Length <= pResultTextboxPanel.Controls.Count - 1)
                        {
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                pResultTextboxPanel.Controls[i].Text = strArray[i];
                            }
                            tbEndResult.Text = row["result"].ToString();
                        }
                    }

                    // In teiler mode the button is placed to the right of the end-result box and
                    // added last. Otherwise it stays out of the panel, so the control count in
                    // Commit_Click matches teilerResult.
                    if (teilerResult)
                    {
                        pResultTextboxPanel.Controls.Remove(btTeilerFaktor);
                        btTeilerFaktor.Location = new Point(this.tbEndResult.Location.X + this.tbEndResult.Width + 5, this.tbEndResult.Location.Y);
                        btTeilerFaktor.Visible = true;
                        toolTipTeiler.RemoveAll();
                        toolTipTeiler.SetToolTip(btTeilerFaktor, "Dividiert alle Teiler durch 2,5. Kann als Ausgleich für Pistolenschützen verwendet werden.");
                        pResultTextboxPanel.Controls.Add(btTeilerFaktor);

                    }
                    else
                    {
                        pResultTextboxPanel.Controls.Remove(btTeilerFaktor);
                    }

                    // While IsVMReport is set, extended criteria are not built, loaded, validated
                    // or saved.
                    if (!ModuleContext.Instance.IsVMReport)
                    {
                        foreach (var x in pExtendedResultInput.Controls)
                        {
                            ((Control)x).Dispose();
                        }
                        pExtendedResultInput.Controls.Clear();

                        // Builds one component per configured criterion id and skips ids that have
                        // no case here. ResetGUI emptied the list above, so it holds only this
                        // starter's components. The components for hit, shot-value, inner-ten, ten
                        // and archery counts also receive shotCount.
                        var resultcriterias = DB_Disciplines.GetDisciplineResultCriterias(loadedContest.DIS_ID, true);
                        if (resultcriterias.Count == 0)
                        {
                            var label = new Label()
                            {
                                Text = "Keine weiteren Wertungskriterien für diese Disziplin im Schritt Disziplin- und Mannschaftsregeln angegeben.",
                                Dock = DockStyle.Top
                            };
                            pExtendedResultInput.Controls.Add(label);
                        }
                        else
                        {
                            var summe = 0;
                            var dock = DockStyle.Bottom;
                            for (var i = 0; i < resultcriterias.Count; i++)
                            {
                                var c = resultcriterias[i];
                                var id = c.Id;
                                switch (id)
                                {
                                    case 110:
                                        var r110 = new R110_3Playoff(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r110);
                                        this.extendeResultComponentsList.Add(r110);
                                        summe += r110.Height;
                                        break;
                                    case 120:
                                        var r120 = new R120_6Playoff(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r120);
                                        this.extendeResultComponentsList.Add(r120);
                                        summe += r120.Height;
                                        break;
                                    case 150:
                                        var r150 = new R150_3PlayoffFastRun(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r150);
                                        this.extendeResultComponentsList.Add(r150);
                                        summe += r150.Height;
                                        break;
                                    case 160:
                                        var r160 = new R160_LowermostValue(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r160);
                                        this.extendeResultComponentsList.Add(r160);
                                        summe += r160.Height;
                                        break;
                                    case 170:
                                        var r170 = new R170_BestTargetValue(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r170);
                                        this.extendeResultComponentsList.Add(r170);
                                        summe += r170.Height;
                                        break;
                                    case 180:
                                        var r180 = new R180_HitCount(c.Order, shotCount)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r180);
                                        this.extendeResultComponentsList.Add(r180);
                                        summe += r180.Height;
                                        break;
                                    case 200:
                                        var r200 = new R200_ShotValueCount(c.Order, shotCount)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r200);
                                        this.extendeResultComponentsList.Add(r200);
                                        summe += r200.Height;
                                        break;
                                    case 203:
                                        var r203 = new R203_ShotValueCount_Last10Shots(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r203);
                                        this.extendeResultComponentsList.Add(r203);
                                        summe += r203.Height;
                                        break;
                                    case 220:
                                        var r220 = new R220_InnerTen(c.Order, shotCount)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r220);
                                        this.extendeResultComponentsList.Add(r220);
                                        summe += r220.Height;
                                        break;
                                    case 230:
                                        var r230 = new R230_TenthResult(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r230);
                                        this.extendeResultComponentsList.Add(r230);
                                        summe += r230.Height;
                                        break;
                                    case 500:
                                        var r500 = new R500_LowerShotValueCount(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r500);
                                        this.extendeResultComponentsList.Add(r500);
                                        summe += r500.Height;
                                        break;
                                    case 510:
                                        var r510 = new R510_ShotValueComparison(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r510);
                                        this.extendeResultComponentsList.Add(r510);
                                        summe += r510.Height;
                                        break;
                                    case 520:
                                        var r520 = new R520_InnerSixMouche(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r520);
                                        this.extendeResultComponentsList.Add(r520);
                                        summe += r520.Height;
                                        break;
                                    case 530:
                                        var r530 = new R530_CenterDistanceLastShot(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r530);
                                        this.extendeResultComponentsList.Add(r530);
                                        summe += r530.Height;
                                        break;
                                    case 540:
                                        var r540 = new R540_3PlayoffFailedShot(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r540);
                                        this.extendeResultComponentsList.Add(r540);
                                        summe += r540.Height;
                                        break;
                                    case 550:
                                        var r550 = new R550_PlattlDistance(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r550);
                                        this.extendeResultComponentsList.Add(r550);
                                        summe += r550.Height;
                                        break;
                                    case 570:
                                        var r570 = new R570_TenCount(c.Order, shotCount)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r570);
                                        this.extendeResultComponentsList.Add(r570);
                                        summe += r570.Height;
                                        break;
                                    case 610:
                                    case 611:
                                    case 620:
                                    case 630:
                                    case 640:
                                        var r6xx = new R6xx_Archery_Count((ResultCriteria.CriteriaType)c.Id, c.Order, shotCount)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r6xx);
                                        this.extendeResultComponentsList.Add(r6xx);
                                        summe += r6xx.Height;
                                        break;
                                    case 700:
                                        var r700 = new R700_CenterDistance(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r700);
                                        this.extendeResultComponentsList.Add(r700);
                                        summe += r700.Height;
                                        break;
                                    case 701:
                                        var r701 = new R701_CenterDistance_Last10Shots(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r701);
                                        this.extendeResultComponentsList.Add(r701);
                                        summe += r701.Height;
                                        break;
                                    case 910:
                                        var r910 = new R910_BestTeiler(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r910);
                                        this.extendeResultComponentsList.Add(r910);
                                        summe += r910.Height;
                                        break;
                                    case 900:
                                        var r900 = new R900_Age(c.Order)
                                        {
                                            Dock = dock
                                        };
                                        this.pExtendedResultInput.Controls.Add(r900);
                                        this.extendeResultComponentsList.Add(r900);
                                        summe += r900.Height;
                                        break;
                                }
                            }
                            // The manual-evaluation component is always appended after the
                            // criteria and gets a reference back to this control. The panel height
                            // becomes the sum of all component heights.
                            var manualEvaluation = new R990_ManualEvaluation
                            {
                                Dock = dock,
                                ResultInputSingle = this
                            };
                            this.pExtendedResultInput.Controls.Add(manualEvaluation);

                            summe += manualEvaluation.Height;

                            pExtendedResultInput.Height = summe;
                        }
                    }

                    // Each component loads the values saved for this start number.
                    if (!ModuleContext.Instance.IsVMReport)
                    {
                        foreach (var ic in extendeResultComponentsList)
                        {
                            ic.LoadValues(sidInt);
                        }
                    }
                    // Layout was suspended while the controls were added; resuming it here applies
                    // all positions at once.
                    pResultTextboxPanel.ResumeLayout();
                    pExtendedResultInput.ResumeLayout();
                    pResultTextboxPanel.PerformLayout();
                    pExtendedResultInput.PerformLayout();

                    // With AutoReadResults on, a machine reading starts at once when no total is
                    // saved yet (empty or 0); if a total exists, the user is asked first. Shots
                    // per series are the total shots divided by the series count, for example 40
                    // shots in 4 series give 10.
                    if (DBAccess.Settings.GetBoolean("AutoReadResults", false))
                    {
                        if (tbEndResult.Text.Length > 0 && tbEndResult.Text.CompareTo("0") != 0)
                        {
                            if (MessageBox.Show(this, "Soll das Ergebnis für diesen Starter von der Auswertmaschine eingelesen werden?", "Ergebnis bereits vorhanden", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                int sps;
                                if (startBoolean)
                                {
                                    sps = int.Parse(row["shotsHP"].ToString());
                                }
                                else
                                {
                                    sps = int.Parse(row["shotsVP"].ToString());
                                }
                                this.GetResultFromMachineCom(sps / serien, serien);
                            }
                        }
                        else
                        {
                            int sps;
                            if (startBoolean)
                            {
                                sps = int.Parse(row["shotsHP"].ToString());
                            }
                            else
                            {
                                sps = int.Parse(row["shotsVP"].ToString());
                            }
                            this.GetResultFromMachineCom(sps / serien, serien);
                        }
                    }
                }
                // Focus goes to the first control of the series panel: the first box, or the
                // no-series hint when no boxes were built.
                if (pResultTextboxPanel.Controls.Count > 0)
                {
                    pResultTextboxPanel.Controls[0].Focus();
                }
            }
            else
            {
                ModuleContext.Instance.Host.SendMessage(MessageType.WARNING, "Kein passender Starter gefunden!");
            }
            // The data table is released on both branches once its row has been read.
            data.Dispose();
        }

        /// <summary>
        /// Enter in a series box moves to the next control in tab order. When that control is the
        /// end-result box, the total is recomputed and focus jumps to the commit button instead,
        /// skipping the read-only total. The key is suppressed in both cases.
        /// </summary>
        private void ResultTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (GetNextControl((Control)sender, true).Name.Equals("EndResult"))
                {
                    ResultTextBox_GotFocus(sender, e);
                    btCommit.Focus();
                }
                else
                {
                    GetNextControl((Control)sender, true).Focus();
                }
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Recomputes the end-result box from all filled controls of the series panel, skipping the
        /// end-result box by name. Empty boxes add nothing. After the teiler conversion it is
        /// called with a null sender, and then no text is selected.
        /// </summary>
        private void ResultTextBox_GotFocus(object sender, EventArgs e)
        {
            if(sender != null)
            {
                ((TextBox)sender).SelectAll();
            }

            decimal result = 0;

            // Teiler mode keeps the smallest entered value and also skips the teiler button. 10000
            // is the start value; if it is still there, no box was filled and the result is 0.
            // Example: 45.3, 12.8 and 30.0 give 12.8.
            if (teilerResult)
            {
                var min = new decimal(10000, 0, 0, false, 0);
                foreach (var control in pResultTextboxPanel.Controls)
                {
                    if(!"".Equals(((Control)control).Text) && !((Control)control).Name.Equals("EndResult") && ((Control)control).Name.CompareTo("btTeilerFaktor") != 0)
                    {
                        if (min > decimal.Parse(((Control)control).Text))
                        {
                            min = decimal.Parse(((Control)control).Text);
                        }
                    }
                }
                result = min == new decimal(10000, 0, 0, false, 0) ? 0 : min;
            }
            else
            {
                // Otherwise the values are summed, for example 95, 97 and 93 give 285. The teiler
                // button is in the panel only in teiler mode, so it is never summed here.
                foreach (var control in pResultTextboxPanel.Controls)
                {
                    if (!"".Equals(((Control)control).Text) && !((Control)control).Name.Equals("EndResult"))
                    {
                        result += decimal.Parse(((Control)control).Text);
                    }
                }
            }

            tbEndResult.Text = result.ToString();
        }

        /// <summary>
        /// In decimal mode a non-empty box is reformatted, on leaving, to one decimal place in the
        /// current culture, so 10.46 becomes 10.5 and 9 becomes 9.0. Text that does not parse stays
        /// as it is and a warning is shown.
        /// </summary>
        private void ResultTextBox_CheckDouble(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text.Length > 0)
            {
                try
                {
                    var x = double.Parse(((TextBox)sender).Text);
                    ((TextBox)sender).Text = x.ToString("##0.0");
                }
                catch (Exception)
                {
                    ModuleContext.Instance.Host.SendMessage(MessageType.WARNING, "Kein gültige Eingabe für Zehntelwertung!");
                }
            }
        }

        /// <summary>
        /// Keeps the four forward levels cumulative: ticking a level ticks every lower one, and
        /// clearing a level clears every higher one. Each change raises CheckedChanged on another
        /// box and calls this handler again. The chain ends because setting Checked to its current
        /// value raises no event. Example: clearing BM clears DM and LVM while KM stays ticked.
        /// </summary>
        private void SelectForward(object sender, EventArgs e)
        {
            var c = sender as CheckBox;
            if (c.Checked)
            {
                switch((ForwardLevel)c.Tag)
                {
                    case ForwardLevel.KM: cbForwardKM.Checked = true;
                        break;
                    case ForwardLevel.BM: cbForwardBM.Checked = true; cbForwardKM.Checked = true;
                        break;
                    case ForwardLevel.LVM: cbForwardLVM.Checked = true; cbForwardBM.Checked = true; cbForwardKM.Checked = true;
                        break;
                    case ForwardLevel.DM: cbForwardDM.Checked = true; cbForwardLVM.Checked = true; cbForwardBM.Checked = true; cbForwardKM.Checked = true;
                        break;
                }
            }
            else
            {
                switch ((ForwardLevel)c.Tag)
                {
                    case ForwardLevel.KM: cbForwardDM.Checked = false; cbForwardLVM.Checked = false; cbForwardBM.Checked = false; cbForwardKM.Checked = false;
                        break;
                    case ForwardLevel.BM: cbForwardDM.Checked = false; cbForwardLVM.Checked = false; cbForwardBM.Checked = false;
                        break;
                    case ForwardLevel.LVM: cbForwardDM.Checked = false; cbForwardLVM.Checked = false;
                        break;
                    case ForwardLevel.DM: cbForwardDM.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The two renounce levels exclude each other: ticking one clears the other, and the BM
        /// handler below mirrors this one.
        /// </summary>
        private void RenounceKM_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRenounceKM.Checked)
            {
                cbRenounceBM.Checked = false;
            }
        }

        private void RenounceBM_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRenounceBM.Checked)
            {
                cbRenounceKM.Checked = false;
            }
        }

        /// <summary>
        /// The reason list can be used only while nzQ is ticked.
        /// </summary>
        private void NZQ_CheckedChanged(object sender, EventArgs e)
        {
            this.cbbNzq.Enabled = this.cbNZQ.Checked;
        }
        /// <summary>
        /// Discards the current entry without saving. It locks and clears the form, then returns to
        /// the overview when the starter came from LoadStarter.
        /// </summary>
        private void Clear_Click(object sender, EventArgs e)
        {
            this.LockGUI(true);
            this.ResetGUI();

            if (returnToOverview)
            {
                returnToOverview = false;
                this.ResultInputPanel?.SelectOverview();
            }
        }

        /// <summary>
        /// Opens the machine configuration on the shared MachineComControl and creates it on first
        /// use. The Auswertmaschinen menu entry does the same.
        /// </summary>
        private void Settings_Click(object sender, EventArgs e)
        {
            if (mcom == null)
            {
                mcom = new MachineComControl();
            }
            new MachineConfigDialog(mcom).ShowDialog();
        }

        /// <summary>
        /// Each import menu entry opens the electronic result import dialog for one machine type,
        /// modal to this control.
        /// </summary>
        private void HaeringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ElectronicResultImportDialog(MachineConfig.MachineType.HAERING).ShowDialog(this);
        }

        private void MeytonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ElectronicResultImportDialog(MachineConfig.MachineType.MEYTON).ShowDialog(this);
        }

        private void DisagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ElectronicResultImportDialog(MachineConfig.MachineType.DISAG).ShowDialog(this);
        }

        private void SiusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ElectronicResultImportDialog(MachineConfig.MachineType.SIUS).ShowDialog(this);
        }

        private void QuantumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ElectronicResultImportDialog(MachineConfig.MachineType.SPORTQUANTUM).ShowDialog(this);
        }

        private void AuswertmaschineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mcom == null)
            {
                mcom = new MachineComControl();
            }
            new MachineConfigDialog(mcom).ShowDialog();
        }

        /// <summary>
        /// After confirmation, divides every filled series value by 2.5 and keeps one decimal, so
        /// 30.0 becomes 12.0 and 12.8 becomes 5.1, then recomputes the total. The loop stops two
        /// short of the control count to leave out the end-result box and the teiler button, which
        /// are the last two panel controls in teiler mode.
        /// </summary>
        private void TeilerFaktor_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Möchten Sie wirklich alle Teiler durch 2,5 dividieren? Die Umrechnung kann nicht wieder rückgänig gemacht werden.", "Aktion durchführen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                for (int i = 0; i < pResultTextboxPanel.Controls.Count - 2; i++)
                {
                    if (((Control)pResultTextboxPanel.Controls[i]).Text.Length > 0)
                    {
                        ((Control)pResultTextboxPanel.Controls[i]).Text = (decimal.Parse(((Control)pResultTextboxPanel.Controls[i]).Text) / new decimal(25, 0, 0, false, 1)).ToString("F1");
                    }
                }
                ResultTextBox_GotFocus(null, null);
            }
        }

        /// <summary>
        /// Validates and saves the loaded entry, then handles records and ties and returns the form
        /// to its empty state. The steps run in order: range and criteria checks, the series
        /// string, the nzQ reason prompt, the forward level, database writes, shot pictures, record
        /// checks, and the reset. Any return before DB_Starter.SetResult leaves the starter loaded,
        /// which Search_Click reads to see whether the save on its prompt went through.
        /// </summary>
        private void Commit_Click(object sender, EventArgs e)
        {
            double result = tbEndResult.Text.Length == 0 ? 0 : double.Parse(tbEndResult.Text);
            // The upper bound is the shot count times the value of one shot for the valuation
            // type, and a bound of 0 turns the check off. Example: with 40 shots and a shot value
            // of 10, any total above 400 is rejected.
            double maxResult = shotCount * ValuationType.GetShotValue(valuationType);
            if (result > maxResult && maxResult > 0.0)
            {
                string message = string.Format("Das Ergebnis {0:F2} ist höher als das mögliche Maximalergebnis ({1:F2})", result, maxResult);
                ModuleContext.Instance.MessageBoxes.ShowAlert(message);
                return;
            }

            // Every extended criteria component must accept the total, and the first one that
            // rejects it stops the save.
            if (!ModuleContext.Instance.IsVMReport)
            {
                foreach (var extendedResult in extendeResultComponentsList)
                {
                    if (!extendedResult.ValidateValues(result))
                    {
                        string message = "Die Eingaben der erweiterten Ergebniseingabe sind fehlerhaft, bitte korrigieren Sie die Eingaben.";
                        ModuleContext.Instance.MessageBoxes.ShowAlert(message);

                        return;
                    }
                }
            }

            // Any empty series box marks the entry as incomplete. The loop leaves out the
            // end-result box and, in teiler mode, the teiler button, which follow the series
            // boxes.
            var serien = "";
            var fehlt = false;
            for (int i = 0; i < pResultTextboxPanel.Controls.Count - (teilerResult ? 2 : 1); i++)
            {
                if (pResultTextboxPanel.Controls[i].Text.Equals(""))
                {
                    fehlt = true;
                }
            }

            // An incomplete entry can still be saved after confirmation; series and total are then
            // stored as empty strings, while options, the note and the criteria are saved. Cancel
            // puts focus back into the first box.
            if (fehlt)
            {
                var result2 = ModuleContext.Instance.MessageBoxes.ShowWarning(MessageBoxButtons.OKCancel, "Es wurden nicht in alle Ergebnisfelder ein Ergebnis eingegeben.\nEs wird kein Ergebnis für den Starter in die Datenbank eingetragen.");
                switch (result2)
                {
                    case DialogResult.OK:
                        serien = "";
                        break;
                    case DialogResult.Cancel:
                        pResultTextboxPanel.Controls[0].Focus();
                        return;
                }
            }
            else
            {
                // Teiler values are stored sorted from largest to smallest, so 12.8, 45.3 and 30.0
                // become 45.3$30.0$12.8, and the trailing '$' is cut off.
                if (teilerResult)
                {
                    var listOfTeiler = new List<decimal>();
                    for (int i = 0; i < pResultTextboxPanel.Controls.Count - 2; i++)
                    {
                        listOfTeiler.Add(decimal.Parse(pResultTextboxPanel.Controls[i].Text));
                    }
                    listOfTeiler.Sort((a, b) => -1 * a.CompareTo(b));
                    foreach (var teiler in listOfTeiler)
                    {
                        serien += teiler + "$";
                    }
                    serien = serien.Remove(serien.Length - 1);
                }
                else
                {
                    // Other values are stored in box order with '$' between them, for example
                    // 95$97$93.
                    for (int i = 0; i < pResultTextboxPanel.Controls.Count - 1; i++)
                    {
                        serien = serien + pResultTextboxPanel.Controls[i].Text;
                        if (i + 1 < pResultTextboxPanel.Controls.Count - 1)
                        {
                            serien += "$";
                        }
                    }
                }
            }

            // An nzQ entry without a reason needs confirmation: OK saves anyway, and Cancel moves
            // focus to the reason list. The selected reason Id is passed to the save even when nzQ
            // is not ticked.
            var grund = cbbNzq.SelectedValue.ToString();
            if (cbNZQ.Checked && grund.Length == 0)
            {
                var result3 = ModuleContext.Instance.MessageBoxes.ShowWarning(MessageBoxButtons.OKCancel, "Es wurde kein nzQ-Grund ausgewählt.\nDiese Information ist für die Weitermeldung erforderlich.");
                switch (result3)
                {
                    case DialogResult.OK:
                        break;
                    case DialogResult.Cancel:
                        cbbNzq.Focus();
                        return;
                }
            }

            var forward = false;
            var requestedForwardLevel = ForwardLevel.CURRENT;
            // Under PSSB the single cbForward box sets the forward flag and asks for level DM.
            if (LicenceHost.CurrentLicence.IsPSSB)
            {
                forward = cbForward.Checked;
                if (cbForward.Checked)
                {
                    requestedForwardLevel = ForwardLevel.DM;
                }
            }
            else
            {
                // Otherwise the forward flag is the box of the level that belongs to the licence
                // type. Licence types not listed leave the flag false.
                switch (LicenceHost.CurrentLicence.LicenceType)
                {
                    case LicenceType.GOALS:
                    case LicenceType.UNASSIGNED:
                        forward = cbForwardKM.Checked;
                        break;
                    case LicenceType.BELTELIO:
                    case LicenceType.BBD:
                        forward = cbForwardBM.Checked;
                        break;
                    case LicenceType.SYROVAN:
                    case LicenceType.DM:
                        forward = cbForwardLVM.Checked;
                        break;
                    case LicenceType.DBSV:
                    case LicenceType.DSPS:
                        forward = cbForwardDM.Checked;
                        break;
                }
                // The requested level is the highest ticked box, and CURRENT when none is ticked.
                // Because SelectForward keeps the levels cumulative, this matches the highest
                // level the user chose.
                if (cbForwardDM.Checked)
                {
                    requestedForwardLevel = ForwardLevel.DM;
                }
                else if (cbForwardLVM.Checked)
                {
                    requestedForwardLevel = ForwardLevel.LVM;
                }
                else if (cbForwardBM.Checked)
                {
                    requestedForwardLevel = ForwardLevel.BM;
                }
                else if (cbForwardKM.Checked)
                {
                    requestedForwardLevel = ForwardLevel.KM;
                }
                else 
                {
                    requestedForwardLevel = ForwardLevel.CURRENT;
                }
            }
            var sid = int.Parse(lStartNr.Text);
            // A KM renouncement takes precedence over BM, though the two boxes already exclude
            // each other.
            var renounce = cbRenounceKM.Checked ? RenouncementLevel.KM : cbRenounceBM.Checked ? RenouncementLevel.BM : RenouncementLevel.NONE; 
            // For an incomplete entry an empty total is written, even if the end-result box shows
            // a partial sum.
            DB_Starter.SetResult(sid, serien, fehlt ? "" : tbEndResult.Text, cbNZQ.Checked, cbDisq.Checked, cbAbort.Checked, forward, (int)requestedForwardLevel, grund, cbRuleBreak.Checked, renounce);
            DB_Forward.SetRtmMsg(sid, tbRtmMsg.Text);
            if (!ModuleContext.Instance.IsVMReport)
            {
                foreach (var extendedResult in extendeResultComponentsList)
                {
                    extendedResult.SaveValues(sid);
                }
            }

            // Shot pictures are stored only when this entry was read from the machine and shots
            // came back.
            if (machineresults && shotsX != null && shotsX.Count > 0)
            {
                DB_Shotpic.SetShotPic(shotsX, sid, machineConfig == null ? MachineConfig.MachineType.UNKNOWN : machineConfig.MachineTypeValue);
            }

            // A record check runs only for a complete entry with a total, for ChampionShot and
            // when record checking is switched on. A
            // record key that already exists is skipped, so saving again does not prompt again.
            if (ModuleContext.Instance.IsChampionShot && RecordListCheck && !fehlt && tbEndResult.Text.Length > 0)
            {
                highValModule = RecordList.ModuleContext.GetInstance(ModuleContext.Instance.Host, LicenceHost.CurrentLicence.NumberString);
                var continueRewriteRecord = false;
                var record = new RecordEntry
                {
                    RecordType = RecordType.Individual,
                    ContestCode = LoadedContest.Code,
                    ContestLabel = LoadedContest.Label,
                    ShotCount = shotCount,
                    StartId = sid,
                    StartName = lName.Text,
                    ClubId = 0,
                    ClubName = lClub.Text,
                    HighDate = DateTime.Now,
                    HighValue = decimal.Parse(tbEndResult.Text),
                    HighFinalValue = new decimal(0, 0, 0, false, 1),
                    Final = false,
                    HighDetails = serien.Replace('$', ',').TrimEnd(','),
                    ChampionshipName = ChampionshipControl.Instance.ProjectInfo.Title
                };
                // A record key that is already stored skips the check. Otherwise CheckRecord
                // decides between no record, a beaten record and a first record. A non-record is
                // stored as such with an info message. In the other two cases the record is added
                // to the module and stored only after the user answers Yes.
                if (!DB_Records.RecordExists(record))
                {
                    record.RecordStatus = highValModule.DataSouce.CheckRecord(record);
                    switch (record.RecordStatus)
                    {
                        case RecordStatus.NotRecordHolder:
                            ModuleContext.Instance.MessageBoxes.ShowInfo("Folgender Einzelrekord wurde eingestellt:\n  " + record.HighDate.ToShortDateString() + "\n  " + record.StartName + "\n  " + record.HighValue + "\n");
                            DB_Records.UpsertNoRecord(record);
                            break;
                        case RecordStatus.RecordHolder:
                            continueRewriteRecord = ModuleContext.Instance.MessageBoxes.ShowQuestion("Der bisherige Einzelrekord wurde übertroffen:\n  " + record.HighDate.ToShortDateString() + "\n  " + record.StartName + "\n  " + record.HighValue + "\n\nMöchten Sie den neuen Rekord eintragen?") == DialogResult.Yes;
                            break;
                        case RecordStatus.New:
                            continueRewriteRecord = ModuleContext.Instance.MessageBoxes.ShowQuestion("Es wurde ein neuer Einzelrekord aufgestellt, möchten Sie diesen eintragen?") == DialogResult.Yes;
                            break;
                    }
                    if (continueRewriteRecord)
                    {
                        highValModule.DataSouce.AddValue(record);
                        DB_Records.UpsertRecord(record);
                    }
                }

                // The team check follows whatever the individual check did. It runs only when the
                // starter belongs to a team and GetTeamResultIfComplete returns a positive total.
                // It uses the team ID as StartId, all member names joined by ';', and the same
                // prompts as the individual check.
                continueRewriteRecord = false;
                var tId = DB_Teams.GetTIDforStart(sid);
                if (tId > 0)
                {
                    var teamResult = DB_Teams.GetTeamResultIfComplete(tId);
                    if (teamResult > 0)
                    {
                        var team = DB_Teams.GetTeamByTID(tId);
                        if (team != null)
                        {
                            record = new RecordEntry
                            {
                                RecordType = RecordType.Team,
                                ContestCode = team.Contest.Code,
                                ContestLabel = team.Contest.Label,
                                ShotCount = shotCount,
                                StartId = tId,
                                StartName = team.GetAllNames(";"),
                                ClubId = 0,
                                ClubName = lClub.Text,
                                HighDate = DateTime.Now,
                                HighValue = teamResult,
                                HighFinalValue = new decimal(0, 0, 0, false, 1),
                                Final = false,
                                HighDetails = "",
                                ChampionshipName = ChampionshipControl.Instance.ProjectInfo.Title
                            };
                            if (!DB_Records.RecordExists(record))
                            {
                                record.RecordStatus = highValModule.DataSouce.CheckRecord(record);
                                switch (record.RecordStatus)
                                {
                                    case RecordStatus.NotRecordHolder:
                                        ModuleContext.Instance.MessageBoxes.ShowInfo("Folgender Mannschaftsrekord wurde eingestellt:\n  " + record.HighDate.ToShortDateString() + "\n  " + record.StartName + "\n  " + record.HighValue + "\n");
                                        DB_Records.UpsertNoRecord(record);
                                        break;
                                    case RecordStatus.RecordHolder:
                                        continueRewriteRecord = ModuleContext.Instance.MessageBoxes.ShowQuestion("Der bisherige Mannschaftsrekord wurde übertroffen:\n  " + record.HighDate.ToShortDateString() + "\n  " + record.StartName + "\n  " + record.HighValue + "\n\nMöchten Sie den neuen Rekord eintragen?") == DialogResult.Yes;
                                        break;
                                    case RecordStatus.New:
                                        continueRewriteRecord = ModuleContext.Instance.MessageBoxes.ShowQuestion("Es wurde ein neuer Mannschaftsrekord aufgestellt, möchten Sie diesen eintragen?") == DialogResult.Yes;
                                        break;
                                }
                                if (continueRewriteRecord)
                                {
                                    highValModule.DataSouce.AddValue(record);
                                    DB_Records.UpsertRecord(record);
                                }
                            }
                        }
                    }
                }
            }

            // An incomplete entry skips the tie check, the one-second search block and the return
            // to the overview, and the form stays on this screen, empty.
            if (fehlt)
            {
                DBAccess.Settings.SetBoolean("NewResultToPresent", true);
                LockGUI(true);
                ResetGUI();
                ModuleContext.Instance.Host.SendMessage(MessageType.INFO, "Eingaben gespeichert...");
            }
            else
            {
                // Starters with the same total in this contest are listed only when at least one
                // of them has fully equal SIDs. The message then names every same-result starter
                // with their start number.
                var sameResult = DB_Starter.GetSameResults(loadedContest.CON_ID, EndResult);
                var containsResultsWithSameResults = false;
                foreach (var starter in sameResult)
                {
                    if (starter.FullEqualSIDs.Count > 0)
                    {
                        containsResultsWithSameResults = true;
                        break;
                    }
                }

                if (containsResultsWithSameResults)
                {
                    var info = "";
                    foreach (var starter in sameResult)
                    {
                        info += starter.Name + "(" + starter.SID + ")" + "\n";
                    }
                    MessageBox.Show(this, "Die folgenden Starter sind ergebnisgleich. Tragen Sie weitere Ergebnisdaten in der Ergebnis-Eingabe im Bereich Erweiterte Ergebnis-Eingabe ein, um die Ergebnisgleichheit aufzulösen:\n" + info, "Ergebnisgleichheit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Marks that a new result exists, then locks and clears the form. lStartNr is
                // emptied here, which Search_Click reads as a completed save.
                DBAccess.Settings.SetBoolean("NewResultToPresent", true);
                LockGUI(true);
                ResetGUI();
                ModuleContext.Instance.Host.SendMessage(MessageType.INFO, "Eingaben gespeichert...");
                // Ignores a new search for one second after a complete save.
                dateSearchBlocked = DateTime.Now.AddSeconds(1);
                if (returnToOverview)
                {
                    returnToOverview = false;
                    this.ResultInputPanel?.SelectOverview();
                }
            }
        }

        /// <summary>
        /// Listener callback registered in Preload. It handles only RECORD_LIST_CHECK and expects
        /// its value to be a bool.
        /// </summary>
        public void PropertyChanged(CSProperties.Property property, object value)
        {
            if(property == CSProperties.Property.RECORD_LIST_CHECK)
            {
                this.RecordListCheck = (bool) value;
            }
        }

        /// <summary>
        /// Limits the notifications this listener receives to the record-check property.
        /// </summary>
        public List<CSProperties.Property> GetProperties()
        {
            return new List<CSProperties.Property> { CSProperties.Property.RECORD_LIST_CHECK };
        }

        /// <summary>
        /// True hides commit and discard and disables every option control; false shows and enables
        /// them. In both cases the nzQ reason list is disabled and reset to its first entry, so at
        /// least one bound reason must exist; only NZQ_CheckedChanged enables it again. Callers
        /// that unlock apply the licence rule for the renounce boxes again afterwards.
        /// </summary>
        public void LockGUI(bool _lock)
        {
            this.btClear.Visible = !_lock;
            this.btCommit.Visible = !_lock;
            this.cbForwardBM.Enabled = !_lock;
            this.cbForwardDM.Enabled = !_lock;
            this.cbForwardKM.Enabled = !_lock;
            this.cbForwardLVM.Enabled = !_lock;
            this.cbForward.Enabled = !_lock;
            this.cbNZQ.Enabled = !_lock;
            this.cbDisq.Enabled = !_lock;
            this.cbbNzq.Enabled = false;
            this.cbbNzq.SelectedIndex = 0;
            this.tbRtmMsg.Enabled = !_lock;
            this.cbAbort.Enabled = !_lock;
            this.cbRuleBreak.Enabled = !_lock;
            this.cbRenounceBM.Enabled = !_lock;
            this.cbRenounceKM.Enabled = !_lock;
        }

        /// <summary>
        /// Returns the form to its empty state. It clears the forward, nzQ and disqualification
        /// boxes, the starter labels, the series and criteria controls, the note and the total, and
        /// it focuses the active search field. Emptying lStartNr tells Search_Click that no starter
        /// is loaded.
        /// </summary>
        private void ResetGUI()
        {
            this.cbForwardBM.Checked = false;
            this.cbForwardDM.Checked = false;
            this.cbForwardKM.Checked = false;
            this.cbForwardLVM.Checked = false;
            this.cbForward.Checked = false;
            this.cbNZQ.Checked = false;
            this.cbDisq.Checked = false;
            this.lName.Text = "";
            this.lContest.Text = "";
            this.lWKPN.Text = "";
            this.lPreresult.Text = "";
            this.lStartNr.Text = "";
            this.lClub.Text = "";
            this.lGebDat.Text = "";
            this.lTeam.Text = "";

            // Dynamic series controls are disposed, while the reused end-result box and teiler
            // button are only detached. The extended panel shrinks to 20 pixels and the machine
            // flag is cleared.
            foreach (Control control in pResultTextboxPanel.Controls)
            {
                if (control.Name.CompareTo(tbEndResult.Name) != 0 && control.Name.CompareTo(btTeilerFaktor.Name) != 0)
                {
                    control.Dispose();
                }
            }
            pResultTextboxPanel.Controls.Clear();

            foreach (var x in pExtendedResultInput.Controls)
            {
                ((Control)x).Dispose();
            }
            pExtendedResultInput.Controls.Clear();
            extendeResultComponentsList.Clear();
            pExtendedResultInput.Height = 20;
            machineresults = false;

            if (this.rbName.Checked)
            {
                tbSurName.Focus();
                tbSurName.SelectAll();
            }
            else if (this.rbStartNr.Checked)
            {
                dtbResultStartNr.Focus();
                dtbResultStartNr.SelectAll();
            }

            tbRtmMsg.Text = string.Empty;
            tbEndResult.Text = string.Empty;
            pResultTextboxPanel.Controls.Remove(btTeilerFaktor);
            // Renounce availability is set again by licence type, since LockGUI may have enabled
            // both boxes.
            switch (LicenceHost.CurrentLicence.LicenceType)
            {
                case LicenceType.UNASSIGNED:
                    cbRenounceKM.Enabled = true;
                    cbRenounceBM.Enabled = true;
                    break;
                case LicenceType.BELTELIO:
                    cbRenounceKM.Enabled = false;
                    cbRenounceBM.Enabled = true;
                    break;
                default:
                    cbRenounceKM.Enabled = false;
                    cbRenounceBM.Enabled = false;
                    break;
            }
        }
        
        /// <summary>
        /// Reads shots for the loaded starter from the scoring machine and fills the form from
        /// them. sps is the number of shots per series and ser the series count, so the machine is
        /// set up for sps * ser shots. After reading, extended criteria are computed and stored,
        /// the components reload, each series box gets the sum of its shots, and the total is
        /// recomputed. The entry still has to be saved with Commit_Click.
        /// </summary>
        private void GetResultFromMachineCom(int sps, int ser)
        {
            machineConfig = new MachineConfig();

            // The starter data comes from the info labels, so a starter must be loaded. The birth
            // date is parsed back from the label text that Search_Click wrote.
            var starter = new Starter2
            {
                Birthdate = DateTime.Parse(lGebDat.Text),
                SID = int.Parse(lStartNr.Text),
                WKPNr = lWKPN.Text,
                Contest = new Contest(loadedContest),
                Name = lName.Text,
                Club = new Club(-1, lClub.Text)
            };

            // Only two MachineType settings configure the reading. Both take port, printer, shots
            // per card and card format from settings, and the shot-picture type from the
            // discipline. Any other setting leaves machineConfig as newly constructed.
            switch (DBAccess.Settings.GetString("MachineType"))
            {
                case "DISAGFULL":
                    machineConfig.SetDisagConfig(DBAccess.Settings.GetInt("ComPort", 1),
                        DBAccess.Settings.GetBoolean("DisagDruckerAktiv", true),
                        sps * ser, sps,
                        DBAccess.Settings.GetInt("DisagSchussProScheibe", 1),
                        (MachineConfig.CardFormat)DBAccess.Settings.GetInt("DisagScheibenformat", 2),
                        (MachineConfig.CardType)DB_Shotpic.GetShotpicTypeID(this.loadedContest.DIS_ID));
                    break;
                case "RIKA2":
                    machineConfig.SetRikaConfig(DBAccess.Settings.GetInt("ComPort", 1),
                        DBAccess.Settings.GetBoolean("DisagDruckerAktiv", true),
                        sps * ser, sps,
                        DBAccess.Settings.GetInt("DisagSchussProScheibe", 1),
                        (MachineConfig.CardFormat)DBAccess.Settings.GetInt("DisagScheibenformat", 2),
                        (MachineConfig.CardType)DB_Shotpic.GetShotpicTypeID(this.loadedContest.DIS_ID));
                    break;
            }

            var readingDialog = new ReadingDialog(machineConfig, starter, DB_Shotpic.GetShotPicShots(starter.SID), doubleResult)
            {
                ShotpicView = DBAccess.Settings.GetInt("ShotpicView", 0)
            };

            shotsX = readingDialog.ReadShots();

            // The dialog's choices for shots per card, card format, printer and view are saved to
            // settings for the next reading.
            DBAccess.Settings.SetInt("DisagSchussProScheibe", readingDialog.ShotsPerCard);
            DBAccess.Settings.SetInt("DisagScheibenformat", readingDialog.CardFormat);
            DBAccess.Settings.SetBoolean("DisagDruckerAktiv", readingDialog.PrinterActive);
            DBAccess.Settings.SetInt("ShotpicView", readingDialog.ShotpicView);

            if (shotsX != null)
            {
                var starter2 = new Start2();
                starter2.Contest = starter.Contest;
                starter2.Club = starter.Club;
                starter2.Name = starter.Name;

                // A Start2 with contest, club and name is passed with the shots to the criteria
                // calculation. Results with ids from 101 to 989 are stored for the start number,
                // and a missing value is stored as an empty string.
                foreach (var rc in CalcResultCriterias.CalculateResultCriterias(new ResultImportStarter(starter2, shotsX)))
                {
                    if (rc.Id > 100 && rc.Id < 990)
                    {
                        DB_Starter.SetExtendedResult(starter.SID, rc.Id, rc.Value ?? "");
                    }
                }

                // The components reload so they show the values just stored.
                foreach (var ic in extendeResultComponentsList)
                {
                    ic.LoadValues(starter.SID);
                }

                // Shots are summed in groups of sps into consecutive boxes; in teiler mode they
                // are first sorted with XShotTeilerOrder. Example with sps 10 and 30 shots: at i =
                // 10 the first sum goes into box 0 and summing restarts for box 1, and after the
                // loop the last sum goes into box 2. Shots beyond the last box are dropped.
                var sum = (decimal)0;
                var series = 0;
                var result = resultboxes[series];
                if(teilerResult) {
                    System.Collections.Generic.IComparer<XShot> comparer = new XShotTeilerOrder();
                    shotsX.Sort(comparer);
                }

                for (int i = 0; i < shotsX.Count; i++)
                {
                    if (i % sps == 0 && i != 0)
                    {
                        result.Text = (double)sum + "";
                        series = i / sps;
                        if (series + 1 > resultboxes.Count)
                        {
                            break;
                        }
                        result = resultboxes[series];
                        sum = 0;
                    }
                    // Decimal mode adds the teiler or the decimal value of each shot. Whole-number
                    // mode adds each value truncated, so 10.4 counts as 10.
                    if (doubleResult)
                    {
                        if(teilerResult)
                        {
                            sum += shotsX[i].Teiler;
                        }
                        else
                        {
                            sum += shotsX[i].Value;
                        }
                    }
                    else
                    {
                        sum += (int)shotsX[i].Value;
                    }
                }
                result.Text = sum + "";

                // The total is recomputed as in ResultTextBox_GotFocus: the smallest value in
                // teiler mode, the sum otherwise.
                decimal result2 = 0;

                if(teilerResult)
                {
                    decimal min = new decimal(10000);
                    foreach (var control in pResultTextboxPanel.Controls)
                    {
                        if (!"".Equals(((Control)control).Text) && !((Control)control).Name.Equals("EndResult") && ((Control)control).Name.CompareTo("btTeilerFaktor") != 0)
                        {
                            if (min > decimal.Parse(((Control)control).Text))
                            {
                                min = decimal.Parse(((Control)control).Text);
                            }
                        }
                    }
                    result2 = min == new decimal(10000) ? 0 : min;
                }
                else
                {
                    foreach (Control c in pResultTextboxPanel.Controls)
                    {
                        if (!c.Text.Equals("") && !c.Name.Equals("EndResult"))
                        {
                            result2 += decimal.Parse(c.Text);
                        }
                    }
                }
                tbEndResult.Text = result2.ToString();

                // Boxes after the last one filled are set to 0, for example when the machine
                // returned fewer shots than the series need.
                if (series + 1 < resultboxes.Count)
                {
                    for (int i = series + 1; i < resultboxes.Count; i++)
                    {
                        resultboxes[i].Text = "0";
                    }
                }
            }
            // The entry counts as machine-read even when no shots came back, and Commit_Click
            // checks the shot list again before storing pictures. A search within the next second
            // is ignored.
            machineresults = true;
            dateSearchBlocked = DateTime.Now.AddSeconds(1);
        }

        /// <summary>
        /// Shows a hint in the series panel, in place of input boxes, when the discipline has no
        /// series count.
        /// </summary>
        private void NoSeriesInput()
        {
            var label = new Label
            {
                Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
                Location = new Point(16, 32),
                Size = new Size(456, 31),
                Text = "Für diese Disziplin wurde keine Anzahl der Serien angegeben.\nGeben Sie diese Information im Schritt Disziplin- und Mannschaftsregeln ein."
            };
            pResultTextboxPanel.Controls.Add(label);
        }

        /// <summary>
        /// When disposing with a components container, it also clears the tooltip and the box list
        /// and disposes memberChoice unless that is already being disposed. It also removes the
        /// property listener added in Preload.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.toolTipTeiler.RemoveAll();

                this.resultboxes.Clear();
                this.resultboxes = null;

                if (this.memberChoice != null && !this.memberChoice.Disposing)
                {
                    this.memberChoice.Dispose();
                }
                this.components.Dispose();

                CSProperties.RemoveListener(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The top-docked sections are added in reverse order, so they
        /// stack from the starter information down to the options, with the commit buttons and the
        /// search bar docked at the bottom. btTeilerFaktor starts hidden inside the series panel,
        /// and rbStartNr starts checked, so the start-number field is the first search input.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResultInputSingle));
            this.pOptionsInput = new Panel();
            this.cbRenounceKM = new CheckBox();
            this.cbRenounceBM = new CheckBox();
            this.lblRenounce = new Label();
            this.cbForward = new CheckBox();
            this.cbAbort = new CheckBox();
            this.lForwardTo = new Label();
            this.cbRuleBreak = new CheckBox();
            this.cbNZQ = new CheckBox();
            this.tbRtmMsg = new TextBox();
            this.cbDisq = new CheckBox();
            this.label1 = new Label();
            this.cbForwardKM = new CheckBox();
            this.lblNzq = new Label();
            this.cbForwardBM = new CheckBox();
            this.cbbNzq = new ComboBox();
            this.cbForwardLVM = new CheckBox();
            this.cbForwardDM = new CheckBox();
            this.pOptionsHeader = new Panel();
            this.divOptions = new GradientDivider();
            this.lblOptionHeader = new Label();
            this.pExtendedResultInput = new Panel();
            this.pExtendedResultInputHeader = new Panel();
            this.divExtendedResultInput = new GradientDivider();
            this.lblExtendedResultInputHeader = new Label();
            this.pResultInput = new Panel();
            this.lPreresult = new Label();
            this.lPreresult2 = new Label();
            this.pResultTextboxPanel = new Panel();
            this.btTeilerFaktor = new Button();
            this.pResultInputHeader = new Panel();
            this.divResultInput = new GradientDivider();
            this.lblResultInputHeader = new Label();
            this.pInfo = new Panel();
            this.lTeam2 = new Label();
            this.lName2 = new Label();
            this.lTeam = new Label();
            this.lClub = new Label();
            this.lGebDat2 = new Label();
            this.lClub2 = new Label();
            this.lGebDat = new Label();
            this.lWKPN = new Label();
            this.lStartNr2 = new Label();
            this.lWKPN2 = new Label();
            this.lStartNr = new Label();
            this.lName = new Label();
            this.lContest2 = new Label();
            this.lContest = new Label();
            this.pSettingsHeader = new Panel();
            this.divInfo = new GradientDivider();
            this.lblInfoHeader = new Label();
            this.pCommitButtons = new Panel();
            this.btCommit = new Button();
            this.btClear = new Button();
            this.pInput = new GradientPanel();
            this.menuKontoAction = new MenuStrip();
            this.ToolStripMenuItemKonto = new ToolStripMenuItem();
            this.auswertmaschineToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.elektronischeAnlagenToolStripMenuItem = new ToolStripMenuItem();
            this.disagToolStripMenuItem = new ToolStripMenuItem();
            this.häringToolStripMenuItem = new ToolStripMenuItem();
            this.meytonToolStripMenuItem = new ToolStripMenuItem();
            this.quantumToolStripMenuItem = new ToolStripMenuItem();
            this.siusToolStripMenuItem = new ToolStripMenuItem();
            this.dtbResultStartNr = new DigitTextBox();
            this.tbSurName = new TextBox();
            this.tbFirstName = new TextBox();
            this.btSearch = new Button();
            this.pBorder = new Panel();
            this.rbName = new RadioButton();
            this.rbStartNr = new RadioButton();
            this.miniToolStrip = new MenuStrip();
            _textbox_error_provider = new TextBoxErrorProvider();
            this.pOptionsInput.SuspendLayout();
            this.pOptionsHeader.SuspendLayout();
            this.pExtendedResultInputHeader.SuspendLayout();
            this.pResultInput.SuspendLayout();
            this.pResultTextboxPanel.SuspendLayout();
            this.pResultInputHeader.SuspendLayout();
            this.pInfo.SuspendLayout();
            this.pSettingsHeader.SuspendLayout();
            this.pCommitButtons.SuspendLayout();
            this.pInput.SuspendLayout();
            this.menuKontoAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // pOptionsInput
            // 
            this.pOptionsInput.BackColor = Color.White;
            this.pOptionsInput.Controls.Add(this.cbRenounceKM);
            this.pOptionsInput.Controls.Add(this.cbRenounceBM);
            this.pOptionsInput.Controls.Add(this.lblRenounce);
            this.pOptionsInput.Controls.Add(this.cbForward);
            this.pOptionsInput.Controls.Add(this.cbAbort);
            this.pOptionsInput.Controls.Add(this.lForwardTo);
            this.pOptionsInput.Controls.Add(this.cbRuleBreak);
            this.pOptionsInput.Controls.Add(this.cbNZQ);
            this.pOptionsInput.Controls.Add(this.tbRtmMsg);
            this.pOptionsInput.Controls.Add(this.cbDisq);
            this.pOptionsInput.Controls.Add(this.label1);
            this.pOptionsInput.Controls.Add(this.cbForwardKM);
            this.pOptionsInput.Controls.Add(this.lblNzq);
            this.pOptionsInput.Controls.Add(this.cbForwardBM);
            this.pOptionsInput.Controls.Add(this.cbbNzq);
            this.pOptionsInput.Controls.Add(this.cbForwardLVM);
            this.pOptionsInput.Controls.Add(this.cbForwardDM);
            this.pOptionsInput.Dock = DockStyle.Top;
            this.pOptionsInput.Location = new Point(1, 460);
            this.pOptionsInput.Name = "pOptionsInput";
            this.pOptionsInput.Size = new Size(873, 123);
            this.pOptionsInput.TabIndex = 6;
            // 
            // cbRenounceKM
            // 
            this.cbRenounceKM.AutoSize = true;
            this.cbRenounceKM.Location = new Point(458, 19);
            this.cbRenounceKM.Name = "cbRenounceKM";
            this.cbRenounceKM.Size = new Size(42, 17);
            this.cbRenounceKM.TabIndex = 7;
            this.cbRenounceKM.Text = "KM";
            this.cbRenounceKM.CheckedChanged += RenounceKM_CheckedChanged;
            // 
            // cbRenounceBM
            // 
            this.cbRenounceBM.AutoSize = true;
            this.cbRenounceBM.Location = new Point(511, 19);
            this.cbRenounceBM.Name = "cbRenounceBM";
            this.cbRenounceBM.Size = new Size(42, 17);
            this.cbRenounceBM.TabIndex = 8;
            this.cbRenounceBM.Text = "BM";
            this.cbRenounceBM.CheckedChanged += RenounceBM_CheckedChanged;
            // 
            // lblRenounce
            // 
            this.lblRenounce.Location = new Point(356, 18);
            this.lblRenounce.Name = "lblRenounce";
            this.lblRenounce.Size = new Size(157, 17);
            this.lblRenounce.TabIndex = 6;
            this.lblRenounce.Text = "Teilnahmeverzicht:";
            this.lblRenounce.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbForward
            // 
            this.cbForward.AutoSize = true;
            this.cbForward.Location = new Point(117, 19);
            this.cbForward.Name = "cbForward";
            this.cbForward.Size = new Size(15, 14);
            this.cbForward.TabIndex = 1;
            this.cbForward.Visible = false;
            // 
            // cbAbort
            // 
            this.cbAbort.Location = new Point(330, 98);
            this.cbAbort.Name = "cbAbort";
            this.cbAbort.Size = new Size(232, 24);
            this.cbAbort.TabIndex = 16;
            this.cbAbort.Text = "Wettkampf durch Schützen abgebrochen";
            // 
            // lForwardTo
            // 
            this.lForwardTo.Location = new Point(7, 15);
            this.lForwardTo.Name = "lForwardTo";
            this.lForwardTo.Size = new Size(104, 20);
            this.lForwardTo.TabIndex = 0;
            this.lForwardTo.Text = "Weitermeldung bis:";
            this.lForwardTo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbRuleBreak
            // 
            this.cbRuleBreak.Location = new Point(131, 98);
            this.cbRuleBreak.Name = "cbRuleBreak";
            this.cbRuleBreak.Size = new Size(193, 24);
            this.cbRuleBreak.TabIndex = 15;
            this.cbRuleBreak.Text = "Ringabzug wegen Regelverstoß";
            // 
            // cbNZQ
            // 
            this.cbNZQ.Location = new Point(15, 68);
            this.cbNZQ.Name = "cbNZQ";
            this.cbNZQ.Size = new Size(197, 24);
            this.cbNZQ.TabIndex = 11;
            this.cbNZQ.Text = " Ergebnis nur zur Qualifikation";
            this.cbNZQ.CheckedChanged += NZQ_CheckedChanged;
            // 
            // tbRtmMsg
            // 
            this.tbRtmMsg.Location = new Point(131, 42);
            this.tbRtmMsg.Name = "tbRtmMsg";
            this.tbRtmMsg.Size = new Size(339, 20);
            this.tbRtmMsg.TabIndex = 10;
            // 
            // cbDisq
            // 
            this.cbDisq.Location = new Point(15, 98);
            this.cbDisq.Name = "cbDisq";
            this.cbDisq.Size = new Size(107, 24);
            this.cbDisq.TabIndex = 14;
            this.cbDisq.Text = "Disqualifikation";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 45);
            this.label1.Name = "label1";
            this.label1.Size = new Size(113, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Weitermeldungs-Notiz:";
            // 
            // cbForwardKM
            // 
            this.cbForwardKM.AutoSize = true;
            this.cbForwardKM.Location = new Point(117, 18);
            this.cbForwardKM.Name = "cbForwardKM";
            this.cbForwardKM.Size = new Size(42, 17);
            this.cbForwardKM.TabIndex = 2;
            this.cbForwardKM.Text = "KM";
            this.cbForwardKM.CheckedChanged += SelectForward;
            // 
            // lblNzq
            // 
            this.lblNzq.AutoSize = true;
            this.lblNzq.Enabled = false;
            this.lblNzq.Location = new Point(214, 73);
            this.lblNzq.Name = "lblNzq";
            this.lblNzq.Size = new Size(39, 13);
            this.lblNzq.TabIndex = 12;
            this.lblNzq.Text = "Grund:";
            // 
            // cbForwardBM
            // 
            this.cbForwardBM.AutoSize = true;
            this.cbForwardBM.Location = new Point(170, 18);
            this.cbForwardBM.Name = "cbForwardBM";
            this.cbForwardBM.Size = new Size(42, 17);
            this.cbForwardBM.TabIndex = 3;
            this.cbForwardBM.Text = "BM";
            this.cbForwardBM.CheckedChanged += SelectForward;
            // 
            // cbbNzq
            // 
            this.cbbNzq.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbNzq.Enabled = false;
            this.cbbNzq.FormattingEnabled = true;
            this.cbbNzq.Location = new Point(259, 70);
            this.cbbNzq.Name = "cbbNzq";
            this.cbbNzq.Size = new Size(339, 21);
            this.cbbNzq.TabIndex = 13;
            // 
            // cbForwardLVM
            // 
            this.cbForwardLVM.AutoSize = true;
            this.cbForwardLVM.Location = new Point(224, 18);
            this.cbForwardLVM.Name = "cbForwardLVM";
            this.cbForwardLVM.Size = new Size(48, 17);
            this.cbForwardLVM.TabIndex = 4;
            this.cbForwardLVM.Text = "LVM";
            this.cbForwardLVM.CheckedChanged += SelectForward;
            // 
            // cbForwardDM
            // 
            this.cbForwardDM.AutoSize = true;
            this.cbForwardDM.Location = new Point(283, 17);
            this.cbForwardDM.Name = "cbForwardDM";
            this.cbForwardDM.Size = new Size(43, 17);
            this.cbForwardDM.TabIndex = 5;
            this.cbForwardDM.Text = "DM";
            this.cbForwardDM.CheckedChanged += SelectForward;
            // 
            // pOptionsHeader
            // 
            this.pOptionsHeader.Controls.Add(this.divOptions);
            this.pOptionsHeader.Controls.Add(this.lblOptionHeader);
            this.pOptionsHeader.Dock = DockStyle.Top;
            this.pOptionsHeader.Location = new Point(1, 417);
            this.pOptionsHeader.Name = "pOptionsHeader";
            this.pOptionsHeader.Size = new Size(873, 43);
            this.pOptionsHeader.TabIndex = 5;
            // 
            // divOptions
            // 
            this.divOptions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.divOptions.GradientColorOne = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.divOptions.Location = new Point(8, 34);
            this.divOptions.Name = "divOptions";
            this.divOptions.Size = new Size(666, 2);
            this.divOptions.TabIndex = 1;
            this.divOptions.Text = "gradientDivider2";
            // 
            // lblOptionHeader
            // 
            this.lblOptionHeader.BackColor = Color.Transparent;
            this.lblOptionHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblOptionHeader.Image = ((Image)(resources.GetObject("lblOptionHeader.Image")));
            this.lblOptionHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblOptionHeader.Location = new Point(8, 10);
            this.lblOptionHeader.Name = "lblOptionHeader";
            this.lblOptionHeader.Size = new Size(237, 20);
            this.lblOptionHeader.TabIndex = 0;
            this.lblOptionHeader.Text = "       Optionen";
            this.lblOptionHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblOptionHeader.Click += OptionHeader_Click;
            // 
            // pExtendedResultInput
            // 
            this.pExtendedResultInput.BackColor = Color.White;
            this.pExtendedResultInput.Dock = DockStyle.Top;
            this.pExtendedResultInput.Location = new Point(1, 387);
            this.pExtendedResultInput.Name = "pExtendedResultInput";
            this.pExtendedResultInput.Size = new Size(873, 30);
            this.pExtendedResultInput.TabIndex = 4;
            // 
            // pExtendedResultInputHeader
            // 
            this.pExtendedResultInputHeader.BackColor = Color.White;
            this.pExtendedResultInputHeader.Controls.Add(this.divExtendedResultInput);
            this.pExtendedResultInputHeader.Controls.Add(this.lblExtendedResultInputHeader);
            this.pExtendedResultInputHeader.Dock = DockStyle.Top;
            this.pExtendedResultInputHeader.Location = new Point(1, 344);
            this.pExtendedResultInputHeader.Name = "pExtendedResultInputHeader";
            this.pExtendedResultInputHeader.Size = new Size(873, 43);
            this.pExtendedResultInputHeader.TabIndex = 3;
            // 
            // divExtendedResultInput
            // 
            this.divExtendedResultInput.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.divExtendedResultInput.GradientColorOne = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.divExtendedResultInput.Location = new Point(8, 34);
            this.divExtendedResultInput.Name = "divExtendedResultInput";
            this.divExtendedResultInput.Size = new Size(666, 2);
            this.divExtendedResultInput.TabIndex = 1;
            this.divExtendedResultInput.Text = "gradientDivider1";
            // 
            // lblExtendedResultInputHeader
            // 
            this.lblExtendedResultInputHeader.BackColor = Color.Transparent;
            this.lblExtendedResultInputHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblExtendedResultInputHeader.Image = ((Image)(resources.GetObject("lblExtendedResultInputHeader.Image")));
            this.lblExtendedResultInputHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblExtendedResultInputHeader.Location = new Point(8, 10);
            this.lblExtendedResultInputHeader.Name = "lblExtendedResultInputHeader";
            this.lblExtendedResultInputHeader.Size = new Size(237, 20);
            this.lblExtendedResultInputHeader.TabIndex = 0;
            this.lblExtendedResultInputHeader.Text = "       Erweiterte Ergebnis-Eingabe";
            this.lblExtendedResultInputHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblExtendedResultInputHeader.Click += ExtendedResultInputHeader_Click;
            // 
            // pResultInput
            // 
            this.pResultInput.Controls.Add(this.lPreresult);
            this.pResultInput.Controls.Add(this.lPreresult2);
            this.pResultInput.Controls.Add(this.pResultTextboxPanel);
            this.pResultInput.Dock = DockStyle.Top;
            this.pResultInput.Location = new Point(1, 212);
            this.pResultInput.Name = "pResultInput";
            this.pResultInput.Size = new Size(873, 132);
            this.pResultInput.TabIndex = 58;
            // 
            // lPreresult
            // 
            this.lPreresult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lPreresult.BackColor = Color.WhiteSmoke;
            this.lPreresult.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lPreresult.ForeColor = Color.Black;
            this.lPreresult.Location = new Point(89, 105);
            this.lPreresult.Name = "lPreresult";
            this.lPreresult.Size = new Size(90, 24);
            this.lPreresult.TabIndex = 2;
            // 
            // lPreresult2
            // 
            this.lPreresult2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lPreresult2.Location = new Point(9, 106);
            this.lPreresult2.Name = "lPreresult2";
            this.lPreresult2.Size = new Size(72, 23);
            this.lPreresult2.TabIndex = 1;
            this.lPreresult2.Text = "Vorergebnis:";
            this.lPreresult2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pResultTextboxPanel
            // 
            this.pResultTextboxPanel.BackColor = Color.White;
            this.pResultTextboxPanel.Controls.Add(this.btTeilerFaktor);
            this.pResultTextboxPanel.Dock = DockStyle.Top;
            this.pResultTextboxPanel.ForeColor = Color.Black;
            this.pResultTextboxPanel.Location = new Point(0, 0);
            this.pResultTextboxPanel.MinimumSize = new Size(590, 105);
            this.pResultTextboxPanel.Name = "pResultTextboxPanel";
            this.pResultTextboxPanel.Size = new Size(873, 105);
            this.pResultTextboxPanel.TabIndex = 0;
            // 
            // btTeilerFaktor
            // 
            this.btTeilerFaktor.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btTeilerFaktor.FlatStyle = FlatStyle.Flat;
            this.btTeilerFaktor.Location = new Point(259, 36);
            this.btTeilerFaktor.Name = "btTeilerFaktor";
            this.btTeilerFaktor.Size = new Size(153, 31);
            this.btTeilerFaktor.TabIndex = 100;
            this.btTeilerFaktor.Text = "Ergebnis durch 2,5 teilen";
            this.btTeilerFaktor.UseVisualStyleBackColor = false;
            this.btTeilerFaktor.Visible = false;
            this.btTeilerFaktor.Click += TeilerFaktor_Click;
            // 
            // pResultInputHeader
            // 
            this.pResultInputHeader.Controls.Add(this.divResultInput);
            this.pResultInputHeader.Controls.Add(this.lblResultInputHeader);
            this.pResultInputHeader.Dock = DockStyle.Top;
            this.pResultInputHeader.Location = new Point(1, 169);
            this.pResultInputHeader.Name = "pResultInputHeader";
            this.pResultInputHeader.Size = new Size(873, 43);
            this.pResultInputHeader.TabIndex = 2;
            // 
            // divResultInput
            // 
            this.divResultInput.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.divResultInput.GradientColorOne = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.divResultInput.Location = new Point(8, 34);
            this.divResultInput.Name = "divResultInput";
            this.divResultInput.Size = new Size(683, 2);
            this.divResultInput.TabIndex = 1;
            this.divResultInput.Text = "gradientDivider1";
            // 
            // lblResultInputHeader
            // 
            this.lblResultInputHeader.BackColor = Color.Transparent;
            this.lblResultInputHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblResultInputHeader.Image = ((Image)(resources.GetObject("lblResultInputHeader.Image")));
            this.lblResultInputHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblResultInputHeader.Location = new Point(8, 10);
            this.lblResultInputHeader.Name = "lblResultInputHeader";
            this.lblResultInputHeader.Size = new Size(148, 20);
            this.lblResultInputHeader.TabIndex = 0;
            this.lblResultInputHeader.Text = "       Ergebnis-Eingabe";
            this.lblResultInputHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblResultInputHeader.Click += ResultInputHeader_Click;
            // 
            // pInfo
            // 
            this.pInfo.Controls.Add(this.lTeam2);
            this.pInfo.Controls.Add(this.lName2);
            this.pInfo.Controls.Add(this.lTeam);
            this.pInfo.Controls.Add(this.lClub);
            this.pInfo.Controls.Add(this.lGebDat2);
            this.pInfo.Controls.Add(this.lClub2);
            this.pInfo.Controls.Add(this.lGebDat);
            this.pInfo.Controls.Add(this.lWKPN);
            this.pInfo.Controls.Add(this.lStartNr2);
            this.pInfo.Controls.Add(this.lWKPN2);
            this.pInfo.Controls.Add(this.lStartNr);
            this.pInfo.Controls.Add(this.lName);
            this.pInfo.Controls.Add(this.lContest2);
            this.pInfo.Controls.Add(this.lContest);
            this.pInfo.Dock = DockStyle.Top;
            this.pInfo.Location = new Point(1, 44);
            this.pInfo.MinimumSize = new Size(620, 125);
            this.pInfo.Name = "pInfo";
            this.pInfo.Size = new Size(873, 125);
            this.pInfo.TabIndex = 1;
            // 
            // lTeam2
            // 
            this.lTeam2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lTeam2.ForeColor = Color.Black;
            this.lTeam2.Location = new Point(656, 39);
            this.lTeam2.Name = "lTeam2";
            this.lTeam2.Size = new Size(88, 24);
            this.lTeam2.TabIndex = 8;
            this.lTeam2.Text = "Mannschaft:";
            this.lTeam2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lName2
            // 
            this.lName2.ForeColor = Color.Black;
            this.lName2.Location = new Point(9, 13);
            this.lName2.Name = "lName2";
            this.lName2.Size = new Size(64, 19);
            this.lName2.TabIndex = 0;
            this.lName2.Text = "Name:";
            // 
            // lTeam
            // 
            this.lTeam.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lTeam.BackColor = Color.WhiteSmoke;
            this.lTeam.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lTeam.ForeColor = Color.Black;
            this.lTeam.Location = new Point(746, 39);
            this.lTeam.Name = "lTeam";
            this.lTeam.Size = new Size(120, 24);
            this.lTeam.TabIndex = 9;
            this.lTeam.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lClub
            // 
            this.lClub.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.lClub.BackColor = Color.WhiteSmoke;
            this.lClub.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lClub.ForeColor = Color.Black;
            this.lClub.Location = new Point(89, 69);
            this.lClub.Name = "lClub";
            this.lClub.Size = new Size(777, 24);
            this.lClub.TabIndex = 11;
            // 
            // lGebDat2
            // 
            this.lGebDat2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lGebDat2.ForeColor = Color.Black;
            this.lGebDat2.Location = new Point(657, 13);
            this.lGebDat2.Name = "lGebDat2";
            this.lGebDat2.Size = new Size(88, 24);
            this.lGebDat2.TabIndex = 2;
            this.lGebDat2.Text = "Geb.-Datum:";
            // 
            // lClub2
            // 
            this.lClub2.ForeColor = Color.Black;
            this.lClub2.Location = new Point(9, 75);
            this.lClub2.Name = "lClub2";
            this.lClub2.Size = new Size(64, 16);
            this.lClub2.TabIndex = 10;
            this.lClub2.Text = "Verein:";
            // 
            // lGebDat
            // 
            this.lGebDat.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lGebDat.BackColor = Color.WhiteSmoke;
            this.lGebDat.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lGebDat.ForeColor = Color.Black;
            this.lGebDat.Location = new Point(746, 9);
            this.lGebDat.Name = "lGebDat";
            this.lGebDat.Size = new Size(120, 24);
            this.lGebDat.TabIndex = 3;
            // 
            // lWKPN
            // 
            this.lWKPN.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.lWKPN.BackColor = Color.WhiteSmoke;
            this.lWKPN.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lWKPN.ForeColor = Color.Black;
            this.lWKPN.Location = new Point(89, 39);
            this.lWKPN.Name = "lWKPN";
            this.lWKPN.Size = new Size(378, 24);
            this.lWKPN.TabIndex = 5;
            // 
            // lStartNr2
            // 
            this.lStartNr2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lStartNr2.ForeColor = Color.Black;
            this.lStartNr2.Location = new Point(473, 39);
            this.lStartNr2.Name = "lStartNr2";
            this.lStartNr2.Size = new Size(56, 24);
            this.lStartNr2.TabIndex = 6;
            this.lStartNr2.Text = "Start-Nr:";
            this.lStartNr2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lWKPN2
            // 
            this.lWKPN2.ForeColor = Color.Black;
            this.lWKPN2.Location = new Point(9, 42);
            this.lWKPN2.Name = "lWKPN2";
            this.lWKPN2.Size = new Size(64, 19);
            this.lWKPN2.TabIndex = 4;
            this.lWKPN2.Text = "WKP-Nr:";
            this.lWKPN2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lStartNr
            // 
            this.lStartNr.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lStartNr.BackColor = Color.WhiteSmoke;
            this.lStartNr.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lStartNr.ForeColor = Color.Black;
            this.lStartNr.Location = new Point(531, 39);
            this.lStartNr.Name = "lStartNr";
            this.lStartNr.Size = new Size(120, 24);
            this.lStartNr.TabIndex = 7;
            // 
            // lName
            // 
            this.lName.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.lName.BackColor = Color.WhiteSmoke;
            this.lName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lName.ForeColor = Color.Black;
            this.lName.Location = new Point(89, 9);
            this.lName.Name = "lName";
            this.lName.Size = new Size(562, 24);
            this.lName.TabIndex = 1;
            // 
            // lContest2
            // 
            this.lContest2.ForeColor = Color.Black;
            this.lContest2.Location = new Point(9, 105);
            this.lContest2.Name = "lContest2";
            this.lContest2.Size = new Size(72, 16);
            this.lContest2.TabIndex = 12;
            this.lContest2.Text = "Wettkampf:";
            // 
            // lContest
            // 
            this.lContest.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.lContest.BackColor = Color.WhiteSmoke;
            this.lContest.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lContest.ForeColor = Color.Black;
            this.lContest.Location = new Point(89, 99);
            this.lContest.Name = "lContest";
            this.lContest.Size = new Size(777, 24);
            this.lContest.TabIndex = 13;
            // 
            // pSettingsHeader
            // 
            this.pSettingsHeader.Controls.Add(this.divInfo);
            this.pSettingsHeader.Controls.Add(this.lblInfoHeader);
            this.pSettingsHeader.Dock = DockStyle.Top;
            this.pSettingsHeader.Location = new Point(1, 1);
            this.pSettingsHeader.Name = "pSettingsHeader";
            this.pSettingsHeader.Size = new Size(873, 43);
            this.pSettingsHeader.TabIndex = 0;
            // 
            // divInfo
            // 
            this.divInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.divInfo.GradientColorOne = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.divInfo.Location = new Point(8, 34);
            this.divInfo.Name = "divInfo";
            this.divInfo.Size = new Size(666, 2);
            this.divInfo.TabIndex = 1;
            this.divInfo.Text = "gradientDivider1";
            // 
            // lblInfoHeader
            // 
            this.lblInfoHeader.BackColor = Color.Transparent;
            this.lblInfoHeader.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoHeader.Image = ((Image)(resources.GetObject("lblInfoHeader.Image")));
            this.lblInfoHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblInfoHeader.Location = new Point(8, 10);
            this.lblInfoHeader.Name = "lblInfoHeader";
            this.lblInfoHeader.Size = new Size(148, 20);
            this.lblInfoHeader.TabIndex = 0;
            this.lblInfoHeader.Text = "       Starter-Information";
            this.lblInfoHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblInfoHeader.Click += InfoHeader_Click;
            // 
            // pCommitButtons
            // 
            this.pCommitButtons.Controls.Add(this.btCommit);
            this.pCommitButtons.Controls.Add(this.btClear);
            this.pCommitButtons.Dock = DockStyle.Bottom;
            this.pCommitButtons.Location = new Point(1, 582);
            this.pCommitButtons.MinimumSize = new Size(295, 35);
            this.pCommitButtons.Name = "pCommitButtons";
            this.pCommitButtons.Size = new Size(873, 39);
            this.pCommitButtons.TabIndex = 7;
            // 
            // btCommit
            // 
            this.btCommit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btCommit.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btCommit.FlatStyle = FlatStyle.Flat;
            this.btCommit.Location = new Point(631, 11);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new Size(104, 22);
            this.btCommit.TabIndex = 0;
            this.btCommit.Text = "Ü&bernehmen";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.Click += Commit_Click;
            // 
            // btClear
            // 
            this.btClear.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btClear.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClear.FlatStyle = FlatStyle.Flat;
            this.btClear.Location = new Point(741, 11);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(104, 22);
            this.btClear.TabIndex = 1;
            this.btClear.Text = "&Verwerfen";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += Clear_Click;
            // 
            // pInput
            // 
            this.pInput.Controls.Add(this.menuKontoAction);
            this.pInput.Controls.Add(this.dtbResultStartNr);
            this.pInput.Controls.Add(this.tbSurName);
            this.pInput.Controls.Add(this.tbFirstName);
            this.pInput.Controls.Add(this.btSearch);
            this.pInput.Controls.Add(this.pBorder);
            this.pInput.Controls.Add(this.rbName);
            this.pInput.Controls.Add(this.rbStartNr);
            this.pInput.Dock = DockStyle.Bottom;
            this.pInput.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.pInput.Location = new Point(0, 489);
            this.pInput.MinimumSize = new Size(0, 48);
            this.pInput.Name = "pInput";
            this.pInput.Size = new Size(892, 48);
            this.pInput.TabIndex = 18;
            // 
            // menuKontoAction
            // 
            this.menuKontoAction.BackColor = Color.Red;
            this.menuKontoAction.Dock = DockStyle.None;
            this.menuKontoAction.ImageScalingSize = new Size(20, 20);
            this.menuKontoAction.Items.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemKonto});
            this.menuKontoAction.Location = new Point(12, 16);
            this.menuKontoAction.Name = "menuKontoAction";
            this.menuKontoAction.Size = new Size(253, 28);
            this.menuKontoAction.TabIndex = 1;
            this.menuKontoAction.Text = "menuStrip1";
            // 
            // ToolStripMenuItemKonto
            // 
            this.ToolStripMenuItemKonto.DropDownItems.AddRange(new ToolStripItem[] {
            this.auswertmaschineToolStripMenuItem,
            this.toolStripSeparator1,
            this.elektronischeAnlagenToolStripMenuItem,
            this.disagToolStripMenuItem,
            this.häringToolStripMenuItem,
            this.meytonToolStripMenuItem,
            this.quantumToolStripMenuItem,
            this.siusToolStripMenuItem});
            this.ToolStripMenuItemKonto.Image = Resources.machine;
            this.ToolStripMenuItemKonto.Name = "ToolStripMenuItemKonto";
            this.ToolStripMenuItemKonto.Size = new Size(125, 24);
            this.ToolStripMenuItemKonto.Text = "Ergebnis-Import";
            // 
            // auswertmaschineToolStripMenuItem
            // 
            this.auswertmaschineToolStripMenuItem.Name = "auswertmaschineToolStripMenuItem";
            this.auswertmaschineToolStripMenuItem.Size = new Size(195, 26);
            this.auswertmaschineToolStripMenuItem.Text = "Auswertmaschinen";
            this.auswertmaschineToolStripMenuItem.Click += AuswertmaschineToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(192, 6);
            // 
            // elektronischeAnlagenToolStripMenuItem
            // 
            this.elektronischeAnlagenToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.elektronischeAnlagenToolStripMenuItem.Enabled = false;
            this.elektronischeAnlagenToolStripMenuItem.Name = "elektronischeAnlagenToolStripMenuItem";
            this.elektronischeAnlagenToolStripMenuItem.Size = new Size(195, 26);
            this.elektronischeAnlagenToolStripMenuItem.Text = "Elektronische Anlagen";
            // 
            // disagToolStripMenuItem
            // 
            this.disagToolStripMenuItem.Image = Resources.disag_p;
            this.disagToolStripMenuItem.Name = "disagToolStripMenuItem";
            this.disagToolStripMenuItem.Size = new Size(195, 26);
            this.disagToolStripMenuItem.Text = "DISAG";
            this.disagToolStripMenuItem.Click += DisagToolStripMenuItem_Click;
            // 
            // häringToolStripMenuItem
            // 
            this.häringToolStripMenuItem.Image = Resources.haering_p;
            this.häringToolStripMenuItem.Name = "häringToolStripMenuItem";
            this.häringToolStripMenuItem.Size = new Size(195, 26);
            this.häringToolStripMenuItem.Text = "Häring";
            this.häringToolStripMenuItem.Click += HaeringToolStripMenuItem_Click;
            // 
            // meytonToolStripMenuItem
            // 
            this.meytonToolStripMenuItem.Image = Resources.meyton_p;
            this.meytonToolStripMenuItem.Name = "meytonToolStripMenuItem";
            this.meytonToolStripMenuItem.Size = new Size(195, 26);
            this.meytonToolStripMenuItem.Text = "Meyton";
            this.meytonToolStripMenuItem.Click += MeytonToolStripMenuItem_Click;
            // 
            // siusToolStripMenuItem
            // 
            this.siusToolStripMenuItem.Image = ((Image)(resources.GetObject("siusToolStripMenuItem.Image")));
            this.siusToolStripMenuItem.Name = "siusToolStripMenuItem";
            this.siusToolStripMenuItem.Size = new Size(195, 26);
            this.siusToolStripMenuItem.Text = "SIUS";
            this.siusToolStripMenuItem.Click += SiusToolStripMenuItem_Click;
            // 
            // quantumToolStripMenuItem
            // 
            this.quantumToolStripMenuItem.Image = Resources.quantum;
            this.quantumToolStripMenuItem.Name = "quantumToolStripMenuItem";
            this.quantumToolStripMenuItem.Size = new Size(195, 26);
            this.quantumToolStripMenuItem.Text = "SportQuantum";
            this.quantumToolStripMenuItem.Click += QuantumToolStripMenuItem_Click;
            // 
            // dtbResultStartNr
            // 
            this.dtbResultStartNr.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.dtbResultStartNr.Digit = 0;
            this.dtbResultStartNr.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dtbResultStartNr.Location = new Point(658, 10);
            this.dtbResultStartNr.MaxLength = 7;
            this.dtbResultStartNr.Name = "dtbResultStartNr";
            this.dtbResultStartNr.Size = new Size(129, 31);
            this.dtbResultStartNr.TabIndex = 5;
            this.dtbResultStartNr.Text = "0";
            this.dtbResultStartNr.TextAlign = HorizontalAlignment.Right;
            this.dtbResultStartNr.KeyUp += StartNr_KeyUp;
            // 
            // tbSurName
            // 
            this.tbSurName.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.tbSurName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbSurName.Location = new Point(573, 16);
            this.tbSurName.Name = "tbSurName";
            this.tbSurName.Size = new Size(112, 22);
            this.tbSurName.TabIndex = 4;
            // 
            // tbFirstName
            // 
            this.tbFirstName.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.tbFirstName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbFirstName.Location = new Point(691, 16);
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new Size(96, 22);
            this.tbFirstName.TabIndex = 6;
            // 
            // btSearch
            // 
            this.btSearch.Anchor = ((AnchorStyles)(AnchorStyles.Right));
            this.btSearch.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btSearch.FlatStyle = FlatStyle.Flat;
            this.btSearch.ForeColor = Color.Black;
            this.btSearch.Location = new Point(799, 15);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new Size(64, 22);
            this.btSearch.TabIndex = 7;
            this.btSearch.Text = "S&uchen";
            this.btSearch.UseVisualStyleBackColor = false;
            this.btSearch.Click += Search_Click;
            // 
            // pBorder
            // 
            this.pBorder.BorderStyle = BorderStyle.FixedSingle;
            this.pBorder.Dock = DockStyle.Top;
            this.pBorder.Location = new Point(0, 0);
            this.pBorder.Name = "pBorder";
            this.pBorder.Size = new Size(892, 1);
            this.pBorder.TabIndex = 44;
            // 
            // rbName
            // 
            this.rbName.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.rbName.BackColor = Color.Transparent;
            this.rbName.Location = new Point(371, 19);
            this.rbName.Name = "rbName";
            this.rbName.Size = new Size(114, 18);
            this.rbName.TabIndex = 2;
            this.rbName.Text = "Name, Vorname:";
            this.rbName.UseVisualStyleBackColor = false;
            // 
            // rbStartNr
            // 
            this.rbStartNr.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.rbStartNr.BackColor = Color.Transparent;
            this.rbStartNr.Checked = true;
            this.rbStartNr.Location = new Point(491, 16);
            this.rbStartNr.Name = "rbStartNr";
            this.rbStartNr.Size = new Size(76, 24);
            this.rbStartNr.TabIndex = 3;
            this.rbStartNr.TabStop = true;
            this.rbStartNr.Text = "Start-Nr:";
            this.rbStartNr.UseVisualStyleBackColor = false;
            this.rbStartNr.CheckedChanged += StartNr_CheckedChanged;
            this.rbStartNr.Click += StartNr_CheckedChanged;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleName = "Neue Elementauswahl";
            this.miniToolStrip.AccessibleRole = AccessibleRole.ComboBox;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.BackColor = Color.Red;
            this.miniToolStrip.Dock = DockStyle.None;
            this.miniToolStrip.ImageScalingSize = new Size(20, 20);
            this.miniToolStrip.Location = new Point(127, 2);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new Size(129, 24);
            this.miniToolStrip.TabIndex = 51;
            // 
            // ResultInputSingle
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.pOptionsInput);
            this.Controls.Add(this.pOptionsHeader);
            this.Controls.Add(this.pExtendedResultInput);
            this.Controls.Add(this.pExtendedResultInputHeader);
            this.Controls.Add(this.pResultInput);
            this.Controls.Add(this.pResultInputHeader);
            this.Controls.Add(this.pInfo);
            this.Controls.Add(this.pSettingsHeader);
            this.Controls.Add(this.pCommitButtons);
            this.Controls.Add(this.pInput);
            this.Dock = DockStyle.Fill;
            this.Location = new Point(0, 0);
            this.Name = "ResultInputSingle";
            this.Padding = new Padding(1);
            this.Size = new Size(892, 489);
            this.TabIndex = 0;
            this.pOptionsInput.ResumeLayout(false);
            this.pOptionsInput.PerformLayout();
            this.pOptionsHeader.ResumeLayout(false);
            this.pExtendedResultInputHeader.ResumeLayout(false);
            this.pResultInput.ResumeLayout(false);
            this.pResultTextboxPanel.ResumeLayout(false);
            this.pResultInputHeader.ResumeLayout(false);
            this.pInfo.ResumeLayout(false);
            this.pSettingsHeader.ResumeLayout(false);
            this.pCommitButtons.ResumeLayout(false);
            this.pInput.ResumeLayout(false);
            this.pInput.PerformLayout();
            this.menuKontoAction.ResumeLayout(false);
            this.menuKontoAction.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container checked by Dispose before it releases the extra resources.
        /// </summary>
        private IContainer components;
        private Panel pOptionsInput;
        private Panel pOptionsHeader;
        private Panel pExtendedResultInput;
        private Panel pExtendedResultInputHeader;
        private Panel pResultInput;
        private Panel pResultInputHeader;
        private Panel pInfo;
        private Panel pSettingsHeader;
        private Panel pCommitButtons;
        /// <summary>
        /// Expanded state of each collapsible section. Preload restores it from settings, and every
        /// header click writes it back.
        /// </summary>
        private bool bInfoPanelExpanded;
        private bool bResultInputPanelExpanded;
        private bool bExtendedResultInputPanelExpanded;
        private bool bOptionsPanelExpanded;
        /// <summary>
        /// Single forward box used in place of the four level boxes under a PSSB licence; hidden
        /// otherwise.
        /// </summary>
        private CheckBox cbForward;
        private CheckBox cbAbort;
        private Label lForwardTo;
        private CheckBox cbRuleBreak;
        private CheckBox cbNZQ;
        private TextBox tbRtmMsg;
        private CheckBox cbDisq;
        private Label label1;
        private CheckBox cbForwardKM;
        private Label lblNzq;
        private CheckBox cbForwardBM;
        /// <summary>
        /// nzQ reason list, bound to DB_Starter.GetNZQReasons in Preload.
        /// </summary>
        private ComboBox cbbNzq;
        private CheckBox cbForwardLVM;
        private CheckBox cbForwardDM;
        private GradientDivider divOptions;
        private Label lblOptionHeader;
        private GradientDivider divExtendedResultInput;
        private Label lblExtendedResultInputHeader;
        private Label lPreresult;
        private Label lPreresult2;
        /// <summary>
        /// Holds the series boxes first, then the end-result box and, in teiler mode, the teiler
        /// button, in that order. Other methods address its controls by index based on this order.
        /// </summary>
        private Panel pResultTextboxPanel;
        private Button btTeilerFaktor;
        private GradientDivider divResultInput;
        private Label lblResultInputHeader;
        private Label lTeam2;
        private Label lName2;
        private Label lTeam;
        private Label lClub;
        private Label lGebDat2;
        private Label lClub2;
        private Label lGebDat;
        private Label lWKPN;
        private Label lStartNr2;
        private Label lWKPN2;
        /// <summary>
        /// Start number of the loaded starter; empty text means no starter is loaded.
        /// </summary>
        private Label lStartNr;
        private Label lName;
        private Label lContest2;
        private Label lContest;
        private GradientDivider divInfo;
        private Label lblInfoHeader;
        private Button btCommit;
        private Button btClear;
        private GradientPanel pInput;
        private MenuStrip menuKontoAction;
        private ToolStripMenuItem ToolStripMenuItemKonto;
        private ToolStripMenuItem auswertmaschineToolStripMenuItem;
        private ToolStripMenuItem häringToolStripMenuItem;
        private ToolStripMenuItem meytonToolStripMenuItem;
        private ToolStripMenuItem quantumToolStripMenuItem;
        /// <summary>
        /// Start-number search field; pressing Enter in it runs the search.
        /// </summary>
        private DigitTextBox dtbResultStartNr;
        private TextBox tbSurName;
        private Button btSearch;
        private Panel pBorder;
        private RadioButton rbName;
        private RadioButton rbStartNr;
        private MenuStrip miniToolStrip;
        private TextBox tbFirstName;
        private ToolStripMenuItem siusToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem elektronischeAnlagenToolStripMenuItem;
        private ToolStripMenuItem disagToolStripMenuItem;
        private CheckBox cbRenounceKM;
        private CheckBox cbRenounceBM;
        private Label lblRenounce;
    }
}
