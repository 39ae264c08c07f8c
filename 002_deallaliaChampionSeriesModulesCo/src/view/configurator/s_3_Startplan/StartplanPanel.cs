/*
 * Provides the start-plan step of the championship configurator: a list of contests with a header
 * showing the selected row's starters, run count and first and last run, plus edit tabs for one
 * contest and, for second-run contests, for its second start time. Selecting a row fills the
 * header through ShowContest, and double-clicking or the edit button opens edit mode through
 * Edit_Click. While in edit mode, more than one tab page is open; CanLeave and DoSave use that
 * page count to detect unsaved edits. Commit_Click writes both runs and the supercontest
 * assignments to the database, then updates or reloads the list, and finally ExitEditMode removes
 * the edit tabs. Init and DiszChanged keep the list in step with changes made in other
 * configurator steps.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using de.allalia.ChampionSeries.Framework.Objects.Rules;
    using de.allalia.ChampionSeries.Modules.Configurator.controls;
    using de.allalia.ChampionSeries.Modules.Configurator.data;
    using de.allalia.ChampionSeries.Modules.Configurator.db;
    using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
    using de.allalia.Libraries.Components.Gradient;
    using de.allalia.Libraries.IO.err;

    public class StartplanPanel : UserControl, IPanelDescriptor, IPropertyListener
    {
        /// <summary>
        /// Read from the settings at construction and later replaced by PropertyChanged. When true,
        /// Init moves the grid selection to match the configurator; when false, SetFocus pushes the
        /// grid selection to the configurator instead.
        /// </summary>
        private bool restore_discipline;

        /// <summary>
        /// Set by PlanRefresh or DiszChanged to ask for a full list reload. Preload clears it, and
        /// the next Init call performs the reload.
        /// </summary>
        private bool _planRefresh;
        /// <summary>
        /// True only while ShowContest runs, so an Init call made during it does not move the grid
        /// selection.
        /// </summary>
        private bool _lock_scolling;
        /// <summary>
        /// Stays false until the first Preload. Until then, ShowContest does not change the
        /// configurator selection and RefreshLocation does nothing.
        /// </summary>
        private bool _preloaded;
        private System.ComponentModel.IContainer components;
        private TabControl tcStartplan;
        private TabPage tpEdit;
        private StartplanEditPanel pEditPanel;
        private TabPage tpStartplan;
        private StartplanListPanel pStartplanList;
        private GradientPanel pTop;
        private Label lLastRun;
        private Label lCalcedRuns;
        private Label ipStarts;
        private Label ipFirstRun;
        private Label lFirstRun;
        private Label lStarts;
        private Label ipLastRun;
        /// <summary>
        /// Its text is filled by ShowContest and parsed with int.Parse in Edit_Click, so it must
        /// always hold a plain integer.
        /// </summary>
        private Label ipRuns;
        private Label lContestChoice;
        private Button btEdit;
        private TabPage tpEdit2ndRun;
        /// <summary>
        /// Linked to pEditPanel in both directions through Panel1stRun and Panel2ndRun in
        /// InitializeComponent.
        /// </summary>
        private StartplanEditPanel pEditPanel2ndRun;
        private Label lContest;

        /// <summary>
        /// Builds the control with only the list tab visible and connects the list and edit panels
        /// to this class's handlers and to the database.
        /// </summary>
        public StartplanPanel()
        {
            this.InitializeComponent();

            // InitializeComponent adds all three pages. Removing the edit pages here sets up the
            // rule that a tab count of 1 means no edit is open.
            this.tcStartplan.TabPages.Remove(this.tpEdit);
            this.tcStartplan.TabPages.Remove(this.tpEdit2ndRun);

            // Both edit panels share the same cancel and commit handlers. Committing from either
            // tab therefore saves the first run and, where present, the second run together.
            this.pEditPanel.CancelButton.Click += this.Cancel_Click;
            this.pEditPanel.CommitButton.Click += this.Commit_Click;

            this.pEditPanel2ndRun.CancelButton.Click += this.Cancel_Click;
            this.pEditPanel2ndRun.CommitButton.Click += this.Commit_Click;

            this.restore_discipline = DBAccess.Settings.GetBoolean(
                PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST,
                PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);

            // Registers for property change notifications. GetProperties limits these to
            // RESTORE_DISCIPLINE.
            CSProperties.AddListener(this);

            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            this.pTop.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            this.btEdit.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            this.pStartplanList.StartplanChanged += this.StartplanList_StartplanChanged;
            // The list panel reads its counts and contest hierarchy only through these delegates
            // to DB_Startplan and DB_Starter.
            this.pStartplanList.StartplanInfoWorker = new StartplanInfoWorker
                                                      {
                                                          GetStartplanElementCount = DB_Startplan
                                                              .GetStartplanElementCount,
                                                          GetStartplanElements = DB_Startplan
                                                              .GetStartplanElements,
                                                          IsLowerContest = DB_Startplan.IsLowerContest,
                                                          GetSuperContest = DB_Startplan.GetSuperContest,
                                                          GetLowerContests = DB_Startplan.GetLowerContests,
                                                          CountContestStarter =
                                                              DB_Starter.CountContestStarter,
                                                          CountContestStarterFromSuperContest =
                                                              DB_Starter.CountStarterFromSuperContest
                                                      };
        }

        /// <summary>
        /// Checks for unsaved edits only when the whole configurator is exiting. Leaving just this
        /// step always succeeds. If an edit tab is open, it returns true only when the user answers
        /// Yes.
        /// </summary>
        public bool CanLeave(bool _configurator_exit)
        {
            if (_configurator_exit == false)
            {
                return true;
            }

            if (this.tcStartplan.TabCount <= 1)
            {
                return true;
            }

            const string MESSAGE =
                "Im Startplan wurde ein Wettkampf noch nicht gespeichert. Wenn Sie\n" +
                "die Meisterschaft dennoch beenden, werden die Eingaben verworfen." +
                "Möchten Sie dennoch fortfahren?";

            return DialogResult.Yes == ModuleContext.Instance.MessageBoxes.ShowQuestionCancelOption(MESSAGE);
        }

        /// <summary>
        /// Returns an error when an edit tab is still open and null otherwise. It leaves
        /// _cancel_exit unchanged.
        /// </summary>
        public ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit)
        {
            if (this.tcStartplan.TabCount > 1)
            {
                return new ErrorObject
                       {
                           Source = "Startplan",
                           ErrorMessages =
                                       new List<string> { "Der aktuelle Wettkampf wurde nicht gespeichert!" }
                       };
            }

            return null;
        }

        public void PlanRefresh()
        {
            this._planRefresh = true;
        }

        /// <summary>
        /// Reloads the list if a reload was requested. Then, when restore_discipline is on, it
        /// moves the grid row to match the configurator's selected contest or discipline.
        /// </summary>
        public void Init()
        {
            if (this._planRefresh)
            {
                this.Preload();
            }

            if (this.restore_discipline && this._lock_scolling == false)
            {
                Contest selected_contest = null;

                if (this.pStartplanList.DataGrid.SelectedItem is StartplanElement se)
                {
                    selected_contest = ContestControl.Get(se.CON_ID);
                }

                // With no selected row, there is nothing to compare against, so the selection
                // stays as it is.
                if (selected_contest == null)
                {
                    return;
                }

                if (ChampionshipControl.Configurator.SelectedItem is Contest contestToLoad)
                {
                    // The selection moves only if it differs. If no row has the configurator's
                    // contest, Find returns null and that null is assigned as the selection.
                    if (contestToLoad.CON_ID != selected_contest.CON_ID
                        && this.pStartplanList.DataGrid.DataSource is List<StartplanElement> dsListContest)
                    {
                        this.pStartplanList.DataGrid.SelectedItem = dsListContest.Find(e => e.CON_ID == contestToLoad.CON_ID);
                    }
                }
                else if (ChampionshipControl.Configurator.SelectedItem is Discipline disciplineToLoad
                         && selected_contest.DIS_ID != disciplineToLoad.DIS_ID
                         && this.pStartplanList.DataGrid.DataSource is List<StartplanElement> dsListDiscipline)
                {
                    // For a discipline, the first row whose contest belongs to it is chosen. This
                    // happens only when the current row's discipline differs.
                    this.pStartplanList.DataGrid.SelectedItem = dsListDiscipline.FirstOrDefault(
                        e => ContestControl.Get(e.CON_ID).DIS_ID == disciplineToLoad.DIS_ID);
                }
            }
        }

        public string GetHelpURL()
        {
            return "st3.csht";
        }

        /// <summary>
        /// Decides, for the disciplines visited in another step, between a full reload and a
        /// starter-count refresh. A full reload is needed when a discipline has been deleted, or
        /// when a self-made discipline has no contest in the list. Non-self-made disciplines never
        /// force a reload.
        /// </summary>
        public void DiszChanged(List<int> visitedDisc)
        {
            foreach (int int_disc in visitedDisc)
            {
                Discipline disc = DB_Disciplines.GetDiscipline(int_disc);
                if (disc == null)
                {
                    this._planRefresh = true;

                    break;
                }

                if (disc.Selfmade == false)
                {
                    continue;
                }

                // Example: a visited self-made discipline with DIS_ID 7, when no listed contest
                // has DIS_ID 7, sets the reload flag and stops the loop.
                if (this.pStartplanList.DataGrid.DataSource is List<StartplanElement> ds
                    && ds.Select(e => ContestControl.Get(e.CON_ID)).ToList().Select(con => con.DIS_ID).Distinct()
                        .Contains(disc.DIS_ID) == false)
                {
                    this._planRefresh = true;

                    break;
                }
            }

            // This is also skipped when _planRefresh was already set before this call, because the
            // pending reload will refresh the counts anyway.
            if (this._planRefresh == false)
            {
                this.RefreshStarts(visitedDisc);
            }
        }

        public bool IsPreloaded()
        {
            return this._preloaded;
        }

        /// <summary>
        /// Loads the whole start plan into the list and records that a load has happened.
        /// </summary>
        public void Preload()
        {
            this.pStartplanList.LoadStartplan("Startplan wird geladen...");

            this._planRefresh = false;
            this._preloaded = true;
        }

        /// <summary>
        /// Used only when restore_discipline is off. It focuses the grid and pushes its selected
        /// row to the header and, once preloaded, to the configurator.
        /// </summary>
        public void SetFocus()
        {
            if (this.restore_discipline == false)
            {
                this.pStartplanList.DataGrid.Focus();
                this.pStartplanList.DataGrid.Select();
                this.ShowContest();
            }
        }

        /// <summary>
        /// Opens edit mode for the selected row. It fills the first-run panel from the row and the
        /// header labels, and adds the second-run tab when the contest has one.
        /// </summary>
        private void Edit_Click(object sender, EventArgs e)
        {
            // A tab count above 1 means an edit is already open, so only one contest can be edited
            // at a time.
            if (this.tcStartplan.TabPages.Count > 1)
            {
                ModuleContext.Instance.MessageBoxes.ShowWarning(
                    "Es kann nur ein Wettkampf bearbeitet werden.");
                this.tcStartplan.SelectedTab = this.tpEdit;

                return;
            }

            if (this.pStartplanList.DataGrid.SelectedItem is StartplanElement selectedItem)
            {
                Cursor.Current = Cursors.WaitCursor;
                // BeforeEditContests records the current child contest ids. Commit_Click compares
                // them with AfterEditContests to decide which assignment calls to make.
                StartplanEntry sEntry = new StartplanEntry
                                        {
                                            BeforeEditContests =
                                                selectedItem.Childs.Select(se => se.CON_ID).ToList(),
                                            CON_ID = selectedItem.CON_ID,
                                            Begin = selectedItem.Begin,
                                            Break = selectedItem.Break,
                                            CalcedLastRun = this.ipLastRun.Text,
                                            CalcedRuns = int.Parse(this.ipRuns.Text),
                                            Duration = selectedItem.Duration,
                                            Electronic = selectedItem.Electronic,
                                            Location = selectedItem.Location,
                                            Rowlabel = selectedItem.ContestDisplayString,
                                            Stands = selectedItem.Stands,
                                            StartplanElement = selectedItem,
                                            Starts = selectedItem.StarterCount,
                                            UsedStands = selectedItem.UsedStands,
                                            ManualStandsText = selectedItem.ManualStandsText
                                        };

                if (selectedItem.Startdate == null)
                {
                    // A row without a start date gets a fixed placeholder time whose hour, minute
                    // and second are all 11. Commit_Click stores the date as null when any of
                    // those parts is 11.
                    sEntry.Date = new DateTime(2006, 1, 1, 11, 11, 11);
                }
                else
                {
                    sEntry.Date = (DateTime)selectedItem.Startdate;
                }

                // The contest is marked as a super node when the row has child contests.
                sEntry.ContestElement = new ContestStartplanElement(ContestControl.Get(sEntry.CON_ID))
                                        {
                                            IsSuperNode = selectedItem.Childs.Count > 0
                                        };

                this.pEditPanel.Update(sEntry);

                this.tpEdit.Text = selectedItem.ContestDisplayString;
                this.tcStartplan.TabPages.Add(this.tpEdit);

                this.tpEdit2ndRun.Text = selectedItem.ContestDisplayString + " - Zweite Startzeit";
                if (DB_Disciplines.IsSecondRunContest(sEntry.CON_ID))
                {
                    this.tcStartplan.TabPages.Add(this.tpEdit2ndRun);

                    try
                    {
                        // Any exception while loading or preparing the second run shows the error
                        // dialog and removes that tab again.
                        StartplanEntry sEntry2ndRun = DB_Startplan.GetSecondRun(sEntry.CON_ID);
                        sEntry2ndRun.CON_ID = sEntry.CON_ID;
                        sEntry2ndRun.BeforeEditContests =
                            selectedItem.Childs.Select(se => se.CON_ID).ToList();
                        sEntry2ndRun.Rowlabel = selectedItem.ContestDisplayString;
                        sEntry2ndRun.ContestElement =
                            new ContestStartplanElement(ContestControl.Get(sEntry.CON_ID))
                            {
                                IsSuperNode = selectedItem.Childs.Count > 0
                            };

                        sEntry2ndRun.StartplanElement = selectedItem;
                        // The second run's starter count comes from a separate database call, not
                        // from the row.
                        sEntry2ndRun.Starts = DB_Starter.CountContestStarterFromSuperclass(sEntry2ndRun.CON_ID);

                        this.pEditPanel2ndRun.Update(sEntry2ndRun);
                    }
                    catch
                    {
                        MessageBox.Show(
                            this,
                            "Die Einstellungen der zweiten Startzeit dieser Disziplin sind fehlerhaft."
                            + " Bitte öffnen Sie die Disziplin im Schritt Disziplin- und Mannschaftsregeln" +
                            " und kehren dann erneut zum Schritt Startplan zurück.",
                            "Fehler in Disziplineinstellungen",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        this.tcStartplan.TabPages.Remove(this.tpEdit2ndRun);
                    }
                }
                else
                {
                    this.tcStartplan.TabPages.Remove(this.tpEdit2ndRun);
                }

                this.tcStartplan.SelectedTab = this.tpEdit;

                // Stays disabled until ExitEditMode or ShowContest enables it again.
                this.btEdit.Enabled = false;

                Cursor.Current = Cursors.Default;
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.ExitEditMode();
        }

        /// <summary>
        /// Saves the open edit. If either panel's Locked_Commit_Process is set, it stops after
        /// resetting the progress bar, saves nothing and stays in edit mode. The order is:
        /// first-run lock check, second-run save and lock check, database update, then the
        /// assignment changes.
        /// </summary>
        private void Commit_Click(object sender, EventArgs e)
        {
            StartplanEntry _controlEntry = this.pEditPanel.StartplanEntry;
            // Without its tab (dropped in Edit_Click when unreadable) the second run is not saved.
            bool isCuppingSecondRun = DB_Disciplines.IsSecondRunContest(_controlEntry.CON_ID) && this.tcStartplan.TabPages.Contains(this.tpEdit2ndRun);

            if (this.pEditPanel.Locked_Commit_Process)
            {
                ModuleContext.Instance.StatusBarWorker.ResetProgressBar();

                return;
            }

            if (isCuppingSecondRun)
            {
                this.pEditPanel2ndRun.Save2ndRun();
            }

            if (this.pEditPanel2ndRun.Locked_Commit_Process)
            {
                ModuleContext.Instance.StatusBarWorker.ResetProgressBar();

                return;
            }

            ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
            StartplanElement se = _controlEntry.StartplanElement;

            DB_Startplan.Update(_controlEntry);

            // When contests were unassigned, the list is rebuilt through the configurator instead
            // of being patched row by row.
            if (_controlEntry.DeassignedContests.Count > 0)
            {
                // If no child contests remain after the edit, the contest itself is added to the
                // unassign list as well.
                if (_controlEntry.AfterEditContests.Count == 0)
                {
                    _controlEntry.DeassignedContests.Add(_controlEntry.CON_ID);
                }

                ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                DB_Startplan.AssignSupercontests(_controlEntry.AssignedContests, _controlEntry.CON_ID);

                ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                DB_Startplan.DeassignSupercontests(_controlEntry.DeassignedContests);

                ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                ChampionshipControl.Configurator.ReloadStartplan();
            }
            else
            {
                // Without a reload, the edited values are copied onto the existing row object so
                // the grid shows them at once. An empty location is stored as null.
                if (_controlEntry.Location == null || _controlEntry.Location.Equals(string.Empty))
                {
                    se.Location = null;
                }
                else
                {
                    se.Location = _controlEntry.Location;
                }

                if (_controlEntry.Date.Hour != 11 && _controlEntry.Date.Minute != 11
                                                  && _controlEntry.Date.Second != 11)
                {
                    se.Startdate = _controlEntry.Date;
                }
                else
                {
                    se.Startdate = null;
                }

                se.Begin = _controlEntry.Begin;
                se.Break = _controlEntry.Break;
                se.Stands = _controlEntry.Stands;
                se.UsedStands = _controlEntry.UsedStands;
                // Duration is fetched again only when the electronic flag changed, since it is
                // looked up per contest and flag.
                if (_controlEntry.Electronic != se.Electronic)
                {
                    se.Electronic = _controlEntry.Electronic;
                    se.Duration = DB_Startplan.GetDuration(_controlEntry.CON_ID, _controlEntry.Electronic);
                }

                se.ManualStandsText = _controlEntry.ManualStandsText;

                ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                // The contest had children before and has none now, so its own assignment is
                // removed.
                if (_controlEntry.BeforeEditContests.Count > 0 && _controlEntry.AfterEditContests.Count == 0)
                {
                    DB_Startplan.DeassignSupercontest(_controlEntry.CON_ID);
                }
                else if (_controlEntry.AssignedContests.Count > 0)
                {
                    DB_Startplan.AssignSupercontests(_controlEntry.AssignedContests, _controlEntry.CON_ID);

                    ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                    // If the contest had no children before, it is also assigned with its own id
                    // as both arguments.
                    if (_controlEntry.BeforeEditContests.Count == 0)
                    {
                        DB_Startplan.AssignSupercontest(_controlEntry.CON_ID, _controlEntry.CON_ID);
                    }

                    this.pStartplanList.LoadStartplan("Startplan wird aktualisiert...");

                    ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                    ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                    ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();

                    // LoadStartplan replaces the row objects. The edited row is therefore found
                    // again by CON_ID, so that ShowContest and the selection use the new instance.
                    List<StartplanElement> newRows = this.pStartplanList.DataGrid.DataSource as List<StartplanElement>;
                    se = newRows.Find(sse => sse.CON_ID == se.CON_ID);
                    this.pStartplanList.DataGrid.SelectedItem = se;

                    ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
                }
            }

            if (isCuppingSecondRun)
            {
                StartplanEntry _contestFinaleEntry = this.pEditPanel2ndRun.StartplanEntry;
                {
                    // The second run takes over the first run's child contests before it is
                    // rebuilt and saved.
                    _contestFinaleEntry.AfterEditContests = _controlEntry.AfterEditContests;
                    DB_Startplan.Rebuild2ndRun(_contestFinaleEntry);
                }

                DB_Startplan.Update2ndRun(_contestFinaleEntry);
            }

            // Any change to the assignments marks the starter-planning step for a reload. The
            // null-conditional call skips this when that step is absent.
            if (_controlEntry.DeassignedContests.Count > 0 || _controlEntry.AssignedContests.Count > 0)
            {
                ChampionshipControl
                    .Configurator.GetStep(PublicConstants.Configurator.Steps.STARTER_PLANNING)?.PlanRefresh();
            }

            this.ShowContest(se);
            _controlEntry.Dispose();

            ModuleContext.Instance.StatusBarWorker.ForwardProgressBar();
            this.pStartplanList.DataGrid.Visible = true;
            this.ExitEditMode();
            // Start dates may have changed, so the calendar's bolded dates are recomputed.
            ChampionshipControl.Configurator.InfoBar.CalendarPanel.UpdateBoldedDates();

            ModuleContext.Instance.StatusBarWorker.ResetProgressBar();
        }

        /// <summary>
        /// Leaves edit mode by removing both edit pages, which brings the tab count back to 1.
        /// Removing a page that is not present has no effect.
        /// </summary>
        private void ExitEditMode()
        {
            this.tcStartplan.TabPages.Remove(this.tpEdit);
            this.tcStartplan.TabPages.Remove(this.tpEdit2ndRun);
            this.tcStartplan.SelectedTab = this.tpStartplan;

            this.btEdit.Enabled = true;
        }

        /// <summary>
        /// Shows the given row, or the grid's selected row when none is given, in the header. When
        /// nothing is selected it does nothing.
        /// </summary>
        private void ShowContest(StartplanElement e = null)
        {
            var se = e
                     ?? this.pStartplanList.DataGrid.SelectedItem as StartplanElement;

            if (se != null)
            {
                this._lock_scolling = true;
                if (this._preloaded)
                {
                    ChampionshipControl.Configurator.SelectedItem = ContestControl.Get(se.ContestCode);
                }

                // Example: a row with a start date and Begin "09:00" shows the short date, a space
                // and "09:00". Without a date, only Begin is shown.
                string begin = se.Startdate == null ? "" : se.Startdate.Value.ToShortDateString() + " ";
                this.lContest.Text = se.ContestDisplayString;
                this.ipStarts.Text = se.StarterCount.ToString();
                this.ipFirstRun.Text = begin + se.Begin;

                // With no starters, the run count is set to 0 and no database query is made. This
                // keeps ipRuns numeric for Edit_Click.
                if (se.StarterCount == 0)
                {
                    this.ipRuns.Text = "0";
                    this.ipLastRun.Text = "";
                }
                else
                {
                    StartplanEntry sEntry = DB_Start_Plan.GetLastRun(se.CON_ID, false);
                    this.ipRuns.Text = sEntry.CalcedRuns.ToString();
                    this.ipLastRun.Text = sEntry.FormatLastRun();
                }

                this._lock_scolling = false;
                // Enabling the button here does not allow a second edit, because Edit_Click still
                // checks the tab count.
                this.btEdit.Enabled = true;
            }
        }

        public void RefreshStarts(List<int> _changedContests)
        {
            this.pStartplanList.RefreshStarts(_changedContests);
        }

        /// <summary>
        /// Ignored until the first Preload, since before that the list holds no rows to relabel.
        /// </summary>
        public void RefreshLocation(string oldLabel, string newLabel)
        {
            if (this._preloaded)
            {
                this.pStartplanList.RefreshLocation(oldLabel, newLabel);
            }
        }

        /// <summary>
        /// A single click updates the header, and a double click opens edit mode as if the edit
        /// button had been pressed.
        /// </summary>
        private void StartplanList_StartplanChanged(object sender, StartplanEventArgs e)
        {
            if (e.DoubleClicked == false)
            {
                this.ShowContest(e.StartplanElement);
            }
            else
            {
                this.Edit_Click(this.pStartplanList.DataGrid, e);
            }
        }

        /// <summary>
        /// Only RESTORE_DISCIPLINE is handled. Its value is cast directly to bool.
        /// </summary>
        public void PropertyChanged(CSProperties.Property property, object value)
        {
            if (property == CSProperties.Property.RESTORE_DISCIPLINE)
            {
                this.restore_discipline = (bool)value;
            }
        }

        public List<CSProperties.Property> GetProperties()
        {
            return new List<CSProperties.Property> { CSProperties.Property.RESTORE_DISCIPLINE };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcStartplan = new TabControl();
            this.tpStartplan = new TabPage();
            this.pTop = new GradientPanel();
            this.lLastRun = new Label();
            this.lCalcedRuns = new Label();
            this.ipStarts = new Label();
            this.ipFirstRun = new Label();
            this.lFirstRun = new Label();
            this.lStarts = new Label();
            this.ipLastRun = new Label();
            this.ipRuns = new Label();
            this.lContestChoice = new Label();
            this.btEdit = new Button();
            this.tpEdit = new TabPage();
            this.tpEdit2ndRun = new TabPage();
            this.lContest = new Label();
            this.pStartplanList = new StartplanListPanel();
            this.pEditPanel = new StartplanEditPanel();
            this.pEditPanel2ndRun = new StartplanEditPanel();
            this.tcStartplan.SuspendLayout();
            this.tpStartplan.SuspendLayout();
            this.pTop.SuspendLayout();
            this.tpEdit.SuspendLayout();
            this.tpEdit2ndRun.SuspendLayout();
            this.SuspendLayout();

            // 
            // tcStartplan
            // 
            this.tcStartplan.Controls.Add(this.tpStartplan);
            this.tcStartplan.Controls.Add(this.tpEdit);
            this.tcStartplan.Controls.Add(this.tpEdit2ndRun);
            this.tcStartplan.Dock = DockStyle.Fill;
            this.tcStartplan.Location = new Point(0, 0);
            this.tcStartplan.Name = "tcStartplan";
            this.tcStartplan.SelectedIndex = 0;
            this.tcStartplan.Size = new Size(680, 443);
            this.tcStartplan.TabIndex = 6;

            // 
            // tpStartplan
            // 
            this.tpStartplan.BackColor = Color.White;
            this.tpStartplan.Controls.Add(this.pStartplanList);
            this.tpStartplan.Controls.Add(this.pTop);
            this.tpStartplan.Location = new Point(4, 22);
            this.tpStartplan.Name = "tpStartplan";
            this.tpStartplan.Size = new Size(672, 417);
            this.tpStartplan.TabIndex = 0;
            this.tpStartplan.Text = "Startplan";
            this.tpStartplan.UseVisualStyleBackColor = true;

            // 
            // pTop
            // 
            this.pTop.BorderStyle = BorderStyle.FixedSingle;
            this.pTop.Controls.Add(this.lContest);
            this.pTop.Controls.Add(this.lLastRun);
            this.pTop.Controls.Add(this.lCalcedRuns);
            this.pTop.Controls.Add(this.ipStarts);
            this.pTop.Controls.Add(this.ipFirstRun);
            this.pTop.Controls.Add(this.lFirstRun);
            this.pTop.Controls.Add(this.lStarts);
            this.pTop.Controls.Add(this.ipLastRun);
            this.pTop.Controls.Add(this.ipRuns);
            this.pTop.Controls.Add(this.lContestChoice);
            this.pTop.Controls.Add(this.btEdit);
            this.pTop.Dock = DockStyle.Top;
            this.pTop.ForeColor = Color.Black;
            this.pTop.GradientColorOne = Color.FromArgb(192, 255, 192);
            this.pTop.GradientColorTwo = Color.White;
            this.pTop.Location = new Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new Size(672, 56);
            this.pTop.TabIndex = 7;

            // 
            // lLastRun
            // 
            this.lLastRun.AutoSize = true;
            this.lLastRun.BackColor = Color.Transparent;
            this.lLastRun.Location = new Point(343, 30);
            this.lLastRun.Name = "lLastRun";
            this.lLastRun.Size = new Size(98, 13);
            this.lLastRun.TabIndex = 14;
            this.lLastRun.Text = "Letzter Durchgang:";

            // 
            // lCalcedRuns
            // 
            this.lCalcedRuns.AutoSize = true;
            this.lCalcedRuns.BackColor = Color.Transparent;
            this.lCalcedRuns.Location = new Point(201, 30);
            this.lCalcedRuns.Name = "lCalcedRuns";
            this.lCalcedRuns.Size = new Size(69, 13);
            this.lCalcedRuns.TabIndex = 13;
            this.lCalcedRuns.Text = "Durchgänge:";

            // 
            // ipStarts
            // 
            this.ipStarts.BackColor = Color.Transparent;
            this.ipStarts.Location = new Point(277, 10);
            this.ipStarts.Name = "ipStarts";
            this.ipStarts.Size = new Size(38, 14);
            this.ipStarts.TabIndex = 22;
            this.ipStarts.Text = "0";
            this.ipStarts.TextAlign = ContentAlignment.MiddleRight;

            // 
            // ipFirstRun
            // 
            this.ipFirstRun.BackColor = Color.Transparent;
            this.ipFirstRun.Location = new Point(447, 10);
            this.ipFirstRun.Name = "ipFirstRun";
            this.ipFirstRun.Size = new Size(120, 14);
            this.ipFirstRun.TabIndex = 20;
            this.ipFirstRun.Text = " - ";
            this.ipFirstRun.TextAlign = ContentAlignment.MiddleRight;

            // 
            // lFirstRun
            // 
            this.lFirstRun.AutoSize = true;
            this.lFirstRun.BackColor = Color.Transparent;
            this.lFirstRun.Location = new Point(343, 10);
            this.lFirstRun.Name = "lFirstRun";
            this.lFirstRun.Size = new Size(93, 13);
            this.lFirstRun.TabIndex = 19;
            this.lFirstRun.Text = "Erster Durchgang:";

            // 
            // lStarts
            // 
            this.lStarts.AutoSize = true;
            this.lStarts.BackColor = Color.Transparent;
            this.lStarts.Location = new Point(201, 10);
            this.lStarts.Name = "lStarts";
            this.lStarts.Size = new Size(41, 13);
            this.lStarts.TabIndex = 17;
            this.lStarts.Text = "Starter:";

            // 
            // ipLastRun
            // 
            this.ipLastRun.BackColor = Color.Transparent;
            this.ipLastRun.Location = new Point(447, 30);
            this.ipLastRun.Name = "ipLastRun";
            this.ipLastRun.Size = new Size(120, 14);
            this.ipLastRun.TabIndex = 16;
            this.ipLastRun.Text = " - ";
            this.ipLastRun.TextAlign = ContentAlignment.MiddleRight;

            // 
            // ipRuns
            // 
            this.ipRuns.BackColor = Color.Transparent;
            this.ipRuns.Location = new Point(277, 30);
            this.ipRuns.Name = "ipRuns";
            this.ipRuns.Size = new Size(38, 14);
            this.ipRuns.TabIndex = 15;
            this.ipRuns.Text = "0";
            this.ipRuns.TextAlign = ContentAlignment.MiddleRight;

            // 
            // lContestChoice
            // 
            this.lContestChoice.AutoSize = true;
            this.lContestChoice.BackColor = Color.Transparent;
            this.lContestChoice.Location = new Point(9, 10);
            this.lContestChoice.Name = "lContestChoice";
            this.lContestChoice.Size = new Size(59, 13);
            this.lContestChoice.TabIndex = 11;
            this.lContestChoice.Text = "Wettkampf";

            // 
            // btEdit
            // 
            this.btEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btEdit.BackColor = Color.FromArgb(192, 255, 192);
            this.btEdit.FlatStyle = FlatStyle.Flat;
            this.btEdit.Location = new Point(555, 10);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new Size(104, 33);
            this.btEdit.TabIndex = 10;
            this.btEdit.Text = "B&earbeiten";
            this.btEdit.UseVisualStyleBackColor = false;
            this.btEdit.Click += this.Edit_Click;

            // 
            // tpEdit
            // 
            this.tpEdit.BackColor = Color.White;
            this.tpEdit.Controls.Add(this.pEditPanel);
            this.tpEdit.Location = new Point(4, 22);
            this.tpEdit.Name = "tpEdit";
            this.tpEdit.Padding = new Padding(3);
            this.tpEdit.Size = new Size(672, 417);
            this.tpEdit.TabIndex = 1;
            this.tpEdit.Text = "Startplan bearbeiten";
            this.tpEdit.UseVisualStyleBackColor = true;

            // 
            // tpEdit2ndRun
            // 
            this.tpEdit2ndRun.Controls.Add(this.pEditPanel2ndRun);
            this.tpEdit2ndRun.Location = new Point(4, 22);
            this.tpEdit2ndRun.Name = "tpEdit2ndRun";
            this.tpEdit2ndRun.Padding = new Padding(3);
            this.tpEdit2ndRun.Size = new Size(672, 417);
            this.tpEdit2ndRun.TabIndex = 2;
            this.tpEdit2ndRun.Text = "Zweite Startzeit";
            this.tpEdit2ndRun.UseVisualStyleBackColor = true;

            // 
            // lContest
            // 
            this.lContest.AutoSize = true;
            this.lContest.BackColor = Color.Transparent;
            this.lContest.Location = new Point(81, 10);
            this.lContest.Name = "lContest";
            this.lContest.Size = new Size(67, 13);
            this.lContest.TabIndex = 23;
            this.lContest.Text = " - ";

            // 
            // pStartplanList
            // 
            this.pStartplanList.Dock = DockStyle.Fill;
            this.pStartplanList.Location = new Point(0, 56);
            this.pStartplanList.Name = "pStartplanList";
            this.pStartplanList.Size = new Size(672, 361);
            this.pStartplanList.StartplanInfoWorker = null;
            this.pStartplanList.TabIndex = 8;

            // 
            // pEditPanel
            //
            // turn on auto scroll
            this.pEditPanel.AutoScroll = true;
            this.pEditPanel.BackColor = Color.White;
            this.pEditPanel.Dock = DockStyle.Fill;
            this.pEditPanel.Location = new Point(3, 3);
            this.pEditPanel.Margin = new Padding(3, 3, 3, 0);
            this.pEditPanel.Name = "pEditPanel";
            this.pEditPanel.Panel1stRun = null;
            this.pEditPanel.Panel2ndRun = this.pEditPanel2ndRun;
            this.pEditPanel.Size = new Size(666, 411);
            this.pEditPanel.TabIndex = 0;

            // 
            // pEditPanel2ndRun
            //
            // turn on auto scroll
            this.pEditPanel2ndRun.AutoScroll = true;
            this.pEditPanel2ndRun.BackColor = Color.White;
            this.pEditPanel2ndRun.Dock = DockStyle.Fill;
            this.pEditPanel2ndRun.Location = new Point(3, 3);
            this.pEditPanel2ndRun.Margin = new Padding(3, 3, 3, 0);
            this.pEditPanel2ndRun.Name = "pEditPanel2ndRun";
            this.pEditPanel2ndRun.Panel1stRun = this.pEditPanel;
            this.pEditPanel2ndRun.Panel2ndRun = null;
            this.pEditPanel2ndRun.SecondRun = true;
            this.pEditPanel2ndRun.Size = new Size(666, 411);
            this.pEditPanel2ndRun.TabIndex = 1;

            // 
            // StartplanPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.AutoScroll = true;
            this.Controls.Add(this.tcStartplan);
            this.Name = "StartplanPanel";
            this.Size = new Size(680, 443);
            this.tcStartplan.ResumeLayout(false);
            this.tpStartplan.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.tpEdit.ResumeLayout(false);
            this.tpEdit2ndRun.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
