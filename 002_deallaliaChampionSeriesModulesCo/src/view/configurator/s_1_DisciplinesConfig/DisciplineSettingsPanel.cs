/*
 * Edits one shooting discipline's settings in a WinForms panel: code, label, class set, group,
 * team size, range, shot-picture type, full and half programme timings and an optional second
 * start time. A caller first fills the controls with SetDiscipline (existing) or SetNewDiscipline
 * (new), both of which store the DisciplineModel and its current Discipline in fields. Later it
 * calls SaveValues or SaveNewDiscipline, which copy control values into the given Discipline,
 * collect German user messages and write to the database through DB_Disciplines. Changing the
 * class set writes CLS_ID to the stored discipline at once and reloads the class boxes of the
 * enclosing ClassConfigPanel. Duration boxes are derived from shot time plus preparation time on
 * every text change, and empty or zero required inputs are tinted with the module's error colour.
 */
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Components.Textbox;
using de.allalia.Libraries.MachineCom.data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig {
    /// <summary>
    /// A UserControl that holds no state of its own beyond the discipline being edited; all
    /// validation results are returned as message lists rather than shown directly, except for the
    /// second-run confirmation prompt.
    /// </summary>
    public class DisciplineSettingsPanel : UserControl {
        /// <summary>
        /// The Discipline taken from disciplineModel.CurrentConfig when the panel is filled;
        /// CbClassSets_SelectedIndexChanged mutates it directly, so it must be set before the user
        /// can change the class set.
        /// </summary>
        private Discipline discipline;

        /// <summary>
        /// Model supplying the current discipline, the starter-existence flag and the class-list
        /// rebuild used after a class-set change.
        /// </summary>
        private DisciplineModel disciplineModel;

        private IContainer components;

        private ComboBox cbEntfernung;

        private TextBox tbBezeichnung;

        private TextBox tbDNr;

        private GroupBox gbFullProgram;

        private DigitTextBox dtbSZeit_VP_E;

        private DigitTextBox dtbSerien_VP;

        private Label label2;

        private DigitTextBox dtbSZeit_VP;

        private DigitTextBox dtbSchuss_VP;

        private Label label1;

        private Label label3;

        private Label label12;

        private GroupBox gbHalfProgram;

        private Label label7;

        private DigitTextBox dtbSerien_HP;

        private Label label4;

        private DigitTextBox dtbSchuss_HP;

        private Label label11;

        private Label lDiscCode;

        private Label label10;

        private Label label8;

        private Label label5;

        private Label label14;

        private Label label16;

        private DigitTextBox dtbVZeit_VP;

        private Label label17;

        private DigitTextBox dtbDauer_VP;

        private Label label18;

        private Label label15;

        private Label label19;

        private Label label20;

        private DigitTextBox dtbDauer_VP_E;

        private Label label21;

        private DigitTextBox dtbDauer_HP_E;

        private DigitTextBox dtbDauer_HP;

        private Label label22;

        private Label label23;

        private DigitTextBox dtbVZeit_HP;

        private Label label24;

        private Label label25;

        private Label label26;

        private DigitTextBox dtbSZeit_HP;

        private DigitTextBox dtbSZeit_HP_E;

        private Label label27;

        private Label label28;

        private Label label29;

        private Label label30;

        private Label label31;

        private CheckBox cb2ndRun;

        private GroupBox gb2ndRun;

        private DigitTextBox dtb2ndRnDuration;

        private Label label37;

        private Label label38;

        private ComboBox cbShotpic;

        private Label label6;

        private ComboBox cbClassSets;

        private Label lClassSets;

        private ComboBox cbValuationLabel;

        private Label label61;

        private Label label13;

        private DigitTextBox dtbTeamSize;

        private ComboBox cbGroup;

        private Label tfGroup;

        public DisciplineSettingsPanel() {
            InitializeComponent();
            // The valuation combo is bound to every ValuationLabel enum value, so SelectedValue
            // later unboxes directly to ValuationLabel in both save methods.
            cbValuationLabel.DataSource = Enum.GetValues(typeof(ValuationLabel));
            // Binding to DisciplineControl.AllGroups is skipped when DesignMode is true, keeping
            // the designer from touching module data.
            if (!DesignMode) { cbGroup.DataSource = DisciplineControl.AllGroups; }

            // DisplayMember and ValueMember are set before DataSource so the binding uses
            // LocationCapacityID as the value that SetDiscipline and the save methods read and
            // write as Distance.
            cbEntfernung.DisplayMember = "LocationCapacityLabel";
            cbEntfernung.ValueMember = "LocationCapacityID";
            cbEntfernung.DataSource = LocationCapacity.GetLocations();

            cbShotpic.DisplayMember = "Description";
            cbShotpic.ValueMember = "Type_id";
            cbShotpic.DataSource = DB_Shotpic.GetShotpicTypes();

            // The three drop-down lists ignore the mouse wheel while closed, so scrolling over the
            // panel cannot silently change a saved value.
            cbEntfernung.MouseWheel += DisableMouseWheel;
            cbShotpic.MouseWheel += DisableMouseWheel;
            cbValuationLabel.MouseWheel += DisableMouseWheel;
        }

        /// <summary>
        /// Fills every control from the model's current discipline and then applies colours and
        /// enabled states; the colour pass must follow all value assignments because it reads the
        /// controls, not the discipline.
        /// </summary>
        public void SetDiscipline(DisciplineModel _discipline_model) {
            disciplineModel = _discipline_model;
            discipline = _discipline_model.CurrentConfig.Discipline;
            tbDNr.Text = discipline.Code;
            // A new discipline starts with an empty label so the error tint below marks it as
            // required.
            tbBezeichnung.Text = discipline.IsNew ? "" : discipline.Label;

            LoadClassSets(discipline);

            // A null Distance falls back to "10 m"; if no bound LocationCapacityID equals the
            // value, the combo keeps no matching selection.
            cbEntfernung.SelectedValue = discipline.Distance ?? "10 m";
            
            if(discipline.IsNew) cbShotpic.SelectedIndex = 0;
            else {
                // Matches the stored shot-picture type by Type_id against the bound list, so an
                // equal but separate ShotpicType instance still selects; no match leaves no
                // selection.
                cbShotpic.SelectedItem = ((List<ShotpicType>)cbShotpic.DataSource).FirstOrDefault(t => t.Type_id == discipline.ShotpicType?.Type_id);
            }

            cbValuationLabel.SelectedItem = discipline.ValuationLabel;

            cbGroup.SelectedValue = discipline.GroupId;

            cb2ndRun.Checked = discipline.SecondRun;

            dtbSchuss_VP.Digit = discipline.VPShots;
            dtbSerien_VP.Digit = discipline.VPSeries;
            dtbVZeit_VP.Digit = discipline.VPPrepareTime;
            dtbSZeit_VP.Digit = discipline.VPShotTime;
            dtbDauer_VP.Digit = discipline.VPDuration;
            dtbSZeit_VP_E.Digit = discipline.VPElectShotTime;
            dtbDauer_VP_E.Digit = discipline.VPElectDuration;

            dtbSchuss_HP.Digit = discipline.HPShots;
            dtbSerien_HP.Digit = discipline.HPSeries;
            dtbVZeit_HP.Digit = discipline.HPPrepareTime;
            dtbSZeit_HP.Digit = discipline.HPShotTime;
            dtbDauer_HP.Digit = discipline.HPDuration;
            dtbSZeit_HP_E.Digit = discipline.HPElectShotTime;
            dtbDauer_HP_E.Digit = discipline.HPElectDuration;

            dtb2ndRnDuration.Digit = discipline.SecondRunDuration;

            dtbTeamSize.Digit = discipline.MaxTeamSize;

            SetTextboxColors();

            // Team size is frozen once teams exist for the discipline.
            dtbTeamSize.Enabled = !discipline.ExistTeams;
            bool starter_exist = _discipline_model.ExistStarter;
            // Class set and group are editable only for self-made disciplines that have no
            // starters yet.
            bool t = discipline.Selfmade && !starter_exist;
            cbClassSets.Enabled = t;
            cbGroup.Enabled = t;

            // The code of a built-in discipline stays read-only unless the current licence is
            // Enterprise; the box is never re-enabled here, only in SetNewDiscipline.
            if (!discipline.Selfmade && LicenceHost.CurrentLicence.LicenceType != LicenceType.Enterprise) {
                tbDNr.Enabled = false;
            }

            tbBezeichnung.Enabled = true;

            // Overrides the LightGray that SetTextboxColors gave a filled label, so a filled label
            // shows white here.
            if(tbBezeichnung.Text.Equals("")) 
                tbBezeichnung.BackColor = ModuleContext.Instance.ColorControl.ErrorMarkup;
            else
                tbBezeichnung.BackColor = System.Drawing.Color.White;

            if(!discipline.IsNew)
                dtbSchuss_VP.Focus();
        }


        /// <summary>
        /// Prepares the panel for a new discipline: only the code box is cleared and unlocked; the
        /// other controls keep whatever values they currently hold.
        /// </summary>
        public void SetNewDiscipline(DisciplineModel _discipline_model) {
            disciplineModel = _discipline_model;
            discipline = _discipline_model.CurrentConfig.Discipline;
            tbDNr.Text = "";
            SetTextboxColors();

            tbDNr.Enabled = true;
            tbBezeichnung.Enabled = true;

            tbDNr.Focus();
        }


        /// <summary>
        /// Tints required inputs: empty text or a Digit of 0 gets the error colour, filled code and
        /// label boxes get LightGray, and other filled inputs get the desktop colour.
        /// </summary>
        private void SetTextboxColors() {
            System.Drawing.Color c = ModuleContext.Instance.ColorControl.ErrorMarkup;
            System.Drawing.Color d = ModuleContext.Instance.ColorControl.DesktopColor;
            // Disiziplinnummer-textbox
            if(tbDNr.Text.Equals(""))
                tbDNr.BackColor = c;
            else
                tbDNr.BackColor = System.Drawing.Color.LightGray;
            // Bezeichnungs-textbox
            if(tbBezeichnung.Text.Equals(""))
                tbBezeichnung.BackColor = c;
            else
                tbBezeichnung.BackColor = System.Drawing.Color.LightGray;
            // Entfernung-combobox
            if(cbEntfernung.Text.Equals(""))
                cbEntfernung.BackColor = c;
            else
                cbEntfernung.BackColor = d;
            if(dtbSchuss_VP.Digit == 0)
                dtbSchuss_VP.BackColor = c;
            else
                dtbSchuss_VP.BackColor = d;
            if(dtbSerien_VP.Digit == 0)
                dtbSerien_VP.BackColor = c;
            else
                dtbSerien_VP.BackColor = d;
            if(dtbVZeit_VP.Digit == 0)
                dtbVZeit_VP.BackColor = c;
            else
                dtbVZeit_VP.BackColor = d;
            if(dtbSZeit_VP.Digit == 0)
                dtbSZeit_VP.BackColor = c;
            else
                dtbSZeit_VP.BackColor = d;
            if(dtbDauer_VP.Digit == 0)
                dtbDauer_VP.BackColor = c;
            else
                dtbDauer_VP.BackColor = d;
            if(dtbSZeit_VP_E.Digit == 0)
                dtbSZeit_VP_E.BackColor = c;
            else
                dtbSZeit_VP_E.BackColor = d;
            if(dtbDauer_VP_E.Digit == 0)
                dtbDauer_VP_E.BackColor = c;
            else
                dtbDauer_VP_E.BackColor = d;
            // Halbprogramm
            if(dtbSchuss_HP.Digit == 0)
                dtbSchuss_HP.BackColor = c;
            else
                dtbSchuss_HP.BackColor = d;
            if(dtbSerien_HP.Digit == 0)
                dtbSerien_HP.BackColor = c;
            else
                dtbSerien_HP.BackColor = d;
            if(dtbVZeit_HP.Digit == 0)
                dtbVZeit_HP.BackColor = c;
            else
                dtbVZeit_HP.BackColor = d;
            if(dtbSZeit_HP.Digit == 0)
                dtbSZeit_HP.BackColor = c;
            else
                dtbSZeit_HP.BackColor = d;
            if(dtbDauer_HP.Digit == 0)
                dtbDauer_HP.BackColor = c;
            else
                dtbDauer_HP.BackColor = d;
            if(dtbSZeit_HP_E.Digit == 0)
                dtbSZeit_HP_E.BackColor = c;
            else
                dtbSZeit_HP_E.BackColor = d;
            if(dtbDauer_HP_E.Digit == 0)
                dtbDauer_HP_E.BackColor = c;
            else
                dtbDauer_HP_E.BackColor = d;
            // zweiter Durchgang
            if(cb2ndRun.Checked && dtb2ndRnDuration.Digit == 0) {
                dtb2ndRnDuration.BackColor = c;
            }
            else {
                dtb2ndRnDuration.BackColor = d;
            }

        }

        /// <summary>
        /// Copies the controls into an existing discipline and updates it in the database; an empty
        /// returned list means no messages. Fields that fail validation (code, label, team size)
        /// keep their old values on the discipline object while the rest are still copied.
        /// </summary>
        public List<string> SaveValues(Discipline _discipline) {
            List<string> ret = new List<string>();
            if(!DB_Disciplines.IsValidCode(tbDNr.Text)) {
                ret.Add("Ungültige Disziplinnummer, erlaubtes Format: \n- maximal 6 Zeichen\n- Buchstaben\n- Zahlen\n- Sonderzeichen (.-_+<Leerzeichen>)");
            }
            else _discipline.Code = tbDNr.Text;
            // The label is checked trimmed but stored untrimmed, so "  " is rejected while " Luft
            // " is saved with its spaces.
            if(tbBezeichnung.Text.Trim().Equals(string.Empty)) {
                ret.Add("Es ist keine Bezeichnung angegeben worden.");
            }
            else _discipline.Label = tbBezeichnung.Text;

            ClassSet ct = cbClassSets.SelectedItem as ClassSet;
            if(ct != null)
                _discipline.CLS_ID = ct.CLS_ID;

            _discipline.ValuationLabel = (ValuationLabel)cbValuationLabel.SelectedValue;

            _discipline.GroupId = (DisciplineGroup.GroupID)cbGroup.SelectedValue;

            _discipline.ShotpicType = (ShotpicType)cbShotpic.SelectedItem;

            // The previous second-run state is read from the database before anything is written,
            // so the comparison below is against the stored value, not the edited object.
            bool secondrun = DB_Disciplines.IsSecondRunDiscipline(_discipline.DIS_ID);
            // Switching the second start time off when starters exist asks Yes/No/Cancel: Yes
            // turns it off, No keeps it on, Cancel returns with a message before the database
            // update and start-plan refresh.
            if(secondrun && !cb2ndRun.Checked) { // 2. Durchgang war zuvor an
                if(DB_Starter.CountDisciplineStarter(_discipline.DIS_ID) > 0) { // Es gibt bereits Starter
                    string messagetext = "Möchten Sie die zweite Startzeit wirklich löschen?\nHierbei gehen alle Informationen unwiderruflich verloren.";
                    DialogResult dr = ModuleContext.Instance.MessageBoxes.ShowQuestionCancelOption(messagetext);
                    if(dr == DialogResult.Yes) {
                        _discipline.SecondRun = cb2ndRun.Checked;
                    }
                    else if(dr == DialogResult.No) {
                        _discipline.SecondRun = secondrun;
                    }
                    else {
                        ret.Add("Zweite Startzeit wurde nicht bestätigt.");
                        return ret;
                    }
                }
                else {  // Es gibt noch keine Starter.
                    _discipline.SecondRun = cb2ndRun.Checked;
                }
            }
            else if(!secondrun && cb2ndRun.Checked) {
                _discipline.SecondRun = cb2ndRun.Checked;
            }
            else {
                _discipline.SecondRun = cb2ndRun.Checked;
            }

            _discipline.SecondRunDuration = dtb2ndRnDuration.Digit;
            // With no range selected the distance is stored as "0", whereas SaveNewDiscipline
            // rejects that case.
            if(cbEntfernung.SelectedValue == null) {
                _discipline.Distance = "0";
            }
            else {
                _discipline.Distance = cbEntfernung.SelectedValue.ToString();
            }



            _discipline.VPShots = dtbSchuss_VP.Digit;
            _discipline.VPSeries = dtbSerien_VP.Digit;
            _discipline.VPPrepareTime = dtbVZeit_VP.Digit;
            _discipline.VPShotTime = dtbSZeit_VP.Digit;
            _discipline.VPDuration = dtbDauer_VP.Digit;
            _discipline.VPElectShotTime = dtbSZeit_VP_E.Digit;
            _discipline.VPElectDuration = dtbDauer_VP_E.Digit;
            // Shots must divide evenly into series; 40 shots in 4 series passes (10 per series),
            // 40 in 3 adds a message. A zero on either side skips the check and so avoids a
            // division by zero.
            if(_discipline.VPShots != 0 && _discipline.VPSeries != 0 && _discipline.VPShots % _discipline.VPSeries != 0) {
                ret.Add("Die Serienanzahl passt nicht zur Schusszahl. Die Schussanzahl muss durch die Serienanzahl teilbar sein.");
            }
            _discipline.HPShots = dtbSchuss_HP.Digit;
            _discipline.HPSeries = dtbSerien_HP.Digit;
            _discipline.HPPrepareTime = dtbVZeit_HP.Digit;
            _discipline.HPShotTime = dtbSZeit_HP.Digit;
            _discipline.HPDuration = dtbDauer_HP.Digit;
            _discipline.HPElectShotTime = dtbSZeit_HP_E.Digit;
            _discipline.HPElectDuration = dtbDauer_HP_E.Digit;
            if(_discipline.HPShots != 0 && _discipline.HPSeries != 0 && _discipline.HPShots % _discipline.HPSeries != 0) {
                ret.Add("Die Serienanzahl passt nicht zur Schusszahl. Die Schussanzahl muss durch die Serienanzahl teilbar sein.");
            }

            // Accepted team sizes are 2 to 5 inclusive; outside that range a message is added and
            // MaxTeamSize keeps its previous value.
            if (dtbTeamSize.Value < 2 || dtbTeamSize.Value > 5) ret.Add("Ungültige Mannschaftsstärke; Wert muss mindestens 2 und maximal 5 betragen!");
            else _discipline.MaxTeamSize = dtbTeamSize.Value;

            // The update is called once validation is done and receives the previous second-run
            // flag alongside the edited discipline; the collected messages are only returned, not
            // checked here.
            DB_Disciplines.UpdateDiscipline(_discipline, secondrun);

            // The start-plan step is refreshed only if the configurator has created it and it
            // reports itself as preloaded.
            StartplanPanel sPanel = (StartplanPanel)ChampionshipControl.Configurator.GetStep(PublicConstants.Configurator.Steps.STARTPLAN);
            if((sPanel != null) && sPanel.IsPreloaded()) sPanel.PlanRefresh();

            return ret;
        }

        /// <summary>
        /// Validates and inserts a new self-made discipline; nothing is written unless every check
        /// passed, and an empty returned list means success.
        /// </summary>
        public List<string> SaveNewDiscipline(Discipline _discipline) {
            List<string> ret = new List<string>();
            // A code already in DisciplineControl.DisciplineCodes stops at once with a single
            // message, before any other check runs.
            if(DisciplineControl.DisciplineCodes.Contains(tbDNr.Text)) {
                ret.Add("Die Disziplin " + tbDNr.Text + " existiert bereits!");
                return ret;
            }

            if(!DB_Disciplines.IsValidCode(tbDNr.Text)) {
                ret.Add("Ungültige Disziplinnummer, erlaubtes Format: \n- maximal 6 Zeichen\n- Buchstaben\n- Zahlen\n- Sonderzeichen (.-_+<Leerzeichen>)");
            }
            else _discipline.Code = tbDNr.Text;
            if(tbBezeichnung.Text.Trim().Equals(string.Empty)) {

                ret.Add("Es ist keine Bezeichnung angegeben worden.");
            }
            else _discipline.Label = tbBezeichnung.Text;

            ClassSet ct = cbClassSets.SelectedItem as ClassSet;
            if(ct != null)
                _discipline.CLS_ID = ct.CLS_ID;

            // Unlike SaveValues, the group is read from SelectedItem and a missing selection is
            // reported instead of being cast.
            if (cbGroup.SelectedItem == null) ret.Add("Keine Gruppe ausgewählt!");
            else _discipline.GroupId = ((DisciplineGroup)cbGroup.SelectedItem).Id;

            if (dtbTeamSize.Value < 2 || dtbTeamSize.Value > 5) ret.Add("Ungültige Mannschaftsstärke; Wert muss mindestens 2 und maximal 5 betragen!");
            else _discipline.MaxTeamSize = dtbTeamSize.Value;

            if(cb2ndRun.Checked) {
                _discipline.SecondRun = cb2ndRun.Checked;
            }
            else {
                _discipline.SecondRun = false;
            }

            _discipline.SecondRunDuration = dtb2ndRnDuration.Digit;
            if(cbEntfernung.SelectedValue == null) {
                ret.Add("Kein Schießstandtyp (Entfernung) angegeben!");
            }
            else {
                _discipline.Distance = cbEntfernung.SelectedValue.ToString();
            }

            // With no shot-picture type selected, the entry whose Description is "-" is selected
            // first so the cast below reads it; if there is none the type stays null.
            if(cbShotpic.SelectedItem == null)
                cbShotpic.SelectedItem = ((List<ShotpicType>)cbShotpic.DataSource).FirstOrDefault(t => t.Description.Equals("-"));


            _discipline.VPShots = dtbSchuss_VP.Digit;
            _discipline.VPSeries = dtbSerien_VP.Digit;
            _discipline.VPPrepareTime = dtbVZeit_VP.Digit;
            _discipline.VPShotTime = dtbSZeit_VP.Digit;
            _discipline.VPDuration = dtbDauer_VP.Digit;
            _discipline.VPElectShotTime = dtbSZeit_VP_E.Digit;
            _discipline.VPElectDuration = dtbDauer_VP_E.Digit;

            _discipline.HPShots = dtbSchuss_HP.Digit;
            _discipline.HPSeries = dtbSerien_HP.Digit;
            _discipline.HPPrepareTime = dtbVZeit_HP.Digit;
            _discipline.HPShotTime = dtbSZeit_HP.Digit;
            _discipline.HPDuration = dtbDauer_HP.Digit;
            _discipline.HPElectShotTime = dtbSZeit_HP_E.Digit;
            _discipline.HPElectDuration = dtbDauer_HP_E.Digit;

            _discipline.ValuationLabel = (ValuationLabel)cbValuationLabel.SelectedValue;
            _discipline.ShotpicType = (ShotpicType)cbShotpic.SelectedItem;
            // Every discipline created here is marked self-made, which later lets SetDiscipline
            // unlock its class set, group and code.
            _discipline.Selfmade = true;

            if(ret.Count == 0) {
                if(!DB_Disciplines.InsertDiscipline(_discipline)) ret.Add("Fehler beim Einfügen in die Datenbank.");
                else {
                    // After a successful insert the code is locked, since the discipline now
                    // exists under that code.
                    tbDNr.Enabled = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Wired to the TextChanged of all four shot-time boxes and both preparation-time boxes;
        /// each duration is shot time plus preparation time, e.g. 50 + 15 = 65 minutes. The
        /// electronic-range durations reuse the same programme's preparation time.
        /// </summary>
        private void RecalcDuration(object sender, EventArgs e) {
            if(dtbSZeit_VP.Digit >= 0 || dtbVZeit_VP.Digit >= 0)
                dtbDauer_VP.Digit = dtbSZeit_VP.Digit + dtbVZeit_VP.Digit;
            if(dtbSZeit_VP_E.Digit >= 0 || dtbVZeit_VP.Digit >= 0)
                dtbDauer_VP_E.Digit = dtbSZeit_VP_E.Digit + dtbVZeit_VP.Digit;
            if(dtbSZeit_HP.Digit >= 0 || dtbVZeit_HP.Digit >= 0)
                dtbDauer_HP.Digit = dtbSZeit_HP.Digit + dtbVZeit_HP.Digit;
            if(dtbSZeit_HP_E.Digit >= 0 || dtbVZeit_HP.Digit >= 0)
                dtbDauer_HP_E.Digit = dtbSZeit_HP_E.Digit + dtbVZeit_HP.Digit;
        }

        /// <summary>
        /// Refills the class-set combo from ClassSetControl.SortedClassSets, replacing the
        /// designer's placeholder items, and selects the discipline's current class set.
        /// </summary>
        private void LoadClassSets(Discipline discipline) {
            // The handler is detached during the refill so that clearing and preselecting do not
            // write CLS_ID back or rebuild the class list; it is re-attached afterwards.
            cbClassSets.SelectedIndexChanged -= CbClassSets_SelectedIndexChanged;
            cbClassSets.Items.Clear();

            cbClassSets.Items.AddRange(ClassSetControl.SortedClassSets.ToArray());
            cbClassSets.SelectedItem = discipline.GetClassSet();
            cbClassSets.SelectedIndexChanged += CbClassSets_SelectedIndexChanged;
        }

        /// <summary>
        /// Also wired to the TextChanged of the second-run duration box, so the tint follows both
        /// the checkbox and the typed value.
        /// </summary>
        private void Cb2ndRun_CheckedChanged(object sender, EventArgs e) {
            System.Drawing.Color c = ModuleContext.Instance.ColorControl.ErrorMarkup;
            System.Drawing.Color d = ModuleContext.Instance.ColorControl.DesktopColor;
            if(cb2ndRun.Checked && dtb2ndRnDuration.Digit == 0) {
                dtb2ndRnDuration.BackColor = c;
            }
            else {
                dtb2ndRnDuration.BackColor = d;
            }
        }

        /// <summary>
        /// Applies a class-set choice immediately to the stored discipline, not at save time, and
        /// rebuilds the model's class list.
        /// </summary>
        private void CbClassSets_SelectedIndexChanged(object sender, EventArgs e) {
            var cl = cbClassSets.SelectedItem as ClassSet;
            if(cl != null) {
                discipline.CLS_ID = cl.CLS_ID;
                disciplineModel.CurrentConfig.CreateClassList();
                ((ClassConfigPanel)Parent.Parent.Parent).LoadClassBoxValues();
            }
        }

        /// <summary>
        /// Disables the MouseWheel-Event on the sender ComboBox while it is not dropped down
        /// </summary>
        private void DisableMouseWheel(object sender, MouseEventArgs e) {
            // WinForms raises MouseWheel with HandledMouseEventArgs, so setting Handled stops the
            // combo from stepping its selection; an open list still scrolls normally.
            if(!((ComboBox)sender).DroppedDown) ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Releases the designer component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout and wiring: the duration boxes are read-only and disabled
        /// because RecalcDuration computes them, the valuation label combo and its caption are
        /// hidden, and the team size starts at 3.
        /// </summary>
        private void InitializeComponent() {
            cbEntfernung = new ComboBox();
            tbBezeichnung = new TextBox();
            tbDNr = new TextBox();
            gbFullProgram = new GroupBox();
            label20 = new Label();
            dtbDauer_VP_E = new DigitTextBox();
            dtbDauer_VP = new DigitTextBox();
            label18 = new Label();
            label15 = new Label();
            dtbVZeit_VP = new DigitTextBox();
            label17 = new Label();
            label16 = new Label();
            label14 = new Label();
            dtbSZeit_VP = new DigitTextBox();
            dtbSZeit_VP_E = new DigitTextBox();
            label8 = new Label();
            label5 = new Label();
            dtbSerien_VP = new DigitTextBox();
            label2 = new Label();
            dtbSchuss_VP = new DigitTextBox();
            label1 = new Label();
            label3 = new Label();
            label12 = new Label();
            label19 = new Label();
            gbHalfProgram = new GroupBox();
            label21 = new Label();
            dtbDauer_HP_E = new DigitTextBox();
            dtbDauer_HP = new DigitTextBox();
            label22 = new Label();
            label23 = new Label();
            dtbVZeit_HP = new DigitTextBox();
            label24 = new Label();
            label25 = new Label();
            label26 = new Label();
            dtbSZeit_HP = new DigitTextBox();
            dtbSZeit_HP_E = new DigitTextBox();
            label27 = new Label();
            label28 = new Label();
            label29 = new Label();
            label30 = new Label();
            label31 = new Label();
            label7 = new Label();
            dtbSerien_HP = new DigitTextBox();
            label4 = new Label();
            dtbSchuss_HP = new DigitTextBox();
            label11 = new Label();
            lDiscCode = new Label();
            label10 = new Label();
            cb2ndRun = new CheckBox();
            gb2ndRun = new GroupBox();
            dtb2ndRnDuration = new DigitTextBox();
            label37 = new Label();
            label38 = new Label();
            cbShotpic = new ComboBox();
            label6 = new Label();
            cbClassSets = new ComboBox();
            lClassSets = new Label();
            cbValuationLabel = new ComboBox();
            label61 = new Label();
            label13 = new Label();
            dtbTeamSize = new DigitTextBox();
            cbGroup = new ComboBox();
            tfGroup = new Label();
            gbFullProgram.SuspendLayout();
            gbHalfProgram.SuspendLayout();
            gb2ndRun.SuspendLayout();
            SuspendLayout();
            // 
            // cbEntfernung
            // 
            cbEntfernung.DisplayMember = "10";
            cbEntfernung.DropDownStyle = ComboBoxStyle.DropDownList;
            cbEntfernung.Items.AddRange(new object[] { "0", "10", "15", "25", "30", "50", "100", "300", "10m lfd. Scheibe", "50m lfd. Scheibe", "Wurfscheibe", "WA im Freien", "WA Halle", "WA Feldrunde", "Lichtgewehr", "Blasrohr" });
            cbEntfernung.Location = new System.Drawing.Point(286, 110);
            cbEntfernung.Name = "cbEntfernung";
            cbEntfernung.Size = new System.Drawing.Size(384, 21);
            cbEntfernung.TabIndex = 11;
            // 
            // tbBezeichnung
            // 
            tbBezeichnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            tbBezeichnung.Location = new System.Drawing.Point(286, 4);
            tbBezeichnung.Name = "tbBezeichnung";
            tbBezeichnung.Size = new System.Drawing.Size(384, 22);
            tbBezeichnung.TabIndex = 3;
            // 
            // tbDNr
            // 
            tbDNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            tbDNr.Location = new System.Drawing.Point(92, 4);
            tbDNr.Name = "tbDNr";
            tbDNr.Size = new System.Drawing.Size(77, 22);
            tbDNr.TabIndex = 1;
            tbDNr.TextAlign = HorizontalAlignment.Center;
            // 
            // gbFullProgram
            // 
            gbFullProgram.Controls.Add(label20);
            gbFullProgram.Controls.Add(dtbDauer_VP_E);
            gbFullProgram.Controls.Add(dtbDauer_VP);
            gbFullProgram.Controls.Add(label18);
            gbFullProgram.Controls.Add(label15);
            gbFullProgram.Controls.Add(dtbVZeit_VP);
            gbFullProgram.Controls.Add(label17);
            gbFullProgram.Controls.Add(label16);
            gbFullProgram.Controls.Add(label14);
            gbFullProgram.Controls.Add(dtbSZeit_VP);
            gbFullProgram.Controls.Add(dtbSZeit_VP_E);
            gbFullProgram.Controls.Add(label8);
            gbFullProgram.Controls.Add(label5);
            gbFullProgram.Controls.Add(dtbSerien_VP);
            gbFullProgram.Controls.Add(label2);
            gbFullProgram.Controls.Add(dtbSchuss_VP);
            gbFullProgram.Controls.Add(label1);
            gbFullProgram.Controls.Add(label3);
            gbFullProgram.Controls.Add(label12);
            gbFullProgram.Controls.Add(label19);
            gbFullProgram.Location = new System.Drawing.Point(13, 184);
            gbFullProgram.Name = "gbFullProgram";
            gbFullProgram.Size = new System.Drawing.Size(657, 119);
            gbFullProgram.TabIndex = 16;
            gbFullProgram.TabStop = false;
            gbFullProgram.Text = "Vollprogramm";
            // 
            // label20
            // 
            label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label20.Location = new System.Drawing.Point(551, 84);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(55, 24);
            label20.TabIndex = 19;
            label20.Text = "Minuten";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbDauer_VP_E
            // 
            dtbDauer_VP_E.Digit = 0;
            dtbDauer_VP_E.Enabled = false;
            dtbDauer_VP_E.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dtbDauer_VP_E.Location = new System.Drawing.Point(505, 87);
            dtbDauer_VP_E.Name = "dtbDauer_VP_E";
            dtbDauer_VP_E.ReadOnly = true;
            dtbDauer_VP_E.Size = new System.Drawing.Size(40, 20);
            dtbDauer_VP_E.TabIndex = 18;
            dtbDauer_VP_E.Text = "0";
            dtbDauer_VP_E.TextAlign = HorizontalAlignment.Right;
            // 
            // dtbDauer_VP
            // 
            dtbDauer_VP.Digit = 0;
            dtbDauer_VP.Enabled = false;
            dtbDauer_VP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dtbDauer_VP.Location = new System.Drawing.Point(505, 57);
            dtbDauer_VP.Name = "dtbDauer_VP";
            dtbDauer_VP.ReadOnly = true;
            dtbDauer_VP.Size = new System.Drawing.Size(40, 20);
            dtbDauer_VP.TabIndex = 16;
            dtbDauer_VP.Text = "0";
            dtbDauer_VP.TextAlign = HorizontalAlignment.Right;
            // 
            // label18
            // 
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label18.Location = new System.Drawing.Point(551, 54);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(55, 24);
            label18.TabIndex = 17;
            label18.Text = "Minuten";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label15.Location = new System.Drawing.Point(417, 71);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(18, 24);
            label15.TabIndex = 14;
            label15.Text = "=";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbVZeit_VP
            // 
            dtbVZeit_VP.BackColor = System.Drawing.Color.Yellow;
            dtbVZeit_VP.Digit = 0;
            dtbVZeit_VP.Location = new System.Drawing.Point(324, 75);
            dtbVZeit_VP.Name = "dtbVZeit_VP";
            dtbVZeit_VP.Size = new System.Drawing.Size(40, 20);
            dtbVZeit_VP.TabIndex = 12;
            dtbVZeit_VP.Text = "0";
            dtbVZeit_VP.TextAlign = HorizontalAlignment.Right;
            dtbVZeit_VP.TextChanged += RecalcDuration;
            // 
            // label17
            // 
            label17.Location = new System.Drawing.Point(370, 72);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(47, 24);
            label17.TabIndex = 13;
            label17.Text = "Minuten";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            label16.Location = new System.Drawing.Point(232, 65);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(98, 38);
            label16.TabIndex = 11;
            label16.Text = "Vorbereitungszeit";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label14.Location = new System.Drawing.Point(208, 71);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(18, 24);
            label14.TabIndex = 10;
            label14.Text = "+";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbSZeit_VP
            // 
            dtbSZeit_VP.BackColor = System.Drawing.Color.Yellow;
            dtbSZeit_VP.Digit = 0;
            dtbSZeit_VP.Location = new System.Drawing.Point(116, 56);
            dtbSZeit_VP.Name = "dtbSZeit_VP";
            dtbSZeit_VP.Size = new System.Drawing.Size(40, 20);
            dtbSZeit_VP.TabIndex = 5;
            dtbSZeit_VP.Text = "0";
            dtbSZeit_VP.TextAlign = HorizontalAlignment.Right;
            dtbSZeit_VP.TextChanged += RecalcDuration;
            // 
            // dtbSZeit_VP_E
            // 
            dtbSZeit_VP_E.BackColor = System.Drawing.Color.Yellow;
            dtbSZeit_VP_E.Digit = 0;
            dtbSZeit_VP_E.Location = new System.Drawing.Point(116, 87);
            dtbSZeit_VP_E.Name = "dtbSZeit_VP_E";
            dtbSZeit_VP_E.Size = new System.Drawing.Size(40, 20);
            dtbSZeit_VP_E.TabIndex = 8;
            dtbSZeit_VP_E.Text = "0";
            dtbSZeit_VP_E.TextAlign = HorizontalAlignment.Right;
            dtbSZeit_VP_E.TextChanged += RecalcDuration;
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(16, 79);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(82, 35);
            label8.TabIndex = 7;
            label8.Text = "Schießzeit auf elektr. Anlagen";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(16, 53);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(80, 24);
            label5.TabIndex = 4;
            label5.Text = "Schießzeit";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbSerien_VP
            // 
            dtbSerien_VP.Digit = 0;
            dtbSerien_VP.Location = new System.Drawing.Point(116, 24);
            dtbSerien_VP.Name = "dtbSerien_VP";
            dtbSerien_VP.Size = new System.Drawing.Size(40, 20);
            dtbSerien_VP.TabIndex = 2;
            dtbSerien_VP.Text = "0";
            dtbSerien_VP.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(160, 53);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 24);
            label2.TabIndex = 6;
            label2.Text = "Minuten";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbSchuss_VP
            // 
            dtbSchuss_VP.Digit = 0;
            dtbSchuss_VP.Location = new System.Drawing.Point(19, 24);
            dtbSchuss_VP.Name = "dtbSchuss_VP";
            dtbSchuss_VP.Size = new System.Drawing.Size(40, 20);
            dtbSchuss_VP.TabIndex = 0;
            dtbSchuss_VP.Text = "0";
            dtbSchuss_VP.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(63, 21);
            label1.Name = "label1";
            label1.RightToLeft = RightToLeft.No;
            label1.Size = new System.Drawing.Size(47, 24);
            label1.TabIndex = 1;
            label1.Text = "Schuss";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(162, 21);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 24);
            label3.TabIndex = 3;
            label3.Text = "Serien";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            label12.Location = new System.Drawing.Point(160, 85);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(52, 22);
            label12.TabIndex = 9;
            label12.Text = "Minuten";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label19.Location = new System.Drawing.Point(439, 68);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(69, 32);
            label19.TabIndex = 15;
            label19.Text = "Durch-\r\ngangszeit";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbHalfProgram
            // 
            gbHalfProgram.Controls.Add(label21);
            gbHalfProgram.Controls.Add(dtbDauer_HP_E);
            gbHalfProgram.Controls.Add(dtbDauer_HP);
            gbHalfProgram.Controls.Add(label22);
            gbHalfProgram.Controls.Add(label23);
            gbHalfProgram.Controls.Add(dtbVZeit_HP);
            gbHalfProgram.Controls.Add(label24);
            gbHalfProgram.Controls.Add(label25);
            gbHalfProgram.Controls.Add(label26);
            gbHalfProgram.Controls.Add(dtbSZeit_HP);
            gbHalfProgram.Controls.Add(dtbSZeit_HP_E);
            gbHalfProgram.Controls.Add(label27);
            gbHalfProgram.Controls.Add(label28);
            gbHalfProgram.Controls.Add(label29);
            gbHalfProgram.Controls.Add(label30);
            gbHalfProgram.Controls.Add(label31);
            gbHalfProgram.Controls.Add(label7);
            gbHalfProgram.Controls.Add(dtbSerien_HP);
            gbHalfProgram.Controls.Add(label4);
            gbHalfProgram.Controls.Add(dtbSchuss_HP);
            gbHalfProgram.Location = new System.Drawing.Point(13, 306);
            gbHalfProgram.Name = "gbHalfProgram";
            gbHalfProgram.Size = new System.Drawing.Size(657, 121);
            gbHalfProgram.TabIndex = 17;
            gbHalfProgram.TabStop = false;
            gbHalfProgram.Text = "Halbprogramm";
            // 
            // label21
            // 
            label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label21.Location = new System.Drawing.Point(552, 87);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(55, 24);
            label21.TabIndex = 19;
            label21.Text = "Minuten";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbDauer_HP_E
            // 
            dtbDauer_HP_E.Digit = 0;
            dtbDauer_HP_E.Enabled = false;
            dtbDauer_HP_E.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dtbDauer_HP_E.Location = new System.Drawing.Point(505, 90);
            dtbDauer_HP_E.Name = "dtbDauer_HP_E";
            dtbDauer_HP_E.ReadOnly = true;
            dtbDauer_HP_E.Size = new System.Drawing.Size(40, 20);
            dtbDauer_HP_E.TabIndex = 18;
            dtbDauer_HP_E.Text = "0";
            dtbDauer_HP_E.TextAlign = HorizontalAlignment.Right;
            // 
            // dtbDauer_HP
            // 
            dtbDauer_HP.Digit = 0;
            dtbDauer_HP.Enabled = false;
            dtbDauer_HP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dtbDauer_HP.Location = new System.Drawing.Point(505, 61);
            dtbDauer_HP.Name = "dtbDauer_HP";
            dtbDauer_HP.ReadOnly = true;
            dtbDauer_HP.Size = new System.Drawing.Size(40, 20);
            dtbDauer_HP.TabIndex = 16;
            dtbDauer_HP.Text = "0";
            dtbDauer_HP.TextAlign = HorizontalAlignment.Right;
            // 
            // label22
            // 
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label22.Location = new System.Drawing.Point(552, 57);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(55, 24);
            label22.TabIndex = 17;
            label22.Text = "Minuten";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label23.Location = new System.Drawing.Point(418, 74);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(18, 24);
            label23.TabIndex = 14;
            label23.Text = "=";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbVZeit_HP
            // 
            dtbVZeit_HP.BackColor = System.Drawing.Color.Yellow;
            dtbVZeit_HP.Digit = 0;
            dtbVZeit_HP.Location = new System.Drawing.Point(324, 78);
            dtbVZeit_HP.Name = "dtbVZeit_HP";
            dtbVZeit_HP.Size = new System.Drawing.Size(40, 20);
            dtbVZeit_HP.TabIndex = 12;
            dtbVZeit_HP.Text = "0";
            dtbVZeit_HP.TextAlign = HorizontalAlignment.Right;
            dtbVZeit_HP.TextChanged += RecalcDuration;
            // 
            // label24
            // 
            label24.Location = new System.Drawing.Point(370, 75);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(47, 24);
            label24.TabIndex = 13;
            label24.Text = "Minuten";
            label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            label25.Location = new System.Drawing.Point(232, 67);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(98, 38);
            label25.TabIndex = 11;
            label25.Text = "Vorbereitungszeit";
            label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label26.Location = new System.Drawing.Point(205, 74);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(18, 24);
            label26.TabIndex = 10;
            label26.Text = "+";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbSZeit_HP
            // 
            dtbSZeit_HP.BackColor = System.Drawing.Color.Yellow;
            dtbSZeit_HP.Digit = 0;
            dtbSZeit_HP.Location = new System.Drawing.Point(116, 59);
            dtbSZeit_HP.Name = "dtbSZeit_HP";
            dtbSZeit_HP.Size = new System.Drawing.Size(40, 20);
            dtbSZeit_HP.TabIndex = 5;
            dtbSZeit_HP.Text = "0";
            dtbSZeit_HP.TextAlign = HorizontalAlignment.Right;
            dtbSZeit_HP.TextChanged += RecalcDuration;
            // 
            // dtbSZeit_HP_E
            // 
            dtbSZeit_HP_E.BackColor = System.Drawing.Color.Yellow;
            dtbSZeit_HP_E.Digit = 0;
            dtbSZeit_HP_E.Location = new System.Drawing.Point(116, 90);
            dtbSZeit_HP_E.Name = "dtbSZeit_HP_E";
            dtbSZeit_HP_E.Size = new System.Drawing.Size(40, 20);
            dtbSZeit_HP_E.TabIndex = 8;
            dtbSZeit_HP_E.Text = "0";
            dtbSZeit_HP_E.TextAlign = HorizontalAlignment.Right;
            dtbSZeit_HP_E.TextChanged += RecalcDuration;
            // 
            // label27
            // 
            label27.Location = new System.Drawing.Point(16, 82);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(82, 35);
            label27.TabIndex = 7;
            label27.Text = "Schießzeit auf elektr. Anlagen";
            label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label28
            // 
            label28.Location = new System.Drawing.Point(16, 56);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(80, 24);
            label28.TabIndex = 4;
            label28.Text = "Schießzeit";
            label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            label29.Location = new System.Drawing.Point(162, 57);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(47, 24);
            label29.TabIndex = 6;
            label29.Text = "Minuten";
            label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label30
            // 
            label30.Location = new System.Drawing.Point(162, 88);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(52, 22);
            label30.TabIndex = 9;
            label30.Text = "Minuten";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label31
            // 
            label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label31.Location = new System.Drawing.Point(439, 70);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(69, 32);
            label31.TabIndex = 15;
            label31.Text = "Durch-\r\ngangszeit";
            label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(162, 22);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(56, 24);
            label7.TabIndex = 3;
            label7.Text = "Serien";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbSerien_HP
            // 
            dtbSerien_HP.Digit = 0;
            dtbSerien_HP.Location = new System.Drawing.Point(116, 26);
            dtbSerien_HP.Name = "dtbSerien_HP";
            dtbSerien_HP.Size = new System.Drawing.Size(40, 20);
            dtbSerien_HP.TabIndex = 2;
            dtbSerien_HP.Text = "0";
            dtbSerien_HP.TextAlign = HorizontalAlignment.Right;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(63, 21);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(47, 24);
            label4.TabIndex = 1;
            label4.Text = "Schuss";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbSchuss_HP
            // 
            dtbSchuss_HP.Digit = 0;
            dtbSchuss_HP.Location = new System.Drawing.Point(19, 25);
            dtbSchuss_HP.Name = "dtbSchuss_HP";
            dtbSchuss_HP.Size = new System.Drawing.Size(40, 20);
            dtbSchuss_HP.TabIndex = 0;
            dtbSchuss_HP.Text = "0";
            dtbSchuss_HP.TextAlign = HorizontalAlignment.Right;
            // 
            // label11
            // 
            label11.Location = new System.Drawing.Point(178, 107);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(75, 24);
            label11.TabIndex = 10;
            label11.Text = "Schießstand:";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lDiscCode
            // 
            lDiscCode.Location = new System.Drawing.Point(15, 4);
            lDiscCode.Name = "lDiscCode";
            lDiscCode.Size = new System.Drawing.Size(71, 22);
            lDiscCode.TabIndex = 0;
            lDiscCode.Text = "Disziplinnr.:";
            lDiscCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.Location = new System.Drawing.Point(178, 3);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(74, 24);
            label10.TabIndex = 2;
            label10.Text = "Bezeichnung:";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb2ndRun
            // 
            cb2ndRun.AutoSize = true;
            cb2ndRun.Location = new System.Drawing.Point(19, 22);
            cb2ndRun.Name = "cb2ndRun";
            cb2ndRun.Size = new System.Drawing.Size(148, 17);
            cb2ndRun.TabIndex = 0;
            cb2ndRun.Text = "Zweite Startzeit aktivieren";
            cb2ndRun.UseVisualStyleBackColor = true;
            cb2ndRun.CheckedChanged += Cb2ndRun_CheckedChanged;
            // 
            // gb2ndRun
            // 
            gb2ndRun.Controls.Add(cb2ndRun);
            gb2ndRun.Controls.Add(dtb2ndRnDuration);
            gb2ndRun.Controls.Add(label37);
            gb2ndRun.Controls.Add(label38);
            gb2ndRun.Location = new System.Drawing.Point(13, 430);
            gb2ndRun.Name = "gb2ndRun";
            gb2ndRun.Size = new System.Drawing.Size(657, 71);
            gb2ndRun.TabIndex = 18;
            gb2ndRun.TabStop = false;
            gb2ndRun.Text = "Zweite Startzeit";
            // 
            // dtb2ndRnDuration
            // 
            dtb2ndRnDuration.BackColor = System.Drawing.Color.Yellow;
            dtb2ndRnDuration.Digit = 0;
            dtb2ndRnDuration.Location = new System.Drawing.Point(116, 45);
            dtb2ndRnDuration.Name = "dtb2ndRnDuration";
            dtb2ndRnDuration.Size = new System.Drawing.Size(40, 20);
            dtb2ndRnDuration.TabIndex = 3;
            dtb2ndRnDuration.Text = "0";
            dtb2ndRnDuration.TextAlign = HorizontalAlignment.Right;
            dtb2ndRnDuration.TextChanged += Cb2ndRun_CheckedChanged;
            // 
            // label37
            // 
            label37.Location = new System.Drawing.Point(16, 42);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(94, 24);
            label37.TabIndex = 1;
            label37.Text = "Durchgangszeit";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label38
            // 
            label38.Location = new System.Drawing.Point(160, 42);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(47, 24);
            label38.TabIndex = 3;
            label38.Text = "Minuten";
            label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbShotpic
            // 
            cbShotpic.DisplayMember = "10";
            cbShotpic.DropDownStyle = ComboBoxStyle.DropDownList;
            cbShotpic.Location = new System.Drawing.Point(286, 137);
            cbShotpic.Name = "cbShotpic";
            cbShotpic.Size = new System.Drawing.Size(384, 21);
            cbShotpic.TabIndex = 13;
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(178, 134);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(75, 24);
            label6.TabIndex = 12;
            label6.Text = "Schußbildtyp:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbClassSets
            // 
            cbClassSets.DisplayMember = "10";
            cbClassSets.DropDownStyle = ComboBoxStyle.DropDownList;
            cbClassSets.Items.AddRange(new object[] { "0", "10", "15", "25", "30", "50", "100", "300", "10m lfd. Scheibe", "50m lfd. Scheibe", "Wurfscheibe", "WA im Freien", "WA Halle", "WA Feldrunde" });
            cbClassSets.Location = new System.Drawing.Point(286, 59);
            cbClassSets.Name = "cbClassSets";
            cbClassSets.Size = new System.Drawing.Size(384, 21);
            cbClassSets.TabIndex = 7;
            cbClassSets.SelectedIndexChanged += CbClassSets_SelectedIndexChanged;
            // 
            // lClassSets
            // 
            lClassSets.Location = new System.Drawing.Point(178, 58);
            lClassSets.Name = "lClassSets";
            lClassSets.Size = new System.Drawing.Size(75, 24);
            lClassSets.TabIndex = 6;
            lClassSets.Text = "Klassen:";
            lClassSets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbValuationLabel
            // 
            cbValuationLabel.DisplayMember = "ToString";
            cbValuationLabel.DropDownStyle = ComboBoxStyle.DropDownList;
            cbValuationLabel.Location = new System.Drawing.Point(286, 163);
            cbValuationLabel.Name = "cbValuationLabel";
            cbValuationLabel.Size = new System.Drawing.Size(384, 21);
            cbValuationLabel.TabIndex = 15;
            cbValuationLabel.ValueMember = "Item";
            cbValuationLabel.Visible = false;
            // 
            // label61
            // 
            label61.Location = new System.Drawing.Point(178, 160);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(102, 24);
            label61.TabIndex = 14;
            label61.Text = "Trefferbezeichnung:";
            label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label61.Visible = false;
            // 
            // label13
            // 
            label13.Location = new System.Drawing.Point(178, 83);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(102, 24);
            label13.TabIndex = 8;
            label13.Text = "Mannschaftsstärke:";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbTeamSize
            // 
            dtbTeamSize.Digit = 3;
            dtbTeamSize.Location = new System.Drawing.Point(286, 85);
            dtbTeamSize.Name = "dtbTeamSize";
            dtbTeamSize.Size = new System.Drawing.Size(40, 20);
            dtbTeamSize.TabIndex = 9;
            dtbTeamSize.Text = "3";
            dtbTeamSize.TextAlign = HorizontalAlignment.Right;
            dtbTeamSize.Value = 3;
            // 
            // cbGroup
            // 
            cbGroup.DisplayMember = "DisplayText";
            cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGroup.Location = new System.Drawing.Point(286, 32);
            cbGroup.Name = "cbGroup";
            cbGroup.Size = new System.Drawing.Size(384, 21);
            cbGroup.TabIndex = 5;
            cbGroup.ValueMember = "Id";
            // 
            // tfGroup
            // 
            tfGroup.Location = new System.Drawing.Point(178, 29);
            tfGroup.Name = "tfGroup";
            tfGroup.Size = new System.Drawing.Size(102, 24);
            tfGroup.TabIndex = 4;
            tfGroup.Text = "Gruppe:";
            tfGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DisciplineSettingsPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(cbGroup);
            Controls.Add(tfGroup);
            Controls.Add(dtbTeamSize);
            Controls.Add(label13);
            Controls.Add(cbValuationLabel);
            Controls.Add(label61);
            Controls.Add(cbShotpic);
            Controls.Add(label6);
            Controls.Add(cbClassSets);
            Controls.Add(cbEntfernung);
            Controls.Add(tbBezeichnung);
            Controls.Add(tbDNr);
            Controls.Add(gb2ndRun);
            Controls.Add(gbFullProgram);
            Controls.Add(gbHalfProgram);
            Controls.Add(lClassSets);
            Controls.Add(label11);
            Controls.Add(lDiscCode);
            Controls.Add(label10);
            MinimumSize = new System.Drawing.Size(680, 220);
            Name = "DisciplineSettingsPanel";
            Size = new System.Drawing.Size(680, 514);
            gbFullProgram.ResumeLayout(false);
            gbFullProgram.PerformLayout();
            gbHalfProgram.ResumeLayout(false);
            gbHalfProgram.PerformLayout();
            gb2ndRun.ResumeLayout(false);
            gb2ndRun.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
